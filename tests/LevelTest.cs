using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a newly loaded level of the example, with nothing held and nothing saved.
/// </summary>
public abstract class LevelTest {
	protected LevelTest() {
		Host.axis = 0;
		Host.quit = false;
		PlayerPrefs.DeleteAll();
		Host.Load(Level.Build);
	}

	protected static List<GameObject> Blocks() {
		return Host.scene.Where(go => go.GetComponent<FallingBlocks>()).ToList();
	}

	protected static List<GameObject> Arrows() {
		return Host.scene.Where(go => go.GetComponent<DIckButtArrow>()).ToList();
	}

	// Runs frames until the falling thing is gone, and checks that it went in the frame it left the camera's view.
	protected static void AssertGoneOnceOutOfView(GameObject falling) {
		Transform shape = falling.transform;
		Vector3 last;
		do {
			last = shape.position;
			Host.Frame(1 / 60f);
		} while (falling);
		Assert.True(InView(last, shape.localScale.x));
		Assert.False(InView(shape.position, shape.localScale.x));
	}

	static bool InView(Vector3 position, float size) {
		return System.Math.Abs(position.x) < 16f / 9 * 5 + size / 2 && System.Math.Abs(position.y) < 5 + size / 2;
	}

	// Drops a block of the level onto the player and runs that frame.
	protected static void Kill() {
		Object.Instantiate(Object.FindObjectOfType<Spawner>().FallingBlockPrefab, Level.player.transform.position, Quaternion.Euler(0, 0, 0));
		Host.Frame(1 / 60f);
	}
}
