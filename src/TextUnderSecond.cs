/*
 * Second of the three stacked message slots, fed mostly by TextUnder when its own label is busy. A
 * message is shown at this label's resting position unless this slot is busy, in which case it
 * goes on to TextUnderThird. After five seconds of display it fades out and pulls TextUnderThird
 * up into its place.
 */
using UnityEngine;

public class TextUnderSecond : MonoBehaviour {
	public static TextUnderSecond me;
	[HideInInspector]
    public bool timerIsOn;
	[HideInInspector]
	public int StackNum = 2;
	float timeTextShown;
	bool paused;
	[HideInInspector]
	public Vector3 originalPos;
	[HideInInspector]
	public bool twice;
	string[] levelTitles;
	
	
	void Awake(){
		me = this;
		// TextUnder and TextUnderThird move into this position when they take the second slot.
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
        // Same five second timer as TextUnder: time grows only while shown, and MessageOff stops
        // it, so it fires once per message.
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
		// A busy slot forwards the message rather than replacing its text.
		if(timerIsOn){
			TextUnderThird.me.MessageOn(t);
		}else{
			StackNum=2;
			this.transform.localPosition = originalPos;
			this.GetComponent<UILabel>().text = t;
			TweenAlpha.Begin (this.gameObject, 0.25f, 1.0f);        
			timerIsOn = true;
			timeTextShown = 0.0f;
		}
	}
	/// <summary>
	/// Setting twice makes TextUnder's MessageOnAfterButNotTwice refuse further such messages until
	/// this label closes; StackNum is left as it is.
	/// </summary>
	public void MessageOnButNotTwice(string t){
		if (timerIsOn) {
			TextUnderThird.me.MessageOnButNotTwice (t);
		} else {
			twice=true;
			this.transform.localPosition = originalPos;
			this.GetComponent<UILabel>().text = t;
			TweenAlpha.Begin (this.gameObject, 0.25f, 1.0f);        
			timerIsOn = true;
			timeTextShown = 0.0f;
		}
	}
	
	public void MessageOff(){
		twice = false;
		TweenAlpha.Begin (this.gameObject, 0.25f, 0.0f);
    	timerIsOn = false;
    	timeTextShown = 0.0f;
		// Only the third slot moves up from here; TextUnder is not shifted.
		if(TextUnderThird.me.timerIsOn){
			TweenPosition.Begin(TextUnderThird.me.gameObject, 0.5f, this.transform.localPosition);
			TextUnderThird.me.StackNum = TextUnderThird.me.StackNum- 1;
		}
	}
	
	void TitleOn(string t){
  		this.GetComponent<UILabel>().text = t;
		TweenAlpha.Begin (this.gameObject, 0.0f, 1.0f);        
    	timerIsOn = true;
    	timeTextShown = 0f;
	}
}
