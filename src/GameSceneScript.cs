/*
 * Builds the level's skyline of stacked block sprites and keeps enough state to rebuild the same
 * layout on replay. Level gets the bonus flag and level number from the SceneManager object and
 * steps up counts and heights, or restores them from replayVariables when ReplayLevel has set the
 * replay flag. It then calls Start, which fills 22 columns, randomly shuffles their heights and
 * types, and instantiates bottom, middle and top sprites for each column. On a fresh build Start
 * records every column height into replayVariables, so a later replay redraws the same heights.
 * Start clears the replay flag at the end. NumberOfBlocks and BonusBuildings report counts derived
 * from the same fields.
 */
using UnityEngine;

public class GameSceneScript : MonoBehaviour {
	
	/// <summary>
	/// Snapshot of the parameters chosen on a fresh build, read back by Level and Start when
	/// replaying; height holds one stack height per column index.
	/// </summary>
	public struct ReplayVaribles {
		public int maxBuildingHeight;
		public int minBuildingHeight;
		public int numberOfBuildings;
		public int initializedBuildingHeight;
		public int numHospitals;
		public int numBonusBuildings;
		public int initializedBonusBuildingHeight;
		public int initializedHospitalBuildingHeight;
		public int levelNum;
		public int totalNumBuildings;
		public int[] height;
	}
	/// <summary>
	/// A struct field, so the assignments in Level and Start modify this stored instance in place.
	/// </summary>
	public ReplayVaribles replayVariables = new ReplayVaribles();
	
	// GameObject
	private GameObject sceneManager;
	
	// GameObject
	public GameObject plane;
	public GameObject cam;
	
	/// <summary>
	/// Upper bound for the random height shuffle in Start; a normal level raises it by one, and
	/// from level 2 on it stops rising at 11.
	/// </summary>
	public int maxBuildingHeight;
	public int minBuildingHeight;
	/// <summary>
	/// Count of ordinary columns; Start sets it to 22 minus bonus and hospital columns, and they
	/// fill the front of the building array before the swap step.
	/// </summary>
	private int numberOfBuildings;
	public int initializedBuildingHeight;
	
	// Hospital
	private int numHospitals;
	/// <summary>
	/// In a bonus round the first five columns become type 9 targets and the next eleven type 8, so
	/// 16 columns get height 5.
	/// </summary>
	private int bonusRoundTargets = 5;
	private int bonusRoundHospitals = 11;

	// Numbers of buildings that are bonus buildings
	private int numBonusBuildings;
	private int initializedBonusBuildingHeight;
	private int initializedHospitalBuildingHeight;
	public int blockX;
	public int blockY;
	public int blockZ;
	public float scaleBy;
	private int levelNum;
	private bool bonusRound;
	
	private int randAnim;
	/// <summary>
	/// Sprite-name counters: each column's names start at the next multiple of 100 and rise by one
	/// per block, so the third block of column 2 is named 202.
	/// </summary>
	private int rowCounter;
	private int heightCounter;
	private int numBlocks;
	
	/// <summary>
	/// Set by ReplayLevel before Level runs, read by both Level and Start, and cleared at the end
	/// of Start.
	/// </summary>
	private bool replayLevel;
	
	/// <summary>
	/// Destroys the existing BuildingMiddle-tagged blocks and Star objects, flags a replay,
	/// rebuilds through Level, then calls Replay on the camera's GUIScript.
	/// </summary>
	public void ReplayLevel()
	{
		GameObject[] building2;
		building2 = GameObject.FindGameObjectsWithTag("BuildingMiddle");
		foreach (GameObject t2 in building2)
			Destroy(t2);
		
		GameObject[] star;
		star = GameObject.FindGameObjectsWithTag("Star");
		foreach (GameObject t2 in star)
			Destroy(t2);
		
		// Must be set before Level so that Level and Start both take their replay branches.
		replayLevel = true;
				
		Level();
		cam.GetComponent<GUIScript>().Replay();
	}
	
