/*
 * Drives challenge mode end to end through text commands. Each test reaches the level map from the
 * menu, sometimes after seeding PlayerPrefs, then clicks, drives and waits. It then checks scene
 * names, which objects are active, displayed text, saved prefs and the ad lines the game prints.
 * Map and Level are the shared entry paths, and every test starts from the fresh game that Play
 * builds.
 */
using UnityEngine;
using Xunit;

public class ChallengeTests : Play
{
    /// <summary>
    /// Reaches the map with button control; tests that need another control or car take their own
    /// route from the menu instead.
    /// </summary>
    void Map()
    {
        Say("click play", "click buttonControl", "click ChallangeMode");
    }

    /// <summary>
    /// Picks the level on the map and waits out the loading screen.
    /// </summary>
    string Level(int level)
    {
        Map();
        // Returns only the output of the level pick, next and six-second wait, so callers see the
        // loading and level-start lines and not the menu navigation.
        return Say("click level" + level, "click next", "wait 6");
    }

    [Fact]
    public void MapUncoversClearedLevelsAndTurnsPages()
    {
        // Marks levels 1 to 4 cleared before the map opens; the asserts then expect l2 and l5
        // hidden while l6 and l10 stay active, so these prefs must be written before the map
        // loads.
        for (int level = 1; level <= 4; level++)
        {
            PlayerPrefs.SetInt("lv" + level, 1);
        }
        Map();
        Assert.False(Shown("l2") || Shown("l5"));
        Assert.True(Shown("l6") && Shown("l10"));
        Say("click right");
        Assert.True(Shown("secondFive"));
        Assert.False(Shown("firstTen"));
        Say("click left");
        Assert.True(Shown("firstTen"));
        // The TopRight banner shows on leaving the map and hides again on returning, so each
        // direction is checked against its own click's output.
        Assert.Contains("ad: banner at TopRight shown", Say("click back"));
        Assert.Contains("ad: banner at TopRight hidden", Say("click ChallangeMode"));
    }

    [Fact]
    public void PickingALevelShowsItsInfoAndBackBringsTheWholeMap()
    {
        Map();
        // Picking level 3 sets levelNo to 3 and swaps all three button groups for the info panel
        // with msg3; backToPanel reverses both.
        Say("click level3");
        Assert.Equal(3, CityLevels.levelNo);
        Assert.True(Shown("infoPanel") && Shown("msg3"));
        Assert.False(Shown("Buttons") || Shown("Buttons1") || Shown("Buttons2"));
        Say("click backToPanel");
        Assert.False(Shown("infoPanel") || Shown("msg3"));
        Assert.True(Shown("Buttons") && Shown("Buttons1") && Shown("Buttons2"));
    }

    [Fact]
    public void LoadingClimbsToFullThenOpensThePickedLevel()
    {
        Map();
        string said = Say("click level1", "click next");
        Assert.True(Shown("Loading"));
        Assert.Contains("ad: banner at TopRight shown", said);
        // Five seconds in, the scene has not changed yet; the next second must carry the bar from
        // 56 % to 100 % and only then print the Gameplay scene line.
        Say("wait 5");
        Assert.Equal("City Level Selection", Scene);
        said = Say("wait 1");
        Assert.Contains("Loading: \"56 %\"", said);
        // Carriage returns are removed so the three consecutive lines match whatever line ending
        // the platform writes.
        Assert.Contains("Loading: \"100 %\"\nLoading fill 1\n== Gameplay", said.Replace("\r", ""));
        Assert.True(Shown("lv1"));
    }

    [Fact]
    public void MapBackGoesToModeSelectionWithAnInterstitial()
    {
        Map();
        Assert.Contains("ad: interstitial shown", Say("click back"));
        Assert.Equal("ModeSelection", Scene);
    }

