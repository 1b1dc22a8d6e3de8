using UnityEngine;

public class PedestrianController : MonoBehaviour {

	public float FleeDistance = 20f;

	/// <summary>
	/// The pedestrian runs from the source: its agent heads away from it.
	/// </summary>
	public void panic(Transform from, float strength){
		Vector3 away = transform.position - from.position;
		away.y = 0;
		GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(transform.position + away.normalized * FleeDistance);
	}
}
