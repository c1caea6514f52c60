// Stand-in for the Unity engine's objects and components: only what the game's scripts call, plus
// the few host calls that the console player needs (marked "host").
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) {
			return o != null && !o.destroyed;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var o = (GameObject)original;
			var kopia = new GameObject(o.name + "(Clone)");
			kopia.components.Clear();
			foreach (var c in o.components) {
				var k = (Component)c.MemberwiseClone();
				k.gameObject = kopia;
				kopia.components.Add(k);
			}
			kopia.transform.localPosition = position;
			kopia.transform.localRotation = rotation;
			return kopia;
		}

		// at the end of the frame in which t seconds of game time have passed
		public static void Destroy(Object obj, float t = 0) {
			Application.destroys.Add(((GameObject)obj, Time.frame + (int)System.Math.Round(t * 60)));
		}

		public static void DontDestroyOnLoad(Object target) {
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject>(); // host: the live objects
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name) {
			this.name = name;
			AddComponent(typeof(Transform));
			scene.Add(this);
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public static GameObject Find(string name) {
			return scene.Find(o => o.name == name);
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(System.Type type) {
			var c = (Component)System.Activator.CreateInstance(type);
			c.gameObject = this;
			// a RectTransform takes the plain Transform's place, as in Unity
			if (c is Transform && components.Count > 0) {
				components[0] = c;
			} else {
				components.Add(c);
			}
			return c;
		}

		// gone at once, with its children
		internal void Kill() {
			destroyed = true;
			scene.Remove(this);
			foreach (var o in scene.ToArray()) {
				if (o.transform.parent == transform) {
					o.Kill();
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	// position is the parent's position plus localPosition: parents here neither turn nor scale
	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation {
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Vector3 eulerAngles {
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		// keeps the local values, as Unity does with worldPositionStays false, the game's only call
		public void SetParent(Transform p, bool worldPositionStays) {
			parent = p;
		}

		// about the z axis, the game's only axis
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			float r = angle * (float)System.Math.PI / 180;
			var d = position - point;
			position = point + new Vector3(d.x * Mathf.Cos(r) - d.y * Mathf.Sin(r), d.x * Mathf.Sin(r) + d.y * Mathf.Cos(r), d.z);
			localRotation = Quaternion.Euler(0, 0, angle) * localRotation;
		}
	}

	public class RectTransform : Transform {
		public Rect rect;
	}

	// a circle
	public class Collider2D : Behaviour {
		public float radius;
	}

	public class Animator : Behaviour {
		public string trigger; // the last one set

		public void SetTrigger(string name) {
			trigger = name;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}
}
