// Stand-in for the Unity engine: Animator (parameters, triggers and clip events set by the host; no states),
// AudioClip, AudioSource, Sprite, SpriteRenderer, Camera. Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	// There is no animator controller, so no state is ever current.
	public struct AnimatorStateInfo
	{
		public bool IsName(string name) { return false; }
	}

	public class Animator : Behaviour
	{
		sealed class Ev { public string trigger, function; public float delay; }
		sealed class Due { public double at; public string function; }

		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		List<Ev> events = new List<Ev>();
		List<Due> pending = new List<Due>();

		// HOST: the clip of `trigger` sends `function` to this object `delay` scaled seconds after the trigger is set.
		public void AddEvent(string trigger, float delay, string function) { events.Add(new Ev { trigger = trigger, delay = delay, function = function }); }

		public void SetTrigger(string name)
		{
			// In this stub a trigger stays set until ResetTrigger is called, because no transition
			// ever consumes it. In Unity, a transition that uses the trigger resets it.
			bools[name] = true;
			foreach (Ev e in events)
				if (e.trigger == name) pending.Add(new Due { at = Time.scaled + e.delay, function = e.function });
		}
		public void ResetTrigger(string name) { bools[name] = false; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public void SetFloat(string name, float value) { floats[name] = value; }

		/// <summary>
		/// This stub ignores the layer and always returns empty state info. Unity returns the state
		/// that is current on the given layer.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(); }

		// Sends the clip events that are due, earliest first.
		internal void Tick()
		{
			while (on && !destroyed && go.activeInHierarchy)
			{
				Due next = null;
				foreach (Due d in pending) if (Time.scaled + 1e-5 >= d.at && (next == null || d.at < next.at)) next = d;
				if (next == null) return;
				pending.Remove(next);
				Host.Send(go, next.function, null, false, SendMessageOptions.DontRequireReceiver);
			}
		}

		internal override void AfterCopy()
		{
			floats = new Dictionary<string, float>(floats);
			bools = new Dictionary<string, bool>(bools);
			pending = new List<Due>();
		}
	}

	public sealed class AudioClip : Object
	{
		float seconds;
		AudioClip() { }
		public float length { get { return seconds; } }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip c = new AudioClip();
			c.name = name;
			c.seconds = frequency > 0 ? (float)lengthSamples / frequency : 0f;
			return c;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool playing;
		double endAt;

		public void Play()
		{
			playing = clip != null;
			if (playing) endAt = Time.real + clip.length;
		}
		public void Stop() { playing = false; }
		public bool isPlaying
		{
			get { return playing && on && go.activeInHierarchy && (loop || Time.real < endAt); }
		}
		internal override void AfterCopy() { playing = false; }
	}

	public class Sprite : Object { }

	public class Renderer : Behaviour
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public bool orthographic;
		public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);

		public static Camera main
		{
			get
			{
				foreach (Camera c in Host.Live<Camera>()) if (c.on && c.go.tag == "MainCamera") return c;
				return null;
			}
		}
	}
}
