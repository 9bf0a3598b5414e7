/*
 * Runs the game from text commands on standard input: it builds the Scene, passes pointer, axis,
 * prop and pause commands to the game's singletons, and on "wait" advances the engine in fixed
 * 0.02 s steps and then prints a text snapshot. Each command is one line whose first word picks
 * the action and whose next words are numbers. When standard input ends, the loop stops and the
 * engine is told to quit.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The engine's part: builds the scene, then takes the host's input lines from standard input and
/// runs the frames. An optional argument seeds Random.
/// </summary>
public class Program
{
    /// <summary>
    /// Fixed step per engine frame, so "wait 1" runs 50 steps of 0.02 s.
    /// </summary>
    private const float FrameTime = 0.02f;

    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            // The same integer seed gives the same sequence of Random draws, such as the weighted
            // prop draws in PropData; a non-integer argument makes int.Parse throw.
            UnityEngine.Random.InitState(int.Parse(args[0]));
        }
        // The scene is built before any command, so singletons like GameUIPanel already have the
        // objects Scene wires into them, such as propBtn.
        Scene scene = new Scene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries drops the empty words from repeated spaces; a blank line gives no
            // words and is skipped.
            string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            switch (words[0])
            {
                case "down":
                    // down, drag and up each read a screen position from words 1 and 2.
                    DirectionInput.Instance.OnPointerDown(Pointer(words));
                    break;
                case "drag":
                    DirectionInput.Instance.OnDrag(Pointer(words));
                    break;
                case "up":
                    DirectionInput.Instance.OnPointerUp(Pointer(words));
                    break;
                case "key":
                    // Needs two numbers; a missing word throws.
                    Input.SetAxisRaw("Horizontal", Number(words[1]));
                    Input.SetAxisRaw("Vertical", Number(words[2]));
                    break;
                case "prop":
                    GameUIPanel.Instance.OnClickProp();
                    break;
                case "pause":
                    GameMgr.Instance.SetPause(true);
                    break;
                case "resume":
                    GameMgr.Instance.SetPause(false);
                    break;
                case "wait":
                    // Rounds seconds to a whole number of steps; "wait 0" or a negative time runs
                    // no step but still prints.
                    for (int i = (int)Math.Round(Number(words[1]) / FrameTime); i > 0; i--)
                    {
                        EngineLoop.Step(FrameTime);
                    }
                    PrintScreen(scene);
                    break;
                default:
                    // The whole line is echoed so the host sees what it sent.
                    Console.WriteLine("Unknown input: " + line);
                    break;
            }
        }
        EngineLoop.Quit();
    }

    private static float Number(string word)
    {
        // Invariant culture so "1.5" parses the same under any locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private static PointerEventData Pointer(string[] words)
    {
        PointerEventData data = new PointerEventData();
        data.position = new Vector2(Number(words[1]), Number(words[2]));
        return data;
    }

    /// <summary>
    /// The screen as text: the match time, a line per dinosaur, and the prop box.
    /// </summary>
    private static void PrintScreen(Scene scene)
    {
        // Remaining match time with two decimals, then the state name.
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "time {0:F2} {1}", GameMgr.Instance.leftGamePlayTime, GameMgr.Instance.gameState));
        foreach (DinosaurControllerBase dinosaur in scene.dinosaurs)
        {
            Vector3 position = dinosaur.transform.position;
            // Only x and z are printed, as dinosaurs move on the flat plane.
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} x={1:F2} z={2:F2} score={3} prop={4} shield={5} speedup={6} frozen={7}",
                dinosaur.name, position.x, position.z, dinosaur.BaseScoreCount, dinosaur.dinosaurProp.curPropType,
                dinosaur.dinosaurProp.isShield, dinosaur.dinosaurMove.isSpeedup, dinosaur.dinosaurMove.isFreeze));
        }
        // Shown or hidden follows the box's own active flag.
        Console.WriteLine("PropItemBox " + (scene.box.gameObject.activeSelf ? "shown" : "hidden"));
    }
}
