/*
 * Runs a three-reel fruit machine as a state machine keyed on the shared string
 * GameControllerScript.gameState. Update reads that string every frame and advances spins, nudges,
 * bounces, flashes and the counting of cash into the bank, while public handlers such as
 * SpinReels, NudgeReel1-3, CancelHold and AddPlays react to button presses by changing it. Each
 * reel is 26 sprite objects moved by transform, and a float counter per reel counts wraps to index
 * the static reel tables: column 0 decides cash wins and column 1 starts the feature trail. Start
 * must cache every component before Update runs.
 */
using UnityEngine;
using UnityEngine.UI; //include the library for UI elements on the screen;
using System;

/// <summary>
/// Public GameObject fields are the scene objects, and the private fields beside them mostly hold
/// the components Start caches from them. Most of the remaining fields are per-feature state that
/// has to survive from one frame to the next, because each feature runs as a sequence of Update
/// calls.
/// </summary>
public class ReelControllerScript : MonoBehaviour
{

    /// <summary>
    /// Asked to check achievements each time GoToIdle runs, and when a cash count finishes with no
    /// repeat offer pending.
    /// </summary>
    public AchievementsScript achievementObject;
    /// <summary>
    /// Plays an ad from Update once gameController.showAdCounter passes 100 while the machine is in
    /// Idle or IdleHold. SpinReels adds 3.4 to that counter for each paid spin and ignores start
    /// presses while it is above 100, so the ad comes before the next spin.
    /// </summary>
    public UnityAdsScript unityAdsObject;

    /// <summary>
    /// Nudge timer. Update reads timeOut while nudging under trailController.nudgeTimerBool, the
    /// line-win checks stop and reset it, and SpinReels resets it before each paid spin.
    /// </summary>
    public TimerScript Timer;

    /// <summary>
    /// Shown and hidden by ShowAddPlaysButton and HideAddPlaysButton, which switch the cached
    /// Button image and Text together.
    /// </summary>
    public GameObject AddPlaysButton;
    private Button addPlaysButton;
    public GameObject AddPlaysText;
    private Text addPlaysText;

    /// <summary>
    /// Only HideRateMyApp touches this, and it disables the cached Canvas when a game starts from
    /// the start screen or from game over.
    /// </summary>
    public GameObject RateMyAppCanvas;
    private Canvas rateMyAppCanvas;

    /// <summary>
    /// Owner of the feature board. This class writes its featureStartTimer, featureStartAnimCount,
    /// featurePickerAmount and nudgeTimerBool, and calls its board-light, nudge-timer and idle
    /// methods.
    /// </summary>
    public TrailControllerScript trailController;

    /// <summary>
    /// Drives the panels (add plays, game over, share prompts, more games), saving and analytics
    /// calls. The game state, bank, plays and nudges themselves are static fields of
    /// GameControllerScript, shared by every script that reads them.
    /// </summary>
    public GameControllerScript gameController;

    /// <summary>
    /// Spins left in the pick-a-win feature. PickAWinStart takes one each time it runs, and when a
    /// spin lands with none left the win is taken at once instead of waiting for a choice. Nothing
    /// in this class restores the count.
    /// </summary>
    public static int pickAWinSpins = 5;
    /// <summary>
    /// Drives the fast two-tone flashing of buttons. Update adds 50 × deltaTime each frame and
    /// wraps at flashTimerMax, and each flashing state shows the dark colour in the first half of
    /// the cycle. With the default max of 1.0 a cycle lasts 0.02 s; at 60 frames a second about
    /// 0.83 is added per frame, so the colour tends to change on most frames.
    /// </summary>
    private float flashTimer;
    public float flashTimerMax = 1.0f;
    public GUIStyle style;
    /// <summary>
    /// Index of the reel-1 row on the payline. MoveReel1 adds 1 (25 wraps to 0) each time a symbol
    /// wraps past the bottom, and MoveReel1Up subtracts 1 (0 wraps to 25). It counts wraps and
    /// never reads the sprite positions, and UpdateTempReelPositions truncates it to an int for
    /// every table lookup.
    /// </summary>
    private float reel1Position;
    private float reel2Position;
    private float reel3Position;

    /// <summary>
    /// Integer copies of the three reel positions, refreshed only by UpdateTempReelPositions. The
    /// win, trail and auto-win checks and the symbol flashes all index by these, so a check that
    /// skips the refresh reads the rows from the last refresh.
    /// </summary>
    private int tempReel1Pos;
    private int tempReel2Pos;
    private int tempReel3Pos;

    private int reel1NIV;
    private int reel2NIV;
    private int reel3NIV;

    private int reel1NIVAbove;
    private int reel2NIVAbove;
    private int reel3NIVAbove;
    private int reel1NIVBelow;
    private int reel2NIVBelow;
    private int reel3NIVBelow;

    /// <summary>
    /// The 26 symbol objects of reel 1, moved together by MoveReel1, MoveReel1Up and BounceReel1.
    /// The flash code lights reel1Fruits at the payline index as the stopped symbol, so element i
    /// is expected to show row i of reel1Array.
    /// </summary>
    public GameObject[] reel1;
    private SpriteRenderer[] reel1Fruits;

    public GameObject[] reel2;
    private SpriteRenderer[] reel2Fruits;

    public GameObject[] reel3;
    private SpriteRenderer[] reel3Fruits;

    public bool reelsSpinning;
    private float currentSpin1;
    private float currentSpin2;
    private float currentSpin3;

    /// <summary>
    /// Holds for the next spin. NudgeReel1-3 set them in IdleHold or Bonus, and CancelHold,
    /// GoToIdle and GoToIdleNoHoldNudges clear them. A held reel skips its movement in Spinning,
    /// AutoWin and the other forced spins, and gets no stop sound or bounce.
    /// </summary>
    public bool hold1;
    public bool hold2;
    public bool hold3;

    /// <summary>
    /// Set to 1 whenever GoToIdle offers holds. SpinReels reads it to decide whether a start press
    /// with no reel held takes the auto win found after nudges, and clears it on both the auto-win
    /// and the spin paths.
    /// </summary>
    private int holding;

    public GameObject StartButton;
    private Button startButton;

    //Reel 1 Buttons
    public GameObject Hold1Button;
    private Button hold1Button;
    public GameObject Hold1ButtonText;
    private Text hold1ButtonText;
    //Reel 2 Buttons
    public GameObject Hold2Button;
    private Button hold2Button;
    public GameObject Hold2ButtonText;
    private Text hold2ButtonText;
    //Reel 3 Buttons
    public GameObject Hold3Button;
    private Button hold3Button;
    public GameObject Hold3ButtonText;
    private Text hold3ButtonText;

    public GameObject CollectButton;
    private Button collectButton;
    public GameObject CollectButtonText;
    private Text collectButtonText;

    /// <summary>
    /// Title and five lamps of the nudge display. In the nudging states Update lights lamp l while
    /// more than l nudges remain; in RandomNudges and SkillNudges it lights only the lamp equal to
    /// the current count.
    /// </summary>
    public GameObject NudgesTitleImage;
    private Image nudgesTitleImage;
    public GameObject[] NudgesImage;
    private Image[] nudgesImage;

    public GameObject TrailHeldText;
    public Text trailheldText;

    /// <summary>
    /// Game-over texts, filled in by the GoToGameOver block of Update in game mode 1 only.
    /// </summary>
    public GameObject GameOverBankText;
    private Text gameOverBankText;
    public GameObject GameOverHighScoreText;
    private Text gameOverHighScoreText;

    /// <summary>
    /// Reel 1 strip, one row per position; the trailing numbers count rows from 1 while the code
    /// indexes from 0. Column 0 is the symbol value 1-10 that the win checks compare across the
    /// reels and pay as 1, 2, 3, 5, 8, 12, 15, 20 or 25, with 10 starting the jackpot. Column 1 is
    /// 1 on seven rows, and three such rows on the line start the feature trail. Value 10 sits only
    /// at index 14 on every reel.
    /// </summary>
    public static int[,] reel1Array = new int[,] {
        {7, 0}, //1
        {2, 0}, //2
        {1, 0}, //3
        {4, 1}, //4
        {1, 0}, //5
        {3, 0}, //6
        {4, 1}, //7
        {7, 0}, //8
        {8, 0}, //9
        {6, 0}, //10
        {3, 1}, //11
        {5, 0}, //12
        {2, 0}, //13
        {6, 1}, //14
        {10, 0}, //15
        {1, 0}, //16
        {5, 0}, //17
        {8, 1}, //18
        {4, 0}, //19
        {1, 0}, //20
        {3, 0}, //21
        {2, 1}, //22
        {5, 0}, //23
        {2, 0}, //24
        {3, 0}, //25
        {9, 1}, //26
    };
    /// <summary>
    /// Reel 2 strip in the same layout, with its seven flagged rows at indices 2, 6, 10, 13, 18, 21
    /// and 24. The hard-coded targets elsewhere rely on it: index 22 is its only 9, and index 2 is
    /// a flagged 1.
    /// </summary>
    public static int[,] reel2Array = new int[,] {
        {7, 0}, //1
        {2, 0}, //2
        {1, 1}, //3
        {4, 0}, //4
        {1, 0}, //5
        {3, 0}, //6
        {2, 1}, //7
        {5, 0}, //8
        {8, 0}, //9
        {6, 0}, //10
        {4, 1}, //11
        {8, 0}, //12
        {3, 0}, //13
        {1, 1}, //14
        {10, 0}, //15
        {3, 0}, //16
        {5, 0}, //17
        {2, 0}, //18
        {7, 1}, //19
        {2, 0}, //20
        {5, 0}, //21
        {4, 1}, //22
        {9, 0}, //23
        {3, 0}, //24
        {6, 1}, //25
        {1, 0}, //26
    };
    /// <summary>
    /// Reel 3 strip in the same layout. Index 18 is its only 9 and index 3 is a flagged 4;
    /// AutoWinStart targets these rows for value 9 and for value 100.
    /// </summary>
    public static int[,] reel3Array = new int[,] {
        {7, 0}, //1
        {2, 0}, //2
        {6, 0}, //3
        {4, 1}, //4
        {1, 0}, //5
        {3, 0}, //6
        {5, 0}, //7
        {3, 0}, //8
        {8, 1}, //9
        {6, 0}, //10
        {1, 0}, //11
        {5, 1}, //12
        {4, 0}, //13
        {2, 0}, //14
        {10, 0}, //15
        {1, 1}, //16
        {5, 0}, //17
        {3, 0}, //18
        {9, 0}, //19
        {3, 1}, //20
        {8, 0}, //21
        {2, 0}, //22
        {7, 1}, //23
        {4, 0}, //24
        {2, 0}, //25
        {1, 1}, //26
    };

    /// <summary>
    /// Fixed prizes for the hidden-cash pick. Pressing the hold button of reel 1, 2 or 3 in state
    /// HiddenCash banks £1, £2 or £3 through NudgeReel1-3.
    /// </summary>
    public static int hiddenCash1 = 1;
    public static int hiddenCash2 = 2;
    public static int hiddenCash3 = 3;

    /// <summary>
    /// Stop latches. In the Spinning block each is set to 2 on the first frame its reel finishes,
    /// so the stop sound, the icon flash, the position snapshot and the bounce run once per stop.
    /// They return to 0 when all three reels have stopped or a forced spin lands.
    /// </summary>
    private int reel1End;
    private int reel2End;
    private int reel3End;

    public GameObject LCDText;
    public Text lcdText;

    /// <summary>
    /// Spin-a-win prize (1-3) and the single row index that shows it on all three reels, both
    /// chosen in SpinAWinStart.
    /// </summary>
    int spinAWinAmount;
    int spinAWinReelPos;

    /// <summary>
    /// Pick-a-win prize (3-7) and its target row, both chosen in PickAWinStart.
    /// </summary>
    int pickAWinAmount;
    int pickAWinReelPos;

    /// <summary>
    /// Seconds since cashFlash last rerolled its three amounts; it resets after each reroll.
    /// </summary>
    float cashFlashTimer;

    /// <summary>
    /// Nine highlight images. Start, and every frame of Spinning, set them to alphaFull, whose
    /// alpha of 0 makes them invisible.
    /// </summary>
    public GameObject[] ReelHighlight;
    private Image[] reelHighlight;
    public GameObject[] FeatureTrail;
    private Image[] featureTrail;

    /// <summary>
    /// Cell 0-8 lit by StoppaFruit, and the timer that paces how often it moves.
    /// </summary>
    int reelHighlightValue;
    float reelHighlightTimer;

    /// <summary>
    /// stoppaPos0-8 map the nine cells to reel rows: cells 0-2 are each reel's position + 1, cells
    /// 3-5 the position itself, and cells 6-8 the position − 1, with cell k on reel (k mod 3) + 1.
    /// StoppaFruitStop copies the chosen row into stoppaFruitCheck and its prize into
    /// stoppaFruitCashWin.
    /// </summary>
    int stoppaFruitCheck;
    int stoppaPos0;
    int stoppaPos1;
    int stoppaPos2;
    int stoppaPos3;
    int stoppaPos4;
    int stoppaPos5;
    int stoppaPos6;
    int stoppaPos7;
    int stoppaPos8;
    int stoppaFruitCashWin;

    /// <summary>
    /// Super-hold sweep state. Each superHoldPos moves between step −1 and step 3 one nudge step at
    /// a time, and the NudgeDown flags choose the direction. The Hold flags freeze a reel, and the
    /// pause flag and timer add a one-second stop between steps.
    /// </summary>
    float superHoldTimer;
    int superHoldPos1 = 1;
    int superHoldPos2 = 1;
    int superHoldPos3 = 1;
    bool superHoldNudgeDown1 = true;
    bool superHoldNudgeDown2 = true;
    bool superHoldNudgeDown3 = true;
    bool superHoldHold1;
    bool superHoldHold2;
    bool superHoldHold3;
    bool superHoldPauseBool;

    /// <summary>
    /// Win-series prize (4-8), the row it lands each reel on, and repeatTimer, which Repeater
    /// cycles to choose YES or NO for the repeat offer.
    /// </summary>
    int winSeriesAmount;
    int winSeriesReel1Pos;
    int winSeriesReel2Pos;
    int winSeriesReel3Pos;
    float repeatTimer;

    int nudgesto10_1;
    int nudgesto10_2;
    int nudgesto10_3;

    int nudgesTotalToTarget;

    int nudgesToWin_1;
    int nudgesToWin_2;
    int nudgesToWin_3;
    int nudgesToWin_1_2;
    int nudgesToWin_2_2;
    int nudgesToWin_3_2;
    int nudgesToWin_1_3;
    int nudgesToWin_2_3;
    int nudgesToWin_3_3;
    int nudgesToWin_1_4;
    int nudgesToWin_2_4;
    int nudgesToWin_3_4;

    /// <summary>
    /// Wrap limits for the reel symbols. Moving down, a symbol below y −650 jumps up 2600; moving
    /// up, one above y 2000 drops 2600. The band between the limits is 2650 units, 50 more than the
    /// jump, so a wrapped symbol lands inside the band rather than past the opposite limit: −660
    /// becomes 1940 and 2010 becomes −590.
    /// </summary>
    private Vector2 belowReel = new Vector2(0.0f, -650.0f);
    private Vector2 aboveReel = new Vector2(0.0f, 2000.0f);

    /// <summary>
    /// Units moved per MoveReel call: 50 for paid and forced spins, 10 for nudges and super hold.
    /// NudgeReel1-3 and the SuperHold block set it to 10, and SpinReels and the forced-spin starts
    /// set it back to 50.
    /// </summary>
    private int spinSpeed = 50;
    /// <summary>
    /// Number of MoveReel calls each reel makes in a spin. SpinReels rerolls all three for each
    /// paid spin, and the forced-result starts set all three to autoWinSpinLength.
    /// </summary>
    private float spinLength1 = 100.0f;
    private float spinLength2 = 140.0f;
    private float spinLength3 = 180.0f;
    /// <summary>
    /// Moves per nudge step. 10 moves at spinSpeed 10 shift a reel by 100 units, the same distance
    /// two moves cover at spinSpeed 50.
    /// </summary>
    private float nudgeLength = 10.0f;

    /// <summary>
    /// Button and lamp colours. redDark and redLight alternate while a button flashes, and redDark2
    /// marks an unlit nudge lamp or title.
    /// </summary>
    private Color redDark = new Color(0.8f, 0.0f, 0.0f);
    private Color redDark2 = new Color(0.6f, 0.0f, 0.0f);
    private Color redLight = new Color(1.0f, 0.0f, 0.0f);

    /// <summary>
    /// alphaFull is white with an alpha of 0, so any image given it disappears.
    /// </summary>
    private Color alphaHalf = new Color(1.0f, 1.0f, 0.0f, 0.5f);
    private Color alphaFull = new Color(1.0f, 1.0f, 1.0f, 0.0f);

    /// <summary>
    /// Sprite tints: white for normal display, dark for symbols dimmed during a flash or by
    /// StoppaFruit.
    /// </summary>
    private Color white = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    private Color dark = new Color(0.2f, 0.2f, 0.2f, 1.0f);

    /// <summary>
    /// Advances 3 × deltaTime per frame and steps featureText each time it passes 10.
    /// </summary>
    private float lcdFlashTimer;
    /// <summary>
    /// Cycles the start-screen LCD message. It is also set to 0 whenever GoToIdle or
    /// GoToIdleNoHoldNudges moves to GoToGameOver.
    /// </summary>
    public float gameOverTimer;

    /// <summary>
    /// Trail steps gathered by CheckTrail1-3 from the stopped row's column-1 flag;
    /// CheckIfTrailActive clears it when the feature starts.
    /// </summary>
    public int addToTrail1;
    private int addToTrail2;
    private int addToTrail3;
    private float addingToTrailTimer;

    private bool checkedForBonus;

    /// <summary>
    /// Cash still to count into the bank in the AddToBank state. The win checks and the cash
    /// features set it, and Update takes £1 from it per tick until it reaches 0.
    /// </summary>
    public int addToBank;
    /// <summary>
    /// addToBankTimer paces the ticks. addtoBankStartTimer covers the first 2 s, when the full
    /// amount is shown, and is cleared when the count ends.
    /// </summary>
    private float addToBankTimer;
    private float addtoBankStartTimer;
    /// <summary>
    /// Reused as a roll: GoToIdle draws 1-100 against nudgeRate, and SpinReels draws 1-99 for the
    /// random nudge count.
    /// </summary>
    private int randomNudges;
    /// <summary>
    /// hadNudges stops a second nudge award within one spin, and SpinReels clears it unless the
    /// spin is a respin. justHadNudges marks that this spin's nudges came from GoToIdle's roll, so
    /// the next GoToIdle, after they run out, uses the after-nudges hold odds.
    /// </summary>
    private bool hadNudges;
    private bool justHadNudges;
    /// <summary>
    /// SpinReels clears trail1 on a new spin while this is 0, and turns 3 into 4; other values pass
    /// through unchanged here.
    /// </summary>
    public int trailHeld;
    private int trailHeldRandom;
    private bool checkedForTrailHeld;
    /// <summary>
    /// When true, the next paid spin keeps hadNudges, checkedForTrailHeld and trail1 as they are
    /// and only clears this flag.
    /// </summary>
    private bool isRespin;

    /// <summary>
    /// Pair value found on the line by autoWinAfterNudgesCheck and its Value twin: a symbol value
    /// 1-10 when two reels match, 100 when two reels show flagged rows, and 0 when neither applies.
    /// The bool records that a pair was found; if holds are then offered, a start press with no
    /// reel held takes the auto win.
    /// </summary>
    private int autoWinAfterNudgesValue;
    public bool autoWinAfterNudgesBool;

    /// <summary>
    /// The three amounts shown and summed by the cash-flash feature, each rerolled to 1-3.
    /// </summary>
    private int cashFlash1 = 1;
    private int cashFlash2 = 2;
    private int cashFlash3 = 3;

    /// <summary>
    /// Target rows for reels 1-3 in AutoWin, chosen by AutoWinStart.
    /// </summary>
    private int autoWinReel1Pos;
    private int autoWinReel2Pos;
    private int autoWinReel3Pos;
    private int autoWinType;

    private float trailAnimTimer;
    private float trailAnimStartTimer;

    private float featureStartTimer;

    /// <summary>
    /// AddingPlays pacing. The timer gains 30 × deltaTime per frame, and the count allows at most
    /// 10 conversions per AddPlays call, 20 plays for £10.
    /// </summary>
    private float addingPlaysTimer;
    private int addingPlaysCount = 10;

    /// <summary>
    /// Seconds spent in Idle, counted only up to 3. The nudge-timer reset and the start prompt
    /// happen once, on the frame it reaches 3. GoToIdle and GoToIdleNoHoldNudges set it back to 0.
    /// </summary>
    private float idleStartTimer;
    private bool canStart = true;
    /// <summary>
    /// Short flashes of the stopped row's icon. Timer cycles every 0.1 s, dark in the first half.
    /// Timer2 ends the flash after flashReelTimerLength, which is 0.6 s when a flagged row stops a
    /// spin and 2.0 s for wins and feature starts.
    /// </summary>
    private bool flashIconReel1bool;
    private bool flashIconReel2bool;
    private bool flashIconReel3bool;
    private float flashReel1Timer;
    private float flashReel2Timer;
    private float flashReel3Timer;
    private float flashReel1Timer2;
    private float flashReel2Timer2;
    private float flashReel3Timer2;
    private float flashReelTimerLength = 0.6f;

    /// <summary>
    /// Percentage GoToIdle's 1-100 roll must exceed to award nudges. 80 gives values 81-100, a 20 %
    /// chance; SpinReels lowers it to 50, a 50 % chance, once spinsWithoutFeature passes 9.
    /// </summary>
    private float nudgeRate = 80f;
    /// <summary>
    /// Answer applied when start is pressed in a repeat state. Repeater rewrites it every frame in
    /// WinSeriesRepeat; otherwise it keeps its last value, starting from true.
    /// </summary>
    private bool repeatYes = true;

    /// <summary>
    /// Message index that Update cycles through 1-5, one step about every 3.3 s;
    /// SetBestNudgeWinText jumps it to 3.
    /// </summary>
    private int featureText = 1;


    /// <summary>
    /// Icon sprites for each reel row, tinted together with the symbol sprites in the win flashes
    /// and StoppaFruit, and alone in the icon flashes.
    /// </summary>
    public GameObject[] Reel1Icon;
    private SpriteRenderer[] reel1Icon;
    public GameObject[] Reel2Icon;
    private SpriteRenderer[] reel2Icon;
    public GameObject[] Reel3Icon;
    private SpriteRenderer[] reel3Icon;

    /// <summary>
    /// Hold-offer bookkeeping. holdsInARow counts consecutive GoToIdle calls that reached the
    /// ordinary hold-offer branch, and Clear3Holds resets it whenever no offer is made.
    /// holdingValue1-3 keep the pair shown on the two held reels at the first, second and third of
    /// those spins, for the three-in-a-row auto win.
    /// </summary>
    private int holdingRandom;
    private int holdsInARow;
    private int holdingValue1;
    private int holdingValue2;
    private int holdingValue3;

