/*
 * Runs one driving session: on start it finds the object tagged Player, moves it to PlaceofCar and
 * applies the steering, gearbox, handling, sound and language choices stored in PlayerPrefs. Each
 * frame it updates the RPM gauge, watches for a tipped-over car and counts down the session timer.
 * When the timer runs out, Completed shows the result panel, adds the earned cash to the saved
 * total and reports progress. GiveScore builds CurrentScore during play, other handlers switch
 * panels, time scale and scenes, and the rest write unlock flags and cash into PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SocialPlatforms;

public class MyGameManager : MonoBehaviour
{


    public RCC_Camera CarCamera;
    /// <summary>
    /// Found by the "Player" tag in Start; every later method assumes that lookup succeeded.
    /// </summary>
    private GameObject PlayerCar;
    private RCC_CarControllerV3 PlayerCarScript;
    public Transform PlaceofCar;
    public GameObject PausePanel;
    public GameObject CompletePanel;
    public GameObject VideoGameObject;
    public Button LingquButton;
    public GameObject ControlButtons;
    public Image FillingRpm;
    public Text RpmValue;
    public GameObject GearBox;
    public Text CurrentCashPlace;
    /// <summary>
    /// Cash earned in this session; it is written into the saved "mycash" total by Completed,
    /// SaveScore or DoublecashGiver.
    /// </summary>
    private int CurrentScore;
    public Text ScoreAnim;
    /// <summary>
    /// Last score passed to GiveScore, used to detect repeats; offscoreanim sets it back to 0 two
    /// seconds after the latest award.
    /// </summary>
    private int PrevScore;
    private int prevScoreTimes;
    public Text ScoreTimes;
    /// <summary>
    /// Seconds the car has spent tipped over while nearly stopped; Update compares it against 1
    /// second.
    /// </summary>
    private float resetTime;
    public Animator ResetAnim;
    private GameObject h1;
    private GameObject h2;
    private GameObject Driver;
    public GameObject RoPanel;
    public GameObject Loading;
    /// <summary>
    /// Absolute difference in yaw between the car and the camera, in degrees, recomputed every
    /// FixedUpdate.
    /// </summary>
    private float CarCamDiff;
    /// <summary>
    /// Remaining session seconds, loaded from "Gplaytime" in Awake and counted down in Update once
    /// timerBool is set.
    /// </summary>
    public float Timer;
    private int minutes;
    private int seconds;
    private string niceTime;
    public Text TextTimer;
    private bool timerBool;
    /// <summary>
    /// Session length as first loaded, kept unchanged while Timer counts down; Completed matches it
    /// against fixed durations and Start treats -2 as "no timer".
    /// </summary>
    private float enddecisionTime;
    public GameObject TimeParent;
    public Text EarnedScorePlace;
    public GameObject Adnotava;
    public GameObject SuccessRewarded;
    public GameObject SaveQuit;
    public Transform InnerCamera;
    public GameObject CashParent;
    public GameObject Load;
    public GameObject CheckInternet;
    public Light Dirextion;
    public Text[] localpricesPlaces;
    public GameObject congrate;
    public GameObject[] CarPacks;
    public GameObject[] PackPrices;
    private int packvalue;
    public GameObject CarPackWindow;
    public GameObject Button2x;
    private static bool adonce = true;

    /// <summary>
    /// Camera mode; CamClick cycles it through 1, 2 and 3, and FixedUpdate only toggles h1 and h2
    /// in modes 1 and 4.
    /// </summary>
    private int CamValue = 1;
    //Leaderboard id
    //All Achievements

    private string leaderBoardID = "com.syrovex.earned.cash";

    private string Achievement1 = "com.syrovex.crash.ach1";
    private string Achievement2 = "com.syrovex.crash.ach2";
    private string Achievement3 = "com.syrovex.crash.ach3";
    private string Achievement4 = "com.syrovex.crash.ach4";
    private string Achievement5 = "com.syrovex.crash.ach5";

    void CarPackCaller()
    {
        // Random.Range with int arguments excludes the upper bound, so this picks one of the six
        // packs, 0 to 5.
        packvalue = Random.Range(0, 6);
        if (packvalue > 5)
        {
            CarPackCaller();
        }
        else
        {
            CarpackFunc();
            CarPackWindow.SetActive(true);
        }
    }
    
    /// <summary>
    /// Shows only the pack and price objects at index packvalue and hides the rest; PackPrices must
    /// be at least as long as CarPacks.
    /// </summary>
    public void CarpackFunc()
    {
        for (int i = 0; i < CarPacks.Length; i++)
        {
            if (i == packvalue)
            {
                CarPacks[i].SetActive(true);
                PackPrices[i].SetActive(true);
            }
            else
            {
                CarPacks[i].SetActive(false);
                PackPrices[i].SetActive(false);
            }
        }
    }

    public void PackRight()
    {
        // Stepping is clamped to 0..5 rather than wrapping, so pressing right on the last pack
        // keeps showing it.
        packvalue++;
        if (packvalue > 5)
        {
            packvalue = 5;
        }
        CarpackFunc();
    }

    public void PackLeft()
    {
        packvalue--;
        if (packvalue < 0)
        {
            packvalue = 0;
        }
        CarpackFunc();
    }

    /// <summary>
    /// val indexes localpricesPlaces directly, so it must lie within that array.
    /// </summary>
    public void SetLocalPrices(string price, int val)
    {
        localpricesPlaces[val].text = price;
        localpricesPlaces[val].resizeTextForBestFit = true;
        // Capping the best-fit maximum at the current font size lets a long price shrink to fit
        // but never grow past the designed size.
        localpricesPlaces[val].resizeTextMaxSize = localpricesPlaces[val].fontSize;
    }

    public void CheckInternetfunc() { CheckInternet.SetActive(true); }

    public void RateClicked()
    {
        StartCoroutine(RateSubmitFunc());
    }

    IEnumerator RateSubmitFunc()
    {
        // Opens the store page first, then shows the Load overlay for half a second; the wait
        // counts scaled time.
        Application.OpenURL("market://details?id=com.ralrevel.car.crashstunts");

        Load.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Load.SetActive(false);
        // The "Rated" flag is set as soon as the page was opened, whatever the user does there.
        PlayerPrefs.SetInt("Rated", 1);
    }

    private bool issound;
    public GameObject SoundCross;

    /// <summary>
    /// Flips the sound setting and saves it as 1 or 0 under "Audio"; AudioListener.pause is not
    /// touched here and is applied from the saved value in Awake or Resume.
    /// </summary>
    public void SoundFunc()
    {
        issound = !issound;

        if (issound)
        {
            PlayerPrefs.SetInt("Audio", 1);
            SoundCross.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetInt("Audio", 0);
            SoundCross.SetActive(true);
        }
    }

    void Awake()
    {
        // Resets the time scale because PauseClicked leaves it at 0 and the scene can be reloaded
        // from the pause panel.
        Time.timeScale = 1;

        Handheld.StopActivityIndicator();
        // A missing "Audio" key reads as 0, so on first launch sound counts as off and the cross
        // is shown.
        if (PlayerPrefs.GetInt("Audio") == 1) { issound = true; SoundCross.SetActive(false); } else { issound = false; SoundCross.SetActive(true); }
        Timer = PlayerPrefs.GetFloat("Gplaytime");
        enddecisionTime = PlayerPrefs.GetFloat("Gplaytime");
        // Only the index is read here; Language() must be called to apply the matching text set.
        LangVal = PlayerPrefs.GetInt("Lang");
        if (PlayerPrefs.GetInt("Audio") != 0) { AudioListener.pause = false; } else { AudioListener.pause = true; }
    }
    /// <summary>
    /// Values outside 0..6 change nothing. Only English() writes the index back to "Lang".
    /// </summary>
    public void Language()
    {
        if (LangVal == 0)
        {
            English();
        }
        else if (LangVal == 1)
        {
            China();
        }
        else if (LangVal == 2)
        {
            France();
        }
        else if (LangVal == 3)
        {
            German();
        }
        else if (LangVal == 4)
        {
            Spain();
        }
        else if (LangVal == 5)
        {
            Russia();
        }
        else if (LangVal == 6)
        {
            Japan();
        }
    }
    public void English()
    {
        PlayerPrefs.SetInt("Lang", LangVal);
        // Each string array is indexed in parallel with translationtext, so every language array
        // needs at least translationtext.Length entries.
        for (int i = 0; i < translationtext.Length; i++)
        {
            translationtext[i].text = EnglishS[i];
        }
    }
    public void China()
    {
        for (int i = 0; i < translationtext.Length; i++)
        {
            translationtext[i].text = ChinaS[i];
        }
    }
    public void France()
    {
        for (int i = 0; i < translationtext.Length; i++)
        {
            translationtext[i].text = FranceS[i];
        }
    }
    public void German()
    {
        for (int i = 0; i < translationtext.Length; i++)
        {
            translationtext[i].text = GermanyS[i];
        }
    }
    public void Spain()
    {
        for (int i = 0; i < translationtext.Length; i++)
        {
            translationtext[i].text = SpainS[i];
        }
    }
    public void Russia()
    {
        for (int i = 0; i < translationtext.Length; i++)
        {
            translationtext[i].text = RussianS[i];
        }
    }
    public void Japan()
    {
        for (int i = 0; i < translationtext.Length; i++)
        {
            translationtext[i].text = JapanS[i];
        }
    }
    private void Start()
    {
        // FindGameObjectWithTag returns null when no object carries the tag, so the scene must
        // contain a tagged car before this runs.
        PlayerCar = GameObject.FindGameObjectWithTag("Player");
        PlayerCarScript = PlayerCar.GetComponent<RCC_CarControllerV3>();
        if (!PlayerCarScript.engineRunning)
        {
            PlayerCarScript.StartEngine();
        }
        // Clears any freeze, since Update freezes all constraints on the car when the timer ends.
        PlayerCar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

        CarCamera.playerCar = PlayerCar.transform.GetComponent<RCC_CarControllerV3>();
        Vector3 pos1 = PlayerCar.transform.position;

        // Copies the spawn point's position and rotation onto the car.
        pos1.x = PlaceofCar.position.x;
        pos1.y = PlaceofCar.position.y;
        pos1.z = PlaceofCar.position.z;
        PlayerCar.transform.position = pos1;

        Vector3 rot = PlayerCar.transform.eulerAngles;

        rot.x = PlaceofCar.eulerAngles.x;
        rot.y = PlaceofCar.eulerAngles.y;
        rot.z = PlaceofCar.eulerAngles.z;
        PlayerCar.transform.eulerAngles = rot;

        // The clips must be assigned before SetAudioClipsofCar so the car controller picks up
        // these sounds.
        AssignAudioClipstoCar();
        PlayerCarScript.SetAudioClipsofCar();

        // "Controls" 0 means neither accelerometer nor steering wheel, 1 the steering wheel, 2 the
        // accelerometer; other values leave RCC_Settings as they were.
        if (PlayerPrefs.GetInt("Controls") == 0)
        {
            RCC_Settings.instance.useAccelerometerForSteering = false;
            RCC_Settings.instance.useSteeringWheelForSteering = false;
        }
        else if (PlayerPrefs.GetInt("Controls") == 1)
        {
            RCC_Settings.instance.useAccelerometerForSteering = false;
            RCC_Settings.instance.useSteeringWheelForSteering = true;
        }
        else if (PlayerPrefs.GetInt("Controls") == 2)
        {
            RCC_Settings.instance.useAccelerometerForSteering = true;
            RCC_Settings.instance.useSteeringWheelForSteering = false;
        }
        if (PlayerPrefs.GetInt("GBox") == 0)
        {
            PlayerCarScript.semiAutomaticGear = false;
            GearBox.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("GBox") == 1)
        {
            PlayerCarScript.semiAutomaticGear = true;
            GearBox.SetActive(true);
        }

        // Adds a Detectors component to the car at runtime; Restart and Next destroy it again
        // before reloading.
        PlayerCar.AddComponent<Detectors>();

        h1 = GameObject.FindGameObjectWithTag("h1");
        h2 = GameObject.FindGameObjectWithTag("h2");
        Driver = GameObject.FindGameObjectWithTag("Driver");

        // A stored duration of -2 runs the session without a countdown: the timer display is
        // hidden and the save-and-quit button appears unless "ISFreeMode" is 2. Otherwise counting
        // starts one second after Start.
        if (enddecisionTime != -2)
        {
            Invoke("OnTimer", 1);
        }
        else
        {
            TimeParent.SetActive(false);
            if (PlayerPrefs.GetInt("ISFreeMode") != 2) { SaveQuit.SetActive(true); }
        }

        // "Behave" 0 to 3 selects the handling preset; SetBehvaoirAgain then applies whichever
        // preset RCC_Settings now holds to the car.
        if (PlayerPrefs.GetInt("Behave") == 0)
        {
            RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.Drift;
        }
        else if (PlayerPrefs.GetInt("Behave") == 1)
        {
            RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.Custom;
        }
        else if (PlayerPrefs.GetInt("Behave") == 2)
        {
            RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.SemiArcade;
        }
        else if (PlayerPrefs.GetInt("Behave") == 3)
        {
            RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.Fun;
        }
        PlayerCar.GetComponent<RCC_CarControllerV3>().SetBehvaoirAgain();
        PlayerCar.GetComponent<Rigidbody>().velocity = Vector3.zero;

        if (PlayerPrefs.GetInt("ISFreeMode") == 2)
        {
            CashParent.SetActive(false);
        }

        // Draw distance is 200 by default; systemMemorySize is in megabytes, so 2000 MB gives 180
        // and no shadows, while 1500 MB meets both checks and the second one leaves 160.
        InnerCamera.GetComponent<Camera>().farClipPlane = 200;
        if (SystemInfo.systemMemorySize <= 2500)
        {
            Dirextion.shadows = LightShadows.None;
            InnerCamera.GetComponent<Camera>().farClipPlane = 180;
        }
        if (SystemInfo.systemMemorySize <= 1700)
        {
            Dirextion.shadows = LightShadows.None;
            InnerCamera.GetComponent<Camera>().farClipPlane = 160;
        }

        // The listener only writes a debug log line.
        LingquButton.onClick.AddListener(() =>
        {
            Debug.Log("------点击视频----");
        });
    }
    void OnTimer()
    {
        timerBool = true;
    }
    void FixedUpdate()
    {
        // eulerAngles.y lies in 0..360, so the absolute difference also lies in 0..360; a
        // difference between 128 and 231 degrees means the camera faces roughly against the car's
        // heading.
        CarCamDiff = PlayerCar.transform.eulerAngles.y - CarCamera.transform.eulerAngles.y;

        if (CarCamDiff < 0)
        {
            CarCamDiff = -CarCamDiff;
        }

        if (CarCamDiff >= 128 && CarCamDiff <= 231)
        {
            if (CamValue == 1 || CamValue == 4)
            {
                h1.SetActive(true);
                h2.SetActive(true);
            }
        }
        else
        {
            if (CamValue == 1 || CamValue == 4)
            {
                h1.SetActive(false);
                h2.SetActive(false);
            }
        }
    }
    void Update()
    {
        // Lerp with a factor of Time.deltaTime * 100 reaches the target almost at once at normal
        // frame rates; the target is the RPM fraction, 0 to 1.
        FillingRpm.fillAmount = Mathf.Lerp(FillingRpm.fillAmount, (PlayerCarScript.engineRPM / PlayerCarScript.maxEngineRPM), Time.deltaTime * 100);
        RpmValue.text = Mathf.FloorToInt(PlayerCarScript.engineRPM).ToString();

        // Roll between 60 and 300 degrees means the car is tilted more than 60 degrees either way.
        // With speed under 3 for over a second in total, the reset prompt animation is enabled and
        // the counter restarts.
        if (PlayerCar.transform.eulerAngles.z < 300)
        {
            if (PlayerCar.transform.eulerAngles.z > 60)
            {
                if (PlayerCarScript.speed < 3)
                {
                    resetTime += Time.deltaTime;
                    if (resetTime > 1)
                    {
                        ResetAnim.enabled = true;
                        resetTime = 0;
                    }
                }
            }
        }

        if (timerBool)
        {
            Timer -= Time.deltaTime;

            // Example: Timer 125.4 gives minutes 2, seconds floor(125.4 - 120) = 5 and the text
            // "02:05".
            minutes = Mathf.FloorToInt(Timer / 60);
            seconds = Mathf.FloorToInt(Timer - minutes * 60);
            niceTime = string.Format("{0:00}:{1:00}", minutes, seconds);
            TextTimer.text = niceTime;
        }
        if (Timer < 10 && timerBool)
        {
            TextTimer.color = Color.red;
        }

        // Ends the session once: clearing timerBool stops the countdown and keeps this block from
        // running again, and the car is frozen before the result panel is shown.
        if (Timer <= 0 && timerBool)
        {
            timerBool = false;
            TextTimer.text = "00:00";
            PlayerCar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Completed();
        }
    }
    void ToZero()
    {
        Vector3 pos = InnerCamera.transform.localPosition;

        pos.x = 0;
        pos.y = 0;
        pos.z = 0;
        InnerCamera.transform.localPosition = pos;
    }

    void Tominusthree()
    {
        Vector3 pos = InnerCamera.transform.localPosition;

        pos.x = 0;
        pos.y = 0;
        pos.z = -3;
        InnerCamera.transform.localPosition = pos;
    }

    /// <summary>
    /// Modes cycle 1 → 2 → 3 → 1. Mode 2 puts the inner camera at its local origin with the driver
    /// and h1, h2 hidden. Mode 3 hides the same objects with the camera at z = -3. Mode 1 shows
    /// them again with the camera at z = -3.
    /// </summary>
    public void CamClick()
    {
        CamValue += 1;
        if (CamValue > 3)
        {
            CamValue = 1;
        }

        if (CamValue == 2 || CamValue == 3)
        {
            Driver.SetActive(false);
            h1.SetActive(false); h2.SetActive(false);
            if (CamValue == 2)
            {
                ToZero();
            }
            else
            {
                Tominusthree();
            }

        }
        else
        {
            Driver.SetActive(true);
            h1.SetActive(true); h2.SetActive(true);
            Tominusthree();
        }
        
        // RoPanel is shown only when CamValue is 4 and hidden in every other mode.
        if (CamValue == 4)
        {
            RoPanel.SetActive(true);
        }else{
     RoPanel.SetActive(false);
        }
    }
    public void PauseClicked()
    {

        Debug.Log("ShowPause");
        // Calls the ShowPause method on the current Android activity through the JNI bridge;
        // AndroidJavaClass needs the Android player.
        using (AndroidJavaClass activity_class = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject unity_activity = activity_class.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                unity_activity.Call("ShowPause");
            }
            
        }

        AudioListener.pause = true;
        // Time scale 0 stops physics and the countdown; Resume or a scene reload restores it.
        Time.timeScale = 0;
        ControlButtons.SetActive(false);
        PausePanel.SetActive(true);
        // Re-applies the stored gearbox choice so the gear controls match the saved "GBox"
        // setting.
        if (PlayerPrefs.GetInt("GBox") == 0)
        {
            PlayerCarScript.semiAutomaticGear = false;
            GearBox.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("GBox") == 1)
        {
            PlayerCarScript.semiAutomaticGear = true;
            GearBox.SetActive(true);
        }
    }

    /// <summary>
    /// Time.timeScale is not changed here; the timeout path in Update has already frozen the car's
    /// rigidbody.
    /// </summary>
    public void Completed()
    {
        Debug.Log("ShowWin");
        using (AndroidJavaClass activity_class = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject unity_activity = activity_class.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                unity_activity.Call("ShowWin");
            }
        }


        AudioListener.pause = true;
        ControlButtons.SetActive(false);
        CompletePanel.SetActive(true);

        // The session length decides the progression level. The "Time" key is only ever raised, so
        // replaying a shorter session keeps a higher level. Sessions of 300 and 420 seconds raise
        // the level but report no achievement.
        if (enddecisionTime == 120)
        {
            if (PlayerPrefs.GetInt("Time") < 1)
            {
                PlayerPrefs.SetInt("Time", 1);
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                LeaderboardManager.ReportProgress(Achievement1, 100);
            }

            // On Android, achievements and scores go through Social only when the local user is
            // signed in; otherwise they are skipped without retry.
            if ((Application.platform == RuntimePlatform.Android) && (Social.localUser.authenticated == true))
            {
                Social.ReportProgress("ACHIEVEMENT_ID_1", 100F, (bool success) => { });
            }
        }
        else if (enddecisionTime == 180)
        {
            if (PlayerPrefs.GetInt("Time") < 2)
            {
                PlayerPrefs.SetInt("Time", 2);
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                LeaderboardManager.ReportProgress(Achievement2, 100);
            }

            if ((Application.platform == RuntimePlatform.Android) && (Social.localUser.authenticated == true))
            {
                Social.ReportProgress("ACHIEVEMENT_ID_2", 100F, (bool success) => { });
            }
        }
        else if (enddecisionTime == 240)
        {
            if (PlayerPrefs.GetInt("Time") < 3)
            {
                PlayerPrefs.SetInt("Time", 3);
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                LeaderboardManager.ReportProgress(Achievement3, 100);
            }

            if ((Application.platform == RuntimePlatform.Android) && (Social.localUser.authenticated == true))
            {
                Social.ReportProgress("ACHIEVEMENT_ID_3", 100F, (bool success) => { });
            }
        }
        else if (enddecisionTime == 300)
        {
            if (PlayerPrefs.GetInt("Time") < 4)
            {
                PlayerPrefs.SetInt("Time", 4);
            }
        }
        else if (enddecisionTime == 360)
        {
            if (PlayerPrefs.GetInt("Time") < 5)
            {
                PlayerPrefs.SetInt("Time", 5);
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                LeaderboardManager.ReportProgress(Achievement4, 100);
            }

            if ((Application.platform == RuntimePlatform.Android) && (Social.localUser.authenticated == true))
            {
                Social.ReportProgress("ACHIEVEMENT_ID_4", 100F, (bool success) => { });
            }
        }
        else if (enddecisionTime == 420)
        {
            if (PlayerPrefs.GetInt("Time") < 6)
            {
                PlayerPrefs.SetInt("Time", 6);
            }
        }
        else if (enddecisionTime == 480)
        {
            if (PlayerPrefs.GetInt("Time") < 7)
            {
                PlayerPrefs.SetInt("Time", 7);
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                LeaderboardManager.ReportProgress(Achievement5, 100);
            }

            if ((Application.platform == RuntimePlatform.Android) && (Social.localUser.authenticated == true))
            {
                Social.ReportProgress("ACHIEVEMENT_ID_5", 100F, (bool success) => { });
            }
        }
        EarnedScorePlace.text = CurrentScore.ToString();



        // The session's cash is added to the saved total, and the new total, not the session
        // amount, is sent to the leaderboard.
        PlayerPrefs.SetInt("mycash", PlayerPrefs.GetInt("mycash") + CurrentScore);
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {

            LeaderboardManager.ReportScore(PlayerPrefs.GetInt("mycash"), leaderBoardID);
        }
        if ((Application.platform == RuntimePlatform.Android) && (Social.localUser.authenticated == true))
        {
            Social.ReportScore(PlayerPrefs.GetInt("mycash"), "LEADERBOARD_ID", (bool success) => { });

        }
    }
    public void Resume()
    {
        // Audio resumes only if sound is enabled in the saved settings, so a muted player stays
        // muted after unpausing.
        if (PlayerPrefs.GetInt("Audio") != 0) { AudioListener.pause = false; }
        Time.timeScale = 1;
        ControlButtons.SetActive(true);
        PausePanel.SetActive(false);
    }


    /// <summary>
    /// Destroys the car camera and the Detectors component added in Start before reloading scene
    /// index 1.
    /// </summary>
    public void Restart()
    {
        Loading.SetActive(true);
        Handheld.StartActivityIndicator();
        h1.SetActive(true);
        h2.SetActive(true);
        Driver.SetActive(true);

        Object.Destroy(CarCamera.gameObject);
        Object.Destroy(PlayerCar.GetComponent<Detectors>());
        SceneManager.LoadScene(1);
    }
    public void Next()
    {
        Handheld.StartActivityIndicator();
        // Same as Restart, but first sets the "Contin" flag to 1 for whatever reads it after the
        // reload.
        PlayerPrefs.SetInt("Contin", 1);
        Loading.SetActive(true);
        h1.SetActive(true);
        h2.SetActive(true);
        Driver.SetActive(true);
        Object.Destroy(CarCamera.gameObject);
        Object.Destroy(PlayerCar.GetComponent<Detectors>());
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Destroys the car object itself, not only its Detectors component, before loading scene index
    /// 0.
    /// </summary>
    public void Gotomenu()
    {
        Handheld.StartActivityIndicator();
        Loading.SetActive(true);
        Object.Destroy(CarCamera.gameObject);
        Object.Destroy(PlayerCar);
        SceneManager.LoadScene(0);

    }

    public AudioClip EngineOn, Engineoff, EngineIdle;

    void AssignAudioClipstoCar()
    {
        PlayerCarScript.engineClipOn = EngineOn;
        PlayerCarScript.engineClipOff = Engineoff;
        PlayerCarScript.engineClipIdle = EngineIdle;
    }
    /// <summary>
    /// Clears the flip counter and hides the prompt again; the image colour is set back to white
    /// after the animator is disabled.
    /// </summary>
    public void ResetCar()
    {
        PlayerCarScript.ResetCar();
        resetTime = 0;
        ResetAnim.enabled = false;
        ResetAnim.GetComponent<Image>().color = Color.white;
    }

    public void RepairFunc()
    {
        PlayerCarScript.repairNow = true;
    }

    [Space]
    [Header("Language Variables")]
    [SerializeField]
    public Text[] translationtext;
    /// <summary>
    /// Per-language texts, indexed in parallel with translationtext.
    /// </summary>
    public string[] EnglishS;
    public string[] ChinaS;
    public string[] FranceS;
    public string[] GermanyS;
    public string[] SpainS;
    public string[] RussianS;
    public string[] JapanS;

    private int LangVal;

    /// <summary>
    /// A repeat of the same amount within two seconds of the last award raises a streak counter
    /// shown as "Nx". Example: 100 three times in a row gives no label, then "1x", then "2x". A
    /// different amount resets the streak and hides the label. Both paths add the score and restart
    /// the two-second timer that hides the popup.
    /// </summary>
    public void GiveScore(int score)
    {
        if (PrevScore == score)
        {
            CurrentScore += score;
            CurrentCashPlace.text = CurrentScore.ToString();
            ScoreAnim.gameObject.SetActive(true);
            ScoreAnim.text = "+" + score.ToString();
            // Cancelling first means only the latest two-second hide timer remains pending.
            CancelInvoke("offscoreanim");
            Invoke("offscoreanim", 2);
            prevScoreTimes++;
            ScoreTimes.text = prevScoreTimes.ToString() + "x";
            ScoreTimes.gameObject.SetActive(true);
            PrevScore = score;
        }
        else
        {
            CurrentScore += score;
            CurrentCashPlace.text = CurrentScore.ToString();
            // Turning the popup object off and on again restarts it for a new amount.
            ScoreAnim.gameObject.SetActive(false);
            ScoreAnim.gameObject.SetActive(true);
            ScoreAnim.text = "+" + score.ToString();
            CancelInvoke("offscoreanim");
            Invoke("offscoreanim", 2);
            prevScoreTimes = 0;
            ScoreTimes.text = string.Empty;
            ScoreTimes.gameObject.SetActive(false);
            PrevScore = score;
        }
    }
    /// <summary>
    /// Resetting PrevScore ends the streak, so the next award starts a new count.
    /// </summary>
    void offscoreanim()
    {
        ScoreAnim.gameObject.SetActive(false);
        PrevScore = 0;
    }

    /// <summary>
    /// Shows double the session cash but leaves CurrentScore unchanged and adds it to the saved
    /// total once more. Example: 300 earned shows 600; since Completed already banked 300, a
    /// further 300 is added.
    /// </summary>
    public void DoublecashGiver()
    {
        int temp = CurrentScore;
        CurrentScore += CurrentScore;
        EarnedScorePlace.text = CurrentScore.ToString();
        CurrentScore -= temp;
        PlayerPrefs.SetInt("mycash", PlayerPrefs.GetInt("mycash") + CurrentScore);
        Button2x.SetActive(false);
    }

    /// <summary>
    /// Shows the message for two seconds of scaled time.
    /// </summary>
    public void AdNotAvailable()
    {
        Adnotava.SetActive(true);
        Invoke("Adoff", 2);
    }
    void Adoff()
    {
        Adnotava.SetActive(false);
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

    /// <summary>
    /// Writes unlock flags for cars 2 to 6, the three free upgrade flags and "NoADS".
    /// </summary>
    public void GiveEverything()
    {
        PlayerPrefs.SetInt("Car2", 1);
        PlayerPrefs.SetInt("Car3", 1);
        PlayerPrefs.SetInt("Car4", 1);
        PlayerPrefs.SetInt("Car5", 1);
        PlayerPrefs.SetInt("Car6", 1);
        PlayerPrefs.SetInt("freesuspension", 1);
        PlayerPrefs.SetInt("freewheels", 1);
        PlayerPrefs.SetInt("freepaint", 1);
        PlayerPrefs.SetInt("NoADS", 1);
    }
    public void GiveAllCars() { PlayerPrefs.SetInt("Car2", 1); PlayerPrefs.SetInt("Car3", 1); PlayerPrefs.SetInt("Car4", 1); PlayerPrefs.SetInt("Car5", 1); PlayerPrefs.SetInt("Car6", 1); PlayerPrefs.SetInt("NoADS", 1); }

    /// <summary>
    /// Banks the session cash and zeroes it, so a later Completed adds only what is earned after
    /// this point; only iOS reports the score here.
    /// </summary>
    public void SaveScore()
    {
        PlayerPrefs.SetInt("mycash", PlayerPrefs.GetInt("mycash") + CurrentScore);
        CurrentScore = 0;
        CurrentCashPlace.text = CurrentScore.ToString();
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {

            LeaderboardManager.ReportScore(PlayerPrefs.GetInt("mycash"), leaderBoardID);
        }
    }

    public void MainPackCaller()
    {

    }




    /// <summary>
    /// Adds 50000 to the saved cash and unlocks cars 2 and 3; each call adds the cash again.
    /// </summary>
    public void GiveStarter1()
    {
        PlayerPrefs.SetInt("mycash", PlayerPrefs.GetInt("mycash") + 50000);
        PlayerPrefs.SetInt("Car2", 1);
        PlayerPrefs.SetInt("Car3", 1);
    }
    /// <summary>
    /// Adds 50000 to the saved cash and unlocks cars 4 to 6.
    /// </summary>
    public void GiveStarter2()
    {
        PlayerPrefs.SetInt("mycash", PlayerPrefs.GetInt("mycash") + 50000);
        PlayerPrefs.SetInt("Car4", 1);
        PlayerPrefs.SetInt("Car5", 1);
        PlayerPrefs.SetInt("Car6", 1);
    }
    /// <summary>
    /// Adds 150000 to the saved cash and unlocks cars 7 and 8.
    /// </summary>
    public void GivePremium1()
    {
        PlayerPrefs.SetInt("mycash", PlayerPrefs.GetInt("mycash") + 150000);
        PlayerPrefs.SetInt("Car7", 1);
        PlayerPrefs.SetInt("Car8", 1);
    }

    /// <summary>
    /// Adds 150000 to the saved cash and unlocks cars 9 and 10.
    /// </summary>
    public void GivePremium2()
    {
        PlayerPrefs.SetInt("mycash", PlayerPrefs.GetInt("mycash") + 150000);
        PlayerPrefs.SetInt("Car9", 1);
        PlayerPrefs.SetInt("Car10", 1);
    }

    /// <summary>
    /// Adds 150000 to the saved cash, unlocks cars 11 to 13 and sets "NoADS".
    /// </summary>
    public void GiveSuper1()
    {
        PlayerPrefs.SetInt("mycash", PlayerPrefs.GetInt("mycash") + 150000);
        PlayerPrefs.SetInt("Car11", 1);
        PlayerPrefs.SetInt("Car12", 1);
        PlayerPrefs.SetInt("Car13", 1);
        PlayerPrefs.SetInt("NoADS", 1);
    }

    /// <summary>
    /// Adds 150000 to the saved cash, unlocks cars 14 to 16 and sets "NoADS".
    /// </summary>
    public void GiveSuper2()
    {
        PlayerPrefs.SetInt("mycash", PlayerPrefs.GetInt("mycash") + 150000);
        PlayerPrefs.SetInt("Car14", 1);
        PlayerPrefs.SetInt("Car15", 1);
        PlayerPrefs.SetInt("Car16", 1);
        PlayerPrefs.SetInt("NoADS", 1);
    }
}
