/*
 * Loads the scene named under the PlayerPrefs key "sceneToLoad" asynchronously and prints its
 * progress each frame.
 */
using UnityEngine;
using System.Collections;

public class LoadingSceneScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Keeps this object across the scene change so the coroutine is not stopped when the old
		// scene unloads.
		DontDestroyOnLoad(this);
		print("Loading...");
		StartCoroutine(LoadLevelWithProgress(PlayerPrefs.GetString("sceneToLoad")));
		// StartCoroutine returns at the first yield, so this prints before the load has finished.
		print("Loading complete");
	}
	
	IEnumerator LoadLevelWithProgress(string levelToLoad)
	{
	    AsyncOperation async = Application.LoadLevelAsync(levelToLoad);
	   	while (!async.isDone)
	    {
	        print("%: " + async.progress);
	        
			yield return null;
	    }
	}
}
