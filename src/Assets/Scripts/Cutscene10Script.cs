/*
 * Plays a closing dialogue. Each frame, Update shows ScriptLines[line] and the A key advances one
 * entry. Reaching certain indices changes sprite sorting orders, which brings backgrounds and the
 * Avantador sprite forward or drops them behind. Stepping past the last entry loads the title
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Cutscene10Script: MonoBehaviour
{
    public GameObject textBox;
    public Text text;
    public int line;
    public int endAtLine;
    public GameObject BG1;
    public GameObject BG2;
    public GameObject Protagonist;
    public GameObject Wibeus;
    public GameObject Avantador;

    /// <summary>
    /// Update matches on indices 1, 16 and 18 of this array, so adding or removing entries shifts
    /// which line each layer change falls on.
    /// </summary>
    public string[] ScriptLines = {"  Prelate Orvar’ ambitions ended with him.  \n  Heike, Esdras, Aurel, and Reima returned home.  \n  Five days later, outside Gainestown", 

    "Protagonist: So, with time travel, you “always” went back?",

    "Avantador: Correct.  There is no original timeline free of time travel.",

    "Wibeus: We can go back but never change anything, and yet still make mistakes?",

    "Avantador:  Yes.  If you try to change something, it’s probably because the time you came from has something wrong with it, like Orvar, but you cannot change that. ",

    "Avantador:  But because you have access to time travel, you can, and always have, caused problems by trying to.",

    "Protagonist: That seems like a pretty crappy deal.",

    "Avantador: If you COULD change things, you could create a “paradox”, an action or information arising from nothing, which could shatter reality.",

    "Wibeus: I can see why this spell is forbidden…",

    "Avantador: To be fair, there are ways to use it correctly.  To seek lost knowledge of the past without changing anything, for example, or to determine what a person did when they lie and there is no other source.",

    "Protagonist: Huh.  Well, thanks for telling us, Avantador.  Now I can feel guilty for the rest of my life.",

    "Avantador: You took as much responsibility as could be expected.  I do not say that lightly.",

    "Protagonist: ...Thanks.  Well, things are calmed back down.  I’ll probably just go back to guardsman duty in Gainestown.  What about you two?",

    "Wibeus: There are still a lot of people hurt by the war.  I’ll travel and try to help them...and try to teach any children who will listen so that maybe we don’t create another Orvar anytime soon.",

    "Avantador: With Orvar gone and Decima even more ruined than before, it’s probably safe to move back to the cave you first met me in.  I’ll admit your valor impressed me.  If something else comes up, I might be willing to help you.",
    
    "Protagonist: Heh, thanks, but hopefully that won’t be necessary.  But I hope to see you guys again someday, come visit whenever.",

    "Avantador: Protagonist...Wibeus...they learned from this.  They’ll try to avert war peacefully.  Impressive.  A pity such lessons are forgotten after a single generation.  ",

    "Avantador: I hope they enjoy some peace, but...I give it ten years.  Maybe twelve with Wibeus lecturing.  Enjoy it while you can.",
    
    "Producer/Story Lead: Dana Brook",

    "Tech Lead: Sam Ortel",

    "Music Lead: Kit Varn",

    "Art Lead: Lee Morrow",

    "THE END"};

    // Start is called before the first frame update
    void Start()
    {
        // The end point is derived from the array, so any endAtLine value set on the component is
        // replaced at start.
        endAtLine = ScriptLines.Length;
    }

    // Update is called once per frame
    void Update()
    {
        // The text is assigned before the key check, so a press shows its new line on the
        // following frame.
        text.text = ScriptLines[line];
        if(Input.GetKeyDown(KeyCode.A))
        {
            line += 1;
        }

        // These checks run on every frame their index is current and nothing resets them, so each
        // sorting order stays as set after the dialogue moves on.
        if(line == 1)
        {
            BG2.GetComponent<SpriteRenderer>().sortingOrder = -1;
        }
        
        // Higher sorting orders draw on top, so from index 16 Avantador at order 5 is drawn over
        // BG2 at order 4.
        if(line == 16)
        {
            BG2.GetComponent<SpriteRenderer>().sortingOrder = 4;
            Avantador.GetComponent<SpriteRenderer>().sortingOrder = 5;
        }
        
        // From index 18, order -1 sends the Avantador sprite behind sprites with higher orders.
        if(line == 18)
        {
            Avantador.GetComponent<SpriteRenderer>().sortingOrder = -1;
        }

        if(line >= endAtLine)
        {   
            SceneManager.LoadScene("Scenes/TitleScreen");
            // Stepping line back to the last valid index keeps ScriptLines[line] in range if
            // Update runs again before the new scene takes over.
            line -= 1;
        }
    }
}
