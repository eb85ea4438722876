/*
 * Sells coin packs through Android in-app billing and credits them to CurrencyManager. Start
 * initializes billing, asks whether it is supported and subscribes to the manager's events. Each
 * button method records the coin amount in coinsToAdd before requesting its product. The success
 * handler credits whatever amount was last recorded, logs an analytics event, plays a sound and
 * saves PlayerPrefs, and OnDestroy removes the subscriptions.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppBillingScript : MonoBehaviour {

	/// <summary>
	/// Stays false until billingSupportedEvent reports support; while it is false, the purchase
	/// methods only show an alert.
	/// </summary>
	private bool IABavailable;
	/// <summary>
	/// Shared between the button methods and purchaseSucceededEvent, so a second button press
	/// before a result arrives changes the amount credited.
	/// </summary>
	private int coinsToAdd;
	
	public AudioSource purchaseSound;
	
	// Use this for initialization
	void Start () {
		IABavailable = false;
		
		IABAndroid.init("YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY");
		IABAndroid.startCheckBillingAvailableRequest();
		IABAndroidManager.billingSupportedEvent += billingSupportedEvent;		
		IABAndroidManager.purchaseSucceededEvent += purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent += purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent += purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent += purchaseFailedEvent;
	}
	
	// Lets us know if this in app purchase is avaialble.
	void billingSupportedEvent( bool available )
	{
		IABavailable = available;
	}
	
	void purchaseSucceededEvent( string message )
	{
		DallaVo.CurrencyManager.AddCurrency( coinsToAdd );
		
	    Dictionary<string, string> flurryEvent = new Dictionary<string, string>();
	    flurryEvent.Add("COINS_BOUGHT", coinsToAdd.ToString());
		FlurryAndroid.logEvent("COINS_BOUGHT", flurryEvent);
		
		purchaseSound.Play();
		EtceteraAndroid.showAlert("Purchase", "Purchase successfull!", "Ok");		
		
		// CurrencyManager writes through PlayerPrefs, and this flush commits the new balance to
		// disk.
		PlayerPrefs.Save();
	}


	void purchaseCancelledEvent( string message )
	{
		EtceteraAndroid.showAlert("Purchase", "Purchase cancelled :-(", "Ok");
	
	}


	void purchaseRefundedEvent( string message )
	{
		EtceteraAndroid.showAlert("Purchase", "Purchase refunded :-)", "Ok");
	
	}


	void purchaseFailedEvent( string message )
	{
		EtceteraAndroid.showAlert("Purchase", "Purchase failed!", "Ok");
		
	}
	
	// These are setup to each of the Coin buttons, check that the iab is available then calls Google.
	public void Coins10()
	{	
		if(IABavailable==true)
		{
			// Coins10 requests product "10kcoin" and credits 10000 coins; the other three methods
			// follow the same pattern with 25000, 50000 and 500000.
			coinsToAdd = 10000;
	   		IABAndroid.purchaseProduct( "10kcoin" );
	    }
		else
		{
			EtceteraAndroid.showAlert("IAB Failed!", "In App Billing not supported", "Ok");
		}
	}
	
	public void Coins25()
	{	
		if(IABavailable==true)
		{
			coinsToAdd = 25000;
	   		IABAndroid.purchaseProduct( "25kcoin" );
	    }
		else
		{
			EtceteraAndroid.showAlert("IAB Failed!", "In App Billing not supported", "Ok");
		}
	}
	
	public void Coins50()
	{	
		if(IABavailable==true)
		{
			coinsToAdd = 50000;
	   		IABAndroid.purchaseProduct( "50kcoin" );
	    }
		else
		{
			EtceteraAndroid.showAlert("IAB Failed!", "In App Billing not supported", "Ok");
		}
	}
	
	public void Coins500()
	{	
		if(IABavailable==true)
		{
			coinsToAdd = 500000;
	   		IABAndroid.purchaseProduct( "500kcoin" );
	    }
		else
		{
			EtceteraAndroid.showAlert("IAB Failed!", "In App Billing not supported", "Ok");
		}
	}
	
	void OnDestroy()
	{
		// These manager events are static, so without unsubscribing they would keep calling
		// handlers on this destroyed object.
		IABAndroidManager.billingSupportedEvent -= billingSupportedEvent;		
		IABAndroidManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent -= purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent -= purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent -= purchaseFailedEvent;
	}
}
