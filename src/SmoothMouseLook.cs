/*
 * Turns mouse motion into camera rotation smoothed by a moving average. Each Update adds the
 * scaled mouse axis to a running angle and stores it in that axis's history list. It then averages
 * the history and rotates from the base rotation captured in Start, by the averaged yaw and then
 * the averaged pitch. Pitch is clamped before it is stored, but yaw is not.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public partial class SmoothMouseLook : MonoBehaviour {
	private float rotationX = 0;
	private float rotationY = 0;
    public float sensitivityX = 2;
	public float sensitivityY = 2;
	public float defaultSensX = 2;
	public float defaultSensY = 2;

	private Quaternion xQuaternion = Quaternion.identity;
	private Quaternion yQuaternion = Quaternion.identity;

    private Quaternion originalRotation;

	public float minimumY = -60F;
	public float maximumY = 60F;

	public int frameCounterX = 35;
	public int frameCounterY = 35;

	private List<float> rotArrayX = new List<float>();
	private List<float> rotArrayY = new List<float>();
	
	public virtual void Start () {
        // Make the rigid body not change rotation
		Cursor.lockState = CursorLockMode.Locked;

       	if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
		// All later rotation is built on this base, so the rotation at Start is the zero point for
		// both averages.
		originalRotation = transform.localRotation;

	}

	public virtual void Update () {
		float rotAverageX = 0;
		rotationX += Input.GetAxis("Mouse X") * sensitivityX;
		rotArrayX.Add(rotationX);
		// The list is trimmed once it reaches the counter, so it holds at most frameCounterX - 1
		// samples: with 35, the average spans the last 34 frames. A counter below 2 leaves the
		// list empty here.
		if (rotArrayX.Count >= frameCounterX) {
			rotArrayX.RemoveAt(0);
		}

		for (int j = 0; j < rotArrayX.Count; j++) {
			rotAverageX += rotArrayX[j];
		}
		rotAverageX /= rotArrayX.Count;

		float rotAverageY = 0;
		rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
		rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
		rotArrayY.Add(rotationY);
		if (rotArrayY.Count >= frameCounterY)
		{
			rotArrayY.RemoveAt(0);
		}

		for (int i = 0; i < rotArrayY.Count; i++) {
			rotAverageY += rotArrayY[i];
		}
		rotAverageY /= rotArrayY.Count;

		
		xQuaternion = Quaternion.AngleAxis(rotAverageX, Vector3.up);
		// Vector3.left makes upward mouse motion pitch up.
		yQuaternion = Quaternion.AngleAxis(rotAverageY, Vector3.left);

		// Yaw is applied before pitch, so the pitch turns about the already-yawed sideways axis.
		transform.localRotation = originalRotation * xQuaternion * yQuaternion;
	}

}
