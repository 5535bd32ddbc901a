using UnityEngine;

using Sfs2X;

/// <summary>
/// Sends LocalPlayer's transform to the room.
/// </summary>
public class NetworkController : MonoBehaviour {

	private SmartFox smartFox = new SmartFox ();

	void Awake () {
		if (SFS2X_Connection.IsInitialized) {
			smartFox = SFS2X_Connection.Connection;
		}
	}

	/// <summary>
	/// Sends the position and y rotation at once, so the other clients see a jump without waiting.
	/// </summary>
	public void ForceSendTransform () {
		Transform local = GameObject.Find ("LocalPlayer").transform;

		Sfs2X.Entities.Data.SFSObject dataObject = new Sfs2X.Entities.Data.SFSObject ();
		dataObject.PutUtfString ("cmd", "Trsf");
		dataObject.PutFloat ("x", local.position.x);
		dataObject.PutFloat ("y", local.position.y);
		dataObject.PutFloat ("z", local.position.z);
		dataObject.PutFloat ("rot_y", local.rotation.eulerAngles.y);
		smartFox.Send (new Sfs2X.Requests.ExtensionRequest ("Trsf", dataObject));
	}
}
