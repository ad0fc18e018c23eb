/*
 * Runs a dialogue cutscene that shows one script entry at a time in a UI Text and advances on each
 * press of the A key. At chosen indices it switches sprite sorting orders to bring characters and
 * backgrounds forward or send them back. Each Update reads the current entry, may advance the
 * index, applies the staging for the new index, and loads the quarry scene once the index passes
 * the last entry. Start must run first so endAtLine holds the script length. The only state is the
 * line counter, and staging persists until a later index sets it again, so each block lists only
 * the sprites that change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Cutscene4Script : MonoBehaviour
{
    /// <summary>
    /// canvas is read only in Start, to give the text box its x and z.
    /// </summary>
    public GameObject canvas, textBox;
    public Text text;
	/// <summary>
	/// Within a sorting layer, order 2 draws in front of 0 and -1 draws behind it; the blocks in
	/// Update use 2 to show a character, 0 for the active background and -1 for everything set
	/// aside.
	/// </summary>
	public GameObject BG1, BG2, BG3, Protagonist, Esdras, Wibeus, Protagonist2, ChibiOrvar, Thug1, Thug2, Heike;
	/// <summary>
	/// Index of the entry on screen; it rises by at most one per frame, so every index, and every
	/// staging block keyed to it, is reached for at least one frame.
	/// </summary>
	public int line = 0;
	/// <summary>
	/// Set from the array length in Start; reaching it ends the cutscene.
	/// </summary>
	public int endAtLine;
	/// <summary>
	/// Being public, the array is serialized, so values saved with the scene replace this
	/// initializer; the staging indices in Update assume these 48 entries in this order, and
	/// inserting or removing one shifts every cue after it.
	/// </summary>
	public string[] ScriptLines = new string[]
	{ 
		"Protagonist: Whew, we did it!  We got Callim back from that pretentious Prelate!",
		"?:  Hey, are you the guy leading this resistance?!",
		"Protagonist: Whoa, calm down.  I am, yes.  My name is Protagonist.",
		"?: Esdras.",
		"Esdras:  This new warlord @#*& has the able-bodied people of this town in the nearby quarry mining %*&# for him.",
		"Protagonist: (I should probably watch what I say to him.) Only the ones who want to fight can join us.  You going to fight alongside us?",
		"Esdras:  @#(* no, I don’t fight.  I’m a healer!  I’LL HEAL THE $#!% OUT OF YOU AND YOUR TROOPS!",
		"Protagonist: (I don’t think I was ready for this.)  Okay, my forces need some time to rest, but we can get them out of there.",
		"Esdras: All right, good.",
		"Wibeus: Protagonist...I need to talk to you.",
		"Protagonist: Oh hey, Wibeus.  Thanks for helping us out, it really...oh, you don’t look so good.  Are you okay?",
		"Wibeus: ...No, I’m not.  Come inside, I have a favor to ask, of you alone.",
		"Wibeus: ...That battle...so many people died.  So many who never asked for this.  Even if it was to prevent more tragedy down the line… It doesn’t sit well with me.",
		"Protagonist: Do you have a better idea?",
		"Wibeus: Maybe.  As an old sorcerer, I’ve got a wide array of spells.  While I preferred to stay away from spells used for combat, I still sometimes...broke certain rules.  Learned certain spells…",
		"Protagonist: You want to use some forbidden magic?  That’s why you wanted to talk to me privately?",
		"Wibeus: Yes.  A very dangerous one.  I would not normally turn to it, even in this situation, but I’ve seen that you are capable.  ",
		"Wibeus: I needed someone trustworthy, as the one who casts this spell cannot reap the benefits themselves.  At least not with this version of it.  Perhaps that’s a safeguard.",
		"Protagonist: So what are we doing?",
		"Wibeus: I want to send you back in time.",
		"Protagonist: !?",
		"Wibeus: At one of his rallies, Orvar said there was an event that led him to believe that he was chosen.I want you to go back to it and alter the event, hopefully he will choose another path in life.  But you must be careful.  ",
		"Wibeus: The rules and nature of traveling through time are not well understood.  Try to avoid being seen.",
		"Protagonist: Okay, I’ll try.  What should I change?",
		"Wibeus: I don’t know exactly what happened.  I can only ask you to be careful and thoughtful.",
		"Protagonist: Okay.  I’m ready.",
		"Wibeus: Good luck.",
		"Protagonist:  Where and when am I?",
		"?: Ahh!",
		"Thug 1: You took a wrong turn into our turf, kid.  What’s your name?",
		"?: ...O---Orvar…",
		"Protagonist: (...That was quick...)",
		"Thug 2: You’re gonna regret coming here, boy.",
		"Protagonist: (So, this must be the event...these guys must’ve screwed Orvar up.  If I stop them, maybe he won’t grow into a psycho.  Lessee...this pillar looks pretty loose...)",
		"CRASH",
		"Thug 1: Hey!  Get back here!",
		"Thug 2:  You got lucky!",
		"Protagonist: (Okay.  Hopefully that’s enough to change things.)",
		"Protagonist:  I’m back.  So, Wibeus, is Orvar still a maniac?",
		"Wibeus: …",
		"Protagonist: ...Wibeus?",
		"Wibeus: He is.",
		"Protagonist: What??  But… (explains what he did).",
		"Wibeus: Yes, trauma can change a person, but that’s not the only thing that can.  As I said, the rules of time travel are not well understood.  ",
		"Wibeus: Perhaps...there is now another world where Orvar does not wage war...but it is not this one.  It seems this war must be fought.",
		"Protagonist: I’m sorry.  I tried.",
		"Wibeus: ...Come.  We have a...war...to fight…",
		"Heike: There are people on the hills of the quarry, the people of this town.  If you talk to them during the fight, they’ll probably join us.  We’re ready to fight."
	};

    void Start()
    {
		endAtLine = ScriptLines.Length;
		// Keeps the canvas's x and z but pins the text box at world y = 45.
		textBox.transform.position = new Vector3(canvas.transform.position.x, 45, canvas.transform.position.z);
    }

    void Update() 
    {
		// The read comes before the key check, so after a press the text shows the old entry for
		// that frame and the new one from the next, while the sprite blocks below already use the
		// new index; an empty array would make this read throw on the first frame.
		text.text = ScriptLines[line];
        if(Input.GetKeyDown(KeyCode.A))
        {
            line++;
        }
		
		// Index 1 is the first line from the unnamed newcomer, so Esdras comes forward.
		if(line == 1)
		{
			Esdras.GetComponent<SpriteRenderer>().sortingOrder = 2;
		}
		
		// Index 9, Wibeus calls the protagonist aside: Esdras goes back and Wibeus comes forward.
		if(line == 9)
		{
			Esdras.GetComponent<SpriteRenderer>().sortingOrder = -1;
			Wibeus.GetComponent<SpriteRenderer>().sortingOrder = 2;
		}
		
		// Index 12 follows the request to go inside, so the second background takes order 0 and
		// the other two drop to -1.
		if(line == 12)
		{
			BG1.GetComponent<SpriteRenderer>().sortingOrder = -1;   
			BG2.GetComponent<SpriteRenderer>().sortingOrder = 0;   
			BG3.GetComponent<SpriteRenderer>().sortingOrder = -1;   
		}
		
		// Index 27 is the arrival in the past: the present-day pair and the first two backgrounds
		// go back, while the third background and Protagonist2 come forward.
		if(line == 27)
		{
			Protagonist.GetComponent<SpriteRenderer>().sortingOrder = -1;
			Wibeus.GetComponent<SpriteRenderer>().sortingOrder = -1;
			BG1.GetComponent<SpriteRenderer>().sortingOrder = -1;   
			BG2.GetComponent<SpriteRenderer>().sortingOrder = -1;   
			BG3.GetComponent<SpriteRenderer>().sortingOrder = 0;   
			Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = 2;

		}
		// Indices 29 to 33 alternate with the speaker: 29 and 32 raise the young Orvar and the
		// thugs, while 31 and 33 raise Protagonist2 alone.
		if(line == 29)
		{
			Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = -1;
			ChibiOrvar.GetComponent<SpriteRenderer>().sortingOrder = 2;   
			Thug1.GetComponent<SpriteRenderer>().sortingOrder = 2;
			Thug2.GetComponent<SpriteRenderer>().sortingOrder = 2;
		}
		
		if(line == 31)
		{
			Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = 2;
			ChibiOrvar.GetComponent<SpriteRenderer>().sortingOrder = -1;   
			Thug1.GetComponent<SpriteRenderer>().sortingOrder = -1;
			Thug2.GetComponent<SpriteRenderer>().sortingOrder = -1;
		}
		
		if(line == 32)
		{
			Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = -1;
			ChibiOrvar.GetComponent<SpriteRenderer>().sortingOrder = 2;   
			Thug1.GetComponent<SpriteRenderer>().sortingOrder = 2;
			Thug2.GetComponent<SpriteRenderer>().sortingOrder = 2;
		}
		
		if(line == 33)
		{
			Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = 2;
			ChibiOrvar.GetComponent<SpriteRenderer>().sortingOrder = -1;   
			Thug1.GetComponent<SpriteRenderer>().sortingOrder = -1;
			Thug2.GetComponent<SpriteRenderer>().sortingOrder = -1;
		}
		
		// Index 34 is the crash: Protagonist2 drops, and since index 33 already lowered the
		// others, none of the characters staged since index 27 stay raised.
		if(line == 34)
		{
			Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = -1;
		}
		
		// Index 35 raises only the thugs; index 36 has no block, so they stay up through the
		// second thug's line as well.
		if(line == 35)
		{
			Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = -1;
			ChibiOrvar.GetComponent<SpriteRenderer>().sortingOrder = -1;   
			Thug1.GetComponent<SpriteRenderer>().sortingOrder = 2;
			Thug2.GetComponent<SpriteRenderer>().sortingOrder = 2;
		}
		
		// Index 37 returns to Protagonist2 alone.
		if(line == 37)
		{
			Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = 2;
			ChibiOrvar.GetComponent<SpriteRenderer>().sortingOrder = -1;   
			Thug1.GetComponent<SpriteRenderer>().sortingOrder = -1;
			Thug2.GetComponent<SpriteRenderer>().sortingOrder = -1;
		}
		
		// Index 38 is back in the present: the second background returns, with Protagonist and
		// Wibeus forward.
		if(line == 38)
		{
			BG1.GetComponent<SpriteRenderer>().sortingOrder = -1;   
			BG2.GetComponent<SpriteRenderer>().sortingOrder = 0;   
			BG3.GetComponent<SpriteRenderer>().sortingOrder = -1;   
			Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = -1;
			Protagonist.GetComponent<SpriteRenderer>().sortingOrder = 2;
			Wibeus.GetComponent<SpriteRenderer>().sortingOrder = 2;
		}
		
		// Index 47, the last entry, switches to the first background and swaps Wibeus for Heike;
		// Protagonist stays raised from index 38.
		if(line == 47)
		{
			BG1.GetComponent<SpriteRenderer>().sortingOrder = 0;   
			BG2.GetComponent<SpriteRenderer>().sortingOrder = -1;   
			BG3.GetComponent<SpriteRenderer>().sortingOrder = -1;   
			Heike.GetComponent<SpriteRenderer>().sortingOrder = 2;
			Wibeus.GetComponent<SpriteRenderer>().sortingOrder = -1;
		}

		// With 48 entries, the press that moves line from 47 to 48 loads the quarry; stepping back
		// to 47 keeps the read at the top of Update inside the array for any frame that runs
		// before the new scene takes over.
		if(line >= endAtLine)
        {
            SceneManager.LoadScene("Scenes/Quarry");
			line -=1;
        }
    }
}
