// Stand-in for the Prime31 Twitter plug-in for Android (a stand-in sign-in): init raises
// twitterInitializedEvent, the login dialog always succeeds and raises loginDidSucceedEvent, and a tweet is
// logged and raises requestSucceededEvent.
using System;
using UnityEngine;

public static class TwitterAndroid {
	public static void init(string consumerKey, string consumerSecret) {
		Debug.Log("Twitter init");
		TwitterAndroidManager.Answer("initialized");
	}

	public static bool isLoggedIn() {
		return TwitterAndroidManager.Instance.loggedIn;
	}

	public static void showLoginDialog() {
		Debug.Log("Twitter login dialog");
		TwitterAndroidManager.Answer("loginSucceeded");
	}

	public static void postUpdate(string update) {
		Debug.Log("Tweet: " + update);
		TwitterAndroidManager.Answer("requestSucceeded");
	}

	public static void logout() {
		Debug.Log("Twitter logout");
		TwitterAndroidManager.Instance.loggedIn = false;
	}
}

public class TwitterAndroidManager : PluginManager<TwitterAndroidManager> {
	public static event Action twitterInitializedEvent;
	public static event Action<string> loginDidSucceedEvent, loginDidFailEvent, requestFailedEvent;
	public static event Action<object> requestSucceededEvent;
	internal bool loggedIn;

	void initialized() {
		if (twitterInitializedEvent != null) {
			twitterInitializedEvent();
		}
	}

	void loginSucceeded() {
		loggedIn = true;
		if (loginDidSucceedEvent != null) {
			loginDidSucceedEvent("player");
		}
	}

	void requestSucceeded() {
		if (requestSucceededEvent != null) {
			requestSucceededEvent("posted");
		}
	}
}
