/*
 * Moves the player sideways from the "Horizontal" axis, wrapping from one screen edge to the
 * other. On touching a "Falling Block" trigger it raises OnPlayerDeath and then destroys its own
 * object.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	float ScreenHalfWidthInWorldUnits;
	public ParticleSystem DeathParticles;
	public event System.Action OnPlayerDeath;
	public float speed = 7;


	// Use this for initialization
	void Start () {
		float halfPlayerWidthInWorldUnits = transform.localScale.x / 2;
		// Half the visible world width plus half the player's scale, so the wrap happens only once
		// the player is fully off screen. For example, aspect 16/9, size 5 and scale 1 give 8.89 +
		// 0.5 = 9.39.
		ScreenHalfWidthInWorldUnits = Camera.main.aspect * Camera.main.orthographicSize + halfPlayerWidthInWorldUnits;


	}
	
	// Update is called once per frame
	void Update () {
		float inputX = Input.GetAxisRaw ("Horizontal");
		float velocityX = inputX * speed; 

		transform.Translate (Vector2.right * velocityX * Time.deltaTime);

		if (transform.position.x < -ScreenHalfWidthInWorldUnits) {
			transform.position = new Vector2(ScreenHalfWidthInWorldUnits, transform.position.y);

		}


		if (transform.position.x > ScreenHalfWidthInWorldUnits) {
			transform.position = new Vector2(-ScreenHalfWidthInWorldUnits, transform.position.y);

		}

	}
void OnTriggerEnter2D(Collider2D col) {
		
		if(col.tag == "Falling Block") {
			if(OnPlayerDeath != null) {
				OnPlayerDeath();
			}

	
		
			Destroy(gameObject);
		}
	}

}
