/*
 * Creates one treasure box in Start, 0.63 units above this object and turned to match the spawn
 * surface.
 */
using UnityEngine;

[System.Serializable]
public partial class SpawnTreasureBox : MonoBehaviour {
	public Collider spawnSurface;
	public GameObject treasureBox;
	
	 // Use this for initialization
	public virtual void Start () {
		Instantiate(treasureBox, transform.position + Vector3.up * 0.63f, spawnSurface.transform.rotation);
	}
}
