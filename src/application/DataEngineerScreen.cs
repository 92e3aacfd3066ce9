/*
 * Builds a data screen that lists the characters holding the y_Uranai role, lists the characters
 * they have a marked result on, and shows one mark per engineer and target, read from each
 * target's reported bytes. InitializeGlm does all of the layout once. It reads the game data into
 * mydata, decides whether to offer the right arrow, collects engineers and targets, and places
 * each sprite under a fixed id in m_spriteMap. MyUpdate then reads the controller buttons and the
 * flags set by the pointer callbacks from SetEventTriggerAction, and asks the script parser to go
 * back, close or move right. The pointer callbacks act only while isMouseEnable is true, and
 * MyUpdate sets that field on each frame.
 */
using System.Collections.Generic;
using coreSystem;
using gnosia;
using resource;
using setting;
using systemService.trophy;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace application
{
	/// <summary>
	/// Sprite ids used here: 0, 10 and 500 to 502 for frames and title, 600+10n and 4000+10n for
	/// engineer row n, 4100+10n for target n, 8000+10n+i for result marks, the 9000, 9050, 9100 and
	/// 9200 ranges for tints and role icons, 5000 and 5002 for close and back, 5050 and 5052 for
	/// their cursors, and 9300 and 9301 for the arrows.
	/// </summary>
	internal class DataEngineerScreen : Screen
	{
		/// <summary>
		/// mydata must be assigned before anything else, since every later step reads it. Returns 1
		/// after the whole layout is built.
		/// </summary>
		public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
		{
			Initialize(resourceManager, scriptParser, false);
			mydata = gameLogManager.m_saveDataManager.m_gameData;
			coverOther = true;
			SetPackedTexture(0, base.transform, "data_all", "data_window", 0u, 100u, new Vector2(21f, 26f), null, null, false);
			m_spriteMap[0u].SetVisible(true);
			SetPackedTexture(0, base.transform, "data_all", "data_subFrame03", 10u, 100u, new Vector2(47f, 80f), null, null, false);
			m_spriteMap[10u].SetVisible(true);
			SetPackedTexture(0, base.transform, "data_engineer", "data_engineer_title", 500u, 100u, new Vector2(0f, 0f), null, null, false);
			m_spriteMap[500u].SetVisible(true);
			SetPackedTexture(0, base.transform, "data_engineer", "data_engineer_subFrame", 501u, 100u, new Vector2(38f, 80f), null, null, false);
			m_spriteMap[501u].SetVisible(true);
			SetPackedTexture(0, base.transform, "data_engineer", "data_engineer_description", 502u, 100u, new Vector2(699f, 306f), null, null, false);
			m_spriteMap[502u].SetVisible(true);
			SetPackedTexture(0, base.transform, "interface", "action_dataClose", 5000u, 100u, new Vector2(839f, 13f), null, null, false);
			SetPackedTexture(0, base.transform, "interface", "action_back_one", 5002u, 100u, new Vector2(839f, 429f), null, null, false);
			TextArea textArea = Object.Instantiate<TextArea>(m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "expressTextArea";
			int size = (Setting.language == 1) ? 70 : 30;
			SetTextArea(textArea, "express", size, 1, 30, new Vector2(280f, 52f), 0, 13000, m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4?(new Vector4(0.45f, 0.45f, 0.45f, 1f)));
			m_textAreaMap["express"].SetSize(0.55f);
			SetText("express", m_resourceManager.GetScreenText(3, 0), false, true);
			// The right arrow is checked only after the first day. It turns on once any y_Reibai
			// character has, on some day from day-1 back to 0, a first history entry with bit 128
			// set. The !canRight test skips further characters once it is found, and the break
			// leaves only the day loop.
			if (mydata.baseData.day > 1)
			{
				for (int charaIndex = 0; charaIndex < mydata.baseData.totalNum; charaIndex++)
				{
					if (mydata.chara[charaIndex].p_yaku == Setting.Yakuwari.y_Reibai && !canRight)
					{
						for (int day = mydata.baseData.day - 1; day >= 0; day--)
						{
							if (mydata.chara[charaIndex].yaku_rireki[day].Count > 0 && (mydata.chara[charaIndex].yaku_rireki[day][0] & 128U) > 0U)
							{
								canRight = true;
								break;
							}
						}
					}
				}
			}
			if (canLeft)
			{
				SetPackedTexture(0, base.transform, "data_all", "data_LB", 9300u, 10u, new Vector2(1f, 137f), null, null, false);
				m_spriteMap[9300u].SetVisible(true);
			}
			if (canRight)
			{
				SetPackedTexture(0, base.transform, "data_all", "data_RB", 9301u, 10u, new Vector2(913f, 137f), null, null, false);
				m_spriteMap[9301u].SetVisible(true);
			}
			// engineerOrder maps a character index to that character's position in engineers, so
			// the low four bits of a report byte can choose which mark row it fills.
			List<int> engineers = new List<int>();
			List<int> targets = new List<int>();
			Dictionary<int, int> engineerOrder = new Dictionary<int, int>();
			// The marks read the reports rebuilt from the results made public so far.
			mydata.MakeReportedList();
			// Engineers are collected in ascending character index, and that order fixes both
			// their rows and their mark positions.
			for (int charaIndex = 0; charaIndex < mydata.baseData.totalNum; charaIndex++)
			{
				if (mydata.chara[charaIndex].p_yaku == Setting.Yakuwari.y_Uranai)
				{
					engineerOrder[charaIndex] = engineers.Count;
					engineers.Add(charaIndex);
				}
			}
			// Walks from the current day back to day 0. For each y_Uranai character it looks only
			// at that day's last history entry and uses it only if bit 128 is set. The low four
			// bits give the target's character index. Duplicates are skipped, so a target seen on
			// day 3 and on day 1 appears once, in the place set by day 3.
			for (int day = mydata.baseData.day; day >= 0; day--)
			{
				for (int charaIndex = 0; charaIndex < mydata.baseData.totalNum; charaIndex++)
				{
					if (mydata.chara[charaIndex].p_yaku == Setting.Yakuwari.y_Uranai && mydata.chara[charaIndex].yaku_rireki[day].Count > 0)
					{
						int lastIndex = mydata.chara[charaIndex].yaku_rireki[day].Count - 1;
						if ((mydata.chara[charaIndex].yaku_rireki[day][lastIndex] & 128U) > 0U)
						{
							int ttgt = mydata.chara[charaIndex].yaku_rireki[day][lastIndex] & 15;
							if (!targets.Exists((int x) => x == ttgt))
							{
								targets.Add(ttgt);
							}
						}
					}
				}
			}
			// Both tables are indexed by Setting.language, so that value must be 0, 1 or 2.
			// Language 1 gets 233-pixel columns shifted 35 pixels left.
			int[] columnWidths = new int[]
			{
				216,
				233,
				216
			};
			int[] columnOffsets = new int[]
			{
				0,
				35,
				0
			};
			// Equals the line height given to the target name areas, so each name lines up with
			// its portrait.
			int targetRowHeight = 67;
			int columnWidth = columnWidths[Setting.language];
			int engineerRowHeight = 92;
			string engineerNames = "";
			textArea = Object.Instantiate<TextArea>(m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "engnamelistTextArea";
			// Four lines with a line height equal to engineerRowHeight, so each name sits beside
			// its row.
			SetTextArea(textArea, "engnamelist", 10, 4, engineerRowHeight, new Vector2(134f, 202f), 0, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Center, new Vector4?(Setting.defBlack));
			m_textAreaMap["engnamelist"].SetSize(0.55f);
			// Row n puts its frame at y = 138 + 92n and its portrait at 139 + 92n; for n = 2 the
			// frame is at 322. The break after index 3 caps the drawn rows at four.
			for (uint engineerIndex = 0U; engineerIndex < engineers.Count; engineerIndex += 1U)
			{
				if (engineerIndex > 0U)
				{
					engineerNames += "\n";
				}
				engineerNames += Data.Chara[(int)mydata.chara[engineers[(int)engineerIndex]].id].name;
				string texName = "";
				string texName2 = "";
				texName = "charaTelling_" + (int)mydata.chara[engineers[(int)engineerIndex]].id;
				// Character index 0 adds a suffix taken from takashiColor to its texture name.
				if (engineers[(int)engineerIndex] == 0)
				{
					texName = texName + "_" + (int)mydata.baseData.takashiColor;
				}
				texName2 = "data_engineer_B" + (engineerIndex + 1U);
				SetPackedTexture(0, base.transform, "data_engineer", texName2, 600u + engineerIndex * 10u, 10u, new Vector2(180f, (float)(138L + engineerRowHeight * (long)((ulong)engineerIndex))), null, null, false);
				m_spriteMap[600u + engineerIndex * 10u].SetVisible(true);
				SetPackedTexture(0, base.transform, "interface", texName, 4000u + engineerIndex * 10u, 10u, new Vector2(81f, (float)(139L + engineerRowHeight * (long)((ulong)engineerIndex))), null, null, false);
				m_spriteMap[4000u + engineerIndex * 10u].SetVisible(true);
				// peopleFlg[3] is tested first, so a character flagged in both gets the blue
				// overlay, dimmed through red and green factors of 0.4. Both overlays share id
				// 9000+n, so only one is made.
				if ((mydata.peopleFlg[3] & 1 << engineers[(int)engineerIndex]) > 0)
				{
					SetPackedTexture(0, base.transform, "data_all", "charaTelling_blue", 9000u + engineerIndex, 10u, new Vector2(81f, (float)(139L + engineerRowHeight * (long)((ulong)engineerIndex))), null, null, false);
					m_spriteMap[9000u + engineerIndex].SetVisible(true);
					m_spriteMap[9000u + engineerIndex].SetColorCoeffR(0.4f);
					m_spriteMap[9000u + engineerIndex].SetColorCoeffG(0.4f);
				}
				else if ((mydata.peopleFlg[2] & 1 << engineers[(int)engineerIndex]) > 0)
				{
					SetPackedTexture(0, base.transform, "data_all", "charaTelling_red", 9000u + engineerIndex, 10u, new Vector2(81f, (float)(139L + engineerRowHeight * (long)((ulong)engineerIndex))), null, null, false);
					m_spriteMap[9000u + engineerIndex].SetVisible(true);
				}
				// The role icon is drawn at 45% scale for any role except y_Murabito.
				if (mydata.chara[engineers[(int)engineerIndex]].p_yaku != Setting.Yakuwari.y_Murabito)
				{
					SetPackedTexture(0, base.transform, "data_all", "icon_" + (int)mydata.chara[engineers[(int)engineerIndex]].p_yaku, 9050u + engineerIndex, 10u, new Vector2(76f, (float)(133L + engineerRowHeight * (long)((ulong)engineerIndex))), null, null, false);
					m_spriteMap[9050u + engineerIndex].SetSize(0.45f);
					m_spriteMap[9050u + engineerIndex].SetVisible(true);
				}
				if (engineerIndex == 3U)
				{
					break;
				}
			}
			SetText("engnamelist", engineerNames, false, true);
			List<string> targetNames = new List<string>();
			// Targets fill columns of six. With C# truncation, 0 targets gives 1 empty column, 6
			// gives 1 and 7 gives 2. The loops below recompute this count, and they must agree
			// with it, since targetNames holds exactly that many entries.
			int columnCount = (targets.Count - 1) / 6 + 1;
			for (int column = 0; column < columnCount; column++)
			{
				targetNames.Add("");
			}
			for (int column = 0; column < (targets.Count - 1) / 6 + 1; column++)
			{
				textArea = Object.Instantiate<TextArea>(m_resourceManager.textAreaPrefab, base.transform);
				textArea.name = "namelist" + column + "TextArea";
				// Column c starts at x = 371 - offset + c*columnWidth, with draw order 11000 +
				// 100c.
				SetTextArea(textArea, "namelist" + column, 10, 6, targetRowHeight, new Vector2((float)(371 - columnOffsets[Setting.language] + column * columnWidth), 116f), 0, 11000 + column * 100, m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4?(Setting.defBlack));
				m_textAreaMap["namelist" + column].SetSize(0.55f);
			}
			for (uint targetIndex = 0U; targetIndex < targets.Count; targetIndex += 1U)
			{
				// Target n goes to column n/6, row n%6. For language 1 and n = 7 that is column 1,
				// row 1, with the portrait at x 272-35+233 = 470 and y 99+67 = 166.
				int column = (int)targetIndex / 6;
				// Each name is followed by a newline, including the last one in a column.
				targetNames[column] += Data.Chara[(int)mydata.chara[targets[(int)targetIndex]].id].name;
				targetNames[column] += "\n";
				string texName3 = "charaTelling_" + (int)mydata.chara[targets[(int)targetIndex]].id;
				if (targets[(int)targetIndex] == 0)
				{
					texName3 = texName3 + "_" + (int)mydata.baseData.takashiColor;
				}
				SetPackedTexture(0, base.transform, "interface", texName3, 4100u + targetIndex * 10u, 10u, new Vector2((float)(272 - columnOffsets[Setting.language] + columnWidth * column), (float)(99L + targetRowHeight * (long)((ulong)(targetIndex % 6U)))), null, null, false);
				m_spriteMap[4100u + targetIndex * 10u].SetVisible(true);
				if ((mydata.peopleFlg[3] & 1 << targets[(int)targetIndex]) > 0)
				{
					SetPackedTexture(0, base.transform, "data_all", "charaTelling_blue", 9100u + targetIndex, 10u, new Vector2((float)(272 - columnOffsets[Setting.language] + columnWidth * column), (float)(99L + targetRowHeight * (long)((ulong)(targetIndex % 6U)))), null, null, false);
					m_spriteMap[9100u + targetIndex].SetVisible(true);
					m_spriteMap[9100u + targetIndex].SetColorCoeffR(0.4f);
					m_spriteMap[9100u + targetIndex].SetColorCoeffG(0.4f);
				}
				else if ((mydata.peopleFlg[2] & 1 << targets[(int)targetIndex]) > 0)
				{
					SetPackedTexture(0, base.transform, "data_all", "charaTelling_red", 9100u + targetIndex, 10u, new Vector2((float)(272 - columnOffsets[Setting.language] + columnWidth * column), (float)(99L + targetRowHeight * (long)((ulong)(targetIndex % 6U)))), null, null, false);
					m_spriteMap[9100u + targetIndex].SetVisible(true);
				}
				if (mydata.chara[targets[(int)targetIndex]].p_yaku != Setting.Yakuwari.y_Murabito)
				{
					SetPackedTexture(0, base.transform, "data_all", "icon_" + (int)mydata.chara[targets[(int)targetIndex]].p_yaku, 9200u + targetIndex, 10u, new Vector2((float)(277 - columnOffsets[Setting.language] + columnWidth * column), (float)(91L + targetRowHeight * (long)((ulong)(targetIndex % 6U)))), null, null, false);
					m_spriteMap[9200u + targetIndex].SetSize(0.45f);
					m_spriteMap[9200u + targetIndex].SetVisible(true);
				}
				// Each engineer position i gets a mark sprite 15 pixels below the previous one,
				// with id 8000+10n+i. These ids stay separate between targets only while there are
				// fewer than ten engineers.
				for (int i = 0; i < engineers.Count; i++)
				{
					string resultTexName = "data_engineer_S" + (i + 1);
					// The name starts as S{i+1}. Each report with bit 32 set whose low nibble maps
					// to engineer i appends _r if bit 16 is set and _g if not. A report of 53
					// (32+16+5), where character 5 is at position 0, gives data_engineer_S1_r.
					// With no match the plain texture is used. The dictionary lookup throws for
					// any unknown key, so each report with bit 32 set must name a y_Uranai
					// character.
					foreach (byte report in mydata.chara[targets[(int)targetIndex]].reported)
					{
						if ((report & 32) > 0 && engineerOrder[(int)(report & 15)] == i)
						{
							if ((report & 16) > 0)
							{
								resultTexName += "_r";
							}
							else
							{
								resultTexName += "_g";
							}
						}
					}
					SetPackedTexture(0, base.transform, "data_engineer", resultTexName, 8000u + targetIndex * 10u + (uint)i, 10u, new Vector2((float)(263 - columnOffsets[Setting.language] + columnWidth * column), (float)(99L + targetRowHeight * (long)((ulong)(targetIndex % 6U)) + i * 15)), null, null, false);
					m_spriteMap[8000u + targetIndex * 10u + (uint)i].SetVisible(true);
				}
			}
			for (int column = 0; column < (targets.Count - 1) / 6 + 1; column++)
			{
				SetText("namelist" + column, targetNames[column], false, true);
			}
			// Pointer selections are 0 for close, 1 for back and 2 for right. The right arrow gets
			// its trigger and button only when its sprite 9301 was created.
			GameObject gameObject = m_spriteMap[5000u].gameObject;
			SetEventTriggerAction(ref gameObject, 0);
			gameObject = m_spriteMap[5002u].gameObject;
			SetEventTriggerAction(ref gameObject, 1);
			if (canRight)
			{
				gameObject = m_spriteMap[9301u].gameObject;
				SetEventTriggerAction(ref gameObject, 2);
				m_spriteMap[9301u].gameObject.AddComponent<UIButtonSetting>().LRInitialize(SettingViewIcon);
			}
			m_spriteMap[5000u].gameObject.AddComponent<UIButtonSetting>().Initialize(DataIcon, -66f, -15f, 45f, 23f);
			m_spriteMap[5002u].gameObject.AddComponent<UIButtonSetting>().Initialize(CancelIcon, -66f, -15f, 45f, 23f);
			// These cursor sprites are the ones PointerEnter and PointerExit show and hide.
			SetActionButtonCursor(5050u, m_spriteMap[5000u].transform, -1.125f, -0.75f);
			SetActionButtonCursor(5052u, m_spriteMap[5002u].transform, -1.125f, -0.75f);
			// Clicks are ignored until the first update that reaches the input checks.
			isMouseEnable = false;
			return 1;
		}

		/// <summary>
		/// The title and action buttons are hidden at the start of each frame and shown again only
		/// when the screen is not covered and the script queue is empty, so they stay hidden while
		/// queued transitions run. Always returns 1.
		/// </summary>
		public override int MyUpdate(float ellapseSec, sce.SampleUtil.Input.ControllerContext controllerContext, bool covered = false)
		{
			base.MyUpdate(ellapseSec, controllerContext, covered);
			m_spriteMap[500u].SetVisible(false);
			m_spriteMap[5000u].SetVisible(false);
			m_spriteMap[5002u].SetVisible(false);
			if (!covered && m_scriptParser.scriptQueue.Count == 0)
			{
				m_spriteMap[5000u].SetVisible(true);
				m_spriteMap[5002u].SetVisible(true);
				m_spriteMap[500u].SetVisible(true);
				// A result of 1 counts as a rightward step, next to the R button.
				int leftRight = util.Util.IsMenuLeftRight(controllerContext, 30, 8);
				// Checks run in the order back, close, right, so at most one action happens per
				// frame. Back swaps the data_engineer textures for data, then queues creation of
				// s_Data in the same slot 45001 after WaitLoad.
				if (controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonCross) || isBack)
				{
					isBack = false;
					m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					// The queued delegate captures this local rather than the field.
					ScriptParser scr = m_scriptParser;
					m_scriptParser.RemoveScreenInScript(45001u);
					m_scriptParser.UnloadTexture("data_engineer");
					m_scriptParser.LoadTexture("data");
					m_scriptParser.WaitLoad();
					m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float elapsedSec)
					{
						scr.SetScreen(Setting.Screen.s_Data, 45001u, true, false, -1);
						return true;
					}, (float elapsedSec) => true, false));
					m_scriptParser.SetClipAnim(new List<uint>
					{
						45001u
					}, new Vector4(0f, 0f, (float)m_resourceManager.m_displaySize.width, (float)m_resourceManager.m_displaySize.height), 0.125f, -2.5f, true, new Vector4?(new Vector4(0f, -1f * m_resourceManager.m_displaySize.height, (float)m_resourceManager.m_displaySize.width, (float)m_resourceManager.m_displaySize.height)), false);
				}
				else if (controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonSquare) || isClose)
				{
					isClose = false;
					// Close fades out both 45000 and 45001 through fade 50002, and it unloads
					// data_all as well as data_engineer before waiting on the fade.
					m_scriptParser.GetSelect(8);
					m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					m_scriptParser.SetFadeScreen(new List<uint>
					{
						45000u,
						45001u
					}, 50002u, 0.1f, 0, false, true, true);
					m_scriptParser.UnloadTexture("data_all");
					m_scriptParser.UnloadTexture("data_engineer");
					m_scriptParser.WaitFade(new List<uint>
					{
						50002u
					}, true, true);
				}
				else if (canRight)
				{
					// Read only while canRight holds, so with no arrow the R button, the right
					// step and isRight do nothing.
					if (controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonR) || leftRight == 1 || isRight)
					{
						isRight = false;
						m_scriptParser.m_sm.PlaySe("se_square", 1f);
						m_scriptParser.select[8] = 3;
						ScriptParser scr = m_scriptParser;
						m_scriptParser.RemoveScreenInScript(45001u);
						m_scriptParser.UnloadTexture("data_engineer");
						m_scriptParser.LoadTexture("data_doctor");
						m_scriptParser.WaitLoad();
						m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float elapsedSec)
						{
							scr.SetScreen(Setting.Screen.s_DataDoctor, 45001u, true, false, -1);
							return true;
						}, (float elapsedSec) => true, false));
						m_scriptParser.SetClipAnim(new List<uint>
						{
							45001u
						}, new Vector4(0f, 0f, (float)m_resourceManager.m_displaySize.width, (float)m_resourceManager.m_displaySize.height), 0.25f, -2.5f, true, new Vector4?(new Vector4(-1f * m_resourceManager.m_displaySize.width, 0f, (float)m_resourceManager.m_displaySize.width, (float)m_resourceManager.m_displaySize.height)), false);
					}
				}
				// True only after a frame that reached the input checks. While covered or while
				// scripts are pending it stays false, and EnterActionButton, PointerEnter and
				// PointerExit return early.
				isMouseEnable = true;
			}
			else
			{
				isMouseEnable = false;
			}
			return 1;
		}

		/// <summary>
		/// The object is deactivated before the base finalize runs, then destroyed.
		/// </summary>
		public override int MyFinalize()
		{
			base.gameObject.SetActive(false);
			base.MyFinalize();
			Object.Destroy(base.gameObject);
			return 1;
		}

		/// <summary>
		/// Points the button sprites at their textures again and refreshes their icons. Sprite 9301
		/// is touched only under canRight, since only then does it exist in m_spriteMap.
		/// </summary>
		public override int ChangeActionButton()
		{
			base.ChangeActionButton();
			if (canRight)
			{
				m_spriteMap[9301u].ChangeUITexture(m_resourceManager.GetTexture("data_all"));
				m_spriteMap[9301u].gameObject.GetComponent<UIButtonSetting>().ChangeButtonIcon();
			}
			m_spriteMap[5000u].ChangeUITexture(m_resourceManager.GetTexture("interface"));
			m_spriteMap[5002u].ChangeUITexture(m_resourceManager.GetTexture("interface"));
			m_spriteMap[5000u].gameObject.GetComponent<UIButtonSetting>().ChangeButtonIcon();
			m_spriteMap[5002u].gameObject.GetComponent<UIButtonSetting>().ChangeButtonIcon();
			return 1;
		}

		/// <summary>
		/// Adds an EventTrigger with a new list of three entries, for pointer down, enter and exit,
		/// each closure capturing select. Each call adds another component, so it is called once
		/// per button.
		/// </summary>
		private void SetEventTriggerAction(ref GameObject button, int select)
		{
			EventTrigger trigger = button.AddComponent<EventTrigger>();
			trigger.triggers = new List<EventTrigger.Entry>();
			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerDown;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				EnterActionButton(select);
			});
			trigger.triggers.Add(entry);
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerEnter;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				PointerEnter(select);
			});
			trigger.triggers.Add(entry);
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerExit;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				PointerExit(select);
			});
			trigger.triggers.Add(entry);
		}

		/// <summary>
		/// Only sets a flag, which MyUpdate acts on and clears in a later update. Requires mouse
		/// input to be enabled and the left button pressed in this frame.
		/// </summary>
		private void EnterActionButton(int _selectTgt)
		{
			if (!isMouseEnable)
			{
				return;
			}
			if (!Input.GetMouseButtonDown(0))
			{
				return;
			}
			switch (_selectTgt)
			{
			case 0:
				isClose = true;
				return;
			case 1:
				isBack = true;
				return;
			case 2:
				isRight = true;
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Only selections 0 and 1 have cursor sprites, so hovering the right arrow (2) shows
		/// nothing.
		/// </summary>
		private void PointerEnter(int _selectTgt)
		{
			if (!isMouseEnable)
			{
				return;
			}
			uint id = 0U;
			switch (_selectTgt)
			{
			case 0:
				id = 5050u;
				SetActionButtonVisible(id, true);
				return;
			case 1:
				id = 5052u;
				SetActionButtonVisible(id, true);
				return;
			default:
				return;
			}
		}

		private void PointerExit(int _selectTgt)
		{
			if (!isMouseEnable)
			{
				return;
			}
			uint id = 0U;
			switch (_selectTgt)
			{
			case 0:
				id = 5050u;
				SetActionButtonVisible(id, false);
				return;
			case 1:
				id = 5052u;
				SetActionButtonVisible(id, false);
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Set in InitializeGlm from the save data manager and read by all of the layout code.
		/// </summary>
		private GameData mydata;

		private bool canLeft;

		private bool canRight;

		/// <summary>
		/// isClose, isBack and isRight are one-shot requests from clicks; MyUpdate clears each one
		/// when it handles it.
		/// </summary>
		private bool isClose;

		private bool isBack;

		private bool isRight;

		private bool isMouseEnable;
	}
}
