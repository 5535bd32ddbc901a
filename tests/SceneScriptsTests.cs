/*
 * Checks the scene's smaller scripts by setting state, stepping the engine loop with Loop.Frame,
 * firing triggers and answering requests, then reading animators, panels, switches and sent
 * requests. Several behaviours take effect only on a later frame, so each test steps the loop
 * before checking them. Trigger messages sent with a freshly added collider stand for some other
 * object, and these have no effect where the player's trigger does.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class SceneScriptsTests : SceneTest {

	private string State (GameObject go) {
		return go.GetComponent<Animator> ().state;
	}

	[Fact]
	public void An_avatar_sits_only_while_its_grandparent_is_a_chair () {
		scene.avatar.transform.parent = null;
		Loop.Frame (0.1f);
		Assert.Null (State (scene.avatar));

		// Sitting depends on the seat's parent, not the seat itself, and the state is read only
		// after a frame.
		scene.avatar.transform.parent = scene.seat.transform;
		Loop.Frame (0.1f);
		Assert.Equal ("Sit", State (scene.avatar));
	}

	[Fact]
	public void A_follower_takes_the_local_player_position_and_rotation_at_start () {
		scene.localPlayer.transform.position = new Vector3 (1, 2, 3);
		scene.localPlayer.transform.rotation = Quaternion.Euler (0, 45, 0);
		// The follower copies the player's transform on its first frame.
		Loop.Frame (0.1f);

		Assert.Equal (new Vector3 (1, 2, 3), scene.follower.transform.position);
		Assert.Equal (45, scene.follower.transform.rotation.eulerAngles.y, 3);
	}

	[Fact]
	public void The_assistant_sends_trimmed_questions_only_shows_its_answers_and_closes_through_its_trigger () {
		// A question of spaces and a tab is empty once trimmed, so nothing is sent.
		scene.ia.question_field.text = " \t ";
		scene.ia.lancer_requete_IA ();
		Assert.Empty (scene.server.SentRequests);

		scene.ia.question_field.text = "  Quel temps ?  ";
		scene.ia.lancer_requete_IA ();
		Assert.Equal ("Quel temps ?", Sent ("IARqst").GetUtfString ("question"));
		// Each question asks for five answers.
		Assert.Equal (5, Sent ("IARqst").GetInt ("nb_rep"));

		scene.Answer ("IAResp", ("reponse", "Beau."));
		// Only IAResp answers reach the answer text; other commands with a reponse field are
		// ignored.
		scene.Answer ("Autre", ("reponse", "Pluie."));
		Assert.Equal ("Beau.", scene.ia.reponse_text.text);

		// Closing the panel re-enables movement a frame later.
		scene.Trigger (scene.iaZone, "OnTriggerEnter");
		scene.ia.exit_pannel ();
		Loop.Frame (0.25f);
		Assert.False (scene.panelIA.activeSelf);
		Assert.True (scene.localPlayer.GetComponent<MoveController> ().enabled);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void The_daily_message_is_asked_twelve_seconds_after_start_in_multiplayer_only (bool monoplayer) {
		StaticSwitches.mode_monoplayer = monoplayer;
		// After 12 seconds in total nothing is sent yet; the request goes out on the frame that
		// passes 12 seconds.
		Loop.Frame (0.5f);
		Loop.Frame (11.5f);
		Assert.Null (Sent ("IAMessage"));

		Loop.Frame (0.5f);
		Assert.Equal (monoplayer ? null : "AmiDeChaqueJour", Sent ("IAMessage")?.GetUtfString ("document"));
	}

	[Fact]
	public void The_first_non_empty_daily_message_is_shown_the_button_flashes_and_a_click_toggles_the_panel () {
		Image button = scene.iaMessage.bouton_IAMessage.GetComponent<Image> ();
		// An empty message leaves the button unchanged.
		scene.Answer ("IAMessage", ("message", ""));
		Assert.Same (scene.image_1, button.sprite);

		scene.Answer ("IAMessage", ("message", "Bonjour"));
		scene.Answer ("IAMessage", ("message", "Encore"));
		// After a non-empty message the button swaps sprites every quarter second, starting on
		// image_1. A later message does not replace the first one.
		for (int i = 0; i < 4; i++) {
			Loop.Frame (0.25f);
			Assert.Same (i % 2 == 0 ? scene.image_1 : scene.image_2, button.sprite);
		}
		Assert.Equal ("Bonjour", scene.iaMessage.text_IAmessage.text);

		// Opening the panel stops the flashing on image_1; a second click hides it.
		scene.iaMessage.OnIAMessageClick ();
		Assert.True (scene.iaMessage.pannel_IAMessage.activeSelf);
		Assert.Same (scene.image_1, button.sprite);
		scene.iaMessage.OnIAMessageClick ();
		Assert.False (scene.iaMessage.pannel_IAMessage.activeSelf);
	}

	[Fact]
	public void The_daily_message_is_asked_from_the_first_scene_only_with_a_connection () {
		IAMessageController.DemandeAmiChaqueJourScene_00 ();
		Assert.Equal ("fr", Sent ("IAMessage").GetUtfString ("langue"));

		// Without a connection no request is sent, so the server keeps only the first.
		SFS2X_Connection.Connection = null;
		IAMessageController.DemandeAmiChaqueJourScene_00 ();
		Assert.Single (scene.server.SentRequests);
	}

	[Fact]
	public void The_pointer_on_a_web_screen_sets_web_screen_mode_and_leaving_clears_only_the_switch () {
		Loop.Frame (0.1f);
		((IPointerEnterHandler)scene.webScreen).OnPointerEnter (new PointerEventData ());
		Assert.True (scene.camera.webScreenMode);
		Assert.True (StaticSwitches.HitWebScreen);

		((IPointerExitHandler)scene.webScreen).OnPointerExit (new PointerEventData ());
		Assert.True (scene.camera.webScreenMode);
		Assert.False (StaticSwitches.HitWebScreen);
	}

	[Fact]
	public void A_voice_room_moves_voice_chat_into_its_channel_while_voice_is_on () {
		MumbleComponent voice = scene.mumble.GetComponent<MumbleComponent> ();
		scene.mumble.SetActive (false);
		// While the voice object is inactive, entering changes no channel.
		scene.Trigger (scene.voiceZone, "OnTriggerEnter");
		Assert.Null (voice.canal);

		scene.mumble.SetActive (true);
		scene.Trigger (scene.voiceZone, "OnTriggerStay");
		Assert.Equal ("Saloon", voice.canal);
		// After a manual channel change, entering the room no longer moves voice chat.
		voice.change_channel ("Ailleurs");
		scene.Trigger (scene.voiceZone, "OnTriggerEnter");
		Assert.Equal ("Ailleurs", voice.canal);

		// An exit by another collider keeps the channel; only the player's exit switches to Place.
		scene.voiceZone.SendMessage ("OnTriggerExit", scene.avatar.AddComponent<Collider> ());
		Assert.Equal ("Ailleurs", voice.canal);
		scene.Trigger (scene.voiceZone, "OnTriggerExit");
		Assert.Equal ("Place", voice.canal);
	}

	[Fact]
	public void A_password_field_takes_the_first_mask_character_and_the_text_colour () {
		Loop.Frame (0.1f);
		// After the first frame the field uses '#' as its mask and opaque red text.
		Assert.Equal ('#', scene.password.asteriskChar);
		Assert.Equal (new Color (1, 0, 0, 1), scene.password.textComponent.color);
	}

	[Fact]
	public void The_assistant_zone_opens_the_panel_and_freezes_the_player_until_it_is_left () {
		MoveController move = scene.localPlayer.GetComponent<MoveController> ();
		scene.ia.reponse_text.text = "ancienne";
		// Another collider neither opens the panel nor sets enterKey.
		scene.iaZone.SendMessage ("OnTriggerEnter", scene.avatar.AddComponent<Collider> ());
		Assert.False (scene.panelIA.activeSelf);
		Assert.False (move.enterKey);

		scene.Trigger (scene.iaZone, "OnTriggerEnter");
		Assert.True (scene.panelIA.activeSelf);
		Assert.Equal ("", scene.ia.reponse_text.text);
		Assert.True (move.enterKey);
		Assert.True (move.enabled);

		// The freeze takes effect a frame later: the animator goes Idle and movement is disabled.
		Loop.Frame (0.25f);
		Assert.Equal ("Idle", State (scene.localPlayer));
		Assert.False (move.enabled);

		scene.Trigger (scene.iaZone, "OnTriggerExit");
		Assert.False (scene.panelIA.activeSelf);
		Assert.False (move.enterKey);
		Loop.Frame (0.25f);
		Assert.True (move.enabled);
	}
}
