/*
 * Runs a queue of two-stage scripts once per frame and provides helpers that enqueue such scripts
 * for screen layers, fades, loading, dialogs and sound. A Script's mainFunc runs once, then its
 * endFunc is polled every frame until it returns true; the script's b flag lets the next script
 * start in the same frame. Screens live in m_sb keyed by layer: SetScreen replaces whatever is on
 * a layer, RemoveScreen finalizes and destroys it. Fades work on copies of screen images placed on
 * a separate fade layer, and fade layers recorded in m_fadeOutScreen are removed by MyUpdate once
 * their fade ends. Initialize must run before MyUpdate or any helper, because every helper relies
 * on the references it stores.
 */
using System.Collections;
using System.Collections.Generic;
using application;
using coreSystem.sound;
using resource;
using sce.SampleUtil.Input;
using setting;
using systemService.trophy;
using threading;
using UnityEngine;
using Screen = application.Screen;

namespace coreSystem
{
    /// <summary>
    /// スクリプト管理
    /// キューに積まれたスクリプトを1つずつ実行し、スクリーンの生成・破棄、フェード、ロード、サウンドを扱います。
    /// </summary>
    public partial class ScriptParser : MonoBehaviour
    {
        /// <summary>
        /// スクリプト1つ分
        /// 最初に mainFunc を1回だけ実行し、その後 endFunc が true を返すまで毎フレーム呼び出します。
        /// </summary>
        public class Script
        {
            /// <summary>
            /// RunScript ignores the value mainFunc returns; only endFunc decides when the script
            /// is finished.
            /// </summary>
            public delegate bool _MainFunc(float ellapseSec);
            public delegate bool _EndFunc(float ellapseSec);

            /// <summary>
            /// Called once, from the first RunScript call on this script.
            /// </summary>
            public _MainFunc mainFunc;
            /// <summary>
            /// Also called in the same RunScript call as mainFunc, so a script whose endFunc is
            /// already true finishes in the frame it starts.
            /// </summary>
            public _EndFunc endFunc;
            // 終了したフレームのうちに次のスクリプトへ進むかどうか
            public bool b;
            /// <summary>
            /// Set by RunScript before mainFunc runs, so mainFunc is not repeated on later frames
            /// while endFunc still returns false.
            /// </summary>
            public bool isStarted;

            /// <summary>
            /// With the default b = false, MyUpdate stops the queue for this frame after this
            /// script finishes.
            /// </summary>
            public Script(_MainFunc mf, _EndFunc ef, bool b = false)
            {
                mainFunc = mf;
                endFunc = ef;
                this.b = b;
                isStarted = false;
            }
        }

        // スクリーン（レイヤー順）
        public SortedDictionary<uint, Screen> m_sb;
        /// <summary>
        /// Used by the sound helpers below, which only enqueue the call.
        /// </summary>
        public SoundManager m_sm;
        public ResourceManager m_rs;
        /// <summary>
        /// Passed to every screen through InitializeGlm in SetScreen.
        /// </summary>
        public GameLogManager m_glm;
        private GraphicsContext m_gc;
        /// <summary>
        /// Refreshed at the start of each MyUpdate; ShowInfoUpdateMes's endFunc reads it to detect
        /// the closing press.
        /// </summary>
        private ControllerContext m_controllerContext;

        // スクリプトキュー
        public Queue<Script> scriptQueue = new Queue<Script>();
        // 割り込みスクリプト（キューより先に実行）
        public Script scriptWarikomi;
        // trueの間はキューを止める
        public bool waitNext;

        // 選択結果（-1は未選択）
        public int[] select = new int[9];

        // スクリプト用のローダー
        public ResourceLoader resourceLoader;
        /// <summary>
        /// Runs LoaderThreadEntry or LoaderTextureEntry; WaitLoad polls its IsCompleted.
        /// </summary>
        public SimpleThread loaderThread;

        // フェード終了後に外すフェード用スクリーン
        private Dictionary<uint, Screen> m_fadeOutScreen = new Dictionary<uint, Screen>();

