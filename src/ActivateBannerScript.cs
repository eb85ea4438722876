/*
 * Holds a banner sprite; its activate and deactivate methods have empty bodies.
 */
using UnityEngine;

public class ActivateBannerScript : MonoBehaviour {
	
	public PackedSprite banner;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void Activate () {
	}
	
	public void Deactivate() {
	}
}
