/*
 * Drives a ranged enemy unit each frame. Update sends the walk, damaged and attack flags to the
 * Animator, removes the unit at zero health, and picks the nearest player-side target from a list
 * it rebuilds and sorts. It then walks toward that target until it is within 15 units. Arrows
 * leave only through Attack, which this class never calls itself; a child trigger component calls
 * it every physics step while a player-side collider overlaps. All health changes go through
 * damage, which also moves the health slider.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyArcher : MonoBehaviour
{
    public float maxHealth = 35;
    public float currentHealth = 35;
    public float defense = 1.75f;
    public float moveSpeed = 3;
    public float shootInterval = 1.25f;
    public float arrowSpeed = 20;
    public List<Transform> allies;
    public Transform targetAlly;
    public float distance;
    public float arrowTimer;
    public GameObject arrow;
    public Transform shootPoint;
    private Animator anim;
    public bool walking;
    public bool damaged;
    public bool attacking;
    public Slider slider;
    // Start is called before the first frame update
    void Start()
    {
        targetAlly = null;
        // The slider range comes from currentHealth at start, so a unit placed below maxHealth
        // shows that lower value as a full bar.
        slider.maxValue = currentHealth;
        slider.value = currentHealth;
        anim = this.gameObject.GetComponent<Animator>();
    }

    private void Awake() 
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetBool("walk", walking);
        anim.SetBool("damaged", damaged);
        anim.SetBool("attack", attacking);
        // Both flags are cleared after they reach the Animator, so a hit or a shot set between
        // frames shows for exactly one Update.
        damaged = false;
        attacking = false;
        if(currentHealth <= 0)
        {
            Destroy(this.gameObject);
        }
        targetedAlly();
        if(targetAlly != null)
        {
            walking = true;
            // This local shadows the distance field, which Update leaves unchanged.
            float distance = Vector2.Distance(targetAlly.transform.position, transform.position);
            if(distance > 15)
            {
                // The archer stops 15 units out so it can shoot from range; at 15 or closer
                // walking is cleared for this frame.
                transform.position = Vector2.MoveTowards(transform.position, targetAlly.position, moveSpeed*Time.deltaTime);
            } else
            {
                walking = false;
            }
            
        }
    }

    public void damage(float damage)
    {
        if(damage > 0)
        {
            slider.gameObject.SetActive(true);
            damaged = true;
            // Hits are divided by defense, so a 7-point arrow against defense 1.75 removes 4
            // health. Negative values heal at full strength, so -3 adds 3, and zero changes
            // nothing before the clamp.
            currentHealth = currentHealth - (damage/defense);
            slider.value = currentHealth;
        } else
        if(damage < 0)
        {
            currentHealth -= damage;
            slider.value = currentHealth;
        }
        if(currentHealth>maxHealth)
        {
            currentHealth = maxHealth;
            slider.value = currentHealth;
        }
    }

    public void addAlliesToList()
    {
        // The list is rebuilt from scratch with the Player first, then sword, archer, wizard and
        // priest allies in that order.
        allies = new List<Transform> { };

        GameObject player = GameObject.FindGameObjectWithTag("Player");
        GameObject[] swordAllies = GameObject.FindGameObjectsWithTag("SwordA");
        GameObject[] archerAllies = GameObject.FindGameObjectsWithTag("ArcherA");
        GameObject[] wizardAllies = GameObject.FindGameObjectsWithTag("WizardA");
        GameObject[] priestAllies = GameObject.FindGameObjectsWithTag("PriestA");
        addTarget(player.transform);
        foreach(GameObject go in swordAllies)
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
            // Ascending distance order puts the nearest unit at allies[0].
            allies.Sort((t1, t2) => Vector2.Distance(t1.transform.position, transform.position).CompareTo(Vector2.Distance(t2.transform.position, transform.position)));

        }
    }

    public void targetedAlly()
    {
        // A destroyed Transform compares equal to null in Unity, so the list is searched again
        // only when there is no target or a listed unit has died. Otherwise the existing list is
        // only re-sorted.
        if (targetAlly == null || allies.Exists(ally => ally == null))
        {
            addAlliesToList();
        }
        distToTarget();

        targetAlly = allies[0];
    }


    public void Attack()
    {
        // Called from OnTriggerStay2D, deltaTime is the fixed step. With 0.02 s steps, a 1.25 s
        // interval fires on about every 63rd call.
        arrowTimer += Time.deltaTime;
        if(arrowTimer >= shootInterval && targetAlly != null)
        {
            attacking = true;
            // Normalising makes the arrow speed equal arrowSpeed at any range. The arrow's spawn
            // rotation still comes from shootPoint, not from this direction.
            Vector2 direction = targetAlly.transform.position - transform.position;
            direction.Normalize();
            GameObject bulletGO = Instantiate(arrow, shootPoint.transform.position, shootPoint.transform.rotation);
            bulletGO.GetComponent<Rigidbody2D>().velocity = direction * arrowSpeed;
            arrowTimer = 0;
        }
    }
}
