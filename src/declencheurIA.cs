using UnityEngine;
using System.Collections;

/// <summary>
/// Trigger zone that opens the assistant panel and freezes the player's movement while inside.
/// </summary>
public class declencheurIA : MonoBehaviour {

	private bool actif;

	private InterfaceMenuController_PC imc;

	// Use this for initialization
	void Awake () {
		actif = true;
		imc = GameObject.FindGameObjectWithTag ("InterfaceController").GetComponent<InterfaceMenuController_PC> ();
		// Registers this trigger with the panel so its close button can call exit; with several
		// triggers, the last one to wake wins.
		imc.Panel_IA.GetComponent<IAController> ().setdeclencheur (this);
	}

	void Start () {
	}

	void Update () {

	}

	void OnTriggerEnter(Collider other){
		// While actif is true, the player (tagged Player) entering and leaving the zone opens and
		// closes the panel; other colliders do nothing.
		if (actif && other.CompareTag ("Player")) {
			StartCoroutine (ControlMove (false));
			imc.ouvrir_pannel_IA ();
		}
	}


	/// <summary>
	/// Called both on leaving the zone and from the panel's close button, so it can run twice for
	/// one visit.
	/// </summary>
	public void exit(){		
		StartCoroutine ( ControlMove(true) );
		imc.fermer_panel_IA ();
	}

	void OnTriggerExit(Collider other){

		if (actif && other.CompareTag ("Player")) {
			exit ();
		}
	}

	/// <summary>
	/// release false freezes the player, release true releases it; enterKey is set at once, the
	/// controller toggle only after 0.2 s.
	/// </summary>
	IEnumerator ControlMove(bool release){
		GameObject player =  GameObject.FindGameObjectWithTag("Player");
		MoveController moveController = player.GetComponent<MoveController> ();
		moveController.enterKey = ! release;
		
		yield return new WaitForSeconds (0.2f);
		
		if (release) {
			moveController.enabled = true;
		} else { 
			// Idle is started before disabling so the avatar does not stay frozen mid-walk.
			moveController.StartIdle ();	
			moveController.enabled = false;
		}
		
	}
}
