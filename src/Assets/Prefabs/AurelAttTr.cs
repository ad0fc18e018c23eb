/*
 * Relays attack requests to the Aurel found in its parents: every physics step that an
 * enemy-tagged collider stays inside this trigger calls Aurel.Attack once for that collider, so
 * two enemies inside advance the shot timer twice per step.
 */
using UnityEngine;

public class AurelAttTr : MonoBehaviour
{
    public Aurel aurel;

    void Awake()
    {
         aurel = gameObject.GetComponentInParent<Aurel>();
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (aurel != null)
        {
            if (col.CompareTag("SwordE"))
            {
                aurel.Attack();
            }

            if (col.CompareTag("ArcherE"))
            {
                aurel.Attack();
            }

            if (col.CompareTag("WizardE"))
            {
                aurel.Attack();
            }

            if (col.CompareTag("PriestE"))
            {
                aurel.Attack();
            }
        }
    }
}
