// Stand-in for the Prime31 Tapjoy offers plug-in for Android: the offer wall is logged, and a points
// balance that starts at 0 (no offer is completed here) is answered by getUpdatePointsEvent and lowered by
// spendTapPoints, which answers getSpendPointsResponseEvent.
using System;
using UnityEngine;

public static class TapjoyAndroid {
	public static void init(string appId, string secretKey, bool debug) {
		Debug.Log("Tapjoy init");
	}

	public static void showOffers() {
		Debug.Log("Tapjoy offers shown");
	}

	public static void getTapPoints() {
		TapjoyAndroidManager.Answer("updatePoints");
	}

	public static void spendTapPoints(int points) {
		TapjoyAndroidManager.Instance.points -= points;
		TapjoyAndroidManager.Answer("spendPointsResponse");
	}
}

public class TapjoyAndroidManager : PluginManager<TapjoyAndroidManager> {
	public static event Action<string> getAwardPointsResponseEvent, earnedTapPointsEvent, getSpendPointsResponseEvent;
	public static event Action<int> getUpdatePointsEvent;
	public static event Action getDisplayAdResponseEvent, videoCompleteEvent;
	internal int points;

	void updatePoints() {
		if (getUpdatePointsEvent != null) {
			getUpdatePointsEvent(points);
		}
	}

	void spendPointsResponse() {
		if (getSpendPointsResponseEvent != null) {
			getSpendPointsResponseEvent("balance " + points);
		}
	}
}
