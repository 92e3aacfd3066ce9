/*
 * Defines one scripted event as a ScenarioContents subclass. CanOpen, ShouldClose, Open and Close
 * add their own tests and side effects on top of the base class. SetParam fills the inherited
 * actions list with ActionContents entries, and each entry has state and action-flag masks plus
 * four delegates: SelectUser, DoIt, DoAfter and FinAtHere. These delegates read and write the
 * shared sd.flg bits and Data.gd, and they issue presentation calls and queued scripts through
 * Data.sp. Entries hand over to one another in two ways: through sd.flg bits that one entry sets
 * and a later one tests, and through a changedActionFlg value that matches a later entry's
 * canPlayByActionFlg. Open sets two sce_flg bits and Close clears one of them, and Close also
 * reads an allFlg bit that a queued script in the wrap-up entry sets.
 */
using coreSystem;
using setting;
using System;
using System.Collections.Generic;
using UnityEngine;
using util;

namespace gnosia
{
	public class Stella4Scenario : ScenarioContents
	{
		public override bool CanOpen(ref GameData gd)
		{
			// The base test runs first. The scenario then opens only on day 1 with totalNum of at
			// least 9, and only when person ids 4, 10, 11, 7 and 9 all map to a seat. The
			// personFromId checks sit before any gd.chara[gd.personFromId[...]] read, so
			// short-circuit && keeps a missing id of -1 from ever being used as an index. The role
			// tests need seat 0 and person 11 at or before y_SinnyuuKonnpa, and person 4 must be
			// y_Murabito or y_Kari. The mask test needs all four low allFlg bits of person 4: 15
			// is 0b1111, so an allFlg of 0b0111 fails.
			return base.CanOpen(ref gd) && gd.baseData.day == 1 && gd.baseData.totalNum >= 9 && gd.personFromId[4] >= 0 && gd.personFromId[10] >= 0 && gd.personFromId[11] >= 0 && gd.personFromId[7] >= 0 && gd.personFromId[9] >= 0 && gd.chara[gd.personFromId[11]].i_yaku <= Setting.Yakuwari.y_SinnyuuKonnpa && gd.chara[0].i_yaku <= Setting.Yakuwari.y_SinnyuuKonnpa && (gd.chara[gd.personFromId[4]].i_yaku == Setting.Yakuwari.y_Murabito || gd.chara[gd.personFromId[4]].i_yaku == Setting.Yakuwari.y_Kari) && (gd.chara[gd.personFromId[4]].allFlg & 15UL) == 15UL;
		}

		/// <summary>
		/// Returns true when the scenario should close. That happens when the base says so, or when
		/// the main seat is flagged in peopleFlg[2] or peopleFlg[3], or, in states 32 and 33, when
		/// any condition the state-32/33 entry needs has failed. In every other state, and with
		/// none of those flags set, it returns false and the scenario stays open.
		/// </summary>
		public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
		{
			if (base.ShouldClose(ref gd, ref sd))
			{
				return true;
			}
			// The two masks are ORed, shifted right by the main seat and reduced to bit 0. For
			// example, with mainP 3 and peopleFlg[2] = 0b1000, the shift gives 1, so the scenario
			// closes even though peopleFlg[3] is 0.
			if ((((gd.peopleFlg[2] | gd.peopleFlg[3]) >> (int)sd.mainP) & 1L) > 0L)
			{
				return true;
			}
			if (gd.baseData.state == 32 || gd.baseData.state == 33)
			{
				// These are the same tests that SelectUser checks in the entry whose
				// canPlayByState mask holds bits 32 and 33. The scenario closes if
				// Jinro.CheckEnd() is not 2, if seat 0 or the main seat is missing from
				// peopleFlg[0], if the main seat's role is later than y_SinnyuuKonnpa, or if
				// sd.flg lacks 512. The 512 bit is set only by the wrap-up entry's DoAfter, so
				// without the wrap-up the scenario closes as soon as state 32 or 33 is reached.
				return Jinro.CheckEnd() != 2 || (Data.gd.peopleFlg[0] & 1) == 0 || (Data.gd.peopleFlg[0] & (1 << sd.mainP)) == 0 || Data.gd.chara[sd.mainP].i_yaku > Setting.Yakuwari.y_SinnyuuKonnpa || (sd.flg & 512L) == 0L;
			}
			return false;
		}

