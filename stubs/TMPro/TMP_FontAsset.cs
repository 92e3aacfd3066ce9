// Stand-in for TextMesh Pro's font assets (TMPro): TMP_Asset and TMP_FontAsset keep the face info and glyph table whoever builds the font gives them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.TextCore;

namespace TMPro
{
    public abstract class TMP_Asset : ScriptableObject
    {
    }

    public class TMP_FontAsset : TMP_Asset
    {
        private FaceInfo m_faceInfo;
        private List<Glyph> m_glyphTable = new List<Glyph>();

        public FaceInfo faceInfo
        {
            get { return m_faceInfo; }
            set { m_faceInfo = value; }
        }

        public List<Glyph> glyphTable
        {
            get { return m_glyphTable; }
            set { m_glyphTable = value; }
        }
    }
}
