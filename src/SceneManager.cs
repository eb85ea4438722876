/*
 * Runs the game's level loop. It tracks how many buildings remain and ends a regular level when
 * that count reaches zero, or a bonus level when the plane passes x 1152. It also handles game
 * over. Start fetches four purchased-item records from the shop singleton once. PubStart, which
 * NextLevelButton runs again for each new level, enables each weapon button and writes its
 * quantity label. NextLevel flips bonusLevel on each call, and other scripts read the state
 * through LevelEnd, BonusLevel and levelNumber. GameOver checks the final score against stored
 * preferences and may open a name prompt, whose answer PromptFinished passes to the leaderboard
 * list.
 */
using UnityEngine;
using System;

public class SceneManager : MonoBehaviour

{
	public GameObject leaderBoards;
    public UIActionBtn busterBtn;
    public UIActionBtn clusterBtn;
    public UIActionBtn abombBtn;
    public UIActionBtn missilesBtn;
    public UIPanel nextLevelPanel;
    public UIPanel inGamePanel;
    public UIPanel gameOverPanel;
    public UIPanelManager panelManager;
    public GameObject nextLevelManager;
    public GameObject RefreshBombLabels;
	/// <summary>
	/// Remaining building count. It is set from GameSceneScript, drops by one on each
	/// blockDestroyed call, and Update treats zero or less as the end of a regular level.
	/// </summary>
	private int numberOfBlocks;
	/// <summary>
	/// True from NextLevel until the next PubStart. TouchControlScript reads it through LevelEnd
	/// and refuses weapon input while it is set.
	/// </summary>
	private bool showLevelEnd;
	private GameObject cameraView;
	private float elapsedTime;
	/// <summary>
	/// Counts regular levels only. It goes up in PubStart while bonusLevel is false.
	/// </summary>
	private int levelCounter;
    private bool bonusLevel;
    /// <summary>
    /// False while the last block count read was zero, so Update keeps re-reading until a nonzero
    /// count appears.
    /// </summary>
    private bool buildingNumberInitialised;
    public GameObject planeObject;
    private GameSceneScript sceneScript;
    /// <summary>
    /// These shop records are fetched once in Start and their quantities are read again at every
    /// button or label refresh.
    /// </summary>
    private DallaVo.PurchasedItem itemCluster;
    private DallaVo.PurchasedItem itemBuster;
    private DallaVo.PurchasedItem itemMissiles;
    private DallaVo.PurchasedItem itemAbomb;
    public SpriteText abombQuantity;
    public SpriteText clusterQuantity;
    public SpriteText busterQuantity;
    public SpriteText missileQuantity;
    public GameObject scrollViewScripts;
    /// <summary>
    /// Holds the score from GameOver for PromptFinished, which runs later when the name prompt
    /// closes.
    /// </summary>
    private int gameOverScore;

	void GetNumberOfBuilding()
	{
		numberOfBlocks = sceneScript.NumberOfBlocks();
        if (numberOfBlocks == 0)
        {
            buildingNumberInitialised = false;
        }
        else
        {
            buildingNumberInitialised = true;
        }
	}

	void Start()
	{
        // The lookups must come before PubStart, which reads each item's quantity.
        itemCluster = DallaVo.ShopController.Instance.purchasedItem("cluster");
        itemBuster = DallaVo.ShopController.Instance.purchasedItem("buster");
        itemMissiles = DallaVo.ShopController.Instance.purchasedItem("missiles");
        itemAbomb = DallaVo.ShopController.Instance.purchasedItem("abomb");
		PubStart();
        
	}

	/// <summary>
	/// Sets up each level. NextLevel has already flipped bonusLevel by the time this runs, so the
	/// counter reads 1 for the first level and its bonus level, then 2 for the next regular level.
	/// </summary>
	void PubStart()
	{
        if (!bonusLevel)
        {
            levelCounter++;

        }
		// Clearing this lets TouchControlScript accept weapon presses again.
		showLevelEnd = false;

		// Both lookups are by object name, and GameObject.Find returns null when no object has
		// that name.
		cameraView = GameObject.Find("Camera");
        sceneScript = GameObject.Find("SceneObject").GetComponent<GameSceneScript>();
        // This must follow the sceneScript assignment, which it uses.
        GetNumberOfBuilding();
        // Each weapon button is enabled only when its item quantity is 1 or more.
        if (itemCluster.quantity < 1)
        {
            clusterBtn.controlIsEnabled = (false);
        }
        else
        {
            clusterBtn.controlIsEnabled = (true);
        }

        if (itemBuster.quantity < 1)
        {
            busterBtn.controlIsEnabled = (false);
        }
        else
        {
            busterBtn.controlIsEnabled = (true);
        }
 
        if (itemAbomb.quantity < 1)
        {
            abombBtn.controlIsEnabled = (false);
        }
        else
        {
            abombBtn.controlIsEnabled = (true);
        }

        if (itemMissiles.quantity < 1)
        {
            missilesBtn.controlIsEnabled = (false);
        }
        else
        {
            missilesBtn.controlIsEnabled = (true);
        }

        // The int cast truncates toward zero before the quantity is shown.
        abombQuantity.Text = "" + (int)itemAbomb.quantity;
        clusterQuantity.Text = "" + (int)itemCluster.quantity;
        busterQuantity.Text = "" + (int)itemBuster.quantity;
        missileQuantity.Text = "" +  (int)itemMissiles.quantity;
	}

