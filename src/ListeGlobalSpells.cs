/*
 * Finds a spell group by exact name with a linear scan, returning the first match or null.
 */
using UnityEngine;

[System.Serializable]
public class ListeGlobalSpells  {
	
	public GlobalSpellGroup[] liste_groupspells ;		
	
	public GlobalSpellGroup get_groupspell(string nom_groupspell){
		
		foreach ( GlobalSpellGroup gsg in liste_groupspells){
			
			if ( gsg.nom.Equals(nom_groupspell) ){	
				return gsg;	
			}
		}		
		
		return null;
	}
}
