/*
 * Holds Config's string-keyed lookup tables and the sound and texture lists of its three load
 * phases. Clear empties all of them except m_eventData.
 */
using System.Collections.Generic;
using UnityEngine;

namespace config
{
    public partial class Config : MonoBehaviour
    {
        public LoadPhase m_loadPhaseAll;
        public LoadPhase m_loadPhase1;
        public LoadPhase m_loadPhase2;

        public List<int> m_needExp;

        public Dictionary<string, string> m_texturePathMap = new Dictionary<string, string>();

        public Dictionary<string, string> m_textTable = new Dictionary<string, string>();

        public Dictionary<string, Dictionary<string, PackedTexture>> m_packedMap = new Dictionary<string, Dictionary<string, PackedTexture>>();

        public Dictionary<string, string> m_soundPathMap = new Dictionary<string, string>();

        public List<MemEventData> m_eventData = new List<MemEventData>();

        public void Clear()
        {
            m_needExp.Clear();
            m_texturePathMap.Clear();
            m_textTable.Clear();
            m_soundPathMap.Clear();

            // Each packed texture's m_child is cleared before its category map. The outer map is
            // cleared only after the loop, because clearing a dictionary while enumerating it
            // would throw.
            foreach (string category in m_packedMap.Keys)
            {
                foreach (string key in m_packedMap[category].Keys)
                {
                    m_packedMap[category][key].m_child.Clear();
                }
                m_packedMap[category].Clear();
            }
            m_packedMap.Clear();

            m_loadPhase1.sounds.Clear();
            m_loadPhase1.textures.Clear();
            m_loadPhase2.sounds.Clear();
            m_loadPhase2.textures.Clear();
            m_loadPhaseAll.sounds.Clear();
            m_loadPhaseAll.textures.Clear();
        }
    }
}
