/*
 * Drives each board feature, numbered 0 to 7, on simulated time and checks what it pays into the
 * bank. Most tests start a feature directly through FeatureGame, which builds on Play.Playing and
 * Play.StartFeature and so skips the feature trail; the first test instead reaches a feature from
 * a line of feature symbols. Each paying test ends in PaysAndRests, which needs the game to be in
 * AddToBank at the moment it is called, so callers must stop right at the payout before handing
 * over.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using Xunit;

public class FeatureTests
{
    /// <summary>
    /// StartFeature sets the lit feature, resets its start animation count and runs a few frames,
    /// so the feature is already under way when this returns.
    /// </summary>
    static Scene FeatureGame(int feature)
    {
        Scene scene = Play.Playing();
        scene.StartFeature(feature);
        return scene;
    }

    static void PaysAndRests(Scene scene, int win)
    {
        // The bank is read before any frame runs, so the final check proves exactly win was added,
        // not merely that the bank grew.
        int bank = GameControllerScript.bank;
        Assert.Equal("AddToBank", GameControllerScript.gameState);
        Assert.Equal(win, scene.reels.addToBank);
        // The payout reaches the bank over frames; this waits for Idle or IdleHold and fails after
        // 20 simulated seconds.
        scene.RunUntil(Play.AtRest);
        Assert.Equal(bank + win, GameControllerScript.bank);
    }

    [Fact]
    public void ThreeFeatureSymbolsRunTheBoardAndStartOneFeature()
    {
        Scene scene = Play.Playing();
        // These positions put feature symbols on the win line, which is what makes the check below
        // start the volcano feature.
        scene.SetReels(10, 2, 3);
        scene.reels.CheckWinAfterSpin();
        scene.Run(0.1f);
        Assert.Equal("STARTING VOLCANO FEATURE", scene.reels.lcdText.text);
        Assert.Equal("StartFeatureAnim", GameControllerScript.gameState);
        scene.Run(1);
        // Exactly one trail light must be at full red, showing that a single feature was picked.
        Assert.Single(scene.trail.FeatureLight, light => light.GetComponent<Image>().color.r == 1f);
        scene.RunUntil(() => GameControllerScript.gameState != "StartFeatureAnim", 5);
        // The list holds the start and running states of every feature, so any random pick passes.
        Assert.Contains(GameControllerScript.gameState, new[] { "SpinAWinStart", "SpinAWin", "PickAWinStart", "PickAWin", "WinSeriesStart", "WinSeries", "StoppaFruit", "SuperHold", "HiddenCash", "CashFlash", "Nudges" });
        Assert.True(scene.featureText.enabled);
        Assert.Equal(1, scene.achievements.featuresPlayed);
    }

    [Fact]
    public void SpinAWinSpinsIntoALineOfOneTwoOrThree()
    {
        Scene scene = FeatureGame(0);
        scene.RunUntil(() => GameControllerScript.gameState == "AddToBank");
        Assert.Contains(scene.WinLineSymbols(), new[] { "1 1 1", "2 2 2", "3 3 3" });
        // Passing the game's own addToBank checks only the state and that the sum lands in the
        // bank, not the amount.
        PaysAndRests(scene, scene.reels.addToBank);
    }

    [Fact]
    public void PickAWinPaysTheLineCollected()
    {
        Scene scene = FeatureGame(1);
        Assert.Equal("COLLECT OR SPIN AGAIN", scene.reels.lcdText.text);
        scene.RunUntil(() => GameControllerScript.gameState == "PickAWinChoose");
        // Start spins again, while collect keeps the line shown.
        scene.Press("start");
        Assert.Equal("PickAWin", GameControllerScript.gameState);
        scene.RunUntil(() => GameControllerScript.gameState == "PickAWinChoose");
        string line = scene.WinLineSymbols();
        scene.Press("collect");
        Assert.Equal(line, scene.WinLineSymbols());
        // The first symbol number, with any trailing star trimmed, indexes this feature's pay
        // table: a line of "4 4 4" pays 5, and symbols 0 to 2 pay nothing.
        PaysAndRests(scene, new[] { 0, 0, 0, 3, 5, 8, 12, 15, 20 }[int.Parse(line.Split(' ')[0].TrimEnd('*'))]);
    }

    [Fact]
    public void PickAWinPaysByItselfAfterFiveSpins()
    {
        Scene scene = FeatureGame(1);
        // Four extra spins plus the first make five. After the fifth the game pays by itself with
        // no collect press, and the spin counter is expected back at 0.
        for (int again = 0; again < 4; again++)
        {
            scene.RunUntil(() => GameControllerScript.gameState == "PickAWinChoose");
            scene.Press("start");
        }
        scene.RunUntil(() => GameControllerScript.gameState == "AddToBank");
        Assert.Equal(0, ReelControllerScript.pickAWinSpins);
        scene.RunUntil(Play.AtRest);
    }

    [Fact]
    public void WinSeriesRepeatsForAPlayOnYesAndEndsOnNo()
    {
        Scene scene = FeatureGame(2);
        scene.RunUntil(() => GameControllerScript.gameState == "WinSeriesRepeat");
        int bank = GameControllerScript.bank;
        Assert.InRange(bank, 5, 20);
        scene.RunUntil(() => scene.reels.lcdText.text == "REPEAT: YES");
        scene.Press("start");
        // Repeating costs a play, so plays drop from the 5 set by Playing to 4.
        Assert.Equal(("WinSeriesStart", 4), (GameControllerScript.gameState, GameControllerScript.plays));
        scene.RunUntil(() => GameControllerScript.gameState == "WinSeriesRepeat");
        Assert.True(GameControllerScript.bank > bank);
        scene.RunUntil(() => scene.reels.lcdText.text == "REPEAT: NO");
        scene.Press("start");
        Assert.Equal("Idle", GameControllerScript.gameState);
        Assert.False(GameControllerScript.winSeriesRepeat);
    }

    [Fact]
    public void StoppaFruitPaysTheLitFruit()
    {
        Scene scene = FeatureGame(3);
        scene.Run(1);
        scene.Press("start");
        // The lit value picks the reel as lit % 3 and stoppaFruitCheck the row. For example, lit 4
        // reads reel2Array, and a symbol of 10 pays 50.
        int lit = Play.Get<int>(scene.reels, "reelHighlightValue");
        int symbol = new[] { ReelControllerScript.reel1Array, ReelControllerScript.reel2Array, ReelControllerScript.reel3Array }[lit % 3][Play.Get<int>(scene.reels, "stoppaFruitCheck"), 0];
        Assert.Equal(1f, Play.Get<UnityEngine.SpriteRenderer[]>(scene.reels, "reel" + (lit % 3 + 1) + "Fruits")[Play.Get<int>(scene.reels, "stoppaFruitCheck")].color.r);
        PaysAndRests(scene, new[] { 0, 1, 2, 3, 5, 8, 12, 15, 20, 25, 50 }[symbol]);
    }

    [Fact]
    public void SuperHoldHoldsReelsAndStartPaysTheLine()
    {
        Scene scene = FeatureGame(4);
        scene.Press("hold1");
        scene.Press("collect");
        Assert.False(Play.Get<bool>(scene.reels, "superHoldHold1"));
        scene.Press("hold2");
        scene.Press("hold3");
        // These are the y positions of each reel's first sprite, taken before running to tell
        // which reels moved.
        float[] before = { scene.reels.reel1[0].transform.position.y, scene.reels.reel2[0].transform.position.y, scene.reels.reel3[0].transform.position.y };
        scene.Run(2);
        Assert.NotEqual(before[0], scene.reels.reel1[0].transform.position.y);
        Assert.Equal((before[1], before[2]), (scene.reels.reel2[0].transform.position.y, scene.reels.reel3[0].transform.position.y));
        scene.Press("hold1");
        // Position 4 on every reel makes a line of symbol 1, which pays 1 in ReelTests.
        scene.SetReels(4, 4, 4);
        scene.Press("start");
        PaysAndRests(scene, 1);
    }

    [Fact]
    public void HiddenCashPaysThePickedReel()
    {
        Scene scene = FeatureGame(5);
        Assert.Equal("PICK A REEL!", scene.reels.lcdText.text);
        scene.Press("hold2");
        PaysAndRests(scene, ReelControllerScript.hiddenCash2);
    }

    [Fact]
    public void CashFlashPaysTheSumShownOnStartOrWhenItRunsOut()
    {
        Scene scene = FeatureGame(6);
        scene.Run(1.5f);
        // The display must show three one-digit amounts. Skip(1) drops group 0, the whole match,
        // so "£2  £3  £1" pays 6.
        Match shown = Regex.Match(scene.reels.lcdText.text, @"^£(\d)  £(\d)  £(\d)$");
        Assert.True(shown.Success, scene.reels.lcdText.text);
        scene.Press("start");
        PaysAndRests(scene, shown.Groups.Values.Skip(1).Sum(g => int.Parse(g.Value)));

        scene.StartFeature(6);
        // Without a press the feature is still running after 10.8 s, and it must pay by itself
        // within 2 more seconds.
        scene.Run(10.8f);
        Assert.Equal("CashFlash", GameControllerScript.gameState);
        scene.RunUntil(() => GameControllerScript.gameState == "AddToBank", 2);
        scene.RunUntil(Play.AtRest);
    }

    [Fact]
    public void TheNudgeTimerPaysALineOrEndsWithTheLoseSound()
    {
        Scene scene = FeatureGame(7);
        // Reel 1 sits one step short of a line of 1s, so the single nudge on hold1 makes "1 1 1",
        // which pays 1.
        scene.SetReels(3, 4, 4);
        scene.Run(1);
        Text timer = scene.timer.TimerText.GetComponent<Text>();
        Assert.True(timer.enabled);
        Assert.Matches(@"^[67]:\d{3}$", timer.text);
        scene.Press("hold1");
        scene.Run(0.3f);
        PaysAndRests(scene, 1);

        scene.StartFeature(7);
        // Letting the timer run out with no nudge ends the feature with the lose sound and clears
        // the trail's timer flag.
        string printed = Play.Printed(() => scene.Run(8.5f));
        Assert.Contains("sound: loseSound", printed);
        Assert.Equal("Idle", GameControllerScript.gameState);
        Assert.False(scene.trail.nudgeTimerBool);
    }
}
