// Stand-in for the Unity engine's rendering namespace (UnityEngine.Rendering): the scripts import it but call nothing in it; this empty class only makes the namespace exist.
namespace UnityEngine.Rendering
{
    public static class GraphicsSettings
    {
    }
}
