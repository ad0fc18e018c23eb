// Stand-in for the Unity engine, written for this project (not Unity's code): plain 2D physics. Bodies move by
// their velocity, with no gravity and no collision response; overlapping boxes send trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;

		// A force adds to the velocity over one fixed step, with a mass of 1.
		public void AddForce (Vector2 force) => velocity += force * Time.fixedDeltaTime;
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;

		internal abstract Vector2 Center { get; }

		internal abstract Vector2 Size { get; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
		public Vector2 offset;

		internal override Vector2 Center => (Vector2) transform.position + offset;

		internal override Vector2 Size => size;
	}

	public class Collision2D
	{
		public GameObject gameObject { get; }

		internal Collision2D (GameObject other) => gameObject = other;
	}

	static class Physics2D
	{
		internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();

		internal static void Step (float deltaTime)
		{
			List<GameObject> live = GameObject.Live ();
			foreach (Rigidbody2D body in live.SelectMany (o => o.components.OfType<Rigidbody2D> ())) {
				body.transform.position += (Vector3) (body.velocity * deltaTime);
			}
			List<Collider2D> colliders = live.SelectMany (o => o.components.OfType<Collider2D> ()).Where (c => c.enabled).ToList ();
			var touching = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders [i], b = colliders [j];
					if (!ReferenceEquals (Root (a.transform), Root (b.transform)) && Overlap (a, b)) {
						touching.Add ((a, b));
						Touch (a, b, contacts.Contains ((a, b)));
					}
				}
			}
			contacts = touching;
		}

		// A trigger on either side: Enter on the first step, Stay after; two solid colliders: one collision.
		static void Touch (Collider2D a, Collider2D b, bool before)
		{
			if (a.isTrigger || b.isTrigger) {
				string message = before ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				EngineLoop.SendAll (a.gameObject, message, b);
				EngineLoop.SendAll (b.gameObject, message, a);
			} else if (!before) {
				EngineLoop.SendAll (a.gameObject, "OnCollisionEnter2D", new Collision2D (b.gameObject));
				EngineLoop.SendAll (b.gameObject, "OnCollisionEnter2D", new Collision2D (a.gameObject));
			}
		}

		static Transform Root (Transform t) => t.parent is null ? t : Root (t.parent);

		static bool Overlap (Collider2D a, Collider2D b)
		{
			Vector2 gap = a.Center - b.Center;
			return Math.Abs (gap.x) * 2 < a.Size.x + b.Size.x && Math.Abs (gap.y) * 2 < a.Size.y + b.Size.y;
		}
	}
}
