/*
 * Runs a scripted ending when the player walks into this 3D trigger. The trigger disables itself
 * and starts Daughter, which freezes and hides the player, plays animations and timed captions,
 * then branches on the stage number into FirstEnding or SecondEnding. Each ending saves a cleared
 * level, sets WorldNum and starts CongratCalled, which totals the saved stats into a summary label
 * and fades it in. Only after that fade does isCongratCalled let Update watch for the jump button,
 * which starts CongratDismiss to fade out, stop the music and load the World scene. Screen tints
 * come from iTween calling FadeOutColor or RedColor by name on this object.
 */
using UnityEngine;
using System.Collections;

public class ColliderForDaughter : MonoBehaviour {
	
	/// <summary>
	/// Its whole GameObject is destroyed one second into Daughter.
	/// </summary>
	public BoxCollider Stopper;
	public GameObject DaughterBack;
	public GameObject DaughterAni;
	public GameObject Text1;
	public GameObject Text2;
	/// <summary>
	/// Both FadeOutColor and RedColor overwrite this sprite's color, so whichever tween ran last
	/// decides its tint.
	/// </summary>
	public GameObject Black;
	public GameObject Mirror;

	/// <summary>
	/// Only SecondEnding touches these: it disables the first two and enables the third.
	/// </summary>
	public BoxCollider Collider1;
	public BoxCollider Collider2;
	public BoxCollider Collider3;

	/// <summary>
	/// SecondEnding activates it, sends it ShouldStop, then slides it down.
	/// </summary>
	public GameObject Cube;

	/// <summary>
	/// SecondEnding reveals these in a staggered fade, dimming earlier ones as later ones appear.
	/// </summary>
	public GameObject E1;
	public GameObject E2;
	public GameObject E3;
	public GameObject E4;
	
	/// <summary>
	/// This is the summary panel: CongratInfo2 gets a heading chosen by WorldNum, CongratInfo3 gets
	/// the stats text, and all three fade in and out together.
	/// </summary>
	public GameObject CongratInfo1;
	public GameObject CongratInfo2;
	public GameObject CongratInfo3;


	// Use this for initialization
	void Start ()
	{

	}
	

	void OnTriggerEnter(Collider other)
	{
		// The tag check ignores every collider that is not the player.
		if (other.gameObject.tag == "Player")
		{
			// Disabling this collider first keeps a second contact from starting the sequence
			// again.
			GetComponent<Collider>().enabled = false;
			StartCoroutine("Daughter");	
		}
	}

	
	// Update is called once per frame
	void Update ()
	{
		// The flag stays false until CongratCalled finishes its fade-in, so an earlier jump press
		// does nothing.
		if (isCongratCalled)
		{


			if (RetsnomBinding.me.playerActions.Jump.WasPressed)
			{
				// CongratDismiss clears the flag at once, so later frames cannot start it a second
				// time.
				StartCoroutine("CongratDismiss");
			}

		}


	}


	/// <summary>
	/// This is set only at the end of CongratCalled and cleared at the start of CongratDismiss.
	/// </summary>
	bool isCongratCalled;

