/*
 * The first time a Player-tagged collider enters, drops a treasure box three units above this
 * object, plays the level-up sound and hides the interact particles. The triggered flag makes it
 * ignore every later entry.
 */
using UnityEngine;

[System.Serializable]
public partial class UpgradeDispenserTrigger : MonoBehaviour {
	public GameObject treasureBox;
	public AudioSource sound;

	private bool triggered;

	public GameObject interactParticles;
	
	// Use this for initialization
	public virtual void Start () {
		
	}

	public virtual void OnTriggerEnter (Collider collider) {
		if (collider.CompareTag("Player") && !triggered) {
			Instantiate(treasureBox, transform.position + Vector3.up * 3, Quaternion.Euler(-90, 0, 0));
			LevelManager.roomManager.RequestAudioObject(transform.position, LevelManager.roomManager.levelUpSound);
			triggered = true;

			if (interactParticles != null) interactParticles.SetActive(false);
		}
	}

}
