using UnityEngine;

/// <summary>
/// The avatar's animations, beside AmISit.
/// </summary>
public class AvatarAnimController : MonoBehaviour {

	// Called every frame while seated; playing Sit again keeps the avatar sitting.
	void Sit () {
		GetComponent<Animator> ().Play ("Sit");
	}
}
