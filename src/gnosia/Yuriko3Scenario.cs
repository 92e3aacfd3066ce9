/*
 * Implements one ScenarioContents subclass. It decides when this scenario may open, marks the two
 * characters found through personFromId[9] and personFromId[11] when it does, and drives the
 * scenario through a list of action entries that SetParam builds. CanOpen and ShouldClose add flag
 * and role tests on top of the base checks. Open sets bits 4, 14 and 30 of baseData.sce_flg; Close
 * flips bit 14 and clears bit 30. Each action entry pairs state and action-flag masks with
 * SelectUser, DoIt, DoAfter and FinAtHere delegates; several FinAtHere bodies call SetState with a
 * number that matches the canPlayByState bit of the next group of entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using coreSystem;
using util;
using setting;

namespace gnosia
{
	/// <summary>
	/// Declares no fields of its own. Every setting lives in inherited members that SetParam fills,
	/// and every override reads or writes game state through its gd and sd parameters or the static
	/// Data holder.
	/// </summary>
	public class Yuriko3Scenario : ScenarioContents
	{
		/// <summary>
		/// Returns true only when the base check passes and every test below holds. Each test
		/// returns false at once, so the order only decides which check stops first. Worked case:
		/// loop 40, day 1, yakuNum[7] = 2, bit 28 of sce_all_flg set, and the personFromId[9]
		/// character is y_Jinro with bit 1 of allFlg set; this passes the middle tests. Loop 39 or
		/// day 2 fails.
		/// </summary>
		public override bool CanOpen(ref GameData gd)
		{
			if (base.CanOpen(ref gd) == false)
			{
				return false;
			}
			// A negative personFromId value stops the check here, before that value is used
			// further down as an index into chara.
			if (gd.personFromId[9] < 0)
			{
				return false;
			}
			if (gd.personFromId[11] < 0)
			{
				return false;
			}
			// The bounds differ in kind. Loop must be at least 40 and yakuNum[7] at least 2, while
			// day must be exactly 1.
			if (gd.baseData.loop < 40)
			{
				return false;
			}
			if (gd.baseData.day != 1)
			{
				return false;
			}
			if (gd.baseData.yakuNum[7] < 2)
			{
				return false;
			}
			// (ulong)(1 << 1) is 2, so this tests bit 1 of that character's allFlg. The shift is
			// done in int before the cast, which holds for shift counts below 31 such as the 1 and
			// 28 used here.
			if ((gd.chara[gd.personFromId[9]].allFlg & (ulong)(1 << 1)) == 0)
			{
				return false;
			}
			if ((gd.baseData.sce_all_flg & (ulong)(1 << 28)) == 0)
			{
				return false;
			}
			if (gd.chara[gd.personFromId[9]].i_yaku != Setting.Yakuwari.y_Jinro)
			{
				return false;
			}
			// The cast compares the role's enum value with 5. Values up to 5 pass, and a larger
			// value passes only when it is y_Fox. Slot 0 of chara is checked here, and the
			// personFromId[11] slot is checked next under the same rule.
			if ((int)gd.chara[0].i_yaku > 5 && gd.chara[0].i_yaku != Setting.Yakuwari.y_Fox)
			{
				return false;
			}
			if ((int)gd.chara[gd.personFromId[11]].i_yaku > 5 && gd.chara[gd.personFromId[11]].i_yaku != Setting.Yakuwari.y_Fox)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Closes when the base says so, or when either participant's bit in peopleFlg[0] is zero.
		/// Example: peopleFlg[0] = 0b1011 and mainP = 2 gives (0b1011 &gt;&gt; 2) &amp; 1 = 0, so
		/// the scenario closes. With mainP = 3 the result is 1 and the test moves on to targetP.
		/// </summary>
		public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
		{
			if (base.ShouldClose(ref gd, ref sd) == true)
			{
				return true;
			}
			if (((gd.peopleFlg[0] >> sd.mainP) & 1) == 0)
			{
				return true;
			}
			if (((gd.peopleFlg[0] >> sd.targetP) & 1) == 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Flags are set only after the base Open succeeds; on failure nothing is changed and false
		/// is returned. Bits 4 and 14 set here are the same bits SetParam lists in
		/// canNotOpenBySceFlg, and bit 30 is the one Close clears.
		/// </summary>
		public override bool Open(ref GameData gd)
		{
			if (base.Open(ref gd) == true)
			{
				gd.baseData.sce_flg |= (UInt64)(1 << 4);
				// Each character edit goes through a local: the entry is read from chara, bit 0 of
				// scenarioFlg is set, and the local is assigned back to the same slot. The
				// personFromId[9] and personFromId[11] characters both get the bit.
				GameData.character work;
				work = gd.chara[gd.personFromId[9]];
				work.scenarioFlg |= 1;
				gd.chara[gd.personFromId[9]] = work;
				work = gd.chara[gd.personFromId[11]];
				work.scenarioFlg |= 1;
				gd.chara[gd.personFromId[11]] = work;
				// 1u << 14 and 1u << 30 are uint shifts widened into the 64-bit field. Both stay
				// below bit 32, so no bit is lost.
				gd.baseData.sce_flg |= (1u << 14);
				gd.baseData.sce_flg |= (1u << 30);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Resets the sce_flg bits that Open set, then runs the base Close. Bit 14 is flipped with
		/// XOR, so after an Open that set it, the bit returns to zero. Bit 30 is cleared with
		/// AND-NOT whatever its state.
		/// </summary>
		public override void Close(ref GameData gd, ref GameData.scenarioData sd)
		{
			gd.baseData.sce_flg ^= (UInt64)(1 << 14);
			gd.baseData.sce_flg &= ~(1ul << 30);
			base.Close(ref gd, ref sd);
		}

		public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
		{
		}

		public override void CalcBiasAllGame(ref GameData gd)
		{
			if ((2 & gd.baseData.sce_ind_flg[id]) > 0)
			{
				for (int mainP = 0; mainP < gd.baseData.totalNum; mainP++)
				{
					if ((1 << gd.chara[mainP].id & gd.baseData.sce_ind_charaFlg[id]) != 0)
					{
					}
				}
			}
		}

		/// <summary>
		/// Acts only when bit 0 of sd.flg is set. It sets bit 2 of the main character's
		/// scenarioFlg, adds bit 0 and the target's bit to peopleFlg[10], and writes fixed values
		/// into row 0 of b_love_min and b_trust_min at the target's column. The chara and peopleFlg
		/// edits go through Data.gd, while the two arrays are reached through the gd parameter.
		/// </summary>
		public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
		{
			if ((sd.flg & 0x1) > 0)
			{
				GameData.character work1;
				work1 = Data.gd.chara[sd.mainP];
				work1.scenarioFlg |= 4;
				Data.gd.chara[sd.mainP] = work1;
				// Example: targetP = 3 ORs in 1 | 8 = 9, so bits 0 and 3 become set. The ushort
				// cast keeps only the low 16 bits, so a targetP of 16 or more adds nothing beyond
				// bit 0.
				Data.gd.peopleFlg[10] = (ushort)(Data.gd.peopleFlg[10] | 1 | (1 << sd.targetP));
				gd.b_love_min[0][sd.targetP] = 0.25f;
				gd.b_trust_min[0][sd.targetP] = 0.75f;
			}
		}
		/// <summary>
		/// Returns a constant 1.0 whatever gd, mainNum and tgtNum hold.
		/// </summary>
		public override float CalTaste(
            ref GameData gd,
            int mainNum,
            int tgtNum)
        {
            return 1.0f;
        }

		/// <summary>
		/// Returns a constant 1.0 for every scenario state.
		/// </summary>
		public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
		{
			return 1.0f;
		}

		/// <summary>
		/// Fills the inherited gating fields and appends this scenario's action entries to actions;
		/// the list is built only here. In the comments below, each entry is named by the text
		/// index passed to GetScenarioYurikoText for its name, so "the text-1 entry" is the one
		/// whose name is text (2, 1). Each entry starts again from default(...) and Initialize
		/// before its fields are set.
		/// </summary>
		public override void SetParam(
			int sid)
		{
			// The stored id is read by CalcBiasAllGame as an index into sce_ind_flg and
			// sce_ind_charaFlg.
			id = sid;
			// The scenario-wide priority is -5000. Entries set their own priority on top of it,
			// for example 1000 for the first entry, 10 for several later ones and 10000 for the
			// text-72 entry.
			priority = -5000;
			reduceHarapeko = 0.1f;
			eatMain = 0.35f;
			eatTgt = 0.35f;
            // canOpenByAllFlg is bit 23. canOpenByState is (1 << 4) | (1 << 20) = 0x100010.
            // canNotOpenBySceFlg repeats bits 4 and 14, the bits Open sets in sce_flg, and
            // canNotOpenByIndFlg is bit 1.
            canOpenByAllFlg = (1u << 23);
			canOpenBySceFlg = 0;
			canOpenByIndFlg = 0;
			canOpenByState = (1ul << 4) | (1ul << 20);
			canNotOpenByAllFlg = 0;
			canNotOpenBySceFlg = (1u << 4) | (1u << 14);
			canNotOpenByIndFlg = (1 << 1);
			shouldCloseByAllFlg = 0;
			shouldCloseBySceFlg = 0;
			shouldCloseByIndFlg = 0;
			// 0xFFFFFFFF00000000 covers bits 32 through 63, the whole upper half of the 64-bit
			// mask, and leaves the lower 32 bits clear.
			shouldCloseByState = 0xFFFFFFFF00000000ul;
			shouldCloseBySceOnFlg = (1u << 3);
			openSceOnFlg = (1u << 0) | (1u << 1);
			// selMainFlg bit 9 and selTgtFlg bit 11 use the same numbers as the personFromId
			// indices 9 and 11 that CanOpen tests and Open marks.
			selMainFlg = (1u << 9);
			selTgtFlg = (1u << 11);
			// Both lists hold the single index 0.
			peopleMainFlg = new List<int>{ 0 };
			peopleTgtFlg = new List<int>{ 0 };

			// One local is reused for every entry. actions.Add is called after each entry is
			// filled and before the local is reset for the next one.
			ScenarioContents.ActionContents action;

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			// First entry, named by text 0. It is playable under canPlayByState bit 4 with action
			// flag bit 1. ulong.MaxValue ^ (1ul << 1) is 0xFFFFFFFFFFFFFFFD, every bit except bit
			// 1. changedActionFlg is bit 2, priority is 1000 and forceForward is true.
			action.canPlayByState = (1ul << 4);
			action.canPlayByActionFlg = (1ul << 1);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ (1ul << 1);
			action.changedActionFlg = (1ul << 2);
			action.reduceActionFlg = (1ul << 0);
			action.forceForward = true;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 0, -1);
			action.needSelect = -1;
			action.priority = 1000;
			// Raises power to 1.0 only on day 1. On any other day, ad is left as it came in.
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day == 1)
				{
					ad.power = 1.0f;
				}
			};
			// Shifts every other character's feelings toward sd.mainP. The loop starts at 1, so
			// slot 0 is skipped, and the main and target characters are skipped too. Bit 8 of
			// sce_ind_flg[sd.id], which the text-1 entry's DoAfter sets, switches to the smaller
			// ranges. Example with GetRandF returning 0.5: the first branch adds 0.35 friendship
			// and 0.15 trust, the second adds 0.1 and 0.0375. DoIt then sets bit 10 of sd.flg and
			// forwardNext.
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				for (int i = 1; i < Data.gd.baseData.totalNum; i++)
				{
					if (i != sd.targetP && i != sd.mainP)
					{
						if ((Data.gd.baseData.sce_ind_flg[sd.id] & (uint)(1 << 8)) == 0)
						{
							Data.gd.ChangeFriend(i, sd.mainP, 0.2f + Util.GetRandF() * 0.3f, false);
							Data.gd.ChangeInsideTrust(i, sd.mainP, 0.1f + Util.GetRandF() * 0.1f);
						}
						else
						{
							Data.gd.ChangeFriend(i, sd.mainP, Util.GetRandF() * 0.2f, false);
							Data.gd.ChangeInsideTrust(i, sd.mainP, Util.GetRandF() * 0.075f);
						}
					}
				}
				sd.flg |= (1 << 10);
				Data.gd.forwardNext = true;
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{};
			// The value 5 matches bit 5 in canPlayByState of the next eight entries, from text 1
			// through text 53.
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState((byte)5, ref sd);
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			// Needs action flag bit 0 in state bit 5, and sets changedActionFlg bit 1. That is the
			// bit the choice entries named by texts 35, 39, 44 and 48 require.
			action.canPlayByState = (1ul << 5);
			action.canPlayByActionFlg = (1ul << 0);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ (1ul << 0);
			action.changedActionFlg = (1ul << 1);
			action.reduceActionFlg = (1ul << 0);
			action.forceForward = true;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 1, -1);
			action.needSelect = -1;
			// Four early returns gate this entry: bit 8 of sce_ind_flg[sd.id] must be clear, bit 5
			// of sd.flg set, day at most 1 and phase at most 0. When all pass, the roles swap:
			// ad.mainP becomes sd.targetP and ad.targetP becomes sd.mainP, so in DoIt ad.mainP is
			// the scenario's target character.
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & (uint)(1 << 8)) > 0)
				{
					return;
				}
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.mainP = sd.targetP;
				ad.targetP = sd.mainP;
				ad.power = 1.0f;
			};
			// Builds one long scripted scene by calling Data.sp and enqueueing ScriptParser.Script
			// steps. Each step takes two delegates of a float and a bool. Textures and places are
			// loaded and waited on before the steps that show them. Several, such as loop, base_bg
			// and the ivep09 images, are unloaded again once the screens using them fade out. The
			// game-state edits made inside queued steps read locals copied from ad.
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.LoadSound("se_ashioto_08");
				Data.sp.LoadPlace(6, true);
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("p11a");
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_hikaruball", 1.0f);
				// ad is a ref parameter, which C# does not let an anonymous method capture.
				// ad.mainP is therefore copied into a local that the queued delegate closes over.
				int mainP = ad.mainP;
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetColorScreen(uint.MaxValue, 50000u, -1);
					Data.sp.m_sb[50000u].SetFade(0.12f, 1.0f, 0, 0f, -1, false);
					// Gives each side knowledge of the other's role. chara[0].knowledge[mainP]
					// takes mainP's i_yaku, and Jinro.IsY runs on chara[0]'s i_knowTable through a
					// local that is written back. The same is then done the other way for mainP
					// about slot 0.
					Data.gd.chara[0].knowledge[mainP] = Data.gd.chara[mainP].i_yaku;
					GameData.character work;
					work = Data.gd.chara[0];
					Jinro.IsY(Data.gd.chara[mainP].i_yaku, mainP, ref work.i_knowTable);
					Data.gd.chara[0] = work;
					Data.gd.chara[mainP].knowledge[0] = Data.gd.chara[0].i_yaku;
					work = Data.gd.chara[mainP];
					Jinro.IsY(Data.gd.chara[0].i_yaku, 0, ref work.i_knowTable);
					Data.gd.chara[mainP] = work;
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.WaitFade(new List<uint>{ 50000u }, false, true);
				Data.sp.SetFadeScreen(new List<uint>{ 50000u }, 50001u, 0.75f, 0, false, true, true);
				string text_sou = Data.sp.m_rs.GetScenarioYurikoText(2, 2, -1);
				// The {0} placeholder in the dialog text is replaced with the YakushokuName entry
				// indexed by ad.mainP's i_yaku value.
				Util.Replace(ref text_sou, "{0}", Setting.YakushokuName[(int)Data.gd.chara[ad.mainP].i_yaku]);
				Data.sp.SetDialogScreen(50400u, text_sou, 2, false);
				// The first delegate returns true at once. The second returns false until
				// GetSelect(0) gives a non-negative value, and true from then on.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					return true;
				}, delegate(float t)
				{
					if (Data.sp.GetSelect(0) >= 0)
					{
						return true;
					}
					return false;
				}, false));
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.ChangeCharaTexture(11u, "p11a", 10u, 20u, true);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					Data.sp.SetColorScreen(255u, 50000u, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.ShowChara(ad.mainP, 0, 1, 20u, false);
				Data.sp.SetClipAnim(new List<uint>{ 0u, 20u }, new Vector4(120, 40, 720, 405), 0f, 1f, true, null, true);
				Data.sp.SetFadeScreen(new List<uint>{ 50000u }, 50001u, 0.4f, 0, true, true, true);
				Data.sp.WaitSec(0.2f, true);
				// The text is split on '|' into lines, and only texts[0] gets placeholders: {0}
				// becomes the name of chara[0]'s character and {1} the loop count. Util.Replace
				// takes a ref string, and C# cannot pass a list element by ref. Each edit
				// therefore goes through the local text and is stored back into texts[0].
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 3, 6), new char[]{ '|' });
				string text = texts[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				texts[0] = text;
				text = texts[0];
				Util.Replace(ref text, "{1}", Data.gd.baseData.loop.ToString());
				texts[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, texts, false, true, true, true);
				Data.sp.PlayBgmInScript("bgm03", 0f, 0.6f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 4, 7), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, texts, true, true, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 5, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, texts, true, true, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 6, 3), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, texts, true, true, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 7, 2), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, texts, true, false, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0.35f, 1f, false, -1);
				// The fade covers layers 0, 20 and 50 before p11a and the current place are
				// unloaded. WaitFade on 50001 is called only after both loop and base_bg have been
				// loaded and waited on.
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u, 50u }, 50001u, 0.4f, 0, false, true, true);
				Data.sp.UnloadTexture("p11a");
				Data.sp.UnloadPlace();
				Data.sp.LoadTexture("loop");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("base_bg");
				Data.sp.WaitLoad();
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetColorScreen(255u, 50000u, -1);
					Data.sp.SetScreen(Setting.Screen.s_Loop, 0u, true, false, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.SetFadeScreen(new List<uint>{ 50000u }, 50001u, 0.8f, 0, true, true, true);
				// Place 31 is loaded for the next part of this scene. The return paths of the
				// later state-5 entries load place 5 instead.
				Data.sp.LoadPlace(31, true);
				Data.sp.PlaySeInScript("se_ashioto_02", 0.7f);
				Data.sp.WaitSec(1.6f, true);
				Data.sp.WaitLoad();
				Data.sp.SetFadeScreen(new List<uint>{ 0u }, 50001u, 0.75f, 0, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					Data.sp.SetColorScreen(255u, 40u, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, true);
				Data.sp.UnloadTexture("base_bg");
				Data.sp.UnloadTexture("loop");
				Data.sp.WaitSec(0.4f, true);
				Data.sp.ShowChara(ad.mainP, 0, 2, 20u, false);
				Data.sp.SetClipAnim(new List<uint>{ 0u, 20u }, new Vector4(480, 80, 480, 270), 0f, 1f, true, null, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 8, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, 0, 2, texts, false, true, true, true);
				Data.sp.FadeBgmInScript(-1f, 0.75f, 2f, false, -1);
				Data.sp.WaitSec(0.4f, true);
				Data.sp.SetFadeScreen(new List<uint>{ 40u }, 41u, 0.8f, 0, true, true, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 9, 5), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, 0, 2, texts, true, true, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 10, 3), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, 0, 2, texts, true, true, false, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 0.6f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u }, 30u, 0.25f, 2, false, false, true);
				Data.sp.UnvisibleAllChara(20u, -1);
				Data.sp.ShowChara(ad.targetP, 0, 1, 20u, false);
				Data.sp.SetClipAnim(new List<uint>{ 0u, 20u }, new Vector4(120, 40, 720, 405), 0f, 1f, true, null, true);
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 11, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, texts, true, true, true, true);
				Data.sp.PlayBgmInScript("bgm10", 1.4f, 0.65f, -1, true);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u }, 30u, 0.4f, 4, false, false, true);
				Data.sp.UnvisibleAllChara(20u, -1);
				Data.sp.ShowChara(ad.mainP, 5, 2, 20u, false);
				Data.sp.SetClipAnim(new List<uint>{ 0u, 20u }, new Vector4(480, 80, 480, 270), 0f, 1f, true, null, true);
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 12, 5), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 2, texts, true, true, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 13, 2), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 14, 4), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, texts, true, true, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 15, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 16, 1), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, texts, false, false, false, true);
				Data.sp.LoadTexture("ivep09_02_0");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 0.6f, true, -1);
				Data.sp.PlaySeInScript("se_ashioto_08", 1.0f);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u }, 30u, 0.4f, 0, true, true, true);
				Data.sp.WaitSec(1.0f, true);
				Data.sp.StopAllSeInScript();
				// mainP is the same captured local used by the first queued step above, so
				// assigning it also changes what that delegate reads if it has not run yet. It is
				// set to the same ad.mainP, so the value stays the same. targetP gets its own
				// local for the same capture reason.
				mainP = ad.mainP;
				int targetP = ad.targetP;
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					// Both slot 0 and mainP learn targetP's real i_yaku. mainP's i_knowTable is
					// updated through IsY with the constant y_Jinro rather than targetP's i_yaku.
					// The relationship calls then lower trust and friendship: mainP toward targetP
					// by -1 and -2, and targetP toward both mainP and slot 0 by -0.35 and -2.
					Data.gd.chara[0].knowledge[targetP] = Data.gd.chara[targetP].i_yaku;
					Data.gd.chara[mainP].knowledge[targetP] = Data.gd.chara[targetP].i_yaku;
					GameData.character work;
					work = Data.gd.chara[mainP];
					Jinro.IsY(Setting.Yakuwari.y_Jinro, targetP, ref work.i_knowTable);
					Data.gd.chara[mainP] = work;
					Data.gd.ChangeInsideTrust(mainP, targetP, -1f);
					Data.gd.ChangeFriend(mainP, targetP, -2f, false);
					Data.gd.ChangeInsideTrust(targetP, mainP, -0.35f);
					Data.gd.ChangeFriend(targetP, mainP, -2f, false);
					Data.gd.ChangeInsideTrust(targetP, 0, -0.35f);
					Data.gd.ChangeFriend(targetP, 0, -2f, false);
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, true, false, -1);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep09_02_0", null, null);
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					Data.sp.SetColorScreen(255u, 40u, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.SetFadeScreen(new List<uint>{ 40u }, 41u, 0.6f, 0, true, true, true);
				Data.sp.WaitSec(0.2f, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 17, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, texts, false, true, true, false);
				Data.sp.WaitText(50u, "test", false);
				Data.sp.PlayBgmInScript("bgm17", 0f, 0.85f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				Data.sp.SetFadeScreen(new List<uint>{ 0u }, 30u, 0.25f, 4, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, false));
				Data.sp.ShowChara(ad.mainP, 4, 2, 20u, false);
				Data.sp.SetClipAnim(new List<uint>{ 0u, 20u }, new Vector4(480, 80, 480, 270), 0f, 1f, true, null, true);
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				Data.sp.WaitSec(0.2f, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 18, 4), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, texts, false, true, true, true);
				Data.sp.LoadTexture("ivep09_02_0_1");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u }, 30u, 0.25f, 2, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, true, false, -1);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep09_02_0", null, null);
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					// Layer 10 is placed over layer 0 at offset (361.5, 49.5) with the second
					// image while layer 0 keeps the base picture. The later step with
					// ivep09_02_0_2 replaces only layer 10's image.
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 10u, "ivep09_02_0_1", new Vector2(361.5f, 49.5f), null);
					Data.sp.m_sb[0u].m_spriteMap[10u].SetVisible(true);
                    return true;
				}, delegate(float t)
				{
					return true;
				}, false));
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 19, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, texts, true, true, true, false);
				Data.sp.SetFadeScreen(new List<uint>{ 0u }, 30u, 0.25f, 4, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, false));
				Data.sp.ShowChara(ad.mainP, 5, 2, 20u, false);
				Data.sp.SetClipAnim(new List<uint>{ 0u, 20u }, new Vector4(480, 80, 480, 270), 0f, 1f, true, null, true);
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				Data.sp.WaitSec(0.2f, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 20, 5), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, texts, false, true, true, true);
				Data.sp.UnloadTexture("ivep09_02_0_1");
				Data.sp.LoadTexture("ivep09_02_0_2");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u }, 30u, 0.25f, 2, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, true, false, -1);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep09_02_0", null, null);
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 10u, "ivep09_02_0_2", new Vector2(361.5f, 49.5f), null);
					Data.sp.m_sb[0u].m_spriteMap[10u].SetVisible(true);
					return true;
				}, delegate(float t)
				{
					return true;
				}, false));
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 21, 6), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, texts, false, true, true, false);
				Data.sp.LoadTexture("ivep09_02_1");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				Data.sp.SetFadeScreen(new List<uint>{ 0u }, 30u, 0.25f, 0, true, true, true);
				Data.sp.UnloadTexture("ivep09_02_0_2");
				Data.sp.UnloadTexture("ivep09_02_0");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, true, false, -1);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep09_02_1", null, null);
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					Data.sp.SetColorScreen(255u, 30u, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, false));
				Data.sp.FadeBgmInScript(-1f, 1.0f, 0.6f, false, -1);
				Data.sp.SetFadeScreen(new List<uint>{ 30u }, 31u, 0.6f, 0, true, true, true);
				Data.sp.WaitSec(0.2f, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 22, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, texts, true, true, true, false);
				Data.sp.SetFadeScreen(new List<uint>{ 0u }, 30u, 0.4f, 4, false, true, true);
				Data.sp.UnloadTexture("ivep09_02_1");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, false));
				Data.sp.ShowChara(ad.mainP, 0, 2, 20u, false);
				Data.sp.SetClipAnim(new List<uint>{ 0u, 20u }, new Vector4(480, 80, 480, 270), 0f, 1f, true, null, true);
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				Data.sp.WaitSec(0.2f, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 23, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, texts, true, true, true, true);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u }, 30u, 0.4f, 2, false, false, true);
				Data.sp.UnvisibleAllChara(20u, -1);
				Data.sp.ShowChara(ad.targetP, 1, 1, 20u, false);
				Data.sp.SetClipAnim(new List<uint>{ 0u, 20u }, new Vector4(120, 40, 720, 405), 0f, 1f, true, null, true);
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 24, 1), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, texts, true, true, true, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 2.0f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u }, 30u, 0.6f, 0, false, true, true);
				Data.sp.PlaySeInScript("se_ashioto_08", 0.5f);
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				// p11a was unloaded earlier and is loaded again here for the final shot; the
				// queued step below passes it to ChangeCharaTexture.
				Data.sp.LoadTexture("p11a");
				Data.sp.WaitSec(2f, true);
				Data.sp.WaitLoad();
				Data.sp.StopAllSeInScript();
				Data.sp.WaitSec(1.2f, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 25, 0), new char[]{ '|' });
				text = texts[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				texts[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 0, texts, false, true, true, true);
				Data.sp.WaitSec(0.2f, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.ChangeCharaTexture(11u, "p11a", 10u, 20u, true);
					Data.sp.SetColorScreen(255u, 40u, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.ShowChara(ad.mainP, 3, 1, 20u, false);
				Data.sp.SetClipAnim(new List<uint>{ 0u, 20u }, new Vector4(120, 40, 720, 405), 0f, 1f, true, null, true);
				Data.sp.SetFadeScreen(new List<uint>{ 40u }, 41u, 0.4f, 0, true, true, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				Data.sp.StopAllSeInScript();
				Data.sp.UnloadSound("se_ashioto_08");
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 26, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, texts, false, false, false, true);
				Data.sp.PlayBgmInScript("bgm03", 0f, 0.7f, -1, true);
			};
			// Registers memory events and two diary entries, then sets bit 8 in
			// sce_ind_flg[sd.id]. That bit decides which entries are open on later runs. The
			// entries named by texts 1, 35, 39, 44 and 48, and the larger branch of the text-0
			// DoIt, need it clear. The entries named by texts 29, 50 and 53 need it set.
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(40, 0, 0, false);
				Data.gd.RegMemEvent(40, 0, 1, true);
				Data.gd.RegMemEvent(40, 0, 2, true);
				Data.gd.RegMemEvent(40, 1, 0, false);
				Data.gd.RegMemEvent(12, 2, 3, true);
				Data.gd.RegMemEvent(12, 2, 7, true);
				// The fourth argument packs p_yaku into the high four bits and the slot into the
				// low four. For p_yaku 2 and mainP 5 this is (2 << 4) | 5 = 37 (0x25). The byte
				// cast drops anything above bit 7, so the packing holds only for p_yaku and slot
				// values below 16.
				Data.gd.RegNissiData((UInt16)sd.id, (byte)ad.id, 5, (byte)(((int)Data.gd.chara[ad.mainP].p_yaku << 4) | ad.mainP), (byte)Data.gd.chara[ad.mainP].i_yaku, 15);
				Data.gd.RegNissiData((UInt16)sd.id, (byte)ad.id, 1, (byte)(((int)Data.gd.chara[ad.targetP].p_yaku << 4) | ad.targetP), 255, 16);
				Data.gd.baseData.sce_ind_flg[sd.id] |= (1 << 8);
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			// nissi holds two strings, texts 27 and 28, fetched once when SetParam runs rather
			// than when the action plays.
			action.nissi = new List<string>{ Data.sp.m_rs.GetScenarioYurikoText(2, 27, -1), Data.sp.m_rs.GetScenarioYurikoText(2, 28, -1) };
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			// Uses the same state bit and action flag as the text-1 entry, but its SelectUser
			// requires bit 8 of sce_ind_flg[sd.id] to be set. It plays a shorter scene and sets
			// changedActionFlg bit 4, the bit the entries named by texts 50 and 53 require.
			action.canPlayByState = (1ul << 5);
			action.canPlayByActionFlg = (1ul << 0);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ (1ul << 0);
			action.changedActionFlg = (1ul << 4);
			action.reduceActionFlg = (1ul << 0);
			action.forceForward = true;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 29, -1);
			action.needSelect = -1;
			// Same gates and role swap as the text-1 entry, except the first test is inverted: it
			// returns when bit 8 is clear.
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & (uint)(1 << 8)) == 0)
				{
					return;
				}
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.mainP = sd.targetP;
				ad.targetP = sd.mainP;
				ad.power = 1.0f;
			};
			// Repeats the two role-reveal steps of the text-1 scene: mutual knowledge between slot
			// 0 and mainP, then targetP's role with the relationship drops. The middle sequence is
			// left out, and texts 30 to 32 are shown instead.
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.LoadPlace(6, true);
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("p11a");
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_hikaruball", 1.0f);
				int mainP = ad.mainP;
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetColorScreen(uint.MaxValue, 50000u, -1);
					Data.sp.m_sb[50000u].SetFade(0.12f, 1.0f, 0, 0f, -1, false);
					Data.gd.chara[0].knowledge[mainP] = Data.gd.chara[mainP].i_yaku;
					GameData.character work;
					work = Data.gd.chara[0];
					Jinro.IsY(Data.gd.chara[mainP].i_yaku, mainP, ref work.i_knowTable);
					Data.gd.chara[0] = work;
					Data.gd.chara[mainP].knowledge[0] = Data.gd.chara[0].i_yaku;
					work = Data.gd.chara[mainP];
					Jinro.IsY(Data.gd.chara[0].i_yaku, 0, ref work.i_knowTable);
					Data.gd.chara[mainP] = work;
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.WaitFade(new List<uint>{ 50000u }, false, true);
				Data.sp.SetFadeScreen(new List<uint>{ 50000u }, 50001u, 0.75f, 0, false, true, true);
				string text_sou = Data.sp.m_rs.GetScenarioYurikoText(2, 2, -1);
				Util.Replace(ref text_sou, "{0}", Setting.YakushokuName[(int)Data.gd.chara[ad.mainP].i_yaku]);
				Data.sp.SetDialogScreen(50400u, text_sou, 2, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					return true;
				}, delegate(float t)
				{
					if (Data.sp.GetSelect(0) >= 0)
					{
						return true;
					}
					return false;
				}, false));
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.ChangeCharaTexture(11u, "p11a", 10u, 20u, true);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					Data.sp.SetColorScreen(255u, 50000u, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.ShowChara(ad.mainP, 2, 1, 20u, false);
				Data.sp.SetClipAnim(new List<uint>{ 0u, 20u }, new Vector4(120, 40, 720, 405), 0f, 1f, true, null, true);
				Data.sp.SetFadeScreen(new List<uint>{ 50000u }, 50001u, 0.4f, 0, true, true, true);
				Data.sp.WaitSec(0.2f, true);
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 30, 2), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, texts, false, true, true, true);
				Data.sp.PlayBgmInScript("bgm17", 0f, 0.6f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				mainP = ad.mainP;
				int targetP = ad.targetP;
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.gd.chara[0].knowledge[targetP] = Data.gd.chara[targetP].i_yaku;
					Data.gd.chara[mainP].knowledge[targetP] = Data.gd.chara[targetP].i_yaku;
					GameData.character work;
					work = Data.gd.chara[mainP];
					Jinro.IsY(Setting.Yakuwari.y_Jinro, targetP, ref work.i_knowTable);
					Data.gd.chara[mainP] = work;
					Data.gd.ChangeInsideTrust(mainP, targetP, -1f);
					Data.gd.ChangeFriend(mainP, targetP, -2f, false);
					Data.gd.ChangeInsideTrust(targetP, mainP, -0.35f);
					Data.gd.ChangeFriend(targetP, mainP, -2f, false);
					Data.gd.ChangeInsideTrust(targetP, 0, -0.35f);
					Data.gd.ChangeFriend(targetP, 0, -2f, false);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 31, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, texts, true, true, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 32, 7), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, texts, false, false, false, true);
			};
			// Unlike the text-1 entry, this DoAfter registers one memory event and leaves
			// sce_ind_flg unchanged.
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(12, 2, 7, true);
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 5, (byte)(((int)Data.gd.chara[ad.mainP].p_yaku << 4) | ad.mainP), (byte)Data.gd.chara[ad.mainP].i_yaku, 15);
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)(((int)Data.gd.chara[ad.mainP].p_yaku << 4) | ad.mainP), 255, 16);
			};
			// Runs a return transition much like the one inside the text-1 DoIt: fade out, swap
			// p11a and the place for loop and base_bg, show s_Loop, then load place 5 rather than
			// 31. It restores BG, Chara and Interface screens and unloads the temporary textures.
			// The closing SetState(8) matches canPlayByState bit 8 of the text-58 entry.
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.FadeBgmInScript(-1f, 1f, 3f, false, -1);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u, 50u }, 50001u, 0.4f, 0, false, true, true);
				Data.sp.UnloadTexture("p11a");
				Data.sp.UnloadPlace();
				Data.sp.LoadTexture("loop");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("base_bg");
				Data.sp.WaitLoad();
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetColorScreen(255u, 50000u, -1);
					Data.sp.SetScreen(Setting.Screen.s_Loop, 0u, true, false, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.SetFadeScreen(new List<uint>{ 50000u }, 50001u, 0.8f, 0, true, true, true);
				Data.sp.LoadPlace(5, true);
				Data.sp.WaitSec(1.6f, true);
				Data.sp.WaitLoad();
				Data.sp.SetFadeScreen(new List<uint>{ 0u }, 50001u, 0.75f, 0, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, true);
				Data.sp.UnloadTexture("base_bg");
				Data.sp.UnloadTexture("loop");
				Data.gd.SetState((byte)8, ref sd);
			};
			action.nissi = new List<string>{ Data.sp.m_rs.GetScenarioYurikoText(2, 33, -1), Data.sp.m_rs.GetScenarioYurikoText(2, 34, -1) };
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			// First of four alternatives (texts 35, 39, 44, 48) that share state bit 5, action
			// flag bit 1 and changedActionFlg bit 2. forceForward is false here. needSelect 0 goes
			// with the canPlayUser = 1 and power 0 set in SelectUser, while the text-48 entry uses
			// needSelect -1 with a positive power.
			action.canPlayByState = (1ul << 5);
			action.canPlayByActionFlg = (1ul << 1);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ (1ul << 1);
			action.changedActionFlg = (1ul << 2);
			action.reduceActionFlg = (1ul << 0);
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 35, -1);
			action.needSelect = 0;
			// Same four gates as the text-1 entry. When they pass, it sets canPlayUser to 1,
			// targets sd.targetP and leaves power at 0 rather than raising it.
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & (uint)(1 << 8)) > 0)
				{
					return;
				}
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = sd.targetP;
				ad.power = 0;
			};
			// Shows exchanges between slot 0 and the target, with {0} in the third text replaced
			// by the player character's name. It then fades out, unloads p11a and the place, loads
			// place 5 and brings BG, Chara and Interface screens back in with bgm17.
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 36, 6), new char[]{ '|' });
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, texts, true, false, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 37, 7), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 38, 1), new char[]{ '|' });
				string text = texts[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				texts[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, true, true, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u, 50u }, 50001u, 0.4f, 0, false, true, true);
				Data.sp.UnloadTexture("p11a");
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, true);
				Data.sp.LoadPlace(5, true);
				Data.sp.WaitSec(1.6f, true);
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					Data.sp.SetColorScreen(255u, 50000u, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.PlayBgmInScript("bgm17", 2f, 1f, -1, true);
				Data.sp.SetFadeScreen(new List<uint>{ 50000u }, 50001u, 0.8f, 6, true, true, true);
				Data.gd.forwardNext = true;
			};
			// Applies relationship changes from the target toward slot 0: love +0.05, trust +0.4,
			// friendship +1.0. The text-39 and text-44 entries use +0.15/+0.4/+1.2 and -0.1/+0.4,
			// so the amounts are what sets these choices apart in the relationship values.
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(12, 2, 7, true);
				Data.gd.ChangeLove(ad.targetP, 0, 0.05f);
				Data.gd.ChangeInsideTrust(ad.targetP, 0, 0.4f);
				Data.gd.ChangeFriend(ad.targetP, 0, 1.0f, false);
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState((byte)8, ref sd);
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			action.canPlayByState = (1ul << 5);
			action.canPlayByActionFlg = (1ul << 1);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ (1ul << 1);
			action.changedActionFlg = (1ul << 2);
			action.reduceActionFlg = (1ul << 0);
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 39, -1);
			action.needSelect = 0;
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & (uint)(1 << 8)) > 0)
				{
					return;
				}
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = sd.targetP;
				ad.power = 0;
			};
			// Follows the text-35 pattern with an extra close-up. After the first exchange it
			// fades layers 0 and 20, calls ShowChara with 4 for the target and
			// SetNormalClipAnim(1), then waits on both WaitClipAnim and the fade on 30 before the
			// next line.
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.PlayBgmInScript("bgm22", 0.1f, 1f, -1, true);
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 40, 6), new char[]{ '|' });
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, texts, true, false, true, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u }, 30u, 0.25f, 0, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, false));
				Data.sp.ShowChara(ad.targetP, 4, 1, 20u, false);
				Data.sp.SetNormalClipAnim(1);
				Data.sp.WaitClipAnim(new List<uint>{ 0u, 20u }, true);
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 41, 4), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, true, true, true, true);
				Data.sp.WaitSec(0.2f, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 42, 1), new char[]{ '|' });
				string text = texts[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				texts[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, false, true, false, true);
				Data.sp.PlayBgmInScript("bgm03", 0f, 0.7f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 43, 1), new char[]{ '|' });
				text = texts[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				texts[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, true, true, true, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u, 50u }, 50001u, 0.4f, 0, false, true, true);
				Data.sp.UnloadTexture("p11a");
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, true);
				Data.sp.LoadPlace(5, true);
				Data.sp.WaitSec(1.6f, true);
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					Data.sp.SetColorScreen(255u, 50000u, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.PlayBgmInScript("bgm17", 2f, 1f, -1, true);
				Data.sp.SetFadeScreen(new List<uint>{ 50000u }, 50001u, 0.8f, 6, true, true, true);
				Data.gd.forwardNext = true;
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(12, 2, 4, true);
				Data.gd.ChangeLove(ad.targetP, 0, 0.15f);
				Data.gd.ChangeInsideTrust(ad.targetP, 0, 0.4f);
				Data.gd.ChangeFriend(ad.targetP, 0, 1.2f, false);
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState((byte)8, ref sd);
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			action.canPlayByState = (1ul << 5);
			action.canPlayByActionFlg = (1ul << 1);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ (1ul << 1);
			action.changedActionFlg = (1ul << 2);
			action.reduceActionFlg = (1ul << 0);
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 44, -1);
			action.needSelect = 0;
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & (uint)(1 << 8)) > 0)
				{
					return;
				}
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = sd.targetP;
				ad.power = 0;
			};
			// Unlike the other two choices, it does not start new music; it only calls
			// FadeBgmInScript before the lines. The exit path after the replaced-name lines is the
			// same as the text-35 entry.
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.FadeBgmInScript(-1f, 0.5f, 0.8f, false, -1);
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 45, 6), new char[]{ '|' });
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, texts, true, false, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 46, 2), new char[]{ '|' });
				string text = texts[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				texts[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 47, 0), new char[]{ '|' });
				text = texts[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				texts[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, true, true, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u, 50u }, 50001u, 0.4f, 0, false, true, true);
				Data.sp.UnloadTexture("p11a");
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, true);
				Data.sp.LoadPlace(5, true);
				Data.sp.WaitSec(1.6f, true);
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					Data.sp.SetColorScreen(255u, 50000u, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.PlayBgmInScript("bgm17", 2f, 1f, -1, true);
				Data.sp.SetFadeScreen(new List<uint>{ 50000u }, 50001u, 0.8f, 6, true, true, true);
				Data.gd.forwardNext = true;
			};
			// The only choice that lowers love (-0.1). Trust still rises by 0.4, and no memory
			// event or friendship change is registered.
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeLove(ad.targetP, 0, -0.1f);
				Data.gd.ChangeInsideTrust(ad.targetP, 0, 0.4f);
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState((byte)8, ref sd);
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			action.canPlayByState = (1ul << 5);
			action.canPlayByActionFlg = (1ul << 1);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ (1ul << 1);
			action.changedActionFlg = (1ul << 2);
			action.reduceActionFlg = (1ul << 0);
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 48, -1);
			action.needSelect = -1;
			// Unlike the other three choices, this does not set canPlayUser. With the gates
			// passed, it sets ad.mainP to sd.targetP and power to 1 and leaves ad.targetP
			// untouched, so its DoAfter applies changes from ad.mainP toward slot 0.
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & (uint)(1 << 8)) > 0)
				{
					return;
				}
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.mainP = sd.targetP;
				ad.power = 1f;
			};
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 49, 2), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, texts, true, true, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u, 50u }, 50001u, 0.4f, 0, false, true, true);
				Data.sp.UnloadTexture("p11a");
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, true);
				Data.sp.LoadPlace(5, true);
				Data.sp.WaitSec(1.6f, true);
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					Data.sp.SetColorScreen(255u, 50000u, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.PlayBgmInScript("bgm17", 2f, 1f, -1, true);
				Data.sp.SetFadeScreen(new List<uint>{ 50000u }, 50001u, 0.8f, 6, true, true, true);
				Data.gd.forwardNext = true;
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeInsideTrust(ad.mainP, 0, 0.2f);
				Data.gd.ChangeFriend(ad.mainP, 0, 0.4f, false);
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState((byte)8, ref sd);
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			// Needs action flag bit 4, which the text-29 entry puts in changedActionFlg, and in
			// turn sets bit 5.
			action.canPlayByState = (1ul << 5);
			action.canPlayByActionFlg = (1ul << 4);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ (1ul << 4);
			action.changedActionFlg = (1ul << 5);
			action.reduceActionFlg = (1ul << 0);
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 50, -1);
			action.needSelect = 0;
			// Requires bit 8 of sce_ind_flg[sd.id] to be set, the reverse of the text-35 to
			// text-48 choices. Otherwise the gates and fields match them.
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & (uint)(1 << 8)) == 0)
				{
					return;
				}
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = sd.targetP;
				ad.power = 0;
			};
			// Unlike the state-5 choices that require bit 8 clear, this one ends with the
			// loop-screen transition used by the text-29 FinAtHere, loading place 5, before it
			// sets forwardNext.
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 51, 6), new char[]{ '|' });
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, texts, true, false, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 52, 3), new char[]{ '|' });
				string text = texts[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				texts[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, true, false, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 1f, 3f, false, -1);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u, 50u }, 50001u, 0.4f, 0, false, true, true);
				Data.sp.UnloadTexture("p11a");
				Data.sp.UnloadPlace();
				Data.sp.LoadTexture("loop");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("base_bg");
				Data.sp.WaitLoad();
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetColorScreen(255u, 50000u, -1);
					Data.sp.SetScreen(Setting.Screen.s_Loop, 0u, true, false, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.SetFadeScreen(new List<uint>{ 50000u }, 50001u, 0.8f, 0, true, true, true);
				Data.sp.LoadPlace(5, true);
				Data.sp.WaitSec(1.6f, true);
				Data.sp.WaitLoad();
				Data.sp.SetFadeScreen(new List<uint>{ 0u }, 50001u, 0.75f, 0, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, true);
				Data.sp.UnloadTexture("base_bg");
				Data.sp.UnloadTexture("loop");
				Data.gd.forwardNext = true;
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(12, 2, 3, true);
				Data.gd.ChangeLove(ad.targetP, 0, 0.025f);
				Data.gd.ChangeInsideTrust(ad.targetP, 0, 0.4f);
				Data.gd.ChangeFriend(ad.targetP, 0, 1.0f, false);
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState((byte)8, ref sd);
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			action.canPlayByState = (1ul << 5);
			action.canPlayByActionFlg = (1ul << 4);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ (1ul << 4);
			action.changedActionFlg = (1ul << 5);
			action.reduceActionFlg = (1ul << 0);
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 53, -1);
			action.needSelect = 0;
			// Adds a second requirement, bit 9 of sce_ind_flg[sd.id]. In this class, bit 9 is set
			// only by the DoIt of the text-64 entry. Without both bits 8 and 9, this choice never
			// gets canPlayUser.
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & (uint)(1 << 8)) == 0)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & (uint)(1 << 9)) == 0)
				{
					return;
				}
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = sd.targetP;
				ad.power = 0f;
			};
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The cast comes before the shift, so this is a 64-bit shift. On an int, (1 << 38)
				// would shift by 38 & 31 = 6 and set bit 6 instead. The bit is set as soon as DoIt
				// runs, not from a queued step.
				Data.gd.baseData.sce_flg |= (UInt64)1 << 38;
				Data.sp.FadeBgmInScript(-1f, 0f, 1.2f, true, -1);
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 54, 6), new char[]{ '|' });
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, texts, false, false, true, true);
				Data.sp.LoadTexture("ivep14_03_2");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u }, 30u, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20u, -1);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					// The event image goes on layer 20 under id 10000. The fades below switch
					// between it and the target's sprite through SetVisible(20u, 10000, ...) and
					// ShowChara.
					Data.sp.SetCharaSingleTexture(10000, "ivep14_03_2", 1u, 0f, 20u);
					return true;
				}, delegate(float t)
				{
					return true;
				}, false));
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 55, 5), new char[]{ '|' });
				string text = texts[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				texts[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, false, false, true, true);
				Data.sp.PlayBgmInScript("bgm15", 0f, 0.7f, -1, true);
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u }, 30u, 0.25f, 0, false, false, true);
				Data.sp.SetVisible(20u, 10000, false);
				Data.sp.ShowChara(ad.targetP, 5, 1, 20u, false);
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 56, 2), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, false, true, true, true);
				// The second delegate returns false while nowLine of the "test" text area on
				// m_sb[50] is below 1, and true from 1 on. The next such step uses 2 the same way,
				// so each image swap follows a given line of text 56.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					return true;
				}, delegate(float t)
				{
					if (Data.sp.m_sb[50u]
						.m_textAreaMap["test"].nowLine >= 1)
					{
						return true;
					}
					return false;
				}, false));
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u }, 30u, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20u, -1);
				Data.sp.SetVisible(20u, 10000, true);
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					return true;
				}, delegate(float t)
				{
					if (Data.sp.m_sb[50u]
						.m_textAreaMap["test"].nowLine >= 2)
					{
						return true;
					}
					return false;
				}, false));
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u }, 30u, 0.25f, 0, false, false, true);
				Data.sp.SetVisible(20u, 10000, false);
				Data.sp.ShowChara(ad.targetP, 2, 1, 20u, false);
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 57, 0), new char[]{ '|' });
				text = texts[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				texts[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, true, true, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.PlayBgmInScript("bgm17", 3f, 1f, -1, true);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u, 50u }, 50001u, 0.4f, 0, false, true, true);
				Data.sp.UnloadTexture("ivep14_03_2");
				Data.sp.UnloadTexture("p11a");
				Data.sp.UnloadPlace();
				Data.sp.LoadTexture("loop");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("base_bg");
				Data.sp.WaitLoad();
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetColorScreen(255u, 50000u, -1);
					Data.sp.SetScreen(Setting.Screen.s_Loop, 0u, true, false, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.SetFadeScreen(new List<uint>{ 50000u }, 50001u, 0.8f, 0, true, true, true);
				Data.sp.LoadPlace(5, true);
				Data.sp.WaitSec(1.6f, true);
				Data.sp.WaitLoad();
				Data.sp.SetFadeScreen(new List<uint>{ 0u }, 50001u, 0.75f, 0, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, true);
				Data.sp.UnloadTexture("base_bg");
				Data.sp.UnloadTexture("loop");
				Data.gd.forwardNext = true;
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(40, 2, 0, false);
				Data.gd.ChangeInsideTrust(ad.targetP, 0, 0.4f);
				Data.gd.ChangeFriend(ad.targetP, 0, 0.5f, false);
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState((byte)8, ref sd);
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			// Runs in state bit 8, the value the state-5 FinAtHere bodies pass to SetState.
			// changedActionFlg 0x00FFFFFFFFFFFFFE sets bits 1 through 55 at once. The command name
			// is hidden through shoudShowCommandName.
			action.canPlayByState = (1ul << 8);
			action.canPlayByActionFlg = (1ul << 0);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ (1ul << 0);
			action.changedActionFlg = 0x00FFFFFFFFFFFFFEul;
			action.reduceActionFlg = (1ul << 0);
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 58, -1);
			action.shoudShowCommandName = false;
			action.priority = 10;
			action.needSelect = -1;
			// Sets power only when aliveNum is exactly 3, and then to 1000, far above the 1.0 used
			// by most entries here.
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.aliveNum == 3)
				{
					ad.mainP = sd.mainP;
					ad.targetP = sd.targetP;
					ad.power = 1000f;
				}
			};
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.FadeBgmInScript(-1f, 0f, 3f, true, -1);
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 59, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP/*name*/,
										-1/*namekaku*/,
										Data.gd.GetNextPos()/*place*/,
										texts/*text*/,
										true/*tate*/,
										false/*closeflg*/,
										false,
										true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 60, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP/*name*/,
										ad.mainP/*namekaku*/,
										Data.gd.GetNextPos()/*place*/,
										texts/*text*/,
										true/*tate*/,
										false/*closeflg*/,
										false,
										true);
				Data.sp.PlayBgmInScript("bgm00", 2.5f, 1f, -1, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetColorScreen(uint.MaxValue, 50000u, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, false));
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u, 50u }, 50001u, 0.25f, 0, false, true, true);
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, false);
				Data.sp.LoadTexture("vote");
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_Vote, 40u, true, false, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, false));
				Data.sp.SetFadeScreen(new List<uint>{ 50000u }, 50001u, 0.25f, 0, true, true, true);
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			// Playable in state bit 30 with action flag bit 1. reduceActionFlg is 0 here, unlike
			// the bit 0 used by the state-5 entries.
			action.canPlayByState = (1ul << 30);
			action.canPlayByActionFlg = (1ul << 1);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ (1ul << 1);
			action.changedActionFlg = (1ul << 2);
			action.reduceActionFlg = 0;
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 61, -1);
			action.needSelect = -1;
			action.priority = 10;
			// Takes the speaker from actionsDid at index doFinishNum and always aims at slot 0.
			// ad.mainP and ad.targetP are set even when the function returns early. Power becomes
			// 100 only when the speaker's bit is set in peopleFlg[12] and the speaker is the
			// scenario's main or target character. Example: mainP 4 with peopleFlg[12] = 0x10
			// passes the bit test.
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.targetP = 0;
				if ((Data.gd.peopleFlg[12] & (1 << ad.mainP)) == 0)
				{
					return;
				}
				if (ad.mainP == sd.mainP || ad.mainP == sd.targetP)
				{
					ad.power = 100f;
				}
			};
			// Marks the speaker in peopleFlg[6], the same mask that the text-64 and text-69
			// entries remove from their candidates. It shows text 62 when the speaker is sd.mainP
			// and text 63 otherwise.
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));
				List<string> texts;
				if (ad.mainP == sd.mainP)
				{
					texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 62, 0), new char[]{ '|' });
				}
				else
				{
					texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 63, 5), new char[]{ '|' });
				}
				Data.sp.SetNormalSerifu(ad.mainP, 0, Data.gd.pos, texts, false, false, false, true);
			};
			// scenarioRes rises by 0.03 and is capped at 1.0: 0.5 becomes 0.53, while 0.99 becomes
			// 1.02 and is clamped to 1.0. The new value is written back into chara through the
			// local.
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.GainGnos(ad.mainP, 0.0005f);
				GameData.character work = Data.gd.chara[ad.mainP];
				work.scenarioRes += 0.03f;
				if (work.scenarioRes > 1f)
				{
					work.scenarioRes = 1f;
				}
				Data.gd.chara[ad.mainP] = work;
			};
			// Calls SetState(21) with no sd argument, sets forwardNext, and fades layers 0, 20 and
			// 50 to 50002 before unloading the place.
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState((byte)21);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u, 50u }, 50002u, 0.25f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>{ 50002u }, true, true);
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			// In state bit 16. canNotPlayByActionFlg leaves bits 0 and 1 open: ulong.MaxValue ^ 3
			// = 0xFFFFFFFFFFFFFFFC.
			action.canPlayByState = (1ul << 16);
			action.canPlayByActionFlg = (1ul << 0);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ ((1ul << 0) | (1ul << 1));
			action.changedActionFlg = (1ul << 1);
			action.reduceActionFlg = 0;
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 64, -1);
			action.needSelect = -1;
			action.priority = 10;
			// Candidates are characters set in peopleFlg[1] but not in peopleFlg[6]. Example:
			// peopleFlg[1] = 0b01101101 and peopleFlg[6] = 0b00000100 give 0b01101001. With
			// sd.targetP = 3 the bit is set, so ad.mainP = 3. With sd.mainP = 2 that bit is clear,
			// so ad.targetP = 2; had it been a candidate, ad.targetP would be -1.
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				ushort candidates = (ushort)(Data.gd.peopleFlg[1] & ~Data.gd.peopleFlg[6]);
				if ((candidates & (1 << sd.targetP)) > 0)
				{
					ad.mainP = sd.targetP;
					if ((candidates & (1 << sd.mainP)) == 0)
					{
						ad.targetP = sd.mainP;
					}
					else
					{
						ad.targetP = -1;
					}
					ad.power = 1f;
				}
			};
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Bit 9 set here is what the text-53 entry needs together with bit 8.
				Data.gd.baseData.sce_ind_flg[sd.id] |= (1 << 9);
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));
				List<string> texts;
				// ad.targetP equals sd.mainP only when SelectUser found sd.mainP outside the
				// candidates. In that case both characters speak and both get their peopleFlg[6]
				// bit. With ad.targetP = -1 the else branch runs, and only ad.mainP speaks.
				// flushDoFinish is set on both paths.
				if (ad.targetP == sd.mainP)
				{
					texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 65, 3), new char[]{ '|' });
					string text = texts[0];
					Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
					texts[0] = text;
					Data.sp.SetNormalSerifu(ad.mainP, 0, Data.gd.GetNextPos(), texts, false, false, false, true);
					Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.targetP));
					Data.sp.WaitText(50u, "test", true);
					Data.sp.HideInterface(50u, true);
					texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 66, 6), new char[]{ '|' });
					text = texts[0];
					Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
					texts[0] = text;
					Data.sp.SetNormalSerifu(ad.targetP, 0, Data.gd.GetNextPos(), texts, false, false, false, true);
				}
				else
				{
					texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 67, 0), new char[]{ '|' });
					string text = texts[0];
					Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
					texts[0] = text;
					Data.sp.SetNormalSerifu(ad.mainP, 0, Data.gd.GetNextPos(), texts, false, false, false, true);
				}
				Data.gd.flushDoFinish = true;
			};
			// Sets doa to doa_Shokei for ad.mainP and records day - 1 in shokeiList (day 3 stores
			// 2; day 0 would wrap the byte to 255). If buf[7] is nonzero, it clears buf[7] on this
			// character and, when the GetZeroNum result is below totalNum, on that slot too. A
			// result of 0 also sets bit 34 of sce_flg, with the cast placed before the shift.
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 1, 255, (byte)ad.mainP);
				GameData.character work = Data.gd.chara[ad.mainP];
				work.doa = Setting.Doa.doa_Shokei;
				Data.gd.chara[ad.mainP] = work;
				Data.gd.baseData.shokeiList[ad.mainP] = (byte)(Data.gd.baseData.day - 1);
				if (Data.gd.chara[ad.mainP].buf[7] > 0)
				{
					int partner = Data.gd.GetZeroNum(Data.gd.chara[ad.mainP].buf[7]);
					if (partner < Data.gd.baseData.totalNum)
					{
						if (partner == 0)
						{
							Data.gd.baseData.sce_flg |= (UInt64)1 << 34;
						}
						Data.gd.chara[partner].buf[7] = 0;
					}
					Data.gd.chara[ad.mainP].buf[7] = 0;
				}
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			};
			action.nissi = new List<string>{ Data.sp.m_rs.GetScenarioYurikoText(2, 68, -1) };
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			action.canPlayByState = (1ul << 16);
			action.canPlayByActionFlg = (1ul << 0);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ ((1ul << 0) | (1ul << 1));
			action.changedActionFlg = 0;
			action.reduceActionFlg = 0;
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 69, -1);
			action.needSelect = -1;
			action.priority = 10;
			// Mirrors the text-64 test from the main character's side. ad.mainP is set whenever
			// sd.mainP is a candidate, but power becomes 1 only if sd.targetP is not one. Example:
			// candidates 0b0100 with mainP 2 and targetP 3 gives power 1. With 0b1100 both are
			// candidates, and power keeps its incoming value.
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				ushort candidates = (ushort)(Data.gd.peopleFlg[1] & ~Data.gd.peopleFlg[6]);
				if ((candidates & (1 << sd.mainP)) > 0)
				{
					ad.mainP = sd.mainP;
					if ((candidates & (1 << sd.targetP)) == 0)
					{
						ad.power = 1f;
					}
				}
			};
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Bit 11 of sd.flg set here is the gate that the text-72 entry's SelectUser reads.
				sd.flg |= (1 << 11);
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 70, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, 0, Data.gd.GetNextPos(), texts, false, false, false, true);
				Data.gd.flushDoFinish = true;
			};
			// The same execution bookkeeping as the text-64 DoAfter, applied to ad.mainP, which
			// SelectUser set to sd.mainP.
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 1, 255, (byte)ad.mainP);
				GameData.character work = Data.gd.chara[ad.mainP];
				work.doa = Setting.Doa.doa_Shokei;
				Data.gd.chara[ad.mainP] = work;
				Data.gd.baseData.shokeiList[ad.mainP] = (byte)(Data.gd.baseData.day - 1);
				if (Data.gd.chara[ad.mainP].buf[7] > 0)
				{
					int partner = Data.gd.GetZeroNum(Data.gd.chara[ad.mainP].buf[7]);
					if (partner < Data.gd.baseData.totalNum)
					{
						if (partner == 0)
						{
							Data.gd.baseData.sce_flg |= (UInt64)1 << 34;
						}
						Data.gd.chara[partner].buf[7] = 0;
					}
					Data.gd.chara[ad.mainP].buf[7] = 0;
				}
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			};
			action.nissi = new List<string>{ Data.sp.m_rs.GetScenarioYurikoText(2, 71, -1) };
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			// canPlayByActionFlg combines bit 63 with bit 0. canNotPlayByActionFlg
			// 0x7FFFFFFFFFFFFFF0 covers bits 4 through 62, leaving bits 0 to 3 and 63 outside it.
			// Priority 10000 and the power of 10000 in SelectUser are the highest values in this
			// class.
			action.canPlayByState = (1ul << 16);
			action.canPlayByActionFlg = (1ul << 63) | (1ul << 0);
			action.canNotPlayByActionFlg = 0x7FFFFFFFFFFFFFF0ul;
			action.changedActionFlg = 0;
			action.reduceActionFlg = (1ul << 0);
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 72, -1);
			action.needSelect = -1;
			action.priority = 10000;
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & (1 << 11)) == 0)
				{
					return;
				}
				ad.power = 10000f;
				ad.mainP = sd.mainP;
			};
			// Fades out, unloads the place and loads place 9, then shows a color screen on 50001
			// and the place-name screen on 50002. Both are faded through SetFade with 1f before
			// WaitFade, the sound and the music.
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u, 50u }, 50000u, 0.6f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.LoadPlace(9, true);
				Data.sp.WaitFade(new List<uint>{ 50000u }, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetColorScreen(uint.MaxValue, 50001u, -1);
					Data.sp.SetScreen(Setting.Screen.s_PlaceName, 50002u, true, false, -1);
					Data.sp.m_sb[50001u].SetFade(0.3f, 1f, 0, 0f, -1, false);
					Data.sp.m_sb[50002u].SetFade(0.3f, 1f, 0, 0f, -1, false);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				Data.sp.WaitFade(new List<uint>{ 50001u, 50002u }, false, true);
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.WaitSec(0.6f, false);
				Data.sp.PlayBgmInScript("bgm10", 2f, 0.65f, -1, true);
				Data.sp.WaitLoad();
				Data.gd.forwardNext = true;
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			// Sets clearKouho and recalHY, then calls SetState(15). The value 15 matches
			// canPlayByState bit 15 of every entry after this one.
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.clearKouho = true;
				Data.gd.recalHY = true;
				Data.gd.SetState((byte)15, ref sd);
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			// Opening step of the state-15 chain: it needs action flag bit 0 and sets bit 1. Each
			// later entry needs the bit set by the step before: bit 1 for texts 76, 82 and 84, bit
			// 2 for text 86, bit 3 for texts 89, 93 and 97, and bit 4 for text 101.
			action.canPlayByState = (1ul << 15);
			action.canPlayByActionFlg = (1ul << 0);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ (1ul << 0);
			action.changedActionFlg = (1ul << 1);
			action.reduceActionFlg = (1ul << 0);
			action.forceForward = true;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 73, -1);
			action.needSelect = -1;
			// Requires bit 5 of sd.flg and phase exactly 0. The state-5 entries accepted any phase
			// at most 0.
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.power = 1f;
				ad.mainP = sd.mainP;
				ad.targetP = sd.targetP;
			};
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					// Both SetFade calls pass 0f where the text-72 DoIt passed 1f, on the same two
					// screens, 50001 and 50002, as BG, Chara and Interface come back.
					Data.sp.m_sb[50001u].SetFade(0.3f, 0f, 0, -1f, -1, false);
					Data.sp.m_sb[50002u].SetFade(0.3f, 0f, 0, -1f, -1, false);
					return true;
				}, delegate(float t)
				{
					return true;
				}, false));
				Data.sp.ShowChara(ad.mainP, 0, 1, 20u, false);
				Data.sp.WaitFade(new List<uint>{ 50001u, 50002u }, true, true);
				Data.sp.WaitSec(0.8f, true);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u }, 30u, 0.4f, 4, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, false));
				Data.sp.ShowChara(ad.targetP, 0, 2, 20u, false);
				Data.sp.SetClipAnim(new List<uint>{ 0u, 20u }, new Vector4(480, 80, 480, 270), 0f, 1f, true, null, true);
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 74, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 2, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 75, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts, false, false, false, true);
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			action.canPlayByState = (1ul << 15);
			action.canPlayByActionFlg = (1ul << 1);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ (1ul << 1);
			action.changedActionFlg = (1ul << 2);
			action.reduceActionFlg = 0;
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 76, -1);
			action.needSelect = 0;
			// Sets canPlayUser with ad.targetP = sd.mainP and ad.counterP = sd.targetP, so in DoIt
			// targetP is the scenario's main character and counterP its target.
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.power = 0f;
				ad.targetP = sd.mainP;
				ad.counterP = sd.targetP;
			};
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 77, 1), new char[]{ '|' });
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, texts, true, false, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 78, 5), new char[]{ '|' });
				string text = texts[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				texts[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 79, 1), new char[]{ '|' });
				Data.sp.SetNormalSerifu(0, -1, 1, texts, true, false, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 80, 0), new char[]{ '|' });
				text = texts[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				texts[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 81, 3), new char[]{ '|' });
				text = texts[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				texts[0] = text;
				// counterP speaks the last line, with targetP passed as the second argument, after
				// {0} in that text is replaced with the player character's name.
				Data.sp.SetNormalSerifu(ad.counterP, ad.targetP, 2, texts, false, false, false, true);
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			action.canPlayByState = (1ul << 15);
			action.canPlayByActionFlg = (1ul << 1);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ (1ul << 1);
			action.changedActionFlg = (1ul << 2);
			action.reduceActionFlg = 0;
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 82, -1);
			action.needSelect = 0;
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.power = 0f;
				ad.targetP = sd.mainP;
				ad.counterP = sd.targetP;
			};
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 83, 1), new char[]{ '|' });
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, texts, false, false, true, true);
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			action.canPlayByState = (1ul << 15);
			action.canPlayByActionFlg = (1ul << 1);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ (1ul << 1);
			action.changedActionFlg = (1ul << 2);
			action.reduceActionFlg = 0;
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 84, -1);
			action.needSelect = -1;
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.power = 1f;
				ad.mainP = sd.mainP;
				ad.targetP = sd.targetP;
			};
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 85, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 2, texts, false, false, false, true);
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			action.canPlayByState = (1ul << 15);
			action.canPlayByActionFlg = (1ul << 2);
			// Exempts bits 1 and 2 from canNotPlayByActionFlg: ulong.MaxValue ^ 6 =
			// 0xFFFFFFFFFFFFFFF9.
			action.canNotPlayByActionFlg = ulong.MaxValue ^ ((1ul << 1) | (1ul << 2));
			action.changedActionFlg = (1ul << 3);
			action.reduceActionFlg = 0;
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 86, -1);
			action.needSelect = -1;
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.power = 1f;
				ad.mainP = sd.mainP;
				ad.targetP = sd.targetP;
			};
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.FadeBgmInScript(-1f, 0f, 1.2f, true, -1);
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 87, 3), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 88, 4), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts, false, true, false, true);
				Data.sp.PlayBgmInScript("bgm16", 2f, 0.4f, -1, true);
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			action.canPlayByState = (1ul << 15);
			action.canPlayByActionFlg = (1ul << 3);
			// Exempts bits 1, 2 and 3: ulong.MaxValue ^ 14 = 0xFFFFFFFFFFFFFFF1. The two entries
			// that follow use the same masks.
			action.canNotPlayByActionFlg = ulong.MaxValue ^ ((1ul << 1) | (1ul << 2) | (1ul << 3));
			action.changedActionFlg = (1ul << 4);
			action.reduceActionFlg = 0;
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 89, -1);
			action.needSelect = 0;
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.power = 0f;
				ad.targetP = sd.mainP;
				ad.counterP = sd.targetP;
			};
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 90, 1), new char[]{ '|' });
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, texts, true, false, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 91, 1), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 92, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, false, true, false, true);
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			action.canPlayByState = (1ul << 15);
			action.canPlayByActionFlg = (1ul << 3);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ ((1ul << 1) | (1ul << 2) | (1ul << 3));
			action.changedActionFlg = (1ul << 4);
			action.reduceActionFlg = 0;
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 93, -1);
			action.needSelect = 0;
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.power = 0f;
				ad.targetP = sd.mainP;
				ad.counterP = sd.targetP;
			};
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 94, 1), new char[]{ '|' });
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, texts, true, false, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 95, 6), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 96, 5), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.counterP, -1, 2, texts, false, false, false, true);
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			action.canPlayByState = (1ul << 15);
			action.canPlayByActionFlg = (1ul << 3);
			action.canNotPlayByActionFlg = ulong.MaxValue ^ ((1ul << 1) | (1ul << 2) | (1ul << 3));
			action.changedActionFlg = (1ul << 4);
			action.reduceActionFlg = 0;
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 97, -1);
			action.needSelect = -1;
			// Unlike its two siblings on action flag bit 3, this one does not set canPlayUser. It
			// sets power 1 and swaps roles so that ad.mainP is sd.targetP.
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.power = 1f;
				ad.mainP = sd.targetP;
				ad.targetP = sd.mainP;
			};
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 98, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 99, 6), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 100, 5), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 2, texts, false, false, false, true);
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			actions.Add(action);

			action = default(ScenarioContents.ActionContents);
			action.Initialize();
			action.canPlayByState = (1ul << 15);
			action.canPlayByActionFlg = (1ul << 4);
			// Exempts bits 1 to 4: ulong.MaxValue ^ 30 = 0xFFFFFFFFFFFFFFE1.
			action.canNotPlayByActionFlg = ulong.MaxValue ^ ((1ul << 1) | (1ul << 2) | (1ul << 3) | (1ul << 4));
			action.changedActionFlg = (1ul << 5);
			action.reduceActionFlg = 0;
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioYurikoText(2, 101, -1);
			action.needSelect = -1;
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & (1 << 5)) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.power = 1f;
				ad.mainP = sd.mainP;
				ad.targetP = sd.targetP;
			};
			// Plays the closing conversation, fades out, unloads the place and calls
			// ShowColdDialogue. An extra scene at place 32 follows only under the shokeiList check
			// below. The reward follows: allFlg bit 3 and CalGnos for ad.mainP inside a queued
			// step, and 400 added to gainExp directly.
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 102, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts, false, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0.65f, 1.2f, false, -1);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 103, 3), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts, true, true, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 104, 5), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, -1, 2, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 105, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, -1, 2, texts, true, true, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 106, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, texts, true, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35u, true, false, -1);
					return true;
				}, delegate(float t)
				{
					return true;
				}, true));
				// The speaker argument is -2 and the place -1, values used nowhere else in this
				// class. The text is read with -1 as its third index.
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 107, -1), new char[]{ '|' });
				Data.sp.SetNormalSerifu(-2, -1, -1, texts, true, false, true, true);
				Data.sp.PlayBgmInScript("bgm10", 2f, 0.6f, -1, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 108, 1), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 109, 4), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 2, texts, true, false, false, true);
				// Removes the s_LeviMes screen that the queued step above put on layer 35, two
				// lines after it appeared.
				Data.sp.RemoveScreenInScript(35u);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 110, 5), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 111, 2), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 2, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 112, 6), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 113, 0), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts, true, true, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 114, 5), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 2, texts, true, false, false, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 115, 2), new char[]{ '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts, true, false, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 0.8f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u, 50u }, 50001u, 0.1f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>{ 50001u }, true, false);
				Data.sp.ShowColdDialogue();
				// The text-64 and text-69 entries write day - 1 into shokeiList. The scene is
				// skipped when either ad.targetP or slot 0 holds that value. Example: on day 3, a
				// slot holding 2 skips it, and any other value does not.
				if (Data.gd.baseData.shokeiList[ad.targetP] != Data.gd.baseData.day - 1 && Data.gd.baseData.shokeiList[0] != Data.gd.baseData.day - 1)
				{
					Data.sp.LoadPlace(32, true);
					Data.sp.WaitLoad();
					Data.sp.LoadTexture("p11a");
					Data.sp.WaitLoad();
					Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
					{
						Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
						Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
						Data.sp.ChangeCharaTexture(11u, "p11a", 10u, 20u, true);
						Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
						Data.sp.SetColorScreen(255u, 50000u, -1);
						return true;
					}, delegate(float t)
					{
						return true;
					}, true));
					Data.sp.ShowChara(ad.targetP, 2, 1, 20u, false);
					Data.sp.SetClipAnim(new List<uint>{ 0u, 20u }, new Vector4(120, 40, 720, 405), 0f, 1f, true, null, true);
					Data.sp.SetFadeScreen(new List<uint>{ 50000u }, 50001u, 0.4f, 0, true, true, true);
					Data.sp.WaitSec(0.4f, true);
					texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 116, 2), new char[]{ '|' });
					Data.sp.SetNormalSerifu(ad.targetP, -1, 1, texts, true, true, true, true);
					texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 117, 7), new char[]{ '|' });
					Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, false, false, false, true);
					Data.sp.PlayBgmInScript("bgm03", 0f, 0.8f, -1, true);
					Data.sp.WaitText(50u, "test", true);
					Data.sp.HideInterface(50u, true);
					texts = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(2, 118, 7), new char[]{ '|' });
					string text = texts[0];
					Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
					texts[0] = text;
					Data.sp.SetNormalSerifu(ad.targetP, 0, 1, texts, true, true, true, true);
					Data.sp.WaitSec(0.05f, false);
					Data.sp.FadeBgmInScript(-1f, 0f, 2.5f, true, -1);
					Data.sp.SetFadeScreen(new List<uint>{ 0u, 20u, 50u }, 30u, 1f, 0, false, true, true);
					Data.sp.UnloadTexture("p11a");
					Data.sp.UnloadPlace();
				}
				Data.sp.WaitSec(0.7f, true);
				// As in the earlier scenes, ad can't be captured by the queued delegate, so mainP
				// is copied first. allFlg |= 8 sets bit 3 on that character through a local that
				// is written back before CalGnos runs.
				int mainP = ad.mainP;
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float t)
				{
					GameData.character work = Data.gd.chara[mainP];
					work.allFlg |= 8;
					Data.gd.chara[mainP] = work;
					Data.gd.CalGnos(mainP);
					return true;
				}, delegate(float t)
				{
					return true;
				}, false));
				Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioYurikoText(2, 119, -1), 45002u, 0, true);
				// gainExp is raised when DoIt runs, not from a queued step. The uint addition of
				// 400 is unchecked.
				Data.gd.baseData.gainExp += 400u;
				Data.sp.WaitFade(new List<uint>{ 30u }, true, true);
				Data.sp.WaitSec(0.8f, true);
				Data.gd.forwardNext = true;
			};
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(12, 2, 7, true);
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 24u);
			};
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.clearKouho = true;
				Data.gd.SetState((byte)20);
			};
			actions.Add(action);
		}
	}
}
