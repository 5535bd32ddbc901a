/*
 * Tests the vehicle animation and spell lists on their own, outside any scene, by calling their
 * methods directly. Spell rights depend on the shared static level code.
 */
using UnityEngine;
using Xunit;

// The scripts share static switches and one engine loop, as in the game: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SpellAndVehicleTests {

	[Fact]
	public void Vehicle_animation_turns_its_elements_on_at_start_and_off_at_stop_skipping_empty_slots () {
		GameObject light = new GameObject ("light");
		GameObject smoke = new GameObject ("smoke");
		light.SetActive (false);
		// Null slots in both arrays are skipped rather than failing.
		AnimationVehicule anim = new AnimationVehicule {
			elements_a_activer_start_anim = new[] { null, light },
			elements_a_desactiver_stop_anim = new[] { smoke, null }
		};

		anim.activer_spells_demarrage ();
		anim.desactiver_spells_arret ();

		Assert.True (light.activeSelf);
		Assert.False (smoke.activeSelf);
	}

	[Theory]
	[InlineData ("111111", false, true)]
	[InlineData ("Nord01Reg", true, true)]
	[InlineData ("Nord01Reg", false, false)]
	[InlineData ("Centralisateur", true, false)]
	public void Spell_rights_follow_the_level_code (string levelCode, bool droits_chefs_de_region, bool allowed) {
		StaticSwitches.levelCode = levelCode;
		GlobalSpellGroup group = new GlobalSpellGroup { droits_chefs_de_region = droits_chefs_de_region };

		Assert.Equal (allowed, group.CheckRights ());
	}

	[Fact]
	public void Spell_group_is_found_by_its_exact_name_and_an_unknown_name_finds_none () {
		GlobalSpellGroup fire = new GlobalSpellGroup { nom = "feu" };
		ListeGlobalSpells liste = new ListeGlobalSpells { liste_groupspells = new[] { new GlobalSpellGroup { nom = "eau" }, fire } };

		Assert.Same (fire, liste.get_groupspell ("feu"));
		// The match is case-sensitive, so "Feu" finds nothing.
		Assert.Null (liste.get_groupspell ("Feu"));
	}

	[Fact]
	public void Spell_owners_are_added_found_by_spell_name_and_owner_and_removed () {
		GameObject spell = new GameObject ("bouclier");
		ListeGlobalSpellsOwner owners = new ListeGlobalSpellsOwner ();
		owners.ajouter_groupspell_owner (spell, 7, null);
		owners.ajouter_groupspell_owner (spell, 8, null);

		Assert.Equal (8, owners.get_spell_owner ("bouclier", 8).spell_owner_ID);
		Assert.Null (owners.get_spell_owner ("bouclier", 9));

		// Removing an owner id that is not listed changes nothing.
		owners.supprimer_spell_owner ("bouclier", 9);
		owners.supprimer_spell_owner ("bouclier", 7);

		GlobalSpellsOwner left = Assert.Single (owners.liste_spellsowners);
		Assert.Equal (8, left.spell_owner_ID);
	}
}
