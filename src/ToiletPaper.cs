/*
 * Unrolls a chain of toilet paper sheets when pawed, and gives one reward after maxSheets sheets
 * exist. Each Paw touch spawns a sheet 0.4 units forward and hinges it to this body. It rehinges
 * the previous sheet onto the new one, so the chain grows from the roll outward, and spins the
 * roll. The first Paw touch after the limit marks it done and spawns a treasure box, a sound and a
 * toy count.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class ToiletPaper : MonoBehaviour {
	public Rigidbody paperRollRB;
	public GameObject paperSheet;
	public GameObject lastSheet;
	public GameObject treasureBox;

	public int maxSheets = 15;
	private int numSheets;
	private bool done;

	public GameObject interactParticles;

	public Rigidbody thisRB;

	public virtual void Awake () {
	}

	public virtual void OnTriggerEnter (Collider col) {
		if (!done) {
			if (col.gameObject.CompareTag("Paw") && numSheets < maxSheets) {

				GameObject sheetObj = Instantiate(paperSheet, transform.position + transform.forward * 0.4f, Quaternion.Euler(-90, 0, transform.eulerAngles.y));
				sheetObj.transform.parent = transform;
				HingeJoint sheetHng = (HingeJoint) sheetObj.GetComponent(typeof(HingeJoint));

				sheetHng.connectedBody = thisRB;
				// The anchor is forward expressed in local space, 0.4 units out, which matches the
				// spawn offset.
				sheetHng.connectedAnchor = transform.InverseTransformVector(transform.forward) * 0.4f;

				// The old sheet is first moved to the new sheet's second child point and then
				// hinged there, so the chain stays joined.
				if (lastSheet != null) {
					((Rigidbody) lastSheet.GetComponent(typeof(Rigidbody))).MovePosition(sheetObj.transform.GetChild(1).position);
					((HingeJoint) lastSheet.GetComponent (typeof(HingeJoint))).connectedBody = (Rigidbody) sheetObj.GetComponent(typeof(Rigidbody));
					((HingeJoint) lastSheet.GetComponent (typeof(HingeJoint))).connectedAnchor = sheetObj.transform.GetChild(1).localPosition;
				}

				lastSheet = sheetObj;
				paperRollRB.AddTorque(transform.right * 3, ForceMode.Impulse);
				numSheets++;
			} else {
				if (numSheets >= maxSheets) {
					done = true;
					Instantiate(treasureBox, transform.position + Vector3.up * 3, Random.rotation);
					LevelManager.roomManager.RequestAudioObject(transform.position, LevelManager.roomManager.levelUpSound);
					GameManager.CatToyPlayedWith();

					if (interactParticles != null) interactParticles.SetActive(false);
				}
			}
		}
	}

	public virtual IEnumerator WaitABit () {
		Time.timeScale = 0.01f;
		yield return new WaitForSeconds(2);
		Time.timeScale = 1;
	}
}
