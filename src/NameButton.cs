/*
 * Fills eight labels by fixed index from TextManager.translate keys at start, so the array needs
 * at least eight entries and only slot 6 may be left unassigned.
 */
using UnityEngine;

public class NameButton : MonoBehaviour {
	public UnityEngine.UI.Text[] BtnName;


	

	void Start () {
		BtnName[0].text = TextManager.translate["res_BBR2_shopname"];
		BtnName[1].text = TextManager.translate["res_BBR2_bank"];
		BtnName[2].text = TextManager.translate["res_BBR2_artillery"];
		BtnName[3].text = TextManager.translate["res_BBR2_buy"];
		BtnName[4].text = TextManager.translate["res_quit_no"];
		BtnName[5].text = TextManager.translate["res_quit_yes"];
        if (BtnName[6] != null) {
            BtnName[6].text = TextManager.translate["inApp_UnlockLevels_title"];
        }
        BtnName[7].text = TextManager.translate["res_notenoughcoins"];
	}
	
}
