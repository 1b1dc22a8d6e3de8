using UnityEngine;

public class PoliceAISpawner : MonoBehaviour {

	// The player that the police chase.
	public GameObject Target;

	public void getPlayer(GameObject p){
		Target = p;
	}
}
