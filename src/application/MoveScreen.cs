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
	/// Free time (layer 100, "base_bg" and the "move" sheet): the player picks where to go. The
	/// places offered are those where a living crew member stands (chara[i].place), in ascending
	/// order, and last the player's own room, which keeps baseData.place as it is. The frame shows
	/// who is at the place under the cursor. Decide writes baseData.place, which the free-time
	/// events compare with their character's place, fades the screen away and gives the scenario
	/// leave to go on (forwardNext).
	/// </summary>
	public class MoveScreen : Screen
	{
		private GameData mydata;

		// 行き先（-1は自室）
		private List<int> placeList = new List<int>();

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

			SetTexture(0, base.transform, 0U, "base_bg", new Vector2(0f, 0f));
			SetPackedTexture(0, base.transform, "move", "move_map", 1U, 100U, new Vector2(24f, 40f));
			SetPackedTexture(0, base.transform, "move", "move_title", 2U, 100U, new Vector2(24f, 0f));
			SetPackedTexture(0, base.transform, "move", "move_locationFrame", 3U, 100U, new Vector2(660f, 150f));
			SetPackedTexture(0, base.transform, "move", "move_locationFrame_bed", 4U, 100U, new Vector2(728f, 320f));
			SetPackedTexture(0, base.transform, "move", "move_icon_bed", 5U, 100U, new Vector2(752f, 346f));
			SetPackedTexture(0, base.transform, "move", "move_cursor", 100U, 100U, new Vector2(40f, 600f));
			m_spriteMap[0U].SetVisible(true);
			m_spriteMap[1U].SetVisible(true);
			m_spriteMap[2U].SetVisible(true);
			m_spriteMap[100U].SetRaycastTarget(false);
			m_spriteMap[100U].SetVisible(true);

			for (int i = 1; i < mydata.baseData.totalNum; i++)
			{
				if (mydata.chara[i].doa != Setting.Doa.doa_Seizon || mydata.chara[i].place >= Setting.PlaceImg.Length)
				{
					continue;
				}
				if (!placeList.Contains(mydata.chara[i].place))
				{
					placeList.Add(mydata.chara[i].place);
				}
				SetPackedTexture(0, base.transform, "move", "move_charaFrame" + mydata.chara[i].id, 1000U + (uint)i, 100U, new Vector2(680f, 170f));
			}
			placeList.Sort();
			placeList.Add(-1);
			ShowPlace();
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
				if (placeList[selectTgt] >= 0)
				{
					mydata.baseData.place = (byte)placeList[selectTgt];
				}
				// MoveScenario holds forwardNext while this screen is up.
				mydata.forwardNext = true;
				m_scriptParser.SetFadeScreen(new List<uint> { 100 }, 50001, 0.4f, 0, false, true, true);
				m_scriptParser.WaitFade(new List<uint> { 50001 }, true, true);
				return 1;
			}
			int num = selectTgt;
			int d = Util.IsMenuLeftRight(controllerContext, 30, 8) + Util.IsMenuUpDown(controllerContext, 30, 8);
			selectTgt = (selectTgt + placeList.Count + d % placeList.Count) % placeList.Count;
			if (num != selectTgt)
			{
				m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
				ShowPlace();
			}
			return 1;
		}

		public override int MyFinalize()
		{
			// The scenarios load both before they open this screen, and nothing else releases them.
			m_scriptParser.m_rs.UnloadTexture("base_bg");
			m_scriptParser.m_rs.UnloadTexture("move");
			return base.MyFinalize();
		}

		// 行き先の枠に、そこにいる乗員を並べる
		private void ShowPlace()
		{
			int place = placeList[selectTgt];
			m_spriteMap[100U].SetDisplayOffsetX(40f + 96f * selectTgt);
			m_spriteMap[3U].SetVisible(place >= 0);
			m_spriteMap[4U].SetVisible(place < 0);
			m_spriteMap[5U].SetVisible(place < 0);
			int n = 0;
			for (int i = 1; i < mydata.baseData.totalNum; i++)
			{
				if (!m_spriteMap.ContainsKey(1000U + (uint)i))
				{
					continue;
				}
				bool here = mydata.chara[i].place == place;
				m_spriteMap[1000U + (uint)i].SetVisible(here);
				if (here)
				{
					m_spriteMap[1000U + (uint)i].SetDisplayOffsetY(170f + 120f * n);
					n++;
				}
			}
		}
	}
}
