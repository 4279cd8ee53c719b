// A stand-in for Unity's engine (not Unity itself): 2D physics as moving bodies and circles that
// report when they come to overlap. Nothing bounces and nothing blocks.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Gravity is never applied in this stub, so gravityScale has no effect, unlike Unity, which
	/// pulls each dynamic body by Physics2D.gravity times gravityScale.
	/// </summary>
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public float gravityScale = 1;
		public bool isKinematic;

		public void AddForce (Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			if (!isKinematic) velocity = velocity + force / mass * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1);
		}
	}

	public class PhysicsMaterial2D : Object
	{
		public float bounciness, friction;
	}

	/// Any collider is a circle of half a unit, scaled with its transform.
	public class Collider2D : Behaviour
	{
		public PhysicsMaterial2D sharedMaterial;
		internal virtual float Size { get { return 0.5f; } }
		internal float Radius { get { return Size * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y)); } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override float Size { get { return radius; } }
	}

	public class PolygonCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		internal static readonly HashSet<(Collider2D, Collider2D)> Touching = new HashSet<(Collider2D, Collider2D)>();

		private static List<Collider2D> colliders (int layerMask)
		{
			return Engine.Objects.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.Components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
		}

		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask)
		{
			return colliders(layerMask).FirstOrDefault(c => Vector2.Distance(point, c.transform.position) <= radius + c.Radius);
		}

		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			Vector2 d = direction / ((Vector3)direction).magnitude;
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = distance;
			foreach (Collider2D c in colliders(layerMask))
			{
				Vector2 m = origin - (Vector2)c.transform.position;
				float b = m.x * d.x + m.y * d.y;
				float disc = b * b - (m.x * m.x + m.y * m.y - c.Radius * c.Radius);
				float t = Math.Max(0, -b - (float)Math.Sqrt(Math.Max(disc, 0)));
				// A hit here sets only its collider, unlike Unity, whose RaycastHit2D also gives
				// the point, normal and distance of the hit.
				if (disc >= 0 && -b + Math.Sqrt(disc) >= 0 && t <= nearest)
				{
					nearest = t;
					hit.collider = c;
				}
			}
			return hit;
		}

		/// One fixed step: bodies move by their velocity, then OnCollisionEnter2D goes to both sides of each new overlap that has a body.
		internal static void step ()
		{
			foreach (Rigidbody2D b in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.Components.OfType<Rigidbody2D>()))
			{
				b.transform.position = b.transform.position + (Vector3)(b.velocity * Time.fixedDeltaTime);
			}
			List<Collider2D> all = colliders(~0);
			List<(Collider2D, Collider2D)> now = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], c = all[j];
					if (a.gameObject != c.gameObject && (a.GetComponent<Rigidbody2D>() != null || c.GetComponent<Rigidbody2D>() != null)
						&& Vector2.Distance(a.transform.position, c.transform.position) <= a.Radius + c.Radius) now.Add((a, c));
				}
			}
			foreach ((Collider2D a, Collider2D c) in now.Where(p => !Touching.Contains(p)).ToList())
			{
				foreach (MonoBehaviour b in a.gameObject.Components.OfType<MonoBehaviour>().ToList()) Engine.send(b, "OnCollisionEnter2D", new Collision2D { gameObject = c.gameObject });
				foreach (MonoBehaviour b in c.gameObject.Components.OfType<MonoBehaviour>().ToList()) Engine.send(b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
			}
			Touching.Clear();
			Touching.UnionWith(now);
		}
	}
}
