using UnityEngine;

//ListeGroupSpells --> GlobalSpellGroup --> spells_a_activer
//chaque GlobalSpellGroup a un nom,
//chaque GlobalSpell a un nom  (GameObject.name), et un Nom de proprietaire (GameObject.name).

[System.Serializable]
public class GlobalSpellGroup  {
	
	[Header("Nom du groupe de spells (obligatoire et unique) :")]
	public string nom ;
	
	[Header("Spells a enclencher :")]
	public GameObject[] spells ;

	[Header("Est fugace : action temporaire, n est pas inscrit dans la base de donnees")]
	public bool est_fugace ;
	
	
	[Header("Droits :")]
	public bool droits_chefs_de_region;
	
	
	[Header("Raccourci clavier :")]
	public string key_1 ;
	public string key_2 ;
	
	private bool spell_actif = false ;
	
	public bool is_spell_actif(){
		return spell_actif;
	}
	
	public void set_spell_actif(bool actif){
		spell_actif = actif;
	}
	
	/// <summary>
	/// Rights come from levelCode: 111111 always passes, codes containing 01Reg pass only when
	/// droits_chefs_de_region is set, everything else fails.
	/// </summary>
	public bool CheckRights(){
		string levelCode = StaticSwitches.levelCode; 
		
		if (levelCode.Contains("01Reg")){
			levelCode = "01Reg";
		}
		
		switch (levelCode){
			
		case ("111111"): //SUPER ADMINISTRATEUR FF		
			return true;
			
		case ("01Reg"): //ADMINISTRATEUR F
			
			if ( droits_chefs_de_region ){
				return true;
			}
			
			return false;

		default :
			return false; 
		}
		
	}
	
}
