// Stand-in for NGUI's TweenPosition: moves the object's localPosition from where it is to the
// target in real time.
using UnityEngine;

public class TweenPosition : UITweener {

	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor) {
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) {
		TweenPosition tween = Get<TweenPosition>(go);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.Play(duration);
		return tween;
	}
}
