/*
 * Logs a message and destroys the object this component is attached to.
 */
using UnityEngine;

public class DestroyAllBombs : MonoBehaviour {
	
	public void destroyAllBombs(){
		print("DESTROY ALL BOMBS");
		
		
		Destroy(gameObject);
	}
}
