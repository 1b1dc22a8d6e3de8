/*
 * Start and Update are both empty, so the component does nothing.
 */
using UnityEngine;

public class PoliceCarAI : MonoBehaviour {


	void Start () {
		
		
		
	}
	

	void Update () {
		
		
		
	}
}
