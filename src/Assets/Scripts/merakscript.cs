/*
 * Runs a boss whose coroutine loops: it glides kinematically to one of three spots with grounded
 * false, then turns physics on and sets grounded. Only when spot index 1 was picked does it turn
 * kinematic again and charge at where the player stood. In every case it then holds vulnerable for
 * four seconds. Update drives the Animator from grounded and attacking, faces the player, and at
 * zero health loads the Solak scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class merakscript : MonoBehaviour
{
    public float currentHealth = 140f;
    public float maxHealth = 140f;

    public bool vulnerable;

    public float defense = 1.5f;
    private float dmg = 17f;
    public Collider2D attackTrigger;
    public GameObject player;
    public int randNum;
    public Transform[] spots;
    public float speed;
    Vector3 playerpos;
    Animator anim;
    public bool grounded;
    public bool attacking;
   
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("merak");
        player = GameObject.FindGameObjectWithTag("Player");
        anim = this.gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

        anim.SetBool("grounded", grounded);  
        anim.SetBool("attack", attacking);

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
            SceneManager.LoadScene("Scenes/Solak");
        }
    }

    public void damage(float dmg)
    {
        // Damage is divided by defense 1.5, so a hit of 30 removes 20 health.
        currentHealth -= dmg/defense;
    }

    IEnumerator merak()
    {
        while(true)
        {
            GetComponent<Rigidbody2D>().isKinematic = true;
            randNum = Random.Range(0,3);
            speed = 0.4f;
            while(transform.position != spots[randNum].position)
            {
                grounded = false;
                transform.position = Vector2.MoveTowards(this.transform.position, spots[randNum].position, speed);
                yield return null;
            }
            playerpos = player.transform.position;
            GetComponent<BoxCollider2D>().isTrigger = false;
            // Making the body dynamic here lets physics act on it during the four-second wait at
            // spots 0 and 2.
            GetComponent<Rigidbody2D>().isKinematic = false;
            grounded = true;
            // Only spot 1 leads to a charge; at 0 and 2 the boss stays put, so with a uniform pick
            // about two cycles in three have no charge.
            if (randNum == 1){
                GetComponent<Rigidbody2D>().isKinematic = true;
                while(this.transform.position.x != playerpos.x)
                {
                    attacking = true;
                    transform.position = Vector2.MoveTowards(this.transform.position, playerpos, speed);
                    yield return null;
                }
            }
            attacking = false;
            vulnerable = true;
            yield return new WaitForSeconds(4);
            vulnerable = false;
            yield return null;
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        // Only the player's non-trigger collider takes the hit, for 17 damage.
        if(!col.isTrigger && col.CompareTag("Player"))
        {
            col.GetComponent<PlayerMovementScript>().damage(dmg);
        }
    }
}
