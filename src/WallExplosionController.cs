using UnityEngine;

public class WallExplosionController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Frees the rigidbody of every direct child so the pieces fall apart under physics.
	/// </summary>
	public void ExplodeWall() {
		foreach(Transform t in transform) {
			t.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
		}
	}
}
