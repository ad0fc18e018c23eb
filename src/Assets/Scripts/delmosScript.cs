/*
 * Runs a boss whose coroutine loops: it glides kinematically to one of three spots, charges toward
 * a snapshot of the player's position, then re-enables physics and is vulnerable for four seconds.
 * Update faces the player, passes moving and attacking to the Animator, and at zero health
 * destroys the boss and loads the Cutscene5 scene. A player's solid collider entering its trigger
 * takes 15 damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class delmosScript : MonoBehaviour
{
    public float currentHealth = 150f;
    public float maxHealth = 150f;

    public bool vulnerable;

    public float defense = 2f;
    private float dmg = 15f;
    public Collider2D attackTrigger;
    public GameObject player;
    public int randNum;
    public Transform[] spots;
    public float speed;
    Vector3 playerpos;

    public bool useAttack1;

    Animator anim;
    public bool moving;
    public bool attacking;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("delmos");
        player = GameObject.FindGameObjectWithTag("Player");
        anim = this.gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(player.transform.position.x > this.gameObject.transform.position.x)
        {
            transform.localScale = new Vector3(-2f,2f,1f);
        }

        if(player.transform.position.x < this.gameObject.transform.position.x)
        {
            transform.localScale = new Vector3(2f,2f,1f);
        }

        if(currentHealth <= 0)
        {
            Destroy(gameObject);
            SceneManager.LoadScene("CutScenes/Cutscene5");
        }

        // The Animator's grounded parameter takes moving, so it is true while the boss glides to a
        // spot and false otherwise.
        anim.SetBool("grounded", moving);  
        anim.SetBool("attack", attacking);
    }

    public void damage(float dmg)
    {
        // At the default defense of 2, a hit of 30 removes 15 health.
        currentHealth -= dmg/defense;
    }

    IEnumerator delmos()
    {
        while(true)
        {
            GetComponent<Rigidbody2D>().isKinematic = true;
            speed = 0.4f;
            randNum = Random.Range(0,3);
            // Each frame's step is capped at speed, 0.4 units, so the time the glide takes depends
            // on frame rate.
            while(transform.position != spots[randNum].position)
            {
                moving = true;
                transform.position = Vector2.MoveTowards(this.transform.position, spots[randNum].position, speed);
                yield return null;
            }
            // The player's position is read once after arriving, so the charge aims at where they
            // stood at that moment.
            playerpos = player.transform.position;
            moving = false;
            GetComponent<BoxCollider2D>().isTrigger = false;
            while(this.transform.position.x != playerpos.x)
            {
                attacking = true;
                transform.position = Vector2.MoveTowards(this.transform.position, playerpos, speed);
                yield return null;
            }
            attacking = false;
            GetComponent<Rigidbody2D>().isKinematic = false;
            vulnerable = true;
            yield return new WaitForSeconds(4);
            vulnerable = false;
            yield return null;
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if(!col.isTrigger && col.CompareTag("Player"))
        {
            col.GetComponent<PlayerMovementScript>().damage(dmg);
        }
    }
}
