using UnityEngine;

public class MovementScript : MonoBehaviour {
	public GameObject planeObject;
	private bool resetBombs = false;
	private PackedSprite planeTurningSprite;
	private PackedSprite planeWithBombsSprite;
	private PackedSprite planeNoBombsSprite;
	private GameObject planeTurningObject;
	private GameObject planeWithBombsObject;
	private GameObject planeNoBombsObject;
	public GameObject cameraObject;
	private bool showPlaneWithBombs = false;
	private bool showPlaneTurning = false;
	private float moveForward;
	private float moveDown;
	private float amountMoved;
	public float descentSpeed;
	public float descentDistance;
	public float moveSpeed;
	public int leftTurningPoint;	
	public int rightTurningPoint;	
	public Vector3 turnPos;
	private bool movingRight;
	private bool turning = false;
	private bool nobombs = false;
	private bool bonusRound = false;	
	private GameObject sceneManager;
	private bool instructions;
	private bool pauseState;
	
	
	private string planeChoice;
	// Use this for initialization
	public void Start () {
		
		int plane = PlayerPrefs.GetInt("planeSelected");
		print("Plane selected: " + plane);
		
		switch (plane)
		{
			case 0: planeChoice = "Default";
			break;
			case 1: planeChoice = "England";
			break;
			case 2: planeChoice = "USA";
			break;
			case 3: planeChoice = "Australia";
			break;
			case 4: planeChoice = "Germany";
			break;
			case 5: planeChoice = "France";
			break;
			case 6: planeChoice = "Italy";
			break;
			case 7: planeChoice = "Canada";
			break;
			case 8: planeChoice = "Japan";
			break;
			case 9: planeChoice = "Camo";
			break;
			case 10: planeChoice = "Heart";
			break;
			case 11: planeChoice = "Flame";
			break;
			
			default: planeChoice = "Default";
			break;
		}
		
		print("Plane Choice: " + planeChoice);
		
		
		
		// create the plane objects from the resources folder
		planeTurningObject = (GameObject) Instantiate(Resources.Load(planeChoice + " Turning", typeof(GameObject)));
		planeWithBombsObject = (GameObject) Instantiate(Resources.Load(planeChoice + " Bombs", typeof(GameObject)));
		planeNoBombsObject = (GameObject) Instantiate(Resources.Load(planeChoice + " NoBombs", typeof(GameObject)));
		
		// set the planes parent
		planeTurningObject.transform.parent = planeObject.transform;
		planeWithBombsObject.transform.parent = planeObject.transform;
		planeNoBombsObject.transform.parent = planeObject.transform;
		
		// set the planes position
		planeTurningObject.transform.position = planeObject.transform.position;
		planeWithBombsObject.transform.position = planeObject.transform.position;
		planeNoBombsObject.transform.position = planeObject.transform.position;
		
		// get the sprite components
		planeTurningSprite = planeTurningObject.GetComponent<PackedSprite>();
		planeWithBombsSprite = planeWithBombsObject.GetComponent<PackedSprite>();
		planeNoBombsSprite = planeNoBombsObject.GetComponent<PackedSprite>();
	}

	public void PubStart () {
		
		sceneManager = GameObject.Find("SceneManager");
		
		// Sets up script for new game
		print(bonusRound);
		resetBombs = false;
		
		// Sets up the scripts initial state
		planeWithBombsObject.active = true;
		planeNoBombsObject.active = false;
		planeTurningObject.active = false;
		movingRight = true;
		turning = false;
		nobombs = false;
		amountMoved = 0;
		transform.Translate(Vector3.right);
		
		bonusRound = sceneManager.GetComponent<SceneManager>().BonusLevel();
		instructions = true;
	}
	
