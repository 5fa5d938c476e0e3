using UnityEngine;

public class GeneratedMeshDestoryTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Stay rather than Enter, so blocks drawn already overlapping the trigger are removed too.
	/// </summary>
	void OnTriggerStay(Collider other) {
		if(other.gameObject.tag == "GeneratedMesh") {
			Destroy(other.gameObject);
		}
	}
}
