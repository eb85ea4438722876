/*
 * Scrolls each background layer's texture with the camera's x position, scaled by that layer's
 * entry in speeds, which must be at least as long as layers.
 */
using UnityEngine;

public class ParallaxCamera : MonoBehaviour {
	
	public PackedSprite[] layers;
	public float[] speeds;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		float posX = gameObject.transform.position.x;
		
		int i = 0;
		foreach (PackedSprite layer in layers)
		{
			Rect uvs = layer.GetUVs();
			
			float speed = speeds[i];
			// The offset is absolute: at x 20 with speed 0.05 the window runs from 1 to 2.
			uvs.xMin = posX * speed;
 			uvs.xMax = uvs.xMin + 1;
 			
 			layer.SetUVs(uvs);
 			i++;
		}
		
	}
}
