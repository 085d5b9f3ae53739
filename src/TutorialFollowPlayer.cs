/*
 * Keeps a set of tutorial sprites on the player and fades them in and out when other code calls
 * its public methods. Update moves the object to the player's position every frame. Each Fade
 * method either starts a TweenAlpha on a sprite object or runs an iTween.ValueTo. For ValueTo,
 * iTween calls the onupdate callback named by string with each value, and that callback sets the
 * sprite's alpha while keeping its RGB.
 */
using UnityEngine;

public class TutorialFollowPlayer : MonoBehaviour
{
    public static TutorialFollowPlayer me;

    Transform transformOfPlayer;
    public GameObject RightTutorial;
    public GameObject LeftTutorial;
    public GameObject AltTutorial;
	public GameObject ClockTutorial;
	public GameObject KTutorial;
	public Sprite KSprite;
	public GameObject WSTutorial;
    public bool IsClockDone;

    void Awake()
    {
         me = this;
    }

    // Use this for initialization
    void Start()
    {
        // Needs an object tagged Player in the scene at Start; Update uses the transform found
        // here every frame.
        transformOfPlayer = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.position = transformOfPlayer.position;
    }

	public void FadeInClock(){
		TweenAlpha.Begin (ClockTutorial, 0.5f, 1.0f);
	}

	/// <summary>
	/// Fades in the right, left and WS sprites over 0.5 s and stacks text 1021 through
	/// TextUnder.MessageOnAfter; the clock sprite is not touched here.
	/// </summary>
	public void FadeOutClockAndInLeft(){
		TweenAlpha.Begin (RightTutorial, 0.5f, 1.0f);
		TweenAlpha.Begin (LeftTutorial, 0.5f, 1.0f);
		TweenAlpha.Begin (WSTutorial, 0.5f, 1.0f);
		TextUnder.me.MessageOnAfter(AllTextController.instance.TextControl(1021));
	}

	public void FadeOut()
    {
        TweenAlpha.Begin(RightTutorial, 0.85f, 0.0f);

        TweenAlpha.Begin(LeftTutorial, 0.85f, 0.0f);

        TweenAlpha.Begin(WSTutorial, 0.85f, 0.0f);
    }
	
	public void FadeInLeft(){
		// Starting from the sprite's current alpha lets a fade that interrupts another continue
		// without a jump; iTween then calls FadeInOutLeft with each value over 0.85 s.
		float alpha = LeftTutorial.GetComponent<SpriteRenderer>().color.a;
		iTween.ValueTo(gameObject, iTween.Hash("from", alpha, "to", 1.0f, "time", 0.85f,
			                                       "onupdate", "FadeInOutLeft"));
	}
	
	public void FadeOutLeft(){
		float alpha = LeftTutorial.GetComponent<SpriteRenderer>().color.a;
		iTween.ValueTo(gameObject, iTween.Hash("from", alpha, "to", 0.0f, "time", 0.85f,
			                                       "onupdate", "FadeInOutLeft"));
	}
	public void FadeInK(){
		// With a controller connected, the K sprite is swapped for KSprite before it fades in.
		if(ControllerDetector.me.ControllerConnected){
			KTutorial.GetComponent<SpriteRenderer>().sprite = KSprite;
		}
		float alpha = KTutorial.GetComponent<SpriteRenderer>().color.a;
		iTween.ValueTo(gameObject, iTween.Hash("from", alpha, "to", 1.0f, "time", 0.85f,
			"onupdate", "FadeInOutK"));
	}
	
	public void FadeOutK(){
		float alpha = KTutorial.GetComponent<SpriteRenderer>().color.a;
		iTween.ValueTo(gameObject, iTween.Hash("from", alpha, "to", 0.0f, "time", 0.85f,
			"onupdate", "FadeInOutK"));
	}

	public void FadeInAlt()
    {
		float alpha = AltTutorial.GetComponent<SpriteRenderer>().color.a;
		iTween.ValueTo(gameObject, iTween.Hash("from", alpha, "to", 1.0f, "time", 0.85f,
			                                       "onupdate", "FadeInOutAlt"));
    }

    public void FadeOutAlt()
    {
        // Needs an object named Collider6. Disabling its collider makes this fade run only once,
        // since later calls find it disabled.
        if (GameObject.Find("Collider6").GetComponent<Collider>().enabled)
        {
            GameObject.Find("Collider6").GetComponent<Collider>().enabled = false;
            float alpha = AltTutorial.GetComponent<SpriteRenderer>().color.a;
            iTween.ValueTo(gameObject, iTween.Hash("from", alpha, "to", 0.0f, "time", 0.85f,
			                                       "onupdate", "FadeInOutAlt"));
        }
    }
	
	void FadeInOutClock(float a){
		Color color = ClockTutorial.GetComponent<SpriteRenderer>().color;
		Color fadedColor = new Color(color.r, color.g, color.b, a);
		ClockTutorial.GetComponent<SpriteRenderer>().color = fadedColor;
	}
	
	/// <summary>
	/// The right sprite's colour is applied to all three sprites, so the left and WS sprites take
	/// its RGB as well as the new alpha.
	/// </summary>
	void FadeInOutRightAndLeft(float a){
		Color color = RightTutorial.GetComponent<SpriteRenderer>().color;
		Color fadedColor = new Color(color.r, color.g, color.b, a);
		RightTutorial.GetComponent<SpriteRenderer>().color = fadedColor;
		LeftTutorial.GetComponent<SpriteRenderer>().color = fadedColor;
		WSTutorial.GetComponent<SpriteRenderer>().color = fadedColor;
	}
	void FadeInOutLeft(float a){
		Color color = LeftTutorial.GetComponent<SpriteRenderer>().color;
		Color fadedColor = new Color(color.r, color.g, color.b, a);
		LeftTutorial.GetComponent<SpriteRenderer>().color = fadedColor;
	}
	void FadeInOutAlt(float a){
		Color color = AltTutorial.GetComponent<SpriteRenderer>().color;
		Color fadedColor = new Color(color.r, color.g, color.b, a);
		AltTutorial.GetComponent<SpriteRenderer>().color = fadedColor;
	}
	void FadeInOutK(float a){
		Color color = KTutorial.GetComponent<SpriteRenderer>().color;
		Color fadedColor = new Color(color.r, color.g, color.b, a);
		KTutorial.GetComponent<SpriteRenderer>().color = fadedColor;
	}
	
}
