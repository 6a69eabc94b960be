using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {
	public static GameManager Instance;

	public bool canPlay = true;
	public RefAudioClip square1;
	public RefAudioClip square2;
	public RefAudioClip square3;
	public RefAudioClip square4;
	public RefAudioClip square5;
	public RefAudioClip square6;
	public RefAudioClip square7;
	public int NbMonsterKilled;

	private List<int> monstersKilled = new List<int>();

	void Awake () {
		Instance = this;
	}

	public void activePause() {
		canPlay = false;
	}

	public void unactivePauseNow() {
		canPlay = true;
	}

	/// <summary>
	/// Once every monster of the scene is recorded the level is won: play stops and the camera
	/// starts its end-of-level drift.
	/// </summary>
	public void BBMonsterKilled(int id) {
		if (!monstersKilled.Contains(id))
			monstersKilled.Add(id);
		if (monstersKilled.Count >= Resources.FindObjectsOfTypeAll(typeof(BBMonster)).Length) {
			canPlay = false;
			Camera.main.GetComponent<MainGameCamera>().UpdateState = 2.1f;
		}
	}

	/// <summary>
	/// The green in its cage has drowned: the level is lost.
	/// </summary>
	public void BBCageKilled(int id) {
		canPlay = false;
	}
}
