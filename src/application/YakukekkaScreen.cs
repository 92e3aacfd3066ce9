using System.Collections.Generic;
using UnityEngine;
using coreSystem;
using gnosia;
using resource;
using setting;
using systemService.trophy;
using sce.SampleUtil.Input;

namespace application
{
	/// <summary>
	/// The morning report (layer 100, "result" sheet), opened by BeforeJinroScenario from day 2 on.
	/// One row per seat that vanished last night (deadList holds day - 2), then, for an engineer
	/// or doctor player, one row per finding of last night in chara[0].yaku_rireki[day - 2] (the
	/// seat in the low 4 bits, bit 16 for gnosia). Each row has its mark and the name in the text
	/// area "name". Decide fades the screen away and gives the scenario leave to go on
	/// (forwardNext).
	/// </summary>
	public class YakukekkaScreen : Screen
	{
		private GameData mydata;

		private bool isScreenEnd;

		public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
		{
			base.Initialize(resourceManager, scriptParser, true);
			base.gameObject.SetActive(true);
			coverOther = true;
			mydata = gameLogManager.m_saveDataManager.m_gameData;
			isScreenEnd = false;

			SetPackedTexture(0, base.transform, "result", "result_back", 0U, 100U, new Vector2(0f, 0f));
			SetPackedTexture(0, base.transform, "result", "result_title", 1U, 100U, new Vector2(515f, 40f));
			m_spriteMap[0U].SetVisible(true);
			m_spriteMap[1U].SetVisible(true);

			int night = mydata.baseData.day - 2;
			List<string> marks = new List<string>();
			string names = "";
			for (int i = 0; i < mydata.baseData.totalNum; i++)
			{
				if (mydata.baseData.deadList[i] == night)
				{
					marks.Add("result_killed");
					names += Data.Chara[mydata.chara[i].id].name + "\n";
				}
			}
			Setting.Yakuwari yaku = mydata.chara[0].i_yaku;
			if (yaku == Setting.Yakuwari.y_Uranai || yaku == Setting.Yakuwari.y_Reibai)
			{
				foreach (byte result in mydata.chara[0].yaku_rireki[night])
				{
					marks.Add(((result & 16) > 0) ? "result_gnosia" : "result_human");
					names += Data.Chara[mydata.chara[result & 0xF].id].name + "\n";
				}
			}
			for (int row = 0; row < marks.Count; row++)
			{
				SetPackedTexture(0, base.transform, "result", marks[row], 10U + (uint)row, 100U, new Vector2(700f, 130f + 165f * row));
				m_spriteMap[10U + (uint)row].SetVisible(true);
			}
			if (marks.Count > 0)
			{
				TextArea textArea = Object.Instantiate(m_resourceManager.textAreaPrefab, base.transform);
				textArea.name = "nameTextArea";
				SetTextArea(textArea, "name", 20, marks.Count, 165, new Vector2(400f, 190f), 0, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Left);
				SetText("name", names.TrimEnd('\n'), true, false);
			}
			return 1;
		}

		public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered = false)
		{
			base.MyUpdate(ellapseSec, controllerContext, covered);
			if (covered || isScreenEnd || m_scriptParser.scriptQueue.Count > 0)
			{
				return 1;
			}
			if (controllerContext.IsButtonPressed(ControllerContext.kButtonCircle) || controllerContext.IsMouseEnterPressed())
			{
				m_scriptParser.m_sm.PlaySe("se_select", 1f);
				isScreenEnd = true;
				// The morning step waits for the queue and forwardNext, so it goes on once the fade
				// has run.
				mydata.forwardNext = true;
				m_scriptParser.SetFadeScreen(new List<uint> { 100 }, 50001, 0.25f, 0, false, true, true);
				m_scriptParser.WaitFade(new List<uint> { 50001 }, true, true);
			}
			return 1;
		}
	}
}
