/*
 * Relays ChangeToRobot to the RobotAI set in RoboParent.
 */
using UnityEngine;

public class TransformableAI : MonoBehaviour {

	public RobotAI RoboParent;

	public void ChangeToRobot(){

	RoboParent.ChangeToRobot();

	}
}
