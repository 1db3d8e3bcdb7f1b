// Plain stand-in for Unity's physics, written from the game's calls: not Unity's code. Colliders are
// axis-aligned boxes; a Rigidbody integrates forces, gravity and drag and rests on the ground below it;
// WheelColliders under it drive, brake and steer it; triggers send OnTriggerEnter when they start to overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t; t = t.parent)
					if (t.rigidbody)
						return t.rigidbody;
				return null;
			}
		}
		internal virtual bool Box(out Vector3 min, out Vector3 max)
		{
			min = max = Vector3.zero;
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Boxes here stay aligned with the world axes and ignore the object's rotation, while a
		/// Unity BoxCollider turns with its transform.
		/// </summary>
		internal override bool Box(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 half = Vector3.Scale(transform.lossyScale, size) * 0.5f;
			half = new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z));
			min = c - half;
			max = c + half;
			return true;
		}
	}

	/// <summary>
	/// This class is empty in this stub, and no OnCollision messages are ever sent. In Unity a
	/// Collision carries the contacts, the other collider and the relative velocity.
	/// </summary>
	public class Collision { }

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public struct JointSpring
	{
		public float spring;
		public float damper;
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip;
		public float extremumValue;
		public float asymptoteSlip;
		public float asymptoteValue;
		public float stiffness;
	}

	public struct WheelHit
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider collider;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float radius = 0.5f;
		public float mass = 1;
		public float suspensionDistance;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve sidewaysFriction;
		public float rpm;
		internal bool grounded;
		internal RaycastHit ground;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			if (!grounded)
				return false;
			Vector3 p = transform.position;
			hit.point = new Vector3(p.x, ground.point.y, p.z);
			hit.normal = ground.normal;
			hit.collider = ground.collider;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool freezeRotation;
		public Vector3 centerOfMass;
		Vector3 force;
		Vector3 torque;

		public void Sleep()
		{
			velocity = angularVelocity = force = torque = Vector3.zero;
		}
		public void AddForce(Vector3 f) { force += f; }
		public void AddRelativeForce(Vector3 f) { force += transform.rotation * f; }
		public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }
		public void AddRelativeTorque(float x, float y, float z) { torque += transform.rotation * new Vector3(x, y, z); }
		public void AddExplosionForce(float explosionForce, Vector3 position, float radius, float upwardsModifier)
		{
			Vector3 dir = transform.position - position;
			// With a radius of 0, this stub gives no force unless the body sits exactly on the
			// position. Unity applies the full force at any distance when the radius is 0.
			if (dir.magnitude > radius)
				return;
			float f = explosionForce * (1 - dir.magnitude / radius);
			dir.y += upwardsModifier;
			force += dir.normalized * f;
		}

		// The lowest point of the body's own solid colliders, below its position
		float Bottom()
		{
			float bottom = 0;
			Vector3 min, max;
			foreach (Collider c in gameObject.GetComponentsInChildren(typeof(Collider)))
				if (!c.isTrigger && c.enabled && c.Box(out min, out max))
					bottom = Mathf.Max(bottom, transform.position.y - min.y);
			return bottom;
		}
		bool Ground(float bottom, out RaycastHit hit)
		{
			return Physics.Cast(transform.position + Vector3.up * (bottom + 1), -Vector3.up, out hit, Mathf.Infinity, -1, this);
		}

		internal void Step(float dt)
		{
			velocity += force * (dt / mass);
			if (useGravity)
				velocity += Physics.gravity * dt;
			float bottom = Bottom();
			RaycastHit hit;
			bool onGround = Ground(bottom, out hit) && transform.position.y - bottom <= hit.point.y + 0.05f;
			WheelCollider[] wheels = gameObject.GetComponentsInChildren(typeof(WheelCollider)).Cast<WheelCollider>().ToArray();
			foreach (WheelCollider w in wheels)
			{
				w.grounded = onGround;
				w.ground = hit;
			}
			if (onGround && wheels.Length > 0)
				Drive(wheels, dt);
			velocity *= Mathf.Clamp01(1 - drag * dt);
			if (!freezeRotation)
			{
				angularVelocity += torque * (dt / mass);
				angularVelocity *= Mathf.Clamp01(1 - angularDrag * dt);
				if (angularVelocity.magnitude > 0)
					transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * Mathf.Rad2Deg * dt, angularVelocity.normalized) * transform.rotation;
			}
			force = torque = Vector3.zero;
			transform.position = transform.position + velocity * dt;
			if (Ground(bottom, out hit) && transform.position.y - bottom < hit.point.y)
			{
				// resting on the ground: upright on its heading
				Vector3 p = transform.position;
				p.y = hit.point.y + bottom;
				transform.position = p;
				if (velocity.y < 0)
					velocity.y = 0;
				angularVelocity = Vector3.zero;
				// Unity does no such snapping: a body rests on its real contact and keeps its
				// tilt.
				transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
			}
		}

		// Wheels push along the body's forward by their torque over radius, brake it and turn it by their steer angle
		void Drive(WheelCollider[] wheels, float dt)
		{
			Vector3 forward = transform.forward;
			float push = 0, brake = 0, steer = 0;
			foreach (WheelCollider w in wheels)
			{
				// Suspension, friction curves and wheel mass are never read here, though in Unity
				// they shape the wheel's grip and ride.
				push += w.motorTorque / w.radius;
				brake += w.brakeTorque / w.radius;
				if (Mathf.Abs(w.steerAngle) > Mathf.Abs(steer))
					steer = w.steerAngle;
			}
			float speed = Vector3.Dot(velocity, forward) + push / mass * dt;
			speed = Mathf.MoveTowards(speed, 0, brake / mass * dt);
			float yaw = speed * Mathf.Tan(steer * Mathf.Deg2Rad) / 2.5f * Mathf.Rad2Deg * dt;
			transform.rotation = Quaternion.AngleAxis(yaw, Vector3.up) * transform.rotation;
			velocity = transform.forward * speed + Vector3.up * velocity.y;
			foreach (WheelCollider w in wheels)
				w.rpm = speed / (2 * Mathf.PI * w.radius) * 60;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<string> touching = new HashSet<string>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			return Cast(origin, direction, out hit, distance, layerMask, null);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			return Cast(origin, direction, out hit, distance, -1, null);
		}

		static IEnumerable<Collider> Colliders()
		{
			return Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.enabled && c.gameObject.activeInScene);
		}

		// A ray against the solid boxes on the masked layers (skipping a body's own), nearest first
		internal static bool Cast(Vector3 origin, Vector3 dir, out RaycastHit hit, float distance, int layerMask, Rigidbody skip)
		{
			hit = new RaycastHit();
			dir = dir.normalized;
			hit.distance = distance;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				Vector3 min, max;
				// Trigger colliders are skipped here, whereas Unity's default query setting lets
				// raycasts hit them.
				if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0 || !c.Box(out min, out max) || (skip && c.attachedRigidbody == skip))
					continue;
				float near = 0, far = Mathf.Infinity;
				int axis = -1;
				bool miss = false;
				for (int a = 0; a < 3 && !miss; a++)
				{
					float o = a == 0 ? origin.x : a == 1 ? origin.y : origin.z;
					float d = a == 0 ? dir.x : a == 1 ? dir.y : dir.z;
					float lo = a == 0 ? min.x : a == 1 ? min.y : min.z;
					float hi = a == 0 ? max.x : a == 1 ? max.y : max.z;
					if (Mathf.Abs(d) < 1e-7f)
					{
						miss = o < lo || o > hi;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					if (t1 > t2)
					{
						float t = t1;
						t1 = t2;
						t2 = t;
					}
					if (t1 > near)
					{
						near = t1;
						axis = a;
					}
					far = Mathf.Min(far, t2);
					miss = near > far;
				}
				// a ray that starts inside a box does not hit it
				if (miss || axis < 0 || near > hit.distance)
					continue;
				float sign = (axis == 0 ? dir.x : axis == 1 ? dir.y : dir.z) > 0 ? -1 : 1;
				hit.point = origin + dir * near;
				hit.distance = near;
				hit.normal = new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
				hit.collider = c;
				found = true;
			}
			return found;
		}

		// A physics step: bodies move, then triggers that start to overlap another collider tell both objects
		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody)).Reverse().ToList())
				if (body && body.gameObject.activeInScene)
					body.Step(dt);
			List<Collider> all = Colliders().Where(c => !(c is WheelCollider)).ToList();
			HashSet<string> now = new HashSet<string>();
			foreach (Collider a in all.Where(c => c.attachedRigidbody).ToList())
			{
				Vector3 amin, amax, bmin, bmax;
				if (!a.Box(out amin, out amax))
					continue;
				foreach (Collider b in all)
				{
					if (b == a || !(a.isTrigger || b.isTrigger) || b.attachedRigidbody == a.attachedRigidbody || !b.Box(out bmin, out bmax))
						continue;
					if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z)
						continue;
					string key = Math.Min(a.serial, b.serial) + "/" + Math.Max(a.serial, b.serial);
					if (!now.Add(key) || touching.Contains(key))
						continue;
					touching.Add(key);
					if (a && b)
						b.gameObject.SendMessage("OnTriggerEnter", a);
					if (a && b)
						a.gameObject.SendMessage("OnTriggerEnter", b);
				}
			}
			touching = now;
		}
	}
}
