using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The PC interface, on the object tagged InterfaceController: the profiles list and the assistant panel.
/// </summary>
public class InterfaceMenuController_PC : InterfaceMenuController {

	public GameObject Panel_IA;

	public List<string> liste_profiles = new List<string> ();

	public void ouvrir_pannel_IA () {
		Panel_IA.SetActive (true);
		Panel_IA.GetComponent<IAController> ().init ();
	}

	public void fermer_panel_IA () {
		Panel_IA.SetActive (false);
	}

	public void ListProfiles_add_player_to_playerlist (string name, string id, string salon, string avtype, string genre, int length) {
		liste_profiles.Add (name + " (" + avtype + ", " + genre + ", salon " + salon + ")");
	}
}
