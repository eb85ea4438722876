// Stand-in for the Prime31 Flurry analytics plug-in for Android: sessions and events are logged.
using System.Collections.Generic;
using UnityEngine;

public static class FlurryAndroid {
	public static void onStartSession(string apiKey) {
		Debug.Log("Flurry session started");
	}

	public static void onEndSession() {
		Debug.Log("Flurry session ended");
	}

	public static void logEvent(string eventName) {
		Debug.Log("Flurry event: " + eventName);
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters) {
		Debug.Log("Flurry event: " + eventName + " " + string.Join(", ", parameters));
	}
}
