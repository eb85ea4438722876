/*
 * Sends the game to the "Loading" scene and stores "Menu" as the scene that LoadingSceneScript
 * loads next.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {
	
	public void LoadScene()
	{
		PlayerPrefs.SetString("sceneToLoad", "Menu");
		Application.LoadLevel("Loading");
	}
}
