/*
 * Switches the high-score screen between a local and a global panel, showing one and hiding the
 * other. It then asks the matching component on another referenced object to refresh its scores.
 */
using UnityEngine;

public class LeaderboardManagerScript : MonoBehaviour {
	
	public GameObject localParent;
	public GameObject globalParent;
	public GameObject openfeintController;
	public GameObject populateScroll;
	
	// Use this for initialization
	void Start () {
		// At start the local panel is shown without refreshing its text.
		localParent.SetActiveRecursively(true);
		globalParent.SetActiveRecursively(false);
	}
	
	//Shows Local High Scores, Runs PopulateScrollViewScript.RefreshSpriteText();
	public void Local(){
		localParent.SetActiveRecursively(true);
		globalParent.SetActiveRecursively(false);
		
		populateScroll.GetComponent<PopulateScrollViewScript>().RefreshSpriteText();
	}
	
	//Shows Global High Scores, Runs OpenFeintController.GetHighScores();
	public void Global(){
		localParent.SetActiveRecursively(false);
		globalParent.SetActiveRecursively(true);
		
		openfeintController.GetComponent<OpenFeintController>().GetHighScores();
	}
}
