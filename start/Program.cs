/*
 * Starts the fruit machine: builds the scene, runs it at 60 frames a second and reads one typed
 * command a line (see README.md). It prints what the screen shows once that has held for a tenth
 * of a second, so the reels' blur while spinning is left out; the scripts print the sounds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine.UI;

public static class Program
{
    const float FrameTime = 1f / 60f;

    public static void Main()
    {
        Scene scene = new Scene();
        // Carries lines from the reader thread to the game loop, which never blocks on input.
        ConcurrentQueue<string> typed = new ConcurrentQueue<string>();
        // Reads on its own thread because Console.ReadLine blocks, and frames must keep running
        // while nothing is typed.
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                typed.Enqueue(line.Trim().ToLowerInvariant());
            }
            // When input ends, queues quit so the loop returns and the program exits.
            typed.Enqueue("quit");
        });
        // A background thread does not keep the process alive after Main returns.
        reader.IsBackground = true;
        reader.Start();

        Stopwatch clock = Stopwatch.StartNew();
        // shown is the last screen printed; seen is last frame's screen.
        string shown = "", seen = "";
        int frame = 0, seenFrames = 0, waitFrames = 0;
        while (true)
        {
            // While waitFrames counts down, typed lines stay queued and frames still run.
            // Otherwise at most one command is taken per frame, and a blank line is removed
            // without effect.
            if (waitFrames > 0)
            {
                waitFrames--;
            }
            else if (typed.TryDequeue(out string command) && command != "")
            {
                string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words[0] == "quit")
                {
                    return;
                }
                if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out float seconds))
                {
                    // For example, "wait 1.5" gives 90 frames. A negative number gives no wait.
                    waitFrames = (int)(seconds * 60);
                }
                else if (scene.commands.TryGetValue(words[0], out Action button))
                {
                    button();
                }
                else
                {
                    // Also reached by a malformed wait, such as "wait" alone or "wait abc".
                    Console.WriteLine("commands: " + string.Join(" ", scene.commands.Keys) + " wait <seconds> quit");
                }
            }
            scene.Frame(FrameTime);

            string screen = Screen(scene);
            // Counts how many frames in a row the screen has not changed; any change resets the
            // count to 0.
            seenFrames = screen == seen ? seenFrames + 1 : 0;
            seen = screen;
            // Six unchanged frames after a change is 0.1 s at 60 frames a second. Comparing with
            // shown stops the same screen being printed twice.
            if (seenFrames == 6 && screen != shown)
            {
                Console.WriteLine(screen);
                shown = screen;
            }

            frame++;
            // Frame n should end n × 16.67 ms after start, so the loop sleeps only while ahead of
            // that. When it falls behind it does not sleep, and the following frames catch up.
            int ahead = (int)(frame * FrameTime * 1000 - clock.ElapsedMilliseconds);
            if (ahead > 0)
            {
                Thread.Sleep(ahead);
            }
        }
    }

    static string Screen(Scene scene)
    {
        List<string> parts = new List<string>
        {
            "[" + scene.reels.lcdText.text + "]",
            "bank £" + GameControllerScript.bank,
            "plays " + GameControllerScript.plays,
            "reels " + scene.WinLineSymbols()
        };
        Text timerText = scene.timer.TimerText.GetComponent<Text>();
        if (timerText.enabled)
        {
            parts.Add("timer " + timerText.text);
        }
        if (scene.featureText.enabled)
        {
            parts.Add("feature " + scene.featureText.text);
        }
        // Lists each popup canvas that is open, in the order Scene made them.
        string open = string.Join(", ", scene.canvases.Where(c => c.enabled).Select(c => c.name));
        if (open != "")
        {
            parts.Add("open: " + open);
        }
        if (scene.achievements.AchievementPopUpCanvas.GetComponent<UnityEngine.Canvas>().enabled)
        {
            parts.Add("achievement " + scene.achievements.PopUpText.GetComponent<Text>().text);
        }
        if (scene.game.ChallengeGameOverCanvas.GetComponent<UnityEngine.Canvas>().enabled)
        {
            parts.Add(scene.reels.GameOverBankText.GetComponent<Text>().text + ", " + scene.reels.GameOverHighScoreText.GetComponent<Text>().text);
        }
        if (scene.achievements.AchievementCanvas.GetComponent<UnityEngine.Canvas>().enabled)
        {
            // A slot shows "unlocked" only when its image alpha is exactly 1. Otherwise it shows
            // that slot's progress text with line breaks removed.
            IEnumerable<string> slots = Enumerable.Range(0, 12).Select(i => scene.achievements.AchievementImage[i].GetComponent<Image>().color.a == 1f ? "unlocked" : scene.achievements.AchievementProgressText[i].GetComponent<Text>().text.Replace("\n", ""));
            parts.Add("achievements: " + string.Join(" | ", slots));
        }
        return string.Join("  ", parts);
    }
}
