using UnityEngine;

public class BuildingCollisionScript : MonoBehaviour {
	private GameObject plane;
	private GameObject sceneManager;
	private GameObject cameraView;
	private Vector3 offScreen;
	private static int pointsAwarded = 50;
	private static int hospitalDeduction = 100;
	private bool bonusRound;
	
	// Sound management
	private const int NUM_BOMB_SOUNDS = 6;
	// array of bomb explosion sounds
	private static AudioSource[] bombExplosionSounds;
	// hospital sound, singleton
	private static AudioSource hospitalHitSounds;
	
	// Use this for initialization
	void Start () {
		// Singleton bomb sounds
		if (bombExplosionSounds == null || bombExplosionSounds[0] == null) {
			bombExplosionSounds = new AudioSource[NUM_BOMB_SOUNDS];
			for (int i = 0; i < NUM_BOMB_SOUNDS; i++) {
				bombExplosionSounds[i] = GameObject.Find("bomb blast "+ (i + 1)).GetComponent<AudioSource>();
			}
		}
		
		// Singleton hospital hit sound
		if (hospitalHitSounds == null) {
			hospitalHitSounds = GameObject.Find("hospital hit").GetComponent<AudioSource>();
		}
		
		
		
		offScreen = new Vector3(0, 1000, 0);
		plane = GameObject.Find("Plane Object");
		sceneManager = GameObject.Find("SceneManager");
		cameraView = GameObject.Find("Camera");
	}
	
	//See what the building collides with
	void OnTriggerEnter(Collider collision) {
		bonusRound = sceneManager.GetComponent<SceneManager>().BonusLevel();
		
		//If its the plane
		if(collision.gameObject.CompareTag("Plane Object")) {
			//The plane is turned inactive until the next level
			plane.active = false;
			
			Instantiate(Resources.Load("Explosion"),  gameObject.transform.position, Quaternion.identity);
			
			//Move the plane out of the screen
			plane.transform.position = offScreen;
			
			//Handle the plane being destroyed
			sceneManager.GetComponent<SceneManager>().PlaneDestroyed();
		}
		//If its a buster
		else if(collision.gameObject.CompareTag("Buster")) {
			
			// play a bomb sound
			for (int i = 0; i < NUM_BOMB_SOUNDS; i++) {
				if (!bombExplosionSounds[i].isPlaying) {
					bombExplosionSounds[i].Play();
					break;
				}
			}
			
			//Show a building explosion
			Instantiate(Resources.Load("Explosion"),  gameObject.transform.position, Quaternion.identity);
			
			//Destroy the building
			Destroy(gameObject);
			
			
			string buildingName = name;
			
			PackedSprite b = (PackedSprite) gameObject.GetComponent("PackedSprite");
			if(b.GetCurAnim().index == 8) {
				if(!bonusRound) {
					cameraView.GetComponent<GUIScript>().DeductMultiplier();
					cameraView.GetComponent<GUIScript>().PointsDeducted(hospitalDeduction);
				}
			} else {
				sceneManager.GetComponent<SceneManager>().blockDestroyed(buildingName);
				if(!bonusRound) cameraView.GetComponent<GUIScript>().Points(pointsAwarded);
			}
		}
		//else if its an atomic bomb
		else if(collision.gameObject.CompareTag("Abomb")) {
			//Show a building explosion
			Instantiate(Resources.Load("Explosion"),  gameObject.transform.position, Quaternion.identity);
			
			Destroy(gameObject);
			
			
			
			string buildingName = name;
			
			PackedSprite b = (PackedSprite) gameObject.GetComponent("PackedSprite");
			if(b.GetCurAnim().index == 8) {
				if(!bonusRound) {
					cameraView.GetComponent<GUIScript>().DeductMultiplier();
					cameraView.GetComponent<GUIScript>().PointsDeducted(hospitalDeduction);
				}
			} else {
				sceneManager.GetComponent<SceneManager>().blockDestroyed(buildingName);
				if(!bonusRound) cameraView.GetComponent<GUIScript>().Points(pointsAwarded);
			}
		}
		//Else its a bomb
		else {
			// Make sure this is the hospital not just another building
			if(name == "hospital") {
				hospitalHitSounds.Play();
			}
			
			// play a bomb sound
			for (int i = 0; i < NUM_BOMB_SOUNDS; i++) {
				if (bombExplosionSounds[i] == null) {
					bombExplosionSounds[i] = GameObject.Find	("bomb blast " + (i+1)).GetComponent<AudioSource>();
				} else if (!bombExplosionSounds[i].isPlaying) {
					bombExplosionSounds[i].Play();
					break;
				}
			}
			
			//Show a building explosion
			Instantiate(Resources.Load("Explosion"),  gameObject.transform.position, Quaternion.identity);
			
			//Destroy the bomb
			Destroy(collision.gameObject);
			
			//Destroy the building
			Destroy(gameObject);
			
			string buildingName = name;
			
			PackedSprite b = (PackedSprite) gameObject.GetComponent("PackedSprite");
			if(b.GetCurAnim().index == 8) {
				if(!bonusRound) {
					cameraView.GetComponent<GUIScript>().DeductMultiplier();
					cameraView.GetComponent<GUIScript>().PointsDeducted(hospitalDeduction);
				}
			} else {
				sceneManager.GetComponent<SceneManager>().blockDestroyed(buildingName);
				if(!bonusRound) cameraView.GetComponent<GUIScript>().Points(pointsAwarded);
			}
		}
	}
}
