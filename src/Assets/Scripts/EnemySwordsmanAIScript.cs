/*
 * Drives a melee enemy. It picks the nearest player-side unit, faces it by flipping localScale.x,
 * walks to within 2 units, and opens a timed attack window once closer than 3 units. While the
 * window is open its attackTrigger is enabled, and non-trigger colliders that enter it with a
 * player-side tag take dmg through that unit's damage method. An open window keeps counting down
 * even when the target leaves range or disappears, so every swing finishes and closes the trigger.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemySwordsmanAIScript : MonoBehaviour
{
    public float maxHealth = 50;
    public float currentHealth = 50;
    public float defense = 2;
    public float moveSpeed = 3;
    public GameObject player;
    public List<Transform> allies;
    public Transform targetAlly;
    public float attackCD = 1.5f;
    public bool attacking;
    public float attackTime;
    public float dmg = 10;
    public Collider2D attackTrigger;
    private Animator anim;
    public bool walking;
    public bool damaged;
    public Slider slider;
    // Start is called before the first frame update
    void Start()
    {
        targetAlly = null;
        slider.maxValue = currentHealth;
        slider.value = currentHealth;
        anim = this.gameObject.GetComponent<Animator>();
    }

    private void Awake()
    {
        // Awake runs before Start, so the trigger is already off before any frame and nothing can
        // be hit before the first swing.
        attackTrigger.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetBool("walk", walking);
        anim.SetBool("damaged", damaged);
        anim.SetBool("attack", attacking);
        damaged = false;
        if (currentHealth <= 0)
        {
            Destroy(this.gameObject);
        }
        targetedAlly();
        if (targetAlly != null)
        {
            walking = true;
            if(targetAlly.position.x > this.gameObject.transform.position.x)
            {
                // Scale x -2 faces right and 2 faces left. An exactly equal x keeps the current
                // facing.
                transform.localScale = new Vector3(-2, 2, 1);
            } else
            if (targetAlly.position.x < this.gameObject.transform.position.x)
            {
                transform.localScale = new Vector3(2, 2, 1);
            }
            float distance = Vector2.Distance(targetAlly.transform.position, transform.position);
            // Movement stops at 2 units, but attacks begin below 3. Between 2 and 3 the swordsman
            // both steps forward and swings.
            if (distance > 2)
            {
                transform.position = Vector2.MoveTowards(transform.position, targetAlly.position, moveSpeed * Time.deltaTime);
            }
            // Including attacking keeps an open window ticking after the target moves beyond 3
            // units.
            if(distance < 3 || attacking)
            {
                Attack();
            }
            
        }
        else if (attacking)
        {
            // With no target, an open window still counts down so the trigger is eventually
            // disabled.
            Attack();
        }
    }

    public void damage(float damage)
    {
        if(damage > 0)
        {
            slider.gameObject.SetActive(true);
            damaged = true;
            // Defense 2 halves hits, so a 10-point hit removes 5; healing via negative values is
            // not reduced.
            currentHealth = currentHealth - (damage / defense);
            slider.value = currentHealth;
        } else 
        if (damage < 0)
        {
            currentHealth -= damage;
            slider.value = currentHealth;
        }
        if (currentHealth > maxHealth)
        {
            currentHealth = maxHealth;
        }
    }
    public void addAlliesToList()
    {
        allies = new List<Transform> { };

        player = GameObject.FindGameObjectWithTag("Player");
        GameObject[] swordAllies = GameObject.FindGameObjectsWithTag("SwordA");
        GameObject[] archerAllies = GameObject.FindGameObjectsWithTag("ArcherA");
        GameObject[] wizardAllies = GameObject.FindGameObjectsWithTag("WizardA");
        GameObject[] priestAllies = GameObject.FindGameObjectsWithTag("PriestA");
        addTarget(player.transform);
        foreach (GameObject go in swordAllies)
        {
            addTarget(go.transform);
        }
        foreach (GameObject go in archerAllies)
        {
            addTarget(go.transform);
        }
        foreach (GameObject go in wizardAllies)
        {
            addTarget(go.transform);
        }
        foreach (GameObject go in priestAllies)
        {
            addTarget(go.transform);
        }
    }
    public void addTarget(Transform ally)
    {
        allies.Add(ally);
    }
    public void distToTarget()
    {
        if (allies.Count > 1)
        {
            allies.Sort((t1, t2) => Vector3.Distance(t1.transform.position, transform.position).CompareTo(Vector2.Distance(t2.transform.position, transform.position)));

        }
    }

    public void targetedAlly()
    {
        if (targetAlly == null || allies.Exists(ally => ally == null))
        {
            addAlliesToList();
        }
        distToTarget();

        // The unit at index 0 is the closest after the ascending sort.
        targetAlly = allies[0];
    }

    /// <summary>
    /// Windows last attackCD, 1.5 s. The trigger is enabled only inside a window, so hits land only
    /// on colliders entering during one.
    /// </summary>
    private void Attack()
    {
        if (attacking == false)
        {
            attacking = true;
            attackTime = attackCD;
            attackTrigger.enabled = true;
        }
        if (attacking == true)
        {
            if (attackTime > 0)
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
    
    private void OnTriggerEnter2D(Collider2D col)
    {
        // Trigger colliders, such as other units' attack ranges, are ignored. The components are
        // looked up on the collider's own object, not its parent.
        if (col.isTrigger == false)
        {
            if (col.CompareTag("Player"))
            {
                // Each collider is hit once per entry, so a unit that stays inside is not hit
                // again until the trigger closes and reopens.
                col.GetComponent<PlayerMovementScript>().damage(dmg);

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

        }

    }
}
