// Stand-in for NGUI's TypewriterEffect: on the label's object, reveals the label's text character by
// character in real time by setting UILabel.text, and runs onFinished once all of it is shown.
// A colour tag such as "[ceff55]" or "[-]" is revealed together with the character next to it.
using System.Collections.Generic;
using UnityEngine;

public class TypewriterEffect : MonoBehaviour {

	public int charsPerSecond = 20;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	string mFullText = "";
	string mShown;
	int mOffset;
	float mTime;
	bool mActive;

	/// <summary>Takes the label's current text as the full text and types it from the start.</summary>
	public void ResetToBeginning() {
		UILabel label = GetComponent<UILabel>();
		// While typing, a label still showing our partial text means nobody set a new text: keep the full one.
		if (!mActive || label.text != mShown)
			mFullText = label.text ?? "";
		mOffset = 0;
		mTime = 0f;
		mActive = true;
		Show(label);
	}

	/// <summary>Shows the whole text at once and ends the typing.</summary>
	public void Finish() {
		if (!mActive)
			return;
		mOffset = mFullText.Length;
		Show(GetComponent<UILabel>());
		mActive = false;
		EventDelegate.Execute(onFinished);
	}

	void Update() {
		if (!mActive)
			return;
		mTime += Time.unscaledDeltaTime;
		float step = 1f / charsPerSecond;
		while (mTime >= step && mOffset < mFullText.Length) {
			mTime -= step;
			SkipTags();
			if (mOffset < mFullText.Length)
				mOffset++;
			SkipTags();
		}
		Show(GetComponent<UILabel>());
		if (mOffset >= mFullText.Length)
			Finish();
	}

	void Show(UILabel label) {
		mShown = mFullText.Substring(0, mOffset);
		label.text = mShown;
	}

	// Moves past colour tags ("[rrggbb]" or "[-]") at the current offset.
	void SkipTags() {
		while (mOffset < mFullText.Length && mFullText[mOffset] == '[') {
			int end = mFullText.IndexOf(']', mOffset);
			if (end < 0 || !IsColourTag(mFullText.Substring(mOffset + 1, end - mOffset - 1)))
				return;
			mOffset = end + 1;
		}
	}

	static bool IsColourTag(string tag) {
		if (tag == "-")
			return true;
		if (tag.Length != 6)
			return false;
		foreach (char c in tag) {
			if (!System.Uri.IsHexDigit(c))
				return false;
		}
		return true;
	}
}
