// Jobs 17, 18 and 19: Facebook, Twitter, email and more games.
using Xunit;

public class SharingTests {
	[Fact]
	public void TweetsAfterTheConnectionCheckAndALogin() {
		using (Play play = new Play()) {
			// A post from the menu opens the login dialog first, then tweets, and raises no alert.
			play.Do("frames 1", "tap Twitter Post", "frames 2");
			Assert.Contains("Twitter login dialog", play.Log);
			Assert.Contains("Tweet: Blow up the buildings before you crash", play.Log);
			Assert.DoesNotContain("Alert", play.Log);
			play.Do("tap Tweet Post", "frames 2");
			// A split into two parts means the login dialog appeared only once, so the second post
			// reused the login.
			Assert.Equal(2, play.Log.Split("Twitter login dialog").Length);
			Assert.Contains("Tweet: im posting this from Unity", play.Log);
			// The loading indicator is expected at x 400 after posting.
			Assert.Equal(400, play.Find("Twitter Loading").transform.position.x);
			play.Do("tap Tweet Logout");
			Assert.Contains("Twitter logout", play.Log);
			play.ToGame();
			play.Do("tap Twitter PostInGame", "frames 2");
			// Subtracting one from the part count gives the number of matching tweets: the menu
			// post plus the in-game post after logout.
			Assert.Equal(2, play.Log.Split("Tweet: Blow up").Length - 1);
		}
	}

	[Fact]
	public void FacebookLogsInWhenNeededThenPosts() {
		using (Play play = new Play()) {
			play.Do("tap Facebook Post", "frames 2");
			// The login dialog is expected immediately before the first post line.
			Assert.Contains("Facebook login dialog\nFacebook post: Drop bombs", play.Log);
			Assert.Contains("Alert: Facebook Post - Successful!", play.Log);
			play.ToGame();
			play.Do("tap SceneManager PlaneDestroyed", "tap Facebook PostInGame");
			Assert.Contains("Facebook post: I scored 2000 on", play.Log);
			// The in-game post after game over carries the score of 2000 and does not open a
			// second login dialog.
			Assert.Equal(2, play.Log.Split("Facebook login dialog").Length);
		}
	}

	[Fact]
	public void EmailsAndMoreGamesAreShown() {
		using (Play play = new Play()) {
			play.Do("tap Email ShareEmail", "tap Email FeedBack", "tap MoreGames Show");
			// The share email, the feedback email and the more-games web view are checked by
			// fragments of their logged text.
			Assert.Contains("Email to Your friend here!: Get FREE ", play.Log);
			Assert.Contains(" for Android!\nYou have to check out ", play.Log);
			Assert.Contains("Email to support@studio.example: ", play.Log);
			Assert.Contains(" feedback\nLove the app? Any problems?", play.Log);
			Assert.Contains("Web view: Games by DallaVo http://market.android.com/search?q=Dallavo", play.Log);
			play.ToGame();
			// The in-game email after game over carries the 2000 score.
			play.Do("tap SceneManager PlaneDestroyed", "tap Email InGameEmail");
			Assert.Contains("Email to Your friend here!: I scored 2000 on", play.Log);
		}
	}
}
