/*
 * Half a second after starting, fades this object's alpha to zero over one second.
 */
using UnityEngine;
using System.Collections;

public class EyeAlpha : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine ("FadeOut");
	}
	IEnumerator FadeOut()
	{
		yield return new WaitForSeconds(0.5f);
		TweenAlpha.Begin(gameObject, 1, 0);
	}
}
