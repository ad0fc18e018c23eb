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

		foreach (GameObject swordE in swordesArray) {
			allies.Add (swordE.transform);
		}
		foreach (GameObject archE in archersArray) {
			allies.Add (archE.transform);
		}
		foreach (GameObject wizE in wizardsArray) {
			allies.Add (wizE.transform);
		}
		foreach (GameObject priE in priestsArray) {
			allies.Add (priE.transform);
		}
		count = allies.Count;
		if (count < 9) {
			int num = Random.Range (0, 100);

			float z = Random.Range (-3f, 3f);
			if (num < 35) { //swordsmen
				Instantiate (swordA, new Vector3 (this.transform.position.x + z, this.transform.position.y, this.transform.position.z), this.transform.rotation);
			} else if (num >= 35 && num < 65) { //archers
				Instantiate (archerA, new Vector3 (this.transform.position.x + z, this.transform.position.y, this.transform.position.z), this.transform.rotation);
			} else if (num >= 65 && num < 85) {
				Instantiate (wizA, new Vector3 (this.transform.position.x + z, this.transform.position.y, this.transform.position.z), this.transform.rotation);
			} else {
				Instantiate (priestA, new Vector3 (this.transform.position.x + z, this.transform.position.y, this.transform.position.z), this.transform.rotation);
			}
		}
	}
}