    /// <summary>
    /// Incremented by every start press that reaches the paid-spin setup in SpinReels; above 9 it
    /// lowers nudgeRate to 50.
    /// </summary>
    private int spinsWithoutFeature;

    /// <summary>
    /// Blinks the add-plays panel for half a second after a start press in game mode 2 with no
    /// plays left and money in the bank.
    /// </summary>
    private bool flashAddMorePlaysBool;
    private float addMorePlaysTimer;

    /// <summary>
    /// Set when a jackpot is won here, or an eruption (by another script), so the matching share
    /// prompt appears once the count into the bank ends with no repeat.
    /// </summary>
    private bool jackpotWonBool;
    public bool eruptionWonBool;

    private bool bigShotCountingUp = true;
    public int bigShotCounter = 1;

    /// <summary>
    /// Even move counts rolled for each paid spin: 20-34, 56-70 and 92-106. The ranges do not
    /// overlap, so unheld reels stop left to right.
    /// </summary>
    private int spinLength1Random;
    private int spinLength2Random;
    private int spinLength3Random;
    /// <summary>
    /// Moves each reel makes in a forced-result spin before it jumps to its target row; set to 80
    /// in Start.
    /// </summary>
    private int autoWinSpinLength;

    /// <summary>
    /// Kind of nudge award that GoToIdle picks: 2 for random nudges, 3 for skill nudges.
    /// </summary>
    private int nudgeType = 1;
    private int nudgeTypeRandom = 1;
    /// <summary>
    /// Paces the flicker of the nudge count in RandomNudges (× 8) and SkillNudges (× 5); starts at
    /// 2 so the first flicker comes on the first frame.
    /// </summary>
    private float randomNudgesTimer = 2.0f;

    /// <summary>
    /// Working copies of a symbol's position. A Transform's position is a struct, so it is read,
    /// changed and written back as a whole.
    /// </summary>
    private Vector2 nudgePos1;
    private Vector2 nudgePos2;
    private Vector2 nudgePos3;

    /// <summary>
    /// Bounce state per reel. The bool keeps Update calling BounceReelN, bouncesN counts the
    /// reversals left, bounceUpDownCounterN tracks the offset from the stop position, and
    /// bounceReelNUp holds the direction.
    /// </summary>
    private bool bounceReel1bool;
    private bool bounceReel2bool;
    private bool bounceReel3bool;
    private float bounceReel1Timer;
    private float bounceReel2Timer;
    private float bounceReel3Timer;

    private int bounces1;
    private int bounces2;
    private int bounces3;
    /// <summary>
    /// Each symbol's y when its reel stopped. The bounce ends by restoring these exact values,
    /// which puts every symbol back where the spin left it.
    /// </summary>
    private float[] nudgeOrigPos1 = new float[26];
    private float[] nudgeOrigPos2 = new float[26];
    private float[] nudgeOrigPos3 = new float[26];
    private int bounceUpDownCounter1;
    private int bounceUpDownCounter2;
    private int bounceUpDownCounter3;
    private bool bounceReel1Up = true;
    private bool bounceReel2Up = true;
    private bool bounceReel3Up = true;
    /// <summary>
    /// Bounce shape: steps of 10 units, reversing once the offset passes +20 or −20, with 2
    /// reversals before the return to rest.
    /// </summary>
    private float bounceUpMax = 20;
    private float bounceDownMax = -20;
    private int bounceStrength = 10;
    private int bounceAmount = 2;

    public static bool reelSkillStarted = true;


    /// <summary>
    /// Camera whose background StoppaFruit darkens and SpinReels restores to white.
    /// </summary>
    public GameObject CameraObject;
    private Camera cameraObject;

    /// <summary>
    /// trail1tempMax is set to 8 by CheckTrails, or to trail1 when CheckIfTrailActive finds it
    /// between 8 and 19.
    /// </summary>
    private int trail1temp = 1;
    private int trail1tempMax = 8;

    /// <summary>
    /// Win flashes that dim and restore both the symbol sprite and the icon sprite of the payline
    /// row, using the same per-reel timers as the icon flashes.
    /// </summary>
    private bool flashFruitReel1bool;
    private bool flashFruitReel2bool;
    private bool flashFruitReel3bool;


    /// <summary>
    /// Caches the components behind the scene objects, sets starting colours and loads the saved
    /// high score. Each array set in the Inspector must hold at least the counts used here (9
    /// highlights, 5 nudge lamps, 26 icons and 26 symbols per reel), or the lookups throw.
    /// </summary>
    void Start()
    {
        // Same values SuperHoldResetVariables restores, so the first super hold starts each reel
        // at step 1 moving down.
        superHoldPos1 = 1;
        superHoldPos2 = 1;
        superHoldPos3 = 1;
        superHoldTimer = 0.0f;
        superHoldNudgeDown1 = true;
        superHoldNudgeDown2 = true;
        superHoldNudgeDown3 = true;
        superHoldHold1 = false;
        superHoldHold2 = false;
        superHoldHold3 = false;
        superHoldPauseBool = false;

        // 80 moves of 50 units, 4000 units, run before each forced-result spin snaps to its
        // target.
        autoWinSpinLength = 80;

        startButton = StartButton.GetComponent<Button>();

        hold1Button = Hold1Button.GetComponent<Button>();
        hold1ButtonText = Hold1ButtonText.GetComponent<Text>();
        hold2Button = Hold2Button.GetComponent<Button>();
        hold2ButtonText = Hold2ButtonText.GetComponent<Text>();
        hold3Button = Hold3Button.GetComponent<Button>();
        hold3ButtonText = Hold3ButtonText.GetComponent<Text>();
        collectButton = CollectButton.GetComponent<Button>();
        collectButtonText = CollectButtonText.GetComponent<Text>();
        
        lcdText = LCDText.GetComponent<Text>();

        rateMyAppCanvas = RateMyAppCanvas.GetComponent<Canvas>();

        addPlaysButton = AddPlaysButton.GetComponent<Button>();
        addPlaysText = AddPlaysText.GetComponent<Text>();

        gameOverBankText = GameOverBankText.GetComponent<Text>();

        gameOverHighScoreText = GameOverHighScoreText.GetComponent<Text>();

        cameraObject = CameraObject.GetComponent<Camera>();
        // With solid-colour clearing the view is filled with backgroundColor each frame, which
        // StoppaFruit and SpinReels change.
        cameraObject.clearFlags = CameraClearFlags.SolidColor;

        // Highlights start invisible, because alphaFull has an alpha of 0.
        reelHighlight = new Image[9];
        for (int i = 0; i < 9; i++){
            reelHighlight[i] = ReelHighlight[i].GetComponent<Image>();
            reelHighlight[i].color = alphaFull;
        }

        // Nudge lamps start unlit.
        nudgesImage = new Image[5];
        for (int i = 0; i < 5; i++)
        {
            nudgesImage[i] = NudgesImage[i].GetComponent<Image>();
            nudgesImage[i].color = redDark2;
        }

        nudgesTitleImage = NudgesTitleImage.GetComponent<Image>();
        nudgesTitleImage.color = redDark2;

        // PlayerPrefs.GetInt returns 0 when no high score has been saved yet.
        GameControllerScript.highScore = PlayerPrefs.GetInt("HighScore");

        // Caches the 26 icon sprites of each reel one by one and tints them all white.
        reel1Icon = new SpriteRenderer[26];
        reel1Icon[0] = Reel1Icon[0].GetComponent<SpriteRenderer>();
        reel1Icon[0].color = white;
        reel1Icon[1] = Reel1Icon[1].GetComponent<SpriteRenderer>();
        reel1Icon[1].color = white;
        reel1Icon[2] = Reel1Icon[2].GetComponent<SpriteRenderer>();
        reel1Icon[2].color = white;
        reel1Icon[3] = Reel1Icon[3].GetComponent<SpriteRenderer>();
        reel1Icon[3].color = white;
        reel1Icon[4] = Reel1Icon[4].GetComponent<SpriteRenderer>();
        reel1Icon[4].color = white;
        reel1Icon[5] = Reel1Icon[5].GetComponent<SpriteRenderer>();
        reel1Icon[5].color = white;
        reel1Icon[6] = Reel1Icon[6].GetComponent<SpriteRenderer>();
        reel1Icon[6].color = white;
        reel1Icon[7] = Reel1Icon[7].GetComponent<SpriteRenderer>();
        reel1Icon[7].color = white;
        reel1Icon[8] = Reel1Icon[8].GetComponent<SpriteRenderer>();
        reel1Icon[8].color = white;
        reel1Icon[9] = Reel1Icon[9].GetComponent<SpriteRenderer>();
        reel1Icon[9].color = white;
        reel1Icon[10] = Reel1Icon[10].GetComponent<SpriteRenderer>();
        reel1Icon[10].color = white;
        reel1Icon[11] = Reel1Icon[11].GetComponent<SpriteRenderer>();
        reel1Icon[11].color = white;
        reel1Icon[12] = Reel1Icon[12].GetComponent<SpriteRenderer>();
        reel1Icon[12].color = white;
        reel1Icon[13] = Reel1Icon[13].GetComponent<SpriteRenderer>();
        reel1Icon[13].color = white;
        reel1Icon[14] = Reel1Icon[14].GetComponent<SpriteRenderer>();
        reel1Icon[14].color = white;
        reel1Icon[15] = Reel1Icon[15].GetComponent<SpriteRenderer>();
        reel1Icon[15].color = white;
        reel1Icon[16] = Reel1Icon[16].GetComponent<SpriteRenderer>();
        reel1Icon[16].color = white;
        reel1Icon[17] = Reel1Icon[17].GetComponent<SpriteRenderer>();
        reel1Icon[17].color = white;
        reel1Icon[18] = Reel1Icon[18].GetComponent<SpriteRenderer>();
        reel1Icon[18].color = white;
        reel1Icon[19] = Reel1Icon[19].GetComponent<SpriteRenderer>();
        reel1Icon[19].color = white;
        reel1Icon[20] = Reel1Icon[20].GetComponent<SpriteRenderer>();
        reel1Icon[20].color = white;
        reel1Icon[21] = Reel1Icon[21].GetComponent<SpriteRenderer>();
        reel1Icon[21].color = white;
        reel1Icon[22] = Reel1Icon[22].GetComponent<SpriteRenderer>();
        reel1Icon[22].color = white;
        reel1Icon[23] = Reel1Icon[23].GetComponent<SpriteRenderer>();
        reel1Icon[23].color = white;
        reel1Icon[24] = Reel1Icon[24].GetComponent<SpriteRenderer>();
        reel1Icon[24].color = white;
        reel1Icon[25] = Reel1Icon[25].GetComponent<SpriteRenderer>();
        reel1Icon[25].color = white;

        reel2Icon = new SpriteRenderer[26];
        reel2Icon[0] = Reel2Icon[0].GetComponent<SpriteRenderer>();
        reel2Icon[0].color = white;
        reel2Icon[1] = Reel2Icon[1].GetComponent<SpriteRenderer>();
        reel2Icon[1].color = white;
        reel2Icon[2] = Reel2Icon[2].GetComponent<SpriteRenderer>();
        reel2Icon[2].color = white;
        reel2Icon[3] = Reel2Icon[3].GetComponent<SpriteRenderer>();
        reel2Icon[3].color = white;
        reel2Icon[4] = Reel2Icon[4].GetComponent<SpriteRenderer>();
        reel2Icon[4].color = white;
        reel2Icon[5] = Reel2Icon[5].GetComponent<SpriteRenderer>();
        reel2Icon[5].color = white;
        reel2Icon[6] = Reel2Icon[6].GetComponent<SpriteRenderer>();
        reel2Icon[6].color = white;
        reel2Icon[7] = Reel2Icon[7].GetComponent<SpriteRenderer>();
        reel2Icon[7].color = white;
        reel2Icon[8] = Reel2Icon[8].GetComponent<SpriteRenderer>();
        reel2Icon[8].color = white;
        reel2Icon[9] = Reel2Icon[9].GetComponent<SpriteRenderer>();
        reel2Icon[9].color = white;
        reel2Icon[10] = Reel2Icon[10].GetComponent<SpriteRenderer>();
        reel2Icon[10].color = white;
        reel2Icon[11] = Reel2Icon[11].GetComponent<SpriteRenderer>();
        reel2Icon[11].color = white;
        reel2Icon[12] = Reel2Icon[12].GetComponent<SpriteRenderer>();
        reel2Icon[12].color = white;
        reel2Icon[13] = Reel2Icon[13].GetComponent<SpriteRenderer>();
        reel2Icon[13].color = white;
        reel2Icon[14] = Reel2Icon[14].GetComponent<SpriteRenderer>();
        reel2Icon[14].color = white;
        reel2Icon[15] = Reel2Icon[15].GetComponent<SpriteRenderer>();
        reel2Icon[15].color = white;
        reel2Icon[16] = Reel2Icon[16].GetComponent<SpriteRenderer>();
        reel2Icon[16].color = white;
        reel2Icon[17] = Reel2Icon[17].GetComponent<SpriteRenderer>();
        reel2Icon[17].color = white;
        reel2Icon[18] = Reel2Icon[18].GetComponent<SpriteRenderer>();
        reel2Icon[18].color = white;
        reel2Icon[19] = Reel2Icon[19].GetComponent<SpriteRenderer>();
        reel2Icon[19].color = white;
        reel2Icon[20] = Reel2Icon[20].GetComponent<SpriteRenderer>();
        reel2Icon[20].color = white;
        reel2Icon[21] = Reel2Icon[21].GetComponent<SpriteRenderer>();
        reel2Icon[21].color = white;
        reel2Icon[22] = Reel2Icon[22].GetComponent<SpriteRenderer>();
        reel2Icon[22].color = white;
        reel2Icon[23] = Reel2Icon[23].GetComponent<SpriteRenderer>();
        reel2Icon[23].color = white;
        reel2Icon[24] = Reel2Icon[24].GetComponent<SpriteRenderer>();
        reel2Icon[24].color = white;
        reel2Icon[25] = Reel2Icon[25].GetComponent<SpriteRenderer>();
        reel2Icon[25].color = white;

        reel3Icon = new SpriteRenderer[26];
        reel3Icon[0] = Reel3Icon[0].GetComponent<SpriteRenderer>();
        reel3Icon[0].color = white;
        reel3Icon[1] = Reel3Icon[1].GetComponent<SpriteRenderer>();
        reel3Icon[1].color = white;
        reel3Icon[2] = Reel3Icon[2].GetComponent<SpriteRenderer>();
        reel3Icon[2].color = white;
        reel3Icon[3] = Reel3Icon[3].GetComponent<SpriteRenderer>();
        reel3Icon[3].color = white;
        reel3Icon[4] = Reel3Icon[4].GetComponent<SpriteRenderer>();
        reel3Icon[4].color = white;
        reel3Icon[5] = Reel3Icon[5].GetComponent<SpriteRenderer>();
        reel3Icon[5].color = white;
        reel3Icon[6] = Reel3Icon[6].GetComponent<SpriteRenderer>();
        reel3Icon[6].color = white;
        reel3Icon[7] = Reel3Icon[7].GetComponent<SpriteRenderer>();
        reel3Icon[7].color = white;
        reel3Icon[8] = Reel3Icon[8].GetComponent<SpriteRenderer>();
        reel3Icon[8].color = white;
        reel3Icon[9] = Reel3Icon[9].GetComponent<SpriteRenderer>();
        reel3Icon[9].color = white;
        reel3Icon[10] = Reel3Icon[10].GetComponent<SpriteRenderer>();
        reel3Icon[10].color = white;
        reel3Icon[11] = Reel3Icon[11].GetComponent<SpriteRenderer>();
        reel3Icon[11].color = white;
        reel3Icon[12] = Reel3Icon[12].GetComponent<SpriteRenderer>();
        reel3Icon[12].color = white;
        reel3Icon[13] = Reel3Icon[13].GetComponent<SpriteRenderer>();
        reel3Icon[13].color = white;
        reel3Icon[14] = Reel3Icon[14].GetComponent<SpriteRenderer>();
        reel3Icon[14].color = white;
        reel3Icon[15] = Reel3Icon[15].GetComponent<SpriteRenderer>();
        reel3Icon[15].color = white;
        reel3Icon[16] = Reel3Icon[16].GetComponent<SpriteRenderer>();
        reel3Icon[16].color = white;
        reel3Icon[17] = Reel3Icon[17].GetComponent<SpriteRenderer>();
        reel3Icon[17].color = white;
        reel3Icon[18] = Reel3Icon[18].GetComponent<SpriteRenderer>();
        reel3Icon[18].color = white;
        reel3Icon[19] = Reel3Icon[19].GetComponent<SpriteRenderer>();
        reel3Icon[19].color = white;
        reel3Icon[20] = Reel3Icon[20].GetComponent<SpriteRenderer>();
        reel3Icon[20].color = white;
        reel3Icon[21] = Reel3Icon[21].GetComponent<SpriteRenderer>();
        reel3Icon[21].color = white;
        reel3Icon[22] = Reel3Icon[22].GetComponent<SpriteRenderer>();
        reel3Icon[22].color = white;
        reel3Icon[23] = Reel3Icon[23].GetComponent<SpriteRenderer>();
        reel3Icon[23].color = white;
        reel3Icon[24] = Reel3Icon[24].GetComponent<SpriteRenderer>();
        reel3Icon[24].color = white;
        reel3Icon[25] = Reel3Icon[25].GetComponent<SpriteRenderer>();
        reel3Icon[25].color = white;



        // Caches the 26 symbol sprites of each reel the same way; the win flashes and StoppaFruit
        // tint them by row index.
        reel1Fruits = new SpriteRenderer[26];
        reel1Fruits[0] = reel1[0].GetComponent<SpriteRenderer>();
        reel1Fruits[0].color = white;
        reel1Fruits[1] = reel1[1].GetComponent<SpriteRenderer>();
        reel1Fruits[1].color = white;
        reel1Fruits[2] = reel1[2].GetComponent<SpriteRenderer>();
        reel1Fruits[2].color = white;
        reel1Fruits[3] = reel1[3].GetComponent<SpriteRenderer>();
        reel1Fruits[3].color = white;
        reel1Fruits[4] = reel1[4].GetComponent<SpriteRenderer>();
        reel1Fruits[4].color = white;
        reel1Fruits[5] = reel1[5].GetComponent<SpriteRenderer>();
        reel1Fruits[5].color = white;
        reel1Fruits[6] = reel1[6].GetComponent<SpriteRenderer>();
        reel1Fruits[6].color = white;
        reel1Fruits[7] = reel1[7].GetComponent<SpriteRenderer>();
        reel1Fruits[7].color = white;
        reel1Fruits[8] = reel1[8].GetComponent<SpriteRenderer>();
        reel1Fruits[8].color = white;
        reel1Fruits[9] = reel1[9].GetComponent<SpriteRenderer>();
        reel1Fruits[9].color = white;
        reel1Fruits[10] = reel1[10].GetComponent<SpriteRenderer>();
        reel1Fruits[10].color = white;
        reel1Fruits[11] = reel1[11].GetComponent<SpriteRenderer>();
        reel1Fruits[11].color = white;
        reel1Fruits[12] = reel1[12].GetComponent<SpriteRenderer>();
        reel1Fruits[12].color = white;
        reel1Fruits[13] = reel1[13].GetComponent<SpriteRenderer>();
        reel1Fruits[13].color = white;
        reel1Fruits[14] = reel1[14].GetComponent<SpriteRenderer>();
        reel1Fruits[14].color = white;
        reel1Fruits[15] = reel1[15].GetComponent<SpriteRenderer>();
        reel1Fruits[15].color = white;
        reel1Fruits[16] = reel1[16].GetComponent<SpriteRenderer>();
        reel1Fruits[16].color = white;
        reel1Fruits[17] = reel1[17].GetComponent<SpriteRenderer>();
        reel1Fruits[17].color = white;
        reel1Fruits[18] = reel1[18].GetComponent<SpriteRenderer>();
        reel1Fruits[18].color = white;
        reel1Fruits[19] = reel1[19].GetComponent<SpriteRenderer>();
        reel1Fruits[19].color = white;
        reel1Fruits[20] = reel1[20].GetComponent<SpriteRenderer>();
        reel1Fruits[20].color = white;
        reel1Fruits[21] = reel1[21].GetComponent<SpriteRenderer>();
        reel1Fruits[21].color = white;
        reel1Fruits[22] = reel1[22].GetComponent<SpriteRenderer>();
        reel1Fruits[22].color = white;
        reel1Fruits[23] = reel1[23].GetComponent<SpriteRenderer>();
        reel1Fruits[23].color = white;
        reel1Fruits[24] = reel1[24].GetComponent<SpriteRenderer>();
        reel1Fruits[24].color = white;
        reel1Fruits[25] = reel1[25].GetComponent<SpriteRenderer>();
        reel1Fruits[25].color = white;

        reel2Fruits = new SpriteRenderer[26];
        reel2Fruits[0] = reel2[0].GetComponent<SpriteRenderer>();
        reel2Fruits[0].color = white;
        reel2Fruits[1] = reel2[1].GetComponent<SpriteRenderer>();
        reel2Fruits[1].color = white;
        reel2Fruits[2] = reel2[2].GetComponent<SpriteRenderer>();
        reel2Fruits[2].color = white;
        reel2Fruits[3] = reel2[3].GetComponent<SpriteRenderer>();
        reel2Fruits[3].color = white;
        reel2Fruits[4] = reel2[4].GetComponent<SpriteRenderer>();
        reel2Fruits[4].color = white;
        reel2Fruits[5] = reel2[5].GetComponent<SpriteRenderer>();
        reel2Fruits[5].color = white;
        reel2Fruits[6] = reel2[6].GetComponent<SpriteRenderer>();
        reel2Fruits[6].color = white;
        reel2Fruits[7] = reel2[7].GetComponent<SpriteRenderer>();
        reel2Fruits[7].color = white;
        reel2Fruits[8] = reel2[8].GetComponent<SpriteRenderer>();
        reel2Fruits[8].color = white;
        reel2Fruits[9] = reel2[9].GetComponent<SpriteRenderer>();
        reel2Fruits[9].color = white;
        reel2Fruits[10] = reel2[10].GetComponent<SpriteRenderer>();
        reel2Fruits[10].color = white;
        reel2Fruits[11] = reel2[11].GetComponent<SpriteRenderer>();
        reel2Fruits[11].color = white;
        reel2Fruits[12] = reel2[12].GetComponent<SpriteRenderer>();
        reel2Fruits[12].color = white;
        reel2Fruits[13] = reel2[13].GetComponent<SpriteRenderer>();
        reel2Fruits[13].color = white;
        reel2Fruits[14] = reel2[14].GetComponent<SpriteRenderer>();
        reel2Fruits[14].color = white;
        reel2Fruits[15] = reel2[15].GetComponent<SpriteRenderer>();
        reel2Fruits[15].color = white;
        reel2Fruits[16] = reel2[16].GetComponent<SpriteRenderer>();
        reel2Fruits[16].color = white;
        reel2Fruits[17] = reel2[17].GetComponent<SpriteRenderer>();
        reel2Fruits[17].color = white;
        reel2Fruits[18] = reel2[18].GetComponent<SpriteRenderer>();
        reel2Fruits[18].color = white;
        reel2Fruits[19] = reel2[19].GetComponent<SpriteRenderer>();
        reel2Fruits[19].color = white;
        reel2Fruits[20] = reel2[20].GetComponent<SpriteRenderer>();
        reel2Fruits[20].color = white;
        reel2Fruits[21] = reel2[21].GetComponent<SpriteRenderer>();
        reel2Fruits[21].color = white;
        reel2Fruits[22] = reel2[22].GetComponent<SpriteRenderer>();
        reel2Fruits[22].color = white;
        reel2Fruits[23] = reel2[23].GetComponent<SpriteRenderer>();
        reel2Fruits[23].color = white;
        reel2Fruits[24] = reel2[24].GetComponent<SpriteRenderer>();
        reel2Fruits[24].color = white;
        reel2Fruits[25] = reel2[25].GetComponent<SpriteRenderer>();
        reel2Fruits[25].color = white;

        reel3Fruits = new SpriteRenderer[26];
        reel3Fruits[0] = reel3[0].GetComponent<SpriteRenderer>();
        reel3Fruits[0].color = white;
        reel3Fruits[1] = reel3[1].GetComponent<SpriteRenderer>();
        reel3Fruits[1].color = white;
        reel3Fruits[2] = reel3[2].GetComponent<SpriteRenderer>();
        reel3Fruits[2].color = white;
        reel3Fruits[3] = reel3[3].GetComponent<SpriteRenderer>();
        reel3Fruits[3].color = white;
        reel3Fruits[4] = reel3[4].GetComponent<SpriteRenderer>();
        reel3Fruits[4].color = white;
        reel3Fruits[5] = reel3[5].GetComponent<SpriteRenderer>();
        reel3Fruits[5].color = white;
        reel3Fruits[6] = reel3[6].GetComponent<SpriteRenderer>();
        reel3Fruits[6].color = white;
        reel3Fruits[7] = reel3[7].GetComponent<SpriteRenderer>();
        reel3Fruits[7].color = white;
        reel3Fruits[8] = reel3[8].GetComponent<SpriteRenderer>();
        reel3Fruits[8].color = white;
        reel3Fruits[9] = reel3[9].GetComponent<SpriteRenderer>();
        reel3Fruits[9].color = white;
        reel3Fruits[10] = reel3[10].GetComponent<SpriteRenderer>();
        reel3Fruits[10].color = white;
        reel3Fruits[11] = reel3[11].GetComponent<SpriteRenderer>();
        reel3Fruits[11].color = white;
        reel3Fruits[12] = reel3[12].GetComponent<SpriteRenderer>();
        reel3Fruits[12].color = white;
        reel3Fruits[13] = reel3[13].GetComponent<SpriteRenderer>();
        reel3Fruits[13].color = white;
        reel3Fruits[14] = reel3[14].GetComponent<SpriteRenderer>();
        reel3Fruits[14].color = white;
        reel3Fruits[15] = reel3[15].GetComponent<SpriteRenderer>();
        reel3Fruits[15].color = white;
        reel3Fruits[16] = reel3[16].GetComponent<SpriteRenderer>();
        reel3Fruits[16].color = white;
        reel3Fruits[17] = reel3[17].GetComponent<SpriteRenderer>();
        reel3Fruits[17].color = white;
        reel3Fruits[18] = reel3[18].GetComponent<SpriteRenderer>();
        reel3Fruits[18].color = white;
        reel3Fruits[19] = reel3[19].GetComponent<SpriteRenderer>();
        reel3Fruits[19].color = white;
        reel3Fruits[20] = reel3[20].GetComponent<SpriteRenderer>();
        reel3Fruits[20].color = white;
        reel3Fruits[21] = reel3[21].GetComponent<SpriteRenderer>();
        reel3Fruits[21].color = white;
        reel3Fruits[22] = reel3[22].GetComponent<SpriteRenderer>();
        reel3Fruits[22].color = white;
        reel3Fruits[23] = reel3[23].GetComponent<SpriteRenderer>();
        reel3Fruits[23].color = white;
        reel3Fruits[24] = reel3[24].GetComponent<SpriteRenderer>();
        reel3Fruits[24].color = white;
        reel3Fruits[25] = reel3[25].GetComponent<SpriteRenderer>();
        reel3Fruits[25].color = white;
    }

