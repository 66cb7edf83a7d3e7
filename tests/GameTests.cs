/*
 * Checks the game outside features: start-up and saved settings, the app-open prompts, spinning,
 * buying plays, game over by mode, mode changes, popups, sound, links and the command list. Each
 * test starts from Play.NewGame, with reset statics and a new empty data folder. PlayerPrefs
 * written during a test reach the game only through Play.Restart on the same folder, as after
 * reopening the app. Buttons are pressed by name through the scene's command table. Sounds and
 * opened links are checked through what the program prints.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Every popup here is judged open by whether its Canvas component is enabled.
    /// </summary>
    static bool Open(GameObject canvas)
    {
        return canvas.GetComponent<Canvas>().enabled;
    }

    [Fact]
    public void OpeningShowsTheStartScreenAndRestoresWhatWasSaved()
    {
        Scene scene = Play.NewGame();
        Assert.Equal("GAME MODE: UNLIMITED", scene.game.ModeText.GetComponent<Text>().text);
        Assert.True(scene.reels.AddPlaysButton.GetComponent<Button>().image.enabled);
        // The high score appears after 1 s, and the start prompt replaces it by 4 s.
        scene.Run(1);
        Assert.Equal("HIGH SCORE £0", scene.reels.lcdText.text);
        scene.Run(3);
        Assert.Equal("PRESS START TO BEGIN", scene.reels.lcdText.text);

        // Restart takes the folder by name; reading it now keeps the game on the same saved data.
        string folder = Play.Folder;
        PlayerPrefs.SetInt("Bank", 42);
        PlayerPrefs.SetInt("Plays", 7);
        PlayerPrefs.SetInt("TotalSpins", 11);
        PlayerPrefs.SetInt("totalJackpots", 2);
        PlayerPrefs.SetInt("ShownFBHelp", 1);
        PlayerPrefs.SetFloat("ShowAdCounter", 5.5f);
        // With Sounds 0 the restarted game has volume 0, yet the mute toggle is expected off.
        PlayerPrefs.SetInt("Sounds", 0);
        scene = Play.Restart(folder);
        Assert.Equal((42, 7, 11, 2, 1), (GameControllerScript.bank, GameControllerScript.plays, GameControllerScript.totalSpins, GameControllerScript.totalJackpots, GameControllerScript.shownFBShareHelp));
        Assert.Equal(5.5f, scene.game.showAdCounter);
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(scene.muteToggle.isOn);
        Assert.True(scene.game.FBShareButton.GetComponent<Button>().enabled);
    }

    [Fact]
    public void TheOpenCountBringsMoreGamesTheRatePromptAndTheLikePrompt()
    {
        Scene scene = Play.NewGame();
        string folder = Play.Folder;
        // Each Restart counts one more open. Only the second open shows More Games, only the
        // fourth the rate prompt and only the sixth the like prompt.
        for (int opens = 1; opens <= 6; opens++)
        {
            Assert.Equal(opens, PlayerPrefs.GetInt("AppOpens"));
            Assert.Equal(opens == 2, Open(scene.game.MoreGamesCanvas));
            Assert.Equal(opens == 4, Open(scene.game.RateMyAppCanvas));
            Assert.Equal(opens == 6, Open(scene.game.FBLikeCanvas));
            scene = Play.Restart(folder);
        }
        // Restart raises the count to 20, which is expected to show More Games again.
        PlayerPrefs.SetInt("AppOpens", 19);
        scene = Play.Restart(folder);
        Assert.True(Open(scene.game.MoreGamesCanvas));
    }

    [Fact]
    public void StartSpendsAPlayAndTheReelsStopOneAfterAnother()
    {
        Scene scene = Play.NewGame();
        string printed = Play.Printed(() =>
        {
            scene.Press("start");
            Assert.Equal("Spinning", GameControllerScript.gameState);
            // A new game has 20 plays, so one spin leaves 19 and counts 1 spin.
            Assert.Equal((19, 1), (GameControllerScript.plays, GameControllerScript.totalSpins));
            scene.Run(0.2f);
            // After 0.2 s reel 1 has not finished its spin length.
            Assert.True(Play.Get<float>(scene.reels, "currentSpin1") < Play.Get<float>(scene.reels, "spinLength1"));
            scene.RunUntil(() => GameControllerScript.gameState != "Spinning", 3);
        });
        // Three sounds under either name are expected over the whole spin.
        Assert.Equal(3, Regex.Matches(printed, "sound: (reelSound|featureStartSound)").Count);
        // Spin lengths rise reel by reel, so reel 1 stops first and reel 3 last.
        Assert.True(Play.Get<float>(scene.reels, "spinLength1") < Play.Get<float>(scene.reels, "spinLength2"));
        Assert.True(Play.Get<float>(scene.reels, "spinLength2") < Play.Get<float>(scene.reels, "spinLength3"));
        // These are the states a random spin result can lead to.
        Assert.Contains(GameControllerScript.gameState, new[] { "Idle", "IdleHold", "AddToBank", "RandomNudges", "SkillNudges", "JackpotAnim", "StartTrailAnim" });
    }

    [Fact]
    public void AddPlaysTurnsPoundsIntoTwoPlaysEachForAtMostTenSteps()
    {
        Scene scene = Play.NewGame();
        GameControllerScript.bank = 50;
        GameControllerScript.plays = 3;
        scene.Press("addplays");
        scene.Run(1);
        // Each step turns £1 into 2 plays, for at most ten steps: bank 50 gives 40 and plays 3 +
        // 20 = 23.
        Assert.Equal((40, 23, "Idle"), (GameControllerScript.bank, GameControllerScript.plays, GameControllerScript.gameState));

        GameControllerScript.gameState = "IdleHold";
        GameControllerScript.bank = 4;
        scene.Press("addplays");
        scene.Run(1);
        // With only £4, four steps run: bank 0 and plays 23 + 8 = 31, and the IdleHold state is
        // kept.
        Assert.Equal((0, 31, "IdleHold"), (GameControllerScript.bank, GameControllerScript.plays, GameControllerScript.gameState));
    }

    [Fact]
    public void RunningOutOfPlaysEndsTheGameByMode()
    {
        Scene scene = Play.NewGame();
        scene.Press("challenge");
        // A saved high score of 10 is below the bank of 30, so game over must record a new high
        // score.
        PlayerPrefs.SetInt("HighScore", 10);
        GameControllerScript.bank = 30;
        GameControllerScript.plays = 0;
        scene.reels.GoToIdle();
        scene.Run(0.1f);
        Assert.Equal("GameOver", GameControllerScript.gameState);
        Assert.Equal(30, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal("You scored: £30", scene.reels.GameOverBankText.GetComponent<Text>().text);
        Assert.Equal("New High Score! £30", scene.reels.GameOverHighScoreText.GetComponent<Text>().text);
        Assert.True(Open(scene.game.ChallengeGameOverCanvas));
        Assert.Equal(1, PlayerPrefs.GetInt("GamesPlayed"));
        // Game over saves the score and counts the game, then resets to bank 0 and 20 plays.
        Assert.Equal((0, 20), (GameControllerScript.bank, GameControllerScript.plays));

        scene.Press("credits");
        scene.Press("unlimited");
        // Closing add plays here means the open check below shows that running out reopened it.
        scene.Press("closeaddplays");
        GameControllerScript.bank = 5;
        GameControllerScript.plays = 0;
        scene.reels.GoToIdleNoHoldNudges();
        scene.Run(0.1f);
        // In unlimited mode, money left in the bank offers to buy plays instead of ending the
        // game.
        Assert.Equal("YOU RAN OUT OF PLAYS", scene.reels.lcdText.text);
        Assert.True(Open(scene.game.AddPlaysCanvas));
        Assert.False(Open(scene.game.UnlimitedGameOverCanvas));

        // With neither plays nor money, the unlimited game ends.
        GameControllerScript.bank = 0;
        GameControllerScript.plays = 0;
        scene.reels.GoToIdleNoHoldNudges();
        scene.Run(0.1f);
        Assert.True(Open(scene.game.UnlimitedGameOverCanvas));
    }

    [Fact]
    public void ANewModeResetsAndSavesButCreditsOnlyOpenAtRest()
    {
        Scene scene = Play.NewGame();
        GameControllerScript.bank = 150;
        GameControllerScript.plays = 3;
        scene.Press("credits");
        Assert.True(Open(scene.game.CreditsCanvas));
        scene.Press("challenge");
        Assert.False(Open(scene.game.CreditsCanvas));
        // Changing mode resets bank and plays and saves them at once; challenge is mode 1.
        Assert.Equal((1, 0, 20), (GameControllerScript.gameModeInt, GameControllerScript.bank, GameControllerScript.plays));
        Assert.Equal((0, 20, 1), (PlayerPrefs.GetInt("Bank"), PlayerPrefs.GetInt("Plays"), PlayerPrefs.GetInt("GameMode")));
        Assert.Equal("GAME MODE: CHALLENGE", scene.game.ModeText.GetComponent<Text>().text);
        Assert.False(scene.reels.AddPlaysButton.GetComponent<Button>().image.enabled);

        // Picking the mode already in play keeps the bank untouched.
        GameControllerScript.bank = 8;
        scene.Press("credits");
        scene.Press("challenge");
        Assert.Equal(8, GameControllerScript.bank);

        // A credits press is ignored while the reels spin.
        GameControllerScript.gameState = "Spinning";
        scene.Press("credits");
        Assert.False(Open(scene.game.CreditsCanvas));
    }

    [Fact]
    public void PopupsOpenAndCloseAndTheShareButtonAppearsPastNinetyNine()
    {
        Scene scene = Play.NewGame();
        foreach (string popup in new[] { "instructions", "wintable", "moregames", "achievements" })
        {
            // Counting enabled canvases proves each popup opens exactly one canvas and closing
            // restores the count.
            int before = scene.canvases.Count(c => c.enabled);
            scene.Press(popup);
            Assert.Equal(before + 1, scene.canvases.Count(c => c.enabled));
            scene.Press("close" + popup);
            Assert.Equal(before, scene.canvases.Count(c => c.enabled));
        }

        Assert.False(scene.game.FBShareButton.GetComponent<Button>().enabled);
        // A win of 2 in AddToBank takes the bank from 99 to 101, which opens the share help and
        // enables the share button.
        GameControllerScript.bank = 99;
        scene.reels.addToBank = 2;
        GameControllerScript.gameState = "AddToBank";
        scene.Run(3);
        Assert.True(Open(scene.game.FBShareHelpCanvas));
        Assert.True(scene.game.FBShareButton.GetComponent<Button>().enabled);
        scene.Press("closesharehelp");
        Assert.False(Open(scene.game.FBShareHelpCanvas));
    }

    [Fact]
    public void TheSoundToggleIsSavedAndMuteFlipsTheVolume()
    {
        Scene scene = Play.NewGame();
        string printed = Play.Printed(() =>
        {
            // Turning sound off sets volume 0 and saves Sounds 0, and HoldSound then prints
            // nothing.
            scene.Press("sound");
            scene.sounds.HoldSound();
        });
        Assert.Equal((0f, 0), (AudioListener.volume, PlayerPrefs.GetInt("Sounds")));
        Assert.DoesNotContain("holdSound", printed);

        scene = Play.Restart(Play.Folder);
        Assert.Equal(0f, AudioListener.volume);
        // Mute flips the volume between 0 and 1 each press.
        scene.Press("mute");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Contains("sound: holdSound", Play.Printed(scene.sounds.HoldSound));
        scene.Press("mute");
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Scene scene = Play.NewGame();
        // The rate prompt is opened first so ratenow can be seen to close it.
        scene.game.ShowRateMyAppCanvas();
        string printed = Play.Printed(() =>
        {
            scene.Press("ratenow");
            scene.Press("developer");
            scene.Press("like");
            scene.Press("privacy");
        });
        Assert.False(scene.game.RateMyAppCanvas.GetComponent<Canvas>().enabled);
        // Lines must come in the same order as the presses.
        Assert.Equal(new[]
        {
            "open: market://details?id=com.quabetro.volcano",
            "open: https://play.google.com/store/apps/dev?id=DEVELOPER_ID",
            "open: https://www.facebook.com/quabetro/",
            "open: http://quabetro.example/volcano_privacy_policy/",
        }, printed.Trim().Split('\n').Select(l => l.Trim()));
    }

    [Fact]
    public void EveryButtonOfTheJobsHasItsCommandInTheReadme()
    {
        Scene scene = Play.NewGame();
        string readme = File.ReadAllText(Path.Combine(Root(), "README.md"));
        // The scene must register 37 commands, and each must appear in the README inside
        // backticks.
        Assert.Equal(37, scene.commands.Count);
        foreach (string command in scene.commands.Keys)
        {
            Assert.Contains("`" + command + "`", readme);
        }
    }

    /// <summary>
    /// Walks up from the build output folder until a folder holding README.md is found.
    /// </summary>
    static string Root()
    {
        string folder = System.AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(folder, "README.md")))
        {
            folder = Path.GetDirectoryName(folder);
        }
        return folder;
    }
}
