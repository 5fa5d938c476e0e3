// Stand-in for the Unity engine's objects: GameObject, its components, Transform and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }
		public static void Destroy (Object obj) { Destroy(obj, 0f); }
		public static void Destroy (Object obj, float t) { Engine.Destroy(obj, t); }
	}

	public class HideInInspector : Attribute {
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Unlike Unity, which calls OnEnable or OnDisable on the object's enabled scripts,
		/// switching here only sets the flag.
		/// </summary>
		public void SetActive (bool value) { active = value; }
		public void SetActiveRecursively (bool value) {
			active = value;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(value);
		}

		public Component AddComponent (string className) {
			Type type = AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => a == typeof(Component).Assembly || a.GetReferencedAssemblies().Any(n => n.Name == "UnityEngine"))
				.SelectMany(a => a.GetTypes())
				.First(t => t.Name == className && t.IsSubclassOf(typeof(Component)));
			return Add((Component)Activator.CreateInstance(type));
		}
		public T AddComponent<T> () where T : Component, new() { return (T)Add(new T()); }
		Component Add (Component c) {
			c.gameObject = this;
			components.Add(c);
			// Awake runs here even when the object is inactive; Unity holds it back until the
			// object is first activated.
			Engine.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T> () { return GetComponents<T>().FirstOrDefault(); }
		public T[] GetComponents<T> () { return components.OfType<T>().ToArray(); }
		/// <summary>
		/// Includes components on inactive children, unlike Unity's GetComponentsInChildren, which
		/// skips them unless asked.
		/// </summary>
		public T[] GetComponentsInChildren<T> () {
			return GetComponents<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) { return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy); }

		// Messages reach the MonoBehaviours of an active object only.
		public void SendMessage (string methodName, object value) {
			if (activeInHierarchy) {
				foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) Engine.Call(b, methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Camera camera { get { return gameObject.camera; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void StartCoroutine (IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public void StopAllCoroutines () { Engine.StopCoroutines(this); }
	}

	// The parents' rotation is left out: a child's position is its parent's plus localPosition.
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		Vector3 euler;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Vector3 eulerAngles { get { return euler; } set { euler = Quaternion.Euler(value).eulerAngles; } }
		public Quaternion rotation { get { return Quaternion.Euler(euler); } set { euler = value.eulerAngles; } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keep = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = keep;
			}
		}
		public void Rotate (float x, float y, float z) { eulerAngles = euler + new Vector3(x, y, z); }
		public Transform FindChild (string childName) { return children.Find(t => t.name == childName); }
		public IEnumerator GetEnumerator () { return children.ToList().GetEnumerator(); }
	}
}
