/*
 * Requests the AmiDeChaqueJour document in the user's language over SmartFox and shows the reply
 * in a panel. In multiplayer, Start sends the request after 12 s. The first non-empty IAMessage
 * reply fills the text, sets ami_chaque_jour_affiche and flashes the button, and later replies are
 * ignored. DemandeAmiChaqueJourScene_00 sends the same request statically, without an instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Util;

public class IAMessageController : MonoBehaviour {

	public Sprite image_bouton_1;
	public Sprite image_bouton_2;
	public GameObject pannel_IAMessage;
	public Text text_IAmessage;
	public Button bouton_IAMessage;

	/// <summary>
	/// Set by the first non-empty reply, after which later replies are ignored. The startup
	/// coroutine checks it only before its 12 s wait.
	/// </summary>
	private bool ami_chaque_jour_affiche = false ;

	private SmartFox smartFox;

	void Awake(){
		
		if (SFS2X_Connection.IsInitialized) {
			smartFox = SFS2X_Connection.Connection; 
			SubscribeEvents();
		}
	}

	void Start(){
		if (!StaticSwitches.mode_monoplayer) {
			StartCoroutine (DemandeAmiChaqueJourDemarrage ());	
		}
	}

	void Update () {
	}

	private void SubscribeEvents()
	{
		smartFox.AddEventListener (SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
	}


	IEnumerator DemandeAmiChaqueJourDemarrage(){		
		
		if ( ! ami_chaque_jour_affiche ){
			yield return new WaitForSeconds (12f);

			demander_AmiChaqueJour_IA ();
		}		
	}


	private void WarnMessageArrived(){
		StartCoroutine (Flash (2));
	}

	/// <summary>
	/// Each pass shows image_bouton_2 for 0.2 s and then image_bouton_1 for 0.2 s. With flashCount
	/// 2 this takes 0.8 s. It then ends on image_bouton_2, which stays until OnIAMessageClick
	/// resets it.
	/// </summary>
	IEnumerator Flash(int flashCount){
		for (int i = 0; i < flashCount; i++)
		{
			bouton_IAMessage.GetComponent<Image>().sprite = image_bouton_2;
			yield return new WaitForSeconds(0.2f);
			bouton_IAMessage.GetComponent<Image>().sprite = image_bouton_1;
			yield return new WaitForSeconds(0.2f);
		}
		bouton_IAMessage.GetComponent<Image>().sprite = image_bouton_2;
	}

	/// <summary>
	/// Both branches set image_bouton_1, so opening or closing the panel clears the flash state.
	/// </summary>
	public void OnIAMessageClick (){
		if ( pannel_IAMessage.activeSelf ){
			pannel_IAMessage.SetActive (false);
			bouton_IAMessage.GetComponent<Image>().sprite = image_bouton_1;
		} else {
			pannel_IAMessage.SetActive (true);
			bouton_IAMessage.GetComponent<Image>().sprite = image_bouton_1;

		}
	}

	public void demander_AmiChaqueJour_IA(){
		Sfs2X.Entities.Data.SFSObject dataObject = new Sfs2X.Entities.Data.SFSObject ();
		dataObject.PutUtfString ("cmd", "IAMessage");
		dataObject.PutUtfString ("document", "AmiDeChaqueJour");
		dataObject.PutUtfString ("langue", StaticSwitches.langue);
		smartFox.Send (new Sfs2X.Requests.ExtensionRequest ("IAMessage", dataObject));
	}

	public static void DemandeAmiChaqueJourScene_00(){
		// Static, so it reads the shared connection directly, and it does nothing in single-player
		// mode or before the connection is initialized.
		if (!StaticSwitches.mode_monoplayer && SFS2X_Connection.IsInitialized) {
			SmartFox smartFox = SFS2X_Connection.Connection; 
		
			Sfs2X.Entities.Data.SFSObject dataObject = new Sfs2X.Entities.Data.SFSObject ();
			dataObject.PutUtfString ("cmd", "IAMessage");
			dataObject.PutUtfString ("document", "AmiDeChaqueJour");
			dataObject.PutUtfString ("langue", StaticSwitches.langue);
			smartFox.Send (new Sfs2X.Requests.ExtensionRequest ("IAMessage", dataObject));
		}
	}

	public void OnExtensionResponse(BaseEvent evt)
	{
		string cmd = (string)evt.Params ["cmd"];
		ISFSObject dataObj = (SFSObject)evt.Params ["params"];		
				
		switch (cmd) {

		case "IAMessage":

			if ( ! ami_chaque_jour_affiche){
				string message = dataObj.GetUtfString ("message");
				// An empty message neither flashes nor sets the flag, so a later reply can still
				// be shown.
				if ( ! message.Equals(string.Empty)){
					WarnMessageArrived ();
					ami_chaque_jour_affiche = true;
					text_IAmessage.text = message;
				}	
			}

			break;
		} 

	}

}
