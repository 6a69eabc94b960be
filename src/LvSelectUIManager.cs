/*
 * Drives the level-select screen: page navigation through UIServ, the back key, alerts, and the
 * single unlock-all-levels in-app purchase. Navigation calls are ignored while any active panel's
 * GEAnim is animating or while isWaitingForEvent is set, and that flag acts as a lock during a
 * purchase attempt. Start registers price and transaction callbacks on PluginScript.Instance, and
 * OnDestroy removes them. Prices come in through inAppPrice_CallBack and loadPrice, which shows
 * them and marks the purchase ready. tryToUnlockAllLevel sets the lock and plays a click that
 * leads to clickInApp; inApp_CallBack or a resume from pause then releases the lock half a second
 * later through check_buttonState.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
public class LvSelectUIManager : MonoBehaviour {
	
	public UIServerNix UIServ;
    public RefAudioClip clic;
    private StartClick sfxClick;
	
	public UnityEngine.UI.Text[] inAppPrice;
    public UnityEngine.UI.Text alertText;

    /// <summary>
    /// Set by loadPrice once a non-empty price for listInApp[0] is shown; clickInApp alerts instead
    /// of opening the store while this is false.
    /// </summary>
    bool inAppReady = false;
    /// <summary>
    /// Kept from tryToUnlockAllLevel until clickInApp, which adds a FromNoVideo/ segment to the
    /// tracked path when it is true.
    /// </summary>
    bool inAppFromNoVideo = false;
	/// <summary>
	/// Lock that makes checkPanelAnimating report busy; it is set at the start of a purchase
	/// attempt and cleared only by check_buttonState.
	/// </summary>
	public bool isWaitingForEvent = false;
	
	public static int playTimes = 0;

    public void Start () {
        JavaInf.ShowInterstitialAd("INTER_AD_1");
        print("system.out LvSelectUIManager Start INTER_AD_1............");
		// With levels already unlocked, the unlock button is hidden and Home and Shop are moved by
		// an eighth of the screen width in opposite directions.
		if (BBPlayerPref.Instance.allLevelsUnlock.val) {
			GameObject.Find ("BtnUnlockLevels").SetActive(false);
			GameObject.Find ("BtnHome").transform.Translate(Screen.width/8,0,0);
			GameObject.Find ("BtnShop").transform.Translate(-Screen.width/8f,0,0);
		}
        sfxClick = GameObject.Find("SoundClick").GetComponent<StartClick>();
        // Purchase setup and both callbacks are skipped when CheckAmazon.isAmazon() is true;
        // OnDestroy uses the same test, so it removes only what was added.
        if (!CheckAmazon.isAmazon())
        {
            initInApp();
            PluginScript.Instance.InAppTransaction += inApp_CallBack;
            PluginScript.Instance.InAppPrice += inAppPrice_CallBack;
        }
	}
    void OnDestroy()
    {
        // The Instance test keeps the unsubscribe from running when the plugin object no longer
        // exists at destroy time.
        if (!CheckAmazon.isAmazon() && PluginScript.Instance) {
            PluginScript.Instance.InAppTransaction -= inApp_CallBack;
            PluginScript.Instance.InAppPrice -= inAppPrice_CallBack;
        }
    }
    void Update(){
        if (Input.GetKeyDown(KeyCode.Escape)){
            callReturn();
        }
    }
    /// <summary>
    /// Returns true when any child CPanelNix of UIServ, inactive ones included, is active and
    /// enabled with its GEAnim still animating, or when a purchase is pending; every navigation
    /// entry point returns early on true.
    /// </summary>
    public bool checkPanelAnimating() {

		var panels = UIServ.GetComponentsInChildren<CPanelNix>(true);
		foreach (var panel in panels) {
			var anim = panel.GetComponent<GEAnim>();
			if (anim && panel.isActiveAndEnabled && anim.IsAnimating()) {
				Debug.Log ("l'animation de " + panel.name + " n'est pas terminée");
				return true;
			}
		}		
		if (isWaitingForEvent)
				return true;
       

        return false;
    }
    /// <summary>
    /// Opening the shop also tracks the visit and gives ShopManager the origin prefix.
    /// </summary>
    public void callAPage(string page) {
        if (checkPanelAnimating()) {
            return;
        }
        if (page == "Shop") {
            PluginScript.Instance.track("LevelSelector/Shop");
            ShopManager.Instance.from = "LevelSelector/";
        }
		UIServ.ShowPage(page);
	}

    /// <summary>
    /// Back handling, also bound to Escape: in the shop with a popup open, it closes the first
    /// visible popup and clears AnPopupIsOpen; on LvSelectUI it closes the no-video popup or else
    /// leaves for the menu; on any other page it returns to LvSelectUI.
    /// </summary>
    public void callReturn()
    {
        if (checkPanelAnimating()) {
            return;
        }
       
        if (UIServ._currentPage == "Shop" && ShopManager.Instance.AnPopupIsOpen) {
            // Popups are found by name under UIServ's first child, and the order of these checks
            // decides which one closes when several are active.
            if (UIServ.transform.GetChild(0).FindChild("PopupConfirmPurchase").gameObject.activeSelf)
            {
                sfxClick.isBack();
                UIServ.HidePageOver("ConfirmPurchase");
                ShopManager.Instance.AnPopupIsOpen = false;
            }
            else if (UIServ.transform.GetChild(0).FindChild("PopupNeedMoney").gameObject.activeSelf)
            {
                sfxClick.isBack();
                UIServ.HidePageOver("NeedMoney");
                ShopManager.Instance.AnPopupIsOpen = false;
            }
            else if (UIServ.transform.GetChild(0).FindChild("PopupNoVieoAvaible").gameObject.activeSelf)
            {
                sfxClick.isBack();
                UIServ.HidePageOver("NoVieoAvaible");
                ShopManager.Instance.AnPopupIsOpen = false;
            }
        } else if (UIServ._currentPage == "LvSelectUI") {
            sfxClick.isBack();
            if (UIServ.transform.GetChild(0).FindChild("PopupNoVieoAvaible").gameObject.activeSelf)
            {
                UIServ.HidePageOver("NoVieoAvaible");
            } else {

                ReturnToHome();
            }
        } else {
            sfxClick.isBack();
            callAPage("LvSelectUI");
        }
    }

	
    /// <summary>
    /// Loads SceneMenu unless a panel is animating or a purchase is pending.
    /// </summary>
    public void ReturnToHome(){
        JavaInf.ShowInterstitialAd("INTER_AD_1");
        print("system.out LvSelectUIManager ReturnToHome INTER_AD_1............");
		if (checkPanelAnimating()) {
			return;
		}
		SceneManager.LoadScene("SceneMenu");
	}
	
	/// <summary>
	/// Tells the LevelSelectorCamera2 on the main camera, if there is one, that the current tap
	/// landed on UI.
	/// </summary>
	public void tapOnUI() {
		if (Camera.main.GetComponent<LevelSelectorCamera2>()!=null) {
			Camera.main.GetComponent<LevelSelectorCamera2>().isTapingOnUI = true;
		}
	}

    /// <summary>
    /// Sets the message and shows the Alert page, with LvSelectUI as the second ShowPage argument.
    /// </summary>
    public void showAlert(string alert) {
        alertText.text = alert;
        tapOnUI();
        UIServ.ShowPage("Alert", "LvSelectUI");
    }






    /// <summary>
    ///////// IN APP ////////////
    /////////////////////////////
    /// </summary>

    public void initInApp()
    {        
        // Clears readiness, asks the plugin for product details, then shows any price already
        // cached; a later price arrives through inAppPrice_CallBack.
        Debug.Log("init inApp");
        inAppReady = false;
        if (AndroidPlugin.Core.IsAmazon()) {
            return;
        }
        AndroidPlugin.Inapp.loadProductDetails();
        loadPrice();
    }


    /// <summary>
    /// Shows the cached price of listInApp[0] on every price label, or hides all of them when it is
    /// null or empty; readiness becomes true only if there is at least one label to fill.
    /// </summary>
    void loadPrice()
    {
        string price = PluginScript.Instance.listInApp[0].price;
        
        Debug.Log("loadPrice " + price);
        if (string.IsNullOrEmpty(price)) {
            foreach (UnityEngine.UI.Text p in inAppPrice) {
                p.gameObject.SetActive(false);
            }
        } else {
            foreach (UnityEngine.UI.Text p in inAppPrice) {
                p.gameObject.SetActive(true);
                p.text = price;
                inAppReady = true;
            }
        }
    }

    /// <summary>
    /// Fills the cached price only while it is still empty, so the first reported price is kept;
    /// the identifier is only logged.
    /// </summary>
    void inAppPrice_CallBack(string identifier, string price)
    {
        Debug.Log("inAppPrice_CallBack : id = " + identifier + "; price = " + price);
        Debug.Log("inApp ready");
        if (string.IsNullOrEmpty(PluginScript.Instance.listInApp[0].price)) {
            PluginScript.Instance.listInApp[0].price = price;
        }
        
        loadPrice();
    }



    /// <summary>
    /// Starts a purchase attempt: it stops any pending release timer, sets the lock, and passes
    /// clickInApp as the callback of the click sound.
    /// </summary>
    public void tryToUnlockAllLevel(bool fromNoVideo)
    {
        if (checkPanelAnimating()) {
            return;
        }
        inAppFromNoVideo = fromNoVideo;
        stop_checkButtonState();
        isWaitingForEvent = true;
        SoundEventManager.I.PlayMulti(clic, () => clickInApp(), 0f);
    }

    /// <summary>
    /// Tracks the attempt, e.g. LevelSelector/InApp/FromNoVideo/TryBuy/&lt;id&gt;/NotReady when
    /// started from the no-video popup before a price loaded; when not ready, it alerts and
    /// schedules the lock release instead of opening the store.
    /// </summary>
    void clickInApp()
    {
        string identifier = PluginScript.Instance.listInApp[0].identifier;
        string tit = PluginScript.Instance.listInApp[0].title.str;
        string des = PluginScript.Instance.listInApp[0].description.str;
        string event_label = "purchase : " + identifier;
        string btAvailable = !inAppReady ? "NotReady" : "Ready";
        string from = string.Empty;
        if (inAppFromNoVideo) {
            from = "FromNoVideo/";
        }
        PluginScript.Instance.track("LevelSelector/InApp/"+from+"TryBuy/"+identifier + "/" + btAvailable);
        
        if (!inAppReady) {
            showAlert(TextManager.translate["inappNotReady"]);
            call_checkButtonState();
            return;
        }
        PluginScript.Instance.showBuyFeature(identifier, tit, des, event_label);
    }


    /// <summary>
    /// Every result first schedules the lock release. A failure alerts and stops. Bought, restored
    /// and refunded results are tracked, the last two with an alert, and other types stop. After
    /// that, only a result with buy set to true unlocks anything.
    /// </summary>
    void inApp_CallBack(bool buy, PluginProps.InAppType type, string inAppID)
    {
        Debug.Log("inApp_CallBack : id? " + inAppID + " buy? " + buy + " type? " + type);
        call_checkButtonState();
        switch (type) {
            case PluginProps.InAppType.InAppFailed:
            {
				showAlert(TextManager.translate["inappNotReady"]);
				PluginScript.Instance.track("LevelSelector/InApp/"+inAppID + "/PurchaseFailed");
                return;
            }
            case PluginProps.InAppType.InAppBuyed: {
                PluginScript.Instance.track("LevelSelector/InApp/"+inAppID + "/PurchaseBuyed");
                break;
            }
            case PluginProps.InAppType.InAppRestored: {
				showAlert(TextManager.translate["purchaseRestored"]);
                PluginScript.Instance.track("LevelSelector/InApp/"+inAppID + "/PurchaseRestored");
                break;
            }
            case PluginProps.InAppType.InAppRefound: {
				showAlert(TextManager.translate["purchaseRestored"]);
                PluginScript.Instance.track("LevelSelector/InApp/"+inAppID + "/PurchaseRefounded");
                break;
            }
            default: return;
        }
        if (!buy) return;

		// For the unlock-all product id, this saves the unlock, hides the unlock button if it is
		// found, clears the video lock on every cloned LevelSelectorCube, inactive ones included,
		// and records the purchase.
		switch (inAppID) {
		    case "com.renrivan.game.bbr2.unlockalllevels": {
				Debug.Log("Unlock all levels");					
				BBPlayerPref.Instance.allLevelsUnlock.val = true;
				GameObject btnUnlockLevels = GameObject.Find ("BtnUnlockLevels");
				if (btnUnlockLevels) btnUnlockLevels.SetActive(false);
				foreach (var unlocked in Resources.FindObjectsOfTypeAll(typeof(LevelSelectorCube))) {
					LevelSelectorCube lvc = (LevelSelectorCube)unlocked;
					if (lvc.name.Contains("(Clone)")) {
						lvc.isLockByVideo = false;
						lvc.videoImage.gameObject.SetActive(false);
					}
				}
				BBPlayerPref.Instance.pref_buyInApp.val = true;
				break;
			}
		}
    }
    /// <summary>
    /// On resume with a purchase still pending, the lock is released after the delay even if no
    /// callback came.
    /// </summary>
    void OnApplicationPause(bool isPaused)
    {
        if (!isPaused && isWaitingForEvent) {
            call_checkButtonState();
        }
    }

    /// <summary>
    /// Starts check_buttonState by name with a 0.5 second delay; the string form lets
    /// stop_checkButtonState cancel it.
    /// </summary>
    public void call_checkButtonState()
    {
        StartCoroutine("check_buttonState", 0.5f);
    }


    public void stop_checkButtonState()
    {
        StopCoroutine("check_buttonState");
    }


    /// <summary>
    /// Waits for the delay, then clears isWaitingForEvent so navigation works again.
    /// </summary>
    IEnumerator check_buttonState(float delay)
    {
        yield return new WaitForSeconds(delay);
        if (isWaitingForEvent) {
            isWaitingForEvent = false;
        }
    }
}
