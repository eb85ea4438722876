// Jobs 7, 8, 13 and 14: the end of a level or a game, the local top ten and OpenFeint.
using DallaVo;
using UnityEngine;
using Xunit;

public class ResultsTests {
	[Fact]
	public void APlaneLeftFlyingCrashesAndTheGameIsOver() {
		using (Play play = new Play()) {
			play.ToGame();
			play.Fly();
			play.Until(() => play.Get<UIPanel>("Game over Panel").IsBroughtIn);
			Assert.Null(play.Find("Plane Object"));
			Assert.Empty(play.Blocks);
			Assert.Equal("2000", play.Text("Game Over Total"));
			Assert.Equal("2", play.Text("Game Over Coins"));
			Assert.Equal(2, CurrencyManager.GetCurrency());
			Assert.Equal(2000, PlayerPrefs.GetInt("Best Score"));
			Assert.Contains("Prompt: New High Score!", play.Log);
			Assert.Contains("OpenFeint: score 2000 submitted", play.Log);
			play.Do("tap GameOverManager scoreUpdate");
			Assert.Contains("Sound: game over", play.Log);

			// The replayed game ends too: one name typed at its prompt enters its score once.
			play.Do("tap SceneObject ReplayLevel", "frames 1", "tap SceneManager PlaneDestroyed");
			play.Do("tap EtceteraAndroidManager promptFinishedWithText Ann", "tap Leaderboards Local");
			Assert.Equal("1. Ann     2000", play.Text("Local 1"));
			Assert.Equal("2.      0", play.Text("Local 2"));
		}
	}

	[Fact]
	public void TopTenScoresAreRankedCutAndKeptAcrossRuns() {
		using (Play play = new Play()) {
			play.ToGame();
			play.Do("tap SceneManager PlaneDestroyed", "tap EtceteraAndroidManager promptFinishedWithText Ann");
			play.Do("tap MainMenu LoadScene", "frames 3");
			play.ToGame();
			play.Do("tap SceneManager PlaneDestroyed", "tap EtceteraAndroidManager promptFinishedWithText Bartholomew Smith");
			play.Restart();
			play.ToGame();
			play.Do("tap Leaderboards Local");
			Assert.Equal("1. Ann     2000", play.Text("Local 1"));
			Assert.Equal("2. Bartholome..     2000", play.Text("Local 2"));
			Assert.Equal("3.      0", play.Text("Local 3"));
		}
	}
}
