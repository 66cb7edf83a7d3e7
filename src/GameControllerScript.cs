/*
 * Holds the game's shared state and drives its popup screens. Static fields keep the cash, plays,
 * mode, state string and counters that other scripts read and write, and this component writes the
 * plays and cash to on-screen text every frame. On start it caches each popup's Canvas or control
 * from its GameObject, restores saved values from PlayerPrefs, applies the saved sound and
 * share-button settings, and shows one-off prompts based on how many times the app has been
 * opened. Switching mode resets plays and cash and saves at once. Popups are shown or hidden by
 * toggling Canvas.enabled, and links open through Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameControllerScript : MonoBehaviour
{

	//STATISTICS========================================
	public static int bank = 0;

	public static int trailPosition;
    public static int trail1;
    public static int trail2;
    public static int trail3;
    public static int nudges;

    public static bool featureTrailStarted;

    //ANIM TIMERS=======================================
    public static float jackpotAnimTimer;
	public static float jackpotAnimTimer2;
	public static float jackpotTimer;

	public static bool jackpotRepeat;
	public static bool shockwaveRepeat;
	public static bool thunderstormRepeat;
	public static bool winSeriesRepeat;
    //STATISTICS========================================
    public static int highScore = 0;
	public static int gamesPlayed = 0;
	public static int totalJackpots = 0;
	public static int totalSpins = 0;
    public int appOpens = 0;

    /// <summary>
    /// States are matched by exact text ("StartScreen", "GameOver", "Idle", "IdleHold",
    /// "JackpotAnim"), so a misspelt value simply fails every comparison.
    /// </summary>
    public static string gameState = "StartScreen";
	public static string previousGameState = "StartScreen";
	/// <summary>
	/// Both mode switches reset this to 20, but LoadGame overwrites it with the saved value, or
	/// with 0 when no "Plays" key exists because GetInt then returns its default.
	/// </summary>
	public static int plays = 20;
	public static int steps = 1;
	/// <summary>
	/// 1 means challenge and 2 means unlimited, going by the mode text set for each; HideCredits
	/// refuses to close the credits while this is 0.
	/// </summary>
	public static int gameModeInt = 2;
	/// <summary>
	/// 1 is sound on and 0 is muted; only CheckSounds writes it to the "Sounds" key, SaveGame does
	/// not.
	/// </summary>
	public static int sounds = 1;

	public GameObject PlaysText;
	Text playsText;
	public GameObject BankText;
	Text bankText;
	public GameObject CreditsCanvas;
	Canvas creditsCanvas;
	public GameObject ChallengeGameOverCanvas;
	Canvas challengeGameOverCanvas;
	public GameObject UnlimitedGameOverCanvas;
	Canvas unlimitedGameOverCanvas;
	public GameObject AddPlaysCanvas;
	Canvas addPlaysCanvas;
	public GameObject InstructionsCanvas;
	Canvas instructionsCanvas;
	public GameObject WinTableCanvas;
	Canvas wintableCanvas;
	public GameObject FBLikeCanvas;
	Canvas fBLikeCanvas;
    public GameObject FBShareJPCanvas;
    Canvas fBShareJPCanvas;
    public GameObject FBShareEruptionCanvas;
    Canvas fBShareEruptionCanvas;
    public GameObject FBShareHelpCanvas;
    Canvas fBShareHelpCanvas;
    public static int shownFBShareHelp;
    public GameObject RateMyAppCanvas;
	Canvas rateMyAppCanvas;
	public GameObject ModeText;
	Text modeText;
	public GameObject FBShareButton;
	Button fbShareButton;
	public ReelControllerScript reelController;
    public TrailControllerScript trailController;
    public GameObject MoreGamesCanvas;
    Canvas moreGamesCanvas;
    public GameObject Camera1;
    Camera camera1;
    Vector3 camPosMain = new Vector3(0f, 2f, -10f);
    public GameObject MuteToggle;
    Toggle muteToggle;
    /// <summary>
    /// This class only saves and restores the counter through PlayerPrefs; it never changes it.
    /// </summary>
    public float showAdCounter = 0;

    // Use this for initialization
    void Start()
    {
        // The component lookups must come before LoadGame and the UI calls below, because those
        // calls use the cached fields.
        Application.targetFrameRate = 60;
        // LoadGame never reads the "GameMode" key, so every launch starts with this value and the
        // unlimited branch below runs.
        gameModeInt = 2;
        playsText = PlaysText.GetComponent<Text>();
        bankText = BankText.GetComponent<Text>();
        creditsCanvas = CreditsCanvas.GetComponent<Canvas>();
        challengeGameOverCanvas = ChallengeGameOverCanvas.GetComponent<Canvas>();
        unlimitedGameOverCanvas = UnlimitedGameOverCanvas.GetComponent<Canvas>();
        addPlaysCanvas = AddPlaysCanvas.GetComponent<Canvas>();
        instructionsCanvas = InstructionsCanvas.GetComponent<Canvas>();
        modeText = ModeText.GetComponent<Text>();
        wintableCanvas = WinTableCanvas.GetComponent<Canvas>();
        moreGamesCanvas = MoreGamesCanvas.GetComponent<Canvas>();
        camera1 = Camera1.GetComponent<Camera>();
        muteToggle = MuteToggle.GetComponent<Toggle>();
        fBLikeCanvas = FBLikeCanvas.GetComponent<Canvas>();
        fBShareJPCanvas = FBShareJPCanvas.GetComponent<Canvas>();
        fBShareEruptionCanvas = FBShareEruptionCanvas.GetComponent<Canvas>();
        fBShareHelpCanvas = FBShareHelpCanvas.GetComponent<Canvas>();
        fbShareButton = FBShareButton.GetComponent<Button>();
        rateMyAppCanvas = RateMyAppCanvas.GetComponent<Canvas>();

        //Get save data
        LoadGame();
        // A value of 1 shows the share button; anything else, including 0 on a fresh install,
        // hides it.
        if (shownFBShareHelp == 1)
        {
            ShowFBButton();
        }
        else
        {
            HideFBButton();
        }
        // The toggle's on state means sound on, so volume and toggle are set together to keep
        // CheckSounds consistent with them.
        if (sounds == 1)
        {
            AudioListener.volume = 1;
            muteToggle.isOn = true;
        }
        else
        {
            AudioListener.volume = 0;
            muteToggle.isOn = false;
        }
        camera1.transform.position = camPosMain;
        //Enable Credits Screen on first GamePlay
        if (gameModeInt == 0)
        {
            creditsCanvas.enabled = true;
        }

        if (gameModeInt == 1)
        {
            modeText.text = "GAME MODE: CHALLENGE";
            reelController.HideAddPlaysButton();
        }
        if (gameModeInt == 2)
        {
            modeText.text = "GAME MODE: UNLIMITED";
            reelController.ShowAddPlaysButton();
        }
        // The count is saved straight away rather than through SaveGame. On a first install it
        // goes from 0 to 1. The 2nd open shows More Games, the 4th the rate prompt, the 6th the
        // Facebook like prompt, and every 20th open (20, 40, …) shows More Games again.
        appOpens++;
        PlayerPrefs.SetInt("AppOpens", appOpens);
        if (appOpens == 6)
        {
            ShowFBLikeCanvas();
        }
        if (appOpens == 2)
        {
            ShowMoreGames();
        }
        if (appOpens == 4)
        {
            ShowRateMyAppCanvas();
        }
        if (appOpens % 20 == 0)
        {
            ShowMoreGames();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (gameState == "JackpotAnim")
        {
            // The first timer wraps every 0.5 s and the second every 0.1 s. Each resets to 0
            // instead of subtracting, so an overshoot is dropped, for example 0.516 becomes 0.
            // jackpotTimer keeps counting the whole time in the state and clears as soon as the
            // state changes.
            jackpotAnimTimer += Time.deltaTime;
            if (jackpotAnimTimer > 0.5)
            {
                jackpotAnimTimer = 0;
            }
            jackpotAnimTimer2 += Time.deltaTime;
            if (jackpotAnimTimer2 > 0.1)
            {
                jackpotAnimTimer2 = 0;
            }
            jackpotTimer += Time.deltaTime;
            if (jackpotTimer > 3.0f)
            {
                totalJackpots++;
                reelController.addToBank = 50;
                SoundEffectsHelper.Instance.WinCashSound();
                gameState = "AddToBank";
            }
        }
        else
        {
            jackpotTimer = 0;
        }
        // Refreshing every frame means any script that changes plays or bank sees the change on
        // screen without calling anything here.
        playsText.text = ""+plays;
        bankText.text = "£"+bank;
    }

	public void SaveGame()
	{
		// Every key written here must match the one LoadGame reads, including the lower-case
		// "totalJackpots"; "GameMode" is written but never read.
		PlayerPrefs.SetInt ("Bank", bank);
        PlayerPrefs.SetInt ("Plays", plays);
		PlayerPrefs.SetInt ("GameMode", gameModeInt);
		PlayerPrefs.SetInt ("TotalSpins", totalSpins);
        PlayerPrefs.SetInt ("ShownFBHelp", shownFBShareHelp);
        PlayerPrefs.SetInt("totalJackpots", totalJackpots);
        PlayerPrefs.SetFloat("ShowAdCounter", showAdCounter);
    }

	public void LoadGame()
	{		
        // Missing keys come back as 0 from GetInt and GetFloat. Sounds is assigned only when its
        // key exists, so a fresh install keeps the field default of 1 and starts with sound on.
        if (PlayerPrefs.HasKey("AppOpens"))
        {
            appOpens = PlayerPrefs.GetInt("AppOpens");
        }
        else
        {
            appOpens = 0;
        }
        showAdCounter = PlayerPrefs.GetFloat("ShowAdCounter");
        plays = PlayerPrefs.GetInt ("Plays");
        bank = PlayerPrefs.GetInt("Bank");
        totalSpins = PlayerPrefs.GetInt("TotalSpins");
        totalJackpots = PlayerPrefs.GetInt("totalJackpots");
        if (PlayerPrefs.HasKey("Sounds"))
		{
			sounds = PlayerPrefs.GetInt ("Sounds");
		}
        shownFBShareHelp = PlayerPrefs.GetInt("ShownFBHelp");
    }

	public void CheckSounds()
	{
		// The sound setting follows the toggle's current state instead of flipping it, so repeated
		// calls give the same result as long as the toggle is unchanged.
		if (muteToggle.isOn) 
		{
            AudioListener.volume = 1;
			sounds = 1;
		} 
		else 
		{
            AudioListener.volume = 0;
			sounds = 0;
		}
		PlayerPrefs.SetInt ("Sounds", sounds);
	}

	public void RateMyApp()
	{
        // Opens the store listing through the market scheme, then asks the reel controller to hide
        // its rate prompt.
        Application.OpenURL ("market://details?id=com.quabetro.volcano");
        reelController.HideRateMyApp();
    }

	public void QuabeTroLink()
	{
        Application.OpenURL ("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
	}

	public void ShowCredits()
	{
		// The credits open only from these resting states, so calls during a spin or animation do
		// nothing. Opening them closes the screens that would overlap.
		if (gameState == "StartScreen" || gameState == "GameOver" || gameState == "Idle" || gameState == "IdleHold") 
		{
			creditsCanvas.enabled = true;
            reelController.HideRateMyApp();
            HideGameOverChallenge();
			HideGameOverUnlimited();
			HideInstructions ();
		}
	}

	public void HideCredits()
	{
		// While the mode is 0 the credits stay up; only a mode change clears them, because the
		// ChangeModeTo methods disable the canvas themselves.
		if (gameModeInt != 0) 
		{
			creditsCanvas.enabled = false;
		}
	}

	public void GAsendGameCompleteData()
	{
	}

	public void ShowGameOverChallenge()
	{
		challengeGameOverCanvas.enabled = true;
	}

	public void HideGameOverChallenge()
	{
		challengeGameOverCanvas.enabled = false;
	}

	public void ShowGameOverUnlimited()
	{
		unlimitedGameOverCanvas.enabled = true;
	}

	public void HideGameOverUnlimited()
	{
		unlimitedGameOverCanvas.enabled = false;
	}

	public void ShowAddPlays()
	{
		addPlaysCanvas.enabled = true;
	}

	public void HideAddPlays()
	{
		addPlaysCanvas.enabled = false;
	}

    public void ShowMoreGames()
    {
        moreGamesCanvas.enabled = true;
    }

    public void HideMoreGames()
    {
        moreGamesCanvas.enabled = false;
    }

    public void ShowInstructions()
	{
		instructionsCanvas.enabled = true;
	}

	public void HideInstructions()
	{
		instructionsCanvas.enabled = false;
	}

	public void ShowWinTable()
	{
		wintableCanvas.enabled = true;
	}

	public void HideWinTable()
	{
		wintableCanvas.enabled = false;
	}

	public void ShowFBLikeCanvas()
	{
		fBLikeCanvas.enabled = true;
	}

	public void HideFBLikeCanvas()
	{
		fBLikeCanvas.enabled = false;
	}

    public void ShowFBShareJPCanvas()
    {
        fBShareJPCanvas.enabled = true;
    }

    public void HideFBShareJPCanvas()
    {
        fBShareJPCanvas.enabled = false;
    }

    public void ShowFBShareEruptionCanvas()
    {
        fBShareEruptionCanvas.enabled = true;
    }

    public void HideFBShareEruptionCanvas()
    {
        fBShareEruptionCanvas.enabled = false;
    }

    public void ShowFBShareHelpCanvas()
    {
        fBShareHelpCanvas.enabled = true;
    }

    public void HideFBShareHelpCanvas()
    {
        fBShareHelpCanvas.enabled = false;
    }

    public void ShowRateMyAppCanvas()
    {
        rateMyAppCanvas.enabled = true;
    }

    public void HideRateMyAppCanvas()
    {
        rateMyAppCanvas.enabled = false;
    }

    public void ShowFBButton()
	{
        fbShareButton.image.enabled = true;
        fbShareButton.enabled = true;
        
    }

    public void HideFBButton()
    {
        fbShareButton.image.enabled = false;
        fbShareButton.enabled = false;
      
    }

    public void ChangeModeToChallenge()
	{
		// Choosing the current mode only closes the credits and keeps progress. A different mode
		// resets and saves at once, so unlimited with £150 and 3 plays becomes challenge with £0
		// and 20 plays.
		if (gameModeInt == 1) 
		{
			creditsCanvas.enabled = false;
		}
		else if(gameModeInt != 1)
		{
			creditsCanvas.enabled = false;
			gameModeInt = 1;
			gameState = "StartScreen";
			plays = 20;
			bank = 0;
			SaveGame ();
			modeText.text = "GAME MODE: CHALLENGE";
			HideAddPlays ();
			// Challenge mode removes both the add-plays popup and its button; the unlimited branch
			// below shows them.
			reelController.HideAddPlaysButton ();
		}
	}

	public void ChangeModeToUnlimited()
	{
		if (gameModeInt == 2) {
			creditsCanvas.enabled = false;
		}
		else if(gameModeInt != 2)
		{
			creditsCanvas.enabled = false;
			gameModeInt = 2;
			gameState = "StartScreen";
			plays = 20;
			bank = 0;
			SaveGame ();
			modeText.text = "GAME MODE: UNLIMITED";
			ShowAddPlays ();
			reelController.ShowAddPlaysButton ();
		}
	}

	public void GAsendHighScore()
	{
	}

	public void GAsendJackpot()
	{
	}

	public void GAsendThunderstorm()
	{
	}

	public void GAsendEruption()
	{
	}

	public void GAsendGameStarted()
	{
	}

	public void GAsendTakeBank()
	{
		int bank = (int)trailController.cashBank;
	}

	public void GAsendBlueMatrix()
	{
	}

	public void GAsendRedMatrix()
	{
	}

	public void FacebookLink()
	{
        // If the Facebook app is installed the page opens in it through the fb scheme; otherwise
        // it opens in the web browser.
        if (checkPackageAppIsPresent("com.facebook.katana"))
        {
            Application.OpenURL("fb://page/FACEBOOK_PAGE_ID");
        }
        else
        {
            Application.OpenURL("https://www.facebook.com/quabetro/");
        }
	}

    bool checkPackageAppIsPresent(string package)
    {
        // Uses Unity's Android Java bridge to get the current activity's PackageManager.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity =  unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");

        // The installed packages are walked one by one; the result is true as soon as a package
        // name equals the one asked for, and false if none does.
        AndroidJavaObject appList = packageManager.Call<AndroidJavaObject>("getInstalledPackages",0);
        
        int size = appList.Call<int>("size");
        for(int i=0;i<size;i++)
        {
            AndroidJavaObject appInfo = appList.Call<AndroidJavaObject>("get",i);
            string packageNew = appInfo.Get<string>("packageName");
            if(packageNew.CompareTo(package) == 0)
            {
                return true;
            }
        }
        return false;
    }

    public void PrivacyPolicy()
	{
        // Opens the privacy policy page in the system browser.
        Application.OpenURL("http://quabetro.example/volcano_privacy_policy/");
    }
}
