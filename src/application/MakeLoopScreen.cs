using System.Collections.Generic;
using UnityEngine;
using coreSystem;
using gnosia;
using resource;
using setting;
using systemService.trophy;
using sce.SampleUtil.Input;
using util;

namespace application
{
	/// <summary>
	/// The loop setup (layer 100, "base_bg" and the "setup" sheet) that MakeLoopScenario opens at
	/// the start of a normal loop. Rows: the crew count (5 to 15), the gnosia count (1 to
	/// (crew - 2) / 2), then each role that sce_all_flg has unlocked (bit n for role n, in the
	/// order 1, 2, 3, 4, 6, 8), on or off. Up/down picks a row, left/right changes it. Decide,
	/// once the roles fit in the crew (guard duty takes two), writes baseData.totalNum and
	/// yakuNum, builds the crew with GameData.MakeLoop, fades the screen away and gives the
	/// scenario leave to go on (forwardNext).
	/// </summary>
	public class MakeLoopScreen : Screen
	{
		private readonly int[] yakuIdList = new int[6] { 1, 2, 3, 4, 6, 8 };

		private GameData mydata;

		// 選べる役職
		private List<int> yakuList = new List<int>();

		private bool[] yakuOn;

		private int totalNum;

		private int jinroNum;

		private int selectTgt;

		private bool isScreenEnd;

