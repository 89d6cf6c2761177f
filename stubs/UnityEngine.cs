// Stand-in for the game engine (UnityEngine): only the members that the scripts call, plain but
// real. The engine's own host loop is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Only a null reference converts to false here; Unity also gives false for an object that
		/// has been destroyed.
		/// </summary>
		public static implicit operator bool (Object o) => o != null;
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public GameObject gameObject => this;

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add (c);
			Host.call (c, "Awake");
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public Component GetComponent (Type type) => components.FirstOrDefault (type.IsInstanceOfType);

		// Calls the method on every script of this object that has it, as the engine does.
		public void SendMessage (string method, object arg = null) {
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour> ().ToList ()) {
				received |= Host.call (script, method, arg);
			}
			if (!received) {
				Console.WriteLine ("error: SendMessage " + method + " has no receiver!");
			}
		}

		public static GameObject Find (string name) => Host.objects.FirstOrDefault (o => o.activeSelf && o.name == name);

		/// <summary>
		/// A tag that no active object carries gives null here, even one never defined, where Unity
		/// throws for an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();

		public static GameObject[] FindGameObjectsWithTag (string tag) => Host.objects.Where (o => o.activeSelf && o.tag == tag).ToArray ();
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public Component GetComponent (Type type) => gameObject.GetComponent (type);

		public bool CompareTag (string tag) => gameObject.tag == tag;
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		// No object here has a parent, so the local rotation is the rotation.
		public Quaternion localRotation { get => rotation; set => rotation = value; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string method, float seconds) => Host.after (seconds, () => Host.call (this, method));

		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) {
				// Any yielded value other than WaitForSeconds counts as a wait of zero seconds,
				// and nothing is returned, unlike Unity's StartCoroutine, which returns a
				// Coroutine.
				Host.after ((routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine (routine));
			}
		}

		public static void print (object message) => Console.WriteLine (message);
	}

	public class Camera : Behaviour {
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();

		// A 60 degree vertical field of view.
		public Ray ScreenPointToRay (Vector3 point) {
			float half = Screen.height / 2f / MathF.Tan (MathF.PI / 6);
			var d = new Vector3 (point.x - Screen.width / 2f, point.y - Screen.height / 2f, half);
			return new Ray { origin = transform.position, direction = (transform.rotation * d).normalized };
		}
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip) => Console.WriteLine ("sound: " + clip.name);
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest (Vector2 p) => p.x >= pixelInset.x && p.x <= pixelInset.x + pixelInset.width && p.y >= pixelInset.y && p.y <= pixelInset.y + pixelInset.height;
	}

	// A sphere of radius round its object's position.
	public class Collider : Component {
		public float radius;
	}

	public class AudioClip : Object { }

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class GUIStyle {
		public string name;
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);

		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		/// <summary>
		/// A zero vector gives NaN components here, while Unity's normalized gives a zero vector
		/// when the length is very small.
		/// </summary>
		public Vector3 normalized => this * (1 / MathF.Sqrt (Dot (this, this)));
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		// Turns z degrees round the z axis, then x round the x axis, then y round the y axis.
		public static Quaternion Euler (float x, float y, float z) {
			float r = MathF.PI / 360;
			return new Quaternion (0, Mathf.Sin (y * r), 0, Mathf.Cos (y * r)) * new Quaternion (Mathf.Sin (x * r), 0, 0, Mathf.Cos (x * r)) * new Quaternion (0, 0, Mathf.Sin (z * r), Mathf.Cos (z * r));
		}

		public static Quaternion Euler (Vector3 e) => Euler (e.x, e.y, e.z);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			var u = new Vector3 (q.x, q.y, q.z);
			var t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp (t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				dot = -dot;
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
			}
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f) {
				float angle = MathF.Acos (dot);
				wa = Mathf.Sin (wa * angle) / Mathf.Sin (angle);
				wb = Mathf.Sin (wb * angle) / Mathf.Sin (angle);
			}
			var q = new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float n = MathF.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Matrix4x4 {
		public Vector3 position, scale;
		public Quaternion rotation;

		public static Matrix4x4 TRS (Vector3 position, Quaternion rotation, Vector3 scale) => new Matrix4x4 { position = position, rotation = rotation, scale = scale };
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Ray {
		public Vector3 origin, direction;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Mathf {
		public static float Cos (float f) => MathF.Cos (f);
		public static float Sin (float f) => MathF.Sin (f);
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
	}

	// What OnGUI draws is recorded in Host.drawn: textures by name, labels by text, buttons by
	// their style's name. A button is pressed when the tapped button names its style.
	public static class GUI {
		/// <summary>
		/// Only stored: no draw call here reads it, while Unity scales and places the GUI by this
		/// matrix.
		/// </summary>
		public static Matrix4x4 matrix;

		public static bool Button (Rect position, string text, GUIStyle style) {
			Host.drawn.Add (style.name);
			return Host.tapped == style.name;
		}

		public static void Label (Rect position, string text, GUIStyle style) => Host.drawn.Add (text.Replace ('\n', ' '));

		public static void DrawTexture (Rect position, Texture image) => Host.drawn.Add (image.name);
	}

	// Kept in memory.
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key, int fallback = 0) => values.TryGetValue (key, out int v) ? v : fallback;
		public static void SetInt (string key, int value) => values[key] = value;
		public static bool HasKey (string key) => values.ContainsKey (key);
		public static void DeleteAll () => values.Clear ();
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		public static int Range (int min, int max) => generator.Next (min, max);
	}

	public static class Screen {
		public static int width, height, sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application {
		public static RuntimePlatform platform;
		public static int loadedLevel;

		public static void LoadLevel (int index) => Host.level_to_load = index;
		public static void LoadLevel (string name) => Host.level_to_load = Host.scenes.FindIndex (s => s.name == name);
	}

	public enum TouchPhase { Began, Moved }

	public enum KeyCode { F, G }

	public struct Touch {
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input {
		public static int touchCount => Host.touches.Count;
		public static Touch[] touches => Host.touches.ToArray ();

		public static bool GetKey (KeyCode key) => Host.keys.Contains (key);
		/// <summary>
		/// Both read only the keys queued for this frame, so a key counts as pressed for one frame;
		/// in Unity GetKey stays true for as long as the key is held.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) => Host.keys.Contains (key);
		/// <summary>
		/// Every axis but the scroll wheel gives 0 here, unlike Unity's configured axes.
		/// </summary>
		public static float GetAxis (string axis) => axis == "Mouse ScrollWheel" ? Host.scroll : 0;
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Physics {
		// The nearest collider on an active object that the ray enters within maxDistance.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit ();
			var d = direction.normalized;
			float nearest = maxDistance;
			foreach (var c in Host.objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<Collider> ())) {
				var l = c.transform.position - origin;
				float along = Vector3.Dot (l, d), off = Vector3.Dot (l, l) - along * along;
				if (off > c.radius * c.radius) {
					continue;
				}
				float inside = MathF.Sqrt (c.radius * c.radius - off);
				// When the origin is inside the sphere, the exit point becomes the hit; Unity's
				// raycast does not detect a collider that its origin starts inside.
				float distance = along - inside >= 0 ? along - inside : along + inside;
				if (distance >= 0 && distance <= nearest) {
					nearest = distance;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menu) { }
	}
}
