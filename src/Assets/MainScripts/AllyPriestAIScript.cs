/*
 * Drives an allied healer. Each frame it picks an ally from the Player-tagged and ally-tagged
 * objects, walks toward it until within 6 units, and then runs a timed heal cycle. During a cycle
 * the attackTrigger collider is enabled for attackCD seconds. OnTriggerEnter2D passes dmg, a
 * negative value, to the damage method of wounded allies it touches, which turns it into healing.
 * Health, the slider and the Animator flags follow the same pattern as the other ally scripts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AllyPriestAIScript : MonoBehaviour {
	public bool attacking;
	public float attackTime;
	public Collider2D attackTrigger;
	public List<Transform> allies;
	public Transform targetAlly;

	public float currentHealth = 25f;
	public float maxHealth = 25f;
	public float defense = 1.25f;
	public float moveSpeed = 3f;
	public float attackCD = 2.5f;
	public float dmg = -15f;

	public float distance;

	void Start ()
	{
		targetAlly = null;
		slider.maxValue = currentHealth;
		slider.value = currentHealth;
		anim = this.gameObject.GetComponent<Animator> ();
	}

	void Awake ()
	{
	}

	private Animator anim;
	public bool walking, damaged;
	public Slider slider;
	void Update ()
	{
		anim.SetBool ("walk", walking);
		anim.SetBool ("damaged", damaged);
		// damaged is cleared below but attacking is not, because Attack itself ends the cycle.
		anim.SetBool ("attack", attacking);
		damaged = false;
		if (currentHealth <= 0f) { //destroy if HP is 0			
			Destroy (gameObject);
		}
		targetedEnemy ();
		if (targetAlly != null) {
			walking = true;
			float distance = Vector2.Distance (targetAlly.transform.position, transform.position);
			// Attack is only called within 6 units, so when the priest is farther away the
			// countdown pauses and the trigger stays in its current state.
			if (distance > 6) {
				transform.position = Vector2.MoveTowards (this.transform.position, targetAlly.position, moveSpeed * Time.deltaTime);
			}else{
				walking = false;
				Attack ();
			}
		}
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

	public void addAlliesToList () 
	{            
		allies = new List<Transform>();
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		GameObject[] swordesArray = GameObject.FindGameObjectsWithTag ("SwordA");
		GameObject[] archersArray = GameObject.FindGameObjectsWithTag ("ArcherA");
		GameObject[] wizardsArray = GameObject.FindGameObjectsWithTag ("WizardA");
		GameObject[] priestsArray = GameObject.FindGameObjectsWithTag ("PriestA");

		// The player is added first, and this step requires a Player-tagged object in the scene.
		addTarget (player.transform);
		foreach (GameObject ally in swordesArray) {
			addTarget (ally.transform);
		}
		foreach (GameObject ally in archersArray) {
			addTarget (ally.transform);
		}
		foreach (GameObject ally in wizardsArray) {
			addTarget (ally.transform);
		}
		foreach (GameObject ally in priestsArray) {
			addTarget (ally.transform);
		}
	}

	public void addTarget (Transform ally)
	{
		allies.Add(ally);
	}

	public void distToTarget ()
	{   
		if (allies.Count > 1) {
			allies.Sort (delegate(Transform t1, Transform t2) {
				// Arguments are compared t2 before t1, so the order is by descending distance:
				// allies at 2 and 8 units sort as 8, 2, and allies[0] is the farthest ally.
				return Vector2.Distance (t2.transform.position, transform.position).CompareTo (Vector2.Distance (t1.transform.position, transform.position));
			});
		}
	}

	public void targetedEnemy ()
	{
		if (targetAlly == null || allies.Exists (ally => ally == null)) {
			addAlliesToList ();
		}
		distToTarget ();
		// No count check is made here; the list holds at least the player, so index 0 exists
		// whenever the player was found.
		targetAlly = allies [0];
	}

	private void Attack ()
	{
		if (!attacking) {
			// Starting a cycle sets the countdown and enables the trigger; the second block then
			// runs in the same call and subtracts this frame's time.
			attacking = true;
			attackTime = attackCD;
			attackTrigger.enabled = true;
		}

		if (attacking) {
			if (attackTime > 0f) {
				attackTime -= Time.deltaTime;
			} else {
				// When the countdown ends the trigger is disabled. On the next in-range frame the
				// cycle restarts, and re-enabling the trigger raises new enter events, so allies
				// already inside are healed again about every 2.5 seconds.
				attacking = false;
				attackTrigger.enabled = false;
			}
		}
	}
	void OnTriggerEnter2D (Collider2D col)
	{
		// Only allies below maxHealth are healed; damage(-15) adds 15 and then clamps, so 30 of 35
		// becomes 35.
		if (col.CompareTag ("Player") && col.GetComponentInParent<PlayerMovementScript>().currentHealth < col.GetComponentInParent<PlayerMovementScript>().maxHealth) {
			col.GetComponentInParent<PlayerMovementScript> ().damage (dmg);
		}

		if (col.CompareTag ("SwordA") && col.GetComponentInParent<AllySwordsmanScript>().currentHealth < col.GetComponentInParent<AllySwordsmanScript>().maxHealth) {
			col.GetComponentInParent<AllySwordsmanScript> ().damage (dmg);
		}
		if (col.CompareTag ("ArcherA") && col.GetComponentInParent<AllyArcherAIScript>().currentHealth < col.GetComponentInParent<AllyArcherAIScript>().maxHealth) {
			col.GetComponentInParent<AllyArcherAIScript> ().damage (dmg);
		}
		if (col.CompareTag ("WizardA") && col.GetComponentInParent<AllyWizardAIScript>().currentHealth < col.GetComponentInParent<AllyWizardAIScript>().maxHealth) {
			col.GetComponentInParent<AllyWizardAIScript> ().damage (dmg);
		}
		if (col.CompareTag ("PriestA") && col.GetComponentInParent<AllyPriestAIScript>().currentHealth < col.GetComponentInParent<AllyPriestAIScript>().maxHealth) {
			col.GetComponentInParent<AllyPriestAIScript> ().damage (dmg);
		}
	}
}
