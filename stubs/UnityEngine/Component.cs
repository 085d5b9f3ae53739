// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (enable/disable, coroutines) and the yield instructions.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }

		// Called on a copy made by Instantiate after its fields were copied (engine parts clone their own state here).
		internal virtual void AfterCopy() { }
	}

	public class Behaviour : Component
	{
		internal bool on = true;
		public bool enabled
		{
			get { return on; }
			set { if (on == value) return; on = value; EnabledChanged(); }
		}
		internal virtual void EnabledChanged() { }
	}

	public class MonoBehaviour : Behaviour
	{
		// awoken: Awake ran; live: OnEnable ran and OnDisable has not; started: Start ran.
		internal bool awoken, live, started;

		internal override void EnabledChanged()
		{
			if (on) Host.WakeOne(this);
			else if (live) { live = false; Host.Call(this, "OnDisable", null, false); }
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartByName(methodName, null, false); }
		public Coroutine StartCoroutine(string methodName, object value) { return StartByName(methodName, value, true); }

		Coroutine StartByName(string methodName, object value, bool hasValue)
		{
			IEnumerator routine = Host.Invoke(this, methodName, value, hasValue) as IEnumerator;
			if (routine == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return Host.StartRoutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName) { Host.StopRoutines(co => ReferenceEquals(co.owner, this) && co.methodName == methodName); }
		public void StopCoroutine(IEnumerator routine) { Host.StopRoutines(co => ReferenceEquals(co.routine, routine)); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		internal object wait;   // what the routine last yielded
		internal int frame;     // frame of that yield
		internal double until;  // WaitForSeconds: scaled time to resume at
	}
}
