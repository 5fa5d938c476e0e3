/*
 * Turns a mouse drag into a trail of collidable boxes. Each fixed step, unless control is
 * NoControl, mouseMoveControl tracks the button and sets the start point on a press. MouseDraw
 * then samples where a camera ray meets layerMask, and once the path bends or stretches enough,
 * CreateBox extrudes the last segment into a box under generatedBlockContainer, tagged
 * GeneratedMesh and destroyed after 5 seconds.
 */
using UnityEngine;
using System.Collections;

public class DrawMesh : MonoBehaviour {

	public GameObject generatedBlockContainer;
	public float blockHeight;
	public Material blockMaterial;
	public PhysicMaterial blockPhysicMaterial;

	public float detail;
	public float angleLimit;

	public GameObject mainCameraObj;

	private Vector3 mouseHit;
	private bool valueSaved;
	private bool dragging;
	private LineRenderer tempLineRenderer;
	private Vector3 mousePosWhileDragging1;
	private Vector3 mousePosWhileDragging2;
	private Vector3 mousePosWhileDragging3;
	private Vector3 dir1;
	private Vector3 dir2;
	private float angle;
	private bool _isConnected;
	private bool destoryLock;
	public Texture2D DrawPointTexture;

	/// <summary>
	/// Shared by all instances and raised once per press; it only names blocks, so every box of one
	/// stroke has the same name.
	/// </summary>
	private static int meshCount = 0;
	private void Start() {
		StartCoroutine(connect());
	}

	private IEnumerator connect() {
		yield return new WaitForSeconds(1f);
		if (!_isConnected) {
			_isConnected = true;
		}
	}

	private void FixedUpdate() {
		playerControl();

		// Change deltaTime work if timeScale changed
		Time.fixedDeltaTime = 0.02F * Time.timeScale;
	}

	private void playerControl() {
		if (PlayerController.playerController.curControlType == PlayerController.ControlType.NoControl)
			return;
		mouseMoveControl();
		MouseDraw();
	}

	private void MouseDraw() {
		if (dragging == true) {
			mousePosWhileDragging3 = MousePoint();
			mousePosWhileDragging3.z = 0;
			// A segment closes when the path bends past angleLimit degrees or grows longer than
			// detail; with detail 0.5, a straight drag lays a box just over every 0.5 units.
			if (Vector3.Angle((mousePosWhileDragging2 - mousePosWhileDragging1), (mousePosWhileDragging3 - mousePosWhileDragging2)) > angleLimit
			    || Vector3.Distance(mousePosWhileDragging2, mousePosWhileDragging3) > detail) {
				CreateBox(mousePosWhileDragging2, mousePosWhileDragging3);
				// Shifting both points makes the next bend measure against the segment just built.
				mousePosWhileDragging1 = mousePosWhileDragging2;
				mousePosWhileDragging2 = mousePosWhileDragging3;
			}
		}
	}

	private void mouseMoveControl() {
		// A press is read as the button going down between fixed steps, as a fixed step may miss
		// the frame of GetKeyDown.
		bool pressed = Input.GetKey(KeyCode.Mouse0) && !dragging;
		if (Input.GetKey(KeyCode.Mouse0)) {
			dragging = true;
		} else {
			mousePosWhileDragging2 = MousePoint();
			// Releasing ends the stroke, so the next press starts a fresh one rather than joining
			// the last point.
			dragging = false;
		}

		if (pressed) {
			mouseHit = MousePoint();
			mouseHit.z = 0;
			mousePosWhileDragging1 = mouseHit;
			mousePosWhileDragging2 = mouseHit;
			meshCount++;
		}
	}
    
    private IEnumerator DestoryImmediate() {
        destoryLock = true;
        Transform[] childrenArr = generatedBlockContainer.GetComponentsInChildren<Transform>();
        if(childrenArr.Length != 0) {
            foreach(Transform t in childrenArr) {
                if(t != null) {
                    if(t.tag == "GeneratedMesh") {
                        Destroy(t.gameObject);
                        yield return null;
                    }
                    yield return null;
                }
            }
        }
        destoryLock = false;
        yield return null;
    }