    /// <summary>
    /// Runs once per frame through independent if-blocks on gameState, in a fixed order. A block
    /// that changes the state lets the blocks after it act on the new state in the same frame; for
    /// example AutoWinStart sets AutoWin, and the AutoWin block right after makes the first move.
    /// Reordering the blocks therefore changes behaviour.
    /// </summary>
    void Update()
    {

        // The ad is shown only from a resting state. The game is saved and the counter zeroed
        // before the ad is requested.
        if (GameControllerScript.gameState == "Idle" || GameControllerScript.gameState == "IdleHold")
        {
            if (gameController.showAdCounter > 100.0f)
            {
                gameController.showAdCounter = 0.0f;
                gameController.SaveGame();
                unityAdsObject.ShowAd();
            }
        }

        if (GameControllerScript.gameState == "CashGambler" ||
            GameControllerScript.gameState == "StartScreen" ||
            GameControllerScript.gameState == "Idle" ||
            GameControllerScript.gameState == "IdleHold" ||
            GameControllerScript.gameState == "Board1Idle" ||
            GameControllerScript.gameState == "FissureVent" ||
            GameControllerScript.gameState == "Eruption" ||
            GameControllerScript.gameState == "Question" ||
            GameControllerScript.gameState == "Taxi1" ||
            GameControllerScript.gameState == "Taxi2" ||
            GameControllerScript.gameState == "Taxi3" ||
            GameControllerScript.gameState == "RandomNudges" ||
            GameControllerScript.gameState == "SkillNudges" ||
            GameControllerScript.gameState == "SkillContinue" ||
            GameControllerScript.gameState == "Magma" ||
            GameControllerScript.gameState == "AshCloud" ||
            GameControllerScript.gameState == "SkillShot" ||
            GameControllerScript.gameState == "WinSeriesRepeat" ||
            GameControllerScript.gameState == "ShockwaveRepeat" ||
            GameControllerScript.gameState == "ThunderstormRepeat" ||
            GameControllerScript.gameState == "JackpotRepeat" ||
            GameControllerScript.gameState == "GameOver" ||
            GameControllerScript.gameState == "CashShots" ||
            GameControllerScript.gameState == "RandomNudges" ||
            GameControllerScript.gameState == "SkillNudges" ||
            GameControllerScript.gameState == "SuperHold")
        {
            // In these waiting states the start button flashes, except in game mode 0.
            if (GameControllerScript.gameModeInt != 0)
            {
                if (flashTimer < (flashTimerMax / 2))
                {
                    startButton.image.color = redDark;
                }
                else
                {
                    startButton.image.color = redLight;
                }
            }
        }
        // Blinks the add-plays panel. Every threshold already passed runs each frame, so the last
        // one passed decides. At 0.27 s, hide (0.05), show (0.1), hide (0.15), show (0.2) and hide
        // (0.25) all run and the panel ends hidden. Past 0.5 s it is left shown and the blink
        // stops.
        if (flashAddMorePlaysBool)
        {
            addMorePlaysTimer += Time.deltaTime;
            if (addMorePlaysTimer > 0.05f)
            {
                gameController.HideAddPlays();
            }
            if (addMorePlaysTimer > 0.1f)
            {
                gameController.ShowAddPlays();
            }
            if (addMorePlaysTimer > 0.15f)
            {
                gameController.HideAddPlays();
            }
            if (addMorePlaysTimer > 0.2f)
            {
                gameController.ShowAddPlays();
            }
            if (addMorePlaysTimer > 0.25f)
            {
                gameController.HideAddPlays();
            }
            if (addMorePlaysTimer > 0.3f)
            {
                gameController.ShowAddPlays();
            }
            if (addMorePlaysTimer > 0.35f)
            {
                gameController.HideAddPlays();
            }
            if (addMorePlaysTimer > 0.4f)
            {
                gameController.ShowAddPlays();
            }
            if (addMorePlaysTimer > 0.45f)
            {
                gameController.HideAddPlays();
            }
            if (addMorePlaysTimer > 0.5f)
            {
                gameController.ShowAddPlays();
                flashAddMorePlaysBool = false;
            }
        }
        // Icon flash for reel 1's payline row: dark for the first 0.05 s of each 0.1 s cycle, then
        // white, until flashReelTimerLength has passed; the icon is then left white.
        if (flashIconReel1bool)
        {
            flashReel1Timer2 += Time.deltaTime;
            flashReel1Timer += Time.deltaTime;
                if (flashReel1Timer > 0.05f)
                {
                    reel1Icon[tempReel1Pos].color = white;
                }
                else
                {
                    reel1Icon[tempReel1Pos].color = dark;
                }
                if (flashReel1Timer > 0.1f)
                {
                    flashReel1Timer = 0.0f;
                }
                if (flashReel1Timer2 > flashReelTimerLength)
                {
                    flashIconReel1bool = false;
                    flashReel1Timer2 = 0.0f;
                    reel1Icon[tempReel1Pos].color = white;
                }
            
        }
        // The same icon flash for reel 2's payline row.
        if (flashIconReel2bool)
        {
            flashReel2Timer2 += Time.deltaTime;
            flashReel2Timer += Time.deltaTime;
                if (flashReel2Timer > 0.05f)
                {
                    reel2Icon[tempReel2Pos].color = white;
                }
                else
                {
                    reel2Icon[tempReel2Pos].color = dark;
                }
                if (flashReel2Timer > 0.1f)
                {
                    flashReel2Timer = 0.0f;
                }
                if (flashReel2Timer2 > flashReelTimerLength)
                {
                    flashIconReel2bool = false;
                    flashReel2Timer2 = 0.0f;
                    reel2Icon[tempReel2Pos].color = white;
                }
        }
        // The same icon flash for reel 3's payline row.
        if (flashIconReel3bool)
        {
            flashReel3Timer2 += Time.deltaTime;
            flashReel3Timer += Time.deltaTime;
                if (flashReel3Timer > 0.05f)
                {
                    reel3Icon[tempReel3Pos].color = white;
                }
                else
                {
                    reel3Icon[tempReel3Pos].color = dark;
                }
                if (flashReel3Timer > 0.1f)
                {
                    flashReel3Timer = 0.0f;
                }
                if (flashReel3Timer2 > flashReelTimerLength)
                {
                    flashIconReel3bool = false;
                    flashReel3Timer2 = 0.0f;
                    reel3Icon[tempReel3Pos].color = white;
                }
            
        }
        // Win flash for reel 1. It dims both the symbol and its icon on the same 0.1 s cycle, and
        // the win checks set flashReelTimerLength to 2.0 s before starting it.
        if (flashFruitReel1bool)
        {
            flashReel1Timer2 += Time.deltaTime;
            flashReel1Timer += Time.deltaTime;
            if (flashReel1Timer > 0.05f)
            {
                reel1Fruits[tempReel1Pos].color = white;
                reel1Icon[tempReel1Pos].color = white;
            }
            else
            {
                reel1Fruits[tempReel1Pos].color = dark;
                reel1Icon[tempReel1Pos].color = dark;
            }
            if (flashReel1Timer > 0.1f)
            {
                flashReel1Timer = 0.0f;
            }
            if (flashReel1Timer2 > flashReelTimerLength)
            {
                flashFruitReel1bool = false;
                flashReel1Timer2 = 0.0f;
                reel1Fruits[tempReel1Pos].color = white;
                reel1Icon[tempReel1Pos].color = white;
            }

        }
        // The same win flash for reel 2.
        if (flashFruitReel2bool)
        {
            flashReel2Timer2 += Time.deltaTime;
            flashReel2Timer += Time.deltaTime;
            if (flashReel2Timer > 0.05f)
            {
                reel2Fruits[tempReel2Pos].color = white;
                reel2Icon[tempReel2Pos].color = white;
            }
            else
            {
                reel2Fruits[tempReel2Pos].color = dark;
                reel2Icon[tempReel2Pos].color = dark;
            }
            if (flashReel2Timer > 0.1f)
            {
                flashReel2Timer = 0.0f;
            }
            if (flashReel2Timer2 > flashReelTimerLength)
            {
                flashFruitReel2bool = false;
                flashReel2Timer2 = 0.0f;
                reel2Fruits[tempReel2Pos].color = white;
                reel2Icon[tempReel2Pos].color = white;
            }
        }
        // The same win flash for reel 3.
        if (flashFruitReel3bool)
        {
            flashReel3Timer2 += Time.deltaTime;
            flashReel3Timer += Time.deltaTime;
            if (flashReel3Timer > 0.05f)
            {
                reel3Fruits[tempReel3Pos].color = white;
                reel3Icon[tempReel3Pos].color = white;
            }
            else
            {
                reel3Fruits[tempReel3Pos].color = dark;
                reel3Icon[tempReel3Pos].color = dark;
            }
            if (flashReel3Timer > 0.1f)
            {
                flashReel3Timer = 0.0f;
            }
            if (flashReel3Timer2 > flashReelTimerLength)
            {
                flashFruitReel3bool = false;
                flashReel3Timer2 = 0.0f;
                reel3Fruits[tempReel3Pos].color = white;
                reel3Icon[tempReel3Pos].color = white;
            }
        }




        // Converts bank into plays, £1 for 2 plays per tick, while the bank is above 0 and plays
        // are below 999. A tick fires on a frame where the timer passes 1 and then resets to 0, so
        // at 60 frames a second (0.5 per frame) a tick comes every third frame. It stops when the
        // bank is empty, 10 ticks have run or plays reach 999, then returns to the state AddPlays
        // saved. Bank £4 gives 4 ticks: plays +8, bank 0.
        if (GameControllerScript.gameState == "AddingPlays")
        {
            addingPlaysTimer += Time.deltaTime * 30;
            if (addingPlaysTimer > 1.0f)
            {
                addingPlaysTimer = 0.0f;
                if (GameControllerScript.bank > 0 && GameControllerScript.plays < 999)
                {
                    addingPlaysCount--;
                    GameControllerScript.plays += 2;
                    GameControllerScript.bank--;
                    SoundEffectsHelper.Instance.AddPlaysSound();
                }
                if (GameControllerScript.bank <= 0 || addingPlaysCount <= 0 || GameControllerScript.plays >= 999)
                {
                    // From the start screen the trail controller restores the idle board instead
                    // of this class setting a state.
                    if (GameControllerScript.previousGameState == "StartScreen")
                    {
                        trailController.TrailToIdle();
                    }
                    if (GameControllerScript.previousGameState == "Idle" || GameControllerScript.previousGameState == "GameOver")
                    {
                        GameControllerScript.gameState = "Idle";
                    }
                    if (GameControllerScript.previousGameState == "IdleHold")
                    {
                        GameControllerScript.gameState = "IdleHold";
                    }
                }
            }
        }

        // One-frame hand-off into the feature start animation. It dims every button, starts the
        // feature music and primes the trail controller's animation counters, then moves to
        // StartFeatureAnim so it runs only once.
        if (GameControllerScript.gameState == "StartTrailAnim")
        {
            nudgeRate = 80.0f;
            lcdText.text = "STARTING VOLCANO FEATURE";
            hold1Button.image.color = redDark;
            hold2Button.image.color = redDark;
            hold3Button.image.color = redDark;
            collectButton.image.color = redDark;
            startButton.image.color = redDark;
            GameControllerScript.gameState = "StartFeatureAnim";
            // The music objects are looked up by name each time, so the scene needs objects named
            // FeatureMusic, NudgeMusic and RepeatLoop, each with an AudioSource.
            GameObject featureMusic = GameObject.Find("FeatureMusic");
            AudioSource featureMusicSource = featureMusic.GetComponent<AudioSource>();
            featureMusicSource.Play();
            trailController.featureStartTimer = 0.0f;
            trailController.featureStartAnimCount = 37;
        }

        // Each forced-result spin has a one-frame Start state that picks targets and a running
        // state that Update drives. The running block follows its Start block, so both run on the
        // first frame.
        if (GameControllerScript.gameState == "AutoWinStart")
        {
            AutoWinStart();
        }
        if (GameControllerScript.gameState == "AutoWin")
        {
            AutoWin();
        }
        // While the player waits, the displayed count flickers between random values 1-5; at 60
        // frames a second the timer gains about 0.13 per frame and passes 1 on the eighth. The
        // count actually awarded is rolled again in SpinReels when start is pressed.
        if (GameControllerScript.gameState == "RandomNudges")
        {
            randomNudgesTimer += Time.deltaTime * 8;
            if (randomNudgesTimer > 1.0f)
            {
                randomNudgesTimer = 0.0f;
                SoundEffectsHelper.Instance.BlipSound();
                GameControllerScript.nudges = UnityEngine.Random.Range(1, 6);
            }
        }
        // Skill nudges cycle the count 1, 2, 3, 4, 5, 1 … roughly every 0.2 s, and SpinReels keeps
        // whatever count is showing when start is pressed.
        if (GameControllerScript.gameState == "SkillNudges")
        {
            randomNudgesTimer += Time.deltaTime * 5;
            if (randomNudgesTimer > 1.0f)
            {
                randomNudgesTimer = 0.0f;
                SoundEffectsHelper.Instance.BlipSound();
                
                GameControllerScript.nudges += 1;
                if (GameControllerScript.nudges > 5)
                {
                    GameControllerScript.nudges = 1;
                }
            }
        }

        // One-frame move to GameOver. The high score is saved only in game mode 1. In mode 2 an
        // empty bank shows the game-over panel, while money left offers more plays instead.
        if (GameControllerScript.gameState == "GoToGameOver")
        {
            lcdText.text = "YOU RAN OUT OF PLAYS";
            // Compared before the pref is written, so the message below can tell a new record from
            // an existing one.
            bool newHighScore = GameControllerScript.bank > PlayerPrefs.GetInt("HighScore");
            if (newHighScore && (GameControllerScript.gameModeInt == 1))
            {
                PlayerPrefs.SetInt("HighScore", GameControllerScript.bank);
                GameControllerScript.highScore = GameControllerScript.bank;
            }
            if (GameControllerScript.gameModeInt == 2 && GameControllerScript.bank == 0)
            {
                gameController.ShowGameOverUnlimited();
                gameController.GAsendGameCompleteData();
            }
            if (GameControllerScript.gameModeInt == 2 && GameControllerScript.bank > 0)
            {
                gameController.ShowAddPlays();
            }
            // Games played is read from prefs, incremented and written back each time a game ends.
            GameControllerScript.gamesPlayed = PlayerPrefs.GetInt("GamesPlayed");
            GameControllerScript.gamesPlayed++;
            PlayerPrefs.SetInt("GamesPlayed", GameControllerScript.gamesPlayed);
            if (GameControllerScript.gameModeInt == 1)
            {
                gameOverBankText.text = "You scored: £" + GameControllerScript.bank;
                gameOverHighScoreText.text = "Current High Score: £" + GameControllerScript.highScore;
                if (newHighScore)
                {
                    gameOverHighScoreText.text = "New High Score! £" + GameControllerScript.highScore;
                }
                gameController.ShowGameOverChallenge();
            }
            gameController.SaveGame();
            GameControllerScript.gameState = "GameOver";
        }

        // Counts a win into the bank. The full amount is shown for 2 s, then £1 moves from
        // addToBank to bank on each tick.
        if (GameControllerScript.gameState == "AddToBank")
        {
            
            if (addtoBankStartTimer < 2.0f)
            {
                addtoBankStartTimer += Time.deltaTime;
                lcdText.text = "YOU WIN £" + addToBank;
            }
            else
            {

                // A tick fires on a frame where the timer passes 1, after which the timer resets
                // to 0. At 60 frames a second it gains 0.5 per frame and ticks every third frame,
                // 20 a second, so a £20 win takes about 2 s plus 1 s.
                addToBankTimer += Time.deltaTime * 30;
                if (addToBankTimer > 1.0f)
                {
                    addToBankTimer = 0.0f;
                    addToBank--;
                    GameControllerScript.bank++;
                    SoundEffectsHelper.Instance.AddToBankSound();
                    // When the count reaches 0, a pending repeat offer is chosen in fixed priority
                    // (jackpot, shockwave, thunderstorm, win series), each needing plays left.
                    // Otherwise every repeat flag is cleared and the machine goes idle without any
                    // nudge or hold offer.
                    if (addToBank == 0)
                    {
                        autoWinAfterNudgesBool = false;
                        if (GameControllerScript.jackpotRepeat == true && GameControllerScript.plays > 0)
                        {
                            GameControllerScript.gameState = "JackpotRepeat";
                            SoundEffectsHelper.Instance.WinCash2Sound();
                            addtoBankStartTimer = 0.0f;
                            GameObject repeatLoop = GameObject.Find("RepeatLoop");
                            AudioSource repeatLoopSource = repeatLoop.GetComponent<AudioSource>();
                            repeatLoopSource.Play();
                        }
                        else if (GameControllerScript.shockwaveRepeat == true && GameControllerScript.plays > 0)
                        {
                            GameControllerScript.gameState = "ShockwaveRepeat";
                            SoundEffectsHelper.Instance.WinCash2Sound();
                            addtoBankStartTimer = 0.0f;
                            GameObject repeatLoop = GameObject.Find("RepeatLoop");
                            AudioSource repeatLoopSource = repeatLoop.GetComponent<AudioSource>();
                            repeatLoopSource.Play();
                        }
                        else if (GameControllerScript.thunderstormRepeat == true && GameControllerScript.plays > 0)
                        {
                            GameControllerScript.gameState = "ThunderstormRepeat";
                            SoundEffectsHelper.Instance.WinCash2Sound();
                            addtoBankStartTimer = 0.0f;
                            GameObject repeatLoop = GameObject.Find("RepeatLoop");
                            AudioSource repeatLoopSource = repeatLoop.GetComponent<AudioSource>();
                            repeatLoopSource.Play();
                        }
                        else if (GameControllerScript.winSeriesRepeat == true && GameControllerScript.plays > 0)
                        {
                            GameControllerScript.gameState = "WinSeriesRepeat";
                            SoundEffectsHelper.Instance.WinCash2Sound();
                            addtoBankStartTimer = 0.0f;
                            GameObject repeatLoop = GameObject.Find("RepeatLoop");
                            AudioSource repeatLoopSource = repeatLoop.GetComponent<AudioSource>();
                            repeatLoopSource.Play();
                        }
                        else
                        {
                            GameControllerScript.jackpotRepeat = false;
                            GameControllerScript.shockwaveRepeat = false;
                            GameControllerScript.thunderstormRepeat = false;
                            GameControllerScript.winSeriesRepeat = false;
                            GoToIdleNoHoldNudges();
                            // Share prompts wait for the count to finish. The help prompt appears
                            // only once, the first time the bank is above £99 here.
                            if (jackpotWonBool)
                            {
                                gameController.ShowFBShareJPCanvas();
                                jackpotWonBool = false;
                            }
                            if (eruptionWonBool)
                            {
                                gameController.ShowFBShareEruptionCanvas();
                                eruptionWonBool = false;
                            }
                            if (GameControllerScript.bank > 99 && GameControllerScript.shownFBShareHelp == 0)
                            {
                                gameController.ShowFBShareHelpCanvas();
                                gameController.ShowFBButton();
                                GameControllerScript.shownFBShareHelp = 1;
                            }
                            achievementObject.CheckAchievements();
                            SoundEffectsHelper.Instance.WinCash2Sound();
                            addtoBankStartTimer = 0.0f;
                        }
                    }
                }

                // Written after every tick, so the LCD counts down with the remaining amount,
                // including £0 on the frame the count ends.
                lcdText.text = "YOU WIN £" + addToBank;
            }
        }

        // The hold buttons read NUDGE in every nudging state, including while a step is moving and
        // under the nudge timer.
        if (GameControllerScript.gameState == "Nudges" || GameControllerScript.gameState == "Nudging1" || GameControllerScript.gameState == "Nudging2" || GameControllerScript.gameState == "Nudging3" || GameControllerScript.gameState == "NudgeTimer")
        {
            hold1ButtonText.text = "NUDGE";
            hold2ButtonText.text = "NUDGE";
            hold3ButtonText.text = "NUDGE";
        }
        else
        {
            hold1ButtonText.text = "HOLD";
            hold2ButtonText.text = "HOLD";
            hold3ButtonText.text = "HOLD";
        }

        // Lamp l stays lit while more than l nudges remain; 3 nudges light lamps 0-2.
        if (GameControllerScript.gameState == "Nudges" || GameControllerScript.gameState == "Nudging1" || GameControllerScript.gameState == "Nudging2" || GameControllerScript.gameState == "Nudging3")
        {
            nudgesTitleImage.color = redLight;
            for (int l = 0; l < 5; l++)
            {
                if (GameControllerScript.nudges > l)
                {
                    nudgesImage[l].color = redLight;
                }
                else
                {
                    nudgesImage[l].color = redDark2;
                }
            }
        }

        // During the nudge-count pickers only the lamp matching the current count is lit; a count
        // of 4 lights lamp 3 alone.
        if (GameControllerScript.gameState == "RandomNudges" || GameControllerScript.gameState == "SkillNudges")
        {
            nudgesTitleImage.color = redLight;
            for (int l = 0; l < 5; l++)
            {
                if (GameControllerScript.nudges == (l+1))
                {
                    nudgesImage[l].color = redLight;
                }
                else
                {
                    nudgesImage[l].color = redDark2;
                }
            }
        }

        // CANCEL is shown in the two states where CancelHold clears holds; every other state shows
        // COLLECT.
        if (GameControllerScript.gameState == "IdleHold" || GameControllerScript.gameState == "SuperHold")
        {
            collectButtonText.text = "CANCEL";
        }
        else if (GameControllerScript.gameState != "IdleHold" || GameControllerScript.gameState != "SuperHold")
        {
            collectButtonText.text = "COLLECT";
        }

        // Steps featureText through 1-5, wrapping 6 back to 1.
        lcdFlashTimer += Time.deltaTime * 3;
        if (lcdFlashTimer > 10.0f)
        {
            lcdFlashTimer = 0.0f;
            featureText++;
            if (featureText == 6)
            {
                featureText = 1;
            }
        }
        // Alternates the start-screen LCD between the saved high score (0-3 s) and the start
        // prompt (3-6 s), then starts over.
        if (GameControllerScript.gameState == "StartScreen")
        {
            gameOverTimer += Time.deltaTime;
            if (gameOverTimer <= 3.0f)
            {
                lcdText.text = "HIGH SCORE £" + PlayerPrefs.GetInt("HighScore");
            }
            if (gameOverTimer > 3.0f && gameOverTimer <= 6.0f)
            {
                lcdText.text = "PRESS START TO BEGIN";
            }
            if (gameOverTimer > 6.0f)
            {
                gameOverTimer = 0.0f;
            }
            if (gameOverTimer > 9.0f)
            {
                gameOverTimer = 0.0f;
            }
        }
        // Runs on every GameOver frame. Mode 1 restarts from bank 0 and 20 plays; mode 2 does so
        // only when the bank is empty, and a mode-2 bank with money clears canStart. All three
        // trails are reset and the trail lights updated.
        if (GameControllerScript.gameState == "GameOver")
        {
            if (GameControllerScript.gameModeInt == 1)
            {
                GameControllerScript.bank = 0;
                GameControllerScript.plays = 20;
            }
            if (GameControllerScript.gameModeInt == 2 && GameControllerScript.bank > 0)
            {
                canStart = false;
            }
            if (GameControllerScript.gameModeInt == 2 && GameControllerScript.bank == 0)
            {
                GameControllerScript.bank = 0;
                GameControllerScript.plays = 20;
            }
            GameControllerScript.trail1 = 0;
            GameControllerScript.trail2 = 0;
            GameControllerScript.trail3 = 0;
            CheckTrailLights();
        }
        // Alternates button, LCD and lamp colours on GameControllerScript.jackpotAnimTimer, which
        // this class only reads.
        if (GameControllerScript.gameState == "JackpotAnim")
        {
            if (GameControllerScript.jackpotAnimTimer >= 0.25)
            {
                hold1Button.image.color = redDark;
                hold2Button.image.color = redDark;
                hold3Button.image.color = redDark;
                collectButton.image.color = redDark;
                startButton.image.color = redDark;
                lcdText.text = "JACKPOT!";
                for (int l = 0; l < 5; l++)
                {
                    nudgesImage[l].color = redDark2;
                }
                nudgesTitleImage.color = redDark2;
            }
            else
            {
                hold1Button.image.color = redLight;
                hold2Button.image.color = redLight;
                hold3Button.image.color = redLight;
                collectButton.image.color = redLight;
                startButton.image.color = redLight;
                lcdText.text = "JACKPOT!           JACKPOT!";
                for (int l = 0; l < 5; l++)
                {
                    nudgesImage[l].color = redLight;
                }
                nudgesTitleImage.color = redLight;
            }
        }
        // SpinAWinStart picks the prize and switches to SpinAWin, which the next block starts
        // running in the same frame.
        if (GameControllerScript.gameState == "SpinAWinStart")
        {
            SpinAWinStart();
        }
        if (GameControllerScript.gameState == "SpinAWin")
        {
            SpinAWin();
        }
        // PickAWinStart moves to PickAWin at once, so this runs once per spin; the PickAWin block
        // then makes the first move in the same frame.
        if (GameControllerScript.gameState == "PickAWinStart")
        {
            PickAWinStart();
            lcdText.text = "COLLECT OR SPIN AGAIN";
        }
        if (GameControllerScript.gameState == "PickAWin")
        {
            PickAWinSpin();
        }
        // Start and collect flash together while a landed pick-a-win result waits for a choice.
        if (GameControllerScript.gameState == "PickAWinChoose")
        {
            if (flashTimer < (flashTimerMax / 2))
            {
                startButton.image.color = redDark;
                collectButton.image.color = redDark;
            }
            else
            {
                startButton.image.color = redLight;
                collectButton.image.color = redLight;
            }
        }
        // StoppaFruit moves the lit cell on its own timer, and start keeps flashing until
        // StoppaFruitStop pays the lit cell.
        if (GameControllerScript.gameState == "StoppaFruit")
        {
            StoppaFruit();
            if (flashTimer < (flashTimerMax / 2))
            {
                startButton.image.color = redDark;
            }
            else
            {
                startButton.image.color = redLight;
            }
        }
        // The win series follows the same Start-then-run pattern as the other forced spins.
        if (GameControllerScript.gameState == "WinSeriesStart")
        {
            WinSeriesStart();
        }
        if (GameControllerScript.gameState == "WinSeries")
        {
            WinSeries();
        }
        // Repeater animates the YES/NO choice here; the other repeat states use repeatYes as it
        // stands.
        if (GameControllerScript.gameState == "WinSeriesRepeat")
        {
            Repeater();
        }


        // Advanced after the flashing blocks above and before those below, so in one frame the two
        // groups can show different halves of the cycle.
        flashTimer += Time.deltaTime * 50;
        if (flashTimer >= flashTimerMax)
        {
            flashTimer = 0.0f;
        }

        // With the nudge timer running the LCD shows only the label. A time-out while waiting in
        // Nudges, not during a step, ends the timer through the trail controller.
        if (GameControllerScript.gameState == "Nudges" || GameControllerScript.gameState == "Nudging1" || GameControllerScript.gameState == "Nudging2" || GameControllerScript.gameState == "Nudging3")
        {
            if (trailController.nudgeTimerBool == true)
            {
                lcdText.text = "NUDGE TIMER: ";
                if (Timer.timeOut == true && GameControllerScript.gameState == "Nudges")
                {
                    trailController.EndNudgeTimer();
                    SoundEffectsHelper.Instance.LoseSound();
                }
            }
            else
            {
                lcdText.text = "NUDGES " + GameControllerScript.nudges;
            }
        }
        // Paid spin. Each frame every unheld reel makes one move until its count reaches its spin
        // length, while a held reel's count jumps straight to its length. The first frame an
        // unheld reel is done, its stop is handled once. When all three counts are full the state
        // goes to Idle and CheckWinAfterSpin decides what follows.
        if (GameControllerScript.gameState == "Spinning")
        {
            for (int l = 0; l < 9; l++)
            {
                reelHighlight[l].color = alphaFull;
            }
            if (currentSpin1 < spinLength1)
            {
                if (!hold1)
                {
                    MoveReel1();
                    currentSpin1++;
                }
                else
                {
                    currentSpin1 = spinLength1;
                }
            }

            // reel1End ≤ 1 makes this run once per stop, and a held reel is left out, so it gets
            // no stop sound or bounce.
            if (currentSpin1 == spinLength1 && reel1End <= 1 && hold1 == false)
            {
                reel1End = 2;
                UpdateTempReelPositions();
                // A flagged row stopping on the line plays the feature sound and flashes its icon
                // for 0.6 s; any other row plays the plain reel sound.
                if (reel1Array[tempReel1Pos, 1] == 1)
                {
                    SoundEffectsHelper.Instance.FeatureStartSound();
                    flashReelTimerLength = 0.6f;
                    flashIconReel1bool = true;
                }
                else
                {
                    SoundEffectsHelper.Instance.ReelSound();
                }
                // Records where every symbol stopped before bouncing; BounceReel1 restores these
                // exact heights at the end.
                for (int l = 0; l < 26; l++)
                {
                    nudgePos1 = reel1[l].transform.position;
                    nudgeOrigPos1[l] = nudgePos1.y;
                }
                InitialiseBounceReel1();
            }
            if (currentSpin2 < spinLength2)
            {
                if (!hold2)
                {
                    MoveReel2();
                    currentSpin2++;
                }
                else
                {
                    currentSpin2 = spinLength2;
                }
            }
            if (currentSpin2 == spinLength2 && reel2End <= 1 && hold2 == false)
            {
                reel2End = 2;
                UpdateTempReelPositions();
                if (reel2Array[tempReel2Pos, 1] == 1)
                {
                    SoundEffectsHelper.Instance.FeatureStartSound();
                    flashReelTimerLength = 0.6f;
                    flashIconReel2bool = true;
                }
                else
                {
                    SoundEffectsHelper.Instance.ReelSound();
                }
                for (int l = 0; l < 26; l++)
                {
                    nudgePos2 = reel2[l].transform.position;
                    nudgeOrigPos2[l] = nudgePos2.y;
                }
                InitialiseBounceReel2();
            }
            if (currentSpin3 < spinLength3)
            {
                if (!hold3)
                {
                    MoveReel3();
                    currentSpin3++;
                }
                else
                {
                    currentSpin3 = spinLength3;
                }
            }
            if (currentSpin3 == spinLength3 && reel3End <= 1 && hold3 == false)
            {
                reel3End = 2;
                UpdateTempReelPositions();
                if (reel3Array[tempReel3Pos, 1] == 1)
                {
                    SoundEffectsHelper.Instance.FeatureStartSound();
                    flashReelTimerLength = 0.6f;
                    flashIconReel3bool = true;
                }
                else
                {
                    SoundEffectsHelper.Instance.ReelSound();
                }
                for (int l = 0; l < 26; l++)
                {
                    nudgePos3 = reel3[l].transform.position;
                    nudgeOrigPos3[l] = nudgePos3.y;
                }
                InitialiseBounceReel3();
            }

            // Idle is set before CheckWinAfterSpin, so the states that check sets (AddToBank,
            // JackpotAnim, StartTrailAnim, or GoToIdle's offers) take precedence.
            if (currentSpin1 == spinLength1 && currentSpin2 == spinLength2 && currentSpin3 == spinLength3)
            {
                GameControllerScript.gameState = "Idle";
                reel1End = 0;
                reel2End = 0;
                reel3End = 0;
                CheckWinAfterSpin();
            }
        }
        // Bounces run on their own flags, outside the state checks, so a reel keeps bouncing while
        // the others spin and after the state has moved on.
        if (bounceReel1bool)
        {
            BounceReel1();
        }
        if (bounceReel2bool)
        {
            BounceReel2();
        }
        if (bounceReel3bool)
        {
            BounceReel3();
        }
        // Super hold sweeps each unheld reel one nudge step (10 moves of 10 units) at a time
        // between step −1 and step 3, reversing at each end. Starting at step 1 moving down, a
        // reel visits 0 and −1, then 0, 1, 2 and 3, then heads back down. The direction checks
        // come before the moves, so a reel turns on the frame after it reaches an end.
        if (GameControllerScript.gameState == "SuperHold")
        {
            spinSpeed = 10;
            if (superHoldPos1 == 3)
            {
                superHoldNudgeDown1 = true;
            }
            if (superHoldPos2 == 3)
            {
                superHoldNudgeDown2 = true;
            }
            if (superHoldPos3 == 3)
            {
                superHoldNudgeDown3 = true;
            }
            if (superHoldPos1 == -1)
            {
                superHoldNudgeDown1 = false;
            }
            if (superHoldPos2 == -1)
            {
                superHoldNudgeDown2 = false;
            }
            if (superHoldPos3 == -1)
            {
                superHoldNudgeDown3 = false;
            }
            
            // A completed step resets that reel's counter to 0 and shifts its step number by one.
            if (!superHoldPauseBool)
            {
                if (superHoldNudgeDown1 && !superHoldHold1)
                {
                    if (currentSpin1 < nudgeLength)
                    {
                        MoveReel1();
                        currentSpin1++;
                    }
                    else
                    {
                        superHoldPos1--;
                        currentSpin1 = 0;
                    }
                }
                if (!superHoldNudgeDown1 && !superHoldHold1)
                {
                    if (currentSpin1 < nudgeLength)
                    {
                        MoveReel1Up();
                        currentSpin1++;
                    }
                    else
                    {
                        superHoldPos1++;
                        currentSpin1 = 0;
                    }
                }
                if (superHoldNudgeDown2 && !superHoldHold2)
                {
                    if (currentSpin2 < nudgeLength)
                    {
                        MoveReel2();
                        currentSpin2++;
                    }
                    else
                    {
                        superHoldPos2--;
                        currentSpin2 = 0;
                    }
                }
                if (!superHoldNudgeDown2 && !superHoldHold2)
                {
                    if (currentSpin2 < nudgeLength)
                    {
                        MoveReel2Up();
                        currentSpin2++;
                    }
                    else
                    {
                        superHoldPos2++;
                        currentSpin2 = 0;
                    }
                }
                if (superHoldNudgeDown3 && !superHoldHold3)
                {
                    if (currentSpin3 < nudgeLength)
                    {
                        MoveReel3();
                        currentSpin3++;
                    }
                    else
                    {
                        superHoldPos3--;
                        currentSpin3 = 0;
                    }
                }
                if (!superHoldNudgeDown3 && !superHoldHold3)
                {
                    if (currentSpin3 < nudgeLength)
                    {
                        MoveReel3Up();
                        currentSpin3++;
                    }
                    else
                    {
                        superHoldPos3++;
                        currentSpin3 = 0;
                    }
                }
            }

            // When all three counters are 0 the sweep pauses for 1 s; a reel frozen mid-step keeps
            // its counter above 0, and then the others keep sweeping without pauses. The pick
            // sound plays on the first frame of each pause unless all three reels are frozen.
            if (currentSpin1 == 0 && currentSpin2 == 0 && currentSpin3 == 0)
            {

                if (!superHoldPauseBool && !(superHoldHold1 && superHoldHold2 && superHoldHold3))
                {
                    SoundEffectsHelper.Instance.PickSound();
                }
                superHoldPauseBool = true;
                superHoldTimer += Time.deltaTime;
                if (superHoldTimer > 1.0f)
                {
                    superHoldTimer = 0.0f;
                    superHoldPauseBool = false;
                }
            }
        }
        // One nudge step on reel 1: 10 moves at the spinSpeed of 10 that NudgeReel1 set. When it
        // ends, the state becomes Idle (no nudges left, music stopped) or Nudges, and the checks
        // below may replace it.
        if (GameControllerScript.gameState == "Nudging1")
        {
            if (currentSpin1 < nudgeLength)
            {
                MoveReel1();
                currentSpin1++;
            }
            else
            {
                if (GameControllerScript.nudges <= 0)
                {
                    GameControllerScript.gameState = "Idle";
                    GameObject nudgeMusic = GameObject.Find("NudgeMusic");
                    AudioSource nudgeMusicSource = nudgeMusic.GetComponent<AudioSource>();
                    nudgeMusicSource.Stop();
                }
                else
                {
                    GameControllerScript.gameState = "Nudges";
                }
                // Under the nudge timer only a line win counts. Otherwise CheckTrails runs first
                // and may start the feature, call GoToIdle or return to Nudges; CheckWin may then
                // override with a win, and autoWinAfterNudgesCheck records any pair for the next
                // start press.
                if (trailController.nudgeTimerBool == true)
                {
                    CheckWinFromFeature();
                }
                else
                {
                    UpdateTempReelPositions();
                    if (reel1Array[tempReel1Pos, 1] == 1)
                    {
                        SoundEffectsHelper.Instance.FeatureStartSound();
                        flashIconReel1bool = true;
                    }
                    CheckTrails();
                    CheckWin();
                    autoWinAfterNudgesCheck();
                }
            }
        }
        // The same nudge-step handling for reel 2.
        if (GameControllerScript.gameState == "Nudging2")
        {
            if (currentSpin2 < nudgeLength)
            {
                MoveReel2();
                currentSpin2++;
            }
            else
            {
                if (GameControllerScript.nudges <= 0)
                {
                    GameControllerScript.gameState = "Idle";
                    GameObject nudgeMusic = GameObject.Find("NudgeMusic");
                    AudioSource nudgeMusicSource = nudgeMusic.GetComponent<AudioSource>();
                    nudgeMusicSource.Stop();
                }
                else
                {
                    GameControllerScript.gameState = "Nudges";
                }
                if (trailController.nudgeTimerBool == true)
                {
                    CheckWinFromFeature();
                }
                else
                {
                    UpdateTempReelPositions();
                    if (reel2Array[tempReel2Pos, 1] == 1)
                    {
                        SoundEffectsHelper.Instance.FeatureStartSound();
                        flashIconReel2bool = true;
                    }
                    CheckTrails();
                    CheckWin();
                    autoWinAfterNudgesCheck();
                }
            }
        }
        // The same nudge-step handling for reel 3.
        if (GameControllerScript.gameState == "Nudging3")
        {
            if (currentSpin3 < nudgeLength)
            {
                MoveReel3();
                currentSpin3++;
            }
            else
            {
                    if (GameControllerScript.nudges <= 0)
                    {
                        GameControllerScript.gameState = "Idle";
                        GameObject nudgeMusic = GameObject.Find("NudgeMusic");
                        AudioSource nudgeMusicSource = nudgeMusic.GetComponent<AudioSource>();
                        nudgeMusicSource.Stop();
                    }
                    else
                    {
                        GameControllerScript.gameState = "Nudges";
                    }
                    if (trailController.nudgeTimerBool == true)
                    {
                        CheckWinFromFeature();
                    }
                    else
                    {
                        UpdateTempReelPositions();
                        if (reel3Array[tempReel3Pos, 1] == 1)
                        {
                            SoundEffectsHelper.Instance.FeatureStartSound();
                            flashIconReel3bool = true;
                        }
                        CheckTrails();
                        CheckWin();
                        autoWinAfterNudgesCheck();
                    }
            }
        }
        // In Idle the hold and collect buttons are dimmed every frame. 3 s after arriving, the
        // nudge timer is reset and the start prompt is shown, once.
        if (GameControllerScript.gameState == "Idle" || GameControllerScript.gameState == "IdleHold")
        {
            if (GameControllerScript.gameState == "Idle")
            {
                collectButton.image.color = redDark;
                hold1Button.image.color = redDark;
                hold2Button.image.color = redDark;
                hold3Button.image.color = redDark;
                if (idleStartTimer < 3.0f)
                {
                    idleStartTimer += Time.deltaTime;

                    if (idleStartTimer >= 3.0f)
                    {
                        Timer.ResetTimer();
                        lcdText.text = "PRESS START TO SPIN REELS";
                    }
                }
            }
        }
        // Hold and collect buttons flash while holds can be set, and a reel that is already held
        // stays lit.
        if (GameControllerScript.gameState == "IdleHold" || GameControllerScript.gameState == "SuperHold")
        {
            if (flashTimer < (flashTimerMax / 2))
            {
                hold1Button.image.color = redDark;
                hold2Button.image.color = redDark;
                hold3Button.image.color = redDark;
                collectButton.image.color = redDark;
            }
            else
            {
                hold1Button.image.color = redLight;
                hold2Button.image.color = redLight;
                hold3Button.image.color = redLight;
                collectButton.image.color = redLight;
            }
            if (hold1 || superHoldHold1)
            {
                hold1Button.image.color = redLight;
            }
            if (hold2 || superHoldHold2)
            {
                hold2Button.image.color = redLight;
            }
            if (hold3 || superHoldHold3)
            {
                hold3Button.image.color = redLight;
            }
        }
        // Hold buttons flash in the states where they act as choice buttons: nudging, the
        // hidden-cash pick and the skill-shot trail choice.
        if (GameControllerScript.gameState == "Nudges" || GameControllerScript.gameState == "HiddenCash" || GameControllerScript.gameState == "SkillShotChoose")
        {

            if (flashTimer < (flashTimerMax / 2))
            {
                hold1Button.image.color = redDark;
                hold2Button.image.color = redDark;
                hold3Button.image.color = redDark;
            }
            else
            {
                hold1Button.image.color = redLight;
                hold2Button.image.color = redLight;
                hold3Button.image.color = redLight;
            }
        }
    }

