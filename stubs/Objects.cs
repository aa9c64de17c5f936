// Stand-in for the Unity engine's objects (Object, Component, GameObject, Transform, MonoBehaviour,
// Rigidbody, Collider, audio), with only the members that the game scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		public override string ToString () {
			return name + " (" + GetType().FullName + ")";
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original is Component part ? part.gameObject : (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
			clone.components.Clear();
			// Only this object's own components are copied, each by a shallow member copy; child
			// objects are not cloned, unlike Unity, which copies the whole hierarchy.
			foreach (Component component in source.components) {
				Component copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				if (copy is MonoBehaviour behaviour)
					behaviour.awoken = behaviour.started = false;
				clone.components.Add(copy);
			}
			clone.transform = clone.Get<Transform>();
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.parent = null;
			Debug.Log("Instantiate " + clone.name + " at " + position);
			return original is Component ? clone.components[source.components.IndexOf((Component)original)] : clone;
		}

		public static void Destroy (Object obj) {
			Destroy(obj, 0);
		}

		public static void Destroy (Object obj, float t) {
			Engine.destroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
		}

		public static Object[] FindObjectsOfType (Type type) {
			List<Component> found = new List<Component>();
			foreach (GameObject gameObject in Engine.objects)
				if (gameObject.active)
					found.AddRange(gameObject.components.FindAll(type.IsInstanceOfType));
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public Rigidbody rigidbody { get { return Get<Rigidbody>(); } }
		public Collider collider { get { return Get<Collider>(); } }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal T Get<T> () where T : Component {
			return (T)components.Find(component => component is T);
		}

		public void SetActive (bool value) {
			Debug.Log("SetActive " + name + " " + value);
			active = value;
		}

		public void SendMessage (string methodName, object value) {
			// A message with no receiver is ignored silently here, unlike Unity's default, which
			// logs an error.
			foreach (Component component in components.ToArray())
				Engine.Send(component, methodName, value);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find(gameObject => gameObject.active && gameObject.name == name);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// Parent is only recorded: a child's position does not follow its parent here, unlike
		/// Unity.
		/// </summary>
		public Transform parent;

		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		public Vector3 TransformDirection (float x, float y, float z) {
			return rotation * new Vector3(x, y, z);
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public static void print (object message) {
			Debug.Log(message);
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.StartCoroutine(routine);
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;

		public void AddForce (Vector3 force) {
			// The force is added straight to velocity, with no mass or time step, and velocity
			// never moves the object, unlike Unity's physics.
			velocity = velocity + force;
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class AudioSource : Component { }

	public class AudioClip : Object { }

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Rotates v: with t = 2 (q x v), v' = v + w t + q x t, q being the vector part.
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
		}
	}
}
