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
	/// The data archive's top page (layer 45001, over the cover on 45000): the player's name and
	/// role, and five items. Submit opens the crew list (item 1, DataJoinSelScreen), the engineer
	/// results (item 3, DataEngineerScreen) or the doctor results (item 4, s_DataDoctor) on the
	/// same layer. Items 2 and 5 have no page and stay off, and item 4 stays off until a doctor
	/// has reported. The cursor is kept in select[8]. Data or Cancel closes the archive.
	/// </summary>
	internal class DataScreen : Screen
	{
		public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
		{
			Initialize(resourceManager, scriptParser, false);
			mydata = gameLogManager.m_saveDataManager.m_gameData;
			coverOther = true;
			SetPackedTexture(0, base.transform, "data_all", "data_window", 0u, 100u, new Vector2(21f, 26f), null, null, false);
			m_spriteMap[0u].SetVisible(true);
			SetPackedTexture(0, base.transform, "data", "data_title", 500u, 100u, new Vector2(0f, 0f), null, null, false);
			SetPackedTexture(0, base.transform, "data", "data_main_name", 10u, 100u, new Vector2(60f, 100f), null, null, false);
			m_spriteMap[10u].SetVisible(true);
			SetPackedTexture(0, base.transform, "data", "data_main_role", 11u, 100u, new Vector2(60f, 170f), null, null, false);
			m_spriteMap[11u].SetVisible(true);
			// The player's own role, shown as the crew under flag 0x80 as in InfoScreen.
			int yaku = ((mydata.baseData.sce_flg & 0x80) > 0) ? (int)Setting.Yakuwari.y_Murabito : (int)mydata.chara[0].i_yaku;
			SetPackedTexture(0, base.transform, "data_all", "icon_" + yaku, 12u, 10u, new Vector2(110f, 200f), null, null, false);
			m_spriteMap[12u].SetVisible(true);
			SetPackedTexture(0, base.transform, "interface", "action_dataClose", 5000u, 100u, new Vector2(839f, 13f), null, null, false);
			TextArea textArea = Object.Instantiate<TextArea>(m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "nameTextArea";
			SetTextArea(textArea, "name", 10, 1, 40, new Vector2(80f, 116f), 0, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4?(Setting.defBlack));
			m_textAreaMap["name"].SetSize(0.55f);
			SetText("name", Data.Chara[(int)mydata.chara[0].id].name + "", false, true);
			textArea = Object.Instantiate<TextArea>(m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "roleTextArea";
			SetTextArea(textArea, "role", new int[3] { 10, 20, 10 }[Setting.language], 1, 40, new Vector2(80f, 280f), 0, 10100, m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4?(Setting.defBlack));
			m_textAreaMap["role"].SetSize(0.55f);
			SetText("role", Setting.YakushokuName[yaku] + "", false, true);
			// The doctor item opens on the same condition as the engineer page's next-page button.
			if (mydata.baseData.day > 1)
			{
				for (int charaIndex = 0; charaIndex < mydata.baseData.totalNum; charaIndex++)
				{
					for (int day = mydata.baseData.day - 1; day >= 0 && mydata.chara[charaIndex].p_yaku == Setting.Yakuwari.y_Reibai; day--)
					{
						if (mydata.chara[charaIndex].yaku_rireki[day].Count > 0 && (mydata.chara[charaIndex].yaku_rireki[day][0] & 128U) > 0U)
						{
							canSelect[3] = true;
						}
					}
				}
			}
			// Items are 90 px apart; the on sprite marks an item that opens a page.
			for (uint item = 0u; item < ITEM_NUM; item += 1u)
			{
				SetPackedTexture(0, base.transform, "data", "data_item0" + (item + 1u) + (canSelect[item] ? "_on" : ""), 1000u + item, 100u, new Vector2(600f, 70f + item * 90f), null, null, false);
				m_spriteMap[1000u + item].SetVisible(true);
			}
			// A saved cursor outside the items or on an item that is off falls back to the crew list.
			selectTgt = m_scriptParser.GetSelect(8);
			if (selectTgt < 0 || selectTgt >= ITEM_NUM || !canSelect[selectTgt])
			{
				selectTgt = 0;
			}
			SetPackedTexture(0, base.transform, "data", "data_cursor", 6000u, 100u, m_spriteMap[1000u + (uint)selectTgt].GetDisplayOffset() + CURSOR_OFFSET, null, null, false);
			m_spriteMap[5000u].gameObject.AddComponent<UIButtonSetting>().Initialize(DataIcon, -66f, -15f, 45f, 23f);
			return 1;
		}

		public override int MyUpdate(float ellapseSec, sce.SampleUtil.Input.ControllerContext controllerContext, bool covered = false)
		{
			base.MyUpdate(ellapseSec, controllerContext, covered);
			// As on the sub-pages, the title, button and cursor show only while this page takes
			// input: uncovered and with no queued script.
			m_spriteMap[500u].SetVisible(false);
			m_spriteMap[5000u].SetVisible(false);
			m_spriteMap[6000u].SetVisible(false);
			if (!covered && m_scriptParser.scriptQueue.Count == 0)
			{
				m_spriteMap[500u].SetVisible(true);
				m_spriteMap[5000u].SetVisible(true);
				m_spriteMap[6000u].SetVisible(true);
				int upDown = util.Util.IsMenuUpDown(controllerContext, 30, 8);
				if (upDown != 0)
				{
					// Items that are off are stepped over.
					do
					{
						selectTgt = (selectTgt + ITEM_NUM + upDown) % ITEM_NUM;
					}
					while (!canSelect[selectTgt]);
					m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
					m_spriteMap[6000u].SetDisplayOffset(m_spriteMap[1000u + (uint)selectTgt].GetDisplayOffset() + CURSOR_OFFSET);
				}
				else if (controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonCircle))
				{
					m_scriptParser.m_sm.PlaySe("se_select", 1f);
					m_scriptParser.select[8] = selectTgt;
					switch (selectTgt)
					{
					case 0:
						OpenPage(Setting.Screen.s_DataJoinSel, "data_join", "cIndex");
						break;
					case 2:
						OpenPage(Setting.Screen.s_DataEngineer, "data_engineer");
						break;
					case 3:
						OpenPage(Setting.Screen.s_DataDoctor, "data_doctor");
						break;
					}
				}
				else if (controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonCross) || controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonSquare))
				{
					m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					m_scriptParser.SetFadeScreen(new List<uint>
					{
						45000u,
						45001u
					}, 50002u, 0.1f, 0, false, true, true);
					m_scriptParser.UnloadTexture("data_all");
					m_scriptParser.UnloadTexture("data");
					m_scriptParser.WaitFade(new List<uint>
					{
						50002u
					}, true, true);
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

		public override int ChangeActionButton()
		{
			base.ChangeActionButton();
			m_spriteMap[5000u].ChangeUITexture(m_resourceManager.GetTexture("interface"));
			m_spriteMap[5000u].gameObject.GetComponent<UIButtonSetting>().ChangeButtonIcon();
			return 1;
		}

		/// <summary>
		/// Swaps this page for a sub-page on layer 45001 once its textures are loaded; the sub-page
		/// slides in from below, as the crew list's character pages do.
		/// </summary>
		private void OpenPage(Setting.Screen page, params string[] textures)
		{
			ScriptParser scr = m_scriptParser;
			m_scriptParser.RemoveScreenInScript(45001u);
			m_scriptParser.UnloadTexture("data");
			foreach (string texture in textures)
			{
				m_scriptParser.LoadTexture(texture);
			}
			m_scriptParser.WaitLoad();
			m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float elapsedSec)
			{
				scr.SetScreen(page, 45001u, true, false, -1);
				return true;
			}, (float elapsedSec) => true, false));
			m_scriptParser.SetClipAnim(new List<uint>
			{
				45001u
			}, new Vector4(0f, 0f, (float)m_resourceManager.m_displaySize.width, (float)m_resourceManager.m_displaySize.height), 0.25f, -2.5f, true, new Vector4?(new Vector4(0f, (float)m_resourceManager.m_displaySize.height, (float)m_resourceManager.m_displaySize.width, (float)m_resourceManager.m_displaySize.height)), false);
		}

		private const int ITEM_NUM = 5;

		// The cursor frame is a little wider and lower than an item.
		private static readonly Vector2 CURSOR_OFFSET = new Vector2(-4.5f, 0.75f);

		private GameData mydata;

		// Items 1, 3 and 4 open a page; 2 and 5 have none.
		private bool[] canSelect = new bool[ITEM_NUM] { true, false, true, false, false };

		private int selectTgt;
	}
}
