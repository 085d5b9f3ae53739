/*
 * Runs a pause menu as a small state machine built on NGUI labels and tweens. Each frame, Update
 * reads the bound player actions and picks a coroutine from depthIndex (which panel is open) and
 * cursorIndex (which row is lit). Each transition coroutine holds isAniMoving while it fades one
 * panel out and the next in, slides this object by 20 units, and sets the new depthIndex only at
 * the end. The top panel has two layouts, chosen by Controller.me.SceneNum being 101 or not.
 * Settings are written to PlayerPrefs, and applying graphics or language, resetting saves, exiting
 * or restarting ends in an asynchronous scene load.
 */
using UnityEngine;
using System.Collections;

public class MenuCall : MonoBehaviour {

	/// <summary>
	/// Static handle assigned in Awake. If a scene holds more than one MenuCall, it points at
	/// whichever woke last.
	/// </summary>
	public static MenuCall me;

	/// <summary>
	/// Scene objects set in the Inspector. Most carry a UILabel that Start fills. Each is shown,
	/// hidden or highlighted only by tweening its alpha: 1 for the lit row, 0.25 for other rows and
	/// 0 for hidden.
	/// </summary>
	public GameObject ResumeButton;
	public GameObject StatsButton;
	public GameObject RESTARTButton;
	public GameObject OptionsButton;
	public GameObject ExitButton;
	/// <summary>
	/// Filled with the summed save statistics by StatsButtonChosen and shown alone at depth 9.
	/// </summary>
	public GameObject StatsText;
	public GameObject SoundButton;
	public GameObject GraphicsButton;
	/// <summary>
	/// Shared by the graphics panel (depth 10) and the language panel (depth 11). ModeChange,
	/// LanguageChange and the two ...ButtonChosen coroutines write a "&lt;  value  &gt;" selector
	/// into it. ApplyText and Caution2Text form the second row of both panels.
	/// </summary>
	public GameObject GraphicsText;
	public GameObject ApplyText;
	public GameObject Caution2Text;
	public GameObject CreditButton;
	public GameObject HowToPlayButton;
	public GameObject ResetButton;
	public GameObject LanguageButton;
	public GameObject MusicButton;
	public GameObject SFXButton;
	/// <summary>
	/// CautionButton, CancelButton and ClearButton serve both the save-reset confirmation (depth 4)
	/// and the quit confirmation (depth 7). ClearButtonChosen and RealQuitButtonChosen each rewrite
	/// the Caution and Clear texts before showing them. CautionButton is a message and is never a
	/// cursor row.
	/// </summary>
	public GameObject CautionButton;
	public GameObject CancelButton;
	public GameObject ClearButton;
	/// <summary>
	/// Only one of the two sprites is faded in, chosen by the current I2 language. HowToPlayToTwo
	/// fades both out, because either one may be showing.
	/// </summary>
	public GameObject HowToPlaySprite;
	public GameObject HowToPlaySprite_Kor;
	/// <summary>
	/// Credit pages: Credit1 alone is depth 5, Credit2 alone is depth 6, and Credit3 with Credit4
	/// together are depth 60.
	/// </summary>
	public GameObject Credit1Button;
	public GameObject Credit2Button;
	public GameObject Credit3Button;
	public GameObject Credit4Button;
	/// <summary>
	/// Last row of the top panel in both layouts. Start also borrows its x and z to line up
	/// OptionsButton.
	/// </summary>
	public GameObject RealQuitButton;
	
	/// <summary>
	/// 1-based row lit in the open panel. Each transition sets it back to 1, matching the row that
	/// transition fades in at alpha 1.
	/// </summary>
	int cursorIndex = 1;
	/// <summary>
	/// Panel that takes input: 1 top, 2 options, 3 sound, 4 reset confirm, 5/6/60 credit pages, 7
	/// quit confirm, 8 how-to-play, 9 stats, 10 graphics, 11 language. EscapeButtonClicked never
	/// sets it, so it must be 1 whenever the menu closes without loading a scene.
	/// </summary>
	int depthIndex = 1;
	/// <summary>
	/// Pending graphics choice: 1 means fullscreen at the current desktop resolution, and 2 to 6
	/// are windowed sizes from 640x360 up to 2560x1440. Only ApplyGraphics acts on it and saves it
	/// as "ResolutionMode".
	/// </summary>
	int resolutionIndex = 1;
	/// <summary>
	/// True from the end of DEMOInfoCalled until DEMOInfoDismiss reaches its load. While it is set,
	/// a Jump press starts the dismissal.
	/// </summary>
	bool isDEMOCalled;
	public GameObject DEMOInfo;
	/// <summary>
	/// 1 and 2 are the two languages ApplyLanguage() can apply. It wraps between them.
	/// </summary>
	int languageIndex = 1;

	/// <summary>
	/// Set only after the opening fade finishes. It gates cursor, value and confirm input, and it
	/// turns the Menu and Flip actions into "back" instead of "open".
	/// </summary>
	bool isMenuCalled;
	/// <summary>
	/// Input lock held by every transition. Each tween's target is computed from the current
	/// localPosition, so two overlapping transitions would stack their 20-unit slides and leave the
	/// menu off its rest position.
	/// </summary>
	bool isAniMoving;

