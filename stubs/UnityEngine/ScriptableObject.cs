// Stand-in for the Unity engine's ScriptableObject (UnityEngine): data asset base class; instances are made with new.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