		/// <summary>
		/// Runs the base Open first and makes changes only if it succeeds. On success it tags
		/// persons 10 and 4 with scenarioFlg bit 0 and ORs 16384 and 16 into sce_flg. A failed base
		/// Open returns false here and leaves every flag as it was.
		/// </summary>
		public override bool Open(ref GameData gd)
		{
			if (base.Open(ref gd))
			{
				// Each character is read into a local, flagged, and written back to its slot. If
				// GameData.character is a value type, dropping the write-back would lose the flag.
				GameData.character chara = gd.chara[gd.personFromId[10]];
				chara.scenarioFlg |= 1;
				gd.chara[gd.personFromId[10]] = chara;
				chara = gd.chara[gd.personFromId[4]];
				chara.scenarioFlg |= 1;
				gd.chara[gd.personFromId[4]] = chara;
				// 16384 and 16 together make 16400, the value SetParam places in
				// canNotOpenBySceFlg.
				gd.baseData.sce_flg |= 16384L;
				gd.baseData.sce_flg |= 16L;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Close runs in three steps. It clears the 16384 bit that Open set, and it raises
		/// scenario-on flag 24 when the main seat's allFlg holds bit 16. Only then does it call
		/// base.Close, so both changes are in place before the base class finishes.
		/// </summary>
		public override void Close(ref GameData gd, ref GameData.scenarioData sd)
		{
			// XOR toggles the bit rather than clearing it, so this step relies on Open having set
			// it earlier. A set bit becomes 0 here, but a bit that was already clear would be
			// switched on.
			gd.baseData.sce_flg ^= 16384L;
			// allFlg bit 16 on the main seat is set by the queued script near the end of the
			// wrap-up entry's DoIt. So ChangeSceOnFlg(…, 24u) is reached only when that scene
			// played through to that point.
			if ((gd.chara[sd.mainP].allFlg & 16L) > 0L)
			{
				ScenarioContents.ChangeSceOnFlg(ref gd, ref sd, 24u);
			}
			base.Close(ref gd, ref sd);
		}

		/// <summary>
		/// Per-update hook left empty. All progress in this scenario comes from the action entries
		/// built in SetParam.
		/// </summary>
		public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
		{
		}

		/// <summary>
		/// No game-wide bias work is done here. The bias changes this scenario makes are in
		/// CalcBias below and in the wrap-up entry's DoAfter.
		/// </summary>
		public override void CalcBiasAllGame(ref GameData gd)
		{
		}

		/// <summary>
		/// Acts only on day 1 and only when sd.flg has bit 1; on any other day, or without that
		/// bit, nothing changes. When active, it ORs the main seat, the target seat and person 9's
		/// seat into both peopleFlg[10] and peopleFlg[11]. It then zeroes the yakuBias that each
		/// y_Uranai seat holds toward person 9 and toward person 10, but only for whichever of the
		/// two is y_Fox.
		/// </summary>
		public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
		{
			if ((sd.flg & 1L) > 0L && gd.baseData.day == 1)
			{
				// Each seat becomes one bit. For example, mainP 2, targetP 5 and person 9 at seat
				// 7 give 0b10100100, which is 164, ORed into the mask. The ushort cast keeps seats
				// 0 to 15.
				gd.peopleFlg[10] |= (ushort)(1 << (int)sd.mainP);
				gd.peopleFlg[10] |= (ushort)(1 << (int)sd.targetP);
				gd.peopleFlg[10] |= (ushort)(1 << Data.gd.personFromId[9]);
				gd.peopleFlg[11] |= (ushort)(1 << (int)sd.mainP);
				gd.peopleFlg[11] |= (ushort)(1 << (int)sd.targetP);
				gd.peopleFlg[11] |= (ushort)(1 << Data.gd.personFromId[9]);
				if (gd.chara[gd.personFromId[9]].i_yaku == Setting.Yakuwari.y_Fox)
				{
					// The loop starts at seat 1, so seat 0 keeps its bias even if it is y_Uranai.
					// It ends before totalNum, so only seats in play are checked.
					for (int i = 1; i < gd.baseData.totalNum; i++)
					{
						if (gd.chara[i].i_yaku == Setting.Yakuwari.y_Uranai)
						{
							gd.chara[i].yakuBias[gd.personFromId[9]] = 0f;
						}
					}
				}
				// This return skips only the person-10 loop, because nothing else follows it. The
				// person-9 pass above has already run by this point.
				if (gd.chara[gd.personFromId[10]].i_yaku != Setting.Yakuwari.y_Fox)
				{
					return;
				}
				for (int i = 1; i < gd.baseData.totalNum; i++)
				{
					if (gd.chara[i].i_yaku == Setting.Yakuwari.y_Uranai)
					{
						gd.chara[i].yakuBias[gd.personFromId[10]] = 0f;
					}
				}
			}
		}

		/// <summary>
		/// Returns 1 for every pair of seats, without reading gd, mainNum or tgtNum.
		/// </summary>
		public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
		{
			return 1f;
		}

		/// <summary>
		/// Returns 1 whatever gd and sd hold.
		/// </summary>
		public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
		{
			return 1f;
		}

		/// <summary>
		/// Sets the scenario's fixed parameters, then builds the action entries in order. Each
		/// entry starts from default, is Initialize()d, and gets its masks, a name from
		/// GetScenarioStellaText(3, n, -1), its priority and its four delegates before actions.Add.
		/// Because item is reset to default before each entry, no field set for one entry carries
		/// into the next one.
		/// </summary>
		public override void SetParam(int sid)
		{
			absolute = true;
			id = sid;
			priority = -9000;
			reduceHarapeko = 0.1f;
			eatMain = 0.4f;
			eatTgt = 0.2f;
			// canOpenByAllFlg is 1048576, which is 2^20, a single allFlg bit. canOpenByState is
			// 16, the same mask that the first action entry uses as its canPlayByState.
			canOpenByAllFlg = 1048576uL;
			canOpenBySceFlg = 0uL;
			canOpenByIndFlg = 0uL;
			canOpenByState = 16uL;
			canNotOpenByAllFlg = 0uL;
			// 16400 = 16384 + 16, exactly the two bits Open ORs into sce_flg.
			canNotOpenBySceFlg = 16400uL;
			canNotOpenByIndFlg = 2uL;
			shouldCloseByAllFlg = 0uL;
			shouldCloseBySceFlg = 0uL;
			shouldCloseByIndFlg = 0uL;
			shouldCloseByState = 18446744039349813248uL;
			// 8 matches the value that the two scene-ending entries pass to ChangeSceOnFlg.
			shouldCloseBySceOnFlg = 8uL;
			openSceOnFlg = 3u;
			selMainFlg = 16u;
			selTgtFlg = 1024u;
			Stella4Scenario stella4Scenario = this;
			// peopleMainFlg and peopleTgtFlg each get a new one-element list holding 0. They are
			// separate lists, so a change to one does not affect the other.
			List<int> list = new List<int>();
			list.Add(0);
			stella4Scenario.peopleMainFlg = list;
			Stella4Scenario stella4Scenario2 = this;
			list = new List<int>();
			list.Add(0);
			stella4Scenario2.peopleTgtFlg = list;
			// First entry: state mask 16, it needs action flag 2 and sets 4. Its DoIt only raises
			// forwardNext. All of its visible work is in FinAtHere, which moves to state 5 and
			// plays a noise-screen transition into place 5.
			ScenarioContents.ActionContents item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 16uL;
			item.canPlayByActionFlg = 2uL;
			// 18446744073709551613 is ~2UL, every bit except the one canPlayByActionFlg asks for.
			// The other entries follow the same pattern: …614 is ~1UL, …599 is ~16UL, and …609 is
			// ~6UL, which leaves out both 2 and 4.
			item.canNotPlayByActionFlg = 18446744073709551613uL;
			item.changedActionFlg = 4uL;
			item.reduceActionFlg = 1uL;
			item.forceForward = true;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 0, -1);
			item.needSelect = -1;
			item.priority = 1000;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Power is given only on day 1. On other days ad is left exactly as it came in.
				if (Data.gd.baseData.day == 1)
				{
					ad.power = 1f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate
			{
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// SetState(5, ref sd) is called before the presentation calls. The calls that
				// follow load base_bg and loop, play a noise, switch to the loop screen over a
				// color screen, fade it, and load place 5 behind it.
				Data.gd.SetState(5, ref sd);
				Data.sp.LoadTexture("base_bg");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("loop");
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_noiseA");
				// A queued step. The first delegate changes screens when the queue reaches it and
				// returns true. The second delegate returns true at once, so nothing holds the
				// queue at this point.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetColorScreen(255u, 50000u);
					Data.sp.SetScreen(Setting.Screen.s_Loop, 0u, b: true, b2: false);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.SetFadeScreen(new List<uint> { 50000u }, 50001u, 0.1f, 7, b2: true, b3: true, b4: true);
				Data.sp.LoadPlace(5, true);
				Data.sp.WaitSec(1.6f, u: true);
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_noiseB");
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 50001u, 0.2f, 7, b2: false, b3: true, b4: true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, b: true, b2: false);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, b: true, b2: false);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, b: true, b2: false);
					return true;
				}, delegate
				{
					return true;
				}, b: false));
				// Person 9 is shown once the base screens are back. base_bg and loop are then
				// unloaded, since they were loaded only for this transition.
				Data.sp.ShowChara(Data.gd.personFromId[9], 2, 1, 20u, useClip: false);
				Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(240f, 80f, 480f, 270f));
				Data.sp.UnloadTexture("base_bg");
				Data.sp.UnloadTexture("loop");
				Data.sp.WaitFade(new List<uint> { 50001u });
			};
			actions.Add(item);
			// Second entry: state mask 32, it needs action flag 1 and sets 2. It plays the opening
			// exchange between the main seat and person 9, who is placed in counterP, and the
			// target seat also speaks. It ends with person 7 and person 11 speaking after the main
			// seat leaves.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 32uL;
			item.canPlayByActionFlg = 1uL;
			item.canNotPlayByActionFlg = 18446744073709551614uL;
			item.changedActionFlg = 2uL;
			item.reduceActionFlg = 1uL;
			item.forceForward = true;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 1, -1);
			item.needSelect = -1;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Power is given only when sd.flg has 0x20, the day is at most 1 and the phase is
				// at most 0. Otherwise the roles stay unset.
				if ((sd.flg & 32) != 0 && Data.gd.baseData.day <= 1 && Data.gd.baseData.phase <= 0)
				{
					ad.mainP = sd.mainP;
					ad.targetP = sd.targetP;
					ad.counterP = Data.gd.personFromId[9];
					ad.power = 1f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.4f, u: true);
				// Util.Split on '|' turns one text resource into a list of lines for
				// SetNormalSerifu. The same split-then-speak pattern recurs in every scene below.
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 2, 0), '|');
				Data.sp.SetNormalSerifu(ad.counterP, -1, 1, text, b: true, b2: true, b3: true, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 3, 4), '|');
				Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 1, text, b: false, b2: true, b3: false, b4: true);
				Data.sp.PlayBgmInScript("bgm10", 0.8f, 0.85f, -1);
				// WaitText(50u, "test") is paired with HideInterface(50u). The same pair closes
				// each block of dialogue throughout the file.
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 4, 2), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.counterP, 2, text, b: true, b2: false, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 5, 0), '|');
				Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 1, text, b: true, b2: false, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 6, 4), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.counterP, 2, text, b: true, b2: false, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 7, 2), '|');
				Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 1, text, b: true, b2: false, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 8, 1), '|');
				Data.sp.SetNormalSerifu(ad.targetP, ad.counterP, 0, text, b: true, b2: false, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 9, 3), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, text, b: true, b2: false, b3: false, b4: true);
				Data.sp.FadeBgmInScript(-1f, 0f, 3.5f, b2: true);
				Data.sp.PlaySeInScript("se_ashioto_03", 0.7f);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.4f, 0, b2: true, b3: true, b4: true);
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.StopAllSeInScript();
				Data.sp.PlaySeInScript("se_jidoudoa", 0.7f);
				Data.sp.WaitSec(0.4f, u: true);
				// mainP is copied into a local because ad is a ref parameter, and C# anonymous
				// methods cannot capture ref parameters. The queued delegate below reads the copy
				// later.
				int mainP = ad.mainP;
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					// When the queue reaches this step, the main seat's doa becomes doa_Fumei and
					// RemakePeopleFlg rebuilds the people masks. clearKouho is raised at the same
					// moment. Doing this inside the queue ties the change to this point of the
					// scene rather than to the moment DoIt returns.
					GameData.character chara4 = Data.gd.chara[mainP];
					chara4.doa = Setting.Doa.doa_Fumei;
					Data.gd.chara[mainP] = chara4;
					Data.gd.RemakePeopleFlg();
					Data.gd.clearKouho = true;
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, b: true, b2: false);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, b: true, b2: false);
					Data.sp.SetColorScreen(255u, 30u);
					return true;
				}, delegate
				{
					return true;
				}, b: false));
				Data.sp.ShowChara(Data.gd.personFromId[7], 5, 2, 20u, useClip: false);
				Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(360f, 60f, 600f, 337.5f));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.6f, 0, b2: true, b3: true, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 10, 3), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[7], -1, 2, text, b: true, b2: true, b3: true, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 11, 5), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 0, text, b: false, b2: false, b3: false, b4: true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					return true;
				}, delegate
				{
					// The second delegate returns false until the "test" text area on screen 50
					// reports nowLine of at least 1. Until then the queue holds at this step.
					if (Data.sp.m_sb[50u].m_textAreaMap["test"].nowLine >= 1)
					{
						return true;
					}
					return false;
				}, b: false));
				Data.sp.PlayBgmInScript("bgm01", 1.2f, 1f, -1);
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// DoAfter logs the entry with RegNissiData, using sd.id, ad.id and the main seat.
				// It then changes friendship toward the main seat: -0.5 from person 9, +0.5 from
				// person 7 and +0.3 from the target. sd.flg 4096 and sce_ind_flg 0x100 record that
				// this entry ran.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 0, 255, (byte)ad.mainP);
				Data.gd.ChangeFriend(Data.gd.personFromId[9], ad.mainP, -0.5f, b: false);
				Data.gd.ChangeFriend(Data.gd.personFromId[7], ad.mainP, 0.5f, b: false);
				Data.gd.ChangeFriend(ad.targetP, ad.mainP, 0.3f, b: false);
				sd.flg |= 4096;
				Data.gd.baseData.sce_ind_flg[sd.id] = (ushort)(Data.gd.baseData.sce_ind_flg[sd.id] | 0x100);
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Moves to state 8 and resets the clip animation with SetNormalClipAnim(-1).
				Data.gd.SetState(8, ref sd);
				Data.sp.SetNormalClipAnim(-1);
			};
			item.nissi = new List<string> { Data.sp.m_rs.GetScenarioStellaText(3, 12, -1) };
			actions.Add(item);
			// Third entry: state mask 268435456, which is 2^28, with changedActionFlg 0. It sends
			// the main seat, and person 11 if that person is alive, to place 19. It also sets
			// sd.flg 0x8000, which the place-19 scene entries require.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 268435456uL;
			item.canPlayByActionFlg = 1uL;
			item.canNotPlayByActionFlg = 18446744073709551614uL;
			item.changedActionFlg = 0uL;
			item.reduceActionFlg = 1uL;
			item.forceForward = true;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 13, -1);
			item.needSelect = -1;
			item.priority = 20;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// First needs sd.flg without 0x8000 and without 0x2000, the main seat in
				// peopleFlg[4], and day 1. After that, each return drops the entry: if the main
				// seat already has a place below 255, if person 11 was chosen and is already
				// placed, or if place 19 is taken.
				if ((sd.flg & 0x8000) == 0 && (sd.flg & 0x2000) == 0 && (Data.gd.peopleFlg[4] >> (int)sd.mainP & 1) > 0L && Data.gd.baseData.day == 1)
				{
					if (Data.gd.chara[sd.mainP].place < 255)
					{
						return;
					}
					// targetP is set only when person 11's seat is in peopleFlg[0]; otherwise it
					// is left as it came in. The >= 0 guard below lets a negative targetP pass
					// without indexing chara.
					if ((Data.gd.peopleFlg[0] & (1 << Data.gd.personFromId[11])) != 0)
					{
						ad.targetP = Data.gd.personFromId[11];
					}
					if (ad.targetP >= 0 && Data.gd.chara[ad.targetP].place < 255)
					{
						return;
					}
					// A placeUsed value below 255 means the place is taken. DoIt stores the seat
					// ORed with 0x80, so seat 3 gives 131 and later blocks this test.
					if (Data.gd.placeUsed[19] < 255)
					{
						return;
					}
					ad.mainP = sd.mainP;
					ad.power = 100f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Sets 0x8000 to mark the meeting. ANDing with -1025, which is every bit but
				// 0x400, clears 0x400, so the place-19 scenes, which need 0x400 clear, are the
				// ones that can follow.
				sd.flg |= 32768;
				sd.flg = (ushort)(sd.flg & -1025);
				// Each seat sent to place 19 is also ORed into peopleFlg[5].
				Data.gd.peopleFlg[5] |= (ushort)(1 << (int)ad.mainP);
				GameData.character chara2 = Data.gd.chara[ad.mainP];
				chara2.place = 19;
				Data.gd.chara[ad.mainP] = chara2;
				if (ad.targetP >= 0)
				{
					Data.gd.peopleFlg[5] |= (ushort)(1 << (int)ad.targetP);
					chara2 = Data.gd.chara[ad.targetP];
					chara2.place = 19;
					Data.gd.chara[ad.targetP] = chara2;
				}
				// The index is the place just assigned, 19. The slot gets the main seat ORed with
				// 0x80; for example, seat 2 gives 130.
				Data.gd.placeUsed[Data.gd.chara[ad.mainP].place] = (byte)(ad.mainP | 0x80);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate
			{
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			};
			actions.Add(item);
			// Fourth entry: state mask 2^30. This is the place-19 scene for when person 11 is
			// missing from peopleFlg[0] and the main seat stands at the current baseData.place. It
			// closes the run by itself: DoAfter sets sd.flg 8192 and raises scenario-on flag 8,
			// the shouldCloseBySceOnFlg value. Its changedActionFlg is 65535, the low 16 bits.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824uL;
			item.canPlayByActionFlg = 1uL;
			item.canNotPlayByActionFlg = 18446744073709551614uL;
			item.changedActionFlg = 65535uL;
			item.reduceActionFlg = 1uL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 14, -1);
			item.priority = 10;
			item.needSelect = -1;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Power 100 needs all of these: 0x8000 set, 0x400 clear, person 11 absent, and the
				// main seat at the current place. The next entry uses the same tests with person
				// 11 present, so only one of the two can qualify at a time.
				if ((sd.flg & 0x8000) != 0 && (sd.flg & 0x400) == 0 && (Data.gd.peopleFlg[0] & (1 << Data.gd.personFromId[11])) == 0 && Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.targetP = Data.gd.personFromId[11];
					ad.power = 100f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The place is unloaded before the still image replaces it on screen 0. The first
				// image, ivep04_03_00, is released once the second image, ivep04_03_01p, is
				// queued.
				Data.sp.UnloadPlace();
				Data.sp.LoadTexture("ivep04_03_00");
				Data.sp.WaitSec(0.45f, u: true);
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_jidoudoa");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, b: false, b2: false);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep04_03_00");
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(visible: true);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, b: true, b2: false);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.SetFadeScreen(new List<uint> { 50001u, 50002u }, 50003u, 0.3f, 0, b2: true, b3: true, b4: true);
				Data.sp.LoadTexture("ivep04_03_01p");
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.PlayBgmInScript("bgm14", 1.6f, 0.85f, -1);
				Data.sp.WaitSec(1.2f, u: true);
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_ashioto_02", 0.6f);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.4f, 0, b2: true, b3: true, b4: true);
				Data.sp.UnloadTexture("ivep04_03_00");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, b: false, b2: false);
					Data.sp.m_sb[0u].SetPackedTexture(0, Data.sp.m_sb[0u].gameObject.transform, "ivep04_03_01p", "ivep04_03_01");
					Data.sp.SetColorScreen(255u, 30u);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.SetVisible(0u, 0);
				Data.sp.WaitSec(0.8f, u: true);
				Data.sp.StopAllSeInScript();
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.6f, 0, b2: true, b3: true, b4: true);
				Data.sp.WaitSec(0.2f, u: true);
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 15, 7), '|');
				string text2 = text[0];
				// {0} is replaced only in text[0], with the name looked up through seat 0's id.
				// Any later line in the list keeps its text unchanged.
				Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				text[0] = text2;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				// Between lines, the shown sprite on screen 0 moves from layer 10 to 20 to 30.
				// Each swap is paired with a fade to screen 30 and a WaitFade on it.
				Data.sp.SetVisible(0u, 10);
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.WaitFade(new List<uint> { 30u });
				Data.sp.WaitSec(0.2f, u: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 16, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				Data.sp.SetVisible(0u, 10, visibility: false);
				Data.sp.SetVisible(0u, 20);
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.WaitFade(new List<uint> { 30u });
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 17, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				Data.sp.SetVisible(0u, 20, visibility: false);
				Data.sp.SetVisible(0u, 30);
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.WaitFade(new List<uint> { 30u });
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 18, 5), '|');
				text2 = text[0];
				Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				text[0] = text2;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.WaitSec(0.05f, u: false);
				Data.sp.FadeBgmInScript(-1f, 0f, 3.5f, b2: true);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 50u }, 40002u, 1f, 0, b2: false, b3: true, b4: true);
				// ivep04_03_01p is unloaded here because this entry ends the sequence. In the
				// branch where person 11 is present, the follow-up entries unload it instead.
				Data.sp.UnloadTexture("ivep04_03_01p");
				Data.sp.WaitFade(new List<uint> { 40002u });
				Data.sp.WaitSec(0.4f, u: true);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// DoAfter registers memory events 30/0 and 30/1 plus sub-entries 1 to 3, and adds
				// 0.25 friendship from the main seat toward seat 0. It sets 8192 in sd.flg, the
				// bit the place-19 setup entry refuses, so that setup cannot run again.
				Data.gd.RegMemEvent(30, 0);
				Data.gd.RegMemEvent(30, 1);
				Data.gd.RegMemEvent(30, 1, 1, b: true);
				Data.gd.RegMemEvent(30, 1, 2, b: true);
				Data.gd.RegMemEvent(30, 1, 3, b: true);
				Data.gd.ChangeFriend(ad.mainP, 0, 0.25f, b: false);
				sd.flg |= 8192;
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8u);
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				// forwardNext together with SetState(21). The other scene-ending entries use the
				// same pair.
				Data.gd.SetState(21);
			};
			actions.Add(item);
			// Fifth entry: the same tests as the previous entry, except that person 11 must be in
			// peopleFlg[0]. It sets action flag 2, which the next two entries require. It neither
			// raises forwardNext nor does anything in FinAtHere, so the scene flows into one of
			// those two entries.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824uL;
			item.canPlayByActionFlg = 1uL;
			item.canNotPlayByActionFlg = 18446744073709551614uL;
			item.changedActionFlg = 2uL;
			item.reduceActionFlg = 1uL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 19, -1);
			item.priority = 10;
			item.needSelect = -1;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 0x8000) != 0 && (sd.flg & 0x400) == 0 && (Data.gd.peopleFlg[0] & (1 << Data.gd.personFromId[11])) != 0 && Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.targetP = Data.gd.personFromId[11];
					ad.power = 100f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.UnloadPlace();
				// Place 31 is loaded for the exchange with person 11. The scene then moves to the
				// ivep04_03 stills and loads place 19 behind them.
				Data.sp.LoadPlace(31, false);
				Data.sp.WaitSec(0.45f, u: true);
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, b: true, b2: false);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, b: true, b2: false);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, b: true, b2: false);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.ShowChara(ad.targetP, 0, 1, 20u, useClip: false);
				Data.sp.SetFadeScreen(new List<uint> { 50001u, 50002u }, 50003u, 0.3f, 0, b2: true, b3: true, b4: true);
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 20, 0), '|');
				string text2 = text[0];
				Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				text[0] = text2;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, text, b: false, b2: true, b3: true, b4: true);
				Data.sp.WaitText(50u, "test", b: false);
				Data.sp.PlayBgmInScript("bgm03", 0f, 0.85f, -1);
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 21, 0), '|');
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, text, b: true, b2: false, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 22, 5), '|');
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, text, b: true, b2: true, b3: false, b4: true);
				Data.sp.FadeBgmInScript(-1f, 0f, 0.6f, b2: true);
				Data.sp.PlaySeInScript("se_ashioto_02", 0.6f);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.4f, 4, b2: true, b3: true, b4: true);
				Data.sp.UnloadPlace();
				// The first image is loaded again after the exchange with person 11. The packed
				// image loaded afterwards stays loaded, because both follow-up entries use it
				// before releasing it.
				Data.sp.LoadTexture("ivep04_03_00");
				Data.sp.WaitSec(0.8f, u: true);
				Data.sp.WaitLoad();
				Data.sp.StopAllSeInScript();
				Data.sp.PlaySeInScript("se_jidoudoa");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, b: false, b2: false);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep04_03_00");
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(visible: true);
					Data.sp.SetColorScreen(255u, 30u);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.4f, 4, b2: true, b3: true, b4: true);
				Data.sp.LoadTexture("ivep04_03_01p");
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.PlayBgmInScript("bgm14", 1.6f, 1f, -1);
				Data.sp.WaitSec(1.2f, u: true);
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_ashioto_02", 0.6f);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.4f, 0, b2: true, b3: true, b4: true);
				Data.sp.UnloadTexture("ivep04_03_00");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, b: false, b2: false);
					Data.sp.m_sb[0u].SetPackedTexture(0, Data.sp.m_sb[0u].gameObject.transform, "ivep04_03_01p", "ivep04_03_01");
					Data.sp.SetColorScreen(255u, 30u);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.SetVisible(0u, 0);
				Data.sp.LoadPlace(19, false);
				Data.sp.WaitSec(0.8f, u: true);
				Data.sp.WaitLoad();
				Data.sp.StopAllSeInScript();
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.6f, 0, b2: true, b3: true, b4: true);
				Data.sp.WaitSec(0.2f, u: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 23, 7), '|');
				text2 = text[0];
				Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				text[0] = text2;
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				Data.sp.SetVisible(0u, 10);
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.WaitFade(new List<uint> { 30u });
				Data.sp.WaitSec(0.2f, u: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 24, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				Data.sp.SetVisible(0u, 10, visibility: false);
				Data.sp.SetVisible(0u, 20);
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.WaitFade(new List<uint> { 30u });
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 25, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, text, b: true, b2: true, b3: true, b4: false);
				// SetCopyScreen copies screens 0 and 20 onto 30 before the screens change. The
				// fade from 30 then runs over the new layout.
				Data.sp.SetCopyScreen(new List<uint> { 0u }, 30u);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, b: true, b2: false);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, b: true, b2: false);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.ShowChara(ad.targetP, 0, 2, 20u, useClip: false);
				Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(400f, 80f, 480f, 270f));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.4f, 4, b2: true, b3: true, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 26, 5), '|');
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 2, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetCopyScreen(new List<uint> { 0u, 20u }, 30u);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, b: false, b2: false);
					Data.sp.m_sb[0u].SetPackedTexture(0, Data.sp.m_sb[0u].gameObject.transform, "ivep04_03_01p", "ivep04_03_01");
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.SetVisible(0u, 0);
				Data.sp.SetVisible(0u, 40);
				Data.sp.SetClipAnim(new List<uint> { 0u }, new Vector4(100f, 30f, 600f, 337.5f));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.4f, 2, b2: true, b3: true, b4: true);
				Data.sp.WaitSec(0.2f, u: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 27, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetCopyScreen(new List<uint> { 0u }, 30u);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, b: true, b2: false);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, b: true, b2: false);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.ShowChara(ad.targetP, 5, 2, 20u, useClip: false);
				Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(400f, 80f, 480f, 270f));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.4f, 4, b2: true, b3: true, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 28, 5), '|');
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 2, text, b: true, b2: true, b3: true, b4: false);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 29, 0), '|');
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 2, text, b: true, b2: true, b3: false, b4: false);
				Data.sp.SetCopyScreen(new List<uint> { 0u, 20u }, 30u);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, b: false, b2: false);
					Data.sp.m_sb[0u].SetPackedTexture(0, Data.sp.m_sb[0u].gameObject.transform, "ivep04_03_01p", "ivep04_03_01");
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.SetVisible(0u, 0);
				Data.sp.SetVisible(0u, 50);
				Data.sp.SetClipAnim(new List<uint> { 0u }, new Vector4(100f, 30f, 600f, 337.5f));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.4f, 2, b2: true, b3: true, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 30, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				Data.sp.SetVisible(0u, 50, visibility: false);
				Data.sp.SetVisible(0u, 10);
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.WaitFade(new List<uint> { 30u });
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 31, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				Data.sp.SetVisible(0u, 10, visibility: false);
				Data.sp.SetVisible(0u, 20);
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.WaitFade(new List<uint> { 30u });
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 32, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, text, b: false, b2: true, b3: true, b4: false);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(30, 0);
				Data.gd.RegMemEvent(30, 1);
				Data.gd.RegMemEvent(30, 1, 1, b: true);
				Data.gd.RegMemEvent(30, 1, 2, b: true);
				Data.gd.RegMemEvent(30, 1, 4, b: true);
				Data.gd.RegMemEvent(30, 1, 5, b: true);
			};
			item.FinAtHere = delegate
			{
			};
			actions.Add(item);
			// Sixth entry: a player choice, with needSelect 0, canPlayUser 1 and power 0, shown
			// under the same place-19 tests. counterP is the main seat and targetP is person 11.
			// Action flag 2 is consumed and flag 4 is set.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824uL;
			item.canPlayByActionFlg = 2uL;
			item.canNotPlayByActionFlg = 18446744073709551613uL;
			item.changedActionFlg = 4uL;
			item.reduceActionFlg = 0uL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 33, -1);
			item.priority = 10;
			item.needSelect = 0;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The tests match the previous entry's, but the result goes to canPlayUser and
				// counterP instead of mainP. power is 0.
				if ((sd.flg & 0x8000) != 0 && (sd.flg & 0x400) == 0 && (Data.gd.peopleFlg[0] & (1 << Data.gd.personFromId[11])) != 0 && Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = Data.gd.personFromId[11];
					ad.counterP = sd.mainP;
					ad.power = 0f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetClipAnim(new List<uint> { 0u }, new Vector4(0f, 0f, 960f, 540f), 0.4f, -2.5f);
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 34, 0), '|');
				Data.sp.SetNormalSerifu(0, ad.counterP, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				Data.sp.SetVisible(0u, 20, visibility: false);
				Data.sp.SetVisible(0u, 50);
				Data.sp.SetClipAnim(new List<uint> { 0u }, new Vector4(100f, 30f, 600f, 337.5f), 0.4f, -2.5f, wait: false);
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.WaitClipAnim(new List<uint> { 0u });
				Data.sp.WaitFade(new List<uint> { 30u });
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 35, 5), '|');
				string text2 = text[0];
				Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				text[0] = text2;
				Data.sp.SetNormalSerifu(ad.counterP, 0, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetCopyScreen(new List<uint> { 0u }, 30u);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, b: true, b2: false);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, b: true, b2: false);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.ShowChara(ad.targetP, 0, 2, 20u, useClip: false);
				Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(400f, 80f, 480f, 270f));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.4f, 4, b2: true, b3: true, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 36, 5), '|');
				Data.sp.SetNormalSerifu(ad.targetP, ad.counterP, 2, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetCopyScreen(new List<uint> { 0u, 20u }, 30u);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, b: false, b2: false);
					Data.sp.m_sb[0u].SetPackedTexture(0, Data.sp.m_sb[0u].gameObject.transform, "ivep04_03_01p", "ivep04_03_01");
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.SetVisible(0u, 0);
				Data.sp.SetVisible(0u, 40);
				Data.sp.SetClipAnim(new List<uint> { 0u }, new Vector4(100f, 30f, 600f, 337.5f));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.4f, 2, b2: true, b3: true, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 37, 5), '|');
				Data.sp.SetNormalSerifu(ad.counterP, -1, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				Data.sp.SetVisible(0u, 40, visibility: false);
				Data.sp.SetVisible(0u, 60);
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.WaitFade(new List<uint> { 30u });
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 38, 5), '|');
				Data.sp.SetNormalSerifu(ad.counterP, -1, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				Data.sp.SetVisible(0u, 60, visibility: false);
				Data.sp.SetVisible(0u, 40);
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.WaitFade(new List<uint> { 30u });
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 39, 5), '|');
				Data.sp.SetNormalSerifu(ad.counterP, -1, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetCopyScreen(new List<uint> { 0u }, 30u);
				// ivep04_03_01p is released once its last queued use is in place. ivep04_03_00 is
				// reloaded below for the closing shot and released at the end.
				Data.sp.UnloadTexture("ivep04_03_01p");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, b: true, b2: false);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, b: true, b2: false);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.ShowChara(ad.targetP, 5, 2, 20u, useClip: false);
				Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(400f, 80f, 480f, 270f));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.4f, 4, b2: true, b3: true, b4: true);
				Data.sp.WaitSec(0.2f, u: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 40, 5), '|');
				text2 = text[0];
				Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				text[0] = text2;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 2, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.FadeBgmInScript(-1f, 0f, 4.5f, b2: true);
				Data.sp.PlaySeInScript("se_ashioto_02", 0.6f);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.4f, 0, b2: true, b3: true, b4: true);
				Data.sp.UnloadPlace();
				Data.sp.LoadTexture("ivep04_03_00");
				Data.sp.WaitSec(0.8f, u: true);
				Data.sp.WaitLoad();
				Data.sp.StopAllSeInScript();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, b: false, b2: false);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep04_03_00");
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(visible: true);
					Data.sp.SetColorScreen(255u, 30u);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.6f, 0, b2: true, b3: true, b4: true);
				Data.sp.WaitSec(1f, u: true);
				Data.sp.PlaySeInScript("se_jidoudoa");
				Data.sp.RemoveScreenInScript(50u);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.25f, 2, b2: true, b3: true, b4: true);
				Data.sp.UnloadTexture("ivep04_03_00");
				Data.sp.WaitSec(0.4f, u: true);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// DoAfter raises friendship and inside trust in both directions among seat 0,
				// counterP and targetP. It then sets sd.flg 8192 and 2048; the wrap-up entry with
				// state mask 128 needs the 2048 bit. sce_ind_flg gains 0x200.
				Data.gd.RegMemEvent(30, 1, 6, b: true);
				Data.gd.ChangeFriend(ad.counterP, 0, 0.75f, b: false);
				Data.gd.ChangeFriend(ad.counterP, ad.targetP, 0.75f, b: false);
				Data.gd.ChangeInsideTrust(ad.counterP, 0, 0.3f);
				Data.gd.ChangeInsideTrust(ad.counterP, ad.targetP, 0.3f);
				Data.gd.ChangeInsideTrust(ad.targetP, ad.counterP, 0.3f);
				Data.gd.ChangeInsideTrust(ad.targetP, 0, 0.3f);
				Data.gd.ChangeFriend(ad.targetP, ad.counterP, 0.5f, b: false);
				Data.gd.ChangeFriend(ad.targetP, 0, 0.5f, b: false);
				sd.flg |= 8192;
				sd.flg |= 2048;
				Data.gd.baseData.sce_ind_flg[sd.id] = (ushort)(Data.gd.baseData.sce_ind_flg[sd.id] | 0x200);
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
			};
			actions.Add(item);
			// Seventh entry: the non-choice counterpart with power 1. It raises scenario-on flag 8
			// and sets 8192 without 2048, so the wrap-up entry, gated on 0x800, cannot follow it.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824uL;
			item.canPlayByActionFlg = 2uL;
			item.canNotPlayByActionFlg = 18446744073709551613uL;
			item.changedActionFlg = 4uL;
			item.reduceActionFlg = 0uL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 41, -1);
			item.priority = 10;
			item.needSelect = -1;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 0x8000) != 0 && (sd.flg & 0x400) == 0 && (Data.gd.peopleFlg[0] & (1 << Data.gd.personFromId[11])) != 0 && Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.targetP = Data.gd.personFromId[11];
					ad.power = 1f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetCopyScreen(new List<uint> { 0u }, 30u);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, b: true, b2: false);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, b: true, b2: false);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.ShowChara(ad.targetP, 0, 2, 20u, useClip: false);
				Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(400f, 80f, 480f, 270f));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.4f, 4, b2: true, b3: true, b4: true);
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 42, 5), '|');
				Data.sp.SetNormalSerifu(ad.targetP, ad.counterP, 2, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetCopyScreen(new List<uint> { 0u, 20u }, 30u);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, b: false, b2: false);
					Data.sp.m_sb[0u].SetPackedTexture(0, Data.sp.m_sb[0u].gameObject.transform, "ivep04_03_01p", "ivep04_03_01");
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.SetVisible(0u, 0);
				Data.sp.SetVisible(0u, 40);
				Data.sp.SetClipAnim(new List<uint> { 0u }, new Vector4(100f, 30f, 600f, 337.5f));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.4f, 2, b2: true, b3: true, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 43, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.WaitSec(0.05f, u: false);
				Data.sp.FadeBgmInScript(-1f, 0f, 3.5f, b2: true);
				// The fade to 50001 covers screens 0 and 50 while the place and the packed image
				// are unloaded. WaitFade holds until it ends.
				Data.sp.SetFadeScreen(new List<uint> { 0u, 50u }, 50001u, 0.6f, 0, b2: false, b3: true, b4: true);
				Data.sp.UnloadPlace();
				Data.sp.UnloadTexture("ivep04_03_01p");
				Data.sp.WaitFade(new List<uint> { 50001u });
				Data.sp.WaitSec(0.4f, u: true);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Scenario-on flag 8 is raised before 8192 is set. This is the same ending as the
				// solo place-19 scene.
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8u);
				sd.flg |= 8192;
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
			};
			actions.Add(item);
			// Eighth entry, the wrap-up: state mask 128, priority 10000, action flag 1 in and 2
			// out. It needs the 0x800 bit left by the choice entry.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 128uL;
			item.canPlayByActionFlg = 1uL;
			item.canNotPlayByActionFlg = 18446744073709551614uL;
			item.changedActionFlg = 2uL;
			item.reduceActionFlg = 0uL;
			item.forceForward = true;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 44, -1);
			item.needSelect = -1;
			item.priority = 10000;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Needs 0x800 set and 0x200 clear; 0x200 is set in this entry's own DoAfter, so
				// the entry cannot repeat. Also needs phase at most 0 and the main seat in
				// peopleFlg[4].
				if ((sd.flg & 0x200) == 0 && (sd.flg & 0x800) != 0 && Data.gd.baseData.phase <= 0 && (Data.gd.peopleFlg[4] >> (int)sd.mainP & 1) > 0L)
				{
					// tuizuiP gets bit i for each person id from 1 to 14 whose seat is in
					// peopleFlg[0] but not in peopleFlg[9]. The bits follow ids, not seats: if
					// person 11 qualifies, bit 1 << 11, which is 0x800, is ORed in. The mask is
					// ORed onto ad.tuizuiP as it came in.
					for (int i = 1; i < 15; i++)
					{
						if (Data.gd.personFromId[i] >= 0 && (Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[9] & (1 << Data.gd.personFromId[i])) > 0L)
						{
							ad.tuizuiP = (ushort)(ad.tuizuiP | (1 << i));
						}
					}
					ad.mainP = sd.mainP;
					ad.targetP = sd.targetP;
					ad.counterP = Data.gd.personFromId[9];
					ad.power = 1f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 45, 0), '|');
				Data.sp.SetNormalSerifu(0, -1, 1, text, b: true, b2: true, b3: true, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 46, 1), '|');
				string text2 = text[0];
				Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				text[0] = text2;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, text, b: true, b2: false, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 47, 3), '|');
				Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 0, text, b: false, b2: false, b3: false, b4: true);
				Data.sp.PlayBgmInScript("bgm10", 0.2f, 0.85f, -1);
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 48, 3), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.counterP, 1, text, b: true, b2: false, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 49, 4), '|');
				Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 0, text, b: true, b2: false, b3: false, b4: true);
				Data.sp.FadeBgmInScript(-1f, 0f, 0.35f, b2: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 50, 2), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.counterP, 1, text, b: true, b2: false, b3: false, b4: true);
				Data.sp.PlayBgmInScript("bgm00", 1.2f, 0.85f, -1);
				// The optional lines depend on tuizuiP id bits: 0x800 is id 11, 4 is id 2, 8 is id
				// 3, and 0x80 is id 7. DoAfter also uses 0x20 for id 5.
				if ((ad.tuizuiP & 0x800) != 0)
				{
					text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 51, 4), '|');
					Data.sp.SetNormalSerifu(Data.gd.personFromId[11], ad.mainP, 2, text, b: true, b2: false, b3: false, b4: true);
				}
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 52, 1), '|');
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 0, text, b: true, b2: false, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 53, 0), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, text, b: false, b2: false, b3: false, b4: true);
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 54, 5), '|');
				Data.sp.SetNormalSerifu(ad.targetP, -1, 0, text, b: false, b2: false, b3: false, b4: true);
				Data.sp.LoadTexture("ivep04_03_02");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				Data.sp.UnvisibleAllChara(20u, -1);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetCharaSingleTexture(10000, "ivep04_03_02", 1u, 0f, 20u);
					return true;
				}, delegate
				{
					return true;
				}, b: false));
				// SetNormalClipAnim is called with 1 for the still image, then with 0 once the
				// person is shown again. Each call is followed by WaitClipAnim on screens 0 and
				// 20.
				Data.sp.SetNormalClipAnim(1);
				Data.sp.WaitClipAnim(new List<uint> { 0u, 20u });
				Data.sp.WaitFade(new List<uint> { 30u });
				Data.sp.FadeBgmInScript(0f, 0.35f, 1.4f, b2: false);
				Data.sp.PlaySeInScript("se_se_03");
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 55, 0), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, text, b: false, b2: true, b3: true, b4: true);
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				Data.sp.SetVisible(20u, 10000, visibility: false);
				Data.sp.ShowChara(ad.targetP, 3, 0, 20u, useClip: false);
				Data.sp.SetNormalClipAnim(0);
				Data.sp.LoadTexture("ivep04_03_03");
				Data.sp.WaitLoad();
				Data.sp.WaitClipAnim(new List<uint> { 0u, 20u });
				Data.sp.WaitFade(new List<uint> { 30u });
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 56, 3), '|');
				Data.sp.SetNormalSerifu(ad.targetP, -1, 0, text, b: true, b2: true, b3: true, b4: true);
				Data.sp.FadeBgmInScript(-1f, 0f, 1.2f, b2: true);
				Data.sp.SetNormalClipAnim(-1);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35u, b: true, b2: false);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.WaitClipAnim(new List<uint> { 0u, 20u });
				Data.sp.WaitSec(0.25f, u: true);
				Data.sp.PlaySeInScript("se_square");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 40u, b: false, b2: false);
					// Screen 40 gets ivep04_03_03 at alpha 0 and then fades in over 0.35 s. The
					// clip animation below runs on the same screen.
					Data.sp.m_sb[40u].SetTexture(0, Data.sp.m_sb[40u].gameObject.transform, 0u, "ivep04_03_03");
					Data.sp.m_sb[40u].m_spriteMap[0u].SetVisible(visible: true);
					Data.sp.m_sb[40u].SetAlphaCoeff(0f);
					Data.sp.m_sb[40u].SetFade(0.35f, 1f, 0, 0f, -1);
					return true;
				}, delegate
				{
					return true;
				}, b: false));
				Data.sp.SetClipAnim(new List<uint> { 40u }, new Vector4(0f, 0f, Data.sp.m_rs.m_displaySize.width, Data.sp.m_rs.m_displaySize.height), 0.35f, -4f, true, new Vector4(0f, -30000f, Data.sp.m_rs.m_displaySize.width, Data.sp.m_rs.m_displaySize.height + 60000), false);
				Data.sp.WaitFade(new List<uint> { 40u }, false, true);
				// Screens 20 and 0 are removed after screen 40's fade completes, so the removal
				// happens under the full-screen image.
				Data.sp.RemoveScreenInScript(20u);
				Data.sp.RemoveScreenInScript(0u);
				Data.sp.UnloadTexture("ivep04_03_02");
				Data.sp.WaitSec(1f, u: true);
				Data.sp.PlayBgmInScript("bgm23", 0f, 0.8f, -1);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 57, 0), '|');
				Data.sp.SetNormalSerifu(-2, -1, 1, text, b: true, b2: true, b3: true, b4: false);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 58, 0), '|');
				Data.sp.SetNormalSerifu(-2, -1, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, b: true, b2: false);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, b: true, b2: false);
					return true;
				}, delegate
				{
					return true;
				}, b: false));
				Data.sp.ShowChara(ad.counterP, 5, 0, 20u, useClip: false);
				Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(0f, 80f, 480f, 270f));
				Data.sp.SetFadeScreen(new List<uint> { 35u, 40u }, 41u, 0.1f, 0, b2: true, b3: true, b4: true);
				Data.sp.UnloadTexture("ivep04_03_03");
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 59, 5), '|');
				Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 0, text, b: true, b2: true, b3: true, b4: true);
				if ((ad.tuizuiP & 4) != 0)
				{
					text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 60, 4), '|');
					Data.sp.SetNormalSerifu(Data.gd.personFromId[2], ad.counterP, 2, text, b: true, b2: false, b3: false, b4: true);
				}
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 61, 3), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, text, b: true, b2: false, b3: false, b4: true);
				// Id 3's line takes precedence: id 7's line plays only when bit 8 is clear and bit
				// 0x80 is set.
				if ((ad.tuizuiP & 8) != 0)
				{
					text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 62, 5), '|');
					Data.sp.SetNormalSerifu(Data.gd.personFromId[3], ad.mainP, 2, text, b: true, b2: false, b3: false, b4: true);
				}
				else if ((ad.tuizuiP & 0x80) != 0)
				{
					text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 63, 4), '|');
					Data.sp.SetNormalSerifu(Data.gd.personFromId[7], ad.mainP, 2, text, b: true, b2: false, b3: false, b4: true);
				}
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 64, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, text, b: true, b2: false, b3: false, b4: true);
				Data.sp.PlayBgmInScript("bgm03", 0.4f, 1f, -1);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 65, 1), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, text, b: true, b2: true, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 66, 4), '|');
				Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 0, text, b: true, b2: false, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 67, 0), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, text, b: true, b2: false, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 68, 0), '|');
				Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 0, text, b: true, b2: false, b3: false, b4: true);
				Data.sp.FadeBgmInScript(-1f, 0f, 1.8f, b2: true);
				Data.sp.SetNormalClipAnim(-1);
				// Copied into a local for the same reason as in the second entry. The queued
				// delegate ORs allFlg bit 16 onto that seat and then calls CalGnos; Close later
				// reads that bit to raise scenario-on flag 24.
				int mainP = ad.mainP;
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					GameData.character chara3 = Data.gd.chara[mainP];
					chara3.allFlg |= 16uL;
					Data.gd.chara[mainP] = chara3;
					Data.gd.CalGnos(mainP);
					return true;
				}, delegate
				{
					return true;
				}, b: false));
				Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioStellaText(3, 69, -1), 45002u, 0);
				// gainExp grows by 50 as soon as this statement runs, not through the queue.
				Data.gd.baseData.gainExp += 50u;
				Data.sp.WaitFade(new List<uint> { 40002u });
				Data.sp.WaitSec(0.4f, u: true);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(30, 2);
				Data.gd.RegMemEvent(30, 4);
				Data.gd.ChangeLove(ad.mainP, 0, 0.1f);
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 0, 255, (byte)ad.mainP);
				// Sets 512, the bit that ShouldClose, the state-32/33 entry and both reaction
				// entries require; it also stops this entry from repeating. doa is set to
				// doa_Seizon, replacing the doa_Fumei value from the second entry.
				sd.flg |= 512;
				GameData.character chara = Data.gd.chara[ad.mainP];
				chara.doa = Setting.Doa.doa_Seizon;
				Data.gd.chara[ad.mainP] = chara;
				if ((ad.tuizuiP & 0x20) != 0)
				{
					Data.gd.ChangeFriend(Data.gd.personFromId[5], ad.mainP, 0.8f, b: false);
					Data.gd.ChangeInsideTrust(Data.gd.personFromId[5], ad.mainP, 0.35f);
				}
				// For whichever of persons 9 and 10 is y_Fox, each y_Uranai seat from 1 up gets
				// ChangeYakuBias of 0.1 toward that person. Seat 0 is skipped, as in CalcBias.
				if (Data.gd.chara[Data.gd.personFromId[9]].i_yaku == Setting.Yakuwari.y_Fox)
				{
					for (int i = 1; i < Data.gd.baseData.totalNum; i++)
					{
						if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Uranai)
						{
							Data.gd.ChangeYakuBias(i, Data.gd.personFromId[9], 0.1f);
						}
					}
				}
				if (Data.gd.chara[Data.gd.personFromId[10]].i_yaku == Setting.Yakuwari.y_Fox)
				{
					for (int i = 1; i < Data.gd.baseData.totalNum; i++)
					{
						if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Uranai)
						{
							Data.gd.ChangeYakuBias(i, Data.gd.personFromId[10], 0.1f);
						}
					}
				}
				// Sets three Data.gd flags: setAllBias, makeRate and clearKouho. Nothing is
				// recomputed inside this delegate.
				Data.gd.setAllBias = true;
				Data.gd.makeRate = true;
				Data.gd.clearKouho = true;
			};
			item.FinAtHere = delegate
			{
				Data.sp.ChangeBgmWithTrust();
			};
			item.nissi = new List<string> { Data.sp.m_rs.GetScenarioStellaText(3, 70, -1) };
			actions.Add(item);
			// Ninth and tenth entries: one-line reactions after the wrap-up, from person 11 and
			// from person 5. Each sets its own sd.flg bit, 0x100 or 0x80, so that it plays once.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824uL;
			item.canPlayByActionFlg = 2uL;
			item.canNotPlayByActionFlg = 18446744073709551613uL;
			item.changedActionFlg = 4uL;
			item.reduceActionFlg = 0uL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 71, -1);
			item.needSelect = -1;
			item.priority = 10;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// mainP comes from actionsDid at index doFinishNum and targetP is fixed to seat 0.
				// Both are assigned before the test, even when power stays unset. Power 100 needs
				// 0x200 set, 0x100 clear, that seat in peopleFlg[12], and that seat being person
				// 11.
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.targetP = 0;
				if ((sd.flg & 0x200) != 0 && (sd.flg & 0x100) == 0 && (Data.gd.peopleFlg[12] & (1 << ad.mainP)) != 0 && ad.mainP == Data.gd.personFromId[11])
				{
					ad.power = 100f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The speaker's seat is ORed into peopleFlg[6] before the line is queued.
				Data.gd.peopleFlg[6] |= (ushort)(1 << (int)ad.mainP);
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 72, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, 0, Data.gd.pos, text, b: false, b2: false, b3: false, b4: true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				sd.flg |= 256;
				Data.gd.GainGnos(ad.mainP, 0.0005f);
				GameData.character chara = Data.gd.chara[ad.mainP];
				// scenarioRes rises by 0.03 and is capped at 1. For example, 0.99 becomes 1.02 and
				// is cut back to 1.
				chara.scenarioRes += 0.03f;
				if (chara.scenarioRes > 1f)
				{
					chara.scenarioRes = 1f;
				}
				Data.gd.chara[ad.mainP] = chara;
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
				// Fades screens 0, 20 and 50 to 50002, unloads the place, and waits for the fade.
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u, 50u }, 50002u, 0.25f, 0, b2: false, b3: true, b4: true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint> { 50002u });
			};
			actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824uL;
			item.canPlayByActionFlg = 2uL;
			item.canNotPlayByActionFlg = 18446744073709551613uL;
			item.changedActionFlg = 4uL;
			item.reduceActionFlg = 0uL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 73, -1);
			item.needSelect = -1;
			item.priority = 10;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.targetP = 0;
				// The same shape as the previous entry, but for person 5 and guarded by bit 0x80.
				if ((sd.flg & 0x200) != 0 && (sd.flg & 0x80) == 0 && (Data.gd.peopleFlg[12] & (1 << ad.mainP)) != 0 && ad.mainP == Data.gd.personFromId[5])
				{
					ad.power = 100f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] |= (ushort)(1 << (int)ad.mainP);
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 74, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, 0, Data.gd.pos, text, b: true, b2: false, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 75, 6), '|');
				Data.sp.SetNormalSerifu(ad.mainP, 0, Data.gd.pos, text, b: false, b2: false, b3: false, b4: true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				sd.flg |= 128;
				Data.gd.GainGnos(ad.mainP, 0.0005f);
				GameData.character chara = Data.gd.chara[ad.mainP];
				chara.scenarioRes += 0.03f;
				if (chara.scenarioRes > 1f)
				{
					chara.scenarioRes = 1f;
				}
				Data.gd.chara[ad.mainP] = chara;
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u, 50u }, 50002u, 0.25f, 0, b2: false, b3: true, b4: true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint> { 50002u });
			};
			actions.Add(item);
			// Eleventh entry: state mask 2^28, with changedActionFlg 0. It sends both the main
			// seat and the target seat to place 12 after the wrap-up.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 268435456uL;
			item.canPlayByActionFlg = 1uL;
			item.canNotPlayByActionFlg = 18446744073709551614uL;
			item.changedActionFlg = 0uL;
			item.reduceActionFlg = 1uL;
			item.forceForward = true;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 76, -1);
			item.needSelect = -1;
			item.priority = 10;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Returns early in three cases: 0x8000 is already set because a meeting was
				// arranged, 0x4000 is set because the place-12 closing ran, or 0x200 is clear
				// because the wrap-up has not run.
				if ((sd.flg & 0x8000) != 0 || (sd.flg & 0x4000) != 0 || (sd.flg & 0x200) == 0)
				{
					return;
				}
				if ((Data.gd.peopleFlg[0] >> (int)sd.mainP & 1) > 0L && (Data.gd.peopleFlg[0] >> (int)sd.targetP & 1) > 0L)
				{
					// Both seats must be alive in peopleFlg[0] and unplaced, place 12 must be
					// free, and each must have a p_rate above 0 toward the other. A single zero
					// rate is enough to skip the entry.
					if (Data.gd.chara[sd.mainP].place >= 255 && Data.gd.chara[sd.targetP].place >= 255 && Data.gd.placeUsed[12] >= 255 && Data.gd.chara[sd.mainP].p_rate[sd.targetP] > 0f && Data.gd.chara[sd.targetP].p_rate[sd.mainP] > 0f)
					{
						ad.mainP = sd.mainP;
						ad.targetP = sd.targetP;
						ad.power = 100f;
					}
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 0x8000 and 0x400 are set together. With 0x400 set, the place-12 scene entries
				// qualify and the place-19 ones, which need 0x400 clear, do not.
				sd.flg |= 32768;
				sd.flg |= 1024;
				Data.gd.peopleFlg[5] |= (ushort)(1 << (int)sd.mainP);
				Data.gd.peopleFlg[5] |= (ushort)(1 << (int)sd.targetP);
				GameData.character chara = Data.gd.chara[sd.mainP];
				chara.place = 12;
				Data.gd.chara[sd.mainP] = chara;
				chara = Data.gd.chara[sd.targetP];
				chara.place = 12;
				Data.gd.chara[sd.targetP] = chara;
				// Unlike the place-19 setup, the slot here is marked with the target seat ORed
				// with 0x80.
				Data.gd.placeUsed[Data.gd.chara[sd.targetP].place] = (byte)(sd.targetP | 0x80);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate
			{
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			};
			actions.Add(item);
			// Twelfth entry: the place-12 scene at the current place. changedActionFlg 16 sets the
			// bit that the three closing entries below require, and FinAtHere is empty, so one of
			// them follows.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824uL;
			item.canPlayByActionFlg = 1uL;
			item.canNotPlayByActionFlg = 18446744073709551614uL;
			item.changedActionFlg = 16uL;
			item.reduceActionFlg = 1uL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 77, -1);
			item.needSelect = -1;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 0x8000) != 0 && (sd.flg & 0x400) != 0 && Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.targetP = sd.targetP;
					ad.power = 100f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.45f, u: true);
				Data.sp.PlaySeInScript("se_jidoudoa");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, b: true, b2: false);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, b: true, b2: false);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, b: true, b2: false);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.ShowChara(ad.targetP, 0, 0, 20u, useClip: false);
				Data.sp.ShowChara(ad.mainP, 2, 2, 20u, useClip: false);
				Data.sp.SetFadeScreen(new List<uint> { 50001u, 50002u }, 50003u, 0.3f, 0, b2: true, b3: true, b4: true);
				Data.sp.WaitSec(0.4f, u: true);
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 78, 2), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, text, b: true, b2: false, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 79, 1), '|');
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 0, text, b: false, b2: false, b3: false, b4: true);
				Data.sp.PlayBgmInScript("bgm09", 0f, 0.8f, -1);
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 80, 6), '|');
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 0, text, b: false, b2: true, b3: false, b4: true);
				Data.sp.LoadTexture("ivep04_03_04");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				Data.sp.UnvisibleAllChara(20u, -1);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetCharaSingleTexture(10000, "ivep04_03_04", 2u, 0f, 20u);
					return true;
				}, delegate
				{
					return true;
				}, b: false));
				Data.sp.SetNormalClipAnim(2);
				Data.sp.WaitClipAnim(new List<uint> { 0u, 20u });
				Data.sp.WaitFade(new List<uint> { 30u });
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 81, 2), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, text, b: true, b2: true, b3: true, b4: true);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				Data.sp.SetVisible(20u, 10000, visibility: false);
				Data.sp.ShowChara(ad.targetP, 1, 0, 20u, useClip: false);
				Data.sp.SetNormalClipAnim(0);
				Data.sp.WaitClipAnim(new List<uint> { 0u, 20u });
				Data.sp.WaitFade(new List<uint> { 30u });
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 82, 1), '|');
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 0, text, b: true, b2: true, b3: true, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 83, 3), '|');
				string text2 = text[0];
				// {0} in text[0] is filled from Data.Chara[0].name.
				Util.Replace(ref text2, "{0}", Data.Chara[0].name);
				text[0] = text2;
				Data.sp.SetNormalSerifu(ad.mainP, -1, 2, text, b: false, b2: false, b3: false, b4: true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					return true;
				}, delegate
				{
					// Holds the queue until the "test" area on screen 50 reaches nowLine 1. The
					// fade and the change of person shown are queued after this hold.
					if (Data.sp.m_sb[50u].m_textAreaMap["test"].nowLine >= 1)
					{
						return true;
					}
					return false;
				}, b: false));
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				Data.sp.UnvisibleAllChara(20u, -1);
				Data.sp.ShowChara(ad.mainP, 4, 2, 20u, useClip: false);
				Data.sp.WaitFade(new List<uint> { 30u });
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 84, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, 0, 2, text, b: true, b2: true, b3: false, b4: true);
				Data.sp.FadeBgmInScript(0f, 0.8f, 1f, b2: false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35u, b: true, b2: false);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.ShowChara(ad.targetP, 1, 0, 20u, useClip: false);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 85, 5), '|');
				Data.sp.SetNormalSerifu(-2, 0, 2, text, b: false, b2: false, b3: true, b4: true);
				// ivep04_02_0 and ivep04_03_04 stay loaded when this DoIt ends. Each of the three
				// closing entries unloads both.
				Data.sp.LoadTexture("ivep04_02_0");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.25f, 0, b2: false, b3: false, b4: true);
				Data.sp.UnvisibleAllChara(20u, -1);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetCharaSingleTexture(10010, "ivep04_02_0", 2u, 0f, 20u);
					return true;
				}, delegate
				{
					return true;
				}, b: false));
				Data.sp.SetNormalClipAnim(2);
				Data.sp.WaitClipAnim(new List<uint> { 0u, 20u });
				Data.sp.WaitFade(new List<uint> { 30u });
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 86, 2), '|');
				Data.sp.SetNormalSerifu(ad.mainP, 0, 2, text, b: false, b2: true, b3: true, b4: true);
			};
			item.DoAfter = delegate
			{
				Data.gd.RegMemEvent(30, 4);
			};
			item.FinAtHere = delegate
			{
			};
			actions.Add(item);
			// Thirteenth entry: a player choice gated like the place-12 scene. Action flag 16 is
			// consumed and flag 32 is set.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824uL;
			item.canPlayByActionFlg = 16uL;
			// …599 is ~16UL, every bit except the action flag this entry needs.
			item.canNotPlayByActionFlg = 18446744073709551599uL;
			item.changedActionFlg = 32uL;
			item.reduceActionFlg = 1uL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 87, -1);
			item.needSelect = 0;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 0x8000) != 0 && (sd.flg & 0x400) != 0 && Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.targetP;
					ad.counterP = sd.mainP;
					ad.power = 0f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.ShowChara(ad.targetP, 1, 0, 20u, useClip: false);
				Data.sp.SetNormalClipAnim(0);
				Data.sp.WaitClipAnim(new List<uint> { 0u, 20u });
				Data.sp.WaitSec(0.6f, u: true);
				Data.sp.FadeBgmInScript(-1f, 0f, 0.8f, b2: true);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u, 35u }, 40u, 0.4f, 0, b2: true, b3: true, b4: true);
				Data.sp.UnloadPlace();
				// Both images from the place-12 scene are released here, because only one of the
				// three closing entries runs.
				Data.sp.UnloadTexture("ivep04_02_0");
				Data.sp.UnloadTexture("ivep04_03_04");
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 88, 4), '|');
				Data.sp.SetNormalSerifu(0, ad.targetP, 2, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.RemoveScreenInScript(50u);
				Data.sp.WaitSec(0.6f, u: true);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// This choice adds 0.3 friendship and 0.05 love from counterP toward seat 0; the
				// other choice subtracts 0.3 and 0.1. Each of the three closing entries sets
				// sd.flg 16384, which blocks the place-12 setup from running again, and ORs 0x400
				// into sce_ind_flg.
				Data.gd.ChangeFriend(ad.counterP, 0, 0.3f, b: false);
				Data.gd.ChangeLove(ad.counterP, 0, 0.05f);
				sd.flg |= 16384;
				Data.gd.baseData.sce_ind_flg[sd.id] = (ushort)(Data.gd.baseData.sce_ind_flg[sd.id] | 0x400);
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
			};
			actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824uL;
			item.canPlayByActionFlg = 16uL;
			item.canNotPlayByActionFlg = 18446744073709551599uL;
			item.changedActionFlg = 32uL;
			item.reduceActionFlg = 1uL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 89, -1);
			item.needSelect = 0;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 0x8000) != 0 && (sd.flg & 0x400) != 0 && Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.targetP;
					ad.counterP = sd.mainP;
					ad.power = 0f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.ShowChara(ad.targetP, 1, 0, 20u, useClip: false);
				Data.sp.SetNormalClipAnim(0);
				Data.sp.WaitClipAnim(new List<uint> { 0u, 20u });
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.FadeBgmInScript(-1f, 0f, 2.5f, b2: true);
				Data.sp.PlaySeInScript("se_ashioto_02", 0.7f);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u, 35u }, 40u, 0.4f, 4, b2: true, b3: true, b4: true);
				Data.sp.UnloadPlace();
				Data.sp.UnloadTexture("ivep04_02_0");
				Data.sp.UnloadTexture("ivep04_03_04");
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 90, 4), '|');
				Data.sp.SetNormalSerifu(0, -1, 2, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.StopAllSeInScript();
				Data.sp.RemoveScreenInScript(50u);
				Data.sp.WaitSec(0.4f, u: true);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeFriend(ad.counterP, 0, -0.3f, b: false);
				Data.gd.ChangeLove(ad.counterP, 0, -0.1f);
				sd.flg |= 16384;
				Data.gd.baseData.sce_ind_flg[sd.id] = (ushort)(Data.gd.baseData.sce_ind_flg[sd.id] | 0x400);
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
			};
			actions.Add(item);
			// Fifteenth entry: the non-choice closing, with power 1 and no friendship or love
			// change.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824uL;
			item.canPlayByActionFlg = 16uL;
			item.canNotPlayByActionFlg = 18446744073709551599uL;
			item.changedActionFlg = 32uL;
			item.reduceActionFlg = 1uL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 91, -1);
			item.needSelect = -1;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 0x8000) != 0 && (sd.flg & 0x400) != 0 && Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
				{
					ad.targetP = sd.targetP;
					ad.mainP = sd.mainP;
					ad.power = 1f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.FadeBgmInScript(-1f, 0.4f, 2.5f, b2: false);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u, 35u }, 40u, 0.4f, 0, b2: true, b3: true, b4: true);
				Data.sp.UnloadPlace();
				Data.sp.UnloadTexture("ivep04_02_0");
				Data.sp.UnloadTexture("ivep04_03_04");
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 92, 4), '|');
				Data.sp.SetNormalSerifu(0, -1, 2, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, b2: true);
				Data.sp.RemoveScreenInScript(50u);
				Data.sp.WaitSec(0.6f, u: true);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				sd.flg |= 16384;
				Data.gd.baseData.sce_ind_flg[sd.id] = (ushort)(Data.gd.baseData.sce_ind_flg[sd.id] | 0x400);
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
			};
			actions.Add(item);
			// Sixteenth entry: priority 9600, action flag 1 in and 2 out. It only raises
			// forwardNext, and its FinAtHere moves to state 26.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			// 12884901888 = 2^33 + 2^32, a mask with bits 32 and 33 set.
			item.canPlayByState = 12884901888uL;
			item.canPlayByActionFlg = 1uL;
			item.canNotPlayByActionFlg = 18446744073709551614uL;
			item.changedActionFlg = 2uL;
			item.reduceActionFlg = 1uL;
			item.forceForward = true;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 93, -1);
			item.needSelect = -1;
			item.priority = 9600;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Needs phase at most 0, Jinro.CheckEnd() equal to 2, an empty actionsDid, seat 0
				// and the main seat in peopleFlg[0], the main seat's role at or before
				// y_SinnyuuKonnpa, and sd.flg 0x200.
				if (Data.gd.baseData.phase <= 0 && Jinro.CheckEnd() == 2 && Data.gd.actionsDid.Count == 0 && (Data.gd.peopleFlg[0] & 1) != 0 && (Data.gd.peopleFlg[0] & (1 << sd.mainP)) != 0 && Data.gd.chara[sd.mainP].i_yaku <= Setting.Yakuwari.y_SinnyuuKonnpa && (sd.flg & 0x200) != 0)
				{
					ad.power = 1f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate
			{
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState(26, ref sd);
				Data.gd.forwardNext = true;
			};
			actions.Add(item);
			// Entries from here on use state mask 67108864, which is 2^26, and priority 10000.
			// Each one needs sd.flg 0x20 and phase exactly 0.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 67108864uL;
			item.canPlayByActionFlg = 1uL;
			item.canNotPlayByActionFlg = 18446744073709551614uL;
			item.changedActionFlg = 2uL;
			item.reduceActionFlg = 1uL;
			item.forceForward = true;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 94, -1);
			item.needSelect = -1;
			item.priority = 10000;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 0x20) != 0 && Data.gd.baseData.phase == 0)
				{
					ad.mainP = sd.mainP;
					ad.power = 1f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.LoadPlace(5, true);
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_square");
				// Shows a dialog on 50400, then queues a step whose second delegate stays false
				// until GetSelect(0) returns 0 or more.
				Data.sp.SetDialogScreen(50400u, Data.sp.m_rs.GetScenarioStellaText(3, 95, -1));
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					return true;
				}, delegate
				{
					if (Data.sp.GetSelect(0) >= 0)
					{
						return true;
					}
					return false;
				}, b: false));
				Data.sp.LoadTexture("p04a");
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, b: true, b2: false);
					Data.sp.SetScreen(Setting.Screen.s_none, 20u, b: false, b2: false);
					// The person on screen 20 is drawn with the p04a texture through
					// ChangeCharaTexture. p04a stays loaded until the final entry unloads it.
					Data.sp.ChangeCharaTexture(4u, "p04a", 10u, 20u, b: true);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, b: true, b2: false);
					Data.sp.SetColorScreen(255u, 50000u);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.ShowChara(ad.mainP, 0, 1, 20u, useClip: false);
				Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(180f, 60f, 600f, 337.5f));
				Data.sp.SetFadeScreen(new List<uint> { 50000u }, 50003u, 0.7f, 0, b2: true, b3: true, b4: true);
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 96, 0), '|');
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, text, b: false, b2: true, b3: true, b4: true);
				Data.sp.PlayBgmInScript("bgm18", 0f, 0.75f, -1);
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				Data.sp.WaitSec(0.2f, u: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 97, 4), '|');
				string text2 = text[0];
				Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				text[0] = text2;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, text, b: false, b2: true, b3: false, b4: true);
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 98, 3), '|');
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, text, b: false, b2: true, b3: false, b4: true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// DoAfter registers memory event 5/2 with sub-entries 0, 3 and 4. It has no other
				// effect.
				Data.gd.RegMemEvent(5, 2, 0, b: true);
				Data.gd.RegMemEvent(5, 2, 3, b: true);
				Data.gd.RegMemEvent(5, 2, 4, b: true);
			};
			item.FinAtHere = delegate
			{
			};
			actions.Add(item);
			// Two player choices follow, each with canPlayUser 1, power 0, and targetP set to the
			// main seat. Each needs action flag 2 and sets 4.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 67108864uL;
			item.canPlayByActionFlg = 2uL;
			item.canNotPlayByActionFlg = 18446744073709551613uL;
			item.changedActionFlg = 4uL;
			item.reduceActionFlg = 0uL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 99, -1);
			item.needSelect = 0;
			item.priority = 10000;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 0x20) != 0 && Data.gd.baseData.phase == 0)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 100, 0), '|');
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, text, b: false, b2: false, b3: true, b4: true);
				Data.sp.LoadTexture("ivep04_03_05");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.2f, 0, b2: false, b3: true, b4: true);
				Data.sp.WaitFade(new List<uint> { 30u });
				Data.sp.FadeBgmInScript(-1f, 1f, 0.4f, b2: false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, b: false, b2: false);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep04_03_05");
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(visible: true);
					Data.sp.SetColorScreen(255u, 30u);
					return true;
				}, delegate
				{
					return true;
				}, b: false));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.4f, 0, b2: true, b3: true, b4: true);
				Data.sp.WaitSec(0.2f, u: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 101, 7), '|');
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, text, b: true, b2: true, b3: true, b4: false);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.25f, 0, b2: false, b3: true, b4: true);
				Data.sp.UnloadTexture("ivep04_03_05");
				Data.sp.WaitFade(new List<uint> { 30u });
				Data.sp.WaitSec(0.1f, u: true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, b: true, b2: false);
					Data.sp.SetScreen(Setting.Screen.s_none, 20u, b: false, b2: false);
					Data.sp.ChangeCharaTexture(4u, "p04a", 10u, 20u, b: true);
					Data.sp.SetColorScreen(255u, 30u);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.ShowChara(ad.targetP, 4, 1, 20u, useClip: false);
				Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(180f, 60f, 600f, 337.5f));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.45f, 0, b2: true, b3: true, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 102, 4), '|');
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, text, b: true, b2: true, b3: true, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 103, 0), '|');
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, text, b: false, b2: true, b3: false, b4: true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(30, 5);
				// This choice adds 0.2 love from targetP toward seat 0; the other choice subtracts
				// 0.1.
				Data.gd.ChangeLove(ad.targetP, 0, 0.2f);
			};
			item.FinAtHere = delegate
			{
			};
			actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 67108864uL;
			item.canPlayByActionFlg = 2uL;
			item.canNotPlayByActionFlg = 18446744073709551613uL;
			item.changedActionFlg = 4uL;
			item.reduceActionFlg = 0uL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 104, -1);
			item.needSelect = 0;
			item.priority = 10000;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 0x20) != 0 && Data.gd.baseData.phase == 0)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 105, 0), '|');
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, text, b: true, b2: false, b3: true, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 106, 6), '|');
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, text, b: true, b2: false, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 107, 3), '|');
				string text2 = text[0];
				Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				text[0] = text2;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, text, b: true, b2: true, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 108, 4), '|');
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, text, b: true, b2: true, b3: false, b4: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 109, 0), '|');
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, text, b: false, b2: true, b3: false, b4: true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(5, 2, 6, b: true);
				Data.gd.ChangeLove(ad.targetP, 0, -0.1f);
			};
			item.FinAtHere = delegate
			{
			};
			actions.Add(item);
			// The non-choice counterpart: action flag 2 in, with changedActionFlg 0.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 67108864uL;
			item.canPlayByActionFlg = 2uL;
			item.canNotPlayByActionFlg = 18446744073709551613uL;
			item.changedActionFlg = 0uL;
			item.reduceActionFlg = 0uL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 110, -1);
			item.needSelect = -1;
			item.priority = 10000;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 0x20) != 0 && Data.gd.baseData.phase == 0)
				{
					ad.mainP = sd.mainP;
					ad.power = 1f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Removes the last actionsDid entry only when there are more than three. Five
				// entries become four; three or fewer are left unchanged.
				if (Data.gd.actionsDid.Count > 3)
				{
					Data.gd.actionsDid.RemoveAt(Data.gd.actionsDid.Count - 1);
				}
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 111, 0), '|');
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, text, b: false, b2: true, b3: false, b4: true);
			};
			item.DoAfter = delegate
			{
			};
			item.FinAtHere = delegate
			{
			};
			actions.Add(item);
			// Final entry: needs action flag 4 and sets 8. Its canNotPlayByActionFlg, …609, is
			// ~6UL, which leaves out bits 2 and 4.
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 67108864uL;
			item.canPlayByActionFlg = 4uL;
			item.canNotPlayByActionFlg = 18446744073709551609uL;
			item.changedActionFlg = 8uL;
			item.reduceActionFlg = 0uL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioStellaText(3, 112, -1);
			item.needSelect = -1;
			item.priority = 10000;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 0x20) != 0 && Data.gd.baseData.phase == 0)
				{
					ad.mainP = sd.mainP;
					ad.power = 1f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.FadeBgmInScript(-1f, 0.35f, 1.5f, b2: false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35u, b: true, b2: false);
					return true;
				}, delegate
				{
					return true;
				}, b: true));
				Data.sp.WaitSec(0.4f, u: true);
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 113, 5), '|');
				Data.sp.SetNormalSerifu(-2, -1, 1, text, b: false, b2: false, b3: true, b4: true);
				Data.sp.LoadTexture("ivep04_03_06");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				Data.sp.FadeBgmInScript(-1f, 0f, 0.4f, b2: true);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u, 35u }, 30u, 0.2f, 0, b2: false, b3: true, b4: true);
				Data.sp.UnloadPlace();
				// Releases p04a, which has been loaded since the epilogue's opening entry.
				Data.sp.UnloadTexture("p04a");
				Data.sp.WaitFade(new List<uint> { 30u });
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, b: false, b2: false);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep04_03_06");
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(visible: true);
					Data.sp.SetColorScreen(255u, 30u);
					return true;
				}, delegate
				{
					return true;
				}, b: false));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.4f, 0, b2: true, b3: true, b4: true);
				Data.sp.WaitSec(0.4f, u: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 114, 5), '|');
				Data.sp.SetNormalSerifu(-2, -1, 1, text, b: false, b2: true, b3: true, b4: false);
				Data.sp.PlayBgmInScript("bgm23", 5f, 0.7f, -1);
				Data.sp.LoadTexture("ivep04_03_07");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				// Each still from 06 to 10 is loaded while the line before it is shown, then
				// swapped in under a fade to 30. The previous still is unloaded only after the
				// fade starts.
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.1f, 2, b2: false, b3: true, b4: true);
				Data.sp.UnloadTexture("ivep04_03_06");
				Data.sp.WaitFade(new List<uint> { 30u });
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, b: false, b2: false);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep04_03_07");
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(visible: true);
					Data.sp.SetColorScreen(255u, 30u);
					return true;
				}, delegate
				{
					return true;
				}, b: false));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.1f, 2, b2: true, b3: true, b4: true);
				Data.sp.WaitSec(0.2f, u: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 115, 5), '|');
				Data.sp.SetNormalSerifu(-2, -1, 1, text, b: false, b2: true, b3: true, b4: false);
				Data.sp.LoadTexture("ivep04_03_08");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.1f, 4, b2: false, b3: true, b4: true);
				Data.sp.UnloadTexture("ivep04_03_07");
				Data.sp.WaitFade(new List<uint> { 30u });
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, b: false, b2: false);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep04_03_08");
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(visible: true);
					Data.sp.SetColorScreen(255u, 30u);
					return true;
				}, delegate
				{
					return true;
				}, b: false));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.1f, 4, b2: true, b3: true, b4: true);
				Data.sp.WaitSec(0.2f, u: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 116, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, text, b: false, b2: true, b3: true, b4: false);
				Data.sp.LoadTexture("ivep04_03_09");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.1f, 2, b2: false, b3: true, b4: true);
				Data.sp.UnloadTexture("ivep04_03_08");
				Data.sp.WaitFade(new List<uint> { 30u });
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, b: false, b2: false);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep04_03_09");
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(visible: true);
					Data.sp.SetColorScreen(255u, 30u);
					return true;
				}, delegate
				{
					return true;
				}, b: false));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.1f, 2, b2: true, b3: true, b4: true);
				Data.sp.WaitSec(0.2f, u: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 117, 5), '|');
				Data.sp.SetNormalSerifu(-2, -1, 1, text, b: false, b2: true, b3: true, b4: false);
				Data.sp.LoadTexture("ivep04_03_10");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.4f, 0, b2: false, b3: true, b4: true);
				Data.sp.UnloadTexture("ivep04_03_09");
				Data.sp.WaitFade(new List<uint> { 30u });
				Data.sp.WaitSec(0.4f, u: true);
				Data.sp.FadeBgmInScript(-1f, 1f, 1.2f, b2: false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, b: false, b2: false);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep04_03_10");
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(visible: true);
					Data.sp.SetColorScreen(255u, 30u);
					return true;
				}, delegate
				{
					return true;
				}, b: false));
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 1.2f, 0, b2: true, b3: true, b4: true);
				Data.sp.WaitSec(0.4f, u: true);
				text = Util.Split(Data.sp.m_rs.GetScenarioStellaText(3, 118, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, text, b: false, b2: true, b3: true, b4: false);
				Data.sp.WaitText(50u, "test");
				Data.sp.HideInterface(50u);
				Data.sp.FadeBgmInScript(-1f, 0.4f, 1f, b2: false);
				Data.sp.WaitSec(0.05f, u: false);
				Data.sp.WaitSec(0.35f, u: true);
				Data.sp.PlaySeInScript("se_square");
				Data.sp.SetDialogScreen(50400u, Data.sp.m_rs.GetScenarioStellaText(3, 119, -1));
				// The same GetSelect(0) hold as in the epilogue's opening entry. The final fade
				// and the unload of ivep04_03_10 wait until the selection is made.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
				{
					return true;
				}, delegate
				{
					if (Data.sp.GetSelect(0) >= 0)
					{
						return true;
					}
					return false;
				}, b: false));
				Data.sp.WaitSec(0.3f, u: true);
				Data.sp.FadeBgmInScript(-1f, 0f, 3.5f, b2: true);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 50u }, 30u, 1.5f, 0, b2: false, b3: true, b4: true);
				Data.sp.UnloadTexture("ivep04_03_10");
				Data.sp.WaitFade(new List<uint> { 30u });
				Data.sp.WaitSec(0.5f, u: true);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(30, 6);
				Data.gd.RegMemEvent(30, 7);
				Data.gd.RegMemEvent(30, 8);
				Data.gd.RegMemEvent(30, 9);
				Data.gd.RegMemEvent(30, 10);
				Data.gd.RegMemEvent(5, 2, 5, b: true);
				// Adds 200 to gainExp, 1.05 friendship and 0.1 love from the main seat toward seat
				// 0, and ORs 0x800 into sce_ind_flg.
				Data.gd.baseData.gainExp += 200u;
				Data.gd.ChangeFriend(ad.mainP, 0, 1.05f, b: false);
				Data.gd.ChangeLove(ad.mainP, 0, 0.1f);
				Data.gd.baseData.sce_ind_flg[sd.id] = (ushort)(Data.gd.baseData.sce_ind_flg[sd.id] | 0x800);
			};
			item.FinAtHere = delegate
			{
				// Moves to state 35 and raises forwardNext.
				Data.gd.SetState(35);
				Data.gd.forwardNext = true;
			};
			actions.Add(item);
		}
	}
}
