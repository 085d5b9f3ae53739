// Stand-in for the Unity engine: the host entry (not in Unity) — frame loop, scene loads, object registry,
// message dispatch by reflection and the coroutine scheduler.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60f;
		public static List<string> Scenes = new List<string>();
		public static Action<string> SceneBuilder;
		public static Action<string> SceneLoaded;
		public static bool QuitRequested;
		public static List<Exception> Exceptions = new List<Exception>();
		public static List<string> Errors = new List<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool building;
		internal static int sceneIndex;
		internal static string sceneName = "";
		internal static string pendingLoad;
		static AsyncOperation loadOp;
		static double loadAt, fixedAccum;

		// ---- Host API ----

		public static void Frame()
		{
			// Every frame advances time by exactly FrameTime, unlike Unity, where frame time
			// follows the real clock; Run(1) gives ceil(60 - 0.001) = 60 frames, so two such calls
			// give 120.
			Time.frames++;
			Time.real += FrameTime;
			Time.unscaledDelta = FrameTime;
			Time.delta = FrameTime * Time.timeScale;
			Time.scaled += Time.delta;
			Input.Sample();

			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.started && Runnable(mb)) { mb.started = true; Call(mb, "Start", null, false); }

			fixedAccum += Time.delta;
			while (Time.fixedDeltaTime > 0 && fixedAccum + 1e-7 >= Time.fixedDeltaTime)
			{
				fixedAccum -= Time.fixedDeltaTime;
				Time.inFixed = true;
				Broadcast("FixedUpdate");
				Physics2D.Step(Time.fixedDeltaTime);
				Time.inFixed = false;
			}

			Broadcast("Update");
			Resume(false);
			foreach (Animator a in Live<Animator>()) a.Tick();
			Broadcast("LateUpdate");
			Resume(true);

			FlushDestroys();
			if (pendingLoad != null && Time.real + 1e-9 >= loadAt) LoadScene(pendingLoad);
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds / FrameTime - 1e-3);
			for (int i = 0; i < n && !QuitRequested; i++) Frame();
		}

		public static void LoadScene(string name)
		{
			pendingLoad = null;
			// Old roots are destroyed with messages off, so OnDisable and OnDestroy are not called
			// on them, unlike Unity, which calls both when a scene is unloaded.
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && ReferenceEquals(go.transform.parentT, null) && !go.isPrefab && !go.persistent) DestroyNow(go, false);
			Sweep();
			int index = Scenes.IndexOf(name);
			if (index < 0) { Scenes.Add(name); index = Scenes.Count - 1; }
			sceneIndex = index;
			sceneName = name;
			building = true;
			try { if (SceneBuilder != null) SceneBuilder(name); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour) WakeOne((MonoBehaviour)c);
			FlushDestroys();
			if (loadOp != null) { loadOp.done = true; loadOp = null; }
			if (SceneLoaded != null) SceneLoaded(name);
		}

		public static void SetKey(KeyCode key, bool down) { Input.Set(key, down); }
		public static void PlugPad(bool plugged) { Input.pad = plugged; }

		public static void MakePrefab(GameObject go)
		{
			go.isPrefab = true;
			if (!ReferenceEquals(go.transform.parentT, null)) go.transform.SetParent(null, true);
			StopRoutines(co => co.owner.go.InPrefab);
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go, false);
			objects.Clear(); behaviours.Clear(); pendingDestroy.Clear(); coroutines.Clear();
			Scenes.Clear(); SceneBuilder = null; SceneLoaded = null;
			pendingLoad = null; loadOp = null; loadAt = 0; fixedAccum = 0;
			sceneIndex = 0; sceneName = ""; building = false;
			Time.Reset(); Input.ReleaseAll(); Input.pad = false; Physics2D.Reset();
			QuitRequested = false; Exceptions.Clear(); Errors.Clear();
			Random.InitState(0); Screen.Reset(); Cursor.visible = true;
		}

		// ---- loads requested by Application ----

		internal static AsyncOperation RequestLoad(string name, bool async)
		{
			pendingLoad = name;
			if (!async) { loadAt = Time.real; return null; }
			// An async load always completes a fixed 0.5 seconds of Time.real later, unlike Unity,
			// where the delay depends on the load itself.
			loadAt = Time.real + 0.5;
			loadOp = new AsyncOperation(Time.real);
			return loadOp;
		}

		// ---- lifecycle ----

		static bool Runnable(MonoBehaviour mb) { return mb.live && mb.on && !mb.destroyed && mb.go.activeInHierarchy; }

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && Runnable(mb)) Call(mb, message, null, false);
		}

		internal static IEnumerable<T> Live<T>() where T : Component
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy || go.InPrefab) continue;
				foreach (Component c in go.components.ToArray()) if (c is T && !c.destroyed) yield return (T)c;
			}
		}

		// Awake (once) then OnEnable, when the object is in the scene and active and no scene is being built.
		internal static void WakeOne(MonoBehaviour mb)
		{
			if (building || mb.destroyed || mb.go.InPrefab || !mb.go.activeInHierarchy) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null, false); }
			if (mb.on && !mb.live && !mb.destroyed && mb.go.activeInHierarchy) { mb.live = true; Call(mb, "OnEnable", null, false); }
		}

		internal static void WakeTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) WakeOne((MonoBehaviour)c);
			foreach (Transform ch in go.transform.children.ToArray()) WakeTree(ch.gameObject);
		}

		internal static void DeactivateTree(GameObject go)
		{
			Disable(go);
			StopRoutines(co => !co.owner.go.activeInHierarchy);
		}

		static void Disable(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.live) { mb.live = false; Call(mb, "OnDisable", null, false); }
			}
			foreach (Transform ch in go.transform.children.ToArray()) Disable(ch.gameObject);
		}

		static void Collect(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform ch in go.transform.children) Collect(ch.gameObject, into);
		}

		internal static void DestroyNow(Object o, bool messages)
		{
			if (Object.Dead(o)) return;
			GameObject go = o as GameObject;
			Component comp = o as Component;
			if (go != null)
			{
				List<GameObject> tree = new List<GameObject>();
				Collect(go, tree);
				if (messages)
					foreach (GameObject g in tree)
						foreach (Component c in g.components.ToArray()) DestroyMessages(c as MonoBehaviour);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components) { c.destroyed = true; if (c is MonoBehaviour) ((MonoBehaviour)c).live = false; }
					g.destroyed = true;
				}
				Transform p = go.transform.parentT;
				if (!ReferenceEquals(p, null)) p.children.Remove(go.transform);
				StopRoutines(co => co.owner.destroyed);
			}
			else if (comp != null)
			{
				// Destroying a Transform is silently ignored here, unlike Unity, which logs an
				// error.
				if (comp is Transform) return;
				if (messages) DestroyMessages(comp as MonoBehaviour);
				comp.destroyed = true;
				comp.go.components.Remove(comp);
				if (comp is MonoBehaviour) { ((MonoBehaviour)comp).live = false; StopRoutines(co => ReferenceEquals(co.owner, comp)); }
			}
			else o.destroyed = true;
		}

		static void FlushDestroys()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in batch) DestroyNow(o, true);
			}
			Sweep();
		}

		static void DestroyMessages(MonoBehaviour mb)
		{
			if (mb == null || !mb.awoken) return;
			if (mb.live) { mb.live = false; Call(mb, "OnDisable", null, false); }
			Call(mb, "OnDestroy", null, false);
		}

		static void Sweep()
		{
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		// ---- messages ----

		sealed class Msg { public MethodInfo m; public Type p; }
		static readonly Dictionary<Type, Dictionary<string, Msg[]>> cache = new Dictionary<Type, Dictionary<string, Msg[]>>();

		static Msg[] Methods(Type type, string name)
		{
			Dictionary<string, Msg[]> byName;
			if (!cache.TryGetValue(type, out byName)) cache[type] = byName = new Dictionary<string, Msg[]>();
			Msg[] found;
			if (byName.TryGetValue(name, out found)) return found;
			List<Msg> l = new List<Msg>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length <= 1) l.Add(new Msg { m = m, p = ps.Length == 1 ? ps[0].ParameterType : null });
				}
			return byName[name] = l.ToArray();
		}

		static bool TryInvoke(MonoBehaviour mb, string name, object arg, bool hasArg, out object result)
		{
			result = null;
			Msg[] ms = Methods(mb.GetType(), name);
			if (ms.Length == 0) return false;
			Msg pick = null;
			if (hasArg)
				foreach (Msg c in ms)
					if (c.p != null && (c.p.IsInstanceOfType(arg) || (arg == null && !c.p.IsValueType))) { pick = c; break; }
			if (pick == null) foreach (Msg c in ms) if (c.p == null) { pick = c; break; }
			if (pick == null) pick = ms[0];
			object[] args = null;
			if (pick.p != null)
			{
				object a = hasArg ? arg : null;
				if (a == null && pick.p.IsValueType) a = Activator.CreateInstance(pick.p);
				args = new object[] { a };
			}
			try { result = pick.m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return true;
		}

		// Calls a message on one behaviour; a method returning IEnumerator runs as a coroutine. False when it has no such method.
		internal static bool Call(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			object r;
			if (!TryInvoke(mb, name, arg, hasArg, out r)) return false;
			IEnumerator routine = r as IEnumerator;
			if (routine != null) StartRoutine(mb, routine, name);
			return true;
		}

		internal static object Invoke(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			object r;
			TryInvoke(mb, name, arg, hasArg, out r);
			return r;
		}

		internal static void Send(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options)
		{
			bool any = false;
			// Messages also reach behaviours on inactive objects here, unlike Unity, where
			// SendMessage is not delivered to inactive objects.
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed && Call(mb, name, arg, hasArg)) any = true;
			}
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- coroutines ----

		internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (mb.destroyed || !mb.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = mb, routine = routine, methodName = name };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			bool more = false;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); }
			if (co.done) return;
			if (!more)
			{
				co.done = true;
				coroutines.Remove(co);
				foreach (Coroutine w in coroutines.ToArray())
					if (!w.done && ReferenceEquals(w.wait, co)) Step(w);
				return;
			}
			co.wait = co.routine.Current;
			co.frame = Time.frames;
			WaitForSeconds ws = co.wait as WaitForSeconds;
			if (ws != null) co.until = Time.scaled + ws.seconds;
		}

		internal static void StopRoutines(Predicate<Coroutine> which)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (which(co)) { co.done = true; coroutines.Remove(co); }
		}

		static void Resume(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				object w = co.wait;
				bool ready;
				if (w is WaitForEndOfFrame) ready = endOfFrame;
				else if (endOfFrame) ready = false;
				else if (w is Coroutine) ready = ((Coroutine)w).done;
				else if (w is AsyncOperation) ready = ((AsyncOperation)w).isDone;
				else if (co.frame >= Time.frames) ready = false;
				else if (w is WaitForSeconds) ready = Time.scaled + 1e-5 >= co.until;
				else ready = true;
				if (ready) Step(co);
			}
		}
	}
}
