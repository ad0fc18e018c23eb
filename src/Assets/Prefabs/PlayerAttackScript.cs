/*
 * Turns the L key into a timed melee swing: a press while idle enables attackTrigger for attackCD
 * seconds and sets the attack animation flag, and presses during a swing are ignored.
 */
using UnityEngine;

public class PlayerAttackScript : MonoBehaviour
{
    public bool attacking;
    public float attackTime;
    public float attackCD;

    private Animator anim;

    public Collider2D attackTrigger;

    // Start is called before the first frame update
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
    }

    void Awake()
    {
        // Keeps the hit zone closed until the first swing, so nothing is hit at load.
        attackTrigger.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        Attack();
        anim.SetBool("attack", attacking);
    }

    void Attack()
    {
       if(Input.GetKeyDown("l") && !attacking)
       {
           attacking = true;
           attackTime = attackCD;
           attackTrigger.enabled = true;
       }

       // The countdown starts in the same call as the press; with attackCD 0.5 the trigger stays
       // enabled for about half a second plus one frame.
       if(attacking)
       {
           if(attackTime > 0)
           {
               attackTime -= Time.deltaTime;
           }
           else
           {
               attacking = false;
               attackTrigger.enabled = false;
           }
       }
    }
}
