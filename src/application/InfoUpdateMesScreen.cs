/*
 * Shows the "update" texture with a centred message text area once the texture has loaded on a
 * background thread. InitializeGlm starts the load and creates the "mes" text area in a hidden
 * state. On the first uncovered frame after loading completes, MyUpdate places the texture, shows
 * the text and moves to state 1, after which it does nothing more. The message text itself is not
 * set in this class.
 */
using coreSystem;
using gnosia;
using resource;
using sce.SampleUtil.Input;
using setting;
using systemService.trophy;
using threading;
using UnityEngine;

namespace application
{
    public class InfoUpdateMesScreen : Screen
    {
        private GameData mydata;

        private int state;

        private SimpleThread loaderThread;

        private ResourceLoader resourceLoader;

        public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
        {
            Initialize(resourceManager, scriptParser);
            mydata = gameLogManager.m_saveDataManager.m_gameData;
            coverOther = true;
            state = 0;
            loaderThread = base.gameObject.AddComponent<SimpleThread>();
            resourceLoader = new ResourceLoader(m_scriptParser);
            resourceLoader.Initialize(ResourceLoader.LoadState.ls_Texture, "update");
            loaderThread.MyStart(ScriptParser.LoaderTextureEntry(resourceLoader));
            TextArea textArea = Object.Instantiate(m_resourceManager.textAreaPrefab, base.transform);
            textArea.name = "mesTextArea";
            // The width is chosen by Setting.language, so the language value must be 0, 1 or 2.
            SetTextArea(textArea, "mes", new int[3] { 25, 80, 25 }[Setting.language], 1, 40, new Vector2(480f, 280f), 0, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Center, new Vector4(1f, 1f, 1f, 1f));
            m_textAreaMap["mes"].SetSize(0.85f);
            m_textAreaMap["mes"].SetVisible(visible: false);
            return 1;
        }

        public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered = false)
        {
            base.MyUpdate(ellapseSec, controllerContext, covered);
            if (!covered)
            {
                if (state == 0)
                {
                    if (loaderThread.IsCompleted())
                    {
                        SetTexture(0, base.transform, 0u, "update", new Vector2(-26f, 271f));
                        m_spriteMap[0u].SetVisible(visible: true);
                        // The child order is set only after the texture sprite has been created as
                        // a child of the same transform.
                        m_textAreaMap["mes"].transform.SetSiblingIndex(2);
                        m_textAreaMap["mes"].SetVisible(visible: true);
                        state = 1;
                    }
                }
            }
            return 1;
        }

        public override int MyFinalize()
        {
            // The object is deactivated before the base cleanup and the texture unload, and is
            // destroyed last along with its loader component.
            base.gameObject.SetActive(value: false);
            m_scriptParser.waitNext = false;
            m_scriptParser.m_rs.UnloadTexture("update");
            base.MyFinalize();
            Object.Destroy(base.gameObject);
            return 1;
        }
    }
}
