// Job 24: the storage library (src/DallaVo, Settings, Singleton, MonoBehaviourSingleton).
using System.Collections;
using System.IO;
using DallaVo;
using UnityEngine;
using Xunit;

public class StorageTests {
	[Fact]
	public void ValuesItemsAndSettingsAreKeptAcrossRuns() {
		using (Play play = new Play()) {
			// Values of every kind are written, then read back after a saved Restart.
			DataAccess.setBool("sound", true);
			DataAccess.setInt("level", 7);
			DataAccess.setString("alias", "Ann");
			DataAccess.setSecureBool("paid", false);
			DataAccess.setSecureString("token", "abc");
			ShopController.Instance.purchasedItem("cluster").quantity = 3;
			ShopController.Instance.purchasedItem("uk").purchased = true;
			Settings.incrementPlayCount();
			Settings.incrementPlayCount();
			Settings.leaderboardIndex = 2;
			Hashtable table = new Hashtable();
			table["best"] = 5000;
			DataAccess.setHashTable("Scores", table);
			// The hashtable is written as a file named after its key, under the per-test
			// persistent data path set by Play.
			Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Scores.txt")));
			DataAccess.setSecureHashTable("Secure", table);
			MonoBehaviourSingleton singleton = MonoBehaviourSingleton.Instance;
			play.ToGame();
			// The singleton instance must be the same object after the scene change into the game.
			Assert.True(singleton == MonoBehaviourSingleton.Instance);
			PlayerPrefs.Save();
			play.Restart();

			Assert.True(DataAccess.getBool("sound"));
			Assert.Equal(7, DataAccess.getInt("level"));
			Assert.Equal("Ann", DataAccess.getString("alias"));
			Assert.False(DataAccess.getSecureBool("paid"));
			Assert.Equal("abc", DataAccess.getSecureString("token"));
			Assert.Equal(3, ShopController.Instance.purchasedItem("cluster").quantity);
			Assert.True(ShopController.Instance.purchasedItem("uk").purchased);
			// An item never bought reads as not purchased, and the never-set rated flag reads as
			// false.
			Assert.False(ShopController.Instance.purchasedItem("usa").purchased);
			// Two increments give a play count of 2.
			Assert.Equal(2, Settings.playCount);
			Assert.Equal(2, Settings.leaderboardIndex);
			Assert.False(Settings.userRatedApp);
			Assert.Equal(5000, DataAccess.getHashTable("Scores")["best"]);
			Assert.Equal(5000, DataAccess.getSecureHashTable("Secure")["best"]);
			// A secure hashtable under a key never written reads as null.
			Assert.Null(DataAccess.getSecureHashTable("Unset"));
		}
	}

	[Fact]
	public void CoinsAreAddedSpentAndRefusedPastTheBalance() {
		using (Play play = new Play()) {
			CurrencyManager.AddCurrency(100);
			// 100 minus 30 leaves 70, so 70 can be spent and 71 cannot.
			CurrencyManager.RemoveCurrency(30);
			Assert.True(CurrencyManager.CanSpendCurrency(70));
			Assert.False(CurrencyManager.CanSpendCurrency(71));
			// The refused removal leaves the balance at 70, and that balance survives the saved
			// Restart.
			CurrencyManager.RemoveCurrency(71);
			Assert.Equal(70, CurrencyManager.GetCurrency());
			PlayerPrefs.Save();
			play.Restart();
			Assert.Equal(70, CurrencyManager.GetCurrency());
		}
	}

	[Fact]
	public void ConvertersAreRight() {
		// No Play is needed here, because the converters are called directly.
		Hashtable table = new Hashtable();
		table[1] = "one";
		table[2] = "two";
		ArrayList list = NPConverter.HashTableToArrayList(table);
		Assert.Equal(2, list.Count);
		// Only membership is checked, so the order of the values taken from the hashtable does not
		// matter.
		Assert.Contains("two", list.ToArray());
		// 180 degrees converts to π, compared to 5 decimal places.
		Assert.Equal(System.Math.PI, NPConverter.ConvertToRadians(180), 5);
		// The float value of π/2 allows only 3 places when converting back to 90 degrees.
		Assert.Equal(90, NPConverter.ConvertToDegrees((float)System.Math.PI / 2), 3);
	}
}
