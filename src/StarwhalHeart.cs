/*
 * When a Paw touches it and no geometry on the physics layer mask lies between this object and the
 * paw's parent, counts its object if not yet counted and breaks destroyObj, passing 2.5.
 */
using UnityEngine;

[System.Serializable]
public partial class StarwhalHeart : MonoBehaviour {
	public PhysObj physObjScr;
	public GameObject destroyObj;

	public virtual void OnTriggerEnter(Collider collider) {
		if (collider.gameObject.CompareTag("Paw")) {
			if (!Physics.Linecast(transform.position, collider.transform.parent.position, LevelManager.roomManager.physLayerMask)) {
				if (!physObjScr.hasBeenCounted) physObjScr.CountObject(1);
				physObjScr.BreakObject(destroyObj, 2.5f);
			}
		}
	}

}
