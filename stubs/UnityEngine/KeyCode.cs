// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
namespace UnityEngine
{
    /// <summary>
    /// The keys that the game reads.
    /// </summary>
    public enum KeyCode
    {
        A,
        D,
        Space
    }
}
