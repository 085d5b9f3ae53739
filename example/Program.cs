// The example's host: starts a level (Level.cs) as the engine would, then reads typed commands,
// runs frames in simulated time and prints what a player would see and hear, one line each.
// Engine log lines go to standard error.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

static class Program
{
	const string Usage = "commands: hold <Key>[+<Key>...] <seconds> | press <Key> | wait <seconds> | pad on | pad off | send <Object> <Method> [argument] | quit";
	// Frames a value stays unchanged before it counts as settled (the camera eases in slowly).
	// A sound is printed once it has played (or stayed off) for SoundFrames, so its volume is set.
	const int SettleFrames = 10, CameraFrames = 30, SoundFrames = 2;

	// One thing on screen: the line last printed for it, its current reading and the line it
	// prints when hidden.
	class Shown
	{
		public string Printed, Key, Hidden;
		public int Frames;
		public bool Present;
	}

	// An audio source: its object's name, the clip last printed as playing and the one playing now
	// (null when silent).
	class Heard
	{
		public string Name, Printed, Seen;
		public int Frames;
	}

	static Dictionary<object, Shown> shown = new Dictionary<object, Shown>(ReferenceEqualityComparer.Instance);
	static Dictionary<AudioSource, Heard> sounds = new Dictionary<AudioSource, Heard>(ReferenceEqualityComparer.Instance);
	// Set while the scene just loaded is taken in as it was built.
	static bool baseline;
	// Where the player was after the last frame, to tell a jump to another place (respawn, teleport).
	static Vector3 playerWas;
	static bool playerSeen;

