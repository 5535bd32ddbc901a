/*
 * Holds per-vehicle animation entries set in the Inspector. Each entry can switch its listed
 * objects on at start and off at stop. The MonoBehaviour only exposes the array.
 */
using UnityEngine;

[System.Serializable]
public class AnimationVehicule  {

	public string nom_animation;
	public bool activer_au_demarrage ;

	[Header("Elements a activer / desactiver en cas de non fugacite:")]
	public GameObject[] elements_a_activer_start_anim;
	public GameObject[] elements_a_desactiver_stop_anim;

	public bool est_fugace = true;

	/// <summary>
	/// Null slots are skipped, so unassigned Inspector entries in either array cause no error.
	/// </summary>
	public void activer_spells_demarrage(){		
		foreach (GameObject go in elements_a_activer_start_anim) {
			if ( go != null ){
				go.SetActive (true);	
			}
		}
	}

	public void desactiver_spells_arret(){		
		foreach (GameObject go in elements_a_desactiver_stop_anim) {
			if ( go != null ){
				go.SetActive (false);	
			}
		}
	}
}

public class AnimsVehicule : MonoBehaviour {

	[Header("Animations propres au vehicule")]
	public AnimationVehicule[] liste_animations;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
