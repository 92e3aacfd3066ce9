// Stand-in for the Unity engine's scene management namespace (UnityEngine.SceneManagement): the scripts import it but call nothing in it; this empty class only makes the namespace exist.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
