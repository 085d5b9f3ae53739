/*
 * Plays one of two scripted conversations when an object tagged Player enters this trigger:
 * BlahStart in scene 37 and BlahStartDaughter in scene 50. Both coroutines use the same frame.
 * They hold input, stop the clock and music, turn the player to face right and remove the Stopper.
 * They then alternate timed lines between the blahPlayer and blahOld bubbles, and finally release
 * input and resume the clock. BlahStart also drops and destroys Bricks, and it launches
 * VaccineFound to animate VaccineSprite alongside its last steps.
 */
using UnityEngine;
using System.Collections;

public class ColliderForChat2: MonoBehaviour 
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
			// The collider is disabled before the scene check, so in any scene other than 37 or 50
			// the first entry uses up the trigger without starting anything. Both coroutines are
			// started by name strings, which must match the method names.
			GetComponent<Collider>().enabled = false;
            if (Controller.me.SceneNum == 37)
            {
			    StartCoroutine("BlahStart");
            }
            else if (Controller.me.SceneNum == 50)
            {
                StartCoroutine("BlahStartDaughter");
            }
		}
	}
	/// <summary>
	/// Animator of the other speaker in scene 50, driven with the triggers Rabbit, Baby, RabbitExit
	/// and Cry.
	/// </summary>
	public Animator DaughterAnim;
	
	IEnumerator BlahStart() 
	{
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
        // Stopper must be assigned, because reading gameObject from an unassigned reference throws
        // and ends the coroutine after input is already held. Unlike ColliderForChat, this file
        // destroys the Stopper instead of deactivating it.
        Destroy(Stopper.gameObject);
        TextUnder.me.MessageOn(AllTextController.instance.TextControl(3701));
        yield return new WaitForSeconds(2f);
        CameraFollowPlayer.me.lookingOldMan = true;
        yield return new WaitForSeconds(2f);
        MusicSingleTone.me.PlayBGMWithIndex(13);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(3702));
        yield return new WaitForSeconds(6f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(3703));
        yield return new WaitForSeconds(6f);
        blahPlayer.FadeIn(AllTextController.instance.TextControl(3704));
        yield return new WaitForSeconds(6f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(3705));
        yield return new WaitForSeconds(6f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(3706));
        yield return new WaitForSeconds(8f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(3707));
        yield return new WaitForSeconds(6f);
        blahPlayer.FadeIn(AllTextController.instance.TextControl(3708));
        yield return new WaitForSeconds(7f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(3709));
        yield return new WaitForSeconds(6f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(3710));
        yield return new WaitForSeconds(8f);
        // Bricks tweens toward (0, 0.56, 0) over 2 seconds. The following 3 second wait lets the
        // tween finish before Bricks is destroyed.
        TweenPosition.Begin(Bricks, 2f, new Vector3(0f, 0.56f, 0f));
        Bricks.GetComponent<AudioSource>().Stop();
        Bricks.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3f);
        Destroy(Bricks);
        CameraFollowPlayer.me.lookingOldMan = false;
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().Play();
        TextUnder.me.MessageOn(AllTextController.instance.TextControl(3711));
        // VaccineFound runs alongside this coroutine and is not awaited. Input is released 1
        // second later, while the sprite still has about 1.5 seconds of animation left.
        StartCoroutine("VaccineFound");
        yield return new WaitForSeconds(1f);
        Controller.me.keyHolded = false;
        Controller.me.isHeStoppedForAnimation = false;
        Clock.me.ResumeTimer();
    }

	/// <summary>
	/// Bricks is moved and then destroyed at the end of BlahStart. It needs an AudioSource, which
	/// is restarted as it moves.
	/// </summary>
	public GameObject Bricks;
	public BoxCollider Stopper;
	
	/// <summary>
	/// Fades VaccineSprite to half alpha over 0.5 s while moving it to (0, 0, 0) over 1 s, then
	/// shows a message. After another 0.5 s it fades the sprite to zero over 0.85 s while iTween
	/// lifts it to local y 200 over 1 s with an ease-in-back curve.
	/// </summary>
	IEnumerator VaccineFound() 
	{
        TweenAlpha.Begin(VaccineSprite, 0.5f, 0.5f);
        TweenPosition.Begin(VaccineSprite, 1f, new Vector3(0f, 0f, 0f));
        yield return new WaitForSeconds(1f);
        TextUnder.me.MessageOn(AllTextController.instance.TextControl(3712));
        yield return new WaitForSeconds(0.5f);
        TweenAlpha.Begin(VaccineSprite, 0.85f, 0f);
        iTween.MoveTo(VaccineSprite, iTween.Hash ("y", 200f, "time", 1f, "isLocal", true, "easeType", iTween.EaseType.easeInBack));
    }

	public GameObject VaccineSprite;
	public GameObject VaccineSpriteItem;

    /// <summary>
    /// Every line and animator trigger here is placed only by the waits before it, so changing one
    /// wait shifts everything after it. The waits add up to 114.8 seconds before the final release.
    /// </summary>
    IEnumerator BlahStartDaughter() 
    {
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
        Destroy(Stopper.gameObject);
        TextUnder.me.MessageOn(AllTextController.instance.TextControl(5001));
        yield return new WaitForSeconds(2f);
        CameraFollowPlayer.me.lookingOldMan = true;
        yield return new WaitForSeconds(1f);
        blahPlayer.FadeIn(AllTextController.instance.TextControl(5002));
        yield return new WaitForSeconds(4f);
        MusicSingleTone.me.PlayBGMWithIndex(14);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(5003));
        yield return new WaitForSeconds(3f);
        DaughterAnim.SetTrigger("Rabbit");
        yield return new WaitForSeconds(2f);
        blahPlayer.FadeIn(AllTextController.instance.TextControl(5004));
        PlatformerController.me.anim.SetTrigger("Shock");
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().Play();
        TextUnder.me.MessageOn(AllTextController.instance.TextControl(5005));
        yield return new WaitForSeconds(6f);
        DaughterAnim.SetTrigger("Baby");
        // Two back-to-back waits make a 5 second pause, and the same pattern later makes a 6
        // second pause.
        yield return new WaitForSeconds(2f);
        yield return new WaitForSeconds(3f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(5006));
        yield return new WaitForSeconds(4f);
        DaughterAnim.SetTrigger("RabbitExit");
        yield return new WaitForSeconds(3f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(5007));
        yield return new WaitForSeconds(7f);
        PlatformerController.me.anim.SetTrigger("Cry");
        blahPlayer.FadeIn(AllTextController.instance.TextControl(5008));
        yield return new WaitForSeconds(6f);
        blahPlayer.FadeIn(AllTextController.instance.TextControl(5009));
        yield return new WaitForSeconds(6f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(5010));
        yield return new WaitForSeconds(6f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(5011));
        yield return new WaitForSeconds(6f);
        blahPlayer.FadeIn(AllTextController.instance.TextControl(5012));
        yield return new WaitForSeconds(7f);
        blahPlayer.FadeIn(AllTextController.instance.TextControl(5013));
        yield return new WaitForSeconds(7f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(5014));
        yield return new WaitForSeconds(6f);
        PlatformerController.me.anim.SetTrigger("ShockEnd");
        yield return new WaitForSeconds(4f);
        blahPlayer.FadeIn(AllTextController.instance.TextControl(5015));
        yield return new WaitForSeconds(6f);
        blahPlayer.FadeIn(AllTextController.instance.TextControl(5016));
        yield return new WaitForSeconds(3f);
        yield return new WaitForSeconds(3f);
        blahOld.FadeInForChatting(AllTextController.instance.TextControl(5017));
        yield return new WaitForSeconds(5f);
        // isHeStoppedForAnimation is cleared only for the MoveHim(40, 1f) call and the 1.3 seconds
        // after it. The flag is then set again before the next message.
        Controller.me.isHeStoppedForAnimation = false;
        PlatformerController.me.MoveHim(40, 1f);
        yield return new WaitForSeconds(1.3f);
        Controller.me.isHeStoppedForAnimation = true;
        yield return new WaitForSeconds(0.5f);
        TextUnder.me.MessageOn(AllTextController.instance.TextControl(5018));
        yield return new WaitForSeconds(3f);
        blahPlayer.FadeIn(AllTextController.instance.TextControl(5019));
        yield return new WaitForSeconds(3f);
        DaughterAnim.SetTrigger("Cry");
        yield return new WaitForSeconds(3f);
        // This line shows a literal string instead of a line from AllTextController.
        blahOld.FadeInForChatting("......");
        yield return new WaitForSeconds(1f);
        CameraFollowPlayer.me.lookingOldMan = false;
        Controller.me.keyHolded = false;
        Controller.me.isHeStoppedForAnimation = false;
        Clock.me.ResumeTimer();
    }

}
