// Stand-in for the Unity engine's Time (UnityEngine): fixed 1/60 s frames scaled by timeScale, advanced by the EngineLoop.
namespace UnityEngine
{
    public static class Time
    {
        private static float s_timeScale = 1f;

        // Seconds of the current frame: 1/60 times timeScale (fixed when the frame starts).
        public static float deltaTime
        {
            get { return EngineLoop.s_deltaTime; }
        }

        // Scaled seconds since the start.
        public static float time
        {
            get { return (float)EngineLoop.s_time; }
        }

        public static float timeScale
        {
            get { return s_timeScale; }
            set { s_timeScale = value < 0f ? 0f : value; }
        }

        internal static void ResetState()
        {
            s_timeScale = 1f;
        }
    }
}
