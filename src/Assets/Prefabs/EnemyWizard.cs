/*
 * Runs an enemy caster that every frame picks the nearest player-side object and walks toward it
 * until within 10 units. It launches fireballs at that target whenever its shot timer, advanced by
 * calls to Attack, reaches shootInterval. The target list is built from the player tag and the
 * ally tags, sorted by distance, and rebuilt when the target or any entry is destroyed. A health
 * slider is set up in Start, shown on the first positive hit and updated by damage, and the object
 * is destroyed once health falls to zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyWizard : MonoBehaviour
{
    /// <summary>
    /// Holds the player first, then sword, archer, wizard and priest allies in scene order; the
    /// order matters only until distToTarget sorts it.
    /// </summary>
    public List<Transform> allies;
    public Transform targetAlly;

    public float currentHealth = 30;
    public float maxHealth = 30;
    public float defense = 1.5f;

    public float distance;
    public float moveSpeed = 3f;
    public float shootInterval = 2f;
    public float fireballSpeed = 20;
    public float fireballTimer;
    public GameObject fireball;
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
        // The slider range comes from currentHealth at start, so a value edited in the Inspector
        // sets both the bar's maximum and its fill.
        slider.maxValue = currentHealth;
        slider.value = currentHealth;
        anim = gameObject.GetComponent<Animator>();
    }

    void Awake()
    {

    }

    // Update is called once per frame
    void Update()
    {
        anim.SetBool("walk", walking);
        anim.SetBool("damaged", damaged);
        anim.SetBool("attack", attacking);
        // Flags are cleared after being sent, so damaged and attacking show for a single Update
        // unless set again.
        damaged = false;
        attacking = false;

        if (currentHealth <= 0)
        {
            // Destroy takes effect at the end of the frame, so the rest of this Update still runs.
            Destroy(gameObject);
        }

        // Targeting runs every frame here, re-sorting the list each time.
        targetedEnemy();
        if (targetAlly != null)
        {
            walking = true;
            float distance = Vector2.Distance(targetAlly.transform.position, transform.position);

            if (distance > 10f)
            {
                transform.position = Vector2.MoveTowards(transform.position, targetAlly.position, moveSpeed * Time.deltaTime);
            }
            
            else
            {
                walking = false;
            }
        }
        
    }

    /// <summary>
    /// A positive hit divides by defense, so 15 damage at defense 1.5 costs 10 health; negative
    /// values heal without defense, and health is capped at maxHealth afterwards.
    /// </summary>
    public void damage(float damage)
    {
        if (damage > 0)
        {
            slider.gameObject.SetActive(true);
            damaged = true;
            currentHealth -= damage / defense;
            slider.value = currentHealth;
        }

        else if (damage < 0)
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
        allies = new List<Transform>();
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        GameObject[] swordAlly = GameObject.FindGameObjectsWithTag("SwordA");
        GameObject[] archerAlly = GameObject.FindGameObjectsWithTag("ArcherA");
        GameObject[] wizardAlly = GameObject.FindGameObjectsWithTag("WizardA");
        GameObject[] priestAlly = GameObject.FindGameObjectsWithTag("PriestA");

        addTarget(player.transform);

        foreach (GameObject ally in swordAlly)
        {
            addTarget(ally.transform);
        }

        foreach (GameObject ally in archerAlly)
        {
            addTarget(ally.transform);
        }

        foreach (GameObject ally in wizardAlly)
        {
            addTarget(ally.transform);
        }

        foreach (GameObject ally in priestAlly)
        {
            addTarget(ally.transform);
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
            allies.Sort(delegate (Transform t1, Transform t2)
            {
                return Vector2.Distance(t1.transform.position, transform.position).CompareTo
                (Vector2.Distance(t2.transform.position, transform.position));
            });
        }
    }

    public void targetedEnemy()
    {
        if (targetAlly == null || allies.Exists(ally => ally == null))
        {
            addAlliesToList();
        }
        
        distToTarget();
        targetAlly = allies[0];
    }

    public void Attack()
    {
        // At 60 calls per second the timer reaches 2 seconds after about 120 calls, then resets to
        // zero after firing.
        fireballTimer += Time.deltaTime;

        if (fireballTimer >= shootInterval && targetAlly != null)
        {
            attacking = true;
            Vector2 direction = ((Vector2)(targetAlly.transform.position - transform.position)).normalized;
            GameObject fb = Instantiate(fireball, shootPoint.transform.position, shootPoint.transform.rotation);
            fb.GetComponent<Rigidbody2D>().velocity = direction * fireballSpeed;
            fireballTimer = 0;
        }
    }
}
