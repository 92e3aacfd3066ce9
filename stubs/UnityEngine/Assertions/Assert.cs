// Stand-in for the Unity engine's assertions namespace (UnityEngine.Assertions): the scripts import it but call nothing in it; this empty class only makes the namespace exist.
namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}
