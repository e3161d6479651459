/*
 * Checks the menu scene by loading it and sending the menu object the messages its buttons send,
 * one engine frame per message. Saved values live in PlayerPrefs, which each test starts with
 * empty, so the first Load writes the first-launch defaults and any later Load in the same test
 * reads what earlier steps saved. Screens are checked through objects' active flags, purchases
 * through saved cash and unlock keys, and platform, ad and store requests through the console text
 * that Log captures. Store and ad callbacks are sent to the menu directly.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the menu, scene 0.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void FirstLaunchWritesTheDefaultsAndStartShowsTheSavedState()
    {
        // On first launch with empty saved values, the menu writes 13000 cash, Car1 owned and
        // chosen, FT 1, Car6wv 14 and SmokeC 9. The saved name shows in a panel that is hidden
        // again within three seconds.
        PlayerPrefs.SetString("PlayerName", "Ann");
        Load(0);
        Assert.Equal((13000, 1, 1, 1, 14, 9), (Saved("mycash"), Saved("Car1"), Saved("LastCar"), Saved("FT"), Saved("Car6wv"), Saved("SmokeC")));
        Assert.Equal("13000", Text("mycashPlace"));
        Assert.True(On("Car1") && !On("Car2") && On("GraphicsSelected0") && On("GearBoxSelected1") && On("usernameObj"));
        Assert.Equal("Ann", Text("UserName"));
        Engine.Run(3);
        Assert.False(On("usernameObj"));

        // A second Load reads the saved values: with Car3 owned and LastCar 3, Car3 shows instead
        // of Car1, and the controls tick moves to 2. Cash stays 13000, so the defaults are not
        // written again.
        PlayerPrefs.SetInt("Car3", 1);
        PlayerPrefs.SetInt("LastCar", 3);
        PlayerPrefs.SetInt("Controls", 2);
        Load(0);
        Assert.True(On("Car3") && !On("Car1") && On("ControlsSelected2") && !On("ControlsSelected0"));
        Assert.Equal(13000, Saved("mycash"));
    }

    [Fact]
    public void ADayOldPlayDateRaisesTheClaimAndDailyGiftOpensTheRewards()
    {
        // The play date is first saved under the Persian culture and then read under US English,
        // and no claim may be raised. The culture is restored in finally because it belongs to the
        // thread and would change later tests.
        var culture = CultureInfo.CurrentCulture;
        try
        {
            CultureInfo.CurrentCulture = new CultureInfo("fa-IR");
            Load(0);
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Load(0);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        Assert.Equal(0, Saved("ClaimValue"));
        // A play date one day old, written in the invariant culture, raises ClaimValue to 1 and
        // shows the red sign. DailyGift hides the main menu and the cash display, and
        // DailyRewardToMenu shows them again.
        PlayerPrefs.SetString("PlayDate", DateTime.Now.AddDays(-1).ToString(CultureInfo.InvariantCulture));
        Load(0);
        Assert.Equal(1, Saved("ClaimValue"));
        Assert.True(On("RedSignforDailyRewards"));
        ToMenu("DailyGift");
        Assert.False(On("MainmenuScreen") || On("Cashobject"));
        ToMenu("DailyRewardToMenu");
        Assert.True(On("MainmenuScreen") && On("Cashobject"));
    }

    [Fact]
    public void ScreensOpenAndCloseAndTheCameraEasesToItsPlace()
    {
        Load(0);
        // Each entry gives the opener, the closer, the screen that opens and the screen that
        // hides. Opening must show the third and hide the fourth, closing must do the reverse, and
        // the method name is the assert message so a failure names its step.
        foreach (var step in new[]
        {
            "MenuToMode ModeToMenu ModeScreen MainmenuScreen", "MenutoTime TimetoMenu TimeScreen ModeScreen",
            "MenutoSettings SettingstoMenu SettingsWindow MainmenuScreen", "Menutogarage Garagetomenu GarageScreen MainmenuScreen",
            "GaragetoBehave BehavetoGarage BehaviourScreen GarageScreen", "MenutoSuspension suspensiontomenu SuspensionScreen MainmenuScreen",
            "MenutoPaint PainttoMenu PaintScreen MainmenuScreen", "PainttoWheel PainttoMenu ColorPanel BodyPanel",
            "Painttobody PainttoMenu ColorPanel BodyPanel", "PainttoSmoke PainttoMenu ColorPanel BodyPanel",
            "MenutoWheel WheeltoMenu WheelScreen MainmenuScreen", "MenuToQuit QuitToMenu QuitWindow MainmenuScreen",
            "MenuToStore StoreToMenu StoreWindow MainmenuScreen",
        })
        {
            var s = step.Split(' ');
            ToMenu(s[0]);
            Assert.True(On(s[2]) && !On(s[3]), s[0]);
            ToMenu(s[1]);
            Assert.True(!On(s[2]) && On(s[3]), s[1]);
        }
        // From each of these screens StoreOption2 opens the store and hides both that screen and
        // the main menu. Only the garage screen's name does not follow the pattern of name plus
        // Screen, so it is handled separately.
        foreach (var screen in new[] { "garage", "Suspension", "Wheel", "Paint" })
        {
            ToMenu("Menuto" + screen);
            ToMenu("StoreOption2");
            Assert.True(On("StoreWindow") && !On(screen == "garage" ? "GarageScreen" : screen + "Screen") && !On("MainmenuScreen"), screen);
            ToMenu("StoreToMenu");
        }
        ToMenu("Store");
        Assert.True(On("StoreWindow"));

        // After MenuToQuit and five seconds of easing, the camera must sit between heights 3.9 and
        // 4, with the x component of its rotation quaternion between 0.19 and 0.2. QuitYes logs
        // Application.Quit and Quit logs U3DToAndroidExit.
        ToMenu("MenuToQuit");
        Engine.Run(5);
        Assert.InRange(MenuScript.CameraTransform.position.y, 3.9f, 4f);
        Assert.InRange(MenuScript.CameraTransform.rotation.x, 0.19f, 0.2f);
        Assert.Contains("Application.Quit", Log(() => ToMenu("QuitYes")));
        Assert.Contains("U3DToAndroidExit", Log(() => ToMenu("Quit")));
    }

    [Fact]
    public void TheGarageShowsEachCarAndBuysWithCash()
    {
        Load(0);
        ToMenu("Menutogarage");
        // One step right from Car1 shows Car2, which is not owned, so its buy button and its $5000
        // price show. Buying leaves 13000 - 5000 = 8000 and saves Car2 as owned and as the last
        // car. Browsing on to Car3 and leaving shows Car2, the last car, not the car being
        // browsed.
        ToMenu("garageRight");
        Assert.True(On("Car2") && !On("Car1") && On("CarsPower1") && On("BuyButton") && On("PriceTag"));
        Assert.Equal("$5000", Text("PriceTagText"));
        ToMenu("CarBuyButton");
        Assert.Equal((8000, 1, 2), (Saved("mycash"), Saved("Car2"), Saved("LastCar")));
        Assert.False(On("BuyButton"));
        ToMenu("garageRight");
        ToMenu("Garagetomenu");
        Assert.True(On("Car2") && !On("Car3"));
    }

    [Fact]
    public void SuspensionChangesReachTheWheelsAndSaveForTheirCost()
    {
        Load(0);
        ToMenu("MenutoSuspension");
        // Each plus step raises its shown value by one, and height goes from 1 to 2. Camber
        // reaches the wheel colliders as the value itself, while height becomes suspension
        // distance at 0.1 per step, so 2 gives 0.2. Saving charges 3000, 13000 to 10000. An FCPlus
        // that is not saved is undone on leaving, both in the text and on the collider.
        ToMenu("FCPlus");
        ToMenu("RCPlus");
        ToMenu("VHPlus");
        Assert.Equal(("1", "1", "2"), (Text("FrontCamberTextPlace"), Text("RearCamberTextPlace"), Text("vehicleheightTextPlace")));
        Assert.True(On("SaveButton"));
        var car = MenuScript.Cars[0].GetComponent<RCC_CarControllerV3>();
        Assert.Equal((1f, 1f, 2 * 0.1f), (car.FrontLeftWheelCollider.camber, car.RearRightWheelCollider.camber, car.RearLeftWheelCollider.wheelCollider.suspensionDistance));
        ToMenu("SusPensionSave");
        Assert.Equal((1, 1, 2, 10000), (Saved("Car1fcv"), Saved("Car1rcv"), Saved("Car1hv"), Saved("mycash")));
        Assert.False(On("SaveButton"));
        ToMenu("FCPlus");
        ToMenu("suspensiontomenu");
        Assert.Equal("1", Text("FrontCamberTextPlace"));
        Assert.Equal(1f, car.FrontRightWheelCollider.camber);
    }

    [Fact]
    public void PaintPreviewsSavesForItsCostAndRevertsUnsaved()
    {
        Load(0);
        var menu = MenuScript;
        ToMenu("MenutoPaint");
        ToMenu("Painttobody");
        // Colour 5 is previewed on the body material at once. SpraySave saves it and charges 4000,
        // 13000 to 9000. Colour 7 is picked but not saved, so PainttoMenu undoes it and colour 5
        // stays. In the smoke panel, colour 3 is checked on the car's particle system at index 3.
        ToMenu("ColorClicked", 5);
        Assert.Equal(menu.BodyColors[5], menu.CarsBodyMaterial[0].color);
        Assert.True(On("PaintButton"));
        ToMenu("SpraySave");
        Assert.Equal((5, 9000), (Saved("Car1bc"), Saved("mycash")));
        ToMenu("ColorClicked", 7);
        ToMenu("PainttoMenu");
        Assert.Equal(menu.BodyColors[5], menu.CarsBodyMaterial[0].color);
        ToMenu("PainttoSmoke");
        ToMenu("ColorClicked", 3);
        Assert.Equal(menu.BodyColors[3], menu.Cars[0].GetComponentsInChildren<ParticleSystem>()[3].startColor);
    }

    [Fact]
    public void AWheelTypeTapPreviewsAndWheelWithsaveSavesForItsCost()
    {
        Load(0);
        var menu = MenuScript;
        ToMenu("MenutoWheel");
        // Click selects the button in the event system and runs its listeners. Wheel button 4
        // previews WheelMeshes[3] and shows the other wheels, and saving stores 4 and charges
        // 5000, 13000 to 8000. Button 0 shows the stock wheels, and leaving without saving returns
        // to the saved wheel 4.
        Click("4");
        Assert.True(On("SelectedWheelobject4") && On("WheelSaveButton") && On("Car1 other wheels"));
        Assert.Same(menu.WheelMeshes[3], menu.Car1Meshes[0].mesh);
        ToMenu("wheelWithsave");
        Assert.Equal((4, 8000), (Saved("Car1wv"), Saved("mycash")));
        Click("0");
        Assert.True(On("Car1 stock wheels"));
        ToMenu("WheeltoMenu");
        Assert.True(On("SelectedWheelobject4") && !On("Car1 stock wheels") && !On("WheelSaveButton"));
    }

    [Fact]
    public void SettingsSelectAndSaveAndLanguagesRelabel()
    {
        Load(0);
        // Choosing graphics 2 saves Gquality 2 but sets the quality level to 5. The controls and
        // gear box choices are saved as given, and each moves its tick.
        ToMenu("GraphicsQualityFunction", 2);
        ToMenu("ControlsFucntion", 1);
        ToMenu("GearBoxFunction", 0);
        Assert.Equal((5, 2, 1, 0), (QualitySettings.GetQualityLevel(), Saved("Gquality"), Saved("Controls"), Saved("GBox")));
        Assert.True(On("GraphicsSelected2") && !On("GraphicsSelected0") && On("ControlsSelected1") && On("GearBoxSelected0") && !On("GearBoxSelected1"));
        // With free paint saved, the paint cost text shows the free label in whichever language
        // each LangMinus or LangPlus step selects. France saves Lang 1 and sets both translation
        // texts.
        PlayerPrefs.SetInt("freepaint", 1);
        ToMenu("LangMinus");
        Assert.Equal("無料", Text("PaintCostPlace"));
        ToMenu("LangPlus");
        Assert.Equal("Free", Text("PaintCostPlace"));
        ToMenu("LangPlus");
        ToMenu("France");
        Assert.Equal(("自由", "FranceS0", "FranceS1", 1), (Text("PaintCostPlace"), Text("translationtext0"), Text("translationtext1"), Saved("Lang")));
    }

    [Fact]
    public void RateStarsColourUpToTheTappedOne()
    {
        Load(0);
        // Tapping star 2 gives stars up to index 2 the RateColor and leaves index 3 white.
        ToMenu("RateStarsClicked", 2);
        var stars = MenuScript.StarsButton;
        Assert.Equal(MenuScript.RateColor, stars[2].GetComponent<Image>().color);
        Assert.Equal(Color.white, stars[3].GetComponent<Image>().color);
    }

    [Fact]
    public void ModeAndTimeAreSavedAndLockedTimesAskForAVideo()
    {
        Load(0);
        // The mode is saved as ISFreeMode and the time as Gplaytime. Whether TimeOnClicked 1 asks
        // for a video depends on Splash.openNum, which each test resets to 0: it asks only once
        // openNum is 1. TimeOnClicked 0 opens the garage with the continue button.
        ToMenu("IsFreemode", 2);
        ToMenu("TimeClicked", 180);
        Assert.Equal((2, 180f), (Saved("ISFreeMode"), PlayerPrefs.GetFloat("Gplaytime")));
        Assert.DoesNotContain("TimeVideo", Log(() => ToMenu("TimeOnClicked", 1)));
        Splash.openNum = 1;
        Assert.Contains("TimeVideo", Log(() => ToMenu("TimeOnClicked", 1)));
        ToMenu("TimeOnClicked", 0);
        Assert.True(On("GarageScreen") && On("ContinueButton"));
        ToMenu("TimeClicked2", 240);
        Assert.Equal(240f, PlayerPrefs.GetFloat("Gplaytime"));

        // On load, Contin 1 opens the time screen straight away and is cleared to 0, and
        // ISFreeMode is set to 1. With Time 3, lock 3 is hidden and lock 4 is shown, though lock
        // 4's image component is disabled.
        PlayerPrefs.SetInt("Contin", 1);
        PlayerPrefs.SetInt("Time", 3);
        Load(0);
        Assert.True(On("TimeScreen") && !On("MainmenuScreen") && !On("Locks3") && On("Locks4"));
        Assert.Equal((0, 1), (Saved("Contin"), Saved("ISFreeMode")));
        Assert.False(Find("Locks4").GetComponent<Image>().enabled);
    }

    [Fact]
    public void BehaviourIsSavedAndALockedOneOpensWithItsVideo()
    {
        Load(0);
        ToMenu("BehaveClicked", 2);
        Assert.Equal(2, Saved("Behave"));
        Splash.openNum = 1;
        // With openNum 1, tapping locked behaviour 2 logs a video request and stays in the menu.
        // The Q key then saves behave2 and hides its lock, and after that the same tap loads the
        // level.
        Assert.Contains("behavevideo", Log(() => ToMenu("BehaveOnClicked", 2)));
        Assert.Null(LevelScript);
        Input.Press(KeyCode.Q);
        Engine.Step();
        Assert.Equal(1, Saved("behave2"));
        Assert.False(On("BehaveLockGameObjects2"));
        ToMenu("BehaveOnClicked", 2);
        Assert.NotNull(LevelScript);
    }

    [Fact]
    public void PlayLoadsTheLevelWithTheChosenCar()
    {
        Load(0);
        // PlayFunc replaces the menu with the level. Only the chosen car, Car1, comes along,
        // tagged Player, and the other cars are gone.
        ToMenu("PlayFunc");
        Assert.Null(MenuScript);
        Assert.NotNull(LevelScript);
        Assert.Equal("Car1", GameObject.FindGameObjectWithTag("Player").name);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Car2");
    }

    [Fact]
    public void PurchaseRequestsGrantNothingAndTheStoreCallbacksUnlock()
    {
        Load(0);
        // Browsing packs and pressing the pay button only log a purchase request; nothing is
        // unlocked and cash stays at 13000. GiveStarter1 grants Car2, Car3 and 50000 cash, 13000 +
        // 50000 = 63000. ThreeCar_CallBack unlocks Car14 to Car16 and closes the panel, which the
        // close button also does, and SetLocalPrices writes $1.99 to slot 3.
        ToMenu("PackRight");
        ToMenu("PackLeft");
        ToMenu("MainPackCaller");
        Assert.Contains("BuycarPay", Log(() => ToMenu("BuycarPayButton")));
        Assert.Equal((0, 0, 13000), (Saved("Car2"), Saved("Car14"), Saved("mycash")));

        ToMenu("GiveStarter1");
        Assert.Equal((1, 1, 63000), (Saved("Car2"), Saved("Car3"), Saved("mycash")));
        ToMenu("ButMoneyButton_CallBack", "14");
        ToMenu("BuycarCarPaner");
        Assert.True(On("Buycarpanel"));
        ToMenu("ThreeCar_CallBack");
        Assert.Equal((1, 1, 1), (Saved("Car14"), Saved("Car15"), Saved("Car16")));
        Assert.False(On("Buycarpanel"));
        ToMenu("BuycarCarPaner");
        ToMenu("BuycarCloseButton");
        Assert.False(On("Buycarpanel"));
        ToMenu("SetLocalPrices", "$1.99 3");
        Assert.Equal("$1.99", Text("localpricesPlaces3"));
    }

    [Fact]
    public void AdRequestsAskForAVideoAndTheRewardsGrant()
    {
        Load(0);
        // The request calls only log the request. ShowVideo_CallBack "3" unlocks Car3, and the two
        // cash rewards together bring 13000 to 28000.
        Assert.Contains("ShowVideo1", Log(() => ToMenu("ShowVideo", 0)));
        Assert.Contains("TimeVideo", Log(() => ToMenu("TimeVideo")));
        Assert.Contains("behavevideo", Log(() => ToMenu("BehaveVideo")));
        ToMenu("ShowVideo_CallBack", "3");
        ToMenu("Give5000Reward");
        ToMenu("GiveLikeMoney");
        Assert.Equal((1, 28000), (Saved("Car3"), Saved("mycash")));
        // On Car2, three GiveCarRewardTime calls unlock the car and leave Car2rv at 0.
        // TimeVideoCallback saves the time picked by the last TimeOnClicked, here 4, and the
        // reward pop-up hides after two seconds.
        ToMenu("garageRight");
        for (int i = 0; i < 3; i++) ToMenu("GiveCarRewardTime");
        Assert.Equal((0, 1), (Saved("Car2rv"), Saved("Car2")));
        Splash.openNum = 1;
        ToMenu("TimeOnClicked", 4);
        ToMenu("TimeVideoCallback");
        Assert.Equal(4, Saved("Time"));
        ToMenu("SuccessRewFunc");
        ToMenu("AdNotAvailable");
        Assert.True(On("SuccessRewarded"));
        Engine.Run(2);
        Assert.False(On("SuccessRewarded"));
    }

    [Fact]
    public void LeaderboardsOpenOnEachPlatform()
    {
        Load(0);
        // The leaderboard and achievement buttons log Play Games calls by default and Game Center
        // calls once the platform is iPhone, and loading the menu on iPhone logs a Game Center
        // sign-in.
        Assert.Contains("Play Games: leaderboard", Log(() => ToMenu("ShowLeaderBoardBtn_Click")));
        Assert.Contains("Play Games: achievements", Log(() => ToMenu("ShowAchievementBtn_Click")));
        Application.platform = RuntimePlatform.IPhonePlayer;
        Assert.Contains("Game Center: leaderboard", Log(() => ToMenu("ShowLeaderBoardBtn_Click")));
        Assert.Contains("Game Center: sign in", Log(() => Load(0)));
    }

    [Fact]
    public void ThePreviewCarSteersAndSmokesAndThePanelFitsTheName()
    {
        Load(0);
        var menu = MenuScript;
        // The preview car starts with right steering pressed. returnTyre releases it and
        // PreviewSmoke presses gas, and NotPreviewSmoke with TurnTyre reverses both. The car
        // panel's name text uses best fit with a largest size of 43.
        Assert.True(menu.RccuiObjRight.pressing);
        ToMenu("returnTyre");
        ToMenu("PreviewSmoke");
        Assert.False(menu.RccuiObjRight.pressing);
        Assert.True(menu.RccuiObjGas.pressing);
        ToMenu("NotPreviewSmoke");
        ToMenu("TurnTyre");
        Assert.True(menu.RccuiObjRight.pressing && !menu.RccuiObjGas.pressing);
        var panel = UnityEngine.Object.FindObjectOfType<CarPanel>();
        Assert.True(panel.CarName.resizeTextForBestFit);
        Assert.Equal(43, panel.CarName.resizeTextMaxSize);
    }
}
