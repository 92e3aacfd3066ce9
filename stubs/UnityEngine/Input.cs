// Stand-in for the Unity engine's Input (UnityEngine): the mouse buttons and wheel the scripts read; no mouse is attached, so no button goes down and the wheel does not move.
namespace UnityEngine
{
    public static class Input
    {
        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }

        public static Vector2 mouseScrollDelta
        {
            get { return Vector2.zero; }
        }
    }
}
