/*
 * Pins down the boundary rules the menu and level jobs rest on: the ends of the car, suspension
 * and pack ranges, the cash check on paid saves, grants and free items, time progress that only
 * rises, the combo window, the thresholds for the roll prompt, the memory tiers, the one-day wait
 * for the daily reward and the layout of an untimed run. Each Theory runs once for each InlineData
 * case, and each run starts again from empty saved values.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void CarsCamberHeightAndPacksStopAtTheirEnds()
    {
        Load(0);
        // A left step on Car1 stays on Car1. Sixteen right steps stop at Car16, which shows a
        // money button with its own price text instead of a cash price.
        ToMenu("garageLeft");
        Assert.True(On("Car1"));
        for (int i = 0; i < 16; i++) ToMenu("garageRight");
        Assert.True(On("Car16") && On("BuyMoneyButton"));
        Assert.Equal("30元", Text("BuyMoneyButton price"));
        ToMenu("Garagetomenu");

        ToMenu("MenutoSuspension");
        // A plus step followed by a minus step returns to the saved value and hides the save
        // button. Camber stops at 0 and 10, so eleven plus steps from 0 give 10, and height stops
        // at 1 and 5, so five plus steps from 1 give 5.
        ToMenu("FCPlus");
        Assert.True(On("SaveButton"));
        ToMenu("FCMinus");
        Assert.False(On("SaveButton"));
        ToMenu("FCMinus");
        ToMenu("VHMinus");
        Assert.Equal(("0", "1"), (Text("FrontCamberTextPlace"), Text("vehicleheightTextPlace")));
        for (int i = 0; i < 11; i++) ToMenu("FCPlus");
        for (int i = 0; i < 5; i++) ToMenu("VHPlus");
        Assert.Equal(("10", "5"), (Text("FrontCamberTextPlace"), Text("vehicleheightTextPlace")));

        Drive(120);
        // Seven steps each way stop at pack 5 on the right and pack 0 on the left, with one pack
        // and one price shown.
        for (int i = 0; i < 7; i++) ToLevel("PackRight");
        Assert.True(On("CarPacks5") && On("PackPrices5") && !On("CarPacks4"));
        for (int i = 0; i < 7; i++) ToLevel("PackLeft");
        Assert.True(On("CarPacks0") && !On("CarPacks1"));
    }

    /// <summary>
    /// Tries a paid save on each of the suspension, paint and wheel screens, with the choices used
    /// in the menu tests.
    /// </summary>
    static void SaveSuspensionPaintAndWheels()
    {
        ToMenu("MenutoSuspension");
        ToMenu("FCPlus");
        ToMenu("SusPensionSave");
        ToMenu("MenutoPaint");
        ToMenu("Painttobody");
        ToMenu("ColorClicked", 5);
        ToMenu("SpraySave");
        ToMenu("MenutoWheel");
        Click("4");
        ToMenu("wheelWithsave");
    }

    [Fact]
    public void WithoutEnoughCashNothingIsSavedAndTheWarningShowsForFiveSeconds()
    {
        Load(0);
        // With 100 cash, none of the four purchases goes through: the saved values stay at their
        // defaults, wheel 1 included, and cash stays at 100. The warning shows and is hidden after
        // five seconds.
        PlayerPrefs.SetInt("mycash", 100);
        SaveSuspensionPaintAndWheels();
        ToMenu("garageRight");
        ToMenu("CarBuyButton");
        Assert.Equal((0, 0, 1, 0, 100), (Saved("Car1fcv"), Saved("Car1bc"), Saved("Car1wv"), Saved("Car2"), Saved("mycash")));
        Assert.True(On("NotEnoughCash"));
        Engine.Run(5);
        Assert.False(On("NotEnoughCash"));
    }

    [Fact]
    public void GrantsSetTheirFlagsAndFreeItemsCostNothing()
    {
        Load(0);
        ToMenu("GiveSuper1");
        Assert.Equal((1, 1), (Saved("NoADS"), Saved("Car13")));
        // With the three free flags granted, the same saves go through at zero cash and no warning
        // shows. GiveEverything, run on emptied saved values, sets Car16, the three free flags and
        // NoADS.
        PlayerPrefs.SetInt("mycash", 0);
        ToMenu("GiveFreeSus");
        ToMenu("GiveFreeColor");
        ToMenu("GiveFreeWheel");
        Assert.Equal(("Free", "Free", "Free"), (Text("SusCostPlace"), Text("PaintCostPlace"), Text("WheelCostPlace")));
        SaveSuspensionPaintAndWheels();
        Assert.Equal((1, 5, 4, 0), (Saved("Car1fcv"), Saved("Car1bc"), Saved("Car1wv"), Saved("mycash")));
        Assert.False(On("NotEnoughCash"));
        PlayerPrefs.DeleteAll();
        ToMenu("GiveEverything");
        Assert.Equal((1, 1, 1, 1, 1), (Saved("Car16"), Saved("freesuspension"), Saved("freewheels"), Saved("freepaint"), Saved("NoADS")));
    }

    [Theory]
    [InlineData(120, 3, 3)]
    [InlineData(240, 1, 3)]
    [InlineData(480, 0, 7)]
    public void CompletingRaisesTheTimeProgressOnlyUpward(float length, int before, int after)
    {
        Load(0);
        PlayerPrefs.SetInt("Time", before);
        // The saved Time never drops: a 120-second run leaves 3 at 3, a 240-second run raises 1 to
        // 3 and a 480-second run raises 0 to 7.
        Drive(length);
        ToLevel("Completed");
        Assert.Equal(after, Saved("Time"));
    }

    [Fact]
    public void TheComboCountsEqualScoresAndEndsTwoSecondsAfterTheLast()
    {
        Drive(120);
        // Three equal crashes make 2x, and a score of 30 ends the combo and brings the total to
        // 150 + 30 = 180. A crash 1.9 s after the last one continues at 1x, while one 2.1 s later
        // starts over with the combo text hidden and empty. 01:56 is the four seconds run here
        // taken off 120.
        for (int i = 0; i < 3; i++) Send("Car1", "OnCollisionEnter");
        Assert.Equal("2x", Text("ScoreTimes"));
        ToLevel("GiveScore", 30);
        Assert.Equal(("+30", "180"), (Text("ScoreAnim"), Text("CurrentCashPlace")));
        Assert.False(On("ScoreTimes"));
        Send("Car1", "OnCollisionEnter");
        Engine.Run(1.9f);
        Send("Car1", "OnCollisionEnter");
        Assert.Equal("1x", Text("ScoreTimes"));
        Engine.Run(2.1f);
        Send("Car1", "OnCollisionEnter");
        Assert.False(On("ScoreTimes"));
        Assert.Equal("", Text("ScoreTimes"));
        Assert.Equal("01:56", Text("TextTimer"));
    }

    [Theory]
    [InlineData(120, 0, 0.9f)]
    [InlineData(120, 5, 1.1f)]
    [InlineData(30, 0, 1.1f)]
    [InlineData(330, 0, 1.1f)]
    public void ThePromptWaitsForARollOverSixtyDegreesBelowSpeedThreeForOverASecond(float roll, float speed, float seconds)
    {
        var car = Drive(120);
        // Each case misses exactly one condition of the prompt: 0.9 s is too short, speed 5 is too
        // fast, and rolls of 30 and 330 are both within 60 degrees of upright.
        car.transform.eulerAngles = new Vector3(0, 90, roll);
        car.speed = speed;
        Engine.Run(seconds);
        Assert.False(LevelScript.ResetAnim.enabled);
    }

    [Theory]
    [InlineData(1700, false, 160f)]
    [InlineData(2500, true, 180f)]
    [InlineData(2501, true, 200f)]
    public void LowMemoryDropsEffectsShadowsAndViewDistance(int memory, bool effects, float farClip)
    {
        // At 1700 the menu turns effects off and the level views to 160. At 2500 effects stay on
        // and the view is 180. Only above 2500 does the light cast shadows, with a view of 200.
        SystemInfo.systemMemorySize = memory;
        Load(0);
        Assert.Equal((effects, effects, !effects), (On("PArticlees"), On("ThingstoTurnoff0"), On("ThingstoturnOn0")));
        Drive(120);
        Assert.Equal(farClip, LevelScript.InnerCamera.GetComponent<Camera>().farClipPlane);
        Assert.Equal(memory > 2500, LevelScript.Dirextion.shadows != LightShadows.None);
    }

    [Theory]
    [InlineData(23, 0, 0)]
    [InlineData(25, 1, 1)]
    public void TheDailyRewardWaitsADayAndSkipsAClaimedDay(int hoursAgo, int claimed, int claim)
    {
        Load(0);
        // At 23 hours no claim is raised. At 25 hours with Claimed1 set, ClaimValue becomes 1, and
        // in both cases the red sign stays off.
        PlayerPrefs.SetString("PlayDate", DateTime.Now.AddHours(-hoursAgo).ToString(CultureInfo.InvariantCulture));
        PlayerPrefs.SetInt("Claimed1", claimed);
        Load(0);
        Assert.Equal(claim, Saved("ClaimValue"));
        Assert.False(On("RedSignforDailyRewards"));
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(2, false)]
    public void AnUntimedRunHidesTheTimerAndOffersSaveQuitUnlessFreeModeIsTwo(int freeMode, bool offered)
    {
        Load(0);
        ToMenu("IsFreemode", freeMode);
        // A play time of -2 gives an untimed run: the timer stays hidden and empty, and SaveQuit
        // and the cash display show unless ISFreeMode is 2.
        Drive(-2);
        Assert.Equal((false, offered, offered), (On("TimeParent"), On("SaveQuit"), On("CashParent")));
        Engine.Run(2);
        Assert.Equal("", Text("TextTimer"));
    }
}
