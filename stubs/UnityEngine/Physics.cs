// Stand-in for the Unity engine: box colliders (2D and 3D), trigger messages, Rigidbody2D, Physics2D queries, LayerMask, Bounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Bounds
	{
		Vector3 c, e;
		public Bounds(Vector3 center, Vector3 size) { c = center; e = size * 0.5f; }
		public Vector3 center { get { return c; } set { c = value; } }
		public Vector3 size { get { return e * 2f; } set { e = value * 0.5f; } }
		public Vector3 min { get { return c - e; } }
		public Vector3 max { get { return c + e; } }
		public bool Intersects(Bounds b)
		{
			return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
		}
		public override string ToString() { return "Center: " + c + ", Extents: " + e; }
	}

	public class Collider : Component
	{
		internal bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				// Rotation is not applied, so the box is the scaled size placed at the scaled
				// center; Unity's bounds are the world-space axis-aligned box around the rotated
				// collider.
				Vector3 s = transform.lossyScale;
				Vector3 z = Vector3.Scale(s, size);
				return new Bounds(transform.position + Vector3.Scale(s, center), new Vector3(Math.Abs(z.x), Math.Abs(z.y), Math.Abs(z.z)));
			}
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size = Vector2.one;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale, p = transform.position;
				return new Bounds(new Vector3(p.x + s.x * offset.x, p.y + s.y * offset.y, p.z), new Vector3(Math.Abs(s.x * size.x), Math.Abs(s.y * size.y), 0));
			}
		}
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1f;
		public float gravityScale = 1f;
		bool kinematic;
		public bool isKinematic { get { return kinematic; } set { kinematic = value; if (value) velocity = Vector2.zero; } }
		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			// Force mode changes velocity at once by force / mass * fixedDeltaTime, while Unity
			// accumulates forces and applies them during the next physics step.
			velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public float distance;
		public static implicit operator bool(RaycastHit2D hit) { return !Object.Dead(hit.collider); }
	}

	public struct LayerMask
	{
		/// <summary>
		/// Layer names come from this fixed table, with Ground at 8 and Wall at 9, whereas Unity
		/// reads user layer names from the project's tag manager settings.
		/// </summary>
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Ground", "Wall" };
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { LayerMask m; m.value = v; return m; }
		public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static Dictionary<long, Component[]> pairs3 = new Dictionary<long, Component[]>(), pairs2 = new Dictionary<long, Component[]>();
		const float Eps = 1e-3f;

		internal static void Reset()
		{
			gravity = new Vector2(0, -9.81f);
			pairs3 = new Dictionary<long, Component[]>();
			pairs2 = new Dictionary<long, Component[]>();
		}

		static bool Trigger(Component c) { return c is Collider ? ((Collider)c).isTrigger : ((Collider2D)c).isTrigger; }
		static bool On(Component c) { return c is Collider ? ((Collider)c).on : ((Collider2D)c).on; }
		static Bounds Box(Component c) { return c is Collider ? ((Collider)c).bounds : ((Collider2D)c).bounds; }
		static bool Alive(Component c) { return !c.destroyed && On(c) && c.go.activeInHierarchy && !c.go.InPrefab; }

		// One physics step: bodies fall and move, stopped by solid boxes; then trigger enter/exit messages.
		internal static void Step(float dt)
		{
			List<Component> c3 = new List<Component>(), c2 = new List<Component>(), solids = new List<Component>();
			List<Rigidbody2D> bodies = new List<Rigidbody2D>();
			foreach (Component c in Host.Live<Component>())
			{
				if (c is Rigidbody2D) bodies.Add((Rigidbody2D)c);
				else if ((c is Collider || c is Collider2D) && On(c))
				{
					(c is Collider ? c3 : c2).Add(c);
					// 3D Collider boxes join the same solid list as 2D ones, so here they block
					// Rigidbody2D movement, whereas Unity's 2D and 3D physics never interact.
					if (!Trigger(c)) solids.Add(c);
				}
			}
			foreach (Rigidbody2D rb in bodies) if (!rb.isKinematic) Move(rb, solids, dt);
			pairs3 = Triggers(c3, pairs3, true, "OnTriggerEnter", "OnTriggerExit");
			pairs2 = Triggers(c2, pairs2, false, "OnTriggerEnter2D", "OnTriggerExit2D");
		}

		static void Move(Rigidbody2D rb, List<Component> solids, float dt)
		{
			rb.velocity += gravity * rb.gravityScale * dt;
			Vector2 v = rb.velocity;
			float dx = v.x * dt, dy = v.y * dt;
			Component own = rb.go.GetComponent<BoxCollider2D>();
			if (own == null) own = rb.go.GetComponent<BoxCollider>();
			if (own != null && On(own))
			{
				Bounds b = Box(own);
				float x0 = b.min.x, x1 = b.max.x, y0 = b.min.y, y1 = b.max.y;
				bool hitX = false, hitY = false;
				foreach (Component s in solids)
				{
					if (s.go == rb.go) continue;
					Bounds o = Box(s);
					if (!(y0 < o.max.y - Eps && y1 > o.min.y + Eps)) continue;
					if (dx > 0 && x1 <= o.min.x + Eps && x1 + dx > o.min.x) { dx = Math.Max(0, o.min.x - x1); hitX = true; }
					else if (dx < 0 && x0 >= o.max.x - Eps && x0 + dx < o.max.x) { dx = Math.Min(0, o.max.x - x0); hitX = true; }
				}
				x0 += dx; x1 += dx;
				foreach (Component s in solids)
				{
					if (s.go == rb.go) continue;
					Bounds o = Box(s);
					if (!(x0 < o.max.x - Eps && x1 > o.min.x + Eps)) continue;
					if (dy > 0 && y1 <= o.min.y + Eps && y1 + dy > o.min.y) { dy = Math.Max(0, o.min.y - y1); hitY = true; }
					else if (dy < 0 && y0 >= o.max.y - Eps && y0 + dy < o.max.y) { dy = Math.Min(0, o.max.y - y0); hitY = true; }
				}
				if (hitX) v.x = 0;
				if (hitY) v.y = 0;
				rb.velocity = v;
			}
			Vector3 p = rb.transform.position;
			rb.transform.position = new Vector3(p.x + dx, p.y + dy, p.z);
		}

		static bool Overlap(Bounds a, Bounds b, bool with3D)
		{
			return with3D ? a.Intersects(b) : a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y;
		}

		static Dictionary<long, Component[]> Triggers(List<Component> cols, Dictionary<long, Component[]> before, bool is3D, string enter, string exit)
		{
			Dictionary<long, Component[]> now = new Dictionary<long, Component[]>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Component a = cols[i], b = cols[j];
					// Any overlapping pair with at least one trigger gets enter and exit messages
					// even when neither object has a rigidbody; Unity sends trigger messages only
					// when one side has a Rigidbody or Rigidbody2D.
					if (a.go == b.go || !(Trigger(a) || Trigger(b)) || !Overlap(Box(a), Box(b), is3D)) continue;
					if (a.id > b.id) { Component t = a; a = b; b = t; }
					now[((long)a.id << 32) | (uint)b.id] = new Component[] { a, b };
				}
			foreach (KeyValuePair<long, Component[]> kv in now)
				if (!before.ContainsKey(kv.Key)) Pair(kv.Value, enter);
			foreach (KeyValuePair<long, Component[]> kv in before)
				if (!now.ContainsKey(kv.Key) && Alive(kv.Value[0]) && Alive(kv.Value[1])) Pair(kv.Value, exit);
			return now;
		}

		static void Pair(Component[] p, string message)
		{
			Host.Send(p[0].go, message, p[1], true, SendMessageOptions.DontRequireReceiver);
			Host.Send(p[1].go, message, p[0], true, SendMessageOptions.DontRequireReceiver);
		}

		static IEnumerable<Collider2D> Query(int layerMask)
		{
			foreach (Collider2D c in Host.Live<Collider2D>())
				if (c.on && (layerMask & (1 << c.go.layer)) != 0) yield return c;
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach (Collider2D c in Query(layerMask))
			{
				Bounds b = c.bounds;
				float dx = point.x - Mathf.Clamp(point.x, b.min.x, b.max.x), dy = point.y - Mathf.Clamp(point.y, b.min.y, b.max.y);
				if (dx * dx + dy * dy <= radius * radius) return c;
			}
			return null;
		}

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float best = float.MaxValue;
			Vector2 d = end - start;
			foreach (Collider2D c in Query(layerMask))
			{
				Bounds b = c.bounds;
				float t0 = 0, t1 = 1;
				if (!Slab(start.x, d.x, b.min.x, b.max.x, ref t0, ref t1) || !Slab(start.y, d.y, b.min.y, b.max.y, ref t0, ref t1)) continue;
				if (t0 < best) { best = t0; hit.collider = c; hit.point = start + d * t0; hit.distance = d.magnitude * t0; }
			}
			return hit;
		}

		static bool Slab(float s, float d, float min, float max, ref float t0, ref float t1)
		{
			if (Math.Abs(d) < 1e-9f) return s >= min && s <= max;
			float a = (min - s) / d, b = (max - s) / d;
			if (a > b) { float t = a; a = b; b = t; }
			t0 = Math.Max(t0, a); t1 = Math.Min(t1, b);
			return t0 <= t1;
		}
	}
}
