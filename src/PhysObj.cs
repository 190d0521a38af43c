using UnityEngine;

[System.Serializable]
public partial class PhysObj : MonoBehaviour {
	public bool hasBeenCounted;

	/// <summary>
	/// Adds amount to the room's count of knocked objects.
	/// </summary>
	public virtual void CountObject (int amount) {
		hasBeenCounted = true;
		LevelManager.roomManager.objectsKnocked += amount;
	}

	public virtual void BreakObject (GameObject destroyObj, float delay) {
		Destroy(destroyObj, delay);
	}
}
