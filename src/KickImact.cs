/*
 * Works as a kick hitbox trigger. When it touches a collider with a rigidbody that is tagged
 * "TrafficCar" or "PoliceCar", it launches that body along the character root's forward and up
 * directions and spins it. It also deals 50 damage if a DamageManager is present, disables its own
 * BoxCollider so one contact lands one hit, and plays an optional sound. Update also switches the
 * collider off once the "KB_p_MidKickFront_R" state passes 48 percent, so overlaps late in the
 * kick do nothing.
 */
using UnityEngine;

public class KickImact : MonoBehaviour {

	void Start(){
	
	}
	
	void Update () {

	if(transform.root.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("KB_p_MidKickFront_R"))
	{

			if(transform.root.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime>0.48f)
			{
				GetComponent<BoxCollider>().enabled = false;
			}
		}

	}
	
	void OnTriggerEnter(Collider col){

	if(col.gameObject.CompareTag("TrafficCar")  && col.attachedRigidbody != null)
	{
		
			// Traffic cars get a forward push 25 times larger than police cars, but one tenth of
			// their torque.
			col.attachedRigidbody.AddForce(transform.root.forward*150000000+transform.root.up*1750000);
			col.attachedRigidbody.AddRelativeTorque(col.transform.forward*100000);
		
		if(col.GetComponent<DamageManager>()!=null)
		{
		
			col.GetComponent<DamageManager>().ApplyDamage(50);
		}
		
		GetComponent<BoxCollider>().enabled = false;
		
			if(GetComponent<AudioSource>()!=null)
			{
				GetComponent<AudioSource>().Play();
			}
		}
		
		else if(col.gameObject.CompareTag("PoliceCar") && col.attachedRigidbody != null)
		{
			
			// Kinematic bodies ignore AddForce, so the police car is made dynamic and given
			// gravity before the push.
			col.attachedRigidbody.isKinematic = false;
			col.attachedRigidbody.useGravity = true;
			col.attachedRigidbody.AddForce(transform.root.forward*6000000+transform.root.up*900000);
			col.attachedRigidbody.AddRelativeTorque(col.transform.forward*1000000);
			
		if(col.GetComponent<DamageManager>()!=null)
		{
			
			col.GetComponent<DamageManager>().ApplyDamage(50);
		}
		
		GetComponent<BoxCollider>().enabled = false;
		
			if(GetComponent<AudioSource>()!=null)
			{
				GetComponent<AudioSource>().Play();
			}
		}
		
		else if(col.gameObject.CompareTag("PoliceMan") && col.attachedRigidbody != null)
		{
			
		}
	
	}

}
