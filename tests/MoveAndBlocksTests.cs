/*
 * Checks the player's movement and the falling blocks. The player moves at its speed and wraps
 * past a view edge to the other side. Blocks spawn above the view, fall, vanish once out of it,
 * and speed up and spawn more often as the level's time grows.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MoveAndBlocksTests : LevelTest {
	[Fact]
	public void HeldAxisMovesThePlayerAtItsSpeedAndPastAnEdgeItStandsAtTheOther() {
		Transform player = Level.player.transform;
		// Half the view width plus half the player's width: 8.89 + 0.5 ≈ 9.39.
		float edge = 16f / 9 * 5 + 0.5f;
		Host.axis = 1;
		Level.Play(1);
		// Sixty frames at 7 / 60 units each give 7 units.
		Assert.Equal(7, player.position.x, 3);

		// Starting 0.05 inside the edge, one frame's 7 / 60 ≈ 0.117 carries the player past it, so
		// it wraps to -edge.
		player.position = new Vector2(edge - 0.05f, -4.5f);
		Host.Frame(1 / 60f);
		Assert.Equal(-edge, player.position.x, 3);
		Host.axis = -1;
		Host.Frame(1 / 60f);
		Assert.Equal(edge, player.position.x, 3);
	}

	[Fact]
	public void BlocksAppearAboveTheViewFallAndAreGoneOnceOutOfIt() {
		Host.Frame(1 / 60f);
		Transform block = Blocks()[0].transform;
		Assert.True(block.position.y - block.localScale.y / 2 > 5);
		AssertGoneOnceOutOfView(block.gameObject);
	}

	[Fact]
	public void BlocksFallAtTheSpeedOfTheirSpawnTimeSlantedByTheirAngle() {
		Host.Frame(50.5f);
		Host.Frame(1 / 60f);
		Transform block = Blocks()[0].transform;
		Vector3 from = block.position;
		Host.Frame(1 / 60f);
		float dx = block.position.x - from.x, dy = block.position.y - from.y;
		// Half way to the most difficult: half way from 7 to 15 units a second.
		Assert.Equal(11, (float)System.Math.Sqrt(dx * dx + dy * dy) * 60, 1);
		float angle = block.rotation.eulerAngles.z;
		Assert.InRange(angle, -15, 15);
		// Atan2(dx, -dy) is the slant from straight down in degrees, which must match the block's
		// z rotation.
		Assert.Equal(angle, (float)(System.Math.Atan2(dx, -dy) * 180 / System.Math.PI), 2);
	}

	[Fact]
	public void SpawnsComeCloserTogetherAsDifficultyRises() {
		int early = SpawnsIn(5);
		Host.Load(Level.Build);
		// A single 90 s frame jumps the clock close to the end of the spawning phase.
		Host.Frame(90);
		int late = SpawnsIn(5);
		Assert.True(late > 2 * early, early + " blocks at first, " + late + " near the end");
	}

	static int SpawnsIn(float seconds) {
		var seen = new HashSet<GameObject>();
		// Runs seconds * 60 frames, 300 for 5 s, and counts each distinct block seen.
		for (int frame = 0; frame < seconds * 60; frame++) {
			Host.Frame(1 / 60f);
			seen.UnionWith(Blocks());
		}
		return seen.Count;
	}
}
