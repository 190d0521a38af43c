using UnityEngine;

[System.Serializable]
public partial class DamageableObject : MonoBehaviour {
	public int hitpoints;
	public GameObject hitParticles;

	public virtual void Awake () {
	}

	public virtual void Update () {
	}

	public virtual void HitObject (Vector3 hitPos) {
	}

	/// <summary>
	/// A paw hits the object where the paw is.
	/// </summary>
	public virtual void OnTriggerEnter (Collider col) {
		if (col.CompareTag("Paw"))
			HitObject(col.transform.position);
	}
}
