// Stand-in for the Unity engine's physics: colliders and rigidbodies hold their values, forces
// change velocity, and a ray finds box colliders; nothing is simulated.
using System;

namespace UnityEngine {
	public class Collider : Component {
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class MeshCollider : Collider {
		public PhysicMaterial material;
	}

	public class PhysicMaterial : Object {
	}

	[Flags]
	public enum RigidbodyConstraints {
		None = 0, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeAll = 126
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public RigidbodyConstraints constraints;
		public void AddForce (Vector3 force) { velocity = velocity + force * (Time.fixedDeltaTime / mass); }
		public void AddForce (float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public struct Ray {
		public Vector3 origin, direction;
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public static class Physics {
		// The nearest box collider, as an axis-aligned box of its size, of an active object on a
		// layer in the mask.
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance, int layerMask) {
			hit = new RaycastHit();
			float nearest = distance;
			bool found = false;
			foreach (GameObject o in Engine.objects) {
				BoxCollider box = o.GetComponent<BoxCollider>();
				if (box == null || !o.activeInHierarchy || (layerMask & 1 << o.layer) == 0) continue;
				Vector3 c = o.transform.position, half = box.size * 0.5f;
				float near = 0, far = nearest;
				for (int i = 0; i < 3 && near <= far; i++) {
					float origin = Axis(ray.origin, i), dir = Axis(ray.direction, i), centre = Axis(c, i), h = Axis(half, i);
					if (Math.Abs(dir) < 1e-6f) {
						if (Math.Abs(origin - centre) > h) far = -1;
						continue;
					}
					float t1 = (centre - h - origin) / dir, t2 = (centre + h - origin) / dir;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far) {
					nearest = near;
					found = true;
					hit.point = ray.origin + ray.direction * near;
				}
			}
			return found;
		}

		static float Axis (Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
	}
}
