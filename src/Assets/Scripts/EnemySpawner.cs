/*
 * Spawns one random enemy unit near this object at a repeating interval. Start schedules
 * spawnEnemy with a 1–2 s first delay and a 4–6 s repeat, both drawn once. Each call counts every
 * object tagged SwordE, ArcherE, WizardE or PriestE. It spawns only while that count is under 20
 * and the player stands to the left of the spawner.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public GameObject archerE;
    public GameObject priestE;
    public GameObject swordE;
    public GameObject wizE;
    private List<Transform> enemies;
    private Transform targetEnemy;
    private int count;
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        // The float ranges are inclusive and drawn only once, so the spawn interval stays fixed
        // for this spawner's lifetime.
        InvokeRepeating("spawnEnemy", Random.Range(1f, 2f), Random.Range(4f, 6f));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void spawnEnemy()
    {
        enemies = new List<Transform> { };
        GameObject[] swordEnemies = GameObject.FindGameObjectsWithTag("SwordE");
        GameObject[] archerEnemies = GameObject.FindGameObjectsWithTag("ArcherE");
        GameObject[] wizardEnemies = GameObject.FindGameObjectsWithTag("WizardE");
        GameObject[] priestEnemies = GameObject.FindGameObjectsWithTag("PriestE");
        foreach (GameObject go in swordEnemies)
        {
            enemies.Add(go.transform);
        }
        foreach (GameObject go in archerEnemies)
        {
            enemies.Add(go.transform);
        }
        foreach (GameObject go in wizardEnemies)
        {
            enemies.Add(go.transform);
        }
        foreach (GameObject go in priestEnemies)
        {
            enemies.Add(go.transform);
        }
        count = enemies.Count;
        // With 19 enemies one more spawns; at 20 or more nothing spawns until some are destroyed.
        if(count<20)
        {
            if(player.transform.position.x < this.gameObject.transform.position.x)
            {
                // The integer Range excludes 100, giving 0–99: 35% swordsman, 30% archer, 20%
                // wizard and 15% priest. Exactly one branch below matches.
                int changeUnit = Random.Range(0, 100);
                // Only x is offset, by up to 3 units either way; y, z and rotation are copied from
                // the spawner.
                float distMod = Random.Range(-3f, 3f);
                if(changeUnit < 35)
                {
                    Instantiate(swordE, new Vector3(this.transform.position.x+distMod, this.transform.position.y, this.transform.position.z), this.transform.rotation);
                }
                if(changeUnit >= 35 && changeUnit < 65)
                {
                    Instantiate(archerE, new Vector3(this.transform.position.x + distMod, this.transform.position.y, this.transform.position.z), this.transform.rotation);
                }
                if (changeUnit >= 65 && changeUnit < 85)
                {
                    Instantiate(wizE, new Vector3(this.transform.position.x + distMod, this.transform.position.y, this.transform.position.z), this.transform.rotation);
                }
                if (changeUnit >= 85)
                {
                    Instantiate(priestE, new Vector3(this.transform.position.x + distMod, this.transform.position.y, this.transform.position.z), this.transform.rotation);
                }
            }
            
        }
        
    }

   
}
