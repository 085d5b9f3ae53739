/*
 * Stops the object's iTween animation and tweens its rotation, or fades it out.
 */
using UnityEngine;

public class CubeRotator : MonoBehaviour {
	
	void Start () {
	
	}
	public void ShouldStop()
	{
		iTween.Stop(gameObject);

		TweenRotation.Begin(gameObject, 0.5f, new Quaternion(0, 0, 0, 0));
	}
	public void FadeOut()
	{
		TweenAlpha.Begin(gameObject, 1, 0);
	}
}
