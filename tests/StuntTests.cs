/*
 * Checks stunt mode: the level list, loading, level start and clock, fail and win triggers,
 * checkpoint resets, coins, level buttons and moving props. List and Level are the shared entry
 * paths and use steering-wheel control. Stunt level 1 saves lv11, and the list reads lv11 and lv19
 * for l2 and l10.
 */
using UnityEngine;
using Xunit;

public class StuntTests : Play
{
    void List()
    {
        Say("click play", "click steeringControl", "click StuntMode");
    }

    void Level(int level)
    {
        List();
        // Half a second is enough for the stunt loading screen to finish.
        Say("click level" + level, "click next", "wait 0.5");
    }

    [Fact]
    public void ListUncoversClearedLevelsAndOpensInfo()
    {
        // With lv11 and lv19 set, the list hides l2 and l10 but not l3, since lv12 is unset.
        PlayerPrefs.SetInt("lv11", 1);
        PlayerPrefs.SetInt("lv19", 1);
        List();
        Assert.False(Shown("l2") || Shown("l10"));
        Assert.True(Shown("l3"));
        Say("click level2");
        Assert.Equal(2, LevelSelectionStunt.levelNo);
        Assert.True(Shown("infoPanel") && Shown("msg2"));
        Assert.False(Shown("Buttons"));
        Say("click backToPanel");
        Assert.True(Shown("Buttons"));
        Assert.False(Shown("infoPanel") || Shown("msg2"));
        Assert.Contains("ad: interstitial shown", Say("click back"));
        Assert.Equal("ModeSelection", Scene);
    }

    [Fact]
    public void LoadingOpensTheStuntLevel()
    {
        List();
        Say("click level1", "click next");
        Assert.True(Shown("Loading"));
        Say("wait 0.5");
        Assert.Equal("GamePlayStunt", Scene);
    }

    [Fact]
    public void LevelStartsWithCarLevelSkyClockAndControl()
    {
        Level(1);
        Assert.True(Shown("player[0]") && Shown("Level[0]"));
        Assert.False(Shown("player[1]") || Shown("Level[1]"));
        // Level 1 starts player[0] at the origin on Level[0], with skybox1, 01:30 on the clock and
        // wheel steering.
        Assert.Equal(new Vector3(0, 1.8f, 0), Car);
        Assert.Equal("skybox1", RenderSettings.skybox.name);
        Assert.Equal("01:30", TextOf("myText[1]"));
        Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
    }

    [Fact]
    public void ClockShowsWholeMinutesThenFails()
    {
        Level(1);
        // 01:30 minus 30 s reads 01:00, and one more second reads 00:59; 59 more reach 00:00, and
        // the fail panel appears within the next 1.3 s.
        Say("wait 30");
        Assert.Equal("01:00", TextOf("myText[1]"));
        Say("wait 1");
        Assert.Equal("00:59", TextOf("myText[1]"));
        Say("wait 59");
        Assert.Equal("00:00", TextOf("myText[1]"));
        Assert.False(Shown("Panel[3]"));
        Say("wait 1.3");
        Assert.True(Shown("Panel[3]"));
    }

    [Fact]
    public void ClockTurnsFromTwoMinutes()
    {
        List();
        // Level 2's clock starts at 02:00.
        Say("click level2", "click next", "wait 0.5");
        Assert.Equal("02:00", TextOf("myText[1]"));
        Say("wait 1");
        Assert.Equal("01:59", TextOf("myText[1]"));
    }

    [Fact]
    public void PlatformAndHurdleFail()
    {
        Level(1);
        // Touching the platform fails the level after a delay of 0.1 to 0.3 s; after replay, the
        // hurdle fails it too.
        Say("drive PlatformCube", "wait 0.1");
        Assert.False(Shown("Panel[3]"));
        Say("wait 0.2");
        Assert.True(Shown("Panel[3]"));
        Say("click Replay", "drive Hurdle", "wait 0.3");
        Assert.True(Shown("Panel[3]"));
    }

