/*
 * Heals wounded allies that enter this trigger by 3 health each time, printing health values to
 * the console for some unit types. Healing goes through each unit's damage method with a negative
 * amount, which adds health and clamps it at maxHealth.
 */
using UnityEngine;

public class PriestAHealTr : MonoBehaviour {

	public AllyPriestAIScript allyPriest;
	
	void Awake() {
		
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		// The below-max check skips units at full health; a unit at 34 of 35 still receives 3 and
		// is clamped to 35.
		if (col.CompareTag ("Player") && col.GetComponentInParent<PlayerMovementScript>().currentHealth < col.GetComponentInParent<PlayerMovementScript>().maxHealth) {
			print ("Player health: " + col.GetComponentInParent<PlayerMovementScript>().currentHealth);
			print ("Player maxhealth: " + col.GetComponentInParent<PlayerMovementScript>().maxHealth);
			// Negative damage bypasses the defense division, so the full 3 is restored.
			col.GetComponentInParent<PlayerMovementScript> ().damage (-3); //heals with negative damage
		}
		
		// GetComponentInParent allows the hit collider to be a child of the object that carries
		// the unit script.
		if (col.CompareTag ("SwordA") && col.GetComponentInParent<AllySwordsmanScript>().currentHealth < col.GetComponentInParent<AllySwordsmanScript>().maxHealth) {
			print ("SwordA health: " + col.GetComponentInParent<AllySwordsmanScript>().currentHealth);
			print ("SwordA health: " + col.GetComponentInParent<AllySwordsmanScript>().currentHealth);
			col.GetComponentInParent<AllySwordsmanScript> ().damage (-3);
		}
		if (col.CompareTag ("ArcherA") && col.GetComponentInParent<AllyArcherAIScript>().currentHealth < col.GetComponentInParent<AllyArcherAIScript>().maxHealth) {
			print ("ArcherA health:" + col.GetComponentInParent<AllyArcherAIScript>().currentHealth);
			print ("ArcherA maxHealth:" + col.GetComponentInParent<AllyArcherAIScript>().maxHealth);
			print ("ArherA health: " + col.GetComponentInParent<AllyArcherAIScript>().currentHealth);
			col.GetComponentInParent<AllyArcherAIScript> ().damage (-3);
		}
		if (col.CompareTag ("WizardA") && col.GetComponentInParent<AllyWizardAIScript>().currentHealth < col.GetComponentInParent<AllyWizardAIScript>().maxHealth) {
			col.GetComponentInParent<AllyWizardAIScript> ().damage (-3);
		}
		if (col.CompareTag ("PriestA") && col.GetComponentInParent<AllyPriestAIScript>().currentHealth < col.GetComponentInParent<AllyPriestAIScript>().maxHealth) {
			col.GetComponentInParent<AllyPriestAIScript> ().damage (-3);
		}
	}
}
