/*
 * Runs the game's lifetime as a Unity component. Start launches the Initialize coroutine, which
 * sets up graphics, config, controllers, sound, resources, text, the script parser, the Steam
 * check and the save and log manager in a fixed order, then queues the opening sequence. Until
 * m_initialized turns true, Update does nothing. After that, each frame MyUpdate updates every
 * screen in m_frontBuffer, the scenario engine, the script parser, controller state and sound, and
 * then Render draws the screens. ScriptParser shares m_frontBuffer by reference and adds or
 * removes screens in it. OnDestroy waits for pending saves and loads before MyFinalize tears the
 * managers down.
 */
using coreSystem;
using coreSystem.sound;
using gnosia;
using resource;
using sce.SampleUtil.Input;
using Steamworks;
using System.Collections;
using System.Collections.Generic;
using systemService.saveData;
using systemService.trophy;
using threading;
using UnityEngine;
using util;
using config;
using setting;

namespace application
{
    public class Application : MonoBehaviour
    {
        /** 
         *  Fields
         */
        const float m_timerResolution = 1e-6f;

        private float m_lastTimeValue;
        private float m_currentTimeValue;

        private float m_framerate;

        [SerializeField] private Config m_config;

        [SerializeField] private ControllerContext m_controllerContext;

        private SimpleThread m_loaderThread;
        private SimpleThread m_resourceloaderThread;


        [SerializeField] private ResourceManager m_resourceManager;
        [SerializeField] private SoundManager m_soundManager;
        private GraphicsContext m_graphicsContext;

        private ScriptParser m_scriptParser;

        private bool m_finished;
        private bool m_initialized;

        [SerializeField] private GameLogManager m_gameLogManager;

        private int returnCode = -1;

        /// <summary>
        /// Screens keyed by id and shared with ScriptParser; the sorted keys make MyUpdate and
        /// Render visit screens from the lowest id upward, e.g. 0, 90, 100, 300.
        /// </summary>
        private SortedDictionary<uint, Screen> m_frontBuffer = new SortedDictionary<uint, Screen>(); //!< front buffer

        /** 
         *  Special member functions
         */
        private Application() { }

        ~Application() { }

        /// <summary>
        /// Wraps Load in an iterator so a SimpleThread can run it: Load executes in full when the
        /// iterator first advances, and its int result is the only value yielded.
        /// </summary>
        private IEnumerator LoaderThreadEntry(Application pArgBlock)
        {
            Application obj = pArgBlock;
            yield return obj.Load();
        }

        /** 
         *  Protected member functions
         */
        void Start()
        {
            // UnityデバッグログをOFF
            Debug.unityLogger.logEnabled = false;

            // フレームレートを設定
            UnityEngine.Application.targetFrameRate = 60;

            // 初期化コルーチンを並列化
            StartCoroutine(Initialize());
        }

        /// <summary>
        /// Sets the shutdown flag so Update stops, and tells the resource manager to finish if it
        /// was set up. It then blocks until any save has ended and, after initialization, any
        /// resource load has ended, so MyFinalize doesn't release data still in use.
        /// </summary>
        void OnDestroy()
        {
            m_finished = true;
            if (m_initialized)
            {
                m_gameLogManager.m_resourceManager.isFinished = true;
            }
            while (m_gameLogManager.m_saveDataManager.isSaving) { }
            if (m_initialized)
            {
                while (m_gameLogManager.m_resourceManager.isLoading) { }
            }
            MyFinalize();
        }

        private int tfr;
        private float frameDeltaSec;

        /// <summary>
        /// 更新処理
        /// </summary>
        void Update()
        {
            // Restores normal time once the window has focus again after timeScale was set to
            // zero.
            if (Time.timeScale == 0.0f)
            {
                if (UnityEngine.Application.isFocused)
                {
                    Time.timeScale = 1.0f;
                }
            }

            // 初期化処理
            if (!m_initialized)
            {
                // 初期化完了してないとき
                return;
            }

            if (!m_finished)
            {
                returnCode = MyUpdate();

                // レンダリング
                Render();
            }

        }

