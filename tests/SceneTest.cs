using System;
using System.Linq;
using UnityEngine;

using Sfs2X.Entities.Data;
using Sfs2X.Requests;

/// <summary>
/// Each test runs in a new scene of the start's; the previous one is switched off, as a scene unloads.
/// </summary>
public abstract class SceneTest : IDisposable {

	protected readonly GameScene scene = new GameScene ();

	public void Dispose () {
		foreach (GameObject go in scene.objects) {
			go.SetActive (false);
		}
	}

	/// <summary>
	/// The parameters of the last request with this command that reached the server, or null.
	/// </summary>
	protected ISFSObject Sent (string command) {
		return scene.server.SentRequests.OfType<ExtensionRequest> ().LastOrDefault (request => request.Command == command)?.Params;
	}
}
