/*
 * Shows the survival timer, handles the player's death, and hands over from the block spawner to
 * the boss. Start subscribes OnGameover to PlayerController's death event. OnGameover shows
 * effects, saves a new best score, and sets gameOver, after which Update hides the timer and
 * accepts space to restart.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {


	public GameObject gameOverScreen;
	public Text secondsSurvivedUI;
	public Text Timer;
	public Text HighScoreText;
	float CurrentScore;
	float HighScore;

	public AudioSource sound;
	public ParticleSystem death;
	public Transform Player;
	public GameObject BossObject;
	public GameObject SpawnerObject;
	public GameObject PlayerObject;
	bool gameOver;
	 
	// Use this for initialization
	void Start () {
		gameOverScreen.SetActive(false);
		FindObjectOfType<PlayerController>().OnPlayerDeath += OnGameover;
		// Returns 0 when no score has been saved yet.
		HighScore = PlayerPrefs.GetFloat ("High Score");
	}
	
	// Update is called once per frame
	void Update () {

		CurrentScore = Time.timeSinceLevelLoad;
		Timer.text = (CurrentScore).ToString ("F2");

		if(gameOver) {
			Timer.enabled = false;
			if(Input.GetKeyDown("space")) {
				Application.LoadLevel(Application.loadedLevel);
			}
		}

		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
	
		}

		if(Input.GetKeyDown(KeyCode.F5)){
			PlayerPrefs.DeleteAll();
		}

		// Uses the same 101 seconds at which Difficulty reaches its maximum. The boss is only
		// enabled if the player object still exists.
		if(Time.timeSinceLevelLoad>=101){
			SpawnerObject.SetActive(false);
			if(GameObject.Find("Player") != null) {

				BossObject.SetActive(true);
			}

		}
	}



	void OnGameover() {
		gameOverScreen.SetActive(true);
		sound.Play();
		death.transform.position = Player.position;
		death.Play();

		// Only a strictly greater time replaces the stored best.
		if (CurrentScore > HighScore){

			HighScore = CurrentScore;
			PlayerPrefs.SetFloat ("High Score", HighScore);
		}

		secondsSurvivedUI.text = CurrentScore.ToString("F2");
		HighScoreText.text = "HighScore: "+ (HighScore).ToString ("F2");
	
		gameOver = true;
	}


}
