using UnityEngine;

public class MyThirdPersonUserControl : MonoBehaviour {

	// 0 when unarmed, else the weapon in hand.
	public int armed;
	public float JumpPower = 12f;

	public void Arm(int weapon){
		armed = weapon;
	}

	public void MakeMeJump(){
		Rigidbody body = GetComponent<Rigidbody>();
		body.velocity = new Vector3(body.velocity.x, JumpPower, body.velocity.z);
	}
}
