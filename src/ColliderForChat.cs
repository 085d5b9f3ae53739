/*
 * Plays a one-off scripted conversation when an object tagged Player enters this trigger. The
 * BlahStart coroutine holds input, stops the clock and music, and then runs a timed exchange of
 * lines between the blahPlayer and blahOld bubbles, with camera and animation cues. At the end it
 * releases input and resumes the clock. Its waits add up to 62 seconds, counted in scaled game
 * time.
 */
using UnityEngine;
using System.Collections;

public class ColliderForChat : MonoBehaviour 
{
	
	public Blah blahPlayer;
    public Blah blahOld;
	
	void Start() 
	{
		
	}
	
	void Update() 
	{
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			// Disabling the collider before starting the coroutine stops a second entry from
			// launching another copy of the sequence. The coroutine is started by its name as a
			// string, so renaming BlahStart means changing this string too.
			GetComponent<Collider>().enabled = false;
			StartCoroutine("BlahStart");
		}
	}
	
	public Animator Old;
	
	public BoxCollider Stopper;
	
	IEnumerator BlahStart() 
	{
        // Setup happens in the same frame: input is held, the timer stopped, the music faded over
        // 4 seconds, the walk animation zeroed and the player turned to face right.
        Controller.me.keyHolded = true;
        Clock.me.StopTimer();
        MusicSingleTone.me.StartCoroutine("StopBGMSurely", 4f);
        PlatformerController.me.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
        if (PlatformerController.me.facingRight == false)
        {
            PlatformerController.me.Flip();
        }
        yield return new WaitForSeconds(1f);
        Controller.me.isHeStoppedForAnimation = true;
        Stopper.gameObject.SetActive(false);
        TextUnder.me.MessageOn(AllTextController.instance.TextControl(1103));
        yield return new WaitForSeconds(2f);
        CameraFollowPlayer.me.lookingOldMan = true;
        yield return new WaitForSeconds(2f);
        MusicSingleTone.me.PlayBGMWithIndex(13);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(1104));
        yield return new WaitForSeconds(5f);
        blahPlayer.FadeIn(AllTextController.instance.TextControl(1105));
        yield return new WaitForSeconds(6f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(1106));
        yield return new WaitForSeconds(6f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(1107));
        yield return new WaitForSeconds(5f);
        blahPlayer.FadeIn(AllTextController.instance.TextControl(1108));
        yield return new WaitForSeconds(5f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(1109));
        yield return new WaitForSeconds(6f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(1110));
        Old.SetTrigger("Gun");
        yield return new WaitForSeconds(6f);
        blahPlayer.FadeIn(AllTextController.instance.TextControl(1111));
        yield return new WaitForSeconds(5f);
        CameraFollowPlayer.me.lookingOldMan = false;
        CameraFollowPlayer.me.lookingOldMan2 = true;
        yield return new WaitForSeconds(4f);
        Controller.me.SlowTheGame();
        PlatformerController.me.FireAni();
        yield return new WaitForSeconds(2f);
        // Calling Stop before Play restarts this object's clip from the beginning, even if it is
        // still playing.
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().Play();
        TextUnder.me.MessageOn(AllTextController.instance.TextControl(1112));
        yield return new WaitForSeconds(1f);
        CameraFollowPlayer.me.lookingOldMan2 = false;
        Controller.me.SlowTheGame();
        Controller.me.keyHolded = true;
        Old.SetTrigger("Dead");
        yield return new WaitForSeconds(4f);
        blahPlayer.FadeIn(AllTextController.instance.TextControl(1113));
        yield return new WaitForSeconds(2f);
        // These lines undo the setup. They run only if the coroutine reaches its end, so disabling
        // this object partway through leaves input held and the timer stopped.
        Controller.me.keyHolded = false;
        Controller.me.isHeStoppedForAnimation = false;
        Clock.me.ResumeTimer();
    }
	
}
