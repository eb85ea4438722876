/*
 * Keeps a local top-ten score table in PlayerPrefs under entryScore0–9 and entryAlias0–9 and shows
 * it on ten text labels. Populate loads the stored rows and redraws the labels. Refresh inserts a
 * new score at its ranked place and saves, and the save reloads through Populate, so the labels
 * update after every insert. Unset keys read as 0 and an empty alias.
 */
using UnityEngine;

public class PopulateScrollViewScript : MonoBehaviour {

	public UIScrollList scrollList;

	private const int NUM_HIGHSCORES = 10;

	public struct LeaderBoardData{
		public int score;
		public  string alias;
	};
	
	public bool seen;
	public LeaderBoardData[] entryNewData;
	public LeaderBoardData[] entryCurrentData;
	
	public SpriteText spriteText1, spriteText2, spriteText3, spriteText4, spriteText5, spriteText6, spriteText7, spriteText8, spriteText9, spriteText10; 
	
	// Use this for initialization
	void Start () {
		entryNewData = new LeaderBoardData[NUM_HIGHSCORES];
		entryCurrentData = new LeaderBoardData[NUM_HIGHSCORES];
		Populate();

	}
	
	public void Populate(){
		for(int i = 0; i < entryCurrentData.Length; i++){
			entryCurrentData[i].score = PlayerPrefs.GetInt("entryScore" + i);
			entryCurrentData[i].alias = PlayerPrefs.GetString("entryAlias" + i);
		}
		
		// Array assignment copies the reference, so from here on both fields name one array.
		entryNewData = entryCurrentData;
		
		RefreshSpriteText();
		
	}
	
	public void Refresh(int newEntry, string newAlias){
		int newPosition = NUM_HIGHSCORES;
		// This snapshot is taken before any write because the two fields share one array after
		// Populate, and shifting rows in place would overwrite rows that still have to be copied.
		LeaderBoardData[] previousData = (LeaderBoardData[])entryCurrentData.Clone();
		
		// Scanning upward keeps the highest slot whose score is beaten: with scores 90, 70, 50 and
		// a new 60, the position is 2. A tie does not beat, so the new row goes below the existing
		// one; beating no row leaves 10 and the table unchanged.
		for(int i = entryNewData.Length - 1; i >= 0; i--){

			if(newEntry > entryCurrentData[i].score){
				newPosition = i;
			}
		}
		
		for(int j = 0; j < entryNewData.Length; j++){
			if(j == newPosition){
				entryNewData[j].score = newEntry;
				
				// The alias limit reuses the table size, so names over 10 characters keep their
				// first 10 characters followed by "..".
				if(newAlias.Length > NUM_HIGHSCORES){
					entryNewData[j].alias = newAlias.Substring(0,NUM_HIGHSCORES) + "..";
				}
				else{
					entryNewData[j].alias = newAlias;
				}
			}
			else if(j > newPosition){
				// Rows below the new one move down by one place, and the old tenth row falls off.
				entryNewData[j] = previousData[j-1];
			}
			else if(j < newPosition){
				entryNewData[j] = previousData[j];
			}
		}
		
		StoreData();
		
	}
	
	public void RefreshSpriteText(){
		spriteText1.Text = "1. " + entryNewData[0].alias + "     " + entryNewData[0].score;
		spriteText2.Text = "2. " + entryNewData[1].alias + "     " + entryNewData[1].score;
		spriteText3.Text = "3. " + entryNewData[2].alias + "     " + entryNewData[2].score;
		spriteText4.Text = "4. " + entryNewData[3].alias + "     " + entryNewData[3].score;
		spriteText5.Text = "5. " + entryNewData[4].alias + "     " + entryNewData[4].score;
		spriteText6.Text = "6. " + entryNewData[5].alias + "     " + entryNewData[5].score;
		spriteText7.Text = "7. " + entryNewData[6].alias + "     " + entryNewData[6].score;
		spriteText8.Text = "8. " + entryNewData[7].alias + "     " + entryNewData[7].score;
		spriteText9.Text = "9. " + entryNewData[8].alias + "     " + entryNewData[8].score;
		spriteText10.Text = "10. " + entryNewData[9].alias + "     " + entryNewData[9].score;		
	}
	
	private void StoreData(){
		Debug.Log("Saving data");
		for(int i = 0; i < entryNewData.Length; i++){
			PlayerPrefs.SetInt("entryScore" + i, entryNewData[i].score);
			PlayerPrefs.SetString("entryAlias" + i, entryNewData[i].alias);			
		}
		
		
		PlayerPrefs.Save();
		Populate();
	}
}
