// Stand-in for Unity's 2D physics: box colliders around their transforms, point raycasts,
// trigger and collision messages when colliders start, keep and stop overlapping, and rigid
// bodies that move by their velocity. Not the engine: no gravity, no solver.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }
	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset = Vector2.zero;
		public Vector2 size = new Vector2(1f, 1f);

		internal bool Contains(Vector2 p)
		{
			Vector3 c = transform.position;
			Vector3 s = transform.localScale;
			return Mathf.Abs(p.x - c.x - offset.x) <= size.x * Mathf.Abs(s.x) / 2f
				&& Mathf.Abs(p.y - c.y - offset.y) <= size.y * Mathf.Abs(s.y) / 2f;
		}

		internal bool Overlaps(Collider2D o)
		{
			Vector3 a = transform.position, b = o.transform.position;
			Vector3 sa = transform.localScale, sb = o.transform.localScale;
			return Mathf.Abs(a.x + offset.x - b.x - o.offset.x) < (size.x * Mathf.Abs(sa.x) + o.size.x * Mathf.Abs(sb.x)) / 2f
				&& Mathf.Abs(a.y + offset.y - b.y - o.offset.y) < (size.y * Mathf.Abs(sa.y) + o.size.y * Mathf.Abs(sb.y)) / 2f;
		}

		internal bool Active { get { return enabled && !destroyed && gameObject.live && !gameObject.destroyed && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider2D : Collider2D { }
	public class PolygonCollider2D : Collider2D { }
	public class EdgeCollider2D : Collider2D { }

	public class Collision2D
	{
		internal Collider2D other;
		public GameObject gameObject { get { return other.gameObject; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
		public bool freezeRotation;
		public float angularVelocity;
		public float mass = 1f;

		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			float k = mode == ForceMode2D.Impulse ? 1f / mass : 0.02f / mass;
			velocity = new Vector2(velocity.x + force.x * k, velocity.y + force.y * k);
		}
		public void AddTorque(float torque) { if (!freezeRotation) angularVelocity += torque / mass; }
	}

	public static class Physics2D
	{
		internal static readonly HashSet<KeyValuePair<Collider2D, Collider2D>> contacts = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

		/// <summary>With a zero direction, the enabled collider under the point (the one nearest the camera).</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			return RaycastAll(origin, direction).FirstOrDefault();
		}

		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
		{
			return Colliders().Where(c => c.Contains(origin)).OrderBy(c => c.transform.position.z)
				.Select(c => new RaycastHit2D { collider = c }).ToArray();
		}

		static List<Collider2D> Colliders()
		{
			return Host.Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.Active).ToList();
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody2D body in Host.Live().SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
				if (body.bodyType != RigidbodyType2D.Static && body.gameObject.activeInHierarchy)
					body.transform.position += (Vector3)(body.velocity * dt);

			List<Collider2D> all = Colliders();
			var now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j]))
						now.Add(new KeyValuePair<Collider2D, Collider2D>(all[i], all[j]));

			// Contacts that ended are reported before new ones, so an object moving from one
			// trigger to the next leaves the first before it enters the second.
			foreach (var pair in contacts.Where(p => !now.Contains(p)).ToList())
			{
				if (!(pair.Key.isTrigger || pair.Value.isTrigger)) continue;
				Send(pair.Key, pair.Value, "OnTriggerExit2D");
				Send(pair.Value, pair.Key, "OnTriggerExit2D");
			}
			foreach (var pair in now)
			{
				bool trigger = pair.Key.isTrigger || pair.Value.isTrigger;
				string message = contacts.Contains(pair) ? (trigger ? "OnTriggerStay2D" : null)
					: (trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
				if (message == null) continue;
				Send(pair.Key, pair.Value, message);
				Send(pair.Value, pair.Key, message);
			}
			contacts.Clear();
			contacts.UnionWith(now);
		}

		// The collider's object gets the message, and so does the object of the rigid body it is
		// attached to (the nearest one in its parents), as in Unity.
		static void Send(Collider2D to, Collider2D other, string message)
		{
			if (to.destroyed || to.gameObject.destroyed) return;
			object arg = message == "OnCollisionEnter2D" ? (object)new Collision2D { other = other } : other;
			Rigidbody2D body = to.GetComponentInParent<Rigidbody2D>();
			var targets = new List<GameObject> { to.gameObject };
			if (body != null && body.gameObject != to.gameObject) targets.Add(body.gameObject);
			foreach (GameObject target in targets)
				foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
					if (!b.destroyed) Host.Message(b, message, arg);
		}
	}
}
