/*
 * Covers the menu-side scenes: intro timing, the single persistent sound manager, the music
 * toggles, the mode and scene-changer buttons, the level and character choice, the screenshot,
 * link and help buttons, and the drifting clouds. Each test starts its scene with World.Start.
 * Some tests step the engine once so that setup code has run before they check or click.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void IntroOpensTheMenuAfterNineSecondsOrAtOnceWhenSkipped()
    {
        World.Start("intro");
        // The switch to the menu falls between 8.9 s and 9.1 s.
        Engine.Run(8.9f);
        Assert.Equal("intro", World.Scene);
        Engine.Run(0.2f);
        Assert.Equal("mainmenu", World.Scene);

        World.Start("intro");
        // Skipping changes scene on the very next step.
        World.Get<Intro>("intro").skipIntro = true;
        Engine.Step();
        Assert.Equal("mainmenu", World.Scene);
    }

    [Fact]
    public void MenuPlaysTrackOneOnASoundManagerKeptAsOneInstance()
    {
        World.Start("mainmenu");
        Engine.Step();
        GameObject first = World.Find("soundmanager");
        Assert.Equal("listeMusiques1", World.Clip(0));
        Assert.True(World.Source(0).isPlaying && World.Source(0).loop);

        // Going to the scores and back reloads mainmenu. Assert.Single returns the one
        // soundmanager left, which must be the original object rather than a new one.
        World.Do("click scores", "click retour", "wait 0.1");
        Assert.Equal("mainmenu", World.Scene);
        Assert.Same(first, Assert.Single(World.All("soundmanager")));
        Assert.Same(first.GetComponent<soundManager>(), Data.sound_manager);
        World.NoErrors();
    }

    [Fact]
    public void MusicButtonsSwitchTheMusicAndGreyTheChoiceInEffect()
    {
        World.Start("mainmenu");
        Engine.Step();
        World.Do("click musicOff");
        Assert.False(Data.musicOn);
        Assert.False(World.Source(0).isPlaying);
        // The greyed button is the choice in effect, and the other is white.
        Assert.Equal(Color.grey, World.Get<SpriteRenderer>("musicOff").color);
        Assert.Equal(Color.white, World.Get<SpriteRenderer>("musicOn").color);

        World.Do("click musicOn");
        Assert.True(Data.musicOn);
        Assert.True(World.Source(0).isPlaying);
        Assert.Equal(Color.grey, World.Get<SpriteRenderer>("musicOn").color);
        Assert.Equal(Color.white, World.Get<SpriteRenderer>("musicOff").color);
    }

    [Fact]
    public void NormalButtonSetsTheModeAndOpensTheInstructions()
    {
        World.Start("mainmenu");
        Data.modeJeu = "training";
        World.Do("click normal");
        Assert.Equal("normal", Data.modeJeu);
        Assert.Equal("consignes", World.Scene);
    }

    [Fact]
    public void SceneButtonOpensItsSceneAloneOrOnTop()
    {
        // In the default mode the next scene replaces this one, so "suivant" is gone. With
        // modeAdditive it is loaded on top, and both scenes' objects coexist.
        World.Start("consignes");
        World.Do("click suivant");
        Assert.Equal("choixniveau", World.Scene);
        Assert.Null(World.Find("suivant"));

        World.Start("consignes");
        World.Get<sceneChanger>("suivant").modeAdditive = true;
        World.Do("click suivant");
        Assert.NotNull(World.Find("choixLvlManager"));
        Assert.NotNull(World.Find("suivant"));
    }

    [Fact]
    public void OnlyUnlockedLevelsShowAndChoosingOneOpensTheCharacterChoice()
    {
        World.Start("choixniveau");
        Engine.Step();
        // Only unlocked levels show a button. Clicking button 2 sets currenrtLvl to 1.
        Assert.True(World.Find("Bouton_jouer2").activeSelf);
        Assert.False(World.Find("Bouton_jouer3").activeSelf);

        World.Do("click Bouton_jouer2");
        Assert.Equal(1, Data.currenrtLvl);
        Assert.Equal("choixperso", World.Scene);
    }

    [Fact]
    public void CharacterChoiceTogglesMarieAndPaulAndTrainingShowsAMonster()
    {
        World.Start("mainmenu");
        World.Load("choixperso");
        Assert.True(World.Get<Animator>("Marie(Clone)").GetBool("choixPerso"));
        Assert.Equal("joieFille", World.Clip(2));
        // Marie is the default pick, with her clip on source 2. "changer" swaps the spawned clone
        // and the name, and a second click swaps back.
        Assert.Equal("Marie", Data.persoSelected);

        World.Do("click changer");
        Assert.Equal("Paul", Data.persoSelected);
        Assert.Equal("Paul", World.Get<TextMesh>("nomPerso").text);
        Assert.Null(World.Find("Marie(Clone)"));
        Assert.NotNull(World.Find("Paul(Clone)"));
        Assert.Equal("joieGarçon", World.Clip(2));
        World.Do("click changer");
        Assert.Equal("Marie", Data.persoSelected);

        // The mode is set before choixperso loads again, so the training monster is spawned
        // instead of a character.
        World.Start("choixperso");
        Data.modeJeu = "training";
        World.Load("choixperso");
        Assert.NotNull(World.Find("batisseur(Clone)"));
    }

    [Fact]
    public void ScreenshotSavesACaptureNamedAfterTheSceneAndTime()
    {
        World.Start("mainmenu");
        Engine.Run(1f);
        World.Do("click screenshot");
        // The name carries the scene and the time of the capture with two decimals, 1.04 after one
        // second's run and the click. PNG files begin with the byte 0x89.
        string file = Path.Combine(Directory.GetCurrentDirectory(), "mainmenu_1.04.png");
        Assert.True(File.Exists(file), file);
        Assert.Equal(0x89, File.ReadAllBytes(file)[0]);
        Assert.Equal("Capture d'écran sauvée dans : \n" + Directory.GetCurrentDirectory(), World.Get<TextMesh>("screenshotTexte").text);
        File.Delete(file);
    }

    [Fact]
    public void LinkButtonOpensItsAddress()
    {
        World.Start("mainmenu");
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The link call is written to the console, which is captured and restored in finally.
        try { World.Do("click lien"); }
        finally { Console.SetOut(console); }
        Assert.Contains("OpenURL https://example.org/", output.ToString());
    }

    [Fact]
    public void HelpAddsAFlowerThatAClickRemoves()
    {
        World.Start("mainmenu");
        World.Do("click aide");
        Assert.NotNull(World.Find("fleur(Clone)"));
        World.Do("click fleur(Clone)");
        Assert.Null(World.Find("fleur(Clone)"));
    }

    [Fact]
    public void CloudsDriftAndWrapRound()
    {
        World.Start("mainmenu");
        Transform nuage = World.Find("nuage").transform;
        // One step moves the cloud by -0.005 in x. By 0.04 s more it has wrapped past the left
        // edge to the right side, where x must land between 3.554 and 3.561 and y stays between
        // -0.16 and 1.05.
        nuage.localPosition = new Vector3(-3.38f, 0.5f, 0f);
        Engine.Step();
        Assert.Equal(-3.385f, nuage.localPosition.x, 4);
        Engine.Run(0.04f);
        Assert.InRange(nuage.localPosition.x, 3.554f, 3.561f);
        Assert.InRange(nuage.localPosition.y, -0.16f, 1.05f);
    }
}
