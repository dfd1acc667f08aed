// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Casts rays in the plane against the circle colliders of the active scene.
    /// </summary>
    public static class Physics2D
    {
        /// <summary>
        /// The nearest collider of an active object on a layer of layerMask that the ray enters
        /// within distance; a ray that starts inside a collider meets it at its origin.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector3 heading = ((Vector3)direction).normalized;
            RaycastHit2D hit = new RaycastHit2D { point = origin };
            foreach (GameObject o in SceneManager.objects)
            {
                CircleCollider2D circle = o.GetComponent<CircleCollider2D>();
                if (circle == null || !o.active || (layerMask & (1 << o.layer)) == 0)
                {
                    continue;
                }
                Vector3 toCentre = (Vector3)(Vector2)o.transform.position - origin;
                float along = toCentre.x * heading.x + toCentre.y * heading.y;
                float inside = circle.radius * circle.radius - (toCentre.x * toCentre.x + toCentre.y * toCentre.y);
                float across = inside + along * along;
                float enter = inside >= 0 ? 0 : along - MathF.Sqrt(Math.Max(across, 0));
                if (across >= 0 && enter >= 0 && enter <= distance)
                {
                    distance = enter;
                    hit = new RaycastHit2D { collider = circle, point = (Vector3)origin + heading * enter };
                }
            }
            return hit;
        }
    }
}
