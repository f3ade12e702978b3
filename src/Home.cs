/*
 * Runs the main menu: it picks one of two canvases by screen aspect ratio and rebinds every UI
 * reference from fixed child indices, restores the sound, music, high-score and bike settings from
 * PlayerPrefs, and merges the local high score with a Play Games leaderboard score. The player
 * cycles through three bike models, where bike 1 needs a best score of 70000 and bike 2 needs
 * 130000. Start loads the gameplay scene asynchronously while OnGUI draws a progress bar. Awake
 * has to run before Start and before any button handler, because they all use the references Awake
 * assigns. For both Sound and Music, 0 means enabled and 1 means disabled.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using UnityEngine.Networking;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class Home : MonoBehaviour
{

    public GameObject QuitTExt;
    /// <summary>
    /// Set by the first Escape press and cleared by WaitForQuitApplication, so a second press
    /// within that window quits the application.
    /// </summary>
    bool allowtoquit;

    /// <summary>
    /// Copy of the "GameCenter_Login" key; Start only requests authentication when it is 0, and
    /// OnApplicationFocus writes 0 back to the key.
    /// </summary>
    int GameCenter_Login;
    public Canvas IphoneCanvas;
    public Canvas IpadCanvas;
    public GameObject InterNet_panel;
    public static bool GameCenter_error;
    public GameObject GameCenter_error_panel;

    public GameObject SettingPanel;
    public Button SoundBtn;
    public Button MusicBtn;

    /// <summary>
    /// Index 0 is shown when a setting is on (value 0), and index 1 when it is off (value 1).
    /// </summary>
    public Sprite[] OnOffbtn;

    public AudioSource audioSource;
    public AudioSource audioSource1;
    public AudioClip MainMenuSound;
    public AudioClip SelectMotoSound;
    public AudioClip ButtonClick;

    public Button SettingBtn;
    public Sprite[] SoundOnOffbtn;
    /// <summary>
    /// Mirrors the PlayerPrefs "Sound" key; btnClickSound only plays when this is 0.
    /// </summary>
    public int SoundOnOff;
    public int MusicOnOff;

    public Button StartBtn;

    public Image Lock;

    public Text HigherScoreTextNum, colon, ScoreLbl, ScoreNum;
    /// <summary>
    /// Local best score from PlayerPrefs "HighScore"; it is raised to the leaderboard value when
    /// that is higher and compared against the 70000 and 130000 unlock thresholds.
    /// </summary>
    public int HigherScoreNum;

    /// <summary>
    /// Filled only inside LoadScores callbacks, so it stays 0 until a load succeeds and otherwise
    /// holds the result of the last successful load.
    /// </summary>
    public long highscore_from_leader;

    /// <summary>
    /// Indexed directly at 0, 1 and 2, so it must hold at least three models.
    /// </summary>
    public GameObject[] allBikeBody;
    /// <summary>
    /// Model currently on display; BikeSelected is the last unlocked choice that was written to
    /// "BikeSelection".
    /// </summary>
    public int BikeBodyIndex;
    public int BikeSelected;


    public Camera Camera2;
    public Texture2D emptyProgressBar;
    public Texture2D fullProgressBar;
    /// <summary>
    /// Null until Play starts a load; OnGUI draws the progress bar only once this is set.
    /// </summary>
    AsyncOperation async;

    public GameObject Loader;

    /// <summary>
    /// Field initializer, so the object exists from construction; Start assigns its id and user
    /// filter before the first LoadScores call.
    /// </summary>
    ILeaderboard lb = PlayGamesPlatform.Instance.CreateLeaderboard();

    public GameObject HomePanel;
    
    public GameObject SelectMotoPanel;
    private Vector3 startPos;
    private Vector3 endPos;
    public Text Loading;

    float screenRatio;
    public void Awake()
    {

        // Height divided by width in float, because the cast applies before the division. Example:
        // 1536x2048 gives 1.333, which selects the iPad canvas, and 1080x1920 gives 1.778, which
        // selects the iPhone canvas.
        screenRatio =(float) Screen.height/Screen.width;
        print("WIdth .." +screenRatio);
        if (screenRatio <= 1.4f)
        {
           
            IphoneCanvas.gameObject.SetActive(false);
            IpadCanvas.gameObject.SetActive(true);

            // Both canvases are read with the same child indices: 0 loader, 1 home, 2 bike select,
            // 3 internet panel, 4 leaderboard error panel, 5 quit text. Reordering either
            // hierarchy breaks these lookups.
            HomePanel = IpadCanvas.transform.GetChild(1).gameObject;
            SelectMotoPanel = IpadCanvas.transform.GetChild(2).gameObject;

            // Select-panel children are bound by position: 2 start button, 4 high-score text, 5
            // label, 6 colon, 7 threshold number, 9 lock image.
            ScoreNum = SelectMotoPanel.transform.GetChild(7).GetComponent<Text>();
            colon = SelectMotoPanel.transform.GetChild(6).GetComponent<Text>();
            ScoreLbl = SelectMotoPanel.transform.GetChild(5).GetComponent<Text>();
            Lock = SelectMotoPanel.transform.GetChild(9).GetComponent<Image>();
            StartBtn = SelectMotoPanel.transform.GetChild(2).GetComponent<Button>();
            HigherScoreTextNum = SelectMotoPanel.transform.GetChild(4).GetComponent<Text>();

            //for setting
            SettingPanel = HomePanel.transform.GetChild(5).gameObject;
            SoundBtn = SettingPanel.transform.GetChild(0).GetChild(2).GetComponent<Button>();
            MusicBtn = SettingPanel.transform.GetChild(0).GetChild(3).GetComponent<Button>();


            //for loading screen
            Loader = IpadCanvas.transform.GetChild(0).gameObject;
            Loading = Loader.transform.GetChild(0).GetComponent<Text>();



            InterNet_panel = IpadCanvas.transform.GetChild(3).gameObject;
            GameCenter_error_panel = IpadCanvas.transform.GetChild(4).gameObject;
            QuitTExt = IpadCanvas.transform.GetChild(5).gameObject;
        }
        else
        {
            // Same index layout as the iPad branch, read from the iPhone canvas.
            IphoneCanvas.gameObject.SetActive(true);
            IpadCanvas.gameObject.SetActive(false);

            HomePanel = IphoneCanvas.transform.GetChild(1).gameObject;
            SelectMotoPanel = IphoneCanvas.transform.GetChild(2).gameObject;

            ScoreNum = SelectMotoPanel.transform.GetChild(7).GetComponent<Text>();
            colon = SelectMotoPanel.transform.GetChild(6).GetComponent<Text>();
            ScoreLbl = SelectMotoPanel.transform.GetChild(5).GetComponent<Text>();
            Lock = SelectMotoPanel.transform.GetChild(9).GetComponent<Image>();
            StartBtn = SelectMotoPanel.transform.GetChild(2).GetComponent<Button>();
            HigherScoreTextNum = SelectMotoPanel.transform.GetChild(4).GetComponent<Text>();

            //for setting
            SettingPanel = HomePanel.transform.GetChild(5).gameObject;
            SoundBtn = SettingPanel.transform.GetChild(0).GetChild(2).GetComponent<Button>();
            MusicBtn = SettingPanel.transform.GetChild(0).GetChild(3).GetComponent<Button>();


            //for loading screen
            Loader = IphoneCanvas.transform.GetChild(0).gameObject;
            Loading = Loader.transform.GetChild(0).GetComponent<Text>();

            InterNet_panel = IphoneCanvas.transform.GetChild(3).gameObject;
            GameCenter_error_panel = IphoneCanvas.transform.GetChild(4).gameObject;
            QuitTExt = IphoneCanvas.transform.GetChild(5).gameObject;

        }

    }



	void Update(){
		// Two-press exit: the first Escape shows a hint, and a second Escape before the reset
		// coroutine finishes quits.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (allowtoquit) {
				Application.Quit ();
			} else {
				allowtoquit = true;
				QuitTExt.gameObject.SetActive (true);

				StartCoroutine (WaitForQuitApplication ());
			}
		}
	}

	IEnumerator WaitForQuitApplication(){
		// WaitForSeconds counts scaled time, so this delay depends on Time.timeScale, which Start
		// sets to 1.
		yield return new WaitForSeconds (3f);
		QuitTExt.gameObject.SetActive (false);
		allowtoquit = false;
	}



    void Start()
    {

        // A default of 0 means sound and music are both on at first launch.
        SoundOnOff = PlayerPrefs.GetInt("Sound", 0);
        MusicOnOff = PlayerPrefs.GetInt("Music", 0);




        PlayGamesPlatform.DebugLogEnabled = true;
        // Makes Play Games the Social.Active implementation, so the later Social.localUser,
        // Social.ReportScore and the cast in LeaderBoard all go through it.
        PlayGamesPlatform.Activate();

        if (MusicOnOff == 0)
        {

            audioSource.clip = MainMenuSound;
            audioSource.loop = true;
            MusicBtn.GetComponent<Image>().sprite = OnOffbtn[0];
            // The clip is assigned on audioSource, but playback starts through this object's own
            // AudioSource component, so the two are expected to be the same component.
            gameObject.GetComponent<AudioSource>().Play();
        }
        else
        {

            MusicBtn.GetComponent<Image>().sprite = OnOffbtn[1];
            gameObject.GetComponent<AudioSource>().Stop();
        }

        if (SoundOnOff == 0)
        {
            SoundBtn.GetComponent<Image>().sprite = OnOffbtn[0];
        }
        else
        {
            SoundBtn.GetComponent<Image>().sprite = OnOffbtn[1];
        }

        // Restores normal time scale; the quit-hint reset delay depends on it.
        Time.timeScale = 1;


        Loading.text = "LOADING PLEASE WAIT...";


        HigherScoreNum = PlayerPrefs.GetInt("HighScore", 0);
        HigherScoreTextNum.text = HigherScoreNum.ToString();



        BikeBodyIndex = PlayerPrefs.GetInt("BikeSelection", 0);


        string[] userIDS = { Social.localUser.id };

        lb.id = "LEADERBOARD_ID";

        // Restricts the query to the local user, whose entry the callbacks read through
        // localUserScore.
        lb.SetUserFilter(userIDS);

        GameCenter_Login = PlayerPrefs.GetInt("GameCenter_Login", 0);
        print("Application Quit...." + "start.." + GameCenter_Login);
        if (GameCenter_Login == 0)
        {
            // Authentication runs asynchronously, and the LoadScores request below is issued
            // without waiting for it to finish.
            AuthenticateToGameCenter();
        }
        // The callback runs when the leaderboard answers, so the comparison inside it reads the
        // score just loaded.
        lb.LoadScores(success =>
        {
            if (success) {
                // The cast to int truncates leaderboard values outside the int range.
                highscore_from_leader = (int)lb.localUserScore.value;
                Debug.LogFormat("User score in leaderboard: {0}", highscore_from_leader);
            }
            else {
                Debug.Log("Error retrieving leaderboard");
            }

            // The leaderboard wins ties. Example: local 50000 and board 80000 stores 80000; local
            // 90000 and board 80000 reports 90000. After a failed load the board value stays 0, so
            // any positive local score gets reported.
            if (HigherScoreNum <= highscore_from_leader)
            {
                HigherScoreNum = Convert.ToInt32(highscore_from_leader);
                PlayerPrefs.SetInt("HighScore", HigherScoreNum);
            }
            else
            {
                ReportScore(HigherScoreNum, "LEADERBOARD_ID");
            }
        });
    }


    public void Play()
    {
        print("PressHome");

        btnClickSound();
        SelectMotoPanel.gameObject.SetActive(false);
        HomePanel.gameObject.SetActive(false);
        Loader.gameObject.SetActive(true);
        // Normalizes the stored selection: 0 and 1 are kept, and any other value, including
        // negative ones, is stored as 2.
        BikeSelected = PlayerPrefs.GetInt("BikeSelection", 0);
        if (BikeSelected == 0) {
            PlayerPrefs.SetInt ("BikeSelection", 0);
		} else if(BikeSelected == 1){
			PlayerPrefs.SetInt ("BikeSelection", 1);
		} else {
			PlayerPrefs.SetInt ("BikeSelection", 2);
		}
       
        StartCoroutine(LoadALevel(2));  // load the gameplay level
    }

    IEnumerator LoadALevel(int levelIndex)
    {
        // Keeping the operation in a field lets OnGUI read its progress on every GUI pass.
        async = Application.LoadLevelAsync(levelIndex);
        yield return async;
    }

    void OnGUI()
    {
        // Re-centers the loading text horizontally at y = 140 on every GUI event, so it follows
        // changes in screen size.
        Loading.GetComponent<RectTransform>().position = new Vector3(Screen.width / 2, 140, 0);

        if (async != null)
        {
            GUI.DrawTexture(new Rect(0, Screen.height - 75, Screen.width, 50), emptyProgressBar);
            // The filled width scales with progress. Example: at a width of 1080 and progress
            // 0.45, the bar is 486 pixels wide.
            GUI.DrawTexture(new Rect(0, Screen.height - 100, Screen.width * async.progress, 30), fullProgressBar);
        }


    }

    public void SelelctMoto()
    {

        //interstitial ad
         GoogleMobileAdsDemoScript.Instance.ShowInterstitial(0);

        // This load finishes later, so the comparison below uses highscore_from_leader from an
        // earlier successful load (for example, the one started in Start), not from this one.
        lb.LoadScores(success =>
        {
            if (success) {
                highscore_from_leader = (int)lb.localUserScore.value;
                Debug.LogFormat("User score in leaderboard: {0}", highscore_from_leader);
            }
            else {
                Debug.Log("Error retrieving leaderboard");
            }
        });


        btnClickSound();
        if (MusicOnOff == 0)
        {

            audioSource.clip = SelectMotoSound;
            audioSource.loop = true;

            gameObject.GetComponent<AudioSource>().Play();
        }

        HomePanel.gameObject.SetActive(false);
        SelectMotoPanel.gameObject.SetActive(true);




        HigherScoreNum = PlayerPrefs.GetInt("HighScore", 0);
        print("HigherScoreNum.." + HigherScoreNum);
        print("highscore_from_leader.." + highscore_from_leader);
        // Strictly less-than here, unlike Start: an equal leaderboard score leads to reporting the
        // local score instead of rewriting PlayerPrefs.
        if (HigherScoreNum < highscore_from_leader)
        {
            HigherScoreNum = Convert.ToInt32(highscore_from_leader);
            PlayerPrefs.SetInt("HighScore", HigherScoreNum);
        }
        else
        {
            ReportScore(HigherScoreNum, "LEADERBOARD_ID");
        }

        HigherScoreTextNum.text = HigherScoreNum.ToString();



        BikeBodyIndex = PlayerPrefs.GetInt("BikeSelection", 0);
        // Sets up the display for the saved selection. Bike 0 is always playable; the others show
        // the lock, the threshold and the label until the best score reaches it.
        if (BikeBodyIndex == 0)
        {
            allBikeBody[0].SetActive(true);
            allBikeBody[1].SetActive(false);
            allBikeBody[2].SetActive(false);

            StartBtn.gameObject.SetActive(true);

            Lock.gameObject.SetActive(false);
            ScoreLbl.gameObject.SetActive(false);
            ScoreNum.gameObject.SetActive(false);
            colon.gameObject.SetActive(false);
        }
        else if (BikeBodyIndex == 1)
        {
            allBikeBody[0].SetActive(false);
            allBikeBody[1].SetActive(true);
            allBikeBody[2].SetActive(false);
            // ScoreNum shows the unlock threshold that the lock refers to.
            ScoreNum.text = "70000";

            if (HigherScoreNum >= 70000)
            {
                StartBtn.gameObject.SetActive(true);
                Lock.gameObject.SetActive(false);
                ScoreLbl.gameObject.SetActive(false);
                ScoreNum.gameObject.SetActive(false);
                colon.gameObject.SetActive(false);

            }
            else
            {
                StartBtn.gameObject.SetActive(false);
                Lock.gameObject.SetActive(true);
                ScoreLbl.gameObject.SetActive(true);
                ScoreNum.gameObject.SetActive(true);
                colon.gameObject.SetActive(true);
            }
        }
        else
        {
            allBikeBody[0].SetActive(false);
            allBikeBody[1].SetActive(false);
            allBikeBody[2].SetActive(true);

            // These are hidden first and then set again by the threshold check below, so that
            // check decides what is finally visible.
            ScoreLbl.gameObject.SetActive(false);
            ScoreNum.gameObject.SetActive(false);
            ScoreNum.text = "130000";
            colon.gameObject.SetActive(false);
            if (HigherScoreNum >= 130000)
            {
                StartBtn.gameObject.SetActive(true);
                Lock.gameObject.SetActive(false);
                ScoreLbl.gameObject.SetActive(false);
                ScoreNum.gameObject.SetActive(false);
                colon.gameObject.SetActive(false);

            }
            else
            {
                StartBtn.gameObject.SetActive(false);
                Lock.gameObject.SetActive(true);
                ScoreLbl.gameObject.SetActive(true);
                ScoreNum.gameObject.SetActive(true);
                colon.gameObject.SetActive(true);
            }
        }

    }

    public void Next()
    {

        btnClickSound();
        // Cycles forward 0 to 1 to 2 to 0, copying the outgoing model's yaw so the shown bike
        // keeps the same facing.
        if (BikeBodyIndex == 0)
        {
            allBikeBody[1].SetActive(true);
            allBikeBody[0].SetActive(false);

            allBikeBody[1].transform.rotation = Quaternion.Euler(0, allBikeBody[0].transform.eulerAngles.y, 0);
            BikeBodyIndex = 1;


            ScoreNum.text = "70000";


            // The choice is saved only when the bike is unlocked; when it is locked, the Start
            // button is hidden and "BikeSelection" keeps the last unlocked bike.
            if (HigherScoreNum >= 70000)
            {
                BikeSelected = 1;
                PlayerPrefs.SetInt ("BikeSelection", 1);
                StartBtn.gameObject.SetActive(true);
                Lock.gameObject.SetActive(false);
                ScoreLbl.gameObject.SetActive(false);
                ScoreNum.gameObject.SetActive(false);
                colon.gameObject.SetActive(false);

            }
            else
            {
                StartBtn.gameObject.SetActive(false);
                Lock.gameObject.SetActive(true);
                ScoreLbl.gameObject.SetActive(true);
                ScoreNum.gameObject.SetActive(true);
                colon.gameObject.SetActive(true);
            }

        }
        else if (BikeBodyIndex == 1)
        {
            allBikeBody[1].SetActive(false);
            allBikeBody[2].SetActive(true);

            allBikeBody[2].transform.rotation = Quaternion.Euler(0, allBikeBody[1].transform.eulerAngles.y, 0);
            BikeBodyIndex = 2;


            ScoreNum.text = "130000";
            if (HigherScoreNum >= 130000)
            {
                
                BikeSelected = 2;
                PlayerPrefs.SetInt ("BikeSelection", 2);
                StartBtn.gameObject.SetActive(true);
                Lock.gameObject.SetActive(false);
                ScoreLbl.gameObject.SetActive(false);
                ScoreNum.gameObject.SetActive(false);
                colon.gameObject.SetActive(false);

            }
            else
            {
                StartBtn.gameObject.SetActive(false);
                Lock.gameObject.SetActive(true);
                colon.gameObject.SetActive(true);
				ScoreLbl.gameObject.SetActive (true);
				ScoreNum.gameObject.SetActive (true);
            }
        }
        else
        {
            // Wrapping back to bike 0 needs no threshold, so the selection is saved
            // unconditionally.
            allBikeBody[2].SetActive(false);
            allBikeBody[0].SetActive(true);
            allBikeBody[0].transform.rotation = Quaternion.Euler(0, allBikeBody[2].transform.eulerAngles.y, 0);
            BikeBodyIndex = 0;

            BikeSelected = 0;
            PlayerPrefs.SetInt ("BikeSelection", 0);

            ScoreLbl.gameObject.SetActive(false);
            ScoreNum.gameObject.SetActive(false);
            colon.gameObject.SetActive(false);
            StartBtn.gameObject.SetActive(true);
            Lock.gameObject.SetActive(false);
        }
    }

    public void Previos()
    {

       
        btnClickSound();
        // Cycles backward 0 to 2 to 1 to 0, using the same yaw copying and unlock rules as Next.
        if (BikeBodyIndex == 0)
        {
            allBikeBody[2].SetActive(true);
            allBikeBody[0].SetActive(false);

            allBikeBody[2].transform.rotation = Quaternion.Euler(0, allBikeBody[0].transform.eulerAngles.y, 0);
            BikeBodyIndex = 2;


            ScoreNum.text = "130000";

            if (HigherScoreNum >= 130000)
            {
                
                BikeSelected = 2;
                PlayerPrefs.SetInt ("BikeSelection", 2);

                StartBtn.gameObject.SetActive(true);
                Lock.gameObject.SetActive(false);
                ScoreLbl.gameObject.SetActive(false);
                ScoreNum.gameObject.SetActive(false);
                colon.gameObject.SetActive(false);

            }
            else
            {
                StartBtn.gameObject.SetActive(false);
                Lock.gameObject.SetActive(true);
                colon.gameObject.SetActive(true);
				ScoreLbl.gameObject.SetActive (true);
				ScoreNum.gameObject.SetActive (true);
            }
        }
        else if (BikeBodyIndex == 1)
        {

            allBikeBody[0].SetActive(true);
            allBikeBody[1].SetActive(false);

            allBikeBody[0].transform.rotation = Quaternion.Euler(0, allBikeBody[1].transform.eulerAngles.y, 0);
            BikeBodyIndex = 0;
            BikeSelected = 0;
            PlayerPrefs.SetInt ("BikeSelection", 0);

            ScoreLbl.gameObject.SetActive(false);
            ScoreNum.gameObject.SetActive(false);
            colon.gameObject.SetActive(false);
            StartBtn.gameObject.SetActive(true);
            Lock.gameObject.SetActive(false);
        }
        else
        {
            allBikeBody[1].SetActive(true);
            allBikeBody[2].SetActive(false);

            allBikeBody[1].transform.rotation = Quaternion.Euler(0, allBikeBody[2].transform.eulerAngles.y, 0);
            BikeBodyIndex = 1;

            ScoreNum.text = "70000";

            if (HigherScoreNum >= 70000)
            {
                BikeSelected = 1;
                PlayerPrefs.SetInt ("BikeSelection", 1);

                StartBtn.gameObject.SetActive(true);
                Lock.gameObject.SetActive(false);
                ScoreLbl.gameObject.SetActive(false);
                ScoreNum.gameObject.SetActive(false);
                colon.gameObject.SetActive(false);

            }
            else
            {
                StartBtn.gameObject.SetActive(false);
                Lock.gameObject.SetActive(true);
                colon.gameObject.SetActive(true);
				ScoreLbl.gameObject.SetActive (true);
				ScoreNum.gameObject.SetActive (true);
            }
        }



    }

    public void Setting()
    {
        btnClickSound();

        SettingPanel.gameObject.SetActive(true);

    }

    public void SoundOnOffHandle()
    {

        
        // When turning sound off, no click plays. When turning it back on, the click plays after
        // SoundOnOff becomes 0, so the click confirms the change.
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

    public void MusicOnOffHandle()
    {

        
        // The click plays before the music state changes, and it is audible whenever sound is on,
        // whichever way music is toggled.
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

            // Turning music back on always plays the main menu track, even while the bike select
            // panel is open.
            audioSource.clip = MainMenuSound;
            audioSource.loop = true;


            gameObject.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("Music", 0);

            MusicOnOff = 0;


        }

    }

    public void CloseSettingPanel()
    {
        btnClickSound();

        SettingPanel.gameObject.SetActive(false);
    }

    public void CloseInternetPanel()
    {
        btnClickSound();
        InterNet_panel.gameObject.SetActive(false);
    }

    public void CloseGameCenter_Panel()
    {
        btnClickSound();
        GameCenter_error_panel.gameObject.SetActive(false);
    }

    public void Backbtn()
    {
        btnClickSound();
        if (MusicOnOff == 0)
        {

            // Returning home restores the main menu track only when music is enabled.
            audioSource.clip = MainMenuSound;
            audioSource.loop = true;

            gameObject.GetComponent<AudioSource>().Play();
        }
        HomePanel.gameObject.SetActive(true);
        SelectMotoPanel.gameObject.SetActive(false);
    }


    public void LeaderBoard()
    {
        btnClickSound();

        // The cast relies on Activate in Start having made PlayGamesPlatform the active social
        // platform; an unauthenticated user gets the error panel instead.
        if (Social.localUser.authenticated)
        {

            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID");
        }
        else
        {
            GameCenter_error_panel.gameObject.SetActive(true);
        }

    }




    public void btnClickSound()
    {
        if (SoundOnOff == 0)
        {

            // PlayOneShot on the second source leaves the looping music clip and its playback
            // untouched.
            audioSource1.PlayOneShot(ButtonClick);

        }

    }

    public static void AuthenticateToGameCenter()
    {
        // The result is only logged; nothing is stored, and no UI reacts to a failure.
        Social.localUser.Authenticate(success =>
        {
            if (success)
            {
                Debug.Log("Authentication successful");

            }
            else
            {
                Debug.Log("Authentication failed");

            }
        });
    }

    public void ReportScore(long score, string leaderboardID)
    {
        
        // Asynchronous and without retry; a failed report is only logged, and the next SelelctMoto
        // or Start comparison may report again.
        Social.ReportScore(score, leaderboardID, (bool success) => {
            if (success)
            {
                Debug.Log("Reported score successfully");
            }
            else
            {
                Debug.Log("Failed to report score");
            }


            Debug.Log(success ? "Reported score successfully" : "Failed to report score");

            Debug.Log("New Score:" + score);
        });

    }

    void OnApplicationFocus(bool hasFocus)
    {
        print("OnApplicationFocus");

        // Runs on both gaining and losing focus and resets the key to 0, so the next Start
        // requests authentication again.
        PlayerPrefs.SetInt("GameCenter_Login", 0);

    }

}
