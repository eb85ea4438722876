// Stand-in for the Prime31 Etcetera plug-in for Android: alerts, the prompt, the email composer and the web
// view log what the device would show. The player's text for a prompt arrives as a message (a typed tap on
// EtceteraAndroidManager) that raises promptFinishedWithTextEvent.
using System;
using UnityEngine;

public static class EtceteraAndroid {
	public static void showAlert(string title, string message, string positiveButton) {
		Debug.Log("Alert: " + title + " - " + message + " [" + positiveButton + "]");
	}

	public static void showAlertPrompt(string title, string message, string promptHint, string positiveButton, string negativeButton) {
		Debug.Log("Prompt: " + title + " - " + message + " [" + promptHint + "] answered by: tap " + EtceteraAndroidManager.Instance.name + " promptFinishedWithText TEXT");
	}

	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML) {
		Debug.Log("Email to " + toAddress + ": " + subject + "\n" + text);
	}

	public static void showWebView(string title, string url) {
		Debug.Log("Web view: " + title + " " + url);
	}
}

public class EtceteraAndroidManager : PluginManager<EtceteraAndroidManager> {
	public static event Action<string> promptFinishedWithTextEvent;

	// The player's text; null when the prompt is cancelled.
	void promptFinishedWithText(string text) {
		if (promptFinishedWithTextEvent != null) {
			promptFinishedWithTextEvent(text);
		}
	}
}
