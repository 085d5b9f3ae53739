/*
 * Shows and hides tutorial hint sprites by tweening the alpha of each sprite's SpriteRenderer.
 * Each hint has a FadeIn/FadeOut pair that starts an iTween.ValueTo from the sprite's current
 * alpha to a target over 0.85 seconds. Every frame, iTween passes the interpolated value to a
 * private FadeInOut method named in the "onupdate" string, and that method writes the alpha while
 * keeping the colour's RGB. Some hints also have a Delete method that first disables a collider
 * found by name and then runs the same fade-out. Other scripts reach the instance through the
 * static me field, which Awake sets.
 */
using UnityEngine;

public class TutorialNotFollowingHim : MonoBehaviour {

    /// <summary>
    /// Holds the instance that ran Awake most recently, and stays null until then, so callers of me
    /// must run after this object has awakened.
    /// </summary>
    public static TutorialNotFollowingHim me;

    /// <summary>
    /// Every GameObject field below needs a SpriteRenderer, because each fade reads and writes its
    /// colour through GetComponent on every frame of the tween.
    /// </summary>
    public GameObject UpTutorial;
    /// <summary>
    /// FadeInUp puts this sprite on UpTutorial's renderer when a controller is reported connected;
    /// nothing in this class puts the previous sprite back.
    /// </summary>
    public Sprite UpSprite;
    public GameObject CrawlTutorial;
    public GameObject ItemCureTutorial;
    public GameObject ItemKeyTutorial;
    public GameObject ButtonTutorial;
    public GameObject DownTutorial;
    public GameObject WTutorial;
    public GameObject WTutorial2;
    /// <summary>
    /// FlipTutorial1 drives the flip fade; FlipTutorial2 has no tween of its own and is given
    /// FlipTutorial1's colour in FadeInOutFlip.
    /// </summary>
    public GameObject FlipTutorial1;
    public GameObject FlipTutorial2;
    public GameObject DeadEndTutorial;
    /// <summary>
    /// SecondAlt, AltHole, ThirdCure and ClimbAlt each also have a Delete method, which disables a
    /// collider looked up by name before fading out.
    /// </summary>
    public GameObject SecondAlt;
    public GameObject AltHole;
    public GameObject ThirdCure;
    public GameObject ClimbAlt;
    public GameObject Back;   //들어가기 튜토리얼
    public GameObject Mirror2; // 거울2 튜토리얼
    /// <summary>
    /// DownArrow has no fade methods of its own; FadeInOutMirror2 copies Mirror2's colour onto it
    /// on each update.
    /// </summary>
    public GameObject DownArrow; // 거울2 튜토리얼
    public GameObject DestroyTutorial; // 파괴팔 튜토리얼
    public GameObject Ladder;

    private void Awake()
    {
        // No check is made for another instance, so if a second one awakes, later calls go to that
        // one.
        me = this;
    }

    /// <summary>
    /// --> Up 튜토리얼
    /// </summary>

