// Stand-in for the Unity engine's Screen (UnityEngine): keeps the resolution and full-screen flag it is given; no window exists.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1280;

        public static int height { get; private set; } = 720;

        public static bool fullScreen { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }

        internal static void ResetState()
        {
            width = 1280;
            height = 720;
            fullScreen = false;
        }
    }
}
