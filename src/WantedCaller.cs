using UnityEngine;

public class WantedCaller : MonoBehaviour {

	// The player's wanted level, shared by every caller.
	public static int WantedLevel;

	public void CallPolice(){
		WantedLevel++;
	}
}
