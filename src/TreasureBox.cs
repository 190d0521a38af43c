/*
 * Breaks the first time it hits a Floor-tagged collider: it swaps itself for scattering break
 * pieces, plays a break sound, spawns its contents and destroys itself. A Paw touch only plays a
 * hit sound.
 */
using UnityEngine;

[System.Serializable]
public partial class TreasureBox : MonoBehaviour {
	public GameObject spawnObj;
	public GameObject breakPieces;
	[HideInInspector]
	public bool hasHitFloor;
	public bool containsKey;

	public audioClips audios = new audioClips();
	private AudioClip[] audioList = new AudioClip[3];

	public AudioClip breakSoundKey;
	public AudioClip breakSound;

	private bool broken;
	
	// Start is called before the first frame update
	public virtual void Start () {
		audioList[0] = audios.audio1;
		audioList[1] = audios.audio2;
		audioList[2] = audios.audio3;
	}
	
	public virtual void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.CompareTag("Floor") && !broken) {
			// Set before anything else, so a second floor contact in the same physics step cannot
			// break the box twice.
			broken = true;
			breakPieces = Instantiate(breakPieces, transform.position, transform.rotation);
			breakPieces.transform.localScale = transform.localScale;
			breakPieces.transform.parent = transform.parent;

			if (containsKey && !LevelManager.isLitterbox) LevelManager.roomManager.RequestAudioObject(transform.position, breakSoundKey);
			else LevelManager.roomManager.RequestAudioObject(transform.position, breakSound);

			Vector3 brkPos = breakPieces.transform.position;

			foreach (Rigidbody rb in breakPieces.GetComponentsInChildren(typeof(Rigidbody))) {
				// Each piece is pushed out from the break point along the ground, with a fixed
				// upward part of 0.5. For example, a piece 1 unit east gets (1, 0.5, 0),
				// normalized to about (0.89, 0.45, 0), times 50.
				Vector3 center = new Vector3(rb.transform.TransformPoint(rb.centerOfMass).x - brkPos.x, 0.5f, rb.transform.TransformPoint(rb.centerOfMass).z - brkPos.z);
				rb.AddForce(50 * center.normalized, ForceMode.Impulse);
			}

			// Contents spawn unless containsKey and LevelManager.isLitterbox are both true.
			if (!containsKey || containsKey && !LevelManager.isLitterbox) Instantiate(spawnObj, transform.position, Quaternion.identity).transform.parent = transform.parent;

			Destroy(gameObject);
		}
	}

	public virtual void OnTriggerEnter (Collider collider) {
		if (collider.CompareTag("Paw")) LevelManager.roomManager.RequestAudioObject(transform.position, audios.hitAudio1);
	}
}
