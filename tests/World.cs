using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the host program does: a fresh world and a fresh Data for each test, scenes
/// from the host's builders, and the player's commands through Program.Run.
/// </summary>
static class World
{
    static World() { Scenes.Register(); }

    public static void Start(string scene)
    {
        Engine.Reset();
        Engine.Errors.Clear();
        ResetData();
        Input.mousePosition = new Vector3(0f, 0f, 0f);
        Load(scene);
    }

    // Runs Data's static initializers again, so each test starts from the game's first values.
    static void ResetData()
    {
        DynamicMethod reset = new DynamicMethod("ResetData", null, null, typeof(Data).Module, true);
        ILGenerator il = reset.GetILGenerator();
        il.Emit(OpCodes.Call, typeof(Data).TypeInitializer);
        il.Emit(OpCodes.Ret);
        reset.Invoke(null, null);
    }

    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step();
    }

    /// <summary>The feeding scene of a level, after the menu has made the sound manager.</summary>
    public static void Feeding(int lvl = 0)
    {
        Start("mainmenu");
        Engine.Step();
        Data.currenrtLvl = lvl;
        Load("nourrir2");
        Engine.Run(1.5f);
    }

    public static void Do(params string[] commands)
    {
        foreach (string c in commands) Program.Run(c);
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    public static GameObject Find(string name) { return Engine.Objects().FirstOrDefault(o => o.name == name); }

    public static List<GameObject> All(string name) { return Engine.Objects().Where(o => o.name == name).ToList(); }

    public static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

    public static AudioSource Source(int i) { return Find("soundmanager").GetComponents<AudioSource>()[i]; }

    public static string Clip(int source) { return Source(source).clip == null ? null : Source(source).clip.name; }

    public static void NoErrors() { Assert.Empty(Engine.Errors); }
}
