// Stand-in for the engine's host loop: the scene's objects, the frames that call the scripts,
// this frame's input, what OnGUI drew, timed calls and the scenes that LoadLevel builds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		public const float step = 0.02f;

		public static List<GameObject> objects = new List<GameObject> ();
		public static List<(string name, Action build)> scenes = new List<(string name, Action build)> ();
		public static int level_to_load = -1;

		public static string tapped;
		public static List<Touch> touches = new List<Touch> ();
		public static List<KeyCode> keys = new List<KeyCode> ();
		public static float scroll;
		public static List<string> drawn = new List<string> ();

		static double clock;
		static List<(double due, Action run)> timers = new List<(double due, Action run)> ();

		// Calls the script's method of that name that takes arg (or nothing when arg is null);
		// false when it has none.
		public static bool call (object script, string method, object arg = null) {
			var found = script.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault (m => m.Name == method && m.GetParameters ().Length == (arg == null ? 0 : 1));
			found?.Invoke (script, arg == null ? null : new[] { arg });
			return found != null;
		}

		public static void after (double seconds, Action run) => timers.Add ((clock + seconds, run));

		static void each (string method) {
			var scripts = objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (s => s.enabled).ToList ();
			foreach (var s in scripts) {
				if (method == "Start") {
					if (s.started) {
						continue;
					}
					s.started = true;
				}
				call (s, method);
			}
		}

		// One frame. A tap is handled by an OnGUI pass of its own before the one that draws.
		public static void frame () {
			Time.time = (float)clock;
			Time.deltaTime = step * Time.timeScale;
			each ("Start");
			if (Time.timeScale > 0) {
				each ("FixedUpdate");
			}
			each ("Update");
			var due = timers.FindAll (t => t.due <= clock + 1e-6);
			timers.RemoveAll (due.Contains);
			due.ForEach (t => t.run ());
			if (tapped != null) {
				each ("OnGUI");
				tapped = null;
			}
			drawn.Clear ();
			each ("OnGUI");
			clock += Time.deltaTime;
			touches.Clear ();
			keys.Clear ();
			scroll = 0;
			load ();
		}

		// Clears the scene and builds the one that LoadLevel asked for.
		public static void load () {
			if (level_to_load < 0) {
				return;
			}
			Application.loadedLevel = level_to_load;
			level_to_load = -1;
			objects.Clear ();
			timers.Clear ();
			drawn.Clear ();
			scenes[Application.loadedLevel].build ();
		}
	}
}
