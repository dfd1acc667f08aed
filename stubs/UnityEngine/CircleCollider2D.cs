// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
namespace UnityEngine
{
    /// <summary>
    /// A circle around its object's position that rays of Physics2D can meet.
    /// </summary>
    public class CircleCollider2D : Component
    {
        public float radius = 0.5f;
    }
}
