/*
 * Drives an allied archer. Each frame Update copies its state flags into the Animator, re-sorts
 * the list of enemy-tagged objects (rebuilding it when needed) so the nearest one is targeted, and
 * walks toward that target until within 15 units. Firing is not started from Update: a child
 * trigger script calls Attack while enemies overlap it, and Attack launches an arrow on a timer.
 * Other scripts change health through damage, where positive values are reduced by defense and
 * negative values heal.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AllyArcherAIScript : MonoBehaviour {
	public List<Transform> enemies;
	public Transform targetEnemy;

	public float currentHealth = 35f;
	public float maxHealth = 35f;
	public float defense = 1.75f;
	public float moveSpeed = 3f;

	public float distance;
	public float shootInterval = 1.25f;
	public float arrowSpeed = 20f;
	public float arrowTimer;

	public GameObject arrow;
	public Transform shootPoint;

	void Start ()
	{
		targetEnemy = null;
		slider.maxValue = currentHealth;
		slider.value = currentHealth;
		anim = this.gameObject.GetComponent<Animator> ();
	}

	void Awake ()
	{
		
	}

	private Animator anim;
	public bool walking, damaged, attacking;
	public Slider slider;
	void Update ()
	{
		anim.SetBool ("walk", walking);
		anim.SetBool ("damaged", damaged);
		anim.SetBool ("attack", attacking);
		// The flags were already passed to the Animator above, so damaged and attacking last one
		// frame; Attack sets attacking again each time it fires.
		damaged = false;
		attacking = false;
		// Destroy takes effect at the end of the frame, so the rest of Update still runs this
		// time.
		if (currentHealth <= 0f) { //destroy if HP is 0
			Destroy (gameObject);
		}
		targetedEnemy ();
		if (targetEnemy != null) {
			walking = true;
			float distance = Vector2.Distance (targetEnemy.transform.position, transform.position);
			if (distance > 15) {
				
				transform.position = Vector2.MoveTowards (this.transform.position, targetEnemy.position, moveSpeed * Time.deltaTime);
			} else {
				walking = false;
			}
		}
	}

	public void damage (float damage)
	{
		if (damage > 0) {
			slider.gameObject.SetActive (true);
			damaged = true;
			// Damage is divided by defense: a hit of 10 removes 10 / 1.75 ≈ 5.7 health.
			currentHealth -= damage / defense;
			slider.value = currentHealth;
		} else if (damage < 0) {
			// Negative values heal: damage(-3) adds 3, and the clamp below stops at maxHealth.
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
				// Sorting by ascending distance puts the nearest enemy at enemies[0].
				return Vector2.Distance (t1.transform.position, transform.position).CompareTo (Vector2.Distance (t2.transform.position, transform.position));
			});
		}
	}

	public void targetedEnemy ()
	{
		// Unity reports destroyed objects as null, so the list is rebuilt only when the target is
		// gone or an entry has died; otherwise the existing list is just re-sorted, and enemies
		// spawned since the last rebuild are not in it.
		if (targetEnemy == null || enemies.Exists (enemy => enemy == null)) {
			addEnemiesToList ();
		}
		distToTarget ();
		targetEnemy = enemies.Count > 0 ? enemies [0] : null;
	}

	public void Attack ()
	{
		// The timer advances on every call, and the trigger script makes one call per overlapping
		// enemy collider.
		arrowTimer += Time.deltaTime;
		if (arrowTimer >= shootInterval && targetEnemy != null) {
			attacking = true;
			Vector2 direction = (targetEnemy.transform.position - transform.position);

			// Normalizing makes the arrow's speed equal arrowSpeed at any distance.
			direction.Normalize();
			GameObject element = Instantiate (arrow, shootPoint.transform.position, shootPoint.transform.rotation);
			Rigidbody2D rbd = element.GetComponent<Rigidbody2D> ();
			rbd.velocity = direction * arrowSpeed;
			arrowTimer = 0;
		}
	}
}
