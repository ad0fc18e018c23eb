/*
 * On striking any solid collider, deals 13 damage if it is the Player, then removes itself.
 */
using UnityEngine;

public class lightning : MonoBehaviour
{
    public float dmg = 13f;
    void OnTriggerEnter2D(Collider2D col)
    {
        if(!col.isTrigger)
        {
            if(col.CompareTag("Player"))
            {
                col.GetComponent<PlayerMovementScript>().damage(dmg);
            }
            Destroy(gameObject);
        }
    }
}
