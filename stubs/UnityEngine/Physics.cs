// Stand-in for Unity's Camera, Physics and Rigidbody: no physics engine. The screen maps top-down
// onto the board and a ray tests box colliders (centre = position, size = localScale).
namespace UnityEngine {
	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject[] cams = GameObject.FindGameObjectsWithTag("MainCamera");
				return cams.Length == 0 ? null : cams[0].GetComponent<Camera>();
			}
		}

		// The board seen from above: x from -6 to 6 across the screen, z from -4 to 12 up it.
		public Ray ScreenPointToRay(Vector3 position) {
			float x = (position.x / Screen.width - 0.5f) * 12f;
			float z = position.y / Screen.height * 16f - 4f;
			return new Ray(new Vector3(x, 50f, z), -Vector3.up);
		}
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public Transform transform;
	}

	public class Collider : Component {
	}

	public class Collision {
	}

	public class Rigidbody : Component {
		public Vector3 force;
		public Vector3 torque;

		public void AddForce(Vector3 f) {
			force += f;
		}
		public void AddTorque(Vector3 t) {
			torque += t;
		}
	}

	public static class Physics {
		// A downward ray against the colliders of the layers in layerMask; the nearest top face is hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (GameObject go in Engine.live()) {
				if (go.GetComponent<Collider>() == null || (layerMask & (1 << go.layer)) == 0) continue;
				Vector3 p = go.transform.position;
				Vector3 s = go.transform.localScale * 0.5f;
				float top = p.y + s.y;
				float d = ray.origin.y - top;
				if (d < 0 || d > distance || System.Math.Abs(ray.origin.x - p.x) > s.x || System.Math.Abs(ray.origin.z - p.z) > s.z) continue;
				if (hit && hitInfo.point.y >= top) continue;
				hitInfo.point = new Vector3(ray.origin.x, top, ray.origin.z);
				hitInfo.transform = go.transform;
				hit = true;
			}
			return hit;
		}
	}
}
