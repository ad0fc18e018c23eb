/*
 * Plays a long dialogue: Update shows ScriptLines[line], the A key moves forward one entry, and
 * index checks show or hide character sprites by switching their sorting order between 2 and -1.
 * The two Protagonist objects and the two Heike objects are swapped by putting one at -1 and the
 * other at 2. Nothing resets these orders, so each change holds until a later index overrides it.
 * Past the final entry the GreenshadeRoute scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Cutscene3Script: MonoBehaviour
{
    public GameObject textBox;
    public Text text;
    public int line;
    public int endAtLine;
    public GameObject Protagonist;
    public GameObject Protagonist2;
    public GameObject Heike;
    public GameObject Heike2;
    public GameObject Wibeus;

    /// <summary>
    /// Update matches entries by position at indices 1, 4, 5, 11, 12, 17, 30, 35 and 36, so
    /// inserting text before any of them moves its sprite change.
    /// </summary>
    public string[] ScriptLines = {"Protagonist: Hey, kid.  Can you take a message to your town leader?", 

    "Heike: My name is Heike.  And...you look pretty tired.  Yeah, I can take a quick message.",
    
    "Protagonist: ...I’m Protagonist from Gainestown.  Some new conqueror sent his forces to my town.  I think I warned them in time, most of the townspeople will come here.  They’ll need shelter.",

    "Heike: Most of a town?  Geez, that’s pushing it.  But food’s been plentiful lately so, yeah, I think we can help you.",

    "The next day...",

    "Protagonist: ...Our town...pushed out here.",

    "Heike: Hey, Protagonist...bad news.",

    "Protagonist: Oh for--what now?",

    "Heike: I see signs of battle over in Callim.",

    "Protagonist: What?!  He’s still going?!",

    "Heike: ...He’ll come here, won’t he?",

    "?: Yes, he will.",

    "Protagonist: Yeah, I figured that...uhh…",
    
    "?: I am Wibeus...from Decima.",

    "Protagonist: You’re from Decima??  Did you know this guy?",

    "Wibeus: Not personally.  But I was was there when Orvar started recruiting followers.  I tried to dissuade people from fighting for him...from taking life over something like this.",
    
    "But the prospect of serving one chosen by a higher force is alluring to many.  And now he’ll bring everyone under his rule by force.",

    "Protagonist: ...No.  Enough.  I’ll stop him!",

    "Heike: The guy’s got an army.  Where’s yours.",

    "Protagonist: …",

    "Protagonist: Everyone, listen up!  This prick has come a long way to take over everything he can.  He took my town, kept going, and won’t stop.  We’re gonna stop him!  ",

    "Protagonist: I can lead you to battle his forces!  We’re not the only ones whose lives he disrupted, he’s got plenty of enemies!  He’ll be here tomorrow, and staying out of it isn’t an option!  Everyone who can fight, arm yourself!",

    "Heike: I’ll fight with you.  I know I’m small and not the strongest, but I can build things that make up for it.  ",

    "Heike: I’ve got a weapon of my own and built a cannon once I can put on top of the gate.  If the enemy forces get close, someone can help fight back.  If you tell me when, I can use a couple other gadgets that pack a nice punch every once in a while.",

    "Shopkeeper: I can help, too.  You can buy equipment and such things from me.",

    "Protagonist: You’re SELLING me things that I need to stop this guy from doing who knows what to you?",

    "Shopkeeper: He’ll still let me be a merchant.",

    "Protagonist: Or, as a “chosen one”, he might feel it in his right to appropriate everything.",

    "Shopkeeper: ...Okay, I’ll offer you a discount, but I want to still be a merchant after all this.",

    "Protagonist: A discount…",

    "Wibeus: I can help as well.  I’m getting on in years, and was never much for violence, but I’ve still got some spells I can use.",

    "Wibeus: You’re going to be the leader, but if you’re commanding from the front line, you’ll be in a lot of danger.  If you’re ever in mortal peril, I can whisk you back to get treated.",

    "Protagonist: Against someone from your town?",

    "Wibeus: I want to prevent as much loss of life as I can, and there’s no telling how far he’ll go.",

    "Protagonist: Thanks.  I see a lot of townspeople getting armor and weapons.  We have an army!  We fight back starting tomorrow!",

    "The next day...again...",

    "Heike: Enemy forces are lining up outside the gates of Callim.  We’re pretty much ready.  Head out the gate to the east whenever you’re ready and we’ll start pushing back.",

    "Protagonist:  Thanks.  You have your gadgets?",

    "Heike: Yeah, just tell me when to use them (control instructions).",

    "Protagonist:  All right.  Time for me to lead a resistance.",

    "Heike: You enjoy the attention, don’t you?",

    "Protagonist: ...Shut it."};

    // Start is called before the first frame update
    void Start()
    {
        // The array has 42 entries, so endAtLine becomes 42 and the last index shown is 41.
        endAtLine = ScriptLines.Length;
    }

    // Update is called once per frame
    void Update()
    {
        // The text is written before the key is read, so a press shows its line on the next frame,
        // while the index checks below already act on the new value this frame.
        text.text = ScriptLines[line];
        if(Input.GetKeyDown(KeyCode.A))
        {
            line += 1;
        }

        // At index 1 the first Heike sprite drops behind and the second comes forward.
        if(line == 1)
        {
            Heike.GetComponent<SpriteRenderer>().sortingOrder = -1;
            Heike2.GetComponent<SpriteRenderer>().sortingOrder = 2;
        }

        // Index 4 is the first narration entry, so Protagonist and Heike2 are pushed behind for it
        // and restored at index 5.
        if(line == 4)
        {
            Protagonist.GetComponent<SpriteRenderer>().sortingOrder = -1;
            Heike2.GetComponent<SpriteRenderer>().sortingOrder = -1;
        }

        if(line == 5)
        {
            Protagonist.GetComponent<SpriteRenderer>().sortingOrder = 2;
            Heike2.GetComponent<SpriteRenderer>().sortingOrder = 2;
        }

        // Wibeus appears at index 11, the first line from the unnamed speaker, and stays at order
        // 2 until index 35.
        if(line == 11)
        {
            Wibeus.GetComponent<SpriteRenderer>().sortingOrder = 2;
        }

        // From index 12 to 16 the second Protagonist sprite is shown in place of the first, and
        // index 17 swaps them back.
        if(line == 12)
        {
            Protagonist.GetComponent<SpriteRenderer>().sortingOrder = -1;
            Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = 2;
        }

        if(line == 17)
        {
            Protagonist.GetComponent<SpriteRenderer>().sortingOrder = 2;
            Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = -1;
        }

        // From index 30 the second Protagonist sprite is shown again, until index 35 hides it.
        if(line == 30)
        {
            Protagonist.GetComponent<SpriteRenderer>().sortingOrder = -1;
            Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = 2;
        }

        // Index 35 is the second narration entry and sends all four shown sprites behind. At 36
        // only Protagonist and Heike2 return, so Wibeus and Protagonist2 stay hidden to the end.
        if(line == 35)
        {
            Protagonist.GetComponent<SpriteRenderer>().sortingOrder = -1;
            Protagonist2.GetComponent<SpriteRenderer>().sortingOrder = -1;
            Heike2.GetComponent<SpriteRenderer>().sortingOrder = -1;
            Wibeus.GetComponent<SpriteRenderer>().sortingOrder = -1;
        }

        if(line == 36)
        {
            Protagonist.GetComponent<SpriteRenderer>().sortingOrder = 2;
            Heike2.GetComponent<SpriteRenderer>().sortingOrder = 2;
        }

        if(line >= endAtLine)
        {   
            SceneManager.LoadScene("Scenes/GreenshadeRoute");
            // The step back leaves line at 41, so ScriptLines[line] stays in range if Update runs
            // again before the scene changes.
            line -= 1;
        }
    }
}