        /** 
         *  Private member functions
         */
        private IEnumerator Initialize()
        {
            // 終了フラグ初期化
            m_finished = false;

            // 初期化完了フラグ初期化
            m_initialized = false;

            // 乱数初期化
            Util.SetRand();

            m_graphicsContext = gameObject.AddComponent<GraphicsContext>();
            m_graphicsContext.InitializeGfx();

            m_config.Initialize();

            m_controllerContext.Initialize();

            // サウンドマネージャ初期化
            m_soundManager.Initialize(m_config, m_resourceManager);

            // リソースマネージャの初期化
            m_resourceManager.Initialize(m_config, m_soundManager, m_graphicsContext, new Util.SizeInt2D(960, 540));

            // Display width scaled against a 1280-wide layout; a 960-wide display gives 0.75,
            // which CharaScreen uses to size sprites.
            GraphicsContext.m_textureRatio = (float)m_resourceManager.m_displaySize.width / 1280;
            // テキスト表示用マネージャの初期化
            TextArea.Initialize(m_graphicsContext, m_resourceManager);

            // スクリプト管理マネージャ作成
            m_scriptParser = gameObject.AddComponent<ScriptParser>();
            // ScriptParser receives the same front-buffer dictionary that Update iterates, so the
            // screens it sets are updated and rendered here.
            m_scriptParser.Initialize(ref m_frontBuffer, ref m_soundManager, ref m_resourceManager, ref m_gameLogManager, ref m_graphicsContext);

            ScenarioEngine.CharaLoveInitialize();

            // Requests quit when the Steam API is not initialized or when Steam asks for a
            // relaunch through its client; the rest of this coroutine still runs to its end.
            if (!SteamManager.Initialized)
            {
                UnityEngine.Application.Quit();
            }
            if (SteamAPI.RestartAppIfNecessary((AppId_t)SteamUtils.GetAppID()))
            {
                UnityEngine.Application.Quit();
            }

            m_gameLogManager.Initialize(m_resourceManager);
            // m_gameLogManager must be initialized first, because the starting UI mode is read
            // from its loaded game data.
            m_controllerContext.ModeInitialize(m_gameLogManager.m_saveDataManager.m_gameData.pf_uiMode);

            // スクリプト管理初期化
            ScenarioEngine.Initialize();

            // パック化対象画像のjson情報を取得
            m_config.SetTexturePackData();

            // フォントファイルを読み込んでおく
            m_resourceManager.SetFontFile();

            Setting.SetLanguageData(m_resourceManager);

            // Set before the first asset load, so Update already runs MyUpdate and Render while
            // FirstAssetLoader is still yielding, and OnDestroy will now touch the resource
            // manager's flags.
            m_initialized = true;

            yield return m_resourceManager.FirstAssetLoader();
            m_resourceManager.LoadAllSceneData();

            m_lastTimeValue = m_currentTimeValue;


            // 最初のスクリーンを起動,フェードイン
            m_scriptParser.SetColorScreen(255, 90);
            m_scriptParser.SetScreen(Setting.Screen.s_TitleLoad, 100, false, false);
            // Relies on SetScreen having stored the title-load screen under key 100; the
            // dictionary indexer throws if that key is absent.
            m_frontBuffer[100].SetFadeIn(0.5f);
            yield return null;
            // The resource loader component is created before Load starts, because Load's queued
            // steps call MyStart on it.
            m_resourceloaderThread = gameObject.AddComponent<SimpleThread>();
            IEnumerator threadFunc = LoaderThreadEntry(this);
            m_loaderThread = gameObject.AddComponent<SimpleThread>();
            m_loaderThread.MyStart(threadFunc);
            yield return null;
        }

        /// <summary>
        /// Queues the opening sequence on ScriptParser and returns at once. Each step pairs an
        /// action with a second delegate that returns either true or a loader thread's completion
        /// state. In enqueue order: light-ball screen, second asset load, menu resource load,
        /// cross-fade of screens 95 and 100 through 300, BGM start, wait on fade 300, title screen,
        /// fade of 90.
        /// </summary>
        private int Load()
        {
            m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(
            (float argBlock) =>
            {
                m_scriptParser.SetColorScreen(255, 95);
                m_scriptParser.SetScreen(Setting.Screen.s_LightBall, 500, false, false);
                return true;
            },
            (float parm0) =>
            {
                return true;
            }, false));

            m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(
            delegate (float parm0)
            {
                IEnumerator threadFunc = m_resourceManager.SecondAssetLoader();
                m_resourceloaderThread.MyStart(threadFunc);
                return true;
            },
            (float argBlock) =>
            {
                return m_resourceloaderThread.IsCompleted();
            }, true));

