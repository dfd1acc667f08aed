// Stand-in for the Unity engine (see README): not the engine, only what the game's scripts call.
namespace UnityEngine
{
    /// <summary>
    /// A colour with alpha, each part from 0 to 1.
    /// </summary>
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color magenta => new Color(1, 0, 1, 1);
    }
}
