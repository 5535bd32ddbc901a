using UnityEngine;

/// <summary>
/// On the interface's object; Mumble_component is the voice object, active while voice chat is on.
/// </summary>
public class ChatController : MonoBehaviour {

	public GameObject Mumble_component;
}
