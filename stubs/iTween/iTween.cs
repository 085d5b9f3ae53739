// Stand-in for the iTween library: each running tween is an iTween component on its target object,
// configured by a Hashtable of named arguments (keys case-insensitive). ValueTo sends "onupdate"
// with the value each frame, MoveTo moves the position (or localPosition with "isLocal"), AudioTo
// fades the AudioSource volume. "ignoretimescale" true runs in real time, else in scaled time.
// A finished MoveTo sends "oncomplete" to "oncompletetarget" (default: the target).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeInBack }

	enum Kind { Value, Move, Audio }

	Kind mKind;
	Hashtable mArgs;
	float mTime;
	float mElapsed;
	bool mRealTime;
	EaseType mEase;
	Vector3 mFrom;	// ValueTo and AudioTo use x only
	Vector3 mTo;
	bool mLocal;
	bool mStopped;

	/// <summary>A Hashtable of alternating name/value pairs, with case-insensitive names.</summary>
	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Tweens a float from "from" to "to", sending "onupdate" (to "onupdatetarget" or target) with it.</summary>
	public static void ValueTo(GameObject target, Hashtable args) {
		iTween tween = Launch(target, args, Kind.Value);
		tween.mFrom = new Vector3(Convert.ToSingle(args["from"]), 0f, 0f);
		tween.mTo = new Vector3(Convert.ToSingle(args["to"]), 0f, 0f);
	}

	/// <summary>Moves the given "x", "y", "z" of the position (localPosition with "isLocal").</summary>
	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = Launch(target, args, Kind.Move);
		tween.mLocal = args.Contains("islocal") && (bool)args["islocal"];
		tween.mFrom = tween.mLocal ? target.transform.localPosition : target.transform.position;
		Vector3 to = tween.mFrom;
		if (args.Contains("x"))
			to.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y"))
			to.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z"))
			to.z = Convert.ToSingle(args["z"]);
		tween.mTo = to;
	}

	/// <summary>Fades the target's AudioSource volume to "volume".</summary>
	public static void AudioTo(GameObject target, Hashtable args) {
		iTween tween = Launch(target, args, Kind.Audio);
		float volume = target.GetComponent<AudioSource>().volume;
		tween.mFrom = new Vector3(volume, 0f, 0f);
		tween.mTo = new Vector3(args.Contains("volume") ? Convert.ToSingle(args["volume"]) : volume, 0f, 0f);
	}

	/// <summary>Ends every tween running on the object.</summary>
	public static void Stop(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.Halt();
	}

	static iTween Launch(GameObject target, Hashtable args, Kind kind) {
		// A new MoveTo or AudioTo replaces the one of the same kind on the object; ValueTos run side by side.
		if (kind != Kind.Value) {
			foreach (iTween running in target.GetComponents<iTween>()) {
				if (running.mKind == kind)
					running.Halt();
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.mKind = kind;
		tween.mArgs = args;
		tween.mTime = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.mRealTime = args.Contains("ignoretimescale") && (bool)args["ignoretimescale"];
		tween.mEase = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		return tween;
	}

	void Halt() {
		mStopped = true;
		enabled = false;
		Destroy(this);
	}

	void Update() {
		if (mStopped)
			return;
		mElapsed += mRealTime ? Time.unscaledDeltaTime : Time.deltaTime;
		float t = mTime > 0f ? Mathf.Clamp01(mElapsed / mTime) : 1f;
		bool done = t >= 1f;
		Apply(done ? mTo : mFrom + (mTo - mFrom) * Ease(t));
		if (done) {
			Halt();
			if (mArgs.Contains("oncomplete")) {
				GameObject receiver = mArgs.Contains("oncompletetarget") ? (GameObject)mArgs["oncompletetarget"] : gameObject;
				receiver.SendMessage((string)mArgs["oncomplete"], null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void Apply(Vector3 value) {
		if (mKind == Kind.Value) {
			if (mArgs.Contains("onupdate")) {
				GameObject receiver = mArgs.Contains("onupdatetarget") ? (GameObject)mArgs["onupdatetarget"] : gameObject;
				receiver.SendMessage((string)mArgs["onupdate"], value.x, SendMessageOptions.DontRequireReceiver);
			}
		} else if (mKind == Kind.Move) {
			if (mLocal)
				transform.localPosition = value;
			else
				transform.position = value;
		} else {
			GetComponent<AudioSource>().volume = value.x;
		}
	}

	float Ease(float t) {
		if (mEase == EaseType.easeInBack) {
			const float s = 1.70158f;
			return t * t * ((s + 1f) * t - s);
		}
		return t;
	}
}
