// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// The active scene: its name and its objects. Loading a scene ends the current one; the
    /// program that plays the engine's part then builds the new scene's objects.
    /// </summary>
    public static class SceneManager
    {
        internal static List<GameObject> objects = new List<GameObject>();

        public static string activeSceneName { get; private set; } = "";

        public static void LoadScene(string sceneName)
        {
            objects = new List<GameObject>();
            activeSceneName = sceneName;
        }
    }
}
