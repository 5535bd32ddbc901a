/*
 * Each frame, sends a Sit message to this object when its grandparent is tagged chair; with a
 * parent but no grandparent, it only logs when a child chair00 exists.
 */
using UnityEngine;

public class AmISit : MonoBehaviour {

	private AvatarAnimController anim06;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (transform.parent != null) {
			if (transform.parent.parent != null){
				
				if (transform.parent.parent.CompareTag("chair")){
					print("dans AmISit, i am !!");
					SendMessage ("Sit");
				} else {
					return;
				}
				
			} else {
				if (transform.Find("chair00")) {
				 	print("dans AmISit, i am on chair 00 !!");
				}
				
			 }
		} 
	}
}
