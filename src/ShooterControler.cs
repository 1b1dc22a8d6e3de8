/*
 * Carries only a public dead flag.
 */
using UnityEngine;

public class ShooterControler : MonoBehaviour {

	public bool dead;
}
