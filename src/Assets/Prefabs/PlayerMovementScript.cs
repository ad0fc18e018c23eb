/*
 * Controls the player: horizontal input sets the rigidbody's x velocity each physics step while
 * keeping its vertical velocity, and the sprite is mirrored to face the way it moves. Space jumps
 * only after a collision with a Ground-tagged object has marked the player grounded. Health
 * changes go through damage, which also updates the slider, and reaching zero reloads the active
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerMovementScript : MonoBehaviour
{
    public bool grounded;
    public float playerSpeed = 4f;
    public float jumpHeight = 300;
    private Animator anim;
    public bool facingRight = true;
    public bool damaged;

    public float currentHealth = 150;
    public float maxHealth = 150;
    public float defense = 2.5f;

    public bool dead;
    private Vector3 spawnVec;
    public Slider slider;

    // Start is called before the first frame update
    void Start() {
        anim = gameObject.GetComponent<Animator>();
        spawnVec = new Vector3(-40, -4.5f, 0);
    }

    // Update is called once per frame
    void Update() {
        anim.SetBool("grounded", grounded);
        // Uses the absolute input value, so moving left and moving right play the same run
        // animation.
        anim.SetFloat("playerSpeed", Mathf.Abs(Input.GetAxis("Horizontal")));
        anim.SetBool("damaged", damaged);
        damaged = false;

        if(Input.GetKeyDown(KeyCode.Space) && grounded)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * jumpHeight);
            // Cleared at once so the jump cannot repeat until the next Ground collision.
            grounded = false;
        }

        if (currentHealth <= 0) {
            dead = true;
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }

    void FixedUpdate()
    {
        float move = Input.GetAxis("Horizontal");
        GetComponent<Rigidbody2D>().velocity = new Vector2(move * playerSpeed, GetComponent<Rigidbody2D>().velocity.y);

        if(move > 0 && !facingRight) {
            Flip();
        } else if(move <0 && facingRight) {
            Flip();
        }
    }

    private void Flip()
    {
        facingRight = !facingRight;

        // Negating the x scale mirrors the sprite and its children instead of rotating them.
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;

    }

    void OnCollisionEnter2D(Collision2D collide)
    {
            if(collide.gameObject.tag == "Ground")
            {
                grounded = true;
            }
    }

    /// <summary>
    /// Positive hits are divided by defense (15 becomes 6 at 2.5) and set the damage animation
    /// flag; negative values heal at full value, and the cap at maxHealth is applied last.
    /// </summary>
    public void damage(float dmg) {
        if (dmg > 0) {
            damaged = true;
            currentHealth -= dmg / defense;
            slider.value = currentHealth;
        }

        else if (dmg < 0) {
            currentHealth -= dmg;
            slider.value = currentHealth;
        }

        if (currentHealth > maxHealth) {
            currentHealth = maxHealth;
        }
    }
}
