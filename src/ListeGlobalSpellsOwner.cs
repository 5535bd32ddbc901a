/*
 * Keeps a list of spell objects, each paired with an owner ID and its spell group. Lookup matches
 * the spell's GameObject name and the owner ID and returns the first hit. Removal goes through
 * that lookup, so it drops at most one entry.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GlobalSpellsOwner  {
	
	public GameObject spell ;
	public int spell_owner_ID ;
	
	public GlobalSpellGroup spell_group_parent ;
	
	public GlobalSpellsOwner ( GameObject sp, int own_ID, GlobalSpellGroup spell_group ){
		
		spell = sp;
		spell_owner_ID = own_ID ;
		spell_group_parent = spell_group ;	
	}
	
}

[System.Serializable]
public class ListeGlobalSpellsOwner  {

	public List <GlobalSpellsOwner> liste_spellsowners = new List<GlobalSpellsOwner>();
	
	public GlobalSpellsOwner get_spell_owner(string nom_spell, int own_ID){		
		
		foreach ( GlobalSpellsOwner gso in liste_spellsowners){
			if ( gso.spell.name.Equals(nom_spell) && gso.spell_owner_ID == own_ID ){		
				return gso;	
			}
		}		
		
		return null;
	}
	
	/// <summary>
	/// There is no duplicate check: adding the same spell and owner twice leaves two entries, and
	/// each removal drops only the first.
	/// </summary>
	public void ajouter_groupspell_owner( GameObject spell, int own_ID, GlobalSpellGroup spell_group ){
		
		liste_spellsowners.Add ( new GlobalSpellsOwner(spell, own_ID, spell_group) );
	}
	
	public void supprimer_spell_owner( string nom_spell, int own_ID){
		
		GlobalSpellsOwner gso_to_delete =  get_spell_owner(nom_spell, own_ID);
		
		if (  gso_to_delete != null ){				
			liste_spellsowners.Remove(gso_to_delete);
		}				
		
	}

}
