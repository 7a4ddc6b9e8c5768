// Stand-in for the Unity engine: the host side that loads the level and runs its frames, for example/ and tests/.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		// The level's objects; prefabs stay outside it.
		public static readonly List<GameObject> scene = new List<GameObject>();
		// The Horizontal axis as it is held: -1, 0 or 1.
		public static float axis;
		// Set once the game has asked to quit.
		public static bool quit;
		internal static readonly HashSet<string> keys = new HashSet<string>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static double time, levelTime;
		internal static float deltaTime;
		internal static bool loadAsked;
		static Action build;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		// Throws the level's objects away and builds it again.
		public static void Load(Action level) {
			build = level;
			scene.Clear();
			doomed.Clear();
			touching.Clear();
			levelTime = 0;
			loadAsked = false;
			level();
		}

		// Takes an object out of the level, as a prefab.
		public static GameObject Prefab(GameObject go) {
			scene.Remove(go);
			return go;
		}

		// The key is pressed in the next frame.
		public static void Press(string key) {
			keys.Add(key);
		}

		public static void Frame(float seconds) {
			deltaTime = seconds;
			time += seconds;
			levelTime += seconds;

			List<Collider2D> colliders = scene.Where(go => go.activeSelf).SelectMany(go => go.components.OfType<Collider2D>()).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (Overlap(a.transform.position, a.transform.localScale * 0.5f, b.transform.position, b.transform.localScale * 0.5f) && now.Add((a, b)) && !touching.Contains((a, b))) {
						Send(a.gameObject, "OnTriggerEnter2D", b);
						Send(b.gameObject, "OnTriggerEnter2D", a);
					}
				}
			}
			touching = now;

			List<MonoBehaviour> scripts = scene.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts) {
				if (Runs(script) && !script.started) {
					script.started = true;
					Call(script, "Start");
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (Runs(script) && script.started) {
					Call(script, "Update");
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (Runs(script)) {
					script.RunDue();
				}
			}

			Camera camera = Camera.main;
			Vector3 view = new Vector3(camera.aspect * camera.orthographicSize, camera.orthographicSize, 0);
			foreach (GameObject go in scene.Where(go => go.activeSelf).ToList()) {
				bool seen = Overlap(camera.transform.position, view, go.transform.position, go.transform.localScale * 0.5f);
				if (go.visible && !seen) {
					Send(go, "OnBecameInvisible");
				}
				go.visible = seen;
			}

			foreach (GameObject go in doomed) {
				go.destroyed = true;
				scene.Remove(go);
			}
			doomed.Clear();
			keys.Clear();
			if (loadAsked) {
				Load(build);
			}
		}

		static bool Runs(MonoBehaviour script) {
			return script.enabled && script.gameObject.activeSelf;
		}

		// Axis-aligned boxes given by their centres and half sizes.
		static bool Overlap(Vector3 a, Vector3 halfA, Vector3 b, Vector3 halfB) {
			return Math.Abs(a.x - b.x) < halfA.x + halfB.x && Math.Abs(a.y - b.y) < halfA.y + halfB.y;
		}

		static void Send(GameObject go, string message, params object[] args) {
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList()) {
				Call(script, message, args);
			}
		}

		// Messages are found by name, private methods included.
		static void Call(MonoBehaviour script, string message, params object[] args) {
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}
}
