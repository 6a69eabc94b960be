/*
 * A bool saved in PlayerPrefs as 1 or 0 under key. Reads give the default until the value is set,
 * and each set saves at once.
 */
using UnityEngine;

public class PrefBool {
	private string key;
	private bool defaultValue;

	public PrefBool(string key, bool defaultValue) {
		this.key = key;
		this.defaultValue = defaultValue;
	}

	public bool val {
		get { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1; }
		set {
			PlayerPrefs.SetInt(key, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}
}
