using UnityEngine;

public class EarthController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 20 degrees per second around z, independent of frame rate.
		transform.Rotate(0, 0, 20 * Time.deltaTime);
	}
}
