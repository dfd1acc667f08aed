// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Log lines go to the console; there is no scene view to draw lines in.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }
}
