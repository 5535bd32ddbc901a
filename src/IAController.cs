/*
 * Sends the question typed in a UI field to the server as an IARqst extension request, with
 * nb_reponses as the requested answer count, and shows the text of any IAResp reply. The
 * declencheurIA that opens the panel registers itself through setdeclencheur, and exit_pannel
 * hands closing back to it.
 */
using UnityEngine;
using UnityEngine.UI;

using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Util;

[System.Serializable]
public class categorie_IA  {
	public bool inclure_dans_recherche;
	public string nom_categorie;

}

public class IAController : MonoBehaviour {

	public categorie_IA[] liste_categories;

	[Header(" ")]

	public InputField question_field ;
	public Button bt_ok ;
	public Text reponse_text;

	private declencheurIA declencheur;

	[Header("Parametres Recherche IA :")]
	public int nb_reponses = 5;

	private SmartFox smartFox;

	void Awake(){

		if (SFS2X_Connection.IsInitialized) {
			smartFox = SFS2X_Connection.Connection; 
			SubscribeEvents();
        }
	}

	// Use this for initialization
	void Start () {
				
	} 


	void Update () {

	}

	public void setdeclencheur(declencheurIA dec){
		declencheur = dec;
	}

	public void init(){
		question_field.text=string.Empty;
		reponse_text.text = string.Empty;
	}

	private void SubscribeEvents()
	{
		smartFox.AddEventListener (SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
	}

	public void lancer_requete_IA(){
		// A blank or whitespace-only question sends nothing, and the trimmed text is what gets
		// sent.
		if ( ! question_field.text.Trim().Equals(string.Empty)){

			Sfs2X.Entities.Data.SFSObject dataObject = new Sfs2X.Entities.Data.SFSObject ();
			dataObject.PutUtfString ("cmd", "IARqst");
			dataObject.PutUtfString ("question", question_field.text.Trim ());
			dataObject.PutInt ("nb_rep", nb_reponses);
			smartFox.Send (new Sfs2X.Requests.ExtensionRequest ("IARqst", dataObject));

		}
	}

	public void OnExtensionResponse(BaseEvent evt)
	{
		string cmd = (string)evt.Params ["cmd"];
		ISFSObject dataObj = (SFSObject)evt.Params ["params"];		

		switch (cmd) {
			
		case "IAResp":
			// Replaces any earlier answer; init clears both fields.
			reponse_text.text = dataObj.GetUtfString ("reponse");
			break;
		} 
		
	}

	public void exit_pannel(){
		// declencheur is set only through setdeclencheur, so a trigger must have registered before
		// this is called.
		declencheur.exit ();
	}

}
