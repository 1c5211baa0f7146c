/*
 * Runs the console host end to end. Commands are fed on Console.In, and the echoed commands, game
 * logs and "show" or error lines are read back from Console.Out. The second test drives
 * Program.Run with a single command and expects an ArgumentException.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class HostTests
{
    [Fact]
    public void ProgramReachesTheMenuAndTheFeedingSceneAndFeedsADish()
    {
        World.Start("intro");
        Engine.Reset();
        // Both console streams are restored in finally, so a failing Main cannot leave later tests
        // reading this script or writing into this StringWriter.
        TextWriter console = Console.Out;
        TextReader input = Console.In;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The fed dish must be pates, so "assiete(Clone)#2" has to pick the plate in the second
        // slot rather than the one holding pomme. "show nowhere" must print an error line and not
        // end the run.
        Console.SetIn(new StringReader(string.Join("\n",
            "wait 9.1", "click normal", "click suivant", "click Bouton_jouer1", "click suivant", "wait 1.5",
            "drag pomme -6.4 -4.15", "wait 1", "drag pates -3.75 -4.15", "drag assiete(Clone)#2 1 0", "wait 3.5",
            "show bonhome", "show nowhere")));
        try { Program.Main(new string[0]); }
        finally { Console.SetOut(console); Console.SetIn(input); }
        string text = output.ToString();
        Assert.Contains("> click normal", text);
        Assert.Contains("PLAY MUSIC ? 1", text);
        Assert.Contains("On nourrit le perso avec pates qui pese 200 calories", text);
        Assert.Contains("bonhome active (1.26, 0.00, 0.00) scale=(1.00, 1.00, 1.00) sprite=bonhome", text);
        Assert.Contains("error: no object nowhere", text);
        Assert.Equal("nourrir2", World.Scene);
    }

    [Fact]
    public void ALockedLevelClickedAsSoonAsTheChoiceOpensIsRefused()
    {
        World.Start("consignes");
        World.Do("click suivant");
        // There is no wait after the level choice opens, yet the locked level's button must
        // already be inactive. The command throws, and the scene stays put.
        Assert.Contains("no active object Bouton_jouer3", Assert.Throws<ArgumentException>(() => Program.Run("click Bouton_jouer3")).Message);
        Assert.Equal("choixniveau", World.Scene);
    }
}
