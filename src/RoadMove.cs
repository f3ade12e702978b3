/*
 * Runs a bike racing scene. It picks the iPhone or iPad canvas layout, restores the sound, music
 * and bike choices from PlayerPrefs, and runs a four-step countdown before driving the race each
 * frame. A held touch or mouse press speeds the road up, adds score per frame according to the
 * progress bar's boost level, and plays acceleration audio; releasing lets the speeds fall back.
 * Ten coroutines move the traffic cars from the touchScreen2 flag, CarSpeed and the per-car
 * overlap flags that TouchScreen and IgnoreCarCollision supply, and a crash reported by BikeMove
 * sends traffic backwards. The same component serves the pause, resume, settings, showroom,
 * leaderboard and quit buttons, and Start relies on the UI references that Awake fetches from the
 * active canvas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

/// <summary>
/// Awake publishes this component through Instance, so if a second copy wakes later it replaces the
/// first.
/// </summary>
public class RoadMove : MonoBehaviour
{
    public static RoadMove Instance { get; set; }
    private static int y123 = 0;
    /// <summary>
    /// Seconds of held input, counted down only while pressing with sound on, during which the
    /// first accelerator clip plays. When it reaches zero, TouchScreen switches to repeating the
    /// second clip, and any release resets it to 33.
    /// </summary>
    public float BikeStartRacing = 33f;
    /// <summary>
    /// Seconds left before the second accelerator clip replays. Each replay sets it to 7.25, and a
    /// release sets it to 0 so the next long press plays the clip at once.
    /// </summary>
    public float RestartAudioTime = 0f;

    private Vector3 newPos = new Vector3();
    private ParticleSystem.EmissionModule em;
    private ParticleSystem.EmissionModule em1;
    /// <summary>
    /// Needle angles around z for the speedometer: showSpeed maps the low end of the speed range to
    /// 81 degrees and the high end to -81.
    /// </summary>
    private float minAngle = 81;
    private float maxAngle = -81;
    /// <summary>
    /// Created when the component is constructed, so PlayGamesPlatform.Instance must be usable at
    /// that point; Start sets its filter and loads the local user's entry.
    /// </summary>
    ILeaderboard lb = PlayGamesPlatform.Instance.CreateLeaderboard();
    public GameObject BottomColliderObject, CameraBtnSprite, QuitTExt;
    /// <summary>
    /// True for three seconds after a first Escape press; a second Escape inside that window quits
    /// the application.
    /// </summary>
    bool allowtoquit = false;
    public GameObject Quit_Panel;
    public GameObject Bike, thisSpeedo;
    public Canvas IphoneCanvas, IpadCanvas;
    public long highscore_from_leader = 0;
    public UnityEngine.UI.Button SoundBtn, MusicBtn;
    public Sprite[] OnOffbtn;
    public GameObject SettingPanel;
    /// <summary>
    /// Seconds of release still allowed before traffic leaves per-car mode and returns to the
    /// shared CarSpeed. Each held frame resets it to 10.
    /// </summary>
    float TimerCar;
    public float Car1Speed, Car2Speed, Car3Speed, Car4Speed, Car5Speed, Car6Speed, Car7Speed, Car8Speed, Car9Speed, Car10Speed;
    public GameObject car1, car2, car3, car4, car5, car6, car7, car8, car9, car10;
    public bool Bike_Acc = false;

    public AudioSource audioSource; //BackGroundMusic
    public int MusicOnOff; // 0=> on, 1=> off
    public int SoundOnOff; // 0=> on, 1=> off
    public AudioClip BackGroundSound;
    public AudioSource audioSource_Bike_start;
    public AudioClip StartBikeSound;
    public AudioSource audioSource_Bike_sound_cont;
    public AudioClip BikeSoundcont;
    public AudioSource CountDown_AudioSource;
    public AudioSource audioSource_Bike_accelarator, audioSource_Bike_accelarator1; // Acceleration Sound Play
    public AudioClip Bikeaccelarator, Bikeaccelarator1;
    public AudioSource audioSource_BtnClick;
    public AudioClip Btn_click;
    public int Bonus;
    public GameObject BonusPt;
    public GameObject ShowRoom;
    public bool CameraMove;
    public UnityEngine.UI.Button cameraBtn;
    public GameObject SpeedoMeter;
    public UnityEngine.UI.Image Score;
    public GameObject Progressbar, rightUi, Round, PauseBtn, LeftUi;
    public GameObject[] allBikeBody; // 0==> bike1, 1 ==> bike2
    public Material[] BikeBodyMatirial; // 0==> bike1, 1 ==> bike2
    public Material[] Bikesilencer; // 0==> bike1, 1 ==> bike2
    public int BikeBodyIndex = 0; // 0==> bike1, 1 ==> bike2
    public GameObject City_obj;
    public Camera Camera1, Camera2;
    public GameObject Sky;
    public GameObject SelectMotoPanel;
    public bool SelectMoto_F;
    public int[] lightOnOffAry;
    public GameObject[] AllStreetLight;
    public Light DirectionLight;
    public Material[] BikeMaterial; // 0==> Motot1, 1 ==> Motot2
    public bool showCountdown = false, playf;
    public Text GetRedyText, countdownnum;
    public GameObject ResumeBtnAni;
    public string countdown = string.Empty;

    private const float RoadLength = 200f, length = 497f;

    public GameObject[] Cars;
    /// <summary>
    /// RoadSpeed is the live speed used for the collider offset and speedometer. RoadSpeed1 is its
    /// floor on release, and a press lets RoadSpeed climb to 50 above that floor. SpeedHandle
    /// raises the floor in steps of 10 up to 230.
    /// </summary>
    public float RoadSpeed = 10f, RoadSpeed1 = 10f;
    /// <summary>
    /// CarSpeed moves every car outside per-car mode. CarSpeed1 is the ceiling that the press and
    /// release steps climb towards, and SpeedHandle raises it by 5 up to 135.
    /// </summary>
    public float CarSpeed = 2f, CarSpeed1 = 25f;
    private float y, z;
    public float carPos;
    public float[] x_pos;
    public BikeMove BM;
    float RandomSpeed;
    /// <summary>
    /// Set on the first held frame after a release so the boost animation restarts only once per
    /// press; cleared on release.
    /// </summary>
    public bool touchScreen1;
    /// <summary>
    /// When true, each car coroutine uses its own speed gated by its overlap flag instead of the
    /// shared CarSpeed.
    /// </summary>
    public bool touchScreen2;
    /// <summary>
    /// Set once TimerCar runs out during a release, which sends the cars back to the shared
    /// CarSpeed.
    /// </summary>
    bool touchScreen;
    public float car0_Pos = 300f;
    /// <summary>
    /// Bounds for the values Update redraws every driving frame: carPos falls between 200 and 1600,
    /// car0_Pos between 100 and 200.
    /// </summary>
    private float carPosMin = 200, carPosMax = 1600, car0PosMin = 100;
    public float a1 = 200, b1 = 300;
    private float car0PosMax = 200;
    public string[] AllScene;
    public GameObject HomePanel, PausePanel;
    public Vector3[] carTransfer;
    private float Speed_Handle;
    public GameObject speedUp;
    public Animator myAnimator;
    public Text SpeedText;
    public ParticleSystem[] ps;
    public HandleCharacter HC;
    public IgnoreCarCollision IC;
    private int currentMoreAppIndex;
    public float distance;
    public SpeedoMeter SM;
    public ProgressBarHandle PB;
    public GameObject One_One, Two_Two, Three_Three;
    public GameObject[] CityCompo;
    public GameObject[] RiverCompo;
    public GameObject[] LandCompo;
    float screenRatio;
    /// <summary>
    /// Mirrors the camera button's pressed state through cam(); TouchScreen reads it.
    /// </summary>
    bool cameraBtnPressed;

    /// <summary>
    /// Chooses a canvas by the ratio of height to width. Every reference below is then fetched by
    /// child index, so both canvases must keep the same child order: 0 right UI, 1 left UI, 2
    /// speedometer, 4 round, 5 progress bar, 6 score, 7 game over, 8 camera button, 9 pause, 10
    /// pause panel, 11 loader, 12 and 13 countdown texts, 14 bonus, 15 quit text.
    /// </summary>
    void Awake()
    {
        screenRatio = (float)Screen.height / Screen.width;
        print("WIdth .." + screenRatio);
        Instance = this;


        // Example: a 1536x2048 screen gives 1.33 and uses the iPad canvas, while 1080x1920 gives
        // 1.78 and uses the iPhone canvas.
        if (screenRatio <= 1.4f)
        {
            IphoneCanvas.gameObject.SetActive(false);
            IpadCanvas.gameObject.SetActive(true);
            cameraBtn = IpadCanvas.transform.GetChild(8).GetComponent<UnityEngine.UI.Button>();
            SpeedoMeter = IpadCanvas.transform.GetChild(2).gameObject;
            Score = IpadCanvas.transform.GetChild(6).GetComponent<UnityEngine.UI.Image>();
            Progressbar = IpadCanvas.transform.GetChild(5).gameObject;
            rightUi = IpadCanvas.transform.GetChild(0).gameObject;
            Round = IpadCanvas.transform.GetChild(4).gameObject;
            PauseBtn = IpadCanvas.transform.GetChild(9).gameObject;
            LeftUi = IpadCanvas.transform.GetChild(1).gameObject; //Left Ui
            thisSpeedo = SpeedoMeter.transform.GetChild(0).gameObject;
            PB = Progressbar.gameObject.transform.GetChild(1).GetComponent<ProgressBarHandle>();
            // BM must already be assigned in the Inspector, because these lines write its
            // ScoreText, LoaderPanel and GameOverPanel.
            BM.ScoreText = Score.gameObject.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>();
            PausePanel = IpadCanvas.gameObject.transform.GetChild(10).gameObject;
            BM.LoaderPanel = IpadCanvas.gameObject.transform.GetChild(11).gameObject; //LoadPandelAni
            // Inside the pause panel, child 4 is the settings panel. Its first child holds the
            // sound button at index 2 and the music button at index 3, and the quit panel is
            // pause-panel child 6.
            SettingPanel = PausePanel.gameObject.transform.GetChild(4).gameObject;
            SoundBtn = SettingPanel.gameObject.transform.GetChild(0).transform.GetChild(2).GetComponent<UnityEngine.UI.Button>();
            MusicBtn = SettingPanel.gameObject.transform.GetChild(0).transform.GetChild(3).GetComponent<UnityEngine.UI.Button>();
            BM.GameOverPanel = IpadCanvas.gameObject.transform.GetChild(7).gameObject;
            BonusPt = IpadCanvas.gameObject.transform.GetChild(14).gameObject;
            GetRedyText = IpadCanvas.gameObject.transform.GetChild(12).GetComponent<UnityEngine.UI.Text>();
            countdownnum = IpadCanvas.gameObject.transform.GetChild(13).GetComponent<UnityEngine.UI.Text>();
            Quit_Panel = PausePanel.transform.GetChild(6).gameObject;
            QuitTExt = IpadCanvas.transform.GetChild(15).gameObject;

        }
        else
        {
            IphoneCanvas.gameObject.SetActive(true);
            IpadCanvas.gameObject.SetActive(false);
            cameraBtn = IphoneCanvas.transform.GetChild(8).GetComponent<UnityEngine.UI.Button>();
            SpeedoMeter = IphoneCanvas.transform.GetChild(2).gameObject;
            Score = IphoneCanvas.transform.GetChild(6).GetComponent<UnityEngine.UI.Image>();
            Progressbar = IphoneCanvas.transform.GetChild(5).gameObject;
            rightUi = IphoneCanvas.transform.GetChild(0).gameObject;
            Round = IphoneCanvas.transform.GetChild(4).gameObject;
            PauseBtn = IphoneCanvas.transform.GetChild(9).gameObject;
            LeftUi = IphoneCanvas.transform.GetChild(1).gameObject; //Left Ui
            thisSpeedo = SpeedoMeter.transform.GetChild(0).gameObject;
            PB = Progressbar.gameObject.transform.GetChild(1).GetComponent<ProgressBarHandle>();
            BM.ScoreText = Score.gameObject.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>();
            PausePanel = IphoneCanvas.gameObject.transform.GetChild(10).gameObject;
            BM.LoaderPanel = IphoneCanvas.gameObject.transform.GetChild(11).gameObject; //LoadPandelAni
            SettingPanel = PausePanel.gameObject.transform.GetChild(4).gameObject;
            SoundBtn = SettingPanel.gameObject.transform.GetChild(0).transform.GetChild(2).GetComponent<UnityEngine.UI.Button>();
            MusicBtn = SettingPanel.gameObject.transform.GetChild(0).transform.GetChild(3).GetComponent<UnityEngine.UI.Button>();
            BM.GameOverPanel = IphoneCanvas.gameObject.transform.GetChild(7).gameObject;
            BonusPt = IphoneCanvas.gameObject.transform.GetChild(14).gameObject;
            GetRedyText = IphoneCanvas.gameObject.transform.GetChild(12).GetComponent<UnityEngine.UI.Text>();
            countdownnum = IphoneCanvas.gameObject.transform.GetChild(13).GetComponent<UnityEngine.UI.Text>();
            Quit_Panel = PausePanel.transform.GetChild(6).gameObject;
            QuitTExt = IphoneCanvas.transform.GetChild(15).gameObject;
        }
    }

    /// <summary>
    /// Restores the saved settings, starts the countdown, shows the race UI and launches the speed
    /// and traffic coroutines.
    /// </summary>
    void Start()
    {
        // Resumes the rotation through the "more apps" links from where CheckConnectionForMoreApps
        // last saved it.
        currentMoreAppIndex = PlayerPrefs.GetInt("index", 0);
        string[] userIds = { Social.localUser.id };
        lb.id = "YOUR_LEADERBOARD_ID";
        lb.SetUserFilter(userIds);
        // LoadScores finishes asynchronously. highscore_from_leader stays 0 until the callback
        // reports success, and then holds the local user's value cast through int.
        lb.LoadScores(success =>
        {
            if (success)
            {
                // The local user's score is stored in lb.localUserScore.
                highscore_from_leader = (int)lb.localUserScore.value;
                Debug.LogFormat("User score in leaderboard: {0}", highscore_from_leader);
            }
            else
                Debug.Log("Error retrieving leaderboard");
        });




        SoundOnOff = PlayerPrefs.GetInt("Sound", 0);
        MusicOnOff = PlayerPrefs.GetInt("Music", 0);



        TimerCar = 10.0f;
        MusicOnOff = PlayerPrefs.GetInt("Music", 0);
        SoundOnOff = PlayerPrefs.GetInt("Sound", 0);
        // A stored flag of 0 means on. In that case both audioSource and the AudioSource on this
        // object start playing, and the button shows sprite 0.
        if (MusicOnOff == 0)
        {
            MusicBtn.GetComponent<Image>().sprite = OnOffbtn[0];
            audioSource.clip = BackGroundSound;
            audioSource.loop = true;
            audioSource.volume = 0.3f;
            audioSource.Play();
            gameObject.GetComponent<AudioSource>().Play();
        }


        else
        {
            MusicBtn.GetComponent<Image>().sprite = OnOffbtn[1];
            audioSource.Stop();
        }

        if (SoundOnOff == 0)
        {
            SoundBtn.GetComponent<Image>().sprite = OnOffbtn[0];

        }
        else
        {
            SoundBtn.GetComponent<Image>().sprite = OnOffbtn[1];

        }

        // Starts at 10; each active SpeedHandle cycle adds 10.
        Bonus = 10;

        // Reads BikeSelection, which defaults to 0. Any stored value other than 0 or 1 selects the
        // third body, so allBikeBody needs at least three entries.
        BikeBodyIndex = PlayerPrefs.GetInt("BikeSelection");
        foreach (var item in allBikeBody)
        {
            if (BikeBodyIndex == 0)
            {
                allBikeBody[0].gameObject.SetActive(true);
                allBikeBody[1].gameObject.SetActive(false);
                allBikeBody[2].gameObject.SetActive(false);
                Bike = allBikeBody[0].gameObject; //  Main BikeObject
            }


            else if (BikeBodyIndex == 1)
            {
                allBikeBody[0].gameObject.SetActive(false);
                allBikeBody[1].gameObject.SetActive(true);
                allBikeBody[2].gameObject.SetActive(false);
                Bike = allBikeBody[1].gameObject; //  Main BikeObject
            }

            else
            {
                allBikeBody[0].gameObject.SetActive(false);
                allBikeBody[1].gameObject.SetActive(false);
                allBikeBody[2].gameObject.SetActive(true);
                Bike = allBikeBody[2].gameObject;
            }
        }

        // The countdown keeps showCountdown true for four seconds and Update skips driving until
        // then. The car coroutines started below do not check it, so during the countdown they
        // already move at CarSpeed.
        StartCoroutine(getReady());

        cameraBtn.gameObject.SetActive(true);
        SpeedoMeter.gameObject.SetActive(true);
        Score.gameObject.SetActive(true);
        Progressbar.gameObject.SetActive(true);
        rightUi.gameObject.SetActive(true);
        Round.gameObject.SetActive(true);
        PauseBtn.gameObject.SetActive(true);
        LeftUi.gameObject.SetActive(true);
        BM.LoaderPanel.gameObject.SetActive(false);
        // Restores normal time, since Pause sets the time scale to 0 and every coroutine wait here
        // uses scaled time.
        Time.timeScale = 1;

        // Collected once at this point, so the array holds only lights tagged StreetLight when
        // Start runs.
        AllStreetLight = GameObject.FindGameObjectsWithTag("StreetLight");
        StartCoroutine(SpeedHandle());
        StartCoroutine(Car1Controller());
        StartCoroutine(Car2Controller());
        StartCoroutine(Car3Controller());
        StartCoroutine(Car4Controller());
        StartCoroutine(Car5Controller());
        StartCoroutine(Car6Controller());
        StartCoroutine(Car7Controller());
        StartCoroutine(Car8Controller());
        StartCoroutine(Car9Controller());
        StartCoroutine(Car10Controller());


    }

    /// <summary>
    /// Runs after each frame. Outside per-car mode it moves car1 along its local negative z by
    /// CarSpeed times deltaTime, so a negative CarSpeed after a crash moves it the other way. In
    /// per-car mode it moves at Car1Speed only while IgnoreCarCollision.instance reports
    /// CarOverLap1, and otherwise holds still. Example: CarSpeed 25 at 60 fps gives about 0.42
    /// units per frame. deltaTime is 0 while paused, so the car stops.
    /// </summary>
    IEnumerator Car1Controller()
    {

        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (touchScreen2)
            {
                
                if (IgnoreCarCollision.instance.CarOverLap1)
                {
                    car1.transform.Translate(0, 0, -Car1Speed * Time.deltaTime);
                }
                else
                {
                    car1.transform.Translate(0, 0, 0);
                }
            }
            else
            {
                car1.transform.Translate(0, 0, -CarSpeed * Time.deltaTime);
            }
        }
    }
    /// <summary>
    /// Same pattern as Car1Controller for car2, using Car2Speed and CarOverLap2.
    /// </summary>
    IEnumerator Car2Controller()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (touchScreen2)
            {

                if (IgnoreCarCollision.instance.CarOverLap2)
                {
                    car2.transform.Translate(0, 0, -Car2Speed * Time.deltaTime);
                }
                else
                {
                    car2.transform.Translate(0, 0, 0);
                }
            }
            else
            {
                car2.transform.Translate(0, 0, -CarSpeed * Time.deltaTime);
            }
        }
    }
    /// <summary>
    /// Same pattern as Car1Controller for car3, using Car3Speed and CarOverLap3.
    /// </summary>
    IEnumerator Car3Controller()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (touchScreen2)
            {

                if (IgnoreCarCollision.instance.CarOverLap3)
                {
                    car3.transform.Translate(0, 0, -Car3Speed * Time.deltaTime);
                }
                else
                {
                    car3.transform.Translate(0, 0, 0);
                }
            }
            else
            {
                car3.transform.Translate(0, 0, -CarSpeed * Time.deltaTime);
            }
        }
    }
    /// <summary>
    /// Same pattern as Car1Controller for car4, using Car4Speed and CarOverLap4.
    /// </summary>
    IEnumerator Car4Controller()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (touchScreen2)
            {

                if (IgnoreCarCollision.instance.CarOverLap4)
                {
                    car4.transform.Translate(0, 0, -Car4Speed * Time.deltaTime);
                }
                else
                {
                    car4.transform.Translate(0, 0, 0);
                }
            }
            else
            {
                car4.transform.Translate(0, 0, -CarSpeed * Time.deltaTime);
            }
        }
    }
    /// <summary>
    /// Same pattern as Car1Controller for car5, using Car5Speed and CarOverLap5.
    /// </summary>
    IEnumerator Car5Controller()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (touchScreen2)
            {

                if (IgnoreCarCollision.instance.CarOverLap5)
                {
                    car5.transform.Translate(0, 0, -Car5Speed * Time.deltaTime);

                }
                else
                {
                    car5.transform.Translate(0, 0, 0);
                }
            }
            else
            {
                car5.transform.Translate(0, 0, -CarSpeed * Time.deltaTime);
            }
        }
    }
    /// <summary>
    /// Same pattern as Car1Controller for car6, using Car6Speed and CarOverLap6.
    /// </summary>
    IEnumerator Car6Controller()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (touchScreen2)
            {

                if (IgnoreCarCollision.instance.CarOverLap6)
                {
                    car6.transform.Translate(0, 0, -Car6Speed * Time.deltaTime);
                }
                else
                {
                    car6.transform.Translate(0, 0, 0);
                }
            }
            else
            {
                car6.transform.Translate(0, 0, -CarSpeed * Time.deltaTime);
            }
        }
    }
    /// <summary>
    /// Same pattern as Car1Controller for car7, using Car7Speed and CarOverLap7.
    /// </summary>
    IEnumerator Car7Controller()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (touchScreen2)
            {

                if (IgnoreCarCollision.instance.CarOverLap7)
                {
                    car7.transform.Translate(0, 0, -Car7Speed * Time.deltaTime);
                }
                else
                {
                    car7.transform.Translate(0, 0, 0);
                }
            }
            else
            {
                car7.transform.Translate(0, 0, -CarSpeed * Time.deltaTime);
            }
        }
    }
    /// <summary>
    /// Same pattern as Car1Controller for car8, using Car8Speed and CarOverLap8.
    /// </summary>
    IEnumerator Car8Controller()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (touchScreen2)
            {

                if (IgnoreCarCollision.instance.CarOverLap8)
                {
                    car8.transform.Translate(0, 0, -Car8Speed * Time.deltaTime);
                }
                else
                {
                    car8.transform.Translate(0, 0, 0);
                }
            }
            else
            {
                car8.transform.Translate(0, 0, -CarSpeed * Time.deltaTime);
            }
        }
    }
    /// <summary>
    /// Same pattern as Car1Controller for car9, using Car9Speed and CarOverLap9.
    /// </summary>
    IEnumerator Car9Controller()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (touchScreen2)
            {
                if (IgnoreCarCollision.instance.CarOverLap9)
                {
                    car9.transform.Translate(0, 0, -Car9Speed * Time.deltaTime);
                }
                else
                {
                    car9.transform.Translate(0, 0, 0);
                }
            }
            else
            {
                car9.transform.Translate(0, 0, -CarSpeed * Time.deltaTime);
            }
        }
    }
    /// <summary>
    /// Same pattern as Car1Controller for car10, using Car10Speed and CarOverLap10.
    /// </summary>
    IEnumerator Car10Controller()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (touchScreen2)
            {

                if (IgnoreCarCollision.instance.CarOverLap10)
                {
                    car10.transform.Translate(0, 0, -Car10Speed * Time.deltaTime);
                }
                else
                {
                    car10.transform.Translate(0, 0, 0);
                }
            }
            else
            {
                car10.transform.Translate(0, 0, -CarSpeed * Time.deltaTime);
            }
        }
    }


    /// <summary>
    /// Closes the Escape window after three seconds. The wait uses scaled time, so it stalls while
    /// the game is paused.
    /// </summary>
    IEnumerator WaitForQuitApplication()
    {
        yield return new WaitForSeconds(3);
        QuitTExt.gameObject.SetActive(false);
        allowtoquit = false;

    }



    void Update()
    {

        // Escape is ignored while paused. The first press shows the quit text and opens a
        // three-second window, and a second press inside that window quits.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Time.timeScale != 0)
            {
                if (allowtoquit)
                {
                    Application.Quit();
                    
                }
                else
                {
                    allowtoquit = true;
                    QuitTExt.gameObject.SetActive(true);
                    StartCoroutine(WaitForQuitApplication());
                }

            }

        }

        // Keeps the quit hint hidden for as long as the game is paused.
        if (Time.timeScale == 0)
        {
            QuitTExt.gameObject.SetActive(false);
        }
        // Driving runs only after the countdown has ended and while playf is set; Pause clears
        // playf and Resume sets it again.
        if (showCountdown == false && playf)
        {
            TouchScreen();
            newPos = BM.gameObject.transform.position;
            // Places the bottom collider at the bike's z plus one frame of road travel and keeps
            // its own x and y. Example: bike at z 100, RoadSpeed 60, deltaTime 0.02 gives z 101.2.
            newPos.z += RoadSpeed * Time.deltaTime;
            BottomColliderObject.transform.position = new Vector3(BottomColliderObject.transform.position.x, BottomColliderObject.transform.position.y, newPos.z);
            carPos = UnityEngine.Random.Range(carPosMin, carPosMax);
            car0_Pos = UnityEngine.Random.Range(car0PosMin, car0PosMax);
            SpeedText.text = RoadSpeed.ToString();
            // Drives the needle over a speed range of 0 to 280.
            showSpeed(RoadSpeed, 0, 280);
        }
    }

    /// <summary>
    /// Per-frame input step with three exclusive cases: crash, held press and release. Speed and
    /// timer steps here are applied per frame, not per second, so how fast the limits are reached
    /// depends on frame rate.
    /// </summary>
    void TouchScreen()
    {
        // After a crash, the boost level and multiplier text reset and all particle emission
        // stops. CarSpeed drops by 25 per frame to a floor of -25 (25, 0, -25), which reverses the
        // traffic, and RoadSpeed is left unchanged.
        if (BM.crash)
        {
            PB.BoostFlag = "0";
            PB.ScoreBoost.text = "x 0";
            touchScreen2 = false;
            CarSpeed -= 25f;
            // Pulls the boost bar's right edge back and freezes its animator, the same reset the
            // release branch performs.
            PB.gameObject.GetComponent<RectTransform>().offsetMax = new Vector3(-495, 8.18f);
            PB.gameObject.GetComponent<Animator>().enabled = false;
            if (CarSpeed <= -25f)
            {
                CarSpeed = -25f;
            }
            foreach (var item in ps)
            {
                ParticleSystem.EmissionModule em = item.emission;
                em.enabled = false;
            }
           
        }
        else if (Input.GetMouseButton(0))
        {
            // While cam() has set cameraBtnPressed, a held press returns at once. Speed, score and
            // sound are left untouched, and the release branch does not run that frame either.
            if (cameraBtnPressed == true)
                return;

                TimerCar = 10.0f;

                if (audioSource_Bike_sound_cont.isPlaying)
                {
                    audioSource_Bike_sound_cont.Stop();
                }
                // Holding cancels any release timeout, so the next release starts in per-car mode
                // again.
                touchScreen = false;
                // Only the first held frame after a release sets the multiplier text and restarts
                // the bike's own boost animation from time 0.
                if (touchScreen1 == false)
                {
                    PB.gameObject.GetComponent<Animator>().enabled = true;
                    PB.ScoreBoost.text = "x 1";
                    if (BikeBodyIndex == 0)
                    {
                        PB.gameObject.GetComponent<Animator>().Play("BoostAniForBike_1", -1, 0f);
                    }
                    else if (BikeBodyIndex == 1)
                    {
                        PB.gameObject.GetComponent<Animator>().Play("BoostAniForBike_2", -1, 0f);
                    }
                    else
                    {
                        PB.gameObject.GetComponent<Animator>().Play("BoostAniForBike_3", -1, 0f);
                    }
                    touchScreen1 = true;
                }

                // With sound on, the first clip plays once during the first 33 seconds of held
                // time; after that the second clip replays every 7.25 seconds of held time.
                // Example: a 40-second hold plays the first clip at the start and the second clip
                // at 33 s and again near 40.25 s.
                if (SoundOnOff == 0)
                {
                    if (BikeStartRacing <= 0)
                    {
                        if (RestartAudioTime <= 0)
                        {
                            RestartAudioTime = 7.25f;
                            audioSource_Bike_accelarator1.PlayOneShot(Bikeaccelarator1);
                        }
                        else
                        {
                            RestartAudioTime -= Time.deltaTime;
                        }
                    }
                    else
                    {
                        if (Bike_Acc == false)
                        {
                            audioSource_Bike_accelarator.PlayOneShot(Bikeaccelarator);
                            Bike_Acc = true;
                        }
                        BikeStartRacing -= Time.deltaTime;
                    }
                }


                // While holding, cars use the shared CarSpeed.
                touchScreen2 = false;
                // Turns on exhaust emission for the chosen bike: ps[0] and ps[1] for bike 0, ps[2]
                // for bike 1, and ps[3] and ps[4] otherwise. The third bike needs ps to hold at
                // least five entries, and an empty ps skips the loop.
                for (int i = 0; i < ps.Length; i++)
                {
                    if (BikeBodyIndex == 0)
                    {
                        em = ps[0].emission;
                        em.enabled = true;
                        em1 = ps[1].emission;
                        em1.enabled = true;
                    }
                    else if (BikeBodyIndex == 1)
                    {
                        em1 = ps[2].emission;
                        em1.enabled = true;
                    }
                    else
                    {
                        em = ps[3].emission;
                        em.enabled = true;
                        em1 = ps[4].emission;
                        em1.enabled = true;
                    }

                }

                // RoadSpeed gains 5 per held frame up to 50 above RoadSpeed1. Example: with
                // RoadSpeed1 at 10 it goes 10, 15 and so on to 60, and any higher value is pulled
                // back to 60.
                if (RoadSpeed >= 50 + RoadSpeed1)
                {
                    RoadSpeed = 50 + RoadSpeed1;
                }
                else
                {
                    RoadSpeed += 5f;
                }


                // CarSpeed gains 0.5 per held frame until it reaches CarSpeed1, then is held
                // there.
                if (CarSpeed >= CarSpeed1)
                {
                    CarSpeed = CarSpeed1;
                }
                else
                {
                    CarSpeed += 0.5f;
                }


                // Each held frame adds the boost level plus one, capped per bike. BoostFlag "2"
                // gives +3 on any bike, while "6" gives +5 on bike 0 and +7 on bikes 1 and 2. Any
                // string outside the listed ones falls to the cap of 5, 7 or 10.
                if (BikeBodyIndex == 0)
                {
                    if (PB.BoostFlag == "0")
                    {
                        BM.Score += 1;
                    }
                    else if (PB.BoostFlag == "1")
                    {
                        BM.Score += 2;
                    }
                    else if (PB.BoostFlag == "2")
                    {
                        BM.Score += 3;
                    }
                    else if (PB.BoostFlag == "3")
                    {
                        BM.Score += 4;
                    }
                    else
                    {
                        BM.Score += 5;
                    }
                }

                else if (BikeBodyIndex == 1)
                {
                    if (PB.BoostFlag == "0")
                    {
                        BM.Score += 1;
                    }
                    else if (PB.BoostFlag == "1")
                    {
                        BM.Score += 2;
                    }
                    else if (PB.BoostFlag == "2")
                    {
                        BM.Score += 3;
                    }
                    else if (PB.BoostFlag == "3")
                    {
                        BM.Score += 4;
                    }
                    else if (PB.BoostFlag == "4")
                    {
                        BM.Score += 5;
                    }
                    else if (PB.BoostFlag == "5")
                    {
                        BM.Score += 6;
                    }
                    else
                    {
                        BM.Score += 7;
                    }
                }
                else
                {
                    if (PB.BoostFlag == "0")
                    {
                        BM.Score += 1;
                    }
                    else if (PB.BoostFlag == "1")
                    {
                        BM.Score += 2;
                    }
                    else if (PB.BoostFlag == "2")
                    {
                        BM.Score += 3;
                    }
                    else if (PB.BoostFlag == "3")
                    {
                        BM.Score += 4;
                    }
                    else if (PB.BoostFlag == "4")
                    {
                        BM.Score += 5;
                    }
                    else if (PB.BoostFlag == "5")
                    {
                        BM.Score += 6;
                    }
                    else if (PB.BoostFlag == "6")
                    {
                        BM.Score += 7;
                    }
                    else if (PB.BoostFlag == "7")
                    {
                        BM.Score += 8;
                    }
                    else if (PB.BoostFlag == "8")
                    {
                        BM.Score += 9;
                    }
                    else
                    {
                        BM.Score += 10;
                    }
                }

        }
        else
        {
            // A release resets both audio timers, so the next press starts again with the first
            // accelerator clip.
            RestartAudioTime = 0;
            BikeStartRacing = 33f;
            Bike_Acc = false;
            if (!audioSource_Bike_sound_cont.isPlaying)
            {
                if (SoundOnOff == 0)
                {
                    audioSource_Bike_sound_cont.Play();
                }
            }
            audioSource_Bike_accelarator.Stop();
            audioSource_Bike_accelarator1.Stop();
            // A release drops the boost back to level 0 and the text to "x 1"; the score still
            // gains 1 per released frame.
            PB.BoostFlag = "0";
            PB.ScoreMultiply = "x 1";
            PB.ScoreBoost.text = PB.ScoreMultiply;
            BM.Score++;
            foreach (var item in ps)
            {
                em = item.emission;
                em.enabled = false;
            }
            // RoadSpeed loses 1 per released frame down to RoadSpeed1. Example: from 60 with a
            // floor of 10 it takes 50 frames.
            RoadSpeed--;
            if (RoadSpeed <= RoadSpeed1)
            {
                RoadSpeed = RoadSpeed1;
            }
            // After the release timeout, cars stay on the shared speed and CarSpeed creeps up by
            // 0.1 per frame towards CarSpeed1.
            if (touchScreen)
            {
                touchScreen2 = false;
                if (CarSpeed >= CarSpeed1)
                {
                    CarSpeed = CarSpeed1;
                }
                else
                {
                    CarSpeed += 0.1f;
                }
            }
            else
            {
                // Until the timeout, traffic is in per-car mode. The first released frame also
                // resets the boost bar once.
                touchScreen2 = true;

                if (touchScreen1)
                {
                    PB.gameObject.GetComponent<RectTransform>().offsetMax = new Vector3(-495, 8.18f);
                    PB.gameObject.GetComponent<Animator>().enabled = false;
                    touchScreen1 = false;
                }
                // At 60 fps the 10-second timer runs out after about 600 released frames.
                TimerCar -= Time.deltaTime;
                if (TimerCar <= 0)
                {
                    touchScreen = true;
                }
                // A CarSpeed at or below CarSpeed1 after the 0.1 step snaps to 0: with CarSpeed1
                // at 25, a CarSpeed of 25 becomes 24.9 and then 0. Only a value more than 0.1
                // above CarSpeed1 steps down gradually.
                CarSpeed -= 0.1f;
                if (CarSpeed <= CarSpeed1)
                {
                    CarSpeed = 0;
                }

            }
        }
    }

    /// <summary>
    /// Replays the second accelerator clip every 3.78 seconds of scaled time while touchScreen1
    /// stays true. The flag is checked only between waits, so a replay can start up to 3.78 seconds
    /// after it clears.
    /// </summary>
    IEnumerator RestartAudio(bool flag)
    {
        while (touchScreen1==true)
        {
            print("Continue...................");
            audioSource_Bike_accelarator1.PlayOneShot(Bikeaccelarator1);
            yield return new WaitForSeconds(3.78f);
        }
    }

    /// <summary>
    /// Called with the camera button's pressed state; TouchScreen reads the stored value.
    /// </summary>
    public void cam(bool pressed)
    {
        cameraBtnPressed = pressed;
    }







    /// <summary>
    /// Wakes every 25 seconds and, while riding without a crash, raises speeds and Bonus and then
    /// waits 2 more seconds. An active cycle therefore lasts 27 seconds, and a skipped one 25.
    /// </summary>
    IEnumerator SpeedHandle()
    {
        while (true)
        {
            yield return new WaitForSeconds(25f);
            if (BM.crash == false && playf)
            {
                // RoadSpeed and CarSpeed gain only while below 230 and 135, and are not clamped
                // afterwards, so 225 becomes 235 and 133 becomes 138.
                if (RoadSpeed >= 230)
                {

                }
                else
                {
                    RoadSpeed = RoadSpeed + 10;
                }

                // The floors are clamped. With the field defaults of 10 and 25, RoadSpeed1 reaches
                // 230 and CarSpeed1 reaches 135 after 22 active cycles.
                if (RoadSpeed1 >= 230)
                {
                    RoadSpeed1 = 230;
                }
                else
                {
                    RoadSpeed1 = RoadSpeed1 + 10;
                }


                if (CarSpeed >= 135)
                {

                }
                else
                {
                    CarSpeed = CarSpeed + 5f;
                }

                if (CarSpeed1 >= 135)
                {
                    CarSpeed1 = 135;
                }
                else
                {
                    CarSpeed1 = CarSpeed1 + 5f;
                }

                Bonus = Bonus + 10;
                yield return new WaitForSeconds(2f);
            }
        }
    }


    /// <summary>
    /// Leaves the showroom for the race view: it restores time, switches to Camera1, shows the race
    /// UI and city, and runs the countdown again before driving resumes.
    /// </summary>
    public void Play()
    {
        CameraMove = true;
        Time.timeScale = 1;
        DirectionLight.gameObject.SetActive(true);
        SelectMoto_F = false;
        cameraBtn.gameObject.SetActive(true);
        SpeedoMeter.gameObject.SetActive(true);
        Score.gameObject.SetActive(true);
        Progressbar.gameObject.SetActive(true);
        rightUi.gameObject.SetActive(true);
        Round.gameObject.SetActive(true);
        PauseBtn.gameObject.SetActive(true);
        LeftUi.gameObject.SetActive(true);
        ShowRoom.gameObject.SetActive(false);
        Sky.gameObject.SetActive(true);
        SelectMotoPanel.gameObject.SetActive(false);
        HomePanel.gameObject.SetActive(false);
        Camera1.gameObject.SetActive(true);
        Camera2.gameObject.SetActive(false);
        City_obj.gameObject.SetActive(true);
        BM.transform.GetChild(0).gameObject.SetActive(true);
        HomePanel.gameObject.SetActive(false);
        StartCoroutine(getReady());
    }

    /// <summary>
    /// Freezes the game by setting the time scale to 0, which also stalls every scaled wait such as
    /// the countdown. It stops the looping bike sounds, pauses the start and countdown audio, and
    /// hides countdown texts that are showing.
    /// </summary>
    public void Pause()
    {
        if (showCountdown == true)
        {
            GetRedyText.gameObject.SetActive(false);
            countdownnum.gameObject.SetActive(false);
        }
        btnClickSound();
        audioSource_Bike_accelarator.Stop();
        audioSource_Bike_accelarator1.Stop();
        audioSource_Bike_sound_cont.Stop();
        audioSource_Bike_start.Pause();
        CountDown_AudioSource.Pause();
        Time.timeScale = 0;
        playf = false;
        PausePanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Undoes Pause. With sound on, it restarts the looping bike sound and unpauses the start and
    /// countdown audio; the countdown texts reappear if the countdown was still running.
    /// </summary>
    public void Resume()
    {
        if (showCountdown == true)
        {
            GetRedyText.gameObject.SetActive(true);
            countdownnum.gameObject.SetActive(true);
        }
        btnClickSound();
        if (SoundOnOff == 0)
        {
            audioSource_Bike_sound_cont.clip = BikeSoundcont;
            audioSource_Bike_sound_cont.loop = true;
            audioSource_Bike_sound_cont.Play();
            audioSource_Bike_start.UnPause();
            CountDown_AudioSource.UnPause();
        }
        Time.timeScale = 1;
        playf = true;
        PausePanel.gameObject.SetActive(false);
    }


    /// <summary>
    /// Shows "03", "02", "01" and "GO" one scaled second apart, so the countdown takes four seconds
    /// and freezes while paused.
    /// </summary>
    public System.Collections.IEnumerator getReady()
    {
        showCountdown = true;
        if (SoundOnOff == 0)
        {
            CountDown_AudioSource.Play();
        }
        GetRedyText.gameObject.SetActive(true);
        countdownnum.gameObject.SetActive(true);
        countdownnum.text = "03";
        yield return new WaitForSeconds(1);

        countdownnum.text = "02";
        yield return new WaitForSeconds(1);
        countdownnum.text = "01";

        yield return new WaitForSeconds(1);
        countdownnum.text = "GO";
        yield return new WaitForSeconds(1);
        if (SoundOnOff == 0)
        {

            audioSource_Bike_sound_cont.clip = BikeSoundcont;
            audioSource_Bike_sound_cont.loop = true;
            audioSource_Bike_sound_cont.Play();
        }
        // Clearing showCountdown and setting playf lets Update start driving on the next frame.
        showCountdown = false;
        playf = true;
        GetRedyText.gameObject.SetActive(false);
        countdownnum.gameObject.SetActive(false);
        countdown = string.Empty;
    }

    /// <summary>
    /// Plays the click only when sound is on; the music setting has no effect on it.
    /// </summary>
    public void btnClickSound()
    {
        if (SoundOnOff == 0)
        {
            audioSource_BtnClick.PlayOneShot(Btn_click);
        }
    }

    public void ShowLeaderBoard()
    {
        ShowLeaderboard();
    }

    /// <summary>
    /// Does nothing unless the local user is authenticated. The cast requires the Play Games
    /// platform to be the active social platform, otherwise it throws InvalidCastException.
    /// </summary>
    public static void ShowLeaderboard()
    {
        if (Social.localUser.authenticated)
        {
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
        }
    }

    public static void AuthenticateToGameCenter()
    {
    }

    /// <summary>
    /// Reports only for an authenticated local user; the callback only writes the result and the
    /// score to the log.
    /// </summary>
    public void ReportScore(long score, string leaderboardID)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, leaderboardID, success =>
            {

                if (success) { Debug.Log("Reported score successfully"); }
                else { Debug.Log("Failed to report score"); }
                Debug.Log(success ? "Reported score successfully" : "Failed to report score");
                Debug.Log("New Score:" + score);
            });
        }
    }

    /// <summary>
    /// Switches to the showroom: hides the race UI, sky, city and the first child of the BikeMove
    /// object, shows the selection panel, and views it through Camera2. It also sets the first bike
    /// body's y rotation to this object's y rotation.
    /// </summary>
    public void selectMoto()
    {
        DirectionLight.gameObject.SetActive(false);
        cameraBtn.gameObject.SetActive(false);
        SpeedoMeter.gameObject.SetActive(false);
        Score.gameObject.SetActive(false);
        Progressbar.gameObject.SetActive(false);
        rightUi.gameObject.SetActive(false);
        Round.gameObject.SetActive(false);
        PauseBtn.gameObject.SetActive(false);
        LeftUi.gameObject.SetActive(false);
        SelectMoto_F = true;
        Sky.gameObject.SetActive(false);
        SelectMotoPanel.gameObject.SetActive(true);
        HomePanel.gameObject.SetActive(false);
        Camera1.gameObject.SetActive(false);
        Camera2.gameObject.SetActive(true);
        City_obj.gameObject.SetActive(false);
        BM.transform.GetChild(0).gameObject.SetActive(false);
        ShowRoom.gameObject.SetActive(true);
        allBikeBody[0].transform.rotation = Quaternion.Euler(0.0f, transform.eulerAngles.y, 0.0f);
    }

    /// <summary>
    /// Cycles the shown body forward 0, 1, 2 and back to 0. Only BikeBodyIndex changes here, while
    /// Start reads the stored BikeSelection value.
    /// </summary>
    public void Next()
    {
        Material[] mat = BM.gameObject.transform.GetChild(1).GetChild(1).GetComponent<MeshRenderer>().materials;
        if (BikeBodyIndex == 0)
        {
            allBikeBody[1].SetActive(true);
            allBikeBody[0].SetActive(false);
            // The body being shown takes the hidden body's y rotation, so a showroom turn carries
            // over when switching.
            allBikeBody[1].transform.rotation = Quaternion.Euler(0.0f, allBikeBody[0].transform.eulerAngles.y, 0.0f);
            BikeBodyIndex = 1;
        }
        else if (BikeBodyIndex == 1)
        {
            allBikeBody[1].SetActive(false);
            allBikeBody[2].SetActive(true);
            allBikeBody[2].transform.rotation = Quaternion.Euler(0.0f, allBikeBody[1].transform.eulerAngles.y, 0.0f);
            BikeBodyIndex = 2;
        }
        else
        {
            allBikeBody[2].SetActive(false);
            allBikeBody[0].SetActive(true);
            allBikeBody[0].transform.rotation = Quaternion.Euler(0.0f, allBikeBody[2].transform.eulerAngles.y, 0.0f);
            BikeBodyIndex = 0;
        }
    }

    /// <summary>
    /// Cycles the shown body backward 0, 2, 1 and back to 0, carrying over the y rotation the same
    /// way Next does.
    /// </summary>
    public void Previos()
    {
        Material[] mat = BM.gameObject.transform.GetChild(1).GetChild(1).GetComponent<MeshRenderer>().materials;
        if (BikeBodyIndex == 0)
        {
            allBikeBody[2].SetActive(true);
            allBikeBody[0].SetActive(false);
            allBikeBody[2].transform.rotation = Quaternion.Euler(0.0f, allBikeBody[0].transform.eulerAngles.y, 0.0f);
            BikeBodyIndex = 2;
        }
        else if (BikeBodyIndex == 1)
        {
            allBikeBody[0].SetActive(true);
            allBikeBody[1].SetActive(false);
            allBikeBody[0].transform.rotation = Quaternion.Euler(0.0f, allBikeBody[1].transform.eulerAngles.y, 0.0f);
            BikeBodyIndex = 0;
        }
        else
        {
            allBikeBody[1].SetActive(true);
            allBikeBody[2].SetActive(false);
            allBikeBody[1].transform.rotation = Quaternion.Euler(0.0f, allBikeBody[2].transform.eulerAngles.y, 0.0f);
            BikeBodyIndex = 1;
        }
    }
     
    public void Setting()
    {
        btnClickSound();
        SettingPanel.gameObject.SetActive(true);
    }

    public void CloseSettingPanel()
    {
        btnClickSound();
        SettingPanel.gameObject.SetActive(false);
    }

    public void Rate()
    {
        btnClickSound();
        // The link is built from Application.identifier and opened by link_open after a short
        // delay.
        StartCoroutine(link_open("market://details?id=" + Application.identifier));
    }

    /// <summary>
    /// Acts only when the stored Status is 1, and then checks connectivity before opening a link.
    /// </summary>
    public void More()
    {
        btnClickSound();
        if (PlayerPrefs.GetInt("Status", 0) == 1)
        {
            StartCoroutine(CheckConnectionForMoreApps());
        }
    }
    /// <summary>
    /// Requests a web page only to test the connection. On success it opens the saved link for the
    /// current index, advances the index, wraps it to 0 when it equals more_applinks_len (with
    /// length 3, index 2 goes to 3 and wraps to 0), and saves it under "index".
    /// </summary>
    IEnumerator CheckConnectionForMoreApps()
    {
        WWW www = new WWW("http://www.google.com");
        yield return www;
        if (www.error == null)
        {
            Application.OpenURL(PlayerPrefs.GetString("MoreAppLink" + currentMoreAppIndex, "0"));
            currentMoreAppIndex++;
            if (currentMoreAppIndex == PlayerPrefs.GetInt("more_applinks_len", 0))
            {
                currentMoreAppIndex = 0;
            }
            PlayerPrefs.SetInt("index", currentMoreAppIndex);
        }
        www.Dispose();
    }

    /// <summary>
    /// Forces the time scale to 1 first, because WaitForSeconds uses scaled time and would never
    /// finish while the game is paused.
    /// </summary>
    private IEnumerator link_open(string link)
    {
        Time.timeScale = 1.0f;
        yield return new WaitForSeconds(0.365f);
        print("alex 6" + link);
        Application.OpenURL(link);
    }

    /// <summary>
    /// Toggles the sound flag and saves it under "Sound". The click plays only when turning sound
    /// on, because btnClickSound checks the flag after it is set.
    /// </summary>
    public void SoundOnOffHandle()
    {
        if (SoundOnOff == 0)
        {
            SoundBtn.GetComponent<Image>().sprite = OnOffbtn[1];
            PlayerPrefs.SetInt("Sound", 1);
            SoundOnOff = 1;
        }
        else
        {
            SoundBtn.GetComponent<Image>().sprite = OnOffbtn[0];
            PlayerPrefs.SetInt("Sound", 0);
            SoundOnOff = 0;
            btnClickSound();

        }
    }
    /// <summary>
    /// Toggles music and saves it under "Music". The click follows the sound setting, and only the
    /// AudioSource on this object is stopped or started.
    /// </summary>
    public void MusicOnOffHandle()
    {
        if (MusicOnOff == 0)
        {
            btnClickSound();
            MusicBtn.GetComponent<Image>().sprite = OnOffbtn[1];
            gameObject.GetComponent<AudioSource>().Stop();
            PlayerPrefs.SetInt("Music", 1);
            MusicOnOff = 1;
        }
        else
        {
            btnClickSound();
            MusicBtn.GetComponent<Image>().sprite = OnOffbtn[0];
            audioSource.clip = BackGroundSound;
            audioSource.loop = true;
            gameObject.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("Music", 0);
            MusicOnOff = 0;
        }
    }


    /// <summary>
    /// Maps speed from the min to max range onto the needle angle, clamped at both ends. Example:
    /// speed 140 over 0 to 280 gives t 0.5 and angle 0; speed 60 gives about 46.3 degrees.
    /// </summary>
    public void showSpeed(float speed, float min, float max)
    {
        float angle = Mathf.Lerp(minAngle, maxAngle, Mathf.InverseLerp(min, max, speed));
        thisSpeedo.transform.eulerAngles = new Vector3(0, 0, angle);
    }

    /// <summary>
    /// Opens the quit confirmation inside the pause panel; QUit_YEs quits and Quit_No closes it.
    /// </summary>
    public void Quit_Panel_Show()
    {
        Quit_Panel.gameObject.SetActive(true);
    }

    public void QUit_YEs()
    {
        Application.Quit();
    }

    public void Quit_No()
    {
        Quit_Panel.gameObject.SetActive(false);
    }
}
