/*
 * Acts as a checkpoint: when an object tagged Player collides with it or enters its trigger, it
 * advances the shared ObjectiveHandler to the next objective and deactivates itself so it fires
 * only once.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
	void Start () {

	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.gameObject.CompareTag("Player"))
        {
            Debug.Log("AgyAaaaaa");
            ObjectiveHandler.instance.go_to_next_objective();
            this.gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            ObjectiveHandler.instance.go_to_next_objective();
            this.gameObject.SetActive(false);
        }
    }
}
