/*
 * Builds a character data menu from the save data: a grid of icons, five rows per column, for
 * every listed character whose personFromId entry is positive, with each column's names drawn
 * beside it. InitializeGlm lays out the sprites, text areas and pointer triggers. MyUpdate then
 * runs each frame to move the cursor and to confirm, go back or close. Pointer callbacks only set
 * flags (isDicision, isBack, isClose) or move the selection, and MyUpdate acts on those flags in
 * its next pass. isMouseEnable keeps the callbacks inert until MyUpdate has run once while the
 * screen is uncovered and no script is queued.
 */
using System;
using System.Collections.Generic;
using coreSystem;
using gnosia;
using resource;
using setting;
using systemService.trophy;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace application
{
	internal class DataJoinSelScreen : Screen
	{
		/// <summary>
		/// Restores the last choice from select slot 7 and builds the grid; returns 1. selectX and
		/// selectY are derived with maxY set to 5, before maxY can shrink.
		/// </summary>
		public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
		{
			base.Initialize(resourceManager, scriptParser, false);
			this.mydata = gameLogManager.m_saveDataManager.m_gameData;
			this.coverOther = true;
			this.selectTgt = this.m_scriptParser.GetSelect(7);
			this.maxY = 5;
			if (this.selectTgt < 0)
			{
				this.selectTgt = 0;
			}
			// Column-major layout: selectTgt 7 gives selectX 1 and selectY 2.
			this.selectX = this.selectTgt / this.maxY;
			this.selectY = this.selectTgt % this.maxY;
			base.SetPackedTexture(0, base.transform, "data_all", "data_window", 0U, 100U, new Vector2?(new Vector2(21f, 26f)), null, null, false);
			this.m_spriteMap[0U].SetVisible(true);
			base.SetPackedTexture(0, base.transform, "data_join", "data_chara_title", 500U, 100U, new Vector2?(new Vector2(0f, 0f)), null, null, false);
			this.m_spriteMap[500U].SetVisible(true);
			base.SetPackedTexture(0, base.transform, "interface", "action_dataClose", 5000U, 100U, new Vector2?(new Vector2(839f, 13f)), null, null, false);
			base.SetPackedTexture(0, base.transform, "interface", "action_back_one", 5002U, 100U, new Vector2?(new Vector2(839f, 429f)), null, null, false);
			// Reads Setting.charaIdList[0] to [13] and keeps only positive personFromId values.
			// idList holds those values, which later index mydata.chara.
			for (int i = 1; i < 15; i++)
			{
				int num = (int)this.mydata.personFromId[Setting.charaIdList[i - 1]];
				if (num > 0)
				{
					this.idList.Add(num);
				}
			}
			this.maxKouho = this.idList.Count;
			// Column count rounded up: 12 icons give (11 / 5) + 1 = 3 columns.
			this.maxX = (this.maxKouho - 1) / this.maxY + 1;
			// With fewer icons than five, the rows shrink so vertical wrapping stays inside the
			// list.
			if (this.maxKouho < this.maxY)
			{
				this.maxY = this.maxKouho;
			}
			// One name string per column, filled by the icon loop below.
			List<string> list = new List<string>();
			int num2 = (this.idList.Count - 1) / this.maxY + 1;
			for (int j = 0; j < num2; j++)
			{
				list.Add("");
			}
			int num3 = 0;
			for (int k = 0; k < (this.maxKouho - 1) / this.maxY + 1; k++)
			{
				TextArea textArea = UnityEngine.Object.Instantiate<TextArea>(this.m_resourceManager.textAreaPrefab, base.transform);
				textArea.name = "namelistTextArea";
				// Font size is picked by Setting.language, used as an index into this three-entry
				// array.
				int[] array = new int[]
				{
					10,
					11,
					10
				};
				// Each column's text area sits 280 units to the right of the previous one, keyed
				// "namelist" plus the column index.
				base.SetTextArea(textArea, "namelist" + k, array[(int)Setting.language], 6, 76, new Vector2((float)(92 + k * 280), 130f), 0, 10000 + k * 100, this.m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4?(new Vector4(0.247f, 0.227f, 0.227f, 1f)));
				this.m_textAreaMap["namelist" + k].SetSize(0.55f);
				num3++;
			}
			// Icon l gets sprite key 1000 + l, column l / maxY and row l % maxY. With maxY 5, l =
			// 7 lands at (345, 266), and its name goes on row 2 of column 1's text.
			for (int l = 0; l < this.idList.Count; l++)
			{
				string name = "charaIndex_" + (int)this.mydata.chara[this.idList[l]].id;
				base.SetPackedTexture(0, base.transform, "cIndex", name, (uint)(1000 + l), 10U, new Vector2?(new Vector2((float)(65 + l / this.maxY * 280), (float)(114 + l % this.maxY * 76))), null, null, false);
				this.m_spriteMap[(uint)(1000 + l)].SetVisible(true);
				list[l / this.maxY] += Data.Chara[(int)this.mydata.chara[this.idList[l]].id].name;
				list[l / this.maxY] += "\n";
			}
			// Cursor sprite 6000 starts on the restored cell. Turning off raycast lets pointer
			// events reach the icon underneath.
			base.SetPackedTexture(0, base.transform, "cIndex", "cursor", 6000U, 100U, new Vector2?(new Vector2((float)(65 + this.selectX * 280), (float)(114 + this.selectY * 76))), null, null, false);
			this.m_spriteMap[6000U].SetRaycastTarget(false);
			for (int m = 0; m < (this.idList.Count - 1) / this.maxY + 1; m++)
			{
				base.SetText("namelist" + m, list[m], true, true);
			}
			// Moving each name area to the last sibling index makes it render after the sprites
			// created above.
			int siblingIndex = base.gameObject.transform.childCount - 1;
			for (int n = 0; n < num3; n++)
			{
				this.m_textAreaMap["namelist" + n].gameObject.transform.SetSiblingIndex(siblingIndex);
			}
			// Close button maps to select 0 and back button to select 1 in EnterActionButton and
			// PointerEnter/Exit.
			GameObject gameObject = this.m_spriteMap[5000U].gameObject;
			this.SetEventTriggerAction(ref gameObject, 0);
			gameObject = this.m_spriteMap[5002U].gameObject;
			this.SetEventTriggerAction(ref gameObject, 1);
			for (uint num4 = 0U; num4 < (uint)this.idList.Count; num4 += 1U)
			{
				GameObject gameObject2 = this.m_spriteMap[1000U + num4].gameObject;
				this.SetEventTrigger(ref gameObject2, (int)num4 / this.maxY, (int)(num4 % (uint)this.maxY));
			}
			this.m_spriteMap[5000U].gameObject.AddComponent<UIButtonSetting>().Initialize(this.DataIcon, -66f, -15f, 45f, 23f);
			this.m_spriteMap[5002U].gameObject.AddComponent<UIButtonSetting>().Initialize(this.CancelIcon, -66f, -15f, 45f, 23f);
			base.SetActionButtonCursor(5050U, this.m_spriteMap[5000U].transform, -1.125f, -0.75f);
			base.SetActionButtonCursor(5052U, this.m_spriteMap[5002U].transform, -1.125f, -0.75f);
			// Pointer input stays off until MyUpdate finds the screen interactive.
			this.isMouseEnable = false;
			this.isScreenEnd = false;
			return 1;
		}

		/// <summary>
		/// Hides the title, buttons and cursor, then shows them again only when the screen is
		/// uncovered and the script queue is empty. Input is handled only in that state.
		/// </summary>
		public override int MyUpdate(float ellapseSec, sce.SampleUtil.Input.ControllerContext controllerContext, bool covered = false)
		{
			base.MyUpdate(ellapseSec, controllerContext, covered);
			this.m_spriteMap[500U].SetVisible(false);
			this.m_spriteMap[5000U].SetVisible(false);
			this.m_spriteMap[5002U].SetVisible(false);
			this.m_spriteMap[6000U].SetVisible(false);
			if (!covered && this.m_scriptParser.scriptQueue.Count == 0)
			{
				this.m_spriteMap[5000U].SetVisible(true);
				this.m_spriteMap[5002U].SetVisible(true);
				this.m_spriteMap[6000U].SetVisible(true);
				this.m_spriteMap[500U].SetVisible(true);
				int num = this.selectTgt;
				int num2 = util.Util.IsMenuLeftRight(controllerContext, 30, 8);
				int num3 = util.Util.IsMenuUpDown(controllerContext, 30, 8);
				// Wraps both axes. With maxX 3 and selectX 0, left (-1) gives (0 + 3 - 1) % 3 = 2.
				this.selectX = (this.selectX + this.maxX + num2) % this.maxX;
				this.selectY = (this.selectY + this.maxY + num3) % this.maxY;
				this.selectTgt = this.selectX * this.maxY + this.selectY;
				// The last column may be short. With 12 icons, column 2 row 3 is index 13, so
				// stepping repeats in the same direction until a real icon is hit. With no
				// direction pressed, it steps up.
				while (this.selectTgt < 0 || this.selectTgt >= this.maxKouho)
				{
					if (num2 == 0 && num3 == 0)
					{
						num3 = -1;
					}
					this.selectX = (this.selectX + this.maxX + num2) % this.maxX;
					this.selectY = (this.selectY + this.maxY + num3) % this.maxY;
					this.selectTgt = this.selectX * this.maxY + this.selectY;
				}
				// A frame that moves the cursor does not also process a confirm.
				if (num != this.selectTgt)
				{
					this.m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
					this.m_spriteMap[6000U].SetDisplayOffset(this.m_spriteMap[(uint)(1000 + this.selectTgt)].GetDisplayOffset());
				}
				else if (controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonCircle) || this.isDicision || (!this.isOnPoint && controllerContext.IsMouseEnterPressed()))
				{
					this.isDicision = false;
					this.m_scriptParser.m_sm.PlaySe("se_select", 1f);
					// Storing the choice in slot 7 lets InitializeGlm restore it on return.
					this.m_scriptParser.select[7] = this.selectTgt;
					string text = "data_chara_" + (int)this.mydata.chara[this.idList[this.selectTgt]].id;
					ScriptParser scr = this.m_scriptParser;
					this.m_scriptParser.RemoveScreenInScript(45001U);
					this.m_scriptParser.UnloadTexture("cIndex");
					this.m_scriptParser.LoadTexture(text);
					this.m_scriptParser.WaitLoad();
					string text2 = "data_talent_" + (int)this.mydata.chara[this.idList[this.selectTgt]].id;
					// Character id 1 loads the "b" talent texture when Util.Count16 of the low
					// four bits of s_chara_all_flg[1] is at least 3.
					if (this.mydata.chara[this.idList[this.selectTgt]].id == 1 && util.Util.Count16((ushort)(this.mydata.baseData.s_chara_all_flg[1] & 15UL)) >= 3)
					{
						text2 += "b";
					}
					this.m_scriptParser.LoadTexture(text2);
					this.m_scriptParser.WaitLoad();
					// The screen switch runs later through the script queue. scr is captured so
					// the delegate calls the parser directly.
					this.m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
					{
						scr.SetScreen(Setting.Screen.s_DataJoin, 45001U, true, false, -1);
						return true;
					}, (float e) => true, false));
					// Slides layer 45001 in over 0.25 seconds from a rect offset by one display
					// height. Back uses 0.125 seconds and the opposite offset.
					this.m_scriptParser.SetClipAnim(new List<uint>
					{
						45001U
					}, new Vector4(0f, 0f, (float)this.m_resourceManager.m_displaySize.width, (float)this.m_resourceManager.m_displaySize.height), 0.25f, -2.5f, true, new Vector4?(new Vector4(0f, (float)this.m_resourceManager.m_displaySize.height, (float)this.m_resourceManager.m_displaySize.width, (float)this.m_resourceManager.m_displaySize.height)), false);
					this.isScreenEnd = true;
				}
				else if (controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonCross) || this.isBack)
				{
					this.isBack = false;
					this.m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					ScriptParser scr = this.m_scriptParser;
					this.m_scriptParser.RemoveScreenInScript(45001U);
					// Going back frees this screen's textures and loads "data" before switching to
					// s_Data.
					this.m_scriptParser.UnloadTexture("data_join");
					this.m_scriptParser.UnloadTexture("cIndex");
					this.m_scriptParser.LoadTexture("data");
					this.m_scriptParser.WaitLoad();
					this.m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
					{
						scr.SetScreen(Setting.Screen.s_Data, 45001U, true, false, -1);
						return true;
					}, (float e) => true, false));
					this.m_scriptParser.SetClipAnim(new List<uint>
					{
						45001U
					}, new Vector4(0f, 0f, (float)this.m_resourceManager.m_displaySize.width, (float)this.m_resourceManager.m_displaySize.height), 0.125f, -2.5f, true, new Vector4?(new Vector4(0f, -1f * (float)this.m_resourceManager.m_displaySize.height, (float)this.m_resourceManager.m_displaySize.width, (float)this.m_resourceManager.m_displaySize.height)), false);
					this.isScreenEnd = true;
				}
				else if (controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonSquare) || this.isClose)
				{
					this.isClose = false;
					this.m_scriptParser.GetSelect(8);
					this.m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					// Fades both layers 45000 and 45001 through 50002. All three textures of this
					// screen are then unloaded.
					this.m_scriptParser.SetFadeScreen(new List<uint>
					{
						45000U,
						45001U
					}, 50002U, 0.1f, 0, false, true, true);
					this.m_scriptParser.UnloadTexture("data_all");
					this.m_scriptParser.UnloadTexture("data_join");
					this.m_scriptParser.UnloadTexture("cIndex");
					this.m_scriptParser.WaitFade(new List<uint>
					{
						50002U
					}, true, true);
					this.isScreenEnd = true;
				}
				// Enables pointer callbacks only after a frame in which the screen was
				// interactive.
				this.isMouseEnable = true;
			}
			else
			{
				this.isMouseEnable = !this.isScreenEnd;
			}
			return 1;
		}

		/// <summary>
		/// Deactivates the object before base cleanup, then destroys it.
		/// </summary>
		public override int MyFinalize()
		{
			base.gameObject.SetActive(false);
			base.MyFinalize();
			UnityEngine.Object.Destroy(base.gameObject);
			return 1;
		}

		/// <summary>
		/// Reapplies the interface texture and button icons to the close and back buttons.
		/// </summary>
		public override int ChangeActionButton()
		{
			base.ChangeActionButton();
			this.m_spriteMap[5000U].ChangeUITexture(this.m_resourceManager.GetTexture("interface"));
			this.m_spriteMap[5002U].ChangeUITexture(this.m_resourceManager.GetTexture("interface"));
			this.m_spriteMap[5000U].gameObject.GetComponent<UIButtonSetting>().ChangeButtonIcon();
			this.m_spriteMap[5002U].gameObject.GetComponent<UIButtonSetting>().ChangeButtonIcon();
			return 1;
		}

		/// <summary>
		/// Replaces any triggers on the button. PointerDown feeds EnterActionButton, and enter/exit
		/// toggle the hover marker. select is captured separately for each button.
		/// </summary>
		private void SetEventTriggerAction(ref GameObject button, int select)
		{
			EventTrigger eventTrigger = button.AddComponent<EventTrigger>();
			eventTrigger.triggers = new List<EventTrigger.Entry>();
			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerDown;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.EnterActionButton(select);
			});
			eventTrigger.triggers.Add(entry);
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerEnter;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.PointerEnter(select);
			});
			eventTrigger.triggers.Add(entry);
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerExit;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.PointerExit(select);
			});
			eventTrigger.triggers.Add(entry);
		}

		/// <summary>
		/// Only a left mouse press counts. It sets a flag that MyUpdate consumes and clears.
		/// </summary>
		private void EnterActionButton(int _selectTgt)
		{
			if (!this.isMouseEnable)
			{
				return;
			}
			if (Input.GetMouseButtonDown(0))
			{
				switch (_selectTgt)
				{
				case 0:
					this.isClose = true;
					return;
				case 1:
					this.isBack = true;
					return;
				default:
					return;
				}
			}
		}

		/// <summary>
		/// Hovering an icon selects it, pressing it requests confirm, and leaving it clears
		/// isOnPoint through PointerExit(-1).
		/// </summary>
		private void SetEventTrigger(ref GameObject button, int selectX, int selectY)
		{
			EventTrigger eventTrigger = button.AddComponent<EventTrigger>();
			eventTrigger.triggers = new List<EventTrigger.Entry>();
			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerEnter;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.SelectTarget(selectX, selectY);
			});
			eventTrigger.triggers.Add(entry);
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerDown;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.EnterSelect();
			});
			eventTrigger.triggers.Add(entry);
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerExit;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.PointerExit(-1);
			});
			eventTrigger.triggers.Add(entry);
		}

		/// <summary>
		/// Rebuilds the index as column × maxY + row. Sound and cursor movement happen only when
		/// the index actually changes.
		/// </summary>
		private void SelectTarget(int _selectX, int _selectY)
		{
			if (!this.isMouseEnable)
			{
				return;
			}
			this.isOnPoint = true;
			int num = _selectX * this.maxY + _selectY;
			if (this.selectTgt != num)
			{
				this.selectX = _selectX;
				this.selectY = _selectY;
				this.selectTgt = num;
				this.m_spriteMap[6000U].SetDisplayOffset(this.m_spriteMap[(uint)(1000 + this.selectTgt)].GetDisplayOffset());
				this.m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
			}
		}

		/// <summary>
		/// The confirm itself runs in MyUpdate, which clears isDicision.
		/// </summary>
		private void EnterSelect()
		{
			if (!this.isMouseEnable)
			{
				return;
			}
			if (Input.GetMouseButtonDown(0))
			{
				this.isDicision = true;
			}
		}

		/// <summary>
		/// Shows cursor 5050 or 5052 for the close or back button. Other values only set isOnPoint.
		/// </summary>
		private void PointerEnter(int _selectTgt)
		{
			if (!this.isMouseEnable)
			{
				return;
			}
			this.isOnPoint = true;
			uint uiIndex = 0U;
			switch (_selectTgt)
			{
			case 0:
				uiIndex = 5050U;
				base.SetActionButtonVisible(uiIndex, true);
				break;
			case 1:
				uiIndex = 5052U;
				base.SetActionButtonVisible(uiIndex, true);
				break;
			}
		}

		/// <summary>
		/// Clears isOnPoint, so a following mouse enter press is treated as a confirm of the
		/// current icon.
		/// </summary>
		private void PointerExit(int _selectTgt)
		{
			if (!this.isMouseEnable)
			{
				return;
			}
			this.isOnPoint = false;
			uint uiIndex = 0U;
			switch (_selectTgt)
			{
			case 0:
				uiIndex = 5050U;
				base.SetActionButtonVisible(uiIndex, false);
				break;
			case 1:
				uiIndex = 5052U;
				base.SetActionButtonVisible(uiIndex, false);
				break;
			}
		}

		/// <summary>
		/// Number of icon columns, set in InitializeGlm.
		/// </summary>
		private int maxX = 1;

		/// <summary>
		/// Rows per column. InitializeGlm sets it to 5 and then lowers it to the icon count when
		/// there are fewer icons.
		/// </summary>
		private int maxY = 6;

		private int selectX;

		private int selectY;

		/// <summary>
		/// Linear index into idList, always column × maxY + row.
		/// </summary>
		private int selectTgt;

		/// <summary>
		/// Number of icons shown, equal to idList.Count.
		/// </summary>
		private int maxKouho;

		/// <summary>
		/// personFromId values of the listed characters, in list order.
		/// </summary>
		private List<int> idList = new List<int>();

		private List<string> targetList = new List<string>();

		private GameData mydata;

		private bool isClose;

		private bool isBack;

		/// <summary>
		/// Set by an icon press and consumed by MyUpdate as a confirm.
		/// </summary>
		private bool isDicision;

		/// <summary>
		/// True while the pointer is over an icon or button.
		/// </summary>
		private bool isOnPoint;

		/// <summary>
		/// Gates every pointer callback.
		/// </summary>
		private bool isMouseEnable;

		/// <summary>
		/// Set when a transition starts, so pointer input stays off afterwards.
		/// </summary>
		private bool isScreenEnd;
	}
}
