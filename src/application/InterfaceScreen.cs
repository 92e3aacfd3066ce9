/*
 * Runs the conversation window frame by frame: SetInterface opens it for a speaker and a target,
 * HideInterface closes it, and clearing the text areas is what sends lines to the message log.
 * MyUpdate shows the next arrow once a quest line has finished and turns a decide press into
 * mydata.forwardNext. While GameData holds selectable actions, select[0] is negative and the
 * script queue is empty, it builds and moves a choice list and writes the picked index to
 * select[0]. It also opens the info, data and hide overlays on layers 45000 to 45003 from the
 * shoulder, square and cross buttons.
 */
using baseEffect.graphics;
using coreSystem;
using gnosia;
using resource;
using sce.SampleUtil.Input;
using setting;
using systemService.trophy;
using UnityEngine;

namespace application
{
    /// <summary>
    /// 会話ウィンドウ（レイヤー50）
    /// 本文のテキストエリア "test" と話者の名前 "name"、話者の名札、話しかける相手の札を持ちます。
    /// 本文と名前はテキストエリアのlogTypeでメッセージログに残ります。
    /// プレイヤーの選択待ちの間は、選べるコマンドか相手の一覧 "acList" とカーソルを出します。
    /// </summary>
    public class InterfaceScreen : Screen
    {
        // スプライトキー
        private const uint WINDOW = 0;
        /// <summary>
        /// At most one of the three name plates is visible; SetInterface chooses it.
        /// </summary>
        private const uint NAME_HUMAN = 10;
        private const uint NAME_GNOSIA = 11;
        private const uint NAME_LEVI = 12;
        /// <summary>
        /// Rebuilt on every SetInterface call and removed first if present.
        /// </summary>
        private const uint TELLING = 20;
        private const uint ARROW = 30;
        /// <summary>
        /// Moves 40 px per entry, matching the acList line height.
        /// </summary>
        private const uint AC_CURSOR = 40;

        // 本文1行の文字数（Setting.languageで引く）
        private readonly int[] length = new int[3] { 30, 70, 30 };

        private GameData mydata;

        // 読み終わったら次へ進む矢印を出す
        private bool isQuest;

        // 取消を押している間ウィンドウを隠す（レイヤー45003のUnvisibleScreenがある間）
        private bool isHidden;

        // 選んでいるコマンドか相手（actionsCanSelectの位置）
        private int selectAc;

        // 情報・データの下敷き（レイヤー45000、黒の3/4）
        private const uint COVER = 192;

        public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
        {
            Initialize(resourceManager, scriptParser);
            gameObject.SetActive(true);
            mydata = gameLogManager.m_saveDataManager.m_gameData;

            SetPackedTexture(0, transform, "interface", "window_messege", WINDOW, 100, new Vector2(14f, 394f));
            SetPackedTexture(0, transform, "interface", "name_human", NAME_HUMAN, 100, new Vector2(14f, 322f));
            SetPackedTexture(0, transform, "interface", "name_gnosia", NAME_GNOSIA, 100, new Vector2(14f, 322f));
            SetPackedTexture(0, transform, "interface", "name_levi", NAME_LEVI, 100, new Vector2(14f, 322f));
            SetPackedTexture(0, transform, "interface", "yajirushi", ARROW, 100, new Vector2(924f, 500f));
            SetPackedTexture(0, transform, "menu_acList", "menu_acList_cursor", AC_CURSOR, 100, new Vector2(80f, 33f));

            // 本文は名前より先に登録する（破棄のとき本文が名前と一緒にログへ送られる）
            // 表示速度は設定のメッセージ速度（100で最速）
            TextArea textArea = Object.Instantiate(m_resourceManager.textAreaPrefab, transform);
            textArea.name = "testTextArea";
            // Characters per line come from the language: 30 for languages 0 and 2, 70 for 1. A
            // speed of 60 passes 40, and 100 or more passes 1 instead of 0.
            SetTextArea(textArea, "test", length[Setting.language], 3, 36, new Vector2(60f, 418f), (mydata.pf_msgSpeed < 100) ? 100 - (int)mydata.pf_msgSpeed : 1, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Left);
            textArea.logType = (int)messageLogType.messageLogType_Text;
            textArea = Object.Instantiate(m_resourceManager.textAreaPrefab, transform);
            textArea.name = "nameTextArea";
            SetTextArea(textArea, "name", 20, 1, 40, new Vector2(40f, 352f), 0, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Left);
            textArea.logType = (int)messageLogType.messageLogType_Name;
            // プレイヤーが選ぶコマンドか相手の一覧（1行に1つ）
            textArea = Object.Instantiate(m_resourceManager.textAreaPrefab, transform);
            textArea.name = "acListTextArea";
            // Up to 16 entries, each 40 px high, starting where the cursor starts.
            SetTextArea(textArea, "acList", 40, 16, 40, new Vector2(100f, 40f), 0, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Left);
            textArea.SetVisible(false);

            // Hides every sprite created above and clears and hides both text areas, so the window
            // starts closed.
            HideInterface();
            return 1;
        }

