/*
 * Per-cube lock data; Scenes shows videoImage only when isLockByVideo is set.
 */
using UnityEngine;

public class LevelSelectorCube : MonoBehaviour {
	public bool isLockByVideo;
	public UnityEngine.UI.Image videoImage;
}
