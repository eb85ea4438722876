/*
 * Dismisses the popup and then brings in either the game-over panel or the next-level panel. The
 * choice depends on which entry point set gameOver; a direct Close reuses the last choice.
 */
using UnityEngine;

public class ClosePopupIngameScript : MonoBehaviour
{
	public UIPanelManager popupPanel;
	public UIPanel gameOverPanel;
	public UIPanel nextLevelPanel;
	
	private bool gameOver = false;
	
	
	public void GameOver () {
		gameOver = true;
		Close();
	}
	
	public void NextLevel () {
		gameOver = false;
		Close();
	}

	
	public void Close()
	{
		popupPanel.Dismiss();
		if (gameOver) {
			gameOverPanel.BringIn();
		} else {
			nextLevelPanel.BringIn();
		}
	}
}
