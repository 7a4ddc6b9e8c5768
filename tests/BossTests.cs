using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : LevelTest {
	// Jumps the level's clock to 101 s with the player at x = 8, where no arrow falls, and clears the blocks.
	static void ToBossPhase() {
		Level.player.transform.position = new Vector2(8, -4.5f);
		Host.Frame(101);
		foreach (GameObject block in Blocks()) {
			Object.Destroy(block);
		}
	}

	[Fact]
	public void At101SecondsTheSpawnerStopsAndTheBossComesOnlyWhileThePlayerLives() {
		Host.Frame(100.9f);
		Assert.True(Level.spawner.activeSelf);
		Assert.False(Level.boss.activeSelf);
		Host.Frame(0.1f);
		Assert.False(Level.spawner.activeSelf);
		Assert.True(Level.boss.activeSelf);

		Host.Load(Level.Build);
		Kill();
		Host.Frame(101);
		Assert.False(Level.spawner.activeSelf);
		Assert.False(Level.boss.activeSelf);
	}

	[Fact]
	public void TheBossRunsItsTimelineAtAttackPositionThenReturnsAndTheWinScreenShows() {
		ToBossPhase();
		var spawned = new List<(int frame, float x, float size, float speed)>();
		var seen = new HashSet<GameObject>();
		int eyebrows = 0, frame = 0;
		Transform boss = Level.boss.transform;
		while (!Level.winScreen.activeSelf && frame < 6000) {
			Host.Frame(1 / 60f);
			frame++;
			foreach (GameObject arrow in Arrows().Where(seen.Add)) {
				Assert.Equal(6, arrow.transform.position.y);
				spawned.Add((frame, arrow.transform.position.x, arrow.transform.localScale.x, arrow.GetComponent<DIckButtArrow>().speed));
			}
			if (eyebrows == 0 && Level.eyebrows.activeSelf) {
				eyebrows = frame;
			}
			if (frame == 60) {
				// At most 1/1.5 units a second toward AttackPosition.
				Assert.Equal(7 - 1 / 1.5f, boss.position.y, 3);
			}
		}

		// The boss starts in frame 1: nothing for 13.5 s, then 5 units a second, size 0.33, at SpawnPoint3; then the
		// sweep from 1 to 5 and back.
		Assert.Equal((811, 0f, 0.33f, 5f), spawned[0]);
		Assert.Equal(new float[] { -6, -3, 0, 3, 6, 3, 0, -3, -6 }, spawned.Skip(1).Take(9).Select(arrow => arrow.x));
		Assert.Equal(152, spawned.Count);
		Assert.Equal(4, spawned.GroupBy(arrow => arrow.frame).Max(volley => volley.Count()));
		// The eyebrows warn 0.65 s before a volley of three.
		Assert.Equal(new float[] { -6, 0, 6 }, spawned.Where(arrow => arrow.frame == eyebrows + 39).Select(arrow => arrow.x));
		Assert.DoesNotContain(spawned, arrow => arrow.frame >= eyebrows && arrow.frame < eyebrows + 39);

		// The win screen shows 4 s after the last volley, while the boss heads back to StartPosition.
		Assert.Equal(spawned.Last().frame + 240, frame);
		Assert.Equal(3.5f + 4 / 1.5f, boss.position.y, 3);

		Host.Press("space");
		Host.Frame(1 / 60f);
		Assert.Equal(0, Time.timeSinceLevelLoad);
		Assert.False(Level.boss.activeSelf);
	}

	[Fact]
	public void ArrowsGoOnceOutOfViewAndOneThatTouchesThePlayerStopsTheTimeline() {
		ToBossPhase();
		Level.Play(13.6f);
		AssertGoneOnceOutOfView(Arrows().Single());

		Level.player.transform.position = new Vector2(0, -4.5f);
		Level.Play(2);
		Assert.False(Level.player);
		Assert.True(Level.gameOverScreen.activeSelf);
		Level.Play(5);
		for (int second = 0; second < 70; second++) {
			Level.Play(1);
			Assert.Empty(Arrows());
		}
		Assert.False(Level.winScreen.activeSelf);
	}
}
