/*
 * Heals wounded enemy units when their collider enters this object's trigger. It uses the same tag
 * and below-maximum checks as EnemyPriest but a fixed 3-point heal instead of the priest's dmg
 * field.
 */
using UnityEngine;

public class PriestEAttTr : MonoBehaviour
{
    
    public EnemyPriest enemyPriest;
    void Awake()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // GetComponentInParent searches the collider's object and its ancestors, so the health
        // script may sit on a parent of the collider.
        if (col.CompareTag("SwordE") && col.GetComponentInParent<EnemySwordsmanAIScript>().currentHealth < col.GetComponentInParent<EnemySwordsmanAIScript>().maxHealth)
        {
            print("SwordA health: " + col.GetComponentInParent<EnemySwordsmanAIScript>().currentHealth);
            print("SwordA health: " + col.GetComponentInParent<EnemySwordsmanAIScript>().currentHealth);
            // Passing -3 to damage adds 3 health with no defense division, then clamps at
            // maxHealth. A swordsman at 49 of 50 ends at 50.
            col.GetComponentInParent<EnemySwordsmanAIScript>().damage(-3);
        }
        // An archer at exactly 35 of 35 fails the check and is not healed.
        if (col.CompareTag("ArcherE") && col.GetComponentInParent<EnemyArcher>().currentHealth < col.GetComponentInParent<EnemyArcher>().maxHealth)
        {

            print("ArcherE health:" + col.GetComponentInParent<EnemyArcher>().currentHealth);
            print("ArcherE maxHealth:" + col.GetComponentInParent<EnemyArcher>().maxHealth);

            print("ArherE health: " + col.GetComponentInParent<EnemyArcher>().currentHealth);
            col.GetComponentInParent<EnemyArcher>().damage(-3);
        }
        if (col.CompareTag("WizardE") && col.GetComponentInParent<EnemyWizard>().currentHealth < col.GetComponentInParent<EnemyWizard>().maxHealth)
        {
            col.GetComponentInParent<EnemyWizard>().damage(-3);
        }
        if (col.CompareTag("PriestE") && col.GetComponentInParent<EnemyPriest>().currentHealth < col.GetComponentInParent<EnemyPriest>().maxHealth)
        {
            col.GetComponentInParent<EnemyPriest>().damage(-3);
        }
    }
}
