/*
 * Opens an in-app web view showing a store search page for more games.
 */
using UnityEngine;

public class MoreGamesScript : MonoBehaviour {

	public void Show()
	{
		EtceteraAndroid.showWebView("Games by DallaVo", "http://market.android.com/search?q=Dallavo");
	}
}
