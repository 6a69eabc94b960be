/*
 * Holds persistent counters, each a PrefInt that reads and writes PlayerPrefs under its own key.
 * Awake stores the latest instance in Instance so other scripts can reach it.
 */
using UnityEngine;

public class BBAchievments : MonoBehaviour {
	public static BBAchievments Instance;

	public PrefInt bblaunched = new PrefInt("bblaunched");
	public PrefInt bbonwater = new PrefInt("bbonwater");
	public PrefInt baril = new PrefInt("baril");
	public PrefInt rectangle = new PrefInt("rectangle");
	public PrefInt triangle = new PrefInt("triangle");
	public PrefInt cube = new PrefInt("cube");
	public PrefInt enemies = new PrefInt("enemies");
	public PrefInt eliminated = new PrefInt("eliminated");
	public PrefInt cageonwater = new PrefInt("cageonwater");

	void Awake () {
		Instance = this;
	}
}
