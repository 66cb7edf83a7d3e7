/*
 * Checks the base game's reels: line pays, the jackpot, holds, the auto-win after repeated holds,
 * and nudges. Reels are placed with Play.SetReels, which steps each reel the game's own way until
 * it reaches a position. Wins are judged with CheckWinAfterSpin and the addToBank it fills.
 * Private reel fields are read and written by name through Play.Get and Play.Set, so renaming them
 * breaks these tests.
 */
using UnityEngine;
using Xunit;

public class ReelTests
{
    [Fact]
    public void ALinePaysItsSymbolsValueIntoTheBank()
    {
        Scene scene = Play.NewGame();
        // The same position on all three reels makes a line whose pay is the matching entry below:
        // position 4 pays 1 and position 8 pays 20.
        int[] positions = { 4, 1, 5, 3, 16, 9, 0, 8 };
        int[] pays = { 1, 2, 3, 5, 8, 12, 15, 20 };
        for (int symbol = 0; symbol < 8; symbol++)
        {
            scene.SetReels(positions[symbol], positions[symbol], positions[symbol]);
            scene.reels.CheckWinAfterSpin();
            Assert.Equal(pays[symbol], scene.reels.addToBank);
            // Cleared so each symbol's pay is checked on its own.
            scene.reels.addToBank = 0;
        }

        GameControllerScript.plays = 5;
        // This stop shows "9* 9 9", worth £25. The bank stays 0 until the payout has run and the
        // game rests.
        scene.SetReels(25, 22, 18);
        Assert.Equal("9* 9 9", scene.WinLineSymbols());
        scene.reels.CheckWinAfterSpin();
        scene.Run(1);
        Assert.Equal("YOU WIN £25", scene.reels.lcdText.text);
        Assert.Equal(0, GameControllerScript.bank);
        scene.RunUntil(Play.AtRest);
        Assert.Equal(25, GameControllerScript.bank);
    }

    [Fact]
    public void AJackpotLineIsPaidCountedAndOffersItsShare()
    {
        Scene scene = Play.Playing();
        // Position 14 on every reel is the jackpot line. It pays 50, counts one jackpot and opens
        // the share canvas.
        scene.SetReels(14, 14, 14);
        scene.reels.CheckWinAfterSpin();
        scene.Run(1);
        Assert.Equal("JackpotAnim", GameControllerScript.gameState);
        scene.RunUntil(Play.AtRest);
        Assert.Equal((50, 1), (GameControllerScript.bank, GameControllerScript.totalJackpots));
        Assert.True(scene.game.FBShareJPCanvas.GetComponent<Canvas>().enabled);
    }

    [Fact]
    public void AHeldReelStaysStillAndCollectCancelsTheHolds()
    {
        Scene scene = Play.Playing();
        GameControllerScript.gameState = "IdleHold";
        scene.Press("hold1");
        scene.Press("hold2");
        scene.Run(0.1f);
        // While holds are set the collect button reads CANCEL, and pressing it clears both holds.
        Assert.Equal("CANCEL", Play.Get<UnityEngine.UI.Text>(scene.reels, "collectButtonText").text);
        scene.Press("collect");
        Assert.False(scene.reels.hold1 || scene.reels.hold2);

        scene.Press("hold1");
        // Reel 1's position and sprite place must survive the spin unchanged.
        float held = Play.Get<float>(scene.reels, "reel1Position");
        Vector3 place = scene.reels.reel1[0].transform.position;
        scene.Press("start");
        scene.RunUntil(() => GameControllerScript.gameState != "Spinning");
        Assert.Equal(held, Play.Get<float>(scene.reels, "reel1Position"));
        Assert.Equal(place, scene.reels.reel1[0].transform.position);
    }

    [Fact]
    public void ThreeHoldsInARowOnOnePairSpinIntoThatLine()
    {
        Scene scene = Play.Playing();
        scene.SetReels(16, 16, 0);
        // After three holds in a row on the same pair, with both held values at 5, the spin is
        // expected to land on "5 5 5", which pays 8.
        Play.Set(scene.reels, "holdsInARow", 3);
        Play.Set(scene.reels, "holdingValue1", 5);
        Play.Set(scene.reels, "holdingValue2", 5);
        GameControllerScript.gameState = "IdleHold";
        scene.Press("hold1");
        scene.Press("hold2");
        scene.Press("start");
        scene.RunUntil(() => GameControllerScript.gameState == "AddToBank");
        Assert.Equal("5 5 5", scene.WinLineSymbols());
        Assert.Equal(8, scene.reels.addToBank);
    }

    [Fact]
    public void NudgesMoveAReelOneSymbolAndALineMadeByNudgingPays()
    {
        Scene scene = Play.Playing();
        GameControllerScript.gameState = "RandomNudges";
        scene.Press("start");
        // Start during RandomNudges grants 1 to 5 nudges. During SkillNudges start takes whatever
        // count is shown.
        Assert.InRange(GameControllerScript.nudges, 1, 5);
        Assert.Equal("Nudges", GameControllerScript.gameState);

        GameControllerScript.gameState = "SkillNudges";
        GameControllerScript.nudges = 1;
        scene.Run(0.5f);
        int shown = GameControllerScript.nudges;
        scene.Press("start");
        Assert.Equal(("Nudges", shown), (GameControllerScript.gameState, GameControllerScript.nudges));

        GameControllerScript.nudges = 2;
        // Reels 3, 4 and 4 leave reel 1 one step short of "1 1 1". One nudge of the two moves it
        // to 4 and pays 1.
        scene.SetReels(3, 4, 4);
        scene.Run(0.1f);
        Assert.Equal("NUDGES 2", scene.reels.lcdText.text);
        scene.Press("hold1");
        Assert.Equal(1, GameControllerScript.nudges);
        scene.Run(0.3f);
        Assert.Equal(4f, Play.Get<float>(scene.reels, "reel1Position"));
        Assert.Equal("1 1 1", scene.WinLineSymbols());
        Assert.Equal(("AddToBank", 1), (GameControllerScript.gameState, scene.reels.addToBank));
    }

    [Fact]
    public void StartWithNoHoldAfterTheHoldOfferSpinsIntoThePairsLine()
    {
        Scene scene = Play.Playing();
        scene.SetReels(16, 16, 0);
        GameControllerScript.gameState = "Nudges";
        GameControllerScript.nudges = 1;
        // The last nudge, on reel 3, sets the auto-win flag. Starting from IdleHold with no hold
        // then spins into the pair's line, "5 5 5".
        scene.Press("hold3");
        scene.Run(0.3f);
        Assert.True(scene.reels.autoWinAfterNudgesBool);
        GameControllerScript.gameState = "IdleHold";
        Play.Set(scene.reels, "holding", 1);
        scene.Press("start");
        scene.RunUntil(() => GameControllerScript.gameState == "AddToBank");
        Assert.Equal("5 5 5", scene.WinLineSymbols());
        Assert.Equal(8, scene.reels.addToBank);
    }
}
