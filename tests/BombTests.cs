// Jobs 4, 5, 6, 10 and 23: bombs, hits, stars, power-ups and effects.
using System;
using System.Linq;
using DallaVo;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the game through its own Play, created in a using block so that it is disposed
/// when the test ends.
/// </summary>
public class BombTests {
	[Fact]
	public void TheFirstTapStartsTheFlightThenATapDropsABombOnTheColumnBelow() {
		using (Play play = new Play()) {
			play.ToGame();
			play.Fly();
			Assert.Null(play.Find("Instructions(Clone)"));
			Assert.Null(play.Find("Bomb(Clone)"));
			// The top block over the column is taken before the drop. Once destroyed it compares
			// equal to null, and that ends the wait below.
			GameObject top = play.Top(-46);
			play.BombOver(-46);
			Assert.NotNull(play.Find("Bomb(Clone)"));
			play.Until(() => top == null);
			play.Do("frames 1");
			// One hit leaves 43 blocks and scores 50 at multiplier x1.
			Assert.Equal(43, play.Blocks.Length);
			Assert.Equal("Score: 50 x1", play.Text("Score"));
		}
	}

	[Fact]
	public void TenBombsAPassFiveOnABonusRoundResetAtTheTurnAndAMissLosesTheNoMissBonus() {
		using (Play play = new Play()) {
			play.ToGame();
			play.Fly();
			// Twelve taps but only ten bombs, so the two taps past the limit of a pass drop
			// nothing.
			for (int i = 0; i < 12; i++) {
				play.Do("tap Camera normalBomb");
			}
			Assert.Equal(10, GameObject.FindGameObjectsWithTag("Bomb").Length);
			// While no bomb has missed, the no-miss bonus stays at 1000.
			Assert.Equal(1000, play.Get<GUIScript>("Camera").NoMissBonus());
			MovementScript movement = play.Get<MovementScript>("Plane Object");
			// Waits for the turn, when the plane no longer moves right. By then the bombs that
			// missed have cost the bonus and played the miss sound.
			play.Until(() => !movement.MovingRight());
			Assert.Equal(0, play.Get<GUIScript>("Camera").NoMissBonus());
			Assert.Contains("Sound: miss noise", play.Log);
			// A single bomb after the turn shows that the count was reset. The wait that follows
			// clears every bomb before the next level.
			play.Do("tap Camera normalBomb");
			Assert.Single(GameObject.FindGameObjectsWithTag("Bomb"));
			play.Until(() => GameObject.FindGameObjectsWithTag("Bomb").Length == 0);

			play.NextLevel();
			play.Fly();
			// On the bonus round, seven taps leave only five bombs.
			for (int i = 0; i < 7; i++) {
				play.Do("tap Camera normalBomb");
			}
			Assert.Equal(5, GameObject.FindGameObjectsWithTag("Bomb").Length);
		}
	}

