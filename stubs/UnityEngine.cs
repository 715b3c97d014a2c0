// A plain stand-in for the Unity engine, which cannot run on these machines. It holds only the
// members that the scripts in src/ call, plus the host's few calls (Engine) that the example and
// the tests use to load the scene, run a frame and click an object. No renderer, no physics, no
// matrix math: positions are plain values and time is simulated frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement {
}

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		public override string ToString() {
			return name;
		}

		/// <summary>Clones a GameObject with its children and their components; the clone has no parent.</summary>
		public static T Instantiate<T>(T original) where T : Object {
			GameObject clone = ((GameObject)(Object)original).Clone(null);
			clone.name = original.name + "(Clone)";
			Engine.Add(clone);
			return (T)(Object)clone;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			T clone = Instantiate(original);
			Transform transform = ((GameObject)(Object)clone).transform;
			transform.position = position;
			transform.rotation = rotation;
			return clone;
		}
	}

	public class Sprite : Object {
		public Sprite(string name) {
			this.name = name;
		}
	}

	public class RuntimeAnimatorController : Object {
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal Component Copy() {
			return (Component)MemberwiseClone();
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		/// <summary>Runs the routine to its first yield at once; Engine.Frame resumes it.</summary>
		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(routine);
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
	}

	public class Collider2D : Behaviour {
	}

	public class Transform : Component {
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public int childCount {
			get { return children.Count; }
		}

		public void SetParent(Transform newParent) {
			if (parentTransform != null) {
				parentTransform.children.Remove(this);
			}
			parentTransform = newParent;
			if (newParent != null) {
				newParent.children.Add(this);
			}
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		/// <summary>The direct child with this name, or null.</summary>
		public Transform FindChild(string childName) {
			return children.FirstOrDefault(child => child.name == childName);
		}
	}

	public class GameObject : Object {
		internal bool active = true, inScene;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>This object's own and all its descendants' components, inactive ones included.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component {
			return Descendants().SelectMany(go => go.components.OfType<T>()).ToArray();
		}

		/// <summary>Awake runs for a scene object's behaviours when it first becomes active.</summary>
		public void SetActive(bool value) {
			active = value;
			Engine.Wake(this);
		}

		/// <summary>An active scene object by name, or null.</summary>
		public static GameObject Find(string objectName) {
			return Engine.Objects.FirstOrDefault(go => go.name == objectName && go.activeInHierarchy);
		}

		internal IEnumerable<GameObject> Descendants() {
			yield return this;
			foreach (Transform child in transform.children.ToList()) {
				foreach (GameObject go in child.gameObject.Descendants()) {
					yield return go;
				}
			}
		}

		internal GameObject Clone(Transform parent) {
			GameObject clone = new GameObject(name);
			clone.active = active;
			clone.components.Clear();
			foreach (Component component in components) {
				Component copy = component is Transform ? clone.transform : component.Copy();
				copy.gameObject = clone;
				if (copy is MonoBehaviour behaviour) {
					behaviour.awoken = behaviour.started = false;
				}
				clone.components.Add(copy);
			}
			clone.transform.position = transform.position;
			clone.transform.localScale = transform.localScale;
			clone.transform.rotation = transform.rotation;
			clone.transform.SetParent(parent);
			foreach (Transform child in transform.children) {
				child.gameObject.Clone(clone.transform);
			}
			return clone;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion { w = 1 };
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		/// <summary>An int from min to max, max excluded.</summary>
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>The host's part: the scene's objects, simulated time, frames and clicks.</summary>
	public static class Engine {
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<IEnumerator, double>> waiting = new List<KeyValuePair<IEnumerator, double>>();

		/// <summary>Seconds of simulated time since the scene was loaded.</summary>
		static double time;

		public static IReadOnlyList<GameObject> Objects {
			get { return objects; }
		}

		/// <summary>True while a coroutine waits to be resumed.</summary>
		public static bool Waiting {
			get { return waiting.Count > 0; }
		}

		/// <summary>Empties the scene and loads these roots with their children; the active ones awake.</summary>
		public static void Load(params GameObject[] roots) {
			objects.Clear();
			waiting.Clear();
			time = 0;
			foreach (GameObject root in roots) {
				Add(root);
			}
		}

		internal static void Add(GameObject root) {
			foreach (GameObject go in root.Descendants()) {
				go.inScene = true;
				objects.Add(go);
			}
			Wake(root);
		}

		internal static void Wake(GameObject root) {
			if (!root.inScene || !root.activeInHierarchy) {
				return;
			}
			foreach (GameObject go in root.Descendants().Where(go => go.activeInHierarchy)) {
				foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken)) {
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			}
		}

		/// <summary>
		/// Advances time, runs Start on the behaviours that were active when the frame began and have
		/// not started, Update on the active ones, then resumes the coroutines whose wait is over.
		/// </summary>
		public static void Frame(double seconds) {
			time += seconds;
			List<MonoBehaviour> toStart = Behaviours().Where(b => !b.started).ToList();
			foreach (MonoBehaviour behaviour in toStart) {
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started)) {
				Call(behaviour, "Update");
			}
			foreach (var entry in waiting.Where(entry => entry.Value <= time).ToList()) {
				waiting.Remove(entry);
				Resume(entry.Key);
			}
		}

		/// <summary>Clicks the active object of this name; false when there is none.</summary>
		public static bool Click(string objectName) {
			GameObject go = GameObject.Find(objectName);
			if (go == null) {
				return false;
			}
			Collider2D collider = go.GetComponent<Collider2D>();
			if (collider != null && collider.enabled) {
				foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList()) {
					Call(behaviour, "OnMouseDown");
				}
			}
			return true;
		}

		internal static void Resume(IEnumerator routine) {
			try {
				if (routine.MoveNext()) {
					WaitForSeconds wait = routine.Current as WaitForSeconds;
					waiting.Add(new KeyValuePair<IEnumerator, double>(routine, time + (wait == null ? 0 : wait.seconds)));
				}
			} catch (Exception e) {
				Report(e);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours() {
			return objects.ToList().Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.enabled);
		}

		static void Call(MonoBehaviour behaviour, string method) {
			MethodInfo info = behaviour.GetType().GetMethod(method,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				info?.Invoke(behaviour, null);
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
			}
		}

		static void Report(Exception e) {
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
		}
	}
}
