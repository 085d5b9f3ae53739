using UnityEngine;
using System.Collections;

/// <summary>
/// A speech bubble: shows one line, fades it in, holds it and fades it out. A new line restarts it.
/// </summary>
public class Blah : MonoBehaviour
{
	public static Blah me;

	void Awake()
	{
		me = this;
	}

	// The player's line, in white.
	public void FadeIn(string t)
	{
		Show(t, Color.white);
	}

	// The other speaker's line, tinted.
	public void FadeInForChatting(string t)
	{
		Show(t, new Color(1f, 0.75f, 0.6f));
	}

	void Show(string t, Color tint)
	{
		UILabel label = GetComponent<UILabel>();
		label.text = t;
		// Keeps the current alpha so a running fade goes on from where it is.
		tint.a = label.alpha;
		label.color = tint;
		StopCoroutine("FadeInAndOut");
		StartCoroutine("FadeInAndOut");
	}

	IEnumerator FadeInAndOut()
	{
		TweenAlpha.Begin(gameObject, 0.25f, 1f);
		yield return new WaitForSeconds(1.75f);
		TweenAlpha.Begin(gameObject, 0.25f, 0f);
	}
}
