/*
 * Spawns falling blocks at random x positions above the top edge, each with a random size and
 * tilt. The gap between spawns shrinks as Difficulty rises.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	public GameObject FallingBlockPrefab;
	public Vector2 secondsBetweenSpawnsMinMax;
	float nextSpawnTime;

	public Vector2 spawnSizeMinMax;
	public float spawnAngleMax;


	Vector2 screenHalfSizeWorldUnits;
	// Use this for initialization
	void Start () {
		screenHalfSizeWorldUnits = new Vector2(Camera.main.aspect * Camera.main.orthographicSize, Camera.main.orthographicSize);
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time > nextSpawnTime) {
			// The arguments run from y to x, so spawns start at the y gap and approach the x gap.
			// For example, with (0.5, 1) the gap is 1 s at start and 0.75 s halfway.
			float secondsBetweenSpawns = Mathf.Lerp(secondsBetweenSpawnsMinMax.y, secondsBetweenSpawnsMinMax.x, Difficulty.GetDifficultyPercent());
			nextSpawnTime = Time.time + secondsBetweenSpawns;

			float spawnAngle = Random.Range(-spawnAngleMax, spawnAngleMax);
			float spawnSize = Random.Range(spawnSizeMinMax.x, spawnSizeMinMax.y);
			// Raising the height by spawnSize keeps each new block out of view at first.
			Vector2 spawnPosition = new Vector2 ( Random.Range(-screenHalfSizeWorldUnits.x ,screenHalfSizeWorldUnits.x), screenHalfSizeWorldUnits.y + spawnSize );
			GameObject fallingBlock = (GameObject)Instantiate(FallingBlockPrefab, spawnPosition ,Quaternion.Euler(Vector3.forward * spawnAngle));
			fallingBlock.transform.localScale = Vector2.one * spawnSize;


		}
	}
}
