// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
using System;

namespace UnityEngine.Video
{
    /// <summary>
    /// Plays a clip; there is no video here, so each clip ends, and loopPointReached fires, at once.
    /// </summary>
    public class VideoPlayer : Component
    {
        public event Action<VideoPlayer> loopPointReached;

        public void Play()
        {
            loopPointReached?.Invoke(this);
        }
    }
}
