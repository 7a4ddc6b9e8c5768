/*
 * Runs a timed boss attack. Start launches SpawnArrows, which waits, fires waves of DownVote
 * copies through Arrow at five spawn points, and then shows WinScreen. SpawnArrows and Update
 * share CR_running. While it is true the boss glides toward AttackPosition. Once the sequence
 * clears it, the boss returns to StartPosition and space reloads the level. Update also looks for
 * an object named "Player" every frame and stops the coroutine when there is none, so the win
 * screen appears only if the player lasts through the whole sequence.
 */
using UnityEngine;
using System.Collections;

public class Boss : MonoBehaviour {
	public Vector3 AttackPosition;
	public Vector2 StartPosition;
	public  GameObject WinScreen;
	public GameObject DownVote;
	public GameObject Eyebrows;
	public GameObject Player;
	public Transform SpawnPoint1;
	public Transform SpawnPoint2;
	public Transform SpawnPoint3;
	public Transform SpawnPoint4;
	public Transform SpawnPoint5;
	/// <summary>
	/// Set true as SpawnArrows begins and false after its last wave; Update reads it to pick which
	/// position to move toward.
	/// </summary>
	bool CR_running =false;
	// Use this for initialization
	void Start () {
	
		StartCoroutine(SpawnArrows());
	}
	
