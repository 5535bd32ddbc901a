using UnityEngine;
using UnityEngine.SceneManagement;

using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;

/// <summary>
/// Moves the player to another room: joins it, then loads its scene and finishes the pending gathering.
/// </summary>
public class MultiSceneControler : MonoBehaviour {

	private SmartFox smartFox = new SmartFox ();

	void Awake () {
		if (SFS2X_Connection.IsInitialized) {
			smartFox = SFS2X_Connection.Connection;
			smartFox.AddEventListener (SFSEvent.ROOM_JOIN, OnRoomJoin);
		}
	}

	public void teleport_to_scene (int roomNr) {
		smartFox.Send (new Sfs2X.Requests.JoinRoomRequest (roomNr));
	}

	public void OnRoomJoin (BaseEvent evt) {
		Room room = (Room)evt.Params ["room"];
		SceneManager.LoadScene (room.Name);
		GetComponent<CentralizationController> ().finish_centralisation ();
	}
}
