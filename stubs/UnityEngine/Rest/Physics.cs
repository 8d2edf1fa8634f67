// Stand-in for UnityEngine's 3D physics queries: Physics.Raycast / RaycastAll test a ray against the
// box colliders (the only kind src adds) of active GameObjects, keeping only those whose GameObject
// layer bit is in the layer mask. Hits are ordered nearest first. As in Unity, a collider that the
// ray starts inside is not hit. There is no simulation (no rigidbodies, no contacts).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>Every layer but "Ignore Raycast" (2).</summary>
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = Cast(ray, maxDistance, layerMask);
			hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
			return hits.Count > 0;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
		{
			return Cast(ray, maxDistance, DefaultRaycastLayers).ToArray();
		}

		static List<RaycastHit> Cast(Ray ray, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			Vector3 dir = ray.direction.normalized;
			if (dir == Vector3.zero)
				return hits;
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
					continue;
				foreach (Component comp in go.m_Components)
				{
					Collider c = comp as Collider;
					if (c != null)
						Test(c, ray.origin, dir, maxDistance, hits);
				}
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}

		static void Test(Collider c, Vector3 origin, Vector3 dir, float maxDistance, List<RaycastHit> hits)
		{
			float t;
			if (c.Intersect(origin, dir, out t) && t >= 0f && t <= maxDistance)
			{
				RaycastHit h = new RaycastHit();
				h.collider = c;
				h.distance = t;
				h.point = origin + dir * t;
				hits.Add(h);
			}
		}
	}

	public class Collider : Component
	{
		/// <summary>Distance t along the unit direction where the ray enters the collider. False if
		/// missed or if the origin is inside.</summary>
		internal virtual bool Intersect(Vector3 origin, Vector3 dir, out float t)
		{
			t = 0f;
			return false;
		}

		// World point and direction to the collider's local space (inverse of position, rotation and lossyScale).
		internal void ToLocal(Vector3 origin, Vector3 dir, out Vector3 lo, out Vector3 ld)
		{
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 s = SafeScale(transform.lossyScale);
			lo = Div(inv * (origin - transform.position), s);
			ld = Div(inv * dir, s);
		}

		internal static Vector3 SafeScale(Vector3 s)
		{
			return new Vector3(s.x == 0f ? 1e-6f : s.x, s.y == 0f ? 1e-6f : s.y, s.z == 0f ? 1e-6f : s.z);
		}

		internal static Vector3 Div(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
		}
	}

	/// <summary>A box of size around the transform's origin, in its local space.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override bool Intersect(Vector3 origin, Vector3 dir, out float t)
		{
			t = 0f;
			Vector3 lo, ld;
			ToLocal(origin, dir, out lo, out ld);
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float min = -Math.Abs(size[i]) * 0.5f;
				float max = Math.Abs(size[i]) * 0.5f;
				if (ld[i] == 0f)
				{
					if (lo[i] < min || lo[i] > max)
						return false;
					continue;
				}
				float t1 = (min - lo[i]) / ld[i];
				float t2 = (max - lo[i]) / ld[i];
				if (t1 > t2)
				{
					float tmp = t1; t1 = t2; t2 = tmp;
				}
				if (t1 > tmin)
					tmin = t1;
				if (t2 < tmax)
					tmax = t2;
				if (tmin > tmax)
					return false;
			}
			// Starting inside is no hit.
			if (tmin < 0f)
				return false;
			t = tmin;
			return true;
		}
	}
}
