using UnityEngine;

public class BreakableV2 : MonoBehaviour {

	public GameObject Broken;

	/// <summary>
	/// Swaps this object for its broken copy at the same pose.
	/// </summary>
	public void Break(){
		Instantiate(Broken, transform.position, transform.rotation);
		gameObject.SetActive(false);
	}
}
