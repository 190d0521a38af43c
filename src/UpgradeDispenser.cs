/*
 * A damageable toy that drops a treasure box when its hitpoints run out. Each hit costs one point
 * and plays a sound with particles. The hit that reaches zero also spawns the box, plays the
 * level-up sound and counts the toy; later hits find zero and do nothing.
 */
using UnityEngine;

[System.Serializable]
public partial class UpgradeDispenser : DamageableObject {
	public AudioClip hitAudio1;
	public GameObject treasureBox;

	public GameObject interactParticles;

	public override void Awake () {
		base.Awake();
	}

	public override void HitObject(Vector3 hitPos) {
		if (hitpoints > 0) {
			hitpoints--;
			LevelManager.roomManager.RequestAudioObject(hitPos, hitAudio1);
			Instantiate(hitParticles, hitPos, Quaternion.identity);

			if (hitpoints == 0) {
				Instantiate(treasureBox, transform.position + Vector3.up * 3, Random.rotation);
				LevelManager.roomManager.RequestAudioObject(hitPos, LevelManager.roomManager.levelUpSound);
				GameManager.CatToyPlayedWith();

				if (interactParticles != null) interactParticles.SetActive(false);
			}
		}
	}
}
