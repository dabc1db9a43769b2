// Stand-in for the Unity engine's physics and navigation (a plain stand-in, not a physics engine):
// sphere colliders, contacts on their first frame, rigidbodies moved by velocity and pulled down to
// the ground at y = 0, ray casts, and agents that walk straight to their destination.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }
	public enum RigidbodyConstraints { None, FreezePositionY }

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1;
		public bool isKinematic;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (!isKinematic)
				velocity += force * (mode == ForceMode.Force ? 0.02f : 1f) / mass;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	/// <summary>Ray casts pass the Ignore Raycast layer (2), as Unity's default layers do.</summary>
	public static class Physics
	{
		/// <summary>
		/// In this stub this is a magnitude pulling along -y, while Unity's Physics.gravity is a
		/// Vector3, (0, -9.81, 0) by default.
		/// </summary>
		public static float gravity = 9.81f;

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (SphereCollider c in World.Colliders())
			{
				Vector3 oc = c.transform.position - origin;
				float r = c.WorldRadius, along = Vector3.Dot(oc, d), h2 = r * r - (oc.sqrMagnitude - along * along);
				if (c.gameObject.layer == 2 || oc.sqrMagnitude <= r * r || h2 < 0)
					continue;
				float t = along - (float)Math.Sqrt(h2);
				if (t >= 0 && t <= best)
				{
					best = t;
					hit = new RaycastHit { collider = c };
				}
			}
			return hit.collider != null;
		}
	}

	public static partial class World
	{
		static HashSet<long> contacts = new HashSet<long>();
		static readonly Dictionary<Component, long> ids = new Dictionary<Component, long>(ReferenceEqualityComparer.Instance);

		internal static List<SphereCollider> Colliders()
		{
			List<SphereCollider> list = new List<SphereCollider>();
			foreach (Component c in components)
				if (c is SphereCollider && ((Collider)c).enabled && IsLive(c))
					list.Add((SphereCollider)c);
			return list;
		}

		static long Id(Component c)
		{
			long id;
			if (!ids.TryGetValue(c, out id))
				ids[c] = id = ids.Count + 1;
			return id;
		}

		static readonly Dictionary<Rigidbody, Vector3> moved = new Dictionary<Rigidbody, Vector3>();

		static Vector3 Moved(Collider c)
		{
			Vector3 d;
			Rigidbody rb = c.attachedRigidbody;
			return rb != null && moved.TryGetValue(rb, out d) ? d : Vector3.zero;
		}

		/// <summary>How near two spheres came this frame, along the way their bodies moved (so fast ones don't pass through).</summary>
		static float Nearest(Collider a, Collider b)
		{
			Vector3 r1 = a.transform.position - b.transform.position, r0 = r1 - Moved(a) + Moved(b), d = r1 - r0;
			float t = d.sqrMagnitude < 1e-8f ? 1 : Mathf.Clamp01(-Vector3.Dot(r0, d) / d.sqrMagnitude);
			return (r0 + d * t).magnitude;
		}

		static void PhysicsStep(float dt)
		{
			moved.Clear();
			foreach (Component c in components.ToArray())
			{
				Rigidbody rb = c as Rigidbody;
				if (rb != null && !rb.isKinematic && IsLive(rb))
				{
					bool freeze = rb.constraints == RigidbodyConstraints.FreezePositionY;
					if (rb.useGravity && !freeze)
						rb.velocity += Vector3.down * Physics.gravity * dt;
					if (freeze)
						rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
					Vector3 p = rb.transform.position + rb.velocity * dt;
					if (rb.useGravity && p.y < 0)
					{
						p.y = 0;
						rb.velocity = new Vector3(rb.velocity.x * 0.9f, 0, rb.velocity.z * 0.9f);
					}
					moved[rb] = p - rb.transform.position;
					rb.transform.position = p;
				}
				UnityEngine.AI.NavMeshAgent agent = c as UnityEngine.AI.NavMeshAgent;
				if (agent != null && IsLive(agent))
					agent.Move(dt);
			}
			List<SphereCollider> cols = Colliders();
			HashSet<long> now = new HashSet<long>();
			List<KeyValuePair<Collider, Collider>> fresh = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					SphereCollider a = cols[i], b = cols[j];
					if (a.attachedRigidbody == null && b.attachedRigidbody == null)
						continue;
					if (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody)
						continue;
					if (Nearest(a, b) >= a.WorldRadius + b.WorldRadius)
						continue;
					long key = Id(a) * 1000003L + Id(b);
					now.Add(key);
					if (!contacts.Contains(key))
						fresh.Add(new KeyValuePair<Collider, Collider>(a, b));
				}
			contacts = now;
			foreach (KeyValuePair<Collider, Collider> p in fresh)
			{
				Contact(p.Key, p.Value);
				Contact(p.Value, p.Key);
			}
		}

		/// <summary>
		/// This stub sends only enter messages. There is no OnCollisionStay, OnCollisionExit,
		/// OnTriggerStay or OnTriggerExit, which Unity sends while a contact lasts and when it
		/// ends.
		/// </summary>
		static void Contact(Collider self, Collider other)
		{
			if (!IsLive(self) || !IsLive(other))
				return;
			bool trigger = self.isTrigger || other.isTrigger;
			object arg = trigger ? (object)other : new Collision { collider = other };
			string message = trigger ? "OnTriggerEnter" : "OnCollisionEnter";
			self.gameObject.SendMessage(message, arg);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject)
				rb.gameObject.SendMessage(message, arg);
		}
	}
}

namespace UnityEngine.AI
{
	public struct NavMeshHit
	{
		public Vector3 position;
	}

	public static class NavMesh
	{
		/// <summary>All the ground is walkable: the nearest point is the one on the ground below.</summary>
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0, sourcePosition.z) };
			return true;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		Vector3 destination_;
		bool hasDestination;
		public float speed = 3.5f;
		public bool isStopped;
		public Vector3 destination { get { return destination_; } set { SetDestination(value); } }
		public bool SetDestination(Vector3 target)
		{
			destination_ = target;
			hasDestination = true;
			return true;
		}
		public float remainingDistance
		{
			get
			{
				if (!hasDestination)
					return 0;
				Vector3 d = destination_ - transform.position;
				return new Vector3(d.x, 0, d.z).magnitude;
			}
		}
		public void Stop() { isStopped = true; }
		public void Resume() { isStopped = false; }
		/// <summary>
		/// The agent turns at once and moves at full speed from its first step, unlike Unity's
		/// agent, which is limited by acceleration and angular speed.
		/// </summary>
		internal void Move(float dt)
		{
			if (!hasDestination || isStopped)
				return;
			Vector3 p = transform.position, goal = new Vector3(destination_.x, p.y, destination_.z);
			if (goal == p)
				return;
			transform.rotation = Quaternion.LookRotation(goal - p);
			transform.position = Vector3.MoveTowards(p, goal, speed * dt);
		}
	}
}