    //페이드인
    public void FadeInUp()
    {
        // 리모컨 연결 여부에 따라
        if(ControllerDetector.me.ControllerConnected)
            {
                // The sprite is swapped before the alpha is read, so the tween that follows fades
                // in the new sprite; the renderer's colour, alpha included, is not changed by the
                // swap.
                UpTutorial.GetComponent<SpriteRenderer>().sprite = UpSprite;
            }
        

        // Starting from the current alpha rather than 0 means a fade-in called while the sprite is
        // half visible, for example at alpha 0.4, continues from 0.4 with no jump.
        float FadeAlpha = UpTutorial.GetComponent<SpriteRenderer>().color.a;
        // iTween delivers each value by calling the method named in "onupdate" on this GameObject,
        // so that string must match a method name on this object exactly; renaming FadeInOutUp
        // without changing the string breaks the fade.
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 1f,
            "time", 0.85f,
            "onupdate", "FadeInOutUp"
        ));
    }
    //페이드아웃
    public void FadeOutUp()
    {
        // The fade-out only lowers the alpha to 0 over the same 0.85 seconds; the GameObject stays
        // active and its colliders are untouched.
        float FadeAlpha = UpTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutUp"
        ));
    }

    /// <summary>
    /// --> Crawl 튜토리얼
    /// </summary>

    //페이드인
    public void FadeInCrawl()
    {
        // Crawl, item and key hints use the same pattern: fade from the current alpha to full
        // opacity, with the named callback applying each value.
        float FadeAlpha = CrawlTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 1f,
            "time", 0.85f,
            "onupdate", "FadeInOutCrawl"
        ));
    }
    //페이드아웃
    public void FadeOutCrawl()
    {
        float FadeAlpha = CrawlTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutCrawl"
        ));
    }

    /// <summary>
    /// --> 백신 획득 튜토리얼
    /// </summary>

    //페이드인
    public void FadeInItemCure()
    {
        float FadeAlpha = ItemCureTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 1f,
            "time", 0.85f,
            "onupdate", "FadeInOutItemCure"
        ));
    }
    //페이드아웃
    public void FadeOutItemCure()
    {
        float FadeAlpha = ItemCureTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutItemCure"
        ));
    }

    /// <summary>
    /// --> 힘의 열쇠 튜토리얼
    /// </summary>
    ///페이드인
    public void FadeInItemKey()
    {
        float FadeAlpha = ItemKeyTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 1f,
            "time", 0.85f,
            "onupdate", "FadeInOutItemKey"
        ));
    }
    //페이드아웃
    public void FadeOutItemKey()
    {
        float FadeAlpha = ItemKeyTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutItemKey"
        ));
    }

    /// <summary>
    /// --> 버튼 튜토리얼
    /// </summary>
    //페이드인
    public void FadeInButton()
    {
        // The button hint rises only to alpha 0.5, not 1, so it stays half transparent when fully
        // shown.
        float FadeAlpha = ButtonTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0.5f,
            "time", 0.85f,
            "onupdate", "FadeInOutButton"
        ));
    }
    //페이드아웃
    public void FadeOutButton()
    {
        float FadeAlpha = ButtonTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutButton"
        ));
    }

    /// <summary>
    /// --> 내려가기 튜토리얼
    /// </summary>

    //페이드인
    public void FadeInDown()
    {
        float FadeAlpha = DownTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 1f,
            "time", 0.85f,
            "onupdate", "FadeInOutDown"
        ));
    }
    //페이드아웃
    public void FadeOutDown()
    {
        float FadeAlpha = DownTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutDown"
        ));
    }

    /// <summary>
    /// --> 셔플 튜토리얼
    /// </summary>

    //페이드인
    public void FadeInW()
    {
        // WTutorial and WTutorial2 each use their own callback, so the two hints fade on their own
        // and can overlap.
        float FadeAlpha = WTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 1f,
            "time", 0.85f,
            "onupdate", "FadeInOutW"
        ));
    }
    //페이드아웃
    public void FadeOutW()
    {
        float FadeAlpha = WTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutW"
        ));
    }
    ///페이드인
    public void FadeInLadder()
    {
        // Like the button hint, the ladder hint fades in only to alpha 0.5.
        float FadeAlpha = Ladder.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0.5f,
            "time", 0.85f,
            "onupdate", "FadeInOutLadder"
        ));
    }
    //페이드아웃
    public void FadeOutLadder()
    {
        float FadeAlpha = Ladder.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutLadder"
        ));
    }

    /// <summary>
    /// --> 셔플 튜토리얼 2
    /// </summary>
    ///페이드인
    public void FadeInW2()
    {
        float FadeAlpha = WTutorial2.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 1f,
            "time", 0.85f,
            "onupdate", "FadeInOutW2"
        ));
    }

    //페이드아웃
    public void FadeOutW2()
    {
        float FadeAlpha = WTutorial2.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutW2"
        ));
    }

    /// <summary>
    /// --> 뒤집힘 튜토리얼
    /// </summary>

    //페이드인
    public void FadeInFlip()
    {
        // Only FlipTutorial1's alpha is read as the starting point; FlipTutorial2 follows whatever
        // values this tween produces.
        float FadeAlpha = FlipTutorial1.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 1f,
            "time", 0.85f,
            "onupdate", "FadeInOutFlip"
        ));
    }
    //페이드아웃
    public void FadeOutFlip()
    {
        float FadeAlpha = FlipTutorial1.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutFlip"
        ));
    }

    /// <summary>
    /// 막다른 길 튜토리얼
    /// </summary>
    ///페이드인
    public void FadeInDeadEnd()
    {
        // Dead-end hint: same 0.85 second fade to full opacity through FadeInOutDeadEnd.
        float FadeAlpha = DeadEndTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 1f,
            "time", 0.85f,
            "onupdate", "FadeInOutDeadEnd"
        ));
    }
    //페이드아웃
    public void FadeOutDeadEnd()
    {
        float FadeAlpha = DeadEndTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutDeadEnd"
        ));
    }

    /// <summary>
    /// 대안 튜토리얼
    /// </summary>
    ///페이드인
    public void FadeInSecondAlt()
    {
        float FadeAlpha = SecondAlt.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 1f,
            "time", 0.85f,
            "onupdate", "FadeInOutSecondAlt"
        ));
    }
    //페이드아웃
    public void FadeOutSecondAlt()
    {
        float FadeAlpha = SecondAlt.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutSecondAlt"
        ));
    }
    //삭제
    public void DeleteSecondAlt()
    {
        // GameObject.Find only returns an active object with exactly this name, so
        // ColliderSecondAlt must exist and be active in the scene when this runs; the object is
        // then looked up a second time for the write.
        if (GameObject.Find("ColliderSecondAlt").GetComponent<Collider>().enabled)
        {
            // Once the collider is off, a repeat call skips the write but still restarts the
            // fade-out from the current alpha.
            GameObject.Find("ColliderSecondAlt").GetComponent<Collider>().enabled = false;
        }
        // From here on the method does what FadeOutSecondAlt does, so the difference is only the
        // collider being disabled.
        float FadeAlpha = SecondAlt.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutSecondAlt"
        ));
    }

    /// <summary>
    /// 기어오르기 팔 튜토리얼
    /// </summary>
    ///페이드인
    public void FadeInClimbAlt()
    {
        float FadeAlpha = ClimbAlt.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 1f,
            "time", 0.85f,
            "onupdate", "FadeInOutClimbAlt"
        ));
    }
    //페이드아웃
    public void FadeOutClimbAlt()
    {
        float FadeAlpha = ClimbAlt.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutClimbAlt"
        ));
    }
    //삭제
    public void DeleteClimbAlt()
    {
        // ColliderClimbAlt must likewise be an active object with this exact name when
        // DeleteClimbAlt runs.
        if (GameObject.Find("ColliderClimbAlt").GetComponent<Collider>().enabled)
        {
            GameObject.Find("ColliderClimbAlt").GetComponent<Collider>().enabled = false;
        }
        float FadeAlpha = ClimbAlt.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutClimbAlt"
        ));
    }

    /// <summary>
    /// 대체 손 튜토리얼
    /// </summary>
    ///페이드인
    public void FadeInAltHole()
    {

        // The alternate-hand hint rises only to alpha 0.5, like the button and ladder hints.
        float FadeAlpha = AltHole.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0.5f,
            "time", 0.85f,
            "onupdate", "FadeInOutAltHole"
        ));
    }
    //페이드아웃
    public void FadeOutAltHole()
    {
        float FadeAlpha = AltHole.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutAltHole"
        ));
    }

    /// <summary>
    /// 세 번째 백신 공간 튜토리얼
    /// </summary>
    ///페이드인
    public void FadeInThirdCure()
    {
        float FadeAlpha = ThirdCure.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 1f,
            "time", 0.85f,
            "onupdate", "FadeInOutThirdCure"
        ));
    }
    //페이드아웃
    public void FadeOutThirdCure()
    {
        float FadeAlpha = ThirdCure.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutThirdCure"
        ));
    }
    //삭제
    public void DeleteThirdCure()
    {
        // ColliderThirdCure must be an active object with this exact name; it is disabled before
        // the same fade-out FadeOutThirdCure starts.
        if (GameObject.Find("ColliderThirdCure").GetComponent<Collider>().enabled)
        {
            GameObject.Find("ColliderThirdCure").GetComponent<Collider>().enabled = false;
        }
        float FadeAlpha = ThirdCure.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutThirdCure"
        ));
    }

    //삭제
    public void DeleteAltHole()
    {
        // DeleteAltHole follows the same pattern as the other Delete methods: disable
        // ColliderAltHole, then fade AltHole to 0.
        if (GameObject.Find("ColliderAltHole").GetComponent<Collider>().enabled)
        {
            GameObject.Find("ColliderAltHole").GetComponent<Collider>().enabled = false;
        }
        float FadeAlpha = AltHole.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutAltHole"
        ));
    }

    /// <summary>
    /// 들어가기 튜토리얼
    /// </summary>
    //페이드인
    public void FadeInBack()
    {
        // The "Back" hint fades through FadeInOutBack, whose method appears first among the
        // callbacks below.
        float FadeAlpha = Back.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 1f,
            "time", 0.85f,
            "onupdate", "FadeInOutBack"
        ));
    }
    //페이드아웃
    public void FadeOutBack()
    {
        float FadeAlpha = Back.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutBack"
        ));
    }


    /// <summary>
    /// 거울2 튜토리얼
    /// </summary>
    //페이드인
    public void FadeInMirror2()
    {
        // Only Mirror2's alpha is read, but each update also sets DownArrow, so both fade together
        // from Mirror2's current value.
        float FadeAlpha = Mirror2.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 1f,
            "time", 0.85f,
            "onupdate", "FadeInOutMirror2"
        ));
    }
    //페이드아웃
    public void FadeOutMirror2()
    {
        float FadeAlpha = Mirror2.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutMirror2"
        ));
    }

    /// <summary>
    /// 파괴팔 튜토리얼
    /// </summary>
    //페이드인
    public void FadeInDes()
    {
        // The destroy-arm hint fades DestroyTutorial to full opacity through FadeInOutDes.
        float FadeAlpha = DestroyTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 1f,
            "time", 0.85f,
            "onupdate", "FadeInOutDes"
        ));
    }
    //페이드아웃
    public void FadeOutDes()
    {
        float FadeAlpha = DestroyTutorial.GetComponent<SpriteRenderer>().color.a;
        iTween.ValueTo(gameObject, iTween.Hash
        (
            "from", FadeAlpha,
            "to", 0f,
            "time", 0.85f,
            "onupdate", "FadeInOutDes"
        ));
    }


    ///<summary>
    /// Back 애니메이션
    /// </summary>
    private void FadeInOutBack(float a)
    {
        // Color is a struct, so the sprite's colour is read, rebuilt with the new alpha and the
        // same RGB, and then assigned back; changing the copy alone would not update the renderer.
        Color color = Back.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        Back.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// Up 애니메이션
    /// </summary>
    private void FadeInOutUp(float a)
    {
        // Called by iTween with values from the tween's start alpha to its target, for example
        // from 0 to 1 for FadeInUp.
        Color color = UpTutorial.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        UpTutorial.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// Crawl 애니메이션
    /// </summary>
    private void FadeInOutCrawl(float a)
    {
        Color color = CrawlTutorial.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        CrawlTutorial.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// ItemCure 애니메이션
    /// </summary>
    private void FadeInOutItemCure(float a)
    {
        Color color = ItemCureTutorial.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        ItemCureTutorial.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// ItemKey 애니메이션
    /// </summary>
    private void FadeInOutItemKey(float a)
    {
        Color color = ItemKeyTutorial.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        ItemKeyTutorial.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// Button 애니메이션
    /// </summary>
    private void FadeInOutButton(float a)
    {
        Color color = ButtonTutorial.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        ButtonTutorial.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// Down 애니메이션
    /// </summary>
    private void FadeInOutDown(float a)
    {
        Color color = DownTutorial.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        DownTutorial.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// W Shuffle 애니메이션
    /// </summary>
    private void FadeInOutW(float a)
    {
        Color color = WTutorial.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        WTutorial.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// Has no summary block, but works like the other callbacks and is reached only through the
    /// "FadeInOutLadder" string.
    /// </summary>
    private void FadeInOutLadder(float a)
    {
        Color color = Ladder.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        Ladder.GetComponent<SpriteRenderer>().color = changedColor;
    }
    /// <summary>
    /// W Shuffle 애니메이션
    /// </summary>
    private void FadeInOutW2(float a)
    {
        Color color = WTutorial2.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        WTutorial2.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// 뒤집힘 애니메이션
    /// </summary>
    private void FadeInOutFlip(float a)
    {
        Color color = FlipTutorial1.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        // FlipTutorial2 receives FlipTutorial1's full colour, RGB as well as alpha, so after the
        // first update its tint matches FlipTutorial1 whatever it was before.
        FlipTutorial1.GetComponent<SpriteRenderer>().color = changedColor;
        FlipTutorial2.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// 막다른 길 애니메이션
    /// </summary>
    private void FadeInOutDeadEnd(float a)
    {
        Color color = DeadEndTutorial.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        DeadEndTutorial.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// 대안 애니메이션
    /// </summary>
    private void FadeInOutSecondAlt(float a)
    {
        Color color = SecondAlt.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        SecondAlt.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// 기어오르기 팔 애니메이션
    /// </summary>
    private void FadeInOutClimbAlt(float a)
    {
        Color color = ClimbAlt.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        ClimbAlt.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// 대체 손 애니메이션
    /// </summary>
    private void FadeInOutAltHole(float a)
    {
        Color color = AltHole.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        AltHole.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// 세 번째 백신 획득 공간 애니메이션
    /// </summary>
    private void FadeInOutThirdCure(float a)
    {
        Color color = ThirdCure.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        ThirdCure.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// 거울2 애니메이션
    /// </summary>
    private void FadeInOutMirror2(float a)
    {
        Color color = Mirror2.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        Mirror2.GetComponent<SpriteRenderer>().color = changedColor;
        // As with the flip hint, DownArrow takes Mirror2's RGB too, not only the alpha.
        DownArrow.GetComponent<SpriteRenderer>().color = changedColor;
    }

    /// <summary>
    /// 파괴팔 애니메이션
    /// </summary>
    private void FadeInOutDes(float a)
    {
        // Last callback; like every other one, it runs once per tween update, for as long as the
        // 0.85 second tween lasts.
        Color color = DestroyTutorial.GetComponent<SpriteRenderer>().color;
        Color changedColor = new Color(color.r, color.g, color.b, a);
        DestroyTutorial.GetComponent<SpriteRenderer>().color = changedColor;
    }
}
