using UnityEngine;

public class FallingBlocks : MonoBehaviour {

	public Vector2 speedMinMax;
	float speed;
	// Use this for initialization
	void Start () {
		// Speed is fixed at spawn, so later difficulty increases do not speed up blocks that are
		// already falling.
		speed = Mathf.Lerp(speedMinMax.x, speedMinMax.y, Difficulty.GetDifficultyPercent());
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.Translate(Vector3.down * speed * Time.deltaTime);
	}

	/// <summary>
	/// Deletes the block once no camera renders it.
	/// </summary>
	void OnBecameInvisible() {
		Destroy(gameObject);
	}
}
