/*
 * A behaviour carrying only the public isTapingOnUI flag, with no methods.
 */
using UnityEngine;

public class LevelSelectorCamera2 : MonoBehaviour {
	public bool isTapingOnUI;
}
