/*
 * Builds one crew member's archive page once, in InitializeGlm. It rebuilds the list of crew
 * aboard in Setting.charaIdList order, picks the member at select[7], and places fixed frames, the
 * member's two full textures and three text areas. The texture names are kept in fields so both
 * exits unload the same ones. MyUpdate handles only input: Cross queues the return to the crew
 * list on layer 45001, and Square fades both archive layers out, each through the script parser's
 * queue.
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
	/// One character's page of the data archive (layer 45001), opened from the crew list: the
	/// character's data_chara_N and data_talent_N textures, name, age, sex and home, and the notes
	/// (d_tokki) whose bit is set in s_chara_all_flg. Cancel goes back to the crew list; Data
	/// closes the archive.
	/// </summary>
	internal class DataJoinScreen : Screen
	{
		/// <summary>
		/// Initialize runs with screenActive false. The title (500) and both action buttons are
		/// created hidden and shown by MyUpdate.
		/// </summary>
		public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
		{
			Initialize(resourceManager, scriptParser, false);
			mydata = gameLogManager.m_saveDataManager.m_gameData;
			coverOther = true;
			// select[7] is the entry picked in DataJoinSelScreen, over the same list of the crew
			// aboard in the order of Setting.charaIdList.
			List<int> idList = new List<int>();
			// i runs from 1 to 14 over charaIdList[0] to [13]. Members whose personFromId is 0 are
			// left out, so crew index 0 never enters the list.
			for (int i = 1; i < 15; i++)
			{
				int num = (int)mydata.personFromId[Setting.charaIdList[i - 1]];
				if (num > 0)
				{
					idList.Add(num);
				}
			}
			// GetSelect(7) must be below idList.Count, or the index throws.
			int id = (int)mydata.chara[idList[m_scriptParser.GetSelect(7)]].id;
			// The same texture names as DataJoinSelScreen loaded for this character.
			charaTexture = "data_chara_" + id;
			// Only id 1 has the b talent variant, chosen when Util.Count16 of the low four bits of
			// s_chara_all_flg[1] is 3 or more.
			talentTexture = "data_talent_" + id;
			if (id == 1 && util.Util.Count16((ushort)(mydata.baseData.s_chara_all_flg[1] & 15UL)) >= 3)
			{
				talentTexture += "b";
			}
			SetPackedTexture(0, base.transform, "data_all", "data_window", 0u, 100u, new Vector2(21f, 26f), null, null, false);
			m_spriteMap[0u].SetVisible(true);
			SetPackedTexture(0, base.transform, "data_join", "data_chara_title", 500u, 100u, new Vector2(0f, 0f), null, null, false);
			// Both full textures use SetTexture rather than a packed sheet and are placed at x 40
			// and x 640.
			SetTexture(0, base.transform, 100u, charaTexture, new Vector2(40f, 70f));
			m_spriteMap[100u].SetVisible(true);
			SetTexture(0, base.transform, 101u, talentTexture, new Vector2(640f, 70f));
			m_spriteMap[101u].SetVisible(true);
			SetPackedTexture(0, base.transform, "data_join", "data_chara_name", 10u, 100u, new Vector2(330f, 70f), null, null, false);
			m_spriteMap[10u].SetVisible(true);
			SetPackedTexture(0, base.transform, "data_join", "data_chara_age", 11u, 100u, new Vector2(330f, 135f), null, null, false);
			m_spriteMap[11u].SetVisible(true);
			SetPackedTexture(0, base.transform, "data_join", "data_chara_sex", 12u, 100u, new Vector2(330f, 165f), null, null, false);
			m_spriteMap[12u].SetVisible(true);
			SetPackedTexture(0, base.transform, "data_join", "data_chara_home", 13u, 100u, new Vector2(330f, 195f), null, null, false);
			m_spriteMap[13u].SetVisible(true);
			SetPackedTexture(0, base.transform, "data_join", "data_chara_notes", 14u, 100u, new Vector2(330f, 240f), null, null, false);
			m_spriteMap[14u].SetVisible(true);
			SetPackedTexture(0, base.transform, "interface", "action_dataClose", 5000u, 100u, new Vector2(839f, 13f), null, null, false);
			SetPackedTexture(0, base.transform, "interface", "action_back_one", 5002u, 100u, new Vector2(839f, 429f), null, null, false);
			TextArea textArea = Object.Instantiate<TextArea>(m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "nameTextArea";
			SetTextArea(textArea, "name", 10, 1, 40, new Vector2(350f, 86f), 0, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4?(Setting.defBlack));
			m_textAreaMap["name"].SetSize(0.55f);
			SetText("name", Data.Chara[id].name + "", false, true);
			// Age, sex and home, one line beside each label.
			textArea = Object.Instantiate<TextArea>(m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "profileTextArea";
			// The first size argument is 15, 30 or 15 by Setting.language, which must be 0, 1 or
			// 2.
			SetTextArea(textArea, "profile", new int[3] { 15, 30, 15 }[Setting.language], 3, 30, new Vector2(445f, 141f), 0, 10100, m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4?(Setting.defBlack));
			m_textAreaMap["profile"].SetSize(0.5f);
			// Sex is a key into Setting.SexName. The three lines follow the 30 px row step of the
			// labels at y 135, 165 and 195.
			SetText("profile", Data.Chara[id].age + "\n" + Setting.SexName[Data.Chara[id].sex] + "\n" + Data.Chara[id].d_place, false, true);
			textArea = Object.Instantiate<TextArea>(m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "notesTextArea";
			SetTextArea(textArea, "notes", new int[3] { 30, 60, 30 }[Setting.language], 7, 34, new Vector2(345f, 285f), 0, 10200, m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4?(Setting.defBlack));
			m_textAreaMap["notes"].SetSize(0.5f);
			string notes = "";
			// A null d_tokki leaves the notes empty. Bit i of s_chara_all_flg[id] gates note i, so
			// a flag value of 5 (binary 101) shows notes 0 and 2, each ending in a newline.
			for (int i = 0; Data.Chara[id].d_tokki != null && i < Data.Chara[id].d_tokki.Count; i++)
			{
				if ((mydata.baseData.s_chara_all_flg[id] & (1UL << i)) > 0)
				{
					notes = notes + Data.Chara[id].d_tokki[i] + "\n";
				}
			}
			SetText("notes", notes, false, true);
			m_spriteMap[5000u].gameObject.AddComponent<UIButtonSetting>().Initialize(DataIcon, -66f, -15f, 45f, 23f);
			m_spriteMap[5002u].gameObject.AddComponent<UIButtonSetting>().Initialize(CancelIcon, -66f, -15f, 45f, 23f);
			return 1;
		}

		/// <summary>
		/// The title and buttons show only while the page is uncovered with no queued script. Cross
		/// is tested before Square.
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
				if (controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonCross))
				{
					m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					// Back to the crew list, which slides in from above; the list's cursor is still
					// in select[7].
					ScriptParser scr = m_scriptParser;
					// data_join is not unloaded on this path, so only cIndex is loaded before the
					// list is set. The list slides down from one display height above over 0.125
					// s.
					m_scriptParser.RemoveScreenInScript(45001u);
					m_scriptParser.UnloadTexture(charaTexture);
					m_scriptParser.UnloadTexture(talentTexture);
					m_scriptParser.LoadTexture("cIndex");
					m_scriptParser.WaitLoad();
					m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float elapsedSec)
					{
						scr.SetScreen(Setting.Screen.s_DataJoinSel, 45001u, true, false, -1);
						return true;
					}, (float elapsedSec) => true, false));
					m_scriptParser.SetClipAnim(new List<uint>
					{
						45001u
					}, new Vector4(0f, 0f, (float)m_resourceManager.m_displaySize.width, (float)m_resourceManager.m_displaySize.height), 0.125f, -2.5f, true, new Vector4?(new Vector4(0f, -1f * m_resourceManager.m_displaySize.height, (float)m_resourceManager.m_displaySize.width, (float)m_resourceManager.m_displaySize.height)), false);
				}
				else if (controllerContext.IsButtonPressed(sce.SampleUtil.Input.ControllerContext.kButtonSquare))
				{
					m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					// Closing unloads every texture this page drew, including the member's two.
					m_scriptParser.SetFadeScreen(new List<uint>
					{
						45000u,
						45001u
					}, 50002u, 0.1f, 0, false, true, true);
					m_scriptParser.UnloadTexture("data_all");
					m_scriptParser.UnloadTexture("data_join");
					m_scriptParser.UnloadTexture(charaTexture);
					m_scriptParser.UnloadTexture(talentTexture);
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
			m_spriteMap[5002u].ChangeUITexture(m_resourceManager.GetTexture("interface"));
			m_spriteMap[5000u].gameObject.GetComponent<UIButtonSetting>().ChangeButtonIcon();
			m_spriteMap[5002u].gameObject.GetComponent<UIButtonSetting>().ChangeButtonIcon();
			return 1;
		}

		private GameData mydata;

		/// <summary>
		/// Kept from InitializeGlm so both exit paths in MyUpdate unload the same names that were
		/// drawn.
		/// </summary>
		private string charaTexture;

		private string talentTexture;
	}
}
