// The start: plays Unity's part for the game in src/ on the console.
// dotnet run --project player -- CONTROLLER STEP...
using System;
using System.IO;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

// The game's four levels and three prefabs, built in code as plain placeholders (no art).
public static class Levels {

	/// <summary>
	/// The steering script that Start looks up by name and Build adds to the monkey in level 2.
	/// </summary>
	static Type controller; // the monkey's script in the game level

	// starts the game afresh, the monkey steered by the script named
	public static void Start(string controllerName) {
		// Searches the assembly that holds Ustawienia, that is the game's own; the true argument
		// makes an unknown name throw instead of giving null.
		controller = typeof(Ustawienia).Assembly.GetType(controllerName, true);
		// Application.Frame calls Build with the level number at the start of the frame after each
		// LoadLevel.
		Application.levels = Build;
		// Prefabs are made before Restart: Prefab takes each out of the scene, so Restart's sweep
		// of live objects leaves them, and Resources.Load finds them by path.
		Prefab("Prefabs/banan", 20).AddComponent<zjedzBanan>();
		var ziemnior = Prefab("Prefabs/ziemnior", 20);
		ziemnior.AddComponent<Animator>();
		ziemnior.AddComponent<AudioSource>();
		ziemnior.AddComponent<ZiemniorController>();
		// Radius 0 adds no collider, so the smoke never takes part in a collision.
		Prefab("Prefabs/dym", 0).AddComponent<zanik>();
		// Level 0 is only queued here; the first Run builds it.
		Application.Restart();
	}

	// n frames, the button held or not
	public static void Run(int n, bool held = false) {
		// held stays the same for all n frames and Frame copies it to Input.before at each frame's
		// end, so GetMouseButtonDown is true on the first held frame only: Run(3, true) is a
		// press, then two frames of holding.
		Input.held = held;
		for (int i = 0; i < n; i++) {
			Application.Frame();
		}
	}

	// calls what the object's Unity Button would call, then plays one frame
	public static void Click(string name) {
		var o = GameObject.Find(name);
		// The bool conversion is false for null, so a name not in the scene only prints.
		if (!o) {
			Console.WriteLine("no " + name + " here");
		} else if (name == "play") {
			o.GetComponent<MenuPlay>().GameGo();
		} else if (name == "noadsbtn") {
			o.GetComponent<KupNOADS>().ZakupNOADS();
		} else {
			o.GetComponent<OverMenuAgain>().AgainGo();
		}
		// If the handler queued a LoadLevel, this released frame builds that level and runs its
		// Start methods.
		Run(1);
	}

	/// <summary>
	/// What the last level left is already gone, except objects kept by DontDestroyOnLoad; any n
	/// above 2 gives the game-over screen.
	/// </summary>
	static void Build(int n) {
		Console.WriteLine("level " + n);
		if (n == 0) {
			new GameObject("ScoreHolder").AddComponent<Ustawienia>();
			new GameObject("splash").AddComponent<SplashMenuGo>();
		} else if (n == 1) {
			new GameObject("play").AddComponent<MenuPlay>();
			var noads = new GameObject("noadsbtn");
			noads.AddComponent<Image>();
			noads.AddComponent<KupNOADS>();
			new GameObject("reklama").AddComponent<Reklama>();
		} else if (n == 2) {
			var canvas = new GameObject("Canvas");
			var rect = canvas.AddComponent<RectTransform>();
			// The canvas spans the 800 by 600 screen and sits at its centre (400, 300), so
			// children made by Child start there, at local (0, 0).
			rect.rect = new Rect { width = Screen.width, height = Screen.height };
			rect.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			new GameObject("GameController").AddComponent<GameControllerSkrypt>();
			Child("score", canvas).AddComponent<Text>();
			var malpa = Child("malpa", canvas);
			malpa.AddComponent<Collider2D>().radius = 20;
			// as gives null unless the steering is a MalpaKontroller, so only that one gets the
			// orbit centre srodek; for the others srodek never exists.
			var kontroler = malpa.AddComponent(controller) as MalpaKontroller;
			if (kontroler) {
				kontroler.srodek = Child("srodek", canvas);
			}
			new GameObject("Muzyka").AddComponent<AudioSource>().Play();
			new GameObject("chmura").AddComponent<PrzesunChmure>().transform.position = new Vector3(0, 500, 0);
			new GameObject("ptak").AddComponent<PrzesunPtaki>().transform.position = new Vector3(Screen.width, 450, 0);
		} else {
			new GameObject("punkty1").AddComponent<Text>();
			new GameObject("best 1").AddComponent<Text>();
			new GameObject("again").AddComponent<OverMenuAgain>();
			new GameObject("wynik").AddComponent<WpiszPunkty>();
		}
	}

	static GameObject Child(string name, GameObject parent) {
		var o = new GameObject(name);
		// Transform.position adds the parent's position to localPosition, so the child moves with
		// the canvas.
		o.transform.SetParent(parent.transform, false);
		return o;
	}

	static GameObject Prefab(string path, float radius) {
		// Substring(8) drops the 8 letters of "Prefabs/": "Prefabs/banan" gives banan, and its
		// clones are named banan(Clone).
		var o = new GameObject(path.Substring(8));
		if (radius > 0) {
			o.AddComponent<Collider2D>().radius = radius;
		}
		Resources.Add(path, o);
		return o;
	}
}

public static class Program {

	public static void Main(string[] args) {
		if (args.Length == 0) {
			Console.WriteLine("usage: CONTROLLER (malpaController, MalpaKontroller or MalpaControllerNew) STEP... (N, hold:N, click:NAME)");
			return;
		}
		// One file in the user's home folder holds the settings, so the best score and the
		// purchase last across runs.
		PlayerPrefs.path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".malpa-prefs");
		Levels.Start(args[0]);
		foreach (var step in args.Skip(1)) {
			// Steps run in the order given; a step that is neither hold:N, click:NAME nor a plain
			// number makes int.Parse throw.
			if (step.StartsWith("hold:")) {
				Levels.Run(int.Parse(step.Substring(5)), true);
			} else if (step.StartsWith("click:")) {
				Levels.Click(step.Substring(6));
			} else {
				Levels.Run(int.Parse(step));
			}
		}
		// Prefabs are out of the scene, so only objects of the last level and kept ones are
		// listed.
		foreach (var o in GameObject.scene) {
			var p = o.transform.position;
			Console.WriteLine(o.name + " (" + p.x.ToString("F1") + ", " + p.y.ToString("F1") + ")");
		}
	}
}
