/*
 * Starts a Flurry session on load and ends it on quit. It logs one analytics event per main-menu
 * button.
 */
using UnityEngine;

public class FlurryScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY");
	}
	
	void OnApplicationQuit () {
		
		print("APP IS QUITTING");
		
		FlurryAndroid.onEndSession();
	}
	
	public void Play() {
	
		FlurryAndroid.logEvent("MAINMENU_PLAYGAME");
		
		// The target scene name is saved under sceneToLoad before the Loading scene is opened.
		PlayerPrefs.SetString("sceneToLoad", "Game");
	
		Application.LoadLevel("Loading");
	}
	
	public void Leaderboards() {
		
		FlurryAndroid.logEvent("MAINMENU_LEADERBOARDS");
	}
	
	public void BombShop() {
				
		FlurryAndroid.logEvent("MAINMENU_BOMBSHOP");
	}
	
	public void Settings() {
				
		FlurryAndroid.logEvent("MAINMENU_SETTINGS");
	}
}