    [Fact]
    public void ParkPointWinsOnce()
    {
        PlayerPrefs.SetInt("TotalScore", 100);
        Level(1);
        // Hitting PlatformCube after parking must not fail the level: completion has already
        // happened, so Panel[1] stays and Panel[3] does not appear.
        string said = Say("drive ParkPoint", "wait 1.1", "drive PlatformCube", "wait 60");
        Assert.True(Shown("Panel[1]"));
        Assert.False(Shown("Panel[3]"));
        Assert.Equal("3500", TextOf("myText[2]"));
        // 100 coins plus 3500 give 3600, and lv11 is saved; one interstitial and one TopRight
        // banner show over the whole minute.
        Assert.Equal(3600, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("lv11"));
        Assert.Equal(1, Count(said, "ad: interstitial shown"));
        Assert.Equal(1, Count(said, "ad: banner at TopRight shown"));
    }

    [Fact]
    public void CompletionWinsOverFailureInTheSameFrame()
    {
        Level(1);
        // Both flags are set before the same frame, and completion is expected to take priority.
        GamePlayStunt.isCompleted = true;
        GamePlayStunt.isFailed = true;
        Say("wait 1.1");
        Assert.True(Shown("Panel[1]"));
        Assert.False(Shown("Panel[3]"));
    }

    [Fact]
    public void ResetPutsTheCarOnTheLastCheckpointHeldStill()
    {
        Level(1);
        // Reset goes to the last checkpoint reached, Check2, facing 180, and holds the body
        // kinematic for under half a second before releasing it.
        Say("drive Check1", "drive Check2", "click ResetPosition");
        Assert.Equal(new Vector3(-22, 6.44f, 102.18f), Car);
        Assert.Equal(180f, Heading);
        Rigidbody body = Get("player[0]").GetComponent<Rigidbody>();
        Assert.True(body.isKinematic);
        Say("wait 0.5");
        Assert.False(body.isKinematic);
        Say("click ResetPosition");
        // The reset button stays after a second reset and hides after a third.
        Assert.True(Shown("resetButton"));
        Say("click ResetPosition");
        Assert.False(Shown("resetButton"));
    }

    [Fact]
    public void CoinsAddFifteenWithASound()
    {
        Level(1);
        string said = Say("drive Coin");
        // Each coin adds 15 and prints both the coin sound and its removal.
        Assert.Equal("15", TextOf("myText[0]"));
        Assert.Contains("sound: Coins Sound", said);
        Assert.Contains("gone: Coin", said);
    }

    [Fact]
    public void LevelButtons()
    {
        Level(1);
        Say("click Pause");
        Assert.True(Shown("Panel[2]"));
        // Stunt pause slows time to 0.001, not the 0.01 that challenge mode uses.
        Assert.Equal(0.001f, Time.timeScale);
        Say("click Resume");
        Assert.False(Shown("Panel[2]"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.cargame", Say("click Rate"));
        Say("click Next");
        Assert.True(Shown("Level[1]"));
        // Replay keeps the current level, Level[1], and clears the coin text to 0.
        Say("drive Coin", "click Replay");
        Assert.True(Shown("Level[1]"));
        Assert.Equal("0", TextOf("myText[0]"));
        Say("click Levels");
        Assert.Equal("LevelSelectionStunt", Scene);
        Say("click level1", "click next", "wait 0.5", "click Home");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void NextAfterLevel10GoesToTheList()
    {
        Level(10);
        // After level 10, Next returns to the list instead of opening another level.
        Say("click Next");
        Assert.Equal("LevelSelectionStunt", Scene);
    }

    [Fact]
    public void HurdleTravelsBetweenTargetsTurningAtEach()
    {
        Level(1);
        Transform hurdle = Get("Hurdle").transform;
        float z = hurdle.position.z;
        Say("wait 1");
        // The hurdle moves 2 units toward lower z in the first second; the later checks only bound
        // z after it has turned at its targets.
        Assert.Equal(z - 2, hurdle.position.z, 1);
        Say("wait 5");
        Assert.True(hurdle.position.z > 2.5f);
        Say("wait 12");
        Assert.True(hurdle.position.z < 17.5f);
    }

    [Fact]
    public void CoinsAndHurdlesTurnEachFixedStep()
    {
        Level(1);
        float coin = Get("Coin").transform.rotation.eulerAngles.y;
        float hurdle = Get("Hurdle").transform.rotation.eulerAngles.x;
        Say("wait 0.02");
        // One 0.02-second step turns the coin 4 degrees about y and the hurdle 2 degrees backwards
        // about x, written as +358 wrapped at 360.
        Assert.Equal((coin + 4) % 360, Get("Coin").transform.rotation.eulerAngles.y, 2);
        Assert.Equal((hurdle + 358) % 360, Get("Hurdle").transform.rotation.eulerAngles.x, 2);
    }
}
