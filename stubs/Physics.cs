// Stand-in for the game engine's physics (UnityEngine): colliders are spheres, every collider is
// a trigger, a rigid body moves by its velocity; no gravity and no collision response.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		/// <summary>
		/// The stand-in's own setting: the sphere's radius around the object's position.
		/// </summary>
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders()
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
		}

		/// <summary>
		/// Hits the nearest collider on the ray that does not hold the origin.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			Vector3 d = direction.normalized;
			foreach (Collider c in Colliders())
			{
				Vector3 toCenter = c.transform.position - origin;
				float r2 = c.radius * c.radius;
				float along = Vector3.Dot(toCenter, d);
				float miss = toCenter.sqrMagnitude - along * along;
				if (toCenter.sqrMagnitude <= r2 || along < 0 || miss > r2)
					continue;
				float distance = along - Mathf.Sqrt(r2 - miss);
				if (distance <= hitInfo.distance)
					hitInfo = new RaycastHit { transform = c.transform, distance = distance };
			}
			return hitInfo.transform != null;
		}

		/// <summary>
		/// Moves the rigid bodies, then sends OnTriggerEnter to both objects of each pair of
		/// colliders that starts to overlap.
		/// </summary>
		internal static void Step()
		{
			foreach (Rigidbody body in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToArray())
				body.transform.position += body.velocity * Time.deltaTime;
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					foreach (Component c in a.gameObject.components.ToArray())
						Engine.Send(c, "OnTriggerEnter", b);
					foreach (Component c in b.gameObject.components.ToArray())
						Engine.Send(c, "OnTriggerEnter", a);
				}
			}
			touching = now;
		}
	}
}
