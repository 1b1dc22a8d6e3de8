/*
 * Draws one button per explosion prefab, split into left and right screen columns, and spawns the
 * clicked prefab at (0, 2, 0).
 */
using UnityEngine;

public class demoGUI : MonoBehaviour {

	public GameObject[] explosions;

	void OnGUI () {
		// Integer division puts the extra item on the right: with 5 prefabs, indices 0–1 go left
		// and 2–4 go right.
		for ( var i = 0; i < explosions.Length/2; i++ ) {
			GUI.color = new Color ( 1, 0.75f, 0.5f );
			if ( GUI.Button( new Rect( 10, 10 + i * 30, 100, 20 ), explosions[i].name ) ) {
				Instantiate ( explosions[i], new Vector3 ( 0, 2, 0 ), Quaternion.identity );
			}
		}

		// Separate row counter so the right column starts at the top.
		var n = 0;
		for ( var i = explosions.Length/2; i < explosions.Length; i++ ) {
			GUI.color = new Color ( 1, 0.75f, 0.5f );
			if ( GUI.Button( new Rect( Screen.width - 120, 10 + n * 30, 100, 20 ), explosions[i].name ) ) {
				Instantiate ( explosions[i], new Vector3 ( 0, 2, 0 ), Quaternion.identity );
			}
			n++;
		}
	}
}
