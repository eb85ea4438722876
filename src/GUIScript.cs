using UnityEngine;

public class GUIScript : MonoBehaviour {
	
	// panels for menu system
    public UIPanel gameOverPanel;
	public UIPanel inGamePanel;
	
	// for changing of powerup availability
	public GameObject powerupButton;
	
	public GameObject sceneManager;
	public GameObject sceneObject;
	public GameObject nextLevelManager;
	
	public PackedSprite[] bombSprite;
	
	// Height deduction per hit
	private int heightDeduction = 100;
	
	// Number of blocks in this scene
	private int numOfBlocks;
	
	// The points of this scene
	private int points;
	
	// Existing bombs
	private int bombCount;
	
	// Bombs given in game
	private int bombNum;
	
	// Stuff for appropriate display color change
	private Color halfOpacity = new Color(1.0f, 1.0f, 1.0f, 0.4f);
	private Color fullOpacity = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	
	//For checking if its a bonus round
	private bool bonusRound;
	
	//Star counter for bonus
	private int starCounter;
	
	
	
	//Texture for the bomb count animation
	public Texture bombImage;
	
	// label to show the users points
	public SpriteText pointsLabel;
	
	//Multiplier
	private int multiplier = 1;
	
	//For keeping track of the bombing
	private int bombingScore;
	
	//For keeping track of the height bonus
	private int heightBonus;
	
	//For keeping track of the hospital penalty
	private int hospitalPenalty;
	
	//No miss bonus
	private bool nomissBonus;
	
	private int nomissValue;
	
	public void Replay () {
		gameObject.GetComponent<TouchControlScript>().Replay();
		points = nextLevelManager.GetComponent<NextLevelManagerScript>().ReplayScore();
		multiplier = 1;
		gameOverPanel.Dismiss();
		inGamePanel.BringIn();
		Start();
	}
	
	void Start () {
		pointsLabel.Text = "Score: " + points + " x" + multiplier;
		
		PubStart();
	}
	
	public void PubStart() {
		bombingScore =0;
		heightBonus = 1000;
		nomissBonus = true;
		hospitalPenalty = 0;
		nomissValue = 1000;
		
		print("BOMB SCORE: " + bombingScore);
		
		
		numOfBlocks = sceneObject.GetComponent<GameSceneScript>().NumberOfBlocks();
		
		//Checks to see if its a bonus round
		bonusRound = sceneManager.GetComponent<SceneManager>().BonusLevel();
		
		if(bonusRound) {
			powerupButton.SetActiveRecursively(false);
			bombNum = 5;
		} else {
			powerupButton.SetActiveRecursively(true);
			bombNum = 10;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		pointsLabel.Text = "Score: " + points + " x" + multiplier;
		
		//Pupulate the sprites for the bomb display
		for(int i = 0; i<bombNum; i++) {
			
			if(bonusRound) {
				bombSprite[5].Hide(true);
				bombSprite[6].Hide(true);
				bombSprite[7].Hide(true);
				bombSprite[8].Hide(true);
				bombSprite[9].Hide(true);
			} else {
				bombSprite[0].Hide(false);
				bombSprite[1].Hide(false);
				bombSprite[2].Hide(false);
				bombSprite[3].Hide(false);
				bombSprite[4].Hide(false);
				bombSprite[5].Hide(false);
				bombSprite[6].Hide(false);
				bombSprite[7].Hide(false);
				bombSprite[8].Hide(false);
				bombSprite[9].Hide(false);
			}
			
			if(i+1 <= bombCount) {
				bombSprite[i].SetColor(halfOpacity);
			} else {
				bombSprite[i].SetColor(fullOpacity);
			}
		}
	}
	
	//Handles points display
	public int Points(int pointsAwarded) {
		points += pointsAwarded*multiplier;
		bombingScore += pointsAwarded*multiplier;
		print("BOMB SCORE: " + bombingScore);

		return points;
	}
	

	
	//Handle if a point is to be deducted
	public void PointsDeducted(int pointsDeducted) {
		points -= pointsDeducted;
		hospitalPenalty += pointsDeducted;
	}
	
	//Handle points to be added
	public void AddPoints(int addPoints) {
		points += addPoints;
		bombingScore += addPoints;
	}
	
	//Increase the multiplier value
	public void Multiplier() {
		multiplier++;
	}
	
	//Reset the multiplier
	public void DeductMultiplier () {
		multiplier = 1;
	}
	
	// If a block is still left in the scene add it to the count
	public void BlocksRemaining (int blocksRemaining) {
		numOfBlocks = blocksRemaining;
	}
	
	//Update the bomb count
	public int BombCounter (int bombCounter) {
		bombCount = bombCounter;
		return bombCounter;
	}
	
	//Star counter
	public void StarCounter () {
		starCounter++;
		if(starCounter == 5) {
			AddPoints(5000);
			nextLevelManager.GetComponent<NextLevelManagerScript>().GotBonus();
		} else {
			nextLevelManager.GetComponent<NextLevelManagerScript>().NoBonus();
		}
	}
	
	//Clear the star counter
	public void ClearStarCounter () {
		starCounter = 0;
	}
	
	//A bomb missed so the no miss bonus is lost
	public void NoMissBonusHit () {
		nomissBonus = false;
	}
	
	//Deduct from the height bonus
	public void HeightBonusDeduction () {
		heightBonus -= heightDeduction;
		if(heightBonus < 0) {
			heightBonus = 0;
		}
	}
	
	public int BombingScore () {
		print("BOMB SCORE: " + bombingScore);
		return bombingScore;
	}
	
	//Get the hospital penalty score
	public int HospitalPenalty() {
		return hospitalPenalty;
	}
	
	//Get the no miss bonus
	public int NoMissBonus() {
		if(nomissBonus) {
			nomissValue = 1000;
		} else {
			nomissValue = 0;
		}
		
		return nomissValue;
	}
	
	//Handle height bonus display
	public int HeightBonus() {
		return heightBonus;
	}
	
	public int TotalScore() {
		if(bonusRound) {
			if(bonusRound && bombingScore < 5000) {
				bombingScore = 0;
			}
			return points;
		}
			
		
		return heightBonus + NoMissBonus() + points;
	}
	
	public void updateScore(int score) {
		points = score;
	}
}
