// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Key presses, key releases and clicks; each is seen during the next frame only.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        private static bool clicked;

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && clicked;

        public static void Press(KeyCode key) => pressed.Add(key);
        public static void Release(KeyCode key) => released.Add(key);
        public static void Click() => clicked = true;

        internal static void EndFrame()
        {
            pressed.Clear();
            released.Clear();
            clicked = false;
        }
    }
}
