/*
 * Loads game resources through the script parser's resource system, choosing what to load by a
 * load state and a resource name. Every Load method goes through m_sp, so a parser must be set
 * first through the constructor, SetScriptParser or the three-argument Initialize. Awake resets
 * the state to none. Each Load method makes one resource-system call and returns 1.
 */
using resource;
using UnityEngine;

namespace coreSystem
{
    public class ResourceLoader : MonoBehaviour
    {
        public ScriptParser m_sp;

        public LoadState loadState;

        public string name;

        // -- ロードすべきｓ
        public enum LoadState
        {
            ls_All, // -- 全てのデータ
            ls_Menu, // -- スタートボタンを押したときまで
            ls_Game, // -- ランダム食材を取得するまでの全てのデータ
            ls_Texture, // -- テクスチャのみ
            ls_Sound, // -- 音声データのみ
            ls_None
        };

        public ResourceLoader(ScriptParser sp)
        {
            m_sp = sp;
            loadState = LoadState.ls_None;
        }

        public void SetScriptParser(ScriptParser sp)
        {
            m_sp = sp;
        }

        private void Awake()
        {
            loadState = LoadState.ls_None;
        }

        public void Initialize(ScriptParser sp, LoadState loadType, string resName)
        {
            m_sp = sp;
            loadState = loadType;
            name = resName;
        }

        /// <summary>
        /// Keeps the current parser, so this only changes what to load.
        /// </summary>
        public void Initialize(LoadState loadType, string resName)
        {
            loadState = loadType;
            name = resName;
        }

        /// <summary>
        /// Picks a clear level from the save flags, and the first match wins: pf_cleared gives 3,
        /// else pf_clearNormal gives 2, else pf_clearGnos0 gives 1, else 0. With pf_cleared and
        /// pf_clearNormal both set, the result is still 3.
        /// </summary>
        public int Load1st()
        {
            int clear = 0;

            if (m_sp.m_glm.m_saveDataManager.m_gameData.pf_cleared)
            {
                clear = 3;
            }
            else if (m_sp.m_glm.m_saveDataManager.m_gameData.pf_clearNormal)
            {
                clear = 2;
            }
            else if (m_sp.m_glm.m_saveDataManager.m_gameData.pf_clearGnos0)
            {
                clear = 1;
            }

            m_sp.m_rs.LoadMenuSceneData(clear);

            return 1;
        }

        public int Load2nd()
        {
            m_sp.m_rs.LoadGameSceneData();

            return 1;
        }

        public int LoadAll()
        {
            m_sp.m_rs.LoadAllSceneData();

            return 1;
        }

        /// <summary>
        /// The texture and sound loaders use the name given to Initialize and pass false as the
        /// second argument.
        /// </summary>
        public int LoadTextureInThread()
        {
            m_sp.m_rs.LoadTexture(name, false);

            return 1;
        }

        public int LoadSoundInThread()
        {
            m_sp.m_rs.LoadVoiceData(name, false);

            return 1;
        }
    }
}
