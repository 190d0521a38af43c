/*
 * Wraps one GameObject array, such as the scene's physics-object prefabs.
 */
using UnityEngine;

[System.Serializable]
public partial class ObjList {
	public GameObject[] objList;
}
