/*
 * Spawns random light physics objects at random points in a collider's bounds, on a random timer,
 * until objLimit copies exist. Start keeps only the listed prefabs whose Rigidbody mass is under
 * 4. Update counts the timer down and calls SpawnNewObj, which places each copy under one shared
 * parent object.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public partial class SpawnRandomPhysObj : MonoBehaviour {
	public List<ObjList> objLists = new List<ObjList>();
	public int objLimit = 200;
	public Vector2 timerLimits = new Vector2(0, 1);
	public Collider thisCollider;
	private List<GameObject> spawnList = new List<GameObject>();

	private float timer;
	private int objsSpawned;
	private GameObject objectsParent;

	public virtual void Start () {
		objectsParent = new GameObject("Objects");
		timer = Random.Range(timerLimits.x, timerLimits.y);
		foreach (ObjList tempList in objLists) {
			for (int i = 0; i < tempList.objList.Length; i++) {
				// Every listed prefab needs a Rigidbody, or this line throws.
				if (tempList.objList[i].GetComponent<Rigidbody>().mass < 4) {
					spawnList.Add (tempList.objList[i]);
				}
			}
		}
	}

	public virtual void Update () {
		if (objsSpawned < objLimit) {
			if (timer > 0) {
				timer -= Time.deltaTime;
			} else {
				SpawnNewObj();
				objsSpawned++;
				timer = Random.Range(timerLimits.x, timerLimits.y);
			}
		}
	}

	public virtual void SpawnNewObj () {
		float objX = Random.Range(thisCollider.bounds.min.x, thisCollider.bounds.max.x);
		float objY = Random.Range(thisCollider.bounds.min.y, thisCollider.bounds.max.y);
		float objZ = Random.Range(thisCollider.bounds.min.z, thisCollider.bounds.max.z);
		Vector3 spawnPos = new Vector3(objX, objY, objZ);
		// Points are taken from the axis-aligned bounds box, so they can lie outside a collider
		// whose shape is not a box.
		GameObject newObj = Instantiate(spawnList[Random.Range(0, spawnList.Count)], spawnPos, Random.rotation);
		newObj.transform.parent = objectsParent.transform;
		Rigidbody objRb = newObj.GetComponent<Rigidbody>();
		objRb.isKinematic = false;
		// The copy is made non-kinematic and its PhysObj script is removed, so it falls as a plain
		// rigid body.
		Destroy(newObj.GetComponent<PhysObj>());
	}

}
