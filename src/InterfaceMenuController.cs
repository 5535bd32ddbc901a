using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The menu interface: the players to gather, the requests to be gathered, and the vehicle seat.
/// </summary>
public class InterfaceMenuController : MonoBehaviour {

	public Text texte_info;

	// The admin's click on one of them hands it to CentralizationController.PrepareTransfert.
	public List<Player> liste_centralisation = new List<Player> ();
	public List<string> demandes_centralisation = new List<string> ();

	public void Centralize_add_player_to_playerlist (string name, string id, string salon, int length) {
		liste_centralisation.Add (new Player { username = name, sfs_ID = id });
	}

	public void recevoir_demande_centralisation (string pl_name, bool demande) {
		if (demande) {
			demandes_centralisation.Add (pl_name);
		} else {
			demandes_centralisation.Remove (pl_name);
		}
	}

	public void valider_centralisation () {
		texte_info.text = "Centralisation terminee";
	}

	public void Clic_bt_seatOff () {
		VehiculeSeatController.vehicule_linked_to_player = null;
	}
}
