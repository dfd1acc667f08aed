// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
namespace UnityEngine
{
    /// <summary>
    /// A part of a GameObject; reaches its object, its transform, its tag and its other parts.
    /// </summary>
    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }
}
