using UnityEngine;

/// <summary>
/// The battle's voice-over player: the squad's call-outs (orders taken, bayonets, a monster seen)
/// play their clip by type on one source, so a new call-out cuts off the last one.
/// </summary>
public class SoundCtrlScript : MonoBehaviour {
	public AudioSource voiceOverSource;
	public AudioClip[] voiceOverClips;

	public void CallVoiceOverSound(int type) {
		voiceOverSource.clip = voiceOverClips[type];
		voiceOverSource.Play();
	}
}