	public void Level()
	{
		Debug.Log("entering level");
		if(replayLevel){
			Debug.Log("replayvaribles");
			// Replay path restores the saved counts and heights and forces a normal round,
			// whatever bonus state the scene manager reports.
			sceneManager.GetComponent<SceneManager>().ReplayLevel();
			bonusRound = false;
			initializedBonusBuildingHeight = replayVariables.initializedBonusBuildingHeight;
			initializedBuildingHeight = replayVariables.initializedBuildingHeight;
			initializedHospitalBuildingHeight = replayVariables.initializedHospitalBuildingHeight;
			numHospitals = replayVariables.numHospitals;
			numBonusBuildings = replayVariables.numBonusBuildings;
			maxBuildingHeight = replayVariables.maxBuildingHeight;
			levelNum = replayVariables.levelNum;	
		}else{
			// Fresh path: from level 2 on, all three heights rise by one and the hospital, bonus
			// and max counts rise by one while below 11 (10 becomes 11, then stays); level 1 fixes
			// bonus height at 3 and clears hospitals; levels below 1 clear both counts. Bonus
			// rounds change nothing.
			bonusRound = sceneManager.GetComponent<SceneManager>().BonusLevel();
			levelNum = sceneManager.GetComponent<SceneManager>().levelNumber();
			if(!bonusRound){
				if(levelNum > 1){
					initializedBuildingHeight++;	
					initializedBonusBuildingHeight++;	
					initializedHospitalBuildingHeight++;	
					if(numHospitals < 11)
						numHospitals++;
					if(numBonusBuildings < 11)
						numBonusBuildings++;
					if(maxBuildingHeight < 11)
						maxBuildingHeight++;
				}else if(levelNum==1){
					initializedBuildingHeight++;
					initializedBonusBuildingHeight = 3;
					maxBuildingHeight++;
					numHospitals = 0;
					numBonusBuildings++;
				}else{
					maxBuildingHeight++;
					initializedBuildingHeight++;
					numHospitals = 0;
					numBonusBuildings = 0;
				}
			}else{
				//bonus round variables
			}		
		}
		
		// Start doubles as the build routine, so every level runs the whole layout below again.
		Start();
	}
	
	/// <summary>
	/// Rebuilds with the current fields unchanged, without stepping the level.
	/// </summary>
	public void GameOver(){
		Start();
	}
	
