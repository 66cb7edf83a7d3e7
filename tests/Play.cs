using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the scene as the start program does, from fresh statics and an empty data folder, and
/// runs it on simulated time.
/// </summary>
public static class Play
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    static readonly List<(FieldInfo field, object value)> initial = Snapshot();

    static List<(FieldInfo, object)> Snapshot()
    {
        List<(FieldInfo, object)> statics = new List<(FieldInfo, object)>();
        foreach (Type type in typeof(GameControllerScript).Assembly.GetTypes().Concat(typeof(UnityEngine.Time).Assembly.GetTypes()))
        {
            foreach (FieldInfo field in type.GetFields(Any & ~BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (!field.IsLiteral && !field.IsInitOnly && !type.ContainsGenericParameters)
                {
                    statics.Add((field, field.GetValue(null)));
                }
            }
        }
        return statics;
    }

    /// <summary>A new game in a new, empty data folder.</summary>
    public static Scene NewGame()
    {
        string folder = Path.Combine(Path.GetTempPath(), "fruit-tests-" + Guid.NewGuid());
        return Restart(folder);
    }

    /// <summary>A new game with five plays left, as after the first spins.</summary>
    public static Scene Playing()
    {
        Scene scene = NewGame();
        GameControllerScript.plays = 5;
        return scene;
    }

    /// <summary>The game started again on the given data folder, as after closing the app.</summary>
    public static Scene Restart(string folder)
    {
        foreach ((FieldInfo field, object value) in initial)
        {
            field.SetValue(null, value is Array array ? array.Clone() : value is ICollection ? Activator.CreateInstance(value.GetType()) : value);
        }
        Environment.SetEnvironmentVariable("FRUIT_MACHINE_DATA", folder);
        return new Scene();
    }

    public static string Folder
    {
        get { return Environment.GetEnvironmentVariable("FRUIT_MACHINE_DATA"); }
    }

    public static void Run(this Scene scene, float seconds)
    {
        for (int i = 0; i < seconds * 60; i++)
        {
            scene.Frame(1f / 60f);
        }
    }

    /// <summary>Runs frames until the condition holds, failing after the given seconds.</summary>
    public static void RunUntil(this Scene scene, Func<bool> condition, float seconds = 20)
    {
        for (int i = 0; !condition(); i++)
        {
            Assert.True(i < seconds * 60, "timed out in state " + GameControllerScript.gameState);
            scene.Frame(1f / 60f);
        }
    }

    public static void Press(this Scene scene, string button)
    {
        scene.commands[button]();
    }

    /// <summary>What the program prints while the action runs.</summary>
    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    public static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, Any).GetValue(target);
    }

    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, Any).SetValue(target, value);
    }

    /// <summary>Moves each reel down, as the game does, until it stands at the given position.</summary>
    public static void SetReels(this Scene scene, int position1, int position2, int position3)
    {
        while (Get<float>(scene.reels, "reel1Position") != position1)
        {
            scene.reels.MoveReel1();
        }
        while (Get<float>(scene.reels, "reel2Position") != position2)
        {
            scene.reels.MoveReel2();
        }
        while (Get<float>(scene.reels, "reel3Position") != position3)
        {
            scene.reels.MoveReel3();
        }
    }

    /// <summary>Starts feature n of the board (0 Spin a Win … 7 Nudge Timer) as its last step does.</summary>
    public static void StartFeature(this Scene scene, int feature)
    {
        Set(scene.trail, "featureLit", feature);
        scene.trail.featureStartAnimCount = 0;
        GameControllerScript.gameState = "StartFeatureAnim";
        scene.Run(0.2f);
    }

    public static bool AtRest()
    {
        return GameControllerScript.gameState == "Idle" || GameControllerScript.gameState == "IdleHold";
    }
}
