// Job 1: start the game from the menu, go back, quit.
using Xunit;

public class StartTests {
	[Fact]
	public void PlayGoesThroughLoadingToGameAndBack() {
		using (Play play = new Play()) {
			play.Do("tap Flurry Play");
			Assert.Contains("Flurry event: MAINMENU_PLAYGAME", play.Log);
			Assert.NotNull(play.Find("Loading"));
			// Three frames carry the game through Loading into the game level: the SceneManager
			// exists there, and the menu's Flurry object is gone.
			play.Do("frames 3");
			Assert.NotNull(play.Find("SceneManager"));
			Assert.Null(play.Find("Flurry"));
			play.Do("tap MainMenu LoadScene", "frames 3");
			Assert.Null(play.Find("SceneManager"));
			play.Do("tap Flurry Leaderboards", "tap Flurry BombShop", "tap Flurry Settings");
			// Quitting ends the Flurry session, and that line must be the last one in the log.
			UnityEngine.Engine.Quit();
			Assert.Contains("Flurry session started", play.Log);
			Assert.Contains("Flurry event: MAINMENU_LEADERBOARDS\nFlurry event: MAINMENU_BOMBSHOP\nFlurry event: MAINMENU_SETTINGS", play.Log);
			Assert.EndsWith("Flurry session ended\n", play.Log);
		}
	}
}
