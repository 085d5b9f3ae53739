/*
 * Shows the level title and timed messages on a UILabel, and is the first of three stacked message
 * slots with TextUnderSecond and TextUnderThird. Each slot fades in when given text, counts its
 * display time in Update and fades out after five seconds. A message sent here goes to the first
 * free slot. When a slot closes, the slots still showing below it slide up and lower their
 * StackNum. The three read each other's public fields through their static me references, which
 * are set in Awake.
 */
using UnityEngine;

public class TextUnder : MonoBehaviour {
	public static TextUnder me;
	[HideInInspector]
    public bool timerIsOn;
	[HideInInspector]
	public int StackNum = 1;
	float timeTextShown;
	bool paused;
	[HideInInspector]
	public bool twice;
	[HideInInspector]
	public Vector3 originalPos;
	string[] levelTitles;
	
	void Awake(){
		me = this;
		// Slot 1's resting position; MessageOnAfter and MessageOnAfterButNotTwice put this label
		// back here.
		originalPos = this.transform.localPosition;
		levelTitles = new string[]{
			"Level 0 - THE MIRROR",
			"Level 1 - WHO",
			"Level 2 - THE LAST CRUSADE",
			"Level 3 - A STEPPING STONE",
			"Level 4 - A FLOATING ISLAND",
			"Level 5 - LODE FLIPPER",
			"Level 6 - ROOMS",
			"Level 7 - BUBBLE X 2",
			"Level 8 - JUMPER",
			"Level 9 - FACTORIES",
			"Level 10 - FALLING SLOWLY",
			"Level 11 - S & S",
			"Hidden level 12 - THE CLIMBER",
			"Level 13 - FROST",
			"Level 14 - ROOMS 2",
			"Level 15 - SOS",
			"Level 16 - DESTINY",
			"Level 17 - BROKEN STAIRWAY",
			"Level 18 - PITFALL",
			"Level 19 - WHO IS THE MOST BEAUTIFUL",
			"Level 20 - NESTS",
			"Level 21 - INCUBATOR",
			"Level 22 - HELLO ZOMBIE",
			"Level 23 - BACK TO THE BEGINNING",
			"Level 24 - WHO IS THE INVADER?",
			"Hidden level 25 - STAIRWAY TO HEAVEN",
			"Level 26 - A CONCAVE MIRROR",
			"Level 27 - MONSTER",
			"Level 28 - BABEL",
			"Level 29 - EYE OF THE BEAST",
			"Level 30 - CASTLE IN THE SKY",
			"Level 31 - WWW",
			"Level 32 - 128",
			"Level 33 - EXID",
			"Level 34 - THE ANT HOUSE",
			"Level 35 - ALL THAT FALLS HAS WINGS",
			"Level 36 - THE BROKEN BRIDGE",
			"Level 37 - THE MEDICINE",
			"Hidden level 38 - THE DIGGER",
			"Level 39 - INTO THE KARMA",
			"Level 40 - THE ONLY SAFE GROUND TO STAND ON",
			"Level 41 - THE PIT WITH NO GROUND",
			"Level 42 - THE LADDER INFINITE",
			"Level 43 - LINES",
			"Level 44 - 12 ZOMBIES IN HONEYCOMB",
			"Level 45 - DON'T FALL",
			"Level 46 - CUBE",
			"Level 47 - BAD ENDING",
			"Level 48 - INVADERS",
			"Level 49 - SEELE",
			"Level 50 - A TIME OF REUNION",
			"Level 51 - THE HAPPY ENDING",
			"Level 52 - INFINITE WORLD IN MIRRORS",
			"Level 53 - PARADIGM with [ceff55]5[-] MIRRORS",
			"Level 54 - TETROMINO with [ceff55]6[-] MIRRORS",
			"Level 55 - CUBE 2 with [ceff55]2[-] MIRRORS",
			"Level 56 - THANATOS with [ceff55]2[-] MIRRORS",
			"Level 57 - CRIME AND PUNISHMENT with [ceff55]1[-] MIRROR",
			"Level 58 - LODE FLIPPER 2 with [ceff55]12[-] MIRRORS",
			"Level 59 - FATHERS with [ceff55]18[-] MIRRORS",
			"Level 60 - THE REAL ENDING"
		};
	}
	// Use this for initialization
	void Start ()
	{
		// Picks the title text id from the scene number: 100 adds the world number to text 9100,
		// 101 uses 9101, and the listed scenes and 511/512 show nothing. Any other scene uses 9000
		// plus its number, so scene 7 shows text 9007.
		if (Controller.me.SceneNum == 100) {
			//world level name
			TitleOn (AllTextController.instance.TextControl (9100) + " " + Controller.me.WorldNum);
		} else if (Controller.me.SceneNum == 101) {
			//bonus level
			TitleOn (AllTextController.instance.TextControl(9101));
		} else if (Controller.me.SceneNum == 0
		          || Controller.me.SceneNum == 11
		          || Controller.me.SceneNum == 13
		          || Controller.me.SceneNum == 26
		          || Controller.me.SceneNum == 39
		          || Controller.me.SceneNum == 52) {
			//hidden level 
		} else if(Controller.me.SceneNum == 51) {
				// Scene 51 is shared, so the stage number picks the text: 50 gives 9051, 59 gives
				// 9060, and any other stage shows no title.
				if (MusicSingleTone.me.StageNum == 50) {
					TitleOn (AllTextController.instance.TextControl (9051));
				} else if (MusicSingleTone.me.StageNum == 59) {
					TitleOn (AllTextController.instance.TextControl (9060));
				}
				
		} else if (Controller.me.SceneNum == 511
		         || Controller.me.SceneNum == 512) {
			//do nothing
		}else{
			TitleOn (AllTextController.instance.TextControl (Controller.me.SceneNum + 9000));
		}
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Resetting to zero while off keeps the next message from starting with leftover time.
        if (timerIsOn)
        {
            timeTextShown += Time.deltaTime;
        }
        else
        {
            timeTextShown = 0;
        }

        // MessageOff sets timerIsOn to false, so this fires once per message, five seconds after
        // the last MessageOn or TitleOn.
        if (timeTextShown >= 5.0f)
        {
            MessageOff();
        }
	}
	
