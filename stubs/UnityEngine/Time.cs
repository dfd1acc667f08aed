// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
namespace UnityEngine
{
    /// <summary>
    /// Frame time: every frame lasts frameLength seconds, scaled by timeScale.
    /// </summary>
    public static class Time
    {
        public const float frameLength = 0.02f;
        public static float timeScale = 1;

        public static float deltaTime => frameLength * timeScale;
    }
}
