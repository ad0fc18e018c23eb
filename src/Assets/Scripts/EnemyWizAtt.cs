/*
 * Sits on a child collider of an enemy wizard and calls the parent EnemyWizard's Attack on every
 * physics step that a player-side collider stays inside it, for the same tags the archer trigger
 * uses.
 */
using UnityEngine;

public class EnemyWizAtt : MonoBehaviour
{
    public EnemyWizard enemyWizard;
    void Awake()
    {
        // A missing EnemyWizard leaves the field null, and the check below then skips every call.
        enemyWizard = gameObject.GetComponentInParent<EnemyWizard>();
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if(enemyWizard!= null)
        {
            // The checks are independent. Several overlapping player-side colliders each produce a
            // call in the same step.
            if(col.CompareTag("Player"))
            {
               
                enemyWizard.Attack();
               
            }
            if (col.CompareTag("Aurel"))
            {
                enemyWizard.Attack();
            }
            if (col.CompareTag("Esdras"))
            {
                enemyWizard.Attack();
            }
            if (col.CompareTag("Heike"))
            {
                enemyWizard.Attack();
            }
            if (col.CompareTag("Reima"))
            {
                enemyWizard.Attack();
            }
            if (col.CompareTag("SwordA"))
            {
                enemyWizard.Attack();
            }
            if (col.CompareTag("ArcherA"))
            {
                enemyWizard.Attack();
            }
            if (col.CompareTag("WizardA"))
            {
                enemyWizard.Attack();
            }
            if (col.CompareTag("PriestA"))
            {
                enemyWizard.Attack();
            }

        }
    }
}
