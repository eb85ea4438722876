// Jobs 7, 8, 13 and 14: the end of a level or a game, the local top ten and OpenFeint.
using DallaVo;
using UnityEngine;
using Xunit;

public class ResultsTests {
	[Fact]
	public void ACompletedLevelShowsItsResultsCreditsCoinsAndLeadsToTheNext() {
		using (Play play = new Play()) {
			play.ToGame();
			play.Fly();
			// SceneManager NextLevel only shows the results. The next level starts when
			// NextLevelButton is tapped further down.
			play.Do("tap SceneManager NextLevel");
			Assert.True(play.Get<UIPanel>("Next Level panel").IsBroughtIn);
			Assert.NotNull(play.Find("Level Complete Title"));
			Assert.Null(play.Find("Bonus Complete Title"));
			Assert.Equal(1, play.Get<PackedSprite>("Level Units").GetCurAnim().index);
			// The figures in this file fit one coin per thousand points: a total of 2000 credits 2
			// coins, and the balance rises from 0 to 2.
			Assert.Equal("1000", play.Text("Level No Miss Bonus"));
			Assert.Equal("2000", play.Text("Level Total"));
			Assert.Equal("2", play.Text("Level Coins"));
			Assert.Equal(2, CurrencyManager.GetCurrency());
			Assert.Contains("Sound: level complete", play.Log);
			play.Do("tap SceneManager NextLevelButton", "frames 1");
			Assert.True(play.Get<UIPanel>("In Game Panel").IsBroughtIn);
			Assert.Equal(5, play.Stars.Length);
		}
	}

	[Fact]
	public void AReplayedLevelCreditsOnlyTheCoinsAboveTheLastCredit() {
		using (Play play = new Play()) {
			play.ToGame();
			// Two completed levels credit 2 coins each, giving a balance of 4.
			play.Complete(2);
			Assert.Equal(4, CurrencyManager.GetCurrency());
			play.Do("tap SceneManager PlaneDestroyed");
			// The game-over screen shows 4 coins, but the balance rises only to 6.
			Assert.Equal("4", play.Text("Game Over Coins"));
			Assert.Equal(6, CurrencyManager.GetCurrency());
			play.Do("tap SceneObject ReplayLevel", "frames 1", "tap SceneManager NextLevel");
			Assert.Equal("4000", play.Text("Level Total"));
			// The replayed level totals 4000 again and credits nothing, because that total was
			// already paid out.
			Assert.Equal("0", play.Text("Level Coins"));
			Assert.Equal(6, CurrencyManager.GetCurrency());
		}
	}

	[Fact]
	public void APlaneLeftFlyingCrashesAndTheGameIsOver() {
		using (Play play = new Play()) {
			play.ToGame();
			play.Fly();
			// Without bombs or a completed level the plane crashes on its own. Until fails if the
			// game-over panel has not come in within 2000 frames.
			play.Until(() => play.Get<UIPanel>("Game over Panel").IsBroughtIn);
			Assert.Null(play.Find("Plane Object"));
			Assert.Empty(play.Blocks);
			Assert.Equal("2000", play.Text("Game Over Total"));
			Assert.Equal("2", play.Text("Game Over Coins"));
			Assert.Equal(2, CurrencyManager.GetCurrency());
			// The crash total of 2000 becomes the stored best score, brings up the high-score
			// prompt and is submitted to OpenFeint.
			Assert.Equal(2000, PlayerPrefs.GetInt("Best Score"));
			Assert.Contains("Prompt: New High Score!", play.Log);
			Assert.Contains("OpenFeint: score 2000 submitted", play.Log);
			play.Do("tap GameOverManager scoreUpdate");
			Assert.Contains("Sound: game over", play.Log);

			// The replayed game ends too: one name typed at its prompt enters its score once.
			play.Do("tap SceneObject ReplayLevel", "frames 1", "tap SceneManager PlaneDestroyed");
			// Only one name is typed, at the prompt of the replayed game, so the local table holds
			// a single named entry and the next row shows 0 with no name.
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
			// LoadScene returns to the menu without restarting, so the second game starts in the
			// same run.
			play.Do("tap MainMenu LoadScene", "frames 3");
			play.ToGame();
			play.Do("tap SceneManager PlaneDestroyed", "tap EtceteraAndroidManager promptFinishedWithText Bartholomew Smith");
			play.Restart();
			play.ToGame();
			play.Do("tap Leaderboards Local");
			Assert.Equal("1. Ann     2000", play.Text("Local 1"));
			// The second name is longer than ten characters, so it shows its first ten followed by
			// two dots. It ranks below the earlier entry with the same 2000 score, and both
			// survive the Restart.
			Assert.Equal("2. Bartholome..     2000", play.Text("Local 2"));
			Assert.Equal("3.      0", play.Text("Local 3"));
		}
	}