	void Update()
	{
        // Keeps polling while the last read returned zero.
        if (!buildingNumberInitialised)
        {
            GetNumberOfBuilding();
        };
        
        // The autorotation flags are reset every frame, which keeps the screen orientation fixed.
        iPhoneKeyboard.autorotateToPortrait = false;
        iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
        iPhoneKeyboard.autorotateToLandscapeLeft = false;
        iPhoneKeyboard.autorotateToLandscapeRight = false;
        // NextLevel flips bonusLevel, so on the next frame the other branch's end check applies.
        if (!bonusLevel)
        {
            if (numberOfBlocks <= 0)
            {
                NextLevel();
                print("no blocks");
                print(numberOfBlocks);
            }
        }
        else
        {
            if (planeObject.transform.position.x > 1152)
            {
                print("NEXT LEVEL !!!!!!!!!!!!!!!!!");
                NextLevel();
                // Clears the bonus star tally kept by GUIScript once the bonus level ends.
                cameraView.GetComponent<GUIScript>().ClearStarCounter();
            }
        }


		// The timer wraps to zero each time it reaches 5 seconds.
		elapsedTime += Time.deltaTime;
		if (elapsedTime >= 5)
		{
			elapsedTime=0;
		}
	}



	/// <summary>
	/// Receives a block name as a numeric string, lowers the count and switches the building one
	/// number lower to another animation. For example, "4" finds the object named "3", and if that
	/// object's current animation index is 2, the animation named "12" plays.
	/// </summary>
	public void blockDestroyed(string blockNum)
	{
		numberOfBlocks --;
		cameraView.GetComponent<GUIScript>().BlocksRemaining(numberOfBlocks);

        // Convert.ToInt16 throws on non-numeric text and on values outside the 16-bit range.
        int i = Convert.ToInt16(blockNum) - 1;
        GameObject building = GameObject.Find(i.ToString());
        

        // When no object has that name, only the count changes.
        if (building != null)
        {
            int CurrentSpriteControlElement = building.GetComponent<PackedSprite>().GetCurAnim().index;
            int NewSpriteControlElement = CurrentSpriteControlElement + 10;

        
                building.GetComponent<PackedSprite>().PlayAnim(NewSpriteControlElement.ToString());
        
        }
	}

	public bool LevelEnd()
	{
		return showLevelEnd;
	}

	/// <summary>
	/// Called on a plane collision and goes straight to GameOver.
	/// </summary>
	public void PlaneDestroyed()
	{
		GameOver();
	}

	public int levelNumber()
	{
		return levelCounter;
	}

    public bool BonusLevel()
    {
        return bonusLevel;
    }


    /// <summary>
    /// Forces the next level to be regular and re-reads the block count. It leaves levelCounter and
    /// showLevelEnd unchanged.
    /// </summary>
    public void ReplayLevel()
    {
        bonusLevel = false;
        GetNumberOfBuilding();
    }

	void GameOver()
	{
        nextLevelManager.GetComponent<NextLevelManagerScript>().gameOverUpdate();
        inGamePanel.Dismiss();
        panelManager.BringIn("Game over Panel");
        GameObject[] blocks = GameObject.FindGameObjectsWithTag("BuildingMiddle");
        foreach (GameObject block in blocks)
        {
            Destroy(block);
        };

        // The score comes from the GUIScript on the main camera.
        int score = Camera.mainCamera.GetComponent<GUIScript>().TotalScore();

        gameOverScore = score;
        // Removing before adding keeps exactly one subscription even if GameOver runs more than
        // once, so one prompt never calls PromptFinished twice.
        EtceteraAndroidManager.promptFinishedWithTextEvent -= PromptFinished;
        EtceteraAndroidManager.promptFinishedWithTextEvent += PromptFinished;
        // top 10
        if (score > PlayerPrefs.GetInt("entryScore9"))
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so while no tenth entry is stored,
            // any positive score opens the prompt.
            EtceteraAndroid.showAlertPrompt("New High Score!", "You're in the top 10", "Name", "Ok", "Cancel");
        }

