/*
 * Loops the shared A-bomb sound for as long as its sprite animates, then asks the main camera's
 * CameraMovement to spawn the full-screen explosion and destroys itself. The sound source is
 * static and is looked up by name once for all instances.
 */
using UnityEngine;

public class AbombExplosionScript : MonoBehaviour {
	
	private PackedSprite sprite;
	private static AudioSource abombSound = null;
	
	// Use this for initialization
	void Start () {
		sprite = (PackedSprite) GetComponent("PackedSprite");
		
		if (abombSound == null) {
			abombSound = GameObject.Find("Abomb explosion").GetComponent<AudioSource>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!abombSound.isPlaying) {
			abombSound.Play();
		}
		if (!sprite.IsAnimating()) {
			 Camera.main.GetComponent<CameraMovement>().AbombFullScreen();
			Destroy(gameObject); 
		}
	}
}
