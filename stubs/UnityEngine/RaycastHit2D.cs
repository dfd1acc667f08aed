// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
namespace UnityEngine
{
    /// <summary>
    /// What a ray met: the collider (null when nothing) and the point where it entered it.
    /// </summary>
    public struct RaycastHit2D
    {
        public CircleCollider2D collider;
        public Vector2 point;
    }
}
