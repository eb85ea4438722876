// Stand-in for the Unity player around the scripts (no Unity API): the scene, the frame, the levels and
// prefabs that a host registers, and the messages that plug-ins send back to the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<MonoBehaviour> starting = new List<MonoBehaviour>();
		internal static List<Object> dead = new List<Object>();
		internal static int frameCount;
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();
		static List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static List<Action> messages = new List<Action>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static AsyncOperation loading;
		static string levelToLoad;

		public static void RegisterLevel(string name, Action build) {
			levels[name] = build;
		}

		// A prefab leaves the scene: it is never found, started or updated, only loaded and cloned.
		public static void RegisterPrefab(GameObject prefab) {
			prefabs[prefab.name] = prefab;
			foreach (GameObject go in Tree(prefab)) {
				scene.Remove(go);
				starting.RemoveAll(script => script.gameObject == go);
			}
		}

		internal static GameObject Prefab(string path) {
			GameObject prefab;
			prefabs.TryGetValue(path, out prefab);
			return prefab;
		}

		/// <summary>
		/// Each frame runs queued messages, then Start, Update and LateUpdate, then triggers and
		/// coroutines, and last removes destroyed objects. Unity instead checks triggers in its
		/// physics step before Update, and resumes coroutines that yield null after Update but
		/// before LateUpdate.
		/// </summary>
		public static void Frame() {
			frameCount++;
			if (loading != null) {
				LoadLevel(levelToLoad);
				loading.isDone = true;
				loading = null;
			}
			List<Action> due = messages;
			messages = new List<Action>();
			foreach (Action message in due) {
				message();
			}
			MonoBehaviour next;
			while ((next = starting.Find(Live)) != null) {
				starting.Remove(next);
				next.started = true;
				Call(next, "Start");
			}
			MonoBehaviour[] scripts = Scripts();
			foreach (MonoBehaviour script in scripts) {
				if (script.started && Live(script)) {
					Call(script, "Update");
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (script.started && Live(script)) {
					Call(script, "LateUpdate");
				}
			}
			Triggers();
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> routine in routines.ToArray()) {
				AsyncOperation wait = routine.Value.Current as AsyncOperation;
				if (routine.Key.destroyed || routine.Key.dying) {
					routines.Remove(routine);
				} else if (routine.Key.gameObject.active && (wait == null || wait.isDone) && !Step(routine.Value)) {
					routines.Remove(routine);
				}
			}
			foreach (Object obj in dead.ToArray()) {
				Gone(obj);
			}
			dead.Clear();
		}

		public static void Pause(bool paused) {
			Broadcast("OnApplicationPause", paused);
		}

		public static void Quit() {
			Broadcast("OnApplicationQuit");
			PlayerPrefs.Save();
		}

		// To every live script in the scene.
		static void Broadcast(string method, params object[] args) {
			foreach (MonoBehaviour script in Scripts()) {
				if (Live(script)) {
					Call(script, method, args);
				}
			}
		}

		// To every script of one object.
		static void CallAll(GameObject go, string method, params object[] args) {
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray()) {
				Call(script, method, args);
			}
		}

		// A fresh start of the application for tests: no objects, levels, prefabs, messages, handlers
		// of plug-in events or loaded PlayerPrefs (they are read again from persistentDataPath); full volume.
		public static void Reset() {
			foreach (GameObject go in scene.Concat(prefabs.Values.SelectMany(Tree))) {
				MarkDestroyed(go);
			}
			scene.Clear();
			starting.Clear();
			dead.Clear();
			levels.Clear();
			prefabs.Clear();
			routines.Clear();
			messages.Clear();
			touching.Clear();
			loading = null;
			frameCount = 0;
			AudioListener.volume = 1;
			PlayerPrefs.Reload();
			foreach (Type type in typeof(Engine).Assembly.GetTypes()) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (!type.ContainsGenericParameters && typeof(Delegate).IsAssignableFrom(field.FieldType)) {
						field.SetValue(null, null);
					}
				}
			}
		}

		internal static void LoadLevel(string name) {
			foreach (GameObject go in scene.ToArray()) {
				if (go.transform.parent == null && !go.kept) {
					Gone(go);
				}
			}
			// A level that was never registered throws KeyNotFoundException here, while Unity logs
			// an error instead.
			levels[name]();
		}

		internal static AsyncOperation LoadLevelAsync(string name) {
			levelToLoad = name;
			loading = new AsyncOperation();
			return loading;
		}

		// What the Java side's UnitySendMessage does: the message reaches the named object on the next frame.
		internal static void UnitySendMessage(string objectName, string method, object value) {
			messages.Add(() => {
				GameObject target = GameObject.Find(objectName);
				if (target != null) {
					target.SendMessage(method, value);
				}
			});
		}

		internal static void SendMessage(GameObject target, string method, object value) {
			bool received = false;
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToArray()) {
				MethodInfo info = Method(script.GetType(), method, 1) ?? Method(script.GetType(), method, 0);
				if (info != null) {
					received = true;
					ParameterInfo[] parameters = info.GetParameters();
					Invoke(script, info, parameters.Length == 0 ? new object[0] : new[] { Convert(value, parameters[0].ParameterType) });
				}
			}
			if (!received) {
				Debug.Log("SendMessage " + method + " has no receiver!");
			}
		}

		static object Convert(object value, Type type) {
			if (value == null || type.IsInstanceOfType(value)) {
				return value == null && type.IsValueType ? Activator.CreateInstance(type) : value;
			}
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		internal static void Call(Component target, string method, params object[] args) {
			MethodInfo info = Method(target.GetType(), method, args.Length);
			if (info != null) {
				Invoke(target, info, args);
			}
		}

		static MethodInfo Method(Type type, string name, int parameters) {
			Tuple<Type, string, int> key = Tuple.Create(type, name, parameters);
			MethodInfo found;
			if (!methods.TryGetValue(key, out found)) {
				for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType) {
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				}
				methods[key] = found;
			}
			return found;
		}

		// As in Unity, an exception in a script is logged and the frame goes on.
		static void Invoke(Component target, MethodInfo info, object[] args) {
			try {
				info.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Debug.Log("Exception: " + e.InnerException);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			if (Step(routine)) {
				routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
			}
		}

		static bool Step(IEnumerator routine) {
			try {
				return routine.MoveNext();
			} catch (Exception e) {
				Debug.Log("Exception: " + e);
				return false;
			}
		}

		static bool Live(Component component) {
			return !component.destroyed && !component.dying && !component.gameObject.dying && component.gameObject.active;
		}

		static MonoBehaviour[] Scripts() {
			return scene.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
		}

		static IEnumerable<GameObject> Tree(GameObject root) {
			return new[] { root }.Concat(root.transform.children.SelectMany(child => Tree(child.gameObject)));
		}

		// Colliders that begin to overlap, one of them with a Rigidbody, get OnTriggerEnter on both sides.
		static void Triggers() {
			Collider[] colliders = scene.SelectMany(go => go.components.OfType<Collider>()).Where(Live).ToArray();
			bool[] moving = colliders.Select(collider => collider.GetComponent<Rigidbody>() != null).ToArray();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					// Overlap is tested in x and y only. OnTriggerStay and OnTriggerExit are never
					// sent, unlike in Unity.
					if ((moving[i] || moving[j]) && colliders[i].Overlaps(colliders[j])) {
						now.Add(Tuple.Create(colliders[i], colliders[j]));
					}
				}
			}
			foreach (Tuple<Collider, Collider> pair in now.ToArray()) {
				if (!touching.Contains(pair) && Live(pair.Item1) && Live(pair.Item2)) {
					CallAll(pair.Item1.gameObject, "OnTriggerEnter", pair.Item2);
					CallAll(pair.Item2.gameObject, "OnTriggerEnter", pair.Item1);
				}
			}
			touching = now;
		}

		static void Gone(Object obj) {
			if (obj.destroyed) {
				return;
			}
			Component component = obj as Component;
			if (component != null) {
				component.gameObject.components.Remove(component);
				Call(component, "OnDestroy");
				component.destroyed = true;
				return;
			}
			GameObject go = (GameObject)obj;
			foreach (Transform child in go.transform.children.ToArray()) {
				Gone(child.gameObject);
			}
			CallAll(go, "OnDestroy");
			go.transform.parent = null;
			scene.Remove(go);
			starting.RemoveAll(script => script.gameObject == go);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go) {
			go.destroyed = true;
			go.components.ForEach(component => component.destroyed = true);
		}

		internal static GameObject GameObjectOf(Object obj) {
			return obj is GameObject ? (GameObject)obj : ((Component)obj).gameObject;
		}

		// Clones the whole hierarchy, copies each component's fields and points references into the
		// original hierarchy at their clones; returns the clone of what it was given.
		internal static Object Clone(Object original) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject source = GameObjectOf(original);
			CloneTree(source, null, map).name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToArray()) {
				// Every declared field is copied, private and non-serialized ones included,
				// whereas Unity's Instantiate copies only serialized fields.
				for (Type t = pair.Key.GetType(); pair.Key is Component && !(pair.Key is Transform) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType) {
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), map));
					}
				}
			}
			foreach (Object copy in map.Values.ToArray()) {
				if (copy is MonoBehaviour && ((MonoBehaviour)copy).gameObject.active) {
					Call((MonoBehaviour)copy, "Awake");
				}
			}
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.parent = parent;
			copy.transform.local = source.transform.local;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.components.Skip(1)) {
				Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
				copy.Attach(clone);
				map[component] = clone;
			}
			foreach (Transform child in source.transform.children) {
				CloneTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static object CopyValue(object value, Dictionary<Object, Object> map) {
			Object obj = value as Object;
			Object mapped;
			if (!ReferenceEquals(obj, null)) {
				return map.TryGetValue(obj, out mapped) ? mapped : obj;
			}
			if (value is Array) {
				Array array = (Array)((Array)value).Clone();
				for (int i = 0; i < array.Length; i++) {
					array.SetValue(CopyValue(array.GetValue(i), map), i);
				}
				return array;
			}
			if (value is IList) {
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value) {
					list.Add(CopyValue(item, map));
				}
				return list;
			}
			return value;
		}
	}
}
