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
				// The file and the log both take the name of the hit object.
				Application.CaptureScreenshot("Assets/GUI/PhysObjSprites/" + hit.transform.gameObject.name + ".png");
				Debug.Log("Screenshot '" + hit.transform.gameObject.name + ".png' saved at Assets/GUI/PhysObjSprites.");
			}
		}
	}
}
