/*
 * Plays a short vaccine-tally pop-up: three vaccine icons and a multiplier badge slide up from
 * below, stay briefly, and then slide out upward. VaccineUIFadeIn is the entry point. If a
 * sequence is already playing, it only recolours one icon through Animator triggers; otherwise it
 * starts the UIFadeIn coroutine. That coroutine reads the collection state from Controller.me,
 * colours every icon as collected or not, and staggers iTween moves and alpha fades that ignore
 * the time scale. GoBack runs when the last icon's move ends, puts every element back at y -200
 * and clears the UIisOnGoing flag, so the next call can start a new sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using static FlippingControl;

public class UIControllerForItem : MonoBehaviour {

    public static UIControllerForItem me;

    public GameObject VaccineSprite1;
    public GameObject VaccineSprite2;
    public GameObject VaccineSprite3;

    /// <summary>
    /// The multiplier badge moves with the icons, but its alpha changes only when the rabbit count
    /// passed 1.
    /// </summary>
    public GameObject VaccineX2;

    [HideInInspector]
    bool UIisOnGoing;

    private void Awake()
    {
        me = this;
    }

    void Start () {
		
	}

    public void VaccineUIFadeIn(int vaccineNumber)
    {
        if (UIisOnGoing)
        {
            UIColorChange(vaccineNumber);
        }
        else
        {
            // The coroutine is started by its name as a string, so the UIFadeIn method name must
            // stay in step with this call.
            StartCoroutine("UIFadeIn", vaccineNumber);
        }
    }

    void UIColorChange(int vac)
    {
        // Both triggers are reset before one is set, so a trigger still pending from an earlier
        // call cannot fire after this one; values other than 1, 2 or 3 do nothing.
        if (vac == 1)
        {
            VaccineSprite1.GetComponent<Animator>().ResetTrigger("MoveGreen");
            VaccineSprite1.GetComponent<Animator>().ResetTrigger("MoveBlack");
            VaccineSprite1.GetComponent<Animator>().SetTrigger("MoveGreen");
        }
        else if (vac == 2)
        {
            VaccineSprite2.GetComponent<Animator>().ResetTrigger("MoveGreen");
            VaccineSprite2.GetComponent<Animator>().ResetTrigger("MoveBlack");
            VaccineSprite2.GetComponent<Animator>().SetTrigger("MoveGreen");
        }
        else if (vac == 3)
        {
            // The third icon uses MovePink where the others use MoveGreen.
            VaccineSprite3.GetComponent<Animator>().ResetTrigger("MovePink");
            VaccineSprite3.GetComponent<Animator>().ResetTrigger("MoveBlack");
            VaccineSprite3.GetComponent<Animator>().SetTrigger("MovePink");
        }
    }

    public void BackToBlack(int vac)
    {
        if(vac == 1)
        {
            // The pending colour trigger is cleared first, so it can't flip the icon back later.
            VaccineSprite1.GetComponent<Animator>().ResetTrigger("MoveGreen");
            VaccineSprite1.GetComponent<Animator>().SetTrigger("MoveBlack");
        }
        else if(vac == 2)
        {
            // Only the colour trigger is reset here, and MoveBlack is then set on top of it.
            VaccineSprite2.GetComponent<Animator>().ResetTrigger("MoveGreen");
            VaccineSprite2.GetComponent<Animator>().SetTrigger("MoveBlack");
        }
        else if (vac == 3)
        {
            VaccineSprite3.GetComponent<Animator>().ResetTrigger("MovePink");
            VaccineSprite3.GetComponent<Animator>().SetTrigger("MoveBlack");
        }
    }

    IEnumerator UIFadeIn(int vaccineNumber)
    {

        UIisOnGoing = true;

        // These are local copies; the changes below never write back to Controller.me.
        bool OutsideCollected = Controller.me.OutsideCollected;
        bool InsideCollected = Controller.me.InsideCollected;
        bool RabbitCollected = Controller.me.RabbitCollected;
        int RabbitNum = Controller.me.RabbitNum;

        // The vaccine just reported counts as collected for the display, whatever Controller's
        // flags say at this moment.
        if (vaccineNumber == 1)
        {
            OutsideCollected = true;
        }
        else if (vaccineNumber == 2)
        {
            InsideCollected = true;
        }
        else if (vaccineNumber == 3)
        {
            RabbitCollected = true;
            // For example, with Controller.me.RabbitNum at 1 and vaccineNumber 3, the local count
            // becomes 2, and the badge fade below runs.
            RabbitNum++;
        }

        if (OutsideCollected)
        {
            VaccineSprite1.GetComponent<Animator>().ResetTrigger("MoveGreen");
            VaccineSprite1.GetComponent<Animator>().ResetTrigger("MoveBlack");
            VaccineSprite1.GetComponent<Animator>().SetTrigger("MoveGreen");
        }
        else
        {
            VaccineSprite1.GetComponent<Animator>().ResetTrigger("MoveGreen");
            VaccineSprite1.GetComponent<Animator>().ResetTrigger("MoveBlack");
            VaccineSprite1.GetComponent<Animator>().SetTrigger("MoveBlack");
        }

        if (InsideCollected)
        {
            VaccineSprite2.GetComponent<Animator>().ResetTrigger("MoveGreen");
            VaccineSprite2.GetComponent<Animator>().ResetTrigger("MoveBlack");
            VaccineSprite2.GetComponent<Animator>().SetTrigger("MoveGreen");
        }
        else
        {
            VaccineSprite2.GetComponent<Animator>().ResetTrigger("MoveGreen");
            VaccineSprite2.GetComponent<Animator>().ResetTrigger("MoveBlack");
            VaccineSprite2.GetComponent<Animator>().SetTrigger("MoveBlack");
        }

        if (RabbitCollected)
        {
            VaccineSprite3.GetComponent<Animator>().ResetTrigger("MovePink");
            VaccineSprite3.GetComponent<Animator>().ResetTrigger("MoveBlack");
            VaccineSprite3.GetComponent<Animator>().SetTrigger("MovePink");
        }
        else
        {
            VaccineSprite3.GetComponent<Animator>().ResetTrigger("MovePink");
            VaccineSprite3.GetComponent<Animator>().ResetTrigger("MoveBlack");
            VaccineSprite3.GetComponent<Animator>().SetTrigger("MoveBlack");
        }

        // "ignoretimescale" makes iTween run on unscaled time, so the pop-up still animates when
        // Time.timeScale is 0.
        iTween.MoveTo(VaccineSprite1, iTween.Hash
        (
            "y", 0f,
            "time", 1f,
            "isLocal", true,
            "ignoretimescale", true
        ));
        // The icon alpha goes from 0 to 0.5 in 0.5 seconds, while the move takes 1 second.
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", 0f,
            "to", 0.5f,
            "time", 0.5f,
            "onupdate", "FadeOutColorOfSprite1",
            "ignoretimescale", true
        ));

        // Staggers each icon by 0.25 seconds: icon 1 starts at 0, icon 2 at 0.25, and icon 3 with
        // the badge at 0.5.
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));

        iTween.MoveTo(VaccineSprite2, iTween.Hash
        (
            "y", 0f,
            "time", 1f,
            "isLocal", true,
            "ignoretimescale", true
        ));
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", 0f,
            "to", 0.5f,
            "time", 0.5f,
            "onupdate", "FadeOutColorOfSprite2",
            "ignoretimescale", true
        ));

        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));

        iTween.MoveTo(VaccineSprite3, iTween.Hash
        (
            "y", 0f,
            "time", 1f,
            "isLocal", true,
            "ignoretimescale", true
        ));
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", 0f,
            "to", 0.5f,
            "time", 0.5f,
            "onupdate", "FadeOutColorOfSprite3",
            "ignoretimescale", true
        ));

        iTween.MoveTo(VaccineX2, iTween.Hash
        (
            "y", 0f,
            "time", 1f,
            "isLocal", true,
            "ignoretimescale", true
        ));

        if (RabbitNum > 1)
        {
            TweenAlpha.Begin(VaccineX2, 0.5f, 0.5f);
        }

        // After this wait (0.5 seconds after icon 3 started, 1 second in total), icon 1 has just
        // finished arriving and starts to leave; icons 2 and 3 follow at 0.25 second steps as each
        // one finishes arriving.
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.5f));

        iTween.MoveTo(VaccineSprite1, iTween.Hash
        (
            "y", 200f,
            "time", 1f,
            "isLocal", true,
            "easeType", iTween.EaseType.easeInBack,
            "ignoretimescale", true
        ));
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", 0.5f,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeOutColorOfSprite1",
            "ignoretimescale", true
        ));

        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));

        iTween.MoveTo(VaccineSprite2, iTween.Hash
        (
            "y", 200f,
            "time", 1f,
            "isLocal", true,
            "easeType", iTween.EaseType.easeInBack,
            "ignoretimescale", true
        ));
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", 0.5f,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeOutColorOfSprite2",
            "ignoretimescale", true
        ));

        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));

        // Only this move carries onComplete, so GoBack runs once, when icon 3 reaches y 200, about
        // 2.5 seconds after the sequence started.
        iTween.MoveTo(VaccineSprite3, iTween.Hash
        (
            "y", 200f,
            "time", 1f,
            "isLocal", true,
            "easeType", iTween.EaseType.easeInBack,
            "onComplete", "GoBack",
            "onCompleteTarget", gameObject,
            "ignoretimescale", true
        ));
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", 0.5f,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeOutColorOfSprite3",
            "ignoretimescale", true
        ));

        iTween.MoveTo(VaccineX2, iTween.Hash
        (
            "y", 200f,
            "time", 1f,
            "isLocal", true,
            "easeType", iTween.EaseType.easeInBack,
            "ignoretimescale", true
        ));

        // The badge fades out only when it was faded in above, using the same local rabbit count.
        if (RabbitNum > 1)
        {
            TweenAlpha.Begin(VaccineX2, 0.85f, 0);
        }
    }



    void GoBack()
    {
        // Parks each element below its shown position at y -200, ready for the next slide-in; z is
        // forced to 0 and x is kept.
        VaccineSprite1.transform.localPosition = new Vector3(VaccineSprite1.transform.localPosition.x, -200f, 0f);
        VaccineSprite2.transform.localPosition = new Vector3(VaccineSprite2.transform.localPosition.x, -200f, 0f);
        VaccineSprite3.transform.localPosition = new Vector3(VaccineSprite3.transform.localPosition.x, -200f, 0f);

        VaccineX2.transform.localPosition = new Vector3(VaccineX2.transform.localPosition.x, -200f, 0f);
        
        UIisOnGoing = false;
    }

    /// <summary>
    /// Only the alpha comes from the tween; RGB is always set to white, replacing any tint the
    /// renderer had.
    /// </summary>
    private void FadeOutColorOfSprite1(float a)
    {
        Color color = new Color(1, 1, 1, a);
        VaccineSprite1.GetComponent<SpriteRenderer>().color = color;
    }
    private void FadeOutColorOfSprite2(float a)
    {
        Color color = new Color(1, 1, 1, a);
        VaccineSprite2.GetComponent<SpriteRenderer>().color = color;
    }
    private void FadeOutColorOfSprite3(float a)
    {
        Color color = new Color(1, 1, 1, a);
        VaccineSprite3.GetComponent<SpriteRenderer>().color = color;
    }
}
