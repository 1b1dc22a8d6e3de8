using UnityEngine;

/// <summary>
/// A pedestrian's fighting behaviour; an explosion switches it off.
/// </summary>
public class FightingPed : MonoBehaviour {

}
