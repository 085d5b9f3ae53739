// Stand-in for NGUI's TweenRotation: turns the object's localRotation from where it is to the
// target in real time, interpolating the Euler angles.
using UnityEngine;

public class TweenRotation : UITweener {

	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor) {
		transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
	}

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot) {
		TweenRotation tween = Get<TweenRotation>(go);
		tween.from = go.transform.localRotation.eulerAngles;
		tween.to = rot.eulerAngles;
		tween.Play(duration);
		return tween;
	}
}
