// Stand-in for the Unity engine (not Unity's code): a plain 2D physics subset, triggers by overlap.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		/// <summary>The host moves the object by velocity * Time.deltaTime each physics step.</summary>
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
		internal bool Live { get { return enabled && !destroyed && go.Live; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public static class Physics2D
	{
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
		{
			return Colliders().FindAll(c => Overlap(point, radius, c)).ToArray();
		}

		/// <summary>The enabled colliders on active scene objects.</summary>
		internal static List<Collider2D> Colliders()
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (GameObject o in Host.objects) {
				foreach (Component c in o.components) {
					if (c is Collider2D col && col.Live) list.Add(col);
				}
			}
			return list;
		}

		/// <summary>A circle against a collider centred on its object's world position (scale ignored).</summary>
		internal static bool Overlap(Vector2 p, float r, Collider2D c)
		{
			Vector2 q = c.transform.position;
			if (c is BoxCollider2D box) {
				float dx = Math.Max(Math.Abs(p.x - q.x) - box.size.x / 2, 0);
				float dy = Math.Max(Math.Abs(p.y - q.y) - box.size.y / 2, 0);
				return dx * dx + dy * dy <= r * r;
			}
			return Vector2.Distance(p, q) <= r + ((CircleCollider2D)c).radius;
		}

		internal static bool Overlap(Collider2D a, Collider2D b)
		{
			if (a is CircleCollider2D circle) return Overlap(a.transform.position, circle.radius, b);
			if (b is CircleCollider2D) return Overlap(b, a);
			Vector2 d = a.transform.position - b.transform.position;
			Vector2 s = (((BoxCollider2D)a).size + ((BoxCollider2D)b).size) / 2;
			return Math.Abs(d.x) <= s.x && Math.Abs(d.y) <= s.y;
		}
	}
}
