/*
 * Fireball projectile: when it touches any solid collider it deals 15 to an enemy unit with a
 * matching tag, then destroys itself, even if the collider belongs to no enemy.
 */
using UnityEngine;

public class Fireball : MonoBehaviour {
	public float dmg = 15f;
	void OnTriggerEnter2D (Collider2D col)
	{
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
