// Jobs 17, 18 and 19: Facebook, Twitter, email and more games.
using Xunit;

public class SharingTests {
	[Fact]
	public void TweetsAfterTheConnectionCheckAndALogin() {
		using (Play play = new Play()) {
			play.Do("frames 1", "tap Twitter Post", "frames 2");
			Assert.Contains("Twitter login dialog", play.Log);
			Assert.Contains("Tweet: Blow up the buildings before you crash", play.Log);
			Assert.DoesNotContain("Alert", play.Log);
			play.Do("tap Tweet Post", "tap Tweet Logout");
			Assert.Contains("Tweet: im posting this from Unity", play.Log);
			Assert.Contains("Twitter logout", play.Log);
			play.ToGame();
			play.Do("tap Twitter PostInGame", "frames 2");
			Assert.Equal(2, play.Log.Split("Tweet: Blow up").Length - 1);
		}
	}
}
