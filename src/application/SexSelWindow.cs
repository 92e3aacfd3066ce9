/*
 * Shows a window with three options and a cursor, and lets the player pick one by pad left/right
 * or mouse, writing the result to the script parser's select slot 0. InitializeGlm reads the
 * starting option from save data, places the window and cursor sprites, and adds three invisible
 * hit areas with pointer triggers. Those triggers only set fields (selectTgt, isEnter, isOnPoint),
 * which MyUpdate reads to confirm, cancel or move the cursor. isMouseEnable turns the pointer
 * callbacks off while the window is covered.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using coreSystem;
using gnosia;
using resource;
using setting;
using systemService.trophy;
using sce.SampleUtil.Input;
using util;

namespace application {
    public class SexSelWindow : Screen {
        /// <summary>
        /// Horizontal step between options, indexed by Setting.language; the cursor x is 520 +
        /// xdiff[language] * selectTgt, so language 1 with option 2 gives 520 + 250 = 770.
        /// </summary>
        float[] xdiff = new float[3] {
            83f, 125f, 83f
        };

        /// <summary>
        /// Highlighted option, 0 to 2.
        /// </summary>
        private int selectTgt;

        private GameData mydata;

        /// <summary>
        /// Set by a left-button press on a hit area and consumed by the next MyUpdate.
        /// </summary>
        private bool isEnter;

        /// <summary>
        /// True while the pointer is over a hit area.
        /// </summary>
        private bool isOnPoint;

        private bool isMouseEnable;

        private bool isScreenEnd;

        public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager) {
            base.Initialize(resourceManager, scriptParser, true);
            base.gameObject.SetActive(true);
            coverOther = true;
            mydata = gameLogManager.m_saveDataManager.m_gameData;
            // Resets all nine select slots to -1 so no earlier result is left behind.
            for (int i = 0; i < 9; i++) {
                m_scriptParser.select[i] = -1;
            }

            // The cursor starts on the saved value, which must lie in 0 to 2 to index the
            // positions.
            selectTgt = (int)mydata.baseData.takashiSex;
            SetPackedTexture(0, base.transform, "entry", "window_sex", 0U, 100U, new Vector2(470f, 95f));
            SetPackedTexture(0, base.transform, "entry", "cursor_sex2", 100U, 100U, new Vector2(520f + this.xdiff[Setting.language] * (float)selectTgt, 155f));
            m_spriteMap[0U].SetVisible(true);
            // Keeps the cursor sprite from taking pointer events meant for the hit areas.
            m_spriteMap[100U].SetRaycastTarget(false);
            m_spriteMap[100U].SetVisible(true);

            isEnter = false;
            isOnPoint = false;

            // マウスクリック用イベントの設定
            string[] btnName = { "btnMenEvent", "btnWomanEvent", "btnNBEvent" };
            for (int i = 0; i < 3; i++) {
                GameObject buttonObject = new GameObject(btnName[i]);
                Image button = buttonObject.AddComponent<Image>();
                button.color = Color.clear;
                RectTransform rt = button.rectTransform;
                // 親をセット
                rt.SetParent(transform);
                // サイズはカーソルの大きさ
                rt.sizeDelta = m_spriteMap[100U].GetRectTransform().sizeDelta;
                // position調整に使いやすいアンカーにしておく
                rt.anchorMax = new Vector2(0f, 1f);
                rt.anchorMin = new Vector2(0f, 1f);
                rt.pivot = new Vector2(0f, 1f);
                // ポジション
                rt.anchoredPosition3D = new Vector2(520f + xdiff[Setting.language] * i, -155f) / 3f * 4f;
                // イベントの追加
                SetEventTrigger(ref buttonObject, i);
            }
            isMouseEnable = true;
            isScreenEnd = false;
            return 1;
        }

        public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered = false)
        {
            // ウィンドウ同士の排他制御
            // 自分の担当外は上位クラス(自分の上に別の奴がいたら上の人が呼ばれる)から呼ぶ
            base.MyUpdate(ellapseSec, controllerContext, false);
            if (!covered) {
                // && binds tighter than ||, so a mouse-enter press confirms only when the pointer
                // is off the hit areas; a click on one confirms through isEnter instead.
                if (controllerContext.IsButtonPressed(ControllerContext.kButtonCircle) || isEnter || !isOnPoint && controllerContext.IsMouseEnterPressed() == true) {
                    isEnter = false;
                    m_scriptParser.m_sm.PlaySe("se_select", 1f);
                    // Options are stored as 1 to 3 so that 0 can mean cancel.
                    m_scriptParser.select[0] = selectTgt + 1;
                    NotifyFinish(0f, 0, false);
                    isScreenEnd = true;
                } else if (controllerContext.IsButtonPressed(ControllerContext.kButtonCross)) {
                    m_scriptParser.select[0] = 0;
                    m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
                    NotifyFinish(0f, 0, false);
                    isScreenEnd = true;
                } else {
                    int num = selectTgt;
                    // Adding 3 keeps n non-negative before the modulo, so a step of -1 from option
                    // 0 gives 2 and wraps to the last option.
                    int n = selectTgt + 3 + Util.IsMenuLeftRight(controllerContext, 30, 8);

                    selectTgt = n % 3;
                    if (num != selectTgt) {
                        m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
                        m_spriteMap[100U].SetDisplayOffsetX(520f + this.xdiff[Setting.language] * (float)selectTgt);
                    }
                }
                isMouseEnable = true;
            } else {
                // While covered, mouse events are ignored.
                isMouseEnable = false;
            }
            return 1;
        }
        /// <summary>
        /// Destroying the game object also removes the hit areas, which are its children.
        /// </summary>
        public override int MyFinalize()
        {
            base.gameObject.SetActive(false);
            base.MyFinalize();
            UnityEngine.Object.Destroy(base.gameObject);
            return 1;
        }

        /// <summary>
        /// Each call captures its own select value, so every hit area reports its own index.
        /// </summary>
        private void SetEventTrigger(ref GameObject button, int select) {
            EventTrigger trigger = button.AddComponent<EventTrigger>();
            trigger.triggers = new System.Collections.Generic.List<EventTrigger.Entry>();

            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerEnter;
            entry.callback.AddListener((x) => SelectTarget(select));
            trigger.triggers.Add(entry);

            entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerDown;
            entry.callback.AddListener((x) => EnterSelect());
            trigger.triggers.Add(entry);

            entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerExit;
            entry.callback.AddListener((x) => PointerExit());
            trigger.triggers.Add(entry);
        }

        /// <summary>
        /// Hovering moves the cursor, with a sound only when the option changes.
        /// </summary>
        private void SelectTarget(int _selectTgt) {
            if (!isMouseEnable) {
                return;
            }
            isOnPoint = true;
            if (selectTgt != _selectTgt) {
                selectTgt = _selectTgt;
                m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
                m_spriteMap[100U].SetDisplayOffsetX(520f + xdiff[Setting.language] * selectTgt);
            }
        }

        private void EnterSelect() {
            if(!isMouseEnable) {
                return;
            }
            // Only a left-button press counts as confirming.
            if (Input.GetMouseButtonDown(0)) {
                isEnter = true;
            }
        }

        private void PointerExit() {
            if (!isMouseEnable) {
                return;
            }
            isOnPoint = false;
        }
    }
}
