/*
 * Shows a seven-line opening dialogue one entry at a time, advancing on the A key, and loads the
 * TutorialRoad scene once the reader steps past the last entry.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Cutscene1Script: MonoBehaviour
{
    public GameObject textBox;
    public Text text;
    public int line;
    public int endAtLine;

    public string[] ScriptLines = {"Protagonist: Morning.", 

    "Shopkeep: Hey, Protagonist.  I know you’re mostly a guardsman, but there’s something I want you to check out today.",
    
    "Protagonist: Uh, okay.  What’s up?",

    "Shopkeep: There’s rumors that there’s another would-be conqueror making his go at it.",

    "Protagonist: Those jerks pop up every now and then.  Why’re you worried about this one?  I thought this new guy’s all the way from Decima, he shouldn’t get over here before he peters out.",

    "Shopkeep: If what I’ve heard is true, he’s different from the others, and has been going further than usual.  Can you run over to Faraji and see if there’s anything to it?",

    "Protagonist: The next TOWN?  When I’m supposed to guard THIS ONE?  Faraji’s a good walk to the east, further than Callim.  You’re paying me extra for this, and if it’s a waste of time I swear I’ll smack you."};

    // Start is called before the first frame update
    void Start()
    {
        // endAtLine follows the array length, here 7, so the last readable index is 6.
        endAtLine = ScriptLines.Length;
    }

    // Update is called once per frame
    void Update()
    {
        // The text is refreshed every frame from the current index, before the key press is read.
        text.text = ScriptLines[line];
        if(Input.GetKeyDown(KeyCode.A))
        {
            line += 1;
        }

        if(line >= endAtLine)
        {
            SceneManager.LoadScene("Scenes/TutorialRoad");
            // Pulling line back to 6 keeps ScriptLines[line] in range if Update runs again before
            // the scene switch completes.
            line -= 1;
        }
    }
}
