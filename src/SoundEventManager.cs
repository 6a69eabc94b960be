using System.Collections;
using UnityEngine;

public class SoundEventManager : MonoBehaviour {
	private static SoundEventManager instance;

	/// <summary>
	/// Made on first use, on an object that survives scene loads.
	/// </summary>
	public static SoundEventManager I {
		get {
			if (!instance) {
				GameObject go = new GameObject("SoundEventManager");
				go.AddComponent<AudioSource>();
				DontDestroyOnLoad(go);
				instance = go.AddComponent<SoundEventManager>();
			}
			return instance;
		}
	}

	public void PlayMulti(RefAudioClip clip, float delay) {
		PlayMulti(clip, null, delay);
	}

	/// <summary>
	/// onEnd is called once the clip has played, and also when there is no clip to play.
	/// </summary>
	public void PlayMulti(RefAudioClip clip, System.Action onEnd, float delay) {
		StartCoroutine(play(clip, onEnd, delay));
	}

	IEnumerator play(RefAudioClip clip, System.Action onEnd, float delay) {
		yield return new WaitForSeconds(delay);
		if (clip != null && clip.clip) {
			GetComponent<AudioSource>().PlayOneShot(clip.clip);
			yield return new WaitForSeconds(clip.clip.length);
		}
		if (onEnd != null)
			onEnd();
	}
}
