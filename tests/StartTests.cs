/*
 * Checks that the splash hands over to the menu between 2.4 and 2.6 s, and that GS loads the sound
 * flag, profile counts, word list and icon file from what was saved.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : Game
{
    [Fact]
    public void SplashLoadsTheMenuAfterItsWaitAndGsReadsWhatWasSaved()
    {
        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.SetString("myProfile", "{\"gamePlayed\":4,\"wonGame\":3}");
        PlayerPrefs.Save();
        // Dropping the in-memory table after Save makes the next read load the stored values.
        PlayerPrefs.prefs = null;

        Engine.Load("Splash");
        Engine.Run(2.4f);
        Assert.NotNull(Find("Splash"));
        Engine.Run(0.2f);
        Assert.Null(Find("Splash"));
        Assert.NotNull(Find("MenuUI"));

        Assert.False(GS.Inst.isSound);
        Assert.Equal(3, GS.Inst.playerDetail.wonGame);
        Assert.Equal(4, GS.Inst.playerDetail.gamePlayed);
        Assert.Equal("SOS", GS.Inst.WordsList[0]);
        byte[] icon = File.ReadAllBytes(GS.Inst.GameIconPath);
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, icon[..4]);
    }
}
