/*
 * Relays contact between enemy-tagged colliders and this trigger to the Heike on this object or a
 * parent, calling its Attack on each physics step of contact.
 */
using UnityEngine;


public class HeikeAttTr : MonoBehaviour
{
    public Heike heike;

    private void Awake()
    {
        // Found once in Awake; if none exists, every callback does nothing.
        heike = gameObject.GetComponentInParent<Heike>();
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if(heike != null)
        {
            // Each enemy collider inside makes its own call, so several enemies advance Heike's
            // shot timer several times per step.
            if (col.CompareTag("SwordE"))
            {
                heike.Attack();
            }

            if (col.CompareTag("ArcherE"))
            {
                heike.Attack();
            }

            if (col.CompareTag("WizardE"))
            {
                heike.Attack();
            }

            if (col.CompareTag("PriestE"))
            {
                heike.Attack();
            }
        }
    }
}
