using UnityEngine;

public class CrosshairMovment : MonoBehaviour
{

    private float _clampedX;
    private float _clampedY;
    public Transform OriginTransform;
    public float RotationSpeed = 5;

    public void Update()
    {
		float horizontal=0;
		float vertical=0;

		// With horizontal and vertical fixed at 0, this copies this transform's local x and y,
		// clamped, into OriginTransform.
		_clampedY = transform.localPosition.y + vertical;
		_clampedX = transform.localPosition.x + horizontal;
		_clampedX=Mathf.Clamp(_clampedX,-467.99f,993f);
		_clampedY=Mathf.Clamp(_clampedY,-82.9938f,700f);
        OriginTransform.transform.localPosition = new Vector3(_clampedX,_clampedY, transform.localPosition.z);

    }

}
