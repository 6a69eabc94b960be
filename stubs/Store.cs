// Stand-in for the ads, analytics and in-app store bridge of the Android plugin (JavaInf,
// AndroidPlugin, PluginScript, PluginProps). Ads and analytics only print what was asked. The
// store answers unpaid; only a test's own call answers as the store would.
using System;
using System.Collections.Generic;
using UnityEngine;

public class JavaInf
{
    public static void ShowInterstitialAd(string id) { Debug.Log("Interstitial ad asked for: " + id); }
}

public static class AndroidPlugin
{
    public static class Core
    {
        internal static bool amazon;
        public static bool IsAmazon() { return amazon; }
    }

    // The store stand-in has no product details to give, so no price comes back.
    public static class Inapp
    {
        public static void loadProductDetails() { }
    }
}

public class PluginProps
{
    public enum InAppType { InAppFailed, InAppBuyed, InAppRestored, InAppRefound }

    [Serializable]
    public class InApp
    {
        public string identifier, price;
        public LocalizedText title = new LocalizedText(), description = new LocalizedText();
    }

    [Serializable]
    public class LocalizedText { public string str; }
}

public class PluginScript : MonoBehaviour
{
    public static PluginScript Instance;
    public List<PluginProps.InApp> listInApp = new List<PluginProps.InApp>();
    public event Action<bool, PluginProps.InAppType, string> InAppTransaction;
    public event Action<string, string> InAppPrice;

    void Awake() { Instance = this; }

    public void track(string path) { Debug.Log("Track: " + path); }

    public void showBuyFeature(string id, string title, string description, string label) { StoreTransaction(false, PluginProps.InAppType.InAppFailed, id); }

    internal void StoreTransaction(bool buy, PluginProps.InAppType type, string id) { if (InAppTransaction != null) InAppTransaction(buy, type, id); }
    internal void StorePrice(string id, string price) { if (InAppPrice != null) InAppPrice(id, price); }
}
