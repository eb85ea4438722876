/*
 * Opens the Android email composer with prepared text for three cases. These are sharing the game
 * with a friend, sending feedback to support, and sharing the stored high score. The first and
 * third messages use the same body and differ only in subject.
 */
using UnityEngine;

public class EmailScript : MonoBehaviour {
	
	public void ShareEmail() {
		EtceteraAndroid.showEmailComposer("Your friend here!", "Get FREE Paper Glider Bomber for Android!", "You have to check out Paper Glider Bomber for Android! Drop bombs and blow up the buildings before you crash into them!\n\nEarn coins to buy bombs to make it more fun! You'll love dropping the A-Bomb...\n\n Go get it on the android market place or on the app store!\nLike Paper Glider Bomber on Facebook - www.social.example/paperglider", false);
	}
	
	public void FeedBack() {
		EtceteraAndroid.showEmailComposer("support@studio.example", "Paper Glider Bomber feedback", "Love the app? Any problems? Please let us know. Thanks.", false);
	}
	
	public void InGameEmail() {
		// The subject reads HighScore from PlayerPrefs, which gives 0 if no score has been saved
		// yet.
		EtceteraAndroid.showEmailComposer("Your friend here!", "I scored " + PlayerPrefs.GetInt("HighScore") + " on Paper Glider Bomber!", "You have to check out Paper Glider Bomber for Android! Drop bombs and blow up the buildings before you crash into them!\n\nEarn coins to buy bombs to make it more fun! You'll love dropping the A-Bomb...\n\n Go get it on the android market place or on the app store!\nLike Paper Glider Bomber on Facebook - www.social.example/paperglider", false);
	}
}