        /// <summary>
        /// 初期化
        /// </summary>
        public int Initialize(ref SortedDictionary<uint, Screen> frontBuffer, ref SoundManager soundManager, ref ResourceManager resourceManager, ref GameLogManager gameLogManager, ref GraphicsContext graphicsContext)
        {
            // The dictionary passed in is the same object the caller holds, so screens placed or
            // removed here show up in the caller's m_sb too.
            m_sb = frontBuffer;
            m_sm = soundManager;
            m_rs = resourceManager;
            m_glm = gameLogManager;
            m_gc = graphicsContext;

            // Makes this parser reachable from the gnosia data code through a static field.
            gnosia.Data.sp = this;

            for (int i = 0; i < select.Length; i++)
            {
                // -1 marks a slot as unanswered; SetDialogScreen waits on select[0] leaving this
                // value.
                select[i] = -1;
            }
            // Anything queued before a re-initialization is dropped.
            scriptQueue.Clear();
            scriptWarikomi = null;
            waitNext = false;

            // The loader gets this parser so its loads can reach the resource manager held here.
            resourceLoader = new ResourceLoader(this);
            loaderThread = gameObject.AddComponent<SimpleThread>();

            return 1;
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        public int MyUpdate(float ellapseSec, ref ControllerContext controllerContext)
        {
            // Stored before any script runs so that endFuncs polled this frame see this frame's
            // input.
            m_controllerContext = controllerContext;

            // フェードが終わったフェード用スクリーンを外す
            foreach (uint layer in new List<uint>(m_fadeOutScreen.Keys))
            {
                if (!m_fadeOutScreen[layer].m_isFading)
                {
                    // Only fade screens registered with b4 in SetFadeScreen reach this point; each
                    // one is removed in the first frame after its fade ends.
                    RemoveScreen(layer);
                }
            }

            // 割り込みスクリプト
            if (scriptWarikomi != null)
            {
                // While the interrupt script's endFunc returns false, the method returns here and
                // the queue does not advance at all that frame.
                if (!RunScript(scriptWarikomi, ellapseSec))
                {
                    return 1;
                }
                scriptWarikomi = null;
            }

            // スクリプトキュー
            while (!waitNext && scriptQueue.Count > 0)
            {
                Script script = scriptQueue.Peek();
                // Peek leaves an unfinished script at the head, so the same script is polled again
                // next frame.
                if (!RunScript(script, ellapseSec))
                {
                    break;
                }
                scriptQueue.Dequeue();
                // A finished script with b = false ends this frame's queue processing even if more
                // scripts are waiting.
                if (!script.b)
                {
                    break;
                }
            }

            return 1;
        }

        private bool RunScript(Script script, float ellapseSec)
        {
            if (!script.isStarted)
            {
                script.isStarted = true;
                script.mainFunc(ellapseSec);
            }
            return script.endFunc(ellapseSec);
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public int MyFinalize()
        {
            // Drops pending scripts and fade tracking but leaves every screen in m_sb in place.
            scriptQueue.Clear();
            scriptWarikomi = null;
            m_fadeOutScreen.Clear();
            return 1;
        }

        /// <summary>
        /// 操作デバイスが変わったときに各スクリーンのボタン表示を切り替えます
        /// </summary>
        public void ChangeUITexture()
        {
            // Lets every screen rebuild its button images; SlotScreen, for example, reloads the
            // "titleAll" sheet for each of its sprites.
            foreach (Screen screen in m_sb.Values)
            {
                screen.ChangeActionButton();
            }
        }

        ////--------------------
        ////スクリーン
        ////--------------------

        /// <summary>
        /// スクリーンを生成してレイヤーに置きます（即時）
        /// </summary>
        public void SetScreen(Setting.Screen screenType, uint layer = 0, bool b = false, bool b2 = false, int sortingOrder = -1)
        {
            // Maps each screen type to its class. BG and Chara use their own prefabs and every
            // other type uses the base screen prefab.
            Screen screen;
            switch (screenType)
            {
                case Setting.Screen.s_none: screen = NewScreen<Screen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_Title: screen = NewScreen<TitleScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_TitleLoad: screen = NewScreen<TitleLoadScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_LightBall: screen = NewScreen<LightBallScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_CreateSlot: screen = NewScreen<CreateSlotScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_LoadSlot: screen = NewScreen<LoadSlotScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_GameMenuOption: screen = NewScreen<GameMenuOptionScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_Credit: screen = NewScreen<CreditScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_BG: screen = NewScreen<BgScreen>(m_rs.BGScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_Chara: screen = NewScreen<CharaScreen>(m_rs.charaScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_Interface: screen = NewScreen<InterfaceScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_PlaceName: screen = NewScreen<PlaceNameScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_SexSelect: screen = NewScreen<SexSelWindow>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_ColorSelect: screen = NewScreen<ColorSelWindow>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_Regist: screen = NewScreen<RegistWindow>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_FirstLoad: screen = NewScreen<FirstLoadScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_Gallery: screen = NewScreen<GalleryScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_ParamChange: screen = NewScreen<ParamChangeScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_LeviMes: screen = NewScreen<LeviMesScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_LeviCaution: screen = NewScreen<LeviCautionScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_Loop: screen = NewScreen<LoopScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_Vote: screen = NewScreen<VoteScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_Yakukekka: screen = NewScreen<YakukekkaScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_MakeLoop: screen = NewScreen<MakeLoopScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_Move2: screen = NewScreen<MoveScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_Data: screen = NewScreen<DataScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_DataJoin: screen = NewScreen<DataJoinScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_DataDoctor: screen = NewScreen<DataDoctorScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_DataJoinSel: screen = NewScreen<DataJoinSelScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_DataEngineer: screen = NewScreen<DataEngineerScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_Info: screen = NewScreen<InfoScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_InfoR: screen = NewScreen<InfoRScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                case Setting.Screen.s_Unvisible: screen = NewScreen<UnvisibleScreen>(m_rs.baseScreenPrefab, layer, sortingOrder); break;
                default:
                    // Thrown before any screen is created, so the layer keeps its current screen.
                    throw new System.NotImplementedException("Setting.Screen." + screenType + " has no screen class");
            }
            SetScreen(screen, layer, b);
        }

        /// <summary>
        /// 作成済みのスクリーンをレイヤーに置きます（即時）。既にあるスクリーンは破棄します。
        /// </summary>
        public void SetScreen(Screen screen, uint layer, bool b = false)
        {
            // Any screen already on the layer is finalized and destroyed first, so placing a
            // screen on an occupied layer replaces it.
            RemoveScreen(layer);
            m_sb[layer] = screen;
            // The screen is registered in m_sb before InitializeGlm runs.
            screen.InitializeGlm(m_rs, this, m_glm);
        }

        private T NewScreen<T>(GameObject prefab, uint layer, int sortingOrder = -1, string screenName = null) where T : Screen
        {
            // Every screen canvas is created under ParentObj[0].
            GameObject go = Object.Instantiate(prefab, m_rs.ParentObj[0].transform);
            // 描画順はレイヤー番号（キャンバスの上限まで）
            go.GetComponent<Canvas>().sortingOrder = (sortingOrder < 0) ? Mathf.Min((int)layer, 32767) : sortingOrder;
            go.GetComponent<Canvas>().worldCamera = m_rs.mainCamera;
            // Example: a VoteScreen on layer 40 is named "VoteScreenCanvas40", and a fade screen
            // on layer 50001 becomes "FadeScreenCanvas50001".
            go.name = (screenName ?? typeof(T).Name) + "Canvas" + layer;
            return go.AddComponent<T>();
        }

        /// <summary>
        /// スクリーンを破棄します（即時）
        /// </summary>
        public void RemoveScreen(uint layer)
        {
            // Removing an empty layer does nothing.
            if (!m_sb.ContainsKey(layer))
            {
                return;
            }
            Screen screen = m_sb[layer];
            m_sb.Remove(layer);
            // Keeps MyUpdate from trying to remove a layer that is already gone, and from removing
            // a screen placed on it later.
            m_fadeOutScreen.Remove(layer);
            // The screen finalizes first, while it is still alive, and only then is its game
            // object destroyed.
            screen.MyFinalize();
            Object.Destroy(screen.gameObject);
        }

        /// <summary>
        /// スクリーンを破棄します（スクリプト）
        /// </summary>
        public void RemoveScreenInScript(uint layer)
        {
            // b = true, so the script after the removal runs in the same frame.
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                RemoveScreen(layer);
                return true;
            }, (float e) => true, true));
        }

        /// <summary>
        /// すべてのスクリーンを破棄します（即時）
        /// </summary>
        public void RemoveAllScreen()
        {
            foreach (uint layer in new List<uint>(m_sb.Keys))
            {
                RemoveScreen(layer);
            }
        }

        /// <summary>
        /// 単色スクリーンを置きます（即時）。色はRGBAを詰めた値（255で不透明の黒）
        /// </summary>
        public void SetColorScreen(uint color, uint layer, int sortingOrder = -1)
        {
            // Placed through SetScreen, so a screen already on this layer is replaced. The colour
            // is applied after InitializeGlm.
            ColorScreen screen = NewScreen<ColorScreen>(m_rs.baseScreenPrefab, layer, sortingOrder);
            SetScreen(screen, layer);
            // Unpacked as RGBA from high byte to low. Example: 255u gives R = G = B = 0 and A = 1,
            // opaque black; 0xFF0000FF gives opaque red.
            screen.color.color = new Color((color >> 24 & 0xff) / 255.0f, (color >> 16 & 0xff) / 255.0f, (color >> 8 & 0xff) / 255.0f, (color & 0xff) / 255.0f);
        }

        // スクリーンの見た目だけを複製します
        private void CopyScreenImage(Screen src, Screen dst)
        {
            // The whole object tree of the source is cloned under the destination, so the copy
            // shows what the source currently shows.
            GameObject copy = Object.Instantiate(src.gameObject, dst.transform);
            copy.name = src.gameObject.name + "Copy";
            // The Screen component is stripped from the copy so that only its visuals remain, not
            // a second live screen.
            Object.Destroy(copy.GetComponent<Screen>());
        }

        /// <summary>
        /// 指定スクリーンの写しをフェード用スクリーンに置き、フェードアウトさせます（スクリプト）
        /// b2: 指定スクリーンをフェード用スクリーンに移す（元のレイヤーから外す）
        /// b3: 写したあと指定スクリーンを破棄する
        /// b4: フェードが終わったらフェード用スクリーンを外す
        /// </summary>
        public void SetFadeScreen(List<uint> screenList, uint fadeLayer, float sec, int type = 0, bool b2 = false, bool b3 = true, bool b4 = true)
        {
            // Runs in a single frame (endFunc true, b = true), so the fade only starts here; use
            // WaitFade to hold the queue until it ends.
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                Screen fadeScreen = NewScreen<Screen>(m_rs.baseScreenPrefab, fadeLayer, -1, "FadeScreen");
                // A screen already on fadeLayer is replaced first.
                SetScreen(fadeScreen, fadeLayer);
                foreach (uint layer in screenList)
                {
                    // The fade layer itself and layers that hold no screen are skipped.
                    if (layer == fadeLayer || !m_sb.ContainsKey(layer))
                    {
                        continue;
                    }
                    CopyScreenImage(m_sb[layer], fadeScreen);
                    // With the default b3 = true every copied source is removed. Only when b2 and
                    // b3 are both false do the sources stay beside their copies. Example: the slot
                    // window's cancel copies layers 100 and 200 onto 400 and removes both.
                    if (b2 || b3)
                    {
                        RemoveScreen(layer);
                    }
                }
                // The fade length is sec seconds; type is passed through unchanged.
                fadeScreen.SetFade(sec, 0.0f, type, 1.0f);
                if (b4)
                {
                    // Without b4 the fade screen stays on its layer after the fade until something
                    // removes it, for example WaitFade with visible_fadeout.
                    m_fadeOutScreen[fadeLayer] = fadeScreen;
                }
                return true;
            }, (float e) => true, true));
        }

        /// <summary>
        /// フェード用スクリーンが完了するまで待ちます（スクリプト）
        /// visible_fadeout: 消えきったスクリーンを外す
        /// </summary>
        public void WaitFade(List<uint> screenList, bool wait = false, bool visible_fadeout = true)
        {
            // mainFunc does nothing; the wait flag becomes this script's b.
            scriptQueue.Enqueue(new Script((float e) => true, delegate (float e)
            {
                foreach (uint layer in screenList)
                {
                    // Layers that hold no screen count as finished, so waiting on an already
                    // removed layer does not block.
                    if (m_sb.ContainsKey(layer) && m_sb[layer].m_isFading)
                    {
                        return false;
                    }
                }
                // Runs only after every listed layer has stopped fading, and removes those whose
                // alpha coefficient has reached 0 or below. Layers left visible stay in place.
                if (visible_fadeout)
                {
                    foreach (uint layer in screenList)
                    {
                        if (m_sb.ContainsKey(layer) && m_sb[layer].GetAlphaCoeff() <= 0.0f)
                        {
                            RemoveScreen(layer);
                        }
                    }
                }
                return true;
            }, wait));
        }

        /// <summary>
        /// 指定スクリーンの写しを別のレイヤーに置きます（スクリプト）
        /// </summary>
        public void SetCopyScreen(List<uint> screenList, uint layer, bool b = false)
        {
            // Unlike SetFadeScreen, the sources are never removed and no fade is started; the
            // target layer itself is skipped.
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                Screen copyScreen = NewScreen<Screen>(m_rs.baseScreenPrefab, layer, -1, "CopyScreen");
                SetScreen(copyScreen, layer);
                foreach (uint id in screenList)
                {
                    if (id != layer && m_sb.ContainsKey(id))
                    {
                        CopyScreenImage(m_sb[id], copyScreen);
                    }
                }
                return true;
            }, (float e) => true, b));
        }

        /// <summary>
        /// スプライトの表示を切り替えます（スクリプト）
        /// </summary>
        public void SetVisible(uint layer, int key, bool visibility = true)
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                // m_sb[layer] is looked up when the script runs, not when it is queued, so the
                // layer and sprite key must exist at that time or the lookup throws.
                m_sb[layer].m_spriteMap[(uint)key].SetVisible(visibility);
                return true;
            }, (float e) => true, true));
        }

        /// <summary>
        /// ダイアログを表示し、選択されたら閉じます（スクリプト）。選択結果は select[0]
        /// </summary>
        public void SetDialogScreen(uint layer, string message, int type = 1, bool b = false)
        {
            // b = false, so after the dialog is answered the rest of the queue waits until the
            // next frame.
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                YesNoDialogScreen dialog = NewScreen<YesNoDialogScreen>(m_rs.baseScreenPrefab, layer);
                SetScreen(dialog, layer);
                // The message is set after SetScreen, so the screen has already been initialized
                // when SetDialogMessage uses its resource manager.
                dialog.SetDialogMessage(message, type, b);
                return true;
            }, delegate (float e)
            {
                // The script finishes on the first frame in which select[0] is 0 or above; the
                // dialog is removed here, and the answer stays in select[0] for the next scripts.
                if (select[0] >= 0)
                {
                    RemoveScreen(layer);
                    return true;
                }
                return false;
            }, false));
        }

        /// <summary>
        /// オートセーブ（スクリプト）。セーブが終わるまで待ちます。
        /// </summary>
        public void AutoSave(uint layer)
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                SetScreen(NewScreen<AutoSaveScreen>(m_rs.baseScreenPrefab, layer), layer);
                return true;
            }, delegate (float e)
            {
                // A layer that no longer holds a screen also counts as a finished save, so the
                // script cannot wait forever on a removed screen.
                if (!m_sb.ContainsKey(layer) || m_sb[layer].IsFinished())
                {
                    RemoveScreen(layer);
                    return true;
                }
                return false;
            }, false));
        }

        /// <summary>
        /// 情報更新メッセージを表示し、決定で閉じます（スクリプト）
        /// </summary>
        public void ShowInfoUpdateMes(string message, uint layer, int type = 0, bool b = false)
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                InfoUpdateMesScreen screen = NewScreen<InfoUpdateMesScreen>(m_rs.baseScreenPrefab, layer);
                SetScreen(screen, layer);
                screen.SetText("mes", message);
                return true;
            }, delegate (float e)
            {
                // Because endFunc is first called in the same RunScript call as mainFunc, a press
                // in the frame the script starts already closes the message.
                if (m_controllerContext.IsButtonPressed(ControllerContext.kButtonCircle) || m_controllerContext.IsMouseEnterPressed())
                {
                    RemoveScreen(layer);
                    return true;
                }
                return false;
            }, b));
        }

        /// <summary>
        /// 選択結果を取得します（-1は未選択）
        /// </summary>
        public int GetSelect(int slot = 0)
        {
            // slot must be from 0 to 8, the length of select.
            return select[slot];
        }

        ////--------------------
        ////待ち・ロード
        ////--------------------

        /// <summary>
        /// 指定秒数待ちます（スクリプト）
        /// </summary>
        public void WaitSec(float sec, bool u = false)
        {
            // Captured by both delegates, so each WaitSec call has its own counter; mainFunc
            // resets it when the script starts.
            float waitSec = 0.0f;
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                waitSec = 0.0f;
                return true;
            }, delegate (float e)
            {
                // Counts Time.deltaTime rather than the ellapseSec passed in. Example: sec = 0.5
                // at 60 frames per second ends after about 30 frames, the first of them counted in
                // the starting frame.
                waitSec += Time.deltaTime;
                return waitSec >= sec;
            }, u));
        }

        /// <summary>
        /// ロードの完了を待ちます（スクリプト）
        /// </summary>
        public void WaitLoad()
        {
            // Finishes once the loader thread reports completion; b = true lets the scripts after
            // it run in the same frame.
            scriptQueue.Enqueue(new Script((float e) => true, (float e) => loaderThread.IsCompleted(), true));
        }

        /// <summary>
        /// Loads from the script queue, in the frame the queue reaches it, and moves on at once.
        /// </summary>
        public void LoadTexture(string name)
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                m_rs.LoadTexture(name);
                return true;
            }, (float e) => true, true));
        }

        /// <summary>
        /// Released in queue order, so it can follow fades and waits that still use the texture.
        /// </summary>
        public void UnloadTexture(string name)
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                m_rs.UnloadTexture(name);
                return true;
            }, (float e) => true, true));
        }

        /// <summary>
        /// Despite the name, this loads voice data through the resource manager.
        /// </summary>
        public void LoadSound(string name)
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                m_rs.LoadVoiceData(name);
                return true;
            }, (float e) => true, true));
        }

        /// <summary>
        /// Counterpart of LoadSound; it releases voice data in queue order.
        /// </summary>
        public void UnloadSound(string name)
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                m_rs.UnloadVoiceData(name);
                return true;
            }, (float e) => true, true));
        }

        /// <summary>
        /// ローダーのロード状態に応じて読み込みます（SimpleThreadで実行）
        /// </summary>
        public static IEnumerator LoaderThreadEntry(ResourceLoader pArgBlock)
        {
            // LoadSlotScreen sets the loader to ls_Game, starts this entry on loaderThread, then
            // queues WaitLoad to wait for it.
            ResourceLoader obj = pArgBlock;
            // メインスレッドを止めない
            yield return null;
            // Chooses what to load from the state the loader was initialized with.
            switch (obj.loadState)
            {
                case ResourceLoader.LoadState.ls_All:
                    yield return obj.LoadAll();
                    break;
                case ResourceLoader.LoadState.ls_Menu:
                    yield return obj.Load1st();
                    break;
                case ResourceLoader.LoadState.ls_Game:
                    yield return obj.Load2nd();
                    break;
                case ResourceLoader.LoadState.ls_Texture:
                    yield return obj.LoadTextureInThread();
                    break;
                case ResourceLoader.LoadState.ls_Sound:
                    yield return obj.LoadSoundInThread();
                    break;
                // Any other state loads nothing, and the routine ends right away.
                default:
                    break;
            }
        }

        /// <summary>
        /// テクスチャのみ読み込みます（SimpleThreadで実行）
        /// </summary>
        public static IEnumerator LoaderTextureEntry(ResourceLoader pArgBlock)
        {
            // Skips the loadState dispatch and always takes the texture path.
            ResourceLoader obj = pArgBlock;
            // メインスレッドを止めない
            yield return null;
            yield return obj.LoadTextureInThread();
        }

        ////--------------------
        ////サウンド
        ////--------------------

        public void PlayBgmInScript(string name, float fadeInTime = 0.0f, float volume = 1.0f, int target = -1, bool loop = true)
        {
            // Starts playback in queue order rather than at the time of the call.
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                m_sm.PlayBgm(name, fadeInTime, volume, target, loop);
                return true;
            }, (float e) => true, true));
        }

        /// <summary>
        /// BGMのフェード（スクリプト）。startVolが負なら現在の音量から、b2はフェードアウト終了時に停止するかどうか
        /// </summary>
        public void FadeBgmInScript(float startVol = -1.0f, float lastVol = 0.0f, float fid = 1.0f, bool b2 = false, int target = -1)
        {
            // Applied when the queue reaches it; LoadSlotScreen uses it to fade the music to 0
            // over 0.5 seconds before its own fade scripts.
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                m_sm.FadeBgm(startVol, lastVol, fid, b2, target);
                return true;
            }, (float e) => true, true));
        }

        public void StopBgmInScript(int target = -1, bool isOld = false)
        {
            // The stop happens in queue order, after the scripts queued before it.
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                m_sm.StopBgm(target, isOld);
                return true;
            }, (float e) => true, true));
        }

        public void PlaySeInScript(string name, float volume = 1.0f)
        {
            // Queued, so the sound plays in step with the scripts around it; screens that react to
            // input call PlaySe directly.
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                m_sm.PlaySe(name, volume);
                return true;
            }, (float e) => true, true));
        }

        public void StopAllSeInScript()
        {
            // Stops every sound effect once the queue reaches it.
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                m_sm.StopAllSe();
                return true;
            }, (float e) => true, true));
        }
    }
}
