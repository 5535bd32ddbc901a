using UnityEngine;

/// <summary>
/// The player's movement, on the object tagged Player.
/// </summary>
public class MoveController : MonoBehaviour {

	public bool enterKey;

	public void StartIdle () {
		GetComponent<Animator> ().Play ("Idle");
	}
}