	public void MessageOn(string t){		
    	this.GetComponent<UILabel>().text = t;
		// Keeps the current position and StackNum and overwrites any text already shown here.
		TweenAlpha.Begin (this.gameObject, 0.25f, 1.0f);        
    	timerIsOn = true;
    	timeTextShown = 0.0f;
	}
	public void MessageOnAfter(string t){
		// If this slot is busy, TextUnderSecond.MessageOn takes the message, and it passes the
		// message on to TextUnderThird when it is busy too.
		if(timerIsOn){
			TextUnderSecond.me.MessageOn(t);
		}else if(TextUnderSecond.me.timerIsOn && !TextUnderThird.me.timerIsOn){
			TextUnderThird.me.MessageOn(t);
		}else if(!TextUnderSecond.me.timerIsOn && TextUnderThird.me.timerIsOn){
			// With only TextUnderThird showing, this label takes the second slot's position and
			// StackNum 2.
			this.transform.localPosition = TextUnderSecond.me.originalPos;
			StackNum=2;
			this.GetComponent<UILabel>().text = t;
			TweenAlpha.Begin (this.gameObject, 0.25f, 1.0f);        
			timerIsOn = true;
			timeTextShown = 0.0f;
		}else{
			// Reached when no slot is showing, or when the second and third both are; either way
			// the message goes to slot 1.
			StackNum = 1;
			this.transform.localPosition = originalPos;
			this.GetComponent<UILabel>().text = t;
			TweenAlpha.Begin (this.gameObject, 0.25f, 1.0f);        
			timerIsOn = true;
			timeTextShown = 0.0f;
		}
	}
	public void MessageOnAfterButNotTwice(string t){
		// Only one such message is kept at a time: nothing happens while any label has twice set,
		// and twice is cleared only by MessageOff.
		if (!twice && !TextUnderSecond.me.twice && !TextUnderThird.me.twice) {
			if (!timerIsOn) {
				StackNum = 1;
				this.transform.localPosition = originalPos;
				twice = true;
				this.GetComponent<UILabel>().text = t;
				TweenAlpha.Begin (this.gameObject, 0.25f, 1.0f);        
				timerIsOn = true;
				timeTextShown = 0.0f;
			} else {
				TextUnderSecond.me.MessageOnButNotTwice (t);
			}
		}
	}
	
	public void MessageOff(){
		twice = false;
		TweenAlpha.Begin (this.gameObject, 0.25f, 0.0f);
    	timerIsOn = false;
    	timeTextShown = 0.0f;
		// Labels below move up one place over 0.5 s: the second to this label's position, and the
		// third to the second's position as it is when this runs.
		if(TextUnderSecond.me.timerIsOn){
			TweenPosition.Begin(TextUnderSecond.me.gameObject, 0.5f, this.transform.localPosition);
			TextUnderSecond.me.StackNum = TextUnderSecond.me.StackNum- 1;
		}
		if(TextUnderThird.me.timerIsOn){
			TweenPosition.Begin(TextUnderThird.me.gameObject, 0.5f, TextUnderSecond.me.gameObject.transform.localPosition);
			TextUnderThird.me.StackNum = TextUnderThird.me.StackNum- 1;
		}
	}
	
	void TitleOn(string t){
  		this.GetComponent<UILabel>().text = t;
		// A zero duration shows the title at once; the timer still hides it after five seconds.
		TweenAlpha.Begin (this.gameObject, 0.0f, 1.0f);        
    	timerIsOn = true;
    	timeTextShown = 0f;
	}
	public void TitleOnFromOutside(){
		// Same choice as Start for scenes 100 and 101, but every other scene, including those
		// Start skips, shows text 9000 plus the scene number.
		if (Controller.me.SceneNum == 100) {
			//world level name
			TitleOn (AllTextController.instance.TextControl (9100) + " " + Controller.me.WorldNum);
		} else if (Controller.me.SceneNum == 101) {
			//bonus level
			TitleOn (AllTextController.instance.TextControl(9101));
		} else {
	  		this.GetComponent<UILabel>().text = AllTextController.instance.TextControl(9000 + Controller.me.SceneNum);
			TweenAlpha.Begin (this.gameObject, 0.0f, 1.0f);        
	    	timerIsOn = true;
	    	timeTextShown = 0f;
		}
	}
}
