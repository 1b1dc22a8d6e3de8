using UnityEngine;

public class FireBreatherController : MonoBehaviour {
	public WeaponLauncher gun;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// This fires every frame. No rate limit is applied in this script.
		gun.YesShoot();
	}
}