    ////////////////////////////////////////FUNCTIONS///////////////////////////////////

    public void SetBestNudgeWinText()
    {
        // Jumps the message cycle to message 3 and restarts its timer so that message gets a full
        // turn.
        lcdFlashTimer = 0;
        featureText = 3;
    }

    /// <summary>
    /// Scrolls every reel-1 symbol down by spinSpeed and wraps any that pass below −650 to the top,
    /// adding 1 to reel1Position per wrap, with 25 wrapping to 0. At spinSpeed 50 a symbol at −620
    /// moves to −670 and wraps to 1930, and the payline index moves on by one.
    /// </summary>
    public void MoveReel1()
    {

        for (int i = 0; i < 26; i++)
        {

            nudgePos1 = reel1[i].transform.position;
            nudgePos1.y -= spinSpeed;
            reel1[i].transform.position = nudgePos1;

            nudgePos1 = reel1[i].transform.position;
            if (nudgePos1.y < belowReel.y)
            {
                nudgePos1.y += 2600.0f;
                reel1[i].transform.position = nudgePos1;
                reel1Position++;
                if (reel1Position > 25)
                {
                    reel1Position = 0;
                }
            }
        }
    }

    /// <summary>
    /// Reel-2 version of MoveReel1, updating reel2Position.
    /// </summary>
    public void MoveReel2()
    {

        for (int i = 0; i < 26; i++)
        {

            nudgePos2 = reel2[i].transform.position;
            nudgePos2.y -= spinSpeed;
            reel2[i].transform.position = nudgePos2;

            nudgePos2 = reel2[i].transform.position;
            if (nudgePos2.y < belowReel.y)
            {
                nudgePos2.y += 2600.0f;
                reel2[i].transform.position = nudgePos2;
                reel2Position++;
                if (reel2Position > 25)
                {
                    reel2Position = 0;
                }
            }
        }
    }

