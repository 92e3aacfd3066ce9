/*
 * Holds a static texture ratio, which TextArea uses to scale text positions, and a resource
 * manager reference; its setup and teardown methods do nothing.
 */
using UnityEngine;
using resource;

namespace coreSystem
{
    public class GraphicsContext : MonoBehaviour
    {
        public static float m_textureRatio = 1;
        public ResourceManager m_resourceManager;

        public struct TextureUserInfo
        {
            public Vector2 size;
            public bool isMadeInGame;
        }

        public void InitializeGfx()
        {
        }

        public void FinalizeGfx()
        {
        }
    }

}
