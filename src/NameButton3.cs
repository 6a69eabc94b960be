/*
 * Sets five labels by fixed index from TextManager.translate at start, so the array needs five
 * assigned entries.
 */
using UnityEngine;

public class NameButton3 : MonoBehaviour {
	public UnityEngine.UI.Text[] BtnName;



	
	void Start () {
		BtnName[0].text = TextManager.translate["res_quit"];
		BtnName[1].text = TextManager.translate["res_quit_yes"];
		BtnName[2].text = TextManager.translate["res_quit_no"];
		BtnName[3].text = TextManager.translate["res_settings"];
		BtnName[4].text = TextManager.translate["res_privacy_policy"];
	}
	
}