    /// <summary>
    /// Reel-3 version of MoveReel1, updating reel3Position.
    /// </summary>
    public void MoveReel3()
    {

        for (int i = 0; i < 26; i++)
        {

            nudgePos3 = reel3[i].transform.position;
            nudgePos3.y -= spinSpeed;
            reel3[i].transform.position = nudgePos3;

            nudgePos3 = reel3[i].transform.position;
            if (nudgePos3.y < belowReel.y)
            {
                nudgePos3.y += 2600.0f;
                reel3[i].transform.position = nudgePos3;
                reel3Position++;
                if (reel3Position > 25)
                {
                    reel3Position = 0;
                }
            }
        }
    }
    /// <summary>
    /// Reverse of MoveReel1, used by the super-hold sweep. Symbols move up by spinSpeed, any above
    /// y 2000 drop by 2600, and reel1Position counts down with 0 wrapping to 25.
    /// </summary>
    public void MoveReel1Up()
    {

        for (int i = 0; i < 26; i++)
        {

            nudgePos1 = reel1[i].transform.position;
            nudgePos1.y += spinSpeed;
            reel1[i].transform.position = nudgePos1;

            nudgePos1 = reel1[i].transform.position;
            if (nudgePos1.y > aboveReel.y)
            {
                nudgePos1.y -= 2600.0f;
                reel1[i].transform.position = nudgePos1;
                reel1Position--;
                if (reel1Position < 0)
                {
                    reel1Position = 25;
                }
            }
        }
    }

    /// <summary>
    /// Reel-2 version of MoveReel1Up.
    /// </summary>
    public void MoveReel2Up()
    {

        for (int i = 0; i < 26; i++)
        {

            nudgePos2 = reel2[i].transform.position;
            nudgePos2.y += spinSpeed;
            reel2[i].transform.position = nudgePos2;

            nudgePos2 = reel2[i].transform.position;
            if (nudgePos2.y > aboveReel.y)
            {
                nudgePos2.y -= 2600.0f;
                reel2[i].transform.position = nudgePos2;
                reel2Position--;
                if (reel2Position < 0)
                {
                    reel2Position = 25;
                }
            }
        }
    }

    /// <summary>
    /// Reel-3 version of MoveReel1Up.
    /// </summary>
    public void MoveReel3Up()
    {

        for (int i = 0; i < 26; i++)
        {

            nudgePos3 = reel3[i].transform.position;
            nudgePos3.y += spinSpeed;
            reel3[i].transform.position = nudgePos3;

            nudgePos3 = reel3[i].transform.position;
            if (nudgePos3.y > aboveReel.y)
            {
                nudgePos3.y -= 2600.0f;
                reel3[i].transform.position = nudgePos3;
                reel3Position--;
                if (reel3Position < 0)
                {
                    reel3Position = 25;
                }
            }
        }
    }

    /// <summary>
    /// Arms reel 1's bounce from a zero offset, moving up, with bounceAmount reversals to go;
    /// Update then calls BounceReel1 each frame until it clears bounceReel1bool.
    /// </summary>
    public void InitialiseBounceReel1()
    {
        bounceReel1Timer = 0;
        bounces1 = bounceAmount;
        bounceUpDownCounter1 = 0;
        bounceReel1Up = true;
        bounceReel1bool = true;

    }

    /// <summary>
    /// Arms reel 2's bounce the same way.
    /// </summary>
    public void InitialiseBounceReel2()
    {
        bounceReel2Timer = 0;
        bounces2 = bounceAmount;
        bounceUpDownCounter2 = 0;
        bounceReel2Up = true;
        bounceReel2bool = true;
    }

    /// <summary>
    /// Arms reel 3's bounce the same way.
    /// </summary>
    public void InitialiseBounceReel3()
    {
        bounceReel3Timer = 0;
        bounces3 = bounceAmount;
        bounceUpDownCounter3 = 0;
        bounceReel3Up = true;
        bounceReel3bool = true;
    }

    /// <summary>
    /// One frame of reel 1's settle bounce. Every symbol moves bounceStrength up or down, and
    /// bounceUpDownCounter1 tracks the total, flipping direction and using up a bounce when it
    /// passes +20 or −20. With the defaults the offset runs 10, 20, 30, 20, 10, 0, −10, −20, −30,
    /// −20, −10, 0; on the next frame no bounces are left and the counter is 0, so the flag drops
    /// and every symbol is set back to its recorded y.
    /// </summary>
    public void BounceReel1()
    {

        for (int i = 0; i < 26; i++)
        {
            nudgePos1 = reel1[i].transform.position;
            if (bounces1 > 0)
            {
                if (bounceReel1Up == true)
                {
                    nudgePos1.y += bounceStrength;
                }
                else
                {
                    nudgePos1.y -= bounceStrength;
                }
            }
            else
            {
                if (bounceReel1Up == true)
                {
                    nudgePos1.y += bounceStrength;
                }
                else
                {
                    nudgePos1.y -= bounceStrength;
                }
                // The end test sees the counter before this frame's update. On the final frame the
                // first symbol's move is overwritten by the restore just below, and the rest are
                // restored too because the flag is already false.
                if (bounceUpDownCounter1 == 0)
                {
                    bounceReel1bool = false;
                }
            }
            if (bounceReel1bool == false)
            {
                nudgePos1.y = nudgeOrigPos1[i];
            }
            reel1[i].transform.position = nudgePos1;

            nudgePos1 = reel1[i].transform.position;
        }
        // The counter changes once per frame, after all 26 symbols, so it equals every symbol's
        // current offset.
        if (bounceReel1Up == true)
        {
            bounceUpDownCounter1 += bounceStrength;
        }
        else
        {
            bounceUpDownCounter1 -= bounceStrength;
        }
        if ((bounceReel1Up == true) && bounceUpDownCounter1 > bounceUpMax)
        {
            bounceReel1Up = false;
            bounces1--;
        }
        if ((bounceReel1Up == false) && bounceUpDownCounter1 < bounceDownMax)
        {
            bounceReel1Up = true;
            bounces1--;
        }
    }
    /// <summary>
    /// Reel-2 version of BounceReel1, restoring from nudgeOrigPos2.
    /// </summary>
    public void BounceReel2()
    {

        for (int i = 0; i < 26; i++)
        {
            nudgePos2 = reel2[i].transform.position;
            if (bounces2 > 0)
            {
                if (bounceReel2Up == true)
                {
                    nudgePos2.y += bounceStrength;
                }
                else
                {
                    nudgePos2.y -= bounceStrength;
                }
            }
            else
            {
                if (bounceReel2Up == true)
                {
                    nudgePos2.y += bounceStrength;
                }
                else
                {
                    nudgePos2.y -= bounceStrength;
                }
                if (bounceUpDownCounter2 == 0)
                {
                    bounceReel2bool = false;
                }
            }
            if (bounceReel2bool == false)
            {
                nudgePos2.y = nudgeOrigPos2[i];
            }
            reel2[i].transform.position = nudgePos2;

            nudgePos2 = reel2[i].transform.position;
        }
        if (bounceReel2Up == true)
        {
            bounceUpDownCounter2 += bounceStrength;
        }
        else
        {
            bounceUpDownCounter2 -= bounceStrength;
        }
        if ((bounceReel2Up == true) && bounceUpDownCounter2 > bounceUpMax)
        {
            bounceReel2Up = false;
            bounces2--;
        }
        if ((bounceReel2Up == false) && bounceUpDownCounter2 < bounceDownMax)
        {
            bounceReel2Up = true;
            bounces2--;
        }
    }
    /// <summary>
    /// Reel-3 version of BounceReel1, restoring from nudgeOrigPos3.
    /// </summary>
    public void BounceReel3()
    {

        for (int i = 0; i < 26; i++)
        {
            nudgePos3 = reel3[i].transform.position;
            if (bounces3 > 0)
            {
                if (bounceReel3Up == true)
                {
                    nudgePos3.y += bounceStrength;
                }
                else
                {
                    nudgePos3.y -= bounceStrength;
                }
            }
            else
            {
                if (bounceReel3Up == true)
                {
                    nudgePos3.y += bounceStrength;
                }
                else
                {
                    nudgePos3.y -= bounceStrength;
                }
                if (bounceUpDownCounter3 == 0)
                {
                    bounceReel3bool = false;
                }
            }
            if (bounceReel3bool == false)
            {
                nudgePos3.y = nudgeOrigPos3[i];
            }
            reel3[i].transform.position = nudgePos3;

            nudgePos3 = reel3[i].transform.position;
        }
        if (bounceReel3Up == true)
        {
            bounceUpDownCounter3 += bounceStrength;
        }
        else
        {
            bounceUpDownCounter3 -= bounceStrength;
        }
        if ((bounceReel3Up == true) && bounceUpDownCounter3 > bounceUpMax)
        {
            bounceReel3Up = false;
            bounces3--;
        }
        if ((bounceReel3Up == false) && bounceUpDownCounter3 < bounceDownMax)
        {
            bounceReel3Up = true;
            bounces3--;
        }
    }

    /// <summary>
    /// Start-button handler whose effect depends on gameState. It starts a paid spin from the
    /// resting states, ends super hold or reel skill with a line check, answers a repeat offer, or
    /// fixes the count in the nudge pickers. The blocks are separate ifs; each one that acts leaves
    /// a state none of the later blocks test, so one press takes one action.
    /// </summary>
    public void SpinReels()
    {
        // Starting from the start screen or game over clears the overlay panels (except in mode 0)
        // and the rate prompt.
        if (GameControllerScript.gameState == "StartScreen" || GameControllerScript.gameState == "GameOver")
        {
            if (GameControllerScript.gameModeInt != 0)
            {
                gameController.HideCredits();
                gameController.GAsendGameStarted();
                gameController.HideGameOverChallenge();
                gameController.HideAddPlays();
                gameController.HideGameOverUnlimited();
                gameController.HideInstructions();
                gameController.HideWinTable();
            }
            HideRateMyApp();
        }

        // Fresh funds: mode 1 starts at £0 with 20 plays, while mode 2 does so only with an empty
        // bank and otherwise carries the bank and plays on.
        if (GameControllerScript.gameState == "StartScreen" || GameControllerScript.gameState == "GameOver")
        {
            if (GameControllerScript.gameModeInt == 1)
            {
                GameControllerScript.bank = 0;
                GameControllerScript.plays = 20;
            }
            if (GameControllerScript.gameModeInt == 2 && GameControllerScript.bank == 0)
            {
                GameControllerScript.bank = 0;
                GameControllerScript.plays = 20;
            }
        }


        if (GameControllerScript.gameState == "Idle" || GameControllerScript.gameState == "IdleHold" || GameControllerScript.gameState == "StartScreen" || GameControllerScript.gameState == "GameOver")
        {
            // A spin needs a non-zero mode and an ad counter at or below 100. Above 100 the press
            // is ignored until Update shows the ad and clears the counter.
            if (GameControllerScript.gameModeInt != 0 && gameController.showAdCounter <= 100.0f)
            {
                // Restores full brightness on every symbol, icon and the camera background,
                // undoing StoppaFruit's dimming.
                for (int l = 0; l < 26; l++)
                {
                    reel1Fruits[l].color = white;
                    reel2Fruits[l].color = white;
                    reel3Fruits[l].color = white;
                }
                for (int l = 0; l < 26; l++)
                {
                    reel1Icon[l].color = white;
                    reel2Icon[l].color = white;
                    reel3Icon[l].color = white;
                }
                cameraObject.backgroundColor = white;
                spinSpeed = 50;
                gameController.HideFBShareHelpCanvas();
                // Counted on every press that gets this far, including the add-plays blink below;
                // from the tenth, the nudge chance rises from 20 % to 50 %.
                spinsWithoutFeature++;
                if (spinsWithoutFeature > 9)
                {
                    nudgeRate = 50.0f;
                }
                else
                {
                    nudgeRate = 80.0f;
                }
                justHadNudges = false;
                lcdText.text = "";
                trailController.ClearAllFeatureBoardLights();
                trailController.HideFeature();
                // In mode 2, with no plays but money in the bank, the press only blinks the
                // add-plays panel and plays the cancel sound.
                if (GameControllerScript.gameModeInt == 2 && GameControllerScript.plays == 0 && GameControllerScript.bank > 0)
                {
                    gameController.ShowAddPlays();
                    flashAddMorePlaysBool = true;
                    addMorePlaysTimer = 0.0f;
                    SoundEffectsHelper.Instance.CancelSound();
                }
                else
                {
                    // Auto win after nudges: holds were offered, the after-nudges check found a
                    // pair, and start was pressed with no reel held. This path takes no play and
                    // does not count a spin.
                    if (holding == 1 && autoWinAfterNudgesBool == true && hold1 == false && hold2 == false && hold3 == false)
                    {
                        GameControllerScript.gameState = "AutoWinStart";
                        autoWinAfterNudgesBool = false;
                        holding = 0;
                        SoundEffectsHelper.Instance.WolfWhistleSound();
                    }
                    else
                    {
                        // Records the pair on the two held reels for this spin. Three consecutive
                        // held spins with the same non-zero pair then force the win: holding reels
                        // 1 and 2 on 5s through the three offers leaves holdingValue1-3 all 5.
                        Check3HoldsValues(); 
                        if (holdsInARow == 3 && holdingValue1 == holdingValue2 && holdingValue2 == holdingValue3 && holdingValue1 > 0)
                        {
                            GameControllerScript.gameState = "AutoWinStart";
                            SoundEffectsHelper.Instance.WolfWhistleSound();
                        }
                        else
                        {

                            // Ordinary paid spin. The pending auto win and hold offer are dropped,
                            // and unless this is a respin the per-spin nudge and trail flags are
                            // reset.
                            autoWinAfterNudgesBool = false;
                            holding = 0;

                            // A respin keeps this spin's nudge and trail flags, so no second nudge
                            // award follows.
                            if (isRespin == false)
                            {
                                hadNudges = false;
                                checkedForTrailHeld = false;
                            }
                            // A trail not marked as held is emptied at each new spin.
                            if (trailHeld == 0 && isRespin == false)
                            {
                                GameControllerScript.trail1 = 0;
                                CheckTrailLights();
                            }
                            if (trailHeld == 3 && isRespin == false)
                            {
                                trailHeld = 4;
                            }
                            if (isRespin == true)
                            {
                                isRespin = false;
                            }
                            Timer.ResetTimer();
                            trailController.ClearAllFeatureBoardLights();
                            if (hold1 == false)
                            {
                                hold1Button.image.color = redDark;
                            }
                            if (hold2 == false)
                            {
                                hold2Button.image.color = redDark;
                            }
                            if (hold3 == false)
                            {
                                hold3Button.image.color = redDark;
                            }
                            collectButton.image.color = redDark;
                            startButton.image.color = redDark;
                            // Random.Range's int upper bound is exclusive, so the doubled lengths
                            // are even values 20-34, 56-70 and 92-106. Each reel therefore travels
                            // a multiple of 100 units at 50 per move.
                            spinLength1Random = UnityEngine.Random.Range(10, 18) * 2;
                            spinLength1 = spinLength1Random;
                            spinLength2Random = UnityEngine.Random.Range(28, 36) * 2;
                            spinLength2 = spinLength2Random;
                            spinLength3Random = UnityEngine.Random.Range(46, 54) * 2;
                            spinLength3 = spinLength3Random;
                            currentSpin1 = 0;
                            currentSpin2 = 0;
                            currentSpin3 = 0;
                            // A play is taken only on this path; the auto-win paths above spin for
                            // free.
                            GameControllerScript.plays--;
                            GameControllerScript.gameState = "Spinning";
                            autoWinAfterNudgesValue = 0;
                            GameControllerScript.totalSpins++;
                            // From 0, thirty paid spins reach 102 and make the next idle frame
                            // show the ad.
                            gameController.showAdCounter += 3.4f;
                        }
                    }
                    // Both the auto-win and spin paths withdraw the hold offer.
                    holding = 0;
                }
            }
        }
        // Ending super hold: going idle first and then checking the line lets a win from
        // CheckWinFromFeature replace Idle instead of being overwritten. The sweep state is reset
        // for the next super hold.
        if (GameControllerScript.gameState == "SuperHold")
        {
            GoToIdleNoHoldNudges();

            CheckWinFromFeature();
            SuperHoldResetVariables();
        }
        // Reel skill ends the same way, with the idle state set before the line check.
        if (GameControllerScript.gameState == "ReelSkill")
        {
            GoToIdleNoHoldNudges();

            CheckWinFromFeature();
        }
        // A skill-shot press moves to TakeAWin and shows the pick prompt.
        if (GameControllerScript.gameState == "SkillShot")
        {
            GameControllerScript.gameState = "TakeAWin";
            lcdText.text = "PICK A WIN";
        }
        // Answering a repeat offer: the loop music stops, YES restarts the win series for one
        // play, and NO clears the flag and goes idle. The answer is repeatYes at the moment of the
        // press, which Repeater keeps flipping.
        if (GameControllerScript.gameState == "WinSeriesRepeat")
        {
            GameObject repeatLoop = GameObject.Find("RepeatLoop");
            AudioSource repeatLoopSource = repeatLoop.GetComponent<AudioSource>();
            repeatLoopSource.Stop();
            if (repeatYes)
            {
                GameControllerScript.gameState = "WinSeriesStart";
                GameControllerScript.plays--;
            }
            else if (!repeatYes)
            {
                GameControllerScript.winSeriesRepeat = false;
                SoundEffectsHelper.Instance.LoseSound();
                GoToIdleNoHoldNudges();
            }
        }
        // Shockwave repeat gives the feature picker 12 steps again for one play; NO returns the
        // board through the trail controller.
        if (GameControllerScript.gameState == "ShockwaveRepeat")
        {
            GameObject repeatLoop = GameObject.Find("RepeatLoop");
            AudioSource repeatLoopSource = repeatLoop.GetComponent<AudioSource>();
            repeatLoopSource.Stop();
            if (repeatYes)
            {
                trailController.featurePickerAmount = 12;
                GameControllerScript.gameState = "Shockwave";
                GameControllerScript.plays--;
            }
            else if (!repeatYes)
            {
                GameControllerScript.shockwaveRepeat = false;
                SoundEffectsHelper.Instance.LoseSound();
                trailController.TrailToIdle();
            }
        }
        // Thunderstorm repeat works like the shockwave repeat.
        if (GameControllerScript.gameState == "ThunderstormRepeat")
        {
            GameObject repeatLoop = GameObject.Find("RepeatLoop");
            AudioSource repeatLoopSource = repeatLoop.GetComponent<AudioSource>();
            repeatLoopSource.Stop();
            if (repeatYes)
            {
                trailController.featurePickerAmount = 12;
                GameControllerScript.gameState = "Thunderstorm";
                GameControllerScript.plays--;
            }
            else if (!repeatYes)
            {
                GameControllerScript.thunderstormRepeat = false;
                SoundEffectsHelper.Instance.LoseSound();
                trailController.TrailToIdle();
            }
        }
        // Jackpot repeat replays the jackpot animation for one play; NO goes straight to Idle
        // without GoToIdle's rolls.
        if (GameControllerScript.gameState == "JackpotRepeat")
        {
            GameObject repeatLoop = GameObject.Find("RepeatLoop");
            AudioSource repeatLoopSource = repeatLoop.GetComponent<AudioSource>();
            repeatLoopSource.Stop();
            if (repeatYes)
            {
                SoundEffectsHelper.Instance.JackpotSound();
                GameControllerScript.gameState = "JackpotAnim";
                gameController.GAsendJackpot();
                GameControllerScript.plays--;
            }
            else if (!repeatYes)
            {
                GameControllerScript.jackpotRepeat = false;
                SoundEffectsHelper.Instance.LoseSound();
                GameControllerScript.gameState = "Idle";
            }
        }
        // Skill nudges keep the count showing at the press and start the nudge phase with its
        // music.
        if (GameControllerScript.gameState == "SkillNudges")
        {
            GameControllerScript.gameState = "Nudges";
            GameObject nudgeMusic = GameObject.Find("NudgeMusic");
            AudioSource nudgeMusicSource = nudgeMusic.GetComponent<AudioSource>();
            nudgeMusicSource.Play();
        }
        // Random nudges ignore the flickering display and roll here over 1-99: 1-39 give 1 nudge,
        // 40-69 give 2, and 70-79, 80-89 and 90-99 give 3, 4 and 5. That is 39, 30, 10, 10 and 10
        // of the 99 values.
        if (GameControllerScript.gameState == "RandomNudges")
        {
            randomNudges = UnityEngine.Random.Range(1, 100);
            if (randomNudges < 40)
            {
                GameControllerScript.nudges = 1;
            }
            else if (randomNudges < 70)
            {
                GameControllerScript.nudges = 2;
            }
            else if (randomNudges < 80)
            {
                GameControllerScript.nudges = 3;
            }
            else if (randomNudges < 90)
            {
                GameControllerScript.nudges = 4;
            }
            else if (randomNudges < 100)
            {
                GameControllerScript.nudges = 5;
            }
            GameControllerScript.gameState = "Nudges";
            GameObject nudgeMusic = GameObject.Find("NudgeMusic");
            AudioSource nudgeMusicSource = nudgeMusic.GetComponent<AudioSource>();
            nudgeMusicSource.Play();
        }
    }
    /// <summary>
    /// Hold/nudge button for reel 1, read according to gameState. It starts one nudge step, holds
    /// the reel, picks the £1 hidden cash, freezes the reel in super hold, or chooses trail 1 in a
    /// skill shot. Each branch that changes state moves to one no later branch tests, so one press
    /// acts once.
    /// </summary>
    public void NudgeReel1()
    {
        if (GameControllerScript.gameState == "Nudges")
        {
            // Nudge steps use slow 10-unit moves, so 10 moves make one 100-unit step; the nudge is
            // taken as the step starts.
            spinSpeed = 10;
            currentSpin1 = 0;
            GameControllerScript.gameState = "Nudging1";
            GameControllerScript.nudges--;
        }
        if (GameControllerScript.gameState == "IdleHold")
        {
            hold1 = true;
            SoundEffectsHelper.Instance.HoldSound();
        }
        if (GameControllerScript.gameState == "Bonus")
        {
            hold1 = true;
        }
        // Hidden cash pays this reel's fixed amount through the normal cash count.
        if (GameControllerScript.gameState == "HiddenCash")
        {
            addToBank = hiddenCash1;
            SoundEffectsHelper.Instance.WinCashSound();
            GameControllerScript.gameState = "AddToBank";
        }
        if (GameControllerScript.gameState == "SuperHold")
        {
            superHoldHold1 = true;
        }
        // Skill-shot choice: the other two trails are zeroed and trail 1 starts at step 1.
        if (GameControllerScript.gameState == "SkillShotChoose")
        {
            GameControllerScript.trail2 = 0;
            GameControllerScript.trail3 = 0;
            GameControllerScript.gameState = "Trail1";
            GameControllerScript.featureTrailStarted = true;
            GameControllerScript.trailPosition = 1;
            GameControllerScript.steps = 1;
        }
    }

