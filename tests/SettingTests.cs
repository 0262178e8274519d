/*
 * Tests of the settings panel and the purchase flow behind it, nearly all starting from Start and
 * a click on Settings. They cover the sound toggle and how it is kept through OnApplicationQuit,
 * the timed fade that closes the panel and its alerts, and the alert text for each remove-ads and
 * restore outcome. Outcomes are chosen by network reachability, the store's paid flag and its list
 * of owned purchases, all set before the click. The last two tests build the preloader and the
 * circle bar directly.
 */
using OnePF;
using UnityEngine;
using Xunit;

public class SettingTests : Game
{
    /// <summary>
    /// The RemoveAds and Restore cases share this alert when reachability is NotReachable.
    /// </summary>
    const string offline = "Internet not reachable! Please check your internet connection";

    static void OpenSettings()
    {
        Start();
        Click("Settings");
    }

    [Fact]
    public void SoundTurnsOffSilentlyAndHoldsAtTheNextStart()
    {
        OpenSettings();
        Click("Sound");
        Assert.False(GS.Inst.isSound);
        Assert.Equal("SoundOff", Sprite(Find("Sound")));
        // With sound off, the next click turns it on and the one after turns it off again, so the
        // count rising by exactly one shows that only turning it on makes a sound.
        int plays = GS.Inst.SFX.plays;
        Click("Sound");
        Click("Sound");
        Assert.Equal(plays + 1, GS.Inst.SFX.plays);

        // OnApplicationQuit is sent before the reset so the choice is stored; the new GS after the
        // reset must read it back.
        Engine.Send("OnApplicationQuit");
        Engine.Reset();
        OpenSettings();
        Assert.False(GS.Inst.isSound);
        Assert.Equal("SoundOff", Sprite(Find("Sound")));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void BackOrEscapeClosesThePanelAfterItsFade(bool escape)
    {
        OpenSettings();
        if (escape) Engine.Press(KeyCode.Escape); else Click("Back");
        Assert.Contains("FadeOut", Find("Settings(Clone)").GetComponent<Animator>().triggers);
        // The panel is still there at 0.26 s and gone by 0.32 s, so it closes between those times
        // after its FadeOut trigger.
        Engine.Run(0.26f);
        Assert.NotNull(Find("Settings(Clone)"));
        Engine.Run(0.06f);
        Assert.Null(Find("Settings(Clone)"));
    }

    [Theory]
    [InlineData(true, false, "Purchase of sosremoveadspack failed: the payment was not completed")]
    [InlineData(false, false, offline)]
    [InlineData(true, true, "You have already subscribe remove ads! Please restore it")]
    public void RemoveAdsAlertsWhyNothingWasBought(bool online, bool restored, string alert)
    {
        OpenSettings();
        Application.reachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        // Restored is set directly to reach the already-subscribed alert without any purchase in
        // the store.
        InAppPurchase.Inst.Restored = restored;
        // Cleared so that the check below can tell whether this click created a preloader.
        Preloader.Inst = null;
        Click("RemoveAds");
        Assert.Equal(alert, Text("SubText"));
        // "is null" tests the plain reference, while "==" also treats a destroyed object as null.
        // Together they say a preloader was made only when online and not restored, and none is
        // left alive once the alert shows.
        Assert.Equal(online && !restored, !(Preloader.Inst is null));
        Assert.True(Preloader.Inst == null);
        Assert.True(AdmobManagar.Inst.isAdsVisible);
    }

    [Theory]
    [InlineData(true, true, false, "Your remove ads purchase subscription restore success")]
    [InlineData(true, false, false, "Opps !! You have not purchase any pack")]
    [InlineData(true, false, true, "You have already subscribe remove ads")]
    [InlineData(false, true, false, offline)]
    public void RestoreTurnsOwnedAdsOffOrAlertsWhy(bool online, bool owned, bool adsOff, string alert)
    {
        // Ownership and the "ADS" preference are set before Settings opens, because the start-up
        // query fills Restored, as the next assert checks.
        if (owned) OpenIAB.purchases.Add(new Purchase { Sku = "sosremoveadspack" });
        if (adsOff) PlayerPrefs.SetString("ADS", "NO");
        OpenSettings();
        Assert.Equal(owned, InAppPurchase.Inst.Restored);
        Application.reachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        Click("Restore");
        Assert.Equal(alert, Text("SubText"));
        // For example, offline and owned gives removed false, so "ADS" stays "YES" and the banner
        // shows; online and owned gives "NO" and hides both.
        bool removed = online && owned;
        Assert.Equal(removed || adsOff ? "NO" : "YES", PlayerPrefs.GetString("ADS", "YES"));
        Assert.Equal(!removed && !adsOff, AdmobManagar.Inst.isAdsVisible);
        Assert.Equal(!removed && !adsOff, AdmobManagar.Inst.banner.visible);
    }

    [Fact]
    public void APaidPurchaseTurnsAdsOffAndAnIosRestoreShowsItsResult()
    {
        OpenSettings();
        InAppPurchase.Inst.RestoreiOSPurchase();
        Assert.Equal("There is no purchase to restore", Text("SubText"));
        // OK and 0.3 s let this alert fade away, so the next SubText read finds the new alert and
        // not this one.
        Click("OK");
        Engine.Run(0.3f);

        // The paid flag makes the store complete the next purchase.
        OpenIAB.paid = true;
        Click("RemoveAds");
        Assert.Equal("Your purchase was success.", Text("SubText"));
        Assert.True(Preloader.Inst == null);
        Assert.False(AdmobManagar.Inst.isAdsVisible);
        Assert.False(AdmobManagar.Inst.banner.visible);
        Click("OK");
        Engine.Run(0.3f);

        InAppPurchase.Inst.RestoreiOSPurchase();
        Assert.Equal("Congratulation! Your purchase restore successfully", Text("SubText"));
    }

    [Fact]
    public void TheAlertsOkClosesItAfterItsFade()
    {
        OpenSettings();
        Application.reachability = NetworkReachability.NotReachable;
        Click("Restore");
        Click("OK");
        Engine.Run(0.26f);
        Assert.NotNull(Find("Alert(Clone)"));
        Engine.Run(0.06f);
        Assert.Null(Find("Alert(Clone)"));
    }

    [Fact]
    public void ThePreloadersSpinnerTurnsAndReversesEveryThreeSeconds()
    {
        Start();
        // Placing the preloader prefab under the menu starts its spinner.
        Object.Instantiate(GS.Inst.preLoader, MenuUIScript.Inst.transform, false);
        Transform spinner = Find("Spinner").transform;
        // After 3 s z is below -700, more than two full turns one way; 0.5 s later it has risen,
        // so the turn has reversed.
        Engine.Run(3);
        float turned = spinner.localEulerAngles.z;
        Assert.True(turned < -700);
        Engine.Run(0.5f);
        Assert.True(spinner.localEulerAngles.z > turned);
    }

    [Fact]
    public void TheCircleBarFillsAndTurnsWithItsValue()
    {
        var go = new GameObject("Bar", typeof(RectTransform));
        CirclehealthBar bar = go.AddComponent<CirclehealthBar>();
        bar._circle = (RectTransform)go.transform;
        bar._bar = go.AddComponent<UnityEngine.UI.Image>();
        // A value of 0.25 should give a fill of 0.25 and a turn of -360 × 0.25 = -90 degrees after
        // one frame.
        bar._healthVal = 0.25f;
        Engine.Frame();
        Assert.Equal(0.25f, bar._bar.fillAmount);
        Assert.Equal(-90, bar._circle.localEulerAngles.z);
    }
}
