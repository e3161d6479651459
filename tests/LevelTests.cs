/*
 * Checks the level scene by reaching it the way a player does, through the menu's time pick and
 * PlayFunc, and then sending the level object the messages its buttons send, one engine frame per
 * message. Each test first calls Drive, so the level script, the player car and the saved values
 * are in place. Timing checks advance simulated seconds with Engine.Run. Platform, ad and store
 * requests are read back from the console text that Log captures while an action runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the level, scene 1, reached from the menu through PlayFunc.</summary>
public class LevelTests : GameTest
{
    [Fact]
    public void TheLevelStartsWithTheKeptCarAndTheSavedSettings()
    {
        // The settings are written after the menu's first start and before play, so they are in
        // place when the level starts. Controls 2 gives accelerometer steering, GBox 0 turns the
        // semi-automatic gear off and Behave 3 gives the Fun behaviour, as the asserts below
        // check.
        Load(0);
        PlayerPrefs.SetInt("Controls", 2);
        PlayerPrefs.SetInt("GBox", 0);
        PlayerPrefs.SetInt("Behave", 3);
        var car = Drive(120);
        Assert.True(car.engineRunning);
        Assert.Equal((10f, 90f), (car.transform.position.x, car.transform.eulerAngles.y));
        Assert.Same(car, LevelScript.CarCamera.playerCar);
        var settings = RCC_Settings.instance;
        Assert.True(settings.useAccelerometerForSteering && !settings.useSteeringWheelForSteering && !car.semiAutomaticGear);
        Assert.Equal(RCC_Settings.BehaviorType.Fun, settings.behaviorType);
        Assert.NotNull(car.GetComponent<Detectors>());
        Assert.True(On("TimeParent") && !On("GearBox") && !On("SaveQuit"));
        // The clock text stays empty for the first second. After 0.9 s it is still blank; by 1.1 s
        // one second has come off 120, which shows as 01:59.
        Engine.Run(0.9f);
        Assert.Equal("", Text("TextTimer"));
        Engine.Run(0.2f);
        Assert.Equal("01:59", Text("TextTimer"));
    }

    [Fact]
    public void TheCountdownTurnsRedAndAtZeroFreezesTheCarAndCompletes()
    {
        var car = Drive(120);
        Engine.Run(1.1f);
        // Moving the timer to 10.5 leaves the text white. One more second brings it to 9.5, which
        // shows as 00:09, and once it is below ten the text is red.
        LevelScript.Timer = 10.5f;
        Engine.Step();
        Assert.Equal(Color.white, LevelScript.TextTimer.color);
        Engine.Run(1);
        Assert.Equal("00:09", Text("TextTimer"));
        Assert.Equal(Color.red, LevelScript.TextTimer.color);
        // Ten more seconds run past zero. The display stops at 00:00, the rigidbody is frozen on
        // every axis and the complete panel opens.
        Engine.Run(10);
        Assert.Equal("00:00", Text("TextTimer"));
        Assert.Equal(RigidbodyConstraints.FreezeAll, car.GetComponent<Rigidbody>().constraints);
        Assert.True(On("CompletePanel"));
    }

    [Fact]
    public void CompletionBanksTheCashRaisesTheProgressAndReports()
    {
        // On the iPhone platform, completion logs the ShowWin call and also the Game Center
        // progress and score reports.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Drive(120);
        // One crash against Car1 earns 50. The banked cash is the 13000 first-launch default plus
        // 50, which is 13050, and a 120-second run saves Time as 1.
        Send("Car1", "OnCollisionEnter");
        var log = Log(() => ToLevel("Completed"));
        Assert.Contains("Android com.unity3d.player.UnityPlayer.currentActivity: ShowWin", log);
        Assert.Contains("Game Center: progress com.syrovex.crash.ach1 100", log);
        Assert.Contains("Game Center: score 13050 to com.syrovex.earned.cash", log);
        Assert.Equal(("50", 13050, 1), (Text("EarnedScorePlace"), Saved("mycash"), Saved("Time")));
        Assert.True(On("CompletePanel") && !On("ControlButtons"));
    }

    [Fact]
    public void EachCrashPaysFiftyAndEqualScoresMakeACombo()
    {
        // The first crash shows +50 and no combo. A second crash of the same 50 shows 1x and a
        // total of 100, and the score animation hides again within two seconds.
        Drive(120);
        Send("Car1", "OnCollisionEnter");
        Assert.Equal(("+50", "50"), (Text("ScoreAnim"), Text("CurrentCashPlace")));
        Assert.False(On("ScoreTimes"));
        Send("Car1", "OnCollisionEnter");
        Assert.Equal(("1x", "100"), (Text("ScoreTimes"), Text("CurrentCashPlace")));
        Assert.True(On("ScoreTimes") && On("ScoreAnim"));
        Engine.Run(2);
        Assert.False(On("ScoreAnim"));
    }

    [Fact]
    public void PauseStopsTimeAndSoundAndResumeUndoesIt()
    {
        Drive(120);
        Engine.Run(2);
        // While paused, the timer text is compared across three seconds of engine time to show
        // that the countdown does not advance.
        Assert.Contains("ShowPause", Log(() => ToLevel("PauseClicked")));
        Assert.True(Time.timeScale == 0 && AudioListener.pause && On("PausePanel") && !On("ControlButtons"));
        var shown = Text("TextTimer");
        Engine.Run(3);
        Assert.Equal(shown, Text("TextTimer"));
        ToLevel("Resume");
        Assert.True(Time.timeScale == 1 && !AudioListener.pause && !On("PausePanel") && On("ControlButtons"));
    }

    [Fact]
    public void CamClickCyclesTheModesAndTheHeadlightsFollowTheCamera()
    {
        Drive(120);
        var camera = LevelScript.CarCamera.transform;
        // Headlights h1 and h2 show while the camera faces 270 degrees and hide at 90. Each
        // CamClick moves to the next of three modes: inner camera at z 0 with the driver hidden,
        // then z -3, then back to the driver view with the lights shown.
        camera.eulerAngles = new Vector3(0, 270, 0);
        Engine.Step();
        Assert.True(On("h1") && On("h2"));
        ToLevel("CamClick");
        Assert.True(!On("Driver") && !On("h1") && LevelScript.InnerCamera.localPosition.z == 0);
        ToLevel("CamClick");
        Assert.True(!On("h1") && LevelScript.InnerCamera.localPosition.z == -3);
        ToLevel("CamClick");
        Assert.True(On("Driver") && On("h1"));
        camera.eulerAngles = new Vector3(0, 90, 0);
        Engine.Step();
        Assert.False(On("h1") || On("h2"));
    }

    [Fact]
    public void TheGaugeFollowsTheEngineRpm()
    {
        var car = Drive(120);
        // 3500.7 shows as 3500, with the fraction dropped, and fills the gauge to one half.
        car.engineRPM = 3500.7f;
        Engine.Step();
        Assert.Equal("3500", Text("RpmValue"));
        Assert.Equal(0.5f, LevelScript.FillingRpm.fillAmount, 3);
    }

    [Fact]
    public void ARolledSlowCarShowsTheResetPromptAndResetCarRightsIt()
    {
        var car = Drive(120);
        // The car is rolled 120 degrees and not driven. After the one-second wait the reset prompt
        // animates, and ResetCar zeroes pitch and roll but keeps the 90-degree heading.
        car.transform.eulerAngles = new Vector3(10, 90, 120);
        Engine.Run(1.1f);
        Assert.True(LevelScript.ResetAnim.enabled);
        ToLevel("ResetCar");
        Assert.Equal((0f, 90f, 0f), (car.transform.eulerAngles.x, car.transform.eulerAngles.y, car.transform.eulerAngles.z));
        Assert.False(LevelScript.ResetAnim.enabled);
    }

    [Fact]
    public void RepairAsksTheCarToRepair()
    {
        var car = Drive(120);
        // Only the car's repairNow flag is checked here.
        ToLevel("RepairFunc");
        Assert.True(car.repairNow);
    }

    [Fact]
    public void SoundTogglesAndRateOpensTheStorePage()
    {
        Drive(120);
        // Sound alternates between Audio 0 with the cross shown and Audio 1 without it.
        // RateClicked opens the store page and shows the Load overlay; half a second later it
        // saves Rated 1 and hides the overlay.
        ToLevel("SoundFunc");
        Assert.True(Saved("Audio") == 0 && On("SoundCross"));
        ToLevel("SoundFunc");
        Assert.True(Saved("Audio") == 1 && !On("SoundCross"));
        Assert.Contains("OpenURL market://details?id=com.ralrevel.car.crashstunts", Log(() => ToLevel("RateClicked")));
        Assert.True(On("Load"));
        Engine.Run(0.5f);
        Assert.True(Saved("Rated") == 1 && !On("Load"));
    }

    [Fact]
    public void RestartAndNextReloadAWorkingLevelAndGotomenuLoadsTheMenu()
    {
        var car = Drive(120);
        // Each reload must create a new level script while the kept car still carries only one
        // Detectors component, so its detectors are not added a second time. A CamClick after one
        // second of play checks that the new level works with no exception in the log.
        foreach (var reload in new[] { "Restart", "Next", "Restart" })
        {
            var level = LevelScript;
            var log = Log(() =>
            {
                ToLevel(reload);
                Engine.Run(1);
                ToLevel("CamClick");
            });
            Assert.NotSame(level, LevelScript);
            Assert.Single(car.GetComponentsInChildren<Detectors>());
            Assert.DoesNotContain("Exception", log);
            Assert.True(!On("Driver") && LevelScript.InnerCamera.localPosition.z == 0);
        }
        // After the reloads Contin is 1, so the menu loaded by Gotomenu opens straight on the time
        // screen.
        Assert.Equal(1, Saved("Contin"));
        ToLevel("Gotomenu");
        Assert.NotNull(MenuScript);
        Assert.Null(LevelScript);
        Assert.True(On("TimeScreen"));
    }

    [Fact]
    public void SaveScoreBanksTheRunAndTheDoubleAddsItOnce()
    {
        // Two crashes score 100, and SaveScore banks them, 13000 + 100 = 13100, and clears the
        // run's cash to 0. The third crash's 50 is banked at completion, giving 13150. The double
        // then adds 50 once, showing 100 earned and 13200 saved, and hides the 2x button.
        Drive(120);
        Send("Car1", "OnCollisionEnter");
        Send("Car1", "OnCollisionEnter");
        ToLevel("SaveScore");
        Assert.Equal((13100, "0"), (Saved("mycash"), Text("CurrentCashPlace")));
        Send("Car1", "OnCollisionEnter");
        ToLevel("Completed");
        ToLevel("DoublecashGiver");
        Assert.Equal(("100", 13200), (Text("EarnedScorePlace"), Saved("mycash")));
        Assert.False(On("Button2x"));
    }

    [Fact]
    public void ThePackWindowShowsOnePackAndTheCallbacksGrant()
    {
        Drive(120);
        // Only one pack and one price are visible at a time. GiveSuper2 unlocks Car14 to Car16 and
        // NoADS and adds 150000 cash, 13000 + 150000 = 163000. SetLocalPrices takes a string of
        // price and slot, here writing $2.99 to slot 1.
        ToLevel("CarPackCaller");
        Assert.True(On("CarPackWindow"));
        Assert.Single(LevelScript.CarPacks, p => p.activeSelf);
        Assert.Single(LevelScript.PackPrices, p => p.activeSelf);
        ToLevel("GiveSuper2");
        Assert.Equal((1, 1, 1, 1, 163000), (Saved("Car14"), Saved("Car15"), Saved("Car16"), Saved("NoADS"), Saved("mycash")));
        ToLevel("SetLocalPrices", "$2.99 1");
        Assert.Equal("$2.99", Text("localpricesPlaces1"));
    }

    [Fact]
    public void LanguageShowsTheSavedLanguage()
    {
        // Lang is set after the menu's first start and before play, so Language fills both
        // translation texts for the saved language.
        Load(0);
        PlayerPrefs.SetInt("Lang", 3);
        Drive(120);
        ToLevel("Language");
        Assert.Equal(("GermanyS0", "GermanyS1"), (Text("translationtext0"), Text("translationtext1")));
    }

    [Fact]
    public void PopUpsShowForTwoSecondsAndLingquLogsItsTap()
    {
        // Each pop-up shows at once, and the ad and reward pop-ups hide after two seconds. The
        // Lingqu button's listeners are invoked directly, and the log must contain its tap text.
        Drive(120);
        ToLevel("AdNotAvailable");
        ToLevel("SuccessRewFunc");
        ToLevel("CheckInternetfunc");
        Assert.True(On("Adnotava") && On("SuccessRewarded") && On("CheckInternet"));
        Engine.Run(2);
        Assert.False(On("Adnotava") || On("SuccessRewarded"));
        Assert.Contains("点击视频", Log(() => LevelScript.LingquButton.onClick.Invoke()));
    }
}
