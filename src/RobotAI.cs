/*
 * Runs an enemy that starts as a car and turns into a robot once it comes within TargetDistance of
 * its Target. Update always steers the NavMeshAgent toward the Target and sets the "to robot"
 * animator bool on the frame the state changes. In robot form, Update also feeds speed and turn
 * rate to the humanoid animator and turns toward the target. ChangeToRobot swaps the transformable
 * model for the humanoid. ChangeToDead ends a car through DamageManager, and a robot through a
 * death animation followed by a physics drop.
 */
using UnityEngine;

/// <summary>
/// Inspector-editable group of nav agent and collision capsule values.
/// </summary>
[System.Serializable]
public class NavAgentProperty{

	[Header("nav agent")]
	public string name;

	public float height;

	public float radius;

	public float speed;

	public float angularspeed;

	public float StoppingDistance;

	[Header("collision capsule")]
	public float CapsuleRadius;

	public float CapsuleHeight;

}

public class RobotAI : MonoBehaviour {

	public enum TransformStates{

		car,
		robot


	}

	public TransformStates TransformState;

	private TransformStates previousTransformState;

    public NavAgentProperty[] Properties;

    public Transform Target;

	public UnityEngine.AI.NavMeshAgent navAgent;

	private float CurrentDist;

	public float TargetDistance;

    public GameObject TransformableBot;
    public Animator TransformableBotAnim;

    public GameObject HumanoidAI;
	public Animator HumanoidAIAnim;

	private float lastAngle;

	private float diff;

	[HideInInspector]
	public bool dead;

	public GameObject CarDeadEffect;
	public LayerMask none;

	void Start () {
		TransformState=TransformStates.car;
		previousTransformState=TransformState;

		
	}
	

	void Update () {

		// The switch is one-way. With TargetDistance 20 and a distance of 15 the state becomes
		// robot, and nothing in Update sets car again.
		CurrentDist=Vector3.Distance(transform.position,Target.position);

        if (CurrentDist < TargetDistance )
        {

            TransformState = TransformStates.robot;
        }

		// previousTransformState is only updated at the end of Update, so this block runs just on
		// the frame the state changes.
		if(previousTransformState!=TransformState){

			switch(TransformState){

			case TransformStates.car:


				break;

			case TransformStates.robot:

				TransformableBotAnim.SetBool("to robot",true);
                
				break;
			}
		}

		switch(TransformState){

		case TransformStates.car:

			break;

		case TransformStates.robot:

			if(navAgent){

				// Speed is given as a fraction of the agent's set speed; for example, velocity 3
				// with speed 6 gives 0.5.
				HumanoidAIAnim.SetFloat("speed",(navAgent.velocity.magnitude/navAgent.speed));

			}

			if(!dead){

				RotateHumaniod();
			}

			// Yaw is the signed heading change since last frame, wrapped by DeltaAngle. For
			// example, going from 350 to 10 degrees gives 20.
			diff=Mathf.DeltaAngle(lastAngle,transform.eulerAngles.y);

			HumanoidAIAnim.SetFloat("yaw",diff);
			

			break;
		}





		if(navAgent)
		navAgent.SetDestination(Target.position);

			previousTransformState=TransformState;
		lastAngle=transform.eulerAngles.y;

	}

	void RotateHumaniod(){

		Vector3 dir=transform.eulerAngles;
		dir.y=Quaternion.LookRotation(Target.position-transform.position).eulerAngles.y;
		// Eases toward the target heading by 6*deltaTime of the remaining angle, about 0.1 per
		// frame at 60 fps.
		dir.y=Mathf.LerpAngle(transform.eulerAngles.y,dir.y,6*Time.deltaTime);
		transform.rotation = Quaternion.Euler(dir);
	}


	/// <summary>
	/// Acts only in robot form; in car form the call does nothing.
	/// </summary>
	public void ChangeToRobot(){

		switch(TransformState){

			case TransformStates.car:
				break;

			case TransformStates.robot:

            TransformableBot.SetActive(false);

			HumanoidAI.SetActive(true);
				break;


		}


	}

	public void ChangeToDead(){

		dead=true;



		switch(TransformState){


			
		// A car's death is handed to DamageManager with the car death effect, and the object is
		// destroyed after 10 seconds.
		case TransformStates.car:
			GetComponent<DamageManager>().Effect=CarDeadEffect;
			GetComponent<DamageManager>().Dead();
			Destroy(gameObject,10f);
			break;

		case TransformStates.robot:

			HumanoidAI.GetComponent<HumanoidAI>().shoot=false;

			HumanoidAIAnim.SetBool("dead",true);
			// The robot body stays for 10 seconds of death animation before DeadNDisappear runs.
			Invoke("DeadNDisappear",10f);

				break;
		}

	}

	void DeadNDisappear(){

		// none is a mask: its single set bit names the layer the body drops onto.
		int layer=0;
		while((none.value>>layer)>1) layer++;
		// For example, a mask value of 256 reaches 1 after 8 shifts, giving layer 8. The body then
		// falls under physics without its agent.
		gameObject.layer=layer;
		GetComponent<Rigidbody>().mass=1;
		GetComponent<Rigidbody>().useGravity=true;
		GetComponent<Rigidbody>().isKinematic=false;
		Destroy(navAgent);
		
		Destroy(gameObject,3f);
	}
}
