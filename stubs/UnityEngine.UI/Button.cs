// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
namespace UnityEngine.UI
{
    /// <summary>
    /// Whether a button takes clicks; the scene calls the method a button names.
    /// </summary>
    public class Button : Component
    {
        public bool interactable = true;
    }
}