    [Fact]
    public void LevelStartsWithTheChosenCarPoseSkyClockAndControl()
    {
        // Unlocks car2, chooses tilt control and picks car2 in the store, so the level is expected
        // to start with car2 instead of car1, use accelerometer steering and hide the TopRight
        // banner.
        PlayerPrefs.SetInt("car2", 1);
        Say("click play", "click tiltControl", "click Back", "click store", "click CounterRight", "click next", "click ChallangeMode");
        string said = Say("click level2", "click next", "wait 5.22");
        Assert.Equal("Gameplay", Scene);
        Assert.True(Shown("car2") && Shown("lv2"));
        Assert.False(Shown("car1"));
        Assert.Equal(new Vector3(23f, 2.02f, 36.33f), Car);
        Assert.Equal(180f, Heading);
        Assert.Equal("skybox2", RenderSettings.skybox.name);
        Assert.Equal("01:04", TextOf("TimeDisplay"));
        Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.Contains("ad: banner at TopRight hidden", said);
    }

    [Fact]
    public void ALockedChosenCarLeavesCar1()
    {
        // car2 is picked but its pref is unset, so the level is expected to start with car1 at
        // level 1's own start point.
        Say("click store", "click CounterRight", "click next", "click ChallangeMode", "click level1", "click next", "wait 6");
        Assert.True(Shown("car1"));
        Assert.False(Shown("car2"));
        Assert.Equal(new Vector3(103.3321f, 1.759f, 37.14f), Car);
    }

