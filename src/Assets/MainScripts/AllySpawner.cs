/*
 * Adds one random allied unit near the spawner at intervals while fewer than nine allies exist.
 * InvokeRepeating calls spawnAlly, which counts the ally-tagged objects and, when below the cap,
 * rolls a unit type and instantiates it with a random horizontal offset.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllySpawner : MonoBehaviour {
	public GameObject archerA;
	public GameObject priestA;
	public GameObject swordA;
	public GameObject wizA;

	List<Transform> allies;
	private int count;

	void Start ()
	{
		// The first delay (1–3 s) and the repeat interval (3–5 s) are drawn once here, so a
		// spawner keeps the same rhythm for its whole lifetime.
		InvokeRepeating ("spawnAlly", Random.Range (1f, 3f), Random.Range (3f, 5f));
	}
	void Update ()
	{
	
	}

	void spawnAlly() {
		allies = new List<Transform>();
		GameObject[] swordesArray = GameObject.FindGameObjectsWithTag ("SwordA");
		GameObject[] archersArray = GameObject.FindGameObjectsWithTag ("ArcherA");
		GameObject[] wizardsArray = GameObject.FindGameObjectsWithTag ("WizardA");
		GameObject[] priestsArray = GameObject.FindGameObjectsWithTag ("PriestA");

		foreach (GameObject ally in swordesArray) {
			allies.Add (ally.transform);
		}
		foreach (GameObject ally in archersArray) {
			allies.Add (ally.transform);
		}
		foreach (GameObject ally in wizardsArray) {
			allies.Add (ally.transform);
		}
		foreach (GameObject ally in priestsArray) {
			allies.Add (ally.transform);
		}
		count = allies.Count;
		// Only the four ally tags are counted; the player is not.
		if (count < 9) {
			// Integer Random.Range excludes the upper bound, giving 0–99: 0–34 swordsman (35%),
			// 35–64 archer (30%), 65–84 wizard (20%), 85–99 priest (15%).
			int changeUnit = Random.Range (0, 100);

			// The offset is applied along x only, within ±3 units of the spawner.
			float distMod = Random.Range (-3f, 3f);
			if (changeUnit < 35) { //swordsmen
				Instantiate (swordA, new Vector3 (this.transform.position.x + distMod, this.transform.position.y, this.transform.position.z), this.transform.rotation);
			} else if (changeUnit >= 35 && changeUnit < 65) { //archers
				Instantiate (archerA, new Vector3 (this.transform.position.x + distMod, this.transform.position.y, this.transform.position.z), this.transform.rotation);
			} else if (changeUnit >= 65 && changeUnit < 85) {
				Instantiate (wizA, new Vector3 (this.transform.position.x + distMod, this.transform.position.y, this.transform.position.z), this.transform.rotation);
			} else {
				Instantiate (priestA, new Vector3 (this.transform.position.x + distMod, this.transform.position.y, this.transform.position.z), this.transform.rotation);
			}
		}
	}
}
