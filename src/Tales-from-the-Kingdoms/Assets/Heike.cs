/*
 * Drives an allied archer that every 90 frames picks the nearest enemy tagged with one of four
 * tags, walks toward it until within 13 units, and fires arrows at it. Update owns targeting and
 * movement. Attack runs only when called from outside; in this document HeikeAttTr calls it while
 * an enemy collider stays in its trigger. Health drops through damage, and when it reaches zero it
 * refills and the unit respawns at a fixed point.
 */
using UnityEngine;
using System.Collections.Generic;

public class Heike : MonoBehaviour
{
    public float currentHealth = 65f, maxHealth = 65f, defense = 2f;
    public float moveSpeed = 3.5f, shootInterval = 1.2f, arrowSpeed = 13f;
    public List<Transform> enemies;
    public Transform targetEnemy;
    public float distance;
    public float arrowTimer;
    public GameObject arrow;
    public Transform shootPoint;
    private Vector3 spawnVec;
    
    private Animator anim;
    public bool walking;
    public bool attacking;

    private void Start()
    {
        targetEnemy = null;
        // The unit is moved back here when health reaches zero.
        spawnVec = new Vector3(-40, -4.5f, 0);

        anim = gameObject.GetComponent<Animator>();

    }

    private void Awake()
    {

    }

    private void Update()
    {
        
        anim.SetBool("walk", walking);
        anim.SetBool("attack", attacking);
        // Attack sets this during physics callbacks, and clearing it right after it goes to the
        // animator means each shot shows as one Update frame of "attack".
        attacking = false;

        // Death is handled as a full heal plus a teleport to spawnVec, not as removal.
        if (currentHealth <= 0)
        {
            currentHealth = maxHealth;
            transform.position = spawnVec;
        }

        // Rescanning every tag each frame is avoided: the target is refreshed only on every 90th
        // frame.
        if (Time.frameCount % 90 == 0)
        {
            targetedEnemy();
        }

        if(targetEnemy != null)
        {
            walking = true;
            float dist = Vector2.Distance(targetEnemy.transform.position, transform.position);
            // The unit closes distance only beyond 13 units; inside that range it stands still and
            // walking is cleared.
            if(dist > 13)
            {
                transform.position = Vector2.MoveTowards(transform.position, targetEnemy.position, moveSpeed * Time.deltaTime);
            } else
            {
                walking = false;
            }
        }

    }

    public void damage(float damage)
    {
        if (damage > 0)
        {
            // Positive hits are divided by defense, so 11 damage against defense 2 costs 5.5
            // health. Negative values subtract a negative, so they heal at full value and are
            // capped below.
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
        // The list is rebuilt from scratch on each scan, so enemies that no longer carry a tag
        // drop out.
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
        if (enemies.Count > 1)
        {
            // Sorted by ascending distance from this unit, so index 0 is the nearest; a list of 0
            // or 1 entries needs no sort.
            enemies.Sort((t1, t2) => Vector2.Distance(t1.transform.position, transform.position).CompareTo(Vector2.Distance(t2.transform.position, transform.position)));
        }

    }

    public void targetedEnemy()
    {
        addEnemiesToList();

        distToTarget();

        // An empty list yields null, which stops movement in Update.
        targetEnemy = enemies.Count > 0 ? enemies[0] : null;
        
    }

    public void Attack()
    {

        // The timer grows only while this method is being called and keeps its value between
        // contacts. With shootInterval 1.2, a shot needs 1.2 seconds of accumulated calls.
        arrowTimer += Time.deltaTime;

        if (arrowTimer >= shootInterval && targetEnemy != null)
        {
            attacking = true;
            // Aims at the current target whichever enemy caused the call; the arrow spawns at
            // shootPoint but flies along the line from this unit's position.
            Vector2 dir = (targetEnemy.transform.position - transform.position);
            dir.Normalize();


            GameObject arrowRain = Instantiate(arrow, shootPoint.transform.position, shootPoint.transform.rotation);
            arrowRain.GetComponent<Rigidbody2D>().velocity = dir * arrowSpeed;

            // Reset to 0 rather than reduced by the interval, so any overshoot is dropped.
            arrowTimer = 0;
        }
    
       
    }  
}