    [Fact]
    public void ClockRunsDownThenFails()
    {
        Level(1);
        // A tenth of a second in, time already runs at normal speed.
        Say("wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        string said = Say("wait 41");
        // 00:10 must be followed directly by 00:09, so each second is printed once and in order;
        // by 00:00 the fail panel replaces rccButtons.
        Assert.Contains("TimeDisplay: \"00:10\"\nTimeDisplay: \"00:09\"", said.Replace("\r", ""));
        Assert.Contains("TimeDisplay: \"00:00\"", said);
        Assert.True(Shown("failPanel"));
        Assert.False(Shown("rccButtons"));
    }

    [Fact]
    public void ClockTurnsTheMinute()
    {
        Map();
        Say("click level2", "click next", "wait 5.22");
        Assert.Equal("01:04", TextOf("TimeDisplay"));
        // Level 2 starts at 01:04; 4 seconds later it reads 01:00, and one more second gives
        // 00:59, so the minute carries correctly.
        Say("wait 4");
        Assert.Equal("01:00", TextOf("TimeDisplay"));
        Say("wait 1");
        Assert.Equal("00:59", TextOf("TimeDisplay"));
    }

    [Fact]
    public void DropPointWinsOnceAndOpensTheNextLevel()
    {
        // Starting from 100 coins, the win adds 3500 to reach 3600 and saves lv1.
        PlayerPrefs.SetInt("TotalScore", 100);
        Level(1);
        // Completion is not yet shown 0.9 s after reaching DropPoint, so the panel appears a
        // moment after the trigger.
        Say("drive DropPoint", "wait 0.9");
        Assert.False(Shown("completePanel"));
        string said = Say("wait 120");
        Assert.True(Shown("completePanel"));
        Assert.Equal("3500", TextOf("LevelScore"));
        Assert.Equal(3600, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("lv1"));
        // Over 120 seconds of waiting, exactly one interstitial and one TopLeft banner show, so
        // the win is handled once and not every frame.
        Assert.Equal(1, Count(said, "ad: interstitial shown"));
        Assert.Equal(1, Count(said, "ad: banner at TopLeft shown"));
        Assert.Equal(0.01f, Time.timeScale);
        // Next returns to the map, where lv1 now being set hides l2 while l3 stays active.
        Say("click next");
        Assert.False(Shown("l2"));
        Assert.True(Shown("l3"));
    }

    [Fact]
    public void Level10SavesNoKey()
    {
        Level(10);
        Say("drive DropPoint", "wait 2");
        Assert.True(Shown("completePanel"));
        // Level 10 completes, yet lv10 stays 0.
        Assert.Equal(0, PlayerPrefs.GetInt("lv10"));
    }

    [Fact]
    public void TrafficCrashFails()
    {
        Level(1);
        Say("drive Traffic", "wait 0.9");
        Assert.False(Shown("failPanel"));
        // The fail panel appears between 0.9 and 1.1 s after the crash, and the crash flag is
        // cleared again afterwards.
        Say("wait 0.2");
        Assert.True(Shown("failPanel"));
        Assert.False(Accident.trafficAccident);
    }

    [Fact]
    public void ResetWalksBackThroughPassedCheckpoints()
    {
        Level(3);
        Say("drive ResetPosition", "drive ResetPosition (1)", "drive ResetPosition (2)");
        // Each checkpoint crossed raises the counter, here to 3. Each reset then moves the car
        // back one checkpoint, from the third to the first, and the button hides after the third
        // reset.
        Assert.Equal(3, ResetPosition.counter);
        Say("click reset");
        Assert.Equal(new Vector3(-126.85f, 1.78f, -50.44f), Car);
        Assert.Equal(270f, Heading);
        Say("click reset");
        Assert.Equal(new Vector3(-126.85f, 1.78f, 4.69f), Car);
        Assert.True(Shown("resetButton"));
        Say("click reset");
        Assert.Equal(new Vector3(-126.85f, 2.73f, 44.56f), Car);
        Assert.False(Shown("resetButton"));
    }

    [Fact]
    public void ResetWithNoCheckpointPassedLeavesTheCar()
    {
        Level(2);
        // With no checkpoint passed, reset leaves the car where it was.
        Say("drive Coin", "click reset");
        Assert.Equal(new Vector3(50, 1000, 0), Car);
    }

    [Fact]
    public void CoinsCountFiveFromZeroEachLevel()
    {
        Level(1);
        // Each coin adds 5 to a score that starts from zero, so one coin reads 5 with the sound
        // on.
        Say("drive Coin");
        Assert.Equal("5", TextOf("CoinScore"));
        Assert.True(Shown("CoinSound"));
        // Coin (1) brings the score to 10, while driving into Coin again adds nothing; 0.3 s later
        // the sound is off and Coin no longer exists.
        Say("drive Coin (1)", "drive Coin", "wait 0.3");
        Assert.Equal("10", TextOf("CoinScore"));
        Assert.False(Shown("CoinSound"));
        Assert.Null(GameObject.Find("Coin"));
        // After restart the score counts from zero again, so one coin reads 5.
        Say("click restart", "drive Coin");
        Assert.Equal("5", TextOf("CoinScore"));
    }

    [Fact]
    public void LevelButtonsPauseResumeAndLeave()
    {
        Level(1);
        // Pause sets the time scale to 0.01 and shows an interstitial; resume restores 1 and hides
        // the TopLeft banner.
        string said = Say("click pasue");
        Assert.True(Shown("pasuePanel"));
        Assert.Equal(0.01f, Time.timeScale);
        Assert.Contains("ad: interstitial shown", said);
        said = Say("click resume");
        Assert.False(Shown("pasuePanel"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("ad: banner at TopLeft hidden", said);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.app", Say("click rate"));
        Say("click restart");
        Assert.Equal("Gameplay", Scene);
        // After restart, level 1's clock reads 00:39 again.
        Assert.Equal("00:39", TextOf("TimeDisplay"));
        Say("click next");
        Assert.Equal("City Level Selection", Scene);
        Say("click level1", "click next", "wait 6", "click home");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void SkyAndWheelTurnWithGameTime()
    {
        Level(1);
        Say("wait 1");
        // Skybox rotation equals game time times 1.2, checked to three decimals.
        Assert.Equal(Time.time * 1.2f, RenderSettings.skybox.GetFloat("_Rotation"), 3);
        float before = Get("Wheel").transform.rotation.eulerAngles.y;
        // One 0.02-second wait turns the wheel 80 degrees about y, wrapped at 360.
        Say("wait 0.02");
        Assert.Equal((before + 80f) % 360f, Get("Wheel").transform.rotation.eulerAngles.y, 2);
    }
}
