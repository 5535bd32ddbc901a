/*
 * Drives gathering through the scene's server: outgoing requests are read back with Sent, incoming
 * answers are injected with scene.Answer, and the effects are checked on menu lists, the local
 * player's transform and a vessel. The tests treat the local player as Alice with id 1 in room 3,
 * so answers naming Alice or id 1 are the local cases. A move order for the current room applies
 * directly and is confirmed with a Trsf request, while one for another room first joins that room.
 */
using UnityEngine;
using Xunit;

using Sfs2X.Entities.Data;
using Sfs2X.Requests;

public class GatheringTests : SceneTest {

	private Transform player {
		get { return scene.localPlayer.transform; }
	}

	[Fact]
	public void Online_players_are_asked_for_except_in_single_player_mode () {
		scene.centralization.AskOnGamePlayers (CentralizationController.Option_afficher_profiles, CentralizationController.Mode_multiscene);

		ISFSObject sent = Sent ("ListP");
		Assert.Equal ("multi", sent.GetUtfString ("mode"));
		Assert.Equal ("Profiles", sent.GetUtfString ("option"));
		Assert.Equal ("Ville", sent.GetUtfString ("base"));

		// In single-player mode the same call sends nothing, so the first call's request stays the
		// only one.
		StaticSwitches.mode_monoplayer = true;
		scene.centralization.AskOnGamePlayers (CentralizationController.Option_afficher_profiles, CentralizationController.Mode_multiscene);
		Assert.Single (scene.server.SentRequests);
	}

	[Fact]
	public void Listed_players_go_to_the_list_their_option_names_except_the_local_player_and_unknown_options () {
		Loop.Frame (0.1f);
		// Only Centralize entries other than the local player reach liste_centralisation, Profiles
		// entries reach liste_profiles as text starting with the name, and the unknown option
		// Autre reaches neither list.
		scene.Answer ("ListP", ("name_p", "Bob"), ("id_p", 2), ("room", 3), ("option", "Centralize"), ("size", 1));
		scene.Answer ("ListP", ("name_p", "Carla"), ("id_p", 4), ("room", 3), ("option", "Profiles"), ("avtype", "robot"), ("genre", "f"), ("size", 1));
		scene.Answer ("ListP", ("name_p", "Alice"), ("id_p", 1), ("room", 3), ("option", "Centralize"), ("size", 1));
		scene.Answer ("ListP", ("name_p", "Dan"), ("id_p", 5), ("room", 3), ("option", "Autre"), ("size", 1));

		Player listed = Assert.Single (scene.menu.liste_centralisation);
		Assert.Equal ("Bob", listed.username);
		Assert.Equal ("2", listed.sfs_ID);
		Assert.StartsWith ("Carla", Assert.Single (scene.menu.liste_profiles));
	}

	[Fact]
	public void A_move_order_sends_the_offset_rounded_position_heading_target_and_room () {
		Loop.Frame (0.1f);
		player.position = new Vector3 (4.2f, 1.5f, -3.7f);
		player.rotation = Quaternion.Euler (0, 90, 0);

		scene.centralization.PrepareTransfert (new Player { username = "Bob", sfs_ID = "2" });

		ISFSObject sent = Sent ("Src");
		// From x 4.2 and z -3.7, the ranges 5 to 7 and -3 to -1 accept an offset of roughly one to
		// three units, y_c is 1.5 rounded to 2, and y_c_f keeps 1.5 exactly.
		Assert.InRange (sent.GetInt ("x_c"), 5, 7);
		Assert.Equal (2, sent.GetInt ("y_c"));
		Assert.Equal (1.5f, sent.GetFloat ("y_c_f"));
		Assert.InRange (sent.GetInt ("z_c"), -3, -1);
		Assert.Equal (90, sent.GetInt ("r_c"));
		Assert.Equal (2, sent.GetInt ("pl_s"));
		Assert.Equal (3, sent.GetInt ("ct_r"));
	}

