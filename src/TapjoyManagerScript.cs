/*
 * Moves Tapjoy points into the game's currency. When the app resumes it asks for the current point
 * balance, then spends that whole balance. When the spend response arrives, it adds the same
 * amount through DallaVo.CurrencyManager and shows an alert. Start subscribes six handlers to
 * static TapjoyAndroidManager events and OnDestroy removes the same six. Only the update-points
 * and spend-points handlers do more than log. ShowOffer opens the plugin's offers screen.
 */
using UnityEngine;



public class TapjoyManagerScript : MonoBehaviour
{
    /// <summary>
    /// Balance from the latest getUpdatePointsEvent, kept until the spend response handler adds it
    /// as currency.
    /// </summary>
    private int coins;
   
	
	void Start ()
	{
        TapjoyAndroid.init("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", true);

        // Listen for TapjoyManager events
        TapjoyAndroidManager.getAwardPointsResponseEvent += getAwardPointsResponseEvent;
        TapjoyAndroidManager.getUpdatePointsEvent += getUpdatePointsEvent;
        TapjoyAndroidManager.getDisplayAdResponseEvent += getDisplayAdResponseEvent;
        TapjoyAndroidManager.earnedTapPointsEvent += earnedTapPointsEvent;
        TapjoyAndroidManager.videoCompleteEvent += videoCompleteEvent;
        TapjoyAndroidManager.getSpendPointsResponseEvent += getSpendPointsResponseEvent;
	}

    void getAwardPointsResponseEvent(string thing)
    {
        Debug.Log("getAwardPointsResponseEvent Fired with message: " + thing);
    }

    /// <summary>
    /// Spends the whole reported balance right away. The currency is credited only when
    /// getSpendPointsResponseEvent fires.
    /// </summary>
    void getUpdatePointsEvent(int points)
    {
        coins = points;
        Debug.Log("getUpdatePointsEvent Fired with int: " + points);
        TapjoyAndroid.spendTapPoints(points);
    }

    void getDisplayAdResponseEvent()
    {
        Debug.Log("getDisplayAdResponseEvent Fired");
    }

    void earnedTapPointsEvent(string obj)
    {
        Debug.Log("earnedTapPointsEvent Fired with message: " + obj);
    }

    void videoCompleteEvent()
    {
        Debug.Log("videoCompleteEvent Fired");
    }

    void getSpendPointsResponseEvent(string obj)
    {
        Debug.Log("getSpendPointsResponseEvent Fired with message: " + obj);

        // A zero balance adds nothing and shows no alert.
        if (coins > 0)
        {
            DallaVo.CurrencyManager.AddCurrency(coins);
            EtceteraAndroid.showAlert("You've earnt coins!", "You have added " + coins + " into the paper bomber bank", "Thanks");
        }
    }

    
		void OnDestroy()
		{
			// Remove TapjoyManager events
			TapjoyAndroidManager.getAwardPointsResponseEvent -= getAwardPointsResponseEvent;
			TapjoyAndroidManager.getUpdatePointsEvent -= getUpdatePointsEvent;
			TapjoyAndroidManager.getDisplayAdResponseEvent -= getDisplayAdResponseEvent;
			TapjoyAndroidManager.earnedTapPointsEvent -= earnedTapPointsEvent;
			TapjoyAndroidManager.videoCompleteEvent -= videoCompleteEvent;
			TapjoyAndroidManager.getSpendPointsResponseEvent -= getSpendPointsResponseEvent;
		}

    public void ShowOffer()
    {
        TapjoyAndroid.showOffers();
    }

    /// <summary>
    /// Requests the balance each time the app comes back from pause, which starts the fetch, spend
    /// and credit chain.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            TapjoyAndroid.getTapPoints();
        }
        
    }





}