	// Update is called once per frame
	void Update () {
	
		if(CR_running){
			// MoveTowards never overshoots its target. A step of deltaTime/1.5 is about 0.67 units
			// per second, or roughly 0.011 units per frame at 60 fps.
			transform.position = Vector3.MoveTowards(transform.position, AttackPosition, Time.deltaTime/1.5f);
		}

		if(!CR_running && GameObject.Find("Player")){
			// This branch runs only after the sequence has finished while the player still exists,
			// and only then does space restart the level from here. StartPosition is a Vector2, so
			// this target has z = 0.
			transform.position = Vector3.MoveTowards(transform.position, StartPosition, Time.deltaTime/1.5f);
			
			if(Input.GetKeyDown("space")){
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		
		// PlayerController destroys its object on a hit. From then on this call halts SpawnArrows
		// wherever it is, so no more arrows spawn and WinScreen is never reached. CR_running keeps
		// whatever value it had.
		if(!GameObject.Find("Player")){
			StopAllCoroutines();
		}
	}

	IEnumerator SpawnArrows(){


		CR_running = true;
		// A 13.5 s lead-in before the first arrow, during which Update moves the boss toward
		// AttackPosition.
		yield return new WaitForSeconds(13.5f);
		
		Arrow(5, 0.33f, SpawnPoint3);
		yield return new WaitForSeconds(2f);
		
		// Sweeps lane 1 to 5 and back to 1, one arrow every 0.6 s.
		Arrow(10f, 0.2f ,SpawnPoint1);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(10f, 0.2f ,SpawnPoint2);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(10f, 0.2f ,SpawnPoint3);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(10f, 0.2f ,SpawnPoint4);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(10f, 0.2f , SpawnPoint5);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(10f, 0.2f, SpawnPoint4);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(10f, 0.2f, SpawnPoint3);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(10f, 0.2f, SpawnPoint2);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(10f, 0.2f,SpawnPoint1);
		yield return new WaitForSeconds(1f);
		
		
		Arrow(12f, 0.33f, SpawnPoint3);
		yield return new WaitForSeconds(1f);
		
		// Drops arrows on both outer lanes every 0.6 s; from the fourth step a smaller, slower
		// arrow also falls in the middle lane.
		Arrow(10f, 0.2f, SpawnPoint1);
		Arrow(10f, 0.2f, SpawnPoint5);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(10f, 0.2f, SpawnPoint1);
		Arrow(10f, 0.2f, SpawnPoint5);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(10f, 0.2f, SpawnPoint1);
		Arrow(10f, 0.2f, SpawnPoint5);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(10f, 0.2f, SpawnPoint1);
		Arrow(10f, 0.2f, SpawnPoint5);
		Arrow(8f, 0.15f, SpawnPoint3);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(10f, 0.2f, SpawnPoint1);
		Arrow(10f, 0.2f, SpawnPoint5);
		Arrow(8f, 0.15f, SpawnPoint3);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(10f, 0.2f, SpawnPoint1);
		Arrow(10f, 0.2f, SpawnPoint5);
		Arrow(8f, 0.15f, SpawnPoint3);
		yield return new WaitForSeconds(0.6f);
		
		// Three pairs on lanes 2 and 4, then a combined pause of 2 s plus 0.6 s.
		Arrow(8f, 0.25f, SpawnPoint2);
		Arrow(8f, 0.25f, SpawnPoint4);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(8f, 0.25f, SpawnPoint2);
		Arrow(8f, 0.25f, SpawnPoint4);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(8f, 0.25f, SpawnPoint2);
		Arrow(8f, 0.25f, SpawnPoint4);
		yield return new WaitForSeconds(2f);
		
		
		yield return new WaitForSeconds(0.6f);
		
		// Six walls one second apart, each filling four lanes. The open lane is 2, 4, 3, 5, 1 and
		// then 3 again.
		Arrow(8f, 0.15f, SpawnPoint1);
		Arrow(8f, 0.15f, SpawnPoint3);
		Arrow(8f, 0.15f, SpawnPoint4);
		Arrow(8f, 0.15f, SpawnPoint5);
		yield return new WaitForSeconds(1f);
		
		Arrow(8f, 0.15f, SpawnPoint1);
		Arrow(8f, 0.15f, SpawnPoint2);
		Arrow(8f, 0.15f, SpawnPoint3);
		Arrow(8f, 0.15f, SpawnPoint5);
		yield return new WaitForSeconds(1f);
		
		Arrow(8f, 0.15f, SpawnPoint1);
		Arrow(8f, 0.15f, SpawnPoint2);
		Arrow(8f, 0.15f, SpawnPoint4);
		Arrow(8f, 0.15f, SpawnPoint5);
		yield return new WaitForSeconds(1f);
		
		Arrow(8f, 0.15f, SpawnPoint1);
		Arrow(8f, 0.15f, SpawnPoint2);
		Arrow(8f, 0.15f, SpawnPoint3);
		Arrow(8f, 0.15f, SpawnPoint4);
		yield return new WaitForSeconds(1f);
		
		Arrow(8f, 0.15f, SpawnPoint2);
		Arrow(8f, 0.15f, SpawnPoint3);
		Arrow(8f, 0.15f, SpawnPoint4);
		Arrow(8f, 0.15f, SpawnPoint5);
		yield return new WaitForSeconds(1f);
		
		Arrow(8f, 0.15f, SpawnPoint1);
		Arrow(8f, 0.15f, SpawnPoint2);
		Arrow(8f, 0.15f, SpawnPoint4);
		Arrow(8f, 0.15f, SpawnPoint5);
		yield return new WaitForSeconds(5f);
		
		// Speed 4 arrows every 0.6 s in a scattered pattern. The two phases that follow use the
		// same style at speed 6 every 0.4 s, then speed 8 every 0.2 s.
		Arrow(4f, 0.1f, SpawnPoint1);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(4f, 0.15f, SpawnPoint3);
		Arrow(4f, 0.1f, SpawnPoint5);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(4f, 0.15f, SpawnPoint2);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(4f, 0.1f, SpawnPoint5);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(4f, 0.1f, SpawnPoint2);
		Arrow(4f, 0.15f, SpawnPoint1);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(4f, 0.1f, SpawnPoint3);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(4f, 0.1f, SpawnPoint2);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(4f, 0.1f, SpawnPoint5);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(4f, 0.15f, SpawnPoint1);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(4f, 0.1f, SpawnPoint3);
		Arrow(4f, 0.15f, SpawnPoint2);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(4f, 0.1f, SpawnPoint2);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(4f, 0.1f, SpawnPoint5);
		yield return new WaitForSeconds(0.6f);
		
		Arrow(4f, 0.15f, SpawnPoint2);
		Arrow(4f, 0.1f, SpawnPoint5);

		
		
		
		
		yield return new WaitForSeconds(2f);
		
		
		Arrow(6f, 0.1f, SpawnPoint4); 
		yield return new WaitForSeconds(0.4f);
		
		
		Arrow(6f, 0.1f, SpawnPoint2);
		Arrow(6f, 0.15f, SpawnPoint5);
		yield return new WaitForSeconds(0.4f);
		
		Arrow(6f, 0.1f, SpawnPoint5);
		yield return new WaitForSeconds(0.4f);
		
		Arrow(6f, 0.15f, SpawnPoint3);
		yield return new WaitForSeconds(0.4f);
		
		Arrow(6f, 0.15f, SpawnPoint3);
		Arrow(6f, 0.1f, SpawnPoint1);
		yield return new WaitForSeconds(0.4f);
		
		Arrow(6f, 0.15f, SpawnPoint2);
		yield return new WaitForSeconds(0.4f);
		
		Arrow(6f, 0.15f, SpawnPoint4);
		yield return new WaitForSeconds(0.4f);
		
		Arrow(6f, 0.1f, SpawnPoint5);
		yield return new WaitForSeconds(0.4f);


		Arrow(6f, 0.15f, SpawnPoint3);
		yield return new WaitForSeconds(0.4f);

		Arrow(6f, 0.1f, SpawnPoint3);
		Arrow(6f, 0.15f, SpawnPoint2);
		Arrow(6f, 0.1f, SpawnPoint1);
		yield return new WaitForSeconds(0.4f);

		Arrow(6f, 0.1f, SpawnPoint2);
		yield return new WaitForSeconds(0.4f);

		Arrow(6f, 0.1f, SpawnPoint5);
		yield return new WaitForSeconds(0.4f);

		Arrow(6f, 0.1f, SpawnPoint2);
		Arrow(6f, 0.15f, SpawnPoint1);



		yield return new WaitForSeconds(2f);


		Arrow(8f, 0.1f, SpawnPoint4); 
		yield return new WaitForSeconds(0.2f);

		Arrow(8f, 0.15f, SpawnPoint2);
		Arrow(8f, 0.1f, SpawnPoint5);
		yield return new WaitForSeconds(0.2f);

		Arrow(8f, 0.15f, SpawnPoint5);
		Arrow(8f, 0.1f, SpawnPoint1);
		yield return new WaitForSeconds(0.2f);

		Arrow(8f, 0.1f, SpawnPoint3);
		yield return new WaitForSeconds(0.2f);

		Arrow(8f, 0.15f, SpawnPoint3);
		Arrow(8f, 0.1f, SpawnPoint1);
		yield return new WaitForSeconds(0.2f);

		Arrow(8f, 0.1f, SpawnPoint2);
		yield return new WaitForSeconds(0.2f);

		Arrow(8f, 0.1f, SpawnPoint4);
		Arrow(8f, 0.1f, SpawnPoint3);
		yield return new WaitForSeconds(0.2f);

		Arrow(8f, 0.15f, SpawnPoint5);
		yield return new WaitForSeconds(0.2f);

		Arrow(8f, 0.1f, SpawnPoint3);
		yield return new WaitForSeconds(0.2f);

		Arrow(8f, 0.1f, SpawnPoint3);
		Arrow(8f, 0.15f, SpawnPoint2);
		Arrow(8f, 0.1f, SpawnPoint1);
		yield return new WaitForSeconds(0.2f);

		Arrow(8f, 0.1f, SpawnPoint2);
		yield return new WaitForSeconds(0.2f);

		Arrow(8f, 0.1f, SpawnPoint5);
		yield return new WaitForSeconds(0.2f);

		Arrow(8f, 0.15f, SpawnPoint2);
		Arrow(8f, 0.1f, SpawnPoint1);
		Arrow(8f, 0.1f, SpawnPoint5);

		
		yield return new WaitForSeconds(3f);

		// Eyebrows appears after a 3 s pause. Rows on the odd lanes (1, 3, 5) and the even lanes
		// (2, 4) then alternate every 0.65 s.
		Eyebrows.SetActive(true);
			yield return new WaitForSeconds(0.65f);
			
			Arrow(8f, 0.2f, SpawnPoint1);
			Arrow(8f, 0.2f, SpawnPoint3);
			Arrow(8f, 0.2f, SpawnPoint5);
			yield return new WaitForSeconds(0.65f);
			
			Arrow(8f, 0.2f, SpawnPoint2);
			Arrow(8f, 0.2f, SpawnPoint4);
			yield return new WaitForSeconds(0.65f);

			
			Arrow(8f, 0.2f, SpawnPoint1);
			Arrow(8f, 0.2f, SpawnPoint3);
			Arrow(8f, 0.2f, SpawnPoint5);
			yield return new WaitForSeconds(0.65f);
			
			Arrow(8f, 0.2f, SpawnPoint2);
			Arrow(8f, 0.2f, SpawnPoint4);
			yield return new WaitForSeconds(1f);
			
			// Large fast arrows (scale 0.4, speed 12) fall in the centre, then on each side,
			// paired with normal-size arrows on the outer lanes.
			Arrow(12f, 0.4f, SpawnPoint3);
			yield return new WaitForSeconds(0.8f);

			Arrow(12f, 0.4f, SpawnPoint2);
			Arrow(10f, 0.2f, SpawnPoint1);
			yield return new WaitForSeconds(0.8f);

			Arrow(12f, 0.4f, SpawnPoint4);
			Arrow(10f, 0.2f, SpawnPoint5);
			yield return new WaitForSeconds(2f);
		
		// Three quick sweeps from lane 1 to 5, 0.2 s per lane with 0.3 s between sweeps; the first
		// runs at speed 12, the other two at 13.
		Arrow(12f, 0.15f, SpawnPoint1);
		yield return new WaitForSeconds(0.2f);

		Arrow(12f, 0.15f, SpawnPoint2);
		yield return new WaitForSeconds(0.2f);

		Arrow(12f, 0.15f, SpawnPoint3);
		yield return new WaitForSeconds(0.2f);

		Arrow(12f, 0.15f, SpawnPoint4);
		yield return new WaitForSeconds(0.2f);

		Arrow(12f, 0.15f, SpawnPoint5);


		yield return new WaitForSeconds(0.3f);




		Arrow(13f, 0.15f, SpawnPoint1);
		yield return new WaitForSeconds(0.2f);

		Arrow(13f, 0.15f, SpawnPoint2);
		yield return new WaitForSeconds(0.2f);

		Arrow(13f, 0.15f, SpawnPoint3);
		yield return new WaitForSeconds(0.2f);

		Arrow(13f, 0.15f, SpawnPoint4);
		yield return new WaitForSeconds(0.2f);

		Arrow(13f, 0.15f, SpawnPoint5);


		yield return new WaitForSeconds(0.3f);



		Arrow(13f, 0.15f, SpawnPoint1);
		yield return new WaitForSeconds(0.2f);

		Arrow(13f, 0.15f, SpawnPoint2);
		yield return new WaitForSeconds(0.2f);

		Arrow(13f, 0.15f, SpawnPoint3);
		yield return new WaitForSeconds(0.2f);


		Arrow(13f, 0.15f, SpawnPoint4);
		yield return new WaitForSeconds(0.2f);

		Arrow(13f, 0.15f, SpawnPoint5);


		yield return new WaitForSeconds(0.3f);




		Arrow(13f, 0.15f, SpawnPoint3);
		yield return new WaitForSeconds(0.2f);

		Arrow(13f, 0.15f, SpawnPoint2);
		Arrow(13f, 0.15f, SpawnPoint4);
		yield return new WaitForSeconds(0.6f);



		Arrow(13f, 0.15f, SpawnPoint1);
		Arrow(13f, 0.15f, SpawnPoint5);
		yield return new WaitForSeconds(0.2f);


		Arrow(13f, 0.15f, SpawnPoint2);
		Arrow(13f, 0.15f, SpawnPoint4);


	
		yield return new WaitForSeconds(1f);
		
		// The final volley uses the largest arrows (scale 0.5, speed 15): the centre first, then
		// both outer lanes half a second later.
		Arrow(15f, 0.5f, SpawnPoint3);
		yield return new WaitForSeconds(0.5f);
		
		Arrow(15f, 0.5f, SpawnPoint1);
		Arrow(15f, 0.5f, SpawnPoint5);


		// Cleared before the last 4 s wait, so the boss heads back to StartPosition while the
		// final arrows are still falling.
		CR_running = false;		
		
		yield return new WaitForSeconds(4f);
		
		
		WinScreen.SetActive(true);

	}

	/// <summary>
	/// Spawns one DownVote copy at spawnpoint with the given fall speed and uniform scale. Calls
	/// with no wait between them drop their arrows in the same frame.
	/// </summary>
	void Arrow(float speed, float spawnSize, Transform spawnpoint){
		
		// Speed is set on DownVote's component before Instantiate, so the new copy carries that
		// value. DIckButtArrow then moves each copy down by speed units per second and destroys it
		// once no camera renders it.
		DownVote.GetComponent<DIckButtArrow>().speed = speed;
		GameObject arrow = (GameObject)Instantiate(DownVote, spawnpoint.position ,Quaternion.Euler (0, 0, 0));
		// For example, spawnSize 0.2 gives an x and y scale of 0.2; converting from Vector2 sets
		// the z scale to 0.
		arrow.transform.localScale= Vector2.one * spawnSize;


	}
	
}
