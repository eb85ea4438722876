using UnityEngine;

public class InstructionsScript : MonoBehaviour {

	private bool hide;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Number(int anim)
	{
		gameObject.GetComponent<PackedSprite>().PlayAnim(anim);
	}
	
	public void Show()
	{
		hide = false;
	}
	
	public void Hide()
	{
		Destroy(gameObject);
		hide = true;
	}
	
	public bool Hidden()
	{
		return hide;
	}
}
