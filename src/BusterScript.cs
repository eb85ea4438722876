/*
 * Moves the buster bomb down by descentSpeed per second. Below y -320 it leaves an explosion and
 * removes itself.
 */
using UnityEngine;

public class BusterScript : MonoBehaviour {
	
	public float descentSpeed;
	private float moveDown;
	
	// Update is called once per frame
	void Update () {
		moveDown = descentSpeed * Time.deltaTime;
	
		transform.Translate(0,-moveDown,0);
		
		if(transform.position.y < -320) {
			Instantiate(Resources.Load("Explosion"),  gameObject.transform.position, Quaternion.identity);
			
			Destroy(gameObject);
		}
	}	
}
