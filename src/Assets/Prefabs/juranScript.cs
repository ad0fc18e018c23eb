/*
 * Runs a boss whose behaviour is one endless coroutine. It slides to one of five random spots,
 * pauses, and fires three projectiles leftward; then it slides to another random spot, pauses, and
 * fires three toward the player's side. Update turns it toward the player by setting its scale and
 * maps the coroutine's flags onto the animator, while damage reduces health by defense. When
 * health reaches zero the object is destroyed and the scene Scenes/Faraji is loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class juranScript : MonoBehaviour
{
    public GameObject player;

    public float currentHealth = 150;
    public float maxHealth = 150;
    public float defense = 2f;

    /// <summary>
    /// Random.Range(0, 5) picks indices 0 to 4, so at least five spots are required.
    /// </summary>
    public Transform[] spots;
    public float speed;
    public Transform spawnPoint;
    public GameObject projectile;

    private int ranNum;
    private Animator anim;
    public bool moving;
    public bool useAttack1;
    public bool useAttack2;
    private float dmg = 10;
    public bool facingRight;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("juran");
        player = GameObject.FindGameObjectWithTag("Player");
        anim = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetBool("moving", moving);
        anim.SetBool("attack1", useAttack1);
        anim.SetBool("attack2", useAttack2);

        // A negative x scale faces right; when the x positions are equal, neither branch runs and
        // the last facing is kept.
        if (player.transform.position.x > gameObject.transform.position.x) {
            facingRight = true;
            transform.localScale = new Vector3(-2, 2, 1);
        }
        if (player.transform.position.x < gameObject.transform.position.x) {
            facingRight = false;
            transform.localScale = new Vector3(2, 2, 1);
        }

        if (currentHealth <= 0) {
            Destroy(gameObject);
            SceneManager.LoadScene("Scenes/Faraji");
        }
    }

    /// <summary>
    /// Every value is divided by defense and nothing is capped: 30 from AttackTrigger costs 15, and
    /// a negative value would raise health with no upper limit.
    /// </summary>
    public void damage(float dmg) {
        currentHealth -= dmg / defense;
    }

    IEnumerator juran() {
        while (true)
        {
            ranNum = UnityEngine.Random.Range(0, 5);
            // MoveTowards steps speed units per frame, not scaled by time, and lands exactly on
            // the target x, so the exact comparison ends the loop. The collider is a trigger while
            // moving and solid again once stopped.
            while (transform.position.x != spots[ranNum].position.x)
            {
                moving = true;
                GetComponent<BoxCollider2D>().isTrigger = true;
                transform.position = Vector2.MoveTowards(transform.position, new Vector2(spots[ranNum].position.x,
                transform.position.y), speed);
                yield return null;
            }

            moving = false;
            GetComponent<BoxCollider2D>().isTrigger = false;
            yield return new WaitForSeconds(1f);

            // useAttack1 stays true across all three shots, 0.7 seconds apart, and clears after
            // the last wait.
            for (int i = 0; i < 3; i++)
            {
                useAttack1 = true;
                GameObject bullet = UnityEngine.Object.Instantiate(projectile,
                spawnPoint.position, Quaternion.identity);
                bullet.GetComponent<Rigidbody2D>().velocity = Vector2.left * 5;
                yield return new WaitForSeconds(0.7f);
            }
            useAttack1 = false;


            ranNum = UnityEngine.Random.Range(0, 5);
            while (transform.position.x != spots[ranNum].position.x)
            {
                moving = true;
                GetComponent<BoxCollider2D>().isTrigger = true;
                transform.position = Vector2.MoveTowards(transform.position, new Vector2(spots[ranNum].position.x,
                transform.position.y), speed);
                yield return null;
            }

            moving = false;
            GetComponent<BoxCollider2D>().isTrigger = false;
            yield return new WaitForSeconds(1f);

            for (int i = 0; i < 3; i++)
            {
                useAttack2 = true;
                GameObject bullet = UnityEngine.Object.Instantiate(projectile,
                spawnPoint.position, Quaternion.identity);
                
                // The second volley follows the facing that Update last set, while the first
                // volley always travels left.
                if (facingRight) {
                    bullet.GetComponent<Rigidbody2D>().velocity = Vector2.right * 5;
                }
                else {
                    bullet.GetComponent<Rigidbody2D>().velocity = Vector2.left * 5;
                }
                yield return new WaitForSeconds(0.9f);
            }
            useAttack2 = false;

            yield return null;
        }
    }
}
