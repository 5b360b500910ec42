// Stand-in for Unity's physics: box colliders, raycasts, triggers and collisions, rigidbodies and the slot joint.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None, FreezePositionY, FreezeAll }
	public enum ConfigurableJointMotion { Locked, Limited, Free }

	// Every collider is a box: its transform's position and lossy scale times its size.
	public class Collider : Component
	{
		public bool enabled = true;
		internal bool isTrigger;
		internal Vector3 size = new Vector3(1, 1, 1), center = new Vector3(0, 0, 0);

		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody != null) return t.gameObject.rigidbody;
				return null;
			}
		}
		Vector3 Half { get { return Vector3.Scale(transform.lossyScale, size) * 0.5f; } }
		Vector3 Centre { get { return Vector3.Add(transform.position, Quaternion.Mul(transform.rotation, Vector3.Scale(transform.lossyScale, center))); } }

		// Slab test in the box's frame; a ray starting inside the box does not hit it.
		internal bool Cast(Vector3 origin, Vector3 dir, float maxDistance, out float distance)
		{
			distance = 0;
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 o = Quaternion.Mul(inv, Vector3.Sub(origin, Centre)), d = Quaternion.Mul(inv, dir.normalized), h = Half;
			float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, hh = { Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z) };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dd[i]) < 1e-8f)
				{
					if (oo[i] < -hh[i] || oo[i] > hh[i]) return false;
					continue;
				}
				float t1 = (-hh[i] - oo[i]) / dd[i], t2 = (hh[i] - oo[i]) / dd[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near < 0 || near > maxDistance) return false;
			distance = near;
			return true;
		}

		internal Vector3 Min { get { return Vector3.Sub(Centre, Extent); } }
		internal Vector3 Max { get { return Vector3.Add(Centre, Extent); } }
		Vector3 Extent
		{
			get
			{
				Vector3 h = Half, e = new Vector3(0, 0, 0);
				Quaternion r = transform.rotation;
				foreach (Vector3 axis in new[] { new Vector3(h.x, 0, 0), new Vector3(0, h.y, 0), new Vector3(0, 0, h.z) })
				{
					Vector3 a = Quaternion.Mul(r, axis);
					e = new Vector3(e.x + Math.Abs(a.x), e.y + Math.Abs(a.y), e.z + Math.Abs(a.z));
				}
				return e;
			}
		}
		/// <summary>
		/// Compares axis-aligned world boxes around the two colliders, so rotated boxes can count
		/// as touching here where Unity's exact shapes would not.
		/// </summary>
		internal bool Overlaps(Collider o)
		{
			Vector3 a0 = Min, a1 = Max, b0 = o.Min, b1 = o.Max;
			return a0.x <= b1.x && a1.x >= b0.x && a0.y <= b1.y && a1.y >= b0.y && a0.z <= b1.z && a1.z >= b0.z;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
	}

	public class Collision
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, distance);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			bool found = false;
			foreach (Collider c in Player.Colliders())
			{
				float d;
				// Layer 2 is Ignore Raycast.
				if (c.gameObject.layer == 2 || !c.Cast(origin, direction, distance, out d)) continue;
				if (!found || d < hit.distance)
				{
					found = true;
					hit.distance = d;
					hit.point = Vector3.Add(origin, direction.normalized * d);
				}
			}
			return found;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		internal Vector3 angularVelocity;
		internal float mass = 1;
		bool kinematic;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;
		public bool isKinematic
		{
			get { return kinematic; }
			set { kinematic = value; if (value) { velocity = new Vector3(0, 0, 0); angularVelocity = velocity; } }
		}
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce(Vector3 force) { velocity = Vector3.Add(velocity, force * (Player.FixedStep / mass)); }
		/// <summary>
		/// The position is ignored, so no torque results, unlike Unity, which also spins the body
		/// when the point is off its centre of mass.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
		// Degrees a second, held to Unity's default top spin of 7 radians a second.
		public void AddTorque(Vector3 torque)
		{
			// Divides by mass alone, whereas Unity divides torque by the body's inertia tensor.
			angularVelocity = Vector3.Add(angularVelocity, torque * (Player.FixedStep / mass));
			float max = 7 * Mathf.Rad2Deg;
			if (angularVelocity.magnitude > max) angularVelocity = angularVelocity.normalized * max;
		}

		internal void Step(float dt)
		{
			if (kinematic || constraints == RigidbodyConstraints.FreezeAll) return;
			ConfigurableJoint joint = GetComponent<ConfigurableJoint>();
			bool held = joint != null && joint.connectedBody != null;
			Vector3 before = transform.position;
			// Gravity of 9.81 always applies unless Y is frozen, with no useGravity switch and no
			// reading of Physics.gravity, unlike Unity.
			if (constraints == RigidbodyConstraints.FreezePositionY) velocity.y = 0;
			else velocity.y -= 9.81f * dt;
			if (held) joint.Hold(dt);
			else
			{
				transform.position = Vector3.Add(before, velocity * dt);
				if (angularVelocity.magnitude > 0) transform.rotation = Quaternion.Mul(Quaternion.Euler(angularVelocity * dt), transform.rotation);
			}
			if (held) velocity = Vector3.Sub(transform.position, before) * (1 / dt);
			Rest();
		}

		// A falling body comes to rest on top of a solid collider it sinks into.
		void Rest()
		{
			if (velocity.y > 0) return;
			foreach (Collider own in gameObject.GetComponentsInChildren(typeof(Collider)))
			{
				if (!own.Live || own.isTrigger) continue;
				foreach (Collider other in Player.Colliders())
				{
					if (other.isTrigger || other.attachedRigidbody == this || !own.Overlaps(other)) continue;
					float lift = other.Max.y - own.Min.y;
					if (lift <= 0 || lift > 0.5f) continue;
					transform.position = new Vector3(transform.position.x, transform.position.y + lift, transform.position.z);
					velocity.y = 0;
				}
			}
		}
	}

	public class Joint : Component
	{
		Rigidbody body;
		internal bool anchored;
		internal Vector3 offset;
		internal Quaternion turn;
		public Vector3 connectedAnchor;
		public Rigidbody connectedBody
		{
			get { return body; }
			set { body = value; anchored = false; }
		}
	}

	// Locked linear axes hold the offset in the connected body's frame; locked angular axes turn with it.
	public class ConfigurableJoint : Joint
	{
		public ConfigurableJointMotion xMotion, yMotion, zMotion, angularXMotion, angularYMotion, angularZMotion;

		internal void Hold(float dt)
		{
			Transform b = connectedBody.transform;
			Quaternion inv = Quaternion.Inverse(b.rotation);
			if (!anchored)
			{
				offset = Quaternion.Mul(inv, Vector3.Sub(transform.position, b.position));
				turn = Quaternion.Mul(inv, transform.rotation);
				anchored = true;
			}
			Vector3 free = Vector3.Add(transform.position, rigidbody.velocity * dt);
			Vector3 local = Quaternion.Mul(inv, Vector3.Sub(free, b.position));
			// Only Locked is checked, so Limited axes move as freely as Free ones, whereas Unity
			// keeps Limited axes within their limits.
			if (xMotion == ConfigurableJointMotion.Locked) local.x = offset.x;
			if (yMotion == ConfigurableJointMotion.Locked) local.y = offset.y;
			if (zMotion == ConfigurableJointMotion.Locked) local.z = offset.z;
			transform.position = Vector3.Add(b.position, Quaternion.Mul(b.rotation, local));
			if (angularXMotion == ConfigurableJointMotion.Locked || angularYMotion == ConfigurableJointMotion.Locked || angularZMotion == ConfigurableJointMotion.Locked)
				transform.rotation = Quaternion.Mul(b.rotation, turn);
		}
	}
}
