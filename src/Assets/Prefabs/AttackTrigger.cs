/*
 * Deals a fixed dmg to a tagged opponent whose non-trigger collider enters this trigger. It
 * dispatches by tag to that opponent's own component and its damage method, and the receiving
 * script decides how much health is actually lost.
 */
using UnityEngine;

public class AttackTrigger : MonoBehaviour
{
    public float dmg = 30f;
    
    void Start() {

    }

    void Update() {

    }

    /// <summary>
    /// Runs once per entry, so an opponent that stays inside is hit only once until a new enter
    /// event, and trigger colliders such as detection zones are ignored. Each tag needs its
    /// matching component on the same GameObject, because GetComponent is called on the collider's
    /// own object rather than its parents.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (!col.isTrigger)
        {
            if (col.CompareTag("SwordE"))
            {
                col.GetComponent<EnemySwordsmanAIScript>().damage(dmg);
            }

            if (col.CompareTag("ArcherE"))
            {
                col.GetComponent<EnemyArcher>().damage(dmg);
            }

            if (col.CompareTag("WizardE"))
            {
                col.GetComponent<EnemyWizard>().damage(dmg);
            }

            if (col.CompareTag("PriestE"))
            {
                col.GetComponent<EnemyPriest>().damage(dmg);
            }

            if (col.CompareTag("Delmos")) {
                col.GetComponent<delmosScript>().damage(dmg);
            }

            if (col.CompareTag("Juran")) {
                col.GetComponent<juranScript>().damage(dmg);
            }

            if (col.CompareTag("Merak")) {
                col.GetComponent<merakscript>().damage(dmg);
            }

            if (col.CompareTag("Cato")) {
                col.GetComponent<Cato>().damage(dmg);
            }

            if (col.CompareTag("Orvar")) {
                col.GetComponent<OrvarScript>().damage(dmg);
            }
        }
    }
}
