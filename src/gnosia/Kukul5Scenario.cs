/*
 * Defines a scenario that can open only on day 1 while personFromId[11] is present, tags the
 * characters at personFromId 11, 10 and 14 while it runs, and hands the base ScenarioContents
 * machinery a chain of scripted actions. SetParam registers the actions. For each one, SelectUser
 * gates it on sd.flg bits, on sce_ind_flg[id] bits, on game state and on the action-flag chain;
 * DoIt queues the scene; DoAfter records bits; FinAtHere moves the game state. Bits written by one
 * action gate later actions, CanOpen on later days, ShouldClose and CalcBias, so a flag value
 * changed in one place must be matched everywhere it is tested.
 */
using System.Collections.Generic;
using UnityEngine;
using coreSystem;
using setting;
using util;

namespace gnosia
{
	/// <summary>
	/// In the code below, personFromId maps an id to an index into chara. A negative entry is
	/// handled as absent wherever it is checked with &lt; 0 or &gt;= 0. sd.mainP is the scenario's
	/// main character index. Index 0 of chara is used as the partner in dialogue and in knowledge
	/// exchange. Bits in peopleFlg[0] are read per character index with the pattern (flag &gt;&gt;
	/// index) &amp; 1; in C#, shift binds tighter than &amp;, so no extra parentheses are needed.
	/// </summary>
	public class Kukul5Scenario : ScenarioContents
	{
		/// <summary>
		/// Opens only if the base checks pass and, in this order: it is day 1; personFromId[11]
		/// exists; sce_all_flg has bit 36 set; the absent-partner lockout (ind bit 8192) is not
		/// active; and the role lockout (ind bit 1024) is not active. The first failing test
		/// returns false, so the later tests never index chara with a missing id 11.
		/// </summary>
		public override bool CanOpen(ref GameData gd)
		{
			if (base.CanOpen(ref gd))
			{
				if (gd.baseData.day != 1)
				{
					return false;
				}
				if (gd.personFromId[11] < 0)
				{
					return false;
				}
				// 68719476736 is 1UL << 36. The test is "bit 36 clear", written as <= 0 on an
				// unsigned value, which can only mean == 0.
				if ((gd.baseData.sce_all_flg & 68719476736UL) <= 0UL)
				{
					return false;
				}
				// Bit 8192 is written by the day-1 intro actions when id 10 or id 14 is missing.
				// While either is still missing, the scenario refuses to reopen. If both are
				// present again, the bit no longer blocks.
				if ((gd.personFromId[14] < 0 || gd.personFromId[10] < 0) && (gd.baseData.sce_ind_flg[this.id] & 8192UL) > 0UL)
				{
					return false;
				}
				// Bit 1024 is written by data3 and data11 when chara[0] or the id-11 character is
				// y_Jinro. With that bit set, any later game where either of them holds y_Jinro
				// keeps the scenario closed.
				if ((gd.baseData.sce_ind_flg[this.id] & 1024UL) > 0UL && (gd.chara[0].i_yaku == Setting.Yakuwari.y_Jinro || gd.chara[gd.personFromId[11]].i_yaku == Setting.Yakuwari.y_Jinro))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true to close. The order is: the base rule first; then a lockout after the
		/// reserve/ending path (ind bit 2048) once the main character's peopleFlg[0] bit is clear;
		/// then, in states 32 and 33, a close unless the ending condition that data15 waits for
		/// holds. Outside those cases the scenario stays open.
		/// </summary>
		public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
		{
			if (base.ShouldClose(ref gd, ref sd))
			{
				return true;
			}
			// Example: with mainP 5 and peopleFlg[0] = 0x0021, (0x21 >> 5) & 1 is 1, so this
			// branch is skipped. If the flag were 0x0001, it would yield 0 and the 2048 test would
			// decide.
			if ((gd.peopleFlg[0] >> (int)sd.mainP & 1L) == 0L)
			{
				if ((gd.baseData.sce_ind_flg[sd.id] & 2048UL) > 0UL)
				{
					return true;
				}
			}

			// States 32 and 33 are the same two states that data15's canPlayByState 0x300000000
			// (bits 32 and 33) allows. Keeping the scenario open here is what lets data15 fire.
			if (gd.baseData.state == 32 || gd.baseData.state == 33)
			{
				int e = Jinro.CheckEnd();
				// Only CheckEnd results 2 and 5, or 6 when the main character is y_Fox, can keep
				// the scenario open. This is the same result filter data15's SelectUser applies.
				if (e == 2 || e == 5 || (e == 6 && Data.gd.chara[sd.mainP].i_yaku == Setting.Yakuwari.y_Fox))
				{
					// Mirrors data15's remaining gate term for term: no actions done yet, bit 0
					// and the main bit set in peopleFlg[0], the id-10 bit clear, and ind bit 4096
					// (written by data14). If any term fails, the return at 65 closes the
					// scenario.
					if (Data.gd.actionsDid.Count == 0
						&& (Data.gd.peopleFlg[0] & 1) > 0 && (Data.gd.peopleFlg[0] & (1 << (int)sd.mainP)) > 0 && (Data.gd.peopleFlg[0] & (1 << Data.gd.personFromId[10])) == 0
						&& (Data.gd.baseData.sce_ind_flg[sd.id] & 4096UL) > 0UL)
						return false;
				}
				return true;
			}

			return false;
		}

		/// <summary>
		/// After the base Open succeeds, sets scenarioFlg bit 0 on the id-11 character
		/// unconditionally; CanOpen has already required it to exist. Ids 10 and 14 get the same
		/// bit only when present. Close clears the same bit on the same three characters, so the
		/// two methods must stay paired.
		/// </summary>
		public override bool Open(ref GameData gd)
		{
			if (base.Open(ref gd))
			{
				GameData.character character = gd.chara[gd.personFromId[11]];
				character.scenarioFlg |= 1;
				gd.chara[gd.personFromId[11]] = character;
				if (gd.personFromId[10] >= 0)
				{
					character = gd.chara[gd.personFromId[10]];
					character.scenarioFlg |= 1;
					gd.chara[gd.personFromId[10]] = character;
				}
				if (gd.personFromId[14] >= 0)
				{
					character = gd.chara[gd.personFromId[14]];
					character.scenarioFlg |= 1;
					gd.chara[gd.personFromId[14]] = character;
				}
				// 16 | 16384 is 16400, exactly canNotOpenBySceFlg in SetParam. Setting these two
				// sce_flg bits here is what the base open gate can later see as "already running".
				gd.baseData.sce_flg |= 16UL;
				gd.baseData.sce_flg |= 16384UL;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Undoes Open and CalcBias: clears bit 16384 of sce_flg, clears bit 0 of buf[13] on the
		/// main character, and clears scenarioFlg bit 0 on ids 11, 10 and 14. It then calls
		/// base.Close last, after this scenario's own cleanup.
		/// </summary>
		public override void Close(ref GameData gd, ref GameData.scenarioData sd)
		{
			// XOR flips bit 16384 rather than masking it. It yields a cleared bit when the bit is
			// set, as Open leaves it; bit 16, also set by Open, is not touched here.
			gd.baseData.sce_flg ^= 16384UL;
			GameData.character character = gd.chara[sd.mainP];
			// & -2 keeps every bit except bit 0. For example, buf[13] = 0x0005 becomes 0x0004. The
			// ushort cast brings the int result back to the element type.
			character.buf[13] = (ushort)(character.buf[13] & -2);
			gd.chara[sd.mainP] = character;
			character = gd.chara[gd.personFromId[11]];
			character.scenarioFlg = (byte)(character.scenarioFlg & -2);
			gd.chara[gd.personFromId[11]] = character;
			if (gd.personFromId[10] >= 0)
			{
				character = gd.chara[gd.personFromId[10]];
				character.scenarioFlg = (byte)(character.scenarioFlg & -2);
				gd.chara[gd.personFromId[10]] = character;
			}
			if (gd.personFromId[14] >= 0)
			{
				character = gd.chara[gd.personFromId[14]];
				character.scenarioFlg = (byte)(character.scenarioFlg & -2);
				gd.chara[gd.personFromId[14]] = character;
			}
			base.Close(ref gd, ref sd);
		}

		/// <summary>
		/// No per-tick work; the scenario is driven entirely by its actions and by CalcBias.
		/// </summary>
		public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
		{
		}

		/// <summary>
		/// No game-wide bias is added by this scenario.
		/// </summary>
		public override void CalcBiasAllGame(ref GameData gd)
		{
		}

		/// <summary>
		/// Applies biases while sd.flg bit 1 is set, plus a one-sided bias toward id 10 once ind
		/// bit 512 exists. That bit is written by data7's DoAfter, which also sets gd.setBias so
		/// these branches can take effect.
		/// </summary>
		public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
		{
			if ((sd.flg & 1) > 0)
			{
				GameData.character character = gd.chara[sd.mainP];
				character.buf[13] |= 1;
				gd.chara[sd.mainP] = character;
				// Row 0 of b_love_min and b_trust_min is the chara[0] row. The main character's
				// entries get floors of 0.75 and 1.
				gd.b_love_min[0][sd.mainP] = 0.75f;
				gd.b_trust_min[0][sd.mainP] = 1f;
				// Only when the main character has doa 0 and holds y_Jinro: bit 0 of peopleFlg[10]
				// is set. Then, if bit 512 is also set and id 10 exists with doa 0, a bit is set
				// in buf[14].
				if (gd.chara[sd.mainP].doa == 0 && gd.chara[sd.mainP].i_yaku == Setting.Yakuwari.y_Jinro)
				{
					gd.peopleFlg[10] = (ushort)(gd.peopleFlg[10] | 1);
					// The buf[14] bit indexed by id 10's position is set only if the main
					// character's foxRate and jinroRate for id 10 are both below 1. If either rate
					// already reaches 1, no bit is added.
					if ((gd.baseData.sce_ind_flg[sd.id] & 512UL) > 0UL && gd.personFromId[10] >= 0
						 && gd.chara[gd.personFromId[10]].doa == 0
						 && gd.chara[sd.mainP].i_foxRate[gd.personFromId[10]] < 1f && gd.chara[sd.mainP].i_jinroRate[gd.personFromId[10]] < 1f)
					{
						character = gd.chara[sd.mainP];
						character.buf[14] |= (ushort)(1 << gd.personFromId[10]);
						gd.chara[sd.mainP] = character;
					}
				}
			}
			// Runs regardless of sd.flg bit 1. Once bit 512 is set and id 10 exists, id 10's row
			// caps love toward the main character at -1 and trust at 0.01.
			if ((gd.baseData.sce_ind_flg[sd.id] & 512UL) > 0UL && gd.personFromId[10] >= 0)
			{
				gd.b_love_max[gd.personFromId[10]][sd.mainP] = -1f;
				gd.b_trust_max[gd.personFromId[10]][sd.mainP] = 0.01f;
			}
		}

		/// <summary>
		/// Neutral taste: every pair gets factor 1.
		/// </summary>
		public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
		{
			return 1f;
		}

		/// <summary>
		/// Neutral rate factor of 1 for this scenario.
		/// </summary>
		public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
		{
			return 1f;
		}

		/// <summary>
		/// Fills the scenario's static gates and then appends the actions in a fixed order: the
		/// intro, the two day-1 talk variants, the meeting branches for states 28 and 30, the
		/// ending trigger and the ending scene. The base machinery matches each action on
		/// canPlayByState, the action-flag fields and the outcome of its own SelectUser.
		/// </summary>
		public override void SetParam(int sid)
		{
			this.absolute = true;
			this.id = sid;
			this.priority = -9500;
			this.reduceHarapeko = 0.1f;
			this.eatMain = 0f;
			this.eatTgt = 0f;
			// 0x00100000 is bit 20 of the all-flag word; the base open check compares it with
			// canOpenByAllFlg.
			this.canOpenByAllFlg = 0x00100000UL;
			this.canOpenBySceFlg = 0UL;
			this.canOpenByIndFlg = 0UL;
			this.canOpenByState = 0x00000010UL;		//state = 4
			this.canNotOpenByAllFlg = 0UL;
			// 16400 is 16 | 16384, the pair of sce_flg bits that Open sets and Close partly
			// clears.
			this.canNotOpenBySceFlg = 16400UL;
			this.canNotOpenByIndFlg = 2UL;
			this.shouldCloseByAllFlg = 0UL;
			this.shouldCloseBySceFlg = 0UL;
			this.shouldCloseByIndFlg = 0UL;
			// Read bit-per-state, as the comment at canOpenByState does, this mask covers states
			// 35 through 63. data16's FinAtHere calls SetState(35), which falls inside it.
			this.shouldCloseByState = 0xFFFFFFF800000000UL;
			// 8 matches the value most DoAfter handlers pass to ChangeSceOnFlg. data16 passes 24,
			// which also contains bit 8.
			this.shouldCloseBySceOnFlg = 8UL;
			this.openSceOnFlg = 0x03;
			this.selMainFlg = 2048U;
			this.selTgtFlg = 0U;
			this.peopleMainFlg = new List<int>()
			{
				0
			};
			this.peopleTgtFlg = new List<int>()
			{
				0
			};

			// Intro action (state 4, action flag 2 changed to 4). On day 1 it has the main
			// character and chara[0] learn each other's role, logs the reveal, plays the reveal
			// screen and moves the game to state 5.
			ScenarioContents.ActionContents data = default(ScenarioContents.ActionContents);
			data.Initialize();
			data.canPlayByState = 0x00000010UL;
			data.canPlayByActionFlg = 0x00000002UL;
			data.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFDUL;
			data.changedActionFlg = 0x00000004UL;
			data.reduceActionFlg = 0x00000001UL;
			data.forceForward = true;
			data.name = Data.sp.m_rs.GetScenarioKukulText(4, 0);
			data.needSelect = -1;
			data.priority = 1000;
			// Power rises to 1 only on day 1. On other days it is left as Initialize set it.
			data.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day == 1)
				{
					ad.power = 1f;
				}
			};
			data.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			};
			data.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Knowledge is exchanged both ways. chara[0] records the main character's i_yaku
				// and folds it into its i_knowTable through Jinro.IsY. The main character then
				// does the same with chara[0]'s role. makeRate is raised afterward so rates are
				// recomputed with the new knowledge.
				Data.gd.chara[0].knowledge[(int)sd.mainP] = Data.gd.chara[sd.mainP].i_yaku;
				GameData.character character = Data.gd.chara[0];
				Jinro.IsY(Data.gd.chara[sd.mainP].i_yaku, (int)sd.mainP, ref character.i_knowTable);
				Data.gd.chara[0] = character;
				Data.gd.chara[sd.mainP].knowledge[0] = Data.gd.chara[0].i_yaku;
				character = Data.gd.chara[sd.mainP];
				Jinro.IsY(Data.gd.chara[0].i_yaku, 0, ref character.i_knowTable);
				Data.gd.chara[sd.mainP] = character;
				Data.gd.makeRate = true;
				// The fourth byte packs p_yaku in the high nibble and mainP in the low nibble. For
				// example, p_yaku 3 and mainP 11 give (3 << 4) | 11 = 59. The byte cast keeps only
				// 8 bits, so both values must stay below 16 to survive intact.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 5, (byte)(((uint)Data.gd.chara[sd.mainP].p_yaku << 4) | sd.mainP), (byte)Data.gd.chara[sd.mainP].i_yaku, 15);
			};
			data.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// State 5 is bit 5, 0x20, the canPlayByState of the next two actions, so this
				// hands control to the day-1 talk.
				Data.gd.SetState(5, ref sd);
				Data.sp.PlaySeInScript("se_hikaruball", 1f);
				// Enqueued directly so the color screen 50000 is created and its fade set in queue
				// order, before the place load and the wait on that same screen.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetColorScreen(uint.MaxValue, 50000U, -1);
					Data.sp.m_sb[50000U].SetFade(0.12f, 1f, 0, 0f, -1, false);
					return true;
				}, (float e) => true, true));
				Data.sp.LoadPlace(6, true);
				Data.sp.WaitFade(new List<uint>
				{
					50000U
				}, false, true);
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.ShowChara(sd.mainP, 5, 1, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0U,
					20U
				}, new Vector4(180f, 60f, 600f, 337.5f), 0f, 1f, true, null, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					50000U
				}, 50001U, 0.75f, 0, false, true, true);
				// Only the first '|'-separated segment gets {0} replaced with the role name from
				// YakushokuName, indexed by the main character's i_yaku. Only segment 0 is shown
				// in the dialog.
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 1), new char[]{'|'});
				string text = list[0];
				Util.Replace(ref text, "{0}", Setting.YakushokuName[(int)Data.gd.chara[sd.mainP].i_yaku]);
				list[0] = text;
				Data.sp.SetDialogScreen(50400U, list[0], 2, false);
				// The first delegate does nothing. The second reports done only once GetSelect(0)
				// returns 0 or more, so the fade after it waits for a choice in the dialog.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => true,
					delegate (float e)
					{
						return Data.sp.GetSelect(0) >= 0;
					}, false));
				Data.sp.WaitFade(new List<uint>
				{
					50001U
				}, true, true);
			};
			List<string> list2 = new List<string>
			{
				Data.sp.m_rs.GetScenarioKukulText(4, 2)
			};
			data.nissi = list2;
			this.actions.Add(data);

			// First-time day-1 talk (state 5, action flag 1 changed to 0xFFFF). It plays only
			// while ind bit 256 is clear. After it runs, that bit routes later loops to data3
			// instead.
			data = default(ScenarioContents.ActionContents);
			data.Initialize();
			data.canPlayByState = 0x00000020UL;
			data.canPlayByActionFlg = 0x00000001UL;
			data.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFEUL;
			data.changedActionFlg = 0x0000FFFFUL;
			data.reduceActionFlg = 0x00000001UL;
			data.forceForward = true;
			data.name = Data.sp.m_rs.GetScenarioKukulText(4, 3);
			data.needSelect = -1;
			
			// Gate order: skip if the talk was already seen (256), skip if sd.flg bit 32 is clear,
			// and skip after day 1 or past phase 0. Only then are mainP and power 1 assigned.
			data.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 256UL) > 0UL)
				{
					return;
				}
				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.day > 1 || Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.mainP = sd.mainP;
				ad.power = 1f;
			};
			data.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.PlayBgmInScript("bgm03", 0f, 1f, -1, true);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 4, 5), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 5, 0), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 6, 5), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 7, 0), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 8, 5), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
				// Text index 9 is used when id 10 is missing, 10 when only id 14 is missing, then
				// 11. Index 12 covers the case where both are present. DoAfter applies the same
				// present/absent split when writing the lockout bits.
				if (Data.gd.personFromId[10] < 0 || Data.gd.personFromId[14] < 0)
				{
					if(Data.gd.personFromId[10] < 0)
					{
						list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 9, 3), new char[]{'|'});
					}
					else
					{
						list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 10, 3), new char[]{'|'});
					}
					Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
					list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 11, 0), new char[]{'|'});
					Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, false, true, false, true);
				}
				else
				{
					list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 12, 0), new char[]{'|'});
					Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, false, true, false, true);
				}
				// Transition back to the main view: load the two textures, wait for the text, fade
				// out the music, copy screens 0/20/50 into 50000, swap to the loop screen, load
				// place 5 and then restore the BG, Chara and Interface screens. The textures are
				// unloaded only after those screens are set.
				Data.sp.LoadTexture("base_bg");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("loop");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 1.2f, true, -1);
				// Screens 0, 20 and 50 are copied into 50000 before UnloadPlace. The fade at 370
				// then runs on that copy while the place itself is gone.
				Data.sp.SetCopyScreen(new List<uint>
				{
					0U,
					20U,
					50U
				}, 50000U, true);
				Data.sp.UnloadPlace();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_Loop, 0U, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					50000U
				}, 50001U, 0.4f, 0, true, true, true);
				Data.sp.LoadPlace(5, true);
				Data.sp.WaitSec(0.4f, true);
				Data.sp.WaitLoad();
				Data.sp.PlayBgmInScript("bgm01", 1.6f, 1f, -1, true);
				Data.sp.WaitSec(1.2f, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 50001U, 0.6f, 0, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.UnloadTexture("base_bg");
				Data.sp.UnloadTexture("loop");
				Data.sp.WaitFade(new List<uint>
				{
					50001U
				}, true, true);
				Data.gd.forwardNext = true;
			};
			// Bit 256 makes data2 ineligible and data3 eligible on later loops. sd.flg bit 4096 is
			// set in both cases. A missing id 10 or 14 adds ind bit 8192, which CanOpen uses as a
			// lockout, and ChangeSceOnFlg(8) matches shouldCloseBySceOnFlg.
			data.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.baseData.sce_ind_flg[sd.id] |= 256UL;
				sd.flg |= 4096;
				if(Data.gd.personFromId[10] < 0 || Data.gd.personFromId[14] < 0)
				{
					Data.gd.baseData.sce_ind_flg[sd.id] |= 8192UL;
					ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8U);
				}
			};
			// Moves to state 8 once the talk ends.
			data.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState(8, ref sd);
			};
			actions.Add(data);
			// Repeat day-1 talk, the counterpart of data2. It requires ind bit 256 and chooses its
			// closing lines from the outcome bits of earlier loops: 4096 from data14, 512 from
			// data7, and the y_Jinro roles.
			ScenarioContents.ActionContents data3 = default(ScenarioContents.ActionContents);
			data3.Initialize();
			data3.canPlayByState = 0x00000020UL;
			data3.canPlayByActionFlg = 0x00000001UL;
			data3.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFEUL;
			data3.changedActionFlg = 0x00000002UL;
			data3.reduceActionFlg = 0x00000001UL;
			data3.forceForward = true;
			data3.name = Data.sp.m_rs.GetScenarioKukulText(4, 13);
			data3.needSelect = -1;
			// Same gates as data2 except the test on bit 256 is inverted, so at most one of the
			// two can qualify in a given loop.
			data3.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 256UL) == 0UL)
				{
					return;
				}
				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.day > 1 || Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.mainP = sd.mainP;
				ad.power = 1f;
			};
			data3.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.PlayBgmInScript("bgm03", 0f, 1f, -1, true);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 14, 5), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 15, 0), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
				if (Data.gd.personFromId[10] < 0 || Data.gd.personFromId[14] < 0)
				{
					if (Data.gd.personFromId[10] < 0)
					{
						list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 16, 3), new char[] { '|' });
					}
					else
					{
						list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 17, 3), new char[] { '|' });
					}
					Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
					list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 18, 0), new char[] { '|' });
					Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, false, true, false, true);
					
				}
				else if((Data.gd.baseData.sce_ind_flg[sd.id] & 4096UL) > 0UL)
				{
					if (Data.gd.chara[0].i_yaku == Setting.Yakuwari.y_Jinro || Data.gd.chara[(int)ad.mainP].i_yaku == Setting.Yakuwari.y_Jinro)
					{
						if(Data.gd.chara[(int)ad.mainP].i_yaku == Setting.Yakuwari.y_Jinro)
						{
							list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 19, 3), new char[]{'|'});
						}
						else
						{
							list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 20, 3), new char[]{'|'});
							string text2 = list[0];
							Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
							list[0] = text2;
						}
						Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
						list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 21, 0), new char[]{'|'});
						string text = list[0];
						Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
						list[0] = text;
						Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, false, true, false, true);
					}
					else
					{
						// Neither of the two holds y_Jinro: a single closing line with chara[0]'s
						// name.
						list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 22, 1), new char[]{'|'});
						string text = list[0];
						Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
						list[0] = text;
						Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, false, true, false, true);
					}
				}
				else if ((Data.gd.baseData.sce_ind_flg[sd.id] & 512UL) > 0UL)
				{
					// Reached only without bit 4096 but with bit 512, meaning data7 ran in an
					// earlier loop.
					list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 23, 0), new char[]{'|'});
					Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, false, true, false, true);
				}
				else
				{
					// No outcome bits from earlier loops: default closing line.
					list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 24, 0), new char[]{'|'});
					Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, false, true, false, true);
				}
				Data.sp.LoadTexture("base_bg");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("loop");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 1.2f, true, -1);
				Data.sp.SetCopyScreen(new List<uint>
				{
					0U,
					20U,
					50U
				}, 50000U, true);
				Data.sp.UnloadPlace();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_Loop, 0U, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					50000U
				}, 50001U, 0.4f, 0, true, true, true);
				Data.sp.LoadPlace(5, true);
				Data.sp.WaitSec(0.4f, true);
				Data.sp.WaitLoad();
				Data.sp.PlayBgmInScript("bgm01", 1.6f, 1f, -1, true);
				Data.sp.WaitSec(1.2f, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 50001U, 0.6f, 0, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.UnloadTexture("base_bg");
				Data.sp.UnloadTexture("loop");
				Data.sp.WaitFade(new List<uint>
				{
					50001U
				}, true, true);
				Data.gd.forwardNext = true;
			};
			// Keeps the branch order of DoIt. Absence of a partner sets 8192 and requests close.
			// Otherwise, with 4096 and a y_Jinro role present, it sets 1024, the bit CanOpen uses
			// to keep the scenario closed in later role-matching games, and also requests close.
			data3.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.baseData.sce_ind_flg[sd.id] |= 256UL;
				sd.flg |= 4096;
				if (Data.gd.personFromId[10] < 0 || Data.gd.personFromId[14] < 0)
				{
					Data.gd.baseData.sce_ind_flg[sd.id] |= 8192UL;
					ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8U);
				}
				else if ((Data.gd.baseData.sce_ind_flg[sd.id] & 4096UL) > 0UL)
				{
					if (Data.gd.chara[0].i_yaku == Setting.Yakuwari.y_Jinro || Data.gd.chara[(int)ad.mainP].i_yaku == Setting.Yakuwari.y_Jinro)
					{
						Data.gd.baseData.sce_ind_flg[sd.id] |= 1024UL;
						ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8U);
					}
				}
			};
			// Same hand-off to state 8 as data2.
			data3.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState(8, ref sd);
			};
			this.actions.Add(data3);

			// State-28 entry when the main character and id 10 both have their peopleFlg[0] bit
			// set. It places both at place 25 and sets sd.flg 32768 with the 3072 bits cleared,
			// which selects the data4–data7 branch.
			ScenarioContents.ActionContents dataMeet = default(ScenarioContents.ActionContents);
			dataMeet.Initialize();
			dataMeet.canPlayByState = 0x10000000UL;
			dataMeet.canPlayByActionFlg = 0x00000001UL;
			dataMeet.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFEUL;
			dataMeet.changedActionFlg = 0UL;
			dataMeet.reduceActionFlg = 0x00000001UL;
			dataMeet.forceForward = true;
			dataMeet.name = Data.sp.m_rs.GetScenarioKukulText(4, 25);
			dataMeet.needSelect = -1;
			dataMeet.priority = 30;
			// Any of these ends the meeting route: an entry already made this loop (32768), data7
			// already done (16384), or ind bits 512 or 4096 from a finished ending.
			dataMeet.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) > 0)
				{
					return;
				}
				if ((sd.flg & 16384) > 0)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 512UL) > 0UL)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 4096UL) > 0UL)
				{
					return;
				}
				// ad.mainP is assigned before the peopleFlg test, so it holds id 10's index even
				// when no power is assigned.
				ad.mainP = Data.gd.personFromId[10];
				// The entry needs both characters' place values and placeUsed[25] to read 255. Any
				// lower value means one of them is already somewhere or the room is taken, and
				// power stays unset.
				if ((Data.gd.peopleFlg[0] >> (int)sd.mainP & 1L) > 0L && (Data.gd.peopleFlg[0] >> (int)ad.mainP & 1L) > 0L)
				{
					if (Data.gd.chara[sd.mainP].place < 255)
					{
						return;
					}
					if (Data.gd.chara[ad.mainP].place < 255)
					{
						return;
					}
					if (Data.gd.placeUsed[25] < 255)
					{
						return;
					}
					ad.targetP = sd.mainP;
					ad.power = 100f;
				}
			};
			dataMeet.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// -1025 and -2049 are ~1024 and ~2048, so after these lines the 3072 field reads
				// 0. That is the value data4–data7 require, which separates this route from
				// dataReserve (2048) and dataEnter (1024).
				sd.flg = (ushort)(sd.flg | 32768);
				sd.flg = (ushort)(sd.flg & -1025);
				sd.flg = (ushort)(sd.flg & -2049);
				Data.gd.peopleFlg[5] = (ushort)(Data.gd.peopleFlg[5] | 1 << (int)ad.mainP);
				Data.gd.peopleFlg[5] = (ushort)(Data.gd.peopleFlg[5] | 1 << (int)ad.targetP);
				GameData.character character = Data.gd.chara[ad.mainP];
				character.place = 25;
				Data.gd.chara[ad.mainP] = character;
				character = Data.gd.chara[ad.targetP];
				character.place = 25;
				Data.gd.chara[ad.targetP] = character;
				// The place was just set to 25, so this writes placeUsed[25]. Its value is id 10's
				// index with bit 128 set; index 3, for example, gives 131.
				Data.gd.placeUsed[(int)Data.gd.chara[ad.mainP].place] = (byte)(ad.mainP | 128);
				Data.gd.forwardNext = true;
			};
			dataMeet.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			dataMeet.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			};
			this.actions.Add(dataMeet);

			// First meeting scene in state 30 (action flag 1 changed to 0x10). It loads
			// ivep14_04_0 as hidden sprite 10000, which data6 later shows and data7 unloads, then
			// plays the opening dialogue.
			ScenarioContents.ActionContents data4 = default(ScenarioContents.ActionContents);
			data4.Initialize();
			data4.canPlayByState = 0x40000000UL;
			data4.canPlayByActionFlg = 0x00000001UL;
			data4.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFEUL;
			data4.changedActionFlg = 0x00000010UL;
			data4.reduceActionFlg = 0x00000001UL;
			data4.forceForward = false;
			data4.name = Data.sp.m_rs.GetScenarioKukulText(4, 26);
			data4.needSelect = -1;
			data4.priority = 30;
			// Requires an entry this loop, the meeting route (3072 field 0), and the main
			// character standing at baseData.place.
			data4.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 3072) != 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = Data.gd.personFromId[10];
					ad.targetP = sd.mainP;
					ad.power = 100f;
				}
			};
			data4.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.LoadTexture("ivep14_04_0");
				Data.sp.WaitSec(0.45f, true);
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetCharaSingleTexture(10000, "ivep14_04_0", 2U, 0f, 20U);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.SetVisible(20U, 10000, false);
				Data.sp.ShowChara(ad.mainP, 3, 1, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0U,
					20U
				}, new Vector4(240f, 80f, 480f, 270f), 0f, 1f, false, null, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					50001U,
					50002U
				}, 50003U, 0.3f, 0, true, true, true);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 27, 3), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, list, false, true, true, true);
				Data.sp.WaitText(50U, "test", false);
				Data.sp.PlayBgmInScript("bgm09", 0f, 0.85f, -1, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 28, 0), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.targetP, (int)ad.mainP, 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 29, 4), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 30, 2), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, list, true, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0.45f, 1.2f, false, -1);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 31, 5), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 2, list, false, false, false, true);
			};
			// Records memory event 45/0. forceForward is false and FinAtHere is empty, so the flow
			// stays in state 30 for the choice actions.
			data4.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(45, 0, 0, false);
			};
			data4.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(data4);
			// One of two responses (action flag 0x10 changed to 0x20). canPlayUser 1 with
			// needSelect 0 and power 0 sets it apart from the power-driven actions. data6 has
			// identical gates and the same reward, so the two differ only in the scene played.
			ScenarioContents.ActionContents data5 = default(ScenarioContents.ActionContents);
			data5.Initialize();
			data5.canPlayByState = 0x40000000UL;
			data5.canPlayByActionFlg = 0x00000010UL;
			data5.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFEFUL;
			data5.changedActionFlg = 0x00000020UL;
			data5.reduceActionFlg = 0x00000001UL;
			data5.forceForward = false;
			data5.name = Data.sp.m_rs.GetScenarioKukulText(4, 32);
			data5.needSelect = 0;
			data5.priority = 30;
			// Same route gates as data4. targetP is id 10 and counterP is the main character,
			// matching the speaker arguments in DoIt.
			data5.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 3072) != 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = Data.gd.personFromId[10];
					ad.counterP = sd.mainP;
					ad.power = 0f;
				}
			};
			data5.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.ShowChara(ad.targetP, 2, 0, 20U, false);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 33, 4), new char[]{'|'});
				Data.sp.SetNormalSerifu(0, (int)ad.counterP, 2, list, true, false, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 34, 5), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.counterP, 0, 2, list, false, false, false, true);
			};
			// Both responses lower id 10's friendship toward index 0 by 0.4.
			data5.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeFriend(ad.targetP, 0, -0.4f, false);
			};
			data5.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(data5);

			// Second response option, mirroring data5's gates and effect. It briefly reveals
			// sprite 10000 from data4 under a fade, then restores the normal character view.
			ScenarioContents.ActionContents data6 = default(ScenarioContents.ActionContents);
			data6.Initialize();
			data6.canPlayByState = 0x40000000UL;
			data6.canPlayByActionFlg = 0x00000010UL;
			data6.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFEFUL;
			data6.changedActionFlg = 0x00000020UL;
			data6.reduceActionFlg = 0x00000001UL;
			data6.forceForward = false;
			data6.name = Data.sp.m_rs.GetScenarioKukulText(4, 35);
			data6.needSelect = 0;
			data6.priority = 30;
			data6.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 3072) != 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = Data.gd.personFromId[10];
					ad.counterP = sd.mainP;
					ad.power = 0f;
				}
			};
			data6.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.ShowChara(ad.targetP, 2, 0, 20U, false);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 36, 4), new char[]{'|'});
				Data.sp.SetNormalSerifu(0, (int)ad.counterP, 2, list, false, false, true, true);
				Data.sp.PlayBgmInScript("bgm04", 0.1f, 0.4f, -1, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20U, -1);
				// Sprite 10000 exists only because data4 loaded and registered it. Its visibility
				// is turned on here and off again at 835.
				Data.sp.SetVisible(20U, 10000, true);
				Data.sp.SetNormalClipAnim(2);
				Data.sp.WaitClipAnim(new List<uint>
				{
					0U,
					20U
				}, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 37, 5), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.counterP, 0, 2, list, true, true, true, true);
				Data.sp.FadeBgmInScript(-1f, 1f, 0.6f, false, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.25f, 2, false, false, true);
				Data.sp.UnvisibleAllChara(20U, -1);
				Data.sp.SetVisible(20U, 10000, false);
				Data.sp.ShowChara(ad.targetP, 0, 1, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0U,
					20U
				}, new Vector4(240f, 80f, 480f, 270f), 0f, 1f, false, null, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.WaitSec(1.2f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 38, 4), new char[]{'|'});
				string text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu((int)ad.counterP, 0, 2, list, false, true, true, true);
				Data.sp.WaitSec(0.6f, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20U, -1);
				Data.sp.ShowChara(ad.counterP, 4, 2, 20U, false);
				Data.sp.SetNormalClipAnim(2);
				Data.sp.WaitClipAnim(new List<uint>
				{
					0U,
					20U
				}, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
			};
			data6.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeFriend(ad.targetP, 0, -0.4f, false);
			};
			data6.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(data6);
			// Closing meeting scene (action flag 0x10 changed to 0x40). canNotPlayByActionFlg
			// ~0x30 leaves both 0x10 and 0x20 allowed, so it can follow data4 directly or follow
			// data5/data6.
			ScenarioContents.ActionContents data7 = default(ScenarioContents.ActionContents);
			data7.Initialize();
			data7.canPlayByState = 0x40000000UL;
			data7.canPlayByActionFlg = 0x00000010UL;
			data7.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFCFUL;
			data7.changedActionFlg = 0x00000040UL;
			data7.reduceActionFlg = 0x00000001UL;
			data7.forceForward = false;
			data7.name = Data.sp.m_rs.GetScenarioKukulText(4, 39);
			data7.needSelect = -1;
			data7.priority = 30;
			data7.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 3072) != 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = Data.gd.personFromId[10];
					ad.targetP = sd.mainP;
					ad.power = 1f;
				}
			};
			data7.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list;
				if ((Data.gd.actionFlg & 32UL) == 0UL)
				{
					Data.sp.FadeBgmInScript(-1f, 0.85f, 0.4f, false, -1);
					list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 40, 1), new char[]{'|'});
					Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, list, true, false, false, true);
				}
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.4f, 0, false, true, true);
				Data.sp.UnloadPlace();
				// Releases ivep14_04_0, loaded by data4, together with the place before place 31
				// is loaded.
				Data.sp.UnloadTexture("ivep14_04_0");
				Data.sp.LoadPlace(31, false);
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.WaitSec(0.6f, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetColorScreen(255U, 30U, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.ShowChara(ad.targetP, 5, 1, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0U,
					20U
				}, new Vector4(120f, 40f, 720f, 405f), 0f, 1f, true, null, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.4f, 0, true, true, true);
				Data.sp.WaitSec(0.2f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 41, 5), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, true, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 42, 0), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, false, false, false, true);
				// Holds the queue until the "test" text area of screen 50 reports nowLine 1 or
				// more. The bgm17 start is thereby tied to the progress of the speech queued just
				// before.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => true,
					delegate (float e)
					{
						return Data.sp.m_sb[50U].m_textAreaMap["test"].nowLine >= 1;
					}, true));
				Data.sp.PlayBgmInScript("bgm17", 0f, 0.75f, -1, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 43, 6), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 44, 3), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.targetP, -1, 1, list, true, true, false, true);
				Data.sp.WaitSec(0.4f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 45, 0), new char[]{'|'});
				string text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, true, true, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 3.5f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U,
					50U
				}, 40002U, 1f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>
				{
					40002U
				}, true, true);
				Data.sp.WaitSec(0.4f, true);
				Data.gd.forwardNext = true;
			};
			// Marks the meeting done: sd.flg 16384 and ind bit 512 block dataMeet on later passes,
			// bit 512 unlocks data8 and CalcBias's id-10 caps, and setBias asks for the bias to be
			// applied.
			data7.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				sd.flg |= 16384;
				Data.gd.baseData.sce_ind_flg[sd.id] |= 512UL;
				Data.gd.setBias = true;
			};
			// State 21 ends the branch. Unlike data9, data11 and data14, no ChangeSceOnFlg is
			// requested, so the scenario stays open.
			data7.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
			};
			this.actions.Add(data7);

			// Reaction line in state 30 (action flag 2 changed to 4, no reduction). After data7
			// has set bit 512, the main character speaks when it is the actor of the action just
			// finished and no entry has been made this loop.
			ScenarioContents.ActionContents data8 = default(ScenarioContents.ActionContents);
			data8.Initialize();
			data8.canPlayByState = 0x40000000UL;
			data8.canPlayByActionFlg = 0x00000002UL;
			data8.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFDUL;
			data8.changedActionFlg = 0x00000004UL;
			data8.reduceActionFlg = 0UL;
			data8.forceForward = false;
			data8.name = Data.sp.m_rs.GetScenarioKukulText(4, 46);
			data8.needSelect = -1;
			data8.priority = 10;
			data8.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// mainP and targetP are written before any gate. targetP is always 0, so the {0}
				// in DoIt always takes chara[0]'s name.
				ad.mainP = (int)Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.targetP = 0;
				if ((sd.flg & 32768) > 0)
				{
					return;
				}
				if (Data.gd.personFromId[10] < 0)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 512UL) == 0UL)
				{
					return;
				}
				// peopleFlg[12] must carry the actor's bit. Power 100 is then assigned only when
				// that actor is the scenario's main character; otherwise power is left as it was.
				if ((Data.gd.peopleFlg[12] & 1 << (int)ad.mainP) == 0)
				{
					return;
				}
				if (ad.mainP == sd.mainP)
				{
					ad.power = 100f;
				}
			};
			data8.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << (int)ad.mainP);
				List<string> list2;
				// Text index 47 is used while id 10's peopleFlg[0] bit is set, 48 when bit 4096 is
				// set, and 49 otherwise.
				if ((Data.gd.peopleFlg[0] & 1 << Data.gd.personFromId[10]) > 0) 
				{
					list2 = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 47, 5), new char[]{'|'});
				}
				else if ((Data.gd.baseData.sce_ind_flg[sd.id] & 4096UL) > 0UL)
				{
					list2 = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 48, 1), new char[]{'|'});
				}
				else
				{
					list2 = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 49, 1), new char[]{'|'});
				}
				string text = list2[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				list2[0] = text;
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, (int)Data.gd.pos, list2, false, false, false, true);
			};
			// Adds 0.0005 gnos, then raises scenarioRes by 0.03 with a ceiling of 1. For example,
			// 0.99 becomes 1.02 and is clamped to 1.
			data8.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.GainGnos(ad.mainP, 0.0005f);
				GameData.character character = Data.gd.chara[ad.mainP];
				character.scenarioRes += 0.03f;
				if (character.scenarioRes > 1f)
				{
					character.scenarioRes = 1f;
				}
				Data.gd.chara[ad.mainP] = character;
			};
			data8.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U,
					50U
				}, 50002U, 0.25f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>
				{
					50002U
				}, true, true);
			};
			actions.Add(data8);

			// State-28 entry when neither the main character nor id 10 has a peopleFlg[0] bit. It
			// reserves place 25 without moving anyone and sets the 3072 field to 2048, the value
			// data9 requires.
			ScenarioContents.ActionContents dataReserve = default(ScenarioContents.ActionContents);
			dataReserve.Initialize();
			dataReserve.canPlayByState = 0x10000000UL;
			dataReserve.canPlayByActionFlg = 0x00000001UL;
			dataReserve.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFEUL;
			dataReserve.changedActionFlg = 0UL;
			dataReserve.reduceActionFlg = 0x00000001UL;
			dataReserve.forceForward = true;
			dataReserve.name = Data.sp.m_rs.GetScenarioKukulText(4, 50);
			dataReserve.needSelect = -1;
			dataReserve.priority = 30;
			dataReserve.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) > 0)
				{
					return;
				}
				if ((sd.flg & 8192) > 0)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 2048UL) > 0UL)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 4096UL) > 0UL)
				{
					return;
				}
				// Power is assigned only if both bits are clear and placeUsed[25] reads 255. With
				// either bit set, this entry stays idle and dataMeet or dataEnter applies instead.
				if ((Data.gd.peopleFlg[0] >> (int)sd.mainP & 1L) == 0L && (Data.gd.peopleFlg[0] >> Data.gd.personFromId[10] & 1L) == 0L)
				{
					if (Data.gd.placeUsed[25] < 255)
					{
						return;
					}
					ad.power = 100f;
				}
			};
			dataReserve.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				sd.flg = (ushort)(sd.flg | 32768);
				sd.flg = (ushort)(sd.flg & -1025);
				sd.flg |= 2048;
				// Writes 128 with no index bits, so dataMeet and dataEnter see placeUsed[25] below
				// 255 and stand aside.
				Data.gd.placeUsed[25] = 128;
				Data.gd.forwardNext = true;
			};
			dataReserve.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			dataReserve.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			};
			actions.Add(dataReserve);

			// Reserve-route scene (3072 field 2048) played when the current place is 25. Its
			// DoAfter sets ind bit 2048, after which ShouldClose closes the scenario as soon as
			// the main character's peopleFlg[0] bit is clear.
			ScenarioContents.ActionContents data9 = default(ScenarioContents.ActionContents);
			data9.Initialize();
			data9.canPlayByState = 0x40000000UL;
			data9.canPlayByActionFlg = 0x00000001UL;
			data9.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFEUL;
			data9.changedActionFlg = 0x00000010UL;
			data9.reduceActionFlg = 0x00000001UL;
			data9.forceForward = false;
			data9.name = Data.sp.m_rs.GetScenarioKukulText(4, 51);
			data9.needSelect = -1;
			data9.priority = 30;
			data9.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				// Compares the whole 3072 field to 2048, so a stray 1024 bit would also exclude
				// it.
				if ((sd.flg & 3072) != 2048)
				{
					return;
				}
				// Uses baseData.place directly rather than the main character's place; the reserve
				// route never moves the main character.
				if (25 == Data.gd.baseData.place)
				{
					ad.mainP = Data.gd.personFromId[10];
					ad.targetP = sd.mainP;
					ad.power = 100f;
				}
			};
			data9.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.45f, true);
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					50001U,
					50002U
				}, 50003U, 0.3f, 0, true, true, true);
				Data.sp.WaitSec(0.4f, true);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 52, 3), new char[]{'|'});
				Data.sp.SetNormalSerifu(0, -1, 1, list, false, true, true, true);
				Data.sp.PlayBgmInScript("bgm17", 0f, 0.85f, -1, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.SetNormalClipAnim(0);
				Data.sp.WaitClipAnim(new List<uint>
				{
					0U,
					20U
				}, true);
				Data.sp.WaitSec(0.4f, true);
				Data.sp.SetNormalClipAnim(2);
				Data.sp.WaitClipAnim(new List<uint>
				{
					0U,
					20U
				}, true);
				Data.sp.WaitSec(0.4f, true);
				Data.sp.FadeBgmInScript(-1f, 0.5f, 1f, false, -1);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35U, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitSec(0.4f, false);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 53), new char[]{'|'});
				string text = list[0];
				// Fills {0} from Data.Chara[0], not from Data.Chara[chara[0].id] as other lines
				// do. The two pick the same entry only when chara[0].id is 0.
				Util.Replace(ref text, "{0}", Data.Chara[0].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(-2, 0, -1, list, true, false, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 54), new char[]{'|'});
				Data.sp.SetNormalSerifu(-2, 0, -1, list, true, true, true, true);
				Data.sp.WaitSec(0.2f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 55, 3), new char[]{'|'});
				Data.sp.SetNormalSerifu(0, -1, 1, list, true, true, true, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 3.5f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U,
					35U,
					50U
				}, 40002U, 1f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>
				{
					40002U
				}, true, true);
				Data.sp.WaitSec(0.4f, true);
				Data.gd.forwardNext = true;
			};
			// Sets sd.flg 8192, which blocks dataReserve and dataEnter, and ind bit 2048, which
			// stops dataReserve on later loops. ChangeSceOnFlg(8) then requests close.
			data9.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				sd.flg |= 8192;
				Data.gd.baseData.sce_ind_flg[sd.id] |= 2048UL;
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8U);
			};
			data9.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
			};
			actions.Add(data9);

			// State-28 entry when only the main character has a peopleFlg[0] bit and id 10's is
			// clear. The main character moves alone to place 25, and the 3072 field is set to
			// 1024, the value data10–data14 require.
			ScenarioContents.ActionContents dataEnter = default(ScenarioContents.ActionContents);
			dataEnter.Initialize();
			dataEnter.canPlayByState = 0x10000000UL;
			dataEnter.canPlayByActionFlg = 0x00000001UL;
			dataEnter.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFEUL;
			dataEnter.changedActionFlg = 0UL;
			dataEnter.reduceActionFlg = 0x00000001UL;
			dataEnter.forceForward = true;
			dataEnter.name = Data.sp.m_rs.GetScenarioKukulText(4, 56);
			dataEnter.needSelect = -1;
			dataEnter.priority = 30;
			dataEnter.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) > 0)
				{
					return;
				}
				if ((sd.flg & 8192) > 0)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 4096UL) > 0UL)
				{
					return;
				}
				// Power is assigned only with the main bit set, id 10's bit clear, placeUsed[25]
				// at 255 and the main character's place at 255. The case with only id 10's bit set
				// matches none of the three entries.
				if ((Data.gd.peopleFlg[0] >> (int)sd.mainP & 1L) > 0L && (Data.gd.peopleFlg[0] >> Data.gd.personFromId[10] & 1L) == 0L)
				{
					if (Data.gd.placeUsed[25] < 255)
					{
						return;
					}
					if (Data.gd.chara[sd.mainP].place < 255)
					{
						return;
					}
					ad.power = 100f;
				}
			};
			dataEnter.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Sets 32768 and 1024 and clears 2048, so the field reads exactly 1024 whatever an
				// earlier loop left there.
				sd.flg = (ushort)(sd.flg | 32768);
				sd.flg |= 1024;
				sd.flg = (ushort)(sd.flg & -2049);
				Data.gd.peopleFlg[5] = (ushort)(Data.gd.peopleFlg[5] | 1 << (int)sd.mainP);
				GameData.character character = Data.gd.chara[sd.mainP];
				character.place = 25;
				Data.gd.chara[sd.mainP] = character;
				// Same encoding as dataMeet: the main index with bit 128. Index 11, for example,
				// gives 139.
				Data.gd.placeUsed[25] = (byte)(sd.mainP | 128);
				Data.gd.forwardNext = true;
			};
			dataEnter.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			dataEnter.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			};
			actions.Add(dataEnter);

			// Opening scene of the solo route (3072 field 1024, action flag 1 changed to 2). It
			// leaves action flag 2 set for data11 or data12 to follow.
			ScenarioContents.ActionContents data10 = default(ScenarioContents.ActionContents);
			data10.Initialize();
			data10.canPlayByState = 0x40000000UL;
			data10.canPlayByActionFlg = 0x00000001UL;
			data10.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFEUL;
			data10.changedActionFlg = 0x00000002UL;
			data10.reduceActionFlg = 0x00000001UL;
			data10.forceForward = false;
			data10.name = Data.sp.m_rs.GetScenarioKukulText(4, 57);
			data10.needSelect = -1;
			data10.priority = 30;
			data10.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				// Requires exactly 1024 in the 3072 field, the value dataEnter leaves.
				if ((sd.flg & 3072) != 1024)	
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.power = 100f;
				}
			};
			data10.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.45f, true);
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.ShowChara(ad.mainP, 0, 1, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0U,
					20U
				}, new Vector4(180f, 60f, 600f, 337.5f), 0f, 1f, true, null, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					50001U,
					50002U
				}, 50003U, 0.3f, 0, true, true, true);
				Data.sp.WaitSec(0.4f, true);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 58, 0), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, list, false, true, true, true);
				Data.sp.PlayBgmInScript("bgm17", 0f, 0.85f, -1, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.FadeBgmInScript(-1f, 0.45f, 1f, false, -1);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35U, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitSec(0.4f, false);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 59), new char[]{'|'});
				string text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[0].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(-2, -1, -1, list, true, false, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 60), new char[]{'|'});
				Data.sp.SetNormalSerifu(-2, -1, -1, list, true, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 61, 5), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 62), new char[]{'|'});
				Data.sp.SetNormalSerifu(-2, (int)ad.mainP, -1, list, true, false, true, true);
				Data.sp.FadeBgmInScript(-1f, 0.85f, 1.6f, false, -1);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 63, 0), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 64, 0), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, list, true, true, true, true);
				// Removes screen 35, which was added at 1368 for the message lines, before the
				// last line.
				Data.sp.RemoveScreenInScript(35U);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 65), new char[]{'|'});
				Data.sp.SetNormalSerifu(-2, (int)ad.mainP, -1, list, false, false, true, true);
			};
			data10.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			data10.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			actions.Add(data10);

			// Solo-route ending when the main character or chara[0] holds y_Jinro (action flag 2
			// changed to 0xFFFF, no reduction). data12 requires both to lack that role, so exactly
			// one of the two can pass its role test.
			ScenarioContents.ActionContents data11 = default(ScenarioContents.ActionContents);
			data11.Initialize();
			data11.canPlayByActionFlg = 0x00000002UL;
			data11.canPlayByState = 0x40000000UL;
			data11.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFDUL;
			data11.changedActionFlg = 0x0000FFFFUL;
			data11.reduceActionFlg = 0UL;
			data11.forceForward = false;
			data11.name = Data.sp.m_rs.GetScenarioKukulText(4, 66);
			data11.needSelect = -1;
			data11.priority = 30;
			data11.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 3072) != 1024)
				{
					return;
				}
				// Power stays at 1 here, against data12's 100. Since the role tests are exclusive,
				// the two never compete.
				if ((Data.gd.chara[sd.mainP].i_yaku == Setting.Yakuwari.y_Jinro || Data.gd.chara[0].i_yaku == Setting.Yakuwari.y_Jinro)
					&& Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.power = 1f;
					return;
				}
			};
			data11.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 67, 5), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, list, true, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0.4f, 1f, false, -1);
				if (Data.gd.chara[(int)ad.mainP].i_yaku == Setting.Yakuwari.y_Jinro)
				{
					list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 68, 3), new char[]{'|'});
				}
				else
				{
					list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 69, 3), new char[]{'|'});
					string text = list[0];
					Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
					list[0] = text;
				}
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 70, 0), new char[]{'|'});
				string text2 = list[0];
				Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text2;
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 3.5f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U,
					50U
				}, 40002U, 1f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitSec(0.75f, true);
				// allFlg bit 8 on the main character is tested when DoIt runs. It is set later,
				// inside the queued delegate, so the reward applies once per character.
				if ((Data.gd.chara[(int)ad.mainP].allFlg & 8UL) == 0UL)
				{
					// ad is a ref parameter, and C# does not let an anonymous method capture one,
					// so the index is copied into a local the queued delegate can close over.
					int mainP = (int)ad.mainP;
					Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
					{
						GameData.character character = Data.gd.chara[mainP];
						character.allFlg |= 8UL;
						Data.gd.chara[mainP] = character;
						Data.gd.CalGnos(mainP);
						return true;
					}, (float e) => true, false));
					Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioKukulText(4, 71), 45002U, 0, true);
					// gainExp is increased when DoIt runs. The allFlg bit and CalGnos happen
					// later, when the queue reaches the delegate.
					Data.gd.baseData.gainExp += 50U;
				}
				Data.sp.WaitFade(new List<uint>
				{
					40002U
				}, true, true);
				Data.sp.WaitSec(0.4f, true);
				Data.gd.forwardNext = true;
			};
			// Sets sd.flg 8192 and ind bit 1024. The 1024 bit lets CanOpen keep the scenario
			// closed in later y_Jinro games. ChangeSceOnFlg(8) then requests close.
			data11.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				sd.flg |= 8192;
				Data.gd.baseData.sce_ind_flg[sd.id] |= 1024UL;
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8U);
			};
			data11.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
			};
			actions.Add(data11);

			// Solo-route branch when neither side holds y_Jinro (action flag 2 changed to 4). It
			// loads texture p11a for the next scene and leaves it loaded for data14 to release.
			ScenarioContents.ActionContents data12 = default(ScenarioContents.ActionContents);
			data12.Initialize();
			data12.canPlayByState = 0x40000000UL;
			data12.canPlayByActionFlg = 0x00000002UL;
			data12.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFDUL;
			data12.changedActionFlg = 0x00000004UL;
			data12.reduceActionFlg = 0UL;
			data12.forceForward = false;
			data12.name = Data.sp.m_rs.GetScenarioKukulText(4, 72);
			data12.needSelect = -1;
			data12.priority = 30;
			data12.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 3072) != 1024)
				{
					return;
				}
				// All three must hold: same place, and no y_Jinro on either side. This is the
				// exact complement of data11's role test.
				if(Data.gd.chara[sd.mainP].place == Data.gd.baseData.place && Data.gd.chara[sd.mainP].i_yaku != Setting.Yakuwari.y_Jinro && Data.gd.chara[0].i_yaku != Setting.Yakuwari.y_Jinro)
				{
					ad.mainP = sd.mainP;
					ad.power = 100f;
					return;
				}
			};
			data12.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 73, 5), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 74), new char[]{'|'});
				Data.sp.SetNormalSerifu(-2, (int)ad.mainP, -1, list, true, false, true, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.4f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.LoadPlace(31, false);
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.LoadTexture("p11a");
				Data.sp.WaitSec(0.6f, true);
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					// Character slot 11 is given the p11a texture inside the queued step, after
					// the BG and Chara screens exist.
					Data.sp.ChangeCharaTexture(11U, "p11a", 10U, 20U, true);
					Data.sp.SetColorScreen(255U, 30U, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.ShowChara(ad.mainP, 0, 1, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0U,
					20U
				}, new Vector4(180f, 60f, 600f, 337.5f), 0f, 1f, true, null, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.4f, 0, true, true, true);
				Data.sp.WaitSec(0.4f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 75, 0), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, false, true, true, true);
				Data.sp.PlayBgmInScript("bgm03", 0f, 0.85f, -1, true);
			};
			data12.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			data12.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			actions.Add(data12);

			// Optional exchange in the solo route (action flag 4 changed to 8). It is offered as a
			// choice through canPlayUser and needSelect 0 rather than by power.
			ScenarioContents.ActionContents data13 = default(ScenarioContents.ActionContents);
			data13.Initialize();
			data13.canPlayByState = 0x40000000UL;
			data13.canPlayByActionFlg = 0x00000004UL;
			data13.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFF9UL;
			data13.changedActionFlg = 0x00000008UL;
			data13.reduceActionFlg = 0UL;
			data13.forceForward = false;
			data13.name = Data.sp.m_rs.GetScenarioKukulText(4, 76);
			data13.needSelect = 0;
			data13.priority = 30;
			data13.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 3072) != 1024)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					// Only targetP is assigned. DoIt speaks as index 0 toward targetP and then as
					// targetP toward index 0.
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
					return;
				}
			};
			data13.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 77, 5), new char[]{'|'});
				Data.sp.SetNormalSerifu(0, (int)ad.targetP, 1, list, true, false, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 78, 7), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, false, false, false, true);
			};
			// Records memory event 12/2/7, which data14 also registers.
			data13.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(12, 2, 7, true);
			};
			data13.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			actions.Add(data13);

			// Solo-route ending (action flag 4 changed to 0x100). It grants a reward once per
			// character, raises love, and sets ind bits 4096 and 2048, on which data15 and
			// ShouldClose depend.
			ScenarioContents.ActionContents data14 = default(ScenarioContents.ActionContents);
			data14.Initialize();
			data14.canPlayByState = 0x40000000UL;
			data14.canPlayByActionFlg = 0x00000004UL;
			// ~0x0E leaves bits 1 to 3 allowed. So it can follow data12 directly or follow data13,
			// whose changedActionFlg is 8.
			data14.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFF1UL;
			data14.changedActionFlg = 0x00000100UL;
			data14.reduceActionFlg = 0UL;
			data14.forceForward = false;
			data14.name = Data.sp.m_rs.GetScenarioKukulText(4, 79);
			data14.needSelect = -1;
			data14.priority = 30;
			data14.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 3072) != 1024)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.power = 1f;
					return;
				}
			};
			data14.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list;
				if ((Data.gd.actionFlg & 8UL) == 0UL)
				{
					list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 80, 7), new char[]{'|'});
					Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
				}
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 81, 2), new char[]{'|'});
				string text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 82, 5), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 3.5f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U,
					50U
				}, 40002U, 1f, 0, false, true, true);
				Data.sp.UnloadPlace();
				// Releases p11a, which data12 loaded, after the place is unloaded.
				Data.sp.UnloadTexture("p11a");
				Data.sp.WaitSec(0.75f, true);
				if ((Data.gd.chara[(int)ad.mainP].allFlg & 8UL) == 0UL)
				{
					int mainP = (int)ad.mainP;
					Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
					{
						GameData.character character = Data.gd.chara[mainP];
						character.allFlg |= 8UL;
						Data.gd.chara[mainP] = character;
						Data.gd.CalGnos(mainP);
						return true;
					}, (float e) => true, false));
					Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioKukulText(4, 83), 45002U, 0, true);
					Data.gd.baseData.gainExp += 50U;
				}
				Data.sp.WaitFade(new List<uint>
				{
					40002U
				}, true, true);
				Data.sp.WaitSec(0.4f, true);
				Data.gd.forwardNext = true;
			};
			// Registers memory events 12/2/5 and 12/2/7, adds 0.1 love from the main character
			// toward index 0, and sets sd.flg 8192 and ind bits 4096 and 2048. No ChangeSceOnFlg
			// is requested, so the scenario stays open for data15.
			data14.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(12, 2, 5, true);
				Data.gd.RegMemEvent(12, 2, 7, true);
				Data.gd.ChangeLove(ad.mainP, 0, 0.1f);
				sd.flg |= 8192;
				Data.gd.baseData.sce_ind_flg[sd.id] |= 4096UL;
				Data.gd.baseData.sce_ind_flg[sd.id] |= 2048UL;
			};
			data14.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
			};
			actions.Add(data14);

			// Ending trigger in states 32 and 33 with priority 9800. When its condition holds, it
			// moves the game to state 26, where data16 plays.
			ScenarioContents.ActionContents data15 = default(ScenarioContents.ActionContents);
			data15.Initialize();
			// 0x300000000 is bits 32 and 33. ShouldClose keeps the scenario open in those states
			// only while this same condition holds.
			data15.canPlayByState = 0x300000000UL;
			data15.canPlayByActionFlg = 0x00000001UL;
			data15.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFEUL;
			data15.changedActionFlg = 0x00000002UL;
			data15.reduceActionFlg = 0x00000001UL;
			data15.forceForward = true;
			data15.name = Data.sp.m_rs.GetScenarioKukulText(4, 84);
			data15.needSelect = -1;
			data15.priority = 9800;
			data15.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				// Accepts CheckEnd results 2 and 5, or 6 when the main character is y_Fox; any
				// other result returns.
				int num = Jinro.CheckEnd();
				if (num != 2 && num != 5 && (num != 6 || Data.gd.chara[sd.mainP].i_yaku != Setting.Yakuwari.y_Fox))
				{
					return;
				}
				// Mirrors ShouldClose's keep-open test term for term. A change to one must be made
				// to the other, or the scenario closes before this fires, or stays open when this
				// cannot.
				if (Data.gd.actionsDid.Count == 0 
					&& (Data.gd.peopleFlg[0] & 1) > 0 && (Data.gd.peopleFlg[0] & (1 << (int)sd.mainP)) > 0 && (Data.gd.peopleFlg[0] & (1 << Data.gd.personFromId[10])) == 0
					&& (Data.gd.baseData.sce_ind_flg[sd.id] & 4096UL) > 0UL)
				{
					ad.power = 1f;
				}
			};
			data15.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			};
			data15.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			// State 26 is bit 26, data16's canPlayByState.
			data15.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState(26, ref sd);
				Data.gd.forwardNext = true;
			};
			actions.Add(data15);


			// Ending scene in state 26 with priority 10000. It requires sd.flg bit 32 and phase 0.
			// The scene chooses lines by y_Fox role and sets an allFlg bit on id 14, and the
			// action finishes in state 35, inside shouldCloseByState.
			ScenarioContents.ActionContents data16 = default(ScenarioContents.ActionContents);
			data16.Initialize();
			data16.canPlayByState = 0x0000000004000000UL;
			data16.canPlayByActionFlg = 0x00000001UL;
			data16.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFEUL;
			data16.changedActionFlg = 0x00000100UL;
			data16.reduceActionFlg = 0x00000001UL;
			data16.forceForward = true;
			data16.name = Data.sp.m_rs.GetScenarioKukulText(4, 85);
			data16.needSelect = -1;
			data16.priority = 10000;
			data16.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The same sd.flg bit 32 gate as the day-1 talks, plus phase 0.
				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.mainP = sd.mainP;
				ad.power = 1f;
			};
			data16.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.PlaySeInScript("se_square", 1f);
				Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioKukulText(4, 86), 1, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => true,
					delegate (float e)
					{
						return Data.sp.GetSelect(0) >= 0;
					}, false));
				Data.sp.WaitSec(0.4f, true);
				Data.sp.LoadPlace(25, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetColorScreen(uint.MaxValue, 50001U, -1);
					Data.sp.SetScreen(Setting.Screen.s_PlaceName, 50002U, true, false, -1);
					Data.sp.m_sb[50001U].SetFade(0.3f, 1f, 0, 0f, -1, false);
					Data.sp.m_sb[50002U].SetFade(0.3f, 1f, 0, 0f, -1, false);
					return true;
				}, (float e) => true, false));
				Data.sp.WaitFade(new List<uint>
				{
					50001U,
					50002U
				}, false, true);
				Data.sp.WaitLoad();
				Data.sp.WaitSec(0.6f, false);
				Data.sp.StopAllSeInScript();
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
					Data.sp.m_sb[50001U].SetFade(0.3f, 0f, 0, -1f, -1, false);
					Data.sp.m_sb[50002U].SetFade(0.3f, 0f, 0, -1f, -1, false);
					return true;
				}, (float e) => true, false));
				Data.sp.ShowChara(ad.mainP, 0, 2, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0U,
					20U
				}, new Vector4(360f, 60f, 600f, 337.5f), 0f, 1f, true, null, true);
				Data.sp.WaitFade(new List<uint>
				{
					50001U,
					50002U
				}, true, true);
				Data.sp.WaitSec(0.2f, true);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 87), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 2, list, false, true, true, true);
				Data.sp.PlayBgmInScript("bgm03", 0f, 0.85f, -1, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.FadeBgmInScript(-1f, 0.85f, 1f, false, -1);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35U, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitSec(0.4f, false);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 88), new char[]{'|'});
				Data.sp.SetNormalSerifu(-2, (int)ad.mainP, -1, list, true, false, true, true);
				if (Data.gd.chara[(int)ad.mainP].i_yaku == Setting.Yakuwari.y_Fox || Data.gd.chara[0].i_yaku == Setting.Yakuwari.y_Fox)
				{
					list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 89, 0), new char[]{'|'});
				}
				else
				{
					list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 90, 0), new char[]{'|'});
				}
				string text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[0].name);
				list[0] = text;
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 2, list, true, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0.45f, 2.5f, false, -1);
				Data.sp.LoadSound("G_se_switch_door_03");
				Data.sp.SetClipAnim(new List<uint>
				{
					0U,
					20U
				}, new Vector4(0f, 270f, 480f, 270f), 0.8f, -2.5f, true, null, true);
				Data.sp.WaitLoad();
				Data.sp.WaitSec(0.25f, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U,
					35U
				}, 30U, 0.4f, 0, true, true, true);
				Data.sp.PlaySeInScript("G_se_switch_door_03", 1f);
				Data.sp.LoadSound("se_fuku_03");
				Data.sp.WaitSec(0.4f, true);
				Data.sp.WaitLoad();
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 91), new char[]{'|'});
				Data.sp.SetNormalSerifu(0, -1, -1, list, true, true, true, false);
				Data.sp.PlaySeInScript("se_fuku_03", 0.6f);
				Data.sp.WaitSec(0.4f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 92), new char[]{'|'});
				Data.sp.SetNormalSerifu(0, -1, -1, list, true, true, true, false);
				Data.sp.PlaySeInScript("G_se_switch_door_03", 0.4f);
				Data.sp.WaitSec(0.4f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 93), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, -1, list, true, true, true, false);
				Data.sp.WaitSec(0.4f, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 4f, true, -1);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 94), new char[]{'|'});
				Data.sp.SetNormalSerifu(0, -1, -1, list, true, true, true, false);
				Data.sp.LoadTexture("ivep14_04_1");
				Data.sp.WaitSec(0.4f, true);
				Data.sp.WaitLoad();
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 95), new char[]{'|'});
				string text2 = list[0];
				Util.Replace(ref text2, "{0}", Data.Chara[0].name);
				list[0] = text2;
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, -1, list, false, true, true, false);
				Data.sp.WaitText(50U, "test", false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, true, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform,
						0U, "ivep14_04_1", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.SetColorScreen(255U, 30U, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.6f, 6, true, true, true);
				Data.sp.PlayBgmInScript("bgm21", 0f, 0.55f, -1, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.LoadTexture("ivep14_04_2");
				Data.sp.WaitSec(0.4f, true);
				Data.sp.WaitLoad();
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 96), new char[]{'|'});
				Data.sp.SetNormalSerifu(0, -1, -1, list, true, true, true, false);
				Data.sp.WaitSec(0.6f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 97), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, -1, list, true, true, true, false);
				Data.sp.PlaySeInScript("G_se_switch_door_03", 0.4f);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 30U, 0.3f, 0, true, true, true);
				Data.sp.UnloadTexture("ivep14_04_1");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, true, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform,
						0U, "ivep14_04_2", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.SetColorScreen(255U, 30U, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.FadeBgmInScript(-1f, 1f, 1.2f, false, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.8f, 0, true, true, true);
				Data.sp.WaitSec(0.6f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 98), new char[]{'|'});
				Data.sp.SetNormalSerifu(0, -1, -1, list, true, true, true, false);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 99), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, -1, list, true, true, true, false);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 100), new char[]{'|'});
				Data.sp.SetNormalSerifu(0, -1, -1, list, true, true, true, false);
				Data.sp.FadeBgmInScript(-1f, 0.65f, 2f, false, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 30U, 0.8f, 0, true, true, true);
				Data.sp.UnloadTexture("ivep14_04_2");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetColorScreen(255U, 30U, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.ShowChara(ad.mainP, 5, 1, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0U,
					20U
				}, new Vector4(180f, 60f, 600f, 337.5f), 0f, 1f, true, null, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.4f, 0, true, true, true);
				Data.sp.WaitSec(0.2f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 101), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, -1, list, true, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 102, 0), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, list, true, true, false, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 0.4f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.2f, 4, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.LoadTexture("ivep14_04_3");
				Data.sp.WaitLoad();
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, true, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform,
						0U, "ivep14_04_3", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.SetColorScreen(255U, 30U, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.2f, 4, true, true, true);
				Data.sp.WaitSec(1f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioKukulText(4, 103), new char[]{'|'});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, -1, list, true, true, true, false);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.StopAllSeInScript();
				Data.sp.UnloadSound("G_se_switch_door_03");
				Data.sp.UnloadSound("se_fuku_03");
				// The ref parameter ad cannot be captured by the queued delegate, so its index is
				// copied into a local.
				int mainP = (int)ad.mainP;
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					// Sets allFlg bit 16 on the character at personFromId[14] but runs CalGnos for
					// the main character. Both happen when the queue reaches this step.
					GameData.character character = Data.gd.chara[Data.gd.personFromId[14]];
					character.allFlg |= 16UL;
					Data.gd.chara[Data.gd.personFromId[14]] = character;
					Data.gd.CalGnos(mainP);
					return true;
				}, (float e) => true, false));
				Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioKukulText(4, 104), 45002U, 0, true);
				// Adds 200 exp when DoIt runs, before the queued flag update.
				Data.gd.baseData.gainExp += 200U;
				Data.sp.WaitSec(0.4f, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					50U
				}, 30U, 0.8f, 0, true, true, true);
				Data.sp.UnloadTexture("ivep14_04_3");
				Data.sp.WaitSec(0.4f, true);
				Data.sp.PlaySeInScript("se_square", 1f);
				Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioKukulText(4, 105), 1, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => true,
					delegate (float e)
					{
						return Data.sp.GetSelect(0) >= 0;
					}, false));
				Data.sp.WaitSec(0.2f, true);
				Data.gd.forwardNext = true;
			};
			// Registers memory events 45/1, 45/2 and 45/3, continuing data4's 45/0, then calls
			// ChangeSceOnFlg with 24 (8 | 16).
			data16.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(45, 1, 0, false);
				Data.gd.RegMemEvent(45, 2, 0, false);
				Data.gd.RegMemEvent(45, 3, 0, false);
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 24U);
			};
			// Moves to state 35, the lowest state in shouldCloseByState's mask.
			data16.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState(35);
				Data.gd.forwardNext = true;
			};
			actions.Add(data16);
		}
	}
}
