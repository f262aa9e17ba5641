// Stand-in for the engine's physics (UnityEngine): bodies moved by their velocity each step, boxes
// that follow their transforms, trigger and collision messages when two boxes start to overlap,
// raycasts, and mouse picking through the main camera. No gravity and no collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		/// <summary>An impulse changes the velocity by force / mass at once; a force does so over one step.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + force / mass * (mode == ForceMode.Impulse ? 1 : Time.deltaTime);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;

		public new Collider collider { get { return this; } }

		/// <summary>The body of this object or of the nearest parent that has one.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody != null) return t.gameObject.rigidbody;
				return null;
			}
		}

		internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>The axis-aligned box around the turned box.</summary>
		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
				Vector3 p = transform.position + transform.rotation * (center + Vector3.Scale(corner, size));
				min = Vector3.Min(min, p);
				max = Vector3.Max(max, p);
			}
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		/// <summary>This body's velocity less the other's.</summary>
		public Vector3 impactForceSum;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;

		public Transform transform
		{
			get { return collider == null ? null : (collider.attachedRigidbody != null ? collider.attachedRigidbody.transform : collider.transform); }
		}
	}

	public static class Physics
	{
		internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		internal static Collider mouseTarget;

		static Collider[] Boxes()
		{
			return Engine.components.OfType<Collider>().Where(c => !c.destroyed && c.gameObject.activeInHierarchy).ToArray();
		}

		static bool Inside(Vector3 p, Vector3 min, Vector3 max)
		{
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
		}

		/// <summary>Moves each body by its velocity, then sends the messages of pairs that started to overlap;
		/// as in the engine, one of the two needs a body, and boxes of the same body never meet.</summary>
		internal static void Step()
		{
			foreach (Rigidbody rb in Engine.components.OfType<Rigidbody>().Where(r => !r.destroyed && r.gameObject.activeInHierarchy).ToArray())
				rb.transform.position = rb.transform.position + rb.velocity * Time.deltaTime;
			Collider[] boxes = Boxes();
			var min = new Vector3[boxes.Length];
			var max = new Vector3[boxes.Length];
			var bodies = new Rigidbody[boxes.Length];
			for (int i = 0; i < boxes.Length; i++)
			{
				boxes[i].Bounds(out min[i], out max[i]);
				bodies[i] = boxes[i].attachedRigidbody;
			}
			var now = new HashSet<Tuple<Collider, Collider>>();
			var started = new List<Tuple<int, int>>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
				{
					if (bodies[i] == bodies[j]) continue;
					if (min[i].x > max[j].x || min[j].x > max[i].x || min[i].y > max[j].y || min[j].y > max[i].y || min[i].z > max[j].z || min[j].z > max[i].z) continue;
					var pair = Tuple.Create(boxes[i], boxes[j]);
					now.Add(pair);
					if (!touching.Contains(pair)) started.Add(Tuple.Create(i, j));
				}
			touching = now;
			foreach (var p in started)
			{
				Collider a = boxes[p.Item1], b = boxes[p.Item2];
				if (a.isTrigger || b.isTrigger)
				{
					Receive(a, "OnTriggerEnter", b);
					Receive(b, "OnTriggerEnter", a);
				}
				else
				{
					Vector3 va = bodies[p.Item1] != null ? bodies[p.Item1].velocity : Vector3.zero;
					Vector3 vb = bodies[p.Item2] != null ? bodies[p.Item2].velocity : Vector3.zero;
					Receive(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject, impactForceSum = va - vb });
					Receive(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject, impactForceSum = vb - va });
				}
			}
		}

		/// <summary>The scripts of the box's object, and of its body's object.</summary>
		static void Receive(Collider c, string method, object arg)
		{
			if (c.destroyed) return;
			Rigidbody body = c.attachedRigidbody;
			Engine.Send(c.gameObject, method, arg);
			if (body != null && body.gameObject != c.gameObject) Engine.Send(body.gameObject, method, arg);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (Collider c in Boxes())
			{
				c.Bounds(out Vector3 min, out Vector3 max);
				if (Inside(origin, min, max)) continue;
				float near = 0, far = float.MaxValue;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					if (Math.Abs(d[axis]) < 1e-6f)
					{
						miss = origin[axis] < min[axis] || origin[axis] > max[axis];
						continue;
					}
					float t1 = (min[axis] - origin[axis]) / d[axis], t2 = (max[axis] - origin[axis]) / d[axis];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					miss = near > far;
				}
				if (!miss && near < best)
				{
					best = near;
					hitInfo = new RaycastHit { point = origin + d * near, distance = near, collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>OnMouseDown to the object under the mouse when the button goes down; OnMouseDrag to it while held.</summary>
		internal static void Mouse()
		{
			if (!Input.mouseHeld) mouseTarget = null;
			else if (mouseTarget != null && !Input.mouseDown) Engine.Send(mouseTarget.gameObject, "OnMouseDrag", null);
			if (!Input.mouseDown) return;
			mouseTarget = null;
			Camera cam = Camera.main;
			if (cam != null && Raycast(cam.transform.position, cam.ScreenDirection(Input.mousePosition), out RaycastHit hit, 10000))
			{
				mouseTarget = hit.collider;
				Engine.Send(hit.collider.gameObject, "OnMouseDown", null);
			}
		}
	}
}
