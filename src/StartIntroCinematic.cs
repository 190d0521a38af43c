/*
 * Starts the intro at normal time with the cursor locked and hidden, and cycles the cat's fur
 * through furMaterials each time ChangeMaterial is called.
 */
using UnityEngine;

[System.Serializable]
public partial class StartIntroCinematic : MonoBehaviour {
	public GameObject roomManager;
	public GameObject cat;
	public Material[] furMaterials;
	public Mesh[] catMeshes;

	private int matInd;

		// Use this for initialization
	public virtual void Start () {
		Time.timeScale = 1;

		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	public virtual void ChangeMaterial () {
		// The index wraps to zero after the last material: with three materials, successive calls
		// give 1, 2, 0, 1.
		if (matInd < furMaterials.Length - 1) {
			matInd++;
		} else {
			matInd = 0;
		}

		((Renderer) cat.GetComponent(typeof(Renderer))).material = furMaterials[matInd];
	}
}
