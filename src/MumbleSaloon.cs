/*
 * Switches the Mumble voice channel to nom_salon_mumble while a Player-tagged collider is inside
 * this trigger, and back to the channel named after the active scene on exit. Awake takes the
 * Mumble object from the ChatController of the current interface controller.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MumbleSaloon : MonoBehaviour {

	public string nom_salon_mumble;

	private GameObject mumble_object;
	private MumbleComponent mumble_component;

	private bool channel_changed;

	void Awake () {
		GameObject go = GameObject.FindWithTag ("GlobalInterfaceController");
		GlobalInterfaceController gic = go.GetComponent<GlobalInterfaceController> ();
		InterfaceMenuController imc = gic.current_interface_controller;
		mumble_object = imc.GetComponent<ChatController>().Mumble_component;
		mumble_component = mumble_object.GetComponent<MumbleComponent>();
	}

	// Use this for initialization
	void Start() {
	
	}

	// Update is called once per frame
	void Update() {

	}

	void OnTriggerEnter(Collider other) {
		// channel_changed lets enter and stay switch the channel only once per visit. The stay
		// check also covers a Mumble object that becomes active while the player is already
		// inside.
		if (other.CompareTag ("Player") && mumble_object.activeSelf && ! channel_changed) {
			mumble_component.change_channel (nom_salon_mumble);
			channel_changed = true;
		}
	}

	void OnTriggerStay(Collider other){		
		if (other.CompareTag ("Player") && mumble_object.activeSelf && ! channel_changed) {
			mumble_component.change_channel (nom_salon_mumble);
			channel_changed = true;
		}		
	}

	void OnTriggerExit(Collider other) {
		
		if (other.CompareTag ("Player") && mumble_object.activeSelf) {
			mumble_component.change_channel (SceneManager.GetActiveScene().name);
			channel_changed = false;
		}
	}

}