        public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered = false)
        {
            base.MyUpdate(ellapseSec, controllerContext, covered);
            TextArea textArea = m_textAreaMap["test"];
            // Recomputed every frame, so the arrow stays hidden while text is still typing or the
            // area is empty.
            m_spriteMap[ARROW].SetVisible(isQuest && textArea.visible && textArea.strList.Count > 0 && textArea.Finished());
            // 矢印が出ている間の決定で、待っているシナリオを次へ進める
            if (!covered && m_spriteMap[ARROW].GetVisible() && m_scriptParser.scriptQueue.Count == 0 && (controllerContext.IsButtonPressed(ControllerContext.kButtonCircle) || controllerContext.IsMouseEnterPressed()))
            {
                mydata.forwardNext = true;
            }
            // Once the screen on layer 45003 has gone, the window's full alpha is restored.
            if (isHidden && !m_scriptParser.m_sb.ContainsKey(45003))
            {
                isHidden = false;
                SetAlphaCoeff(1f);
            }
            // プレイヤーの選択待ち（スクリプトが空）の間、コマンド（-1の何もしないは空行）か相手の一覧を出し、決定で選んだ位置をselect[0]に入れる
            TextArea acList = m_textAreaMap["acList"];
            bool choosing = mydata.actionsCanSelect.Count > 0 && m_scriptParser.select[0] < 0 && m_scriptParser.scriptQueue.Count == 0;
            // The list text is built only on the frame the list turns visible, once for each
            // choice.
            if (choosing && !acList.visible)
            {
                string list = "";
                for (int n = 0; n < mydata.actionsCanSelect.Count; n++)
                {
                    int k = mydata.actionsCanSelect[n];
                    // When actionDoIt.id is set, entries are crew indices named through CharaId;
                    // otherwise they index mydata.actions and take the name of the action in its
                    // scenario.
                    list += ((n > 0) ? "\n" : "") + ((mydata.actionDoIt.id >= 0) ? Data.Chara[CharaId(k)].name : (k >= 0) ? Data.Scenario[mydata.actions[k].scenarioNum].actions[mydata.actions[k].id].name : "");
                }
                SetText("acList", list, false, false);
                selectAc = 0;
                m_spriteMap[AC_CURSOR].SetDisplayOffset(new Vector2(80f, 33f));
            }
            else if (choosing && !covered)
            {
                int num = selectAc;
                // The double modulo keeps the index in range: with 3 entries, moving up from 0
                // gives (-1 % 3 + 3) % 3 = 2.
                selectAc = ((selectAc + util.Util.IsMenuUpDown(controllerContext, 30, 8)) % mydata.actionsCanSelect.Count + mydata.actionsCanSelect.Count) % mydata.actionsCanSelect.Count;
                if (num != selectAc)
                {
                    m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
                    m_spriteMap[AC_CURSOR].SetDisplayOffset(new Vector2(80f, 33f + 40f * selectAc));
                }
                else if (controllerContext.IsButtonPressed(ControllerContext.kButtonCircle) || controllerContext.IsMouseEnterPressed())
                {
                    m_scriptParser.m_sm.PlaySe("se_select", 1f);
                    // With select[0] no longer negative, choosing stays false on later frames too.
                    m_scriptParser.select[0] = selectAc;
                    // Cleared so the list and the cursor hide on this same frame.
                    choosing = false;
                }
            }
            if (acList.visible != choosing)
            {
                acList.SetVisible(choosing);
            }
            m_spriteMap[AC_CURSOR].SetVisible(choosing);
            // The overlays open only once madeData is set.
            if (!covered && mydata.madeData)
            {
                // 押している間だけ乗員の状態（StatusView）と役職の設定（SettingView）を出す。スクリプトは止まる
                if (controllerContext.IsButtonPressed(ControllerContext.kButtonL))
                {
                    m_scriptParser.SetColorScreen(COVER, 45000);
                    m_scriptParser.SetScreen(Setting.Screen.s_Info, 45001);
                }
                else if (controllerContext.IsButtonPressed(ControllerContext.kButtonR))
                {
                    m_scriptParser.SetColorScreen(COVER, 45000);
                    m_scriptParser.SetScreen(Setting.Screen.s_InfoR, 45001);
                }
                // データはプレイヤーの選択待ち（スクリプトが空）のときに開く
                else if (controllerContext.IsButtonPressed(ControllerContext.kButtonSquare) && m_scriptParser.scriptQueue.Count == 0 && mydata.actionsCanSelect.Count > 0)
                {
                    m_scriptParser.m_sm.PlaySe("se_select", 1f);
                    // The data sheets are loaded before the data screen opens.
                    m_resourceManager.LoadTexture("data_all");
                    m_resourceManager.LoadTexture("data");
                    m_scriptParser.SetColorScreen(COVER, 45000);
                    m_scriptParser.SetScreen(Setting.Screen.s_Data, 45001);
                }
                else if (controllerContext.IsButtonPressed(ControllerContext.kButtonCross) && textArea.visible)
                {
                    // Only while the text is visible; the window stays at alpha 0 until the 45003
                    // screen is gone.
                    m_scriptParser.SetScreen(Setting.Screen.s_Unvisible, 45003);
                    isHidden = true;
                    SetAlphaCoeff(0f);
                }
            }
            return 1;
        }

