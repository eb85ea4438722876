// Jobs 2, 3 and 9: building a level, flying, replaying a level.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a new Play, and Play fixes the random seed at 1 in Restart, so the block counts
/// and column heights asserted here come out the same on every run.
/// </summary>
public class LevelTests {
	[Fact]
	public void LevelsAreBuiltOf22ColumnsWithStarsHospitalsAndBonusRounds() {
		using (Play play = new Play()) {
			play.ToGame();
			// Forty-four blocks spread over 22 distinct x positions means the first level averages
			// two BuildingMiddle blocks per column.
			Assert.Equal(44, play.Blocks.Length);
			Assert.Equal(22, play.Blocks.Select(block => block.transform.position.x).Distinct().Count());
			// The instructions sprite's frame index changes with the kind of level: 0 on the
			// first, 7 on the second, 1 on the third.
			Assert.Equal(0, play.Get<PackedSprite>("Instructions(Clone)").GetCurAnim().index);
			play.Fly();
			// NextLevel completes a level without any bombing, so the layouts checked below depend
			// only on how many levels have been completed.
			play.NextLevel();
			Assert.Equal(5, play.Stars.Length);
			Assert.Contains(play.Blocks, block => block.name == "hospital");
			Assert.Equal(7, play.Get<PackedSprite>("Instructions(Clone)").GetCurAnim().index);
			play.Fly();
			play.NextLevel();
			Assert.Single(play.Stars);
			Assert.DoesNotContain(play.Blocks, block => block.name == "hospital");
			Assert.Equal(1, play.Get<PackedSprite>("Instructions(Clone)").GetCurAnim().index);
			play.Fly();
			play.NextLevel();
			play.Fly();
			play.NextLevel();
			// Four NextLevel calls have been made by this point, so this is the fifth level, with
			// two stars and four hospitals.
			Assert.Equal(2, play.Stars.Length);
			Assert.Equal(4, play.Blocks.Count(block => block.name == "hospital"));
			play.Complete(20);
			// Twenty more levels are completed, reaching the twenty-fifth. The column count stays
			// at 22 while the star count grows to 11.
			Assert.Equal(22, play.Blocks.Select(block => block.transform.position.x).Distinct().Count());
			Assert.Equal(11, play.Stars.Length);
		}
	}

	[Fact]
	public void ThePlaneWaitsForTheFirstTapThenFliesTurnsAndDescends() {
		using (Play play = new Play()) {
			play.ToGame();
			Vector3 start = play.Plane;
			// Ten frames pass with no tap and the plane's x does not change, because it starts
			// only on the first tap.
			play.Do("frames 10");
			Assert.Equal(start.x, play.Plane.x);
			Assert.NotNull(play.Find("Default Bombs(Clone)"));
			play.Fly();
			play.Until(() => play.Plane.x > 100);
			play.Do("frames 1");
			Transform camera = play.Find("Camera").transform;
			Assert.InRange(play.Plane.x - camera.position.x, 0, 12);
			// The far background scrolls at 5% of the camera's x. For example, a camera at x 120
			// gives a UV xMin of 6.
			Assert.Equal(camera.position.x * 0.05f, play.Get<PackedSprite>("Background Far").GetUVs().xMin);
			MovementScript movement = play.Get<MovementScript>("Plane Object");
			// The first wait makes sure the turn has begun. The second wait then ends once the
			// plane has stopped moving right and the turning effect is gone.
			play.Until(() => play.Find("Default Turning(Clone)") != null);
			play.Until(() => !movement.MovingRight() && play.Find("Default Turning(Clone)") == null);
			// Across the turn the plane drops between 28 and 33 units below its starting height.
			Assert.InRange(start.y - play.Plane.y, 28, 33);
			float x = play.Plane.x;
			play.Do("frames 1");
			Assert.True(play.Plane.x < x);
		}
	}

	[Fact]
	public void AReplayOfTheFirstOrALaterLevelBuildsTheSameBuildingsWithTheLastCompletedScore() {
		using (Play play = new Play()) {
			play.ToGame();
			string first = Heights(play);
			for (int replay = 0; replay < 2; replay++) {
				// Each replay comes after the plane has flown and dropped one bomb. The rebuilt
				// columns must still match the first layout, and the bomb icon must be fully
				// opaque again.
				play.Do("tap SceneManager PlaneDestroyed", "frames 1", "tap SceneObject ReplayLevel", "frames 5");
				Assert.Equal(first, Heights(play));
				Assert.False(play.Get<UIPanel>("Next Level panel").IsBroughtIn);
				Assert.Equal(1, play.Get<PackedSprite>("Bomb Icon 1").color.a);
				play.Fly();
				play.Do("tap Camera normalBomb", "frames 1");
			}
			play.NextLevel();
			Assert.Equal(5, play.Stars.Length);
			Assert.True(play.Blocks.Length > 22);
			// Plane destruction clears every block, so the equal heights after the replay prove
			// that the level was rebuilt the same way.
			play.Complete(1);
			string heights = Heights(play);
			play.Do("tap SceneManager PlaneDestroyed", "frames 1");
			Assert.Empty(play.Blocks);
			play.Do("tap SceneObject ReplayLevel", "frames 1");
			Assert.Equal(heights, Heights(play));
			Assert.Equal("Score: 2000 x1", play.Text("Score"));
			Assert.True(play.Get<UIPanel>("In Game Panel").IsBroughtIn);
			Assert.NotNull(play.Find("Instructions(Clone)"));
			play.Complete(1);
			play.Do("tap SceneManager PlaneDestroyed", "frames 1", "tap SceneObject ReplayLevel", "frames 1");
			Assert.NotNull(play.Find("Powerups"));
		}
	}

	static string Heights(Play play) {
		// Blocks are grouped by their exact x value, and the group sizes are joined in x order.
		// For example, columns at x 0, 10 and 20 holding 2, 3 and 2 blocks give "2,3,2".
		return string.Join(",", play.Blocks.GroupBy(block => block.transform.position.x).OrderBy(column => column.Key).Select(column => column.Count()));
	}
}
