// Stand-in for Unity's Application, AsyncOperation, Resources and PlayerPrefs: the platform is Android,
// levels and prefabs come from the host (Engine), and PlayerPrefs live in one file in persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {

	public enum RuntimePlatform { IPhonePlayer, Android }

	public static class Application {
		public static RuntimePlatform platform {
			// Always Android here, whereas Unity reports the platform the player actually runs on.
			get { return RuntimePlatform.Android; }
		}

		public static bool isEditor {
			// Always false, even where Unity would report true inside the editor.
			get { return false; }
		}

		public static string dataPath {
			get { return Path.Combine(AppContext.BaseDirectory, "Data"); }
		}

		// The folder named by PERSISTENT_DATA_PATH, else one under the user's home.
		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) {
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-standin");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name) {
			Engine.LoadLevel(name);
		}

		// The level loads on the next frame.
		public static AsyncOperation LoadLevelAsync(string name) {
			return Engine.LoadLevelAsync(name);
		}
	}

	public class AsyncOperation {
		public bool isDone { get; internal set; }

		public float progress {
			// Only 0 or 1, while Unity's AsyncOperation also reports the fractions in between
			// during a load.
			get { return isDone ? 1 : 0; }
		}
	}

	public static class Resources {
		public static Object Load(string path) {
			return Engine.Prefab(path);
		}

		// With a component type, that component of the prefab.
		public static Object Load(string path, Type type) {
			GameObject prefab = Engine.Prefab(path);
			return prefab == null || type == typeof(GameObject) ? prefab : prefab.GetComponent(type);
		}
	}

	public static class PlayerPrefs {
		class Store {
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;

		static string FilePath {
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		// Read from the file on first use.
		static Store Data {
			get {
				if (store == null) {
					store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				}
				return store;
			}
		}

		internal static void Reload() {
			store = null;
		}

		public static int GetInt(string key) {
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue) {
			int value;
			return Data.ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Data.ints[key] = value;
		}

		public static float GetFloat(string key) {
			float value;
			Data.floats.TryGetValue(key, out value);
			return value;
		}

		public static void SetFloat(string key, float value) {
			Data.floats[key] = value;
		}

		public static string GetString(string key) {
			string value;
			return Data.strings.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value) {
			Data.strings[key] = value;
		}

		public static void Save() {
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
		}
	}
}
