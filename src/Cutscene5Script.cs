/*
 * Shows an eight-entry dialogue in a UI Text, one entry per press of the A key, raises Aurel's
 * sprite and swaps the protagonist's two sprites at set indices, then loads the ConqueredRoad
 * scene after the last entry.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Cutscene5Script : MonoBehaviour
{
    public GameObject textBox;
    public Text text;
	public GameObject Protagonist, Protagonist2, Aurel;
	public int line = 0;
	public int endAtLine;
	public string[] ScriptLines = new string[]
	{ 
		"Protagonist: I’m home!  I’ve missed this place!  I think I need a nap, though I’ve earned it after RESCUING MY HOMETOWN!",
        "?: So, you’re the one pushing Prelate Orvar’ forces back?",
        "Protagonist: Who’s there?  You’re not from here.",
        "?: No, I’m not.  (walks on from offscreen)  My name is Aurel.",
		"Aurel:  I’ve been harassing Orvar’s army when I can, from the shadows.  I think we can help each other.",
		"Protagonist: If you want to join forces, that’s fine.  After a day’s rest, we’ll set out for Faraji  Where are you from?",
		"Aurel: A city of secrets.  I’ll tell you more once I see you fight and am sure you’re worth talking to.  If you fall to Orvar’ forces, I can at least get a few shots in before your army falls.",
		"Protagonist: ...Lovely.",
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
		
		// Index 1 is the first line from the unnamed speaker, so Aurel's sprite comes forward at
		// order 2.
		if(line == 1)
		{
			Aurel.GetComponent<SpriteRenderer>().sortingOrder = 2; 
		}
		
		if(line == 2)
		{
			Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = 2;   
			Protagonist.GetComponent<SpriteRenderer>().sortingOrder = -1;   
		}

		// Passing index 7 loads the next scene; the decrement keeps the array read at the top of
		// Update in range until that load takes over.
		if(line >= endAtLine)
        {
            SceneManager.LoadScene("Scenes/ConqueredRoad");
			line -=1;
        }
    }
}