	// Use this for initialization
	void Start () {
		// Also runs as Unity's first-frame callback; that first run sets sceneManager, which Level
		// needs.
		Debug.Log("entering Start");
		plane.GetComponent<MovementScript>().PubStart();
		
		sceneManager = GameObject.Find("SceneManager");
		rowCounter = 0;
		heightCounter = 0;
		
		plane.active = true;
		plane.transform.position = new Vector3(-564.0360f,33.74689f,46.837f);
		cam.transform.position = new Vector3(33.25787f, -53.0918f, -15.896f);
		
		// Number of Buildings
		numberOfBuildings = 22-(numBonusBuildings+numHospitals);
		int total_buildings;
		// Replay reuses the saved total; a fresh build instead snapshots the values Level chose.
		if(replayLevel){
			total_buildings = replayVariables.totalNumBuildings;
		}else{
			total_buildings = numberOfBuildings + numBonusBuildings + numHospitals;
			replayVariables.totalNumBuildings = total_buildings;
			//set replay variables
			replayVariables.initializedBonusBuildingHeight = initializedBonusBuildingHeight;
			replayVariables.initializedBuildingHeight = initializedBuildingHeight;
			replayVariables.initializedHospitalBuildingHeight = initializedHospitalBuildingHeight;
			replayVariables.numHospitals = numHospitals;
			replayVariables.numBonusBuildings = numBonusBuildings;
			replayVariables.maxBuildingHeight = maxBuildingHeight;
			replayVariables.levelNum = levelNum;
		}
		BuildingInfo[] building = new BuildingInfo[total_buildings];
		
		// Only a fresh build allocates a new height record; a replay reads the one saved by the
		// build it repeats.
		if(!replayLevel)
			replayVariables.height = new int[total_buildings];
			
		for(int i=0; i < total_buildings; i++)
		{
			building[i] = new BuildingInfo();
		}

		// Initial fill by group: ordinary columns first, then bonus, then hospitals. Level 2 gives
		// the bonus height to every non-ordinary column, and levels below 2 give the base height
		// to all. In a bonus round only the first 16 entries are set.
		if(bonusRound){
			for(int i=0; i < (bonusRoundHospitals + bonusRoundTargets); i++)
			{
				building[i].height = 5;
			}
		//new level
		}else if(levelNum>2){
			for(int i=0; i < numberOfBuildings; i++)
			{
				building[i].height = initializedBuildingHeight;
			}
			for(int i=numberOfBuildings; i < (numberOfBuildings+numBonusBuildings); i++)
			{
				building[i].height = initializedBonusBuildingHeight;
			}
			for(int i=(numberOfBuildings+numBonusBuildings); i < total_buildings; i++)
			{
				building[i].height = initializedHospitalBuildingHeight;
			}
		}else if(levelNum == 2){
			for(int i=0; i < numberOfBuildings; i++)
			{
				building[i].height = initializedBuildingHeight;
			}
			for(int i=numberOfBuildings; i < total_buildings; i++)
			{
				building[i].height = initializedBonusBuildingHeight;
			}
		}else{
			for(int i=0; i < total_buildings; i++)
			{
				building[i].height = initializedBuildingHeight;
			}
		}
		
		// Moves one block between two random ordinary columns, 100 times, so their total block
		// count is kept. A move is skipped if the donor would drop below one block or the receiver
		// is at maxBuildingHeight. The integer Random.Range excludes its upper bound, so only
		// indices below numberOfBuildings are drawn.
		if(!bonusRound){
			for(int i=0; i < 100; i ++)
			{
				int buildingNumber1 = Random.Range(0, numberOfBuildings); 
				int buildingNumber2 = Random.Range(0, numberOfBuildings); 
			
				//its ok the shadow buildings are stacked here too
				if( building[buildingNumber1].height >= 2 
					&& building[buildingNumber2].height < maxBuildingHeight)
				{
					building[buildingNumber1].height--;
					building[buildingNumber2].height++;
				}
			}
		}else{
			for(int i=0; i < 100; i ++)
			{
				// Bonus shuffle draws from all columns and keeps every donor at two blocks or
				// more.
				int buildingNumber1 = Random.Range(0, total_buildings); 
				int buildingNumber2 = Random.Range(0, total_buildings); 
			
				//its ok the shadow buildings are stacked here too
				if( building[buildingNumber1].height >= 3 
					&& building[buildingNumber2].height < maxBuildingHeight)
				{
					building[buildingNumber1].height--;
					building[buildingNumber2].height++;
				}
			}
		}
			
		//handle different types of buildings
		if(bonusRound){
			for(int i=0; i < total_buildings; i++)
			{
				if(i < bonusRoundTargets){
					building[i].type = 9;
				}else{
					building[i].type = 8;	
				}
			}
		}else{
			for(int i=0; i < total_buildings; i++)
			{
				if(i < numberOfBuildings){
					building[i].type = (int)(Random.value * 8);
				}else if(i < (numberOfBuildings+numBonusBuildings) ){
					building[i].type = 9;	
				}else if(i < total_buildings){
					building[i].type = 8;	
				}
			}
		}
		
		//swap around the bonus buildings
		if(bonusRound){
			for(int i=0; i < 100; i ++)
			{
				int buildingNumber1 = Random.Range(0, bonusRoundTargets); 
				int buildingNumber2 = Random.Range(0, bonusRoundTargets+bonusRoundHospitals-1); 
			
				//swap the Info in the building array;
				BuildingInfo[] temp = new BuildingInfo[3];
				temp[0] = building[buildingNumber1];
				temp[1] = building[buildingNumber2];
				building[buildingNumber1] = temp[1];
				building[buildingNumber2] = temp[0];
			}
		}else if(numberOfBuildings != total_buildings){
			for(int i=0; i < 100; i ++)
			{
				int buildingNumber1 = Random.Range(numberOfBuildings, (total_buildings-1)); 
				int buildingNumber2 = Random.Range(0, total_buildings); 
			
				//swap the Info in the building array;
				BuildingInfo[] temp = new BuildingInfo[3];
				temp[0] = building[buildingNumber1];
				temp[1] = building[buildingNumber2];
				building[buildingNumber1] = temp[1];
				building[buildingNumber2] = temp[0];
			}
		}
		
		Debug.Log("total buidings "+total_buildings); 
		//create the buildings from BuildingInfo
		for(int i =0; i < total_buildings;i++)
		{
			// On replay the saved height overrides the shuffled one, so heights repeat exactly
			// while types and swaps are still drawn afresh.
			if(replayLevel)
				building[i].height = replayVariables.height[i];
			
			for (int j=0;j<(building[i].height);j++)
			{
				// Written inside the block loop, so a zero-height column keeps the array's default
				// 0.
				if(!replayLevel)
					replayVariables.height[i] = building[i].height;
				
				// BottomMiddleTop
				PackedSprite packedSpritePtr;
				// Block 0 uses the bottom sprite, the last block the top sprite, and any block
				// between uses the middle one. A one-block column gets only a bottom sprite. Type
				// 8 or 18 blocks are named hospital, and the rest take the counter.
				if(j==0)
				{	
					packedSpritePtr = (PackedSprite)Instantiate(Resources.Load("BuildingBottom", typeof(PackedSprite)));
					// max building height is 11
					if(building[i].type == 18){
						packedSpritePtr.name = "hospital";
					}else if(building[i].type == 8){
						packedSpritePtr.name = "hospital";
					}else{
						packedSpritePtr.name = ""+heightCounter;
					}
					packedSpritePtr.PlayAnim(building[i].type);
					heightCounter++;
					
				}else if(j==(building[i].height-1))
				{	
					packedSpritePtr = (PackedSprite)Instantiate(Resources.Load("BuildingTop", typeof(PackedSprite)));
					if(building[i].type == 18){
						packedSpritePtr.name = "hospital";
					}else if(building[i].type == 8){
						packedSpritePtr.name = "hospital";
					}else{
						packedSpritePtr.name = ""+heightCounter;
					}
					packedSpritePtr.PlayAnim(building[i].type);
					
					heightCounter++;
				}
				else
				{
					packedSpritePtr = (PackedSprite)Instantiate(Resources.Load("BuildingMiddle", typeof(PackedSprite)));
					if(building[i].type == 18){
						packedSpritePtr.name = "hospital";
					}else if(building[i].type == 8){
						packedSpritePtr.name = "hospital";
					}else{
						packedSpritePtr.name = ""+heightCounter;
					}
					
					packedSpritePtr.PlayAnim(building[i].type);
					
					heightCounter++;
				}			
				
				//this gets the position of the object that all building relative positions
				//are based around (originally a wall off screen)
				Vector3 basepos = GameObject.FindGameObjectWithTag("SceneObject").transform.position;
				
				// Columns sit blockX*scaleBy apart and blocks blockY*scaleBy apart; a top sprite
				// is lifted by a further 16*scaleBy. With blockY 32 and scaleBy 1, the top of a
				// four-block column sits at base y + 96 + 16.
				if(j==(building[i].height-1) && j != 0)
				{
					packedSpritePtr.transform.position = new Vector3(basepos.x + blockX * scaleBy * i,
						basepos.y + blockY * scaleBy *  j + 16 * scaleBy, blockZ);
					packedSpritePtr.transform.localScale = new Vector3(scaleBy,scaleBy,1);
					
					// Only type 9 columns taller than one block get a star, placed 32*scaleBy
					// above the top sprite and 5 units lower in z.
					if(building[i].type == 9)
					{
						PackedSprite packedStarSpritePtr = (PackedSprite)Instantiate
							(Resources.Load("Star", typeof(PackedSprite)));
						packedStarSpritePtr.transform.position = new Vector3(
							basepos.x + blockX * scaleBy * i,
							basepos.y + blockY * scaleBy *  j + 16 * scaleBy + 32 * scaleBy, blockZ-5);
						packedStarSpritePtr.transform.localScale = new Vector3(scaleBy,scaleBy,1);
					}
				}
				else
				{
					packedSpritePtr.transform.position = new Vector3(basepos.x + blockX * scaleBy * i,
						basepos.y + blockY * scaleBy *  j, blockZ);
					packedSpritePtr.transform.localScale = new Vector3(scaleBy,scaleBy,1);

				}
				Debug.Log("creating buildings");

			}
			
			// The next column's names start at the next hundred.
			rowCounter += 100;
			heightCounter = rowCounter;
	
		}
		
		GameObject instructions = (GameObject)Instantiate(Resources.Load("Instructions", typeof(GameObject)));
		// Instructions show animation 7 in a bonus round and the level number below level 7;
		// otherwise no animation is chosen here.
		if(bonusRound){
			instructions.GetComponent<PackedSprite>().PlayAnim(7);
		}else if(levelNum < 7){
			instructions.GetComponent<PackedSprite>().PlayAnim(levelNum);
		}
		
		// Cleared last, so any later Level or GameOver call takes the fresh path.
		if(replayLevel)
			replayLevel = false;
	}
	
	/// <summary>
	/// Uses the initial group heights of ordinary and bonus columns, not hospitals. For example, 3
	/// bonus columns of height 4 and 19 ordinary of height 2 give 12 + 38 = 50.
	/// </summary>
	public int NumberOfBlocks(){
		
		numBlocks = initializedBonusBuildingHeight * numBonusBuildings
			+ numberOfBuildings * initializedBuildingHeight;
		
		return numBlocks;
	}
	
	public int BonusBuildings(){
		return numBonusBuildings;	
	}
}
