using UnityEngine;

// Added by DrawMesh.CreateBox to each drawn block.
public class MeshDisplay : MonoBehaviour {
}
