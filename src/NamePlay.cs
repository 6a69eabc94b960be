/*
 * Sets the play text from the localized res_BBR2_play string at start.
 */
using UnityEngine;
public class NamePlay : MonoBehaviour {
	public UnityEngine.UI.Text play;

	void Start () {
		play.text = TextManager.translate["res_BBR2_play"];
	}
	
}
