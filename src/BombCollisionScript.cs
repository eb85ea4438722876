/*
 * Drops a normal bomb at descentSpeed per second. Below y -320 it cancels the no-miss bonus,
 * spawns an explosion, removes itself and plays the shared miss sound.
 */
using UnityEngine;

public class BombCollisionScript : MonoBehaviour {
	
	public float descentSpeed;
	
	private float moveDown;
	private static AudioSource missSound = null;
	
	// Use this for initialization
	void Start () {
		if (missSound == null) {
			missSound = GameObject.Find("miss noise").GetComponent<AudioSource>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		moveDown = descentSpeed * Time.deltaTime;
	
		transform.Translate(0,-moveDown,0);
		
		if(transform.position.y < -320) {
			
			// Reaching the ground means the bomb missed every building, so the no-miss bonus is
			// lost.
			Camera.mainCamera.GetComponent<GUIScript>().NoMissBonusHit();
			
			Instantiate(Resources.Load("Explosion"),  gameObject.transform.position, Quaternion.identity);
			
			
			Destroy(gameObject);
			missSound.Play();
		}
	}
}
