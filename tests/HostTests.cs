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
        TextWriter console = Console.Out;
        TextReader input = Console.In;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader(string.Join("\n",
            "wait 9.1", "click normal", "click suivant", "click Bouton_jouer1", "click suivant", "wait 1.5",
            "drag pomme -6.4 -4.15", "drag assiete(Clone) 1 0", "wait 3.5", "show bonhome", "show nowhere")));
        try { Program.Main(new string[0]); }
        finally { Console.SetOut(console); Console.SetIn(input); }
        string text = output.ToString();
        Assert.Contains("> click normal", text);
        Assert.Contains("PLAY MUSIC ? 1", text);
        Assert.Contains("On nourrit le perso avec pomme qui pese 80 calories", text);
        Assert.Contains("bonhome active (1.26, 0.00, 0.00) sprite=bonhome", text);
        Assert.Contains("error: no object nowhere", text);
        Assert.Equal("nourrir2", World.Scene);
    }
}
