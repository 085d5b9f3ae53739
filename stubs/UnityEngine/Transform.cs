// Stand-in for the Unity engine: Transform. World position = parent's position + parent's lossyScale * localPosition
// (componentwise); rotation is kept but does not move children.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lp;
		Quaternion lr = Quaternion.identity;
		Vector3 ls = Vector3.one;

		internal Transform() { }

		static Vector3 Div(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x != 0 ? a.x / b.x : 0, b.y != 0 ? a.y / b.y : 0, b.z != 0 ? a.z / b.z : 0);
		}
		static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		bool HasParent { get { return !ReferenceEquals(parentT, null); } }

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 position
		{
			// For example, a parent at (1, 0, 0) with lossy scale (2, 2, 2) puts localPosition (1,
			// 1, 0) at (3, 2, 0) even when the parent is rotated; Unity would rotate the offset by
			// the parent's rotation.
			get { return HasParent ? parentT.position + Vector3.Scale(parentT.lossyScale, lp) : lp; }
			set { lp = HasParent ? Div(value - parentT.position, parentT.lossyScale) : value; }
		}
		public Quaternion rotation
		{
			get { return HasParent ? parentT.rotation * lr : lr; }
			set { lr = HasParent ? Inverse(parentT.rotation) * value : value; }
		}
		public Vector3 lossyScale { get { return HasParent ? Vector3.Scale(parentT.lossyScale, ls) : ls; } }

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (Dead(p)) p = null;
			for (Transform a = p; a != null; a = a.parentT)
				if (ReferenceEquals(a, this)) { Debug.LogError("SetParent: a transform can't be its own ancestor"); return; }
			bool was = go.activeInHierarchy;
			Vector3 wp = position, wsc = lossyScale;
			Quaternion wr = rotation;
			if (HasParent) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				ls = HasParent ? Div(wsc, parentT.lossyScale) : wsc;
			}
			bool now = go.activeInHierarchy;
			if (now && !was) Host.WakeTree(go);
			else if (was && !now) Host.DeactivateTree(go);
		}

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform ch in t.children) if (ch.go.name == part) { next = ch; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Transform root { get { Transform t = this; while (!ReferenceEquals(t.parentT, null)) t = t.parentT; return t; } }
	}
}
