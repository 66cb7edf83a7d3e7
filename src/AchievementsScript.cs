/*
 * Tracks twelve achievements against counters held here and static totals read from
 * GameControllerScript. It shows them on a panel with dimmed or full-opacity icons and progress
 * text, and saves them to a binary file. CheckAchievements unlocks at most one achievement per
 * call and starts a pop-up. Update then fades the pop-up in, holds it for three seconds, fades it
 * out and calls CheckAchievements again, so several pending unlocks appear one after another.
 * Every check ends in a save, and Start loads the saved data before the panel's final refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class AchievementsScript : MonoBehaviour
{

    /// <summary>
    /// Unlocks achievement 4 once it is greater than 8, so nine features are enough; it is saved
    /// and loaded with the rest of the progress.
    /// </summary>
    public int featuresPlayed;
    /// <summary>
    /// Unlocks achievement 6 once it is greater than 9, that is at 10.
    /// </summary>
    public int megaStreaksPlayed;
    /// <summary>
    /// Each of these flags unlocks one achievement when true: this one index 5, bigWinner index 10
    /// and superWinner index 11.
    /// </summary>
    public bool streakWinOver100;   
    public bool bigWinner;   
    public bool superWinner;

    /// <summary>
    /// These inspector arrays must hold at least 12 entries, because Start indexes 0 to 11 without
    /// checking the length.
    /// </summary>
    public GameObject[] AchievementImage;
    Image[] achievementImage;

    public GameObject[] AchievementProgressText;
    Text[] achievementProgressText;

    public GameObject AchievementPopUpCanvas;
    Canvas achievementPopUpCanvas;

    public GameObject AchievementCanvas;
    Canvas achievementCanvas;

    public GameObject AchievementPopUpCanvasGroup;
    CanvasGroup achievementPopUpCanvasGroup;
    /// <summary>
    /// These flags select the fade-in and fade-out phases in Update, and both phases share
    /// fadeTimer.
    /// </summary>
    bool showPopUp;
    bool hidePopUp;

    float fadeTimer;
    /// <summary>
    /// The three-second hold timer runs from the moment of unlock, alongside the fade-in rather
    /// than after it.
    /// </summary>
    float popUpDisplayTimer;
    bool popUpDisplayBool;

    public GameObject PopUpText;
    Text popUpText;

    public GameObject[] PopUpImage;
    Image[] popUpImage;
                
    /// <summary>
    /// Holds one entry per achievement, 1 for unlocked and 0 for locked; the index decides which
    /// condition, icon and progress slot it belongs to.
    /// </summary>
    int[] achievementUnlocked = new int[12];
    /// <summary>
    /// These nine values are only stored and restored with the save file; nothing in this class
    /// reads them.
    /// </summary>
    public int[] featuresUnlocked = new int[9];

    void Start()
    {
        achievementImage = new Image[12];
        for (int i = 0; i < 12; i++)
        {
            achievementImage[i] = AchievementImage[i].GetComponent<Image>();
            // Every panel icon starts at transparency 0.1 until UpdateAchievments raises the
            // unlocked ones to 1.
            achievementImage[i].SetTransparency(0.1f);
        }

        achievementProgressText = new Text[12];
        for (int i = 0; i < 12; i++)
        {
            achievementProgressText[i] = AchievementProgressText[i].GetComponent<Text>();
        }

        achievementPopUpCanvas = AchievementPopUpCanvas.GetComponent<Canvas>();
        achievementPopUpCanvasGroup = AchievementPopUpCanvasGroup.GetComponent<CanvasGroup>();
        achievementCanvas = AchievementCanvas.GetComponent<Canvas>();

        popUpText = PopUpText.GetComponent<Text>();

        popUpImage = new Image[12];
        for (int i = 0; i < 12; i++)
        {
            popUpImage[i] = PopUpImage[i].GetComponent<Image>();
            popUpImage[i].SetTransparency(0);
        }

        // The pop-up canvas stays hidden until the first fade-in step in Update enables it.
        achievementPopUpCanvas.enabled = false;

        // The first refresh draws the panel from the all-zero default array. After loading, the
        // second refresh redraws it with the saved unlock state and counters.
        UpdateAchievments();
        LoadAchievementData();
        UpdateAchievments();
    }

    void Update()
    {

        // After more than 3 seconds since the unlock, the hold phase hands over to the fade-out.
        if (popUpDisplayBool == true)
        {
            popUpDisplayTimer += Time.deltaTime;
            if (popUpDisplayTimer > 3f)
            {
                popUpDisplayTimer = 0f;
                popUpDisplayBool = false;
                hidePopUp = true;
            }
        }

        if (showPopUp == true)
        {
            // fadeTimer grows at 20 units per second and resets to zero on each step, so alpha
            // changes by 0.1 at most once every 0.05 s. The ten steps from 0 to 1 therefore take
            // at least half a second, and longer at low frame rates.
            fadeTimer += Time.deltaTime * 20f;
            if (fadeTimer > 1f)
            {
                // Enabling the canvas here, on the first step, keeps it hidden until the fade
                // actually begins.
                achievementPopUpCanvas.enabled = true;
                fadeTimer = 0f;
                achievementPopUpCanvasGroup.alpha += 0.1f;
                if (achievementPopUpCanvasGroup.alpha >= 1f)
                {
                    showPopUp = false;
                }
            }
        }

        if (hidePopUp == true)
        {
            fadeTimer += Time.deltaTime * 20f;
            if (fadeTimer > 1f)
            {
                fadeTimer = 0f;
                achievementPopUpCanvasGroup.alpha -= 0.1f;
                // When fully faded, the canvas is hidden and the checks run again. Because each
                // CheckAchievements call unlocks at most one achievement, this is what shows the
                // next pending one.
                if (achievementPopUpCanvasGroup.alpha <= 0f)
                {
                    hidePopUp = false;
                    achievementPopUpCanvas.enabled = false;
                    CheckAchievements();
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the whole panel from the current state. Every slot is cleared and dimmed first,
    /// unlocked slots are made fully visible, and locked slots that have a counter get "current /
    /// target" text. The targets mirror the thresholds in CheckAchievements; for example, 420 total
    /// spins shows "420 / 1000" on slot 2 until the count passes 999.
    /// </summary>
    public void UpdateAchievments()
    {
        for (int i = 0; i < 12; i++)
        {
            achievementProgressText[i].text = string.Empty;
            achievementImage[i].SetTransparency(0.1f);
            if (achievementUnlocked[i] == 1)
            {
                achievementImage[i].SetTransparency(1f);
            }
        }
 
        if (achievementUnlocked[0] == 0)
        {
        }

        if (achievementUnlocked[1] == 0)
        {
            achievementProgressText[1].text = GameControllerScript.totalJackpots + " / 10";
        }

        if (achievementUnlocked[2] == 0)
        {
            // The line break puts the target on a second line under the longer spin and bank
            // counts.
            achievementProgressText[2].text = GameControllerScript.totalSpins + " /\n1000";
        }

        if (achievementUnlocked[3] == 0)
        {
            achievementProgressText[3].text = GameControllerScript.totalSpins + " /\n5000";
        }

        if (achievementUnlocked[4] == 0)
        {
            achievementProgressText[4].text = featuresPlayed + " / 9";
        }

        if (achievementUnlocked[5] == 0)
        {
        }

        if (achievementUnlocked[6] == 0)
        {
            achievementProgressText[6].text = megaStreaksPlayed + " / 10";
        }

        if (achievementUnlocked[7] == 0)
        {
            // Slots 7, 8 and 9 all read the same bank value, against targets of 250, 500 and 2000.
            achievementProgressText[7].text = GameControllerScript.bank + " /\n250";
        }

        if (achievementUnlocked[8] == 0)
        {
            achievementProgressText[8].text = GameControllerScript.bank + " /\n500";
        }

        if (achievementUnlocked[9] == 0)
        {
            achievementProgressText[9].text = GameControllerScript.bank + " /\n2000";
        }

        if (achievementUnlocked[10] == 0)
        {
        }

        if (achievementUnlocked[11] == 0)
        {
        }
    }
    
    /// <summary>
    /// Unlocks the first locked achievement, in index order, whose condition holds, and then saves
    /// whether or not anything was unlocked. The else-if chain limits each call to one unlock. For
    /// example, with 600 in the bank and nothing unlocked, this call unlocks 7 (SMALL BANK), and
    /// the call made after its pop-up fades unlocks 8 (BIG BANK). Each threshold is the target
    /// minus one with "greater than", so exactly 10 jackpots, 1000 spins or 250 in the bank is
    /// enough.
    /// </summary>
    public void CheckAchievements()
    {

        for (int i = 0; i < 12; i++)
        {
            // Clears the previous pop-up icon so that only the newly unlocked one is visible.
            popUpImage[i].SetTransparency(0);
        }

        if (achievementUnlocked[0] == 0 && GameControllerScript.totalJackpots > 0)
        {

            achievementUnlocked[0] = 1;
            popUpImage[0].SetTransparency(1f);
            popUpText.text = "JACKPOT WINNER";
            // Setting both flags starts the hold timer and the fade-in together, and the sound
            // plays at once, before the pop-up has faded in.
            popUpDisplayBool = true;

            showPopUp = true;

            SoundEffectsHelper.Instance.AchievementSound();
        }

        else if (achievementUnlocked[1] == 0 && GameControllerScript.totalJackpots > 9)
        {
            achievementUnlocked[1] = 1;
            popUpImage[1].SetTransparency(1f);
            popUpText.text = "JACKPOT CHAMPION";
            popUpDisplayBool = true;

            showPopUp = true;

            SoundEffectsHelper.Instance.AchievementSound();
        }

        else if (achievementUnlocked[2] == 0 && GameControllerScript.totalSpins > 999)
        {
            achievementUnlocked[2] = 1;
            popUpImage[2].SetTransparency(1f);
            popUpText.text = "REEL SPINNER";
            popUpDisplayBool = true;

            showPopUp = true;

            SoundEffectsHelper.Instance.AchievementSound();
        }

        else if (achievementUnlocked[3] == 0 && GameControllerScript.totalSpins > 4999)
        {
            achievementUnlocked[3] = 1;
            popUpImage[3].SetTransparency(1f);
            popUpText.text = "SUPER SPINNER";
            popUpDisplayBool = true;

            showPopUp = true;

            SoundEffectsHelper.Instance.AchievementSound();
        }

        else if (achievementUnlocked[4] == 0 && featuresPlayed > 8)
        {
            achievementUnlocked[4] = 1;
            popUpImage[4].SetTransparency(1f);
            popUpText.text = "FEATURE STAR";
            popUpDisplayBool = true;

            showPopUp = true;

            SoundEffectsHelper.Instance.AchievementSound();
        }

        else if (achievementUnlocked[5] == 0 && streakWinOver100 == true)
        {
            achievementUnlocked[5] = 1;
            popUpImage[5].SetTransparency(1f);
            popUpText.text = "VOLCANO";
            popUpDisplayBool = true;

            showPopUp = true;

            SoundEffectsHelper.Instance.AchievementSound();
        }

        else if (achievementUnlocked[6] == 0 && megaStreaksPlayed > 9)
        {
            achievementUnlocked[6] = 1;
            popUpImage[6].SetTransparency(1f);
            popUpText.text = "VOLCANO CHAMPION";
            popUpDisplayBool = true;

            showPopUp = true;

            SoundEffectsHelper.Instance.AchievementSound();
        }

        else if (achievementUnlocked[7] == 0 && GameControllerScript.bank > 249)
        {
            achievementUnlocked[7] = 1;
            popUpImage[7].SetTransparency(1f);
            popUpText.text = "SMALL BANK";
            popUpDisplayBool = true;

            showPopUp = true;

            SoundEffectsHelper.Instance.AchievementSound();
        }

        else if (achievementUnlocked[8] == 0 && GameControllerScript.bank > 499)
        {
            achievementUnlocked[8] = 1;
            popUpImage[8].SetTransparency(1f);
            popUpText.text = "BIG BANK";
            popUpDisplayBool = true;

            showPopUp = true;

            SoundEffectsHelper.Instance.AchievementSound();
        }

        else if (achievementUnlocked[9] == 0 && GameControllerScript.bank > 1999)
        {
            achievementUnlocked[9] = 1;
            popUpImage[9].SetTransparency(1f);
            popUpText.text = "HUGE BANK";
            popUpDisplayBool = true;

            showPopUp = true;

            SoundEffectsHelper.Instance.AchievementSound();
        }

        else if (achievementUnlocked[10] == 0 && bigWinner == true)
        {
            achievementUnlocked[10] = 1;
            popUpImage[10].SetTransparency(1f);
            popUpText.text = "BIG WINNER";
            popUpDisplayBool = true;

            showPopUp = true;

            SoundEffectsHelper.Instance.AchievementSound();
        }

        else if (achievementUnlocked[11] == 0 && superWinner == true)
        {
            achievementUnlocked[11] = 1;
            popUpImage[11].SetTransparency(1f);
            popUpText.text = "SUPER WINNER";
            popUpDisplayBool = true;

            showPopUp = true;

            SoundEffectsHelper.Instance.AchievementSound();
        }

        // Saving here records both a new unlock and any counters changed since the last save.
        SaveAchievementData();
    }

    /// <summary>
    /// Restores progress from a BinaryFormatter file in the persistent data folder. If no file
    /// exists, it resets everything to locked and zero and writes a file straight away, so the next
    /// load finds one.
    /// </summary>
    public void LoadAchievementData()
    {
        if (File.Exists(Application.persistentDataPath + ("/achievements.dat")))
        {
            // Open File
            BinaryFormatter bf = new BinaryFormatter();
            using FileStream file = File.Open(Application.persistentDataPath + ("/achievements.dat"), FileMode.Open);
            // The cast requires the stored object to be an AchievementsData. The arrays are taken
            // as stored and replace the 12- and 9-element defaults.
            AchievementsData data = (AchievementsData)bf.Deserialize(file);
            file.Close();

            // Load Variables
            featuresPlayed = data.featuresPlayed;
            megaStreaksPlayed = data.megaStreaksPlayed;
            streakWinOver100 = data.streakWinOver100;
            bigWinner = data.bigWinner;
            superWinner = data.superWinner;
            achievementUnlocked = data.achievementUnlocked;
            featuresUnlocked = data.featuresUnlocked;

        }

        else
        {
            
            achievementUnlocked = new int[12];
            featuresUnlocked = new int[9];

            featuresPlayed = 0;
            megaStreaksPlayed = 0;
            streakWinOver100 = false;
            bigWinner = false;
            superWinner = false;
                        
            SaveAchievementData();
        }
    }

    /// <summary>
    /// File.Create truncates any existing file, so each save replaces the whole snapshot.
    /// </summary>
    public void SaveAchievementData()
    {
        // Open/new File
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + ("/achievements.dat"));
        AchievementsData data = new AchievementsData();

        // Save Variables
        data.featuresPlayed = featuresPlayed;
        data.megaStreaksPlayed = megaStreaksPlayed;
        data.streakWinOver100 = streakWinOver100;
        data.bigWinner = bigWinner;
        data.superWinner = superWinner;   
        data.achievementUnlocked = achievementUnlocked;
        data.featuresUnlocked = featuresUnlocked;

        bf.Serialize(file, data);
        file.Close();
    }

    /// <summary>
    /// Refreshes first so the progress text reflects counts that changed while the panel was
    /// hidden.
    /// </summary>
    public void ShowAchievements()
    {
        UpdateAchievments();
        achievementCanvas.enabled = true;

    }

    public void HideAchievements()
    {
        achievementCanvas.enabled = false;

    }
}
