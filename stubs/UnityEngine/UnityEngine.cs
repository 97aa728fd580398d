// A plain stand-in for the Unity engine: what the scripts in src/ call, and the loop the example drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new Vector2 (0, 1);
		public static Vector2 operator * (Vector2 v, float f) => new Vector2 (v.x * f, v.y * f);
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
	}
	public struct Quaternion { }
	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}
	public class AudioClip {
		public string name;
	}
	public class GameObject {
		public string tag;
		public Transform transform = new Transform ();
		internal List<Component> components = new List<Component> ();
		internal bool kept, destroyed;
		/// <summary>
		/// With inScene false, the object is left out of engine.objects, so it gets no frame calls,
		/// physics or Start; Unity has no such argument.
		/// </summary>
		public GameObject (bool inScene = true) { if (inScene) engine.objects.Add (this); }
		public T AddComponent<T> () where T : Component, new () => add (new T ());
		internal T add<T> (T c) where T : Component {
			c.gameObject = this;
			components.Add (c);
			engine.call (c, "Awake");
			return c;
		}
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
	}
	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		internal Component copy () => (Component)MemberwiseClone ();
	}
	public class MonoBehaviour : Component {
		internal bool started;
		public void Invoke (string name, float seconds) { engine.invokes.Add ((this, name, engine.time + seconds)); }
		public static void Destroy (GameObject o) { o.destroyed = true; }
		public static void DontDestroyOnLoad (GameObject o) { o.kept = true; }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Component {
			var o = new GameObject { tag = original.tag };
			o.transform.position = position;
			foreach (var c in original.gameObject.components) o.add (c.copy ());
			return o.GetComponent<T> ();
		}
	}
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		internal Vector2 force;
		public void AddForce (Vector2 f) { force.x += f.x; force.y += f.y; }
	}
	public class Collider2D : Component {
		public Vector2 size;
		public bool isTrigger;
	}
	public class Collision2D {
		public GameObject gameObject;
	}
	public class Animator : Component {
		public string state;
		public void Play (string name) { state = name; }
	}
	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying;
		public void Play () { isPlaying = true; Console.WriteLine ("play " + clip.name); }
		public void Stop () { isPlaying = false; Console.WriteLine ("stop " + clip.name); }
		public void PlayOneShot (AudioClip c) { Console.WriteLine ("play " + c.name); }
	}
	public static class Application {
		public static string loadedLevelName;
		public static int loadedLevel => Array.IndexOf (engine.levels, loadedLevelName);
		public static void LoadLevel (int index) { SceneManagement.SceneManager.LoadScene (engine.levels [index]); }
	}

	// levels: the build's scenes; build: makes a scene's objects by its name.
	public static class engine {
		public static string [] levels;
		public static Action<string> build;
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<(MonoBehaviour b, string name, float due)> invokes = new ();
		internal static string next;
		internal static float time;
		const float step = 0.02f;
		static HashSet<(Collider2D, Collider2D)> contacts = new ();

		public static void load (string name) {
			objects.RemoveAll (o => !o.kept);
			Application.loadedLevelName = name;
			build (name);
			start ();
		}
		static List<T> all<T> () => objects.SelectMany (o => o.components).OfType<T> ().ToList ();
		public static T find<T> () => all<T> ().LastOrDefault ();
		internal static void call (Component c, string message, object arg = null) =>
			c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (c, arg == null ? null : new [] { arg });
		static void send (GameObject o, bool trigger, Collider2D other) {
			foreach (var b in o.components.OfType<MonoBehaviour> ().ToArray ())
				if (trigger) call (b, "OnTriggerEnter2D", other);
				else call (b, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
		}
		/// <summary>
		/// Start runs only from load, so a behaviour instantiated between loads gets no Start
		/// before its updates, unlike Unity, which calls Start before the first Update.
		/// </summary>
		static void start () {
			foreach (var b in all<MonoBehaviour> ().Where (b => !b.started)) {
				b.started = true;
				call (b, "Start");
			}
		}
		public static void frame () {
			// FixedUpdate and Update each run once per 0.02 s frame, whereas in Unity only
			// FixedUpdate keeps a fixed step and Update follows the frame rate.
			foreach (var b in all<MonoBehaviour> ()) call (b, "FixedUpdate");
			physics ();
			foreach (var b in all<MonoBehaviour> ()) call (b, "Update");
			time += step;
			foreach (var i in invokes.Where (i => i.due <= time).ToArray ()) {
				invokes.Remove (i);
				if (objects.Contains (i.b.gameObject)) call (i.b, i.name);
			}
			objects.RemoveAll (o => o.destroyed);
			if (next != null) load (next);
			next = null;
		}
		static bool touch (Collider2D a, Collider2D b) {
			Vector3 p = a.transform.position, q = b.transform.position;
			return Math.Abs (p.x - q.x) <= (a.size.x + b.size.x) / 2 && Math.Abs (p.y - q.y) <= (a.size.y + b.size.y) / 2;
		}
		static void physics () {
			var boxes = all<Collider2D> ();
			foreach (var rb in all<Rigidbody2D> ()) {
				rb.velocity.x += rb.force.x * step;
				rb.velocity.y += (rb.force.y - 9.81f * rb.gravityScale) * step;
				rb.force = default;
				var t = rb.transform;
				t.position.x += rb.velocity.x * step;
				t.position.y += rb.velocity.y * step;
				var box = rb.GetComponent<Collider2D> ();
				// Only landing is resolved: a body moving down into a solid box without a
				// Rigidbody2D is set on that box's top. Sides and ceilings don't block it, unlike
				// Unity.
				foreach (var s in boxes)
					if (rb.velocity.y <= 0 && !s.isTrigger && s.GetComponent<Rigidbody2D> () == null && touch (box, s)) {
						t.position.y = s.transform.position.y + (s.size.y + box.size.y) / 2;
						rb.velocity.y = 0;
					}
			}
			var now = new HashSet<(Collider2D, Collider2D)> ();
			foreach (var a in boxes)
				foreach (var b in boxes.Skip (boxes.IndexOf (a) + 1))
					if ((a.GetComponent<Rigidbody2D> () ?? b.GetComponent<Rigidbody2D> ()) != null && touch (a, b) && now.Add ((a, b)) && !contacts.Contains ((a, b))) {
						send (a.gameObject, a.isTrigger || b.isTrigger, b);
						send (b.gameObject, a.isTrigger || b.isTrigger, a);
					}
			contacts = now;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (string name) { engine.next = name; }
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp (PointerEventData eventData); }
}