    /// <summary>
    /// Reel-2 version of NudgeReel1: nudges reel 2, holds it, picks £2, freezes it, or chooses
    /// trail 2.
    /// </summary>
    public void NudgeReel2()
    {
        if (GameControllerScript.gameState == "Nudges")
        {
            spinSpeed = 10;
            currentSpin2 = 0;
            GameControllerScript.gameState = "Nudging2";
            GameControllerScript.nudges--;
        }
        if (GameControllerScript.gameState == "IdleHold")
        {
            hold2 = true;
            SoundEffectsHelper.Instance.HoldSound();
        }
        if (GameControllerScript.gameState == "Bonus")
        {
            hold2 = true;
        }
        if (GameControllerScript.gameState == "HiddenCash")
        {
            addToBank = hiddenCash2;
            SoundEffectsHelper.Instance.WinCashSound();
            GameControllerScript.gameState = "AddToBank";
        }
        if (GameControllerScript.gameState == "SuperHold")
        {
            superHoldHold2 = true;
        }
        if (GameControllerScript.gameState == "SkillShotChoose")
        {
            GameControllerScript.trail1 = 0;
            GameControllerScript.trail3 = 0;
            GameControllerScript.gameState = "Trail2";
            GameControllerScript.featureTrailStarted = true;
            GameControllerScript.trailPosition = 2;
            GameControllerScript.steps = 1;
        }
    }

    /// <summary>
    /// Reel-3 version of NudgeReel1: nudges reel 3, holds it, picks £3, freezes it, or chooses
    /// trail 3.
    /// </summary>
    public void NudgeReel3()
    {
        if (GameControllerScript.gameState == "Nudges")
        {
            spinSpeed = 10;
            currentSpin3 = 0;
            GameControllerScript.gameState = "Nudging3";
            GameControllerScript.nudges--;
        }
        if (GameControllerScript.gameState == "IdleHold")
        {
            hold3 = true;
            SoundEffectsHelper.Instance.HoldSound();
        }
        if (GameControllerScript.gameState == "Bonus")
        {
            hold3 = true;
        }
        if (GameControllerScript.gameState == "HiddenCash")
        {
            addToBank = hiddenCash3;
            SoundEffectsHelper.Instance.WinCashSound();
            GameControllerScript.gameState = "AddToBank";
        }
        if (GameControllerScript.gameState == "SuperHold")
        {
            superHoldHold3 = true;
        }
        if (GameControllerScript.gameState == "SkillShotChoose")
        {
            GameControllerScript.trail1 = 0;
            GameControllerScript.trail2 = 0;
            GameControllerScript.gameState = "Trail3";
            GameControllerScript.featureTrailStarted = true;
            GameControllerScript.trailPosition = 3;
            GameControllerScript.steps = 1;
        }
    }

