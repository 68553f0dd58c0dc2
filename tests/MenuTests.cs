/*
 * Checks the main menu: where play, store and exit lead, the exit and control panels, and the
 * outside links. It also checks that one ad manager object survives scene loads while each panel
 * opening prints an interstitial.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void StartsAtMenuAndPlayOpensModeSelection()
    {
        Assert.Equal("Menu", Scene);
        Say("click play", "click tiltControl");
        Assert.Equal("ModeSelection", Scene);
    }

    [Fact]
    public void ExitAsksThenQuits()
    {
        string said = Say("click exited");
        // Opening the exit panel hides the buttons group and shows an interstitial; no restores
        // them without quitting, while yes requests a quit.
        Assert.True(Shown("exitPanel"));
        Assert.False(Shown("buttons"));
        Assert.Contains("ad: interstitial shown", said);
        Say("click no");
        Assert.False(Shown("exitPanel"));
        Assert.True(Shown("buttons"));
        Assert.False(Application.quitRequested);
        Say("click exited", "click yes");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ControlPanelSavesChoiceAndBackCloses()
    {
        Say("click play");
        Assert.True(Shown("controlPanel"));
        Assert.False(Shown("buttons"));
        string said = Say("click back");
        Assert.False(Shown("controlPanel"));
        Assert.True(Shown("buttons"));
        Assert.Contains("ad: interstitial shown", said);
        Say("click play", "click steeringControl");
        // The chosen control is saved under the Control pref as Steering before the mode selection
        // scene opens.
        Assert.Equal("Steering", PlayerPrefs.GetString("Control"));
        Assert.Equal("ModeSelection", Scene);
    }

    [Fact]
    public void LinksOpenPrivacyAndStorePages()
    {
        Assert.Contains("open http://studio.example/2018/09/privacy-policy-contents.html", Say("click PP"));
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.app", Say("click rate"));
    }

    [Fact]
    public void StoreOpensCarSelection()
    {
        Say("click store");
        Assert.Equal("Store", Scene);
        Assert.True(Shown("car1"));
    }

    [Fact]
    public void ModeSelectionOpensBothModesAndBack()
    {
        Say("click play", "click buttonControl", "click ChallangeMode");
        Assert.Equal("City Level Selection", Scene);
        Say("click back", "click StuntMode");
        Assert.Equal("LevelSelectionStunt", Scene);
        Say("click back");
        string said = Say("click Back");
        Assert.Equal("Menu", Scene);
        Assert.Contains("ad: interstitial shown", said);
    }

    [Fact]
    public void OneAdManagerLivesAcrossLoadsAndEachCallShowsAnInterstitial()
    {
        Say("click store", "click back");
        Assert.Equal("Menu", Scene);
        // After loading Store and then Menu again, exactly one object is named ADManager.
        Assert.Single(Engine.objects, o => o.name == "ADManager");
        // Two exit openings with a no between them yield exactly two interstitials, so the no
        // click itself shows none.
        Assert.Equal(2, Count(Say("click exited", "click no", "click exited"), "ad: interstitial shown"));
    }
}
