// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
namespace UnityEngine.UI
{
    /// <summary>
    /// A slider's value.
    /// </summary>
    public class Slider : Component
    {
        public float value;
    }
}