            // Reuses the same SimpleThread for the menu resource load that the previous step used
            // for SecondAssetLoader.
            m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(
            delegate (float parm0)
            {
                m_scriptParser.resourceLoader.Initialize(coreSystem.ResourceLoader.LoadState.ls_Menu, "none");
                IEnumerator threadFunc = ScriptParser.LoaderThreadEntry(m_scriptParser.resourceLoader);
                m_resourceloaderThread.MyStart(threadFunc);
                return true;
            },
            (float argBlock) =>
            {
                return m_resourceloaderThread.IsCompleted();
            }, true));

            m_scriptParser.SetFadeScreen(new List<uint> { 95, 100 }, 300, 1.2f, 0, false, true, false);

            m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(
            (float argBlock) =>
            {
                // Volumes are taken from saved game data before the first BGM starts, so playback
                // begins at the stored levels.
                m_scriptParser.m_sm.ChangeDefBgmVolume(m_gameLogManager.m_saveDataManager.m_gameData.pf_bgmVolume);
                m_scriptParser.m_sm.ChangeDefSeVolume(m_gameLogManager.m_saveDataManager.m_gameData.pf_seVolume);
                m_scriptParser.m_sm.PlayBgm("bgm08", 0, 1);
                return true;
            },
            (float argBlock) =>
            {
                return m_scriptParser.loaderThread.IsCompleted();
            }, false));

            //  フェード用スクリーンが完了するまで待つ(タップで完了にする)
            m_scriptParser.WaitFade(new List<uint> { 300 });

            m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(
            delegate (float parm0)
            {
                m_scriptParser.SetScreen(Setting.Screen.s_Title, 0);
                return true;
            },
            (float argBlock) =>
            {
                return true;
            }, false));

            m_scriptParser.SetFadeScreen(new List<uint> { 90 }, 300, 0.8f);
            return 1;
        }

        /// <summary>
        /// Tears down the scenario engine and parser first, then every screen, then the log and
        /// save, resource, sound and config data; graphics, set up first, is released last.
        /// </summary>
        int MyFinalize()
        {
            // 管理者系finalize呼び出し
            ScenarioEngine.MyFinalize();
            m_scriptParser.MyFinalize();
            // Entries may be null, so each one is checked before its own MyFinalize. The
            // dictionary is cleared only after the loop, because clearing it during enumeration
            // would throw.
            foreach (uint type in m_frontBuffer.Keys)
            {
                if (m_frontBuffer[type] != null)
                {
                    m_frontBuffer[type].MyFinalize();
                }
            }
            m_frontBuffer.Clear();

            m_gameLogManager.MyFinalize();
            m_resourceManager.MyFinalize();
            m_soundManager.MyFinalize();
            m_config.Clear();
            m_graphicsContext.FinalizeGfx();
            return 1;
        }


        /// <summary>
        /// メイン更新処理
        /// </summary>
        /// <returns></returns>
        int MyUpdate()
        {
            // Accumulated seconds kept in [0, 60): 59.99 plus a 0.0167 s frame wraps to about
            // 0.0067. This running value, not the single frame time, is what screens, ScriptParser
            // and sound receive.
            frameDeltaSec = (frameDeltaSec + Time.deltaTime) % 60;
            // The old value is compared before the increment, so the count climbs to 60002 and
            // then drops to 2.
            if (tfr++ > 60000)
            {
                tfr -= 60000; /* Reset every 1000 s */
            }

            // フォーカス不能Screen特定
            uint focusce = 0;
            // Iterates a copy so that screens added or removed by the updates below don't break
            // the enumeration.
            var tmpSortedDictionary = new SortedDictionary<uint, Screen>(m_frontBuffer);
            // Keys run in ascending order, so focusce ends as the highest id whose screen has
            // coverOther set, or 0 if none does.
            foreach (var item in tmpSortedDictionary.Keys)
            {
                if (tmpSortedDictionary[item].coverOther)
                {
                    focusce = item;
                }
            }
            // スクリーン毎の更新処理呼び出し
            foreach (var item in tmpSortedDictionary.Keys)
            {
                // Only ids below the covering screen are flagged: with screens 0, 100 and 300 and
                // only 100 covering, screen 0 gets true while 100 and 300 get false.
                tmpSortedDictionary[item].MyUpdate(frameDeltaSec, m_controllerContext, item < focusce);
            }

            // シナリオスクリプト管理更新
            ScenarioEngine.MyUpdate();

            m_scriptParser.MyUpdate(frameDeltaSec, ref m_controllerContext);

            m_controllerContext.MyUpdate();
            // On a controller change, the new mode is saved with the game data and both managers
            // swap their UI textures. The flag is then reset, so the swap happens once per change.
            if (m_controllerContext.GetUseContorollerChange())
            {
                // UI mode 0 means keyboard/mouse, 1 gamepad; it is stored in game data and the UI
                // textures are swapped.
                m_gameLogManager.m_saveDataManager.m_gameData.pf_uiMode = (m_controllerContext.GetUsedController() == true) ? 0 : 1;
                m_resourceManager.ChangeUITexture();
                m_scriptParser.ChangeUITexture();

                m_controllerContext.ResetUseContorollerChange();
            }

            // サウンド
            m_soundManager.MyUpdate(frameDeltaSec);

            return 1;
        }


        void Render()
        {
            foreach (var item in m_frontBuffer.Keys)
            {
                m_frontBuffer[item].Render(m_graphicsContext);
            }
        }

    }
}
