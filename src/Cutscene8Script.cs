/*
 * Shows a closing dialogue of eight entries in a UI Text, one per press of the A key, with no
 * sprite staging, then loads the LaneOfConquest scene once the last entry has been passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Cutscene8Script : MonoBehaviour
{
    public GameObject textBox;
    public Text text;
	public int line = 0;
	public int endAtLine;
	public string[] ScriptLines = new string[]
	{ 
		"Protagonist: Here we are.  Solak.  The next stop is Decima, Orvar’s hometown and base.",
        "Wibeus: It took so many lives.  I can’t really celebrate.  All I can do is try to make it up to those who lost someone.",
        "Heike: I didn’t really want my inventions to be used to kill.  But I didn’t have too much choice.",
		"Esdras: So let’s BEAT THE @#&^ out of this @#*&% and make him PAY!  Then we can stop doing all this and go home.",
		"Aurel: I can most certainly agree to that.",
		"Reima: I can’t wait till I can hang up my weapon.",
		"Avantador: You won’t have to wait long.  But because we’re close, don’t drop your guard.  Next is the most dangerous of all.  Finish any final preparations you wish, and move forward carefully.",
		"Protagonist: Orvar disrupted so many lives for his own sake.  I don’t know who he thinks he is and I don’t care.  It ends.",
	};

    void Start()
    {
		endAtLine = ScriptLines.Length;
    }

    void Update() 
    {
		// Index 0 shows on the first frame; after a press, the next entry appears from the
		// following frame.
		text.text = ScriptLines[line];
        if(Input.GetKeyDown(KeyCode.A))
        {
            line++;
        }

		// Passing index 7 loads the next scene; pulling line back to 7 stops the read above from
		// going out of range before the load takes over.
		if(line >= endAtLine)
        {
            SceneManager.LoadScene("Scenes/LaneOfConquest");
			line -=1;
        }
    }
}
