// Stand-in for the Unity engine: only the members that the game's scripts, the player and the tests call.
// Nothing renders here; the player (player/Program.cs) makes the scenes and sends the scripts their messages.
using System;
using System.Collections.Generic;
using System.Net;

namespace UnityEngine {

	public class MonoBehaviour {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class GameObject {
		// The objects of the loaded scene, in the order they were made
		public static List<GameObject> scene = new List<GameObject>();
		public List<MonoBehaviour> components = new List<MonoBehaviour>();
		public string name;
		public Transform transform = new Transform();
		public bool activeSelf = true;

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() where T : MonoBehaviour {
			return (T)components.Find(c => c is T);
		}

		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) {
			return scene.Find(o => o.activeSelf && o.name == name);
		}
	}

	public class Transform {
		public (float x, float y, float z) eulerAngles;

		public void Rotate(float x, float y, float z) {
			eulerAngles = (eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
		}
	}

	public class Camera {
	}

	public class AndroidJavaClass {
	}

	public class AndroidJavaObject {
	}

	public class PlayerPrefs {
		// Kept in memory for the life of the process
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) {
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			prefs[key] = value;
		}

		public static void SetString(string key, string value) {
			prefs[key] = value;
		}

		public static bool HasKey(string key) {
			return prefs.ContainsKey(key);
		}

		public static void DeleteAll() {
			prefs.Clear();
		}
	}

	public enum RuntimePlatform {
		Android
	}

	public enum KeyCode {
		Escape
	}

	public class Application {
		// The scene that LoadLevel asked for, loaded by the player once the press or frame is over; -1 for none
		public static int requestedLevel = -1;
		public static bool quitting;

		// The platform the game is built for
		public static RuntimePlatform platform {
			get { return RuntimePlatform.Android; }
		}

		public static void LoadLevel(int index) {
			requestedLevel = index;
		}

		// Ends the player's loop, never the process
		public static void Quit() {
			quitting = true;
		}

		// No browser or mail app here: the address is written instead
		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public class Input {
		// The key that the player holds during the current frame, if any
		public static KeyCode? held;

		public static bool GetKey(KeyCode key) {
			return held == key;
		}
	}

	public class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public class WWW {
		public static string EscapeURL(string s) {
			return WebUtility.UrlEncode(s);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {
		}
	}
}
