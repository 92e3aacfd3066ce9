/*
 * Lets the player step the BGM volume, SE volume and message speed held in GameData, and the
 * current Setting.language, applying each change at once through the sound manager or the font and
 * language tables and redrawing everything through ShowValue. InitializeGlm builds the slider
 * knobs, the row cursor and two text areas: one for the values and one listing the keys read from
 * the Rewired keyboard map. MyUpdate takes input only while the screen is uncovered, not closing
 * and the script queue is empty. Close saves only when a step has set the changed flag, then picks
 * one of two exit paths.
 */
using UnityEngine;
using System.Collections.Generic;

using sce.SampleUtil.Input;
using coreSystem;
using gnosia;
using setting;
using systemService.saveData;
using systemService.trophy;
using util;

namespace application
{
	/// <summary>
	/// Option screen ("menu_option" and "menu_keyconfig" sheets). Rows: 0 BGM volume, 1 SE
	/// volume, 2 message speed, 3 language. Up/Down picks a row and Left/Right changes its value,
	/// which is applied at once; the keyboard keys bound to the input actions are listed beside
	/// them. Cancel saves changed settings with the slot and closes; opened from the title
	/// (select[8] == 99) it fades itself and the colour screen on 100 away.
	/// </summary>
	public class GameMenuOptionScreen : Screen
	{
		/// <summary>
		/// Number of rows; it is also the modulus that wraps the up/down selection.
		/// </summary>
		private const int ROW_MAX = 4;
		/// <summary>
		/// Y of row 0; the knobs, the row cursor and the value lines all sit LINE_HEIGHT apart
		/// below it.
		/// </summary>
		private const float ROW_Y = 150.0f;
		private const float LINE_HEIGHT = 60.0f;
		/// <summary>
		/// Knob X at value 0; BAR_WIDTH is its travel at value 1.0, so volume 0.5 puts the knob at
		/// 520.
		/// </summary>
		private const float BAR_X = 420.0f;
		private const float BAR_WIDTH = 200.0f;

		/// <summary>
		/// Indexed by Setting.language, which the language row keeps within 0 to 2 by wrapping
		/// modulo 3.
		/// </summary>
		private string[] languageName = new string[3] {
			"日本語", "English", "中文"
		};

		/// <summary>
		/// Matched against actionDescriptiveName in the keyboard map; the key list shows them in
		/// this order.
		/// </summary>
		private string[] keyAction = new string[] {
			"Submit", "Cancel", "Data", "Speak", "StatusView", "SettingView", "BackLog"
		};

		private int selectTgt;

		/// <summary>
		/// Set by every value step and never cleared after setup; Close saves only when it is true.
		/// </summary>
		private bool changed;

		/// <summary>
		/// Blocks further input once cancel has started the close.
		/// </summary>
		private bool isScreenEnd;

		SaveDataManager m_savedataManager;

