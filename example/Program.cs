// The start: builds the scene, then plays it from commands read one a line (see README.md).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {

	public static void Main () {
		Scene.Build();
		string line;
		// Input ends when Console.ReadLine returns null.
		while ((line = Console.ReadLine()) != null) {
			// RemoveEmptyEntries merges runs of spaces, so a blank line gives no words and is
			// skipped.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			try {
				Run(words);
			} catch (Exception e) {
				// A bad command only prints an error and the loop goes on; GetBaseException
				// reaches past the TargetInvocationException that Engine.Call's reflective Invoke
				// wraps around a script's own exception.
				Console.WriteLine("error: " + e.GetBaseException().Message);
			}
		}
	}

	static void Run (string[] words) {
		switch (words[0]) {
		case "frames":
			// Each frame is 0.02 s, so frames 50 adds 1.00 to Time.time while timeScale is 1 and
			// nothing while it is 0.
			for (int i = int.Parse(words[1]); i > 0; i--) {
				Engine.Step(0.02f);
			}
			Console.WriteLine("time " + Time.time.ToString("0.00") + " " + Global.gameStatus + " " + Application.loadedLevelName);
			break;
		case "key":
			// Any third word but down releases the key.
			Input.SetKey(Enum.Parse<KeyCode>(words[1]), words[2] == "down");
			break;
		case "mouse":
			Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
			break;
		case "screen":
			Screen.width = int.Parse(words[1]);
			Screen.height = int.Parse(words[2]);
			break;
		case "enter":
		case "stay":
		case "exit":
			// The third word, Ball by default, names the object whose collider is passed; enter
			// becomes the message OnTriggerEnter.
			Collider other = Find(words.Length > 2 ? words[2] : "Ball").GetComponent<Collider>();
			Find(words[1]).SendMessage("OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1), other);
			break;
		case "show":
			Show(Find(words[1]));
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
	}

	/// <summary>
	/// Throws rather than returning null, so the loop in Main reports the name.
	/// </summary>
	static GameObject Find (string name) {
		GameObject obj = Engine.Find(name);
		if (obj == null) {
			throw new ArgumentException("no object named " + name);
		}
		return obj;
	}

	static void Show (GameObject obj) {
		Console.WriteLine(obj.name + ": active " + obj.activeInHierarchy + ", position " + obj.transform.position + ", euler angles " + obj.transform.eulerAngles);
		Console.WriteLine("  children: " + string.Join(", ", obj.transform.Cast<Transform>().Select(t => t.name)));
		foreach (Component c in obj.GetComponents<Component>()) {
			// DeclaredOnly leaves out inherited members such as enabled.
			BindingFlags own = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
			var values = c.GetType().GetFields(own).Select(f => f.Name + " " + Text(f.GetValue(c)))
				.Concat(c.GetType().GetProperties(own).Select(p => p.Name + " " + Text(p.GetValue(c))));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
		}
	}

	static string Text (object value) {
		// Arrays recurse through this method, so nested arrays print nested.
		if (value is UnityEngine.Object obj) {
			return obj.name;
		}
		if (value is Array array) {
			return "[" + string.Join(", ", array.Cast<object>().Select(Text)) + "]";
		}
		return Convert.ToString(value);
	}
}
