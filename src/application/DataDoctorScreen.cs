/*
 * Builds the whole doctor page once, in InitializeGlm, from the save data manager's game data. It
 * finds the doctors, gathers the targets of their reported results newest day first, then lays out
 * up to four doctor rows and target columns of six, with one mark per doctor and target. Sprite
 * keys are grouped by range: 600s for row frames, 4000s for portraits, 8000s for marks, 9000s for
 * overlays and icons, 5000s and 9300 for buttons. MyUpdate handles only input and visibility, and
 * every page change goes through the script parser's queue.
 */
using System.Collections.Generic;
using coreSystem;
using gnosia;
using resource;
using setting;
using systemService.trophy;
using UnityEngine;

namespace application
{
	/// <summary>
	/// The doctor results page of the data archive (layer 45001, "data_doctor" sheet), laid out
	/// as the engineer page: the doctors (p_yaku y_Reibai) in rows, the reported targets in
	/// columns of six, and a data_doctor_S mark per doctor and target, _r or _g by the report.
	/// Left goes to the engineer page, Cancel back to the archive's top page and Data closes
	/// the archive.
	/// </summary>
	internal class DataDoctorScreen : Screen
	{
		/// <summary>
		/// Initialize runs with screenActive false, and mydata must be set before SetChara is
		/// called. The title (500) and the two action buttons (5000, 5002) are created hidden here;
		/// MyUpdate sets their visibility each frame.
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
			SetPackedTexture(0, base.transform, "data_doctor", "data_doctor_title", 500u, 100u, new Vector2(0f, 0f), null, null, false);
			SetPackedTexture(0, base.transform, "data_doctor", "data_doctor_subFrame", 501u, 100u, new Vector2(38f, 80f), null, null, false);
			m_spriteMap[501u].SetVisible(true);
			SetPackedTexture(0, base.transform, "data_doctor", "data_doctor_description", 502u, 100u, new Vector2(699f, 306f), null, null, false);
			m_spriteMap[502u].SetVisible(true);
			SetPackedTexture(0, base.transform, "data_all", "data_LB", 9300u, 10u, new Vector2(1f, 137f), null, null, false);
			m_spriteMap[9300u].SetVisible(true);
			SetPackedTexture(0, base.transform, "interface", "action_dataClose", 5000u, 100u, new Vector2(839f, 13f), null, null, false);
			SetPackedTexture(0, base.transform, "interface", "action_back_one", 5002u, 100u, new Vector2(839f, 429f), null, null, false);
			TextArea textArea = Object.Instantiate<TextArea>(m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "expressTextArea";
			// The first size argument is 70 for language 1 and 30 for the others.
			SetTextArea(textArea, "express", (Setting.language == 1) ? 70 : 30, 1, 30, new Vector2(280f, 52f), 0, 13000, m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4?(new Vector4(0.45f, 0.45f, 0.45f, 1f)));
			m_textAreaMap["express"].SetSize(0.55f);
			SetText("express", m_resourceManager.GetScreenText(3, 1), false, true);
			List<int> doctors = new List<int>();
			List<int> targets = new List<int>();
			Dictionary<int, int> doctorOrder = new Dictionary<int, int>();
			// The marks read the reports rebuilt from the results made public so far.
			mydata.MakeReportedList();
			// doctorOrder maps a crew index to its row. With doctors at crew indexes 2 and 5 it
			// holds {2: 0, 5: 1}, and the mark loop uses it to turn a report's reporter into a
			// row.
			for (int charaIndex = 0; charaIndex < mydata.baseData.totalNum; charaIndex++)
			{
				if (mydata.chara[charaIndex].p_yaku == Setting.Yakuwari.y_Reibai)
				{
					doctorOrder[charaIndex] = doctors.Count;
					doctors.Add(charaIndex);
				}
			}
			// Newest day first; the low four bits of a reported (bit 128) entry are the target.
			for (int day = mydata.baseData.day; day >= 0; day--)
			{
				foreach (int doctor in doctors)
				{
					// Only the last entry of each day's history is read, and count > 0 keeps an
					// empty day from indexing -1. An entry of 133 (128 + 5) adds target 5.
					// targets.Contains keeps each target once, so the list is ordered by each
					// target's newest report.
					int count = mydata.chara[doctor].yaku_rireki[day].Count;
					if (count > 0 && (mydata.chara[doctor].yaku_rireki[day][count - 1] & 128U) > 0U && !targets.Contains(mydata.chara[doctor].yaku_rireki[day][count - 1] & 15))
					{
						targets.Add(mydata.chara[doctor].yaku_rireki[day][count - 1] & 15);
					}
				}
			}
			// Per-language column width and left shift, indexed by Setting.language, which must be
			// 0, 1 or 2. Language 1 gets wider columns that start 35 px further left.
			int[] columnWidths = new int[] { 216, 233, 216 };
			int[] columnOffsets = new int[] { 0, 35, 0 };
			int columnWidth = columnWidths[Setting.language];
			int columnOffset = columnOffsets[Setting.language];
			string doctorNames = "";
			textArea = Object.Instantiate<TextArea>(m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "docnamelistTextArea";
			// Rows in this area are 92 px apart, the same step as the row frames and portraits
			// below, so each name lines up with its frame.
			SetTextArea(textArea, "docnamelist", 10, 4, 92f, new Vector2(134f, 202f), 0, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Center, new Vector4?(Setting.defBlack));
			m_textAreaMap["docnamelist"].SetSize(0.55f);
			// Four rows, as many as the name area and the B1..B4 frames have.
			for (int i = 0; i < doctors.Count && i < 4; i++)
			{
				if (i > 0)
				{
					doctorNames += "\n";
				}
				doctorNames += Data.Chara[(int)mydata.chara[doctors[i]].id].name;
				// Row i gets frame data_doctor_B(i+1) at key 600 + 10i. For i = 2 that is
				// data_doctor_B3 at key 620 and y = 138 + 184 = 322.
				SetPackedTexture(0, base.transform, "data_doctor", "data_doctor_B" + (i + 1), 600u + (uint)i * 10u, 10u, new Vector2(180f, 138f + 92f * i), null, null, false);
				m_spriteMap[600u + (uint)i * 10u].SetVisible(true);
				SetChara(doctors[i], 4000u + (uint)i * 10u, 9000u + (uint)i, 9050u + (uint)i, new Vector2(81f, 139f + 92f * i), new Vector2(-5f, -6f));
			}
			SetText("docnamelist", doctorNames, false, true);
			// Makes one text area per column of six. Seven targets give 6 / 6 + 1 = 2 columns.
			// With no targets, (-1) / 6 + 1 is 1 because integer division truncates toward zero,
			// so an empty first column is still made.
			for (int column = 0; column < (targets.Count - 1) / 6 + 1; column++)
			{
				textArea = Object.Instantiate<TextArea>(m_resourceManager.textAreaPrefab, base.transform);
				textArea.name = "namelist" + column + "TextArea";
				// Column x is 371, minus the language shift, plus one column width per column;
				// language 0, column 1 gives 371 + 216 = 587. Each column's text area has its own
				// key, 11000 + 100 per column.
				SetTextArea(textArea, "namelist" + column, 10, 6, 67f, new Vector2((float)(371 - columnOffset + column * columnWidth), 116f), 0, 11000 + column * 100, m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4?(Setting.defBlack));
				m_textAreaMap["namelist" + column].SetSize(0.55f);
				string targetNames = "";
				for (int row = 0; row < 6 && column * 6 + row < targets.Count; row++)
				{
					// targetIndex counts across columns, so portrait, overlay, icon and mark keys
					// stay distinct for every target; column 1, row 2 is target 8.
					uint targetIndex = (uint)(column * 6 + row);
					int target = targets[(int)targetIndex];
					targetNames = targetNames + Data.Chara[(int)mydata.chara[target].id].name + "\n";
					// The portrait sits 99 px left of the column's text (272 against 371), and
					// rows step 67 px, the same spacing as the name text area.
					Vector2 pos = new Vector2((float)(272 - columnOffset + columnWidth * column), 99f + 67f * row);
					SetChara(target, 4100u + targetIndex * 10u, 9100u + targetIndex, 9200u + targetIndex, pos, new Vector2(5f, -8f));
					for (int i = 0; i < doctors.Count; i++)
					{
						// Doctor reports are those without bit 32; the low four bits name the
						// reporter and bit 16 gives the red result.
						string resultTexName = "data_doctor_S" + (i + 1);
						foreach (byte report in mydata.chara[target].reported)
						{
							// Report 18 (16 + 2) has bit 32 clear, reporter 2 and bit 16 set, so
							// it adds _r in the row of crew index 2. With no matching report, the
							// name keeps no suffix and the plain mark is shown.
							if ((report & 32) == 0 && doctorOrder.ContainsKey(report & 15) && doctorOrder[report & 15] == i)
							{
								resultTexName += ((report & 16) > 0) ? "_r" : "_g";
							}
						}
						// Marks for successive doctors stack 15 px apart downward from the
						// portrait's position, shifted 9 px left.
						SetPackedTexture(0, base.transform, "data_doctor", resultTexName, 8000u + targetIndex * 10u + (uint)i, 10u, pos + new Vector2(-9f, i * 15f), null, null, false);
						m_spriteMap[8000u + targetIndex * 10u + (uint)i].SetVisible(true);
					}
				}
				SetText("namelist" + column, targetNames, false, true);
			}
			// The close and back buttons are set up with DataIcon and CancelIcon. The LB frame
			// (9300) is tied to the StatusView action, which the scene binds to Q.
			m_spriteMap[5000u].gameObject.AddComponent<UIButtonSetting>().Initialize(DataIcon, -66f, -15f, 45f, 23f);
			m_spriteMap[5002u].gameObject.AddComponent<UIButtonSetting>().Initialize(CancelIcon, -66f, -15f, 45f, 23f);
			m_spriteMap[9300u].gameObject.AddComponent<UIButtonSetting>().LRInitialize("StatusView");
			return 1;
		}

		/// <summary>
		/// The title and buttons are hidden every frame and shown again only while the page is
		/// uncovered with no queued script, so they vanish during slides and fades. Cross is
		/// checked first, so only one branch runs per frame.
		/// </summary>
		public override int MyUpdate(float ellapseSec, sce.SampleUtil.Input.ControllerContext controllerContext, bool covered = false)
		{
			base.MyUpdate(ellapseSec, controllerContext, covered);
			m_spriteMap[500u].SetVisible(false);
			m_spriteMap[5000u].SetVisible(false);
			m_spriteMap[5002u].SetVisible(false);
			if (!covered && m_scriptParser.scriptQueue.Count == 0)
			{
				m_spriteMap[500u].SetVisible(true);
				m_spriteMap[5000u].SetVisible(true);
				m_spriteMap[5002u].SetVisible(true);
				int leftRight = util.Util.IsMenuLeftRight(controllerContext, 30, 8);
				if (controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonCross))
				{
					m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					// Returns to the archive top, which slides down from one display height above
					// over 0.125 s.
					OpenPage(Setting.Screen.s_Data, "data", new Vector4(0f, -1f * m_resourceManager.m_displaySize.height, (float)m_resourceManager.m_displaySize.width, (float)m_resourceManager.m_displaySize.height), 0.125f);
				}
				else if (controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonSquare))
				{
					m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					// Both archive layers fade into 50002 over 0.1 s, the page's two sheets are
					// unloaded, and WaitFade is queued after the unloads.
					m_scriptParser.SetFadeScreen(new List<uint>
					{
						45000u,
						45001u
					}, 50002u, 0.1f, 0, false, true, true);
					m_scriptParser.UnloadTexture("data_all");
					m_scriptParser.UnloadTexture("data_doctor");
					m_scriptParser.WaitFade(new List<uint>
					{
						50002u
					}, true, true);
				}
				else if (controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonL) || leftRight == -1)
				{
					// The engineer page then slides in from one display width to the right over
					// 0.25 s.
					m_scriptParser.m_sm.PlaySe("se_square", 1f);
					// The archive's cursor goes to the engineer item, as the engineer page sets
					// it to the doctor item.
					m_scriptParser.select[8] = 2;
					OpenPage(Setting.Screen.s_DataEngineer, "data_engineer", new Vector4((float)m_resourceManager.m_displaySize.width, 0f, (float)m_resourceManager.m_displaySize.width, (float)m_resourceManager.m_displaySize.height), 0.25f);
				}
			}
			return 1;
		}

		public override int MyFinalize()
		{
			base.gameObject.SetActive(false);
			base.MyFinalize();
			Object.Destroy(base.gameObject);
			return 1;
		}

		/// <summary>
		/// Re-points the LB frame and both action buttons at the current data_all and interface
		/// textures and refreshes their icons. The UIButtonSetting components added in
		/// InitializeGlm must already exist.
		/// </summary>
		public override int ChangeActionButton()
		{
			base.ChangeActionButton();
			m_spriteMap[9300u].ChangeUITexture(m_resourceManager.GetTexture("data_all"));
			m_spriteMap[9300u].gameObject.GetComponent<UIButtonSetting>().ChangeButtonIcon();
			m_spriteMap[5000u].ChangeUITexture(m_resourceManager.GetTexture("interface"));
			m_spriteMap[5002u].ChangeUITexture(m_resourceManager.GetTexture("interface"));
			m_spriteMap[5000u].gameObject.GetComponent<UIButtonSetting>().ChangeButtonIcon();
			m_spriteMap[5002u].gameObject.GetComponent<UIButtonSetting>().ChangeButtonIcon();
			return 1;
		}

		/// <summary>
		/// A crew member's portrait (the player's by colour), with the cold-sleep (blue, tinted)
		/// or dead (red) overlay and the claimed role's icon, as on the engineer page.
		/// </summary>
		private void SetChara(int charaIndex, uint key, uint overlayKey, uint iconKey, Vector2 pos, Vector2 iconOffset)
		{
			// The player at crew index 0 uses the colour variant charaTelling_<id>_<takashiColor>
			// instead of charaTelling_<id>.
			string texName = "charaTelling_" + (int)mydata.chara[charaIndex].id;
			if (charaIndex == 0)
			{
				texName = texName + "_" + (int)mydata.baseData.takashiColor;
			}
			SetPackedTexture(0, base.transform, "interface", texName, key, 10u, pos, null, null, false);
			m_spriteMap[key].SetVisible(true);
			// Bit charaIndex of peopleFlg[3] is tested first, so a member flagged in both [3] and
			// [2] shows only the blue overlay; crew index 3 tests mask 1 << 3 = 8. Blue is dimmed
			// by scaling red and green to 0.4.
			if ((mydata.peopleFlg[3] & 1 << charaIndex) > 0)
			{
				SetPackedTexture(0, base.transform, "data_all", "charaTelling_blue", overlayKey, 10u, pos, null, null, false);
				m_spriteMap[overlayKey].SetVisible(true);
				m_spriteMap[overlayKey].SetColorCoeffR(0.4f);
				m_spriteMap[overlayKey].SetColorCoeffG(0.4f);
			}
			else if ((mydata.peopleFlg[2] & 1 << charaIndex) > 0)
			{
				SetPackedTexture(0, base.transform, "data_all", "charaTelling_red", overlayKey, 10u, pos, null, null, false);
				m_spriteMap[overlayKey].SetVisible(true);
			}
			// Members whose p_yaku is y_Murabito get no icon. The others get icon_<p_yaku> at 0.45
			// size, offset by iconOffset from the portrait.
			if (mydata.chara[charaIndex].p_yaku != Setting.Yakuwari.y_Murabito)
			{
				SetPackedTexture(0, base.transform, "data_all", "icon_" + (int)mydata.chara[charaIndex].p_yaku, iconKey, 10u, pos + iconOffset, null, null, false);
				m_spriteMap[iconKey].SetSize(0.45f);
				m_spriteMap[iconKey].SetVisible(true);
			}
		}

		/// <summary>
		/// Swaps this page for another archive page on layer 45001, which slides in from start.
		/// </summary>
		private void OpenPage(Setting.Screen page, string texture, Vector4 start, float sec)
		{
			// The delegate uses scr, the parser held when the change is queued. Steps run in
			// order: remove layer 45001, unload data_doctor, load the next sheet and wait, set the
			// page, then clip from start to the full display over sec. data_all stays loaded
			// because the other archive pages draw from it too.
			ScriptParser scr = m_scriptParser;
			m_scriptParser.RemoveScreenInScript(45001u);
			m_scriptParser.UnloadTexture("data_doctor");
			m_scriptParser.LoadTexture(texture);
			m_scriptParser.WaitLoad();
			m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float elapsedSec)
			{
				scr.SetScreen(page, 45001u, true, false, -1);
				return true;
			}, (float elapsedSec) => true, false));
			m_scriptParser.SetClipAnim(new List<uint>
			{
				45001u
			}, new Vector4(0f, 0f, (float)m_resourceManager.m_displaySize.width, (float)m_resourceManager.m_displaySize.height), sec, -2.5f, true, new Vector4?(start), false);
		}

		/// <summary>
		/// Set in InitializeGlm and read by SetChara and the layout loops.
		/// </summary>
		private GameData mydata;
	}
}
