/*
 * Sits on a child collider of an enemy archer and asks the parent EnemyArcher to attack on every
 * physics step that a player-side collider stays inside it. The archer's own timer decides whether
 * an arrow actually leaves.
 */
using UnityEngine;

public class EnemyArcherAttackTrigger : MonoBehaviour
{
    public EnemyArcher enemyArcher;
    void Awake()
    {
         // If no EnemyArcher is found up the hierarchy, the null check below makes this trigger do
         // nothing.
         enemyArcher = gameObject.GetComponentInParent<EnemyArcher>();
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if (enemyArcher != null)
        {
            // The tag checks are independent. Each overlapping collider adds one Attack call per
            // step, so two units in range advance the archer's timer twice as fast.
            if (col.CompareTag("Player"))
            {

                enemyArcher.Attack();

            }
            if (col.CompareTag("Aurel"))
            {
                enemyArcher.Attack();
            }
            if (col.CompareTag("Esdras"))
            {
                enemyArcher.Attack();
            }
            if (col.CompareTag("Heike"))
            {
                enemyArcher.Attack();
            }
            if (col.CompareTag("Reima"))
            {
                enemyArcher.Attack();
            }
            if (col.CompareTag("SwordA"))
            {
                enemyArcher.Attack();
            }
            if (col.CompareTag("ArcherA"))
            {
                enemyArcher.Attack();
            }
            if (col.CompareTag("WizardA"))
            {
                enemyArcher.Attack();
            }
            if (col.CompareTag("PriestA"))
            {
                enemyArcher.Attack();
            }

        }
    }
}
