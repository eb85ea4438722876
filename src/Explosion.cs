using UnityEngine;

public class Explosion : MonoBehaviour {
	
	private PackedSprite sprite;
	
	// Use this for initialization
	void Start () {
		sprite = (PackedSprite)GetComponent("PackedSprite");
	}
	
	// Update is called once per frame
	void Update () {
		if(!sprite.IsAnimating()) {
			Destroy(gameObject);
		}
	}
}
