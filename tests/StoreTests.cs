/*
 * Checks the car store: browsing between five cars, buying with saved coins, rewarded videos, and
 * leaving. Most tests seed TotalScore through Open, and one runs the game as a separate process
 * with no network.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class StoreTests : Play
{
    void Open(int coins)
    {
        // The coin total is written before the store loads, since the asserts expect it to be
        // displayed at once.
        PlayerPrefs.SetInt("TotalScore", coins);
        Say("click store");
    }

    [Fact]
    public void BrowsingStepsThroughFiveCarsAndStopsAtBothEnds()
    {
        Open(500);
        Assert.Equal("500", TextOf("TotalCoins"));
        Assert.True(Shown("car1") && Shown("car1Details") && Shown("unlockd") && Shown("btnNext"));
        Assert.False(Shown("LeftArrow"));
        // Left at the first car leaves Counter at 0, and right at the fifth leaves it at 4, so
        // browsing clamps at both ends.
        Say("click CounterLeft");
        Assert.Equal(0, CarSelection.Counter);
        for (int car = 2; car <= 5; car++)
        {
            Say("click CounterRight");
            Assert.True(Shown("car" + car) && Shown("car" + car + "Details") && Shown("locked") && Shown("buy"));
            Assert.False(Shown("car" + (car - 1)) || Shown("btnNext") || Shown("unlockd"));
            // The right arrow stays shown for cars 2 to 4 and hides on car 5.
            Assert.Equal(car < 5, Shown("RightArrow"));
        }
        Say("click CounterRight");
        Assert.Equal(4, CarSelection.Counter);
        Say("click CounterLeft", "click CounterLeft", "click CounterLeft", "click CounterLeft");
        Assert.True(Shown("car1"));
        Assert.False(Shown("LeftArrow"));
    }

    [Fact]
    public void BuyingUnlocksThenTooFewCoinsSayUnable()
    {
        Open(12000);
        // car2 costs 10000, so 12000 leaves 2000; the success message is gone 2.1 s later.
        Say("click CounterRight", "click btn_buy");
        Assert.Equal("2000", TextOf("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("car2"));
        Assert.True(Shown("purchasesccessfully") && Shown("btnNext"));
        Say("wait 2.1");
        Assert.False(Shown("purchasesccessfully") || Shown("buy"));
        // car3 costs more than the 2000 left, so the purchase fails and car3 stays locked.
        Say("click CounterRight", "click btn_buy");
        Assert.True(Shown("unAableToPurchase"));
        Assert.Equal(0, PlayerPrefs.GetInt("car3"));
        Say("click backToPop");
        Assert.False(Shown("unAableToPurchase"));
    }

    [Fact]
    public void EachCarCostsItsPriceOnceAndCar1IsFree()
    {
        Open(70000);
        // Buying car1 costs nothing, and a second buy of an owned car charges nothing more, so
        // 70000 is exactly the price of cars 2 to 5 together.
        Say("click btn_buy");
        Assert.Equal(70000, PlayerPrefs.GetInt("TotalScore"));
        for (int car = 2; car <= 5; car++)
        {
            Say("click CounterRight", "click btn_buy", "click btn_buy");
            Assert.Equal(1, PlayerPrefs.GetInt("car" + car));
        }
        Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void RewardedVideoPaysOnlyWhenWatchedToTheEnd()
    {
        Open(2000);
        // A completed video adds 1000, taking 2000 to 3000; skipped or failed results show their
        // message and add nothing.
        Say("click RewardedAd");
        Assert.Equal(3000, PlayerPrefs.GetInt("TotalScore"));
        Advertisement.result = ShowResult.Skipped;
        Say("click RewardedAd");
        Assert.True(Shown("pleaseSeeCompleteAdd"));
        Advertisement.result = ShowResult.Failed;
        Say("click RewardedAd");
        Assert.True(Shown("errorToloadAdd"));
        Assert.Equal("3000", TextOf("TotalCoins"));
    }

    [Fact]
    public void RewardedVideoWithNoNetworkSaysNotAvailable()
    {
        string home = Directory.CreateTempSubdirectory().FullName;
        // unshare -rn runs the game assembly in new user and network namespaces, so it has no
        // network, and HOME points at a fresh temp directory.
        ProcessStartInfo start = new ProcessStartInfo("unshare", "-rn dotnet \"" + typeof(Game).Assembly.Location + "\"");
        start.RedirectStandardInput = true;
        start.RedirectStandardOutput = true;
        start.RedirectStandardError = true;
        start.Environment["HOME"] = home;
        using (Process game = Process.Start(start))
        {
            // Commands go in through standard input, and closing it marks the end of input.
            game.StandardInput.Write("click store\nclick RewardedAd\n");
            game.StandardInput.Close();
            // Standard error is drained in the background so a full error pipe cannot block the
            // child while standard output is read to its end.
            game.StandardError.ReadToEndAsync();
            string said = game.StandardOutput.ReadToEnd();
            game.WaitForExit();
            Assert.Contains("shown: interNotAvailable", said);
            Assert.DoesNotContain("rewardedVideo", said);
        }
    }

    [Fact]
    public void BuyCoinsShowsPurchases()
    {
        Open(0);
        Say("click buyCoins");
        Assert.True(Shown("purchasesPanel"));
    }

    [Fact]
    public void NextGoesOnWithTheCarAndBackGoesHome()
    {
        Open(0);
        Say("click next");
        Assert.Equal("ModeSelection", Scene);
        // Leaving by next sets carNext, while back from the store returns to Menu with an
        // interstitial.
        Assert.True(CarSelection.carNext);
        Say("click Back", "click store");
        string said = Say("click back");
        Assert.Equal("Menu", Scene);
        Assert.Contains("ad: interstitial shown", said);
    }
}
