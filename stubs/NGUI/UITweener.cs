// Stand-in for NGUI's UITweener: the base of TweenAlpha, TweenPosition and TweenRotation. A tween
// is a component that runs in real time (Time.unscaledDeltaTime, so it plays while the game is
// paused) from the value it started at to its target, then disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {

	public float duration = 1f;
	float mElapsed;

	/// <summary>Applies the value at factor 0..1 between the start and the target.</summary>
	protected abstract void Sample(float factor);

	/// <summary>The tween of type T on go, added if missing; its running tween is replaced.</summary>
	protected static T Get<T>(GameObject go) where T : UITweener {
		T tween = go.GetComponent<T>();
		if (tween == null)
			tween = go.AddComponent<T>();
		return tween;
	}

	/// <summary>Starts from the start value already captured; duration 0 or less sets the target at once.</summary>
	protected void Play(float time) {
		duration = time;
		mElapsed = 0f;
		if (time <= 0f) {
			Sample(1f);
			enabled = false;
		} else {
			enabled = true;
		}
	}

	void Update() {
		mElapsed += Time.unscaledDeltaTime;
		float factor = Mathf.Clamp01(mElapsed / duration);
		Sample(factor);
		if (factor >= 1f)
			enabled = false;
	}
}
