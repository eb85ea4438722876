// Stand-in for the Prime31 in-app billing plug-in for Android: billing is supported, and the store answers
// every purchase unpaid (purchaseFailedEvent). Nothing here delivers a paid answer.
using System;
using UnityEngine;

public static class IABAndroid {
	public static void init(string publicKey) {
		Debug.Log("IAB init");
	}

	public static void startCheckBillingAvailableRequest() {
		IABAndroidManager.Answer("billingSupported");
	}

	public static void purchaseProduct(string productId) {
		Debug.Log("IAB purchase: " + productId);
		IABAndroidManager.Answer("purchaseFailed", productId);
	}
}

public class IABAndroidManager : PluginManager<IABAndroidManager> {
	public static event Action<bool> billingSupportedEvent;
	public static event Action<string> purchaseSucceededEvent, purchaseCancelledEvent, purchaseRefundedEvent, purchaseFailedEvent;

	void billingSupported() {
		if (billingSupportedEvent != null) {
			billingSupportedEvent(true);
		}
	}

	void purchaseFailed(string productId) {
		if (purchaseFailedEvent != null) {
			purchaseFailedEvent(productId);
		}
	}
}
