// Stand-in for the Unity engine's UI RectMask2D (UnityEngine.UI): marks a rectangle that clips its children; nothing is clipped here.
namespace UnityEngine.UI
{
    public class RectMask2D : MonoBehaviour
    {
        internal override bool NeedsRectTransform
        {
            get { return true; }
        }
    }
}
