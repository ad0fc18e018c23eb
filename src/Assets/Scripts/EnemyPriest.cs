/*
 * Drives a healer enemy that targets units of its own side, tagged SwordE, ArcherE, WizardE or
 * PriestE. Each frame it updates its animation flags and walks toward its chosen unit until it is
 * within 6 units. It then runs a timed window in which attackTrigger is enabled. Wounded same-side
 * units whose colliders enter during that window are healed by passing the negative dmg to their
 * damage method. Unlike the archer, attacking is not cleared in Update, so it stays true for the
 * whole window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyPriest : MonoBehaviour
{
    public float maxHealth = 25;
    public float currentHealth = 25;
    public float defense = 1.25f;
    public float moveSpeed = 3;
    public List<Transform> enemies;
    public Transform targetEnemy;
    public bool attacking;
    public float attackCD = 3;
    public float attackTime;
    /// <summary>
    /// Being negative, this heals through damage: -5 restores 5 health without the defense
    /// division.
    /// </summary>
    public float dmg = -5;
    public float distance;
    public Collider2D attackTrigger;
    private Animator anim;
    public bool walking;
    public bool damaged;
    public Slider slider;
    // Start is called before the first frame update
    void Start()
    {
        targetEnemy = null;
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
        damaged = false;
        if (currentHealth <= 0)
        {
            Destroy(this.gameObject);
        }
        targetedEnemy();
        if (targetEnemy != null)
        {
            walking = true;
            float distance = Vector2.Distance(targetEnemy.transform.position, transform.position);
            // The priest stops 6 units out. Attack runs only while it is in range, so the window's
            // countdown pauses when the target moves away, and the trigger stays enabled
            // meanwhile.
            if (distance > 6)
            {
                transform.position = Vector2.MoveTowards(transform.position, targetEnemy.position, moveSpeed * Time.deltaTime);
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
            damaged = true;
            slider.gameObject.SetActive(true);
            // Hits are divided by defense, so 10 against defense 1.25 removes 8. Negative amounts
            // add their magnitude directly.
            currentHealth = currentHealth - (damage / defense);
            slider.value = currentHealth;
        }
        else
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
        // Despite the method name, this collects the priest's own side, not player allies.
        enemies = new List<Transform> { };

        GameObject[] swordEnemies = GameObject.FindGameObjectsWithTag("SwordE");
        GameObject[] archerEnemies = GameObject.FindGameObjectsWithTag("ArcherE");
        GameObject[] wizardEnemies = GameObject.FindGameObjectsWithTag("WizardE");
        GameObject[] priestEnemies = GameObject.FindGameObjectsWithTag("PriestE");
        foreach (GameObject go in swordEnemies)
        {
            addTarget(go.transform);
        }
        foreach (GameObject go in archerEnemies)
        {
            addTarget(go.transform);
        }
        foreach (GameObject go in wizardEnemies)
        {
            addTarget(go.transform);
        }
        foreach (GameObject go in priestEnemies)
        {
            addTarget(go.transform);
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
            // The comparator measures t2 first, so the list ends up in decreasing distance and
            // enemies[0] is the farthest same-side unit.
            enemies.Sort((t1, t2) => Vector2.Distance(t2.transform.position, transform.position).CompareTo(Vector2.Distance(t1.transform.position, transform.position)));

        }
    }

    public void targetedEnemy()
    {
        // The list is searched again only when there is no target or a listed unit has been
        // destroyed.
        if (targetEnemy == null || enemies.Exists(enemy => enemy == null))
        {
            addAlliesToList();
        }
        distToTarget();

        targetEnemy = enemies[0];
    }

    private void Attack()
    {
        // The first call opens a window of attackCD seconds and enables the trigger. Later calls
        // count it down; at zero or below the trigger closes, and the next call opens a new
        // window. At 60 fps, 3 s is about 180 calls.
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
        // Only units below maxHealth are healed, once per collider entry and by 5 each time. A
        // unit at full health is skipped even though it is touching.
        if (col.CompareTag("SwordE") && col.GetComponentInParent<EnemySwordsmanAIScript>().currentHealth < col.GetComponentInParent<EnemySwordsmanAIScript>().maxHealth)
        {
            print("SwordA health: " + col.GetComponentInParent<EnemySwordsmanAIScript>().currentHealth);
            print("SwordA health: " + col.GetComponentInParent<EnemySwordsmanAIScript>().currentHealth);
            col.GetComponentInParent<EnemySwordsmanAIScript>().damage(dmg);
        }
        if (col.CompareTag("ArcherE") && col.GetComponentInParent<EnemyArcher>().currentHealth < col.GetComponentInParent<EnemyArcher>().maxHealth)
        {

            print("ArcherE health:" + col.GetComponentInParent<EnemyArcher>().currentHealth);
            print("ArcherE maxHealth:" + col.GetComponentInParent<EnemyArcher>().maxHealth);
            
            print("ArherE health: " + col.GetComponentInParent<EnemyArcher>().currentHealth);
            col.GetComponentInParent<EnemyArcher>().damage(dmg);
        }
        if (col.CompareTag("WizardE") && col.GetComponentInParent<EnemyWizard>().currentHealth < col.GetComponentInParent<EnemyWizard>().maxHealth)
        {
            col.GetComponentInParent<EnemyWizard>().damage(dmg);
        }
        if (col.CompareTag("PriestE") && col.GetComponentInParent<EnemyPriest>().currentHealth < col.GetComponentInParent<EnemyPriest>().maxHealth)
        {
            col.GetComponentInParent<EnemyPriest>().damage(dmg);
        }
    }
}