	/// <summary>
	/// Edge trigger for vertical input: holding Up or Down moves the cursor once. Both axes must
	/// read exactly 0 before the next move is accepted.
	/// </summary>
	bool backToZero = true;
	/// <summary>
	/// The same edge trigger for Left/Right, so a held direction steps a volume, resolution or
	/// language value only once.
	/// </summary>
	bool backToZeroH = true;
	// Use this for initialization
	void Awake ()
	{
		me = this;
	}
	/// <summary>
	/// Localises every label from AllTextController, then adjusts the Exit text and the Options
	/// position for the current scene. Texts set here can later be overwritten by the panels that
	/// reuse labels.
	/// </summary>
	void Start()
	{
		ResumeButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1022);
		StatsButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1023);
		OptionsButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1024);
		ExitButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1025);
		RealQuitButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1026);
		SoundButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1027);
		GraphicsButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1028);
		ApplyText.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1029);
		Caution2Text.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1030);
		CreditButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1031);
		HowToPlayButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1032);
		ResetButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1033);
		LanguageButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1052);
		MusicButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1034);
		SFXButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1035);
		CautionButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1036);
		CancelButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1037);
		ClearButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1038);
		RESTARTButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1039);

		// In scene 100 the Exit row shows text 1040 instead of 1025. ExitButtonChosen likewise
		// handles scene 100 with its own branch.
		if (Controller.me.SceneNum == 100) {
			ExitButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1040);
		}

		// In scene 101 Options is the third row (after Resume and Stats), so it sits at y -90.
		// Elsewhere it is the fourth row (after Resume, Restart and Exit) at y -160. In both cases
		// x and z come from RealQuitButton so the column stays aligned.
		if (Controller.me.SceneNum == 101) {
			OptionsButton.transform.localPosition = new Vector3 (RealQuitButton.transform.localPosition.x, -90f, RealQuitButton.transform.localPosition.z);
		} else {
			OptionsButton.transform.localPosition = new Vector3 (RealQuitButton.transform.localPosition.x, -160f, RealQuitButton.transform.localPosition.z);
		}
	}


	
	// Update is called once per frame
	void Update ()
	{
        // Re-arms vertical movement only when both Up and Down are fully released. A value of 0.3
        // on either keeps it disarmed, even though 0.3 is below the 0.5 needed to move.
        if (RetsnomBinding.me.playerActions.Up.Value == 0 && RetsnomBinding.me.playerActions.Down.Value == 0) {
			backToZero = true;
		}

        if (RetsnomBinding.me.playerActions.Left.Value == 0 && RetsnomBinding.me.playerActions.Right.Value == 0) {
			backToZeroH = true;
		}

		// The DEMO overlay answers a Jump press rather than a release, and only once its opening
		// animation has finished.
		if (isDEMOCalled && !isAniMoving) {
            if (RetsnomBinding.me.playerActions.Jump.WasPressed) {
				StartCoroutine("DEMOInfoDismiss");
			}
		}

		// While a transition runs, every menu input below is ignored, including Menu, movement and
		// confirm.
		if (!isAniMoving) {
            // Menu opens a closed menu. While open, Menu or a Flip release goes back one level:
            // depth 1 resumes the game, stats and credits return to the top panel, and the option
            // sub-panels return to the options list.
            if (RetsnomBinding.me.playerActions.Menu.WasPressed || (isMenuCalled && RetsnomBinding.me.playerActions.Flip.WasReleased)) {
				if (!isMenuCalled) {
					StartCoroutine("EscapeButtonClicked");
				}else{
					if (depthIndex == 1) {
						StartCoroutine("ResumeButtonChosen");
					}else if (depthIndex == 2) {
						StartCoroutine("TwoToOne");
					}else if (depthIndex == 3) {
						StartCoroutine("MusicToTwo");
					}else if (depthIndex == 4) {
						StartCoroutine("DeleteToTwo");
					}else if (depthIndex == 5) {
						StartCoroutine("Credits1ToOne");
					}else if (depthIndex == 6) {
						StartCoroutine("Credits2ToOne");
					}else if (depthIndex == 60) {
						StartCoroutine("Credits4ToOne");
					}else if (depthIndex == 7) {
						StartCoroutine("RealQuitToOne");
					}else if (depthIndex == 8) {
						StartCoroutine("HowToPlayToTwo");
					}else if (depthIndex == 9) {
						StartCoroutine("StatsToOne");
					}else if (depthIndex == 10) {
						StartCoroutine("GraphicsToTwo");
					}else if (depthIndex == 11) {
						StartCoroutine("LanguageToTwo");
					}
				}
			}

            // An axis value above 0.5 counts as a push. Credit pages (5, 6, 60), how-to-play (8)
            // and stats (9) have no rows, so these depths ignore Up. The quit confirm (7) reuses
            // the Cancel/Clear rows of the reset confirm, so it shares CursorClicked4.
            if (RetsnomBinding.me.playerActions.Up.Value > 0.5f && isMenuCalled && backToZero) {
				backToZero = false;
				if (depthIndex == 1) {
					CursorClicked(true);
				}else if (depthIndex == 2) {
					CursorClicked2(true);
				}else if (depthIndex == 3) {
					CursorClicked3(true);
				}else if (depthIndex == 4) {
					CursorClicked4(true);
				}else if(depthIndex == 5 || depthIndex == 6 || depthIndex == 60){
					//do nothing
				}else if (depthIndex == 7) {
					CursorClicked4(true);
				}else if (depthIndex == 10 || depthIndex == 11) {
					CursorClicked5(true);
				}
			}
			
            // Mirrors the Up branch, passing isUp false so the cursor moves one row down.
            if (RetsnomBinding.me.playerActions.Down.Value > 0.5f && isMenuCalled && backToZero) {
				backToZero = false;
				if (depthIndex == 1) {
					CursorClicked(false);
				}else if (depthIndex == 2) {
					CursorClicked2(false);
				}else if (depthIndex == 3) {
					CursorClicked3(false);
				}else if (depthIndex == 4) {
					CursorClicked4(false);
				}else if(depthIndex == 5 || depthIndex == 6 || depthIndex == 60){
					//do nothing
				}else if (depthIndex == 7) {
					CursorClicked4(false);
				}else if (depthIndex == 10 || depthIndex == 11) {
					CursorClicked5(false);
				}
			}

            // Left and Right only act on rows that hold a value: music or SFX volume at depth 3,
            // and the selector row (cursor 1) of the graphics and language panels. On the Apply
            // row they do nothing.
            if (RetsnomBinding.me.playerActions.Left.Value > 0.5f && isMenuCalled && backToZeroH) {
				backToZeroH = false;
				if (depthIndex == 3){
					if (cursorIndex == 1){
						MusicButtonChosen(false);
					}else if (cursorIndex == 2){
						SFXButtonChosen(false);
					}
				}else if (depthIndex == 10){
					if (cursorIndex == 1){
						ModeChange(false);
					}
				}else if(depthIndex == 11){
					if (cursorIndex == 1){
						LanguageChange(false);
					}
				}
			}
            // Right steps each value forward, and Left steps it back through the same wrapping
            // ranges.
            if (RetsnomBinding.me.playerActions.Right.Value > 0.5f && isMenuCalled && backToZeroH) {
				backToZeroH = false;
				if (depthIndex == 3){
					if (cursorIndex == 1){
						MusicButtonChosen(true);
					}else if (cursorIndex == 2){
						SFXButtonChosen(true);
					}
				}else if (depthIndex == 10){
					if (cursorIndex == 1){
						ModeChange(true);
					}
				}else if(depthIndex == 11){
					if (cursorIndex == 1){
						LanguageChange(true);
					}
				}
			}


            // Confirm acts on the release of Jump, and only once the menu is open. What each row
            // does depends on the depth and, at depth 1, on the scene layout.
            if (RetsnomBinding.me.playerActions.Jump.WasReleased && isMenuCalled) {
				if (depthIndex == 1) {
					// Scene-101 top panel: Resume, Stats, Options, Credits, Quit.
					if (Controller.me.SceneNum == 101){
						if (cursorIndex == 1) {
							StartCoroutine("ResumeButtonChosen");
						}else if (cursorIndex == 2) {
							StartCoroutine("StatsButtonChosen");
						}else if (cursorIndex == 3) {
							StartCoroutine("OptionsButtonChosen");
						}else if (cursorIndex == 4) {
							StartCoroutine("CreditsButtonChosen");
						}else if (cursorIndex == 5) {
							StartCoroutine("RealQuitButtonChosen");
						}
					}else{
						// Top panel for other scenes: Resume, Restart, Exit, Options, Quit.
						// Options is fourth here, matching its lower position set in Start.
						if (cursorIndex == 1) {
							StartCoroutine("ResumeButtonChosen");
						}else if (cursorIndex == 2) {
							StartCoroutine("RestartButtonChosen");
						}else if (cursorIndex == 3) {
							StartCoroutine("ExitButtonChosen");
						}else if (cursorIndex == 4) {
							StartCoroutine("OptionsButtonChosen");
						}else if (cursorIndex == 5) {
							StartCoroutine("RealQuitButtonChosen");
						}
					}
				}else if (depthIndex == 2) {
					// Options panel rows: Sound, Graphics, How to play, Language, Reset.
					if (cursorIndex == 1) {
						StartCoroutine("SoundButtonChosen");
					}else if (cursorIndex == 2) {
						StartCoroutine("GraphicsButtonChosen");
					}else if (cursorIndex == 3) {
						StartCoroutine("HowToPlayButtonChosen");
					}else if (cursorIndex == 4) {
						StartCoroutine("LanguageButtonChosen");
					}else if (cursorIndex == 5) {
						StartCoroutine("ClearButtonChosen");
					}
				}else if (depthIndex == 3) {
					// On the sound panel, confirm does the same as Right and steps the lit value
					// up by one.
					if (cursorIndex == 1) {
						MusicButtonChosen(true);
					}else if (cursorIndex == 2) {
						SFXButtonChosen(true);
					}
				}else if (depthIndex == 4) {
					// Reset confirmation: row 1 (Cancel, lit on entry) backs out, and only row 2
					// wipes the save.
					if (cursorIndex == 1) {
						StartCoroutine("DeleteToTwo");
					}else if (cursorIndex == 2) {
						StartCoroutine("DeleteButtonChosen");
					}
				}else if (depthIndex == 5) {
					// Jump cycles the credit pages 5 → 6 → 60 → 5 without end. Only Menu or Flip
					// leaves them.
					StartCoroutine("Credits1To2");
				}else if (depthIndex == 6) {
					StartCoroutine("Credits2To4");
				}else if (depthIndex == 60) {
					StartCoroutine("Credits4To1");
				}else if (depthIndex == 7) {
					// Quit confirmation: Cancel is row 1, and row 2 quits the application.
					if (cursorIndex == 1) {
						StartCoroutine("RealQuitToOne");
					}else if (cursorIndex == 2) {
						StartCoroutine("QuitYesButtonChosen");
					}
				}else if (depthIndex == 10) {
					// On the graphics and language panels, confirm on the selector row steps
					// forward like Right, and row 2 applies the choice.
					if (cursorIndex == 1) {
						ModeChange(true);
					}else if (cursorIndex == 2) {
						StartCoroutine("ApplyGraphics");
					}
				}else if (depthIndex == 11) {
					if (cursorIndex == 1) {
						LanguageChange(true);
					}else if (cursorIndex == 2) {
						StartCoroutine("ApplyLanguage");
					}
				}
			}
		}
	}




	/// <summary>
	/// Freezes the game the same way EscapeButtonClicked does, shows the DEMOInfo overlay, and
	/// after 0.5 s arms isDEMOCalled so Update's Jump check can start DEMOInfoDismiss.
	/// </summary>
	IEnumerator DEMOInfoCalled(){

		isAniMoving = true;
		Controller.me.PauseTheGame ();
		Controller.me.keyHolded = true;
		Clock.me.StopTimer ();
		TextUnder.me.MessageOff ();
		cursorIndex = 1;
		
		TweenAlpha.Begin (DEMOInfo, 0.5f, 1f);

		// Every reveal slides this object up 20 and every hide slides it down 20, so a
		// hide-then-reveal transition ends where it began. For example, y 0 becomes 20 while the
		// menu is open and returns to 0 on close.
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));

		// The wait matches the 0.5 s tween duration, so the lock is released only after the
		// overlay is fully shown.
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));

		isDEMOCalled = true;
		isAniMoving = false;
	}
	
	/// <summary>
	/// Fades the overlay and the screen to black, waits 2 s, undoes the pause, restarts the clock,
	/// stops the background music, and after another 0.5 s loads the "World" scene asynchronously
	/// behind the loading screen.
	/// </summary>
	IEnumerator DEMOInfoDismiss(){
		isAniMoving = true;
		TweenAlpha.Begin (DEMOInfo, 0.5f, 0f);
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));

		CameraFollowPlayer.me.BlackAlphaForPauseToSceneChange ();
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(2f));
		
		isDEMOCalled = false;
		
		// Same PauseTheGame call that DEMOInfoCalled made on entry, issued before the clock
		// resumes.
		Controller.me.PauseTheGame ();
		Clock.me.ResumeTimer ();
		
		MusicSingleTone.me.StartCoroutine ("StopBGMSurely", 0.4f);
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		isAniMoving = false;

		// Copies the world number into MusicSingleTone before the load starts. The lock is cleared
		// first, and isDEMOCalled stays false from here on.
		MusicSingleTone.me.WorldNum = Controller.me.WorldNum;
		LoadingScreen.show();
		LoadingAni.showAni();
		Application.LoadLevelAsync ("World");
	}
	
	/// <summary>
	/// Opens the menu: pauses the game, stops the clock, hides the TextUnder message, darkens the
	/// screen, and fades in the top panel with row 1 lit.
	/// </summary>
	IEnumerator EscapeButtonClicked(){

		isAniMoving = true;
		Controller.me.PauseTheGame ();
		// keyHolded is set on Controller before the menu is shown. Nothing in this class clears
		// it.
		Controller.me.keyHolded = true;
		Clock.me.StopTimer ();
		TextUnder.me.MessageOff ();
		cursorIndex = 1;

		// Darkens the screen behind the menu. ResumeButtonChosen passes false to undo it.
		CameraFollowPlayer.me.BlackAlphaForPause (true);

		if (Controller.me.SceneNum == 101){
			TweenAlpha.Begin (ResumeButton, 0.5f, 1f);
			TweenAlpha.Begin (StatsButton, 0.5f, 0.25f);
			TweenAlpha.Begin (OptionsButton, 0.5f, 0.25f);
			TweenAlpha.Begin (CreditButton, 0.5f, 0.25f);
			TweenAlpha.Begin (RealQuitButton, 0.5f, 0.25f);
		}else{
			TweenAlpha.Begin (ResumeButton, 0.5f, 1f);
			TweenAlpha.Begin (RESTARTButton, 0.5f, 0.25f);
			TweenAlpha.Begin (OptionsButton, 0.5f, 0.25f);
			TweenAlpha.Begin (ExitButton, 0.5f, 0.25f);
			TweenAlpha.Begin (RealQuitButton, 0.5f, 0.25f);
		}

		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));

		// isMenuCalled becomes true only once the panel is fully in, so cursor and confirm input
		// cannot act on a half-faded menu.
		isMenuCalled = true;
		isAniMoving = false;
	}
	
	/// <summary>
	/// Back from stats to the top panel. Stats exists only in the scene-101 layout, so the 101 row
	/// set is restored with no scene check.
	/// </summary>
	IEnumerator StatsToOne(){
		isAniMoving = true;

		TweenAlpha.Begin (StatsText, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		
		cursorIndex = 1;

		TweenAlpha.Begin (ResumeButton, 0.5f, 1f);
		TweenAlpha.Begin (StatsButton, 0.5f, 0.25f);
		TweenAlpha.Begin (OptionsButton, 0.5f, 0.25f);
		TweenAlpha.Begin (CreditButton, 0.5f, 0.25f);
		TweenAlpha.Begin (RealQuitButton, 0.5f, 0.25f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));

		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 1;
		isAniMoving = false;
	}

	/// <summary>
	/// Back from the options list to the top panel. Options appears in both layouts, so the row set
	/// is picked by SceneNum.
	/// </summary>
	IEnumerator TwoToOne(){
		
		isAniMoving = true;

		TweenAlpha.Begin (SoundButton, 0.5f, 0f);
		TweenAlpha.Begin (GraphicsButton, 0.5f, 0f);
		TweenAlpha.Begin (HowToPlayButton, 0.5f, 0f);
		TweenAlpha.Begin (LanguageButton, 0.5f, 0f);
		TweenAlpha.Begin (ResetButton, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		
		cursorIndex = 1;

		if (Controller.me.SceneNum == 101){
			TweenAlpha.Begin (ResumeButton, 0.5f, 1f);
			TweenAlpha.Begin (StatsButton, 0.5f, 0.25f);
			TweenAlpha.Begin (OptionsButton, 0.5f, 0.25f);
			TweenAlpha.Begin (CreditButton, 0.5f, 0.25f);
			TweenAlpha.Begin (RealQuitButton, 0.5f, 0.25f);
		}else{
			TweenAlpha.Begin (ResumeButton, 0.5f, 1f);
			TweenAlpha.Begin (RESTARTButton, 0.5f, 0.25f);
			TweenAlpha.Begin (OptionsButton, 0.5f, 0.25f);
			TweenAlpha.Begin (ExitButton, 0.5f, 0.25f);
			TweenAlpha.Begin (RealQuitButton, 0.5f, 0.25f);
		}
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));

		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 1;
		isAniMoving = false;
	}

	/// <summary>
	/// Back from graphics to the options list with Sound lit. An unapplied resolutionIndex stays in
	/// the field but is discarded, because GraphicsButtonChosen reloads it from "ResolutionMode" on
	/// the next visit.
	/// </summary>
	IEnumerator GraphicsToTwo(){
		isAniMoving = true;
		
		TweenAlpha.Begin (GraphicsText, 0.5f, 0f);
		TweenAlpha.Begin (ApplyText, 0.5f, 0f);
		TweenAlpha.Begin (Caution2Text, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		
		cursorIndex = 1;
		
		TweenAlpha.Begin (SoundButton, 0.5f, 1f);
		TweenAlpha.Begin (GraphicsButton, 0.5f, 0.25f);
		TweenAlpha.Begin (HowToPlayButton, 0.5f, 0.25f);
		TweenAlpha.Begin (LanguageButton, 0.5f, 0.25f);
		TweenAlpha.Begin (ResetButton, 0.5f, 0.25f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 2;
		isAniMoving = false;
	}

	/// <summary>
	/// Back from language to the options list. It hides the same three objects as GraphicsToTwo
	/// because both panels share them. An unapplied languageIndex is overwritten from the active I2
	/// language on the next visit, when that language is English or Korean.
	/// </summary>
	IEnumerator LanguageToTwo(){
		isAniMoving = true;
		
		TweenAlpha.Begin (GraphicsText, 0.5f, 0f);
		TweenAlpha.Begin (ApplyText, 0.5f, 0f);
		TweenAlpha.Begin (Caution2Text, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		
		cursorIndex = 1;
		
		TweenAlpha.Begin (SoundButton, 0.5f, 1f);
		TweenAlpha.Begin (GraphicsButton, 0.5f, 0.25f);
		TweenAlpha.Begin (HowToPlayButton, 0.5f, 0.25f);
		TweenAlpha.Begin (LanguageButton, 0.5f, 0.25f);
		TweenAlpha.Begin (ResetButton, 0.5f, 0.25f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 2;
		isAniMoving = false;
	}

	/// <summary>
	/// Back from the sound panel. Each volume step was already saved to PlayerPrefs when it was
	/// made, so nothing is written here.
	/// </summary>
	IEnumerator MusicToTwo(){
		isAniMoving = true;
		
		TweenAlpha.Begin (MusicButton, 0.5f, 0f);
		TweenAlpha.Begin (SFXButton, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		
		cursorIndex = 1;
		
		TweenAlpha.Begin (SoundButton, 0.5f, 1f);
		TweenAlpha.Begin (GraphicsButton, 0.5f, 0.25f);
		TweenAlpha.Begin (HowToPlayButton, 0.5f, 0.25f);
		TweenAlpha.Begin (LanguageButton, 0.5f, 0.25f);
		TweenAlpha.Begin (ResetButton, 0.5f, 0.25f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 2;
		isAniMoving = false;
	}

	/// <summary>
	/// Back from the first credit page to the top panel. Credits are reachable only in the
	/// scene-101 layout, so its row set is restored directly.
	/// </summary>
	IEnumerator Credits1ToOne(){
		isAniMoving = true;
		TweenAlpha.Begin (Credit1Button, 0.5f, 0f);
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		cursorIndex = 1;

		TweenAlpha.Begin (ResumeButton, 0.5f, 1f);
		TweenAlpha.Begin (StatsButton, 0.5f, 0.25f);
		TweenAlpha.Begin (OptionsButton, 0.5f, 0.25f);
		TweenAlpha.Begin (CreditButton, 0.5f, 0.25f);
		TweenAlpha.Begin (RealQuitButton, 0.5f, 0.25f);
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 1;
		isAniMoving = false;
	}

	/// <summary>
	/// Back from the second credit page, with the same top-panel restore as Credits1ToOne.
	/// </summary>
	IEnumerator Credits2ToOne(){
		isAniMoving = true;
		TweenAlpha.Begin (Credit2Button, 0.5f, 0f);
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		cursorIndex = 1;

		TweenAlpha.Begin (ResumeButton, 0.5f, 1f);
		TweenAlpha.Begin (StatsButton, 0.5f, 0.25f);
		TweenAlpha.Begin (OptionsButton, 0.5f, 0.25f);
		TweenAlpha.Begin (CreditButton, 0.5f, 0.25f);
		TweenAlpha.Begin (RealQuitButton, 0.5f, 0.25f);
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 1;
		isAniMoving = false;
	}

	/// <summary>
	/// Back from the last credit page, which shows Credit3 and Credit4 together, so both are faded
	/// out.
	/// </summary>
	IEnumerator Credits4ToOne(){
		isAniMoving = true;
		TweenAlpha.Begin (Credit3Button, 0.5f, 0f);
		TweenAlpha.Begin (Credit4Button, 0.5f, 0f);
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		cursorIndex = 1;

		TweenAlpha.Begin (ResumeButton, 0.5f, 1f);
		TweenAlpha.Begin (StatsButton, 0.5f, 0.25f);
		TweenAlpha.Begin (OptionsButton, 0.5f, 0.25f);
		TweenAlpha.Begin (CreditButton, 0.5f, 0.25f);
		TweenAlpha.Begin (RealQuitButton, 0.5f, 0.25f);
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 1;
		isAniMoving = false;
	}
	
	
	
	/// <summary>
	/// Cancels the reset confirmation and returns to the options list with Sound lit. Nothing is
	/// deleted.
	/// </summary>
	IEnumerator DeleteToTwo(){
		isAniMoving = true;
		TweenAlpha.Begin (CautionButton, 0.5f, 0f);
		TweenAlpha.Begin (CancelButton, 0.5f, 0f);
		TweenAlpha.Begin (ClearButton, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		cursorIndex = 1;

		TweenAlpha.Begin (SoundButton, 0.5f, 1f);
		TweenAlpha.Begin (GraphicsButton, 0.5f, 0.25f);
		TweenAlpha.Begin (HowToPlayButton, 0.5f, 0.25f);
		TweenAlpha.Begin (LanguageButton, 0.5f, 0.25f);
		TweenAlpha.Begin (ResetButton, 0.5f, 0.25f);
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 2;
		isAniMoving = false;
	}
	
	/// <summary>
	/// Back from how-to-play to the options list. Both sprites are faded out, because which one was
	/// shown depended on the active language.
	/// </summary>
	IEnumerator HowToPlayToTwo(){
		isAniMoving = true;
		TweenAlpha.Begin (HowToPlaySprite, 0.5f, 0f);
		TweenAlpha.Begin (HowToPlaySprite_Kor, 0.5f, 0f);
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		cursorIndex = 1;

		TweenAlpha.Begin (SoundButton, 0.5f, 1f);
		TweenAlpha.Begin (GraphicsButton, 0.5f, 0.25f);
		TweenAlpha.Begin (HowToPlayButton, 0.5f, 0.25f);
		TweenAlpha.Begin (LanguageButton, 0.5f, 0.25f);
		TweenAlpha.Begin (ResetButton, 0.5f, 0.25f);
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 2;
		isAniMoving = false;
	}
	
	/// <summary>
	/// Cancels the quit confirmation. Quit appears in both layouts, so the restored top panel is
	/// picked by SceneNum.
	/// </summary>
	IEnumerator RealQuitToOne(){
		isAniMoving = true;
		TweenAlpha.Begin (CautionButton, 0.5f, 0f);
		TweenAlpha.Begin (CancelButton, 0.5f, 0f);
		TweenAlpha.Begin (ClearButton, 0.5f, 0f);
		
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		cursorIndex = 1;
		if (Controller.me.SceneNum == 101){
			TweenAlpha.Begin (ResumeButton, 0.5f, 1f);
			TweenAlpha.Begin (StatsButton, 0.5f, 0.25f);
			TweenAlpha.Begin (OptionsButton, 0.5f, 0.25f);
			TweenAlpha.Begin (CreditButton, 0.5f, 0.25f);
			TweenAlpha.Begin (RealQuitButton, 0.5f, 0.25f);
		}else{
			TweenAlpha.Begin (ResumeButton, 0.5f, 1f);
			TweenAlpha.Begin (RESTARTButton, 0.5f, 0.25f);
			TweenAlpha.Begin (OptionsButton, 0.5f, 0.25f);
			TweenAlpha.Begin (ExitButton, 0.5f, 0.25f);
			TweenAlpha.Begin (RealQuitButton, 0.5f, 0.25f);
		}
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 1;
		isAniMoving = false;
	}
	
	/// <summary>
	/// Wipes every PlayerPrefs key, writes three keys back, resets Steam achievements, shows text
	/// 1041 for 2 s, closes the menu and loads the "World" scene with world number 1.
	/// </summary>
	IEnumerator DeleteButtonChosen(){
		isAniMoving = true;
		PlayerPrefs.DeleteAll ();
		// DeleteAll also removes "ResolutionMode" and "RETSNOMLanguage". Later reads of those fall
		// back to their defaults (resolution 1, language "English"). The two volume keys are
		// written back at 5, the same default every volume GetInt in this class uses.
		PlayerPrefs.SetInt ("FirstRun", 1);
		PlayerPrefs.SetInt ("IsMusicOn", 5);
		PlayerPrefs.SetInt ("IsSFXOn", 5);
		SteamScript.me.ResetAllAchivements ();
		TweenAlpha.Begin (CautionButton, 0.5f, 0f);
		TweenAlpha.Begin (CancelButton, 0.5f, 0f);
		TweenAlpha.Begin (ClearButton, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		
		// The Caution label is borrowed to show the result message, while Cancel and Clear stay
		// hidden.
		CautionButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1041);
		
		TweenAlpha.Begin (CautionButton, 0.5f, 1f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20f, transform.localPosition.z));
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(2f));
		
		TweenAlpha.Begin (CautionButton, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		
		// Leaves the indices at their entry values so a reopened menu starts at the top panel, row
		// 1.
		cursorIndex = 1;
		depthIndex = 1;
		
		// Puts back the confirmation text, the same text ClearButtonChosen sets.
		CautionButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1036);
		
		isAniMoving = false;
		isMenuCalled = false;
		// Same PauseTheGame call made when the menu opened, issued after isMenuCalled is cleared
		// and before the scene load starts.
		Controller.me.PauseTheGame ();
		
		MusicSingleTone.me.WorldNum = 1;
		LoadingScreen.showAniWithTips ();
		LoadingAni.showAni();
		Application.LoadLevelAsync ("World");
		
	}
	
	/// <summary>
	/// Steps the saved music level by one, wrapping within 0 to 5, then relabels the row and saves
	/// the new level. Example: at 5, Right gives 6, which wraps to 0 and shows text 1042. At 0,
	/// Left gives -1, which wraps to 5 and shows text 1043.
	/// </summary>
	void MusicButtonChosen(bool leftRight){
		
		int i = PlayerPrefs.GetInt ("IsMusicOn", 5);


		if (leftRight == true) {
			i = i + 1;
		} else {
			i = i - 1;
		}

		// Only 6 and -1 are wrapped, so the 0 to 5 range holds as long as the stored value already
		// lies in it.
		if (i == 6){
			i = 0;
		}

		if (i == -1){
			i = 5;
		}

		if (i == 0) {
			MusicButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1042);
		} else if (i == 5) {
			MusicButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1043);
		} else {
			// Levels 1 to 4 show text 1044 followed by the number, coloured by the NGUI colour tag
			// [ceff55].
			MusicButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1044) + " [ceff55]" + i;
		}
		PlayerPrefs.SetInt ("IsMusicOn", i);
	}
	
	/// <summary>
	/// Same stepping, wrapping and save-on-change logic as MusicButtonChosen, applied to "IsSFXOn"
	/// with texts 1045 to 1047.
	/// </summary>
	void SFXButtonChosen(bool leftRight){
		int i = PlayerPrefs.GetInt ("IsSFXOn", 5);

		if (leftRight == true) {
			i = i + 1;
		} else {
			i = i - 1;
		}

		if (i == 6){
			i = 0;
		}
		
		if (i == -1){
			i = 5;
		}

		if (i == 0) {
			SFXButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1045);
		} else if (i == 5) {
			SFXButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1046);
		} else {

			SFXButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1047) + " [ceff55]" + i;
		}
		PlayerPrefs.SetInt ("IsSFXOn", i);
	}
	
	/// <summary>
	/// Only changes the displayed choice. Nothing is applied or saved until ApplyGraphics runs. Wraps
	/// 1..6, so Right on 6 gives 1 and Left on 1 gives 6.
	/// </summary>
	void ModeChange(bool leftRight){
		
		if (leftRight == true) {
			if (resolutionIndex == 6){
				resolutionIndex = 1;
			}else{
				resolutionIndex = resolutionIndex + 1;
			}
		} else {
			if (resolutionIndex == 1){
				resolutionIndex = 6;
			}else{
				resolutionIndex = resolutionIndex - 1;
			}
		}
		
		// Index 1 shows text 1048 alone. Indices 2 to 6 show text 1049 followed by the exact size
		// that ApplyGraphics sets for that index.
		if (resolutionIndex == 1) {
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1048) + "  >";
		} else if (resolutionIndex == 2) {
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1049) + "  640 X 360  >";
		} else if (resolutionIndex == 3) {
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1049) + "  960 X 540  >";
		} else if (resolutionIndex == 4) {
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1049) + "  1280 X 720  >";
		} else if (resolutionIndex == 5) {
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1049) + "  1920 X 1080  >";
		} else if (resolutionIndex == 6) {
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1049) + "  2560 X 1440  >";
		}
	}
	/// <summary>
	/// Two-way toggle between the labels for index 1 and 2. Nothing is applied until
	/// ApplyLanguage() runs.
	/// </summary>
	void LanguageChange(bool leftRight){
		
		if (leftRight == true) {
			if (languageIndex == 2){
				languageIndex = 1;
			}else{
				languageIndex = languageIndex + 1;
			}
		} else {
			if (languageIndex == 1){
				languageIndex = 2;
			}else{
				languageIndex = languageIndex - 1;
			}
		}
		
		// Index 1 shows text 1053 and index 2 shows text 1054. ApplyLanguage maps them to
		// "English" and "Korean".
		if (languageIndex == 1) {
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1053) + "  >";
		} else if (languageIndex == 2) {
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1054) + "  >";
		}
	}

	
	/// <summary>
	/// Hides the graphics panel, fades to black, and after 0.5 s sets the chosen resolution and
	/// saves it. After 2 s more it closes the menu and reloads the current level behind the loading
	/// screen.
	/// </summary>
	IEnumerator ApplyGraphics(){
		
		isAniMoving = true;
		TweenAlpha.Begin (Caution2Text, 0.5f, 0f);
		TweenAlpha.Begin (GraphicsText, 0.5f, 0f);
		TweenAlpha.Begin (ApplyText, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		CameraFollowPlayer.me.BlackAlphaForPauseToSceneChange ();
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		if (resolutionIndex == 1) {
			// Fullscreen mode only acts when the game is windowed. It then switches to fullscreen
			// at Screen.currentResolution, the desktop size; if already fullscreen, the resolution
			// is left as it is.
			if(Screen.fullScreen == false){
				Screen.SetResolution (Screen.currentResolution.width, Screen.currentResolution.height, true);
			}
		} else if (resolutionIndex == 2) {
			Screen.SetResolution (640, 360, false);
		} else if (resolutionIndex == 3) {
			Screen.SetResolution (960, 540, false);
		} else if (resolutionIndex == 4) {
			Screen.SetResolution (1280, 720, false);
		} else if (resolutionIndex == 5) {
			Screen.SetResolution (1920, 1080, false);
		} else if (resolutionIndex == 6) {
			Screen.SetResolution (2560, 1440, false);
		}
		
		// Saved after SetResolution, so GraphicsButtonChosen shows this choice on the next visit.
		PlayerPrefs.SetInt ("ResolutionMode", resolutionIndex);

		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(2f));
		isMenuCalled = false;
		Controller.me.PauseTheGame ();
		isAniMoving = false;
		
		LoadingScreen.showAniWithTips ();
		LoadingAni.showAni ();
		// Reloads the active scene by its build index. Menu state is rebuilt with the scene, after
		// isMenuCalled and the pause were undone above.
		Application.LoadLevelAsync (Application.loadedLevel);
	}

	/// <summary>
	/// Hides the language panel, fades to black, and after 0.5 s stores the chosen language name
	/// and hands it to I2. After 2 s more it closes the menu and reloads the current level.
	/// </summary>
	IEnumerator ApplyLanguage(){
		
		isAniMoving = true;
		TweenAlpha.Begin (Caution2Text, 0.5f, 0f);
		TweenAlpha.Begin (GraphicsText, 0.5f, 0f);
		TweenAlpha.Begin (ApplyText, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));

		CameraFollowPlayer.me.BlackAlphaForPauseToSceneChange ();
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
	
		if (languageIndex == 1) {

			// Writes the name, then reads it straight back for I2 with "English" as the fallback.
			// The saved key and the active I2 language therefore always match.
			PlayerPrefs.SetString ("RETSNOMLanguage", "English");
			I2.Loc.LocalizationManager.CurrentLanguage = PlayerPrefs.GetString ("RETSNOMLanguage", "English");
		}else if (languageIndex == 2) {

			PlayerPrefs.SetString ("RETSNOMLanguage", "Korean");
			I2.Loc.LocalizationManager.CurrentLanguage = PlayerPrefs.GetString ("RETSNOMLanguage", "English");
		}
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(2f));
		isMenuCalled = false;
		Controller.me.PauseTheGame ();
		isAniMoving = false;
		
		LoadingScreen.showAniWithTips ();
		LoadingAni.showAni ();
		Application.LoadLevelAsync (Application.loadedLevel);
	}
	
	/// <summary>
	/// Closes the menu: fades out the current layout's rows, slides back to rest, lifts the dark
	/// overlay, and after 0.5 s clears isMenuCalled, undoes the pause and restarts the clock.
	/// depthIndex stays 1, which the next EscapeButtonClicked relies on.
	/// </summary>
	IEnumerator ResumeButtonChosen(){
		isAniMoving = true;
		if (Controller.me.SceneNum == 101){
			TweenAlpha.Begin (ResumeButton, 0.5f, 0f);
			TweenAlpha.Begin (StatsButton, 0.5f, 0f);
			TweenAlpha.Begin (OptionsButton, 0.5f, 0f);
			TweenAlpha.Begin (CreditButton, 0.5f, 0f);
			TweenAlpha.Begin (RealQuitButton, 0.5f, 0f);
		}else{
			TweenAlpha.Begin (ResumeButton, 0.5f, 0f);
			TweenAlpha.Begin (RESTARTButton, 0.5f, 0f);
			TweenAlpha.Begin (OptionsButton, 0.5f, 0f);
			TweenAlpha.Begin (ExitButton, 0.5f, 0f);
			TweenAlpha.Begin (RealQuitButton, 0.5f, 0f);
		}
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20f, transform.localPosition.z));
		
		CameraFollowPlayer.me.BlackAlphaForPause (false);
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		isMenuCalled = false;
		Controller.me.PauseTheGame ();
		Clock.me.ResumeTimer ();
		isAniMoving = false;
	}

	/// <summary>
	/// Top panel to options list. The layout check picks which five rows to hide, and the options
	/// list opens with Sound lit at depth 2.
	/// </summary>
	IEnumerator OptionsButtonChosen(){
		isAniMoving = true;
		Debug.Log ("Option Button Chosen");
		if (Controller.me.SceneNum == 101){
			TweenAlpha.Begin (ResumeButton, 0.5f, 0f);
			TweenAlpha.Begin (StatsButton, 0.5f, 0f);
			TweenAlpha.Begin (OptionsButton, 0.5f, 0f);
			TweenAlpha.Begin (CreditButton, 0.5f, 0f);
			TweenAlpha.Begin (RealQuitButton, 0.5f, 0f);
			
		}else{
			TweenAlpha.Begin (ResumeButton, 0.5f, 0f);
			TweenAlpha.Begin (RESTARTButton, 0.5f, 0f);
			TweenAlpha.Begin (OptionsButton, 0.5f, 0f);
			TweenAlpha.Begin (ExitButton, 0.5f, 0f);
			TweenAlpha.Begin (RealQuitButton, 0.5f, 0f);
		}
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		cursorIndex = 1;
		
		
		TweenAlpha.Begin (SoundButton, 0.5f, 1f);
		TweenAlpha.Begin (GraphicsButton, 0.5f, 0.25f);
		TweenAlpha.Begin (HowToPlayButton, 0.5f, 0.25f);
		TweenAlpha.Begin (LanguageButton, 0.5f, 0.25f);
		TweenAlpha.Begin (ResetButton, 0.5f, 0.25f);
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 2;
		isAniMoving = false;
	}
	
	/// <summary>
	/// Hides the scene-101 top panel, totals rabbits, time and cleared flags over every level,
	/// formats them with the death and kill counts into StatsText, and shows it at depth 9.
	/// </summary>
	IEnumerator StatsButtonChosen(){
		isAniMoving = true;
		Debug.Log ("Stats Button Chosen");
		TweenAlpha.Begin (ResumeButton, 0.5f, 0f);
		TweenAlpha.Begin (StatsButton, 0.5f, 0f);
		TweenAlpha.Begin (OptionsButton, 0.5f, 0f);
		TweenAlpha.Begin (CreditButton, 0.5f, 0f);
		TweenAlpha.Begin (RealQuitButton, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20f, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		
		cursorIndex = 1;

		int rabbitCollected = 0;
		int timeConsumed = 0;
		int clearedLevels = 0;
		
		// Reads levels 0 to 60, 61 in all; a missing key adds 0. The "Cleared" value is summed
		// too, so it counts cleared levels only while each key holds 0 or 1.
		for (int i = 0; i < 61; i++){
			rabbitCollected = rabbitCollected + PlayerPrefs.GetInt ("Level" + i + "RabbitCollected", 0);
			timeConsumed = timeConsumed + PlayerPrefs.GetInt ("Level" + i + "TimeConsumed", 0);
			clearedLevels = clearedLevels + PlayerPrefs.GetInt ("Level" + i + "Cleared", 0);
		}
		
		// Splits the summed seconds into h/m/s. Example: 3725 gives 1 h, 2 min, 5 s, shown as
		// 01:02:05. Below one hour only mm:ss is shown, so 125 gives 02:05.
		int hours = timeConsumed / 60 / 60;
		int minutes = (timeConsumed / 60) % 60;
		int seconds = timeConsumed % 60;
		if (hours > 0) {
			// [FF7777] and [ceff55] are NGUI colour tags, and [-] closes the last colour.
			StatsText.GetComponent<UILabel> ().text = "[FF7777]" + AllTextController.instance.TextControl (1055) + "[-]  :  [ceff55]" + rabbitCollected + "[-] " + AllTextController.instance.TextControl (1056) + "\n\n\n[FF7777]" + AllTextController.instance.TextControl (1057) + "[-]  :  [ceff55]" + hours.ToString ("00") + ":" + minutes.ToString ("00") + ":" + seconds.ToString ("00") + "[-] " + AllTextController.instance.TextControl (1058) + " [ceff55]" + clearedLevels + "[-] " + AllTextController.instance.TextControl (1059) + "\n\n\n[FF7777]" + AllTextController.instance.TextControl (1060) + "[-]  :  [ceff55]" + PlayerPrefs.GetInt ("DeathNum", 0) + "\n\n\n[FF7777]" + AllTextController.instance.TextControl (1061) + "[-]  :  [ceff55]" + PlayerPrefs.GetInt ("ZombiesKilled", 0);
		} else if (hours > 99) {
			StatsText.GetComponent<UILabel> ().text = "[FF7777]" + AllTextController.instance.TextControl (1055) + "[-]  :  [ceff55]" + rabbitCollected + "[-] " + AllTextController.instance.TextControl (1056) + "\n\n\n[FF7777]" + AllTextController.instance.TextControl (1057) + "[-]  :  [ceff55]" + hours.ToString ("000") + ":" + minutes.ToString ("00") + ":" + seconds.ToString ("00") + "[-] " + AllTextController.instance.TextControl (1058) + " [ceff55]" + clearedLevels + "[-] " + AllTextController.instance.TextControl (1059) + "\n\n\n[FF7777]" + AllTextController.instance.TextControl (1060) + "[-]  :  [ceff55]" + PlayerPrefs.GetInt ("DeathNum", 0) + "\n\n\n[FF7777]" + AllTextController.instance.TextControl (1061) + "[-]  :  [ceff55]" + PlayerPrefs.GetInt ("ZombiesKilled", 0);
		} else {
			StatsText.GetComponent<UILabel> ().text = "[FF7777]" + AllTextController.instance.TextControl (1055) + "[-]  :  [ceff55]" + rabbitCollected + "[-] " + AllTextController.instance.TextControl (1056) + "\n\n\n[FF7777]" + AllTextController.instance.TextControl (1057) + "[-]  :  [ceff55]" + minutes.ToString ("00") + ":" + seconds.ToString ("00") + "[-] " + AllTextController.instance.TextControl (1058) + " [ceff55]" + clearedLevels + "[-] " + AllTextController.instance.TextControl (1059) + "\n\n\n[FF7777]" + AllTextController.instance.TextControl (1060) + "[-]  :  [ceff55]" + PlayerPrefs.GetInt ("DeathNum", 0) + "\n\n\n[FF7777]" + AllTextController.instance.TextControl (1061) + "[-]  :  [ceff55]" + PlayerPrefs.GetInt ("ZombiesKilled", 0);
		}
		TweenAlpha.Begin (StatsText, 0.5f, 1f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 9;
		isAniMoving = false;
	}
	
	/// <summary>
	/// Options list to sound panel. Both rows are relabelled from the saved levels using the same
	/// 0, 5 and 1–4 mapping as the step methods, then Music is lit.
	/// </summary>
	IEnumerator SoundButtonChosen(){
		isAniMoving = true;
		TweenAlpha.Begin (SoundButton, 0.5f, 0f);
		TweenAlpha.Begin (GraphicsButton, 0.5f, 0f);
		TweenAlpha.Begin (HowToPlayButton, 0.5f, 0f);
		TweenAlpha.Begin (LanguageButton, 0.5f, 0f);
		TweenAlpha.Begin (ResetButton, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		cursorIndex = 1;

		// The music row checks 5 first; the value mapping itself matches MusicButtonChosen.
		if (PlayerPrefs.GetInt ("IsMusicOn", 5) == 5) {
			MusicButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1043);
		} else if (PlayerPrefs.GetInt ("IsMusicOn", 5) == 0) {
			MusicButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1042);
		} else {
			MusicButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1044) + " [ceff55]" + PlayerPrefs.GetInt ("IsMusicOn", 5);
			
		}
		
		if (PlayerPrefs.GetInt ("IsSFXOn", 5) == 5) {
			SFXButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1046);
		} else if (PlayerPrefs.GetInt ("IsSFXOn", 5) == 0) {
			SFXButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1045);
		} else {
			SFXButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1047) + " [ceff55]" + PlayerPrefs.GetInt ("IsSFXOn", 5);
			
		}
		
		
		TweenAlpha.Begin (MusicButton, 0.5f, 1f);
		TweenAlpha.Begin (SFXButton, 0.5f, 0.25f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 3;
		isAniMoving = false;
	}

	/// <summary>
	/// Options list to graphics panel. resolutionIndex is reloaded from the saved mode (1 if
	/// missing), so the selector starts at the applied choice rather than at an unapplied one from
	/// an earlier visit.
	/// </summary>
	IEnumerator GraphicsButtonChosen(){
		
		isAniMoving = true;
		TweenAlpha.Begin (SoundButton, 0.5f, 0f);
		TweenAlpha.Begin (GraphicsButton, 0.5f, 0f);
		TweenAlpha.Begin (HowToPlayButton, 0.5f, 0f);
		TweenAlpha.Begin (LanguageButton, 0.5f, 0f);
		TweenAlpha.Begin (ResetButton, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		
		cursorIndex = 1;
		
		resolutionIndex = PlayerPrefs.GetInt ("ResolutionMode", 1);
		
		// Same labels as ModeChange. A stored value outside 1 to 6 leaves the previous text in
		// place.
		if (resolutionIndex == 1) {
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1048) + "  >";
		} else if (resolutionIndex == 2) {
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1049) + "  640 X 360  >";
		} else if (resolutionIndex == 3) {
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1049) + "  960 X 540  >";
		} else if (resolutionIndex == 4) {
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1049) + "  1280 X 720  >";
		} else if (resolutionIndex == 5) {
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1049) + "  1920 X 1080  >";
		} else if (resolutionIndex == 6) {
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1049) + "  2560 X 1440  >";
		}
		
		// The selector row starts lit. ApplyText and Caution2Text dim together because
		// CursorClicked5 treats them as the single second row.
		TweenAlpha.Begin (GraphicsText, 0.5f, 1f);
		TweenAlpha.Begin (ApplyText, 0.5f, 0.25f);
		TweenAlpha.Begin (Caution2Text, 0.5f, 0.25f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 10;
		isAniMoving = false;
	}

	/// <summary>
	/// Options to language. The label and languageIndex follow the language currently active in I2.
	/// If the active language is neither "English" nor "Korean", both keep their previous values.
	/// </summary>
	IEnumerator LanguageButtonChosen(){
		isAniMoving = true;
		TweenAlpha.Begin (SoundButton, 0.5f, 0f);
		TweenAlpha.Begin (GraphicsButton, 0.5f, 0f);
		TweenAlpha.Begin (HowToPlayButton, 0.5f, 0f);
		TweenAlpha.Begin (LanguageButton, 0.5f, 0f);
		TweenAlpha.Begin (ResetButton, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		
		cursorIndex = 1;
		
		if (I2.Loc.LocalizationManager.CurrentLanguage == "English") {
			languageIndex = 1;
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1053) + "  >";
		} else if (I2.Loc.LocalizationManager.CurrentLanguage == "Korean") {
			languageIndex = 2;
			GraphicsText.GetComponent<UILabel> ().text = "<  " + AllTextController.instance.TextControl (1054) + "  >";
		}
		
		// Same reveal as the graphics panel, because both panels share these three objects.
		TweenAlpha.Begin (GraphicsText, 0.5f, 1f);
		TweenAlpha.Begin (ApplyText, 0.5f, 0.25f);
		TweenAlpha.Begin (Caution2Text, 0.5f, 0.25f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 11;
		isAniMoving = false;
	}
	
	/// <summary>
	/// Options list to reset confirmation. The Caution and Clear texts are rewritten here because
	/// RealQuitButtonChosen leaves its own quit texts on the same labels.
	/// </summary>
	IEnumerator ClearButtonChosen(){
		
		isAniMoving = true;
		TweenAlpha.Begin (SoundButton, 0.5f, 0f);
		TweenAlpha.Begin (GraphicsButton, 0.5f, 0f);
		TweenAlpha.Begin (HowToPlayButton, 0.5f, 0f);
		TweenAlpha.Begin (LanguageButton, 0.5f, 0f);
		TweenAlpha.Begin (ResetButton, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		
		cursorIndex = 1;
		
		CautionButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1036);
		ClearButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1038);
		
		// Cancel is lit and Clear dimmed, so a confirm right after opening backs out instead of
		// wiping the save.
		TweenAlpha.Begin (CautionButton, 0.5f, 1f);
		TweenAlpha.Begin (CancelButton, 0.5f, 1f);
		TweenAlpha.Begin (ClearButton, 0.5f, 0.25f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 4;
		isAniMoving = false;
	}
	
	/// <summary>
	/// Options list to how-to-play, depth 8. With an I2 language other than English or Korean,
	/// neither sprite is shown but the depth still changes.
	/// </summary>
	IEnumerator HowToPlayButtonChosen(){
		isAniMoving = true;
		TweenAlpha.Begin (SoundButton, 0.5f, 0f);
		TweenAlpha.Begin (GraphicsButton, 0.5f, 0f);
		TweenAlpha.Begin (HowToPlayButton, 0.5f, 0f);
		TweenAlpha.Begin (LanguageButton, 0.5f, 0f);
		TweenAlpha.Begin (ResetButton, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		
		cursorIndex = 1;
		
		if (I2.Loc.LocalizationManager.CurrentLanguage == "English") {
			TweenAlpha.Begin (HowToPlaySprite, 0.5f, 1f);
		} else if (I2.Loc.LocalizationManager.CurrentLanguage == "Korean") {
			TweenAlpha.Begin (HowToPlaySprite_Kor, 0.5f, 1f);
		}
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 8;
		isAniMoving = false;
	}
	
	/// <summary>
	/// Top panel to the first credit page. Credits are row 4 only in the scene-101 layout, so the
	/// 101 row set is hidden.
	/// </summary>
	IEnumerator CreditsButtonChosen(){
		isAniMoving = true;
		
		TweenAlpha.Begin (ResumeButton, 0.5f, 0f);
		TweenAlpha.Begin (StatsButton, 0.5f, 0f);
		TweenAlpha.Begin (OptionsButton, 0.5f, 0f);
		TweenAlpha.Begin (CreditButton, 0.5f, 0f);
		TweenAlpha.Begin (RealQuitButton, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20f, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		cursorIndex = 1;
		
		TweenAlpha.Begin (Credit1Button, 0.5f, 1f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20f, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 5;
		isAniMoving = false;
	}
	
	/// <summary>
	/// Credit page one to page two, advanced by Jump.
	/// </summary>
	IEnumerator Credits1To2(){
		isAniMoving = true;
		TweenAlpha.Begin (Credit1Button, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20f, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		cursorIndex = 1;

		TweenAlpha.Begin (Credit2Button, 0.5f, 1f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20f, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 6;
		isAniMoving = false;
	}
	
	/// <summary>
	/// Credit page two to the final page, where Credit3 and Credit4 show together under depth 60.
	/// </summary>
	IEnumerator Credits2To4(){
		isAniMoving = true;
		TweenAlpha.Begin (Credit2Button, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20f, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		cursorIndex = 1;

		TweenAlpha.Begin (Credit3Button, 0.5f, 1f);
		TweenAlpha.Begin (Credit4Button, 0.5f, 1f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20f, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 60;
		isAniMoving = false;
	}

	/// <summary>
	/// The final credit page loops back to page one, so Jump never leaves the credits.
	/// </summary>
	IEnumerator Credits4To1(){
		isAniMoving = true;
		TweenAlpha.Begin (Credit3Button, 0.5f, 0f);
		TweenAlpha.Begin (Credit4Button, 0.5f, 0f);
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20f, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		cursorIndex = 1;

		TweenAlpha.Begin (Credit1Button, 0.5f, 1f);
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20f, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 5;
		isAniMoving = false;
	}

	/// <summary>
	/// Exit row, present only outside the scene-101 layout. After a 2 s fade to black it closes the
	/// menu, undoes the pause, and loads either the "World" scene (scene 100) or the World1 to
	/// World5 scene for the current world, saving "LastWorld" on both paths.
	/// </summary>
	IEnumerator ExitButtonChosen(){
		isAniMoving = true;

		TweenAlpha.Begin (ResumeButton, 0.5f, 0f);
		TweenAlpha.Begin (RESTARTButton, 0.5f, 0f);
		TweenAlpha.Begin (OptionsButton, 0.5f, 0f);
		TweenAlpha.Begin (ExitButton, 0.5f, 0f);
		TweenAlpha.Begin (RealQuitButton, 0.5f, 0f);

		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));

		CameraFollowPlayer.me.BlackAlphaForPauseToSceneChange ();
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(2f));
		isMenuCalled = false;
		Controller.me.PauseTheGame ();
		
		if (Controller.me.SceneNum == 100) {
			// The lock is cleared before the asynchronous load starts.
			isAniMoving = false;
			MusicSingleTone.me.WorldNum = Controller.me.WorldNum;
			PlayerPrefs.SetInt ("LastWorld", Controller.me.WorldNum);
			LoadingScreen.showAniWithTips ();
			LoadingAni.showAni();
			Application.LoadLevelAsync ("World");
		}else{
			// Outside scene 100 the music is stopped first, and there is a 0.5 s wait before
			// loading.
			MusicSingleTone.me.StartCoroutine ("StopBGMSurely", 0.4f);
			yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
			isAniMoving = false;
			// Scenes 12, 25 and 38 store one less as StageNum, so scene 25 gives 24; every other
			// scene is stored as its own number.
			if (Controller.me.SceneNum == 12 || Controller.me.SceneNum == 25 || Controller.me.SceneNum == 38){
				MusicSingleTone.me.StageNum = Controller.me.SceneNum - 1;
			}else{
				MusicSingleTone.me.StageNum = Controller.me.SceneNum;
			}
			PlayerPrefs.SetInt ("LastWorld", Controller.me.WorldNum);
			Clock.me.StopTimer ();
			// Adds this visit's clock value to the level's stored time total. Example: timer 40
			// with 100 stored writes 140, the total that StatsButtonChosen later sums.
			int time = Clock.me.GetTimer ();
			int timeConsumedAll = time + PlayerPrefs.GetInt ("Level" + Controller.me.SceneNum + "TimeConsumed", 0);
			
			PlayerPrefsElite.SetInt ("Level" + Controller.me.SceneNum + "TimeConsumed", timeConsumedAll);
			LoadingScreen.showAniWithTips ();
			LoadingAni.showAni ();
			
			// Only WorldNum 1 to 5 start a load here.
			if (Controller.me.WorldNum == 1){
				Application.LoadLevelAsync ("World1");
			}else if (Controller.me.WorldNum == 2){
				Application.LoadLevelAsync ("World2");
			}else if (Controller.me.WorldNum == 3){
				Application.LoadLevelAsync ("World3");
			}else if (Controller.me.WorldNum == 4){
				Application.LoadLevelAsync ("World4");
			}else if (Controller.me.WorldNum == 5){
				Application.LoadLevelAsync ("World5");
			}
		}
	}
	
	/// <summary>
	/// Restart row: after a 2 s fade to black it closes the menu, undoes the pause, adds this
	/// visit's clock time to the level's stored total as ExitButtonChosen does, then reloads the
	/// current scene.
	/// </summary>
	IEnumerator RestartButtonChosen(){
		isAniMoving = true;
		TweenAlpha.Begin (ResumeButton, 0.5f, 0f);
		TweenAlpha.Begin (RESTARTButton, 0.5f, 0f);
		TweenAlpha.Begin (OptionsButton, 0.5f, 0f);
		TweenAlpha.Begin (ExitButton, 0.5f, 0f);
		TweenAlpha.Begin (RealQuitButton, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));

		CameraFollowPlayer.me.BlackAlphaForPauseToSceneChange ();
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(2f));
		isMenuCalled = false;
		Controller.me.PauseTheGame ();
		
		Clock.me.StopTimer ();
		int time = Clock.me.GetTimer ();
		int timeConsumedAll = time + PlayerPrefs.GetInt ("Level" + Controller.me.SceneNum + "TimeConsumed", 0);
		
		PlayerPrefsElite.SetInt ("Level" + Controller.me.SceneNum + "TimeConsumed", timeConsumedAll);
		isAniMoving = false;
		
		LoadingScreen.showAniWithTips ();
		LoadingAni.showAni ();
		Application.LoadLevelAsync (Application.loadedLevel);
	}
	
	
	/// <summary>
	/// Saves scores through SteamScript only when SteamManager reports it is initialised. It then
	/// hides the confirmation and fades to black for 2 s before quitting. isAniMoving is never
	/// cleared, so input stays locked until the application exits.
	/// </summary>
	IEnumerator QuitYesButtonChosen(){
		isAniMoving = true;
		if (SteamManager.Initialized) {
			SteamScript.me.SaveScores ();
		}
		TweenAlpha.Begin (CautionButton, 0.5f, 0f);
		TweenAlpha.Begin (CancelButton, 0.5f, 0f);
		TweenAlpha.Begin (ClearButton, 0.5f, 0f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		
		CameraFollowPlayer.me.BlackAlphaForPauseToSceneChange ();
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(2f));
		
		Application.Quit ();
		
		
	}
	
	/// <summary>
	/// Top panel to quit confirmation, depth 7. Quit appears in both layouts, so the rows to hide
	/// are picked by SceneNum, and the shared labels get texts 1050 and 1051.
	/// </summary>
	IEnumerator RealQuitButtonChosen(){
		isAniMoving = true;
		if (Controller.me.SceneNum == 101){
			TweenAlpha.Begin (ResumeButton, 0.5f, 0f);
			TweenAlpha.Begin (StatsButton, 0.5f, 0f);
			TweenAlpha.Begin (OptionsButton, 0.5f, 0f);
			TweenAlpha.Begin (CreditButton, 0.5f, 0f);
			TweenAlpha.Begin (RealQuitButton, 0.5f, 0f);
		}else{
			TweenAlpha.Begin (ResumeButton, 0.5f, 0f);
			TweenAlpha.Begin (RESTARTButton, 0.5f, 0f);
			TweenAlpha.Begin (OptionsButton, 0.5f, 0f);
			TweenAlpha.Begin (ExitButton, 0.5f, 0f);
			TweenAlpha.Begin (RealQuitButton, 0.5f, 0f);
		}
		
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y - 20, transform.localPosition.z));
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		
		cursorIndex = 1;
		
		CautionButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1050);
		ClearButton.GetComponent<UILabel> ().text = AllTextController.instance.TextControl (1051);
		
		// Cancel starts lit, so a confirm right after opening returns to the top panel instead of
		// quitting.
		TweenAlpha.Begin (CautionButton, 0.5f, 1f);
		TweenAlpha.Begin (CancelButton, 0.5f, 1f);
		TweenAlpha.Begin (ClearButton, 0.5f, 0.25f);
		
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.localPosition.x, transform.localPosition.y + 20, transform.localPosition.z));
		
		yield return StartCoroutine (FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
		depthIndex = 7;
		isAniMoving = false;
	}
	
	/// <summary>
	/// Moves the top-panel highlight one row without wrapping: Up on row 1 and Down on row 5 do
	/// nothing. Each move re-tweens all five rows of the current layout over 0.2 s.
	/// </summary>
	void CursorClicked(bool isUp){
		if (isUp == true){
			if (cursorIndex == 1){
				
			}else if (cursorIndex == 2){
				cursorIndex = 1;

				if (Controller.me.SceneNum == 101){
					TweenAlpha.Begin (ResumeButton, 0.2f, 1f);
					TweenAlpha.Begin (StatsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (CreditButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 0.25f);
				}else{
					TweenAlpha.Begin (ResumeButton, 0.2f, 1f);
					TweenAlpha.Begin (RESTARTButton, 0.2f, 0.25f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (ExitButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 0.25f);
				}
			}else if (cursorIndex == 3){
				cursorIndex = 2;
				if (Controller.me.SceneNum == 101){
					TweenAlpha.Begin (ResumeButton, 0.2f, 0.25f);
					TweenAlpha.Begin (StatsButton, 0.2f, 1f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (CreditButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 0.25f);
				}else{
					// The non-101 row order is Resume, Restart, Exit, Options, Quit, so row 3
					// lights ExitButton. Example: row 2 plus Down gives row 3 with Exit at alpha
					// 1.
					TweenAlpha.Begin (ResumeButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RESTARTButton, 0.2f, 1f);
					TweenAlpha.Begin (ExitButton, 0.2f, 0.25f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 0.25f);
				}
			}else if (cursorIndex == 4){
				cursorIndex = 3;
				if (Controller.me.SceneNum == 101){
					TweenAlpha.Begin (ResumeButton, 0.2f, 0.25f);
					TweenAlpha.Begin (StatsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 1f);
					TweenAlpha.Begin (CreditButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 0.25f);
				}else{
					TweenAlpha.Begin (ResumeButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RESTARTButton, 0.2f, 0.25f);
					TweenAlpha.Begin (ExitButton, 0.2f, 1f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 0.25f);
				}
			}else if (cursorIndex == 5){
				cursorIndex = 4;
				if (Controller.me.SceneNum == 101){
					TweenAlpha.Begin (ResumeButton, 0.2f, 0.25f);
					TweenAlpha.Begin (StatsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (CreditButton, 0.2f, 1f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 0.25f);
				}else{
					TweenAlpha.Begin (ResumeButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RESTARTButton, 0.2f, 0.25f);
					TweenAlpha.Begin (ExitButton, 0.2f, 0.25f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 1f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 0.25f);
				}
			}
		}else{
			if (cursorIndex == 1){
				cursorIndex = 2;
				if (Controller.me.SceneNum == 101){
					TweenAlpha.Begin (ResumeButton, 0.2f, 0.25f);
					TweenAlpha.Begin (StatsButton, 0.2f, 1f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (CreditButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 0.25f);
				}else{
					TweenAlpha.Begin (ResumeButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RESTARTButton, 0.2f, 1f);
					TweenAlpha.Begin (ExitButton, 0.2f, 0.25f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 0.25f);
				}
			}else if (cursorIndex == 2){
				cursorIndex = 3;
				if (Controller.me.SceneNum == 101){
					TweenAlpha.Begin (ResumeButton, 0.2f, 0.25f);
					TweenAlpha.Begin (StatsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 1f);
					TweenAlpha.Begin (CreditButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 0.25f);
				}else{
					TweenAlpha.Begin (ResumeButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RESTARTButton, 0.2f, 0.25f);
					TweenAlpha.Begin (ExitButton, 0.2f, 1f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 0.25f);
				}
			}else if (cursorIndex == 3){
				cursorIndex = 4;
				if (Controller.me.SceneNum == 101){
					TweenAlpha.Begin (ResumeButton, 0.2f, 0.25f);
					TweenAlpha.Begin (StatsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (CreditButton, 0.2f, 1f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 0.25f);
				}else{
					TweenAlpha.Begin (ResumeButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RESTARTButton, 0.2f, 0.25f);
					TweenAlpha.Begin (ExitButton, 0.2f, 0.25f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 1f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 0.25f);
				}
			}else if (cursorIndex == 4){
				cursorIndex = 5;
				if (Controller.me.SceneNum == 101){
					TweenAlpha.Begin (ResumeButton, 0.2f, 0.25f);
					TweenAlpha.Begin (StatsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (CreditButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 1f);
				}else{
					TweenAlpha.Begin (ResumeButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RESTARTButton, 0.2f, 0.25f);
					TweenAlpha.Begin (ExitButton, 0.2f, 0.25f);
					TweenAlpha.Begin (OptionsButton, 0.2f, 0.25f);
					TweenAlpha.Begin (RealQuitButton, 0.2f, 1f);
				}
			}
		}
	}
	
	/// <summary>
	/// Moves the options-list highlight among Sound, Graphics, How to play, Language and Reset,
	/// stopping at rows 1 and 5.
	/// </summary>
	void CursorClicked2(bool isUp){
		if (isUp == true){
			if (cursorIndex == 1){
				
			}else if (cursorIndex == 2){
				cursorIndex = 1;

				TweenAlpha.Begin (SoundButton, 0.2f, 1f);
				TweenAlpha.Begin (GraphicsButton, 0.2f, 0.25f);
				TweenAlpha.Begin (HowToPlayButton, 0.2f, 0.25f);
				TweenAlpha.Begin (LanguageButton, 0.2f, 0.25f);
				TweenAlpha.Begin (ResetButton, 0.2f, 0.25f);
			}else if (cursorIndex == 3){
				cursorIndex = 2;
				
				TweenAlpha.Begin (SoundButton, 0.2f, 0.25f);
				TweenAlpha.Begin (GraphicsButton, 0.2f, 1f);
				TweenAlpha.Begin (HowToPlayButton, 0.2f, 0.25f);
				TweenAlpha.Begin (LanguageButton, 0.2f, 0.25f);
				TweenAlpha.Begin (ResetButton, 0.2f, 0.25f);
			}else if (cursorIndex == 4){
				cursorIndex = 3;
				
				TweenAlpha.Begin (SoundButton, 0.2f, 0.25f);
				TweenAlpha.Begin (GraphicsButton, 0.2f, 0.25f);
				TweenAlpha.Begin (HowToPlayButton, 0.2f, 1f);
				TweenAlpha.Begin (LanguageButton, 0.2f, 0.25f);
				TweenAlpha.Begin (ResetButton, 0.2f, 0.25f);
			}else if (cursorIndex == 5){
				cursorIndex = 4;
				
				TweenAlpha.Begin (SoundButton, 0.2f, 0.25f);
				TweenAlpha.Begin (GraphicsButton, 0.2f, 0.25f);
				TweenAlpha.Begin (HowToPlayButton, 0.2f, 0.25f);
				TweenAlpha.Begin (LanguageButton, 0.2f, 1f);
				TweenAlpha.Begin (ResetButton, 0.2f, 0.25f);
			}
		}else{
			if (cursorIndex == 1){
				cursorIndex = 2;
				
				TweenAlpha.Begin (SoundButton, 0.2f, 0.25f);
				TweenAlpha.Begin (GraphicsButton, 0.2f, 1f);
				TweenAlpha.Begin (HowToPlayButton, 0.2f, 0.25f);
				TweenAlpha.Begin (LanguageButton, 0.2f, 0.25f);
				TweenAlpha.Begin (ResetButton, 0.2f, 0.25f);
			}else if (cursorIndex == 2){
				cursorIndex = 3;
				
				TweenAlpha.Begin (SoundButton, 0.2f, 0.25f);
				TweenAlpha.Begin (GraphicsButton, 0.2f, 0.25f);
				TweenAlpha.Begin (HowToPlayButton, 0.2f, 1f);
				TweenAlpha.Begin (LanguageButton, 0.2f, 0.25f);
				TweenAlpha.Begin (ResetButton, 0.2f, 0.25f);
			}else if (cursorIndex == 3){
				cursorIndex = 4;
				
				TweenAlpha.Begin (SoundButton, 0.2f, 0.25f);
				TweenAlpha.Begin (GraphicsButton, 0.2f, 0.25f);
				TweenAlpha.Begin (HowToPlayButton, 0.2f, 0.25f);
				TweenAlpha.Begin (LanguageButton, 0.2f, 1f);
				TweenAlpha.Begin (ResetButton, 0.2f, 0.25f);
			}else if (cursorIndex == 4){
				cursorIndex = 5;
				
				TweenAlpha.Begin (SoundButton, 0.2f, 0.25f);
				TweenAlpha.Begin (GraphicsButton, 0.2f, 0.25f);
				TweenAlpha.Begin (HowToPlayButton, 0.2f, 0.25f);
				TweenAlpha.Begin (LanguageButton, 0.2f, 0.25f);
				TweenAlpha.Begin (ResetButton, 0.2f, 1f);
			}else if (cursorIndex == 5){
				
			}
		}
	}
	
	/// <summary>
	/// Two-row move between Music and SFX on the sound panel; moves past either end are ignored.
	/// </summary>
	void CursorClicked3(bool isUp){
		if (isUp == true){
			if (cursorIndex == 1){
				
			}else if (cursorIndex == 2){
				cursorIndex = 1;
				
				TweenAlpha.Begin (MusicButton, 0.2f, 1f);
				TweenAlpha.Begin (SFXButton, 0.2f, 0.25f);
			}
		}else{
			if (cursorIndex == 1){
				cursorIndex = 2;

				TweenAlpha.Begin (MusicButton, 0.2f, 0.25f);
				TweenAlpha.Begin (SFXButton, 0.2f, 1f);
			}else if (cursorIndex == 2){
				
			}
		}
	}
	
	/// <summary>
	/// Two-row move between Cancel and Clear, shared by the reset confirmation and the quit
	/// confirmation. CautionButton is left untouched as a message.
	/// </summary>
	void CursorClicked4(bool isUp){
		if (isUp == true){
			if (cursorIndex == 1){
				
			}else if (cursorIndex == 2){
				cursorIndex = 1;
				
				TweenAlpha.Begin (CancelButton, 0.2f, 1f);
				TweenAlpha.Begin (ClearButton, 0.2f, 0.25f);
			}
		}else{
			if (cursorIndex == 1){
				cursorIndex = 2;

				TweenAlpha.Begin (CancelButton, 0.2f, 0.25f);
				TweenAlpha.Begin (ClearButton, 0.2f, 1f);
			}else if (cursorIndex == 2){
				
			}
		}
	}
	
	/// <summary>
	/// Two-row move on the graphics and language panels. Row 2 lights ApplyText and Caution2Text
	/// together, and returning to row 1 dims both again.
	/// </summary>
	void CursorClicked5(bool isUp){
		if (isUp == true){
			if (cursorIndex == 1){
				
			}else if (cursorIndex == 2){
				cursorIndex = 1;
				
				TweenAlpha.Begin (GraphicsText, 0.2f, 1f);
				TweenAlpha.Begin (ApplyText, 0.2f, 0.25f);
				TweenAlpha.Begin (Caution2Text, 0.2f, 0.25f);
			}
		}else{
			if (cursorIndex == 1){
				cursorIndex = 2;
				
				TweenAlpha.Begin (GraphicsText, 0.2f, 0.25f);
				TweenAlpha.Begin (ApplyText, 0.2f, 1f);
				TweenAlpha.Begin (Caution2Text, 0.2f, 1f);

			}else if (cursorIndex == 2){
				
			}
		}
	}

}
