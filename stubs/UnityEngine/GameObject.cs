// Stand-in for the Unity engine: GameObject (components, active state, tags, finding, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, persistent, isPrefab;
		readonly Transform t;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			t = new Transform();
			Attach(t, false);
			Host.objects.Add(this);
		}

		public Transform transform { get { return t; } }
		public bool activeInHierarchy { get { return self && (ReferenceEquals(t.parentT, null) || t.parentT.gameObject.activeInHierarchy); } }
		internal bool InPrefab { get { return t.root.gameObject.isPrefab; } }

		public void SetActive(bool value)
		{
			if (value == self) return;
			bool was = activeInHierarchy;
			self = value;
			if (was && !value) Host.DeactivateTree(this);
			else if (!was && activeInHierarchy) Host.WakeTree(this);
		}

		internal void Attach(Component c, bool wake)
		{
			c.go = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) { Host.behaviours.Add(mb); if (wake) Host.WakeOne(mb); }
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c, true);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T) return (T)(object)c;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> l = new List<T>();
			foreach (Component c in components) if (c is T) l.Add((T)(object)c);
			return l.ToArray();
		}

		public void SendMessage(string methodName) { Host.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Host.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Host.Send(this, methodName, value, true, options); }

		static bool Findable(GameObject go) { return !go.destroyed && go.activeInHierarchy && !go.InPrefab; }
		public static GameObject Find(string name)
		{
			// Names are matched whole here, so a name containing '/' finds nothing, unlike Unity,
			// which reads it as a path down the hierarchy.
			foreach (GameObject go in Host.objects) if (go.name == name && Findable(go)) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Any tag string is accepted and simply compared, so an undefined tag gives null here
			// and an empty array below, unlike Unity, which throws.
			foreach (GameObject go in Host.objects) if (go.tag == tag && Findable(go)) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> l = new List<GameObject>();
			foreach (GameObject go in Host.objects) if (go.tag == tag && Findable(go)) l.Add(go);
			return l.ToArray();
		}
	}
}
