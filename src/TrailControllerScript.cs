/*
 * Runs the feature board. After three feature symbols ReelControllerScript sets "StartFeatureAnim"
 * with a step count; each step lights one of the eight feature lights at random, and when the
 * count runs out the lit feature starts in the state that ReelControllerScript plays it in. It
 * also drives Cash Flash every frame and ends the nudge timer when it runs out.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each step lights one random light, so the same feature can light several steps in a row. The
/// last light lit before the count reaches zero picks the feature.
/// </summary>
public class TrailControllerScript : MonoBehaviour
{
    public float cashBank;
    /// <summary>
    /// Set to 12 when Cash Flash starts; nothing else in this class reads it.
    /// </summary>
    public int featurePickerAmount;
    /// <summary>
    /// Steps left in the board animation. Each tick lowers it by one, and the tick that brings it
    /// to zero also starts the feature.
    /// </summary>
    public int featureStartAnimCount;
    /// <summary>
    /// Builds up at ten times game time, so a tick comes roughly every tenth of a second.
    /// </summary>
    public float featureStartTimer;
    public bool nudgeTimerBool;

    public ReelControllerScript reelController;
    public AchievementsScript achievementObject;
    public TimerScript Timer;

    public GameObject[] FeatureLight;
    /// <summary>
    /// Holds the Image of each of the first eight FeatureLight objects, in the same order as
    /// featureNames and the StartFeature branches.
    /// </summary>
    private Image[] featureLight;
    public GameObject FeatureText;
    private Text featureText;

    /// <summary>
    /// An index from 0 to 7. It is set only by the animation and read by StartFeature.
    /// </summary>
    private int featureLit;
    private string[] featureNames = new string[] { "SPIN A WIN", "PICK A WIN", "WIN SERIES", "STOPPA FRUIT", "SUPER HOLD", "HIDDEN CASH", "CASH FLASH", "NUDGE TIMER" };

    private Color lightOn = new Color(1.0f, 0.0f, 0.0f);
    private Color lightOff = new Color(0.6f, 0.0f, 0.0f);

    void Start()
    {
        // Expects FeatureLight to hold at least eight objects, each with an Image, or Start
        // throws.
        featureLight = new Image[8];
        for (int i = 0; i < 8; i++)
        {
            featureLight[i] = FeatureLight[i].GetComponent<Image>();
        }
        featureText = FeatureText.GetComponent<Text>();
        ClearAllFeatureBoardLights();
        HideFeature();
    }

    void Update()
    {
        if (GameControllerScript.gameState == "StartFeatureAnim")
        {
            // At 60 frames a second each frame adds about 0.167. The sum passes 1.0 on the sixth
            // frame, which is about 0.1 s, and resetting to 0 drops the extra.
            featureStartTimer += Time.deltaTime * 10;
            if (featureStartTimer > 1.0f)
            {
                featureStartTimer = 0.0f;
                // If the count is already 0 here, no light is drawn, and the feature starts from
                // whatever featureLit held before.
                if (featureStartAnimCount > 0)
                {
                    featureStartAnimCount--;
                    // Unity's int Range excludes the upper bound, so this gives 0 to 7, one per
                    // light.
                    featureLit = Random.Range(0, 8);
                    ClearAllFeatureBoardLights();
                    featureLight[featureLit].color = lightOn;
                    SoundEffectsHelper.Instance.StepSound();
                }
                // Every value from 0 to 7 gives gameState a new value, so this block runs
                // StartFeature only once per animation.
                if (featureStartAnimCount == 0)
                {
                    StartFeature();
                }
            }
        }
        // Calls cashFlash on every frame for as long as the state stays CashFlash.
        if (GameControllerScript.gameState == "CashFlash")
        {
            reelController.cashFlash();
        }
    }

    void StartFeature()
    {
        featureText.text = featureNames[featureLit];
        featureText.enabled = true;
        // Counts the feature when it starts, whichever of the eight it is.
        achievementObject.featuresPlayed++;
        if (featureLit == 0)
        {
            GameControllerScript.gameState = "SpinAWinStart";
        }
        if (featureLit == 1)
        {
            ReelControllerScript.pickAWinSpins = 5;
            GameControllerScript.gameState = "PickAWinStart";
        }
        if (featureLit == 2)
        {
            GameControllerScript.winSeriesRepeat = true;
            GameControllerScript.gameState = "WinSeriesStart";
        }
        if (featureLit == 3)
        {
            GameControllerScript.gameState = "StoppaFruit";
        }
        if (featureLit == 4)
        {
            GameControllerScript.gameState = "SuperHold";
        }
        if (featureLit == 5)
        {
            reelController.HiddenCash();
            GameControllerScript.gameState = "HiddenCash";
        }
        if (featureLit == 6)
        {
            featurePickerAmount = 12;
            GameControllerScript.gameState = "CashFlash";
        }
        if (featureLit == 7)
        {
            // More nudges than 8 seconds allow, so the timer ends the feature and not the count
            nudgeTimerBool = true;
            GameControllerScript.nudges = 99;
            Timer.StartTimer();
            GameObject.Find("NudgeMusic").GetComponent<AudioSource>().Play();
            GameControllerScript.gameState = "Nudges";
        }
    }

    public void ClearAllFeatureBoardLights()
    {
        for (int i = 0; i < 8; i++)
        {
            featureLight[i].color = lightOff;
        }
    }

    public void HideFeature()
    {
        featureText.enabled = false;
    }

    /// <summary>
    /// Undoes, in turn, what feature 7 set up (flag, nudge count, timer and music), then returns
    /// the reels to idle.
    /// </summary>
    public void EndNudgeTimer()
    {
        nudgeTimerBool = false;
        GameControllerScript.nudges = 0;
        Timer.ResetTimer();
        GameObject.Find("NudgeMusic").GetComponent<AudioSource>().Stop();
        reelController.GoToIdleNoHoldNudges();
    }

    /// <summary>
    /// Clears the board lights and hides the feature name before the reels go idle.
    /// </summary>
    public void TrailToIdle()
    {
        ClearAllFeatureBoardLights();
        HideFeature();
        reelController.GoToIdleNoHoldNudges();
    }
}
