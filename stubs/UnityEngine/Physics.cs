// Stand-in for the Unity engine (not the engine): colliders as axis-aligned boxes, rigidbodies that keep velocity, rays; no simulation.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// The rigidbody on this object or the nearest one above it.
		internal Rigidbody Telo
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 Min => Centr - Polovina;
		internal Vector3 Max => Centr + Polovina;
		Vector3 Centr => transform.position + Vector3.Scale(center, transform.Masshtab);

		Vector3 Polovina
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.Masshtab) / 2;
				return new Vector3(MathF.Abs(s.x), MathF.Abs(s.y), MathF.Abs(s.z));
			}
		}
	}

	public class MeshCollider : Collider
	{
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public enum ForceMode { Force, Impulse }

	public enum RigidbodyConstraints { None }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		public Vector3 position { get => transform.position; set => transform.position = value; }

		// An impulse adds to the velocity at once; a force adds one physics step (0.02 s) of it, mass 1.
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += mode == ForceMode.Impulse ? force : force * 0.02f;
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += mode == ForceMode.Impulse ? torque : torque * 0.02f;
		public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddTorque(new Vector3(x, y, z), mode);
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }

		// The rigidbody's transform where the box belongs to one, else the box's own.
		public Transform transform => collider.Telo != null ? collider.Telo.transform : collider.transform;
	}

	public class Collision
	{
		public Collider collider { get; }
		public Transform transform => collider.Telo != null ? collider.Telo.transform : collider.transform;

		internal Collision(Collider c) { collider = c; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

		// The nearest box within the distance on a layer of the mask; a box that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = -1)
		{
			Vector3 d = direction.normalized;
			hitInfo = default;
			float blijaishee = maxDistance;
			foreach (BoxCollider k in Dvijok.Korobki())
			{
				if ((layerMask & 1 << k.gameObject.layer) == 0) continue;
				float? t = Peresechenie(origin, d, k.Min, k.Max);
				if (t != null && t <= blijaishee)
				{
					blijaishee = t.Value;
					hitInfo.collider = k;
				}
			}
			return (object)hitInfo.collider != null;
		}

		static float? Peresechenie(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
		{
			float vhod = float.NegativeInfinity, vihod = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, nap = { d.x, d.y, d.z }, mn = { min.x, min.y, min.z }, mx = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (nap[i] == 0)
				{
					if (os[i] < mn[i] || os[i] > mx[i]) return null;
					continue;
				}
				float t1 = (mn[i] - os[i]) / nap[i], t2 = (mx[i] - os[i]) / nap[i];
				vhod = MathF.Max(vhod, MathF.Min(t1, t2));
				vihod = MathF.Min(vihod, MathF.Max(t1, t2));
			}
			return vhod > vihod || vhod < 0 ? null : vhod;
		}
	}
}
