// Stand-in for the Unity engine: scene loading. The host program registers a builder for each
// scene name; a load takes effect at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string active;
        internal static List<KeyValuePair<string, LoadSceneMode>> pending = new List<KeyValuePair<string, LoadSceneMode>>();

        /// <summary>Raised once a loaded scene's objects have woken, before their Start.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>The builder makes the scene's objects, as the scene file would.</summary>
        public static void Register(string name, Action builder) { builders[name] = builder; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (!builders.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' is not registered");
            pending.Add(new KeyValuePair<string, LoadSceneMode>(sceneName, mode));
        }

        public static Scene GetActiveScene() { return new Scene { name = active }; }

        public static Scene GetSceneAt(int index) { return GetActiveScene(); }

        /// <summary>Single removes every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
        internal static void Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in Engine.roots.ToArray())
                    if (!go.keep) Engine.DestroyNow(go);
                active = name;
            }
            Engine.Build(builders[name]);
            if (sceneLoaded != null) sceneLoaded(new Scene { name = name }, mode);
        }
    }
}
