// Stand-in for the Unity engine's cameras, renderers, meshes and GUI elements: they hold their
// values and nothing is drawn.
using System;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public static Camera main { get { GameObject o = GameObject.FindWithTag("MainCamera"); return o == null ? null : o.camera; } }

		// Perspective: the screen's centre lies on the camera's forward axis at depth z.
		public Vector3 ScreenToWorldPoint (Vector3 p) {
			float halfHeight = p.z * (float)Math.Tan(fieldOfView * Math.PI / 360);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * halfWidth, (p.y / Screen.height * 2 - 1) * halfHeight, p.z);
			return transform.position + transform.rotation * local;
		}

		public Ray ScreenPointToRay (Vector3 p) {
			Vector3 origin = transform.position;
			return new Ray { origin = origin, direction = (ScreenToWorldPoint(new Vector3(p.x, p.y, 1)) - origin).normalized };
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer {
	}

	public class LineRenderer : Renderer {
	}

	public class Material : Object {
		public Color color;
	}

	public class Texture2D : Object {
	}

	public class Mesh : Object {
		public Vector3[] vertices;
		public Vector2[] uv;
		public int[] triangles;
		public void Clear () {
			vertices = null;
			uv = null;
			triangles = null;
		}
		/// <summary>
		/// Both recalculate methods do nothing in this stub, unlike Unity, which computes the
		/// mesh's normals and bounds from its vertices and triangles.
		/// </summary>
		public void RecalculateNormals () {
		}
		public void RecalculateBounds () {
		}
	}

	public class MeshFilter : Component {
		public Mesh mesh;
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Color color;
	}

	public class GUIText : Behaviour {
		public string text;
	}
}
