/*
 * Carries only a public dead flag.
 */
using UnityEngine;

public class MyThirdPersonCharacter : MonoBehaviour {

	public bool dead;
}
