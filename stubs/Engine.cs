// Stand-in for the Unity engine's player loop, time, input, screen and level loading: the host
// drives it frame by frame through Engine.Step.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static int frame;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		public static void Step (float deltaTime) {
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			frame++;
			MonoBehaviour[] behaviours = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in behaviours) {
				if (Runs(b) && !b.started) {
					b.started = true;
					Call(b, "Start");
				}
			}
			// FixedUpdate runs exactly once per Step with the frame's deltaTime, unlike Unity,
			// which runs it zero or more times per frame in steps of fixedDeltaTime.
			if (Time.timeScale != 0) Each(behaviours, "FixedUpdate");
			Each(behaviours, "Update");
			foreach (Routine r in routines.ToArray()) {
				if (!Runs(r.owner, false)) routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.until) Resume(r);
			}
			Each(behaviours, "LateUpdate");
			foreach (var d in doomed.ToArray()) {
				if (d.Value <= Time.time) {
					doomed.Remove(d);
					Remove(d.Key);
				}
			}
			Input.EndFrame();
		}

		public static void Clear () {
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			Input.Clear();
			Application.loadedLevelName = null;
			AudioListener.volume = 1;
			Screen.width = 1920;
			Screen.height = 1080;
		}

		public static GameObject Find (string name) { return objects.Find(o => o.name == name); }

		static bool Runs (MonoBehaviour b, bool needEnabled = true) {
			return b && b.gameObject.activeInHierarchy && (b.enabled || !needEnabled);
		}

		static void Each (MonoBehaviour[] behaviours, string method) {
			foreach (MonoBehaviour b in behaviours) {
				if (Runs(b)) Call(b, method);
			}
		}

		internal static void Call (object target, string method, params object[] args) {
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Resume(r);
		}

		internal static void StopCoroutines (MonoBehaviour owner) { routines.RemoveAll(r => r.owner == owner); }

		// null waits one frame, WaitForSeconds waits that much scaled time.
		static void Resume (Routine r) {
			r.frame = frame;
			if (!r.body.MoveNext()) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
		}

		internal static void Destroy (Object obj, float t) { doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		/// <summary>
		/// No OnDestroy is called on removed scripts, unlike Unity.
		/// </summary>
		static void Remove (Object obj) {
			obj.destroyed = true;
			Component c = obj as Component;
			if (c != null) c.gameObject.components.Remove(c);
			GameObject o = obj as GameObject;
			if (o == null) return;
			foreach (Component part in o.components) part.destroyed = true;
			foreach (Transform child in o.transform) Remove(child.gameObject);
			o.transform.parent = null;
			objects.Remove(o);
		}
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1, fixedDeltaTime = 0.02f;
	}

	public enum KeyCode {
		Space, Escape, Mouse0
	}

	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		public static Vector3 mousePosition;

		public static bool GetKey (KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return pressed.Contains(key); }

		// For the host: a key goes down or up; a press counts for GetKeyDown until the frame ends.
		public static void SetKey (KeyCode key, bool down) {
			if (!down) held.Remove(key);
			else if (held.Add(key)) pressed.Add(key);
		}
		internal static void EndFrame () { pressed.Clear(); }
		internal static void Clear () {
			held.Clear();
			pressed.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen {
		public static int width = 1920, height = 1080;
	}

	// No scenes exist here: loading one only records its name.
	public static class Application {
		public static string loadedLevelName;
		public static void LoadLevel (string name) { loadedLevelName = name; }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
