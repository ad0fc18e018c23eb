/*
 * Applies the fixed dmg of 7 to the player-side unit an arrow's trigger touches, chosen by tag,
 * then destroys the arrow.
 */
using UnityEngine;

public class enemyArrow : MonoBehaviour
{
    public float dmg = 7;
    private void OnTriggerEnter2D(Collider2D col)
    {
        // Trigger colliders such as attack ranges are ignored, so arrows pass through them. Any
        // solid collider, tagged or not, still destroys the arrow below.
        if (col.isTrigger == false)
        {
            if (col.CompareTag("Player"))
            {
                // The damage target is looked up on the collider's own object, so the hit collider
                // must sit on the same object as its health component.
                col.GetComponent<PlayerMovementScript>().damage(dmg);
            }
            if (col.CompareTag("Aurel"))
            {
                col.GetComponent<Aurel>().damage(dmg);
            }
            if (col.CompareTag("Esdras"))
            {
                col.GetComponent<Esdras>().damage(dmg);
            }
            if (col.CompareTag("Heike"))
            {
                col.GetComponent<Heike>().damage(dmg);
            }
            if (col.CompareTag("Reima"))
            {
                col.GetComponent<Reima>().damage(dmg);
            }
            if (col.CompareTag("SwordA"))
            {
                col.GetComponent<AllySwordsmanScript>().damage(dmg);
            }
            if (col.CompareTag("ArcherA"))
            {
                col.GetComponent<AllyArcherAIScript>().damage(dmg);
            }
            if (col.CompareTag("WizardA"))
            {
                col.GetComponent<AllyWizardAIScript>().damage(dmg);
            }
            if (col.CompareTag("PriestA"))
            {
                col.GetComponent<AllyPriestAIScript>().damage(dmg);
            }
            // The arrow is removed after its first solid contact, so one arrow damages at most one
            // collider.
            Destroy(this.gameObject);
        }
    }
}
