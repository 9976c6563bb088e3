/*
 * Runs the game through Host.Main with the console redirected: each case clears shared static
 * state, feeds its commands as input and checks that every expected text appears in the output in
 * the given order.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    // Commands, then what they print, in order: a case a job.
    [Theory]
    [InlineData("", "Main, Starting_Screen |")]
    [InlineData("click StartButton", "Kinematic 0 | barrels at 2.00 | SCORE : 0")]
    [InlineData("click StartButton\nwait 3\ntap\nwait 2", "Kinematic 0", "Kinematic 0 | barrels at 2.00", "Kinematic 1", "Dynamic 1 | barrels at 1.98")]
    [InlineData("click StartButton\ntap\nwait 101\nwait 1", "at 0.00 |", "Entered timer", "at -0.02, 2.00 |")]
    [InlineData("click StartButton\nhit ScoreCollider\nhit ScoreCollider", "SCORE : 1", "In_Game", "SCORE : 1")]
    [InlineData("click StartButton\ntap\nwait 110\nhit Terrain", "Death_Scene | bird   | barrels at  |")]
    [InlineData("click StartButton\ntap\nwait 2\nhit Barrel\nclick RestartButton\nwait 2", "Death_Scene", "SCORE : 0", "2.00 | SCORE : 0")]
    public void Job(string commands, params string[] expected)
    {
        // These are static, so objects, scenes and barrel speed left by an earlier case would
        // otherwise carry over.
        GameObject.live.Clear();
        SceneManager.loaded.Clear();
        BarrelMover.speed = 0;
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader(commands));
        Host.Main();
        var at = 0;
        foreach (var text in expected)
        {
            // Each search starts one past the last match, so a text must begin after the previous
            // one did; a miss gives -1 and leaves at at 0.
            at = output.ToString().IndexOf(text, at) + 1;
            Assert.True(at > 0, text + "\n" + output);
        }
    }
}
