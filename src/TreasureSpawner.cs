/*
 * On Awake, puts a box in its place and then destroys this placeholder. While the room is not
 * done, there is a 20% chance the box is a power-up box; otherwise, and always once the room is
 * done, it is an upgrade box.
 */
using UnityEngine;

[System.Serializable]
public partial class TreasureSpawner : MonoBehaviour {
	public GameObject upgradeBox;
	public GameObject powerUpBox;

	public virtual void Awake () {
		if (!LevelManager.roomManager.done) {
			GameObject prefab;
			if (Random.value <= .2f) {
				prefab = powerUpBox;
			} else {
				prefab = upgradeBox;
			}
			
			Instantiate(prefab, transform.position, transform.rotation);
		} else {
			Instantiate(upgradeBox, transform.position, transform.rotation);
		}

		Destroy(gameObject);
	}

}
