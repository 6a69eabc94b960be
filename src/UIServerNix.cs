using UnityEngine;

/// <summary>
/// Its first child holds the panels, named "Page" or "Popup" followed by their name.
/// </summary>
public class UIServerNix : MonoBehaviour {
	public string _currentPage;

	public void ShowPage(string page) {
		ShowPage(page, null);
	}

	/// <summary>
	/// Shows the page and hides the other pages, but leaves the page under shown beneath it.
	/// </summary>
	public void ShowPage(string page, string under) {
		Transform panels = transform.GetChild(0);
		for (int i = 0; i < panels.childCount; i++) {
			Transform panel = panels.GetChild(i);
			if (panel.name.StartsWith("Page"))
				show(panel, panel.name == "Page" + page || panel.name == "Page" + under);
		}
		_currentPage = page;
	}

	public void ShowPageOver(string name) {
		show(transform.GetChild(0).FindChild("Popup" + name), true);
	}

	public void HidePageOver(string name) {
		show(transform.GetChild(0).FindChild("Popup" + name), false);
	}

	void show(Transform panel, bool visible) {
		GEAnim anim = panel.GetComponent<GEAnim>();
		if (visible && !panel.gameObject.activeSelf && anim)
			anim.Play();
		panel.gameObject.SetActive(visible);
	}
}
