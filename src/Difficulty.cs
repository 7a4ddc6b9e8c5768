/*
 * Turns time since level load into a 0–1 fraction, reaching 1 at 101 seconds.
 */
using UnityEngine;

public static class Difficulty {
	static float secondsToMaxDifficulty = 101;
	
	public static float GetDifficultyPercent() {
		return Mathf.Clamp01(Time.timeSinceLevelLoad / secondsToMaxDifficulty);
	}
}
