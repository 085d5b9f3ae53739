// Stand-in for NGUI's TweenAlpha: fades the object's UILabel alpha, or else its SpriteRenderer's
// colour alpha, from the current value to the target in real time.
using UnityEngine;

public class TweenAlpha : UITweener {

	public float from;
	public float to;
	float mValue = 1f;	// kept for an object with neither a label nor a sprite

	float current {
		get {
			UILabel label = GetComponent<UILabel>();
			if (label != null)
				return label.alpha;
			SpriteRenderer sprite = GetComponent<SpriteRenderer>();
			if (sprite != null)
				return sprite.color.a;
			return mValue;
		}
		set {
			mValue = value;
			UILabel label = GetComponent<UILabel>();
			if (label != null) {
				label.alpha = value;
				return;
			}
			SpriteRenderer sprite = GetComponent<SpriteRenderer>();
			if (sprite != null) {
				Color c = sprite.color;
				c.a = value;
				sprite.color = c;
			}
		}
	}

	protected override void Sample(float factor) {
		current = Mathf.Lerp(from, to, factor);
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha) {
		TweenAlpha tween = Get<TweenAlpha>(go);
		tween.from = tween.current;
		tween.to = alpha;
		tween.Play(duration);
		return tween;
	}
}
