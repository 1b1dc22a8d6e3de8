/*
 * Switches the player between a robot, an animated in-between object (GenericObj) and one vehicle
 * from TransformedList. TransformRobot disarms the robot and records the chosen index. Right away,
 * or after half a second if the robot was armed, it hides the robot and starts GenericObj with
 * "transform" = 0. TransFormBack hides the current vehicle and starts GenericObj with "transform"
 * = 1. Update waits for GenericObj's base-layer state to finish, then activates the robot or the
 * vehicle according to try_to_retransform. It also moves the camera target, the controls and both
 * spawners' player reference to the new object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One vehicle form: its control UI, its object, and the Pivot used as the camera target while it
/// is active.
/// </summary>
[System.Serializable]
public class Transformed{
	
	public GameObject Controls;
	public MonoBehaviour Cam;
	public GameObject TransformedObj;
	public Transform Pivot;
	
	
}
public class Transformation : MonoBehaviour {

	public Transform CameraPivot;
	
	public FreeLookCam RoboCam;

	public GameObject Robot;

	public GameObject GenericObj;
	public Animator GenericAnim;
	public Transform GenericHead,RobotHead;


	public Transformed[] TransformedList;

	public GameObject Controls;

	public TransformableAISpawner AISpawnerRobot;
	
	public PoliceAISpawner AiSpawnerPolice;
	
	/// <summary>
	/// Chooses Update's outcome: it is set true by TransFormBack so the robot returns, and false by
	/// Action so the vehicle appears.
	/// </summary>
	private bool try_to_retransform;
	
	/// <summary>
	/// Index into TransformedList, set by TransformRobot; TransFormBack reuses it, so it must still
	/// name the active vehicle.
	/// </summary>
	private int vehicle_type;
	
	void Start () {
	
	}
	
	
	void Update () {
	
		if(GenericObj.activeInHierarchy)
		{
			
			// Both branches deactivate GenericObj, so the swap runs on one frame only after the
			// state reaches normalizedTime 1.
			if(GenericAnim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1 )
			{
				
				if(try_to_retransform)
				{
					
					GenericObj.SetActive(false);
					Robot.SetActive(true);
					Robot.transform.position = GenericObj.transform.position;
					Robot.transform.rotation = GenericObj.transform.rotation;
					Robot.transform.localScale = GenericObj.transform.localScale;
					RoboCam.SetTarget(RobotHead.transform);
					
					if(Controls)
					{
						Controls.SetActive(true);
					}
					
					
					CameraPivot.transform.position = RobotHead.transform.position;
					
					AISpawnerRobot.ChangePlayer(Robot);
					AiSpawnerPolice.getPlayer(Robot);
				}
				else {
					
					GenericObj.SetActive(false);
					TransformedList[vehicle_type].Controls.SetActive(true);
					TransformedList[vehicle_type].TransformedObj.SetActive(true);
					// The vehicle is placed one unit above the in-between object.
					TransformedList[vehicle_type].TransformedObj.transform.position = GenericObj.transform.position+Vector3.up;
					TransformedList[vehicle_type].TransformedObj.transform.rotation = GenericObj.transform.rotation;
					RoboCam.SetTarget(TransformedList[vehicle_type].Pivot);
					
					AISpawnerRobot.ChangePlayer(TransformedList[vehicle_type].TransformedObj);
					AiSpawnerPolice.getPlayer(TransformedList[vehicle_type].TransformedObj);
				}
				
			}
			
		}
		
	}
	
	
	public void TransformRobot(int id)
	{
		// Read before Arm(0) runs, so the earlier armed value decides whether to wait.
		int armed = Robot.GetComponent<MyThirdPersonUserControl>().armed;

		if(Robot.GetComponent<MyThirdPersonUserControl>()!=null)
		{
			Robot.GetComponent<MyThirdPersonUserControl>().Arm(0);
		}
		
		vehicle_type = id;
		
		if(armed>0)
		{
			
			// Wait delays Action by 0.5 seconds.
			StartCoroutine(Wait());
		}
		else {
			
			Action();
			
		}
		
		
		
		
	}
	
	void Action()
	{
		try_to_retransform =false;
		if(Controls)
		{
			Controls.SetActive(false);
		}
		
		Robot.SetActive(false);
		GenericObj.SetActive(true);
		
		GenericObj.transform.position = Robot.transform.position;
		GenericObj.transform.rotation = Robot.transform.rotation;
		GenericObj.transform.localScale = Robot.transform.localScale;
		
		GenericAnim.SetInteger("transform",0);
		
		CameraPivot.transform.position = GenericHead.transform.position;
		RoboCam.SetTarget(GenericHead);
	}
	
	IEnumerator Wait()
	{       
		yield return new WaitForSeconds(0.5f);
		Action();

	}
	
	public void TransFormBack()
	{
		
		// The in-between object starts where the vehicle currently is.
		GenericObj.transform.position = TransformedList[vehicle_type].TransformedObj.transform.position;
		GenericObj.transform.rotation = TransformedList[vehicle_type].TransformedObj.transform.rotation;
		
		RoboCam.SetTarget(GenericHead);
		
		try_to_retransform = true;
		GenericObj.SetActive(true);
		
		GenericAnim.SetInteger("transform",1);
		
		TransformedList[vehicle_type].Controls.SetActive(false);
		
		TransformedList[vehicle_type].TransformedObj.SetActive(false);
		
		
		
	}
	
}