	static int Main(string[] args)
	{
		int scene = args.Length > 0 ? int.Parse(args[0]) : 1;
		int world = args.Length > 1 ? int.Parse(args[1]) : 1;
		Host.SceneLoaded += SceneLoaded;
		Level.Start(scene, world, args.Length > 2 && args[2] == "demo");

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
				continue;
			bool goOn = true;
			KeyCode[] keys;
			float seconds;
			if (words[0] == "hold" && words.Length == 3 && Keys(words[1], out keys) && Seconds(words[2], out seconds))
			{
				foreach (KeyCode k in keys)
					Host.SetKey(k, true);
				goOn = Run(seconds);
				foreach (KeyCode k in keys)
					Host.SetKey(k, false);
			}
			else if (words[0] == "press" && words.Length == 2 && Keys(words[1], out keys) && keys.Length == 1)
			{
				Host.SetKey(keys[0], true);
				goOn = Step();
				Host.SetKey(keys[0], false);
				goOn = goOn && Step();
			}
			else if (words[0] == "wait" && words.Length == 2 && Seconds(words[1], out seconds))
				goOn = Run(seconds);
			else if (words[0] == "pad" && words.Length == 2 && (words[1] == "on" || words[1] == "off"))
				Host.PlugPad(words[1] == "on");
			else if (words[0] == "send" && words.Length >= 3 && GameObject.Find(words[1]) != null)
				Send(GameObject.Find(words[1]), line.Trim().Split((char[])null, 4, StringSplitOptions.RemoveEmptyEntries));
			else if (words[0] == "quit" && words.Length == 1)
				goOn = false;
			else
				Console.Error.WriteLine(Usage);
			if (!goOn)
				break;
		}
		return 0;
	}

	static bool Keys(string text, out KeyCode[] keys)
	{
		string[] names = text.Split('+');
		keys = new KeyCode[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			if (!Enum.TryParse(names[i], true, out keys[i]) || int.TryParse(names[i], out _))
				return false;
		}
		return true;
	}

	// What a level's trigger or animation event does: the message, with an int, text or no argument.
	static void Send(GameObject target, string[] parts)
	{
		int number;
		if (parts.Length < 4)
			target.SendMessage(parts[2]);
		else if (int.TryParse(parts[3], out number))
			target.SendMessage(parts[2], number);
		else
			target.SendMessage(parts[2], parts[3]);
	}

	static bool Seconds(string text, out float seconds)
	{
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0f;
	}

	// Frames for that many seconds; false once the game has quit.
	static bool Run(float seconds)
	{
		int frames = Mathf.RoundToInt(seconds / Host.FrameTime);
		for (int i = 0; i < frames; i++)
		{
			if (!Step())
				return false;
		}
		return true;
	}

	static bool Step()
	{
		Host.Frame();
		Watch();
		if (Host.QuitRequested)
		{
			Console.WriteLine("quit");
			return false;
		}
		return true;
	}

	static void SceneLoaded(string name)
	{
		Console.WriteLine("scene " + name);
		// The old scene's objects went with it; the new one starts as it was built.
		List<object> gone = new List<object>();
		foreach (object id in shown.Keys)
		{
			if (!(id is UnityEngine.Object) || (UnityEngine.Object)id == null)
				gone.Add(id);
		}
		foreach (object id in gone)
			shown.Remove(id);
		List<AudioSource> silent = new List<AudioSource>();
		foreach (AudioSource source in sounds.Keys)
		{
			if (source == null)
				silent.Add(source);
		}
		foreach (AudioSource source in silent)
			sounds.Remove(source);
		playerSeen = false;
		baseline = true;
		Watch();
		baseline = false;
	}

	// Looks at every label, sprite, the camera, the player and every audio source after a frame.
	static void Watch()
	{
		foreach (Shown s in shown.Values)
			s.Present = false;

		// A value counts as settled when its finer reading stays the same, so a slow fade is not
		// printed step by step.
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
		{
			string name = "label " + label.gameObject.name;
			float a = label.enabled ? label.alpha : 0f;
			string text = " \"" + label.text.Replace("\n", "\\n") + "\"";
			string alpha = Number(a, 2);
			Settle(label, Number(a, 4) + text, alpha == "0" ? name + " 0" : name + " " + alpha + text, name + " 0", SettleFrames);
		}
		foreach (SpriteRenderer sprite in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>())
		{
			float a = sprite.enabled ? sprite.color.a : 0f;
			string name = "sprite " + sprite.gameObject.name;
			Settle(sprite, Number(a, 4), name + " " + Number(a, 2), name + " 0", SettleFrames);
		}
		Camera camera = Camera.main;
		if (camera != null)
		{
			float size = camera.orthographicSize;
			Color c = camera.backgroundColor;
			Settle("camera size", Number(size, 2), "camera size " + Number(size, 1), null, CameraFrames);
			Settle("camera background", Number(c.r, 3) + " " + Number(c.g, 3) + " " + Number(c.b, 3),
				"camera background " + Number(c.r, 2) + " " + Number(c.g, 2) + " " + Number(c.b, 2), null, SettleFrames);
		}
		// What is no longer found (destroyed, or its object inactive) shows nothing.
		List<object> gone = new List<object>();
		foreach (KeyValuePair<object, Shown> pair in shown)
		{
			Shown s = pair.Value;
			if (s.Present || s.Hidden == null)
				continue;
			Settle(pair.Key, "hidden", s.Hidden, s.Hidden, SettleFrames);
			if (pair.Key is UnityEngine.Object o && o == null && s.Printed == s.Hidden)
				gone.Add(pair.Key);
		}
		foreach (object id in gone)
			shown.Remove(id);

		if (PlatformerController.me != null)
		{
			Vector3 p = PlatformerController.me.transform.position;
			if (playerSeen && (p - playerWas).magnitude > 1f)
				Console.WriteLine("player " + Number(p.x, 2) + " " + Number(p.y, 2));
			playerWas = p;
			playerSeen = true;
		}

		HashSet<AudioSource> found = new HashSet<AudioSource>();
		foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource>())
		{
			found.Add(source);
			Hear(source, source.isPlaying && source.clip != null ? source.clip.name : null);
		}
		foreach (AudioSource source in new List<AudioSource>(sounds.Keys))
		{
			if (found.Contains(source))
				continue;
			Hear(source, null);
			if (source == null && sounds[source].Printed == null)
				sounds.Remove(source);
		}
	}

	// Prints the line once the reading (key) has stayed the same for that many frames and the
	// line differs from the last one printed. Something first seen outside a scene load starts as
	// hidden.
	static void Settle(object id, string key, string line, string hidden, int frames)
	{
		Shown s;
		if (!shown.TryGetValue(id, out s))
		{
			s = new Shown { Printed = baseline ? line : hidden, Key = key };
			shown[id] = s;
		}
		s.Present = true;
		s.Hidden = hidden;
		if (key != s.Key)
		{
			s.Key = key;
			s.Frames = 0;
		}
		s.Frames++;
		if (s.Frames >= frames && line != s.Printed)
		{
			s.Printed = line;
			Console.WriteLine(line);
		}
	}

	static void Hear(AudioSource source, string clip)
	{
		Heard h;
		if (!sounds.TryGetValue(source, out h))
		{
			h = new Heard { Name = source.gameObject.name, Printed = baseline ? clip : null, Seen = clip };
			sounds[source] = h;
		}
		if (clip != h.Seen)
		{
			h.Seen = clip;
			h.Frames = 0;
		}
		if (++h.Frames < SoundFrames || h.Seen == h.Printed)
			return;
		if (h.Seen != null)
			Console.WriteLine("audio " + h.Name + " play " + h.Seen + " " + Number(source.volume, 2));
		else
			Console.WriteLine("audio " + h.Name + " stop " + h.Printed);
		h.Printed = h.Seen;
	}

	static string Number(float value, int digits)
	{
		return (Math.Round((double)value, digits) + 0.0).ToString(CultureInfo.InvariantCulture);
	}
}
