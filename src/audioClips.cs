/*
 * Bundles four AudioClip slots that a scene or inspector fills.
 */
using UnityEngine;

[System.Serializable]
public partial class audioClips {
	public AudioClip audio1;
	public AudioClip audio2;
	public AudioClip audio3;
	public AudioClip hitAudio1;
}
