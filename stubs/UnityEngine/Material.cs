// Stand-in for the Unity engine's Material and Shader (UnityEngine): a material keeps the shader and the property values set on it; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private Shader()
        {
        }

        // The stand-in finds every shader name: it returns a shader object carrying that name.
        public static Shader Find(string name)
        {
            Shader s = new Shader();
            s.name = name;
            return s;
        }
    }

    public class Material : Object
    {
        private readonly Shader m_shader;
        private readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();
        private readonly Dictionary<string, int> m_ints = new Dictionary<string, int>();
        private readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();

        public Material(Shader shader)
        {
            m_shader = shader;
        }

        public Shader shader
        {
            get { return m_shader; }
        }

        public void SetFloat(string name, float value)
        {
            m_floats[name] = value;
        }

        public void SetInt(string name, int value)
        {
            m_ints[name] = value;
        }

        public void SetTexture(string name, Texture value)
        {
            m_textures[name] = value;
        }

        public void SetColor(string name, Color value)
        {
            m_colors[name] = value;
        }
    }
}
