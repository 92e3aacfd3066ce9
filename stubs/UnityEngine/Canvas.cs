// Stand-in for the Unity engine's Canvas, CanvasGroup and Camera (UnityEngine): keep sorting order, camera and alpha; nothing is drawn.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }

        public Camera worldCamera { get; set; }

        internal override bool NeedsRectTransform
        {
            get { return true; }
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }

    public sealed class Camera : Behaviour
    {
    }
}