	IEnumerator CongratCalled()
	{

		// The loop sums keys Level0 through Level60; a key that was never saved adds 0 through the
		// default.
		int rabbitCollected = 0;
		int timeConsumed = 0;
		int clearedLevels = 0;


		for (int i = 0; i < 61; i++)
		{
			rabbitCollected += PlayerPrefs.GetInt("Level" + i + "RabbitCollected", 0);
			timeConsumed += PlayerPrefs.GetInt("Level" + i + "TimeConsumed", 0);
			clearedLevels += PlayerPrefs.GetInt("Level" + i + "Cleared", 0);
		}

		int zombiesKilled = PlayerPrefs.GetInt("ZombiesKilled", 0);


		// For example, 3725 seconds gives hours 1, minutes 125 / 60 = 2 and seconds 5, shown as
		// 01:02:05.
		int hours = timeConsumed / 3600;
		int minutes = timeConsumed % 3600 / 60;
		int seconds = timeConsumed % 60;

		// FirstEnding sets WorldNum to 4 and SecondEnding sets it to 1 before starting this
		// coroutine; any other value leaves CongratInfo2's text as it was.
		if (MusicSingleTone.me.WorldNum == 4)
		{
			CongratInfo2.GetComponent<UILabel>().text = AllTextController.instance.TextControl(7008);
		}
		else if (MusicSingleTone.me.WorldNum == 1)
		{
			CongratInfo2.GetComponent<UILabel>().text = AllTextController.instance.TextControl(8011);
		}


		// With at least one full hour the time reads hh:mm:ss; the bracketed hex codes are NGUI
		// color markup closed by [-].
		if (hours > 0)
		{
			CongratInfo3.GetComponent<UILabel>().text = "[FF7777]" + AllTextController.instance.TextControl(1055) + "[-]  :  [ceff55]" + rabbitCollected + "[-] " + AllTextController.instance.TextControl(1056) +
				"\n\n\n[FF7777]" + AllTextController.instance.TextControl(1057) + "[-]  :  [ceff55]" + hours.ToString("00") + ":" + minutes.ToString("00")  + ":"+ seconds.ToString("00") +  "[-] " + AllTextController.instance.TextControl(1058) + " [ceff55]" + clearedLevels + "[-] " + AllTextController.instance.TextControl(1059) +
					"\n\n\n[FF7777]" + AllTextController.instance.TextControl(1060) + "[-]  :  [ceff55]" + PlayerPrefs.GetInt("DeathNum", 0) +
					"\n\n\n[FF7777]" + AllTextController.instance.TextControl(1061) + "[-]  :  [ceff55]" + zombiesKilled;

		}
		else if (hours > 99)
		{
			CongratInfo3.GetComponent<UILabel>().text = "[FF7777]" + AllTextController.instance.TextControl(1055) + "[-]  :  [ceff55]" + rabbitCollected + "[-] " + AllTextController.instance.TextControl(1056) +
				"\n\n\n[FF7777]" + AllTextController.instance.TextControl(1057) + "[-]  :  [ceff55]" + hours.ToString("000") + ":" + minutes.ToString("00")  + ":"+ seconds.ToString("00") +  "[-] " + AllTextController.instance.TextControl(1058) + " [ceff55]" + clearedLevels + "[-] " + AllTextController.instance.TextControl(1059) +
				"\n\n\n[FF7777]" + AllTextController.instance.TextControl(1060) + "[-]  :  [ceff55]" + PlayerPrefs.GetInt("DeathNum", 0) +
				"\n\n\n[FF7777]" + AllTextController.instance.TextControl(1061) + "[-]  :  [ceff55]" + zombiesKilled;
		
		}
		else
		{
			// With under an hour the hour field is dropped, so 125 seconds shows as 02:05.
			CongratInfo3.GetComponent<UILabel>().text = "[FF7777]" + AllTextController.instance.TextControl(1055) + "[-]  :  [ceff55]" + rabbitCollected + "[-] " + AllTextController.instance.TextControl(1056) +
				"\n\n\n[FF7777]" + AllTextController.instance.TextControl(1057) + "[-]  :  [ceff55]" + minutes.ToString("00") + ":" + seconds.ToString("00") +  "[-] " + AllTextController.instance.TextControl(1058) + " [ceff55]" + clearedLevels + "[-] " + AllTextController.instance.TextControl(1059) +
				"\n\n\n[FF7777]" + AllTextController.instance.TextControl(1060) + "[-]  :  [ceff55]" + PlayerPrefs.GetInt("DeathNum", 0) +
				"\n\n\n[FF7777]" + AllTextController.instance.TextControl(1061) + "[-]  :  [ceff55]" + zombiesKilled;
		}


		// RedColor from 1 to 0 turns Black from opaque red, where SecondEnding left it, to opaque
		// black over one second.
		if (MusicSingleTone.me.WorldNum == 1)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 1f, "onupdate", "RedColor"));
		}

		yield return new WaitForSeconds(1f);

		// Each panel fades to full alpha while rising 20 units from its current local position
		// over the same 0.5 s.
		TweenAlpha.Begin(CongratInfo1, 0.5f, 1f);
		TweenAlpha.Begin(CongratInfo2, 0.5f, 1f);
		TweenAlpha.Begin(CongratInfo3, 0.5f, 1f);

		TweenPosition.Begin(CongratInfo1, 0.5f, new Vector3(CongratInfo1.transform.localPosition.x, CongratInfo1.transform.localPosition.y + 20f, CongratInfo1.transform.localPosition.z));
		TweenPosition.Begin(CongratInfo2, 0.5f, new Vector3(CongratInfo2.transform.localPosition.x, CongratInfo2.transform.localPosition.y + 20f, CongratInfo2.transform.localPosition.z));
		TweenPosition.Begin(CongratInfo3, 0.5f, new Vector3(CongratInfo3.transform.localPosition.x, CongratInfo3.transform.localPosition.y + 20f, CongratInfo3.transform.localPosition.z));


		// Waiting out the 0.5 s rise before setting the flag means a dismissal never starts
		// mid-tween, so its 20-unit drop returns the panels to where they began.
		yield return new WaitForSeconds(0.5f);

		isCongratCalled = true;


	}

	IEnumerator CongratDismiss()
	{
		isCongratCalled = false;
		
		TweenAlpha.Begin(CongratInfo1, 1f, 0f);
		TweenAlpha.Begin(CongratInfo2, 1f, 0f);
		TweenAlpha.Begin(CongratInfo3, 1f, 0f);
		

		// This mirrors the fade-in: over 1 s each panel drops 20 units and fades to alpha 0.
		TweenPosition.Begin(CongratInfo1, 1f, new Vector3(CongratInfo1.transform.localPosition.x, CongratInfo1.transform.localPosition.y - 20f, CongratInfo1.transform.localPosition.z));
		TweenPosition.Begin(CongratInfo2, 1f, new Vector3(CongratInfo2.transform.localPosition.x, CongratInfo2.transform.localPosition.y - 20f, CongratInfo2.transform.localPosition.z));
		TweenPosition.Begin(CongratInfo3, 1f, new Vector3(CongratInfo3.transform.localPosition.x, CongratInfo3.transform.localPosition.y - 20f, CongratInfo3.transform.localPosition.z));


		MusicSingleTone.me.StartCoroutine("StopBGM");
		

		// The 3.1 s wait outlasts the 1 s fade-out before the loading screen appears and the World
		// scene starts loading asynchronously.
		yield return new WaitForSeconds(3.1f);

		LoadingScreen.show();
		LoadingAni.showAni();
		Application.LoadLevelAsync("World");


	}
	
	
	IEnumerator Daughter()
	{
		// Controller and music flags are set before anything moves, and the animator's Speed is
		// zeroed so the player stands still.
		Controller.me.keyHolded = true;
		MusicSingleTone.me.IsItEnding = true;
		PlatformerController.me.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);

		// Flipping only when facing left leaves the player facing right in every case.
		if (!PlatformerController.me.facingRight)
		{
			PlatformerController.me.Flip();
		}

		yield return new WaitForSeconds(1f);
		
		Controller.me.isHeStoppedForAnimation = true;

		Destroy(Stopper.gameObject);
		CameraFollowPlayer.me.lookingRoom = true;

		yield return new WaitForSeconds(0.2f);
		
		// A 0.1 s fade to alpha 0 hides the player while the daughter animation plays.
		TweenAlpha.Begin(PlatformerController.me.gameObject, 0.1f, 0f);

		DaughterAni.GetComponent<Animator>().SetTrigger("Father");
		
		yield return new WaitForSeconds(3f);

		TextUnder.me.MessageOn(AllTextController.instance.TextControl(7001));
		
		// Calling Stop before Play restarts the clip from the beginning even if it was already
		// playing.
		GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(7f);

		DaughterAni.GetComponent<Animator>().SetTrigger("Start");

		yield return new WaitForSeconds(2f);
		
		TweenAlpha.Begin(DaughterBack, 1f, 1f);
		
		yield return new WaitForSeconds(5f);
		
		// FadeOutColor from 0 to 1 takes Black from transparent to opaque black over 4 s; the 6 s
		// wait lets it finish before the captions start.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 4f, "onupdate", "FadeOutColor"));

		yield return new WaitForSeconds(6f);
		
		// Each caption pair follows one pattern: set both texts, fade Text1 in, later fade Text2
		// in, then fade both out before the next pair.
		Text1.GetComponent<UILabel>().text = AllTextController.instance.TextControl(7002);
		Text2.GetComponent<UILabel>().text = AllTextController.instance.TextControl(7003);
		TweenAlpha.Begin(Text1, 1f, 1f);
		
		yield return new WaitForSeconds(5f);
		
		TweenAlpha.Begin(Text2, 1f, 1f);
		
		yield return new WaitForSeconds(5f);
		
		TweenAlpha.Begin(Text1, 1f, 0f);
		TweenAlpha.Begin(Text2, 1f, 0f);
		
		yield return new WaitForSeconds(3f);
		
		Text1.GetComponent<UILabel>().text = AllTextController.instance.TextControl(7004);
		Text2.GetComponent<UILabel>().text = AllTextController.instance.TextControl(7005);
		TweenAlpha.Begin(Text1, 1f, 1f);
		
		yield return new WaitForSeconds(7f);
		
		TweenAlpha.Begin(Text2, 1f, 1f);
		
		yield return new WaitForSeconds(5f);
		
		TweenAlpha.Begin(Text1, 1f, 0f);
		TweenAlpha.Begin(Text2, 1f, 0f);
		
		yield return new WaitForSeconds(5f);
		
		// Stage 50 leads to FirstEnding and stage 59 to SecondEnding; any other value starts
		// neither.
		if (MusicSingleTone.me.StageNum == 50)
		{
			StartCoroutine("FirstEnding");
		}
		else if (MusicSingleTone.me.StageNum == 59)
		{
			StartCoroutine("SecondEnding");
		}
		
	}


	IEnumerator FirstEnding()
	{

		Text1.GetComponent<UILabel>().text = AllTextController.instance.TextControl(7006);
		Text2.GetComponent<UILabel>().text = AllTextController.instance.TextControl(7007);
		
		TweenAlpha.Begin(Text1, 1f, 1f);

		yield return new WaitForSeconds(3f);

		TweenAlpha.Begin(Text2, 1f, 1f);
		
		yield return new WaitForSeconds(5f);
		
		TweenAlpha.Begin(Text1, 1f, 0f);
		TweenAlpha.Begin(Text2, 1f, 0f);

		// Level 51's clear flag is saved and reported to SteamScript with the same number.
		PlayerPrefsElite.SetInt("Level51Cleared", 1);
		SteamScript.me.WorldClearStatusChange(51);

		yield return new WaitForSeconds(3f);

		// A WorldNum of 4 makes CongratCalled pick text 7008 for CongratInfo2.
		MusicSingleTone.me.WorldNum = 4;
		StartCoroutine("CongratCalled");


	}

	IEnumerator SecondEnding()
	{

		Collider1.enabled = false;
		Collider2.enabled = false;
		Collider3.enabled = true;

		yield return new WaitForSeconds(1f);

		Text1.GetComponent<UILabel>().text = AllTextController.instance.TextControl(8001);
		
		TweenAlpha.Begin(Text1, 1f, 1f);


		yield return new WaitForSeconds(2f);


		// The player is placed at a fixed x and y, keeping its z, and made visible again after
		// Daughter hid it.
		PlatformerController.me.transform.position = new Vector3(-5.83f, 0.085f, PlatformerController.me.transform.position.z);
		TweenAlpha.Begin(PlatformerController.me.gameObject, 0.1f, 1f);



		// Flipping only when facing right leaves the player facing left before control resumes.
		if (PlatformerController.me.facingRight)
		{
			PlatformerController.me.Flip();
		}

		
		// This undoes the animation stop that Daughter set.
		Controller.me.isHeStoppedForAnimation = false;

		PlatformerController.me.MoveHim(15, -1);




		yield return new WaitForSeconds(2f);

		TweenAlpha.Begin(Text1, 1f, 0f);


		yield return new WaitForSeconds(2f);
		
		// FadeOutColor from 1 to 0 clears the black overlay over 3 s while the camera leaves its
		// room view.
		iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 3f, "onupdate", "FadeOutColor"));

		CameraFollowPlayer.me.lookingRoom = false;

		yield return new WaitForSeconds(7f);

		Cube.SetActive(true);

		yield return new WaitForSeconds(4f);

		Cube.SendMessage("ShouldStop");

		yield return new WaitForSeconds(0.5f);

		// Over 15 s the cube slides 1.8 units down from its current world position.
		TweenPosition.Begin(Cube, 15f, new Vector3(Cube.transform.position.x, Cube.transform.position.y - 1.8f, Cube.transform.position.z));


		yield return new WaitForSeconds(1f);


		// This darkens the screen back to opaque black over 4 s before the next captions.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 4f, "onupdate", "FadeOutColor"));



		yield return new WaitForSeconds(6f);

		Text1.GetComponent<UILabel>().text = AllTextController.instance.TextControl(8002);
		Text2.GetComponent<UILabel>().text = AllTextController.instance.TextControl(8003);

		TweenAlpha.Begin(Text1, 1f, 1f);

		yield return new WaitForSeconds(7f);

		TweenAlpha.Begin(Text2, 1f, 1f);

		MusicSingleTone.me.StartCoroutine("StopBGMSurely", 5f);


		yield return new WaitForSeconds(7f);

		TweenAlpha.Begin(Text1, 1f, 0f);
		TweenAlpha.Begin(Text2, 1f, 0f);

		yield return new WaitForSeconds(3f);
		
		Text1.GetComponent<UILabel>().text = AllTextController.instance.TextControl(8004);
		Text2.GetComponent<UILabel>().text = AllTextController.instance.TextControl(8005);

		TweenAlpha.Begin(Text1, 1f, 1f);

		MusicSingleTone.me.PlayBGMWithIndex(0);

		yield return new WaitForSeconds(7f);

		TweenAlpha.Begin(Text2, 1f, 1f);

		yield return new WaitForSeconds(7f);

		TweenAlpha.Begin(Text1, 1f, 0f);
		TweenAlpha.Begin(Text2, 1f, 0f);

		yield return new WaitForSeconds(4f);

		// Over 2 s the mirror fades in, and over 14 s it sinks 1.5 units in local space while its
		// animations fire.
		TweenAlpha.Begin(Mirror, 2f, 1f);
		Mirror.GetComponent<Animator>().SetTrigger("On");

		TweenPosition.Begin(Mirror, 14f, new Vector3(Mirror.transform.localPosition.x, Mirror.transform.localPosition.y - 1.5f, Mirror.transform.localPosition.z));


		yield return new WaitForSeconds(3f);

		Mirror.GetComponent<Animator>().SetTrigger("Start");


		yield return new WaitForSeconds(5f);

		// RedColor from 0 to 1 takes Black from opaque black to opaque red over 3 s while the
		// mirror fades out.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 3f, "onupdate", "RedColor"));

		TweenAlpha.Begin(Mirror, 1f, 0f);

		yield return new WaitForSeconds(4f);

		Text1.GetComponent<UILabel>().text = AllTextController.instance.TextControl(8006);
		Text2.GetComponent<UILabel>().text = AllTextController.instance.TextControl(8007);

		TweenAlpha.Begin(Text1, 1f, 1f);

		yield return new WaitForSeconds(7f);

		TweenAlpha.Begin(Text2, 1f, 1f);

		yield return new WaitForSeconds(6f);

		TweenAlpha.Begin(Text1, 1f, 0f);
		TweenAlpha.Begin(Text2, 1f, 0f);

		yield return new WaitForSeconds(3f);

		// In the staggered reveal each new E object goes to full alpha, while E1 drops to 0.5 and
		// then 0.25 and E2 drops to 0.5.
		TweenAlpha.Begin(E1, 1f, 1f);

		yield return new WaitForSeconds(3f);

		TweenAlpha.Begin(E1, 0.5f, 0.5f);
		TweenAlpha.Begin(E2, 1f, 1f);

		yield return new WaitForSeconds(3f);
		
		TweenAlpha.Begin(E1, 0.5f, 0.25f);
		TweenAlpha.Begin(E2, 0.5f, 0.5f);
		TweenAlpha.Begin(E3, 1f, 1f);

		yield return new WaitForSeconds(5f);

		TweenAlpha.Begin(E4, 1f, 1f);

		// Stop then Play restarts E4's sound from the start.
		E4.GetComponent<AudioSource>().Stop();
		E4.GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(4f);

		Text1.GetComponent<UILabel>().text = AllTextController.instance.TextControl(8008);
		TweenAlpha.Begin(Text1, 1f, 1f);

		yield return new WaitForSeconds(7f);

		// The last caption and all four E objects fade out together over 1 s.
		TweenAlpha.Begin(Text1, 1f, 0f);
		TweenAlpha.Begin(E1, 1f, 0f);
		TweenAlpha.Begin(E2, 1f, 0f);
		TweenAlpha.Begin(E3, 1f, 0f);
		TweenAlpha.Begin(E4, 1f, 0f);

		yield return new WaitForSeconds(6f);


		Text1.GetComponent<UILabel>().text = AllTextController.instance.TextControl(8009);
		Text2.GetComponent<UILabel>().text = AllTextController.instance.TextControl(8010);

		TweenAlpha.Begin(Text1, 1f, 1f);

		yield return new WaitForSeconds(5f);

		TweenAlpha.Begin(Text2, 1f, 1f);


		yield return new WaitForSeconds(5f);


		TweenAlpha.Begin(Text1, 1f, 0f);
		TweenAlpha.Begin(Text2, 1f, 0f);


		// Level 60's clear flag is saved and reported to SteamScript with the same number.
		PlayerPrefsElite.SetInt("Level60Cleared", 1);
		SteamScript.me.WorldClearStatusChange(60);

		yield return new WaitForSeconds(3f);

		// A WorldNum of 1 makes CongratCalled pick text 8011 and fade the red overlay back to
		// black.
		MusicSingleTone.me.WorldNum = 1;
		StartCoroutine("CongratCalled");


	}

	/// <summary>
	/// iTween's onupdate passes the tweened value each frame; it becomes the alpha of pure black,
	/// so 0 is transparent and 1 is opaque black.
	/// </summary>
	void FadeOutColor(float a)
	{
		Color c = new Color(0, 0, 0, a);
		
		Black.GetComponent<SpriteRenderer>().color = c;
	}

	/// <summary>
	/// Alpha stays at 1 and the tweened value goes into the red channel, so 0 is opaque black and 1
	/// is opaque full red.
	/// </summary>
	void RedColor(float a)
	{
		Color c = new Color(a, 0, 0, 1f);
		
		Black.GetComponent<SpriteRenderer>().color = c;
	}
	
}
