using UnityEngine;

/// <summary>
/// Moves straight down at the speed set by Boss before it was cloned.
/// </summary>
public class DIckButtArrow : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
void Update () {
	
		transform.Translate(Vector3.down * speed * Time.deltaTime);
	
	}
	
	/// <summary>
	/// Deletes the arrow once no camera renders it.
	/// </summary>
	void OnBecameInvisible() {
		Destroy(gameObject);
	}
}
