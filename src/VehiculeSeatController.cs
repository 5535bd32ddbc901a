using UnityEngine;

/// <summary>
/// Vehicle seats; vehicule_linked_to_player is the vehicle the player sits in, else null.
/// </summary>
public class VehiculeSeatController : MonoBehaviour {

	public static GameObject vehicule_linked_to_player;
}
