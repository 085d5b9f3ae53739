// Stand-in for the Unity engine: Time (simulated), Input (keys set by the host, buttons/axes from
// ProjectSettings/InputManager.txt), KeyCode, PlayerPrefs (PlayerPrefs.txt), Application, Screen, Cursor,
// Debug, Resources and TextAsset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		internal static double real, scaled;
		internal static float delta, unscaledDelta;
		internal static int frames;
		internal static bool inFixed;
		static float scale = 1f, fixedStep = 0.02f;

		internal static void Reset() { real = scaled = 0; delta = unscaledDelta = 0; frames = 0; inFixed = false; scale = 1f; fixedStep = 0.02f; }

		public static float time { get { return (float)scaled; } }
		public static float deltaTime { get { return inFixed ? fixedStep : delta; } }
		public static float unscaledDeltaTime { get { return unscaledDelta; } }
		public static float fixedDeltaTime { get { return fixedStep; } set { fixedStep = value; } }
		public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }
		public static float realtimeSinceStartup { get { return (float)real; } }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Delete = 127,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		static Dictionary<string, KeyCode[][]> axes;
		internal static bool pad;

		internal static void Set(KeyCode k, bool down) { if (down) held.Add(k); else held.Remove(k); }
		internal static void ReleaseAll() { held.Clear(); now.Clear(); before.Clear(); }
		internal static void Sample() { before = now; now = new HashSet<KeyCode>(held); }

		public static bool GetKey(KeyCode key) { return now.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return now.Contains(key) && !before.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !now.Contains(key) && before.Contains(key); }

		// [0] negative keys, [1] positive keys.
		static KeyCode[][] Axis(string name)
		{
			if (axes == null)
			{
				axes = new Dictionary<string, KeyCode[][]>();
				// Axes are read once, on first use, from this text file instead of Unity's input
				// settings; when it is missing an error is logged and every later axis or button
				// lookup throws.
				string path = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "InputManager.txt");
				if (!File.Exists(path)) Debug.LogError("Input settings not found: " + path);
				else foreach (string line in File.ReadAllLines(path))
				{
					string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
					if (parts.Length == 0 || parts[0].StartsWith("#")) continue;
					KeyCode[][] keys = { new KeyCode[0], new KeyCode[0] };
					for (int i = 1; i < parts.Length; i++)
					{
						int eq = parts[i].IndexOf('=');
						if (eq < 0) continue;
						List<KeyCode> l = new List<KeyCode>();
						foreach (string k in parts[i].Substring(eq + 1).Split(',')) if (k != "") l.Add((KeyCode)Enum.Parse(typeof(KeyCode), k));
						keys[parts[i].StartsWith("negative") ? 0 : 1] = l.ToArray();
					}
					axes[parts[0]] = keys;
				}
			}
			KeyCode[][] found;
			if (!axes.TryGetValue(name, out found)) throw new ArgumentException("Input Button " + name + " is not setup.");
			return found;
		}
		static bool Any(HashSet<KeyCode> set, KeyCode[] keys) { foreach (KeyCode k in keys) if (set.Contains(k)) return true; return false; }
		static bool Button(HashSet<KeyCode> set, string name) { KeyCode[][] a = Axis(name); return Any(set, a[0]) || Any(set, a[1]); }

		public static bool GetButtonDown(string name) { return Button(now, name) && !Button(before, name); }
		public static float GetAxisRaw(string name)
		{
			KeyCode[][] a = Axis(name);
			return (Any(now, a[1]) ? 1f : 0f) - (Any(now, a[0]) ? 1f : 0f);
		}
		/// <summary>
		/// This has no smoothing and returns the raw -1, 0 or 1 at once, while Unity's GetAxis
		/// eases keyboard input in and out by the axis sensitivity and gravity.
		/// </summary>
		public static float GetAxis(string name) { return GetAxisRaw(name); }
		public static string[] GetJoystickNames() { return pad ? new[] { "Controller (Gamepad)" } : new string[0]; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string FilePath { get { return Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.txt"); } }

		// One line per key: escaped key, tab, type (i/f/s), tab, value.
		static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unesc(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}

		static Dictionary<string, object> All()
		{
			if (prefs != null) return prefs;
			prefs = new Dictionary<string, object>();
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath))
				{
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					CultureInfo inv = CultureInfo.InvariantCulture;
					if (p[1] == "i") prefs[Unesc(p[0])] = int.Parse(p[2], inv);
					else if (p[1] == "f") prefs[Unesc(p[0])] = float.Parse(p[2], inv);
					else prefs[Unesc(p[0])] = Unesc(p[2]);
				}
			return prefs;
		}

		static void Write()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in All())
			{
				object v = kv.Value;
				string t = v is int ? "i" : v is float ? "f" : "s";
				string s = v is float ? ((float)v).ToString("R", CultureInfo.InvariantCulture) : v is int ? ((int)v).ToString(CultureInfo.InvariantCulture) : Esc((string)v);
				lines.Add(Esc(kv.Key) + "\t" + t + "\t" + s);
			}
			File.WriteAllLines(FilePath, lines);
		}

		static T Get<T>(string key, T def) { object v; return All().TryGetValue(key, out v) && v is T ? (T)v : def; }
		/// <summary>
		/// Every set rewrites the whole file at once, whereas Unity keeps changes in memory until
		/// PlayerPrefs.Save or the application quits.
		/// </summary>
		static void Set(string key, object value) { All()[key] = value; Write(); }

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static bool HasKey(string key) { return All().ContainsKey(key); }
		public static void DeleteAll() { All().Clear(); Write(); }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		readonly double start;
		internal AsyncOperation(double start) { this.start = start; }
		public bool isDone { get { return done; } }
		/// <summary>
		/// This progress is invented: it climbs linearly to 0.9 over half a second of Time.real, so
		/// 0.25 s after start it reads 0.45, until done makes it 1. Unity reports actual loading
		/// progress.
		/// </summary>
		public float progress { get { return done ? 1f : (float)Math.Min(0.9, (Time.real - start) / 0.5 * 0.9); } }
	}

	public static class Application
	{
		static string SceneAt(int index)
		{
			if (index >= 0 && index < Host.Scenes.Count) return Host.Scenes[index];
			Debug.LogError("Scene with build index " + index + " is not in the build settings");
			return null;
		}
		public static void LoadLevel(string name) { Host.RequestLoad(name, false); }
		public static void LoadLevel(int index) { string n = SceneAt(index); if (n != null) Host.RequestLoad(n, false); }
		public static AsyncOperation LoadLevelAsync(string name) { return Host.RequestLoad(name, true); }
		public static AsyncOperation LoadLevelAsync(int index) { string n = SceneAt(index); return n != null ? Host.RequestLoad(n, true) : null; }
		public static int loadedLevel { get { return Host.sceneIndex; } }
		public static string loadedLevelName { get { return Host.sceneName; } }
		public static bool isLoadingLevel { get { return Host.pendingLoad != null; } }
		public static void Quit() { Host.QuitRequested = true; }
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
		public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
	}

	public static class Screen
	{
		static int w = 1920, h = 1080;
		static bool full = true;
		internal static void Reset() { w = 1920; h = 1080; full = true; }
		public static void SetResolution(int width, int height, bool fullscreen) { w = width; h = height; full = fullscreen; }
		public static bool fullScreen { get { return full; } set { full = value; } }
		/// <summary>
		/// This is always 1920 x 1080 at 60 Hz and is untouched by SetResolution, whereas Unity
		/// reports the display's actual mode.
		/// </summary>
		public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080, refreshRate = 60 }; } }
		public static int width { get { return w; } }
		public static int height { get { return h; } }
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); Host.Errors.Add(message == null ? "Null" : message.ToString()); }
		public static void LogException(Exception exception) { Console.Error.WriteLine(exception); Host.Exceptions.Add(exception); }
	}

	public class TextAsset : Object
	{
		readonly byte[] data;
		internal TextAsset(byte[] data) { this.data = data; }
		public string text { get { return new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'); } }
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			// Only a TextAsset stored as path plus .txt under Resources beside the program is
			// found, and any other requested type gives null, whereas Unity loads every asset
			// type.
			if (!typeof(T).IsAssignableFrom(typeof(TextAsset)) || !File.Exists(file)) return null;
			TextAsset t = new TextAsset(File.ReadAllBytes(file));
			t.name = Path.GetFileName(path);
			return t as T;
		}
	}
}
