// No voice server runs here: changing channel keeps the channel voice chat is in, and nothing more.
using UnityEngine;

/// <summary>
/// Voice chat; change_channel puts it in the named channel.
/// </summary>
public class MumbleComponent : MonoBehaviour {

	public string canal;

	public void change_channel (string name) {
		canal = name;
	}
}
