/*
 * Runs a dialogue scene that shows ScriptLines[line] each frame and advances with the A key. At
 * index 6 it sends the first background, the first protagonist sprite and both soldiers behind by
 * sorting order, and brings BG2 and the second protagonist forward, which changes the setting.
 * Stepping past the last entry loads the RockyMountainPass scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Cutscene2Script: MonoBehaviour
{
    public GameObject textBox;
    public Text text;
    public int line;
    public int endAtLine;
    public GameObject BG1;
    public GameObject BG2;
    public GameObject Protagonist1;
    public GameObject Protagonist2;
    public GameObject EnemySoldier1;
    public GameObject EnemySoldier2;

    /// <summary>
    /// The sprite swap in Update is tied to index 6, the first line of the evacuation warning, so
    /// reordering entries moves it.
    /// </summary>
    public string[] ScriptLines = {"Protagonist: Friggin’ Shopkeep.   All the way to Fara--.", 

    "Protagonist: WH--(err, right, keeping quiet).",
    
    "Soldier (no portrait):  It’s much cooler here.  Maybe the Prelate will reward us for that next town--Gainestown, right?--and let us take a break after that desert.",

    "Protagonist: (...crap.  I have to warn the town.  Maybe I can buy some time if I take out these few, I’ve taken down some nasty thugs before.)",

    "Soldier: Okay, guys, get ready to move in about 10, I think I see the rest of the forces coming.",

    "Protagonist: (A few of them was one thing.  That’s...a lot of guys.  Nevermind.  Gotta hurry back!)",

    "Protagonist: Everyone, listen up!  We have to evacuate!  The rumors about that new wannabe conqueror are true!  His forces are coming and they’ll be here soon!",

    "Shopkeep: Already?!",

    "Protagonist: Shopkeep, get everyone out of here.",

    "Shopkeep: I can’t believe his forces are moving so quickly.  Callim will probably be next.  We should go to Hannigen.  Protagonist, can you take the mountain shortcut and ask Hannigen to shelter us?  I’ll get everyone there as fast as I can.",

    "Protagonist: Yeah, I can get there way before you, you know I move pretty quickly on my own.",

    "Shopkeep: Ego flex later.",

    "Protagonist: (scoff)",

    "Shopkeep: Besides, I don’t think everyone is coming...the elderly probably can’t keep up with the pace we’ll need to go at, not as far as Hannigen.",

    "Protagonist: What?!  You’re leaving them?!",

    "Shopkeep:  This guy--Orvar-- he makes himself out as some kind of chosen one.  He’s not a dumb warlord like these guys usually are so hopefully he won’t be too cruel to people too weak to travel.",

    "Protagonist: ...I better get going.  Take EVERYONE you can.  I’ll see you in Hannigen."};

    // Start is called before the first frame update
    void Start()
    {
        // With 17 entries, endAtLine is 17 and the last index shown is 16.
        endAtLine = ScriptLines.Length;
    }

    // Update is called once per frame
    void Update()
    {
        text.text = ScriptLines[line];
        if(Input.GetKeyDown(KeyCode.A))
        {
            line += 1;
        }

        // This check holds on every frame at index 6 and the orders are never restored, so the new
        // setting persists for the rest of the scene.
        if(line == 6)
        {
            BG1.GetComponent<SpriteRenderer>().sortingOrder = -1;
            BG2.GetComponent<SpriteRenderer>().sortingOrder = 0;
            Protagonist1.GetComponent<SpriteRenderer>().sortingOrder = -1;
            EnemySoldier1.GetComponent<SpriteRenderer>().sortingOrder = -1;
            EnemySoldier2.GetComponent<SpriteRenderer>().sortingOrder = -1;
            Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = 1;
        }

        if(line >= endAtLine)
        {
            SceneManager.LoadScene("Scenes/RockyMountainPass");
            // Stepping back one leaves the index at 16, in range for ScriptLines, in case Update
            // runs again before the new scene replaces this one.
            line -= 1;
        }
    }
}
