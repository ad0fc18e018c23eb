/*
 * Plays a 43-entry dialogue in a UI Text, advancing one entry per press of the A key, and stages
 * it by switching sprite sorting orders. Order 2 raises a character, 0 marks the active one of
 * three backgrounds, and -1 sends a sprite back. Staging is keyed to exact indices and persists
 * until a later block overrides it, so each block lists only the sprites that change. Once the
 * last entry is passed, the Warglade scene is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Cutscene7Script : MonoBehaviour
{
    public GameObject textBox;
	/// <summary>
	/// The blocks in Update set at most one background to 0 at a time; BG1's starting order comes
	/// from the scene, and the code only ever lowers it.
	/// </summary>
	public GameObject BG1, BG2, BG3;
    public Text text;
	/// <summary>
	/// Protagonist, Protagonist2 and Protagonist3 are separate sprites of the hero, and the blocks
	/// in Update hand the raised order from one to the next.
	/// </summary>
	public GameObject Protagonist, Protagonist2, Protagonist3, Heike, Wibeus, Avantador;
	public int line = 0;
	public int endAtLine;
	public string[] ScriptLines = new string[]
	{ 
		"Protagonist: Thank goodness we’re out of the desert.  It’s nice and cool in here.",
        "Heike: Uh, Protagonist?",
        "Protagonist: Yeah?  What’s up?  You look worried.",
        "Heike: ...There’s a dragon outside that wants to talk to you and Wibeus.",
        "Protagonist: ...Come again?",
        "Protagonist: ...Hello...you said...you wanted to...see...me?",
        "?: Yes, I recognize you.  Protagonist, correct?",
        "Protagonist: (What have I gotten into?) Yes.",
        "?: I am Avantador.",
        "Avantador: I am here to give you an important task, after which I will help you fight Orvar.",
        "Protagonist: ...This is the most awesome thing that’s happened to me.  Ever.",
        "Wibeus: You know, I’ve been around for a while and have seen many things.  But this is new.",
        "Avantador: You helped me once in the past.",
        "Protagonist: I’m sorry, I don’t remember.  When was that?",
        "Avantador: You don’t remember because you haven’t done it yet.",
        "Protagonist: You lost me.",
        "Wibeus: You’re asking us to use time travel?",
		"Protagonist: Oh.",
		"Avantador: Yes.  Orvar tried to kill me for his own glory.  You warned me and I fled.  While I could easily defeat him one-on-one, he would surely have brought soldiers with him.",
		"Protagonist: So, I’m going back to warn you?",
		"Avantador: Yes, as well as to tell me to come here at this time.  Also, you will need something to prove that you’re telling the truth, so I’ll give you a unique item I’ve had for many years.  I will expect it back upon your return from the past.",
        "Protagonist: All right.  Wibeus, are you ready?",
        "Wibeus: Yes.",
		"Protagonist: Okay...I remember the message...I’ve got his item as proof…",
        "Protagonist: Hello?",
        "Avantador: Grr…",
        "Protagonist: I’m not here to fight!",
        "Avantador: ...Your kind does not often visit me.",
        "Protagonist: I’m here with a message for you, Avantador!",
        "Avantador: How do you know my name?  I don’t often give it out.  And who sent this message?",
        "Protagonist: The message is from you.  Kind of.  Future you.",
        "Avantador: Time travel magic?  That is dangerous business.  And I sent you?  Prove it.",
        "Protagonist: You gave...give...me this.  (Shows the item Avantador gave him)",
        "Avantador: !!!  Very well.  What is your message?",
        "Protagonist: (warns Avantador about Orvar and says where and when to meet him and Wibeus)",
        "Avantador: Orvar...I don’t normally pay much attention to the affairs of your people, but this one’s mindset is...dangerous.",
        "Avantador: Very well then.  In time, I will appear before you again.",
        "Protagonist: Okay.  Past you believed me.  Here’s your thing back. (returns the item)  My forces will be ready to go soon.  So, you will be joining us?",
        "Avantador: I am far more powerful than any single soldier, but your enemies have a great deal of archers and wizards, and even I would not last long if they combined their efforts against me.",
        "Avantador: I will not be at the front lines constantly.  I will wait nearby and look for an opportune moment to strike.",
		"Avantador: When you signal, I will fly over your enemies and rain fire down on them, and there are few who can survive that.  I will assist you until you defeat Orvar and disperse his forces.",
		"Wibeus: We appreciate your help.",
		"Protagonist: Yes, very much so! (A dragon strafing run?  Oh, yes.)",
	};

    void Start()
    {
		endAtLine = ScriptLines.Length;
    }

    void Update() 
    {
		// The read happens before the press is counted, so a new entry appears one frame after the
		// staging for it.
		text.text = ScriptLines[line];
        if(Input.GetKeyDown(KeyCode.A))
        {
            line++;
        }
		
		// Index 1, Heike's first line, raises Heike.
		if(line == 1)
		{
			Heike.GetComponent<SpriteRenderer>().sortingOrder = 2; 
		}
		
		// Index 2 swaps the hero's first sprite for the second.
		if(line == 2)
		{
			Protagonist.GetComponent<SpriteRenderer>().sortingOrder = -1;   
			Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = 2;   
		}
		
		// Index 5 moves outside to meet the dragon: BG2 replaces BG1, Heike and Protagonist2 go
		// back, and Protagonist3, Wibeus and Avantador come forward.
		if(line == 5)
		{
			BG1.GetComponent<SpriteRenderer>().sortingOrder = -1;
			BG2.GetComponent<SpriteRenderer>().sortingOrder = 0;
			Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = -1;  
			Heike.GetComponent<SpriteRenderer>().sortingOrder = -1;  
			Protagonist3.GetComponent<SpriteRenderer>().sortingOrder = 2;  
			Wibeus.GetComponent<SpriteRenderer>().sortingOrder = 2;  
			Avantador.GetComponent<SpriteRenderer>().sortingOrder = 2;  
		}
		
		// Index 23 is the trip into the past: BG3 becomes the background and only Protagonist3
		// stays forward; BG1 needs no change because index 5 already lowered it.
		if(line == 23)
		{
			BG2.GetComponent<SpriteRenderer>().sortingOrder = -1;
			BG3.GetComponent<SpriteRenderer>().sortingOrder = 0;
			Protagonist3.GetComponent<SpriteRenderer>().sortingOrder = 2;  
			Wibeus.GetComponent<SpriteRenderer>().sortingOrder = -1;  
			Avantador.GetComponent<SpriteRenderer>().sortingOrder = -1;  
		}
		
		// Index 25, the past Avantador's growl, brings the dragon back; the hero has been raised
		// since index 5, so only Avantador actually changes.
		if(line == 25)
		{
			Protagonist3.GetComponent<SpriteRenderer>().sortingOrder = 2;  
			Avantador.GetComponent<SpriteRenderer>().sortingOrder = 2;  
		}
		
		// Index 37 returns to the present: BG3 gives way to BG2, and all three characters stand
		// together until the last entry.
		if(line == 37)
		{
			BG3.GetComponent<SpriteRenderer>().sortingOrder = -1;
			BG2.GetComponent<SpriteRenderer>().sortingOrder = 0;
			Protagonist3.GetComponent<SpriteRenderer>().sortingOrder = 2;  
			Avantador.GetComponent<SpriteRenderer>().sortingOrder = 2;  
			Wibeus.GetComponent<SpriteRenderer>().sortingOrder = 2;  
		}

		// With 43 entries, the press that moves line from 42 to 43 loads Warglade, and the
		// decrement keeps index 42 readable until the scene changes.
		if(line >= endAtLine)
        {
            SceneManager.LoadScene("Scenes/Warglade");
			line -=1;
        }
    }
}
