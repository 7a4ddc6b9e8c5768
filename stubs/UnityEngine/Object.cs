// Stand-in for the Unity engine: objects, components and scripts, run by Host.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object tests false, as in Unity.
		public static implicit operator bool(Object obj) {
			return !(obj is null) && !obj.destroyed;
		}

		// Copies a GameObject and its components with their field values into the level.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.components.Clear();
			foreach (Component component in source.components) {
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script) {
					script.started = false;
					script.routines = new List<(IEnumerator, double)>();
				}
				copy.components.Add(clone);
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// The object goes at the end of the frame.
		public static void Destroy(Object obj) {
			Host.doomed.Add((GameObject)obj);
		}

		public static T FindObjectOfType<T>() where T : Object {
			return Host.scene.Where(go => go.activeSelf).Select(go => go.GetComponent<T>()).FirstOrDefault(found => found);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; internal set; }
		internal readonly List<Component> components = new List<Component>();
		internal bool visible;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		// Finds an active object of the level by name.
		public static GameObject Find(string name) {
			return Host.scene.FirstOrDefault(go => go.activeSelf && go.name == name);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<(IEnumerator steps, double due)> routines = new List<(IEnumerator, double)>();

		// Runs the routine to its first yield at once.
		public void StartCoroutine(IEnumerator routine) {
			Step(routine);
		}

		public void StopAllCoroutines() {
			routines.Clear();
		}

		// Runs the routine to its next yield and keeps it while it waits.
		void Step(IEnumerator routine) {
			if (routine.MoveNext()) {
				routines.Add((routine, Host.time + ((WaitForSeconds)routine.Current).seconds));
			}
		}

		internal void RunDue() {
			foreach (var routine in routines.ToArray()) {
				if (routine.due <= Host.time && routines.Remove(routine)) {
					Step(routine.steps);
				}
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Moves in the object's own space, turned by its z angle.
		public void Translate(Vector3 translation) {
			double angle = rotation.eulerAngles.z * System.Math.PI / 180;
			float cos = (float)System.Math.Cos(angle), sin = (float)System.Math.Sin(angle);
			position = new Vector3(position.x + translation.x * cos - translation.y * sin, position.y + translation.x * sin + translation.y * cos, position.z + translation.z);
		}
	}
}
