// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Runs frames of the active scene: bodies move, then each behaviour of an active object gets
    /// Start once, Update and LateUpdate. A scene loaded during a frame ends the old one's calls.
    /// </summary>
    public static class EngineLoop
    {
        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                List<GameObject> scene = SceneManager.objects;
                foreach (GameObject o in scene.Where(o => o.active && o.GetComponent<Rigidbody2D>() != null).ToArray())
                {
                    o.transform.position += (Vector3)o.GetComponent<Rigidbody2D>().velocity * Time.deltaTime;
                }
                foreach (MonoBehaviour b in Behaviours(scene).Where(b => !b.started))
                {
                    b.started = true;
                    b.Call("Start");
                }
                foreach (MonoBehaviour b in Behaviours(scene).Where(b => b.started))
                {
                    b.Call("Update");
                }
                foreach (MonoBehaviour b in Behaviours(scene).Where(b => b.started))
                {
                    b.Call("LateUpdate");
                }
                Input.EndFrame();
            }
        }

        private static IEnumerable<MonoBehaviour> Behaviours(List<GameObject> scene)
        {
            foreach (GameObject o in scene.ToArray())
            {
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (o.active && scene == SceneManager.objects)
                    {
                        yield return b;
                    }
                }
            }
        }
    }
}
