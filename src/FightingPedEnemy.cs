/*
 * Carries only a dead flag, which the example sets when it builds its enemies.
 */
using UnityEngine;

public class FightingPedEnemy : MonoBehaviour {

	public bool dead;
}
