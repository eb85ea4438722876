/*
 * Keeps the camera's x on the plane while the plane is inside a window. It freezes that tracking
 * during an A-bomb drop and spawns the full-screen A-bomb effect in front of the camera.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {
	public GameObject plane;
	private Vector3 initialCamPos;
	public int cameraPoint1 = 30;
	public int cameraPoint2 = 640;
	Vector3 newCamPos1;
	Vector3 newCamPos2;
	private float planePos;
	private bool abombDrop = false;
	
	// Use this for initialization
	void Start () {
		initialCamPos = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(!abombDrop) {
			planePos = plane.transform.position.x;
			
			// Bounds are exclusive: with the defaults, a plane at x 100 moves the camera to x 100,
			// while a plane at x 700 leaves the camera where it last stopped.
			if(planePos > cameraPoint1 && planePos < cameraPoint2) {
				newCamPos1 = new Vector3(planePos, initialCamPos.y ,initialCamPos.z);
				gameObject.transform.position = newCamPos1;
			}
		}
	}
	
	public void AbombDrop() {
		abombDrop = true;
	}
	
	public void AbombFalse() {
		abombDrop = false;
	}
	
	public void AbombFullScreen() {
		GameObject fseffect = (GameObject) Instantiate(Resources.Load("Abomb Fullscreen Explosion", typeof(GameObject)));
    	fseffect.transform.position = gameObject.transform.position + new Vector3(0, 0, 5);
	}
}
