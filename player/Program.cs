// Plays the engine's part for the game's scripts: it makes each scene's objects, sends the scripts
// their messages and turns each typed line into a press of a button or of the back key.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Player {

	public static int loadedLevel;

	// The scenes as the scripts look them up, numbered as their LoadLevel calls number them
	static readonly Action[] scenes = {
		() => {
			Objects("HelpScreen", "ExitDialog", "RateUs");
			GameObject mainMenu = new GameObject("MainMenu");
			Add<LockInApps>(mainMenu);
			Add<MainMenuScript>(mainMenu);
		},
		() => {
			Add<Rotate>(new GameObject("Car_1"));
			Add<Rotate>(new GameObject("Car_2"));
			Add<Rotate>(new GameObject("Car_3"));
			Objects("Car1Specs", "Car2Specs", "Car3Specs", "ProgressDialog", "BKCar", "FrCar", "Locked", "Play", "StoreBtn");
			Add<SelectionScript>(new GameObject("Selection"));
		},
		() => {
			Objects("Car_1", "Car_2", "Car_3");
			Add<CarCamera>(new GameObject("Main_Camera"));
			Add<SmoothFollow>(new GameObject("longCamera"));
			Add<Main_Object>(new GameObject("Race"));
		},
	};

	public static void Main() {
		Load(0);
		Frame(false);
		Console.WriteLine(Listing());
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			Step(line.Trim());
			Console.WriteLine(Listing());
		}
	}

	// One typed line: the back key held for a frame, or a button pressed and then a frame
	public static void Step(string line) {
		if (line != "back" && !Press(line)) {
			Console.WriteLine("No button " + line + " in this scene");
		}
		Frame(line == "back");
		if (Application.requestedLevel >= 0) {
			Load(Application.requestedLevel);
		}
	}

	public static void Load(int level) {
		foreach (MonoBehaviour script in Scripts()) {
			Send(script, "OnDisable", BindingFlags.NonPublic);
		}
		GameObject.scene.Clear();
		Application.requestedLevel = -1;
		loadedLevel = level;
		scenes[level]();
		foreach (MonoBehaviour script in Scripts()) {
			Send(script, "Start", BindingFlags.NonPublic);
		}
	}

	public static void Frame(bool back) {
		Input.held = back ? KeyCode.Escape : (KeyCode?)null;
		foreach (MonoBehaviour script in Scripts().Where(s => s.gameObject.activeSelf)) {
			Send(script, "Update", BindingFlags.NonPublic);
		}
		Input.held = null;
	}

	public static bool Press(string button) {
		return Scripts().Any(script => Send(script, button, 0));
	}

	public static string Listing() {
		return "Scene " + loadedLevel + ": " + string.Join(", ", GameObject.scene.Where(o => o.activeSelf).Select(o => o.name));
	}

	static void Objects(params string[] names) {
		foreach (string name in names) {
			new GameObject(name);
		}
	}

	static void Add<T>(GameObject gameObject) where T : MonoBehaviour, new() {
		Send(gameObject.AddComponent<T>(), "OnEnable", BindingFlags.NonPublic);
	}

	static MonoBehaviour[] Scripts() {
		return GameObject.scene.SelectMany(o => o.components).ToArray();
	}

	// Finds a message by name on the script's own class, as the engine does; nonPublic lets it find private ones too
	static bool Send(MonoBehaviour script, string message, BindingFlags nonPublic) {
		MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly | nonPublic);
		method?.Invoke(script, null);
		return method != null;
	}
}
