/*
 * Moves the local player, or the vehicle it sits in, to another spot through SmartFox extension
 * requests. AskOnGamePlayers requests a player list, and its ListP replies fill either the
 * profiles list or the centralize list. PrepareTransfert sends a Src request with a point near the
 * local player and a target player ID. Rctr replies start MoveNow, which places the object at once
 * in the same room, or stores a Centralisation_token and changes scene; finish_centralisation
 * later applies that stored position. AskCtr and PlCentr replies alert the interface, but only for
 * users with one of two levelCode values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

/// <summary>
/// A pending move kept across a scene change: the target position and the room it belongs to.
/// finish_centralisation applies it only once the joined room matches roomNr.
/// </summary>
public class Centralisation_token {

	public Vector3 nextPosition;
	public int roomNr;

	public Centralisation_token (Vector3 nextPosition, int roomNr) {
		this.nextPosition = nextPosition;
		this.roomNr = roomNr;
	}	
}

public class CentralizationController : MonoBehaviour {

	private AsyncOperation async ; 
	private GameObject Localplayer ; 

	/// <summary>
	/// Awake replaces this with the shared connection when it is initialized; otherwise this
	/// separate instance stays and no response listener is added.
	/// </summary>
	private SmartFox smartFox = new SmartFox();

	private GlobalInterfaceController controller_menu;

	public const string Option_centralize = "Centralize";
	public const string Option_afficher_profiles = "Profiles";

	public const string Mode_monoscene = "mono";
	public const string Mode_multiscene = "multi";


	/// <summary>
	/// Set when MoveNow starts a scene change, and cleared when finish_centralisation applies the
	/// move or when MoveNow moves within the same room.
	/// </summary>
	public Centralisation_token centralisation_en_cours = null ;

	private void SubscribeEvents(){
		
		// Every extension response on the connection reaches OnExtensionResponse, which ignores
		// commands it does not handle.
		smartFox.AddEventListener (SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
	}

	//---------------------------------------------------------
	// AWAKE
	//---------------------------------------------------------
	
	void Awake(){
		
		if (SFS2X_Connection.IsInitialized) {
			smartFox = SFS2X_Connection.Connection; 
			
			SubscribeEvents();
		}
	}

    //---------------------------------------------------------
    // START
    //---------------------------------------------------------
    void Start () {
		// Later methods use Localplayer and controller_menu without null checks, so both objects
		// must be found here.
		Localplayer = GameObject.Find("LocalPlayer");
		
		GameObject controller_obj = GameObject.FindWithTag("GlobalInterfaceController");
		controller_menu = controller_obj.GetComponent<GlobalInterfaceController>();

	}

	public void AskOnGamePlayers(string option, string mode){

		// In single-player mode nothing is sent, so no ListP reply arrives.
		if (!StaticSwitches.mode_monoplayer){
			
			Sfs2X.Entities.Data.SFSObject dataObject = new Sfs2X.Entities.Data.SFSObject ();
			dataObject.PutUtfString ("cmd", "ListP");
			dataObject.PutUtfString ("mode", mode);
			dataObject.PutUtfString ("option", option);

			dataObject.PutUtfString ("base", Application.productName);

			smartFox.Send(new Sfs2X.Requests.ExtensionRequest("ListP", dataObject));
			
		}	
	}	

	public void PrepareTransfert(Player playerSelected){
		
		
		System.Random rnd = new System.Random ();
		Vector3 pos = Localplayer.transform.position;	
		
		// Adds a random whole 0 to 2 to x and z before rounding up: for pos.x = 4.2 and Next(3) =
		// 2, x_c is Ceiling(6.2) = 7. Height goes out twice, rounded up as y_c and exact as y_c_f.
		int x_calc = (int)System.Math.Ceiling (pos.x + rnd.Next (3));		
		int y_calc = (int)System.Math.Ceiling (pos.y);
		float y_calc_float = pos.y;
		int z_calc = (int)System.Math.Ceiling (pos.z + rnd.Next (3));
		
		// Only the yaw is sent. eulerAngles.y lies in 0 to below 360, so truncation gives 0 to
		// 359.
		int rotation_y = (int)(Localplayer.transform.rotation.eulerAngles.y);
		
		int currentRoomId = smartFox.LastJoinedRoom.Id;

		// sfs_ID is held as a string, and int.Parse throws if it is not a number.
		int destination_id = int.Parse(playerSelected.sfs_ID);				
		
		Debug.Log("y = "+y_calc);
		Debug.Log("rot_y = "+rotation_y);
		
		Sfs2X.Entities.Data.SFSObject dataObject = new Sfs2X.Entities.Data.SFSObject ();
		dataObject.PutUtfString ("cmd", "Src");
		dataObject.PutInt ("x_c", x_calc);
		dataObject.PutInt ("y_c", y_calc);
		dataObject.PutInt ("z_c", z_calc);		
		dataObject.PutInt ("r_c", rotation_y);
		dataObject.PutInt ("pl_s", destination_id);		
		dataObject.PutInt ("ct_r", currentRoomId);
		dataObject.PutFloat ("y_c_f", y_calc_float);

		
		smartFox.Send(new Sfs2X.Requests.ExtensionRequest("Src", dataObject));
	}

	public void demander_centralisation(){
		Sfs2X.Entities.Data.SFSObject dataObject = new Sfs2X.Entities.Data.SFSObject ();
		dataObject.PutUtfString ("cmd", "AskCtr");
		dataObject.PutUtfString ("pl_name", StaticSwitches.avatarName);		
		dataObject.PutUtfString ("base", Application.productName);
		smartFox.Send(new Sfs2X.Requests.ExtensionRequest("AskCtr", dataObject));
	}

	public void OnExtensionResponse(BaseEvent evt)
	{
		// Assumes the event carries a command name and an SFSObject payload under params.
		string cmd = (string)evt.Params ["cmd"];
		ISFSObject dataObj = (SFSObject)evt.Params ["params"];		
		
		
		switch (cmd) {			
		
		case "ListP":			
			
			string name_p = dataObj.GetUtfString ("name_p");
			int player_ID = dataObj.GetInt ("id_p");
			string player_ID_s = "" + player_ID ;

			string salon = "" + dataObj.GetInt ("room");
			string option = dataObj.GetUtfString ("option");
			int length = dataObj.GetInt ("size");			
				
			// Rows describing the local user are dropped.
			if ( player_ID != StaticSwitches.sfs_id ){

				// option picks which list receives the row; values other than the two constants
				// are ignored.
				switch ( option ){
					
				case Option_afficher_profiles:
					string avtype = dataObj.GetUtfString ("avtype");
					string genre = dataObj.GetUtfString ("genre");				
					controller_menu.contr_PC.ListProfiles_add_player_to_playerlist ( name_p, player_ID_s, salon, avtype, genre, length);
					break;
					
				case Option_centralize:
					controller_menu.current_interface_controller.Centralize_add_player_to_playerlist ( name_p, player_ID_s, salon, length);
					break;
					
				}
			}				
			break;
		
		
		case "Rctr":
			
			// Coordinates and yaw arrive as ints and are widened to float; y_c_f keeps the exact
			// float height.
			float x_c = dataObj.GetInt ("x_c");
			float y_c_f = dataObj.GetFloat ("y_c_f");
			float z_c = dataObj.GetInt ("z_c");
			float r_c = dataObj.GetInt ("r_c");
			int pl_s = dataObj.GetInt ("pl_s");
			int ct_r = dataObj.GetInt ("ct_r");
			StartCoroutine (MoveNow(x_c, y_c_f, z_c, r_c, pl_s, ct_r ));
			break;


		case "AskCtr":
			// Only users whose levelCode equals one of these two values are alerted. AskCtr passes
			// true and skips requests from the local user, while PlCentr passes false.
			if (StaticSwitches.levelCode.Equals("Centralisateur") || StaticSwitches.levelCode.Equals("111111")){
				int pl_id = dataObj.GetInt ("pl_id");		
				string pl_name = dataObj.GetUtfString ("pl_name");
				
				if (pl_id != StaticSwitches.sfs_id){		
					controller_menu.current_interface_controller.recevoir_demande_centralisation ( pl_name, true);
				}			
			}
			break;


		case "PlCentr":
			if (StaticSwitches.levelCode.Equals("Centralisateur") || StaticSwitches.levelCode.Equals("111111")){				
				string pl_name = dataObj.GetUtfString ("pl_name");				
				controller_menu.current_interface_controller.recevoir_demande_centralisation ( pl_name, false);										
			}
			break;
		}
	}

	/// <summary>
	/// Meant to be called after a scene change. When the joined room equals the token's room, it
	/// applies the position, clears the token, pushes the transform and informs the interface.
	/// Otherwise the token is kept for a later call. Only the position is applied, because the
	/// token holds no rotation.
	/// </summary>
	public void  finish_centralisation() {	  
	  if ( centralisation_en_cours != null ) {
				
			int currentRoomId = smartFox.LastJoinedRoom.Id;
				
			if ( currentRoomId == centralisation_en_cours.roomNr){
				Localplayer.transform.position = centralisation_en_cours.nextPosition;
				centralisation_en_cours = null ;
				
				NetworkController networkCtrlScript = GetComponent<NetworkController>();
				if ( networkCtrlScript != null ){					
					networkCtrlScript.ForceSendTransform( );	
				}
				
				controller_menu.current_interface_controller.valider_centralisation ();
			}
		}
	}

	/// <summary>
	/// Runs for every Rctr reply but acts only when dest_id is the local user's sfs_id. The current
	/// room is read before the 0.1 s wait.
	/// </summary>
	public IEnumerator MoveNow(float x, float y, float z, float rotation_y, int dest_id, int roomNr) {
			
		Vector3 nextPosition = new Vector3 (x, y, z);
		int currentRoomId = smartFox.LastJoinedRoom.Id;

		yield return new WaitForSeconds(0.1f);	
		
		if (StaticSwitches.sfs_id == dest_id) {
			Debug.Log ("OK, smartFox.myUserId == dest_id");
			
			if (roomNr == currentRoomId) {			
				GameObject vehicule = VehiculeSeatController.vehicule_linked_to_player;
				// If the linked vehicle has a VesselControllerScript, the seat-off button is
				// triggered and the coroutine waits 1 s before moving.
				if ( vehicule != null ){
					VesselControllerScript vess_script = vehicule.GetComponent<VesselControllerScript>();
					if ( vess_script != null ){
						controller_menu.current_interface_controller.Clic_bt_seatOff();
						yield return new WaitForSeconds (1f);	
					}
				}

				GameObject objet_a_deplacer = Localplayer;
				if ( vehicule != null ){
					// With a vehicle, the vehicle itself is moved to the sent point.
					objet_a_deplacer = vehicule;
				}
				
				objet_a_deplacer.transform.position = nextPosition;
				// A yaw of -1 leaves rotation unchanged. Any other value replaces only the y angle
				// and keeps the x and z tilt.
				if ( rotation_y != -1f ){
					objet_a_deplacer.transform.rotation = Quaternion.Euler ( objet_a_deplacer.transform.rotation.eulerAngles.x, rotation_y, objet_a_deplacer.transform.rotation.eulerAngles.z );
				}

				// Looked up on this GameObject; when it is absent, no immediate transform update
				// is sent.
				NetworkController networkCtrlScript = GetComponent<NetworkController>();
				if ( networkCtrlScript != null ){					
					networkCtrlScript.ForceSendTransform( );	
				}
				
				centralisation_en_cours = null ;
				controller_menu.current_interface_controller.valider_centralisation ();
								
			} else {	

				// Different room: leave any vehicle first, then store the token and switch scene,
				// so finish_centralisation can complete the move there.
				if (VehiculeSeatController.vehicule_linked_to_player != null){
					controller_menu.current_interface_controller.Clic_bt_seatOff();
					yield return new WaitForSeconds (1f);	
				}
				
				centralisation_en_cours = new Centralisation_token (nextPosition, roomNr);
				// The GetComponent result is not checked, so a MultiSceneControler must be on this
				// GameObject.
				GetComponent<MultiSceneControler>().teleport_to_scene( roomNr);
			}
			
		}
	}

}
