// Stand-in for how the Prime31 Android plug-ins answer: each plug-in's manager is a MonoBehaviour on a
// GameObject named after its class, made on first use and kept across loads. The device's answers reach it
// as messages on a later frame (as the Java side's UnitySendMessage does), and its message methods raise
// the events the scripts subscribe to. A typed tap on the manager is the player answering a device dialog.
using UnityEngine;

public class PluginManager<T> : MonoBehaviour where T : PluginManager<T> {
	static T instance;

	internal static T Instance {
		get {
			if (instance == null) {
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				instance = go.AddComponent<T>();
			}
			return instance;
		}
	}

	internal static void Answer(string method, object value = null) {
		Engine.UnitySendMessage(Instance.name, method, value);
	}
}
