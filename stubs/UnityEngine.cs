// A stand-in for the Unity engine, not Unity: only the members the game's scripts call, and the
// host's means to run them (Engine: a fresh scene, the frame step, trigger entry). It draws nothing
// and has no gravity; it prints what a player would see or hear change.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI {}
namespace UnityEngine.SceneManagement {}

namespace UnityEngine {
	public static class Engine {
		static float time;
		public static TextWriter log = TextWriter.Null;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();

		internal static void Say (string change) => log.WriteLine(change);

		public static void Load () {
			objects.Clear();
			routines.Clear();
			Input.held.Clear();
			Input.before.Clear();
			time = 0;
		}

		// One frame: Start before a behaviour's first Update, Update on live ones, then the
		// coroutines whose wait is over.
		public static void Step (float deltaTime) {
			time += deltaTime;
			foreach (var b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()) {
				if (!b.Live) continue;
				if (!b.started) Call(b, "Start");
				b.started = true;
				Call(b, "Update");
			}
			foreach (var c in routines.ToList())
				if (c.owner.Live && time >= c.until && (c.waitingOn == null || c.waitingOn.done)) Advance(c);
			routines.RemoveAll(c => c.done || !c.owner.Live);
			Input.before = new HashSet<string>(Input.held);
		}

		public static void Enter (GameObject trigger, Collider other) {
			foreach (var b in trigger.components.OfType<MonoBehaviour>().ToList())
				if (b.Live && Call(b, "OnTriggerEnter", other) is IEnumerator routine) b.StartCoroutine(routine);
		}

		static object Call (MonoBehaviour b, string method, params object[] args) {
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Advance (Coroutine c) {
			c.waitingOn = null;
			if (!c.routine.MoveNext()) { c.done = true; return; }
			if (c.routine.Current is WaitForSeconds wait) c.until = time + wait.seconds;
			c.waitingOn = c.routine.Current as Coroutine;
		}
	}

	public class Object {
		public string name;
		public bool destroyed;

		/// <summary>
		/// Destruction here is immediate, unlike Unity, which delays it until after the current
		/// Update loop.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj == null || obj.destroyed) return;
			obj.destroyed = true;
			if (obj is Component c) {
				c.gameObject.components.Remove(c);
			} else {
				Engine.objects.Remove((GameObject)obj);
				Engine.Say("destroyed: " + obj.name);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public void SetActive (bool value) {
			if (destroyed || activeSelf == value) return;
			activeSelf = value;
			Engine.Say((value ? "shown: " : "hidden: ") + name);
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.Say("added: " + typeof(T).Name + " to " + name);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Searches hidden objects too and gives null for any tag, unlike Unity, which returns only
		/// an active object and throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Engine.objects.Find(o => o.tag == tag);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal bool Live => !destroyed && !gameObject.destroyed && gameObject.activeSelf;

		public T GetComponent<T> () => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			var c = new Coroutine { owner = this, routine = routine };
			Engine.Advance(c);
			if (!c.done) Engine.routines.Add(c);
			return c;
		}

		public void StopAllCoroutines () => Engine.routines.RemoveAll(c => c.owner == this);
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Coroutine waitingOn;
		internal float until;
		internal bool done;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform {
		internal GameObject gameObject;
		Vector3 angles;
		public Vector3 position;
		public Vector3 eulerAngles {
			get { return angles; }
			set {
				if (angles.Equals(value)) return;
				angles = value;
				Engine.Say("turned: " + gameObject.name);
			}
		}
		/// <summary>
		/// Returns the direction unchanged and ignores rotation, unlike Unity, which rotates it by
		/// the transform's rotation.
		/// </summary>
		public Vector3 TransformDirection (Vector3 direction) => direction;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		const float radius = 0.5f;

		// Tests the ray against the position of each collider of an active object, nearest first.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			float nearest = maxDistance;
			foreach (var c in Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<Collider>()) {
				Vector3 p = c.transform.position;
				float dx = p.x - origin.x, dy = p.y - origin.y, dz = p.z - origin.z;
				float along = dx * direction.x + dy * direction.y + dz * direction.z;
				// A collider counts as hit when its object's position lies within 0.5 of the ray,
				// unlike Unity, which tests the collider's own shape.
				if (along >= 0 && along <= nearest && dx * dx + dy * dy + dz * dz - along * along <= radius * radius) {
					nearest = along;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}

	public static class Input {
		public static HashSet<string> held = new HashSet<string>();
		internal static HashSet<string> before = new HashSet<string>();
		public static bool GetButton (string buttonName) => held.Contains(buttonName);
		public static bool GetButtonDown (string buttonName) => held.Contains(buttonName) && !before.Contains(buttonName);
	}

	public class AudioClip : Object {}
	public class Collider : Component {}
	public class Rigidbody : Component {}

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) => Engine.Say("sound: " + clip.name);
	}
}