        // The best score is checked separately from the top 10 prompt, and a tie does not replace
        // it.
        if (score > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", score);
            OpenFeintController.ReportScore(score);

        }

	}

    /// <summary>
    /// A null answer from the prompt becomes "Player" before the saved score and name are passed to
    /// the scroll view list.
    /// </summary>
    void PromptFinished(string alias)
    {
        if (alias == null)
        {
            alias = "Player";
            
        }
        scrollViewScripts.GetComponent<PopulateScrollViewScript>().Refresh(gameOverScore, alias);
        Debug.Log("Reporting Local Score");
    }

    /// <summary>
    /// Unsubscribes so the static event no longer calls into this destroyed instance.
    /// </summary>
    void OnDestroy()
    {
        EtceteraAndroidManager.promptFinishedWithTextEvent -= PromptFinished;
    }

	/// <summary>
	/// Update calls this once the level's end condition holds. The showLevelEnd flag it sets blocks
	/// weapon input until PubStart clears it.
	/// </summary>
	public void NextLevel()
	{
        nextLevelManager.GetComponent<NextLevelManagerScript>().scoreUpdate();
        planeObject.GetComponent<MovementScript>().Pause();
		showLevelEnd = true;

        if (!bonusLevel)
        {
            bonusLevel = true;
        }
        else
        {
            bonusLevel = false;
        }
        
        inGamePanel.Dismiss();
        nextLevelPanel.BringIn();
        // The same enable rule as in PubStart, repeated so the next-level panel shows current
        // quantities.
        if (itemCluster.quantity < 1)
        {
            clusterBtn.controlIsEnabled = (false);
        }
        else
        {
            clusterBtn.controlIsEnabled = (true);
        }

        if (itemBuster.quantity < 1)
        {
            busterBtn.controlIsEnabled = (false);
        }
        else
        {
            busterBtn.controlIsEnabled = (true);
        }

        if (itemAbomb.quantity < 1)
        {
            abombBtn.controlIsEnabled = (false);
        }
        else
        {
            abombBtn.controlIsEnabled = (true);
        }

        if (itemMissiles.quantity < 1)
        {
            missilesBtn.controlIsEnabled = (false);
        }
        else
        {
            missilesBtn.controlIsEnabled = (true);
        }
        RefreshBombLabels.GetComponent<QuantityLabelsScript>().Refresh();
        abombQuantity.Text = "" + (int)itemAbomb.quantity;
        clusterQuantity.Text = "" + (int)itemCluster.quantity;
        busterQuantity.Text = "" + (int)itemBuster.quantity;
        missileQuantity.Text = "" +  (int)itemMissiles.quantity;
	}

    /// <summary>
    /// Sets up and starts the following level. The Instructions call toggles TouchControlScript's
    /// flag, old blocks and stars are destroyed, a new level is generated, state is reset, and the
    /// plane resumes.
    /// </summary>
    void NextLevelButton()
	{
		cameraView.GetComponent<TouchControlScript>().Instructions();
		// Object.Destroy takes effect after the current frame, so these objects still exist for
		// the rest of this method.
		GameObject[] blocks = GameObject.FindGameObjectsWithTag("BuildingMiddle");
		foreach (GameObject block in blocks)
		{
			Destroy(block);
		};
        GameObject[] stars = GameObject.FindGameObjectsWithTag("Star");
        foreach (GameObject star in stars)
        {
            Destroy(star);
        };
        sceneScript.Level();//Generate New Level
        // This runs after Level so the block count is read from the new level.
        PubStart();
        cameraView.GetComponent<GUIScript>().PubStart();
        cameraView.GetComponent<TouchControlScript>().ResetBombs();
        
        print("LEVEL COMPLETE");
        nextLevelPanel.Dismiss();
        inGamePanel.BringIn();
        
		// DamagedCity objects are removed only here, after the new level has been set up.
		GameObject[] smBuildings = GameObject.FindGameObjectsWithTag("DamagedCity");
		foreach (GameObject smBuilding in smBuildings)
		{
			Destroy(smBuilding);
		};
        cameraView.GetComponent<CameraMovement>().AbombFalse();
		planeObject.GetComponent<MovementScript>().Unpause();
        RefreshLabels();
	}

	/// <summary>
	/// Public so other scripts can redisplay the four item quantities, truncated to int.
	/// </summary>
	public void RefreshLabels()
	{
        abombQuantity.Text = "" + (int)itemAbomb.quantity;
        clusterQuantity.Text = "" +(int)itemCluster.quantity;
        busterQuantity.Text = "" + (int) itemBuster.quantity;
        missileQuantity.Text = "" + (int)itemMissiles.quantity;
	}
}
