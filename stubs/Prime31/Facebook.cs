// Stand-in for the Prime31 Facebook plug-in for Android (a stand-in sign-in): the login dialog always
// succeeds and raises authDidSucceedEvent and dialogDidSucceedEvent; a post is logged and raises
// dialogDidSucceedEvent.
using System;
using UnityEngine;

public static class FacebookAndroid {
	public static void init(string appId) {
		Debug.Log("Facebook init");
	}

	public static bool isSessionValid() {
		return FacebookAndroidManager.Instance.sessionValid;
	}

	public static void showLoginDialog() {
		Debug.Log("Facebook login dialog");
		FacebookAndroidManager.Answer("loginSucceeded");
	}

	public static void showPostMessageDialogWithOptions(string link, string linkName, string linkToImage, string caption) {
		Debug.Log("Facebook post: " + caption);
		FacebookAndroidManager.Answer("dialogSucceeded");
	}
}

public class FacebookAndroidManager : PluginManager<FacebookAndroidManager> {
	public static event Action authDidSucceedEvent, dialogDidSucceedEvent, dialogWasCancelledEvent;
	public static event Action<string> authDidFailEvent, dialogDidFailEvent;
	internal bool sessionValid;

	void loginSucceeded() {
		sessionValid = true;
		if (authDidSucceedEvent != null) {
			authDidSucceedEvent();
		}
		dialogSucceeded();
	}

	void dialogSucceeded() {
		if (dialogDidSucceedEvent != null) {
			dialogDidSucceedEvent();
		}
	}
}
