/*
 * Third and last stacked message slot. It receives messages that TextUnder and TextUnderSecond
 * pass on when they are busy, and it does not forward them further. Its placement depends on
 * TextUnderSecond's StackNum. When it closes, TextUnder moves up if that label sits lower in the
 * stack.
 */
using UnityEngine;

public class TextUnderThird : MonoBehaviour {
	public static TextUnderThird me;
	[HideInInspector]
    public bool timerIsOn;
	[HideInInspector]
	public int StackNum = 3;
	float timeTextShown;
	bool paused;
	Vector3 originalPos;
	[HideInInspector]
	public bool twice;

	string[] levelTitles;
	
	void Awake(){
		me = this;
		originalPos = this.transform.localPosition;
		levelTitles = new string[]{
			"LEVEL 0 - THE MIRROR",
			"LEVEL 1 - WHO",
			"LEVEL 2 - THE LAST CRUSADE",
			"LEVEL 3 - A STEPPING STONE",
			"LEVEL 4 - FLOATING ISLAND",
			"LEVEL 5 - LODE FLIPPER",
			"LEVEL 6 - ROOMS",
			"LEVEL 7 - BUBBLE X 2",
			"LEVEL 8 - JUMPER",
			"LEVEL 9 - FACTORIES",
			"LEVEL 10 - FALLING SLOWLY",
			"LEVEL 11 - S & S",
			"LEVEL 12 - FROST",
			"LEVEL 13 - ROOMS 2",
			"LEVEL 14 - DOTS",
			"LEVEL 15 - DESTINY",
			"LEVEL 16 - BROKEN STAIRWAY",
			"LEVEL 17 - PITFALL",
			"LEVEL 18 - WHO IS THE MOST BEAUTIFUL",
			"LEVEL 19 - NESTS",
			"LEVEL 20 - INCUBATOR",
			"LEVEL 21 - HELLO ZOMBIE",
			"LEVEL 22 - BACK TO THE BEGINNING",
			"LEVEL 23 - WHO IS THE INVADER?",
			"LEVEL 24 - A CONCAVE MIRROR",
			"LEVEL 25 - MONSTER",
			"LEVEL 26 - BABEL",
			"LEVEL 27 - EYE OF THE BEAST",
			"LEVEL 28 - CASTLE IN THE SKY",
			"LEVEL 29 - WWW",
			"LEVEL 30 - 128",
			"LEVEL 31 - EXID",
			"LEVEL 32 - THE ANT HOUSE",
			"LEVEL 33 - ALL THAT FALLS HAS WINGS",
			"LEVEL 34 - THE BROKEN BRIDGE",
			"LEVEL 35 - THE MEDICINE",
			"LEVEL 36 - INTO THE KARMA",
			"LEVEL 37 - THE ONLY SAFE GROUND TO STAND ON",
			"LEVEL 38 - THE PIT WITH NO GROUND",
			"LEVEL 39 - THE LADDER INFINITE",
			"LEVEL 40 - LINES",
			"LEVEL 41 - 12 ZOMBIES IN HONEYCOMB",
			"LEVEL 42 - DON'T FALL",
			"LEVEL 43 - SEELE",
			"LEVEL 44 - BAD ENDING",
			"LEVEL 45 - INVADERS",
			"LEVEL 46 - CUBE",
			"LEVEL 47 - A TIME OF REUNION",
			"LEVEL 48 - INFINITE WORLD IN MIRRORS",
			"LEVEL 49 - PARADIGM"
		};
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (timerIsOn)
        {
            timeTextShown += Time.deltaTime;
        }
        else
        {
            timeTextShown = 0;
        }

        if (timeTextShown >= 5.0f)
        {
            MessageOff();
        }
	}

	public void MessageOn(string t){
		// If the second slot has moved up to place 1, this label takes the second slot's position
		// and StackNum 2. If the second slot is still at 2, this label uses its own position as
		// place 3. Any other value keeps the current position and StackNum.
		if(TextUnderSecond.me.StackNum==2){
			this.transform.localPosition = originalPos;
			StackNum=3;
		}else if(TextUnderSecond.me.StackNum==1){
			this.transform.localPosition = TextUnderSecond.me.originalPos;
			StackNum=2;
		}
		// There is no timerIsOn check, so a message arriving while this slot is busy replaces the
		// text shown.
		this.GetComponent<UILabel>().text = t;
		TweenAlpha.Begin (this.gameObject, 0.25f, 1.0f);        
    	timerIsOn = true;
    	timeTextShown = 0.0f;
	}
	public void MessageOnButNotTwice(string t){
		// Always uses its own resting position, whatever the other slots' StackNum is.
		twice=true;
		this.transform.localPosition = originalPos;
		this.GetComponent<UILabel>().text = t;
		TweenAlpha.Begin (this.gameObject, 0.25f, 1.0f);        
		timerIsOn = true;
		timeTextShown = 0.0f;
	}
	
	public void MessageOff(){
		twice = false;
		TweenAlpha.Begin (this.gameObject, 0.25f, 0.0f);
    	timerIsOn = false;
    	timeTextShown = 0.0f;
		// Moves TextUnder up only when it is showing lower in the stack. For example, with
		// TextUnder at StackNum 2 and this label at 1, TextUnder slides here over 0.5 s and
		// becomes 1.
		if(TextUnder.me.timerIsOn && TextUnder.me.StackNum > StackNum){
			TweenPosition.Begin(TextUnder.me.gameObject, 0.5f, this.transform.localPosition);
			TextUnder.me.StackNum = TextUnder.me.StackNum- 1;
		}
	}
	
	void TitleOn(string t){
  		this.GetComponent<UILabel>().text = t;
		TweenAlpha.Begin (this.gameObject, 0.0f, 1.0f);        
    	timerIsOn = true;
    	timeTextShown = 0f;
	}
}