	[Theory]
	[InlineData ("111111", true)]
	[InlineData ("Centralisateur", true)]
	[InlineData ("Nord01Reg", false)]
	public void Requests_to_be_gathered_reach_only_gatherers_and_not_for_their_own_ask (string levelCode, bool shown) {
		Loop.Frame (0.1f);
		// The two gatherer codes list incoming requests; with Nord01Reg the list stays empty,
		// though the local ask is still sent.
		StaticSwitches.levelCode = levelCode;
		scene.centralization.demander_centralisation ();
		Assert.Equal ("Alice", Sent ("AskCtr").GetUtfString ("pl_name"));

		// Alice's answer echoes the local ask, so it is never listed; PlCentr then takes Bob off
		// the list.
		scene.Answer ("AskCtr", ("pl_id", 1), ("pl_name", "Alice"));
		scene.Answer ("AskCtr", ("pl_id", 2), ("pl_name", "Bob"));
		scene.Answer ("AskCtr", ("pl_id", 4), ("pl_name", "Carla"));
		Assert.Equal (shown ? new[] { "Bob", "Carla" } : new string[0], scene.menu.demandes_centralisation);

		scene.Answer ("PlCentr", ("pl_name", "Bob"));
		Assert.Equal (shown ? new[] { "Carla" } : new string[0], scene.menu.demandes_centralisation);
	}

	[Theory]
	[InlineData (180, 180)]
	[InlineData (-1, 90)]
	public void A_move_order_for_this_player_in_the_room_moves_it_now (int r_c, int heading) {
		// The heading set here is what r_c -1 keeps, while r_c 180 replaces it.
		player.rotation = Quaternion.Euler (0, 90, 0);
		Loop.Frame (0.1f);
		// The order for player 2 is ignored; the one for id 1 names room 3, the current room, so
		// it applies without joining a room.
		scene.Answer ("Rctr", ("x_c", 10), ("y_c_f", 0.5f), ("z_c", 20), ("r_c", r_c), ("pl_s", 2), ("ct_r", 3));
		scene.Answer ("Rctr", ("x_c", 10), ("y_c_f", 0.5f), ("z_c", 20), ("r_c", r_c), ("pl_s", 1), ("ct_r", 3));
		Loop.Frame (0.1f);

		Assert.Equal (new Vector3 (10, 0.5f, 20), player.position);
		Assert.Equal (heading, player.rotation.eulerAngles.y, 3);
		Assert.Equal (10f, Sent ("Trsf").GetFloat ("x"));
		Assert.Equal ("Centralisation terminee", scene.menu.texte_info.text);
	}

	[Fact]
	public void A_player_in_a_vessel_leaves_the_seat_and_the_vessel_is_moved_a_second_later () {
		Loop.Frame (0.1f);
		player.position = new Vector3 (1, 0, 1);
		// With a linked vessel, the order moves the boat and not the player.
		VehiculeSeatController.vehicule_linked_to_player = scene.boat;
		scene.Answer ("Rctr", ("x_c", 2), ("y_c_f", 0f), ("z_c", 3), ("r_c", -1), ("pl_s", 1), ("ct_r", 3));
		Loop.Frame (0.125f);

		Assert.Null (VehiculeSeatController.vehicule_linked_to_player);
		// At exactly one second after the order the boat is still at the origin. It reaches 2, 0,
		// 3 only on the frame that passes that second, and the player stays at 1, 0, 1.
		Loop.Frame (0.875f);
		Assert.Equal (new Vector3 (0, 0, 0), scene.boat.transform.position);
		Loop.Frame (0.125f);
		Assert.Equal (new Vector3 (2, 0, 3), scene.boat.transform.position);
		Assert.Equal (new Vector3 (1, 0, 1), player.position);
	}

	[Fact]
	public void A_move_order_for_another_room_joins_it_and_applies_once_the_room_is_joined () {
		Loop.Frame (0.1f);
		// Room 5 is not the current room, so the order is held in centralisation_en_cours, a
		// JoinRoomRequest is sent first, and the player stays put.
		scene.Answer ("Rctr", ("x_c", -5), ("y_c_f", 2f), ("z_c", 7), ("r_c", 0), ("pl_s", 1), ("ct_r", 5));
		Loop.Frame (0.1f);

		Assert.Equal (5, scene.centralization.centralisation_en_cours.roomNr);
		Assert.Equal (5, Assert.IsType<JoinRoomRequest> (scene.server.SentRequests[0]).RoomId);
		Assert.Equal (new Vector3 (0, 0, 0), player.position);

		// Only once the join loads Port is the held position applied, the pending order cleared
		// and completion shown.
		scene.JoinRoom (5, "Port");

		Assert.Equal ("Port", UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name);
		Assert.Equal (new Vector3 (-5, 2, 7), player.position);
		Assert.Null (scene.centralization.centralisation_en_cours);
		Assert.Equal ("Centralisation terminee", scene.menu.texte_info.text);
	}
}
