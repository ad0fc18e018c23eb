/*
 * Drives an allied healer that every 90th frame picks the nearest friendly unit, walks toward it
 * until within 7 units, then cycles its attack trigger so that units entering it are healed. Its
 * dmg is negative, and the damage methods shown here treat negative values as healing that skips
 * defense. Each trigger entry therefore restores 10 health to a unit below its maximum. Attack
 * opens the trigger for attackCD seconds and its flag drives the animation, and like the archer it
 * respawns at the fixed spawn point instead of being destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Esdras : MonoBehaviour
{
    /// <summary>
    /// Friendly units: the three named heroes when present, then tagged allies. The player is not
    /// added as a target, though OnTriggerEnter2D still heals a player who enters the trigger.
    /// </summary>
    public List<Transform> allies;
    public Transform targetAlly;
    private Vector3 spawnVec;

    public float currentHealth = 70;
    public float maxHealth = 70;
    public float defense = 1.75f;

    public float distance;
    public float moveSpeed = 3.5f;

    public bool attacking;
    public float attackTime;
    public float attackCD = 1.8f;
    public Collider2D attackTrigger;

    /// <summary>
    /// Negative so that damage heals: -10 adds 10 health, with no division by defense.
    /// </summary>
    public float dmg = -10;

    private Animator anim;
    public bool walking;
    public bool attack2;

    void Start()
    {
        targetAlly = null;
        spawnVec = new Vector3(-40, -4.5f, 0);
        anim = gameObject.GetComponent<Animator>();
    }

    void Awake()
    {

    }

    void Update()
    {
        anim.SetBool("walk", walking);
        anim.SetBool("attack1", attacking);
        anim.SetBool("attack2", attack2);

        // Death respawns the healer at the fixed spawn point with full health.
        if (currentHealth <= 0)
        {
            currentHealth = maxHealth;
            transform.position = spawnVec;
        }

        // Retargets every 90th frame; between rebuilds the list is only resorted.
        if (Time.frameCount % 90 == 0)
        {
            targetedEnemy();
        }

        if (targetAlly != null)
        {
            walking = true;
            float distance = Vector2.Distance(targetAlly.transform.position, transform.position);

                // Within 7 units it stops and calls Attack each frame, which keeps the trigger
                // cycling for as long as the target stays close.
                if (distance > 7f)
                {
                    transform.position = Vector2.MoveTowards(transform.position, targetAlly.position, moveSpeed * Time.deltaTime);
                }

                else
                {
                    walking = false;
                    Attack();
                }
        }

        
    }

    public void damage(float damage)
    {
        if (damage > 0)
        {
            currentHealth -= damage / defense;
        }

        else if (damage < 0)
        {
            currentHealth -= damage;
        }

        if (currentHealth > maxHealth)
        {
            currentHealth = maxHealth;
        }
    }

    public void addAlliesToList()
    {
        allies = new List<Transform>();
        GameObject aurel = GameObject.FindGameObjectWithTag("Aurel");
        GameObject reima = GameObject.FindGameObjectWithTag("Reima");
        GameObject heike = GameObject.FindGameObjectWithTag("Heike");
        GameObject[] swordAlly = GameObject.FindGameObjectsWithTag("SwordA");
        GameObject[] archerAlly = GameObject.FindGameObjectsWithTag("ArcherA");
        GameObject[] wizardAlly = GameObject.FindGameObjectsWithTag("WizardA");
        GameObject[] priestAlly = GameObject.FindGameObjectsWithTag("PriestA");

        // Single named units are checked for null because FindGameObjectWithTag returns null when
        // nothing has the tag.
        if (aurel != null)
        {
            addTarget(aurel.transform);
        }

        if (reima != null)
        {
            addTarget(reima.transform);
        }

        if (heike != null)
        {
            addTarget(heike.transform);
        }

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
        // An empty list leaves no target, so the healer stands still until a later rebuild finds
        // one.
        targetAlly = allies.Count > 0 ? allies[0] : null;
    }

    /// <summary>
    /// The first call opens the trigger and loads attackTime with attackCD, and the same call
    /// already counts it down. Once it reaches zero the trigger closes, and the next call while in
    /// range reopens it, giving a cycle of about 1.8 seconds plus one frame.
    /// </summary>
    void Attack()
    {
        if(!attacking)
       {
           attacking = true;
           attackTime = attackCD;
           attackTrigger.enabled = true;
       }

       if (attacking)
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
   
    /// <summary>
    /// Heals each known friendly type by tag only when it is below maxHealth, so full-health units
    /// are skipped. Components are looked up on the collider's parents, and the damage method
    /// itself caps the result at maxHealth.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player") && col.GetComponentInParent<PlayerMovementScript>().currentHealth < col.GetComponentInParent<PlayerMovementScript>().maxHealth)
        {
            col.GetComponentInParent<PlayerMovementScript>().damage(dmg);
        }

        if (col.CompareTag("Aurel") && col.GetComponentInParent<Aurel>().currentHealth < col.GetComponentInParent<Aurel>().maxHealth)
        {
            col.GetComponentInParent<Aurel>().damage(dmg);
        }

        if (col.CompareTag("Heike") && col.GetComponentInParent<Heike>().currentHealth < col.GetComponentInParent<Heike>().maxHealth)
        {
            col.GetComponentInParent<Heike>().damage(dmg);
        }

        if (col.CompareTag("Reima") && col.GetComponentInParent<Reima>().currentHealth < col.GetComponentInParent<Reima>().maxHealth)
        {
            col.GetComponentInParent<Reima>().damage(dmg);
        }

        if (col.CompareTag("SwordA") && col.GetComponentInParent<AllySwordsmanScript>().currentHealth < col.GetComponentInParent<AllySwordsmanScript>().maxHealth)
        {
            col.GetComponentInParent<AllySwordsmanScript>().damage(dmg);
        }

        if (col.CompareTag("ArcherA") && col.GetComponentInParent<AllyArcherAIScript>().currentHealth < col.GetComponentInParent<AllyArcherAIScript>().maxHealth)
        {
            col.GetComponentInParent<AllyArcherAIScript>().damage(dmg);
        }

        if (col.CompareTag("WizardA") && col.GetComponentInParent<AllyWizardAIScript>().currentHealth < col.GetComponentInParent<AllyWizardAIScript>().maxHealth)
        {
            col.GetComponentInParent<AllyWizardAIScript>().damage(dmg);
        }

        if (col.CompareTag("PriestA") && col.GetComponentInParent<AllyPriestAIScript>().currentHealth < col.GetComponentInParent<AllyPriestAIScript>().maxHealth)
        {
            col.GetComponentInParent<AllyPriestAIScript>().damage(dmg);
        }
    }
}
