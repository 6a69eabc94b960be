/*
 * Plays the back clip at once when the saved Sound setting is on.
 */
using UnityEngine;

public class StartClick : MonoBehaviour {
	public RefAudioClip back;

	public void isBack() {
		if (BBPlayerPref.Instance.Sound.val)
			SoundEventManager.I.PlayMulti(back, 0);
	}
}
