using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using Sfs2X.Requests;

// The host: builds the scene, runs frames, and hands the scripts what a player and the server would.
GameScene scene = new GameScene ();
Transform player = scene.localPlayer.transform;
int printed = 0;

void Show (string job, object what) {
	Console.WriteLine (job + ": " + what);
	foreach (IRequest request in scene.server.SentRequests.Skip (printed)) {
		ExtensionRequest extension = request as ExtensionRequest;
		Console.WriteLine ("    sent to the server: " + (extension != null ? extension.Command + " {" + extension.Params + "}" : "JoinRoom " + ((JoinRoomRequest)request).RoomId));
	}
	printed = scene.server.SentRequests.Count;
}
string Heading () => player.rotation.eulerAngles.y.ToString ("0");

player.position = new Vector3 (4.2f, 1.5f, -3.7f);
player.rotation = Quaternion.Euler (0, 90, 0);
Loop.Frame (0.1f);
Show ("1 Sitting", "the avatar on the chair plays " + scene.avatar.GetComponent<Animator> ().state);
scene.avatar.transform.parent = null;

scene.sails.activer_spells_demarrage ();
bool sailOn = scene.sail.activeSelf;
scene.sails.desactiver_spells_arret ();
Show ("2 Vehicle animations", "sail on at start: " + sailOn + ", on after stop: " + scene.sail.activeSelf);

scene.centralization.AskOnGamePlayers (CentralizationController.Option_centralize, CentralizationController.Mode_multiscene);
scene.Answer ("ListP", ("name_p", "Bob"), ("id_p", 2), ("room", 3), ("option", CentralizationController.Option_centralize), ("size", 2));
scene.Answer ("ListP", ("name_p", "Alice"), ("id_p", 1), ("room", 3), ("option", CentralizationController.Option_centralize), ("size", 2));
scene.centralization.AskOnGamePlayers (CentralizationController.Option_afficher_profiles, CentralizationController.Mode_multiscene);
scene.Answer ("ListP", ("name_p", "Carla"), ("id_p", 4), ("room", 3), ("option", CentralizationController.Option_afficher_profiles), ("avtype", "robot"), ("genre", "f"), ("size", 1));
Show ("3 Online players", "to gather: " + string.Join (", ", scene.menu.liste_centralisation.Select (p => p.username + " #" + p.sfs_ID)) + "; profiles: " + string.Join (", ", scene.menu.liste_profiles));

scene.centralization.PrepareTransfert (scene.menu.liste_centralisation[0]);
Show ("4 Move order", "Bob is sent near " + player.position + ", heading " + Heading ());

scene.centralization.demander_centralisation ();
scene.Answer ("AskCtr", ("pl_id", 2), ("pl_name", "Bob"));
string asking = string.Join (", ", scene.menu.demandes_centralisation);
scene.Answer ("PlCentr", ("pl_name", "Bob"));
Show ("5 Gathering requests", "asking: " + asking + "; after Bob is gathered: " + scene.menu.demandes_centralisation.Count);

scene.Answer ("Rctr", ("x_c", 10), ("y_c_f", 0.5f), ("z_c", 20), ("r_c", 180), ("pl_s", 1), ("ct_r", 3));
Loop.Frame (0.1f);
Show ("6 Move order received, same room", "LocalPlayer at " + player.position + ", heading " + Heading () + ", interface: " + scene.menu.texte_info.text);
VehiculeSeatController.vehicule_linked_to_player = scene.boat;
scene.Answer ("Rctr", ("x_c", 2), ("y_c_f", 0f), ("z_c", 2), ("r_c", -1), ("pl_s", 1), ("ct_r", 3));
Loop.Frame (0.1f);
bool seated = VehiculeSeatController.vehicule_linked_to_player != null;
Loop.Frame (1f);
Show ("6 Move order received in a vessel", "seated after the order: " + seated + ", boat moved 1 s later to " + scene.boat.transform.position);
scene.Answer ("Rctr", ("x_c", -5), ("y_c_f", 2f), ("z_c", 7), ("r_c", 0), ("pl_s", 1), ("ct_r", 5));
Loop.Frame (0.1f);
Show ("6 Move order received for room 5", "token kept for room " + scene.centralization.centralisation_en_cours.roomNr);
scene.JoinRoom (5, "Port");
Show ("6 Room 5 joined", "scene " + SceneManager.GetActiveScene ().name + ", LocalPlayer at " + player.position + ", token left: " + (scene.centralization.centralisation_en_cours != null));

