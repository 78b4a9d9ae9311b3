// Stand-in for the game engine's core API (UnityEngine), written from what the scripts and the console host call.
// It keeps objects, hierarchy, lifecycle, messages, coroutines, timers, scene loads and PlayerPrefs; no drawing, sound or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as the scripts' singletons expect after a scene load.
		public static bool operator == (Object a, Object b)
		{
			bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) => !(a == b);

		public static void Destroy (Object obj) => Engine.destroying.Add (obj);

		public static T FindObjectOfType<T> () where T : Object => Engine.Live ().SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Activating wakes the behaviours that are not yet awake but, unlike Unity, calls no
		/// OnEnable, and deactivating calls no OnDisable.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
			if (value)
				Engine.Awaken (this);
		}

		/// <summary>
		/// Unlike Unity, which calls Awake at once when a component is added to an active object,
		/// this stub leaves a new component unwoken until SetActive(true) or a scene load wakes it.
		/// </summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T { gameObject = this, name = name };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public bool CompareTag (string value) => tag == value;
		/// <summary>
		/// Matches the bare name only, whereas Unity's Find also follows a slash-separated path.
		/// </summary>
		public static GameObject Find (string name) => Engine.Live ().FirstOrDefault (g => g.name == name);
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string value) => Engine.Live ().FirstOrDefault (g => g.tag == value);

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToList ())
				received |= Engine.Call (behaviour, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) => Engine.Run (new Engine.Routine { owner = this, body = routine });
		public void StopAllCoroutines () => Engine.routines.RemoveAll (r => r.owner == this && (r.dead = true));
		public void Invoke (string methodName, float time) => InvokeRepeating (methodName, time, 0);
		public void InvokeRepeating (string methodName, float time, float repeatRate) => Engine.timers.Add (new Engine.Timer { owner = this, method = methodName, at = Time.now + time, repeat = repeatRate });
		public void CancelInvoke (string methodName) => Engine.timers.RemoveAll (t => t.owner == this && t.method == methodName && (t.dead = true));
		public static void print (object message) => Debug.Log (message);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition, localScale = new Vector3 (1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get => parentTransform;
			set { parentTransform?.children.Remove (this); parentTransform = value; value?.children.Add (this); }
		}

		public Transform root => parent == null ? this : parent.root;
		public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
		public Vector3 eulerAngles => rotation.eulerAngles;

		public Vector3 position
		{
			// Unlike Unity, parent scale is not applied; only the parents' positions and rotations
			// place a child.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}

		public Transform FindChild (string childName) => children.FirstOrDefault (c => c.gameObject.name == childName);
		public void Rotate (float x, float y, float z) => localRotation = localRotation * Quaternion.Euler (x, y, z);

		public void LookAt (Transform target)
		{
			var d = target.position - position;
			var look = Quaternion.Euler (-Quaternion.Degrees (Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z))), Quaternion.Degrees (Math.Atan2 (d.x, d.z)), 0);
			localRotation = parent == null ? look : Quaternion.Inverse (parent.rotation) * look;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 Scale (Vector3 a, Vector3 b) => new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		Quaternion (double x, double y, double z, double w)
		{
			this.x = (float) x;
			this.y = (float) y;
			this.z = (float) z;
			this.w = (float) w;
		}

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		static Quaternion Turn (float degrees, int ax, int ay, int az)
		{
			double half = degrees * Math.PI / 360, s = Math.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, Math.Cos (half));
		}

		// Turns about z, then x, then y, as the engine's Euler angles do.
		public static Quaternion Euler (float x, float y, float z) => Turn (y, 0, 1, 0) * Turn (x, 1, 0, 0) * Turn (z, 0, 0, 1);
		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}

		public Vector3 eulerAngles => new Vector3 (
			Degrees (Math.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1))),
			Degrees (Math.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
			Degrees (Math.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));

		internal static float Degrees (double radians) => (float) ((radians * 180 / Math.PI + 360) % 360);
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public bool Intersects (Bounds other) =>
			Math.Abs (center.x - other.center.x) * 2 <= size.x + other.size.x &&
			Math.Abs (center.y - other.center.y) * 2 <= size.y + other.size.y &&
			Math.Abs (center.z - other.center.z) * 2 <= size.z + other.size.z;
	}

	public static class Mathf
	{
		public static int FloorToInt (float f) => (int) Math.Floor (f);

		public static float LerpAngle (float a, float b, float t) => a + (((b - a) % 360 + 540) % 360 - 180) * Math.Clamp (t, 0, 1);
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
		internal static double now;
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel (int index) => Engine.pendingLevel = index;

		public static AsyncOperation LoadLevelAsync (int index)
		{
			LoadLevel (index);
			// Progress jumps to 0.9 at the first end of frame and the scene loads at the next,
			// where Unity's progress climbs during the load.
			return Engine.loading = new AsyncOperation ();
		}

		public static void Quit () => Engine.quit = true;
		public static void OpenURL (string url) => Console.WriteLine ("open " + url);
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static KeyCode? held;
		/// <summary>
		/// Only one key can be held at a time, and KeyCode has only Escape, whereas Unity tracks
		/// every key.
		/// </summary>
		public static bool GetKey (KeyCode key) => held == key;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogError (object message) => Console.WriteLine ("error: " + message);
	}

	public class WWW
	{
		public static string EscapeURL (string s) => System.Net.WebUtility.UrlEncode (s);
	}

	// Ints by key, written to a file on Save and read back from it at the next start.
	public static class PlayerPrefs
	{
		internal static string file = Path.Combine (Path.GetTempPath (), "offroad-playerprefs.txt");
		internal static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs => prefs ??= File.Exists (file)
			? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) => Prefs.TryGetValue (key, out int value) ? value : defaultValue;
		public static void SetInt (string key, int value) => Prefs [key] = value;
		public static bool HasKey (string key) => Prefs.ContainsKey (key);
		public static void DeleteAll () => Prefs.Clear ();
		public static void Save () => File.WriteAllLines (file, Prefs.Select (p => p.Key + "=" + p.Value));
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play () => isPlaying = true;
	}

	public class Animator : Behaviour { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);
		/// <summary>
		/// Unlike Unity's world-space bounds, the box ignores rotation and the parents' scale; only
		/// the object's own scale widens it.
		/// </summary>
		public Bounds bounds => new Bounds (transform.position, Vector3.Scale (size, transform.localScale));
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Sprite : Object { }

	// The player loop: what the engine does each frame, and the loading of scenes.
	internal static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double at; public int frame; public bool dead; }
		internal class Timer { public MonoBehaviour owner; public string method; public double at; public float repeat; public bool dead; }

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> destroying = new List<Object> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static readonly List<Timer> timers = new List<Timer> ();
		internal static int pendingLevel = -1, frameCount;
		internal static AsyncOperation loading;
		internal static bool quit;
		static bool built;

		internal static IEnumerable<GameObject> Live () => objects.Where (g => !g.destroyed && g.activeInHierarchy).ToList ();
		static List<MonoBehaviour> Behaviours () => Live ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();

		// Calls a method by name, public or not, with the value where it takes one; an exception is logged and play goes on.
		internal static bool Call (MonoBehaviour target, string methodName, object value = null)
		{
			var method = target.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null)
				return false;
			try {
				method.Invoke (target, method.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				Log (target.GetType ().Name + "." + methodName, e.InnerException);
			}
			return true;
		}

		static void Log (string where, Exception e) => Console.WriteLine ("exception in " + where + ": " + e.GetType ().Name + ": " + e.Message + " " + e.StackTrace?.Split ('\n') [0].Trim ());

		internal static void Awaken (GameObject root)
		{
			if (!built || !root.activeInHierarchy)
				return;
			foreach (var behaviour in root.components.OfType<MonoBehaviour> ().Where (b => !b.awoken).ToList ()) {
				behaviour.awoken = true;
				Call (behaviour, "Awake");
			}
			foreach (var child in root.transform.children.ToList ())
				Awaken (child.gameObject);
		}

		static void StartAll ()
		{
			List<MonoBehaviour> waiting;
			while ((waiting = Behaviours ().Where (b => !b.started && b.enabled).ToList ()).Count > 0)
				foreach (var behaviour in waiting.Where (b => !b.started && b.gameObject.activeInHierarchy)) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
		}

		// Runs a coroutine up to its next yield; null waits a frame, WaitForSeconds scaled time, an AsyncOperation its load.
		internal static void Run (Routine routine)
		{
			bool more = false;
			try {
				more = routine.body.MoveNext ();
			} catch (Exception e) {
				Log ("a coroutine of " + routine.owner.GetType ().Name, e);
			}
			if (!more) {
				routine.dead = true;
				routines.Remove (routine);
				return;
			}
			if (!routines.Contains (routine))
				routines.Add (routine);
			routine.frame = frameCount;
			routine.at = routine.body.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
		}

		static bool Ready (Routine r) => r.body.Current switch {
			WaitForSeconds _ => Time.now >= r.at,
			AsyncOperation op => op.isDone,
			_ => frameCount > r.frame
		};

		/// <summary>
		/// Only Update is called each frame; Unity's FixedUpdate, LateUpdate and OnEnable never run
		/// here.
		/// </summary>
		internal static void Frame (float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			StartAll ();
			foreach (var behaviour in Behaviours ())
				if (behaviour.started && behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
					Call (behaviour, "Update");
			foreach (var timer in timers.ToList ().Where (t => !t.dead && Time.now >= t.at)) {
				if (timer.repeat > 0)
					timer.at += timer.repeat;
				else
					timers.Remove (timer);
				Call (timer.owner, timer.method);
			}
			foreach (var routine in routines.ToList ())
				if (!routine.dead && Ready (routine))
					Run (routine);
			EndOfFrame ();
		}

		static void Kill (Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject g) {
				g.components.ForEach (c => c.destroyed = true);
				g.transform.children.ForEach (c => Kill (c.gameObject));
				objects.Remove (g);
			}
		}

		static void EndOfFrame ()
		{
			destroying.ForEach (Kill);
			destroying.Clear ();
			routines.RemoveAll (r => r.owner.destroyed && (r.dead = true));
			timers.RemoveAll (t => t.owner.destroyed);
			if (pendingLevel < 0)
				return;
			if (loading != null && loading.progress < 0.9f)
				loading.progress = 0.9f;
			else
				Load (pendingLevel);
		}

		// At the end of a frame the scene's objects go and scene n is built by the host's builder, then woken and started.
		internal static void Load (int level)
		{
			objects.ToList ().ForEach (Kill);
			routines.Clear ();
			timers.Clear ();
			pendingLevel = -1;
			if (loading != null) {
				loading.progress = 1;
				loading.isDone = true;
				loading = null;
			}
			Application.loadedLevel = level;
			built = false;
			SceneManagement.SceneManager.scenes [level] ();
			built = true;
			foreach (var root in objects.Where (g => g.transform.parent == null).ToList ())
				Awaken (root);
			StartAll ();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The builder of each scene, by the index that Application.LoadLevel takes; the console host registers them.
		public static Action [] scenes;
	}
}
