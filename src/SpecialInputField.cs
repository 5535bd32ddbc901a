/*
 * On start, sets the InputField's masking character to the first character of caractere_password
 * and gives its text couleur_password.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialInputField : MonoBehaviour {

	public string caractere_password;
	public Color couleur_password;


	private InputField mainInputField;

	void Awake(){
		mainInputField = GetComponent<InputField>();
	}
	// Use this for initialization
	void Start () {
		mainInputField.asteriskChar = caractere_password[0] ; 
		mainInputField.textComponent.color = couleur_password;
	}

}
