// Stand-in for the Unity engine's Cursor (UnityEngine): keeps the visible flag.
namespace UnityEngine
{
    public static class Cursor
    {
        public static bool visible { get; set; } = true;

        internal static void ResetState()
        {
            visible = true;
        }
    }
}