	/// <summary>
	/// If the ray hits nothing within 1000 units, hit stays default and Vector3.zero is returned.
	/// </summary>
	private Vector3 MousePoint() {
		int layerMask = 256;
		Ray ray = GameObject.FindWithTag("MainCamera").camera.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		//define the mask
		Physics.Raycast(ray, out hit, 1000, layerMask);

		return hit.point;
	}
	/// <summary>
	/// The box has eight corners: p1, p2 and their VerticeAssign copies, each placed 2 in front of
	/// and 2 behind this object's z, so every box is 4 deep.
	/// </summary>
	public void CreateBox(Vector3 p1, Vector3 p2) {
		Vector3[] points = VerticeAssign(p1, p2);
		Vector3 a1 = p1;
		Vector3 a2 = p2;
		Vector3 a3 = p1;
		Vector3 a4 = p2;
		a2.z = 2 + gameObject.transform.position.z;
		a1.z = 2 + gameObject.transform.position.z;
		a4.z = -2 + gameObject.transform.position.z;
		a3.z = -2 + gameObject.transform.position.z;
		
		Vector3 a5 = points[0];
		Vector3 a6 = points[1]; 
		a6.z = 2 + gameObject.transform.position.z;
		a5.z = 2 + gameObject.transform.position.z;
		Vector3 a7 = points[0];
		Vector3 a8 = points[1]; 
		a8.z = -2 + gameObject.transform.position.z;
		a7.z = -2 + gameObject.transform.position.z;
        
        GameObject individualBlock = new GameObject("Block" + meshCount);
        //container
        individualBlock.transform.parent = generatedBlockContainer.transform;

		Mesh mesh = new Mesh();
		individualBlock.AddComponent("MeshFilter");
		individualBlock.AddComponent("MeshRenderer");
		mesh.Clear();
		mesh.vertices = new Vector3[]{a1, a2, a3, a4, a5, a6, a7, a8};
        Vector2[] tempUV = new Vector2[mesh.vertices.Length];
        for(int i = 0; i < tempUV.Length; i++) {
            tempUV[i] = new Vector2(mesh.vertices[i].x, mesh.vertices[i].z);
        }
        mesh.uv = tempUV;
        // 36 indices make 12 triangles over the vertex order above; each triangle's winding picks
        // the side it faces.
        mesh.triangles = new int[]{5,4,0,0,1,5,0,2,3,3,1,0,0,4,6,6,2,0,2,6,7,7,3,2,1,3,7,7,5,1,5,7,4,4,7,6};
        mesh.RecalculateNormals();
		mesh.RecalculateBounds();
		individualBlock.GetComponent<MeshFilter>().mesh = mesh;
		if(blockMaterial) {
			individualBlock.renderer.material = blockMaterial;
		}

		// Added after the filter holds the mesh, so the collider can take that mesh as its shape.
		individualBlock.AddComponent("MeshCollider");
		individualBlock.AddComponent("MeshDisplay");
		if (blockPhysicMaterial) {
			individualBlock.GetComponent<MeshCollider>().material = blockPhysicMaterial;
		}
		individualBlock.tag = "GeneratedMesh";
		// Each block lasts 5 seconds, so a trail vanishes from its oldest end.
		Destroy(individualBlock, 5f);
	}
	
	/// <summary>
	/// Cross(forward, d1) turns the direction 90° in the xy plane: p1 (0,0,0) and p2 (2,0,0) give
	/// d1 (1,0,0) and d2 (0,1,0), so with blockHeight 0.5 the far edge runs from (0,0.5) to
	/// (2,0.5). Equal points give no offset.
	/// </summary>
	public Vector3[] VerticeAssign(Vector3 p1 , Vector3 p2){
		Vector3 d1 = (p2 - p1).normalized;
		Vector3 d2 = Vector3.Cross(Vector3.forward, d1);
		Vector3[] tempVecArray = new Vector3[2];
		tempVecArray[0] = p1 + (d2 * blockHeight);
		tempVecArray[1] = p2 + (d2 * blockHeight);
		
		return tempVecArray;
	}

	private void OnGUI() {
	}
}
