// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
namespace UnityEngine
{
    /// <summary>
    /// A sound with its volume; there is no audio device, so it only keeps whether it plays.
    /// </summary>
    public class AudioSource : Component
    {
        public float volume = 1;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