		public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
		{
			base.Initialize(resourceManager, scriptParser, true);
			base.gameObject.SetActive(true);
			coverOther = true;
			mydata = gameLogManager.m_saveDataManager.m_gameData;
			isScreenEnd = false;
			selectTgt = 0;

			// The last loop's setup is offered again.
			foreach (int id in yakuIdList)
			{
				if ((mydata.baseData.sce_all_flg & (1UL << id)) > 0)
				{
					yakuList.Add(id);
				}
			}
			yakuOn = new bool[yakuList.Count];
			for (int row = 0; row < yakuList.Count; row++)
			{
				yakuOn[row] = mydata.baseData.yakuNum[yakuList[row]] > 0;
			}
			totalNum = System.Math.Clamp(mydata.baseData.totalNum, 5, 15);
			jinroNum = System.Math.Clamp(mydata.baseData.yakuNum[7], 1, (totalNum - 2) / 2);

			SetTexture(0, base.transform, 0U, "base_bg", new Vector2(0f, 0f));
			SetPackedTexture(0, base.transform, "setup", "setup_window", 1U, 100U, new Vector2(277f, 30f));
			m_spriteMap[0U].SetVisible(true);
			m_spriteMap[1U].SetVisible(true);
			SetPackedTexture(0, base.transform, "setup", "setup_cursor", 100U, 100U, new Vector2(447f, RowY(0) - 14f));
			m_spriteMap[100U].SetRaycastTarget(false);
			m_spriteMap[100U].SetVisible(true);

			// Row names: crew and gnosia, then the roles, as InfoRScreen names them.
			string names = Setting.YakushokuName[5] + "\n" + Setting.YakushokuName[7];
			for (int row = 0; row < yakuList.Count; row++)
			{
				names += "\n" + Setting.YakushokuName[yakuList[row]];
				// An on and an off box per role; the on mark sits on the one that holds.
				SetPackedTexture(0, base.transform, "setup", "setup_itemOff", 1000U + (uint)row * 10, 100U, new Vector2(720f, RowY(row + 2)));
				SetPackedTexture(0, base.transform, "setup", "setup_itemOff", 1001U + (uint)row * 10, 100U, new Vector2(776f, RowY(row + 2)));
				SetPackedTexture(0, base.transform, "setup", "setup_itemOn", 1100U + (uint)row * 10, 100U, new Vector2(720f, RowY(row + 2)));
				m_spriteMap[1000U + (uint)row * 10].SetVisible(true);
				m_spriteMap[1001U + (uint)row * 10].SetVisible(true);
				m_spriteMap[1100U + (uint)row * 10].SetVisible(true);
			}
			TextArea textArea = Object.Instantiate(m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "yakuTextArea";
			SetTextArea(textArea, "yaku", 10, 2 + yakuList.Count, 44, new Vector2(470f, RowY(0)), 0, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Left);
			SetText("yaku", names, true, false);
			textArea = Object.Instantiate(m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "ninzuTextArea";
			SetTextArea(textArea, "ninzu", 3, 2, 44, new Vector2(760f, RowY(0)), 0, 10100, m_resourceManager.m_defaultFont, TextAlign.k_text_Center);
			ShowSetup();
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
				// The roles have to fit in the crew.
				int need = jinroNum;
				for (int row = 0; row < yakuList.Count; row++)
				{
					need += yakuOn[row] ? YakuNum(yakuList[row]) : 0;
				}
				if (need > totalNum)
				{
					m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					return 1;
				}
				m_scriptParser.m_sm.PlaySe("se_select", 1f);
				MakeLoop();
				return 1;
			}
			int rowNum = 2 + yakuList.Count;
			int num = selectTgt;
			selectTgt = (selectTgt + rowNum + Util.IsMenuUpDown(controllerContext, 30, 8)) % rowNum;
			if (num != selectTgt)
			{
				m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
				m_spriteMap[100U].SetDisplayOffsetY(RowY(selectTgt) - 14f);
			}
			int d = Util.IsMenuLeftRight(controllerContext, 30, 8);
			if (d == 0)
			{
				return 1;
			}
			if (selectTgt == 0)
			{
				totalNum = System.Math.Clamp(totalNum + d, 5, 15);
				jinroNum = Mathf.Min(jinroNum, (totalNum - 2) / 2);
			}
			else if (selectTgt == 1)
			{
				jinroNum = System.Math.Clamp(jinroNum + d, 1, (totalNum - 2) / 2);
			}
			else
			{
				yakuOn[selectTgt - 2] = d > 0;
			}
			m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
			ShowSetup();
			return 1;
		}

		public override int MyFinalize()
		{
			// MakeLoopScenario loads both before it opens this screen, and nothing else releases them.
			m_scriptParser.m_rs.UnloadTexture("base_bg");
			m_scriptParser.m_rs.UnloadTexture("setup");
			return base.MyFinalize();
		}

		private float RowY(int row)
		{
			return 120f + 44f * row;
		}

		// 留守番は二人一組
		private int YakuNum(int id)
		{
			return (id == (int)Setting.Yakuwari.y_Lover) ? 2 : 1;
		}

		private void ShowSetup()
		{
			SetText("ninzu", totalNum + "\n" + jinroNum, true, false);
			for (int row = 0; row < yakuList.Count; row++)
			{
				m_spriteMap[1100U + (uint)row * 10].SetDisplayOffsetX(yakuOn[row] ? 720f : 776f);
			}
		}

		private void MakeLoop()
		{
			isScreenEnd = true;
			mydata.baseData.totalNum = totalNum;
			for (int i = 0; i < mydata.baseData.yakuNum.Length; i++)
			{
				mydata.baseData.yakuNum[i] = 0;
			}
			mydata.baseData.yakuNum[7] = (byte)jinroNum;
			for (int row = 0; row < yakuList.Count; row++)
			{
				mydata.baseData.yakuNum[yakuList[row]] = (byte)(yakuOn[row] ? YakuNum(yakuList[row]) : 0);
			}
			mydata.MakeLoop();
			mydata.setAllBias = true;
			mydata.makeRate = true;
			mydata.clearKouho = true;

			// MakeLoopScenario's first step waits for the queue and forwardNext.
			mydata.forwardNext = true;
			m_scriptParser.SetFadeScreen(new List<uint> { 100 }, 50001, 0.5f, 0, false, true, true);
			m_scriptParser.WaitFade(new List<uint> { 50001 }, true, true);
		}
	}
}
