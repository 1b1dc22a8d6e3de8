using UnityEngine;

public class StairDismount : MonoBehaviour {

	public float KnockForce = 5000f;

	/// <summary>
	/// The animator stops and the freed body is pushed away from the source, in proportion to
	/// strength.
	/// </summary>
	public void Knockdown(Transform from, float strength){
		GetComponent<Animator>().enabled = false;
		Rigidbody body = GetComponent<Rigidbody>();
		body.isKinematic = false;
		body.AddForce((transform.position - from.position).normalized * (KnockForce * strength));
	}
}
