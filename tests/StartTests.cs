/*
 * Runs Program.Main as a console program. It feeds the command "wait 1" on standard input,
 * captures standard output, and checks the printed screen lines. GameTest's setup is repeated here
 * without a Scene, because Main starts the game itself.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void ExamplePrintsTheScreenAfterWait()
    {
        EngineLoop.Clear();
        Input.SetAxisRaw("Horizontal", 0);
        Input.SetAxisRaw("Vertical", 0);
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "GameTests");
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Standard input holds one command that waits a second; its text must end with a newline
        // to be read as a line.
        Console.SetIn(new StringReader("wait 1\n"));
        Console.SetOut(output);
        Program.Main(new string[] { "1" });
        // The real console is put back before the assertions, so a failure still prints normally.
        Console.SetOut(console);
        string text = output.ToString();
        // After the one-second wait the clock is expected to read 179.00 with the game still
        // Playing.
        Assert.Contains("time 179.00 Playing", text);
        Assert.Contains("Player x=0.00 z=0.00 score=300 prop=None", text);
        Assert.Contains("NPC3 x=-6.00 z=0.00 score=200", text);
        Assert.Contains("PropItemBox shown", text);
        Assert.DoesNotContain("Error", text);
    }
}
