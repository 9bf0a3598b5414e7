/*
 * Tests share this base. Run drives EngineLoop in whole 0.02 s frames, Npc indexes the scene's
 * dinosaurs, and UseProp fires a prop along the NPC path or through the player's UI button.
 * Parallel runs are turned off because the loop, input, Random and saved data are static and
 * shared between tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world holding the example's scene, one frame in, Random seeded.
/// </summary>
public class GameTest
{
    protected Scene scene;
    protected DinosaurControllerBase player;

    public GameTest()
    {
        EngineLoop.Clear();
        Input.SetAxisRaw("Horizontal", 0);
        Input.SetAxisRaw("Vertical", 0);
        // Saved data goes to a temp folder, which MissionTests clears before each of its tests.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "GameTests");
        UnityEngine.Random.InitState(1);
        scene = new Scene();
        player = scene.player;
        Run(0.02f);
    }

    protected static void Run(float seconds)
    {
        // Rounding rather than truncating matters: 0.3f / 0.02f can land just under 15, and a cast
        // alone would drop a frame. Run(0.98f) gives 49 frames.
        for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--)
        {
            EngineLoop.Step(0.02f);
        }
    }

    protected DinosaurControllerBase Npc(int index)
    {
        return scene.dinosaurs[index];
    }

    /// <summary>
    /// The prop is set directly, then an NPC uses it itself, while the player has to go through the
    /// UI button as a click would.
    /// </summary>
    protected static void UseProp(DinosaurControllerBase dinosaur, PropType propType)
    {
        dinosaur.dinosaurProp.curPropType = propType;
        if (dinosaur.isNpc)
        {
            dinosaur.dinosaurProp.UseProp();
        }
        else
        {
            GameUIPanel.Instance.OnClickProp();
        }
    }
}
