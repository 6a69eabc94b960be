/*
 * Wraps one AudioClip; SoundEventManager plays nothing when the clip is null.
 */
using UnityEngine;

[System.Serializable]
public class RefAudioClip {
	public AudioClip clip;
}
