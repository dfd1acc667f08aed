// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
namespace UnityEngine
{
    /// <summary>
    /// A picture; here a blank placeholder.
    /// </summary>
    public class Sprite
    {
    }
}
