using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: each typed line holds the axis (left, right), runs a number of seconds (else one frame) and
// presses any other word as a key in its first frame; then one line tells what the screen shows.
Host.Load(Level.Build);
string line;
while (!Host.quit && (line = Console.ReadLine()) != null) {
	float seconds = 0;
	Host.axis = 0;
	foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
		if (word == "left" || word == "right") {
			Host.axis = word == "left" ? -1 : 1;
		} else if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number)) {
			seconds = number;
		} else {
			Host.Press(word);
		}
	}
	Level.Play(seconds);

	string shown = "time " + Time.timeSinceLevelLoad.ToString("F2");
	if (Level.timer.enabled) {
		shown += " | timer " + Level.timer.text;
	}
	shown += Level.player ? " | player x " + Level.player.transform.position.x.ToString("F2") : " | player gone";
	shown += " | blocks " + Host.scene.Count(go => go.GetComponent<FallingBlocks>()) + " | arrows " + Host.scene.Count(go => go.GetComponent<DIckButtArrow>());
	if (Level.boss.activeSelf) {
		shown += " | boss (" + Level.boss.transform.position.x.ToString("F2") + ", " + Level.boss.transform.position.y.ToString("F2") + ")";
	}
	if (Level.gameOverScreen.activeSelf) {
		shown += " | game over: " + Level.secondsSurvived.text + ", " + Level.highScore.text;
	}
	if (Level.eyebrows.activeSelf) {
		shown += " | eyebrows";
	}
	if (Level.winScreen.activeSelf) {
		shown += " | win screen";
	}
	Console.WriteLine(shown);
}
