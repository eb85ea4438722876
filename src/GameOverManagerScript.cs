/*
 * Fills the game-over labels from the main camera's GUIScript. It turns the total score into
 * coins, adds them to currency and plays the shared game-over sound.
 */
using UnityEngine;

public class GameOverManagerScript : MonoBehaviour {
	
	public SpriteText coinsEarned;
	public SpriteText bombingScore;
	public SpriteText hospitalPenalty;
	public SpriteText totalScore;
	
	private static AudioSource gameOverSound = null;
	
	void Start () {
		if (gameOverSound == null) {
			gameOverSound = GameObject.Find("game over").GetComponent<AudioSource>();
		}
	}
	
	public void scoreUpdate() {
		
		bombingScore.Text = "" + Camera.mainCamera.GetComponent<GUIScript>().BombingScore();
		hospitalPenalty.Text = "" + Camera.mainCamera.GetComponent<GUIScript>().HospitalPenalty();
		int total = Camera.mainCamera.GetComponent<GUIScript>().TotalScore();
		totalScore.Text = "" + total;
		
		// Integer division drops the remainder: a total of 12,345 earns 12 coins, and anything
		// from 0 to 999 earns none.
		int coinNum = total/1000;
		coinsEarned.Text = "" + coinNum;
		DallaVo.CurrencyManager.AddCurrency(coinNum);
		
		gameOverSound.Play();
	}
}
