/*
 * Arrow projectile: when it touches a solid collider it deals 7 to an enemy unit with a matching
 * tag, then destroys itself whatever it hit.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	public float dmg = 7f;
	void OnTriggerEnter2D (Collider2D col)
	{
		// Trigger colliders are skipped, so the arrow passes through attack and range triggers.
		if (col.isTrigger == false) {
			if (col.CompareTag ("SwordE")) {
				col.GetComponent<EnemySwordsmanAIScript> ().damage (dmg);
			}

			if (col.CompareTag ("ArcherE")) {
				col.GetComponent<EnemyArcher> ().damage (dmg);
			}

			if (col.CompareTag ("WizardE")) {
				col.GetComponent<EnemyWizard> ().damage (dmg);
			}

			if (col.CompareTag ("PriestE")) {
				col.GetComponent<EnemyPriest> ().damage (dmg);
			}
			Destroy (this.gameObject);
		}
	}
}
