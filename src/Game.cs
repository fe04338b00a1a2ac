/*
 * Runs one level of the bike game. Start wires the scene's buttons and dialogs by object name,
 * sets a countdown and shows the level's objective, and Update counts the countdown down each
 * frame until it runs out. The time-out path, MissionComplete and MissionFailed each turn off the
 * controls and fill in GameOverDialog. The pause, restart, next-level and home handlers change
 * Time.timeScale, which carries over across scene loads, so the handlers that leave the scene set
 * it back to 1. Progress, cash and the rate-prompt choice are kept in PlayerPrefs, while
 * per-session counters and flags are kept in the static GameConstants.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Game : MonoBehaviour
{
    /// <summary>
    /// ss and mm are the countdown's seconds and minutes, and seconds is the Timer's elapsed count.
    /// The display shows mm and ss minus seconds, and CalculateTime moves 60 from mm into ss when
    /// needed.
    /// </summary>
    int ss;
    int mm;
    int seconds;
    public GameObject RaceButton;
    public GameObject BrakeButton;
    public GameObject MapCamera;
    TextMesh text_gametime;
    TextMesh text_gamecash;
    TextMesh LevelNo;
    /// <summary>
    /// Cash earned in this level. SetCash adds to it, MissionComplete replaces it with 50, and
    /// MissionFailed clears it after showing it.
    /// </summary>
    int currentCash = 0;
    /// <summary>
    /// Spots for policeAnimation, picked by drop point name in level 14.
    /// </summary>
    public Transform sc1;
    public Transform sc2;
    public Transform sc3;
    public Transform sc4;
    public GameObject joy;
    private Timer gameTimer;
    private Camera mapHudCamera;
    private PauseDialog pauseDialog;
    private GameOverDialog gameoverDialog;
    private DialogButton pauseButton;
    private DialogButton sirenButton;
    private GameObject siren;
    private DialogButton headLightsButton;
    private GameObject headLights;
    private GameObject Controllers;
    private GameObject[] paths;
    private ObjectiveDialog objectivesDialog;
    private RateUsDialog rateUsDialog;
    private MissionStatDialog missionDialog;
    public GameObject policeAnimation;
    public GameObject bikeChain;
    public Material chainMaterial1;
    public Material chainMaterial2;
	/// <summary>
	/// Stays 0 until MissionComplete first shows its end-of-level screens, so later calls skip
	/// them.
	/// </summary>
	private int check;
    /// <summary>
    /// Holds 1 or 2 and picks which chain material chainAnimation applies next.
    /// </summary>
    private int materialCount = 1;
	/// <summary>
	/// Static, so it keeps its value across scene reloads, and showGameOver flips it between 1 and
	/// 2. It is a separate field from GameConstants.adMobInterstitialCount.
	/// </summary>
	public static int adMobInterstitialCount = 1;

    void Awake()
    {
        // Loads the interstitial in Awake, ahead of the showAd calls in the end-of-level and
        // button handlers.
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
    }

    void Start()
    {

        MoPubAds.hideBanner();

        // GameObject.Find returns only active objects, so each named object must be active at
        // scene start. This is why the dialogs are found first and only hidden afterwards with
        // SetActive(false).
        LevelNo = GameObject.Find("LevelNo").GetComponent<TextMesh>();
		LevelNo.text = "Level " + PlayerPrefs.GetInt("level");
		// Reset zeroes GameConstants.totalCash, so it must run before the saved total is read
		// below.
		GameConstants.Reset();
        missionDialog = GameObject.Find("MissionStatDialog").GetComponent<MissionStatDialog>();
        missionDialog.OnCompleteEvent += OnDialogComplete;
        Time.timeScale = 1;
        pauseButton = GameObject.Find("PauseButton").GetComponent<DialogButton>();
        pauseButton.TouchDown_Click_Event += PauseButtonClickListener;
        siren = GameObject.Find("Siren");
        sirenButton = GameObject.Find("SirenButton").GetComponent<DialogButton>();
        sirenButton.TouchDown_Click_Event += SirenButtonClickListener;
        headLightsButton = GameObject.Find("headLightsButton").GetComponent<DialogButton>();
        headLightsButton.TouchDown_Click_Event += HeadLightButtonClickListener;
        headLights = GameObject.Find("HeadLight");
        pauseDialog = GameObject.Find("PauseDialog").GetComponent<PauseDialog>();
        pauseDialog.ResumeButton.TouchDown_Click_Event += ResumeButtonClickListener;
        pauseDialog.RestartButton.TouchDown_Click_Event += RestartButtonClickListener;
        pauseDialog.HomeButton.TouchDown_Click_Event += HomeButtonClickListener;
        pauseDialog.SetActive(false);
        Controllers = GameObject.Find("Controller");
        gameoverDialog = GameObject.Find("GameOverDialog").GetComponent<GameOverDialog>();
        gameoverDialog.RestartButton.TouchDown_Click_Event += RestartButtonClickListener;
        gameoverDialog.NextButton.TouchDown_Click_Event += NextButtonClickListener;
        gameoverDialog.HomeButton.TouchDown_Click_Event += GameOverHomeButtonClickListener;
        gameoverDialog.SetActive(false);
        rateUsDialog = GameObject.Find("RateUsDialog").GetComponent<RateUsDialog>();
        rateUsDialog.RateUsButton.TouchDown_Click_Event += RateusButton_OnClickListener;
        rateUsDialog.RateLaterButton.TouchDown_Click_Event += RateLaterButton_OnClickListener;
        rateUsDialog.SetActive(false);
        objectivesDialog = GameObject.Find("ObjectiveDialog").GetComponent<ObjectiveDialog>();
        objectivesDialog.SetActive(false);
        text_gametime = GameObject.Find("text_gametime").GetComponent<TextMesh>();
        text_gamecash = GameObject.Find("text_gamecash").GetComponent<TextMesh>();
        GameObject.Find("Black").renderer.material.color = new Color(0f, 0f, 0f, 0f);
        // Countdown start: 5:01 up to level 10 and 6:31 above it. Example: mm 5 and ss 1 borrow a
        // minute at elapsed 1, 61, 121, 181 and 241, which leaves mm 0 and ss 301, and Update ends
        // the level at elapsed 301.
        mm = 5;
        ss = 1;
        if (PlayerPrefs.GetInt("level") > 10)
        {
            mm = 6;
            ss = 31;
        }
        GameConstants.totalCash = PlayerPrefs.GetInt("totalcash", 0);
        // Shows the saved total at first, but once the countdown runs Update writes currentCash
        // over it each frame.
        text_gamecash.text = GameConstants.totalCash + "";
        currentCash = 0;
        // The Timer is a copy of the scene's "Timer" object, and its elapsed count drives
        // CalculateTime.
        gameTimer = CreateTimer(4);
        gameTimer.StartTimer();
        // Called with no sender so play starts with the controls on and time running.
        CrossButtonClick(null);
        showObjectivesFirstTime();
        // Swaps the chain material every 0.1 s until showGameOver or MissionFailed cancels it.
        InvokeRepeating("chainAnimation", 0.1f, 0.1f);

        GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.LEVEL_START);

    }

    public void ShowObjectiveDialog()
    {
        // Freezes time and hides the controls. CrossButtonClick, subscribed here, undoes both.
        Objectives obj = GameObject.Find("Objectives").GetComponent<Objectives>();
        objectivesDialog.CrossButton.TouchDown_Click_Event += CrossButtonClick;
        objectivesDialog.SetText(obj.GetObjectiveTitle());
        Controllers.SetActive(false);
        Time.timeScale = 0;
    }

    public void SetPositionOnAnimationByDropPoint(GameObject obj)
    {
        Debug.Log("Dropped At Location Name: " + obj.transform.name);

        // Only level 14 moves the police animation, and any other drop point name leaves it where
        // it is.
        if (GameConstants.levelNo == 14)
        {
            if (obj.transform.name == "ShoppingMall_1")
            {
                policeAnimation.transform.localPosition = sc1.position;
                policeAnimation.transform.rotation = sc1.rotation;
            }
            else if (obj.transform.name == "ShoppingMall_2")
            {
                policeAnimation.transform.localPosition = sc2.position;
                policeAnimation.transform.rotation = sc2.rotation;
            }
            else if (obj.transform.name == "ShoppingMall_3")
            {
                policeAnimation.transform.localPosition = sc3.position;
                policeAnimation.transform.rotation = sc3.rotation;
            }
            else if (obj.transform.name == "ShoppingMall_4")
            {
                policeAnimation.transform.localPosition = sc4.position;
                policeAnimation.transform.rotation = sc4.rotation;
            }
        }
    }

    public void showObjectivesFirstTime()
    {
        missionDialog.SetActive(true);
        string text = string.Empty;
		// The objective text comes from the saved level, 1 to 15, and any other level leaves it
		// empty. The longer texts carry a line break so they fit the dialog.
		switch (PlayerPrefs.GetInt ("level")) {
		case 1:
			text =  "Pass through 1 circle.";
			break;
		case 2:
			text =  "Pass through 1 circle and 1 square."  ;
			break;
		case 3:
			text = "Pass through 1 pentagon and 1 fire circle." ;
			break;
		case 4:
			text = "Pass through 1 circle and 2 fire circles.";
			break;
		case 5:
			text = "Pass through 1 circle, 1 square and 1 pentagon.";
			break;
		case 6:
			text = "Pass through 2 squares and 2 pentagons.";
			break;
		case 7:
			text = "Pass through 1 square and 3 circles."  ;
			break;
		case 8:
			text = "Pass through 3 pentagons and 2 fire circles."  ;
			break;
		case 9:
			text = "Pass through 1 circle, 2 squares and 2 fire\ncircles.";
			break;
		case 10:
			text = "Pass through 1 fire cirlce, 2 squares and 3\npentagons.";
			break;
		case 11:
			text = "Pass through 1 fire circle, 2 squares and 2\ncircles.";
			break;
		case 12:
			text = "Pass through 1 pentagon, 2 fire circles and 3\nsquares.";
			break;
		case 13:
			text = "Pass through 1 circle, 1 pentagon, 2 squares\nand 2 fire circles.";
			break;
		case 14:
			text = "Pass through 1 square, 2 pentagons, 2 fire\ncircles and 3 circles."  ;
			break;
		case 15:
			text = "Pass through 2 circles, 2 fire circles, 3\nsquares and 3 pentagons.";
			break;

        }
        missionDialog.ShowCurrentObjective(text);
    }

    void OnDialogComplete(GameObject sender)
    {
    }

    public void CrossButtonClick(GameObject sender)
    {
        Controllers.SetActive(true);
        Time.timeScale = 1;
    }

    public void SetCash(int cash)
    {
        // Adds to the running total; Update also copies the sum to the display each frame.
        currentCash += cash;
        text_gamecash.text = currentCash + "";
    }

    void Update()
    {
	
        // Counts down only while the level is running, the pause button is showing and the mode is
        // career. Setting isGameOver below stops this after one time-out.
        if (!GameConstants.isGameOver && pauseButton.gameObject.activeSelf && GameConstants.CurrentGameMode == GameMode.CareerMode)
        {
            CalculateTime();
            text_gametime.text = mm + ":" + (ss - seconds);
            text_gamecash.text = currentCash + "";
            // The sum can reach 0 only once mm is 0, because CalculateTime keeps the remaining
            // seconds positive while a minute is left to borrow.
            if (mm + (ss - seconds) <= 0)
            {
                Controllers.SetActive(false);
                GameConstants.isGameOver = true;
                gameoverDialog.time.text = text_gametime.text;
                gameoverDialog.cash.text = currentCash + "";
				// State 1 plays the time-up animation without showing the dialog, and
				// timeoncomplete shows it 3 seconds later. WaitForSeconds counts scaled time, and
				// this path leaves Time.timeScale at 1.
				gameoverDialog.ShowLevelFailed (1,this.gameObject);
                StartCoroutine(timeoncomplete(3));

				MissionFailed ();
            }
        }
    }

    IEnumerator timeoncomplete(float time)
    {
        yield return new WaitForSeconds(time);
        gameoverDialog.timeoncomplete();
    }

    /// <summary>
    /// Rolls a minute into seconds when the remaining seconds run out. Example: ss 61, elapsed 61,
    /// mm 5 gives ss 121 and mm 4, so the display reads 4:60. With mm already 0 it leaves the
    /// values alone and Update ends the level.
    /// </summary>
    public void CalculateTime()
    {
        seconds = gameTimer.GetElapsedTime();
        int timer = ss - seconds;
        // Borrows a minute for each 60 seconds that the elapsed time has passed ss, so a jump of
        // several seconds between frames (a stall) still leaves the minutes that remain.
        while (timer <= 0)
        {
            if (mm != 0)
            {
                ss += 60;
                mm -= 1;
                timer += 60;
            }
            else
            {
                return;
            }
        }
    }

    public void MissionComplete()
    {

        // The level reward is a flat 50, which replaces anything SetCash added.
        currentCash = 50;
        GameConstants.totalCash += currentCash;
        GameConstants.isGameOver = true;
        int level = PlayerPrefs.GetInt("level");
        // Unlocks the next level and saves the total only on the first clear of the highest
        // unlocked level. After that UnlockedLevel is level + 1, so replays and repeated calls
        // skip this block.
        if (PlayerPrefs.GetInt("UnlockedLevel", 1) == level)
        {
            Debug.Log(level);

            PlayerPrefs.SetInt("UnlockedLevel", level + 1);
            PlayerPrefs.SetInt("totalcash", GameConstants.totalCash);
            PlayerPrefs.Save();
        }
        Controllers.SetActive(false);

        // Find returns null for a missing or inactive particle object, which skips the
        // deactivation.
        if (GameObject.Find("WheelParticle"))
        {
            GameObject.Find("WheelParticle").SetActive(false);
        }
		if(check == 0)
		{
			showGameOver ();
			// The rate prompt can open over the game-over dialog and hides that dialog's buttons
			// until the player answers.
			ShowRateUsDialog ();
			gameObject.GetComponent<BikeGUI> ().enabled = false;
			joy.SetActive (false);
			check = 1;
		}
    }

	public void showGameOver()
	{
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		// While kinematic, the bike's rigidbody no longer responds to forces as the dialog shows.
		this.gameObject.rigidbody.isKinematic = true;
		this.gameObject.audio.Stop ();
		gameoverDialog.ShowLevelSuccess ();
		// The time shown is the elapsed seconds as minutes and seconds, whatever the countdown's
		// start. Example: elapsed 75 shows 1:15.
		gameoverDialog.time.text = (seconds / 60) + ":" + (seconds % 60);
		gameoverDialog.cash.text = currentCash + "";
		gameoverDialog.total_cash.text = GameConstants.totalCash + "";

		// Flips the static counter from 1 to 2 and back on each success, and any other value is
		// left unchanged.
		if (adMobInterstitialCount == 1) {
			adMobInterstitialCount = 2;
		} else if (adMobInterstitialCount == 2) {
			adMobInterstitialCount = 1;

		}
		gameObject.GetComponent<BikeGUI>().enabled = false;
		CancelInvoke ("chainAnimation");
	}
    public void MissionFailed()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        gameObject.rigidbody.isKinematic = true;
        // The countdown text and cash are copied into the dialog before cash is cleared, so the
        // dialog shows what the level had.
        gameoverDialog.time.text = text_gametime.text;
        gameoverDialog.cash.text = currentCash + "";
        currentCash = 0;

        gameObject.GetComponent<BikeGUI>().enabled = false;
        joy.SetActive(false);
        if (GameObject.Find("WheelParticle"))
        {
            GameObject.Find("WheelParticle").SetActive(false);
        }
        CancelInvoke("chainAnimation");
    }

    public void PauseButtonClickListener(GameObject sender)
    {
        // Setting Time.timeScale to 0 stops physics and scaled time, and the AudioListener is
        // turned off as well. ResumeButtonClickListener reverses each of these steps.
        this.gameObject.audio.Pause();
        Time.timeScale = 0f;
        this.gameObject.GetComponent<AudioListener>().enabled = false;
        pauseDialog.SetActive(true);
        Controllers.SetActive(false);
        gameObject.GetComponent<BikeGUI>().enabled = false;
        joy.SetActive(false);
    }

    public void SirenButtonClickListener(GameObject obj)
    {
        Debug.Log("turning siren on/off");
        if (siren.activeSelf)
        {
            siren.SetActive(false);
        }
        else
        {
            siren.SetActive(true);
        }
    }

    public void HeadLightButtonClickListener(GameObject obj)
    {
        Debug.Log("turning headLights on/off");
        if (headLights.activeSelf)
        {
            headLights.SetActive(false);
        }
        else
        {
            headLights.SetActive(true);
        }
    }

    public void ResumeButtonClickListener(GameObject sender)
    {
        this.gameObject.audio.Play();
        this.gameObject.GetComponent<AudioListener>().enabled = true;
        pauseDialog.SetActive(false);
        Controllers.SetActive(true);
        Time.timeScale = 1;
        gameObject.GetComponent<BikeGUI>().enabled = true;
        joy.SetActive(true);
    }

    public void GameOverHomeButtonClickListener(GameObject sender)
    {
        // Time.timeScale carries over to the loaded scene, so it is set back to 1 before leaving.
        Time.timeScale = 1;
        GameConstants.lastLevelIndex = 1;
        // Loads scene index 1, whereas HomeButtonClickListener loads the "Main Menu" scene by
        // name.
        Application.LoadLevel(1);
        
    }
    public void HomeButtonClickListener(GameObject sender)
    {
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        Time.timeScale = 1;
        GameConstants.lastLevelIndex = 1;
		Application.LoadLevel("Main Menu");
    }

    public void RestartButtonClickListener(GameObject sender)
    {
        print("gggggggggggaaaaaaaaaaaaaaaaammmmmmmmmmmmmeeeeeeeeee    ooooooooovvvvvvvvvvveeeeeeeeeeeeeeeeeeerrrrrrr");
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        Debug.Log("Restart()");
        // LoadLevel returns, and the rest of this method still runs on the current scene's
        // objects.
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1;
        GameConstants.Reset();
        gameoverDialog.SetActive(false);
        pauseDialog.SetActive(false);

        gameTimer.reset();
        currentCash = 0;
        // Compares CurrentGameMode with 0, the enum's zero value. MoveToNextLevel is empty, so
        // this branch only shows the controls.
        if (GameConstants.CurrentGameMode != 0)
        {
            Controllers.SetActive(true);
            MoveToNextLevel();
        }
        else
        {
            // Puts the body back under physics and restarts the timer, with the controls hidden.
            this.rigidbody.isKinematic = false;
            gameTimer.StartTimer();
            Controllers.SetActive(false);

        }
    }

    public void NextButtonClickListener(GameObject sender)
    {
        Time.timeScale = 1;
        GameConstants.Reset();
        // Both the in-memory level number and the saved "level" go up by one. The reloaded scene's
        // Start reads the saved value for its objective and countdown.
        GameConstants.levelNo++;
        PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
        PlayerPrefs.Save();
        gameTimer.reset();
        MoveToNextLevel();
        currentCash = 0;
        gameoverDialog.SetActive(false);
        pauseDialog.SetActive(false);

        Controllers.SetActive(false);
		Application.LoadLevel(Application.loadedLevel);
    }

    public void MoveToNextLevel()
    {
    }

    public void ShowRateUsDialog()
    {

        // These counters are static, so they count successes only in this run of the app. While
        // "rateus" is 0 the prompt shows on the 3rd success and then on every 2nd: the 3rd resets
        // alternativeRateUs to 0, the 4th makes it 1, and the 5th makes it 2 and shows the prompt
        // again.
        GameConstants.firstRateUs++;
        GameConstants.alternativeRateUs++;
        int rateus = PlayerPrefs.GetInt("rateus", 0);
        if (rateus == 0)
        {
            if (GameConstants.firstRateUs == 3)
            {
                GameConstants.alternativeRateUs = 0;
                gameoverDialog.Disable();
                rateUsDialog.SetActive(true);
            }
            else if (GameConstants.firstRateUs > 3)
            {
                if (GameConstants.alternativeRateUs == 2)
                {
                    GameConstants.alternativeRateUs = 0;
                    gameoverDialog.Disable();
                    rateUsDialog.SetActive(true);
                }
            }
        }
        PlayerPrefs.Save();
    }

    public void RateusButton_OnClickListener(GameObject sender)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AGameUtils.rateUsLink();
        }
        rateUsDialog.SetActive(false);
        // Saving -1 stops the prompt for good, since ShowRateUsDialog shows it only while the
        // saved value is 0.
        PlayerPrefs.SetInt("rateus", -1);
        PlayerPrefs.Save();
        gameoverDialog.Enable();
    }

    public void RateLaterButton_OnClickListener(GameObject sender)
    {
        rateUsDialog.SetActive(false);
        gameoverDialog.Enable();
        // Saving 0 keeps the prompt in rotation.
        PlayerPrefs.SetInt("rateus", 0);
        PlayerPrefs.Save();
    }

    private Timer CreateTimer(int delay_)
    {
        GameObject timerObj = (GameObject)GameObject.Instantiate(GameObject.Find("Timer"), Vector3.zero, Quaternion.identity);
        Timer script = (Timer)timerObj.GetComponent("Timer");
        // delay_ is passed to SetTimeDuration unchanged.
        script.SetTimeDuration(delay_);
        return script;
    }

    void OnDisable()
    {
    }

    void chainAnimation()
    {

        // Values other than 1 and 2 leave the material as it is.
        if (materialCount == 1)
        {
            bikeChain.renderer.material = chainMaterial2;
            materialCount++;
        }
        else if (materialCount == 2)
        {
            bikeChain.renderer.material = chainMaterial1;
            materialCount = 1;
        }
    }
}
