/*
 * Fills in the level-complete and game-over score screens from the main camera's GUIScript and
 * credits one coin per 1000 points of total score. scoreUpdate first calls TitleUpdate, which
 * picks the bonus or numbered title and plays its sound; gameOverUpdate also raises the stored
 * best score. Both keep the coins last credited under one shared PlayerPrefs key, so a retried
 * level credits only the difference. GotBonus or NoBonus must be called before scoreUpdate for a
 * bonus level to show the right result.
 */
using UnityEngine;

public class NextLevelManagerScript : MonoBehaviour {	

	public GameObject levelCompleteTitleObject, bonusCompleteTitleObject;

	
	public GameObject sceneManager;
	
	public PackedSprite gotBonus, noBonus, numTens, numUnits;
	
	public SpriteText scoreGO, coinsEarnedGO, hospitalPenaltyGO, totalGO;
	
	/// <summary>
	/// Set by GotBonus and NoBonus and read by TitleUpdate; it keeps its last value until one of
	/// them is called again.
	/// </summary>
	private bool bonusAwarded;
	
	private int replayScore;
	
	public SpriteText 	coinsEarned,
						bonusScore,
						bombingScore,
						heightScore,						
						nomissScore,
						hospitalPenalty,
						totalScore;
	
	/// <summary>
	/// Static, so each sound is looked up by GameObject name once and shared by every instance;
	/// Start fills only the ones still null.
	/// </summary>
	private static AudioSource noBonusSound, levelCompleteSound, gotBonusSound = null;
	
	void Start(){
		if(gotBonusSound == null){
			gotBonusSound = GameObject.Find("bonus").GetComponent<AudioSource>();
		}
		if(noBonusSound == null){
			noBonusSound = GameObject.Find("no bonus").GetComponent<AudioSource>();
		}
		if(levelCompleteSound == null){
			levelCompleteSound = GameObject.Find("level complete").GetComponent<AudioSource>();
		}
	}
	
	
	public void scoreUpdate(){
		TitleUpdate();
		
		int levelNumber = sceneManager.GetComponent<SceneManager>().levelNumber();
		
		bonusScore.Text = ""+Camera.main.GetComponent<GUIScript>().BombingScore();
		bombingScore.Text = ""+Camera.main.GetComponent<GUIScript>().BombingScore();
		heightScore.Text = ""+Camera.main.GetComponent<GUIScript>().HeightBonus();
		nomissScore.Text = ""+Camera.main.GetComponent<GUIScript>().NoMissBonus();
		hospitalPenalty.Text = ""+Camera.main.GetComponent<GUIScript>().HospitalPenalty();		
		int total = Camera.main.GetComponent<GUIScript>().TotalScore();
		replayScore = total;
		totalScore.Text = ""+total;
		
		// Integer division drops the remainder: 2999 points give 2 coins and 999 give 0.
		int coins = total/1000;
		
		Camera.main.GetComponent<GUIScript>().updateScore(total);
		
		if(levelNumber > 1){
			//need to check previous coins awarded, because player might have retried level
			int previousCoins = PlayerPrefs.GetInt("previousCoinsAwarded");
			// Worked example: with 3 coins stored from the earlier run and 5 earned now, 2 are
			// credited and 5 is stored.
			DallaVo.CurrencyManager.AddCurrency(coins - previousCoins);
			PlayerPrefs.SetInt("previousCoinsAwarded", coins);
			int replayCoins = coins - previousCoins;
			
			// Only the displayed count is floored at zero, so a lower score than last time shows 0
			// coins earned.
			if(replayCoins < 0){
				replayCoins = 0;
			}
			
			coinsEarned.Text = ""+replayCoins;
		}
		else{
			//must be level 1, so no replays, so just add coins
			PlayerPrefs.SetInt("previousCoinsAwarded", coins); //always store the amount of coins awarded
			DallaVo.CurrencyManager.AddCurrency(coins);
			coinsEarned.Text = ""+coins;
		}
		
		// Writes the coin key to disk now rather than when the application quits.
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Total from the most recent scoreUpdate call; 0 until scoreUpdate has run.
	/// </summary>
	public int ReplayScore(){
		return replayScore;
	}
	
	public void gameOverUpdate(){
		int levelNumber = sceneManager.GetComponent<SceneManager>().levelNumber();
		
		scoreGO.Text  = ""+Camera.main.GetComponent<GUIScript>().BombingScore();
		hospitalPenaltyGO.Text = ""+Camera.main.GetComponent<GUIScript>().HospitalPenalty();
		int total = Camera.main.GetComponent<GUIScript>().TotalScore();
		int coins = total/1000;
		coinsEarnedGO.Text = ""+coins;
		totalGO.Text = ""+total;
		
		// An unset Best Score reads as 0, so the first positive total is stored.
		if(total > PlayerPrefs.GetInt("Best Score")){
			PlayerPrefs.SetInt("Best Score", total);
		}
		
		if(levelNumber > 1){
			//need to check previous coins awarded, because player might have retried level
			int previousCoins = PlayerPrefs.GetInt("previousCoinsAwarded");
			DallaVo.CurrencyManager.AddCurrency(coins - previousCoins);
			PlayerPrefs.SetInt("previousCoinsAwarded", coins);
		}
		else{
			//must be level 1, so no replays, so just add coins
			PlayerPrefs.SetInt("previousCoinsAwarded", coins); //always store the amount of coins awarded
			DallaVo.CurrencyManager.AddCurrency(coins);
		}
		
		PlayerPrefs.Save();
	}
	
	public void TitleUpdate(){
		
		bool isBonus = sceneManager.GetComponent<SceneManager>().BonusLevel();
		int levelNumber = sceneManager.GetComponent<SceneManager>().levelNumber();
		
		if(isBonus){
			levelCompleteTitleObject.SetActiveRecursively(false);
			bonusCompleteTitleObject.SetActiveRecursively(true);
			
			if(bonusAwarded){
				gotBonus.Hide(false);
				noBonus.Hide(true);
				gotBonusSound.Play();
			}else{
				gotBonus.Hide(true);
				noBonus.Hide(false);
				noBonusSound.Play();
			}	
		}
		else{
			levelCompleteTitleObject.SetActiveRecursively(true);
			bonusCompleteTitleObject.SetActiveRecursively(false);
			
			//sort out which numbers should be displayed in the level completed title object
			if(levelNumber < 10){
				//hide the tens, just show the units
				numTens.Hide(true);
				// The digit is passed as an animation index, so animation n of the digit sprite
				// must show digit n.
				numUnits.PlayAnim(levelNumber);

			}
			else{
				// Splits a two-digit level: level 23 gives tens 2 and units 23 - 20 = 3.
				int tensDigit = levelNumber/10;
				int unitsDigit = levelNumber-(tensDigit*10);
				numTens.Hide(false);
				numTens.PlayAnim(tensDigit);
				numUnits.PlayAnim(unitsDigit);
				
			}
			levelCompleteSound.Play();
		}
	} //End function TitleUpdate
	
	
	public void GotBonus(){
		bonusAwarded = true;
	}
	
	public void NoBonus(){
		bonusAwarded = false;
	}
	
} //End class NextLevelManagerScript
