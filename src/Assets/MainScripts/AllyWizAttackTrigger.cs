/*
 * Lets a trigger collider fire the parent wizard. While any enemy-tagged collider stays inside, it
 * calls Attack, and the wizard's own timer limits how often a fireball launches.
 */
using UnityEngine;

public class AllyWizAttackTrigger : MonoBehaviour {
	public AllyWizardAIScript allyWizard;
	
	void Awake() {
		// Searches this object and then its parents for the wizard.
		allyWizard = this.gameObject.GetComponentInParent<AllyWizardAIScript>();
	}
	
	void OnTriggerStay2D (Collider2D col)
	{
		if (allyWizard != null) {
			if (col.CompareTag ("SwordE")) {                                        
				allyWizard.Attack ();
			}                
			if (col.CompareTag ("ArcherE")) {                                       
				allyWizard.Attack ();
			}                
			if (col.CompareTag ("WizardE")) {                                       
				allyWizard.Attack ();
			}                
			if (col.CompareTag ("PriestE")) {                                       
				allyWizard.Attack ();
			}
		}
	}
}
