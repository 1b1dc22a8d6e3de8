/*
 * Start schedules Exlode after ExplosionDelay seconds. Exlode gathers every DetectLayer collider
 * within Radius of the offset centre and applies a set of effects to each one: a knockdown for an
 * object named "Rhino", damage, police calls, breaking, panic, and a push scaled by closeness.
 * Kinematic parts tagged "Trafficcarparts" are replaced by a dynamic clone that takes the push and
 * is destroyed after five seconds. The explosion object then destroys itself, so each instance
 * acts once.
 */
using UnityEngine;

public class MyExplosion : MonoBehaviour {


	public Vector3 CenterOffset;
	public float ExplosionDelay;
	public float Radius;
	public LayerMask DetectLayer;
	public LayerMask carlayer;
	public float pushForce;
	public enum forceDirections{Forward=0,Up=1,Forward_Up=2};
	public forceDirections forceDirection;


	void Start () {
	
		// Invoke looks the method up by its string name, so this text must match the method name
		// exactly.
		Invoke("Exlode",ExplosionDelay);
	
	}


	private void Exlode()
	{

		Collider[] Hits = UnityEngine.Physics.OverlapSphere(transform.position+CenterOffset,Radius,DetectLayer);
		foreach(Collider col in Hits)
		{
			// Falloff factor: with Radius 10 and a collider 4 units away, (10 - 4) / 10 = 0.6. The
			// factor is 1 at the centre and 0 at the edge.
			float distance = Radius - Vector3.Distance(col.transform.position,transform.position+CenterOffset);
			
			distance/=Radius;
		
			// Turns the explosion to face each hit at its own height, so transform.forward becomes
			// the horizontal direction from the explosion to that collider for the Forward pushes.
			transform.LookAt(new Vector3(col.transform.position.x,transform.position.y,col.transform.position.z));
			
			// This branch expects FightingPed, NavMeshAgent and StairDismount on the collider; it
			// halts the AI and knocks it down with the falloff factor.
			if(col.gameObject.name =="Rhino")
			{
				col.GetComponent<FightingPed>().enabled = false;
				col.GetComponent<UnityEngine.AI.NavMeshAgent>().Stop(true);
				col.GetComponent<StairDismount>().Knockdown(transform,distance);
			}

			
			if(col.GetComponent<DamageManager>()!=null)
			{
				col.GetComponent<DamageManager>().ApplyDamage(25);
			
			}
				
			if(col.GetComponent<WantedCaller>()!=null)
			{
				
				col.GetComponent<WantedCaller>().CallPolice();
			}

			if(col.GetComponent<BreakableV2>()!=null)
			{
				col.GetComponent<BreakableV2>().Break();
			}
			
			if(col.gameObject.tag == "Pedsrag")
			{
				col.GetComponent<PedestrianController>().panic(transform,distance);
			}
			
			// The original part stays hidden and a non-kinematic copy at the same pose takes the
			// force.
			if(col.GetComponent<Rigidbody>()!=null && col.GetComponent<Rigidbody>().isKinematic && col.gameObject.tag == "Trafficcarparts")
			{
			
				GameObject clone = Instantiate(col.gameObject,col.gameObject.transform.position,col.gameObject.transform.rotation);
			
				clone.GetComponent<Rigidbody>().isKinematic = false;
			
			
				if(clone.GetComponent<Rigidbody>()!=null)
				{

					switch(forceDirection)
					{
					case forceDirections.Forward:
				
					clone.GetComponent<Rigidbody>().AddForce(transform.forward*(pushForce*distance));
					clone.GetComponent<Rigidbody>().AddRelativeTorque(col.transform.forward*200);
					break;
					
					case forceDirections.Up:
					clone.GetComponent<Rigidbody>().AddForce(transform.up*(pushForce*distance));
					clone.GetComponent<Rigidbody>().AddRelativeTorque(col.transform.forward*200);
					break;
					
					case forceDirections.Forward_Up:
					// The upward part is half the forward part: pushForce 1000 at factor 0.6 gives
					// 600 forward and 300 up.
					clone.GetComponent<Rigidbody>().AddForce(transform.forward*(pushForce*distance)+transform.up*(pushForce*distance/2));
					clone.GetComponent<Rigidbody>().AddRelativeTorque(col.transform.forward*200);
					break;
					}
				}
				
				Destroy(clone,5);
				col.gameObject.SetActive(false);
			}
			

			
			// Any hit with an attached rigidbody gets the push chosen by forceDirection, plus a
			// fixed torque of 200.
			if(col.attachedRigidbody)
			{
			
				switch(forceDirection)
				{
				case forceDirections.Forward:
				
				col.attachedRigidbody.AddForce(transform.forward*(pushForce*distance));
				col.attachedRigidbody.AddRelativeTorque(col.transform.forward*200);
				break;
				
				case forceDirections.Up:
				col.attachedRigidbody.AddForce(transform.up*(pushForce*distance));
				col.attachedRigidbody.AddRelativeTorque(col.transform.forward*200);
				break;
				
				case forceDirections.Forward_Up:
				col.attachedRigidbody.AddForce(transform.forward*(pushForce*distance)+transform.up*(pushForce*distance/2));
				col.attachedRigidbody.AddRelativeTorque(col.transform.forward*200);
				break;
				}
			}
		}
		
		Destroy(gameObject);
	}


}
