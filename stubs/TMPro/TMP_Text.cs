// Stand-in for TextMesh Pro's text components (TMPro): TMP_Text, TextMeshProUGUI and TextMeshPro keep text, font and layout settings; nothing is drawn.
using System.Text;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        private string m_text = "";
        private TMP_FontAsset m_fontAsset;
        private float m_fontSize = 36f;
        private float m_fontSizeMin;
        private float m_fontSizeMax = 72f;
        private bool m_enableAutoSizing;
        private TextAlignmentOptions m_textAlignment = TextAlignmentOptions.TopLeft;
        private FontStyles m_fontStyle = FontStyles.Normal;
        private bool m_enableWordWrapping = true;
        private TextOverflowModes m_overflowMode = TextOverflowModes.Overflow;

        public string text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public TMP_FontAsset font
        {
            get { return m_fontAsset; }
            set { m_fontAsset = value; }
        }

        public float fontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }

        public float fontSizeMin
        {
            get { return m_fontSizeMin; }
            set { m_fontSizeMin = value; }
        }

        public float fontSizeMax
        {
            get { return m_fontSizeMax; }
            set { m_fontSizeMax = value; }
        }

        public bool enableAutoSizing
        {
            get { return m_enableAutoSizing; }
            set { m_enableAutoSizing = value; }
        }

        public TextAlignmentOptions alignment
        {
            get { return m_textAlignment; }
            set { m_textAlignment = value; }
        }

        public FontStyles fontStyle
        {
            get { return m_fontStyle; }
            set { m_fontStyle = value; }
        }

        public bool enableWordWrapping
        {
            get { return m_enableWordWrapping; }
            set { m_enableWordWrapping = value; }
        }

        public TextOverflowModes overflowMode
        {
            get { return m_overflowMode; }
            set { m_overflowMode = value; }
        }

        // Approximate layout (no glyph shaping): each character is half the font size wide, a
        // full-width (CJK) character the whole font size; rich-text tags take no room.
        public float preferredWidth
        {
            get
            {
                float widest = 0f;
                foreach (string line in VisibleText().Split('\n'))
                {
                    float width = 0f;
                    foreach (char ch in line)
                    {
                        width += m_fontSize * (IsFullWidth(ch) ? 1f : 0.5f);
                    }
                    widest = width > widest ? width : widest;
                }
                return widest;
            }
        }

        // Lines times the line height: the font's line height scaled to the font size, or 1.2
        // times the font size without font data.
        public float preferredHeight
        {
            get
            {
                string visible = VisibleText();
                if (visible.Length == 0)
                {
                    return 0f;
                }
                // Only '\n' starts a line here: wrapping and auto-sizing are ignored, while
                // TextMesh Pro also wraps at the rect's width. Example: "a\nb" at size 36 with no
                // font gives 2 × 43.2 = 86.4.
                int lines = visible.Split('\n').Length;
                float lineHeight = m_fontSize * 1.2f;
                if (m_fontAsset != null && m_fontAsset.faceInfo.pointSize > 0 && m_fontAsset.faceInfo.lineHeight > 0f)
                {
                    lineHeight = m_fontAsset.faceInfo.lineHeight * m_fontSize / m_fontAsset.faceInfo.pointSize;
                }
                return lines * lineHeight;
            }
        }

        /// <summary>
        /// Drops every span from '&lt;' to the next '&gt;', whether or not it is a real tag and
        /// whatever the rich-text setting; TextMesh Pro removes only tags it recognizes, and only
        /// with rich text on. Example: "a&lt;b&gt;c" gives "ac", and "1&lt;2 and 3&gt;0" gives
        /// "10"; a '&lt;' with no later '&gt;' stays.
        /// </summary>
        private string VisibleText()
        {
            string source = m_text ?? "";
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < source.Length)
            {
                int close = source[i] == '<' ? source.IndexOf('>', i) : -1;
                if (close > i)
                {
                    i = close + 1;
                    continue;
                }
                sb.Append(source[i]);
                i++;
            }
            return sb.ToString();
        }

        private static bool IsFullWidth(char ch)
        {
            return (ch >= 0x1100 && ch <= 0x115F) || (ch >= 0x2E80 && ch <= 0xA4CF) || (ch >= 0xAC00 && ch <= 0xD7A3)
                || (ch >= 0xF900 && ch <= 0xFAFF) || (ch >= 0xFE30 && ch <= 0xFE4F) || (ch >= 0xFF00 && ch <= 0xFF60) || (ch >= 0xFFE0 && ch <= 0xFFE6);
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }
}
