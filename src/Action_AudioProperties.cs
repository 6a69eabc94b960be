using UnityEngine;

using System;
using Radiosity;

[CutsceneEventOverrideName("Audio Properties")]
[ExecuteInEditMode()]
[AddComponentMenu("Cutscene/Actions/Audio Properties")]
[System.Serializable()]
public class Action_AudioProperties : CutsceneAction {
	// set the audio source's volume
	[CutsceneAction("Set Volume")]
	public void SetVolume(float value)
	{
		// Does nothing when the object has no AudioSource, so this action can sit on any object.
		if(GetComponent<AudioSource>())
		{
			this.GetComponent<AudioSource>().volume = value;
		}
	}
	
	// set the audio source's pitch
	[CutsceneAction("Set Pitch")]
	public void SetPitch(float value)
	{
		if(GetComponent<AudioSource>())
		{
			this.GetComponent<AudioSource>().pitch = value;
		}
	}
	
	// reset the sound to this time
	[CutsceneAction("Set Time")]
	public void SetTime(float value)
	{
		// Playback position of the clip, in seconds.
		if(GetComponent<AudioSource>())
		{
			this.GetComponent<AudioSource>().time = value;
		}
	}
}
