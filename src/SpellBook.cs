using UnityEngine;

public class SpellBook : MonoBehaviour {
	public static SpellBook Instance;

	/// <summary>
	/// The stock of each MainGameCamera.TypeOfBBFire; BBFire is unlimited.
	/// </summary>
	public int[] stock = new int[4];

	void Awake () {
		Instance = this;
	}

	public void LaunchBB(int type) {
		if (type == (int)MainGameCamera.TypeOfBBFire.BBFire)
			return;
		stock[type]--;
		if (stock[type] <= 0)
			Camera.main.GetComponent<MainGameCamera>().setTypeOfBB(MainGameCamera.TypeOfBBFire.BBFire);
	}
}
