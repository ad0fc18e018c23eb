/*
 * Shows a sixteen-entry dialogue in a UI Text, advancing one entry per press of the A key, and
 * changes sprite sorting orders at three indices to stage Aurel's entrance. It loads the Dunes
 * scene once the last entry has been passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Cutscene6Script : MonoBehaviour
{
    public GameObject textBox;
    public Text text;
	public GameObject Protagonist, Protagonist2, Reima, Aurel;
	public int line = 0;
	public int endAtLine;
	public string[] ScriptLines = new string[]
	{ 
		"?: So you’re the hero the soldiers were afraid of.",
        "Protagonist: Sounds like me, yes.  Uhh...can I help you?",
        "?: I’m Reima.",
        "Reima: I’d like to join you.  I don’t like fighting but this guy is messing with too many people.",
        "Protagonist:  Err...oh.  Thanks…?",
        "Reima: What?",
        "Protagonist: Oh, I thought you were angry.",
        "Reima: I’m happy you freed Faraji!  Why does everyone think I’m angry??",
        "Protagonist: …",
        "Aurel: Hey.",
        "Protagonist: YES AUREL THANK YOU WHAT IS IT.",
        "Aurel: ?!  Uhh, I was going to say, I’m satisfied with what I saw.  I wanted to talk to you about our next move.",
        "Protagonist: Oh, okay.",
		"Aurel: The “city of secrets” I’m from is called Medelia, it should be our next place to free.  It’s in that forest to the east.  The forest isn’t natural, it was planted there to hide the city long ago.  I’ll show you guys on the map how to get there.",
		"Protagonist: How did Orvar find it?",
		"Aurel: I’m not entirely sure.  Medelia is old, but I’ve heard Decima is far older.  People probably heard of or maybe even saw Medelia form and plant the forest.  Heike says we’re ready to go.",
	};

    void Start()
    {
		endAtLine = ScriptLines.Length;
    }

    void Update() 
    {
		text.text = ScriptLines[line];
        if(Input.GetKeyDown(KeyCode.A))
        {
            line++;
        }
		
		// Indices 9 to 11 stage Aurel's arrival: Aurel is raised at 9, the protagonist's two
		// sprites swap at 10, and Reima goes back at 11; earlier entries keep the staging saved
		// with the scene.
		if(line == 9)
		{
			Aurel.GetComponent<SpriteRenderer>().sortingOrder = 2; 
		}
		
		if(line == 10)
		{
			Protagonist.GetComponent<SpriteRenderer>().sortingOrder = -1;   
			Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = 2;   
		}
		
		if(line == 11)
		{
			Reima.GetComponent<SpriteRenderer>().sortingOrder = -1; 
		}

		// After all 16 entries, the press past index 15 loads Dunes, and stepping back one keeps
		// the array read in range.
		if(line >= endAtLine)
        {
            SceneManager.LoadScene("Scenes/Dunes");
			line -=1;
        }
    }
}
