/*
 * Tests the level-selector scene through its UI manager. Each test starts the scene with Selector,
 * which sets the all-levels-unlocked preference. The tests then drive pages, popups, alerts and
 * in-app purchase paths, and check object states, log entries and saved preferences. Store
 * behaviour comes from PluginScript calls that report a price or a transaction for Host.Id.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelSelectorTests
{
    static LvSelectUIManager Selector(bool unlocked = false)
    {
        // The preference is set inside the start callback, so it is already in place when the
        // scene starts rather than changed after the manager is running.
        Host.Start("SceneLevelSelector", () => BBPlayerPref.Instance.allLevelsUnlock.val = unlocked);
        Engine.Run(0.1f);
        return Host.Go("UIManager").GetComponent<LvSelectUIManager>();
    }

    static string Alert() { return Host.Go("AlertText").GetComponent<Text>().text; }

    [Fact]
    public void UnlockedLevelsHideTheButtonAndPricesWaitForTheStore()
    {
        Selector(true);
        Assert.False(Host.Go("BtnUnlockLevels").activeSelf);
        // With the unlock button hidden, the test expects the Home and Shop buttons at mirrored x
        // positions of 160 and -160.
        Assert.Equal(160, Host.Go("BtnHome").transform.position.x);
        Assert.Equal(-160, Host.Go("BtnShop").transform.position.x);
        Text price = Host.Go("PriceLabel").GetComponent<Text>();
        // The price label stays hidden until the store reports a price for Host.Id, and it then
        // shows that string exactly as given.
        Assert.False(price.gameObject.activeSelf);
        PluginScript.Instance.StorePrice(Host.Id, "1.99");
        Assert.True(price.gameObject.activeSelf);
        Assert.Equal("1.99", price.text);
    }

    [Fact]
    public void PagesShowUnlessAPanelAnimatesOrAPurchaseIsAwaited()
    {
        LvSelectUIManager manager = Selector();
        manager.callAPage("Shop");
        Assert.True(Host.Go("PageShop").activeSelf);
        Assert.False(Host.Go("PageLvSelectUI").activeSelf);
        Assert.Contains("Track: LevelSelector/Shop", Host.Log.ToString());
        Assert.Equal("LevelSelector/", ShopManager.Instance.from);
        manager.callAPage("LvSelectUI");
        // A second page call made straight after the first is ignored while the Shop panel still
        // animates, so the current page stays Shop.
        Assert.Equal("Shop", manager.UIServ._currentPage);
        Engine.Run(0.5f);
        manager.isWaitingForEvent = true;
        // After the 0.5 s run the animation is over, yet isWaitingForEvent alone still blocks the
        // change.
        manager.callAPage("LvSelectUI");
        Assert.Equal("Shop", manager.UIServ._currentPage);
    }

    [Fact]
    public void BackClosesAPopupElseGoesBackAPage()
    {
        LvSelectUIManager manager = Selector();
        manager.UIServ.ShowPageOver("NoVieoAvaible");
        Engine.Run(0.5f);
        Program.Key("escape");
        Assert.False(Host.Go("PopupNoVieoAvaible").activeSelf);
        manager.callAPage("Shop");
        manager.UIServ.ShowPageOver("ConfirmPurchase");
        // The flag is set by hand so the test can check that escape on the shop popup clears it as
        // well as hiding the popup.
        ShopManager.Instance.AnPopupIsOpen = true;
        Engine.Run(0.5f);
        Program.Key("escape");
        Assert.False(Host.Go("PopupConfirmPurchase").activeSelf);
        Assert.False(ShopManager.Instance.AnPopupIsOpen);
        Assert.Equal("Shop", manager.UIServ._currentPage);
        // The first escape from Shop only goes back a page inside the same scene; the 0.5 s run
        // lets that change finish, and the next escape from the selector page loads SceneMenu.
        Program.Key("escape");
        Assert.Equal("LvSelectUI", manager.UIServ._currentPage);
        Assert.Equal("SceneLevelSelector", SceneManager.GetActiveScene().name);
        Engine.Run(0.5f);
        Program.Key("escape");
        Assert.Equal("SceneMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AlertShowsOverTheLevelSelectorAndMarksTheTapAsOnTheUI()
    {
        LvSelectUIManager manager = Selector();
        manager.showAlert("Hello");
        Assert.Equal("Hello", Alert());
        Assert.True(Host.Go("PageAlert").activeSelf && Host.Go("PageLvSelectUI").activeSelf);
        Assert.Equal("Alert", manager.UIServ._currentPage);
        // Besides showing the alert over the still-active selector page, showAlert sets the
        // camera's isTapingOnUI flag.
        Assert.True(Camera.main.GetComponent<LevelSelectorCamera2>().isTapingOnUI);
    }

    [Fact]
    public void UnlockWithoutAPriceAlertsNotReadyAfterTheClickAndWaitsHalfASecond()
    {
        LvSelectUIManager manager = Selector();
        // With no price reported, the unlock attempt sets isWaitingForEvent at once. The click
        // sound is logged on the next frame. The not-ready alert appears only after a further 0.3
        // s, and waiting clears after another 0.5 s.
        manager.tryToUnlockAllLevel(false);
        Assert.True(manager.isWaitingForEvent);
        Engine.Frame();
        Assert.Contains("Sound: click", Host.Log.ToString());
        Assert.Equal("LvSelectUI", manager.UIServ._currentPage);
        Engine.Run(0.3f);
        Assert.Equal(TextManager.translate["inappNotReady"], Alert());
        Assert.Contains("TryBuy/" + Host.Id + "/NotReady", Host.Log.ToString());
        Assert.True(manager.isWaitingForEvent);
        Engine.Run(0.5f);
        Assert.False(manager.isWaitingForEvent);
    }

    [Fact]
    public void TheUnpaidStoreFailsAndUnlocksNothing()
    {
        LvSelectUIManager manager = Selector();
        // Even with a price known, this purchase is logged as failed. It shows the same not-ready
        // alert, leaves the preference false and keeps the unlock button visible.
        PluginScript.Instance.StorePrice(Host.Id, "1.99");
        manager.tryToUnlockAllLevel(false);
        Engine.Run(0.5f);
        Assert.Contains(Host.Id + "/PurchaseFailed", Host.Log.ToString());
        Assert.Equal(TextManager.translate["inappNotReady"], Alert());
        Assert.False(BBPlayerPref.Instance.allLevelsUnlock.val);
        Assert.True(Host.Go("BtnUnlockLevels").activeSelf);
    }

    /// <summary>
    /// A fresh purchase writes no alert, while a restore shows purchaseRestored. The restore is
    /// checked both from a locked state and with levels already unlocked.
    /// </summary>
    [Theory]
    [InlineData(PluginProps.InAppType.InAppBuyed, "", false)]
    [InlineData(PluginProps.InAppType.InAppRestored, "purchaseRestored", false)]
    [InlineData(PluginProps.InAppType.InAppRestored, "purchaseRestored", true)]
    public void APaidPurchaseUnlocksEveryLevel(PluginProps.InAppType type, string alert, bool unlocked)
    {
        Selector(unlocked);
        // The alert is cleared first, so an empty expected string proves that the bought case
        // writes nothing to it.
        Host.Go("AlertText").GetComponent<Text>().text = "";
        PluginScript.Instance.StoreTransaction(true, type, Host.Id);
        Assert.Equal(alert == "" ? "" : TextManager.translate[alert], Alert());
        Assert.True(BBPlayerPref.Instance.allLevelsUnlock.val && BBPlayerPref.Instance.pref_buyInApp.val);
        Assert.False(Host.Go("BtnUnlockLevels").activeSelf);
        // FindObjectsOfTypeAll also returns inactive objects, so all four cubes are checked, not
        // only the visible ones.
        LevelSelectorCube[] cubes = Resources.FindObjectsOfTypeAll(typeof(LevelSelectorCube)).Cast<LevelSelectorCube>().ToArray();
        Assert.Equal(4, cubes.Length);
        Assert.All(cubes, c => Assert.False(c.isLockByVideo || c.videoImage.gameObject.activeSelf));
    }
}
