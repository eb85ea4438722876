// Jobs 11, 12, 20, 21 and 22: the bomb shop, the glider shop, bought coins, offers and free coins.
using System;
using System.Reflection;
using DallaVo;
using UnityEngine;
using Xunit;

public class ShopTests {
	[Fact]
	public void BuyingBombsTakesTheCoinsAndAddsTheItems() {
		using (Play play = new Play()) {
			// Free coins give a balance of 1000 before the shop is opened.
			play.Do("tap FreeCoins Add");
			play.ToGame();
			// Two plus presses raise the cluster quantity to 3 at a total of 75, which is 25 each,
			// leaving 925 after the purchase.
			play.Do("tap BombPopup Cluster", "tap BombPopup PlusButtonPress", "tap BombPopup PlusButtonPress", "frames 1");
			Assert.Equal("75", play.Text("Bomb Total Cost"));
			play.Do("tap BombPopup BuyButton");
			Assert.Equal("925", play.Text("Shop Coins"));
			Assert.Equal("3", play.Text("Shop Cluster"));
			Assert.Equal(3, ShopController.Instance.purchasedItem("cluster").quantity);
			// The analytics event carries the item name and the bought quantity.
			Assert.Contains("Flurry event: cluster_BOUGHT [cluster_BOUGHT, 3]", play.Log);
		}
	}

	[Fact]
	public void NineOfEachAtMostAndNothingPastTheCoins() {
		using (Play play = new Play()) {
			play.Do("tap FreeCoins Add");
			play.ToGame();
			play.Do("tap BombPopup Buster");
			for (int i = 0; i < 12; i++) {
				play.Do("tap BombPopup PlusButtonPress");
			}
			play.Do("frames 1");
			// Twelve presses stop at 9, the most allowed of one type.
			Assert.Equal("9", play.Text("Bomb Quantity"));
			play.Do("tap BombPopup BuyButton");
			for (int i = 0; i < 12; i++) {
				play.Do("tap BombPopup MinusButtonPress");
			}
			// Nine busters cost 900, leaving 100. The second purchase is refused because 9 are
			// already held, and the balance stays at 100.
			play.Do("tap BombPopup BuyButton");
			Assert.Contains("Alert: Too Many - Maximum of 9 bombs allowed of each type", play.Log);
			Assert.Equal("9", play.Text("Shop Buster"));
			Assert.Equal(100, CurrencyManager.GetCurrency());
			// The remaining 100 coins do not cover an A-bomb, so nothing is added and nothing is
			// spent.
			play.Do("tap BombPopup Abomb", "tap BombPopup BuyButton");
			Assert.Contains("Alert: Not enough - Earn more coins!", play.Log);
			Assert.Equal(100, CurrencyManager.GetCurrency());
			Assert.Equal(0, ShopController.Instance.purchasedItem("abomb").quantity);
		}
	}

	[Fact]
	public void APlaneIsBoughtForAThousandCoinsThenSelectedAndFlown() {
		using (Play play = new Play()) {
			play.ToGame();
			play.Do("tap GliderShop UK");
			Assert.True(play.Get<UIPanel>("Glider Panel").IsBroughtIn);
			play.Do("tap GliderPopup BuyButton");
			// With no coins, the thousand-coin UK glider is refused.
			Assert.Contains("Alert: Not enough", play.Log);
			play.Do("tap MainMenu LoadScene", "frames 3", "tap FreeCoins Add");
			play.ToGame();
			play.Do("tap GliderShop UK", "tap GliderPopup BuyButton");
			Assert.Equal(0, CurrencyManager.GetCurrency());
			// After purchase the England tick does not appear yet, and the USA entry shows its
			// "dollar" frame.
			Assert.Null(play.Find("England Tick"));
			Assert.Equal("dollar", play.Get<PackedSprite>("USA Tick").GetCurAnim().name);
			play.Do("tap GliderShop UK");
			// Tapping the bought UK glider again selects it: the England tick shows and the
			// default tick goes away.
			Assert.Equal("tick", play.Get<PackedSprite>("England Tick").GetCurAnim().name);
			Assert.Null(play.Find("Default Tick"));
			play.Do("tap MainMenu LoadScene", "frames 3");
			play.ToGame();
			// The next game uses the bombs of the selected glider.
			Assert.NotNull(play.Find("England Bombs(Clone)"));
		}
	}

	[Fact]
	public void CoinPurchasesAreAnsweredByTheStoreAndOnlyAPaidOneCredits() {
		using (Play play = new Play()) {
			play.Do("tap Billing Coins10");
			Assert.Contains("Alert: IAB Failed! - In App Billing not supported", play.Log);
			// The first billing tap reports billing as unsupported. After a frame, a second tap
			// sends a purchase request, which the store answers as failed, leaving the balance at
			// 0.
			play.Do("frames 1", "tap Billing Coins10", "frames 1");
			Assert.Contains("IAB purchase: 10kcoin", play.Log);
			Assert.Contains("Alert: Purchase - Purchase failed!", play.Log);
			Assert.Equal(0, CurrencyManager.GetCurrency());
			play.Do("tap Billing purchaseSucceededEvent 10kcoin");
			// A command with the event's name does not credit coins.
			Assert.Equal(0, CurrencyManager.GetCurrency());

			// The store's paid answer, delivered by the test alone.
			((Action<string>)typeof(IABAndroidManager).GetField("purchaseSucceededEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))("10kcoin");
			Assert.Equal(10000, CurrencyManager.GetCurrency());
			Assert.Contains("Alert: Purchase - Purchase successfull!", play.Log);
		}
	}

	[Fact]
	public void OffersAreShownAndPointsEarnedBecomeCoinsOnResume() {
		using (Play play = new Play()) {
			// The offer wall is shown, but pause and resume credit nothing while no points have
			// been earned.
			play.Do("tap Tapjoy ShowOffer", "pause", "resume", "frames 2");
			Assert.Contains("Tapjoy offers shown", play.Log);
			Assert.Equal(0, CurrencyManager.GetCurrency());

			// An offer completed on the device, by the test alone.
			typeof(TapjoyAndroidManager).GetField("points", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(play.Get<TapjoyAndroidManager>("TapjoyAndroidManager"), 300);
			// Once 300 points are set on the manager, the next resume turns them into 300 coins
			// and raises an alert.
			play.Do("pause", "resume", "frames 2");
			Assert.Equal(300, CurrencyManager.GetCurrency());
			Assert.Contains("Alert: You've earnt coins!", play.Log);
			play.Do("pause", "resume", "frames 2");
			// A further resume adds nothing, so the points are credited only once.
			Assert.Equal(300, CurrencyManager.GetCurrency());
		}
	}

	[Fact]
	public void FreeCoinsAddAThousand() {
		using (Play play = new Play()) {
			// One frame passes so the coin label can show the new balance of 1000.
			play.Do("tap FreeCoins Add", "frames 1");
			Assert.Equal("1000", play.Text("Coins"));
		}
	}
}
