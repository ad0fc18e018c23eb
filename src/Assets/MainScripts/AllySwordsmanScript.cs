/*
 * Drives an allied swordsman. Each frame it targets the nearest enemy-tagged object, walks toward
 * it and swings when close. A swing enables the attackTrigger collider for attackCD seconds, and
 * OnTriggerEnter2D deals dmg to enemy units that enter it. Health, the slider and the Animator
 * flags work as in the other ally scripts, with defense dividing incoming damage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AllySwordsmanScript : MonoBehaviour {
	public List<Transform> enemies;
	public Transform targetEnemy;
	public bool attacking;
	public float attackTime;
	public Collider2D attackTrigger;

	public float currentHealth = 50f;
	public float maxHealth = 50f;
	public float defense = 2f;
	public float moveSpeed = 3f;
	public float attackCD = 1.5f;
	public float dmg = 10f;

	void Start ()
	{
		targetEnemy = null;
		slider.maxValue = currentHealth;
		slider.value = currentHealth;
		anim = this.gameObject.GetComponent<Animator> ();
	}

	void Awake ()
	{
		// The trigger stays off until the first swing, so nothing is hit while walking.
		attackTrigger.enabled = false;
	}

	private Animator anim;
	public bool walking, damaged;
	public Slider slider;
	void Update ()
	{
		anim.SetBool ("walk", walking);
		anim.SetBool ("damaged", damaged);
		anim.SetBool ("attack", attacking);
		damaged = false;
		if (currentHealth <= 0f) { //destroy if HP is 0
			Destroy (gameObject);
		}
		targetedEnemy ();
		if (targetEnemy != null) {
			walking = true;
			float distance = Vector2.Distance (targetEnemy.transform.position, transform.position);
			// Movement stops at 2 units but swinging starts below 3, so between 2 and 3 units the
			// swordsman both moves and swings.
			if (distance > 2) {
				transform.position = Vector2.MoveTowards (this.transform.position, targetEnemy.position, moveSpeed * Time.deltaTime);
			}
			// Continuing while attacking lets a started swing count down to its end even if the
			// enemy has moved away.
			if (distance < 3 || attacking) {
				walking = false;
				Attack ();
			}
		} else if (attacking) {
			Attack ();
		}
		//gets within attack range of closest enemy is outside range then starts moving toward it
	}

	public void damage (float damage)
	{
		if (damage > 0) {
			slider.gameObject.SetActive (true);
			damaged = true;
			currentHealth -= damage / defense;
			slider.value = currentHealth;
		} else if (damage < 0) {
			currentHealth -= damage;
			slider.value = currentHealth;
		}
		if (currentHealth > maxHealth) {
			currentHealth = maxHealth;
		}
	}

	public void addEnemiesToList () 
	{            
		enemies = new List<Transform>();
		GameObject[] swordesArray = GameObject.FindGameObjectsWithTag ("SwordE");
		GameObject[] archersArray = GameObject.FindGameObjectsWithTag ("ArcherE");
		GameObject[] wizardsArray = GameObject.FindGameObjectsWithTag ("WizardE");
		GameObject[] priestsArray = GameObject.FindGameObjectsWithTag ("PriestE");

		foreach (GameObject swordE in swordesArray) {
			addTarget (swordE.transform);
		}
		foreach (GameObject archE in archersArray) {
			addTarget (archE.transform);
		}
		foreach (GameObject wizE in wizardsArray) {
			addTarget (wizE.transform);
		}
		foreach (GameObject priE in priestsArray) {
			addTarget (priE.transform);
		}
	}

	public void addTarget (Transform enemy)
	{
		enemies.Add(enemy);
	}

	public void distToTarget ()
	{   
		if (enemies.Count > 1) {
			enemies.Sort (delegate(Transform t1, Transform t2) {
				return Vector2.Distance (t1.transform.position, transform.position).CompareTo (Vector2.Distance (t2.transform.position, transform.position));
			});
		}
	}

	public void targetedEnemy ()
	{
		if (targetEnemy == null || enemies.Exists (enemy => enemy == null)) {
			addEnemiesToList ();
		}
		distToTarget ();
		targetEnemy = enemies.Count > 0 ? enemies [0] : null;
	}

	private void Attack ()
	{
		if (!attacking) {
			attacking = true;
			// The second block runs in this same call, so the first frame of a swing already
			// counts down.
			attackTime = attackCD;
			attackTrigger.enabled = true;
		}

		if (attacking) {
			if (attackTime > 0f) {
				attackTime -= Time.deltaTime;
			} else {
				// At the end of a swing the next Attack call re-enables the trigger, and enemies
				// already inside are hit again: one hit of 10 per 1.5-second swing.
				attacking = false;
				attackTrigger.enabled = false;
			}
		}
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		// Skipping trigger colliders means only solid unit colliders take hits, not other attack
		// or range triggers.
		if (col.isTrigger == false) {
			if (col.CompareTag ("SwordE")) {
				// GetComponent searches the hit collider's own object, so the enemy script must
				// sit on the same object as its solid collider.
				col.GetComponent<EnemySwordsmanAIScript> ().damage (dmg);
			}
			if (col.CompareTag ("ArcherE")) { 
				col.GetComponent<EnemyArcher> ().damage (dmg);
			}
			if (col.CompareTag ("WizardE")) { 
				col.GetComponent<EnemyWizard> ().damage (dmg);
			}
			if (col.CompareTag ("PriestE")) { 
				col.GetComponent<EnemyPriest> ().damage (dmg);
			}
		}
	}
}
