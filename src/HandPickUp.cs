/*
 * Lets a character grab cars that enter this trigger and throw them at set points in its
 * animation. OnTriggerEnter parents the car to this object at Ref's local pose. For a car with
 * TSSimpleCar, the held object is a spawned copy of its DeadIts object, and the original is
 * hidden. Update watches layer 2 of ParentAnim. Late in "car throw" or "Carpickjump" it restores
 * physics, unparents and launches the held car. In a short window of "Carpickjump" it asks the
 * root's MyThirdPersonUserControl to jump.
 */
using UnityEngine;

public class HandPickUp : MonoBehaviour {

	public Animator ParentAnim;

	GameObject ObjToBePickedUp;

	public Transform Ref; 
	bool CanHaveMyCar;
	// Use this for initialization
	void Start () {
		CanHaveMyCar=true;
	}
	
	// Update is called once per frame
	void Update () {
		// Because && binds tighter than ||, this reads as ("car throw" past 0.21) or
		// ("Carpickjump" past 0.66). Clearing ObjToBePickedUp below makes each held car launch
		// only once.
		if(ParentAnim.GetCurrentAnimatorStateInfo(2).IsName("car throw") && ParentAnim.GetCurrentAnimatorStateInfo(2).normalizedTime>.21f || (ParentAnim.GetCurrentAnimatorStateInfo(2).IsName("Carpickjump") && ParentAnim.GetCurrentAnimatorStateInfo(2).normalizedTime>.66f)){
			if(ObjToBePickedUp){
				CanHaveMyCar=true;
				// The held car was made weightless and kinematic on pickup, so mass, gravity and
				// dynamics are restored before forces are applied.
				ObjToBePickedUp.GetComponent<Rigidbody>().mass=2500;
				ObjToBePickedUp.GetComponent<Rigidbody>().useGravity=true;
				ObjToBePickedUp.GetComponent<Rigidbody>().isKinematic=false;

				// The push follows the root's forward direction, while the spin is about the car's
				// own negative forward axis.
				ObjToBePickedUp.GetComponent<Rigidbody>().AddForce(transform.root.forward*8000000);
				ObjToBePickedUp.GetComponent<Rigidbody>().AddTorque(-(ObjToBePickedUp.transform.forward*1000000));
				ObjToBePickedUp.transform.parent=null;
				ObjToBePickedUp=null;
			}
		}

		if(ParentAnim.GetCurrentAnimatorStateInfo(2).IsName("Carpickjump")){

			if(ParentAnim.GetCurrentAnimatorStateInfo(2).normalizedTime>.31f){
			
				// The jump fires only inside the 0.31 to 0.35 slice of normalized time.
				// CanHaveMyCar stops it repeating on later frames of that slice until a throw sets
				// the flag back to true.
				if(ParentAnim.GetCurrentAnimatorStateInfo(2).normalizedTime<.35f && CanHaveMyCar){
				CanHaveMyCar=false;

Debug.Log("makejump");

				transform.root.gameObject.GetComponent<MyThirdPersonUserControl>().MakeMeJump();
				}
			}

		}
	
	}

	void OnTriggerEnter(Collider col){



		if(col.CompareTag("TrafficCar"))
		{
			if(col.gameObject.GetComponent<TSSimpleCar>()!=null)
			{
				ObjToBePickedUp= col.gameObject.GetComponent<TSSimpleCar>().DeadIts;


				// The DeadIts object is cloned at the traffic car's pose, and the clone, not the
				// original car, is what gets held and later thrown.
				ObjToBePickedUp=Instantiate(ObjToBePickedUp,col.gameObject.transform.position, col.gameObject.transform.rotation);

				ObjToBePickedUp.GetComponent<Rigidbody>().useGravity=false;

				ObjToBePickedUp.transform.parent=gameObject.transform;

				ObjToBePickedUp.transform.localPosition= Ref.localPosition;
				ObjToBePickedUp.transform.localRotation= Ref.localRotation;

				if(col!=null)
				{
					if(col.gameObject!=null)
					{
						print("col is col.gameobject is ");
					}
					else
					{
						print("col.gameobject not ");
					}
				}
				else
				{
					print("col not ");
				}

				// The original traffic car is deactivated, not destroyed, once its copy is in
				// hand.
				col.gameObject.SetActive(false);

				if(col!=null)
				{
					if(col.gameObject!=null)
					{
						print("col1 is col.gameobject is ");
					}
					else
					{
						print("col1.gameobject not ");
					}
				}
				else
				{
					print("col1 not ");
				}
				
				// Turning off this BoxCollider stops further pickups; no code in this class turns
				// it back on.
				if(GetComponent<BoxCollider>()!=null && GetComponent<BoxCollider>().enabled==true){
					GetComponent<BoxCollider>().enabled=false;
				}
				
				return;

			}

			// Traffic cars without TSSimpleCar are held directly: made kinematic and gravity-free
			// so they follow this transform as a child.
			ObjToBePickedUp=col.gameObject;
			ObjToBePickedUp.GetComponent<Rigidbody>().isKinematic=true;
			ObjToBePickedUp.GetComponent<Rigidbody>().mass=1;
			ObjToBePickedUp.GetComponent<Rigidbody>().useGravity=false;

			ObjToBePickedUp.transform.parent=gameObject.transform;

			ObjToBePickedUp.transform.localPosition= Ref.localPosition;
			ObjToBePickedUp.transform.localRotation= Ref.localRotation;

			if(GetComponent<BoxCollider>()!=null && GetComponent<BoxCollider>().enabled==true){
				GetComponent<BoxCollider>().enabled=false;
			}

			return;
		}

		// Police cars are always held directly, the same way as plain traffic cars.
		if(col.CompareTag("PoliceCar"))
		{
			
			ObjToBePickedUp=col.gameObject;
			ObjToBePickedUp.GetComponent<Rigidbody>().isKinematic=true;
			ObjToBePickedUp.GetComponent<Rigidbody>().mass=1;
			ObjToBePickedUp.GetComponent<Rigidbody>().useGravity=false;
			
			ObjToBePickedUp.transform.parent=gameObject.transform;
			
			ObjToBePickedUp.transform.localPosition= Ref.localPosition;
			ObjToBePickedUp.transform.localRotation= Ref.localRotation;
			
			if(GetComponent<BoxCollider>()!=null && GetComponent<BoxCollider>().enabled==true){
				GetComponent<BoxCollider>().enabled=false;
			}
			
			return;
		}
	}
}
