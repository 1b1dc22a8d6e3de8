/*
 * Handles the humanoid form's guns. Update decides each frame whether to shoot. It does so only
 * while the Target is active, has a MyThirdPersonCharacter or DragonController that is not dead,
 * and RoboParent's animator layer 1 is in "rifle idle". While shooting, the animator callbacks pin
 * the left hand to the current gun's LeftIks point and aim that gun at the target. Otherwise the
 * gun returns to the rotation saved in Awake. currentgunpos selects the gun in every method and is
 * picked at random on each enable.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class HumanoidAI : MonoBehaviour {

	public Transform Target;
	public Vector3 TargetOffset;
	[HideInInspector]
	public Vector3 TargetOffsetToUse;
	public RobotAI RoboParent;

	public GameObject[] WeaponLists;

	public GameObject[] GunsLists;

	private Quaternion[] defaultgunsroations;

	public Transform[] LeftIks;

	public bool shoot;

	void Awake(){

		// Saves each gun's starting local rotation; the array is sized by WeaponLists, so
		// GunsLists must have at least as many entries.
		defaultgunsroations=new Quaternion[WeaponLists.Length];
		for (int i = 0; i < defaultgunsroations.Length; i++) {
		
			defaultgunsroations[i]=GunsLists[i].transform.localRotation;
		}

		// Target is copied from RoboParent once here, so later target changes have to be written
		// to this field directly.
		Target=RoboParent.Target;
		TargetOffsetToUse=TargetOffset;
	}

	void Update () {
		if(shoot){

			Shoot();
		}

		if(!Target.gameObject.activeInHierarchy)
		{
			shoot=false;
		}

		else if(Target.gameObject.GetComponent<MyThirdPersonCharacter>()!=null && Target.gameObject.GetComponent<MyThirdPersonCharacter>().dead)
		{
			shoot=false;
		}

		else if(Target.gameObject.GetComponent<DragonController>()!=null && Target.gameObject.GetComponent<DragonController>().dead)
		{
			shoot=false;
		}

		else if(Target.gameObject.GetComponent<MyThirdPersonCharacter>()==null && Target.gameObject.GetComponent<DragonController>()==null)
		{
			shoot=false;
		}

		else if(Target.gameObject.activeInHierarchy)
		{
			if(Target.gameObject.GetComponent<MyThirdPersonCharacter>()!=null||Target.gameObject.GetComponent<DragonController>()!=null)
			{
				if(!RoboParent.HumanoidAIAnim.GetCurrentAnimatorStateInfo(1).IsName("rifle idle")){

					shoot=false ;
				}
				if(RoboParent.HumanoidAIAnim.GetCurrentAnimatorStateInfo(1).IsName("rifle idle")){

					// Shooting turns on only after the pose is more than 10% into "rifle idle". At
					// 0.05, for example, shoot keeps its previous value.
					if(RoboParent.HumanoidAIAnim.GetCurrentAnimatorStateInfo(1).normalizedTime>.1f)
					{
						shoot=true ;
					}
				}
			}
		}
	
	}


	
	void OnAnimatorIK(int layer){
		if(shoot){
			
			RoboParent.HumanoidAIAnim.SetIKPosition(AvatarIKGoal.LeftHand,LeftIks[currentgunpos].position);
			
			RoboParent.HumanoidAIAnim.SetIKPositionWeight(AvatarIKGoal.LeftHand,1f);
		}
		
	}

	void OnAnimatorMove(){

		if(shoot)
		{
			// Keeps the gun's current roll while taking pitch and yaw from a look rotation.
			// Dragons are aimed at their position, other targets at position plus
			// TargetOffsetToUse.
			Vector3 dir=GunsLists[currentgunpos].transform.eulerAngles;
			Quaternion rotationgun=Quaternion.identity;
			if(Target.GetComponent<DragonController>()!=null)
			{
			rotationgun=Quaternion.LookRotation(Target.position-GunsLists[currentgunpos].transform.position);
			}
			else
			{
				rotationgun=Quaternion.LookRotation(Target.position+TargetOffsetToUse-GunsLists[currentgunpos].transform.position);
			}

			dir.x=rotationgun.eulerAngles.x;
			dir.y=rotationgun.eulerAngles.y;

			
			GunsLists[currentgunpos].transform.rotation=Quaternion.Euler(dir);

		}

		else
		{
			GunsLists[currentgunpos].transform.localRotation=defaultgunsroations[currentgunpos];
		}


	}






	/// <summary>
	/// Index shared by WeaponLists, GunsLists and LeftIks to pick the active gun.
	/// </summary>
	int currentgunpos=0;
	/// <summary>
	/// Stores the slot, then fires that weapon at once if the slot is in range and filled.
	/// </summary>
	public void ChangeShootingArms(int gunpos){
		currentgunpos=gunpos;
		if(currentgunpos<WeaponLists.Length && WeaponLists[gunpos]!=null)
		{


			WeaponLists[gunpos].gameObject.GetComponent<WeaponLauncher>().YesShoot();
		}
		
	}

	public void Shoot(){

		if(currentgunpos<WeaponLists.Length && WeaponLists[currentgunpos]!=null){
			
			WeaponLists[currentgunpos].gameObject.GetComponent<WeaponLauncher>().YesShoot();
		}
	}

	/// <summary>
	/// Hides the current weapon and shows the one at GunIndex; an out-of-range index leaves the
	/// selection and visibility unchanged.
	/// </summary>
	public void ActivateGun(int GunIndex){

		if(WeaponLists.Length>GunIndex && GunIndex>=0){
			WeaponLists[currentgunpos].SetActive(false);
			currentgunpos=GunIndex;
			WeaponLists[currentgunpos].SetActive(true);
		}

	}

	/// <summary>
	/// Hides every weapon. OnEnable then shows one at random: with three weapons, Random.Range(0,
	/// 3) yields 0, 1 or 2.
	/// </summary>
	void OnDisable(){

		foreach (var item in WeaponLists) {

			item.SetActive(false);

		}

	}

	void OnEnable(){
		currentgunpos=Random.Range(0, WeaponLists.Length);
		WeaponLists[currentgunpos].SetActive(true);
	}
                          
}