	void Update () 
	{
		if(!pauseState && !instructions)
			{
				if(bonusRound) // bonus
				{
					gameObject.transform.localScale = new Vector3(0.8f,0.8f,1);			
					moveForward = moveSpeed * Time.deltaTime;
					transform.Translate(Vector3.right * moveForward);
				}
				
				else
				{
					if(!turning && movingRight) //Just Flying along level
					{
						// if the plane with bomb object is not active then set it active and play its animation, also do the same with the other two planes
						if(!planeWithBombsObject.active)
						{
							gameObject.transform.localScale = new Vector3(0.8f,0.8f,1);
							planeWithBombsObject.active = true;
							planeWithBombsSprite.PlayAnim(0);
							planeTurningObject.active = false;
							planeTurningSprite.StopAnim();
						}
						
						moveForward = moveSpeed * Time.deltaTime;
						transform.Translate(Vector3.right * moveForward);
						
						//Has it reached the end of the screen then prepare to turn
						if(gameObject.transform.position.x > rightTurningPoint)
						{
							resetBombs = true;
							turning = true;
							turnPos = transform.position;
						}
					}
					
					else if(turning && movingRight) //turn around right
					{
						// as above
						if(!planeTurningObject.active)
						{
							planeTurningObject.active = true;
							planeTurningSprite.PlayAnim(0);
							planeWithBombsObject.active = false;
							planeWithBombsSprite.StopAnim();
							planeNoBombsObject.active = false;
							planeNoBombsSprite.StopAnim();
						}
						
						// calcualte how far to move down this update
						moveDown = descentSpeed * Time.deltaTime;
						
						// keep track of how far the plane has moved while turning
						amountMoved = amountMoved + moveDown;
						
						// convert the amount the plane has moved down into a number between 0 and 1, so it can be used for the sin function 
						float sin = amountMoved / descentDistance;
						float sinMove = (Mathf.Sin(sin * Mathf.PI) * descentDistance);
						
						// if the plane has not moved the required amount then move it down 
						if(amountMoved < descentDistance)
						{
						transform.position = turnPos + new Vector3(sinMove,-amountMoved);
						}
						
						// otherwise end the turn
						else
						{
							amountMoved = 0;
							movingRight = false;
							turning = false;
						}
					}
					
					else if(!turning && !movingRight) //Just Flying along level left
					{
						// as above but changing the objects scale to face 180 degrees from origional
						if(!planeWithBombsObject.active)
						{
							gameObject.transform.localScale = new Vector3(-0.8f,0.8f,1);
							planeWithBombsObject.active = true;
							planeWithBombsSprite.PlayAnim(0);
							planeTurningObject.active = false;
							planeTurningSprite.StopAnim();
						}
						
						moveForward = moveSpeed * Time.deltaTime;
						transform.Translate(Vector3.left * moveForward);
						
						// has it reach the end of the screen then prepare for the left turn
						if(gameObject.transform.position.x < leftTurningPoint)
						{
							resetBombs = true;
							turning = true;
							turnPos = transform.position;
						}
					}
					
					else if(turning && !movingRight) //turn around left
					{
						
						// as above
						if(!planeTurningObject.active)
						{
							planeTurningObject.active = true;
							planeTurningSprite.PlayAnim(0);
							planeWithBombsObject.active = false;
							planeWithBombsSprite.StopAnim();
							planeNoBombsObject.active = false;
							planeNoBombsSprite.StopAnim();
						}
						
						// calculate how far the plane needs to move
						moveDown = descentSpeed * Time.deltaTime;
						
						// keep track of how far the plane has moved while turning
						amountMoved = amountMoved + moveDown;
						
						// calculate a seed for the sin funtion
						float sin = amountMoved / descentDistance;
						float sinMove = (Mathf.Sin(sin * Mathf.PI) * descentDistance);
						
						// if the plane has not move the correct amoutn while turning the move the plane down
						if(amountMoved < descentDistance)
						{
						transform.position = turnPos + new Vector3(-sinMove,-amountMoved);
						}
						
						// otherwise end the turn sequence
						else
						{
							amountMoved = 0;
							movingRight = true;
							turning = false;
						}
					}
				
					// while turning around the intial touch sphere control location is incorrect, this calls the function to reset the touch points
					if(turning && resetBombs)
					{
						cameraObject.GetComponent<TouchControlScript>().ResetBombs();
						nobombs = false;
						resetBombs=false;
					}
					
					// if hit a no bomb area select the appropriate plane sprite
					if(nobombs)
					{
						planeWithBombsObject.active = false;
						planeNoBombsObject.active = true;
					}
				}
		}		
	}
	
	public void ResetPlane()
	{
		
	}
	
	public void DropBomb()
	{
	
		GameObject bomb = (GameObject)Instantiate(Resources.Load("Bomb",typeof(GameObject)));
		bomb.transform.position = planeWithBombsObject.transform.position;
		bomb.transform.localScale = new Vector3(0.8f,0.8f,1);
		
		if(!movingRight)
		{
			bomb.transform.localScale = new Vector3(-0.8f,0.8f,1);
		}
		
	}
	
	public void FireMissile()
	{
	
		GameObject missile = (GameObject)Instantiate(Resources.Load("Missile",typeof(GameObject)));
		missile.transform.position = planeWithBombsObject.transform.position;
		missile.transform.localScale = new Vector3(0.8f,0.8f,1);
		
		if(!movingRight)
		{
			missile.transform.localScale = new Vector3(-0.8f,0.8f,1);
		}
		
	}
	
	public void DropAbomb()
	{
		GameObject abomb = (GameObject)Instantiate(Resources.Load("Abomb",typeof(GameObject)));
		abomb.transform.position = planeWithBombsObject.transform.position;
		abomb.transform.localScale = new Vector3(0.8f,0.8f,1);
		
		if(!movingRight)
		{
			abomb.transform.localScale = new Vector3(-0.8f,0.8f,1);
		}
	}
	
	public void DropCluster()
	{
		GameObject cluster = (GameObject)Instantiate(Resources.Load("Cluster",typeof(GameObject)));
		cluster.transform.position = planeWithBombsObject.transform.position;
		cluster.transform.localScale = new Vector3(0.8f,0.8f,1);
		
		if(!movingRight)
		{
			cluster.transform.localScale = new Vector3(-0.8f,0.8f,1);
		}
	}
	
	public void DropBuster()
	{
		GameObject buster = (GameObject)Instantiate(Resources.Load("Buster",typeof(GameObject)));
		buster.transform.position = planeWithBombsObject.transform.position;
		buster.transform.localScale = new Vector3(0.8f,0.8f,1);
		
		if(!movingRight)
		{
			buster.transform.localScale = new Vector3(-0.8f,0.8f,1);
		}
	}
	
	public void InstructionsHide()
	{
		instructions = false;
	}
	
	public void Pause()
	{
		pauseState = true;
	}
	public void Unpause()
	{
		pauseState = false;
	}
	
	public bool MovingRight()
	{
		return movingRight;
	}
	
	public void NoBombs()
	{
		nobombs = true;
	}
}
