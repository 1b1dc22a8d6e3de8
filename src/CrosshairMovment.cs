using UnityEngine;

public class CrosshairMovment : MonoBehaviour
{

    private float _maxYAngle;
    private float _minYAngle;
    public Transform OriginTransform;
    public float RotationSpeed = 5;

    public void Update()
    {
		float horizontal=0;
		float vertical=0;

		// With horizontal and vertical fixed at 0, this copies this transform's local x and y,
		// clamped, into OriginTransform. _maxYAngle holds x and _minYAngle holds y.
		_minYAngle = transform.localPosition.y + vertical;
		_maxYAngle = transform.localPosition.x + horizontal;
		_maxYAngle=Mathf.Clamp(_maxYAngle,-467.99f,993f);
		_minYAngle=Mathf.Clamp(_minYAngle,-82.9938f,700f);
        OriginTransform.transform.localPosition = new Vector3(_maxYAngle,_minYAngle, transform.localPosition.z);

    }

}
