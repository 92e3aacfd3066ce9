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
	/// The vote (layer 40, "vote" sheet), opened after the call to vote. The candidates are the
	/// living seats; in a second vote of the same day, the tied ones kept in peopleFlg[1]. The
	/// player picks one of the others, and every other living seat votes for the candidate it is
	/// least at risk to see frozen (Jinro.GetTohyoRisk), those the scenarios keep from the vote
	/// (peopleFlg[11]) last. Each vote goes to the voter's tohyo_rireki[day - 1] (the seat in the
	/// low 4 bits) and the counts are shown. Decide then
	/// puts the most voted into peopleFlg[1] and sets state 16 (cold sleep) for one of them, 17
	/// for a tie, or 18 for a tie in a second vote; the discussion view (BG 0, Chara 20,
	/// Interface 50) comes back, and forwardNext lets the scenario go on.
	/// </summary>
	public class VoteScreen : Screen
	{
		private const int COLUMN = 3;

		private GameData mydata;

		// 候補の席
		private List<int> kouho = new List<int>();

		private int selectTgt;

		// 2回目の投票
		private bool again;

		// 最多票の席（ビット）
		private ushort topFlg;

		// 0 選択中、1 結果表示、2 終了
		private int state;

		public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
		{
			base.Initialize(resourceManager, scriptParser, true);
			base.gameObject.SetActive(true);
			coverOther = true;
			mydata = gameLogManager.m_saveDataManager.m_gameData;
			again = mydata.chara[0].tohyo_rireki[mydata.baseData.day - 1].Count > 0;
			for (int i = 0; i < mydata.baseData.totalNum; i++)
			{
				if (mydata.chara[i].doa == Setting.Doa.doa_Seizon && (!again || (mydata.peopleFlg[1] >> i & 1) > 0))
				{
					kouho.Add(i);
				}
			}

			SetPackedTexture(0, base.transform, "vote", "vote_bg", 0U, 100U, new Vector2(0f, 0f), new Vector2(1280f, 720f));
			SetPackedTexture(0, base.transform, "vote", "vote_title_vote", 1U, 100U, new Vector2(456f, 16f));
			SetPackedTexture(0, base.transform, "vote", "vote_title_voted", 2U, 100U, new Vector2(456f, 16f));
			m_spriteMap[0U].SetVisible(true);
			m_spriteMap[1U].SetVisible(true);
			// The player's plate is the blue one; the others carry their names.
			for (int n = 0; n < kouho.Count; n++)
			{
				int id = mydata.chara[kouho[n]].id;
				SetPackedTexture(0, base.transform, "vote", (id == 0) ? "charaIndex_blue" : "charaIndex_" + id, 1000U + (uint)n, 100U, PlatePos(n));
				m_spriteMap[1000U + (uint)n].SetVisible(true);
			}
			selectTgt = (kouho.Count > 1 && kouho[0] == 0) ? 1 : 0;
			SetPackedTexture(0, base.transform, "vote", "vote_cursor", 100U, 100U, PlatePos(selectTgt) + new Vector2(2f, 1.5f));
			m_spriteMap[100U].SetRaycastTarget(false);
			m_spriteMap[100U].SetVisible(true);
			state = 0;
			return 1;
		}

		public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered = false)
		{
			base.MyUpdate(ellapseSec, controllerContext, covered);
			// Input waits until the scripts that bring this screen in have run.
			if (covered || state == 2 || m_scriptParser.scriptQueue.Count > 0)
			{
				return 1;
			}
			bool decide = controllerContext.IsButtonPressed(ControllerContext.kButtonCircle) || controllerContext.IsMouseEnterPressed();
			if (state == 1)
			{
				if (decide)
				{
					m_scriptParser.m_sm.PlaySe("se_select", 1f);
					Close();
				}
				return 1;
			}
			if (decide)
			{
				// 自分には入れられない
				if (kouho[selectTgt] == 0)
				{
					m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					return 1;
				}
				m_scriptParser.m_sm.PlaySe("se_select", 1f);
				Vote(kouho[selectTgt]);
				state = 1;
				return 1;
			}
			int num = selectTgt;
			selectTgt += Util.IsMenuLeftRight(controllerContext, 30, 8) + Util.IsMenuUpDown(controllerContext, 30, 8) * COLUMN;
			selectTgt = (selectTgt % kouho.Count + kouho.Count) % kouho.Count;
			if (num != selectTgt)
			{
				m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
				m_spriteMap[100U].SetDisplayOffset(PlatePos(selectTgt) + new Vector2(2f, 1.5f));
			}
			return 1;
		}

		public override int MyFinalize()
		{
			// The scenarios load the sheet before they open this screen, and nothing else releases it.
			m_scriptParser.m_rs.UnloadTexture("vote");
			return base.MyFinalize();
		}

		private Vector2 PlatePos(int n)
		{
			return new Vector2(70f + 390f * (n % COLUMN), 120f + 100f * (n / COLUMN));
		}

		private void Vote(int target)
		{
			int day = mydata.baseData.day - 1;
			int[] count = new int[mydata.baseData.totalNum];
			for (int i = 0; i < mydata.baseData.totalNum; i++)
			{
				if (mydata.chara[i].doa != Setting.Doa.doa_Seizon)
				{
					continue;
				}
				int tgt = (i == 0) ? target : -1;
				float risk = float.MaxValue;
				for (int n = 0; i != 0 && n < kouho.Count; n++)
				{
					if (kouho[n] == i)
					{
						continue;
					}
					// Those the scenarios keep from the vote (peopleFlg[11]) come last.
					float r = Jinro.GetTohyoRisk(i, kouho[n]) + Util.GetRandF() * 0.1f + (mydata.peopleFlg[11] >> kouho[n] & 1) * 2f;
					if (r < risk)
					{
						risk = r;
						tgt = kouho[n];
					}
				}
				if (tgt < 0)
				{
					continue;
				}
				mydata.chara[i].tohyo_rireki[day].Add((byte)tgt);
				count[tgt]++;
			}

			int max = 0;
			foreach (int k in kouho)
			{
				max = System.Math.Max(max, count[k]);
			}
			topFlg = 0;
			for (int n = 0; n < kouho.Count; n++)
			{
				int c = count[kouho[n]];
				if (c > 0)
				{
					SetPackedTexture(0, base.transform, "vote", "vote_number" + c, 2000U + (uint)n, 100U, PlatePos(n) + new Vector2(248f, 8f));
					m_spriteMap[2000U + (uint)n].SetVisible(true);
				}
				if (c == max)
				{
					topFlg = (ushort)(topFlg | (1 << kouho[n]));
				}
			}
			m_spriteMap[1U].SetVisible(false);
			m_spriteMap[2U].SetVisible(true);
			m_spriteMap[100U].SetVisible(false);
			SetPackedTexture(0, base.transform, "vote", (Util.Count16(topFlg) == 1) ? "vote_cold" : "vote_revote", 3U, 100U, new Vector2(471f, 620f));
			m_spriteMap[3U].SetVisible(true);
		}

		private void Close()
		{
			state = 2;
			mydata.peopleFlg[1] = topFlg;
			mydata.SetState((byte)((Util.Count16(topFlg) == 1) ? 16 : (again ? 18 : 17)));

			ScriptParser sp = m_scriptParser;
			sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
			{
				sp.SetColorScreen(0xff, 50000);
				sp.RemoveScreen(40);
				sp.SetScreen(Setting.Screen.s_BG, 0, true);
				sp.SetScreen(Setting.Screen.s_Chara, 20, true);
				sp.SetScreen(Setting.Screen.s_Interface, 50, true);
				return true;
			}, (float e) => true, false));
			sp.SetFadeScreen(new List<uint> { 50000 }, 50001, 0.25f, 0, true, true, true);
			mydata.forwardNext = true;
		}
	}
}
