/*
 * Drives an allied archer that regularly picks the nearest enemy-tagged object, walks toward it
 * until within 15 units, and fires arrows when its attack zone reports an enemy inside. Targeting
 * rebuilds a list from the scene by tag, sorts it by distance and takes the first entry. Attack is
 * driven by calls from outside, and Update forwards the animation flags those calls set. Health
 * goes through damage, where positive values are reduced by defense and negative ones heal, and
 * reaching zero respawns the unit instead of destroying it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Aurel : MonoBehaviour
{
    /// <summary>
    /// Candidate targets, rebuilt only when the current target or a listed entry has been
    /// destroyed; otherwise the same list is only resorted, so enemies spawned later join on the
    /// next rebuild.
    /// </summary>
    public List <Transform> enemies;
    public Transform targetEnemy;
    public GameObject aurel;

    public float currentHealth = 70;
    public float maxHealth = 70;
    public float defense = 2f;
    
    public float distance;
    public float moveSpeed = 3.5f;
    public float shootInterval = 0.9f;
    public float arrowSpeed = 15f;
    /// <summary>
    /// Seconds accumulated toward the next shot; only Attack advances it.
    /// </summary>
    public float arrowTimer;
    private Vector3 spawnVec;

    public GameObject arrow;
    public Transform shootPoint;

    private Animator anim;

    public bool walking;
    public bool useAttack1;
    public bool useAttack2;
    public bool special;

    // Start is called before the first frame update
    void Start() {
        targetEnemy = null;
        spawnVec = new Vector3(-40, -4.5f, 0);
        anim = gameObject.GetComponent<Animator>();
    }

    void Awake() {
    
    }

    // Update is called once per frame
    void Update()
    {
        // Flags go to the Animator before useAttack1 is cleared, so a shot set by Attack during
        // the physics step shows for one Update and then resets.
        anim.SetBool("walk", walking);
        anim.SetBool("attack1", useAttack1);
        anim.SetBool("attack2", useAttack2);
        anim.SetBool("special", special);
        useAttack1 = false;

        // Death respawns the archer at the fixed spawn point with full health instead of
        // destroying the object.
        if (currentHealth <= 0)
        {
            currentHealth = maxHealth;
            transform.position = spawnVec;
        }

        // Retargets only every 90th frame, about 1.5 seconds at 60 fps; in between, a destroyed
        // target compares equal to null through Unity's overloaded == and movement stops.
        if (Time.frameCount % 90 == 0)
        {
            targetedEnemy();
        }

        if (targetEnemy != null)
        {
            walking = true;
            float distance = Vector2.Distance(targetEnemy.transform.position, transform.position);

                if (distance > 15f)
                {
                    transform.position = Vector2.MoveTowards(transform.position, targetEnemy.position, 
                    moveSpeed * Time.deltaTime);
                }

                else
                {
                    walking = false;
                }
        }
    }

    /// <summary>
    /// Positive damage is divided by defense (8 becomes 4 at defense 2), negative damage is
    /// subtracted and so heals (-10 adds 10), zero changes nothing, and the result is capped at
    /// maxHealth.
    /// </summary>
    public void damage(float damage)
    {
        if(damage > 0)
        {
            currentHealth -= damage / defense;
        }
        else if (damage < 0)
        {
            currentHealth -= damage;
        }

        if(currentHealth > maxHealth)
        {
            currentHealth = maxHealth;
        }
    }

    public void addEnemiesToList()
    {
        enemies = new List<Transform>();
        GameObject[] enemy = GameObject.FindGameObjectsWithTag("SwordE");
        GameObject[] rangedEnemy = GameObject.FindGameObjectsWithTag("ArcherE");
        GameObject[] wizardEnemy = GameObject.FindGameObjectsWithTag("WizardE");
        GameObject[] priestEnemy = GameObject.FindGameObjectsWithTag("PriestE");

        foreach (GameObject e in enemy)
        {
            addTarget(e.transform);
        }

        foreach(GameObject r in rangedEnemy)
        {
            addTarget(r.transform);
        }

        foreach (GameObject w in wizardEnemy)
        {
            addTarget(w.transform);
        }

        foreach (GameObject p in priestEnemy)
        {
            addTarget(p.transform);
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
            enemies.Sort(delegate (Transform t1, Transform t2)
            {
                return Vector2.Distance(t1.transform.position, transform.position).CompareTo
                (Vector2.Distance(t2.transform.position, transform.position));
            });
        }
    }

    public void targetedEnemy()
    {

        if (targetEnemy == null || enemies.Exists(enemy => enemy == null))
        {
            addEnemiesToList();
        }

        distToTarget();
        // An empty list leaves no target, so the archer stands still until a later rebuild finds
        // one.
        targetEnemy = enemies.Count > 0 ? enemies[0] : null;
    }

    /// <summary>
    /// Each call adds Time.deltaTime, so with one enemy in the attack zone a shot fires roughly
    /// every 0.9 seconds, aimed at the target's current position and moving at arrowSpeed.
    /// </summary>
    public void Attack()
    {
        arrowTimer += Time.deltaTime;

        if(arrowTimer >= shootInterval && targetEnemy != null)
        {
            useAttack1 = true;
            Vector2 direction = ((Vector2)(targetEnemy.transform.position - transform.position)).normalized;
            GameObject atk = Instantiate(arrow, shootPoint.transform.position, shootPoint.transform.rotation);
            atk.GetComponent<Rigidbody2D>().velocity = direction * arrowSpeed;
            arrowTimer = 0;
        }
    }
}