    /// <summary>
    /// Pays a line win after a nudge. When all three payline values match, the nudge timer, nudge
    /// music and remaining nudges are cleared, the three symbols flash for 2 s, and the value is
    /// paid through AddToBank; value 10 starts the jackpot animation instead. With no match it
    /// changes nothing and leaves the state its caller set.
    /// </summary>
    public void CheckWin()
    {
        UpdateTempReelPositions();
        if (reel1Array[tempReel1Pos, 0] == reel2Array[tempReel2Pos, 0] && reel1Array[tempReel1Pos, 0] == reel3Array[tempReel3Pos, 0])
        {
            Timer.StopTimer();
            Timer.ResetTimer();
            GameObject nudgeMusic = GameObject.Find("NudgeMusic");
            AudioSource nudgeMusicSource = nudgeMusic.GetComponent<AudioSource>();
            nudgeMusicSource.Stop();
            trailController.nudgeTimerBool = false;
            GameControllerScript.nudges = 0;
            // Exactly one of these branches runs, because the value is fixed. The prizes rise as
            // 1, 2, 3, 5, 8, 12, 15, 20, 25: a line of 4s pays £5 and a line of 9s pays £25.
            if (reel1Array[tempReel1Pos, 0] == 1)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 1;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 2)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 2;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 3)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 3;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 4)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 5;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 5)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 8;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 6)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 12;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 7)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 15;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 8)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 20;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 9)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 25;
                GameControllerScript.gameState = "AddToBank";
            }
            // Value 10 appears only at index 14 on each reel; it sends no cash to AddToBank here
            // and marks the jackpot for the share prompt.
            if (reel1Array[tempReel1Pos, 0] == 10)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                GameControllerScript.gameState = "JackpotAnim";
                jackpotWonBool = true;
                gameController.GAsendJackpot();
                SoundEffectsHelper.Instance.JackpotSound();
            }
        }
    }
    /// <summary>
    /// End-of-spin decision. A three-way value match pays as in CheckWin; failing that, three
    /// flagged rows start the feature trail; failing both, GoToIdle rolls for nudges or a hold
    /// offer. A matched line beats flags: rows 3, 10 and 3 show flagged 4s on all three reels and
    /// pay £5 without starting the feature.
    /// </summary>
    public void CheckWinAfterSpin()
    {
        UpdateTempReelPositions();
        if (reel1Array[tempReel1Pos, 0] == reel2Array[tempReel2Pos, 0] && reel1Array[tempReel1Pos, 0] == reel3Array[tempReel3Pos, 0])
        {
            Timer.StopTimer();
            Timer.ResetTimer();
            GameObject nudgeMusic = GameObject.Find("NudgeMusic");
            AudioSource nudgeMusicSource = nudgeMusic.GetComponent<AudioSource>();
            nudgeMusicSource.Stop();
            trailController.nudgeTimerBool = false;
            GameControllerScript.nudges = 0;
            if (reel1Array[tempReel1Pos, 0] == 1)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 1;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 2)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 2;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 3)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 3;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 4)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 5;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 5)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 8;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 6)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 12;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 7)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 15;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 8)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 20;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 9)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 25;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 10)
            {
                flashReelTimerLength = 2.0f;
                flashFruitReel1bool = true;
                flashFruitReel2bool = true;
                flashFruitReel3bool = true;
                GameControllerScript.gameState = "JackpotAnim";
                jackpotWonBool = true;
                gameController.GAsendJackpot();
                SoundEffectsHelper.Instance.JackpotSound();
            }
        }
        else if (reel1Array[tempReel1Pos, 1] == 1 && reel2Array[tempReel2Pos, 1] == 1 && reel3Array[tempReel3Pos, 1] == 1)
        {
            // Feature start: clears the hold history, stops the nudge music and flashes the three
            // icons for 2 s. Update's StartTrailAnim block sets up the animation on the next
            // frame.
            GameControllerScript.featureTrailStarted = true;
            Clear3Holds();
            GameObject nudgeMusic = GameObject.Find("NudgeMusic");
            AudioSource nudgeMusicSource = nudgeMusic.GetComponent<AudioSource>();
            nudgeMusicSource.Stop();
            SoundEffectsHelper.Instance.ExchangeSound();
            flashReelTimerLength = 2.0f;
            flashIconReel1bool = true;
            flashIconReel2bool = true;
            flashIconReel3bool = true;
            GameControllerScript.gameState = "StartTrailAnim";
        }
        else
        {
            GoToIdle();
        }
    }
    /// <summary>
    /// Line check for feature results. The prizes are the same as CheckWin, but there is no flash
    /// and a jackpot also stops the feature music. When nothing matches it leaves the state alone,
    /// so callers set their fallback state first.
    /// </summary>
    public void CheckWinFromFeature()
    {
        UpdateTempReelPositions();
        if (reel1Array[tempReel1Pos, 0] == reel2Array[tempReel2Pos, 0] && reel1Array[tempReel1Pos, 0] == reel3Array[tempReel3Pos, 0])
        {
            Timer.StopTimer();
            Timer.ResetTimer();
            GameObject nudgeMusic = GameObject.Find("NudgeMusic");
            AudioSource nudgeMusicSource = nudgeMusic.GetComponent<AudioSource>();
            nudgeMusicSource.Stop();
            trailController.nudgeTimerBool = false;
            GameControllerScript.nudges = 0;
            if (reel1Array[tempReel1Pos, 0] == 1)
            {
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 1;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 2)
            {
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 2;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 3)
            {
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 3;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 4)
            {
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 5;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 5)
            {
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 8;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 6)
            {
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 12;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 7)
            {
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 15;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 8)
            {
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 20;
                GameControllerScript.gameState = "AddToBank";
            }
            if (reel1Array[tempReel1Pos, 0] == 9)
            {
                SoundEffectsHelper.Instance.WinCashSound();
                addToBank = 25;
                GameControllerScript.gameState = "AddToBank";
            }
            // The jackpot stops the feature music because this check can end a feature that is
            // still playing it.
            if (reel1Array[tempReel1Pos, 0] == 10)
            {
                GameObject featureMusic = GameObject.Find("FeatureMusic");
                AudioSource featureMusicSource = featureMusic.GetComponent<AudioSource>();
                featureMusicSource.Stop();
                GameControllerScript.gameState = "JackpotAnim";
                jackpotWonBool = true;
                gameController.GAsendJackpot();
                SoundEffectsHelper.Instance.JackpotSound();
            }
        }
    }

    /// <summary>
    /// After a nudge, outside state Trail2: three flagged rows start the feature; otherwise the
    /// machine goes idle when the nudges are used up, or returns to Nudges. In the nudge-step code
    /// CheckWin runs after this and can still replace the state it sets.
    /// </summary>
    public void CheckTrails()
    {
        if (GameControllerScript.gameState != "Trail2")
        {
            UpdateTempReelPositions();
            if (reel1Array[tempReel1Pos, 1] == 1 && reel2Array[tempReel2Pos, 1] == 1 && reel3Array[tempReel3Pos, 1] == 1)
            {
                GameControllerScript.featureTrailStarted = true;
                Clear3Holds();
                GameObject nudgeMusic = GameObject.Find("NudgeMusic");
                AudioSource nudgeMusicSource = nudgeMusic.GetComponent<AudioSource>();
                nudgeMusicSource.Stop();
                // trail1tempMax returns to 8 unless trail1 has reached 20.
                if (GameControllerScript.trail1 < 20)
                {
                    trail1tempMax = 8;                }
                GameControllerScript.gameState = "StartTrailAnim";
                SoundEffectsHelper.Instance.ExchangeSound();
                flashReelTimerLength = 2.0f;
                flashIconReel1bool = true;
                flashIconReel2bool = true;
                flashIconReel3bool = true;
            }
            else if (GameControllerScript.nudges <= 0)
            {
                GoToIdle();
            }
            else
            {
                GameControllerScript.gameState = "Nudges";
            }
        }
    }
    /// <summary>
    /// Adds the stopped reel-1 row's column-1 flag, 0 or 1, to addToTrail1 and moves to
    /// AddingToTrail. CheckTrail2 and CheckTrail3 add their reels' flags to the same total.
    /// </summary>
    public void CheckTrail1()
    {
        if (GameControllerScript.gameState != "Trail2")
        {
            UpdateTempReelPositions();
            if (reel1Array[tempReel1Pos, 1] < 8)
            {
                 addToTrail1 += reel1Array[tempReel1Pos, 1];
            }
            GameControllerScript.gameState = "AddingToTrail";
        }
    }
    /// <summary>
    /// Reel-2 version of CheckTrail1, adding to addToTrail1.
    /// </summary>
    public void CheckTrail2()
    {
        if (GameControllerScript.gameState != "Trail2")
        {
            UpdateTempReelPositions();
            if (reel2Array[tempReel2Pos, 1] < 8)
            {
                addToTrail1 += reel2Array[tempReel2Pos, 1];
            }
            GameControllerScript.gameState = "AddingToTrail";
        }
    }
    /// <summary>
    /// Reel-3 version of CheckTrail1, adding to addToTrail1.
    /// </summary>
    public void CheckTrail3()
    {
        if (GameControllerScript.gameState != "Trail2")
        {
            UpdateTempReelPositions();
            if (reel3Array[tempReel3Pos, 1] < 8)
            {
                addToTrail1 += reel3Array[tempReel3Pos, 1];
            }
            GameControllerScript.gameState = "AddingToTrail";
        }
    }
    /// <summary>
    /// Starts the feature animation once trail1 exceeds 7, dropping any pending addToTrail1 and
    /// stopping the nudge music. A trail1 of 8-19 becomes the new trail1tempMax.
    /// </summary>
    public void CheckIfTrailActive()
    {
        if (GameControllerScript.trail1 > 7)
        {
            GameControllerScript.featureTrailStarted = true;
            addToTrail1 = 0;
            GameObject nudgeMusic = GameObject.Find("NudgeMusic");
            AudioSource nudgeMusicSource = nudgeMusic.GetComponent<AudioSource>();
            nudgeMusicSource.Stop();
            if (GameControllerScript.trail1 < 20)
            {
                trail1tempMax = GameControllerScript.trail1;
            }
            GameControllerScript.gameState = "StartTrailAnim";
        }
    }
    public void CheckBonus()
    {

    }

    /// <summary>
    /// Settles the machine after a losing spin or spent nudges. It saves, clears holds and lamps,
    /// and stops the feature music, then rolls in turn for a nudge award and a hold offer. These
    /// blocks run in sequence, so a later one can replace the state an earlier one set, and running
    /// out of plays overrides them all.
    /// </summary>
    public void GoToIdle()
    {
        achievementObject.CheckAchievements();
        idleStartTimer = 0.0f;
        gameController.SaveGame();
        nudgesTitleImage.color = redDark2;
        for (int l = 0; l < 5; l++)
        {
            nudgesImage[l].color = redDark2;
        }
        GameObject featureMusic = GameObject.Find("FeatureMusic");
        AudioSource featureMusicSource = featureMusic.GetComponent<AudioSource>();
        featureMusicSource.Stop();
        hold1Button.image.color = redDark;
        hold2Button.image.color = redDark;
        hold3Button.image.color = redDark;
        hold1 = false;
        hold2 = false;
        hold3 = false;
        // Range(1, 101) gives 1-100, so with nudgeRate 80 the values 81-100 award nudges.
        // hadNudges limits this to one award per spin, and none is made with no plays left.
        randomNudges = UnityEngine.Random.Range(1, 101);
        if (randomNudges > nudgeRate && hadNudges == false && GameControllerScript.plays > 0)
        {
            Clear3Holds();
            justHadNudges = true;
            // Values 1-84 pick random nudges and 85-100 skill nudges. Both start at a count of 1,
            // and SpinReels fixes the final count when start is pressed.
            nudgeTypeRandom = UnityEngine.Random.Range(1, 101);
            if (nudgeTypeRandom < 85)
            {
                nudgeType = 2;
            }
            else
            {
                nudgeType = 3;
            }
            if (nudgeType == 1)
            {
                GameObject nudgeMusic = GameObject.Find("NudgeMusic");
                AudioSource nudgeMusicSource = nudgeMusic.GetComponent<AudioSource>();
                nudgeMusicSource.Play();
                GameControllerScript.nudges = UnityEngine.Random.Range(1, 6);
                GameControllerScript.gameState = "Nudges";
                hadNudges = true;
            }
            if (nudgeType == 2)
            {
                GameControllerScript.gameState = "RandomNudges";
                lcdText.text = "RANDOM NUDGES";
                GameControllerScript.nudges = 1;
                hadNudges = true;
            }
            if (nudgeType == 3)
            {
                GameControllerScript.gameState = "SkillNudges";
                lcdText.text = "SKILL NUDGES";
                GameControllerScript.nudges = 1;
                hadNudges = true;
            }
        }
        else
        {
            // No award: nudges are marked as had, and Nudges resumes if any are still left over.
            hadNudges = true;
            if (GameControllerScript.nudges > 0)
            {
                GameControllerScript.gameState = "Nudges";
            }
        }

        // Hold offer once this spin's awarded nudges are spent. The pair value is recomputed from
        // the line, and the better the pair, the lower the odds. holdingRandom is 1-99, so a
        // flagged pair, a value up to 4 or no pair offers holds on 51-99 (49 of 99), values 5-7 on
        // 71-99 (29), 8-9 on 86-99 (14) and 10 on 96-99 (4).
        if (hadNudges && GameControllerScript.nudges < 1 && justHadNudges == true)
        {
            holdingRandom = UnityEngine.Random.Range(1, 100);
            autoWinAfterNudgesValue = 0;
            autoWinAfterNudgesCheckValue();
            if (autoWinAfterNudgesValue == 100)
            {
                if (holdingRandom > 50)
                {
                    GameControllerScript.gameState = "IdleHold";
                    lcdText.text = "HOLD ANY REEL";
                    holding = 1;
                }
                else
                {
                    GameControllerScript.gameState = "Idle";
                }
            }
            else if (autoWinAfterNudgesValue <= 4)
            {
                if (holdingRandom > 50)
                {
                    GameControllerScript.gameState = "IdleHold";
                    lcdText.text = "HOLD ANY REEL";
                    holding = 1;
                }
                else
                {
                    GameControllerScript.gameState = "Idle";
                }
            }
            else if (autoWinAfterNudgesValue <= 7)
            {
                if (holdingRandom > 70)
                {
                    GameControllerScript.gameState = "IdleHold";
                    lcdText.text = "HOLD ANY REEL";
                    holding = 1;
                }
                else
                {
                    GameControllerScript.gameState = "Idle";
                }
            }
            else if (autoWinAfterNudgesValue <= 9)
            {
                if (holdingRandom > 85)
                {
                    GameControllerScript.gameState = "IdleHold";
                    lcdText.text = "HOLD ANY REEL";
                    holding = 1;
                }
                else
                {
                    GameControllerScript.gameState = "Idle";
                }
            }
            else if (autoWinAfterNudgesValue <= 10)
            {
                if (holdingRandom > 95)
                {
                    GameControllerScript.gameState = "IdleHold";
                    lcdText.text = "HOLD ANY REEL";
                    holding = 1;
                }
                else
                {
                    GameControllerScript.gameState = "Idle";
                }
            }
        }
        else if (hadNudges && GameControllerScript.nudges < 1 && justHadNudges == false)
        {
            // Hold offer on an ordinary losing spin, with odds set by how many offers came in a
            // row. The first offer comes on 71-99 (29 of 99) and the second on 51-99 (49). No
            // offer, and no Clear3Holds, comes at all when holdsInARow has grown past 4.
            holdsInARow++;
            holdingRandom = UnityEngine.Random.Range(1, 100);
            if (holdsInARow == 1)
            {
                if (holdingRandom > 70)
                {
                    GameControllerScript.gameState = "IdleHold";
                    lcdText.text = "HOLD ANY REEL";
                    holding = 1;
                }
                else
                {
                    Clear3Holds();
                    GameControllerScript.gameState = "Idle";
                }
            }
            if (holdsInARow == 2)
            {
                if (holdingRandom > 50)
                {
                    GameControllerScript.gameState = "IdleHold";
                    lcdText.text = "HOLD ANY REEL";
                    holding = 1;
                }
                else
                {
                    Clear3Holds();
                    GameControllerScript.gameState = "Idle";
                }
            }
            // The third offer depends on holdingValue2, the pair held on the second spin: 31-99
            // for values up to 4, 51-99 for 5-7, 81-99 for 8-9, 91-99 for 10 and 21-99 for a
            // flagged pair.
            if (holdsInARow == 3)
            {
                if (holdingValue2 <= 4)
                {
                    if (holdingRandom > 30)
                    {
                        GameControllerScript.gameState = "IdleHold";
                        lcdText.text = "HOLD ANY REEL";
                        holding = 1;
                    }
                    else
                    {
                        Clear3Holds();
                        GameControllerScript.gameState = "Idle";
                    }
                }
                else if (holdingValue2 <= 7)
                {
                    if (holdingRandom > 50)
                    {
                        GameControllerScript.gameState = "IdleHold";
                        lcdText.text = "HOLD ANY REEL";
                        holding = 1;
                    }
                    else
                    {
                        Clear3Holds();
                        GameControllerScript.gameState = "Idle";
                    }
                }
                else if (holdingValue2 <= 9)
                {
                    if (holdingRandom > 80)
                    {
                        GameControllerScript.gameState = "IdleHold";
                        lcdText.text = "HOLD ANY REEL";
                        holding = 1;
                    }
                    else
                    {
                        Clear3Holds();
                        GameControllerScript.gameState = "Idle";
                    }
                }
                else if (holdingValue2 <= 10)
                {
                    if (holdingRandom > 90)
                    {
                        GameControllerScript.gameState = "IdleHold";
                        lcdText.text = "HOLD ANY REEL";
                        holding = 1;
                    }
                    else
                    {
                        Clear3Holds();
                        GameControllerScript.gameState = "Idle";
                    }
                }
                else if (holdingValue2 == 100)
                {
                    if (holdingRandom > 20)
                    {
                        GameControllerScript.gameState = "IdleHold";
                        lcdText.text = "HOLD ANY REEL";
                        holding = 1;
                    }
                    else
                    {
                        Clear3Holds();
                        GameControllerScript.gameState = "Idle";
                    }
                }
            }
            // A fourth spin in a row never offers holds and restarts the run.
            if (holdsInARow == 4)
            {
                Clear3Holds();
                GameControllerScript.gameState = "Idle";
            }
        }

        // Out of plays overrides any offer set above.
        if (GameControllerScript.plays <= 0)
        {
            GameControllerScript.gameState = "GoToGameOver";
            gameOverTimer = 0;
        }
    }
    /// <summary>
    /// Goes to Idle without rolling for nudges or holds, after a win has been counted, super hold
    /// or reel skill ends, or a repeat is declined. hadNudges is set so no award follows, holds and
    /// lamps are cleared and the game is saved; GoToGameOver replaces Idle when no plays remain.
    /// </summary>
    public void GoToIdleNoHoldNudges()
    {
        idleStartTimer = 0.0f;
        hadNudges = true;
        gameController.SaveGame();
        // The more-games panel appears only when exactly 50 total spins have been played at this
        // point.
        if (GameControllerScript.totalSpins == 50)
        {
            gameController.ShowMoreGames();
        }
        nudgesTitleImage.color = redDark2;
        for (int l = 0; l < 5; l++)
        {
            nudgesImage[l].color = redDark2;
        }
        GameObject featureMusic = GameObject.Find("FeatureMusic");
        AudioSource featureMusicSource = featureMusic.GetComponent<AudioSource>();
        featureMusicSource.Stop();
        hold1Button.image.color = redDark;
        hold2Button.image.color = redDark;
        hold3Button.image.color = redDark;
        hold1 = false;
        hold2 = false;
        hold3 = false;
        GameControllerScript.gameState = "Idle";

        if (GameControllerScript.plays <= 0)
        {
            GameControllerScript.gameState = "GoToGameOver";
            gameOverTimer = 0;
        }
    }

    /// <summary>
    /// Clears the player's holds in IdleHold or the frozen reels in SuperHold; in any other state
    /// it does nothing.
    /// </summary>
    public void CancelHold()
    {
        if (GameControllerScript.gameState == "IdleHold")
        {
            hold1 = false;
            hold2 = false;
            hold3 = false;
            SoundEffectsHelper.Instance.CancelSound();
        }
        if (GameControllerScript.gameState == "SuperHold")
        {
            superHoldHold1 = false;
            superHoldHold2 = false;
            superHoldHold3 = false;
            SoundEffectsHelper.Instance.CancelSound();
        }
    }

    /// <summary>
    /// Picks a prize of £1-£3 (Range(1, 4) gives 1-3) and the row showing it on every reel: index 4
    /// is a 1, 1 a 2 and 5 a 3 on all three strips. It then sets up an 80-move spin at full speed.
    /// </summary>
    public void SpinAWinStart()
    {
        spinAWinAmount = UnityEngine.Random.Range(1, 4);
        if (spinAWinAmount == 1)
        {
            spinAWinReelPos = 4;
        }
        if (spinAWinAmount == 2)
        {
            spinAWinReelPos = 1;
        }
        if (spinAWinAmount >= 3)
        {
            spinAWinReelPos = 5;
        }
        collectButton.image.color = redDark;
        startButton.image.color = redDark;
        spinLength1 = autoWinSpinLength;
        spinLength2 = autoWinSpinLength;
        spinLength3 = autoWinSpinLength;
        currentSpin1 = 0;
        currentSpin2 = 0;
        currentSpin3 = 0;
        spinSpeed = 50;
        GameControllerScript.gameState = "SpinAWin";
    }

    /// <summary>
    /// Picks a value 4-8 and a row showing it on all three reels: 3 (value 4, £5), 16 (5, £8), 9
    /// (6, £12), 0 (7, £15) or 8 (8, £20). WinSeries then spins to that row.
    /// </summary>
    public void WinSeriesStart()
    {
        spinSpeed = 50;
        winSeriesAmount = UnityEngine.Random.Range(4, 9);
        if (winSeriesAmount == 4)
        {
            winSeriesReel1Pos = 3;
            winSeriesReel2Pos = 3;
            winSeriesReel3Pos = 3;
        }
        if (winSeriesAmount == 5)
        {
            winSeriesReel1Pos = 16;
            winSeriesReel2Pos = 16;
            winSeriesReel3Pos = 16;
        }
        if (winSeriesAmount == 6)
        {
            winSeriesReel1Pos = 9;
            winSeriesReel2Pos = 9;
            winSeriesReel3Pos = 9;
        }
        if (winSeriesAmount == 7)
        {
            winSeriesReel1Pos = 0;
            winSeriesReel2Pos = 0;
            winSeriesReel3Pos = 0;
        }
        if (winSeriesAmount == 8)
        {
            winSeriesReel1Pos = 8;
            winSeriesReel2Pos = 8;
            winSeriesReel3Pos = 8;
        }
        collectButton.image.color = redDark;
        startButton.image.color = redDark;
        spinLength1 = autoWinSpinLength;
        spinLength2 = autoWinSpinLength;
        spinLength3 = autoWinSpinLength;
        currentSpin1 = 0;
        currentSpin2 = 0;
        currentSpin3 = 0;
        GameControllerScript.gameState = "WinSeries";
    }

    /// <summary>
    /// Chooses the rows a forced winning spin lands on. The rows give a line of the wanted value: 1
    /// at 4, 2 at 1, 3 at 5, 4 at 3, 5 at 16, 6 at 9, 7 at 0, 8 at 8 and 10 at 14 on every reel, 9
    /// at 25/22/18, and 100 at 10/2/3, three flagged rows that start the feature trail.
    /// </summary>
    public void AutoWinStart()
    {
        // After three held spins the target value is holdingValue3. Each held reel keeps its
        // current row, which already shows that value, so only the free reel is sent to a target.
        if (holdsInARow == 3)
        {

            if (holdingValue3 == 100)
            {
                
                if (hold1 == false)
                {
                    autoWinReel1Pos = 10;
                }
                else
                {
                    autoWinReel1Pos = (int)reel1Position;
                }
                if (hold2 == false)
                {
                    autoWinReel2Pos = 2;
                }
                else
                {
                    autoWinReel2Pos = (int)reel2Position;
                }
                if (hold3 == false)
                {
                    autoWinReel3Pos = 3;
                }
                else
                {
                    autoWinReel3Pos = (int)reel3Position;
                }
                
            }
            if (holdingValue3 == 1)
            {
                
                if (hold1 == false)
                {
                    autoWinReel1Pos = 4;
                }
                else
                {
                    autoWinReel1Pos = (int)reel1Position;
                }
                if (hold2 == false)
                {
                    autoWinReel2Pos = 4;
                }
                else
                {
                    autoWinReel2Pos = (int)reel2Position;
                }
                if (hold3 == false)
                {
                    autoWinReel3Pos = 4;
                }
                else
                {
                    autoWinReel3Pos = (int)reel3Position;
                }
                
            }
            if (holdingValue3 == 2)
            {
                
                if (hold1 == false)
                {
                    autoWinReel1Pos = 1;
                }
                else
                {
                    autoWinReel1Pos = (int)reel1Position;
                }
                if (hold2 == false)
                {
                    autoWinReel2Pos = 1;
                }
                else
                {
                    autoWinReel2Pos = (int)reel2Position;
                }
                if (hold3 == false)
                {
                    autoWinReel3Pos = 1;
                }
                else
                {
                    autoWinReel3Pos = (int)reel3Position;
                }
                
            }
            if (holdingValue3 == 3)
            {
                
                if (hold1 == false)
                {
                    autoWinReel1Pos = 5;
                }
                else
                {
                    autoWinReel1Pos = (int)reel1Position;
                }
                if (hold2 == false)
                {
                    autoWinReel2Pos = 5;
                }
                else
                {
                    autoWinReel2Pos = (int)reel2Position;
                }
                if (hold3 == false)
                {
                    autoWinReel3Pos = 5;
                }
                else
                {
                    autoWinReel3Pos = (int)reel3Position;
                }
                
            }
            if (holdingValue3 == 4)
            {
                
                if (hold1 == false)
                {
                    autoWinReel1Pos = 3;
                }
                else
                {
                    autoWinReel1Pos = (int)reel1Position;
                }
                if (hold2 == false)
                {
                    autoWinReel2Pos = 3;
                }
                else
                {
                    autoWinReel2Pos = (int)reel2Position;
                }
                if (hold3 == false)
                {
                    autoWinReel3Pos = 3;
                }
                else
                {
                    autoWinReel3Pos = (int)reel3Position;
                }
                
            }
            if (holdingValue3 == 5)
            {
                
                if (hold1 == false)
                {
                    autoWinReel1Pos = 16;
                }
                else
                {
                    autoWinReel1Pos = (int)reel1Position;
                }
                if (hold2 == false)
                {
                    autoWinReel2Pos = 16;
                }
                else
                {
                    autoWinReel2Pos = (int)reel2Position;
                }
                if (hold3 == false)
                {
                    autoWinReel3Pos = 16;
                }
                else
                {
                    autoWinReel3Pos = (int)reel3Position;
                }
                
            }
            if (holdingValue3 == 6)
            {
                if (hold1 == false)
                {
                    autoWinReel1Pos = 9;
                }
                else
                {
                    autoWinReel1Pos = (int)reel1Position;
                }
                if (hold2 == false)
                {
                    autoWinReel2Pos = 9;
                }
                else
                {
                    autoWinReel2Pos = (int)reel2Position;
                }
                if (hold3 == false)
                {
                    autoWinReel3Pos = 9;
                }
                else
                {
                    autoWinReel3Pos = (int)reel3Position;
                }
                
            }
            if (holdingValue3 == 7)
            {
                
                if (hold1 == false)
                {
                    autoWinReel1Pos = 0;
                }
                else
                {
                    autoWinReel1Pos = (int)reel1Position;
                }
                if (hold2 == false)
                {
                    autoWinReel2Pos = 0;
                }
                else
                {
                    autoWinReel2Pos = (int)reel2Position;
                }
                if (hold3 == false)
                {
                    autoWinReel3Pos = 0;
                }
                else
                {
                    autoWinReel3Pos = (int)reel3Position;
                }
                
            }
            if (holdingValue3 == 8)
            {
                
                if (hold1 == false)
                {
                    autoWinReel1Pos = 8;
                }
                else
                {
                    autoWinReel1Pos = (int)reel1Position;
                }
                if (hold2 == false)
                {
                    autoWinReel2Pos = 8;
                }
                else
                {
                    autoWinReel2Pos = (int)reel2Position;
                }
                if (hold3 == false)
                {
                    autoWinReel3Pos = 8;
                }
                else
                {
                    autoWinReel3Pos = (int)reel3Position;
                }
                
            }
            if (holdingValue3 == 9)
            {
                
                if (hold1 == false)
                {
                    autoWinReel1Pos = 25;
                }
                else
                {
                    autoWinReel1Pos = (int)reel1Position;
                }
                if (hold2 == false)
                {
                    autoWinReel2Pos = 22;
                }
                else
                {
                    autoWinReel2Pos = (int)reel2Position;
                }
                if (hold3 == false)
                {
                    autoWinReel3Pos = 18;
                }
                else
                {
                    autoWinReel3Pos = (int)reel3Position;
                }
                
            }
            if (holdingValue3 == 10)
            {
                
                if (hold1 == false)
                {
                    autoWinReel1Pos = 14;
                }
                else
                {
                    autoWinReel1Pos = (int)reel1Position;
                }
                if (hold2 == false)
                {
                    autoWinReel2Pos = 14;
                }
                else
                {
                    autoWinReel2Pos = (int)reel2Position;
                }
                if (hold3 == false)
                {
                    autoWinReel3Pos = 14;
                }
                else
                {
                    autoWinReel3Pos = (int)reel3Position;
                }
                
            }
        }
        else
        {
            // Otherwise the pair value found after nudges sets all three targets; SpinReels only
            // takes this path with no reel held.
            if (autoWinAfterNudgesValue == 100)
            {
                autoWinReel1Pos = 10;
                autoWinReel2Pos = 2;
                autoWinReel3Pos = 3;
            }
            if (autoWinAfterNudgesValue == 1)
            {
                autoWinReel1Pos = 4;
                autoWinReel2Pos = 4;
                autoWinReel3Pos = 4;
            }
            if (autoWinAfterNudgesValue == 2)
            {
                autoWinReel1Pos = 1;
                autoWinReel2Pos = 1;
                autoWinReel3Pos = 1;
            }
            if (autoWinAfterNudgesValue == 3)
            {
                autoWinReel1Pos = 5;
                autoWinReel2Pos = 5;
                autoWinReel3Pos = 5;
            }
            if (autoWinAfterNudgesValue == 4)
            {
                autoWinReel1Pos = 3;
                autoWinReel2Pos = 3;
                autoWinReel3Pos = 3;
            }
            if (autoWinAfterNudgesValue == 5)
            {
                autoWinReel1Pos = 16;
                autoWinReel2Pos = 16;
                autoWinReel3Pos = 16;
            }
            if (autoWinAfterNudgesValue == 6)
            {
                autoWinReel1Pos = 9;
                autoWinReel2Pos = 9;
                autoWinReel3Pos = 9;
            }
            if (autoWinAfterNudgesValue == 7)
            {
                autoWinReel1Pos = 0;
                autoWinReel2Pos = 0;
                autoWinReel3Pos = 0;
            }
            if (autoWinAfterNudgesValue == 8)
            {
                autoWinReel1Pos = 8;
                autoWinReel2Pos = 8;
                autoWinReel3Pos = 8;
            }
            if (autoWinAfterNudgesValue == 9)
            {
                autoWinReel1Pos = 25;
                autoWinReel2Pos = 22;
                autoWinReel3Pos = 18;
            }
            if (autoWinAfterNudgesValue == 10)
            {
                autoWinReel1Pos = 14;
                autoWinReel2Pos = 14;
                autoWinReel3Pos = 14;
            }
        }
        // All three reels make 80 moves and then snap to their targets.
        collectButton.image.color = redDark;
        startButton.image.color = redDark;
        spinLength1 = autoWinSpinLength;
        spinLength2 = autoWinSpinLength;
        spinLength3 = autoWinSpinLength;
        currentSpin1 = 0;
        currentSpin2 = 0;
        currentSpin3 = 0;
        GameControllerScript.gameState = "AutoWin";
    }

    /// <summary>
    /// Drives a forced spin each frame. Every unheld reel makes one move until its count reaches
    /// 80; then, within a single frame, MoveReel repeats until its position counter equals the
    /// target row. When all counts are full and all positions match, CheckWinAfterSpin pays or
    /// starts the feature, and the hold history is cleared.
    /// </summary>
    public void AutoWin()
    {
        if (currentSpin1 < spinLength1)
        {
            if (hold1 == false)
            {
                MoveReel1();
                currentSpin1++;
            }
            else
            {
                currentSpin1 = spinLength1;
            }
        }
        else
        {
            // Each call moves 50 units, so the loop runs until enough wraps have happened. In the
            // three-hold case a held reel's target is its own row, so the loop does nothing for
            // it.
            while (reel1Position != autoWinReel1Pos)
            {
                MoveReel1();
            }
        }
        if (currentSpin2 < spinLength2)
        {
            if (hold2 == false)
            {
                MoveReel2();
                currentSpin2++;
            }
            else
            {
                currentSpin2 = spinLength2;
            }
        }
        else
        {
            while (reel2Position != autoWinReel2Pos)
            {
                MoveReel2();
            }
        }
        if (currentSpin3 < spinLength3)
        {
            if (hold3 == false)
            {
                MoveReel3();
                currentSpin3++;
            }
            else
            {
                currentSpin3 = spinLength3;
            }
        }
        else
        {
            while (reel3Position != autoWinReel3Pos)
            {
                MoveReel3();
            }
        }
        // The final check runs in the same frame as the snaps, so the result is decided on the
        // frame the last reel lands.
        if (currentSpin1 == spinLength1 && currentSpin2 == spinLength2 && currentSpin3 == spinLength3 && reel1Position == autoWinReel1Pos && reel2Position == autoWinReel2Pos && reel3Position == autoWinReel3Pos)
        {
            CheckWinAfterSpin();
            reel1End = 0;
            reel2End = 0;
            reel3End = 0;
            Clear3Holds();
        }
    }

    /// <summary>
    /// Spins to the win-series rows like AutoWin and pays through CheckWinFromFeature. When that
    /// count ends, AddToBank checks the win-series repeat flag.
    /// </summary>
    public void WinSeries()
    {
        if (currentSpin1 < spinLength1)
        {
            if (hold1 == false)
            {
                MoveReel1();
                currentSpin1++;
            }
            else
            {
                currentSpin1 = spinLength1;
            }
        }
        else
        {
            while (reel1Position != winSeriesReel1Pos)
            {
                MoveReel1();
            }
        }
        if (currentSpin2 < spinLength2)
        {
            if (hold2 == false)
            {
                MoveReel2();
                currentSpin2++;
            }
            else
            {
                currentSpin2 = spinLength2;
            }
        }
        else
        {
            while (reel2Position != winSeriesReel2Pos)
            {
                MoveReel2();
            }
        }
        if (currentSpin3 < spinLength3)
        {
            if (hold3 == false)
            {
                MoveReel3();
                currentSpin3++;
            }
            else
            {
                currentSpin3 = spinLength3;
            }
        }
        else
        {
            while (reel3Position != winSeriesReel3Pos)
            {
                MoveReel3();
            }
        }
        if (currentSpin1 == spinLength1 && currentSpin2 == spinLength2 && currentSpin3 == spinLength3 && reel1Position == winSeriesReel1Pos && reel2Position == winSeriesReel2Pos && reel3Position == winSeriesReel3Pos)
        {
            CheckWinFromFeature();
            reel1End = 0;
            reel2End = 0;
            reel3End = 0;
        }
    }

    /// <summary>
    /// Animates the repeat choice. repeatTimer gains 20 × deltaTime and resets once past 2, a cycle
    /// of about 0.1 s. In WinSeriesRepeat repeatYes is true from 1.2 on, the last 40 % of the
    /// cycle; in any other state it is true from 1.5, the last 25 %.
    /// </summary>
    public void Repeater() {

        repeatTimer += Time.deltaTime * 20;

        if (repeatTimer >= 1)
        {
            lcdText.text = "REPEAT: YES";
        }
        else
        {
            lcdText.text = "REPEAT: NO";
        }

        // The label written above is overwritten here by the matching one, so the LCD always shows
        // the current value of repeatYes.
        if (GameControllerScript.gameState == "WinSeriesRepeat")
        {

            if (repeatTimer >= 1.2)
            {
                repeatYes = true;
                lcdText.text = "REPEAT: YES";
            }
            else
            {
                repeatYes = false;
                lcdText.text = "REPEAT: NO";
            }
        }
        else
        {

            if (repeatTimer >= 1.5)
            {
                repeatYes = true;
                lcdText.text = "REPEAT: YES";
            }
            else
            {
                repeatYes = false;
                lcdText.text = "REPEAT: NO";
            }
        }
        // The reset drops whatever was above 2, so the cycle length varies slightly with frame
        // time.
        if (repeatTimer > 2)
        {
            repeatTimer = 0;
        }

    }
    /// <summary>
    /// Spins all three reels to spinAWinReelPos like AutoWin, pays through CheckWinFromFeature, and
    /// flashes the three payline symbols for 2 s.
    /// </summary>
    public void SpinAWin()
    {
        if (currentSpin1 < spinLength1)
        {
            if (hold1 == false)
            {
                MoveReel1();
                currentSpin1++;
            }
            else
            {
                currentSpin1 = spinLength1;
            }
        }
        else
        {
            while (reel1Position != spinAWinReelPos)
            {
                MoveReel1();
            }
        }
        if (currentSpin2 < spinLength2)
        {
            if (hold2 == false)
            {
                MoveReel2();
                currentSpin2++;
            }
            else
            {
                currentSpin2 = spinLength2;
            }
        }
        else
        {
            while (reel2Position != spinAWinReelPos)
            {
                MoveReel2();
            }
        }
        if (currentSpin3 < spinLength3)
        {
            if (hold3 == false)
            {
                MoveReel3();
                currentSpin3++;
            }
            else
            {
                currentSpin3 = spinLength3;
            }
        }
        else
        {
            while (reel3Position != spinAWinReelPos)
            {
                MoveReel3();
            }
        }
        if (currentSpin1 == spinLength1 && currentSpin2 == spinLength2 && currentSpin3 == spinLength3 && reel1Position == spinAWinReelPos && reel2Position == spinAWinReelPos && reel3Position == spinAWinReelPos)
        {
            CheckWinFromFeature();
            reel1End = 0;
            reel2End = 0;
            reel3End = 0;
            flashReelTimerLength = 2.0f;
            flashFruitReel1bool = true;
            flashFruitReel2bool = true;
            flashFruitReel3bool = true;
        }
    }

    /// <summary>
    /// Starts one pick-a-win spin. Range(3, 8) gives 3-7, mapped to rows 5 (£3), 3 (£5), 16 (£8), 9
    /// (£12) or 0 (£15), and one of pickAWinSpins is used up.
    /// </summary>
    public void PickAWinStart()
    {
        spinSpeed = 50;
        pickAWinAmount = UnityEngine.Random.Range(3, 8);
        if (pickAWinAmount == 3)
        {
            pickAWinReelPos = 5;
        }
        if (pickAWinAmount == 4)
        {
            pickAWinReelPos = 3;
        }
        if (pickAWinAmount == 5)
        {
            pickAWinReelPos = 16;
        }
        if (pickAWinAmount == 6)
        {
            pickAWinReelPos = 9;
        }
        if (pickAWinAmount == 7)
        {
            pickAWinReelPos = 0;
        }
        if (pickAWinAmount >= 8)
        {
            pickAWinReelPos = 8;
        }
        collectButton.image.color = redDark;
        startButton.image.color = redDark;
        spinLength1 = autoWinSpinLength;
        spinLength2 = autoWinSpinLength;
        spinLength3 = autoWinSpinLength;
        currentSpin1 = 0;
        currentSpin2 = 0;
        currentSpin3 = 0;
        pickAWinSpins--;
        GameControllerScript.gameState = "PickAWin";
    }

    /// <summary>
    /// Runs the pick-a-win spin to its row. On landing it waits in PickAWinChoose, or, with no
    /// spins left, takes the win at once through TakePickAWin.
    /// </summary>
    public void PickAWinSpin()
    {
        if (currentSpin1 < spinLength1)
        {
            if (hold1 == false)
            {
                MoveReel1();
                currentSpin1++;
            }
            else
            {
                currentSpin1 = spinLength1;
            }
        }
        else
        {
            while (reel1Position != pickAWinReelPos)
            {
                MoveReel1();
            }
        }
        if (currentSpin2 < spinLength2)
        {
            if (hold2 == false)
            {
                MoveReel2();
                currentSpin2++;
            }
            else
            {
                currentSpin2 = spinLength2;
            }
        }
        else
        {
            while (reel2Position != pickAWinReelPos)
            {
                MoveReel2();
            }
        }
        if (currentSpin3 < spinLength3)
        {
            if (hold3 == false)
            {
                MoveReel3();
                currentSpin3++;
            }
            else
            {
                currentSpin3 = spinLength3;
            }
        }
        else
        {
            while (reel3Position != pickAWinReelPos)
            {
                MoveReel3();
            }
        }
        if (currentSpin1 == spinLength1 && currentSpin2 == spinLength2 && currentSpin3 == spinLength3 && reel1Position == pickAWinReelPos && reel2Position == pickAWinReelPos && reel3Position == pickAWinReelPos)
        {
            reel1End = 0;
            reel2End = 0;
            reel3End = 0;
            // Both branches enter PickAWinChoose first, because TakePickAWin only acts in that
            // state.
            if (pickAWinSpins > 0)
            {
                GameControllerScript.gameState = "PickAWinChoose";
            }
            else
            {
                GameControllerScript.gameState = "PickAWinChoose";
                TakePickAWin();
            }
        }
    }

    /// <summary>
    /// Pays the current line through CheckWinFromFeature, only while a choice is pending.
    /// </summary>
    public void TakePickAWin()
    {
        if (GameControllerScript.gameState == "PickAWinChoose")
        {
            CheckWinFromFeature();
        }
    }

    /// <summary>
    /// Throws away the shown result and spins again, only while a choice is pending; PickAWinStart
    /// uses up another of the remaining spins.
    /// </summary>
    public void PickAWinSpinAgain()
    {
        if (GameControllerScript.gameState == "PickAWinChoose")
        {
            PickAWinStart();
        }
    }

    /// <summary>
    /// Only sets the prompt; the pick itself is handled by NudgeReel1-3 in state HiddenCash.
    /// </summary>
    public void HiddenCash()
    {
        lcdText.text = "PICK A REEL!";
    }
    /// <summary>
    /// One frame of the cash-flash feature. Once a second the three amounts are rerolled to 1-3
    /// each and trailController.featurePickerAmount is counted down; at 0 CashFlashStop banks their
    /// sum. It uses Time.deltaTime, so it expects one call per frame.
    /// </summary>
    public void cashFlash()
    {
        cashFlashTimer += Time.deltaTime;
        if (cashFlashTimer > 1.0f)
        {
            cashFlash1 = UnityEngine.Random.Range(1, 4);
            cashFlash2 = UnityEngine.Random.Range(1, 4);
            cashFlash3 = UnityEngine.Random.Range(1, 4);
            cashFlashTimer = 0.0f;
            SoundEffectsHelper.Instance.PickSound();
            trailController.featurePickerAmount--;
            if (trailController.featurePickerAmount <= 0)
            {
                CashFlashStop();
            }
        }
        lcdText.text = "£" + cashFlash1 + "  " + "£" + cashFlash2 + "  " + "£" + cashFlash3;
    }

    /// <summary>
    /// Banks the sum of the three shown amounts (£2 + £3 + £1 = £6), only in state CashFlash, so a
    /// call after the state has moved on does nothing.
    /// </summary>
    public void CashFlashStop()
    {
        if (GameControllerScript.gameState == "CashFlash")
        {
            int randomTotal = cashFlash1 + cashFlash2 + cashFlash3;
            SoundEffectsHelper.Instance.WinCashSound();
            addToBank = randomTotal;
            GameControllerScript.gameState = "AddToBank";
        }
    }

    /// <summary>
    /// Each frame recomputes the nine candidate cells from the current reel positions. On each tick
    /// of its timer, up to 15 a second (12 at 60 frames a second), it lights one random cell and
    /// dims every other symbol, icon and the camera background. Rows wrap, so position 25 + 1
    /// becomes 0 and 0 − 1 becomes 25.
    /// </summary>
    public void StoppaFruit()
    {
        stoppaPos3 = (int)reel1Position;
        stoppaPos4 = (int)reel2Position;
        stoppaPos5 = (int)reel3Position;
        stoppaPos0 = (int)reel1Position;
        stoppaPos1 = (int)reel2Position;
        stoppaPos2 = (int)reel3Position;
        stoppaPos0++;
        stoppaPos1++;
        stoppaPos2++;
        if (stoppaPos0 > 25)
        {
            stoppaPos0 = 0;
        }
        if (stoppaPos1 > 25)
        {
            stoppaPos1 = 0;
        }
        if (stoppaPos2 > 25)
        {
            stoppaPos2 = 0;
        }

        // Cells 6-8 take the row on the other side of the payline from cells 0-2.
        stoppaPos6 = (int)reel1Position;
        stoppaPos7 = (int)reel2Position;
        stoppaPos8 = (int)reel3Position;
        stoppaPos6--;
        stoppaPos7--;
        stoppaPos8--;
        if (stoppaPos6 < 0)
        {
            stoppaPos6 = 25;
        }
        if (stoppaPos7 < 0)
        {
            stoppaPos7 = 25;
        }
        if (stoppaPos8 < 0)
        {
            stoppaPos8 = 25;
        }


        reelHighlightTimer += Time.deltaTime * 15;
        if (reelHighlightTimer > 1.0f)
        {
            reelHighlightTimer = 0.0f;
            // Range(0, 9) gives cells 0-8; cell k lies on reel (k mod 3) + 1.
            reelHighlightValue = UnityEngine.Random.Range(0, 9);
            for (int l = 0; l < 26; l++)
            {
                reel1Fruits[l].color = dark;
                reel2Fruits[l].color = dark;
                reel3Fruits[l].color = dark;
            }
            for (int l = 0; l < 26; l++)
            {
                reel1Icon[l].color = dark;
                reel2Icon[l].color = dark;
                reel3Icon[l].color = dark;
            }
            // The background darkens with the symbols, and the next paid spin in SpinReels
            // restores it.
            cameraObject.backgroundColor = dark;
            if(reelHighlightValue == 0)
            {
                reel1Fruits[stoppaPos0].color = white;
                reel1Icon[stoppaPos0].color = white;
            }
            if (reelHighlightValue == 1)
            {
                reel2Fruits[stoppaPos1].color = white;
                reel2Icon[stoppaPos1].color = white;
            }
            if (reelHighlightValue == 2)
            {
                reel3Fruits[stoppaPos2].color = white;
                reel3Icon[stoppaPos2].color = white;
            }
            if (reelHighlightValue == 3)
            {
                reel1Fruits[stoppaPos3].color = white;
                reel1Icon[stoppaPos3].color = white;
            }
            if (reelHighlightValue == 4)
            {
                reel2Fruits[stoppaPos4].color = white;
                reel2Icon[stoppaPos4].color = white;
            }
            if (reelHighlightValue == 5)
            {
                reel3Fruits[stoppaPos5].color = white;
                reel3Icon[stoppaPos5].color = white;
            }

            if (reelHighlightValue == 6)
            {
                reel1Fruits[stoppaPos6].color = white;
                reel1Icon[stoppaPos6].color = white;
            }
            if (reelHighlightValue == 7)
            {
                reel2Fruits[stoppaPos7].color = white;
                reel2Icon[stoppaPos7].color = white;
            }
            if (reelHighlightValue == 8)
            {
                reel3Fruits[stoppaPos8].color = white;
                reel3Icon[stoppaPos8].color = white;
            }
            SoundEffectsHelper.Instance.PickSound();
        }
    }

    /// <summary>
    /// Pays the symbol in the lit cell. The cell picks the reel (0, 3, 6 for reel 1; 1, 4, 7 for
    /// reel 2; 2, 5, 8 for reel 3) and the row, and the row's value maps to the usual prizes. Reel
    /// 2 at position 0 with cell 7 reads row 25, value 1, and pays £1.
    /// </summary>
    public void StoppaFruitStop()
    {
        if (GameControllerScript.gameState == "StoppaFruit")
        {
            if (reelHighlightValue == 0)
            {
                stoppaFruitCheck = stoppaPos0;
            }
            if (reelHighlightValue == 3)
            {
                stoppaFruitCheck = stoppaPos3;
            }
            if (reelHighlightValue == 6)
            {
                stoppaFruitCheck = stoppaPos6;
            }
            if (reelHighlightValue == 1)
            {
                stoppaFruitCheck = stoppaPos1;
            }
            if (reelHighlightValue == 4)
            {
                stoppaFruitCheck = stoppaPos4;
            }
            if (reelHighlightValue == 7)
            {
                stoppaFruitCheck = stoppaPos7;
            }
            if (reelHighlightValue == 2)
            {
                stoppaFruitCheck = stoppaPos2;
            }
            if (reelHighlightValue == 5)
            {
                stoppaFruitCheck = stoppaPos5;
            }
            if (reelHighlightValue == 8)
            {
                stoppaFruitCheck = stoppaPos8;
            }
            // Exactly one of the three reel groups runs, chosen by the cell, and stoppaFruitCheck
            // already holds the matching row.
            if (reelHighlightValue == 0 || reelHighlightValue == 3 || reelHighlightValue == 6)
            {
                if (reel1Array[stoppaFruitCheck, 0] == 1)
                {
                    stoppaFruitCashWin = 1;
                }
                if (reel1Array[stoppaFruitCheck, 0] == 2)
                {
                    stoppaFruitCashWin = 2;
                }
                if (reel1Array[stoppaFruitCheck, 0] == 3)
                {
                    stoppaFruitCashWin = 3;
                }
                if (reel1Array[stoppaFruitCheck, 0] == 4)
                {
                    stoppaFruitCashWin = 5;
                }
                if (reel1Array[stoppaFruitCheck, 0] == 5)
                {
                    stoppaFruitCashWin = 8;
                }
                if (reel1Array[stoppaFruitCheck, 0] == 6)
                {
                    stoppaFruitCashWin = 12;
                }
                if (reel1Array[stoppaFruitCheck, 0] == 7)
                {
                    stoppaFruitCashWin = 15;
                }
                if (reel1Array[stoppaFruitCheck, 0] == 8)
                {
                    stoppaFruitCashWin = 20;
                }
                if (reel1Array[stoppaFruitCheck, 0] == 9)
                {
                    stoppaFruitCashWin = 25;
                }
                // A 10 pays a flat £50 here rather than starting the jackpot.
                if (reel1Array[stoppaFruitCheck, 0] == 10)
                {
                    stoppaFruitCashWin = 50;
                }
            }
            if (reelHighlightValue == 1 || reelHighlightValue == 4 || reelHighlightValue == 7)
            {
                if (reel2Array[stoppaFruitCheck, 0] == 1)
                {
                    stoppaFruitCashWin = 1;
                }
                if (reel2Array[stoppaFruitCheck, 0] == 2)
                {
                    stoppaFruitCashWin = 2;
                }
                if (reel2Array[stoppaFruitCheck, 0] == 3)
                {
                    stoppaFruitCashWin = 3;
                }
                if (reel2Array[stoppaFruitCheck, 0] == 4)
                {
                    stoppaFruitCashWin = 5;
                }
                if (reel2Array[stoppaFruitCheck, 0] == 5)
                {
                    stoppaFruitCashWin = 8;
                }
                if (reel2Array[stoppaFruitCheck, 0] == 6)
                {
                    stoppaFruitCashWin = 12;
                }
                if (reel2Array[stoppaFruitCheck, 0] == 7)
                {
                    stoppaFruitCashWin = 15;
                }
                if (reel2Array[stoppaFruitCheck, 0] == 8)
                {
                    stoppaFruitCashWin = 20;
                }
                if (reel2Array[stoppaFruitCheck, 0] == 9)
                {
                    stoppaFruitCashWin = 25;
                }
                if (reel2Array[stoppaFruitCheck, 0] == 10)
                {
                    stoppaFruitCashWin = 50;
                }
            }
            if (reelHighlightValue == 2 || reelHighlightValue == 5 || reelHighlightValue == 8)
            {
                if (reel3Array[stoppaFruitCheck, 0] == 1)
                {
                    stoppaFruitCashWin = 1;
                }
                if (reel3Array[stoppaFruitCheck, 0] == 2)
                {
                    stoppaFruitCashWin = 2;
                }
                if (reel3Array[stoppaFruitCheck, 0] == 3)
                {
                    stoppaFruitCashWin = 3;
                }
                if (reel3Array[stoppaFruitCheck, 0] == 4)
                {
                    stoppaFruitCashWin = 5;
                }
                if (reel3Array[stoppaFruitCheck, 0] == 5)
                {
                    stoppaFruitCashWin = 8;
                }
                if (reel3Array[stoppaFruitCheck, 0] == 6)
                {
                    stoppaFruitCashWin = 12;
                }
                if (reel3Array[stoppaFruitCheck, 0] == 7)
                {
                    stoppaFruitCashWin = 15;
                }
                if (reel3Array[stoppaFruitCheck, 0] == 8)
                {
                    stoppaFruitCashWin = 20;
                }
                if (reel3Array[stoppaFruitCheck, 0] == 9)
                {
                    stoppaFruitCashWin = 25;
                }
                if (reel3Array[stoppaFruitCheck, 0] == 10)
                {
                    stoppaFruitCashWin = 50;
                }
            }
            addToBank = stoppaFruitCashWin;
            SoundEffectsHelper.Instance.WinCashSound();
            GameControllerScript.gameState = "AddToBank";
        }
    }

    public void HideRateMyApp()
    {
        rateMyAppCanvas.enabled = false;
    }
    public void CheckTrailLights()
    {
       
    }
    public void ClearTrailLights()
    {
       
    }

    /// <summary>
    /// Truncates the float positions to ints; every table lookup in this class goes through these
    /// copies.
    /// </summary>
    public void UpdateTempReelPositions()
    {

        tempReel1Pos = (int)reel1Position;
        tempReel2Pos = (int)reel2Position;
        tempReel3Pos = (int)reel3Position;
    }
    

    /// <summary>
    /// Drops any remaining nudges and turns every nudge lamp off.
    /// </summary>
    public void clearNudges()
    {
        GameControllerScript.nudges = 0;
        nudgesTitleImage.color = redDark2;
        for (int l = 0; l < 5; l++)
        {
            nudgesImage[l].color = redDark2;
        }
    }

    /// <summary>
    /// Looks for a two-reel pair on the line for a later auto win. The tests run reels 1-2, then
    /// 1-3, then 2-3, each overwriting the last, and any two flagged rows override with 100: values
    /// 3, 3, 5 with reels 2 and 3 flagged give 100. It reads the temp positions without refreshing
    /// them; in the nudge-step code CheckWin refreshes them just before.
    /// </summary>
    public void autoWinAfterNudgesCheck()
    {
        autoWinAfterNudgesBool = false;
        if (reel1Array[tempReel1Pos, 0] == reel2Array[tempReel2Pos, 0])
        {
            autoWinAfterNudgesValue = reel1Array[tempReel1Pos, 0];
            autoWinAfterNudgesBool = true;
        }
        if (reel1Array[tempReel1Pos, 0] == reel3Array[tempReel3Pos, 0])
        {
            autoWinAfterNudgesValue = reel1Array[tempReel1Pos, 0];
            autoWinAfterNudgesBool = true;
        }
        if (reel2Array[tempReel2Pos, 0] == reel3Array[tempReel3Pos, 0])
        {
            autoWinAfterNudgesValue = reel2Array[tempReel2Pos, 0];
            autoWinAfterNudgesBool = true;
        }
        
        // Flag pairs are tested after value pairs so that they take priority.
        if (reel1Array[tempReel1Pos, 1] == 1 && reel2Array[tempReel2Pos, 1] == 1)
        {
            autoWinAfterNudgesValue = 100;
            autoWinAfterNudgesBool = true;
        }
        if (reel1Array[tempReel1Pos, 1] == 1 && reel3Array[tempReel3Pos, 1] == 1)
        {
            autoWinAfterNudgesValue = 100;
            autoWinAfterNudgesBool = true;
        }
        if (reel2Array[tempReel2Pos, 1] == 1 && reel3Array[tempReel3Pos, 1] == 1)
        {
            autoWinAfterNudgesValue = 100;
            autoWinAfterNudgesBool = true;
        }

    }
    /// <summary>
    /// Same scan without touching the bool. It leaves the value unchanged when nothing pairs, which
    /// is why GoToIdle sets it to 0 first.
    /// </summary>
    public void autoWinAfterNudgesCheckValue()
    {
        if (reel1Array[tempReel1Pos, 0] == reel2Array[tempReel2Pos, 0])
        {
            autoWinAfterNudgesValue = reel1Array[tempReel1Pos, 0];
        }
        if (reel1Array[tempReel1Pos, 0] == reel3Array[tempReel3Pos, 0])
        {
            autoWinAfterNudgesValue = reel1Array[tempReel1Pos, 0];
        }
        if (reel2Array[tempReel2Pos, 0] == reel3Array[tempReel3Pos, 0])
        {
            autoWinAfterNudgesValue = reel2Array[tempReel2Pos, 0];
        }

        if (reel1Array[tempReel1Pos, 1] == 1 && reel2Array[tempReel2Pos, 1] == 1)
        {
            autoWinAfterNudgesValue = 100;
        }
        if (reel1Array[tempReel1Pos, 1] == 1 && reel3Array[tempReel3Pos, 1] == 1)
        {
            autoWinAfterNudgesValue = 100;
        }
        if (reel2Array[tempReel2Pos, 1] == 1 && reel3Array[tempReel3Pos, 1] == 1)
        {
            autoWinAfterNudgesValue = 100;
        }

    }
    
    /// <summary>
    /// Acts only when exactly two reels are held. It stores the held pair's value, or 100 for two
    /// flagged rows, in holdingValue1, 2 or 3 according to holdsInARow. Other hold patterns or
    /// counts store nothing, and a held pair that does not match keeps the slot's previous value,
    /// which is 0 after Clear3Holds.
    /// </summary>
    public void Check3HoldsValues()
    {
        UpdateTempReelPositions();
        if (hold1 == true && hold2 == true && hold3 == false && holdsInARow == 1)
        {
            if (reel1Array[tempReel1Pos, 0] == reel2Array[tempReel2Pos, 0])
            {
                holdingValue1 = reel1Array[tempReel1Pos, 0];
            }

            if (reel1Array[tempReel1Pos, 1] == 1 && reel2Array[tempReel2Pos, 1] == 1)
            {
                holdingValue1 = 100;
            }
        }
        if (hold1 == true && hold2 == true && hold3 == false && holdsInARow == 2)
        {
            if (reel1Array[tempReel1Pos, 0] == reel2Array[tempReel2Pos, 0])
            {
                holdingValue2 = reel1Array[tempReel1Pos, 0];
            }
            if (reel1Array[tempReel1Pos, 1] == 1 && reel2Array[tempReel2Pos, 1] == 1)
            {
                holdingValue2 = 100;
            }
        }
        if (hold1 == true && hold2 == true && hold3 == false && holdsInARow == 3)
        {
            if (reel1Array[tempReel1Pos, 0] == reel2Array[tempReel2Pos, 0])
            {
                holdingValue3 = reel1Array[tempReel1Pos, 0];
            }
            if (reel1Array[tempReel1Pos, 1] == 1 && reel2Array[tempReel2Pos, 1] == 1)
            {
                holdingValue3 = 100;
            }
        }

        // Same recording for reels 1 and 3 held.
        if (hold1 == true && hold2 == false && hold3 == true && holdsInARow == 1)
        {
            if (reel1Array[tempReel1Pos, 0] == reel3Array[tempReel3Pos, 0])
            {
                holdingValue1 = reel1Array[tempReel1Pos, 0];
            }
            if (reel1Array[tempReel1Pos, 1] == 1 && reel3Array[tempReel3Pos, 1] == 1)
            {
                holdingValue1 = 100;
            }
        }
        if (hold1 == true && hold2 == false && hold3 == true && holdsInARow == 2)
        {
            if (reel1Array[tempReel1Pos, 0] == reel3Array[tempReel3Pos, 0])
            {
                holdingValue2 = reel1Array[tempReel1Pos, 0];
            }
            if (reel1Array[tempReel1Pos, 1] == 1 && reel3Array[tempReel3Pos, 1] == 1)
            {
                holdingValue2 = 100;
            }
        }
        if (hold1 == true && hold2 == false && hold3 == true && holdsInARow == 3)
        {
            if (reel1Array[tempReel1Pos, 0] == reel3Array[tempReel3Pos, 0])
            {
                holdingValue3 = reel1Array[tempReel1Pos, 0];
            }
            if (reel1Array[tempReel1Pos, 1] == 1 && reel3Array[tempReel3Pos, 1] == 1)
            {
                holdingValue3 = 100;
            }
        }

        if (hold1 == false && hold2 == true && hold3 == true && holdsInARow == 1)
        {
            if (reel2Array[tempReel2Pos, 0] == reel3Array[tempReel3Pos, 0])
            {
                holdingValue1 = reel2Array[tempReel2Pos, 0];
            }
            if (reel2Array[tempReel2Pos, 1] == 1 && reel3Array[tempReel3Pos, 1] == 1)
            {
                holdingValue1 = 100;
            }
        }
        if (hold1 == false && hold2 == true && hold3 == true && holdsInARow == 2)
        {
            if (reel2Array[tempReel2Pos, 0] == reel3Array[tempReel3Pos, 0])
            {
                holdingValue2 = reel2Array[tempReel2Pos, 0];
            }
            if (reel2Array[tempReel2Pos, 1] == 1 && reel3Array[tempReel3Pos, 1] == 1)
            {
                holdingValue2 = 100;
            }
        }
        if (hold1 == false && hold2 == true && hold3 == true && holdsInARow == 3)
        {
            if (reel2Array[tempReel2Pos, 0] == reel3Array[tempReel3Pos, 0])
            {
                holdingValue3 = reel2Array[tempReel2Pos, 0];
            }
            if (reel2Array[tempReel2Pos, 1] == 1 && reel3Array[tempReel3Pos, 1] == 1)
            {
                holdingValue3 = 100;
            }
        }
    }

    public void ShowAddPlaysButton()
    {
        addPlaysButton.image.enabled = true;
        addPlaysText.enabled = true;
    }
    public void HideAddPlaysButton()
    {
        addPlaysButton.image.enabled = false;
        addPlaysText.enabled = false;
    }
    /// <summary>
    /// Starts converting bank into plays from a resting state, saving the state to return to. At
    /// game over with money left it also allows starting again.
    /// </summary>
    public void AddPlays()
    {
        if (GameControllerScript.gameState == "Idle" || GameControllerScript.gameState == "IdleHold" || GameControllerScript.gameState == "GameOver" || GameControllerScript.gameState == "StartScreen")
        {
            if (GameControllerScript.bank > 0 && GameControllerScript.gameState == "GameOver")
            {
                canStart = true;
            }
            GameControllerScript.previousGameState = GameControllerScript.gameState;
            addingPlaysCount = 10;
            GameControllerScript.gameState = "AddingPlays";
            gameController.HideAddPlays();
        }
    }

    /// <summary>
    /// Ends a run of hold offers. The next ordinary spin's offer counts as the first again, and the
    /// stored pair values return to 0, so the three-hold auto win cannot match.
    /// </summary>
    public void Clear3Holds()
    {
        holdsInARow = 0;
        holdingValue1 = 0;
        holdingValue2 = 0;
        holdingValue3 = 0;
    }

    /// <summary>
    /// Returns the super-hold sweep to step 1 moving down, with no frozen reels and no pause, the
    /// same values Start sets.
    /// </summary>
    public void SuperHoldResetVariables()
    {
        superHoldPos1 = 1;
        superHoldPos2 = 1;
        superHoldPos3 = 1;
        superHoldTimer = 0.0f;
        superHoldNudgeDown1 = true;
        superHoldNudgeDown2 = true;
        superHoldNudgeDown3 = true;
        superHoldHold1 = false;
        superHoldHold2 = false;
        superHoldHold3 = false;
        superHoldPauseBool = false;
    }
}
