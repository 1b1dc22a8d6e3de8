/*
 * Sets touch-control visibility each frame from the character's Animator. During the base-layer
 * "CarPickUp" or "CarThrow" states the joystick, jump, sprint, pick and throw buttons are hidden.
 * Otherwise the joystick and jump return, and sprint shows only when unarmed. Layer 2 states past
 * 90 percent toggle the throw and pick-jump buttons and EnableCarCheck. While EnableCarCheck is
 * set, carCheck raycasts down from an offset point and shows the pick buttons only over a car and
 * only when unarmed.
 */
using UnityEngine;

public class UIControlsHandler : MonoBehaviour {

	public Animator Anim;
	public MyThirdPersonCharacter Character;
	public MyThirdPersonUserControl CharacterInput;
	
	public GameObject sprintBtn;
	public GameObject JumpBtn;
	public GameObject MoveJoystick;
	public GameObject AimJoystick;

	public GameObject CarPickBtn;
	
	public GameObject CarThrowBtn;
	
	public GameObject CarpickjumpBtn;
	
	/// <summary>
	/// Also written by Update: cleared when "car pick" passes 90 percent and set when "car throw"
	/// does, so car detection pauses while a car is held.
	/// </summary>
	[Header("Car Destruction Menu")]
	public bool EnableCarCheck;
	public LayerMask CarLayer;
	/// <summary>
	/// Offsets use this object's local axes (x right, y up, z forward): (0, 2, 1) gives a point 2
	/// units up and 1 ahead.
	/// </summary>
	public Vector3 offsetForPickup,offsetForKick;
	
	void Start () {
	
	}
	

	void Update () {
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("CarPickUp"))
		{
            MoveJoystick.SetActive(false);
			JumpBtn.SetActive(false);
		sprintBtn.SetActive(false);
			CarPickBtn.SetActive(false);
			CarThrowBtn.SetActive(false);
		}
		else if(Anim.GetCurrentAnimatorStateInfo(0).IsName("CarThrow"))
		{
			MoveJoystick.SetActive(false);
			JumpBtn.SetActive(false);
			sprintBtn.SetActive(false);
			CarPickBtn.SetActive(false);
			CarThrowBtn.SetActive(false);
		}
		
		
		else {
			
			if(!MoveJoystick.activeInHierarchy)
			{
				MoveJoystick.SetActive(true);
			}
			
			if(!JumpBtn.activeInHierarchy)
			{
				JumpBtn.SetActive(true);
			}
			
			// Sprint shows only while unarmed (armed is zero or less).
			if(CharacterInput.armed>0)
			{
				sprintBtn.SetActive(false);
			}
			
			else {
				
				sprintBtn.SetActive(true);
			}
			

		}

		// Layer index 2 is a separate Animator layer from the base-layer checks above; 0.9 lets
		// the button change just before the state ends.
		if(Anim.GetCurrentAnimatorStateInfo(2).IsName("car pick"))
		{
			
			if(Anim.GetCurrentAnimatorStateInfo(2).normalizedTime>0.9f)
			{
				CarThrowBtn.SetActive(true);
				EnableCarCheck = false;
			}
		}
		
		if(Anim.GetCurrentAnimatorStateInfo(2).IsName("Carpickjump"))
		{

			if(Anim.GetCurrentAnimatorStateInfo(2).normalizedTime>0.9f)
			{
				CarpickjumpBtn.SetActive(false);
			}
		}
		
		if(Anim.GetCurrentAnimatorStateInfo(2).IsName("car throw"))
		{
			
			if(Anim.GetCurrentAnimatorStateInfo(2).normalizedTime>0.9f)
			{
				CarThrowBtn.SetActive(false);
				
				EnableCarCheck=true;
			}
		}
		
		if(EnableCarCheck)
		{
			carCheck();
		}
	}
	
	private void carCheck()
	{
		// Casts 7 units straight down from the pickup point and hits only CarLayer.
		if(Physics.Raycast(transform.position+((transform.right*offsetForPickup.x)+(transform.up*offsetForPickup.y)+(transform.forward*offsetForPickup.z)),-transform.up,7,CarLayer))
		{
			// Both pick buttons follow the same unarmed rule as the sprint button.
			if(CharacterInput.armed <= 0)
			{
				CarPickBtn.SetActive(true);
				CarpickjumpBtn.SetActive(true);
			}
			else {
				CarPickBtn.SetActive(false);
				CarpickjumpBtn.SetActive(false);
			}
		}
		else {
			
			CarPickBtn.SetActive(false);
			CarpickjumpBtn.SetActive(false);
		}
	}
	
	/// <summary>
	/// Editor markers: red shows the pickup point and blue the kick point, each with a 6-unit
	/// downward line, shorter than the 7-unit raycast.
	/// </summary>
	void OnDrawGizmos(){
		
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(transform.position+((transform.right*offsetForPickup.x)+(transform.up*offsetForPickup.y)+(transform.forward*offsetForPickup.z)),0.1f);
		Gizmos.DrawLine(transform.position+((transform.right*offsetForPickup.x)+(transform.up*offsetForPickup.y)+(transform.forward*offsetForPickup.z)),transform.position+((transform.right*offsetForPickup.x)+(transform.up*offsetForPickup.y)+(transform.forward*offsetForPickup.z))+-transform.up*6);
		
		Gizmos.color =Color.blue;
		Gizmos.DrawSphere(transform.position+((transform.right*offsetForKick.x)+(transform.up*offsetForKick.y)+(transform.forward*offsetForKick.z)),0.1f);
		Gizmos.DrawLine(transform.position+((transform.right*offsetForKick.x)+(transform.up*offsetForKick.y)+(transform.forward*offsetForKick.z)),transform.position+((transform.right*offsetForKick.x)+(transform.up*offsetForKick.y)+(transform.forward*offsetForKick.z))+-transform.up*6);
		
	}
	
}
