using UnityEngine;

/// <summary>
/// The camera script; webScreenMode is on while the pointer is over a web screen.
/// </summary>
public class WowCamera_003 : MonoBehaviour {

	public bool webScreenMode;
}
