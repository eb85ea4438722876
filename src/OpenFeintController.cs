/*
 * Wraps the OpenFeint facade for the leaderboard, the achievements and the dashboard, and keeps
 * the controller of the level last loaded alive across scene loads. The facade lives in a static
 * field that is created in Start, so the static helpers Init, ReportScore and ViewDashboard work
 * only after an instance's Start has run.
 * GetHighScores reads leaderboard entries through Android Java objects
 * and writes one ranked line per entry into the assigned scroll list. Init, ReportScore and
 * ViewDashboard skip their work when running in the editor.
 */
using UnityEngine;
using System.Collections;

public class OpenFeintController : MonoBehaviour {

	private static OpenFeintFacade openFeint;
	private const string appName = "Paper Glider Bomber";
	private const string key = "YOUR_OPENFEINT_KEY";
	private const string secret = "YOUR_OPENFEINT_SECRET";
	private const string id = "YOUR_OPENFEINT_APP_ID";
	private const string leaderboardID = "YOUR_LEADERBOARD_ID";
	
	/// <summary>
	/// Holds the latest instance to wake; it destroys the whole GameObject of the one before, so only
	/// one controller survives scene loads.
	/// </summary>
	private static OpenFeintController instance;
	
	public UIScrollList scrollList;
	public UIListItemContainer listContainer;
	
	void Awake() {
		//Only keep one OpenFeintController, the one of the level being loaded
		if (instance != null)
		{
			Destroy(instance.gameObject);
		}
		instance = this;
		DontDestroyOnLoad(this);
	}
	
	// Use this for initialization
	void Start () {
		openFeint = new OpenFeintFacade();
		Init();
	}
	
	/// <summary>
	/// Initialises only on a device, and only when no user is logged in and the facade is not yet
	/// initialised, so repeated calls do nothing more.
	/// </summary>
	public static void Init(){
		if(!Application.isEditor){
			if(!openFeint.isUserLoggedIn()){
				if(!openFeint.isInitialized()){ 
					Debug.Log("---- INIT OpenFeint ----"); 
					openFeint.Init(appName,key,secret,id,1);
				}			
			}
		}
	}
	
	public void OpenDashboard(){
		openFeint.OpenDashboard();
	}
	
	public void IngameNotification(string message, string imageName){
		openFeint.InGameNotification(message,imageName);
	}
	
	public void DashboardWithLeaderboard(){
		openFeint.LaunchDashboardWithLeaderboardID(leaderboardID);
	}
	
	public void OpenLeaderboards(){
		openFeint.LaunchLeaderboards();
	}
	
	public void OpenAchievements(){
		openFeint.LaunchAchievements();
	}
	
	public void UnlockAchievement(int achievement){
		openFeint.UnlockAchievement(achievement);
	}
	
	public void GetHighScores(){
		StartCoroutine(GetScores());
	}
	
	/// <summary>
	/// All of its work runs before the single yield, so it completes within the frame in which it
	/// starts.
	/// </summary>
	private IEnumerator GetScores(){
		// Initialises on demand, without the editor and login checks that Init makes.
		if(!openFeint.isInitialized()){
			Debug.Log("---- INIT OpenFeint ----");
			openFeint.Init(appName,key,secret,id,1);
		}
		
		if(openFeint.isInitialized() && openFeint.isUserLoggedIn()){
			
			AndroidJavaObject highscores = openFeint.GetHighScoresFromLeaderBoardId(leaderboardID);
			
			if(highscores != null){
				
				int highscoreSize = highscores.Call<int>("size");
				
				Debug.Log("Getting no. scores:" + highscoreSize);
				
				if(highscoreSize > 0){
					
					for(int i = 0; i < highscoreSize; i++){
						// Each entry is a Java object whose score and user fields are read by
						// name; the user's name field gives the displayed name.
						AndroidJavaObject score = highscores.Call<AndroidJavaObject>("get",i);
						long highest = score.Get<long>("score");
						AndroidJavaObject user = score.Get<AndroidJavaObject>("user");
						string name = user.Get<string>("name");
						openFeint.InGameNotification("The highest score:" + highest,"");
						// Row i of the scroll list receives entry i, so the list must already hold
						// at least as many items as the leaderboard returns.
						listContainer = (UIListItemContainer)scrollList.GetItem(i);
						
						// Names longer than 10 characters are cut to their first 10 characters,
						// followed by "..", a tab and the score.
						if(name.Length > 10){
							listContainer.GetTextElement("TextThing").Text = ((i + 1) + ". " + name.Substring(0,10) + "..\t" + highest);
						}
						else{
							listContainer.GetTextElement("TextThing").Text = ((i + 1) + ". " + name + "\t" + highest);
						}
						
					}
				}
			
			}
		}
		else{
			EtceteraAndroid.showAlert("Error","Try logging into open feint","Ok");
		}
		
		yield return null;
		
		
	}
	
	public void IsAchievementUnlocked(int achievementNum){
		openFeint.InGameNotification("Achievement 915212 unlocked " + openFeint.IsAchievementUnlocked(""+achievementNum),"");
	}
	
	public void GetAchievements(){
		AndroidJavaObject achievements = openFeint.GetAchievements();
		
		if(achievements != null){
			int achievementSize = achievements.Call<int>("size");
			int numLocked = 0;
			int numUnlocked = 0;
			
			// The counts come from each Java achievement's isUnlocked field and are kept only for
			// the notification.
			for(int i = 0; i < achievementSize; i++){
				AndroidJavaObject achievement = achievements.Call<AndroidJavaObject>("get",i);
				bool mUnlocked = achievement.Get<bool>("isUnlocked");
				if(mUnlocked){
					numUnlocked++;
				}
				else{
					numLocked++;	
				}
			}
			openFeint.InGameNotification("You have " + numLocked + " locked and " + numUnlocked + " unlocked achivements", "");
		}
	}
	
	public static void ReportScore(int score){
		// Submits only on a device with a logged-in user; otherwise the score is dropped without
		// notice.
		if(!Application.isEditor && openFeint.isUserLoggedIn()){
			openFeint.SubmitScore(leaderboardID, score);	
		}
	}
	
	public static void ViewDashboard(){
		if(!Application.isEditor){
			openFeint.OpenDashboard();	
		}
	}
	
}
