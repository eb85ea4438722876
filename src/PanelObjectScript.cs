/*
 * Switches the EZ GUI panels between the game-over or next-level screen, the glider and bomb shop
 * popups, and the leaderboard. The gameOver flag records which results screen the player came
 * from. FromGameOver, FromNextLevel or one of the two leaderboard entry methods sets it, so one of
 * them must run before the matching close or back method returns the player. The plane object is
 * hidden while a shop is open.
 */
using UnityEngine;

public class PanelObjectScript : MonoBehaviour {
	
	public UIPanelManager popupManager; //popup for gliders and bombs
	public UIPanelManager panelMang; //Panel manager to switch between main panels
	
	public UIBistateInteractivePanel gliderPopup, bombPopup; //Panel for different gliders and bombs
	
	public UIPanel 	gameOverPanel,
					nextLevelPanel; //main panels
	
	private bool gameOver;
	public GameObject planeObject, leaderboardManager;
	
	
	public void FromGameOver(){
		planeObject.active = false;
		gameOver = true;	
		gameOverPanel.Dismiss();
	}
	
	public void FromNextLevel(){
		planeObject.active = false;
		gameOver = false;
		nextLevelPanel.Dismiss();
	}
	
	
	
	public void CloseBombShop(){
		
		planeObject.active = true;
		
		popupManager.Dismiss();
		
		if(gameOver){
			panelMang.BringIn("Game over Panel");
		}
		else{
			panelMang.BringIn("Next Level panel");
		}
	}
	
	public void CloseGliderShop(){
		
		planeObject.active = true;
		
		popupManager.Dismiss();
		
		if(gameOver){
			gameOverPanel.BringIn();
		}
		else{
			nextLevelPanel.BringIn();
		}
	}
	
	
	
	public void LeaderboardBackNextLevel(){
		nextLevelPanel.Dismiss();
		panelMang.BringIn("Leaderboards Panel");
		// Refills the local top-ten table before it is shown.
		leaderboardManager.GetComponent<LeaderboardManagerScript>().Local();
		gameOver = false;
	}
	
	public void LeaderboardBackGameover(){
		gameOverPanel.Dismiss();
		panelMang.BringIn("Leaderboards Panel");
		leaderboardManager.GetComponent<LeaderboardManagerScript>().Local();
		gameOver = true;
	}
	
	public void LeaderboardBack(){
		panelMang.Dismiss();
		if(gameOver){
			panelMang.BringIn("Game over Panel");
		}
		else{
			panelMang.BringIn("Next Level panel");
		}
	}
	
}
