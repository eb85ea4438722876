// Stand-in for Unity's scene objects: UnityEngine.Object, GameObject, Component, MonoBehaviour and
// Transform. They live in the scene that Engine runs; a destroyed object compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		internal bool destroyed, dying;
		string objectName = "";

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public static void Destroy(Object obj) {
			if (ReferenceEquals(obj, null)) {
				return;
			}
			obj.dying = true;
			Engine.dead.Add(obj);
		}

		public static Object Instantiate(Object original) {
			return Engine.Clone(original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object clone = Engine.Clone(original);
			// The rotation argument is ignored here, while Unity applies it to the clone.
			Engine.GameObjectOf(clone).transform.position = position;
			return clone;
		}

		public static void DontDestroyOnLoad(Object target) {
			Engine.GameObjectOf(target).kept = true;
		}

		static bool IsNull(Object obj) {
			return ReferenceEquals(obj, null) || obj.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object obj) {
			return !IsNull(obj);
		}

		public override bool Equals(object other) {
			return other is Object ? this == (Object)other : other == null && IsNull(this);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool active = true;

		public GameObject(string name) {
			this.name = name;
			Attach(new Transform());
			Engine.scene.Add(this);
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		internal void Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour) {
				Engine.starting.Add((MonoBehaviour)component);
			}
		}

		public T AddComponent<T>() where T : Component {
			Component component = (Component)Activator.CreateInstance(typeof(T), true);
			Attach(component);
			if (active) {
				Engine.Call(component, "Awake");
			}
			return (T)component;
		}

		public T GetComponent<T>() {
			Alive();
			foreach (Component component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return default(T);
		}

		public Component GetComponent(Type type) {
			Alive();
			return components.Find(component => type.IsInstanceOfType(component));
		}

		public Component GetComponent(string type) {
			Alive();
			return components.Find(component => component.GetType().Name == type);
		}

		// As in Unity, a destroyed object's components cannot be reached.
		internal void Alive() {
			if (destroyed) {
				throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it: " + name);
			}
		}

		public bool CompareTag(string tag) {
			return this.tag == tag;
		}

		public void SetActiveRecursively(bool state) {
			active = state;
			foreach (Transform child in transform.children) {
				child.gameObject.SetActiveRecursively(state);
			}
		}

		public void SendMessage(string methodName) {
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value) {
			Engine.SendMessage(this, methodName, value);
		}

		public static GameObject Find(string name) {
			// Matches the whole name only, while Unity's Find also accepts a slash-separated path
			// through the hierarchy.
			return Engine.scene.Find(go => go.active && go.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.scene.FindAll(go => go.active && go.tag == tag).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.scene.Find(go => go.active && go.tag == tag);
		}
	}

	public class MissingReferenceException : Exception {
		public MissingReferenceException(string message) : base(message) {
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type) {
			return gameObject.GetComponent(type);
		}

		public bool CompareTag(string tag) {
			return gameObject.CompareTag(tag);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print(object message) {
			Debug.Log(message);
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}
	}

	public sealed class Transform : Component {
		internal Vector3 local;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			// Only adds the parent's position; Unity also applies the parent's rotation and scale,
			// which this stub ignores.
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Setting a parent keeps the child's world position; the child then moves with its parent.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = world;
			}
		}

		public void Translate(Vector3 translation) {
			position = position + translation;
		}

		public void Translate(float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}
	}
}
