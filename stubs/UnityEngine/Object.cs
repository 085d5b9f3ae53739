// Stand-in for the Unity engine: Object (names, destroyed-is-null, Instantiate, Destroy, finding) and the attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string objName = "";

		public virtual string name { get { return objName; } set { objName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = Dead(a), bn = Dead(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		internal static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// ---- Destroy / DontDestroyOnLoad ----

		public static void Destroy(Object obj) { if (!Dead(obj) && !Host.pendingDestroy.Contains(obj)) Host.pendingDestroy.Add(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (target is Component) go = ((Component)target).gameObject;
			if (!Dead(go)) go.transform.root.gameObject.persistent = true;
		}

		// ---- Finding ----

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Host.objects.ToArray())
			{
				if (go.destroyed || go.InPrefab || !go.activeInHierarchy) continue;
				if (go is T) found.Add(go as T);
				foreach (Component c in go.components) if (c is T && !c.destroyed) found.Add(c as T);
			}
			return found.ToArray();
		}
		public static T FindObjectOfType<T>() where T : Object
		{
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}

		// ---- Instantiate ----

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			GameObject go = copy as GameObject ?? (copy is Component ? ((Component)copy).gameObject : null);
			if (go != null) { go.transform.position = position; go.transform.rotation = rotation; }
			return copy;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static Object Instantiate(Object original)
		{
			if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject;
			if (original is Component) src = ((Component)original).gameObject;
			if (src == null)
			{
				Object c = (Object)original.MemberwiseClone();
				c.id = ++nextId;
				c.name = original.name + "(Clone)";
				return c;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(src, null, map);
			root.name = src.name + "(Clone)";
			// A copy of a prefab is made active whatever the prefab's own flag, unlike Unity,
			// where an inactive prefab gives an inactive copy.
			if (src.InPrefab) root.self = true;
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component && !(kv.Key is Transform)) CopyFields((Component)kv.Key, (Component)kv.Value, map);
			Host.WakeTree(root);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.self = src.self;
			map[src] = go;
			Transform st = src.transform, t = go.transform;
			map[st] = t;
			t.SetParent(parent, false);
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour) ((Behaviour)n).on = ((Behaviour)c).on;
				go.Attach(n, false);
				map[c] = n;
			}
			foreach (Transform child in st.children.ToArray()) CloneTree(child.gameObject, t, map);
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue(dst, CopyValue(f.GetValue(src), map));
			dst.AfterCopy();
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array arr = v as Array;
			if (arr != null)
			{
				Array a = (Array)arr.Clone();
				if (arr.Rank == 1) for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(arr.GetValue(i), map), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) l.Add(CopyValue(e, map));
				return l;
			}
			// Other reference values, such as plain class instances, end up shared between the
			// original and the copy, unlike Unity, which copies serializable classes by value.
			return v;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
}