        /// <summary>
        /// ウィンドウを開き、話者（-2はLeVi、-1は話者なし）の名札と相手（-1はなし）の札を出します
        /// </summary>
        public void SetInterface(int main, int tgt, bool isPopup, bool isQuest)
        {
            // 前の台詞を前の話者の名前と一緒にメッセージログへ送る
            m_textAreaMap["test"].ClearText();
            m_textAreaMap["test"].SetVisible(true);
            m_spriteMap[WINDOW].SetVisible(true);

            // 名札：LeVi、主人公がグノーシアと知っている相手、それ以外
            bool gnosia = main > 0 && mydata.chara[0].knowledge != null && main < mydata.chara[0].knowledge.Count && mydata.chara[0].knowledge[main] == Setting.Yakuwari.y_Jinro;
            // Speaker -2 shows only LeVi's plate, and -1 shows no plate at all.
            m_spriteMap[NAME_LEVI].SetVisible(main == -2);
            m_spriteMap[NAME_GNOSIA].SetVisible(gnosia);
            m_spriteMap[NAME_HUMAN].SetVisible(main >= 0 && !gnosia);
            m_textAreaMap["name"].SetVisible(true);
            if (main >= 0)
            {
                // A null name is shown as empty.
                SetText("name", Data.Chara[CharaId(main)].name ?? "");
            }
            else
            {
                m_textAreaMap["name"].ClearText();
            }

            // 相手の札（主人公は色ごとの札）
            if (m_spriteMap.ContainsKey(TELLING))
            {
                RemoveTexture(TELLING);
            }
            if (tgt >= 0)
            {
                int id = CharaId(tgt);
                // The protagonist (id 0) uses the plate for their takashiColor; everyone else uses
                // their character id.
                SetPackedTexture(0, transform, "interface", (id == 0) ? "charaTelling_0_" + mydata.baseData.takashiColor : "charaTelling_" + id, TELLING, 100, new Vector2(300f, 336f));
                m_spriteMap[TELLING].SetVisible(true);
            }

            this.isQuest = isQuest;
            if (isPopup)
            {
                // Only popups fade in, over 0.1 seconds; other openings appear at once.
                SetFadeIn(0.1f);
            }
        }

        // 乗員の番号からキャラID（乗員が決まる前は番号のまま。0は主人公）
        private int CharaId(int person)
        {
            // Indices beyond the crew list are returned unchanged.
            return (person < mydata.chara.Count) ? mydata.chara[person].id : person;
        }

        /// <summary>
        /// ウィンドウを閉じます。残っていた台詞は名前と一緒にメッセージログへ送られます
        /// </summary>
        public void HideInterface()
        {
            m_textAreaMap["test"].ClearText();
            m_textAreaMap["name"].ClearText();
            m_textAreaMap["test"].SetVisible(false);
            m_textAreaMap["name"].SetVisible(false);
            // Every sprite is hidden, including the target plate and the choice cursor.
            foreach (Sprite2dEffectArg sprite in m_spriteMap.Values)
            {
                sprite.SetVisible(false);
            }
            // Keeps the arrow hidden until the next quest line.
            isQuest = false;
        }
    }
}