		public override int InitializeGlm(resource.ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
		{
			Initialize(resourceManager, scriptParser);
			gameObject.SetActive(true);
			coverOther = true;
			m_savedataManager = gameLogManager.m_saveDataManager;

			SetPackedTexture(0, transform, "menu_option", "option_bg", 0, 100, new Vector2(75.0f, 26.25f), null, null, false);
			m_spriteMap[0].SetVisible(true);
			// Knobs of the three sliders.
			for (uint i = 0; i < 3; i++)
			{
				// Knob ids 100, 101 and 102 belong to rows 0, 1 and 2.
				SetPackedTexture(0, transform, "menu_option", "option_scrollBar", 100 + i, 100, new Vector2(BAR_X, ROW_Y + LINE_HEIGHT * i), null, null, false);
				m_spriteMap[100 + i].SetRaycastTarget(false);
				m_spriteMap[100 + i].SetVisible(true);
			}
			// Row cursor; MyUpdate moves it down LINE_HEIGHT per selected row.
			SetPackedTexture(0, transform, "menu_option", "option_onButton", 120, 100, new Vector2(110.0f, ROW_Y + 10.0f), null, null, false);
			m_spriteMap[120].SetRaycastTarget(false);
			m_spriteMap[120].SetVisible(true);
			// ChangeActionButton swaps this sprite's texture.
			SetPackedTexture(0, transform, "menu_keyconfig", "action_keyconfig", 200, 100, new Vector2(700.0f, 70.0f), null, null, false);
			m_spriteMap[200].SetRaycastTarget(false);
			m_spriteMap[200].SetVisible(true);

			TextArea ta = Instantiate(m_resourceManager.textAreaPrefab, transform) as TextArea;
			ta.gameObject.name = "valueTextArea";
			// One right-aligned line per row, spaced like the rows.
			SetTextArea(ta, "value", 10, ROW_MAX, LINE_HEIGHT, new Vector2(650.0f, ROW_Y), 0, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Right, new Vector4(1, 1, 1, 1));
			m_textAreaMap["value"].SetSize(0.7f);

			// The key list reads the keyboard map as UIButtonSetting does.
			Rewired.ControllerMap controllerMap = Rewired.ReInput.players.GetPlayer(0).controllers.maps.GetMap(Rewired.ControllerType.Keyboard, 0, "Default", "Default");
			string keyText = "";
			for (int i = 0; i < keyAction.Length; i++)
			{
				// Unity's default KeyCode is None, so an action with no binding shows None; when
				// several bindings match, the last one wins.
				KeyCode keyCode = new KeyCode();
				foreach (Rewired.ActionElementMap actionElementMap in controllerMap.ButtonMaps)
				{
					if (actionElementMap.actionDescriptiveName == keyAction[i])
					{
						keyCode = actionElementMap.keyCode;
					}
				}
				keyText += (i > 0 ? "\n" : "") + keyAction[i] + " : " + keyCode.ToString();
			}
			ta = Instantiate(m_resourceManager.textAreaPrefab, transform) as TextArea;
			ta.gameObject.name = "keyTextArea";
			SetTextArea(ta, "key", 30, keyAction.Length, 32, new Vector2(700.0f, 160.0f), 0, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4(1, 1, 1, 1));
			m_textAreaMap["key"].SetSize(0.6f);
			SetText("key", keyText, false, false);

			selectTgt = 0;
			changed = false;
			isScreenEnd = false;
			ShowValue();
			return 1;
		}

		public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered)
		{
			base.MyUpdate(ellapseSec, controllerContext, covered);
			if (!covered && !isScreenEnd && m_scriptParser.scriptQueue.Count == 0)
			{
				if (controllerContext.IsButtonPressed(ControllerContext.kButtonCross))
				{
					m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					isScreenEnd = true;
					Close();
					return 1;
				}

				int beforeSelect = selectTgt;
				// Adding ROW_MAX before the modulo keeps the index non-negative: moving up from
				// row 0 gives (0 + 4 - 1) % 4 = 3, the last row.
				selectTgt = (selectTgt + ROW_MAX + Util.IsMenuUpDown(controllerContext, 30, 8)) % ROW_MAX;
				if (beforeSelect != selectTgt)
				{
					m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
				}

				int leftRight = Util.IsMenuLeftRight(controllerContext, 30, 8);
				if (leftRight != 0)
				{
					GameData gd = m_savedataManager.m_gameData;
					if (selectTgt == 0)
					{
						// Volume is a float from 0 to 1 stepped in tenths: it is rounded to whole
						// tenths, stepped, clamped to 0..10 and divided back, so 0.7 becomes 7,
						// then 8, then 0.8.
						gd.pf_bgmVolume = StepValue((int)(gd.pf_bgmVolume * 10f + 0.5f), leftRight, 10) / 10f;
						m_scriptParser.m_sm.ChangeDefBgmVolume(gd.pf_bgmVolume);
					}
					else if (selectTgt == 1)
					{
						gd.pf_seVolume = StepValue((int)(gd.pf_seVolume * 10f + 0.5f), leftRight, 10) / 10f;
						m_scriptParser.m_sm.ChangeDefSeVolume(gd.pf_seVolume);
					}
					else if (selectTgt == 2)
					{
						// Speed is stepped in tens within 0 to 100: 60 becomes 6, then 7, then 70;
						// integer division drops any units, so 55 is stepped from 50.
						gd.pf_msgSpeed = (uint)(StepValue((int)gd.pf_msgSpeed / 10, leftRight, 10) * 10);
					}
					else
					{
						// The font and the name tables follow the language.
						Setting.language = (Setting.language + 3 + leftRight) % 3;
						m_resourceManager.SetFontFile();
						Setting.SetLanguageData(m_resourceManager);
					}
					// A step that is clamped at an end still sets changed and plays the sound.
					changed = true;
					m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
					ShowValue();
				}
				// The cursor is repositioned every frame, whether or not the row changed.
				m_spriteMap[120].SetDisplayOffsetY(ROW_Y + 10.0f + LINE_HEIGHT * selectTgt);
			}
			return 1;
		}

