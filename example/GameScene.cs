using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

/// <summary>
/// The host's part that a Unity scene and the login do: every script of src/ on the objects, names and
/// tags it looks up, wired as the scene wires them, with the session's switches and connection set.
/// </summary>
public class GameScene {

	public readonly SmartFox server = new SmartFox ();
	public readonly List<GameObject> objects = new List<GameObject> ();

	public readonly GameObject localPlayer, panelIA, mumble, boat, sail, seat, avatar;
	public readonly AnimationVehicule sails;
	public readonly CentralizationController centralization;
	public readonly InterfaceMenuController_PC menu;
	public readonly IAController ia;
	public readonly IAMessageController iaMessage;
	public readonly GameObject voiceZone, iaZone, follower;
	public readonly LockIfHovering webScreen;
	public readonly WowCamera_003 camera;
	public readonly InputField password;
	private readonly Collider playerCollider;
	public readonly Sprite image_1 = new Sprite (), image_2 = new Sprite ();

	public GameScene () {
		// The login: the session's switches, the connection, and the first room joined.
		StaticSwitches.mode_monoplayer = false;
		StaticSwitches.avatarName = "Alice";
		StaticSwitches.sfs_id = 1;
		StaticSwitches.levelCode = "111111";
		StaticSwitches.langue = "fr";
		Application.productName = "Ville";
		SFS2X_Connection.Connection = server;
		JoinRoom (3, "Place");
		SceneManager.LoadScene ("Place");
		VehiculeSeatController.vehicule_linked_to_player = null;

		localPlayer = Make ("LocalPlayer", "Player");
		localPlayer.AddComponent<MoveController> ();
		localPlayer.AddComponent<Animator> ();
		playerCollider = localPlayer.AddComponent<Collider> ();

		GameObject interfaceObject = Make ("Interface", "InterfaceController");
		panelIA = Make ("Panel_IA");
		ia = panelIA.AddComponent<IAController> ();
		ia.question_field = panelIA.AddComponent<InputField> ();
		ia.reponse_text = Make ("Reponse").AddComponent<Text> ();
		panelIA.SetActive (false);
		menu = interfaceObject.AddComponent<InterfaceMenuController_PC> ();
		menu.Panel_IA = panelIA;
		menu.texte_info = Make ("Info").AddComponent<Text> ();
		mumble = Make ("Mumble");
		mumble.AddComponent<MumbleComponent> ();
		interfaceObject.AddComponent<ChatController> ().Mumble_component = mumble;
		GlobalInterfaceController global = Make ("GlobalInterface", "GlobalInterfaceController").AddComponent<GlobalInterfaceController> ();
		global.contr_PC = menu;
		global.current_interface_controller = menu;

		GameObject controllers = Make ("Controllers");
		centralization = controllers.AddComponent<CentralizationController> ();
		controllers.AddComponent<NetworkController> ();
		controllers.AddComponent<MultiSceneControler> ();

		GameObject messageObject = Make ("IAMessage");
		iaMessage = messageObject.AddComponent<IAMessageController> ();
		iaMessage.image_bouton_1 = image_1;
		iaMessage.image_bouton_2 = image_2;
		iaMessage.pannel_IAMessage = Make ("Pannel_IAMessage");
		iaMessage.pannel_IAMessage.SetActive (false);
		iaMessage.text_IAmessage = messageObject.AddComponent<Text> ();
		iaMessage.bouton_IAMessage = messageObject.AddComponent<Button> ();
		messageObject.AddComponent<Image> ().sprite = image_1;

		GameObject mainCamera = Make ("Main Camera", "MainCamera");
		GameObject rig = Make ("Rig");
		rig.transform.parent = mainCamera.transform;
		camera = rig.AddComponent<WowCamera_003> ();
		webScreen = Make ("WebScreen").AddComponent<LockIfHovering> ();

		voiceZone = Make ("VoiceZone");
		voiceZone.AddComponent<MumbleSaloon> ().nom_salon_mumble = "Saloon";
		iaZone = Make ("IAZone");
		iaZone.AddComponent<declencheurIA> ();

		GameObject passwordObject = Make ("Password");
		password = passwordObject.AddComponent<InputField> ();
		password.textComponent = passwordObject.AddComponent<Text> ();
		SpecialInputField special = passwordObject.AddComponent<SpecialInputField> ();
		special.caractere_password = "#*";
		special.couleur_password = new Color (1, 0, 0, 1);

		follower = Make ("Follower");
		follower.AddComponent<GetParentPosition> ();

		seat = Make ("Seat");
		seat.transform.parent = Make ("Chair", "chair").transform;
		avatar = Make ("Avatar");
		avatar.transform.parent = seat.transform;
		avatar.AddComponent<AvatarAnimController> ();
		avatar.AddComponent<Animator> ();
		avatar.AddComponent<AmISit> ();

		boat = Make ("Boat");
		boat.AddComponent<VesselControllerScript> ();
		sail = Make ("Sail");
		sail.SetActive (false);
		sails = new AnimationVehicule { nom_animation = "voiles", elements_a_activer_start_anim = new[] { sail, null }, elements_a_desactiver_stop_anim = new[] { null, sail } };
		boat.AddComponent<AnimsVehicule> ().liste_animations = new[] { sails };
	}

	public GameObject Make (string name, string tag = "Untagged") {
		GameObject go = new GameObject (name);
		go.tag = tag;
		objects.Add (go);
		return go;
	}

	/// <summary>
	/// The server's answer to an extension request; values go in by their type.
	/// </summary>
	public void Answer (string cmd, params (string key, object value)[] values) {
		SFSObject data = new SFSObject ();
		foreach ((string key, object value) in values) {
			if (value is string text) {
				data.PutUtfString (key, text);
			} else if (value is int number) {
				data.PutInt (key, number);
			} else {
				data.PutFloat (key, (float)value);
			}
		}
		server.Dispatch (new SFSEvent (SFSEvent.EXTENSION_RESPONSE, new Dictionary<string, object> { { "cmd", cmd }, { "params", data } }));
	}

	public void JoinRoom (int id, string name) {
		server.Dispatch (new SFSEvent (SFSEvent.ROOM_JOIN, new Dictionary<string, object> { { "room", new Room (id, name) } }));
	}

	/// <summary>
	/// What the physics engine does when the player walks into, stays in or out of a zone.
	/// </summary>
	public void Trigger (GameObject zone, string message) {
		zone.SendMessage (message, playerCollider);
	}
}
