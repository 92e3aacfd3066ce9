// Stand-in for the Unity engine's TextCore font data (UnityEngine.TextCore): FaceInfo line height and point size, Glyph and its metrics, as set by whoever builds the font.
namespace UnityEngine.TextCore
{
    public struct FaceInfo
    {
        public int pointSize { get; set; }

        public float lineHeight { get; set; }
    }

    public struct GlyphMetrics
    {
        public float width { get; set; }
    }

    public class Glyph
    {
        public GlyphMetrics metrics { get; set; }
    }
}