Show ("7 GetParentPosition", "Follower took " + scene.follower.transform.position + ", heading " + scene.follower.transform.rotation.eulerAngles.y.ToString ("0"));

GlobalSpellGroup fire = new GlobalSpellGroup { nom = "feu", droits_chefs_de_region = true };
fire.set_spell_actif (fire.CheckRights ());
StaticSwitches.levelCode = "Nord01Reg";
bool regionRights = new GlobalSpellGroup { nom = "eau" }.CheckRights ();
StaticSwitches.levelCode = "111111";
Show ("8 Spell rights", "admin may cast feu: " + fire.is_spell_actif () + "; a region chief may cast eau: " + regionRights);

ListeGlobalSpells spells = new ListeGlobalSpells { liste_groupspells = new[] { fire } };
ListeGlobalSpellsOwner owners = new ListeGlobalSpellsOwner ();
owners.ajouter_groupspell_owner (scene.sail, 1, spells.get_groupspell ("feu"));
string owner = owners.get_spell_owner ("Sail", 1).spell_group_parent.nom;
owners.supprimer_spell_owner ("Sail", 1);
Show ("9 Spell lists", "Sail owned by 1 in group " + owner + "; owners after removal: " + owners.liste_spellsowners.Count);

scene.Trigger (scene.iaZone, "OnTriggerEnter");
MoveController move = scene.localPlayer.GetComponent<MoveController> ();
Show ("15 Assistant zone entered", "panel open: " + scene.panelIA.activeSelf + ", enterKey: " + move.enterKey);
Loop.Frame (0.2f);
Show ("15 0.2 s later", "player plays " + scene.localPlayer.GetComponent<Animator> ().state + ", MoveController on: " + move.enabled);

scene.ia.question_field.text = "  Quel temps fait-il ?  ";
scene.ia.lancer_requete_IA ();
scene.Answer ("IAResp", ("reponse", "Il fait beau."));
Show ("10 Assistant", "answer shown: " + scene.ia.reponse_text.text);
scene.ia.exit_pannel ();
Loop.Frame (0.2f);
Show ("10 Assistant closed", "panel open: " + scene.panelIA.activeSelf + ", MoveController on: " + move.enabled);
scene.Trigger (scene.iaZone, "OnTriggerExit");

Loop.Frame (12f);
scene.Answer ("IAMessage", ("message", "Bonne journee !"));
for (int i = 0; i < 4; i++) {
	Loop.Frame (0.2f);
}
Image button = scene.iaMessage.bouton_IAMessage.GetComponent<Image> ();
Show ("11 Daily message", "shown: " + scene.iaMessage.text_IAmessage.text + ", button on image " + (button.sprite == scene.image_2 ? 2 : 1));
scene.iaMessage.OnIAMessageClick ();
IAMessageController.DemandeAmiChaqueJourScene_00 ();
Show ("11 Daily message clicked", "panel open: " + scene.iaMessage.pannel_IAMessage.activeSelf + ", button on image " + (button.sprite == scene.image_2 ? 2 : 1));

((IPointerEnterHandler)scene.webScreen).OnPointerEnter (new PointerEventData ());
Show ("12 Pointer on the web screen", "webScreenMode: " + scene.camera.webScreenMode + ", HitWebScreen: " + StaticSwitches.HitWebScreen);
((IPointerExitHandler)scene.webScreen).OnPointerExit (new PointerEventData ());
Show ("12 Pointer off the web screen", "webScreenMode: " + scene.camera.webScreenMode + ", HitWebScreen: " + StaticSwitches.HitWebScreen);

MumbleComponent voice = scene.mumble.GetComponent<MumbleComponent> ();
scene.Trigger (scene.voiceZone, "OnTriggerEnter");
string inside = voice.canal;
scene.Trigger (scene.voiceZone, "OnTriggerExit");
Show ("13 Voice rooms", "channel inside: " + inside + ", after leaving: " + voice.canal);

Show ("14 Password field", "mask " + scene.password.asteriskChar + ", text colour red " + scene.password.textComponent.color.r);
