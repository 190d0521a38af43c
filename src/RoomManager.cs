using UnityEngine;

[System.Serializable]
public partial class RoomManager : MonoBehaviour {
	public bool done;
	public AudioClip levelUpSound;
	public int physLayerMask;
	public int objectsKnocked;

	public virtual void Awake () {
		LevelManager.roomManager = this;
	}

	/// <summary>
	/// Plays the clip from a short-lived audio object at pos.
	/// </summary>
	public virtual void RequestAudioObject (Vector3 pos, AudioClip clip) {
		GameObject audioObj = new GameObject("AudioObject");
		audioObj.transform.position = pos;
		AudioSource source = audioObj.AddComponent<AudioSource>();
		source.clip = clip;
		source.Play();
		Destroy(audioObj, 2);
	}
}
