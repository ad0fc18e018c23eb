/*
 * Runs a boss whose coroutine alternates moving and firing. It slides along x to one of five
 * random spots, pauses a second and fires three projectiles, then repeats with a second move and a
 * slower volley before looping. Update passes the attacking and special flags to the Animator,
 * flips to face the player, and loads the Cutscene10 scene at zero health.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OrvarScript : MonoBehaviour
{
    public float currentHealth = 250f;
    public float maxHealth = 250f;

    public float defense = 2f;
    private float dmg = 25f;
    public GameObject player;
    public Transform[] spots;
    public float speed;
    int ranNum;
    Animator anim;
    public Transform spawnPoint;
    public GameObject projectile;
    public bool attacking;
    public bool special;
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("orvar");
        player = GameObject.FindGameObjectWithTag("Player");
        anim = this.gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetBool("attack", attacking);  
        anim.SetBool("special", special);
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
            SceneManager.LoadScene("CutScenes/Cutscene10");
        }
    }

    public void damage(float dmg)
    {
        // Damage is divided by the default defense of 2, so a hit of 30 removes 15 health.
        currentHealth -= dmg/defense;
    }

    IEnumerator orvar()
    {
        while(true)
        {
            // Integer Random.Range excludes 5, giving indices 0 to 4, so spots needs at least five
            // entries.
            ranNum = Random.Range(0,5);
            while(transform.position.x != spots[ranNum].position.x)
            {
                special = true;
                // The collider is a trigger while travelling, so it makes no physical contact with
                // other colliders until it arrives.
                GetComponent<BoxCollider2D>().isTrigger = true;
                // Only x changes, because the target reuses the boss's own y, and the loop ends
                // when x matches the spot.
                transform.position = Vector2.MoveTowards(this.transform.position, new Vector2(spots[ranNum].position.x, this.transform.position.y), speed);
                yield return null;
            }
            special = false;
            GetComponent<BoxCollider2D>().isTrigger = false;
            yield return new WaitForSeconds(1);
            for(int i = 0; i < 3; i++)
            {
                attacking = true;
                GameObject bullet = Instantiate(projectile, spawnPoint.position, Quaternion.identity);
                // The projectile prefab needs a Rigidbody2D; Vector2.left * 5 sends each shot at 5
                // units per second toward negative x.
                bullet.GetComponent<Rigidbody2D>().velocity = Vector2.left * 5f;
                yield return new WaitForSeconds(.7f);
            }
            attacking = false;
            ranNum = Random.Range(0,5);
            while(transform.position.x != spots[ranNum].position.x)
            {
                special = true;
                GetComponent<BoxCollider2D>().isTrigger = true;
                transform.position = Vector2.MoveTowards(this.transform.position, new Vector2(spots[ranNum].position.x, this.transform.position.y), speed);
                yield return null;
            }
            special = false;
            GetComponent<BoxCollider2D>().isTrigger = false;
            yield return new WaitForSeconds(1);
            for(int i = 0; i < 3; i++)
            {
                attacking = true;
                GameObject bullet = Instantiate(projectile, spawnPoint.position, Quaternion.identity);
                bullet.GetComponent<Rigidbody2D>().velocity = Vector2.left * 5f;
                // The second volley waits 0.9 s between shots against 0.7 s in the first, so one
                // cycle spends 4.8 s in volleys plus 2 s of pauses, besides travel.
                yield return new WaitForSeconds(.9f);
            }
            attacking = false;
            yield return null;
        }
    }
}
