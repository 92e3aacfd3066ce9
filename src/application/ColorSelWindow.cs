/*
 * Shows a four-by-three grid of color swatches, moves a cursor over it with directional input or
 * the mouse, and reports the result in the script parser's select array. InitializeGlm clears the
 * select slots, puts the cursor on the saved color and builds one invisible hit area per cell with
 * pointer callbacks. Those callbacks only move the cursor and set flags. MyUpdate runs each frame
 * and turns buttons or a recorded click into select[0]: the cell index plus one on confirm, 0 on
 * cancel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace application
{
    public class ColorSelWindow : Screen
    {
        public override int InitializeGlm(resource.ResourceManager resourceManager, coreSystem.ScriptParser scriptParser, systemService.trophy.GameLogManager gameLogManager)
        {
            base.Initialize(resourceManager, scriptParser, true);
            base.gameObject.SetActive(true);
            this.coverOther = true;
            this.mydata = gameLogManager.m_saveDataManager.m_gameData;
            // Sets slots 0 to 8 to -1 before any choice; select[0] is overwritten later on confirm
            // or cancel.
            for (int i = 0; i < 9; i++)
            {
                this.m_scriptParser.select[i] = -1;
            }
            // Splits the saved index into a grid cell: takashiColor 6 gives column 2, row 1, so
            // the cursor lands at (523 + 92*2, 158 + 114*1) = (707, 272).
            this.selectX = this.mydata.baseData.takashiColor % 4;
            this.selectY = this.mydata.baseData.takashiColor / 4;
            this.SetPackedTexture(0, base.transform, "entry", "window_color", 0U, 100U, new Vector2?(new Vector2(240f, 96f)), null, null, false);
            // Sprite 100 is the cursor. MyUpdate and SelectTarget repeat this same position
            // formula, so all three must change together.
            this.SetPackedTexture(0, base.transform, "entry", "cursor_color2", 100U, 100U, new Vector2?(new Vector2(523f + 92f * (float)this.selectX, 158f + 114f * (float)this.selectY)), null, null, false);
            this.m_spriteMap[0U].SetVisible(true);
            this.m_spriteMap[100U].SetRaycastTarget(false);
            this.m_spriteMap[100U].SetVisible(true);
            this.isEnter = false;
            this.isOnPoint = false;
            this.EventButtonInit();
            this.isMouseEnable = true;
            this.isScreenEnd = false;
            return 1;
        }

        public override int MyUpdate(float ellapseSec, sce.SampleUtil.Input.ControllerContext controllerContext, bool covered = false)
        {
            base.MyUpdate(ellapseSec, controllerContext, false);
            if (covered)
            {
                // While another screen covers this one, pointer input is off, so a hidden hover
                // or click cannot change or resubmit the choice.
                this.isMouseEnable = false;
            }
            else
            {
                // Confirm comes from Circle, from a click recorded by EnterSelect, or from a
                // mouse-enter press while isOnPoint is false. Clearing isEnter first uses up the
                // click so it cannot confirm twice.
                if (controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonCircle) || this.isEnter || (!this.isOnPoint && controllerContext.IsMouseEnterPressed()))
                {
                    this.isEnter = false;
                    this.m_scriptParser.m_sm.PlaySe("se_select", 1f);
                    // Encodes the cell as 1 to 12 so that 0 stays free for cancel: column 3, row 2
                    // gives 3 + 8 + 1 = 12.
                    this.m_scriptParser.select[0] = this.selectX + this.selectY * 4 + 1;
                    base.NotifyFinish(0f, 0, false);
                    this.isScreenEnd = true;
                }
                else if (controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonCross))
                {
                    this.m_scriptParser.select[0] = 0;
                    this.m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
                    base.NotifyFinish(0f, 0, false);
                    this.isScreenEnd = true;
                }
                else
                {
                    // Adding 4 or 3 before the modulo keeps a step of -1 from going negative, so
                    // moving left from column 0 gives (-1 + 0 + 4) % 4 = 3. Sound and cursor
                    // update only when the index really changed.
                    int num = this.selectX + this.selectY * 4;
                    this.selectX = (util.Util.IsMenuLeftRight(controllerContext, 30, 8) + this.selectX + 4) % 4;
                    this.selectY = (util.Util.IsMenuUpDown(controllerContext, 30, 8) + this.selectY + 3) % 3;
                    if (num != this.selectX + this.selectY * 4)
                    {
                        this.m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
                        this.m_spriteMap[100U].SetDisplayOffsetX(523f + 92f * (float)this.selectX);
                        this.m_spriteMap[100U].SetDisplayOffsetY(158f + 114f * (float)this.selectY);
                    }
                }
                this.isMouseEnable = true;
            }
            return 1;
        }

        public override int MyFinalize()
        {
            // Destroying the GameObject also removes the hit areas, which were created as its
            // children.
            base.gameObject.SetActive(false);
            base.MyFinalize();
            UnityEngine.Object.Destroy(base.gameObject);
            return 1;
        }

        private void EventButtonInit()
        {
            // The names only label the hit-area objects. They are read as i + j * 4, matching the
            // select encoding.
            string[] array = new string[]
            {
                "Red",
                "Orange",
                "Yellow",
                "Y-Green",
                "Green",
                "L-Blue",
                "Blue",
                "Purple",
                "Pink",
                "Brown",
                "Black",
                "White"
            };
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    GameObject go = new GameObject("btnEvent" + array[i + j * 4]);
                    Image image = go.AddComponent<Image>();
                    image.color = Color.clear;
                    RectTransform rectTransform = image.rectTransform;
                    rectTransform.SetParent(base.transform);
                    rectTransform.sizeDelta = this.m_spriteMap[100U].GetRectTransform().sizeDelta;
                    rectTransform.anchorMax = new Vector2(0f, 1f);
                    rectTransform.anchorMin = new Vector2(0f, 1f);
                    rectTransform.pivot = new Vector2(0f, 1f);
                    // Each hit area takes the cursor's size and a top-left anchor. Y is negated
                    // and the position is scaled by 4/3, so cell (0,0) sits at about (697.3,
                    // -210.7).
                    rectTransform.anchoredPosition3D = new Vector2(523f + 92f * (float)i, (158f + 114f * (float)j) * -1f) / 3f * 4f;
                    this.SetEventTrigger(ref go, i, j);
                }
            }
        }

        private void SetEventTrigger(ref GameObject button, int selx, int sely)
        {
            // Builds three entries: enter moves the cursor, down records a click, and exit clears
            // isOnPoint. selx and sely are per-call parameters, so each closure keeps its own
            // cell.
            EventTrigger eventTrigger = button.AddComponent<EventTrigger>();
            eventTrigger.triggers = new List<EventTrigger.Entry>();
            EventTrigger.Entry item = new EventTrigger.Entry();
            item.eventID = EventTriggerType.PointerEnter;
            item.callback.AddListener(delegate (BaseEventData x)
            {
                this.SelectTarget(selx, sely);
            });
            eventTrigger.triggers.Add(item);
            item = new EventTrigger.Entry();
            item.eventID = EventTriggerType.PointerDown;
            item.callback.AddListener(delegate (BaseEventData x)
            {
                this.EnterSelect();
            });
            eventTrigger.triggers.Add(item);
            item = new EventTrigger.Entry();
            item.eventID = EventTriggerType.PointerExit;
            item.callback.AddListener(delegate (BaseEventData x)
            {
                this.PointerExit();
            });
            eventTrigger.triggers.Add(item);
        }


        /// <summary>
        /// isOnPoint is set even when the hovered cell is already selected. Only a real change
        /// plays the sound and moves the cursor.
        /// </summary>
        private void SelectTarget(int _selectX, int _selectY)
        {
            if (!this.isMouseEnable)
            {
                return;
            }
            this.isOnPoint = true;
            if (this.selectX != _selectX || this.selectY != _selectY)
            {
                this.selectX = _selectX;
                this.selectY = _selectY;
                this.m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
                this.m_spriteMap[100U].SetDisplayOffsetX(523f + 92f * (float)this.selectX);
                this.m_spriteMap[100U].SetDisplayOffsetY(158f + 114f * (float)this.selectY);
            }
        }

        private void EnterSelect()
        {
            if (!this.isMouseEnable)
            {
                return;
            }
            // PointerDown fires for any button, so this limits it to the left button. The confirm
            // itself waits for the next MyUpdate through isEnter.
            if (Input.GetMouseButtonDown(0))
            {
                this.isEnter = true;
            }
        }

        private void PointerExit()
        {
            if (!this.isMouseEnable)
            {
                return;
            }
            // With isOnPoint false, a mouse-enter press in MyUpdate can confirm again.
            this.isOnPoint = false;
        }

        /// <summary>
        /// Column of the cursor, 0 to 3.
        /// </summary>
        private int selectX;

        /// <summary>
        /// Row of the cursor, 0 to 2.
        /// </summary>
        private int selectY;

        private gnosia.GameData mydata;

        /// <summary>
        /// Set by a left click on a cell and cleared when MyUpdate confirms.
        /// </summary>
        private bool isEnter;

        /// <summary>
        /// True while the pointer is over a hit area.
        /// </summary>
        private bool isOnPoint;

        /// <summary>
        /// False while covered, which makes all three pointer callbacks return early. It is set
        /// back to true on each uncovered frame.
        /// </summary>
        private bool isMouseEnable;

        /// <summary>
        /// Set once confirm or cancel has called NotifyFinish.
        /// </summary>
        private bool isScreenEnd;
    }
}