	[Fact]
	public void AHitTakesTheBlockDamagesTheOneBelowAndCountsDown() {
		using (Play play = new Play()) {
			play.ToGame();
			play.Fly();
			// The highest block is the one hit. Blocks are named by number, and the one below it
			// carries the number one less.
			GameObject top = play.Blocks.OrderBy(block => block.transform.position.y).Last();
			PackedSprite below = play.Find("" + (int.Parse(top.name) - 1)).GetComponent<PackedSprite>();
			int type = below.GetCurAnim().index;
			play.BombOver(top.transform.position.x);
			play.Until(() => top == null);
			// Damage moves the block below to the animation ten past its own.
			Assert.Equal(type + 10, below.GetCurAnim().index);
			// The private field numberOfBlocks is read by reflection, and one hit takes it to 43.
			Assert.Equal(43, typeof(SceneManager).GetField("numberOfBlocks", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(play.Get<SceneManager>("SceneManager")));
		}
	}

	[Fact]
	public void AStarDoublesTheNextHitAndAHospitalCostsAHundredAndTheMultiplier() {
		using (Play play = new Play()) {
			play.ToGame();
			play.Complete(4);
			play.Fly();
			// The star's and the hospital's x positions are saved for the drops below.
			float star = play.Stars[0].transform.position.x;
			float hospital = play.Blocks.First(block => block.name == "hospital").transform.position.x;
			play.Do("frames 1");
			play.BombOver(star);
			play.Do("tap Camera normalBomb");
			play.Until(() => GameObject.FindGameObjectsWithTag("Bomb").Length == 0);
			play.Do("frames 1");
			Assert.EndsWith(" x2", play.Text("Score"));
			// The score text has the form "Score: N xM" and the second word is N, so "Score: 350
			// x2" gives 350.
			int score = int.Parse(play.Text("Score").Split(' ')[1]);
			GameObject top = play.Top(hospital);
			play.BombOver(hospital);
			play.Until(() => top == null);
			play.Do("frames 1");
			// The hospital hit takes 100 off the score and drops the multiplier back to x1.
			Assert.Equal("Score: " + (score - 100) + " x1", play.Text("Score"));
			Assert.Contains("Sound: hospital hit", play.Log);
			GUIScript gui = play.Get<GUIScript>("Camera");
			// After PlaneDestroyed, the game-over total is the score plus the height and no-miss
			// bonuses.
			play.Do("tap SceneManager PlaneDestroyed");
			Assert.Equal("" + (score - 100 + gui.HeightBonus() + gui.NoMissBonus()), play.Text("Game Over Total"));
		}
	}

	[Fact]
	public void FiveStarsInABonusRoundGiveTheBonusAndFourDoNot() {
		using (Play play = new Play()) {
			play.ToGame();
			play.Fly();
			play.NextLevel();
			// The running total before the bonus round, against which the 5000 bonus is checked.
			int total = int.Parse(play.Text("Level Total"));
			play.Fly();
			foreach (GameObject star in play.Stars) {
				play.BombOver(star.transform.position.x);
			}
			play.Until(() => play.Get<UIPanel>("Next Level panel").IsBroughtIn);
			Assert.Empty(play.Stars);
			Assert.Equal("5000", play.Text("Level Bonus Score"));
			Assert.Equal("" + (total + 5000), play.Text("Level Total"));
			Assert.NotNull(play.Find("Bonus Complete Title"));
			Assert.False(play.Get<PackedSprite>("Got Bonus").hidden);
			Assert.Contains("Sound: bonus", play.Log);

			play.Do("tap SceneManager NextLevelButton", "frames 1");
			play.Fly();
			// Goes past one more level to the next bonus round. There the first star is skipped,
			// so only four are hit.
			play.NextLevel();
			play.Fly();
			foreach (GameObject star in play.Stars.Skip(1)) {
				play.BombOver(star.transform.position.x);
			}
			play.Until(() => play.Get<UIPanel>("Next Level panel").IsBroughtIn);
			Assert.Equal("0", play.Text("Level Bonus Score"));
			Assert.True(play.Get<PackedSprite>("Got Bonus").hidden);
			Assert.False(play.Get<PackedSprite>("No Bonus").hidden);
			Assert.Contains("Sound: no bonus", play.Log);
		}
	}

	[Fact]
	public void PowerUpsUseOneItemEachAndDestroyBlocks() {
		using (Play play = new Play()) {
			foreach (string item in new[] { "abomb", "cluster", "buster", "missiles" }) {
				// Two of each item, so each power-up used below should leave a quantity of 1.
				ShopController.Instance.purchasedItem(item).quantity = 2;
			}
			play.ToGame();
			play.Do("tap MainMenu LoadScene", "frames 3");
			play.ToGame();
			play.Fly();
			// Waits until the plane is past x 200 before aiming the buster at the column nearest
			// it.
			play.Until(() => play.Plane.x > 200);
			// The buster's hits are the first of a game played after a return to the menu.
			float column = play.Blocks.Select(block => block.transform.position.x).OrderBy(x => Math.Abs(x - play.Plane.x)).First();
			play.Do("tap Camera Buster");
			Assert.Equal("1", play.Text("Buster Quantity"));
			play.Until(() => play.Blocks.All(block => block.transform.position.x != column), 60);
			Assert.Contains("Sound: bomb blast", play.Log);

			int blocks = play.Blocks.Length;
			play.Do("tap Camera Cluster");
			Assert.Equal("1", play.Text("Cluster Quantity"));
			play.Until(() => play.Blocks.Length == blocks - 3, 60);

			play.Do("tap Camera Missiles");
			Assert.Equal("1", play.Text("Missiles Quantity"));
			Assert.NotNull(play.Find("Missile(Clone)"));

			// An explosion drawn at 15 frames a second shows each frame for two game frames.
			((PackedSprite)Resources.Load("Abomb Fullscreen Explosion", typeof(PackedSprite))).animations[0].framerate = 15;
			play.Do("tap Camera Abomb");
			Assert.Equal("1", play.Text("Abomb Quantity"));
			// The Abomb clears every block, leaves one DamagedCity, removes its explosion and ends
			// the level with one Abomb left.
			play.Until(() => play.Get<UIPanel>("Next Level panel").IsBroughtIn, 200);
			Assert.Empty(play.Blocks);
			Assert.Single(GameObject.FindGameObjectsWithTag("DamagedCity"));
			Assert.Null(play.Find("Abomb Fullscreen Explosion(Clone)"));
			Assert.Equal(1, ShopController.Instance.purchasedItem("abomb").quantity);
		}
	}

	[Fact]
	public void AMissileDestroysTheBlockThePlaneIsAboutToHit() {
		using (Play play = new Play()) {
			ShopController.Instance.purchasedItem("missiles").quantity = 1;
			play.ToGame();
			play.Fly();
			MovementScript movement = play.Get<MovementScript>("Plane Object");
			GameObject block = null;
			// Looks for a block within 15 of the plane's height and 100 to 150 ahead of it. The
			// sign flips the x gap when flying left, so a block at 300 with the plane at 420 gives
			// (300 - 420) * -1 = 120, which counts.
			play.Until(() => (block = play.Blocks.FirstOrDefault(b => Math.Abs(b.transform.position.y - play.Plane.y) < 15
				&& (b.transform.position.x - play.Plane.x) * (movement.MovingRight() ? 1 : -1) is > 100 and < 150)) != null);
			play.Do("tap Camera Missiles");
			play.Until(() => block == null, 10);
			// The missile clears the block and the plane survives.
			Assert.NotNull(play.Find("Plane Object"));
		}
	}

	[Fact]
	public void EffectsGoWhenTheirAnimationEndsAndHelpersDoWhatTheySay() {
		using (Play play = new Play()) {
			play.ToGame();
			play.Do("tap Instructions(Clone) Number 3");
			Assert.Equal(3, play.Get<PackedSprite>("Instructions(Clone)").GetCurAnim().index);
			play.Do("tap Instructions(Clone) Hide", "frames 1");
			Assert.Null(play.Find("Instructions(Clone)"));
			play.Fly();
			play.Do("tap Camera normalBomb");
			play.Until(() => play.Find("Explosion(Clone)") != null);
			// The explosion goes by itself once its animation ends, with no further taps.
			play.Until(() => play.Find("Explosion(Clone)") == null, 8);
			play.Do("tap Test Test", "tap BombManager normalBomb", "tap BombManager aBomb", "tap BombManager missile", "tap DestroyAllBombs destroyAllBombs", "frames 1");
			// The helpers' log lines must appear in exactly this order, one per line.
			Assert.Contains("Test Working!!!!!!!!!!!!\nBOOOOOOOOOOOOM!\nATOMIC BOMB!!\nMISSILE\nDESTROY ALL BOMBS", play.Log);
			Assert.Null(play.Find("DestroyAllBombs"));
		}
	}
}
