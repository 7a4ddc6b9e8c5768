/*
 * Builds the game's one level in code and lets callers advance it in fixed frames. Build creates
 * each object through Make, so it joins Host.scene. It adds components and wires them to one
 * another and to the static fields, which Program and the tests read afterwards. The block and the
 * arrow are taken out of the scene as prefabs. The boss, eyebrows and both end screens start
 * inactive. Build must run, through Host.Load, before Play or any field is used.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's one level, built in code as the Unity scene holds it.
/// </summary>
public static class Level {
	/// <summary>
	/// Static handles on the level's key objects, reassigned by every Build, so a reload through
	/// Host.Load replaces them all.
	/// </summary>
	public static GameObject player, spawner, boss, eyebrows, winScreen, gameOverScreen;
	public static Text timer, secondsSurvived, highScore;

	public static void Build() {
		Camera camera = Make("Main Camera", 0, 0).AddComponent<Camera>();
		camera.gameObject.tag = "MainCamera";
		// With size 5 the view is 16/9 * 5 ≈ 8.89 units to each side and 5 up and down from the
		// camera at the origin; the stub Host uses this to raise OnBecameInvisible.
		camera.aspect = 16f / 9;
		camera.orthographicSize = 5;

		player = Make("Player", 0, -4.5f);
		player.AddComponent<PlayerController>().speed = 7;
		// In the stub Host, a Collider2D makes the object a box of its localScale, here 1 by 1,
		// centred on its position, for trigger overlap tests.
		player.AddComponent<Collider2D>();

		// Host.Prefab takes the block out of the scene, so it neither collides nor updates; only
		// copies made from it play.
		GameObject block = Host.Prefab(Make("Falling Block", 0, 0));
		block.tag = "Falling Block";
		block.AddComponent<Collider2D>();
		block.AddComponent<FallingBlocks>().speedMinMax = new Vector2(7, 15);

		spawner = Make("Spawner", 0, 0);
		Spawner spawning = spawner.AddComponent<Spawner>();
		spawning.FallingBlockPrefab = block;
		spawning.secondsBetweenSpawnsMinMax = new Vector2(0.2f, 1);
		spawning.spawnSizeMinMax = new Vector2(0.5f, 1.5f);
		spawning.spawnAngleMax = 15;

		GameObject arrow = Host.Prefab(Make("Arrow", 0, 0));
		arrow.tag = "Falling Block";
		arrow.AddComponent<Collider2D>();
		// The arrow component keeps its default field values here.
		arrow.AddComponent<DIckButtArrow>();

		boss = Make("Boss", 0, 7);
		Boss attack = boss.AddComponent<Boss>();
		attack.StartPosition = new Vector2(0, 7);
		attack.AttackPosition = new Vector3(0, 3.5f, 0);
		attack.DownVote = arrow;
		// The same eyebrows object is given to the boss and kept in the static field, so both see
		// one object.
		attack.Eyebrows = eyebrows = Make("Eyebrows", 0, 7);
		attack.WinScreen = winScreen = Make("Win Screen", 0, 0);
		// Five spawn points three units apart at y = 6, from x = -6 to x = 6, left to right.
		attack.SpawnPoint1 = Make("SpawnPoint1", -6, 6).transform;
		attack.SpawnPoint2 = Make("SpawnPoint2", -3, 6).transform;
		attack.SpawnPoint3 = Make("SpawnPoint3", 0, 6).transform;
		attack.SpawnPoint4 = Make("SpawnPoint4", 3, 6).transform;
		attack.SpawnPoint5 = Make("SpawnPoint5", 6, 6).transform;
		// Deactivated only after all wiring above, so the references exist even while these
		// objects are hidden.
		boss.SetActive(false);
		eyebrows.SetActive(false);
		winScreen.SetActive(false);

		GameOver gameOver = Make("GameOver", 0, 0).AddComponent<GameOver>();
		gameOver.gameOverScreen = gameOverScreen = Make("Game Over Screen", 0, 0);
		gameOverScreen.SetActive(false);
		gameOver.secondsSurvivedUI = secondsSurvived = Make("Seconds Survived", 0, 0).AddComponent<Text>();
		gameOver.Timer = timer = Make("Timer", 0, 0).AddComponent<Text>();
		gameOver.HighScoreText = highScore = Make("High Score", 0, 0).AddComponent<Text>();
		// The sound sits on the GameOver object itself rather than on an object of its own.
		gameOver.sound = gameOver.gameObject.AddComponent<AudioSource>();
		gameOver.death = Make("Death Particles", 0, 0).AddComponent<ParticleSystem>();
		gameOver.Player = player.transform;
		gameOver.BossObject = boss;
		gameOver.SpawnerObject = spawner;
		gameOver.PlayerObject = player;
	}

	// Runs the given seconds of game time in frames of 1/60 s (at least one), until the game quits.
	public static void Play(float seconds) {
		// The frame count is max(1, round(seconds * 60)), so 0 runs one frame, 0.25 runs 15 and
		// 13.6 runs 816; Host.quit is checked before each frame, so a quit ends the loop early.
		for (int frame = 0; frame < System.Math.Max(1, System.Math.Round(seconds * 60)) && !Host.quit; frame++) {
			Host.Frame(1 / 60f);
		}
	}

	static GameObject Make(string name, float x, float y) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector2(x, y);
		return go;
	}
}
