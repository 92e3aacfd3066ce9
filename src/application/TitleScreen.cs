/*
 * Three screens built on Screen, each driven through Initialize or InitializeGlm, then MyUpdate
 * every frame, then MyFinalize. TitleLoadScreen only shows a grey, right-aligned line of screen
 * text. TitleScreen reads clear flags and slot presence from the save data to pick its texture set
 * and menu layout. It moves a pulsing underline cursor from pad, stick or mouse input, and on
 * confirm queues fade, copy and screen-change scripts on the shared ScriptParser. UnvisibleScreen
 * covers the screens beneath it and queues removal of screen 45003 when cross is released.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using sce.SampleUtil.Input;
using coreSystem;
using system;
using systemService.saveData;
using systemService.trophy;
using util;
using Rewired;
using UnityEngine.EventSystems;

namespace application
{
	/// <summary>
	/// Text-only screen: it builds one text area keyed "title", shrinks it to 0.7 scale and fills
	/// it with entry 0 of screen-text group 27.
	/// </summary>
	public class TitleLoadScreen : Screen
	{
		public override int Initialize(resource.ResourceManager resourceManager, ScriptParser scriptParser, bool screenActive = true)
		{
			base.Initialize(resourceManager, scriptParser);

			// The text area is parented to this screen's transform, so the Destroy in MyFinalize
			// takes it down too.
			TextArea ta = Instantiate(m_resourceManager.textAreaPrefab, transform) as TextArea;
			ta.gameObject.name = "titleTextArea";
			gameObject.SetActive(true);
			SetTextArea(ta, "title", 40, 1, 60, new Vector2(900.0f, 302.0f), 0, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Right, new Vector4(0.55f, 0.55f, 0.55f, 1));
			// SetTextArea registers the area under "title" in m_textAreaMap, so this lookup and
			// SetText below only work after that call.
			m_textAreaMap["title"].SetSize(0.7f);
			SetText("title", m_resourceManager.GetScreenText(27, 0));
			return 1;
		}

		public override int MyFinalize()
		{
			base.MyFinalize();
			gameObject.SetActive(false);
			Destroy(this.gameObject);
			return 1;
		}
	}

	/// <summary>
	/// Title menu: New game, Continue, Option, Credit and Exit, with Continue dropped when the save
	/// data has no slot.
	/// </summary>
	public class TitleScreen : Screen
	{
		/// <summary>
		/// Number of selectable rows; set to 4 in InitializeGlm when Continue is hidden, and used
		/// as the wrap modulus and the base for the row tests in MyUpdate.
		/// </summary>
		private int selectMax = 5;
		/// <summary>
		/// Cursor row, from 0 to selectMax - 1, counted over visible rows only.
		/// </summary>
		private int selectTgt;
		/// <summary>
		/// Phase of the underline's alpha pulse, advanced in MyUpdate.
		/// </summary>
		private float totalTime;

		/// <summary>
		/// 0 to 3 from the save flags; it picks the texture set and, at 2 or above, the shifted,
		/// scrollable background.
		/// </summary>
		private int clearType;

		/// <summary>
		/// Row spacing, used both for the underline's y and to pull Option, Credit and Exit up one
		/// row when Continue is hidden.
		/// </summary>
		private const float LINE_HEIGHT = 44.5f;
		private const float MENU_UP = 10.0f;

		/// <summary>
		/// Underline y at row 0; row n sits at SELECT_Y + n * LINE_HEIGHT, e.g. row 2 at 298 + 89 =
		/// 387.
		/// </summary>
		private const float SELECT_Y = 298.0f;

		SaveDataManager m_savedataManager;

		public GameLogManager m_gameLogManager;

		/// <summary>
		/// Needs the GameLogManager for its save data, so the clear flags and slot state are read
		/// here rather than in Initialize.
		/// </summary>
		public override int InitializeGlm(resource.ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
		{
			Initialize(resourceManager, scriptParser);
			gameObject.SetActive(true);
			m_savedataManager = gameLogManager.m_saveDataManager;
			m_gameLogManager = gameLogManager;

			clearType = 0;

			// The flags are tested from highest to lowest, so pf_cleared wins even when the other
			// two are also set.
			if (m_savedataManager.m_gameData.pf_cleared)
			{
				clearType = 3;
			}
			else if (m_savedataManager.m_gameData.pf_clearNormal)
			{
				clearType = 2;
			}
			else if (m_savedataManager.m_gameData.pf_clearGnos0)
			{
				clearType = 1;
			}

			string textureName = "title";
            // Appending the int gives the texture set name, e.g. clearType 2 gives "title2".
            textureName += clearType;

			string title_exit_name = "title_exit";
			if (clearType >= 2)
            {
				title_exit_name += "2";
            }
			// eateAdjustY moves each menu label 3 units left and up when clearType is 2 or more;
			// the credit line at 180 moves up twice that.
			float eateAdjustY = 0;
			if (clearType >= 2)
            {
				eateAdjustY = 3.0f;
            }

			//背景
			if (clearType >= 2)
			{
				// At clearType 2 or more the background starts at x = -340, inside the 0 to
				// -479.25 range that MyUpdate lets the player scroll.
				SetPackedTexture(0, transform, textureName, "title00_bg", 100, 100, new Vector2(-340.0f, 0), null, null, false);
			}
			else
            {
				//通常背景
				SetPackedTexture(0, transform, textureName, "title00_bg", 100, 100, new Vector2(0, 0), null, null, false);
			}
			//ロゴ
			SetPackedTexture(0, transform, textureName, "title01_logo", 110, 100, new Vector2(84.0f, 181.0f), null, null, false);
			//選択時の下線
			SetPackedTexture(0, transform, textureName, "title02_active", 120, 100, new Vector2(384.3f, 316.0f), null, null, false);

			// Sprite ids are m_spriteMap keys; the labels use 130 to 170 in steps of 10, which the
			// event-trigger loop below depends on.
			m_spriteMap[120].gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);

			//新規作成
			SetPackedTexture(0, transform, textureName, "title03_newgame", 130, 100, new Vector2(433.8f - eateAdjustY, 290.0f - eateAdjustY), null, null, false);
			m_spriteMap[130].gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
			//継続
			SetPackedTexture(0, transform, textureName, "title04_continue", 140, 100, new Vector2(433.8f - eateAdjustY, 335.0f - eateAdjustY), null, null, false);
			m_spriteMap[140].gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
			//オプション
			SetPackedTexture(0, transform, textureName, "title05_option", 150, 100, new Vector2(433.8f - eateAdjustY, 380.0f - eateAdjustY), null, null, false);
			m_spriteMap[150].gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
			//クレジット
			SetPackedTexture(0, transform, textureName, "title06_credit", 160, 100, new Vector2(433.8f - eateAdjustY, 425.0f - eateAdjustY), null, null, false);
			m_spriteMap[160].gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
			//終了
			SetPackedTexture(0, transform, title_exit_name, "title08_exit", 170, 100, new Vector2(433.8f - eateAdjustY, 470.0f - eateAdjustY), null, null, false);
			m_spriteMap[170].gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);

			SetPackedTexture(0, transform, textureName, "title07_credit", 180, 100, new Vector2(246.0f, 526.0f - eateAdjustY * 2), null, null, false);

			m_spriteMap[100].SetVisible(true);
			m_spriteMap[110].SetVisible(true);
			m_spriteMap[130].SetVisible(true);
			// With no slot, Continue (140) is never made visible and the three rows below it move
			// up one LINE_HEIGHT so no gap is left.
			if (!m_savedataManager.HaveSlot())
			{
				m_spriteMap[150].SetDisplayOffsetY(m_spriteMap[150].GetDisplayOffset().y - LINE_HEIGHT);
				m_spriteMap[160].SetDisplayOffsetY(m_spriteMap[160].GetDisplayOffset().y - LINE_HEIGHT);
				m_spriteMap[170].SetDisplayOffsetY(m_spriteMap[170].GetDisplayOffset().y - LINE_HEIGHT);
				
				selectMax = 4;
			}
			else
			{
				m_spriteMap[140].SetVisible(true);
				// With a slot the cursor starts on Continue; otherwise it stays on New game at 0.
				selectTgt = 1;
			}
			m_spriteMap[150].SetVisible(true);
			m_spriteMap[160].SetVisible(true);
			m_spriteMap[170].SetVisible(true);
			m_spriteMap[180].SetVisible(true);

			// Slot i gets sprite 130 + 10 * i, e.g. i = 2 is Option at 150; i is the visual slot,
			// which SelectTarget remaps when Continue is hidden.
			for (uint i = 0; i < 5; i++)
			{
				GameObject obj = m_spriteMap[130 + i * 10].gameObject;
				SetEventTrigger(ref obj, (int)i);
			}

			// A state above 1 from the save manager opens a yes/no dialog registered as screen
			// 60400 with a message from text group 26. The state then moves to 98, 99 or 97, which
			// MyUpdate waits on before it accepts menu input.
			state = m_savedataManager.initialState;
			if (state > 1)
			{
				GameObject go = Instantiate(m_resourceManager.baseScreenPrefab, m_resourceManager.ParentObj[0].transform);
				// 32767 is the highest Canvas sorting order, so the dialog draws over the title.
				go.GetComponent<Canvas>().sortingOrder = 32767;
				go.GetComponent<Canvas>().worldCamera = m_resourceManager.mainCamera;
				go.name = "YesNoDialogScreenCanvas60400";
				YesNoDialogScreen ts = go.AddComponent<YesNoDialogScreen>();
				m_scriptParser.SetScreen(ts, 60400, false);
				if (state == 2)
				{
					ts.SetDialogMessage(m_resourceManager.GetScreenText(26, 0), 2, false);
					state = 98;
					// Only state 2 resets initialState to 1, so its dialog is not shown on the
					// next entry to the title.
					m_savedataManager.initialState = 1;
				}
				else if (state == 3)
				{
					ts.SetDialogMessage(m_resourceManager.GetScreenText(26, 1), 2, false);
					state = 99;
				}
				else if (state == 4)
				{
					ts.SetDialogMessage(m_resourceManager.GetScreenText(26, 2), 1, false);
					state = 97;
				}
			}

			isMouseEnable = true;
			isScreenEnd = false;

			return 1;
		}

		int state = 0;

		bool enterSelect = false;

		bool isMouseEnable = false;

		bool isScreenEnd = false;

		/// <summary>
		/// Menu input runs only while the script queue is empty, so no choice can be made while a
		/// queued fade or screen change is still running.
		/// </summary>
		public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered)
		{
			base.MyUpdate(ellapseSec, controllerContext, covered);

			int beforeSelect = selectTgt;
			if (m_scriptParser.scriptQueue.Count == 0)
			{
				if (state == 99)
				{
					// GetSelect(0) turns non-negative once the dialog is answered; in state 99
					// this sets saveType 2 and autosaves before returning to state 0.
					if (m_scriptParser.GetSelect(0) >= 0)
					{
						m_savedataManager.m_gameData.saveType = 2;
						m_scriptParser.RemoveScreen(60400);
						m_scriptParser.AutoSave(60000);
						state = 0;
						isScreenEnd = false;
					}
				}
				else if (state == 98 || state == 97)
				{
					if (m_scriptParser.GetSelect(0) >= 0)
					{
						m_scriptParser.RemoveScreen(60400);
						state = 0;
						isScreenEnd = false;
					}
				}
				else if (!covered)
				{
					if (!m_isFading)
					{
						m_spriteMap[120].SetVisible(true);
					}
					// Adding selectMax before the modulo keeps the left side non-negative, since
					// C# % keeps the sign: with 5 rows, a step of -1 from row 0 gives (0 + 5 - 1)
					// % 5 = 4, the Exit row.
					selectTgt = (selectTgt + this.selectMax + Util.IsMenuUpDown(controllerContext, 30, 8)) % this.selectMax;
					m_spriteMap[120].SetDisplayOffsetY(SELECT_Y + LINE_HEIGHT * (float)selectTgt);

					// Stick x below 0.25 counts as zero. The left and right buttons override it,
					// and the mouse wheel is read only when both give nothing.
					float scrollValue = controllerContext.GetLeftStick().x;
					if (Mathf.Abs(scrollValue) < 0.25)
					{
						scrollValue = 0;
					}
					if (controllerContext.IsButtonDown(ControllerContext.kButtonLeft))
					{
						scrollValue = -1;
					}
					else if (controllerContext.IsButtonDown(ControllerContext.kButtonRight))
					{
						scrollValue = 1;
					}
					if (scrollValue == 0)
                    {
						if (controllerContext.IsMouseWheelUPDown())
						{
							scrollValue = -1;
						}
						else if (controllerContext.IsMouseWheelDownDown())
						{
							scrollValue = 1;
                        }
					}
					// Each frame's scroll is 2 units; the background moves opposite to it and is
					// clamped to 0 through -479.25, e.g. holding right from -340 gives -342.
					scrollValue *= 2f;
					if (clearType >= 2 && scrollValue != 0)
                    {
						float x = m_spriteMap[100].GetDisplayOffset().x - scrollValue;
						if (x > 0)
                        {
							x = 0;
                        } else if (x < -479.25f)
                        {
							x = -479.25f;
                        }
						m_spriteMap[100].SetDisplayOffsetX(x);
                    }

					// enterSelect is set by EnterSelect on a mouse click over a label and cleared
					// here, so one click confirms once.
					if (controllerContext.IsButtonPressed(ControllerContext.kButtonCircle) || enterSelect || controllerContext.IsMouseEnterPressed())
					{
						enterSelect = false;
						m_scriptParser.m_sm.PlaySe("se_select", 1f);
						// Row tests count back from selectMax: with 5 rows Continue is 1, Option
						// 2, Credit 3, Exit 4. With 4 rows selectMax - 4 is 0, already taken by
						// New game, so Option is 1, Credit 2 and Exit 3.
						if (selectTgt == 0)
						{
							List<uint> screens = new List<uint>();
							screens.Add(0);
							m_scriptParser.SetFadeScreen(screens, 400, 0.6f, 0, false, false, true);
							m_scriptParser.WaitSec(0.01f);
							m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
							{
								m_scriptParser.SetColorScreen(0x000000FF, 100, -1);
								return true;
							}, delegate (float e){
								return true;
							}
							, true));
							List<uint> waitScreens = new List<uint>();
							waitScreens.Add(400);
							m_scriptParser.WaitFade(waitScreens);
							m_scriptParser.WaitSec(0.01f);

							// Screens 0 and 100 are copied into 399 after the black fill, and the
							// slot screen is set afterwards; the last fade runs on 399.
							List<uint> copyScreens = new List<uint>();
							copyScreens.Add(0);
							copyScreens.Add(100);
							m_scriptParser.SetCopyScreen(copyScreens, 399);
							m_scriptParser.WaitSec(0.01f);
							//次の画面をロードしてスタートさせる
							m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
							{
								// The scripts after this one run in queue order, so the data is
								// unloaded only once the earlier fade and copy steps have
								// finished.
								m_gameLogManager.UnloadData();
								m_scriptParser.SetScreen(setting.Setting.Screen.s_CreateSlot, 200, true);
								return true;
							}, delegate (float e) {
								return true;
							}
							, true));
							List<uint> waitScreens2 = new List<uint>();
							waitScreens2.Add(399);
							m_scriptParser.SetFadeScreen(waitScreens2, 400, 0.7f, 0, true, true);

						} else if (selectTgt == selectMax - 4)
						{
							List<uint> copyScreens = new List<uint>();
							copyScreens.Add(0);
							m_scriptParser.SetCopyScreen(copyScreens, 399);
							m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
							{
								m_gameLogManager.UnloadData();
								m_scriptParser.SetColorScreen(m_scriptParser.m_rs.defColor_blueScr - 0x9f, 100, -1);

								m_scriptParser.SetScreen(setting.Setting.Screen.s_LoadSlot, 200, true);
								return true;
							}, delegate (float e) {
								return true;
							}
							, true));
							List<uint> waitScreens = new List<uint>();
							waitScreens.Add(399);
							m_scriptParser.SetFadeScreen(waitScreens, 400, 0.21f, 0, true, true);
						}
						else if (selectTgt == selectMax - 3)
						{
							// This writes 99 into slot 8 of the parser's select array before the
							// option screen is opened.
							m_scriptParser.select[8] = 99;
							List<uint> fadeScreens = new List<uint>();
							fadeScreens.Add(0);
							m_scriptParser.SetFadeScreen(fadeScreens, 400, 0.21f, 0, false, false, true);
							m_scriptParser.SetColorScreen(m_scriptParser.m_rs.defColor_blueScr - 0x9f, 100, -1);
							m_scriptParser.LoadTexture("menu_option");
							m_scriptParser.LoadTexture("menu_keyconfig");
							m_scriptParser.WaitLoad();
							
							List<uint> waitScreens = new List<uint>();
							waitScreens.Add(400);
							m_scriptParser.WaitFade(waitScreens);
							m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
							{
								m_scriptParser.SetScreen(setting.Setting.Screen.s_GameMenuOption, 400, true);
								return true;
							}, delegate (float e) {
								return true;
							}
							, true));
						}
						else if (selectTgt == selectMax - 2)
						{
							List<uint> fadeScreens = new List<uint>();
							fadeScreens.Add(0);
							m_scriptParser.SetFadeScreen(fadeScreens, 400, 0.21f, 0, false, false, true);
							m_scriptParser.SetColorScreen(0x000000FF, 398, -1);
							m_scriptParser.LoadTexture("credit");
							m_scriptParser.WaitLoad();

							List<uint> waitScreens = new List<uint>();
							waitScreens.Add(400);
							m_scriptParser.WaitFade(waitScreens);
							m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
							{
								m_scriptParser.SetScreen(setting.Setting.Screen.s_Credit, 200, true);
								return true;
							}, delegate (float e) {
								return true;
							}
							, true));
							List<uint> waitScreens2 = new List<uint>();
							waitScreens2.Add(398);
							m_scriptParser.SetFadeScreen(waitScreens2, 400, 0.5f, 0, true, true);
						}
						else if (selectTgt == selectMax - 1)
						{
							UnityEngine.Application.Quit();
						}
						// Set after any confirm so that, while the queued scripts run, mouse hover
						// and click are ignored.
						isScreenEnd = true;
					}

				}

				isMouseEnable = true;
			}
			else
            {
				isMouseEnable = !isScreenEnd;
			}

			// This advances with Time.deltaTime rather than ellapseSec and wraps at 10000 to keep
			// the value bounded.
			totalTime += Time.deltaTime * 2f;
			if (totalTime > 10000f)
			{
				totalTime -= 10000f;
			}
			if (beforeSelect != selectTgt)
			{
				m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
				// Resetting the phase on a cursor move restarts the pulse at sin(0), i.e. alpha
				// 0.7.
				totalTime = 0f;
			}
			Vector4 colorCoeff = m_spriteMap[120].GetColorCoeff();
			// Alpha is 0.7 + 0.3 * sin, so it swings between 0.4 and 1.0 while RGB is kept.
			m_spriteMap[120].SetColorCoeff(new Vector4(colorCoeff.x, colorCoeff.y, colorCoeff.z, 0.7f + Mathf.Sin(totalTime) * 0.3f));
			return 1;
		}

		public override int MyFinalize()
		{
			gameObject.SetActive(false);
			base.MyFinalize();
			Destroy(this.gameObject);
			return 1;
		}

		/// <summary>
		/// Hover handler. Visual slots 2 to 4 become rows 1 to 3 when only 4 rows exist, e.g.
		/// hovering Exit (slot 4) selects row 3. The sound plays on every hover, even over the
		/// current row.
		/// </summary>
		void SelectTarget(int _selectTgt)
        {
			if (!isMouseEnable)
            {
				return;
            }
			if (_selectTgt == 0 || _selectTgt == 1)
			{
				selectTgt = _selectTgt;
			}
			else if (_selectTgt == 2 || _selectTgt == 3 || _selectTgt == 4)
			{
				selectTgt = (selectMax == 4) ? _selectTgt - 1 : _selectTgt;
			}
			m_spriteMap[120].SetDisplayOffsetY(SELECT_Y + LINE_HEIGHT * (float)selectTgt);
			m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
		}

		/// <summary>
		/// Only flags the click; the confirm happens in the next MyUpdate that finds the script
		/// queue empty and nothing covering the screen.
		/// </summary>
		void EnterSelect()
        {
			if (!isMouseEnable)
            {
				return;
            }
			if (Input.GetMouseButtonDown(0))
			{
				enterSelect = true;
			}
		}

		/// <summary>
		/// Replaces the object's trigger list with two entries: pointer enter moves the cursor, and
		/// pointer down may confirm.
		/// </summary>
		void SetEventTrigger(ref GameObject button, int select)
		{
			EventTrigger eventTrigger = button.AddComponent<EventTrigger>();
			eventTrigger.triggers = new List<EventTrigger.Entry>();

			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerEnter;
			entry.callback.AddListener((x) => SelectTarget(select));
			eventTrigger.triggers.Add(entry);

			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerDown;
			entry.callback.AddListener((x) => EnterSelect());
			eventTrigger.triggers.Add(entry);
		}
	}

    /// <summary>
    /// Input-blocking layer: coverOther is set to true on initialize, and a released cross button
    /// removes screen 45003 through scriptWarikomi.
    /// </summary>
    class UnvisibleScreen : Screen
    {
        public override int Initialize(resource.ResourceManager resourceManager, ScriptParser scriptParser, bool screenActive = true)
        {
            base.Initialize(resourceManager, scriptParser);
            this.coverOther = true;
            return 1;
        }

        public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered)
        {
            base.MyUpdate(ellapseSec, controllerContext, covered);
            // Releasing the cross button while nothing covers this screen queues the removal of
            // screen 45003 as an interrupting script.
            if (!covered && controllerContext.IsButtonUp(ControllerContext.kButtonCross))
            {
                m_scriptParser.scriptWarikomi = new ScriptParser.Script((float e) =>
                {
                    m_scriptParser.RemoveScreen(45003);
                    return true;
                }, (float e) =>
                {
                    return true;
                }, false);
            }
            return 1;
        }

        /// <summary>
        /// The object is deactivated before the base finalize runs and then destroyed, the reverse
        /// of TitleLoadScreen's order.
        /// </summary>
        public override int MyFinalize()
        {
            gameObject.SetActive(false);
            base.MyFinalize();
            Destroy(this.gameObject);
            return 1;
        }
    }
}