		private void ShowValue()
		{
			GameData gd = m_savedataManager.m_gameData;
			m_spriteMap[100].SetDisplayOffsetX(BAR_X + BAR_WIDTH * gd.pf_bgmVolume);
			m_spriteMap[101].SetDisplayOffsetX(BAR_X + BAR_WIDTH * gd.pf_seVolume);
			// Speed runs 0 to 100, so it is scaled to the bar's 0-to-1 range; 60 gives 420 + 120 =
			// 540.
			m_spriteMap[102].SetDisplayOffsetX(BAR_X + BAR_WIDTH * gd.pf_msgSpeed / 100f);
			// Volumes are shown as rounded percentages and the speed as its raw value.
			SetText("value", (int)(gd.pf_bgmVolume * 100f + 0.5f) + "\n" + (int)(gd.pf_seVolume * 100f + 0.5f) + "\n" + gd.pf_msgSpeed + "\n" + languageName[Setting.language], false, false);
		}

		/// <summary>
		/// One step of a value kept within 0 to max.
		/// </summary>
		private int StepValue(int value, int delta, int max)
		{
			// At max, 10 + 1 clamps back to 10, so pressing right again leaves the value
			// unchanged.
			value += delta;
			if (value < 0)
			{
				value = 0;
			}
			else if (value > max)
			{
				value = max;
			}
			return value;
		}

		private void Close()
		{
			// The settings live in the slot file, so they are written only when a slot exists;
			// otherwise the first save of the new run takes them.
			if (changed && m_savedataManager.HaveSlot())
			{
				// Writes the slot together with the changed settings.
				m_scriptParser.AutoSave(60000);
			}
			if (m_scriptParser.select[8] == 99)
			{
				// The fade on 401 covers layers 100 and 400, and both sheets are unloaded before
				// the script waits for that fade.
				m_scriptParser.SetFadeScreen(new List<uint> { 100, 400 }, 401, 0.21f, 0, false, true, true);
				m_scriptParser.UnloadTexture("menu_option");
				m_scriptParser.UnloadTexture("menu_keyconfig");
				m_scriptParser.WaitFade(new List<uint> { 401 }, true, true);
			}
			else
			{
				// Fades this screen itself over 0.21 seconds.
				NotifyFinish(0.21f, 0, false);
			}
		}

		public override int ChangeActionButton()
		{
			base.ChangeActionButton();
			// Re-fetches the key config art after the action buttons change.
			m_spriteMap[200].ChangeUITexture(m_resourceManager.GetTexture("menu_keyconfig"));
			return 1;
		}

		public override int MyFinalize()
		{
			gameObject.SetActive(false);
			base.MyFinalize();
			Destroy(this.gameObject);
			return 1;
		}
	}
}
