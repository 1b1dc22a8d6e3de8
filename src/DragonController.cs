/*
 * Carries only a public dead flag.
 */
using UnityEngine;

public class DragonController : MonoBehaviour {

	public bool dead;
}
