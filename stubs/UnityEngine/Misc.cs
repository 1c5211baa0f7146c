// Stand-in for the Unity engine: logging, input, time, resources, saved preferences and the
// application, in their plainest working form on a console.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogException(Exception e)
        {
            Engine.Errors.Add(e.ToString());
            Console.WriteLine("error: " + e);
        }
    }

    public static class Input
    {
        /// <summary>Set by the host program, in world units.</summary>
        public static Vector3 mousePosition;
    }

    public static class Time
    {
        public static float time { get { return (float)Engine.now; } }
        public static float deltaTime { get { return Engine.step; } }
    }

    public class TextAsset : Object
    {
        public string text;
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        /// <summary>
        /// A TextAsset from Resources/path.json or .txt beside the program, null when absent. The art is
        /// not shipped: a sprite is a blank placeholder named after its path (null for an empty path).
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset))
            {
                foreach (string ext in new[] { ".json", ".txt" })
                {
                    string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                    if (File.Exists(file)) return (T)(Object)new TextAsset { name = path, text = File.ReadAllText(file) };
                }
                return null;
            }
            if (typeof(T) == typeof(Sprite) && !string.IsNullOrEmpty(path)) return (T)(Object)new Sprite { name = path };
            return null;
        }
    }

    /// <summary>Preferences kept in a file in the working directory, one key=value a line.</summary>
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";

        static Dictionary<string, string> Read()
        {
            Dictionary<string, string> prefs = new Dictionary<string, string>();
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) prefs[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            return prefs;
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> p in prefs) lines.Add(p.Key + "=" + p.Value);
            File.WriteAllLines(file, lines);
        }
    }

    public static class Application
    {
        public static string dataPath { get { return Directory.GetCurrentDirectory(); } }

        /// <summary>No browser here: the address is written to standard output.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public static class ScreenCapture
    {
        /// <summary>Nothing is drawn, so the capture is a blank 1 x 1 PNG.</summary>
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(filename, Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
