/*
 * Does the part of the Unity scene and engine: builds every object that the scripts' public
 * fields name, wires them, runs Awake, Start and then Update each frame, and maps each button of
 * the game to what its OnClick calls. Art and sound are blank placeholders.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    /// <summary>The height of the win line: reel object i stands on it when the reel's position is i.</summary>
    public const float WinLine = -555f;

    public GameControllerScript game;
    public ReelControllerScript reels;
    public TrailControllerScript trail;
    public AchievementsScript achievements;
    public TimerScript timer;
    public SoundEffectsHelper sounds;
    public FBscript facebook;
    public UnityAdsScript ads;
    public Toggle muteToggle;
    public Text featureText;
    /// <summary>
    /// Each canvas made by Popup, which Program checks to list the open ones.
    /// </summary>
    public List<Canvas> canvases = new List<Canvas>();
    public Dictionary<string, Action> commands;
    /// <summary>
    /// Only the scripts made by Script, in creation order. Call runs Awake, Start and Update in
    /// this order.
    /// </summary>
    List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

    public Scene()
    {
        // Made first so every AudioClip field can be filled. Each clip is named after its field,
        // and a played sound prints that name.
        sounds = Script<SoundEffectsHelper>("SoundEffects");
        foreach (FieldInfo field in typeof(SoundEffectsHelper).GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(sounds, new AudioClip { name = field.Name });
            }
        }
        foreach (string music in new[] { "FeatureMusic", "NudgeMusic", "RepeatLoop" })
        {
            // These sources are found later by name through GameObject.Find, for example
            // "NudgeMusic" by the trail controller.
            new GameObject(music).AddComponent<AudioSource>().clip = new AudioClip { name = music };
        }
        GameObject camera = Ui<Camera>("Main Camera");
        // One object is given to both the reels and the game, so either script opening or closing
        // it changes the same canvas.
        GameObject rateCanvas = Popup("RateMyAppCanvas");

        timer = Script<TimerScript>("Timer");
        timer.TimerText = Ui<Text>("TimerText");

        achievements = Script<AchievementsScript>("Achievements");
        // Twelve slots, which matches the range Program reads to print achievements.
        achievements.AchievementImage = Many<Image>("AchievementImage", 12);
        achievements.AchievementProgressText = Many<Text>("AchievementProgressText", 12);
        achievements.AchievementPopUpCanvas = Popup("AchievementPopUpCanvas");
        achievements.AchievementCanvas = Popup("AchievementCanvas");
        achievements.AchievementPopUpCanvasGroup = Ui<CanvasGroup>("AchievementPopUpCanvasGroup");
        // Starts the popup group at alpha 0, whereas a new CanvasGroup starts at 1.
        achievements.AchievementPopUpCanvasGroup.GetComponent<CanvasGroup>().alpha = 0f;
        achievements.PopUpText = Ui<Text>("PopUpText");
        achievements.PopUpImage = Many<Image>("PopUpImage", 12);

        // The order of creation fixes the order of Update every frame: reels, then trail, then
        // game.
        reels = Script<ReelControllerScript>("ReelController");
        trail = Script<TrailControllerScript>("TrailController");
        game = Script<GameControllerScript>("GameController");
        facebook = Script<FBscript>("Facebook");
        ads = Script<UnityAdsScript>("UnityAds");

        trail.reelController = reels;
        trail.achievementObject = achievements;
        trail.Timer = timer;
        // Eight lights, because TrailControllerScript reads indexes 0 to 7 in Start.
        trail.FeatureLight = Many<Image>("FeatureLight", 8);
        trail.FeatureText = Ui<Text>("FeatureText");
        featureText = trail.FeatureText.GetComponent<Text>();

        reels.achievementObject = achievements;
        reels.unityAdsObject = ads;
        reels.Timer = timer;
        reels.AddPlaysButton = Ui<Button>("AddPlaysButton");
        reels.AddPlaysText = Ui<Text>("AddPlaysText");
        reels.RateMyAppCanvas = rateCanvas;
        reels.trailController = trail;
        reels.gameController = game;
        reels.reel1 = Reel(1);
        reels.reel2 = Reel(2);
        reels.reel3 = Reel(3);
        reels.StartButton = Ui<Button>("StartButton");
        reels.Hold1Button = Ui<Button>("Hold1Button");
        reels.Hold1ButtonText = Ui<Text>("Hold1ButtonText");
        reels.Hold2Button = Ui<Button>("Hold2Button");
        reels.Hold2ButtonText = Ui<Text>("Hold2ButtonText");
        reels.Hold3Button = Ui<Button>("Hold3Button");
        reels.Hold3ButtonText = Ui<Text>("Hold3ButtonText");
        reels.CollectButton = Ui<Button>("CollectButton");
        reels.CollectButtonText = Ui<Text>("CollectButtonText");
        reels.NudgesTitleImage = Ui<Image>("NudgesTitleImage");
        reels.NudgesImage = Many<Image>("NudgesImage", 5);
        reels.TrailHeldText = Ui<Text>("TrailHeldText");
        // Filled here, from the object created on the line above.
        reels.trailheldText = reels.TrailHeldText.GetComponent<Text>();
        reels.GameOverBankText = Ui<Text>("GameOverBankText");
        reels.GameOverHighScoreText = Ui<Text>("GameOverHighScoreText");
        reels.LCDText = Ui<Text>("LCDText");
        reels.ReelHighlight = Many<Image>("ReelHighlight", 9);
        // The same array as trail.FeatureLight, so both scripts change the colour of the same
        // images.
        reels.FeatureTrail = trail.FeatureLight;
        reels.Reel1Icon = Many<SpriteRenderer>("Reel1Icon", 26);
        reels.Reel2Icon = Many<SpriteRenderer>("Reel2Icon", 26);
        reels.Reel3Icon = Many<SpriteRenderer>("Reel3Icon", 26);
        reels.CameraObject = camera;

        game.PlaysText = Ui<Text>("PlaysText");
        game.BankText = Ui<Text>("BankText");
        game.CreditsCanvas = Popup("CreditsCanvas");
        game.ChallengeGameOverCanvas = Popup("ChallengeGameOverCanvas");
        game.UnlimitedGameOverCanvas = Popup("UnlimitedGameOverCanvas");
        game.AddPlaysCanvas = Popup("AddPlaysCanvas");
        game.InstructionsCanvas = Popup("InstructionsCanvas");
        game.WinTableCanvas = Popup("WinTableCanvas");
        game.FBLikeCanvas = Popup("FBLikeCanvas");
        game.FBShareJPCanvas = Popup("FBShareJPCanvas");
        game.FBShareEruptionCanvas = Popup("FBShareEruptionCanvas");
        game.FBShareHelpCanvas = Popup("FBShareHelpCanvas");
        game.RateMyAppCanvas = rateCanvas;
        game.ModeText = Ui<Text>("ModeText");
        game.FBShareButton = Ui<Button>("FBShareButton");
        game.reelController = reels;
        game.trailController = trail;
        game.MoreGamesCanvas = Popup("MoreGamesCanvas");
        game.Camera1 = camera;
        game.MuteToggle = Ui<Toggle>("MuteToggle");
        muteToggle = game.MuteToggle.GetComponent<Toggle>();

        facebook.gameController = game;
        facebook.appLinkURL = "http://gamelink.example";

        // Keys are the words typed at the prompt, each doing what that button's OnClick does.
        // "start" and "collect" run several handlers in the order listed.
        commands = new Dictionary<string, Action>
        {
            ["start"] = () => { reels.SpinReels(); reels.StoppaFruitStop(); reels.PickAWinSpinAgain(); reels.CashFlashStop(); },
            ["hold1"] = reels.NudgeReel1,
            ["hold2"] = reels.NudgeReel2,
            ["hold3"] = reels.NudgeReel3,
            ["collect"] = () => { reels.CancelHold(); reels.TakePickAWin(); },
            ["addplays"] = reels.AddPlays,
            ["closeaddplays"] = game.HideAddPlays,
            ["credits"] = game.ShowCredits,
            ["closecredits"] = game.HideCredits,
            ["challenge"] = game.ChangeModeToChallenge,
            ["unlimited"] = game.ChangeModeToUnlimited,
            ["instructions"] = game.ShowInstructions,
            ["closeinstructions"] = game.HideInstructions,
            ["wintable"] = game.ShowWinTable,
            ["closewintable"] = game.HideWinTable,
            ["moregames"] = game.ShowMoreGames,
            ["closemoregames"] = game.HideMoreGames,
            ["developer"] = game.QuabeTroLink,
            ["ratenow"] = game.RateMyApp,
            ["ratelater"] = game.HideRateMyAppCanvas,
            ["like"] = game.FacebookLink,
            ["closelike"] = game.HideFBLikeCanvas,
            ["sharejackpot"] = facebook.ShareJackot,
            ["closesharejackpot"] = game.HideFBShareJPCanvas,
            ["shareeruption"] = facebook.ShareEruption,
            ["closeshareeruption"] = game.HideFBShareEruptionCanvas,
            ["closesharehelp"] = game.HideFBShareHelpCanvas,
            ["sharebank"] = facebook.ShareBank,
            ["closegameover"] = game.HideGameOverChallenge,
            ["closegameoverunlimited"] = game.HideGameOverUnlimited,
            ["sound"] = () => { muteToggle.isOn = !muteToggle.isOn; game.CheckSounds(); },
            ["mute"] = sounds.MuteSound,
            ["achievements"] = achievements.ShowAchievements,
            ["closeachievements"] = achievements.HideAchievements,
            ["login"] = facebook.FBlogin,
            ["invite"] = facebook.Invite,
            ["privacy"] = game.PrivacyPolicy,
        };

        // Engine order: Awake for all, then Start for all (the reels before the game controller,
        // whose Start calls into them)
        Call("Awake");
        Call("Start");
    }

    /// <summary>One frame of game time: Update on every script, then the repeating calls that are due.</summary>
    public void Frame(float seconds)
    {
        // Scaling by timeScale also scales Time.time, so a timeScale of 0 stops both movement and
        // repeating calls.
        Time.deltaTime = seconds * Time.timeScale;
        Time.time += Time.deltaTime;
        Call("Update");
        // Runs after Update. A call that has fallen behind runs more than once in the same frame
        // until it is due again.
        MonoBehaviour.RunDueInvokes();
    }

    /// <summary>The symbol on the win line of each reel, with * where it is a feature symbol.</summary>
    public string WinLineSymbols()
    {
        return Symbol(reels.reel1, ReelControllerScript.reel1Array) + " " + Symbol(reels.reel2, ReelControllerScript.reel2Array) + " " + Symbol(reels.reel3, ReelControllerScript.reel3Array);
    }

    string Symbol(GameObject[] reel, int[,] symbols)
    {
        // Picks the object whose height is closest to the win line. On a tie the lower index wins,
        // because only a strictly smaller distance replaces it.
        int nearest = 0;
        for (int i = 0; i < 26; i++)
        {
            if (Math.Abs(reel[i].transform.position.y - WinLine) < Math.Abs(reel[nearest].transform.position.y - WinLine))
            {
                nearest = i;
            }
        }
        // Column 0 of the array is the symbol shown. A 1 in column 1 adds the star.
        return symbols[nearest, 0] + (symbols[nearest, 1] == 1 ? "*" : "");
    }

    void Call(string method)
    {
        foreach (MonoBehaviour behaviour in behaviours)
        {
            // Also finds private methods, since Awake, Start and Update are usually private. A
            // script without the method is skipped.
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(behaviour, null);
        }
    }

    T Script<T>(string name) where T : MonoBehaviour, new()
    {
        // The GameObject takes the script's name, so GameObject.Find can reach it.
        T script = new GameObject(name).AddComponent<T>();
        behaviours.Add(script);
        return script;
    }

    /// <summary>
    /// Returns the GameObject rather than the component, because the scripts' fields hold
    /// GameObjects and call GetComponent on them.
    /// </summary>
    static GameObject Ui<T>(string name) where T : Component, new()
    {
        GameObject ui = new GameObject(name);
        ui.AddComponent<T>();
        return ui;
    }

    static GameObject[] Many<T>(string name, int count) where T : Component, new()
    {
        GameObject[] many = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            // Names carry their index, for example "Reel1Icon0" up to "Reel1Icon25".
            many[i] = Ui<T>(name + i);
        }
        return many;
    }

    /// <summary>A popup canvas, closed until a script opens it.</summary>
    GameObject Popup(string name)
    {
        GameObject popup = Ui<Canvas>(name);
        Canvas canvas = popup.GetComponent<Canvas>();
        // Closed at start. A script enables it to open it, and Program lists it only while it is
        // enabled.
        canvas.enabled = false;
        canvases.Add(canvas);
        return popup;
    }

    /// <summary>26 symbol objects 100 apart upwards from the win line, object i showing entry i of the reel's array.</summary>
    static GameObject[] Reel(int number)
    {
        GameObject[] reel = Many<SpriteRenderer>("Reel" + number + "Symbol", 26);
        for (int i = 0; i < 26; i++)
        {
            // Reels stand 200 apart on x. For example, object 3 of reel 2 sits at (400, -255),
            // three symbols above the win line.
            reel[i].transform.position = new Vector3(number * 200f, WinLine + 100f * i, 0f);
        }
        return reel;
    }
}
