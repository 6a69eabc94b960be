/// <summary>
/// A lazily made single instance holding the saved settings, each a PrefBool whose default applies
/// until it is first written.
/// </summary>
public class BBPlayerPref {
	private static BBPlayerPref instance;

	public static BBPlayerPref Instance {
		get {
			if (instance == null)
				instance = new BBPlayerPref();
			return instance;
		}
	}

	public PrefBool allLevelsUnlock = new PrefBool("allLevelsUnlock", false);
	public PrefBool Sound = new PrefBool("Sound", true);
	public PrefBool pref_buyInApp = new PrefBool("pref_buyInApp", false);
}
