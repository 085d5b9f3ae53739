/*
 * Plays one of two scripted endings, chosen by the shared Controller's scene number: 51 and 60
 * start the happy ending, 511 starts the other, and any other number plays nothing. Each ending is
 * a coroutine that chains timed waits, text fades and screen fades, then loads the next level by
 * name. Screen fades use iTween.ValueTo, which calls FadeOutColor on every update to set the black
 * sprite's alpha, so 1 is fully black and 0 is clear.
 */
using UnityEngine;
using System.Collections;

public class EndingControl : MonoBehaviour {

	/// <summary>
	/// Assigned in the inspector; Black needs a SpriteRenderer, and Text1 and Text2 each need a
	/// UILabel.
	/// </summary>
	public GameObject Text1, Text2, Cube, endingDoor, Daughter, Black;

	void Start () {
		if (Controller.me.SceneNum == 51 || Controller.me.SceneNum == 60)
		{
			StartCoroutine ("HappyEnding");
		}
		else if (Controller.me.SceneNum == 511)
		{
			StartCoroutine ("Ending1");
		}
	}
	IEnumerator Ending1()
	{
		yield return new WaitForSeconds(3);
		
		// Fades from black to clear over 4 s, and the 6 s wait leaves 2 s of full view before the
		// fade back to black.
		iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 4f, "onupdate",  "FadeOutColor"));
		yield return new WaitForSeconds(6);
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 3f, "onupdate",  "FadeOutColor"));
		yield return new WaitForSeconds(4);

		// Labels are filled by text id while the screen is black, then revealed one after the
		// other.
		Text1.GetComponent<UILabel>().text = AllTextController.instance.TextControl(6010);
		Text2.GetComponent<UILabel>().text = AllTextController.instance.TextControl(6011);


		TweenAlpha.Begin(Text1, 1, 1);
		yield return new WaitForSeconds(5);
		
		TweenAlpha.Begin(Text2, 1, 1);
		yield return new WaitForSeconds(7);
		
		TweenAlpha.Begin(Text1, 1, 0);
		TweenAlpha.Begin(Text2, 1, 0);
		
		yield return new WaitForSeconds(1.5f);

		iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 3f, "onupdate",  "FadeOutColor"));
		yield return new WaitForSeconds(3);

		// Brings Daughter to 20% opacity over 4 s while the screen stays clear.
		TweenAlpha.Begin(Daughter, 4, 0.2f);

		yield return new WaitForSeconds(4);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 3f, "onupdate",  "FadeOutColor"));
		yield return new WaitForSeconds(4);

		Text1.GetComponent<UILabel>().text = AllTextController.instance.TextControl(6012);
		Text2.GetComponent<UILabel>().text = AllTextController.instance.TextControl(6013);
		
		
		TweenAlpha.Begin(Text1, 1, 1);
		yield return new WaitForSeconds(7);
		
		TweenAlpha.Begin(Text2, 1, 1);
		yield return new WaitForSeconds(6);
		
		TweenAlpha.Begin(Text1, 1, 0);
		TweenAlpha.Begin(Text2, 1, 0);
		
		yield return new WaitForSeconds(1.5f);

		// Loads by scene name, so Ending_2 must be included in the build settings.
		Application.LoadLevel ("Ending_2");

	}
	IEnumerator HappyEnding()
	{
		Clock.me.StopTimer();
		
		yield return new WaitForSeconds(1);
		
		PlatformerController.me.MoveHim(300, 1);
		
		yield return new WaitForSeconds(1);
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 5f, "onupdate",  "FadeOutColor"));
		yield return new WaitForSeconds(6);
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 5f, "onupdate",  "FadeOutColor"));
		yield return new WaitForSeconds(6);
		
		Text1.GetComponent<UILabel>().text = AllTextController.instance.TextControl(6001);
		Text2.GetComponent<UILabel>().text = AllTextController.instance.TextControl(6002);
		
		TweenAlpha.Begin(Text1, 1, 1);
		yield return new WaitForSeconds(5);
		
		TweenAlpha.Begin(Text2, 1, 1);
		yield return new WaitForSeconds(5);
		
		TweenAlpha.Begin(Text1, 1, 0);
		TweenAlpha.Begin(Text2, 1, 0);

		yield return new WaitForSeconds(1.5f);

		Text1.GetComponent<UILabel>().text = AllTextController.instance.TextControl(6003);
		Text2.GetComponent<UILabel>().text = AllTextController.instance.TextControl(6004);
		
		TweenAlpha.Begin(Text1, 1, 1);
		yield return new WaitForSeconds(5);
		
		TweenAlpha.Begin(Text2, 1, 1);
		yield return new WaitForSeconds(7);
		
		TweenAlpha.Begin(Text1, 1, 0);
		TweenAlpha.Begin(Text2, 1, 0);
		
		yield return new WaitForSeconds(1.5f);
		
		// While the screen is black, moves the player to a fixed x, keeping y and z, and flips
		// their facing.
		PlatformerController.me.transform.position = new Vector3(85.248f, PlatformerController.me.transform.position.y, PlatformerController.me.transform.position.z);
		
		PlatformerController.me.Flip();
		
		CameraFollowPlayer.me.lookingMachine = true;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 4f, "onupdate",  "FadeOutColor"));
		yield return new WaitForSeconds(2);
		


		TextUnder.me.MessageOn(AllTextController.instance.TextControl(6005));
		// Calling Stop and then Play restarts the clip from its beginning even if it is already
		// playing.
		GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(5);
		Blah.me.FadeIn(AllTextController.instance.TextControl(6006));
		yield return new WaitForSeconds(6);
		
		Blah.me.FadeIn(AllTextController.instance.TextControl(6007));
		yield return new WaitForSeconds(6);
		
		Blah.me.FadeIn(AllTextController.instance.TextControl(6008));
		yield return new WaitForSeconds(8);

		// SendMessage reaches CubeRotator.ShouldStop on the cube, which halts its iTween motion
		// and tweens its rotation.
		Cube.SendMessage("ShouldStop");
		
		yield return new WaitForSeconds(2);
		
		TweenAlpha.Begin(endingDoor, 1, 1);
		yield return new WaitForSeconds(2);
		
		endingDoor.GetComponent<Animator>().SetTrigger("Open");
		endingDoor.GetComponent<AudioSource>().Stop();
		endingDoor.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(3);

		Blah.me.FadeIn(AllTextController.instance.TextControl(6009));
		
		yield return new WaitForSeconds(6);
		
		PlatformerController.me.MoveHim(30, -1);
		
		// Fades to black in 1.2 s; the jump at 0.7 s and the level load at 0.7 + 0.5 = 1.2 s
		// coincide with full black.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 1.2f, "onupdate",  "FadeOutColor"));

		
		yield return new WaitForSeconds(0.7f);
		
		PlatformerController.me.JumpFromController();
		
		yield return new WaitForSeconds(0.5f);
		
		Application.LoadLevel ("Ending_1");

	}
	/// <summary>
	/// iTween calls this on every update with the tweened value; only the alpha changes, and the
	/// colour stays black.
	/// </summary>
	void FadeOutColor(float a)
	{	
		Color col = new Color(0,0,0,a);

		Black.GetComponent<SpriteRenderer>().color = col;	
	}
}
