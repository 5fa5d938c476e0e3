using UnityEngine;

public class GUIElementsController : MonoBehaviour {

	public static GUIElementsController guiElementController;
	public Material[] elementMaterials;
	private int materialIndex;

	void Awake () {
		guiElementController = this;
	}

	// Use this for initialization
	void Start () {
		renderer.material = elementMaterials[materialIndex];
	}

	// Steps to the next material and stays on the last one.
	public void changeMaterial() {
		if(materialIndex < elementMaterials.Length - 1) {
			materialIndex++;
		}
		renderer.material = elementMaterials[materialIndex];
	}
}
