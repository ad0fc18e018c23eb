/*
 * Lets a trigger collider fire the parent archer. On every physics step that an enemy-tagged
 * collider remains inside, it calls Attack, and the archer's timer decides when an arrow actually
 * leaves.
 */
using UnityEngine;

public class attackTrigger : MonoBehaviour {
	public AllyArcherAIScript allyArcher;
	
	void Awake() {
		allyArcher = this.gameObject.GetComponentInParent<AllyArcherAIScript>();
	}
	
	void OnTriggerStay2D (Collider2D col)
	{
		// The archer reference is null when no parent has the script, and in that case nothing
		// happens.
		if (allyArcher != null) {
			if (col.CompareTag ("SwordE")) {                                        
				allyArcher.Attack ();
			}                
			if (col.CompareTag ("ArcherE")) {                                       
				allyArcher.Attack ();
			}                
			if (col.CompareTag ("WizardE")) {                                       
				allyArcher.Attack ();
			}                
			if (col.CompareTag ("PriestE")) {                                       
				allyArcher.Attack ();
			}
		}
	}
}
