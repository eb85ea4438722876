/*
 * Moves a missile horizontally in the direction the plane faced when the missile spawned, and
 * destroys it once it leaves the play area.
 */
using UnityEngine;

public class MissileScript : MonoBehaviour {

	private GameObject plane;
	private bool movingRight;
	public float speed;
	private float moveForward;
	// Use this for initialization
	void Start () {
		plane = GameObject.Find("Plane Object");
		// Direction is read once, so a later turn of the plane does not change it.
		movingRight = plane.GetComponent<MovementScript>().MovingRight();
	}
	
	// Update is called once per frame
	void Update () {
		// Speed is per second: with speed 300 and a 0.02 s frame, the missile moves 6 units.
		moveForward = speed * Time.deltaTime;
		
		if(movingRight)
		{
			transform.Translate(moveForward,0,0);
		}
		else
		{
			transform.Translate(-moveForward,0,0);
		}
		
		if(transform.position.x < -500 || transform.position.x > 1200)
		{
			Destroy(gameObject);
		}
	}
}
