/*
 * Checks what happens as a run ends. It covers the on-screen timer, death only by a falling block,
 * the game-over screen and its effects, and the high score kept through PlayerPrefs. It also
 * covers the space, escape and f5 keys. Each test starts from a fresh level with no saved
 * preferences, and most end the run with Kill.
 */
using UnityEngine;
using Xunit;

public class EndOfRunTests : LevelTest {
	[Fact]
	public void TimerShowsTheLevelsSecondsWhileThePlayerLives() {
		Level.Play(1);
		Assert.True(Level.timer.enabled);
		Assert.Equal(Time.timeSinceLevelLoad.ToString("F2"), Level.timer.text);
		Kill();
		Assert.False(Level.timer.enabled);
	}

	[Fact]
	public void OnlyAFallingBlockTouchingThePlayerEndsTheRun() {
		GameOver gameOver = Object.FindObjectOfType<GameOver>();
		bool raised = false;
		Level.player.GetComponent<PlayerController>().OnPlayerDeath += () => raised = true;
		// The rock has a collider but keeps the default "Untagged" tag, and it overlaps the player
		// from the first frame.
		GameObject rock = new GameObject("Rock");
		rock.AddComponent<Collider2D>();
		rock.transform.position = Level.player.transform.position;
		Level.Play(1);
		Assert.True(Level.player);
		Assert.False(raised);
		Vector3 at = Level.player.transform.position;
		string lived = Time.timeSinceLevelLoad.ToString("F2");
		Kill();
		Assert.True(raised);
		Assert.False(Level.player);
		Assert.True(Level.gameOverScreen.activeSelf);
		Assert.Equal(lived, Level.secondsSurvived.text);
		Assert.Equal("HighScore: " + lived, Level.highScore.text);
		Assert.True(gameOver.sound.isPlaying);
		Assert.True(gameOver.death.isPlaying);
		Assert.Equal(at, gameOver.death.transform.position);
	}

	[Fact]
	public void HighScoreIsRaisedOnlyByABetterRunAndKeptUntilF5() {
		Level.Play(1);
		Kill();
		// The saved float, formatted like the shown text, must give the same string.
		string best = "HighScore: " + Level.secondsSurvived.text;
		Assert.Equal(best, "HighScore: " + PlayerPrefs.GetFloat("High Score").ToString("F2"));

		// Space after death reloads the level; the second run lasts only half a second, shorter
		// than the first, so the high score shown stays the first run's.
		Host.Press("space");
		Host.Frame(1 / 60f);
		Level.Play(0.5f);
		Kill();
		Assert.Equal(best, Level.highScore.text);

		// A new start of the program reads the saved high score again.
		Host.Load(Level.Build);
		Level.Play(0.25f);
		Kill();
		Assert.Equal(best, Level.highScore.text);

		// The stub's GetKeyDown lowercases KeyCode names, so "f5" and "escape" match KeyCode.F5
		// and KeyCode.Escape.
		Host.Press("f5");
		Host.Frame(1 / 60f);
		Assert.Equal(0, PlayerPrefs.GetFloat("High Score"));
	}

	[Fact]
	public void SpaceRestartsOnlyAfterDeathAndEscapeQuits() {
		Level.Play(1);
		GameObject player = Level.player;
		// Space while the player lives must not reload: the same player object stays and the clock
		// keeps running.
		Host.Press("space");
		Host.Frame(1 / 60f);
		Assert.Same(player, Level.player);
		Assert.True(Time.timeSinceLevelLoad > 1);

		Kill();
		Host.Press("space");
		Host.Frame(1 / 60f);
		Assert.Equal(0, Time.timeSinceLevelLoad);
		Assert.True(Level.player);
		Assert.Equal(new Vector3(0, -4.5f, 0), Level.player.transform.position);

		Host.Press("escape");
		Host.Frame(1 / 60f);
		Assert.True(Host.quit);
	}
}
