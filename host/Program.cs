// The start: plays the engine's part for the game's scripts. It registers the scene builders,
// loads "intro", then reads the player's commands from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Each command is echoed with a "&gt; " prefix, so the output reads as a transcript; an
    /// exception is printed as "error: " and its message, and reading goes on until standard input
    /// ends.
    /// </summary>
    public static void Main(string[] args)
    {
        Scenes.Register();
        SceneManager.LoadScene("intro");
        Engine.Step();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try { Run(line.Trim()); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    /// <summary>
    /// Invariant culture makes "1.5" parse the same on any machine; a malformed number throws, and
    /// Main reports it for that command.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Raised by the sceneLoaded handler on any load.
    /// </summary>
    static bool loaded;

    /// <summary>
    /// The static constructor runs before Main, so the handler is in place before the first
    /// LoadScene.
    /// </summary>
    static Program() { SceneManager.sceneLoaded += (scene, mode) => loaded = true; }

    /// <summary>NAME#N is the N-th active object of that name, in hierarchy order; NAME is the first.</summary>
    static GameObject Pick(string name, bool inactiveToo)
    {
        // For "porte#2" the name becomes "porte", n becomes 2 and only active objects count. If
        // the text after # is no number, TryParse leaves n at 0, Skip(-1) skips nothing and the
        // whole name, # included, is looked up. A # at position 0 is not read as a suffix.
        int hash = name.LastIndexOf('#'), n = 1;
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n)) { name = name.Substring(0, hash); inactiveToo = false; }
        return Engine.Objects().Where(o => o.name == name && (inactiveToo || o.activeInHierarchy)).Skip(n - 1).FirstOrDefault();
    }

    /// <summary>Runs one command: wait S, click NAME, drag NAME X Y, mouse X Y, show NAME or list.</summary>
    public static void Run(string line)
    {
        string[] w = line.Split(' ');
        string verb = w[0];
        if (verb == "" || verb.StartsWith("#")) return;
        if (verb == "wait") { Engine.Run(F(w[1])); return; }
        if (verb == "mouse") { Input.mousePosition = new Vector3(F(w[1]), F(w[2]), 0f); return; }
        if (verb == "list")
        {
            foreach (GameObject o in Engine.Objects().Where(o => o.activeInHierarchy)) Console.WriteLine(o.name);
            return;
        }
        bool drag = verb == "drag";
        // A drag's last two words are its target: "drag big box 3 1" has 5 words, so the 2 after
        // the verb form the name "big box"; other verbs take every word after the first.
        string name = string.Join(" ", w.Skip(1).Take(w.Length - (drag ? 3 : 1)));
        if (verb == "show")
        {
            GameObject any = Pick(name, true);
            if (any == null) throw new ArgumentException("no object " + name);
            Show(any.transform, "");
            return;
        }
        GameObject go = Pick(name, false);
        if (go == null) throw new ArgumentException("no active object " + name);
        if (verb != "click" && !drag) throw new ArgumentException("unknown command " + verb);
        BoxCollider2D box = go.GetComponent<BoxCollider2D>();
        // An object without a BoxCollider2D still gets its mouse messages; only a disabled one
        // stops the command.
        if (box != null && !box.enabled) throw new ArgumentException("the collider of " + name + " is disabled");
        // Cleared before any message is sent, so the check at the end sees only a load caused by
        // this command.
        loaded = false;
        Vector3 start = go.transform.position;
        Input.mousePosition = start;
        go.SendMessage("OnMouseDown");
        Engine.Step();
        if (drag)
        {
            Vector3 target = new Vector3(F(w[w.Length - 2]), F(w[w.Length - 1]), 0f);
            // t runs 0.1, 0.2 and so on to 2.5 over 25 frames, each sending OnMouseDrag at the new
            // pointer position.
            for (int k = 1; k <= 25; k++)
            {
                Input.mousePosition = Vector3.Lerp(start, target, k / 10f);
                go.SendMessage("OnMouseDrag");
                Engine.Step();
            }
        }
        go.SendMessage("OnMouseUp");
        // A click always counts as a button press; a drag only if it ends inside the object's
        // collider, so never for an object without one.
        if (!drag || (box != null && box.Contains(Input.mousePosition))) go.SendMessage("OnMouseUpAsButton");
        Engine.Step();
        // A scene that the command loaded is first seen once its scripts have started.
        if (loaded) Engine.Step();
    }

    /// <summary>
    /// Depth first, inactive objects included, each level indented two more spaces than its parent.
    /// </summary>
    static void Show(Transform t, string indent)
    {
        GameObject go = t.gameObject;
        string line = indent + go.name + (go.activeInHierarchy ? " active " : " inactive ") + t.position + " scale=" + t.localScale;
        SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
        if (sr != null) line += " sprite=" + (sr.sprite ? sr.sprite.name : "none") + " color=" + sr.color;
        TextMesh tm = go.GetComponent<TextMesh>();
        if (tm != null) line += " text=\"" + tm.text + "\" color=" + tm.color;
        Animator an = go.GetComponent<Animator>();
        if (an != null) line += " animator{" + string.Join(", ", an.parameters.Select(p => p.Key + "=" + p.Value)) + "}";
        foreach (AudioSource a in go.GetComponents<AudioSource>())
            line += " audio=" + (a.clip ? a.clip.name : "none") + (a.isPlaying ? "(playing)" : "");
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }
}
