/*
 * Turns touch button presses into weapon drops by the plane. Normal bombs are limited per level by
 * a counter. The A-bomb, cluster, missile and buster weapons each use up one unit of a purchased
 * shop item. Every weapon is refused while SceneManager.LevelEnd is true, and also while the
 * instructions flag is false. In that state a normal-bomb press only removes the instructions
 * object and sets the flag true. Instructions flips the flag, and SceneManager.NextLevelButton and
 * Replay both call it, so the flag's value depends on how many toggles have happened.
 */
using UnityEngine;
using System;

public class TouchControlScript : MonoBehaviour
{

	private GameObject movementScript;
	private GameObject levelEnd;
    public SpriteText abombQuantityLabel;
    public SpriteText clusterQuantityLabel;
    public SpriteText busterQuantityLabel;
    public SpriteText missilesQuantityLabel;
	/// <summary>
	/// Normal bombs dropped so far. ResetBombs sets it back to 0, and each change is shown through
	/// GUIScript.
	/// </summary>
	private int bombCounter;
    private bool bonusRound;
    /// <summary>
    /// The normal bomb limit: 5 on bonus levels, 10 otherwise.
    /// </summary>
    private int bombNum;
    /// <summary>
    /// Weapons fire only while this is true. Start sets it false.
    /// </summary>
    private bool instructions;

    private GameObject instructionsObject;
    //Touch Control
    private static AudioSource missileSound = null;



	void Start ()
	{
        print("iPhone or Android");
        if (missileSound == null)
        {
            missileSound = GameObject.Find("missile release").GetComponent<AudioSource>();
        }
		levelEnd = GameObject.Find("SceneManager");
		movementScript = GameObject.Find("Plane Object");
		bombCounter = 0;
        bonusRound = levelEnd.GetComponent<SceneManager>().BonusLevel();
        if (bonusRound==true)
        {
            bombNum = 5;
        }
        else
        {
            bombNum=10;
        }
        print("NUMBER OF BOMBS: " + bombNum);
        instructions = false;
	}
   /// <summary>
   /// The limit is recomputed on each press from bonusRound, which Instructions refreshes.
   /// </summary>
   public void normalBomb()
    {
        print("NORMAL BOMB");
        if (bonusRound == true)
        {
            bombNum = 5;
        }
        else
        {
            bombNum = 10;
        }

        bool endLevel = levelEnd.GetComponent<SceneManager>().LevelEnd();
        // While the flag is false, a press removes the instructions and flips the flag instead of
        // dropping a bomb.
        if (instructions == false)
        {
            instructionsObject = GameObject.Find("Instructions(Clone)");
            Destroy(instructionsObject);
            movementScript.GetComponent<MovementScript>().InstructionsHide();
            Instructions();
        }
        else
        {
            // For example, on a regular level presses 1 to 10 each drop a bomb. The tenth makes
            // bombCounter equal 10, which calls NoBombs, and later presses do nothing until
            // ResetBombs runs.
            if (endLevel == false && bombCounter<bombNum)
            {
                BombCounter();
                movementScript.GetComponent<MovementScript>().DropBomb();
                
                if (bombCounter == bombNum)
                {
                    movementScript.GetComponent<MovementScript>().NoBombs();
                }
            }
        }

    }


	/// <summary>
	/// All four item weapons follow one pattern. Each fetches its shop record by name and truncates
	/// the quantity. Only if the level is running, at least one unit remains and instructions is
	/// true does it store the quantity minus one, update its label and trigger the plane.
	/// </summary>
	public void Abomb() 
	{
		bool endLevel = levelEnd.GetComponent<SceneManager>().LevelEnd();
        DallaVo.PurchasedItem itemABomb = DallaVo.ShopController.Instance.purchasedItem("abomb");
        int quantitynumber = (int)itemABomb.quantity;
        if (endLevel == false&&quantitynumber > 0)
        {
            if (instructions == false)
            {
                // nothing happens
            }
            else
            {
                print("ABOMB!!!!!!!");
                itemABomb.quantity = quantitynumber-1; //ITEM-1 

                abombQuantityLabel.Text = "" + (int)itemABomb.quantity;

                Camera.mainCamera.GetComponent<CameraMovement>().AbombDrop();   //Bomb down
                movementScript.GetComponent<MovementScript>().DropAbomb();   //Plane turn
            }
        }
    }

    public void Cluster()
    {
        bool endLevel = levelEnd.GetComponent<SceneManager>().LevelEnd();
        DallaVo.PurchasedItem itemCluster = DallaVo.ShopController.Instance.purchasedItem("cluster");
        int quantitynumber = (int)itemCluster.quantity;
        if (endLevel == false && quantitynumber > 0)
        {
            if (instructions == false)
            {
                // nothing happens
            }
            else
            {
                print("Cluster!!!!!!!");
                itemCluster.quantity = quantitynumber-1; //ITEM-1 

                clusterQuantityLabel.Text = "" + (int)itemCluster.quantity;
                movementScript.GetComponent<MovementScript>().DropCluster();

            }
        }
    }

    public void Missiles()
    {
        bool endLevel = levelEnd.GetComponent<SceneManager>().LevelEnd();
        DallaVo.PurchasedItem itemMissile = DallaVo.ShopController.Instance.purchasedItem("missiles");

        int quantitynumber = (int)itemMissile.quantity;

        if (endLevel == false && quantitynumber > 0)
        {
            if (instructions == false)
            {
                // nothing happens
            }
            else
            {
                print("Missiles!!!!!!!");
                // The missile weapon is the only one that plays a sound here.
                missileSound.Play();
                itemMissile.quantity = quantitynumber-1; //ITEM-1 

                missilesQuantityLabel.Text = "" + (int)itemMissile.quantity;
                movementScript.GetComponent<MovementScript>().FireMissile();

            }
        }
    }
    public void Buster()
    {
        bool endLevel = levelEnd.GetComponent<SceneManager>().LevelEnd();
        DallaVo.PurchasedItem itemBuster = DallaVo.ShopController.Instance.purchasedItem("buster");
        
        int quantitynumber = (int)itemBuster.quantity;

        if (endLevel == false && quantitynumber > 0)
        {
            if (instructions == false)
            {
                // nothing happens
            }
            else
            {
                print("Buster!!!!!!!");
                itemBuster.quantity = quantitynumber-1; //ITEM-1 

                busterQuantityLabel.Text = "" + (int)itemBuster.quantity;

                movementScript.GetComponent<MovementScript>().DropBuster();
            }
        }
    }
    
	/// <summary>
	/// GUIScript is fetched from this same GameObject, so this component must sit beside it.
	/// </summary>
	void BombCounter()
	{
		bombCounter ++;
		GetComponent<GUIScript>().BombCounter(bombCounter);
	}

	public void ResetBombs()
	{
		bombCounter = 0;
		GetComponent<GUIScript>().BombCounter(bombCounter);
	}


    /// <summary>
    /// Refreshes bonusRound from SceneManager, which normalBomb uses for the bomb limit, then flips
    /// the instructions flag.
    /// </summary>
    public void Instructions()
    {
        bonusRound = levelEnd.GetComponent<SceneManager>().BonusLevel();
        if (instructions == true)
        {
            instructions = false;
        }
        else
        {
            instructions = true;
        }
    }

    /// <summary>
    /// Clears the bomb count and flips the instructions flag once.
    /// </summary>
    public void Replay()
    {
        ResetBombs();
        Instructions();
    }
    
}
