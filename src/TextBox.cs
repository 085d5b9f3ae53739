/*
 * Shows a message in a label with a typewriter effect, fades it in and out, and lets the Jump
 * action either finish the typing or dismiss the box. MessageOn and MessageOnWithKeyNum set the
 * text and restart typing with dismissal blocked. ReadyToDismiss unblocks dismissal after half a
 * second, and Jump then closes the box through MessageOff.
 */
using UnityEngine;
using System.Collections;

public class TextBox : MonoBehaviour {

	public static TextBox me;
	public UILabel nextButton;
	
	/// <summary>
	/// True from showing until MessageOff. It decides whether MessageOn fades the box in or only
	/// swaps its text.
	/// </summary>
	bool  boxIsOn;
	/// <summary>
	/// Set only by ReadyAfterDelay; while true, the next Jump press dismisses the box.
	/// </summary>
	[HideInInspector]
	public bool  boxIsReadyForNext;
	private float timeTextShown;

	void Awake(){
		me = this;
	}

	void Start () {
	}


	/// <summary>
	/// The release check is skipped once the box is ready, so it only finishes typing. Dismissal
	/// never happens in scene 0. It also clears the Controller flags that hold the player.
	/// </summary>
	void Update () {
		//If we're reading text and the button is pressed.
		if(RetsnomBinding.me.playerActions.Jump.WasReleased && boxIsOn && !boxIsReadyForNext )
		{
			//Show the whole text at once.
			GetComponent<TypewriterEffect>().Finish();
		}
		
		if(Controller.me.SceneNum != 0 && RetsnomBinding.me.playerActions.Jump.WasPressed && boxIsReadyForNext){
			Controller.me.keyHolded = false;
			Controller.me.isHeStoppedForAnimation = false;
			MessageOff();
		}
	}

	public void ReadyToDismiss(){
		// The coroutine is started by name, so renaming ReadyAfterDelay silently breaks dismissal.
		StartCoroutine ("ReadyAfterDelay");
	}

	/// <summary>
	/// MessageOn, MessageOnWithKeyNum and MessageOff stop this coroutine by name, so a pending
	/// delay cannot mark a newer message ready.
	/// </summary>
	IEnumerator ReadyAfterDelay(){
		yield return new WaitForSeconds(0.5f);
		boxIsReadyForNext = true;
		nextButton.enabled = true;
	}
	
	//All da parameters are being filled
	public void MessageOn(string t)
	{
		StopCoroutine ("ReadyAfterDelay");
		boxIsReadyForNext = false;
		// Fades in only when the box was hidden. A message shown while the box is visible just
		// replaces the text and restarts typing.
		if(!boxIsOn){
			boxIsOn = true;
			GetComponent<UILabel>().text = t;
			nextButton.enabled = false;
			GetComponent<TypewriterEffect>().ResetToBeginning();
			TweenAlpha.Begin(gameObject, 0.25f, 1f);
		}else{
			nextButton.enabled = false;
			GetComponent<UILabel>().text = t;
			GetComponent<TypewriterEffect>().ResetToBeginning();
		}
		nextButton.text = AllTextController.instance.TextControl (801);
	}

	public void MessageOnWithKeyNum(int key){
		StopCoroutine ("ReadyAfterDelay");
		boxIsReadyForNext = false;
		// Keys 1–4 select text entries 14–17. Any other key keeps the previous label text. Unlike
		// MessageOn, this always starts a fade-in.
		if(key == 1){
			GetComponent<UILabel>().text = AllTextController.instance.TextControl (14);
		}else if(key == 2){
			GetComponent<UILabel>().text = AllTextController.instance.TextControl (15);
		}else if(key == 3){
			GetComponent<UILabel>().text = AllTextController.instance.TextControl (16);
		}else if(key == 4){
			GetComponent<UILabel>().text = AllTextController.instance.TextControl (17);
		}
		GetComponent<TypewriterEffect>().ResetToBeginning();
		TweenAlpha.Begin(gameObject, 0.25f, 1f);
		
		if(!boxIsOn){
			boxIsOn = true;
			GetComponent<TypewriterEffect>().ResetToBeginning();
			TweenAlpha.Begin(gameObject, 0.25f, 1f);
		}else{
			nextButton.enabled = false;
			GetComponent<TypewriterEffect>().ResetToBeginning();
		}
		// Keys 1 and 3 share the same button label; other keys leave the button text unchanged.
		if(key == 1){
			nextButton.text = AllTextController.instance.TextControl (802);
		}else if(key == 2){
			nextButton.text = AllTextController.instance.TextControl (803);		
		}else if(key == 3){
			nextButton.text = AllTextController.instance.TextControl (802);
		}else if(key == 4){
			nextButton.text = AllTextController.instance.TextControl (804);
		}
	}
	
	
	/// <summary>
	/// Fades the box to fully transparent without deactivating it, and resets both state flags so
	/// Update ignores Jump until a new message is shown.
	/// </summary>
	public void MessageOff()
	{
		StopCoroutine ("ReadyAfterDelay");
		TweenAlpha.Begin(gameObject, 0.25f, 0f);
		nextButton.enabled = false;
		boxIsOn = false;
		boxIsReadyForNext = false;
	}
}
