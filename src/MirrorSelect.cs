/*
 * Lets the player switch between a concave and a non-concave choice with the Switch action once
 * WorldNum reaches 4, and writes the choice to FlippingControl.me.isItConcave. Update alternates
 * between the Concave and NotConcave coroutines using boxIndex. Each coroutine snaps the selector
 * to one slot, tweens it to the other, highlights the chosen button and fades everything out after
 * about a second. isAniMoving blocks a new switch during the first half second. Starting one
 * coroutine stops the other, so an old fade-out cannot hide a fresh selection.
 */
using System.Collections;
using UnityEngine;

public class MirrorSelect : MonoBehaviour
{
    public static MirrorSelect me;

    public bool IsChoiceEnabled;
    public GameObject ConcaveButton;
    public GameObject NotConcaveButton;
    public GameObject RedBox;
    public GameObject BoxShadow;
    /// <summary>
    /// Next action to run: 0 runs NotConcave and 1 runs Concave. Each coroutine sets it to the
    /// opposite value, so presses alternate, starting with NotConcave.
    /// </summary>
    private int boxIndex = 0;
    private bool isBoxCalled = false;
    private bool isAniMoving = false;

    private Vector3 op;
    private Vector3 np;

    void Awake()
    {
        me = this;
    }

    void Start()
    {
        op = gameObject.transform.localPosition;
        // Lower selector slot, 112 local units below the start position, e.g. y 40 gives -72.
        np = new Vector3(op.x, op.y - 112f, op.z);
    }

    void Update()
    {
        if ((Controller.me.WorldNum >= 4) && IsChoiceEnabled)
        {
            if (RetsnomBinding.me.playerActions.Switch.WasPressed)
            {
                // Accepts the press either in normal play with flipping allowed, or while the game
                // is paused for a flip with a key held and flipping turned off.
                if (((FlippingControl.me.flippingEnabled && !Controller.me.paused && !Controller.me.keyHolded) ||
                (!FlippingControl.me.flippingEnabled && Controller.me.paused && Controller.me.keyHolded && FlippingControl.me.PausedForFlip)))
                {
                    if ((!Controller.me.isHeStoppedForAnimation) && !isAniMoving)
                    {
                        if (boxIndex == 1)
                        {
                            StopCoroutine("NotConcave");
                            StartCoroutine("Concave");
                        }
                        else if (boxIndex == 0)
                        {
                            StopCoroutine("Concave");
                            StartCoroutine("NotConcave");
                        }
                    }
                }
            }
        }
    }

    IEnumerator Concave()
    {
        isAniMoving = true;
        boxIndex = 0;
        FlippingControl.me.isItConcave = true;
        // Starts at np and tweens to op over 0.5 s, while the chosen button goes to full alpha and
        // the other to 0.2.
        gameObject.transform.localPosition = np;
        TweenAlpha.Begin(ConcaveButton, 0.5f, 1f);
        TweenAlpha.Begin(NotConcaveButton, 0.5f, 0.2f);
        TweenAlpha.Begin(RedBox, 0.5f, 1f);
        TweenAlpha.Begin(BoxShadow, 0.5f, 0.2f);
        TweenPosition.Begin(gameObject, 0.5f, op);
        yield return StartCoroutine(FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
        // Input is accepted again here, while the highlight stays visible another 0.5 s before the
        // 0.25 s fade.
        isAniMoving = false;
        yield return StartCoroutine(FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
        TweenAlpha.Begin(ConcaveButton, 0.25f, 0f);
        TweenAlpha.Begin(NotConcaveButton, 0.25f, 0f);
        TweenAlpha.Begin(RedBox, 0.25f, 0f);
        TweenAlpha.Begin(BoxShadow, 0.25f, 0f);
        yield return StartCoroutine(FlippingControl.CoroutineUtil.WaitForRealSeconds(0.25f));

    }

    IEnumerator NotConcave()
    {
        isAniMoving = true;
        boxIndex = 1;
        FlippingControl.me.isItConcave = false;
        gameObject.transform.localPosition = op;
        TweenAlpha.Begin(ConcaveButton, 0.5f, 0.2f);
        TweenAlpha.Begin(NotConcaveButton, 0.5f, 1f);
        TweenAlpha.Begin(RedBox, 0.5f, 1f);
        TweenAlpha.Begin(BoxShadow, 0.5f, 0.2f);
        TweenPosition.Begin(gameObject, 0.5f, np);
        yield return StartCoroutine(FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
        isAniMoving = false;
        yield return StartCoroutine(FlippingControl.CoroutineUtil.WaitForRealSeconds(0.5f));
        TweenAlpha.Begin(ConcaveButton, 0.25f, 0f);
        TweenAlpha.Begin(NotConcaveButton, 0.25f, 0f);
        TweenAlpha.Begin(RedBox, 0.25f, 0f);
        TweenAlpha.Begin(BoxShadow, 0.25f, 0f);
        yield return StartCoroutine(FlippingControl.CoroutineUtil.WaitForRealSeconds(0.25f));
    }

    void ClearAll()
    {
        TweenAlpha.Begin(ConcaveButton, 0.1f, 0f);
        TweenAlpha.Begin(NotConcaveButton, 0.1f, 0f);
        TweenAlpha.Begin(RedBox, 0.1f, 0f);
        TweenAlpha.Begin(BoxShadow, 0.1f, 0f);
        boxIndex = 0;
        transform.localPosition = op;
    }
}
