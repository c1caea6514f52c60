// Stand-in for the Unity engine's frame loop, level loads, clock, input, resources, saved settings,
// log, screen and maths, as far as the game's scripts call them; host calls are marked "host".
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Application {
		public static int loadedLevel;
		public static System.Action<int> levels; // host: builds level n
		internal static List<(GameObject, int)> destroys = new List<(GameObject, int)>();
		static int pending = -1;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		// at the start of the next frame
		public static void LoadLevel(int n) {
			pending = n;
		}

		// host: starts the game afresh
		public static void Restart() {
			foreach (var o in GameObject.scene.ToArray()) {
				o.Kill();
			}
			destroys.Clear();
			touching.Clear();
			Random.state = new System.Random(1);
			Input.held = Input.before = false;
			LoadLevel(0);
		}

		// host: plays one frame
		public static void Frame() {
			if (pending >= 0) {
				foreach (var o in GameObject.scene.ToArray()) {
					if (!o.kept) {
						o.Kill();
					}
				}
				loadedLevel = pending;
				pending = -1;
				Time.loaded = Time.frame;
				levels(loadedLevel);
			}
			var live = GameObject.scene.ToArray();
			foreach (var b in Behaviours(live).Where(b => b.enabled && !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in Behaviours(live).Where(b => b.enabled && b.started)) {
				Call(b, "Update");
			}
			var colliders = live.SelectMany(o => o.components).OfType<Collider2D>().Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					var a = colliders[i];
					var b = colliders[j];
					var d = a.transform.position - b.transform.position;
					if (d.x * d.x + d.y * d.y < (a.radius + b.radius) * (a.radius + b.radius) && now.Add((a, b)) && !touching.Contains((a, b))) {
						Trigger(a.gameObject, b);
						Trigger(b.gameObject, a);
					}
				}
			}
			touching = now;
			var due = destroys.FindAll(d => d.Item2 <= Time.frame);
			destroys.RemoveAll(due.Contains);
			foreach (var d in due) {
				d.Item1.Kill();
			}
			Input.before = Input.held;
			Time.frame++;
		}

		static MonoBehaviour[] Behaviours(GameObject[] objects) {
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		}

		static void Trigger(GameObject o, Collider2D other) {
			foreach (var b in Behaviours(new[] { o })) {
				Call(b, "OnTriggerEnter2D", other);
			}
		}

		// Unity finds its messages by name, public or private
		static void Call(MonoBehaviour b, string message, params object[] args) {
			var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke(b, args);
			}
		}
	}

	// a frame is 1/60 s
	public static class Time {
		internal static int frame, loaded;

		public static float timeSinceLevelLoad {
			get { return (frame - loaded) / 60f; }
		}
	}

	public static class Input {
		public static bool held; // host: the button is held this frame
		internal static bool before;

		public static bool GetMouseButton(int button) {
			return held;
		}

		public static bool GetMouseButtonDown(int button) {
			return held && !before;
		}

		public static bool GetMouseButtonUp(int button) {
			return !held && before;
		}
	}

	public static class Resources {
		static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		// host: takes the object out of the scene as the prefab at path
		public static void Add(string path, GameObject prefab) {
			GameObject.scene.Remove(prefab);
			prefabs[path] = prefab;
		}

		public static Object Load(string path, System.Type type) {
			Object o;
			prefabs.TryGetValue(path, out o);
			return o;
		}
	}

	// kept as key=value lines in a file
	public static class PlayerPrefs {
		public static string path; // host: the file

		static Dictionary<string, int> Read() {
			return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static bool HasKey(string key) {
			return Read().ContainsKey(key);
		}

		public static int GetInt(string key) {
			int v;
			Read().TryGetValue(key, out v);
			return v;
		}

		public static void SetInt(string key, int value) {
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	// Unity writes it to its log, not the screen
	public static class Debug {
		public static void Log(object message) {
			System.Console.Error.WriteLine(message);
		}
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}

	public static class Mathf {
		public const float Rad2Deg = 57.29578f;

		public static float Sin(float f) {
			return (float)System.Math.Sin(f);
		}

		public static float Cos(float f) {
			return (float)System.Math.Cos(f);
		}
	}

	// seeded, so a run repeats
	public static class Random {
		internal static System.Random state = new System.Random(1);

		public static float Range(float min, float max) {
			return min + (float)state.NextDouble() * (max - min);
		}
	}
}