	[Fact]
	public void ANewScoreTakesTheHighestPlaceItBeatsBelowTiesAndTheTenthFallsOff() {
		using (Play play = new Play()) {
			play.ToGame();
			PopulateScrollViewScript table = play.Get<PopulateScrollViewScript>("Local Scores");
			for (int score = 100; score >= 10; score -= 10) {
				// Scores from 100 down to 10 fill all ten rows.
				table.Refresh(score, "P" + score);
			}
			// 75 goes in below 80 and pushes 10 off, 50 goes in below the existing 50 and pushes
			// 20 off, and 5 beats nothing. The tenth row therefore ends at 30.
			table.Refresh(75, "Eve");
			table.Refresh(50, "Tie");
			table.Refresh(5, "Low");
			Assert.Equal("4. Eve     75", play.Text("Local 4"));
			Assert.Equal("7. P50     50", play.Text("Local 7"));
			Assert.Equal("8. Tie     50", play.Text("Local 8"));
			Assert.Equal("10. P30     30", play.Text("Local 10"));
			Assert.Equal(0, PlayerPrefs.GetInt("entryScore10"));
		}
	}

	[Fact]
	public void GlobalScoresOfEveryGameFillTheListAndTheServiceAnswers() {
		using (Play play = new Play()) {
			play.ToGame();
			// Two games end, the first at 2000 and the second at 4000 after two completed levels.
			// The global list shows both, highest first.
			play.Do("tap SceneManager PlaneDestroyed", "tap MainMenu LoadScene", "frames 3");
			play.ToGame();
			play.Complete(2);
			play.Do("tap SceneManager PlaneDestroyed", "tap Leaderboards Global");
			Assert.Equal("1. Player\t4000", play.Get<UIListItemContainer>("Global 1").GetTextElement("TextThing").Text);
			Assert.Equal("2. Player\t2000", play.Get<UIListItemContainer>("Global 2").GetTextElement("TextThing").Text);
			// Splitting the log into exactly two parts means the OpenFeint initialisation line was
			// logged once across both visits to the game.
			Assert.Equal(2, play.Log.Split("---- INIT OpenFeint ----").Length);
			Assert.Null(play.Find("Local 1"));
			play.Do("tap OpenFeint OpenDashboard", "tap OpenFeint DashboardWithLeaderboard", "tap OpenFeint OpenLeaderboards", "tap OpenFeint OpenAchievements");
			Assert.Contains("OpenFeint: dashboard\nOpenFeint: dashboard with leaderboard YOUR_LEADERBOARD_ID\nOpenFeint: leaderboards\nOpenFeint: achievements", play.Log);
			// The achievement calls are checked only through their log lines, and the final report
			// counts one locked and one unlocked achievement.
			play.Do("tap OpenFeint UnlockAchievement 3", "tap OpenFeint IsAchievementUnlocked 3", "tap OpenFeint IsAchievementUnlocked 4", "tap OpenFeint GetAchievements");
			Assert.Contains("Achievement 915212 unlocked True\nOpenFeint notification: Achievement 915212 unlocked False", play.Log);
			Assert.Contains("You have 1 locked and 1 unlocked achivements", play.Log);
		}
	}
}
