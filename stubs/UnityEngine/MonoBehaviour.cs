// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of the game's scripts; EngineLoop calls their Start, Update and LateUpdate by name.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
