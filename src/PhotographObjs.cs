using UnityEngine;

[System.Serializable]
public partial class PhotographObjs : MonoBehaviour {
	private string lastObj;

	// Use this for initialization
	public virtual void Start () {
		// Time is frozen so objects hold still while being photographed.
		Time.timeScale = 0;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();

			if (Physics.Raycast(ray, out hit, 10000)) {
				// The file takes the name of the hit object, but the log prints its root object's
				// name, which may differ.
				Application.CaptureScreenshot("Assets/GUI/PhysObjSprites/" + hit.transform.gameObject.name + ".png");
				Debug.Log("Screenshot '" + hit.transform.root.gameObject.name + ".png' saved at Assets/GUI/PhysObjSprites.");
			}
		}
	}
}
