// Jobs 15 and 16: the panels between results, shops and leaderboards; the sound toggle.
using UnityEngine;
using Xunit;

public class PanelTests {
	[Fact]
	public void ShopsAndLeaderboardsReturnToThePanelTheyOpenedFrom() {
		using (Play play = new Play()) {
			play.ToGame();
			UIPanel nextLevel = play.Get<UIPanel>("Next Level panel"), gameOver = play.Get<UIPanel>("Game over Panel");
			// Opening the glider shop from the next-level results removes the plane object, and
			// closing the shop brings the next-level panel back.
			play.Do("tap SceneManager NextLevel", "tap Panels FromNextLevel");
			Assert.Null(play.Find("Plane Object"));
			play.Do("tap Panels CloseGliderShop");
			Assert.True(nextLevel.IsBroughtIn);
			play.Do("tap Panels LeaderboardBackNextLevel");
			Assert.True(play.Get<UIPanel>("Leaderboards Panel").IsBroughtIn);
			// Leaderboards opened from the results return to the results panel they came from.
			play.Do("tap Panels LeaderboardBack");
			Assert.True(nextLevel.IsBroughtIn);

			// On the game-over path, opening the shop takes the game-over panel away but leaves
			// the plane object in place, unlike the next-level path.
			play.Do("tap SceneManager PlaneDestroyed", "tap Panels FromGameOver");
			Assert.False(gameOver.IsBroughtIn);
			play.Do("tap Panels CloseBombShop");
			Assert.True(gameOver.IsBroughtIn);
			Assert.NotNull(play.Find("Plane Object"));
			play.Do("tap Panels LeaderboardBackGameover", "tap Panels LeaderboardBack");
			Assert.True(gameOver.IsBroughtIn);
			// Closing the in-game popup also returns to the game-over panel.
			play.Do("tap Panels FromGameOver", "tap ClosePopupIngame GameOver");
			Assert.True(gameOver.IsBroughtIn);
			play.Do("tap GliderShop UK");
			Assert.True(play.Get<UIPanel>("Glider Panel").IsBroughtIn);
			play.Do("tap ClosePopup Close");
			Assert.False(play.Get<UIPanel>("Glider Panel").IsBroughtIn);
		}
	}

	[Fact]
	public void TheSoundToggleShowsTheStoredStateAndFlipsIt() {
		using (Play play = new Play()) {
			Assert.Equal(1, play.Get<UIStateToggleBtn>("Sound").StateNum);
			Assert.Equal(1, AudioListener.volume);
			// Sound starts on. The first tap keeps sound_on at 1 and the volume at 1, and the
			// second tap sets the volume to 0.
			play.Do("tap Sound ChangeState");
			Assert.Equal(1, PlayerPrefs.GetInt("sound_on"));
			Assert.Equal(1, AudioListener.volume);
			play.Do("tap Sound ChangeState");
			Assert.Equal(0, AudioListener.volume);
			play.Do("tap Sound ChangeState");
			// Prefs are saved before each Restart so that the restarted app reads the stored
			// toggle state back.
			PlayerPrefs.Save();
			play.Restart();
			Assert.Equal(0, play.Get<UIStateToggleBtn>("Sound").StateNum);
			play.Do("tap Sound ChangeState");
			PlayerPrefs.Save();
			play.Restart();
			Assert.Equal(1, play.Get<UIStateToggleBtn>("Sound").StateNum);
			// After the restart the toggle shows state 1, yet the volume is still 0.
			Assert.Equal(0, AudioListener.volume);
		}
	}
}
