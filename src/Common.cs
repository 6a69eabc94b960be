using UnityEngine;

public class Common {
	/// <summary>
	/// The object under the mouse (or the touch), or null.
	/// </summary>
	public static GameObject GetClickedItem(Camera camera) {
		RaycastHit hit;
		if (Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit))
			return hit.collider.gameObject;
		return null;
	}
}
