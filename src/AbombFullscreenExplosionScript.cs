/*
 * Follows the full-screen A-bomb animation frame by frame. Partway through, it swaps the city for
 * a damaged one a single time. When the animation ends, it destroys itself and tells the scene
 * manager to advance the level.
 */
using UnityEngine;

public class AbombFullscreenExplosionScript : MonoBehaviour {
	
	public PackedSprite sprite;
	GameObject sceneManager;
	int animFrame = 0;
	bool cityDamaged = false;
	
	// Use this for initialization
	void Start () {
		sceneManager = GameObject.Find("SceneManager");
	}
	
	// Update is called once per frame
	void Update () {
		
		// Frame tracking stops once 30 is reached; after that it only waits for the animation to
		// stop.
		if (animFrame < 30) {
			animFrame = sprite.GetCurAnim().GetCurPosition();
		} else if(!sprite.IsAnimating()) {
			print("delete " + animFrame);
			Destroy(gameObject);
			sceneManager.GetComponent<SceneManager>().NextLevel();
		}
		// cityDamaged makes this run once, at frame 15 or later. The damaged city is placed
		// 233.0551 below the camera and 9 further along z.
		if(animFrame >= 15 && !cityDamaged) {
			cityDamaged = true;
			GameObject[] gameObjects = GameObject.FindGameObjectsWithTag ("BuildingMiddle");
			foreach(GameObject go in gameObjects) {
				Destroy(go);
			}
			Instantiate(Resources.Load("DamagedCity"), Camera.main.transform.position - new Vector3(0,233.0551f,-9), Quaternion.identity);
		}
	}
}
