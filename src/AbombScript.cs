/*
 * Moves the A-bomb down by descentSpeed per second. Below y -320 it spawns the A-bomb explosion
 * 120 units higher and removes itself.
 */
using UnityEngine;

public class AbombScript : MonoBehaviour {
	
	public float descentSpeed;
	private float moveDown;
	
	// Update is called once per frame
	void Update () {
		moveDown = descentSpeed * Time.deltaTime;
	
		transform.Translate(0,-moveDown,0);
		
		if(transform.position.y < -320) {
			Instantiate(Resources.Load("Abomb Explosion"),  gameObject.transform.position + new Vector3(0, 120, 0), Quaternion.identity);
		
			Destroy(gameObject);
		}
	}
}
