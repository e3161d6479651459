/*
 * Runs the main menu scene of a car game: moving between menu screens, browsing and buying cars,
 * tuning suspension, paint and wheels, applying settings and granting store rewards. Nearly all
 * progress lives in PlayerPrefs under keys built from "Car", a 1-based car number and a suffix,
 * and Awake seeds them once before Start reads them. CarDeciderFunc is the hub: it shows the car
 * at carValue and loads its saved tuning into working fields and Temp copies, so back buttons can
 * revert unsaved previews. Update reloads cash, eases the camera and pushes suspension values onto
 * the live car each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
public class MyMenu : MonoBehaviour {
    public Button[] BehaveButtons;
    /// <summary>
    /// Lock overlays for the behaviour options; BehaveCheck reads indices 0 to 3, so at least four
    /// entries are needed, each with a child at index 0.
    /// </summary>
    public GameObject[] BehaveLockGameObjects;
    /// <summary>
    /// Behaviour option waiting for a video reward; -1 means none is pending, and
    /// BehaveVideoCallback only unlocks when BehaveOnClicked has set it.
    /// </summary>
    int behaveNum = -1;
    public GameObject PopGameObject;
    public GameObject BuyMoneyButton;
    /// <summary>
    /// Static, so these keep their values when the menu scene is loaded again in the same run; the
    /// player name greeting in Start therefore shows only the first time.
    /// </summary>
    static bool isusername = true;
    static bool isnewSeesion = true;
    bool IsVideo;
    public GameObject Buycarpanel;
    public GameObject MoreGameButton;
    public GameObject BuyCarButton;

    [Header("Vehilces Variables")]
    public GameObject[] Cars;
    public GameObject[] CarsPower;
    public GameObject[] CarsSpeed;
    public GameObject[] CarsWeight;
    /// <summary>
    /// Per-car ownership flags indexed by car number minus one, where 1 means owned; Start and the
    /// Give methods refill it from the "CarN" keys for every car, so it must be at least as long as
    /// Cars.
    /// </summary>
    public int[] CarOpeningValues;
    /// <summary>
    /// Purchase price per car, indexed by car number minus one; CarBuyButton compares it with
    /// myCash and CarDeciderFunc prints it on the price tag.
    /// </summary>
    public int[] CarPrices;
    /// <summary>
    /// Remaining video-reward counts mirrored from the "CarNrv" keys; GiveCarRewardTime lowers the
    /// key and unlocks the car when it reaches zero.
    /// </summary>
    public int[] CarRewardTimes;
    [SerializeField]
    int carValue;
    /// <summary>
    /// Last owned car that was displayed; leaving the garage or jumping to the store sets carValue
    /// back to this, so a browsed but unbought car is not left selected.
    /// </summary>
    int TempCarValue;
    /// <summary>
    /// Controller of the displayed car, reassigned by CarDeciderFunc; Update, the wheel methods and
    /// the smoke methods all use it, so CarDeciderFunc has to run before the first Update.
    /// </summary>
    RCC_CarControllerV3 CarScriptVar;
    /// <summary>
    /// Set by PreviewSmoke and cleared by NotPreviewSmoke; Update copies it into the gas
    /// controller's pressing flag each frame.
    /// </summary>
    bool isGas;
    public RCC_UIController RccuiObjRight;
    public RCC_UIController RccuiObjGas;

    [Space]
    [Header("CashVariables")]
    public Text mycashPlace;
    [SerializeField]
    int myCash;
    public GameObject Cashobject;

    [Space]
    [Header("AudioClips")]
    public AudioClip error;
    public AudioClip nextsound;
    public AudioClip backsound;
    public AudioClip MoneyDeduct;
    public AudioClip Hydraulic;

    [Space]
    [Header("AudioSources")]
    public AudioSource MenuAudioSource;

    [Space]
    [Header("Screens")]
    public GameObject MainmenuScreen;
    public GameObject GarageScreen;
    public GameObject SuspensionScreen;
    public GameObject PaintScreen;
    public GameObject WheelScreen;
    public GameObject BodyPanel;
    public GameObject ColorPanel;
    public GameObject SettingsWindow;
    public GameObject NotEnoughCash;
    public GameObject QuitWindow;
    public GameObject StoreWindow;
    public GameObject TimeScreen;
    public GameObject ModeScreen;
    public GameObject BehaviourScreen;

    [Space]
    [Header("Buttons & Texts")]
    public GameObject BuyButton;
    public GameObject PriceTag;
    public Text PriceTagText;
    public Text FrontCamberTextPlace;
    public Text RearCamberTextPlace;
    public Text vehicleheightTextPlace;
    public GameObject ContinueButton;

    [Space]
    [Header("SuspensionVariables")]
    [SerializeField]
    int FrontCamberValue;
    [SerializeField]
    int RearCamberValue;
    [SerializeField]
    int Heightvalue;
    public GameObject SaveButton;
    [SerializeField]
    int TempFCamberVal;
    [SerializeField]
    int TempRCamberVal;
    [SerializeField]
    int TempHVal;
    public Text SusCostPlace;

    [Space]
    [Header("PaintVariables")]
    public Color[] BodyColors;
    /// <summary>
    /// Colour target the paint panel is editing: 0 none (body panel shown), 1 wheels, 2 body, 3
    /// smoke. ColorClicked, SprayNow, SprayWithoutSave and SpraySave all branch on it.
    /// </summary>
    int PaintBackValue;
    [SerializeField]
    int bodyColorValue;
    [SerializeField]
    int wheelColorValue;
    [SerializeField]
    int SmokeColorValue;
    [SerializeField]
    int TempBcolorValue;
    [SerializeField]
    int TempWcolorValue;
    [SerializeField]
    int TempScolorValue;
    public GameObject PaintButton;
    public Material[] CarsBodyMaterial;
    public Material[] CarsWheelMaterial;
    public Material GenericWheelMaterial;
    public Text PaintCostPlace;

    [Space]
    [Header("WheelsVariable")]
    public GameObject WheelSaveButton;
    public GameObject VideoButton;
    [SerializeField]
    int WheelValue;
    [SerializeField]
    int TempWheelValue;
    /// <summary>
    /// Highlight markers indexed by wheel style, so index 0 marks the stock style.
    /// </summary>
    public GameObject[] SelectedWheelobject;
    /// <summary>
    /// Per-car stock and alternate wheel objects indexed by car number minus one; ShiftWheelValue
    /// keeps exactly one of the current car's pair active.
    /// </summary>
    public GameObject[] StockWheels;
    public GameObject[] otherWheels;
    /// <summary>
    /// Alternate wheel mesh filters for each car; ShiftWheelValue picks the array whose number
    /// equals carValue and gives every filter in it the same mesh.
    /// </summary>
    public MeshFilter[] Car1Meshes;
    public MeshFilter[] Car2Meshes;
    public MeshFilter[] Car3Meshes;
    public MeshFilter[] Car4Meshes;
    public MeshFilter[] Car5Meshes;
    public MeshFilter[] Car6Meshes;
    public MeshFilter[] Car7Meshes;
    public MeshFilter[] Car8Meshes;
    public MeshFilter[] Car9Meshes;
    public MeshFilter[] Car10Meshes;
    public MeshFilter[] Car11Meshes;
    public MeshFilter[] Car12Meshes;
    public MeshFilter[] Car13Meshes;
    public MeshFilter[] Car14Meshes;
    public MeshFilter[] Car15Meshes;
    public MeshFilter[] Car16Meshes;
    public Mesh[] WheelMeshes;
    public Text WheelCostPlace;

    [Space]
    [Header("CameraPositionControllers")]
    public Transform CamPos1;
    public Transform CamPos2;
    public Transform CamPos3;
    public Transform CamPos4;
    /// <summary>
    /// Camera moved each frame toward whichever CamPos target flag is set.
    /// </summary>
    public Transform CameraTransform;

    [Space]
    [Header("Settingsvariable")]
    public GameObject[] Flags;
    /// <summary>
    /// Language index 0..6 that threeThingsOpened uses to pick the cost label text; LangPlus and
    /// LangMinus wrap it around at both ends.
    /// </summary>
    int LangVal;
    public GameObject[] GraphicsSelected;
    /// <summary>
    /// Graphics option 0..2, mapped by GraphicsQualityFunction to quality levels 0, 2 and 5.
    /// </summary>
    int Gquality;
    public GameObject[] ControlsSelected;
    int ControlsVal;
    public GameObject[] GearBoxSelected;
    int GearBoxValue;

    [Space]
    [Header("RateUsVariables")]
    public Button[] StarsButton;
    public Color RateColor;
    int starsvalue;
    public GameObject FullStarsPanel;

    [Space]
    [Header("StoreVariables")]
    [SerializeField]
    int PathtoStore;

    [Space]
    [Header("DailyRewards")]
    [SerializeField]
    int ClaimValue;
    public GameObject RedSignforDailyRewards;
    public GameObject Loading;

    [Space]
    [Header("Language Variables")]
    [SerializeField]
    public Text[] translationtext;
    public string[] EnglishS;
    public string[] ChinaS;
    public string[] FranceS;
    public string[] GermanyS;
    public string[] SpainS;
    public string[] RussianS;
    public string[] JapanS;

    [Space]
    [Header("Time Variables")]
    public GameObject[] Locks;
    public Button[] TimeButtons;
    /// <summary>
    /// Record whether the garage was entered from the time or the mode screen, so Garagetomenu
    /// returns there and the continue button can be shown; StoreOption2 clears both.
    /// </summary>
    bool Timetogarage;
    bool Modetogarage;
    public GameObject SuccessRewarded;
    public Text UserName;
    public GameObject usernameObj;
    public GameObject BottomLine;
    static bool ShowBanner;
    public GameObject PopBoxGameObject;
    public Button LingquButton;
    /// <summary>
    /// Time option waiting for a video reward; -1 means none is pending.
    /// </summary>
    int timeVideoNum = -1;
    /// <summary>
    /// Update copies this into the steer-right controller's pressing flag each frame; TurnTyre sets
    /// it and returnTyre clears it.
    /// </summary>
    bool isRightTurn = true;
    /// <summary>
    /// Upgrade prices; threeThingsOpened sets each one to 0 once its free flag is saved in
    /// PlayerPrefs.
    /// </summary>
    int SuspensionCost = 3000;
    int ColorCost = 4000;
    int WheelCost = 5000;

    /// <summary>
    /// Runs before Start, so the first-launch defaults exist by the time Start reads them.
    /// </summary>
    void Awake()
    {
        // Stops the spinner that PlayFunc starts before a scene load, and resets audio pause and
        // time scale so the menu runs at normal speed.
        Handheld.StopActivityIndicator();
        AudioListener.pause = false;
        Time.timeScale = 1;
        // GetInt returns 0 for a key that was never set, so this block runs only on first launch;
        // setting FT to 1 at the end stops it from running again.
        if (PlayerPrefs.GetInt("FT") == 0)
        {
            // Car 1 starts owned and selected, with 13000 starting cash.
            PlayerPrefs.SetInt("Car1", 1);
            PlayerPrefs.SetInt("mycash", 13000);
            PlayerPrefs.SetInt("LastCar", 1);



            // Starting video-reward counts per car; car 1 has none because it is already owned.
            PlayerPrefs.SetInt("Car2rv", 3);
            PlayerPrefs.SetInt("Car3rv", 5);
            PlayerPrefs.SetInt("Car4rv", 6);
            PlayerPrefs.SetInt("Car5rv", 7);
            PlayerPrefs.SetInt("Car6rv", 10);
            PlayerPrefs.SetInt("Car7rv", 5);
            PlayerPrefs.SetInt("Car8rv", 7);
            PlayerPrefs.SetInt("Car9rv", 8);
            PlayerPrefs.SetInt("Car10rv", 9);
            PlayerPrefs.SetInt("Car11rv", 10);
            PlayerPrefs.SetInt("Car12rv", 11);
            PlayerPrefs.SetInt("Car13rv", 12);
            PlayerPrefs.SetInt("Car14rv", 13);
            PlayerPrefs.SetInt("Car15rv", 14);
            PlayerPrefs.SetInt("Car16rv", 15);

            


            // Every height starts at 1, the lowest value VHMinus allows; camber keys are not
            // seeded, so they read as 0.
            PlayerPrefs.SetInt("Car1hv", 1);
            PlayerPrefs.SetInt("Car2hv", 1);
            PlayerPrefs.SetInt("Car3hv", 1);
            PlayerPrefs.SetInt("Car4hv", 1);
            PlayerPrefs.SetInt("Car5hv", 1);
            PlayerPrefs.SetInt("Car6hv", 1);
            PlayerPrefs.SetInt("Car7hv", 1);
            PlayerPrefs.SetInt("Car8hv", 1);
            PlayerPrefs.SetInt("Car9hv", 1);
            PlayerPrefs.SetInt("Car10hv", 1);
            PlayerPrefs.SetInt("Car11hv", 1);
            PlayerPrefs.SetInt("Car12hv", 1);
            PlayerPrefs.SetInt("Car13hv", 1);
            PlayerPrefs.SetInt("Car14hv", 1);
            PlayerPrefs.SetInt("Car15hv", 1);
            PlayerPrefs.SetInt("Car16hv", 1);

            // Default body colour indices into BodyColors; car 9 uses index 16, so BodyColors
            // needs at least 17 entries.
            PlayerPrefs.SetInt("Car1bc", 0);
            PlayerPrefs.SetInt("Car2bc", 4);
            PlayerPrefs.SetInt("Car3bc", 6);
            PlayerPrefs.SetInt("Car4bc", 2);
            PlayerPrefs.SetInt("Car5bc", 9);
            PlayerPrefs.SetInt("Car6bc", 6);
            PlayerPrefs.SetInt("Car7bc", 4);
            PlayerPrefs.SetInt("Car8bc", 1);
            PlayerPrefs.SetInt("Car9bc", 16);
            PlayerPrefs.SetInt("Car10bc", 0);
            PlayerPrefs.SetInt("Car11bc", 3);
            PlayerPrefs.SetInt("Car12bc", 4);
            PlayerPrefs.SetInt("Car13bc", 13);
            PlayerPrefs.SetInt("Car14bc", 9);
            PlayerPrefs.SetInt("Car15bc", 5);
            PlayerPrefs.SetInt("Car16bc", 7);

            // Default wheel colour indices, followed by the single smoke colour shared by all
            // cars.
            PlayerPrefs.SetInt("Car1wc", 9);
            PlayerPrefs.SetInt("Car2wc", 9);
            PlayerPrefs.SetInt("Car4wc", 9);
            PlayerPrefs.SetInt("Car5wc", 9);
            PlayerPrefs.SetInt("Car3wc", 1);
            PlayerPrefs.SetInt("Car6wc", 1);
            PlayerPrefs.SetInt("Car7wc", 3);
            PlayerPrefs.SetInt("Car8wc", 9);
            PlayerPrefs.SetInt("Car9wc", 9);
            PlayerPrefs.SetInt("Car10wc", 9);
            PlayerPrefs.SetInt("Car11wc", 9);
            PlayerPrefs.SetInt("Car12wc", 1);
            PlayerPrefs.SetInt("Car13wc", 9);
            PlayerPrefs.SetInt("Car14wc", 1);
            PlayerPrefs.SetInt("Car15wc", 9);
            PlayerPrefs.SetInt("Car16wc", 9);
            PlayerPrefs.SetInt("SmokeC", 9);

            // Default wheel styles; 0 means stock and n uses WheelMeshes[n - 1], so car 6's style
            // 14 needs at least 14 wheel meshes.
            PlayerPrefs.SetInt("Car1wv", 1);
            PlayerPrefs.SetInt("Car2wv", 2);
            PlayerPrefs.SetInt("Car3wv", 0);
            PlayerPrefs.SetInt("Car4wv", 9);
            PlayerPrefs.SetInt("Car5wv", 0);
            PlayerPrefs.SetInt("Car6wv", 14);
            PlayerPrefs.SetInt("Car7wv", 0);
            PlayerPrefs.SetInt("Car8wv", 0);
            PlayerPrefs.SetInt("Car9wv", 0);
            PlayerPrefs.SetInt("Car10wv", 0);
            PlayerPrefs.SetInt("Car11wv", 0);
            PlayerPrefs.SetInt("Car12wv", 0);
            PlayerPrefs.SetInt("Car13wv", 0);
            PlayerPrefs.SetInt("Car14wv", 0);
            PlayerPrefs.SetInt("Car15wv", 0);
            PlayerPrefs.SetInt("Car16wv", 0);

            // Default settings; a Time value of 0 leaves only the first time option unlocked.
            PlayerPrefs.SetInt("Gquality", 0);
            PlayerPrefs.SetInt("Controls", 0);
            PlayerPrefs.SetInt("Audio", 1);
            PlayerPrefs.SetInt("GBox", 1);
            PlayerPrefs.SetInt("Time", 0);

            // The first play time is stored with the invariant culture so StartTimeCheck can parse
            // it whatever the device locale is.
            PlayerPrefs.SetString("PlayDate", Convert.ToString(System.DateTime.Now, System.Globalization.CultureInfo.InvariantCulture));
            PlayerPrefs.SetInt("ClaimValue", 0);
            PlayerPrefs.SetInt("FT", 1);
        }
    }
    void Start()
    {
        if (isnewSeesion)
        {
            isnewSeesion = false;
        }
        // Loads cash and the last selected car; TempCarValue starts equal so leaving the garage
        // restores this car.
        myCash = PlayerPrefs.GetInt("mycash");
        carValue = PlayerPrefs.GetInt("LastCar");
        TempCarValue = carValue;

        // Copies ownership flags and reward counts for cars 1..Cars.Length out of PlayerPrefs;
        // both arrays must be at least as long as Cars.
        for (int i = 1; i <= Cars.Length; i++)
        {
            CarOpeningValues[i - 1] = PlayerPrefs.GetInt("Car" + i.ToString());
        }
        for (int k = 1; k <= Cars.Length; k++)
        {
            CarRewardTimes[k - 1] = PlayerPrefs.GetInt("Car" + k.ToString() + "rv");
        }
        // Showing the car first binds CarScriptVar, which AppleSmokeColor below and the per-frame
        // suspension methods need.
        CarDeciderFunc();

        SmokeColorValue = PlayerPrefs.GetInt("SmokeC");
        TempScolorValue = SmokeColorValue;
        AppleSmokeColor();

        // Only the index is read here; the translated texts are applied when a language method is
        // called.
        LangVal = PlayerPrefs.GetInt("Lang");

        Gquality = PlayerPrefs.GetInt("Gquality");
        // Each settings call both redraws its selection marker and writes the value back to
        // PlayerPrefs.
        GraphicsQualityFunction(Gquality);

        ControlsVal = PlayerPrefs.GetInt("Controls");
        ControlsFucntion(ControlsVal);

        GearBoxValue = PlayerPrefs.GetInt("GBox");
        GearBoxFunction(GearBoxValue);

        ClaimValue = PlayerPrefs.GetInt("ClaimValue");

        // The day check may light the reward marker, then cost labels, time locks and behaviour
        // locks are refreshed; behaviour 0 is marked unlocked before its locks are drawn.
        StartTimeCheck();
        threeThingsOpened();
        TimeCheck();
        PlayerPrefs.SetInt("behave" + 0, 1);
        BehaveCheck();
        // A saved Contin flag of 1 jumps straight to the time screen and is cleared so the jump
        // happens only once.
        if (PlayerPrefs.GetInt("Contin") == 1)
        {
            ContinuetoTime();
            PlayerPrefs.SetInt("Contin", 0);
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            LeaderboardManager.AuthenticateToGameCenter();
        }
        // Shows the saved player name for three seconds, only while the static flag is still true.
        if (isusername)
        {
            UserName.text = PlayerPrefs.GetString("PlayerName");
            usernameObj.SetActive(true);
            Invoke("OffUsername", 3f);
            isusername = false;
        }
        // systemMemorySize is in megabytes; devices reporting 1700 or less get the particle object
        // disabled and the two object sets swapped.
        if (SystemInfo.systemMemorySize <= 1700)
        {
            PArticlees.SetActive(false);
            for (int j = 0; j < ThingstoTurnoff.Length; j++)
            {
                ThingstoTurnoff[j].SetActive(false);
            }
            for (int n = 0; n < ThingstoturnOn.Length; n++)
            {
                ThingstoturnOn[n].SetActive(true);
            }
        }
    }
    void OffUsername()
    {
        usernameObj.SetActive(false);
    }
    /// <summary>
    /// Hides the locks for options 0 through the saved Time value, then for the first eight locks
    /// shows the lock image only when Splash.openNum is 0 and hides the first child. Example: Time
    /// 2 hides locks 0, 1 and 2 and leaves the rest. The saved Time has to stay below Locks.Length.
    /// </summary>
    void TimeCheck()
    {
        for (int i = 0; i <= PlayerPrefs.GetInt("Time"); i++)
        {
            Locks[i].SetActive(false);
        }
        for (int i = 0; i < 8; i++)
        {
            Locks[i].GetComponent<Image>().enabled = Splash.openNum == 0;
            Locks[i].transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Compares now with the saved PlayDate. Once at least a whole day has passed (TimeSpan.Days of
    /// 1 or more, so 25 hours counts but 23 does not), it stores now as the new date and raises
    /// ClaimValue by one, lighting the reward marker when that day is 1..7 and unclaimed. Because
    /// the date is reset to now, a gap of several days still raises ClaimValue by only one.
    /// </summary>
    public void StartTimeCheck()
    {
        string datestring = PlayerPrefs.GetString("PlayDate");
        var displaydate = System.DateTime.Parse(datestring, System.Globalization.CultureInfo.InvariantCulture);
        var currentTime = System.DateTime.Now;
        var timeSpan = currentTime.Subtract(displaydate);
        if (timeSpan.Days >= 1)
        {
            string datePlay = Convert.ToString(currentTime, System.Globalization.CultureInfo.InvariantCulture);
            PlayerPrefs.SetString("PlayDate", datePlay);
            PlayerPrefs.SetInt("ClaimValue", PlayerPrefs.GetInt("ClaimValue") + 1);
            ClaimValue = PlayerPrefs.GetInt("ClaimValue");
            if (PlayerPrefs.GetInt("ClaimValue") <= 7)
            {
                if (PlayerPrefs.GetInt("Claimed" + PlayerPrefs.GetInt("ClaimValue")) == 0)
                {
                    RedSignforDailyRewards.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Sets the three cost labels to shrink to fit up to size 22, then for each upgrade whose free
    /// flag is saved, sets its cost to 0 and writes the free label in the current language.
    /// LangPlus, LangMinus and the GiveFree methods call it again so the labels follow changes.
    /// Labels of upgrades that are not free keep their text.
    /// </summary>
    public void threeThingsOpened()
    {
        SusCostPlace.resizeTextForBestFit = true;
        SusCostPlace.resizeTextMaxSize = 22;
        PaintCostPlace.resizeTextForBestFit = true;
        PaintCostPlace.resizeTextMaxSize = 22;
        WheelCostPlace.resizeTextForBestFit = true;
        WheelCostPlace.resizeTextMaxSize = 22;
        if (PlayerPrefs.GetInt("freesuspension") == 1)
        {
            SuspensionCost = 0;
            // The language index picks the label text; an index outside 0..6 leaves the label as
            // it was.
            if (LangVal == 0)
            {
                SusCostPlace.text = "Free";

            }
            else if (LangVal == 1)
            {
                SusCostPlace.text = "自由";
            }
            else if (LangVal == 2)
            {
                SusCostPlace.text = "Gratuit";
            }
            else if (LangVal == 3)
            {
                SusCostPlace.text = "Frei";
            }
            else if (LangVal == 4)
            {
                SusCostPlace.text = "Gratis";
            }
            else if (LangVal == 5)
            {
                SusCostPlace.text = "свободно";
            }
            else if (LangVal == 6)
            {
                SusCostPlace.text = "無料";
            }

        }
        if (PlayerPrefs.GetInt("freepaint") == 1)
        {
            ColorCost = 0;
            if (LangVal == 0)
            {
                PaintCostPlace.text = "Free";

            }
            else if (LangVal == 1)
            {
                PaintCostPlace.text = "自由";
            }
            else if (LangVal == 2)
            {
                PaintCostPlace.text = "Gratuit";
            }
            else if (LangVal == 3)
            {
                PaintCostPlace.text = "Frei";
            }
            else if (LangVal == 4)
            {
                PaintCostPlace.text = "Gratis";
            }
            else if (LangVal == 5)
            {
                PaintCostPlace.text = "свободно";
            }
            else if (LangVal == 6)
            {
                PaintCostPlace.text = "無料";
            }
        }
        if (PlayerPrefs.GetInt("freewheels") == 1)
        {
            WheelCost = 0;
            if (LangVal == 0)
            {
                WheelCostPlace.text = "Free";

            }
            else if (LangVal == 1)
            {
                WheelCostPlace.text = "自由";
            }
            else if (LangVal == 2)
            {
                WheelCostPlace.text = "Gratuit";
            }
            else if (LangVal == 3)
            {
                WheelCostPlace.text = "Frei";
            }
            else if (LangVal == 4)
            {
                WheelCostPlace.text = "Gratis";
            }
            else if (LangVal == 5)
            {
                WheelCostPlace.text = "свободно";
            }
            else if (LangVal == 6)
            {
                WheelCostPlace.text = "無料";
            }
        }
    }


    /// <summary>
    /// Resets every star to white, then tints stars 0 through val; val is 0-based, so val 2 colours
    /// three stars, and it must be below StarsButton.Length.
    /// </summary>
    public void RateStarsClicked(int val)
    {
        for (int i = 0; i < StarsButton.Length; i++)
        {
            StarsButton[i].GetComponent<Image>().color = Color.white;
        }
        for (int i = 0; i <= val; i++)
        {
            StarsButton[i].GetComponent<Image>().color = RateColor;
        }
        starsvalue = val;
    }
    /// <summary>
    /// Shows only the marker at value, then maps options 0, 1 and 2 to quality levels 0, 2 and 5
    /// and saves the option; any other value changes the markers but neither the quality nor the
    /// saved setting.
    /// </summary>
    public void GraphicsQualityFunction(int value)
    {
        for (int i = 0; i < GraphicsSelected.Length; i++)
        {
            if (i == value)
            {
                GraphicsSelected[i].SetActive(true);
            }
            else
            {
                GraphicsSelected[i].SetActive(false);
            }
        }
        if (value == 0)
        {
            QualitySettings.SetQualityLevel(0);
            PlayerPrefs.SetInt("Gquality", value);
        }
        else if (value == 1)
        {
            QualitySettings.SetQualityLevel(2);
            PlayerPrefs.SetInt("Gquality", value);
        }
        else if (value == 2)
        {
            QualitySettings.SetQualityLevel(5);
            PlayerPrefs.SetInt("Gquality", value);
        }
    }

    /// <summary>
    /// Shows only the marker at value; values 0 to 2 are saved, any other value only changes the
    /// markers.
    /// </summary>
    public void ControlsFucntion(int value)
    {
        for (int i = 0; i < ControlsSelected.Length; i++)
        {
            if (i == value)
            {
                ControlsSelected[i].SetActive(true);
            }
            else
            {
                ControlsSelected[i].SetActive(false);
            }
        }
        if (value == 0)
        {
            PlayerPrefs.SetInt("Controls", value);
        }
        else if (value == 1)
        {
            PlayerPrefs.SetInt("Controls", value);
        }
        else if (value == 2)
        {
            PlayerPrefs.SetInt("Controls", value);
        }
    }
    /// <summary>
    /// Shows only the marker at value; values 0 and 1 are saved, any other value only changes the
    /// markers.
    /// </summary>
    public void GearBoxFunction(int value)
    {
        for (int i = 0; i < GearBoxSelected.Length; i++)
        {
            if (i == value)
            {
                GearBoxSelected[i].SetActive(true);
            }
            else
            {
                GearBoxSelected[i].SetActive(false);
            }
        }
        if (value == 0)
        {
            PlayerPrefs.SetInt("GBox", value);
        }
        else if (value == 1)
        {
            PlayerPrefs.SetInt("GBox", value);
        }
    }

    /// <summary>
    /// Each language method saves the current LangVal and copies its string array onto
    /// translationtext by index, so the array must be at least as long as translationtext.
    /// </summary>
    public void English()
    {
        PlayerPrefs.SetInt("Lang", LangVal);
        for (int i = 0; i < translationtext.Length; i++)
        {
            translationtext[i].text = EnglishS[i];
        }
    }
    public void France()
    {
        PlayerPrefs.SetInt("Lang", LangVal);
        for (int i = 0; i < translationtext.Length; i++)
        {
            translationtext[i].text = FranceS[i];
        }
    }
    public void German()
    {
        PlayerPrefs.SetInt("Lang", LangVal);
        for (int i = 0; i < translationtext.Length; i++)
        {
            translationtext[i].text = GermanyS[i];
        }
    }
    public void Spain()
    {
        PlayerPrefs.SetInt("Lang", LangVal);
        for (int i = 0; i < translationtext.Length; i++)
        {
            translationtext[i].text = SpainS[i];
        }
    }
    public void Russia()
    {
        PlayerPrefs.SetInt("Lang", LangVal);
        for (int i = 0; i < translationtext.Length; i++)
        {
            translationtext[i].text = RussianS[i];
        }
    }
    public void Japan()
    {
        PlayerPrefs.SetInt("Lang", LangVal);
        for (int i = 0; i < translationtext.Length; i++)
        {
            translationtext[i].text = JapanS[i];
        }
    }

    /// <summary>
    /// Cycles LangVal through 0..6 with wrap-around (6 + 1 becomes 0) and refreshes the free cost
    /// labels; it neither saves LangVal nor retranslates the other texts.
    /// </summary>
    public void LangPlus()
    {
        nextSoundFunc();
        LangVal++;
        if (LangVal > 6)
        {
            LangVal = 0;
        }
        threeThingsOpened();
    }
    public void LangMinus()
    {
        nextSoundFunc();
        LangVal--;
        if (LangVal < 0)
        {
            LangVal = 6;
        }
        threeThingsOpened();
    }

    /// <summary>
    /// Every frame it reloads cash, eases the camera toward its target, presses or releases the
    /// steer-right and gas controllers, and pushes the working suspension values onto the displayed
    /// car.
    /// </summary>
    void Update()
    {
        // PlayerPrefs is the source of cash, so this overwrites myCash every frame.
        myCash = PlayerPrefs.GetInt("mycash");
        mycashPlace.text = PlayerPrefs.GetInt("mycash").ToString();
        if (Input.GetKeyDown(KeyCode.Q))
        {
            BehaveVideoCallback();
        }

        // Only the first set flag is followed. Lerp by deltaTime times speed moves a fixed share
        // of the remaining gap each frame, so the camera eases in and slows near the target: with
        // speed 1 at 60 fps it covers about 1.7 percent of the gap per frame.
        if (CamPos1bool)
        {
            Vector3 temppos = CameraTransform.position;
            temppos.x = Mathf.Lerp(temppos.x, CamPos1.position.x, Time.deltaTime * CamChangeSpeed);
            temppos.y = Mathf.Lerp(temppos.y, CamPos1.position.y, Time.deltaTime * CamChangeSpeed);
            temppos.z = Mathf.Lerp(temppos.z, CamPos1.position.z, Time.deltaTime * CamChangeSpeed);
            CameraTransform.position = temppos;

            CameraTransform.rotation = Quaternion.Lerp(CameraTransform.rotation, CamPos1.rotation, Time.deltaTime * CamChangeSpeed);
        }
        else if (CamPos2bool)
        {
            Vector3 temppos = CameraTransform.position;
            temppos.x = Mathf.Lerp(temppos.x, CamPos2.position.x, Time.deltaTime * CamChangeSpeed);
            temppos.y = Mathf.Lerp(temppos.y, CamPos2.position.y, Time.deltaTime * CamChangeSpeed);
            temppos.z = Mathf.Lerp(temppos.z, CamPos2.position.z, Time.deltaTime * CamChangeSpeed);
            CameraTransform.position = temppos;

            CameraTransform.rotation = Quaternion.Lerp(CameraTransform.rotation, CamPos2.rotation, Time.deltaTime * CamChangeSpeed);
        }
        else if (CamPos3bool)
        {
            // Targets 3 and 4 use the second easing speed.
            Vector3 temppos = CameraTransform.position;
            temppos.x = Mathf.Lerp(temppos.x, CamPos3.position.x, Time.deltaTime * CamChangeSpeed2);
            temppos.y = Mathf.Lerp(temppos.y, CamPos3.position.y, Time.deltaTime * CamChangeSpeed2);
            temppos.z = Mathf.Lerp(temppos.z, CamPos3.position.z, Time.deltaTime * CamChangeSpeed2);
            CameraTransform.position = temppos;

            CameraTransform.rotation = Quaternion.Lerp(CameraTransform.rotation, CamPos3.rotation, Time.deltaTime * CamChangeSpeed2);
        }
        else if (CamPos4bool)
        {
            Vector3 temppos = CameraTransform.position;
            temppos.x = Mathf.Lerp(temppos.x, CamPos4.position.x, Time.deltaTime * CamChangeSpeed2);
            temppos.y = Mathf.Lerp(temppos.y, CamPos4.position.y, Time.deltaTime * CamChangeSpeed2);
            temppos.z = Mathf.Lerp(temppos.z, CamPos4.position.z, Time.deltaTime * CamChangeSpeed2);
            CameraTransform.position = temppos;

            CameraTransform.rotation = Quaternion.Lerp(CameraTransform.rotation, CamPos4.rotation, Time.deltaTime * CamChangeSpeed2);
        }
        if (isRightTurn)
        {
            RccuiObjRight.pressing = true;
        }
        else
        {
            RccuiObjRight.pressing = false;
        }
        if (isGas)
        {
            RccuiObjGas.pressing = true;
        }
        else
        {
            RccuiObjGas.pressing = false;
        }

        // Applied every frame so plus and minus changes show on the car before saving, and
        // reverting the working values also reverts the car.
        ShiftSuspensionValuesToCarFC();
        ShiftSuspensionValuesToCarRC();
        ShiftSuspensionValuesToCarH();
    }
    /// <summary>
    /// Camera easing rates: the first for targets 1 and 2, the second for targets 3 and 4.
    /// </summary>
    public float CamChangeSpeed = 1;
    public float CamChangeSpeed2 = 1;
    /// <summary>
    /// Camera target flags; each CamPosNFunc method sets its own flag and clears the other three,
    /// so at most one is set.
    /// </summary>
    bool CamPos1bool;
    bool CamPos2bool;
    bool CamPos3bool;
    bool CamPos4bool;
    public void CamPos1Func()
    {
        CamPos1bool = true;
        CamPos2bool = false;
        CamPos3bool = false;
        CamPos4bool = false;
    }
    public void CamPos2Func()
    {
        CamPos1bool = false;
        CamPos2bool = true;
        CamPos3bool = false;
        CamPos4bool = false;
    }

    public void CamPos3Func()
    {
        CamPos1bool = false;
        CamPos2bool = false;
        CamPos3bool = true;
        CamPos4bool = false;
    }
    public void CamPos4Func()
    {
        CamPos1bool = false;
        CamPos2bool = false;
        CamPos3bool = false;
        CamPos4bool = true;
    }
    public void TurnTyre()
    {
        isRightTurn = true;
    }
    public void returnTyre()
    {
        isRightTurn = false;
    }
    public void nextSoundFunc()
    {
        MenuAudioSource.PlayOneShot(nextsound);
    }
    public void backsoundFunc()
    {
        MenuAudioSource.PlayOneShot(backsound);
    }
    public void errorSoundFunc()
    {
        MenuAudioSource.PlayOneShot(error);
    }
    public void MoneyDeductSoundFunc()
    {
        MenuAudioSource.PlayOneShot(MoneyDeduct);
    }
    public void HydraulicSoundFunc()
    {
        MenuAudioSource.PlayOneShot(Hydraulic);
    }
    /// <summary>
    /// Opens the behaviour screen from the garage with the camera on target 3; BehavetoGarage
    /// undoes it with target 1.
    /// </summary>
    public void GaragetoBehave()
    {
        nextSoundFunc();
        CamPos3Func();
        GarageScreen.SetActive(false);
        BehaviourScreen.SetActive(true);
        Debug.Log("ShowPause");
    }
    public void BehavetoGarage()
    {
        backsoundFunc();
        CamPos1Func();
        GarageScreen.SetActive(true);
        BehaviourScreen.SetActive(false);
    }

    /// <summary>
    /// For behaviours 0..3, shows the lock when "behaveN" is 0 or unset, shows its image only when
    /// Splash.openNum is 0 and hides the lock's first child.
    /// </summary>
    public void BehaveCheck()
    {
        for (int i = 0; i < 4; i++)
        {
            BehaveLockGameObjects[i].SetActive(PlayerPrefs.GetInt("behave" + i) == 0);
            BehaveLockGameObjects[i].GetComponent<Image>().enabled = Splash.openNum == 0;
            BehaveLockGameObjects[i].transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    public void BehaveClicked(int value)
    {
        PlayerPrefs.SetInt("Behave", value);
    }
    /// <summary>
    /// An unlocked behaviour starts play at once; a locked one is stored in behaveNum, and a video
    /// is requested only when Splash.openNum is not 0.
    /// </summary>
    public void BehaveOnClicked(int value)
    {
        if (PlayerPrefs.GetInt("behave" + value) == 1)
        {
            PlayFunc();
        }
        else
        {
            behaveNum = value;
            if (Splash.openNum != 0)
            {
                BehaveVideo();
            }
        }
    }
    public void BehaveVideo()
    {
        Debug.Log("behavevideo");
    }
    /// <summary>
    /// Runs after a video reward: closes the popup and, if a behaviour is pending, saves it as
    /// unlocked and redraws the locks. behaveNum keeps its value afterwards.
    /// </summary>
    public void BehaveVideoCallback()
    {
        PopGameObject.SetActive(false);
        if (behaveNum != -1)
        {
            PlayerPrefs.SetInt("behave" + behaveNum, 1);
            BehaveCheck();
        }
    }

    public void MenuToMode()
    {
        nextSoundFunc();
        CamPos2Func();
        MainmenuScreen.SetActive(false);
        ModeScreen.SetActive(true);
        Debug.Log("ShowPause");
    }
    public void ModeToMenu()
    {
        backsoundFunc();
        CamPos1Func();
        MainmenuScreen.SetActive(true);
        ModeScreen.SetActive(false);
    }

    public void IsFreemode(int val)
    {
        PlayerPrefs.SetInt("ISFreeMode", val);
    }

    /// <summary>
    /// Opens the time screen without a sound and sets ISFreeMode to 1.
    /// </summary>
    public void ContinuetoTime()
    {
        CamPos2Func();
        MainmenuScreen.SetActive(false);
        TimeScreen.SetActive(true);
        PlayerPrefs.SetInt("ISFreeMode", 1);
    }

    public void MenutoTime()
    {
        nextSoundFunc();
        CamPos2Func();
        ModeScreen.SetActive(false);
        TimeScreen.SetActive(true);
        Debug.Log("ShowPause");
    }
    public void TimetoMenu()
    {
        backsoundFunc();
        ModeScreen.SetActive(true);
        TimeScreen.SetActive(false);
    }
    public void MenutoSettings()
    {
        nextSoundFunc();
        CamPos4Func();
        MainmenuScreen.SetActive(false);
        SettingsWindow.SetActive(true);
        Cashobject.SetActive(false);
        Debug.Log("ShowPause");
    }
    public void SettingstoMenu()
    {
        backsoundFunc();
        CamPos1Func();
        MainmenuScreen.SetActive(true);
        SettingsWindow.SetActive(false);
        Cashobject.SetActive(true);
    }
    /// <summary>
    /// PathtoStore 1 lets StoreOption2 close the garage; the video and paid buttons start hidden
    /// until browsing shows them.
    /// </summary>
    public void Menutogarage()
    {
        nextSoundFunc();
        MainmenuScreen.SetActive(false);
        GarageScreen.SetActive(true);
        VideoButton.SetActive(false);
        BuyMoneyButton.SetActive(false);
        PathtoStore = 1;
    }
    /// <summary>
    /// Returns to whichever screen led to the garage, then restores carValue from TempCarValue and
    /// redraws, so an unbought car browsed to is replaced by the last owned one.
    /// </summary>
    public void Garagetomenu()
    {
        backsoundFunc();
        if (!Timetogarage && !Modetogarage)
        {
            MainmenuScreen.SetActive(true);
        }
        else if (Timetogarage)
        {
            TimeScreen.SetActive(true);
            CamPos2Func();
            Timetogarage = false;
            ContinueButton.SetActive(false);
        }
        else if (Modetogarage)
        {
            ModeScreen.SetActive(true);
            CamPos2Func();
            Modetogarage = false;
            ContinueButton.SetActive(false);
        }
        GarageScreen.SetActive(false);

        carValue = TempCarValue;
        CarDeciderFunc();
        PathtoStore = 0;
    }
    public void TimeClicked(float howmuchtime)
    {
        PlayerPrefs.SetFloat("Gplaytime", howmuchtime);
    }
    /// <summary>
    /// Options up to the saved Time index go straight to the garage; a higher option is stored in
    /// timeVideoNum and a video is requested only when Splash.openNum is not 0.
    /// </summary>
    public void TimeOnClicked(int i)
    {
        if (PlayerPrefs.GetInt("Time") >= i)
        {
            TimeToGarage();
        }
        else
        {
            if (Splash.openNum != 0)
            {
                timeVideoNum = i;
                TimeVideo();
            }
        }
    }
    bool adad = true;
    public void TimeVideo()
    {
        Debug.Log("TimeVideo");
    }
    /// <summary>
    /// Saves the pending option as the new Time index. TimeCheck unlocks every option from 0 to
    /// Time, so unlocking option 5 also opens options 1 to 4.
    /// </summary>
    public void TimeVideoCallback()
    {
        PopBoxGameObject.SetActive(false);
        if (timeVideoNum != -1)
        {
            PlayerPrefs.SetInt("Time", timeVideoNum);
            TimeCheck();
        }
    }
    /// <summary>
    /// Saves the chosen play time and goes from the mode screen to the garage.
    /// </summary>
    public void TimeClicked2(float howmuchtime)
    {
        PlayerPrefs.SetFloat("Gplaytime", howmuchtime);
        ModeToGarage();
        Debug.Log("ShowPause");
    }
    /// <summary>
    /// Marks the mode screen as the origin so Garagetomenu returns there, and shows the continue
    /// button.
    /// </summary>
    public void ModeToGarage()
    {
        nextSoundFunc();
        CamPos1Func();
        ModeScreen.SetActive(false);
        GarageScreen.SetActive(true);
        PathtoStore = 1;
        Modetogarage = true;
        ContinueButton.SetActive(true);
    }
    /// <summary>
    /// Marks the time screen as the origin so Garagetomenu returns there, and shows the continue
    /// button.
    /// </summary>
    public void TimeToGarage()
    {
        nextSoundFunc();
        CamPos1Func();
        TimeScreen.SetActive(false);
        GarageScreen.SetActive(true);
        PathtoStore = 1;
        Timetogarage = true;
        ContinueButton.SetActive(true);
    }

    /// <summary>
    /// PathtoStore 2 lets StoreOption2 revert unsaved suspension changes.
    /// </summary>
    public void MenutoSuspension()
    {
        nextSoundFunc();
        MainmenuScreen.SetActive(false);
        SuspensionScreen.SetActive(true);
        PathtoStore = 2;
        Debug.Log("ShowPause");
    }
    public void suspensiontomenu()
    {
        backsoundFunc();
        MainmenuScreen.SetActive(true);
        SuspensionScreen.SetActive(false);
        SuspensionBackWithoutSave();
        PathtoStore = 0;
    }
    /// <summary>
    /// CancelInvoke stops every pending Invoke on this component, including the username and cash
    /// warning hide timers; the displayed car's engine is started if it is not running.
    /// </summary>
    public void MenutoPaint()
    {
        nextSoundFunc();
        MainmenuScreen.SetActive(false);
        PaintScreen.SetActive(true);
        CancelInvoke();
        PathtoStore = 4;
        if (!CarScriptVar.engineRunning)
        {
            CarScriptVar.StartEngine();
        }
        Debug.Log("ShowPause");
    }
    /// <summary>
    /// Opens the colour panel for wheels (1); Painttobody uses 2 and PainttoSmoke uses 3 and also
    /// starts the gas preview.
    /// </summary>
    public void PainttoWheel()
    {
        nextSoundFunc();
        PaintBackValue = 1;
        BodyPanel.SetActive(false);
        ColorPanel.SetActive(true);
        Debug.Log("ShowPause");
    }
    public void Painttobody()
    {
        nextSoundFunc();
        PaintBackValue = 2;
        BodyPanel.SetActive(false);
        ColorPanel.SetActive(true);
        Debug.Log("ShowPause");
    }
    public void PainttoSmoke()
    {
        nextSoundFunc();
        PaintBackValue = 3;
        BodyPanel.SetActive(false);
        ColorPanel.SetActive(true);
        PreviewSmoke();
        Debug.Log("ShowPause");
    }
    /// <summary>
    /// Acts as a two-level back: from a colour panel it reverts the unsaved colour, stops the smoke
    /// preview and returns to the body panel; from the body panel it leaves the paint screen.
    /// </summary>
    public void PainttoMenu()
    {
        backsoundFunc();
        if (PaintBackValue != 0)
        {
            SprayWithoutSave();
            BodyPanel.SetActive(true);
            ColorPanel.SetActive(false);
            PaintBackValue = 0;
            NotPreviewSmoke();
            TurnTyre();
        }
        else
        {
            MainmenuScreen.SetActive(true);
            PaintScreen.SetActive(false);
            PathtoStore = 0;
        }
    }
    public void MenutoWheel()
    {
        nextSoundFunc();
        MainmenuScreen.SetActive(false);
        WheelScreen.SetActive(true);
        PathtoStore = 3;
        Debug.Log("ShowPause");
    }
    /// <summary>
    /// Leaving the wheel screen reverts an unsaved wheel style.
    /// </summary>
    public void WheeltoMenu()
    {
        backsoundFunc();
        MainmenuScreen.SetActive(true);
        WheelScreen.SetActive(false);
        wheelWithoutSave();
        PathtoStore = 0;
    }

    public void MenuToDailyReward()
    {
        nextSoundFunc();
        MainmenuScreen.SetActive(false);
        Cashobject.SetActive(false);
        CamPos4Func();
    }
    public void DailyRewardToMenu()
    {
        backsoundFunc();
        MainmenuScreen.SetActive(true);
        Cashobject.SetActive(true);
        CamPos1Func();
    }
    public void MenuToQuit()
    {
        nextSoundFunc();
        MainmenuScreen.SetActive(false);
        QuitWindow.SetActive(true);
        Cashobject.SetActive(false);
        CamPos4Func();
    }
    public void QuitToMenu()
    {
        backsoundFunc();
        MainmenuScreen.SetActive(true);
        QuitWindow.SetActive(false);
        Cashobject.SetActive(true);
        CamPos1Func();
    }
    /// <summary>
    /// Plays no sound of its own; StoreOption2 plays one before calling it.
    /// </summary>
    public void MenuToStore()
    {

        MainmenuScreen.SetActive(false);
        StoreWindow.SetActive(true);
        Cashobject.SetActive(false);
        CamPos4Func();
    }
    public void StoreToMenu()
    {
        backsoundFunc();
        MainmenuScreen.SetActive(true);
        StoreWindow.SetActive(false);
        Cashobject.SetActive(true);
        CamPos1Func();
    }
    public void QuitYes()
    {
        Application.Quit();
    }

    /// <summary>
    /// Steps to the next car, capped at 16, redraws it, then sets the buttons: an unowned car 2 to
    /// 4 shows the buy controls, the video button is hidden in every branch, and an unowned car 14
    /// to 16 shows the paid button with that car's price label. Example: at car 16, pressing right
    /// keeps 16 and redraws it.
    /// </summary>
    public void garageRight()
    {
        carValue++;
        print(carValue);
        if (carValue > 16)
        {
            carValue = 16;
        }
        nextSoundFunc();
        CarDeciderFunc();
        if (carValue > 1 && carValue < 5 && CarOpeningValues[carValue - 1] != 1)
        {
            BuyButton.SetActive(true);
            PriceTag.SetActive(true);
            VideoButton.SetActive(false);
        }
        else if (carValue > 1 && carValue < 5 && CarOpeningValues[carValue - 1] == 1)
        {
            VideoButton.SetActive(false);
        }
        else if (carValue > 4)
        {
            VideoButton.SetActive(false);
        }
        #region PaidCars
        // Paid cars 14 to 16 read their ownership at index car minus one; any other car hides the
        // paid button.
        if (carValue == 14)
        {
            if (CarOpeningValues[13] != 1)
            {
                BuyMoneyButton.transform.GetChild(0).GetComponent<Text>().text = "28.9元";
                BuyMoneyButton.SetActive(true);
            }
            else
            {
                BuyMoneyButton.SetActive(false);
            }
        }
        else if (carValue == 15)
        {
            if (CarOpeningValues[14] != 1)
            {
                BuyMoneyButton.transform.GetChild(0).GetComponent<Text>().text = "29.9元";
                BuyMoneyButton.SetActive(true);
            }
            else
            {
                BuyMoneyButton.SetActive(false);
            }
        }
        else if (carValue == 16)
        {
            if (CarOpeningValues[15] != 1)
            {
                BuyMoneyButton.transform.GetChild(0).GetComponent<Text>().text = "30元";
                BuyMoneyButton.SetActive(true);
            }
            else
            {
                BuyMoneyButton.SetActive(false);
            }
        }
        else
        {
            BuyMoneyButton.SetActive(false);
        }
        #endregion
        if (carValue % 2 == 0)
        {
            Debug.Log("ShowPause");
        }
    }
    /// <summary>
    /// Mirror of garageRight, clamped at car 1 instead of 16.
    /// </summary>
    public void garageLeft()
    {
        carValue--;
        print(carValue);
        if (carValue < 1)
        {
            carValue = 1;
        }
        nextSoundFunc();
        CarDeciderFunc();
        if (carValue > 1 && carValue < 5 && CarOpeningValues[carValue - 1] != 1)
        {
            BuyButton.SetActive(true);
            PriceTag.SetActive(true);
            VideoButton.SetActive(false);
        }
        else if (carValue > 1 && carValue < 5 && CarOpeningValues[carValue - 1] == 1)
        {
            VideoButton.SetActive(false);
        }
        else if (carValue > 4)
        {         
            VideoButton.SetActive(false);
        }
        #region PaidCars
        if (carValue == 14)
        {
            if (CarOpeningValues[13] != 1)
            {
                BuyMoneyButton.transform.GetChild(0).GetComponent<Text>().text = "28.9元";
                BuyMoneyButton.SetActive(true);
            }
            else
            {
                BuyMoneyButton.SetActive(false);
            }
        }
        else if (carValue == 15)
        {
            if (CarOpeningValues[14] != 1)
            {
                BuyMoneyButton.transform.GetChild(0).GetComponent<Text>().text = "29.9元";
                BuyMoneyButton.SetActive(true);
            }
            else
            {
                BuyMoneyButton.SetActive(false);
            }
        }
        else if (carValue == 16)
        {
            if (CarOpeningValues[15] != 1)
            {
                BuyMoneyButton.transform.GetChild(0).GetComponent<Text>().text = "30元";
                BuyMoneyButton.SetActive(true);
            }
            else
            {
                BuyMoneyButton.SetActive(false);
            }
        }
        else
        {
            BuyMoneyButton.SetActive(false);
        }
        #endregion
        if (carValue % 2 == 0)
        {
            Debug.Log("ShowPause");
        }
    }
    /// <summary>
    /// Activates the car at carValue and its stat displays, deactivates all others and binds
    /// CarScriptVar. For an owned car it hides buy controls and records the car as TempCarValue and
    /// the saved LastCar; otherwise it shows the price and hides continue. It then loads the car's
    /// saved suspension, colours and wheel style into working and Temp fields, recolours its
    /// materials and applies the wheel style. Reloading the Temp fields drops any unsaved preview
    /// left from the previous car.
    /// </summary>
    public void CarDeciderFunc()
    {
        for (int i = 0; i < Cars.Length; i++)
        {
            if (carValue - 1 == i)
            {
                Cars[i].SetActive(true);
                CarsPower[i].SetActive(true);
                CarsSpeed[i].SetActive(true);
                CarsWeight[i].SetActive(true);
                CarScriptVar = Cars[i].GetComponent<RCC_CarControllerV3>();
                if (CarOpeningValues[i] == 1)
                {
                    BuyButton.SetActive(false);
                    PriceTag.SetActive(false);
                    VideoButton.SetActive(false);
                    TempCarValue = carValue;
                    if (Timetogarage || Modetogarage)
                    {
                        ContinueButton.SetActive(true);
                    }
                    PlayerPrefs.SetInt("LastCar", carValue);
                }
                else
                {
                    BuyButton.SetActive(true);
                    PriceTag.SetActive(true);
                    PriceTagText.text = "$" + CarPrices[i].ToString();
                    ContinueButton.SetActive(false);
                }
                // Camber keys that were never saved read as 0; heights were seeded to 1.
                FrontCamberValue = PlayerPrefs.GetInt("Car" + carValue.ToString() + "fcv");
                RearCamberValue = PlayerPrefs.GetInt("Car" + carValue.ToString() + "rcv");
                Heightvalue = PlayerPrefs.GetInt("Car" + carValue.ToString() + "hv");
                FrontCamberTextPlace.text = FrontCamberValue.ToString();
                RearCamberTextPlace.text = RearCamberValue.ToString();
                vehicleheightTextPlace.text = Heightvalue.ToString();

                TempFCamberVal = FrontCamberValue;
                TempRCamberVal = RearCamberValue;
                TempHVal = Heightvalue;

                bodyColorValue = PlayerPrefs.GetInt("Car" + carValue.ToString() + "bc");
                CarsBodyMaterial[carValue - 1].color = BodyColors[bodyColorValue];
                TempBcolorValue = bodyColorValue;
                wheelColorValue = PlayerPrefs.GetInt("Car" + carValue.ToString() + "wc");
                // The wheel colour goes to both the per-car wheel material and the shared generic
                // wheel material.
                CarsWheelMaterial[carValue - 1].color = BodyColors[wheelColorValue];
                GenericWheelMaterial.color = BodyColors[wheelColorValue];
                TempWcolorValue = wheelColorValue;

                WheelValue = PlayerPrefs.GetInt("Car" + carValue.ToString() + "wv");
                TempWheelValue = WheelValue;
            }
            else
            {
                Cars[i].SetActive(false);
                CarsPower[i].SetActive(false);
                CarsSpeed[i].SetActive(false);
                CarsWeight[i].SetActive(false);
            }
        }
        // Runs after the loop so CarScriptVar and carValue's stock or alternate wheels are
        // current.
        ShiftWheelValue();
    }


    /// <summary>
    /// The clicked button's GameObject name has to be an integer wheel index, such as "3", or
    /// int.Parse throws. The save button shows only when the choice differs from the saved style.
    /// </summary>
    public void WheeltypeButtonClicked()
    {
        HydraulicSoundFunc();
        WheelValue = int.Parse(EventSystem.current.currentSelectedGameObject.name);
        if (WheelValue == TempWheelValue)
        {
            WheelSaveButton.SetActive(false);
        }
        else
        {
            WheelSaveButton.SetActive(true);
        }
        ShiftWheelValue();
    }
    
    /// <summary>
    /// Highlights the selected style, toggles the current car's stock or alternate wheels, gives
    /// every alternate wheel mesh of that car WheelMeshes[WheelValue - 1], then rebinds the
    /// controller's wheel transforms by tag and calls SetWheelAgain. Example: WheelValue 3 on car 2
    /// hides the stock wheels and sets each Car2Meshes entry to WheelMeshes[2].
    /// </summary>
    public void ShiftWheelValue()
    {
        for (int i = 0; i < SelectedWheelobject.Length; i++)
        {
            if (i == WheelValue)
            {
                SelectedWheelobject[i].SetActive(true);
            }
            else
            {
                SelectedWheelobject[i].SetActive(false);
            }
        }
        if (WheelValue == 0)
        {
            StockWheels[carValue - 1].SetActive(true);
            otherWheels[carValue - 1].SetActive(false);
        }
        else if (WheelValue > 0)
        {
            StockWheels[carValue - 1].SetActive(false);
            otherWheels[carValue - 1].SetActive(true);

            if (carValue == 1)
            {
                for (int i = 0; i < Car1Meshes.Length; i++)
                {
                    Car1Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }
            else if (carValue == 2)
            {
                for (int i = 0; i < Car2Meshes.Length; i++)
                {
                    Car2Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }
            else if (carValue == 3)
            {
                for (int i = 0; i < Car3Meshes.Length; i++)
                {
                    Car3Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }
            else if (carValue == 4)
            {
                for (int i = 0; i < Car4Meshes.Length; i++)
                {
                    Car4Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }
            else if (carValue == 5)
            {
                for (int i = 0; i < Car5Meshes.Length; i++)
                {
                    Car5Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }
            else if (carValue == 6)
            {
                for (int i = 0; i < Car6Meshes.Length; i++)
                {
                    Car6Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }
            else if (carValue == 7)
            {
                for (int i = 0; i < Car7Meshes.Length; i++)
                {
                    Car7Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }
            else if (carValue == 8)
            {
                for (int i = 0; i < Car8Meshes.Length; i++)
                {
                    Car8Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }
            else if (carValue == 9)
            {
                for (int i = 0; i < Car9Meshes.Length; i++)
                {
                    Car9Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }
            else if (carValue == 10)
            {
                for (int i = 0; i < Car10Meshes.Length; i++)
                {
                    Car10Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }
            else if (carValue == 11)
            {
                for (int i = 0; i < Car11Meshes.Length; i++)
                {
                    Car11Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }
            else if (carValue == 12)
            {
                for (int i = 0; i < Car12Meshes.Length; i++)
                {
                    Car12Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }
            else if (carValue == 13)
            {
                for (int i = 0; i < Car13Meshes.Length; i++)
                {
                    Car13Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }
            else if (carValue == 14)
            {
                for (int i = 0; i < Car14Meshes.Length; i++)
                {
                    Car14Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }
            else if (carValue == 15)
            {
                for (int i = 0; i < Car15Meshes.Length; i++)
                {
                    Car15Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }
            else if (carValue == 16)
            {
                for (int i = 0; i < Car16Meshes.Length; i++)
                {
                    Car16Meshes[i].mesh = WheelMeshes[WheelValue - 1];
                }
            }

        }
        // FindGameObjectWithTag only searches active objects, and CarDeciderFunc deactivates the
        // other cars before it calls this.
        CarScriptVar.FrontLeftWheelTransform = GameObject.FindGameObjectWithTag("FL").transform;
        CarScriptVar.FrontRightWheelTransform = GameObject.FindGameObjectWithTag("FR").transform;
        CarScriptVar.RearLeftWheelTransform = GameObject.FindGameObjectWithTag("RL").transform;
        CarScriptVar.RearRightWheelTransform = GameObject.FindGameObjectWithTag("RR").transform;
        CarScriptVar.SetWheelAgain();
    }
    /// <summary>
    /// Restores the saved style, reapplies it and hides the save button.
    /// </summary>
    public void wheelWithoutSave()
    {
        WheelValue = TempWheelValue;
        ShiftWheelValue();
        WheelSaveButton.SetActive(false);
    }
    /// <summary>
    /// Charges WheelCost (5000, or 0 after the free unlock) and saves the style for the current
    /// car; with 4000 cash at the default cost it shows the cash warning instead.
    /// </summary>
    public void wheelWithsave()
    {
        if (myCash >= WheelCost)
        {
            MoneyDeductSoundFunc();
            PlayerPrefs.SetInt("Car" + carValue.ToString() + "wv", WheelValue);
            TempWheelValue = WheelValue;
            myCash -= WheelCost;
            CashAdjustment();
            WheelSaveButton.SetActive(false);
        }
        else
        {
            NotEnoughCoins();
            errorSoundFunc();
        }
    }
    /// <summary>
    /// Example: with 13000 cash and a price of 10000, 3000 is left, the car is marked owned in
    /// PlayerPrefs and in memory, and CarDeciderFunc then saves it as LastCar.
    /// </summary>
    public void CarBuyButton()
    {
        if (myCash >= CarPrices[carValue - 1])
        {
            MoneyDeductSoundFunc();
            PlayerPrefs.SetInt("Car" + carValue.ToString(), 1);
            CarOpeningValues[carValue - 1] = 1;
            myCash -= CarPrices[carValue - 1];
            TempCarValue = carValue;
            CashAdjustment();
            BuyButton.SetActive(false);
            PriceTag.SetActive(false);
            CarDeciderFunc();
        }
        else
        {
            errorSoundFunc();
            NotEnoughCoins();
        }

    }
    /// <summary>
    /// Writes myCash to PlayerPrefs and the label; it has to follow every change to myCash because
    /// Update reloads cash from PlayerPrefs each frame.
    /// </summary>
    public void CashAdjustment()
    {
        PlayerPrefs.SetInt("mycash", myCash);
        mycashPlace.text = myCash.ToString();
    }
    public void FreeCashRewardAdCall()
    {
        nextSoundFunc();
    }
    public void CarRewardAdCall()
    {
        nextSoundFunc();
    }
    public void PreviewSmoke()
    {
        isGas = true;
    }
    public void NotPreviewSmoke()
    {
        isGas = false;
    }
    /// <summary>
    /// Previews the picked colour on the target chosen by PaintBackValue and shows the paint button
    /// only when it differs from the saved index; with PaintBackValue 0 nothing is previewed.
    /// </summary>
    public void ColorClicked(int whichColor)
    {
        nextSoundFunc();
        bodyColorValue = whichColor;
        SmokeColorValue = whichColor;
        wheelColorValue = whichColor;
        if (PaintBackValue == 1)
        {
            if (wheelColorValue == TempWcolorValue)
            {
                PaintButton.SetActive(false);
            }
            else
            {
                PaintButton.SetActive(true);
            }
            SprayNow(wheelColorValue);
        }
        else if (PaintBackValue == 2)
        {
            if (bodyColorValue == TempBcolorValue)
            {
                PaintButton.SetActive(false);
            }
            else
            {
                PaintButton.SetActive(true);
            }
            SprayNow(bodyColorValue);
        }
        else if (PaintBackValue == 3)
        {
            if (SmokeColorValue == TempScolorValue)
            {
                PaintButton.SetActive(false);
            }
            else
            {
                PaintButton.SetActive(true);
            }
            SprayNow(SmokeColorValue);
        }
    }
    /// <summary>
    /// Applies the working colour index for the current target to the car's material or to the
    /// wheel smoke.
    /// </summary>
    public void SprayNow(int whichColor)
    {
        if (PaintBackValue == 1)
        {
            CarsWheelMaterial[carValue - 1].color = BodyColors[wheelColorValue];
            GenericWheelMaterial.color = BodyColors[wheelColorValue];
        }
        else if (PaintBackValue == 2)
        {
            CarsBodyMaterial[carValue - 1].color = BodyColors[bodyColorValue];
        }
        else if (PaintBackValue == 3)
        {
            AppleSmokeColor();
             
        }
    }
    /// <summary>
    /// Sets the start colour of every particle system on every wheel collider under the displayed
    /// car, so CarScriptVar has to be bound first.
    /// </summary>
    public void AppleSmokeColor()
    {
        RCC_WheelCollider[] allWheels = CarScriptVar.GetComponentsInChildren<RCC_WheelCollider>();
        foreach (RCC_WheelCollider wheel in allWheels)
        {
            for (int i = 0; i < wheel.allWheelParticles.Count; i++)
            {
                wheel.allWheelParticles[i].startColor = BodyColors[SmokeColorValue];
            }
        }
    }
    /// <summary>
    /// Restores the saved colour for the current target, hides the paint button and resets the
    /// working index.
    /// </summary>
    public void SprayWithoutSave()
    {
        if (PaintBackValue == 1)
        {
            PaintButton.SetActive(false);
            CarsWheelMaterial[carValue - 1].color = BodyColors[TempWcolorValue];
            GenericWheelMaterial.color = BodyColors[TempWcolorValue];
            wheelColorValue = TempWcolorValue;
        }
        else if (PaintBackValue == 2)
        {
            PaintButton.SetActive(false);
            CarsBodyMaterial[carValue - 1].color = BodyColors[TempBcolorValue];
            bodyColorValue = TempBcolorValue;
        }
        else if (PaintBackValue == 3)
        {
            PaintButton.SetActive(false);
            SmokeColorValue = TempScolorValue;
            AppleSmokeColor();
            
        }
    }
    /// <summary>
    /// Saves only the colour target being edited: body and wheel colours are stored per car, while
    /// smoke uses the single SmokeC key for all cars.
    /// </summary>
    public void SpraySave()
    {
        if (myCash >= ColorCost)
        {
            MoneyDeductSoundFunc();
            if (PaintBackValue == 1)
            {
                PlayerPrefs.SetInt("Car" + carValue.ToString() + "wc", wheelColorValue);
                TempWcolorValue = wheelColorValue;
            }
            else if (PaintBackValue == 2)
            {
                PlayerPrefs.SetInt("Car" + carValue.ToString() + "bc", bodyColorValue);
                TempBcolorValue = bodyColorValue;
            }
            else if (PaintBackValue == 3)
            {
                PlayerPrefs.SetInt("SmokeC", SmokeColorValue);
                TempScolorValue = SmokeColorValue;

            }
            PaintButton.SetActive(false);
            myCash -= ColorCost;
            CashAdjustment();
        }
        else
        {
            errorSoundFunc();
            NotEnoughCoins();
        }
    }

    
    /// <summary>
    /// Each plus or minus button steps one value, clamps it (camber 0..10, height 1..5), updates
    /// its label and shows the save button while any of the three differs from its saved copy.
    /// Example: saved front camber 4; plus makes 5 and shows save, minus returns to 4 and hides it.
    /// </summary>
    public void FCPlus()
    {
        nextSoundFunc();
        FrontCamberValue++;
        if (FrontCamberValue > 10)
        {
            FrontCamberValue = 10;
        }
        FrontCamberAdjuster();
        if (TempFCamberVal == FrontCamberValue && TempRCamberVal == RearCamberValue && TempHVal == Heightvalue)
        {
            SaveButton.SetActive(false);
        }
        else
        {
            SaveButton.SetActive(true);
        }
    }
    public void RCPlus()
    {
        nextSoundFunc();
        RearCamberValue++;
        if (RearCamberValue > 10)
        {
            RearCamberValue = 10;
        }
        RearCamberAdjuster();
        if (TempFCamberVal == FrontCamberValue && TempRCamberVal == RearCamberValue && TempHVal == Heightvalue)
        {
            SaveButton.SetActive(false);
        }
        else
        {
            SaveButton.SetActive(true);
        }
    }
    public void VHPlus()
    {
        nextSoundFunc();
        Heightvalue++;
        if (Heightvalue > 5)
        {
            Heightvalue = 5;
        }
        VehicleHeightAdjuster();
        if (TempFCamberVal == FrontCamberValue && TempRCamberVal == RearCamberValue && TempHVal == Heightvalue)
        {
            SaveButton.SetActive(false);
        }
        else
        {
            SaveButton.SetActive(true);
        }
    }
    public void FCMinus()
    {
        nextSoundFunc();
        FrontCamberValue--;
        if (FrontCamberValue < 0)
        {
            FrontCamberValue = 0;
        }
        FrontCamberAdjuster();
        if (TempFCamberVal == FrontCamberValue && TempRCamberVal == RearCamberValue && TempHVal == Heightvalue)
        {
            SaveButton.SetActive(false);
        }
        else
        {
            SaveButton.SetActive(true);
        }
    }
    public void RCMinus()
    {
        nextSoundFunc();
        RearCamberValue--;
        if (RearCamberValue < 0)
        {
            RearCamberValue = 0;
        }
        RearCamberAdjuster();
        if (TempFCamberVal == FrontCamberValue && TempRCamberVal == RearCamberValue && TempHVal == Heightvalue)
        {
            SaveButton.SetActive(false);
        }
        else
        {
            SaveButton.SetActive(true);
        }
    }
    public void VHMinus()
    {
        nextSoundFunc();
        Heightvalue--;
        if (Heightvalue < 1)
        {
            Heightvalue = 1;
        }
        VehicleHeightAdjuster();
        if (TempFCamberVal == FrontCamberValue && TempRCamberVal == RearCamberValue && TempHVal == Heightvalue)
        {
            SaveButton.SetActive(false);
        }
        else
        {
            SaveButton.SetActive(true);
        }
    }
    /// <summary>
    /// Label refresh only; the car itself is updated by Update each frame.
    /// </summary>
    public void FrontCamberAdjuster()
    {
        FrontCamberTextPlace.text = FrontCamberValue.ToString();
    }
    public void RearCamberAdjuster()
    {
        RearCamberTextPlace.text = RearCamberValue.ToString();
    }
    public void VehicleHeightAdjuster()
    {
        vehicleheightTextPlace.text = Heightvalue.ToString();
    }

    /// <summary>
    /// Saves all three values for the current car and charges SuspensionCost once, whichever values
    /// changed.
    /// </summary>
    public void SusPensionSave()
    {
        if (myCash >= SuspensionCost)
        {
            MoneyDeductSoundFunc();
            PlayerPrefs.SetInt("Car" + carValue.ToString() + "fcv", FrontCamberValue);
            PlayerPrefs.SetInt("Car" + carValue.ToString() + "rcv", RearCamberValue);
            PlayerPrefs.SetInt("Car" + carValue.ToString() + "hv", Heightvalue);

            TempFCamberVal = FrontCamberValue;
            TempRCamberVal = RearCamberValue;
            TempHVal = Heightvalue;
            SaveButton.SetActive(false);
            myCash -= SuspensionCost;
            CashAdjustment();
        }
        else
        {
            errorSoundFunc();
            NotEnoughCoins();
        }
    }
    /// <summary>
    /// Restores working values and labels from the saved copies; Update then reapplies them to the
    /// car.
    /// </summary>
    public void SuspensionBackWithoutSave()
    {
        SaveButton.SetActive(false);
        FrontCamberTextPlace.text = TempFCamberVal.ToString();
        RearCamberTextPlace.text = TempRCamberVal.ToString();
        vehicleheightTextPlace.text = TempHVal.ToString();

        FrontCamberValue = TempFCamberVal;
        RearCamberValue = TempRCamberVal;
        Heightvalue = TempHVal;
    }
    /// <summary>
    /// Front wheels are matched by reference to the controller's front-left and front-right
    /// colliders; the next method treats every other collider as rear.
    /// </summary>
    public void ShiftSuspensionValuesToCarFC()
    {
        RCC_WheelCollider[] AllWheels = CarScriptVar.GetComponentsInChildren<RCC_WheelCollider>();
        foreach (RCC_WheelCollider wheel in AllWheels)
        {
            if (wheel == CarScriptVar.FrontLeftWheelCollider || wheel == CarScriptVar.FrontRightWheelCollider)
            {
                wheel.camber = FrontCamberValue;
            }

        }
        CarScriptVar.sleepingRigid = false;
    }
    public void ShiftSuspensionValuesToCarRC()
    {
        RCC_WheelCollider[] AllWheels = CarScriptVar.GetComponentsInChildren<RCC_WheelCollider>();
        foreach (RCC_WheelCollider wheel in AllWheels)
        {
            if (wheel != CarScriptVar.FrontLeftWheelCollider && wheel != CarScriptVar.FrontRightWheelCollider)
            {
                wheel.camber = RearCamberValue;
            }
        }
        CarScriptVar.sleepingRigid = false;
    }
    /// <summary>
    /// Height maps to suspension distance at 0.1 per step: height 3 gives each of the four wheel
    /// colliders 0.3.
    /// </summary>
    public void ShiftSuspensionValuesToCarH()
    {
        CarScriptVar.FrontLeftWheelCollider.wheelCollider.suspensionDistance = Heightvalue * 0.1f;
        CarScriptVar.RearLeftWheelCollider.wheelCollider.suspensionDistance = Heightvalue * 0.1f;
        CarScriptVar.FrontRightWheelCollider.wheelCollider.suspensionDistance = Heightvalue * 0.1f;
        CarScriptVar.RearRightWheelCollider.wheelCollider.suspensionDistance = Heightvalue * 0.1f;
        CarScriptVar.sleepingRigid = false;
    }

    /// <summary>
    /// Shows the cash warning and hides it after five seconds; a CancelInvoke before then, as in
    /// MenutoPaint, also cancels the hide.
    /// </summary>
    public void NotEnoughCoins()
    {
        NotEnoughCash.SetActive(true);
        Invoke("OFFCASHINS", 5);
    }
    public void OFFCASHINS()
    {
        NotEnoughCash.SetActive(false);
    }
    /// <summary>
    /// Closes whichever screen PathtoStore records and reverts its unsaved previews, then opens the
    /// store and clears the navigation state. Example: from the wheel screen (3) an unsaved wheel
    /// choice is reverted before the store opens.
    /// </summary>
    public void StoreOption2()
    {
        nextSoundFunc();
        if (PathtoStore == 1)
        {
            MainmenuScreen.SetActive(true);
            GarageScreen.SetActive(false);
            carValue = TempCarValue;
            CarDeciderFunc();
        }
        else if (PathtoStore == 2)
        {
            MainmenuScreen.SetActive(true);
            SuspensionScreen.SetActive(false);
            SuspensionBackWithoutSave();
        }
        else if (PathtoStore == 3)
        {
            MainmenuScreen.SetActive(true);
            WheelScreen.SetActive(false);
            wheelWithoutSave();
        }
        else if (PathtoStore == 4)
        {

            SprayWithoutSave();
            BodyPanel.SetActive(true);
            ColorPanel.SetActive(false);
            PaintBackValue = 0;
            NotPreviewSmoke();
            MainmenuScreen.SetActive(true);
            PaintScreen.SetActive(false);
        }
        CamPos4Func();
        MenuToStore();
        NotEnoughCash.SetActive(false);
        PathtoStore = 0;
        Timetogarage = false;
        Modetogarage = false;
        ContinueButton.SetActive(false);
    }
    public void Store()
    {
        MenuToStore();
    }
    public void UnlockAllCar()
    {
        nextSoundFunc();
    }
    public void FreeColoring()
    {
        nextSoundFunc();
    }
    public void FreeCarWheels()
    {
        nextSoundFunc();
    }
    public void FreeSuspension()
    {
        nextSoundFunc();
    }
    public void RemoveAds()
    {
        nextSoundFunc();
    }
    /// <summary>
    /// Calls a method by name on the current Android activity through the Unity player class.
    /// </summary>
    public void Quit()
    {
        Debug.Log("U3DToAndroidExit");
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("U3DToAndroidExit");
            }
        }
       
    }
    public void Share()
    {
        nextSoundFunc();
    }
    public void DailyGift()
    {
        MenuToDailyReward();
    }
    public void CancelInvokeFunc()
    {
        CancelInvoke();
    }
    /// <summary>
    /// SceneManager.LoadScene finishes loading on the next frame, so the spinner, loading panel and
    /// DontDestroyOnLoad set after the call still apply; the selected car object is carried into
    /// scene 1.
    /// </summary>
    public void PlayFunc()
    {
        LoadNow();
        Handheld.StartActivityIndicator();
        Loading.SetActive(true);
        DontDestroyOnLoad(Cars[carValue - 1]);
    }
    void LoadNow()
    {
        SceneManager.LoadScene(1);
    }
    public void Give5000Reward()
    {
        myCash += 5000;
        CashAdjustment();
    }

    /// <summary>
    /// Lowers the current car's remaining video count by one, refreshes the array and unlocks the
    /// car when the count reaches exactly 0. Example: car 3 starts at 5, so the fifth reward
    /// unlocks it.
    /// </summary>
    public void GiveCarRewardTime()
    {
        PlayerPrefs.SetInt("Car" + carValue.ToString() + "rv", PlayerPrefs.GetInt("Car" + carValue.ToString() + "rv") - 1);
        for (int i = 1; i <= Cars.Length; i++)
        {
            CarRewardTimes[i - 1] = PlayerPrefs.GetInt("Car" + i.ToString() + "rv");
        }
        if (PlayerPrefs.GetInt("Car" + carValue.ToString() + "rv") == 0)
        {
            PlayerPrefs.SetInt("Car" + carValue.ToString(), 1);
            CarOpeningValues[carValue - 1] = 1;
            TempCarValue = carValue;
        }
        CarDeciderFunc();
    }
    public void AdNotAvailable()
    {
        Invoke("Adoff", 2);
    }
    void Adoff()
    {

    }
    public void SuccessRewFunc()
    {
        SuccessRewarded.SetActive(true);
        Invoke("SucessOff", 2);
    }
    void SucessOff()
    {
        SuccessRewarded.SetActive(false);
    }

    public void Call50K()
    {
        nextSoundFunc();
    }
    /// <summary>
    /// Each Give method adds a fixed amount to myCash and saves it through CashAdjustment.
    /// </summary>
    public void Give50K()
    {
        myCash += 50000;
        CashAdjustment();
    }
    public void Call150K()
    {
        nextSoundFunc();
    }
    public void Give150K()
    {
        myCash += 150000;
        CashAdjustment();
    }
    public void Call350K()
    {
        nextSoundFunc();
    }
    public void Give350K()
    {
        myCash += 350000;
        CashAdjustment();
    }


    public GameObject CheckInternet;
    public GameObject[] ThingstoturnOn;
    public GameObject[] ThingstoTurnoff;
    public GameObject PArticlees;

    public void CheckInternetfunc()
    {
        CheckInternet.SetActive(true);
    }
    public GameObject[] CarPacks;
    public GameObject[] PackPrices;
    int packvalue;




    public GameObject CarPackWindow;

    void GiveLikeMoney()
    {
        myCash += 10000;
        CashAdjustment();
    }


    public Text[] localpricesPlaces;
    public static bool LoginBool;

    /// <summary>
    /// Writes a price string into slot val and lets it shrink to fit, never growing past its
    /// current font size.
    /// </summary>
    public void SetLocalPrices(string price, int val)
    {
        localpricesPlaces[val].text = price;
        localpricesPlaces[val].resizeTextForBestFit = true;
        localpricesPlaces[val].resizeTextMaxSize = localpricesPlaces[val].fontSize;
    }




    /// <summary>
    /// Pack index kept within 0..5, matching the six branches of MainPackCaller.
    /// </summary>
    public void PackRight()
    {
        packvalue++;
        if (packvalue > 5)
        {
            packvalue = 5;
        }

    }
    public void PackLeft()
    {
        packvalue--;
        if (packvalue < 0)
        {
            packvalue = 0;
        }
    }
    public void MainPackCaller()
    {
        nextSoundFunc();
        if (packvalue == 0)
        {
            Starter1();
        }
        else if (packvalue == 1)
        {
            Starter2();
        }
        else if (packvalue == 2)
        {
            premium1();
        }
        else if (packvalue == 3)
        {
            premium2();
        }
        else if (packvalue == 4)
        {
            super1();
        }
        else if (packvalue == 5)
        {
            super2();
        }
    }
    public void Starter1()
    {

    }
    /// <summary>
    /// Each pack grant adds cash, marks its cars owned in PlayerPrefs, reloads the ownership array
    /// and redraws the current car so its buy controls update.
    /// </summary>
    public void GiveStarter1()
    {
        myCash += 50000;
        CashAdjustment();
        PlayerPrefs.SetInt("Car2", 1);
        PlayerPrefs.SetInt("Car3", 1);
        for (int i = 1; i <= Cars.Length; i++)
        {
            CarOpeningValues[i - 1] = PlayerPrefs.GetInt("Car" + i.ToString());
        }
        CarDeciderFunc();
    }
    public void Starter2()
    {

    }
    public void GiveStarter2()
    {
        myCash += 50000;
        CashAdjustment();
        PlayerPrefs.SetInt("Car4", 1);
        PlayerPrefs.SetInt("Car5", 1);
        PlayerPrefs.SetInt("Car6", 1);
        for (int i = 1; i <= Cars.Length; i++)
        {
            CarOpeningValues[i - 1] = PlayerPrefs.GetInt("Car" + i.ToString());
        }
        CarDeciderFunc();
    }
    public void premium1()
    {

    }
    public void GivePremium1()
    {

        myCash += 150000;
        CashAdjustment();
        PlayerPrefs.SetInt("Car7", 1);
        PlayerPrefs.SetInt("Car8", 1);
        for (int i = 1; i <= Cars.Length; i++)
        {
            CarOpeningValues[i - 1] = PlayerPrefs.GetInt("Car" + i.ToString());
        }
        CarDeciderFunc();
    }
    public void premium2()
    {

    }
    public void GivePremium2()
    {


        myCash += 150000;
        CashAdjustment();
        PlayerPrefs.SetInt("Car9", 1);
        PlayerPrefs.SetInt("Car10", 1);
        for (int i = 1; i <= Cars.Length; i++)
        {
            CarOpeningValues[i - 1] = PlayerPrefs.GetInt("Car" + i.ToString());
        }
        CarDeciderFunc();
    }
    public void super1()
    {

    }
    public void GiveSuper1()
    {

        myCash += 150000;
        CashAdjustment();
        PlayerPrefs.SetInt("Car11", 1);
        PlayerPrefs.SetInt("Car12", 1);
        PlayerPrefs.SetInt("Car13", 1);
        for (int i = 1; i <= Cars.Length; i++)
        {
            CarOpeningValues[i - 1] = PlayerPrefs.GetInt("Car" + i.ToString());
        }
        CarDeciderFunc();
        // NoADS is saved before Hideads is called.
        PlayerPrefs.SetInt("NoADS", 1);
        Hideads();
    }
    public void super2()
    {

    }
    public void GiveSuper2()
    {
        myCash += 150000;
        CashAdjustment();
        PlayerPrefs.SetInt("Car14", 1);
        PlayerPrefs.SetInt("Car15", 1);
        PlayerPrefs.SetInt("Car16", 1);
        for (int i = 1; i <= Cars.Length; i++)
        {
            CarOpeningValues[i - 1] = PlayerPrefs.GetInt("Car" + i.ToString());
        }
        CarDeciderFunc();
        PlayerPrefs.SetInt("NoADS", 1);
        Hideads();
    }


    public void BuyMoneyButtonClick(int car)
    {
        car = carValue;
        Debug.Log("BuyCar" + car);
    }

    /// <summary>
    /// The car number arrives as a string, so "15" marks Car15 owned and sets index 14. It does not
    /// call CarDeciderFunc, so LastCar changes only when the car is next displayed.
    /// </summary>
    public void ButMoneyButton_CallBack(string car)
    {
        int c = int.Parse(car);
        PlayerPrefs.SetInt("Car" + c, 1);
        CarOpeningValues[c - 1] = 1;
        BuyButton.SetActive(false);
        PriceTag.SetActive(false);
        BuyMoneyButton.SetActive(false);
    }
    public void CallCar()
    {
        nextSoundFunc();
    }
    /// <summary>
    /// Unlocks the displayed car if it is car 2 to 16, then reloads ownership and redraws.
    /// </summary>
    public void GiveCar()
    {
        if (carValue == 2)
        {
            PlayerPrefs.SetInt("Car2", 1);
        }
        else if (carValue == 3)
        {
            PlayerPrefs.SetInt("Car3", 1);
        }
        else if (carValue == 4)
        {
            PlayerPrefs.SetInt("Car4", 1);
        }
        else if (carValue == 5)
        {
            PlayerPrefs.SetInt("Car5", 1);
        }
        else if (carValue == 6)
        {
            PlayerPrefs.SetInt("Car6", 1);
        }
        else if (carValue == 7)
        {
            PlayerPrefs.SetInt("Car7", 1);
        }
        else if (carValue == 8)
        {
            PlayerPrefs.SetInt("Car8", 1);
        }
        else if (carValue == 9)
        {
            PlayerPrefs.SetInt("Car9", 1);
        }
        else if (carValue == 10)
        {
            PlayerPrefs.SetInt("Car10", 1);
        }
        else if (carValue == 11)
        {
            PlayerPrefs.SetInt("Car11", 1);
        }
        else if (carValue == 12)
        {
            PlayerPrefs.SetInt("Car12", 1);
        }
        else if (carValue == 13)
        {
            PlayerPrefs.SetInt("Car13", 1);
        }
        else if (carValue == 14)
        {
            PlayerPrefs.SetInt("Car14", 1);
        }
        else if (carValue == 15)
        {
            PlayerPrefs.SetInt("Car15", 1);
        }
        else if (carValue == 16)
        {
            PlayerPrefs.SetInt("Car16", 1);
        }
        for (int i = 1; i <= Cars.Length; i++)
        {
            CarOpeningValues[i - 1] = PlayerPrefs.GetInt("Car" + i.ToString());
        }
        CarDeciderFunc();
    }
    public void MoreGame()
    {
        Debug.Log("MoreGame");
    }
    public void CallfreeSus()
    {
        nextSoundFunc();
    }
    /// <summary>
    /// Each free unlock saves its flag, and threeThingsOpened then sets that cost to 0 and relabels
    /// it.
    /// </summary>
    public void GiveFreeSus()
    {
        PlayerPrefs.SetInt("freesuspension", 1);
        threeThingsOpened();
    }
    public void CallFreeWheels()
    {
        nextSoundFunc();
    }
    public void GiveFreeWheel()
    {
        PlayerPrefs.SetInt("freewheels", 1);
        threeThingsOpened();
    }
    public void CallFreeColor()
    {
        nextSoundFunc();
    }
    public void GiveFreeColor()
    {
        PlayerPrefs.SetInt("freepaint", 1);
        threeThingsOpened();
    }
    public void CallRemoveads()
    {
        nextSoundFunc();
    }
    public void CallEveryThing()
    {
        nextSoundFunc();
    }
    /// <summary>
    /// Unlocks every car, all three free upgrades and the no-ads flag in one grant.
    /// </summary>
    public void GiveEverything()
    {

        PlayerPrefs.SetInt("Car2", 1);
        PlayerPrefs.SetInt("Car3", 1);
        PlayerPrefs.SetInt("Car4", 1);
        PlayerPrefs.SetInt("Car5", 1);
        PlayerPrefs.SetInt("Car6", 1);
        PlayerPrefs.SetInt("Car7", 1);
        PlayerPrefs.SetInt("Car8", 1);
        PlayerPrefs.SetInt("Car9", 1);
        PlayerPrefs.SetInt("Car10", 1);
        PlayerPrefs.SetInt("Car11", 1);
        PlayerPrefs.SetInt("Car12", 1);
        PlayerPrefs.SetInt("Car13", 1);
        PlayerPrefs.SetInt("Car14", 1);
        PlayerPrefs.SetInt("Car15", 1);
        PlayerPrefs.SetInt("Car16", 1);
        for (int i = 1; i <= Cars.Length; i++)
        {
            CarOpeningValues[i - 1] = PlayerPrefs.GetInt("Car" + i.ToString());
        }
        CarDeciderFunc();


        PlayerPrefs.SetInt("freesuspension", 1);
        PlayerPrefs.SetInt("freewheels", 1);
        PlayerPrefs.SetInt("freepaint", 1);
        threeThingsOpened();
        PlayerPrefs.SetInt("NoADS", 1);
        Hideads();
    }

    public void CallBuyAllCars()
    {
        nextSoundFunc();
    }
    public void GiveAllCars()
    {

        PlayerPrefs.SetInt("Car2", 1);
        PlayerPrefs.SetInt("Car3", 1);
        PlayerPrefs.SetInt("Car4", 1);
        PlayerPrefs.SetInt("Car5", 1);
        PlayerPrefs.SetInt("Car6", 1);
        PlayerPrefs.SetInt("Car7", 1);
        PlayerPrefs.SetInt("Car8", 1);
        PlayerPrefs.SetInt("Car9", 1);
        PlayerPrefs.SetInt("Car10", 1);
        PlayerPrefs.SetInt("Car11", 1);
        PlayerPrefs.SetInt("Car12", 1);
        PlayerPrefs.SetInt("Car13", 1);
        PlayerPrefs.SetInt("Car14", 1);
        PlayerPrefs.SetInt("Car15", 1);
        PlayerPrefs.SetInt("Car16", 1);
        for (int i = 1; i <= Cars.Length; i++)
        {
            CarOpeningValues[i - 1] = PlayerPrefs.GetInt("Car" + i.ToString());
        }
        CarDeciderFunc();
        PlayerPrefs.SetInt("NoADS", 1);
        Hideads();
    }

    /// <summary>
    /// Uses a different leaderboard call on iOS and Android; other platforms only hear the click
    /// sound.
    /// </summary>
    public void ShowLeaderBoardBtn_Click()
    {
        nextSoundFunc();
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            LeaderboardManager.ShowLeaderboard();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            Social.ShowLeaderboardUI();
        }
    }
    public void ShowAchievementBtn_Click()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Social.ShowAchievementsUI();
        }
    }

    public void unlimitedTimeCall()
    {
        nextSoundFunc();
    }
    /// <summary>
    /// Time 7 unlocks options 0 to 7, the eight that TimeCheck handles.
    /// </summary>
    public void GiveUnlimitedTime()
    {
        PlayerPrefs.SetInt("Time", 7);
        TimeCheck();
    }

    public void Arestore()
    {
        nextSoundFunc();
    }
    public void Hideads()
    {

    }

    public void ShowVideo(int a)
    {
        a = carValue;
        Debug.Log("ShowVideo" + a);
    }
    /// <summary>
    /// Same string-to-car unlock as ButMoneyButton_CallBack, hiding the video button instead of the
    /// buy controls.
    /// </summary>
    public void ShowVideo_CallBack(string a)
    {
        int c = int.Parse(a);
        print("解锁车回调" + c);
        PlayerPrefs.SetInt("Car" + c, 1);
        CarOpeningValues[c - 1] = 1;
        VideoButton.SetActive(false);
    }
    #region PaidCars
    public void BuycarPayButton()
    {
        print("购买车辆");
        Debug.Log("BuycarPay");
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("BuycarPay");
            }
        }
    }
    /// <summary>
    /// Marks cars 14 to 16 owned in PlayerPrefs and memory and closes the purchase panel, without
    /// redrawing the displayed car.
    /// </summary>
    public void ThreeCar_CallBack()
    {
        PlayerPrefs.SetInt("Car14", 1);
        PlayerPrefs.SetInt("Car15", 1);
        PlayerPrefs.SetInt("Car16", 1);
        CarOpeningValues[13] = 1;
        CarOpeningValues[14] = 1;
        CarOpeningValues[15] = 1;
        Buycarpanel.SetActive(false);
        BuyCarButton.SetActive(false);
    }
    public void BuycarCarPaner()
    {
        Buycarpanel.SetActive(true);
    }
    public void BuycarCloseButton()
    {
        Buycarpanel.SetActive(false);
    }
    #endregion
}
