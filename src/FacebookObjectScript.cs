/*
 * Posts to Facebook from the menu or from in-game, logging the user in first if there is no valid
 * session. A post requested before login is remembered in flags. It is then sent from the
 * dialog-success handler, which picks the text matching the entry point that asked for it.
 */
using UnityEngine;

public class FacebookObjectScript : MonoBehaviour {
	
	/// <summary>
	/// mustPostMessage marks a post waiting on login; inGame records whether PostInGame or Post
	/// made the last request.
	/// </summary>
	bool mustPostMessage, inGame;
	
	// Use this for initialization
	void Start () {
		
		inGame = false;
		mustPostMessage = false;
		
		// The init method sets up the Facebook singleton.
		FacebookAndroid.init( "YOUR_FACEBOOK_APP_ID" );
		
		// lets setup our events
		FacebookAndroidManager.authDidFailEvent += ( error ) =>
		{
		};
		
		FacebookAndroidManager.authDidSucceedEvent += () =>
		{
		};
		
		FacebookAndroidManager.dialogDidFailEvent += ( error ) =>
		{
		};
		
		FacebookAndroidManager.dialogWasCancelledEvent += () =>
		{
		};
		
		FacebookAndroidManager.dialogDidSucceedEvent += () =>
		{
			// Only acts while a post is pending. The flag is cleared afterwards, so later dialog
			// successes do nothing here. The in-game branch posts a fixed caption instead of the
			// score text.
			if (mustPostMessage) {
				if (inGame) {
					FacebookAndroid.showPostMessageDialogWithOptions("www.studio.example",
							"DallaVo",
							"http://scores.studio.example/images/paperbomber_facebook75.png",
							"CAPTION!!!!!!");
				} else {
					FacebookAndroid.showPostMessageDialogWithOptions("www.studio.example",
						"DallaVo",
						"http://scores.studio.example/images/paperbomber_facebook75.png",
						"Drop bombs to destroy the buildings before you crash into them! Earn coins & buy more bombs! You'll love dropping the A-Bomb... Its free and available on Android and iPhone");
				}
				
				EtceteraAndroid.showAlert("Facebook Post", "Successful!", "Ok");
				mustPostMessage = false;
			}
		};
	}
	
	public void Post () {
		
		inGame = false;
		// Without a valid session, it records the pending post and shows login instead of posting
		// now.
		if (!FacebookAndroid.isSessionValid()) {
			mustPostMessage = true;
			FacebookAndroid.showLoginDialog();
			return;
		}
		
		FacebookAndroid.showPostMessageDialogWithOptions("www.studio.example",
	            "DallaVo",
	            "http://scores.studio.example/images/paperbomber_facebook75.png",
				"Drop bombs to destroy the buildings before you crash into them! Earn coins & buy more bombs! You'll love dropping the A-Bomb... Its free and available on Android and iPhone");
	}
	
	public void PostInGame() {
		inGame = true;
		
		if (!FacebookAndroid.isSessionValid()) {
			mustPostMessage = true;
			FacebookAndroid.showLoginDialog();
			return;
		}
		
		FacebookAndroid.showPostMessageDialogWithOptions("www.studio.example",
	            "DallaVo",
	            "http://scores.studio.example/images/paperbomber_facebook75.png",
				"I scored " + PlayerPrefs.GetInt("HighScore") + " on Paper Glider Bomber!\nDrop bombs to destroy the buildings before you crash into them! Earn coins & buy more bombs! You'll love dropping the A-Bomb... Its free and available on Android and iPhone");
	}
}
