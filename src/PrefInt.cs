/*
 * An int saved in PlayerPrefs under key, 0 until set; each set saves at once.
 */
using UnityEngine;

public class PrefInt {
	private string key;

	public PrefInt(string key) {
		this.key = key;
	}

	public int val {
		get { return PlayerPrefs.GetInt(key, 0); }
		set {
			PlayerPrefs.SetInt(key, value);
			PlayerPrefs.Save();
		}
	}
}
