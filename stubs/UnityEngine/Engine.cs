// Stand-in for the Unity engine: time, input, the application, saved preferences and the plain components.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float time => (float)Host.time;
		public static float deltaTime => Host.deltaTime;
		public static float timeSinceLevelLoad => (float)Host.levelTime;
	}

	public enum KeyCode { Escape, F5 }

	public static class Input {
		public static float GetAxisRaw(string axisName) {
			return axisName == "Horizontal" ? Host.axis : 0;
		}

		public static bool GetKeyDown(string name) {
			return Host.keys.Contains(name);
		}

		public static bool GetKeyDown(KeyCode key) {
			return GetKeyDown(key.ToString().ToLowerInvariant());
		}
	}

	public static class Application {
		// The game has one level.
		public static int loadedLevel => 0;

		public static void LoadLevel(int index) {
			Host.loadAsked = true;
		}

		public static void Quit() {
			Host.quit = true;
		}
	}

	// Kept in a file in the working directory, so they outlast the program.
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";

		static Dictionary<string, float> Read() {
			return File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => float.Parse(pair[1], CultureInfo.InvariantCulture)) : new Dictionary<string, float>();
		}

		public static float GetFloat(string key) {
			return Read().GetValueOrDefault(key);
		}

		public static void SetFloat(string key, float value) {
			Dictionary<string, float> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(pair => pair.Key + "\t" + pair.Value.ToString(CultureInfo.InvariantCulture)));
		}

		public static void DeleteAll() {
			File.Delete(path);
		}
	}

	public class Camera : Behaviour {
		public float aspect;
		public float orthographicSize;

		public static Camera main => Host.scene.Where(go => go.activeSelf && go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault();
	}

	public class Collider2D : Behaviour {
	}

	// Records that it was played; there is no sound.
	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}
	}

	// Records that it was played; nothing is drawn.
	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}
