/*
 * Presents a 27-entry confrontation dialogue in a UI Text, advancing one entry per press of the A
 * key with no sprite changes, and loads the OrvarThrone scene after the final entry. Start sets
 * the end index from the script length before the first Update runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Cutscene9Script : MonoBehaviour
{
    public GameObject textBox;
    public Text text;
	public int line = 0;
	public int endAtLine;
	/// <summary>
	/// Entries are shown verbatim with no parsing of speaker names, so the two entries without a
	/// name prefix appear as unattributed text; Start reads the length, so adding or removing
	/// entries moves the end point with them.
	/// </summary>
	public string[] ScriptLines = new string[]
	{ 
		"Protagonist: Orvar.  I’ve been waiting to meet you.",
		"Orvar: ...So you are Protagonist, the presumptuous brat who thinks he can stand between me and my destiny.",
		"Protagonist: You’re calling ME presumptuous?  Who’s the one who disrupted AND ENDED so many lives?",
		"Orvar: Small lives.  They do not matter.  Neither do you.  You are but another test for me.",
		"Protagonist: Wow.  I know I’ve got a bit of an ego problem sometimes, but WOW.",
		"Orvar: Ego is not the issue.  I was chosen!",
		"Protagonist: And how were you chosen?!  Did some voice from the sky tell you to kill anyone you didn’t like, that that was a good idea?!",
		"Orvar: You managed to fight your way here, so I can tell you.  You might even see the purpose behind events and break.  That would be very satisfying.",
		"When I was young, I was protected from some who sought to harm me.",
		"Protagonist: (wait...)",
		"Orvar: I was saved by what some might see as chance.  It was a higher force telling me I could not be bothered with them, that I had something more important to focus on.",
		"Protagonist: Uh-oh…",
		"Orvar: What?",
		"Protagonist: Those guys who tried to hurt you when you were a kid...two guys, a little outside Decima?",
		"Orvar: ? How did you…?",
		"Protagonist: And you were saved because a pillar fell between you and gave you a chance to run?",
		"Orvar: How do you know that?!  I’ve mentioned the event but never spoke that specifically!",
		"Protagonist: Whoops.  Uh, I think that was me.",
		"Orvar: Are you trying to toy with me?  How could it have been you?!",
		"Protagonist: After I freed Callim, a friend sent me back in time.  We tried to avoid this war that would kill so many people by changing that event in your past you mentioned.",
		"I dropped that pillar.  I thought that it was the trauma of getting attacked that turned you into this.",
		"Orvar: ...No...You’re lying…!",
		"Protagonist: Then how would I know so much about something you never spoke of?",
		"Orvar: No...chosen...no…",
		"Protagonist: (wait, then was this always the reason he was like this?  What’s the deal with that time spell…?  Gah, friggin forbidden magic!)",
		"Orvar: AHHHHHHHH",
		"Protagonist: Oh, right!"
	};

    void Start()
    {
		endAtLine = ScriptLines.Length;
    }

    void Update() 
    {
		// Text is assigned before the key check, so each advance shows on the next frame.
		text.text = ScriptLines[line];
        if(Input.GetKeyDown(KeyCode.A))
        {
            line++;
        }

		if(line >= endAtLine)
        {
            SceneManager.LoadScene("Scenes/OrvarThrone");
			line -=1;
        }
    }
}
