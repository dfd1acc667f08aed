// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
namespace UnityEngine
{
    /// <summary>
    /// A body that EngineLoop moves by its velocity every frame.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }
}
