/*
 * Tests where the menu's buttons lead, each from a fresh engine taken past the splash by Start.
 * Settings opens under the menu, and each play button opens the SOS board with its local flag and
 * second player's title. The saved "ADS" preference decides, at the next start, whether the banner
 * and interstitials show, and the leaderboard call signs in before it reports a score.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void SettingsOpenUnderTheMenu()
    {
        Start();
        Click("Settings");
        Assert.Equal(MenuUIScript.Inst.transform, Find("Settings(Clone)").transform.parent);
    }

    [Theory]
    [InlineData("PlayComputer", false, "Computer")]
    [InlineData("PlayFriend", true, "Friend")]
    public void TheSosGameStartsAgainstTheComputerOrAFriend(string button, bool isLocal, string player2)
    {
        Start();
        Click(button);
        Assert.NotNull(Find("Board"));
        Assert.Equal(isLocal, GS.Inst.isLocal);
        Assert.Equal(player2, Text("Player2Title"));
    }

    [Fact]
    public void AdsShowTheBannerAtStartAndNoneOnceRemoved()
    {
        Start();
        Assert.True(AdmobManagar.Inst.banner.visible);
        AdmobManagar.Inst.ShowInterstial();
        Assert.Equal(1, AdmobManagar.Inst.interstitial.shown);

        // The preference is saved before Engine.Reset so that the second Start reads it; the same
        // interstitial call then shows nothing.
        PlayerPrefs.SetString("ADS", "NO");
        PlayerPrefs.Save();
        Engine.Reset();
        Start();
        Assert.False(AdmobManagar.Inst.banner.visible);
        AdmobManagar.Inst.ShowInterstial();
        Assert.Equal(0, AdmobManagar.Inst.interstitial.shown);
    }

    [Fact]
    public void TheLeaderboardSignsInAndTakesTheScore()
    {
        Start();
        LeaderboardManager.Inst.AuthenticateANDReport(30);
        Assert.True(PlayGamesPlatform.Instance.localUser.authenticated);
        // Each report is kept as a leaderboard id and a long score, and Last() is the newest one.
        Assert.Equal(("leaderboard_won_games", 30L), PlayGamesPlatform.Instance.reported.Last());
    }
}
