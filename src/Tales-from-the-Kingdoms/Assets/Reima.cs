/*
 * Drives an allied melee fighter that every 90 frames targets the nearest enemy tagged with one of
 * four tags, walks toward it and swings when close. A swing is a timed state: Attack enables
 * attackTrigger for attackCD seconds, and Update keeps calling Attack until the timer runs out,
 * even if the target is lost. Non-trigger enemy colliders entering this object's triggers receive
 * dmg through their own damage method. Health, defense division and respawn work as in Heike, with
 * higher values.
 */
using UnityEngine;
using System.Collections.Generic;


public class Reima : MonoBehaviour
{
    public float currentHealth = 125f, maxHealth = 125f, defense = 3f;
    public float moveSpeed = 3.5f, attackCD = 1.2f, dmg = 15;
    public List<Transform> enemies;
    public Transform targetEnemy;
    public bool attacking;
    public float attackTime;
    public Collider2D attackTrigger;
    private Vector3 spawnVec;
    private Animator anim;
    public bool walking, special;


    private void Start()
    {
        targetEnemy = null;
        // The unit is moved back here when health reaches zero.
        spawnVec = new Vector3(-40, -4.5f, 0);

        anim = gameObject.GetComponent<Animator>();
    }

    private void Awake()
    {
        // Awake runs before Start, so the hitbox starts disabled and only Attack turns it on.
        attackTrigger.enabled = false;
    }

    private void Update()
    {

        anim.SetBool("walk", walking);
        anim.SetBool("attack", attacking);
        anim.SetBool("special", special);

        if (currentHealth <= 0)
        {
            currentHealth = maxHealth;
            transform.position = spawnVec;
        }

        if (Time.frameCount % 90 == 0)
        {
            targetedEnemy();
        }

        if (targetEnemy != null)
        {
            walking = true;
            float dist = Vector2.Distance(targetEnemy.transform.position, transform.position);
            // Movement stops within 2 units but attacking begins under 3, so between 2 and 3 units
            // the unit both advances and swings.
            if (dist > 2)
            {
                transform.position = Vector2.MoveTowards(transform.position, targetEnemy.position, moveSpeed * Time.deltaTime);
            }

            // Once a swing starts, attacking keeps this branch running so the countdown finishes
            // whatever the distance; walking stays cleared while swinging.
            if(dist < 3 || attacking)
            {
                Attack();
                walking = false;
            }

        }
        else if (attacking)
        {
            // Lets a started swing finish and turn its trigger off after the target is gone.
            Attack();
        }

    }

    public void damage(float damage)
    {
        if (damage > 0)
        {
            // 15 raw damage against defense 3 removes 5 health; negative amounts heal in full and
            // are capped at maxHealth.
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

    public void addEnemiesToList()
    {
        enemies = new List<Transform>();

        GameObject[] swordE = GameObject.FindGameObjectsWithTag("SwordE");
        GameObject[] archerE = GameObject.FindGameObjectsWithTag("ArcherE");
        GameObject[] wizardE = GameObject.FindGameObjectsWithTag("WizardE");
        GameObject[] priestE = GameObject.FindGameObjectsWithTag("PriestE");


        foreach (GameObject swordEnemy in swordE)
        {
            addTarget(swordEnemy.transform);
        }

        foreach (GameObject archerEnemy in archerE)
        {
            addTarget(archerEnemy.transform);
        }
        foreach (GameObject wizardEnemy in wizardE)
        {
            addTarget(wizardEnemy.transform);
        }
        foreach (GameObject priestEnemy in priestE)
        {
            addTarget(priestEnemy.transform);
        }
    }

    public void addTarget(Transform enemy)
    {
        enemies.Add(enemy);

    }


    public void distToTarget()
    {
        if(enemies.Count > 1)
        {
            // Sorted nearest first, so targetedEnemy takes index 0, and an empty list gives null.
            enemies.Sort((t1, t2) => Vector2.Distance(t1.transform.position, transform.position).CompareTo(Vector2.Distance(t2.transform.position, transform.position)));
        }

    }

    public void targetedEnemy()
    {
        addEnemiesToList();

        distToTarget();

        targetEnemy = enemies.Count > 0 ? enemies[0] : null;

    }

    private void Attack()
    {
        // The first call of a swing arms the timer with attackCD (1.2 s) and enables the hitbox.
        if(!attacking)
        {
            attacking = true;
            attackTime = attackCD;
            attackTrigger.enabled = true;

        }

        // This block also runs on the starting call, so the first countdown step happens at once.
        // At 60 fps a 1.2 s swing takes roughly 72 countdown calls, and one more call clears
        // attacking and the hitbox.
        if(attacking)
        {
            if(attackTime > 0)
            {
                attackTime -= Time.deltaTime;
            } else
            {
                attacking = false;
                attackTrigger.enabled = false;
            }
        }

    }


    private void OnTriggerEnter2D(Collider2D col)
    {
        // Only solid colliders count, and each entry deals dmg once, so an enemy collider is hit
        // again only after it leaves and re-enters.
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
        }
    }
}
