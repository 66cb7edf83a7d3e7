/*
 * Checks achievements, the Facebook login and share calls, and ad timing, mostly through what the
 * program prints and saves in the data folder. Achievement progress is written to a file there and
 * read back by Play.Restart.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void AchievementsUnlockOneAtATimeShowProgressAndAreRestored()
    {
        Scene scene = Play.NewGame();
        Text popUp = scene.achievements.PopUpText.GetComponent<Text>();
        Canvas popUpCanvas = scene.achievements.AchievementPopUpCanvas.GetComponent<Canvas>();
        // Three achievements are met at once. They pop up one at a time: JACKPOT WINNER, then
        // SMALL BANK, then BIG BANK.
        GameControllerScript.totalJackpots = 1;
        GameControllerScript.bank = 600;
        scene.achievements.featuresPlayed = 3;
        scene.achievements.CheckAchievements();
        Assert.Equal("JACKPOT WINNER", popUp.text);
        scene.Run(1);
        Assert.True(popUpCanvas.enabled);
        Assert.Equal(1f, scene.achievements.AchievementPopUpCanvasGroup.GetComponent<CanvasGroup>().alpha, 3);
        // The first pop-up is still shown at 3.5 s, and the next must follow within 2 more
        // seconds.
        scene.Run(2.5f);
        Assert.Equal("JACKPOT WINNER", popUp.text);
        scene.RunUntil(() => popUp.text == "SMALL BANK", 2);
        scene.RunUntil(() => popUp.text == "BIG BANK", 5);

        GameControllerScript.totalSpins = 420;
        scene.Press("achievements");
        // Progress reads as count over target on two lines, and an unlocked achievement shows
        // empty text.
        Assert.Equal("420 /\n1000", scene.achievements.AchievementProgressText[2].GetComponent<Text>().text);
        Assert.Equal("", scene.achievements.AchievementProgressText[7].GetComponent<Text>().text);

        Assert.True(File.Exists(Path.Combine(Play.Folder, "achievements.dat")));
        scene = Play.Restart(Play.Folder);
        // After restart, unlocked images 0, 7 and 8 are fully opaque, and locked image 9 stays at
        // alpha 0.1.
        foreach (int unlocked in new[] { 0, 7, 8 })
        {
            Assert.Equal(1f, scene.achievements.AchievementImage[unlocked].GetComponent<Image>().color.a);
        }
        Assert.Equal(0.1f, scene.achievements.AchievementImage[9].GetComponent<Image>().color.a);
        Assert.Equal(3, scene.achievements.featuresPlayed);
    }

    [Fact]
    public void FacebookLoginAsksForTheProfileAndSharesSendTheirText()
    {
        Scene scene = Play.NewGame();
        GameControllerScript.bank = 57;
        string printed = Play.Printed(() =>
        {
            scene.Press("login");
            scene.Press("sharebank");
            scene.Press("invite");
        });
        Assert.Contains("facebook: GET /me?fields=first_name", printed);
        Assert.Contains("facebook: GET /me/picture?type=square&height=128&width=128", printed);
        Assert.Contains("\"I won £57 on Volcano Fruit Machine\"", printed);
        Assert.Contains("log: Share success", printed);
        Assert.Contains("log: Success on Invite", printed);
    }

    [Fact]
    public void AnAdIsShownAtRestAboutEveryThirtiethSpin()
    {
        Scene scene = Play.NewGame();
        // A spin adds 3.4 to the counter, so 97 becomes 100.4. The next idle frame then shows an
        // ad, resets the counter to 0 and saves it; from 0 that takes about thirty spins.
        scene.game.showAdCounter = 97f;
        scene.Press("start");
        Assert.Equal(100.4f, scene.game.showAdCounter, 3);
        scene.RunUntil(() => GameControllerScript.gameState != "Spinning");
        GameControllerScript.gameState = "Idle";
        string printed = Play.Printed(() => scene.Run(0.1f));
        Assert.Contains("ad: shown", printed);
        Assert.Equal(0f, scene.game.showAdCounter);
        Assert.Equal(0f, PlayerPrefs.GetFloat("ShowAdCounter"));
    }
}
