/*
 * Runs a chain of actions for a scenario tied to the characters at personFromId[4] and
 * personFromId[5], with progress kept in flag bits. CanOpen and GetRate decide whether and how
 * strongly the scenario can start. CalcBias pins relationship bounds while it runs, and Close
 * clears the buf[13] mark that CalcBias sets. SetParam appends ordered ActionContents whose
 * SelectUser delegates test bits in sd.flg and in baseData.sce_ind_flg[id], while their DoIt and
 * DoAfter delegates set those bits, so each finished step opens the next. DoIt bodies mostly stage
 * dialogue, fades, sound and memory events through Data.sp and Data.gd.
 */
using System;
using System.Collections.Generic;
using coreSystem;
using static coreSystem.ScriptParser;
using gnosia;
using setting;
using UnityEngine;
using util;

namespace gnosia
{
	/// <summary>
	/// Each override reads or writes the shared GameData. Stage order comes from the bits the
	/// actions set and test, not from the order of the actions list.
	/// </summary>
	public class Stella1Scenario : ScenarioContents
	{
		/// <summary>
		/// Every check must pass: the base gates, both ids present, bit 32 in person 5's allFlg, a
		/// non-negative friend value from person 5 toward person 4, a role for person 5 among three
		/// values, and the pairwise trust test. Any single failure returns false.
		/// </summary>
		public override bool CanOpen(ref GameData gd)
		{

			if (!base.CanOpen(ref gd))
			{
				return false;
			}
			// A negative entry means the id has no index in this game. Both values index gd.chara
			// below, so they are rejected before any use.
			if (gd.personFromId[4] < 0 || gd.personFromId[5] < 0)
			{
				return false;
			}
			// Only person 5's allFlg is tested here. Person 4's flags play no part in this gate.
			if ((gd.chara[gd.personFromId[5]].allFlg & 32UL) <= 0UL)
			{
				return false;
			}
			// This check reads Data.gd rather than the gd parameter. The threshold is strict: a
			// friend value of exactly 0 still passes.
			if (Data.gd.GetFriend(gd.personFromId[5], gd.personFromId[4]) < 0f)
			{
				return false;
			}
			// Once sce_ind_flg bit 4096 is set for this scenario (item17's DoAfter sets it), the
			// scenario no longer opens while person 4's i_yaku is 6 or more.
			if ((gd.baseData.sce_ind_flg[this.id] & 4096UL) > 0UL && (int)gd.chara[gd.personFromId[4]].i_yaku >= 6)
			{
				return false;
			}
			// Only y_Murabito, y_Kari or y_Lover for person 5 reaches the pairwise test. Any other
			// role falls through to the final false.
			if (gd.chara[gd.personFromId[5]].i_yaku == Setting.Yakuwari.y_Murabito || gd.chara[gd.personFromId[5]].i_yaku == Setting.Yakuwari.y_Kari || gd.chara[gd.personFromId[5]].i_yaku == Setting.Yakuwari.y_Lover)
			{
				// Builds a member mask from bit 0 plus the bits for persons 4 and 5. For example,
				// indexes 2 and 7 give 1 | 4 | 128 = 133.
				ushort num = 1;
				num |= (ushort)(1L << gd.personFromId[4]);
				num |= (ushort)(1L << gd.personFromId[5]);
				// The equality requires every member to be set in peopleFlg[0], so a partial
				// overlap fails. Also, no member may be set in peopleFlg[9].
				if ((num & gd.peopleFlg[0]) == num && (num & gd.peopleFlg[9]) == 0)
				{
					// The double loop visits each ordered pair (i, j) of distinct members, so both
					// directions are tested. Three distinct members give six pairs, and each pair
					// needs p_rate above 0 and p_trust of at least 0.45.
					for (int i = 0; i < gd.baseData.totalNum; i++)
					{
						if ((num & 1 << i) > 0)
						{
							for (int j = 0; j < gd.baseData.totalNum; j++)
							{
								if ((num & 1 << j) > 0 && i != j)
								{
									if (gd.chara[i].p_rate[j] <= 0f)
									{
										return false;
									}
									if (gd.chara[i].p_trust[j] < 0.45f)
									{
										return false;
									}
								}
							}
						}
					}
					// This line is reached only when every ordered pair passed both thresholds.
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Closes when the base rule asks for it, or when mainP has left peopleFlg[0]. The shift
		/// moves mainP's bit to position 0 before masking.
		/// </summary>
		public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
		{

			if (base.ShouldClose(ref gd, ref sd))
			{
				return true;
			}
			if ((gd.peopleFlg[0] >> (int)sd.mainP & 1L) == 0L)
			{
				return true;
			}
			return false;
		}
		public override bool Open(ref GameData gd)
		{

			return base.Open(ref gd);
		}
		/// <summary>
		/// Undoes CalcBias's mark by clearing the targetP bit in mainP's buf[13]. The character is
		/// read into a local, changed and stored back before the base close runs. For example,
		/// buf[13] = 0b1010 with targetP 3 becomes 0b0010.
		/// </summary>
		public override void Close(ref GameData gd, ref GameData.scenarioData sd)
		{

			GameData.character character = gd.chara[(int)sd.mainP];
			character.buf[13] = (ushort)((int)character.buf[13] & ~(1 << (int)sd.targetP));
			gd.chara[(int)sd.mainP] = character;
			base.Close(ref gd, ref sd);
		}
		public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
		{

		}
		public override void CalcBiasAllGame(ref GameData gd)
		{
		}
		/// <summary>
		/// Acts only while sd.flg bit 1 is set. It pins targetP's minimum trust and love toward
		/// mainP at 1 and marks targetP in mainP's buf[13].
		/// </summary>
		public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
		{

			if ((sd.flg & 1) > 0)
			{
				gd.b_trust_min[(int)sd.targetP][(int)sd.mainP] = 1f;
				gd.b_love_min[(int)sd.targetP][(int)sd.mainP] = 1f;
				GameData.character character = gd.chara[(int)sd.mainP];
				character.buf[13] |= (ushort)(1 << (int)sd.targetP);
				gd.chara[(int)sd.mainP] = character;
				// 1536 is 512 | 1024. The first action's DoAfter sets 512 and item4's sets 1024,
				// so these trust caps apply only until one of those actions has finished.
				if ((sd.flg & 1536) == 0)
				{
					// Each cap of 0.1 applies only when that id has an index in this game, because
					// a negative value would be an invalid array index.
					if (gd.personFromId[8] >= 0)
					{
						gd.b_trust_max[(int)sd.targetP][gd.personFromId[8]] = 0.1f;
					}
					if (gd.personFromId[13] >= 0)
					{
						gd.b_trust_max[(int)sd.targetP][gd.personFromId[13]] = 0.1f;
					}
				}
			}
		}
		/// <summary>
		/// Ignores mainNum and tgtNum. It maps person 5's friend value toward person 4 linearly:
		/// 0.5 gives 0.75, 0 gives 0.5, and -1 gives 0.
		/// </summary>
		public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
		{

			return (1f + Data.gd.GetFriend((int)gd.personFromId[5], (int)gd.personFromId[4])) * 0.5f;
		}
		/// <summary>
		/// The weight is 4 while sce_ind_flg bit 1 is clear. With bit 1 set, it becomes 5 when bit
		/// 4096 is also set and 1 otherwise.
		/// </summary>
		public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
		{

			float num = 4f;
			if ((1UL & gd.baseData.sce_ind_flg[this.id]) > 0UL)
			{
				if ((4096UL & gd.baseData.sce_ind_flg[this.id]) > 0UL)
				{
					num += 1f;
				}
				else
				{
					num -= 3f;
				}
			}
			return num;
		}
		/// <summary>
		/// Sets the scenario's gate masks and then appends 21 ActionContents to actions. The second
		/// argument of GetScenarioStellaText runs from 0 to 79 in order through these actions, so
		/// adding or moving text shifts later indexes.
		/// </summary>
		public override void SetParam(int sid)
		{

			this.id = sid;
			this.priority = -10000;
			this.reduceHarapeko = 1f;
			this.eatMain = 0.35f;
			this.eatTgt = 0.25f;
			this.canOpenByAllFlg = 8388608UL;
			this.canOpenBySceFlg = 0UL;
			this.canOpenByIndFlg = 0UL;
			this.canOpenByState = 16UL;
			this.canNotOpenByAllFlg = 0UL;
			this.canNotOpenBySceFlg = 16384UL;
			this.canNotOpenByIndFlg = 2UL;
			this.shouldCloseByAllFlg = 0UL;
			this.shouldCloseBySceFlg = 0UL;
			this.shouldCloseByIndFlg = 0UL;
			this.shouldCloseByState = 18446744039349813248UL;
			this.shouldCloseBySceOnFlg = 8UL;
			this.openSceOnFlg = 1U;
			this.selMainFlg = 32U;
			this.selTgtFlg = 16U;
			// Each of these lists holds the single value 0.
			this.peopleMainFlg = new List<int>();
			this.peopleMainFlg.Add(0);
			this.peopleTgtFlg = new List<int>();
			this.peopleTgtFlg.Add(0);
			// First action: a character reacts to the action that has just finished. It is picked
			// only when that action was aimed at sd.targetP and sd.mainP is still free to respond.
			// The command name stays hidden, and needSelect is -1.
			ScenarioContents.ActionContents item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 768UL;
			item.canPlayByActionFlg = 2UL;
			item.canNotPlayByActionFlg = 8718968878589280249UL;
			item.changedActionFlg = 12UL;
			item.reduceActionFlg = 0UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioStellaText(0, 0, -1);
			item.shoudShowCommandName = false;
			item.needSelect = -1;
			// Each SelectUser below returns early without writing power when a gate fails. Only a
			// pass writes power together with mainP, and targetP or canPlayUser.
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				// Stops when mainP's scenarioFlg bit 1 is set, which this action's DoIt and
				// item4's DoIt both set. It also stops once sd.flg holds 512 or 1024, so this
				// action stops passing after its own DoAfter.
				if ((Data.gd.chara[(int)sd.mainP].scenarioFlg & 1) > 0)
				{
					return;
				}
				if ((sd.flg & 1536) > 0)
				{
					return;
				}
				// The local mainP is the actor of the finished action, not sd.mainP. targetP and
				// tuizuiP are copied into ad from the same record.
				int mainP = (int)Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				// Continues only if the finished action was aimed at this scenario's target.
				if (ad.targetP != sd.targetP)
				{
					return;
				}
				// Candidates are the people in peopleFlg[0], minus those in peopleFlg[6] or
				// peopleFlg[9], minus the target of the finished action.
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9] & (long)(~(long)(1 << (int)Data.gd.actionsDid[Data.gd.doFinishNum].targetP)));
				// When the finished action already has a counterP, the candidate set shrinks to
				// that one index. For example, counterP 4 leaves at most bit 4.
				if (Data.gd.actionsDid[Data.gd.doFinishNum].counterP >= 0)
				{
					ad.canPlayUser = (ushort)((int)ad.canPlayUser & 1 << (int)Data.gd.actionsDid[Data.gd.doFinishNum].counterP);
				}
				// When peopleFlg[1] has two or fewer members, those members are removed from the
				// candidates as well.
				if (Util.Count16(Data.gd.peopleFlg[1]) <= 2)
				{
					ad.canPlayUser = (ushort)((int)ad.canPlayUser & ~Data.gd.peopleFlg[1]);
				}
				// Only sd.mainP is scored below, so it must have survived every filter above.
				if ((ad.canPlayUser & 1 << (int)sd.mainP) == 0)
				{
					return;
				}
				if ((Data.gd.peopleFlg[9] & 1 << (int)sd.targetP) > 0)
				{
					return;
				}
				// Relationship gate, repeated in item4: mainP's inside trust toward targetP must
				// be above 0 and its friend value at least 0.25.
				if (Data.gd.GetInsideTrust((int)sd.mainP, (int)sd.targetP, false) <= 0f || Data.gd.GetFriend((int)sd.mainP, (int)sd.targetP) < 0.25f)
				{
					return;
				}
				int type = (int)Data.gd.actionsDid[Data.gd.doFinishNum].type;
				float num = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
				if (num < 0f)
				{
					num = 0f;
				}
				if ((Data.gd.actionFlg & 9223372036854775808UL) > 0UL)
				{
					num = 0f;
				}
				num = 0f;
				List<ScenarioContents.SelPlayerData> list = new List<ScenarioContents.SelPlayerData>();
				int index = 0;
				float num2 = 0f;
				int num3 = (int)sd.mainP;
				// num5 starts at 0.75 plus the finished action's cpower3. It then grows with how
				// much more sd.mainP likes targetP than the actor, and it loses num4, which is
				// GetYokushi clamped at 0.
				if ((ad.canPlayUser >> num3 & 1) > 0)
				{
					float num4 = Jinro.GetYokushi(num3, 0f) + num * 0.5f;
					if (num4 < 0f)
					{
						num4 = 0f;
					}
					float power = 0f;
					float num5 = 0.75f;
					float insideTrust = Data.gd.GetInsideTrust(num3, (int)ad.targetP, false);
					float insideTrust2 = Data.gd.GetInsideTrust(num3, mainP, false);
					num5 += Data.gd.actionsDid[Data.gd.doFinishNum].cpower3;
					// For type 0 or 1, the score uses only the friend gap. Example: cpower3 0,
					// friend 0.8 toward the target and 0.2 toward the actor, num4 0.5 gives 0.75 +
					// 0.3 - 0.5 = 0.55. With Courage, Logic and Social all at 0.5, power is 0.55 ×
					// 1000 × 0.5 = 275.
					if (type <= 1 && Data.gd.chara[num3].p_trust[(int)ad.targetP] > 0f && Data.gd.chara[num3].p_rate[(int)ad.targetP] > 0f)
					{
						num5 += (Data.gd.GetFriend(num3, (int)ad.targetP) - Data.gd.GetFriend(num3, mainP)) * 0.5f - num4;
						// Scores at or below 0.0075 add nothing, and the list can stay empty.
						if (num5 > 0.0075f)
						{
							power = num5 * 1000f * (Data.gd.GetAttr(num3, Setting.E_att.at_Courage, false) * 0.3f + Data.gd.GetAttr(num3, Setting.E_att.at_Logic, false) * 0.4f + Data.gd.GetAttr(num3, Setting.E_att.at_Social, false) * 0.3f);
							ScenarioContents.SelPlayerData selPlayerData = default(ScenarioContents.SelPlayerData);
							selPlayerData.Initialize(num3, ad.targetP, power, 0);
							list.Add(selPlayerData);
							num2 += power;
						}
					}
					else if (Data.gd.chara[num3].p_trust[(int)ad.targetP] > 0f && Data.gd.chara[num3].p_rate[(int)ad.targetP] > 0f)
					{
						// For other types, the trust gap is added as well: inside trust plus half
						// of p_trust toward the target, minus the same toward the actor. Type 3
						// loses another 0.25. The weights become Courage 0.4, Neat 0.4 and Desire
						// 0.2, and the entry is tagged type 1.
						num5 += (Data.gd.GetFriend(num3, (int)ad.targetP) - Data.gd.GetFriend(num3, mainP)) * 0.5f + (insideTrust + Data.gd.chara[num3].p_trust[(int)ad.targetP] * 0.5f - insideTrust2 - Data.gd.chara[num3].p_trust[mainP] * 0.5f) - num4;
						if (type == 3)
						{
							num5 -= 0.25f;
						}
						if (num5 > 0.0075f)
						{
							power = num5 * 1000f * (Data.gd.GetAttr(num3, Setting.E_att.at_Courage, false) * 0.4f + Data.gd.GetAttr(num3, Setting.E_att.at_Neat, false) * 0.4f + Data.gd.GetAttr(num3, Setting.E_att.at_Desire, true) * 0.2f);
							ScenarioContents.SelPlayerData selPlayerData2 = default(ScenarioContents.SelPlayerData);
							selPlayerData2.Initialize(num3, ad.targetP, power, 1);
							list.Add(selPlayerData2);
							num2 += power;
						}
					}
				}
				// An empty list means no positive score, so ad is left without power.
				if (list.Count == 0)
				{
					return;
				}
				// Roulette pick: a random value scaled by the total power is walked through the
				// list, subtracting each entry's power until it falls inside one. Only sd.mainP
				// can add an entry here, so index ends at 0.
				float num6 = Util.GetRandF() * num2;
				for (int num7 = 0; num7 < list.Count; num7++)
				{
					if (num6 < list[num7].power)
					{
						index = num7;
						break;
					}
					num6 -= list[num7].power;
				}
				// ad.power receives the summed power, not only the chosen entry's.
				ad.power = num2;
				ad.mainP = list[index].main;
				ad.targetP = list[index].tgt;
				ad.type = list[index].type;
			};
			// Marks mainP's scenarioFlg bit 1, which makes this SelectUser stop passing. It raises
			// sce on flag 2, requests a bias pass, and adds the actor to peopleFlg[6], the set the
			// candidate filter excludes. It then rewrites the finished action record and queues
			// the dialogue.
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				GameData.character character = Data.gd.chara[(int)sd.mainP];
				character.scenarioFlg |= 1;
				Data.gd.chara[(int)sd.mainP] = character;
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 2U);
				Data.gd.setBias = true;
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (ushort)(1 << (int)ad.mainP));
				float num = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
				num = 0f;
				if ((Data.gd.actionFlg & 9223372036854775808UL) > 0UL || num < 0f)
				{
					num = 0f;
				}
				if (num > 0f)
				{
					Data.gd.GainHate((int)ad.mainP, 0.15f + 0.05f * num);
				}
				else
				{
					Data.gd.GainHate((int)ad.mainP, 0.15f);
				}
				// The finished action record is copied out, adjusted below and stored back at
				// doFinishNum, so later readers see the new cpower, cpower2, cpower3 and counterP.
				GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
				// cpower3 keeps its earlier value only while that actionFlg bit is set. Otherwise
				// it restarts at 0 before this actor's charisma power is added.
				if ((Data.gd.actionFlg & 288230376151711744UL) == 0UL)
				{
					actionData.cpower3 = 0f;
				}
				actionData.cpower3 += Jinro.GetCharismaPower((int)ad.mainP, Jinro.GetHanronCharismaRate((int)ad.mainP, (int)actionData.mainP)) - num;
				// mainP's persona trust and friend value toward targetP are changed first. Then
				// targetP's inside trust and friend value toward mainP are changed by amounts
				// weighted by targetP's attributes.
				Data.gd.ChangePersonaTrust((int)ad.mainP, (int)ad.targetP, 0.2f, 0.55f, Data.gd.GetInsideTrust((int)ad.mainP, (int)ad.targetP, false), false);
				Data.gd.ChangeFriend((int)ad.mainP, (int)ad.targetP, 0.5f, false);
				// The amount passed is 0.02 + 0.075 × (0.4 Courage + 0.6 Logic). With both at 0.5,
				// that is 0.02 + 0.0375 = 0.0575.
				Data.gd.ChangeInsideTrust((int)ad.targetP, (int)ad.mainP, 0.02f + 0.075f * (Data.gd.GetAttr((int)ad.targetP, Setting.E_att.at_Courage, true) * 0.4f + Data.gd.GetAttr((int)ad.targetP, Setting.E_att.at_Logic, false) * 0.6f));
				// Likewise 0.05 + 0.1 × (0.4 Neat + 0.6 Desire). With both at 0.5, that gives 0.1.
				Data.gd.ChangeFriend((int)ad.targetP, (int)ad.mainP, 0.05f + 0.1f * (Data.gd.GetAttr((int)ad.targetP, Setting.E_att.at_Neat, false) * 0.4f + Data.gd.GetAttr((int)ad.targetP, Setting.E_att.at_Desire, false) * 0.6f), false);
				float num2 = 50f;
				// If this actor was already the record's counterP, the cover multiplier doubles
				// from 50 to 100.
				if ((int)actionData.counterP == (int)ad.mainP)
				{
					num2 = 100f;
				}
				actionData.cpower += Jinro.GetCoverLogic((int)ad.mainP, (int)ad.targetP, 1f) * num2 + 10000f;
				actionData.cpower2 += Jinro.GetCoverPerform((int)ad.mainP, (int)ad.targetP, 1f) * num2 + 10000f;
				// The actor becomes the record's counterP, which the candidate filter of later
				// reactions checks.
				actionData.counterP = ad.mainP;
				Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
				// Dialogue text is stored as one '|'-separated string and split into a list of
				// lines. The partner speaks from position (nextPos + 2) % 3: nextPos 0 gives 2,
				// and nextPos 1 gives 0.
				int nextPos = Data.gd.GetNextPos();
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 1, 2), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, nextPos, list, false, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 1f, 2f, false, -1);
				Data.sp.PlaySeInScript("se_shigemichi_01", 1f);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 2, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, (int)ad.mainP, (nextPos + 2) % 3, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 3, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, nextPos, list, false, false, false, true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Packs two values per byte: p_yaku in the high 4 bits with mainP in the low 4
				// bits, and type with targetP. For example, p_yaku 2 and mainP 3 give 0x23 = 35.
				// Both parts must stay below 16 to remain separable.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 11, (byte)((int)Data.gd.chara[(int)ad.mainP].p_yaku << 4 | (int)ad.mainP), byte.MaxValue, (byte)((int)ad.type << 4 | (int)ad.targetP));
				// Bit 512 blocks this action and the CalcBias caps from now on. It also satisfies
				// the 1536 test used by item2, item5 and later actions.
				sd.flg |= 512;
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.sp.SetNormalClipAnim(-1);
			};
			// Two diary texts are attached to this action.
			item.nissi = new List<string>();
			item.nissi.Add(Data.sp.m_rs.GetScenarioStellaText(0, 4, -1));
			item.nissi.Add(Data.sp.m_rs.GetScenarioStellaText(0, 5, -1));
			this.actions.Add(item);
			// Second action, forced forward at priority 10. It runs in phase 0 once both sd.flg
			// and sce_ind_flg hold 512 or 1024, and only if targetP died on day - 2.
			ScenarioContents.ActionContents item2 = default(ScenarioContents.ActionContents);
			item2.Initialize();
			item2.canPlayByState = 128UL;
			item2.canPlayByActionFlg = 1UL;
			item2.canNotPlayByActionFlg = 18446744073709551614UL;
			item2.changedActionFlg = 2UL;
			item2.reduceActionFlg = 0UL;
			item2.forceForward = true;
			item2.name = Data.sp.m_rs.GetScenarioStellaText(0, 6, -1);
			item2.priority = 10;
			item2.needSelect = -1;
			item2.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				if ((sd.flg & 1536) == 0)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 1536UL) == 0UL)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.type = 0;
				ad.tuizuiP = 0;
				// Builds tuizuiP as a mask of everyone whose deadList entry is day - 2, and counts
				// them in ad.type. On day 5, entries equal to 3 match.
				for (int i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					if ((int)Data.gd.baseData.deadList[i] == Data.gd.baseData.day - 2)
					{
						ad.type += 1;
						ad.tuizuiP = (ushort)((int)ad.tuizuiP | 1 << i);
					}
				}
				// power 10000 is set only when mainP is alive, is not yet in peopleFlg[6], and
				// targetP is in that mask.
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6]);
				if ((ad.canPlayUser & 1 << (int)sd.mainP) > 0 && (ad.tuizuiP & 1 << (int)sd.targetP) > 0)
				{
					ad.power = 10000f;
					ad.mainP = sd.mainP;
					ad.targetP = sd.targetP;
				}
			};
			item2.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				// Adds the actor to peopleFlg[6], so the same person is not chosen again by gates
				// that exclude that set, and adds 0.05 hate.
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (ushort)(1 << (int)ad.mainP));
				Data.gd.GainHate((int)ad.mainP, 0.05f);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 7, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, Data.gd.GetNextPos(), list, false, false, false, true);
			};
			item2.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Raises sce on flag 8, the same value item3's DoAfter raises.
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8U);
			};
			item2.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.sp.SetNormalClipAnim(-1);
			};
			this.actions.Add(item2);
			// Third action, at priority 100. It answers when the actor of the finished action is
			// sd.targetP. canPlayByActionFlg is 2, and canNotPlayByActionFlg is every bit except 1
			// and 2.
			ScenarioContents.ActionContents item3 = default(ScenarioContents.ActionContents);
			item3.Initialize();
			item3.canPlayByState = 65536UL;
			item3.canPlayByActionFlg = 2UL;
			item3.canNotPlayByActionFlg = 18446744073709551612UL;
			item3.changedActionFlg = 0UL;
			item3.reduceActionFlg = 2UL;
			item3.forceForward = false;
			item3.name = Data.sp.m_rs.GetScenarioStellaText(0, 8, -1);
			item3.priority = 100;
			item3.needSelect = -1;
			item3.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				// The candidate must be alive and outside both peopleFlg[1] and peopleFlg[6].
				// Unlike the other reactions, power is set only when the finished action's actor
				// is sd.targetP and sd.mainP is a candidate.
				ad.canPlayUser = (ushort)(~Data.gd.peopleFlg[1] & ~Data.gd.peopleFlg[6] & Data.gd.peopleFlg[0]);
				if (ad.targetP == sd.targetP && (ad.canPlayUser & 1 << (int)sd.mainP) > 0)
				{
					ad.power = 10000f;
					ad.mainP = sd.mainP;
				}
			};
			item3.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (ushort)(1 << (int)ad.mainP));
				Data.gd.GainHate((int)ad.mainP, 0.1f);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 9, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, (int)ad.targetP, Data.gd.GetNextPos(), list, false, false, false, true);
			};
			item3.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8U);
			};
			item3.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.sp.SetNormalClipAnim(-1);
			};
			this.actions.Add(item3);
			// Fourth action: another bonding step, used once sce_ind_flg bit 512 exists (set by
			// item6's DoAfter). It runs from phase 2 onward and is gated like the first action.
			ScenarioContents.ActionContents item4 = default(ScenarioContents.ActionContents);
			item4.Initialize();
			item4.canPlayByState = 768UL;
			item4.canPlayByActionFlg = 1UL;
			item4.canNotPlayByActionFlg = 8718968878589280254UL;
			item4.changedActionFlg = 4294967294UL;
			item4.reduceActionFlg = 1UL;
			item4.forceForward = false;
			item4.name = Data.sp.m_rs.GetScenarioStellaText(0, 10, -1);
			item4.shoudShowCommandName = false;
			item4.needSelect = -1;
			item4.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				// A character already marked in scenarioFlg passes only if the first action has
				// already finished in this scenario, which is indicated by sd.flg 512.
				if ((Data.gd.chara[(int)sd.mainP].scenarioFlg & 1) > 0 && (sd.flg & 512) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase <= 1)
				{
					return;
				}
				// sd.flg 1024 is set by this action's own DoAfter, so it passes at most until it
				// has run once here.
				if ((sd.flg & 1024) > 0)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 512UL) == 0UL)
				{
					return;
				}
				// After the first action, this runs only if sce_ind_flg bit 2048 is still clear.
				// This action's DoAfter sets that bit.
				if ((sd.flg & 512) > 0 && (Data.gd.baseData.sce_ind_flg[sd.id] & 2048UL) > 0UL)
				{
					return;
				}
				// Both sd.mainP and sd.targetP must be alive and outside peopleFlg[6] and
				// peopleFlg[9].
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9]);
				if ((ad.canPlayUser & 1 << (int)sd.mainP) == 0)
				{
					return;
				}
				if ((ad.canPlayUser & 1 << (int)sd.targetP) == 0)
				{
					return;
				}
				if ((Data.gd.peopleFlg[9] & 1 << (int)sd.targetP) > 0)
				{
					return;
				}
				if (Data.gd.GetInsideTrust((int)sd.mainP, (int)sd.targetP, false) <= 0f || Data.gd.GetFriend((int)sd.mainP, (int)sd.targetP) < 0.25f)
				{
					return;
				}
				// A fixed power of 1000 replaces the scored roulette used by the first action.
				ad.power = 1000f;
				ad.mainP = sd.mainP;
				ad.targetP = sd.targetP;
			};
			item4.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				GameData.character character = Data.gd.chara[(int)sd.mainP];
				character.scenarioFlg |= 1;
				Data.gd.chara[(int)sd.mainP] = character;
				// Sce on flag 2 is raised here only if the first action, which raises it too, has
				// not finished.
				if ((sd.flg & 512) == 0)
				{
					ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 2U);
				}
				Data.gd.setBias = true;
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (ushort)(1 << (int)ad.mainP));
				Data.gd.GainHate((int)ad.mainP, 0.1f);
				Data.gd.ChangeFriend((int)ad.mainP, (int)ad.targetP, 0.5f, false);
				int nextPos = Data.gd.GetNextPos();
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 11, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, (int)ad.targetP, nextPos, list, false, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 1f, false, -1);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 12, 4), new char[]
				{
					'|'
				});
				// The partner's position is (nextPos + 1) % 3, while the first action uses + 2.
				// nextPos 2 gives 0.
				Data.sp.SetNormalSerifu((int)ad.targetP, (int)ad.mainP, (nextPos + 1) % 3, list, true, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 1f, 3f, false, -1);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 13, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, (int)ad.targetP, nextPos, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 14, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, (int)ad.mainP, (nextPos + 1) % 3, list, false, false, false, true);
			};
			item4.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Uses the same byte packing as the first action's diary entry, but the last byte
				// holds only targetP.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 11, (byte)((int)Data.gd.chara[(int)ad.mainP].p_yaku << 4 | (int)ad.mainP), byte.MaxValue, (byte)ad.targetP);
				sd.flg |= 1024;
				// Setting sce_ind_flg bit 2048 lets item7 run and keeps this action from repeating
				// after the first action.
				Data.gd.baseData.sce_ind_flg[sd.id] |= 2048;
			};
			item4.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.sp.SetNormalClipAnim(-1);
			};
			item4.nissi = new List<string>();
			item4.nissi.Add(Data.sp.m_rs.GetScenarioStellaText(0, 15, -1));
			this.actions.Add(item4);
			// Fifth action, forced forward at priority 10. It moves sd.mainP to place 8 before
			// item6 runs. It requires that sd.flg has neither 32768 nor 16384, that sce_ind_flg
			// 512 is clear, and that sd.flg holds 512 or 1024.
			ScenarioContents.ActionContents item5 = default(ScenarioContents.ActionContents);
			item5.Initialize();
			item5.canPlayByState = 268435456UL;
			item5.canPlayByActionFlg = 1UL;
			item5.canNotPlayByActionFlg = 18446744073709551614UL;
			item5.changedActionFlg = 0UL;
			item5.reduceActionFlg = 1UL;
			item5.forceForward = true;
			item5.name = Data.sp.m_rs.GetScenarioStellaText(0, 16, -1);
			item5.needSelect = -1;
			item5.priority = 10;
			item5.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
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
				if ((sd.flg & 1536) == 0)
				{
					return;
				}
				// ad.mainP is written before the remaining gates, so a later failure leaves mainP
				// set but no power.
				ad.mainP = sd.mainP;
				if ((Data.gd.peopleFlg[9] & 1 << (int)sd.targetP) > 0)
				{
					return;
				}
				// The friend threshold is 0.5 here, stricter than the 0.25 used by the first and
				// fourth actions.
				if (Data.gd.GetInsideTrust((int)sd.mainP, (int)sd.targetP, false) <= 0f || Data.gd.GetFriend((int)sd.mainP, (int)sd.targetP) < 0.5f)
				{
					return;
				}
				// Applies only while targetP is alive. Both mainP's place and placeUsed[8] must be
				// 255 or more. DoIt writes mainP | 128 into placeUsed[8], which is below 255 for
				// any index under 127, so the move cannot repeat while that value stays.
				if ((Data.gd.peopleFlg[0] >> (int)sd.targetP & 1L) > 0L)
				{
					if ((int)Data.gd.chara[(int)sd.mainP].place < 255)
					{
						return;
					}
					if ((int)Data.gd.placeUsed[8] < 255)
					{
						return;
					}
					ad.power = 100f;
				}
			};
			item5.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				// Sets 32768 and clears 2048 and 4096, because -6145 is ~6144. This leaves exactly
				// the state item6 tests for.
				sd.flg = (ushort)(sd.flg | 32768);
				sd.flg = (ushort)(sd.flg & -6145);
				// Marks the moved character in peopleFlg[5].
				Data.gd.peopleFlg[5] = (ushort)(Data.gd.peopleFlg[5] | (ushort)(1 << (int)ad.mainP));
				GameData.character character = Data.gd.chara[(int)ad.mainP];
				character.place = 8;
				Data.gd.chara[(int)ad.mainP] = character;
				// The index comes from the place just written, so placeUsed[8] gets mainP with bit
				// 128 set. For example, mainP 3 gives 131.
				Data.gd.placeUsed[(int)Data.gd.chara[(int)ad.mainP].place] = (byte)((int)ad.mainP | 128);
				Data.gd.forwardNext = true;
			};
			item5.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			item5.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.gd.forwardNext = true;
			};
			this.actions.Add(item5);
			// Sixth action: plays out once mainP was moved and sd.flg has 32768 set with both 2048
			// and 4096 clear. The current baseData.place must equal mainP's place.
			ScenarioContents.ActionContents item6 = default(ScenarioContents.ActionContents);
			item6.Initialize();
			item6.canPlayByState = 1073741824UL;
			item6.canPlayByActionFlg = 1UL;
			item6.canNotPlayByActionFlg = 18446744073709551614UL;
			item6.changedActionFlg = 2UL;
			item6.reduceActionFlg = 1UL;
			item6.forceForward = false;
			item6.name = Data.sp.m_rs.GetScenarioStellaText(0, 17, -1);
			item6.needSelect = -1;
			item6.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 6144) != 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.power = 100f;
				}
			};
			item6.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Each Script takes two delegates. Here the first one switches the interface
				// screen and the second returns true at once.
				Data.sp.WaitSec(0.45f, true);
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					return true;
				}, (float elapsed) => true, true));
				// A fade from screens 50001 and 50002 into 50003 over 0.3 seconds.
				Data.sp.SetFadeScreen(new List<uint>
				{
					50001u,
					50002u
				}, 50003u, 0.3f, 0, true, true, true);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 18, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, list, true, true, true, false);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 19, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, -1, 1, list, true, true, true, false);
				Data.sp.WaitSec(0.2f, true);
				// The screen swap after this sound shows the background and character layers and
				// fills color screen 30.
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetColorScreen(255u, 30u, -1);
					return true;
				}, (float elapsed) => true, true));
				Data.sp.ShowChara((int)ad.mainP, 1, 1, 20u, false);
				Data.sp.SetFadeScreen(new List<uint>
				{
					30u
				}, 31u, 0.4f, 4, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 20, 3), new char[]
				{
					'|'
				});
				// Only the first line's "{0}" is replaced, with the name of the character whose id
				// belongs to index 0.
				string text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, list, false, true, true, true);
				// The second delegate returns true only when the "test" text area on screen 50 has
				// reached nowLine 1. Steps queued after it therefore follow the first shown line.
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					return true;
				}, delegate(float elapsed)
				{
					if (Data.sp.m_sb[50u].m_textAreaMap["test"].nowLine >= 1)
					{
						return true;
					}
					return false;
				}, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u,
					20u
				}, 30u, 0.25f, 0, false, false, true);
				// All characters on layer 20 are hidden before mainP is shown with a different
				// pose value.
				Data.sp.UnvisibleAllChara(20u, -1);
				Data.sp.ShowChara((int)ad.mainP, 4, 1, 20u, false);
				Data.sp.SetNormalClipAnim(1);
				Data.sp.WaitClipAnim(new List<uint>
				{
					0u,
					20u
				}, true);
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				Data.sp.WaitSec(0.25f, true);
				Data.sp.PlayBgmInScript("bgm02", 0f, 0.85f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 21, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 1.2f, true, -1);
				// The fade into 40002 covers screens 0, 20 and 50. UnloadPlace is queued before
				// WaitFade on the same target.
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u,
					20u,
					50u
				}, 40002u, 0.4f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>
				{
					40002u
				}, true, true);
				Data.sp.WaitSec(0.4f, true);
				// forwardNext is set at the end of DoIt. FinAtHere sets it again and changes the
				// state.
				Data.gd.forwardNext = true;
			};
			// Raises index 0's friend value with mainP by 0.25. sd.flg 16384 keeps item5 from
			// moving mainP again here, and sce_ind_flg 512 lets item4 and item7 run while blocking
			// item5 in later runs.
			item6.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeFriend((int)ad.mainP, 0, 0.25f, false);
				sd.flg = (ushort)(sd.flg | 16384);
				Data.gd.baseData.sce_ind_flg[sd.id] |= 512;
			};
			item6.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				// Goes to state 21, as item15 and item17 do after their sequences.
				Data.gd.SetState(21);
			};
			this.actions.Add(item6);
			// Seventh action: a second move of sd.mainP to place 8, forced forward at priority 10.
			// It needs sce_ind_flg bits 512 and 2048 but not 1024, sd.flg 8192 clear, and 512 or
			// 1024 in sd.flg.
			ScenarioContents.ActionContents item7 = default(ScenarioContents.ActionContents);
			item7.Initialize();
			item7.canPlayByState = 268435456UL;
			item7.canPlayByActionFlg = 1UL;
			item7.canNotPlayByActionFlg = 18446744073709551614UL;
			item7.changedActionFlg = 0UL;
			item7.reduceActionFlg = 1UL;
			item7.forceForward = true;
			item7.name = Data.sp.m_rs.GetScenarioStellaText(0, 22, -1);
			item7.needSelect = -1;
			item7.priority = 10;
			item7.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				if ((sd.flg & 32768) > 0)
				{
					return;
				}
				if ((sd.flg & 8192) > 0)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 512UL) == 0UL)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 1024UL) > 0UL)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 2048UL) == 0UL)
				{
					return;
				}
				if ((sd.flg & 1536) == 0)
				{
					return;
				}
				// As in item5, mainP is written before the gates that follow.
				ad.mainP = sd.mainP;
				if ((Data.gd.peopleFlg[9] & 1 << (int)sd.targetP) > 0)
				{
					return;
				}
				if (Data.gd.GetInsideTrust((int)sd.mainP, (int)sd.targetP, false) <= 0f || Data.gd.GetFriend((int)sd.mainP, (int)sd.targetP) < 0.5f)
				{
					return;
				}
				// Uses the same place 8 occupancy test as item5.
				if ((Data.gd.peopleFlg[0] >> (int)sd.targetP & 1L) > 0L)
				{
					if ((int)Data.gd.chara[(int)sd.mainP].place < 255)
					{
						return;
					}
					if ((int)Data.gd.placeUsed[8] < 255)
					{
						return;
					}
					ad.power = 100f;
				}
			};
			item7.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				// Sets 32768 and 2048 and clears 4096, because -4097 is ~4096. The result makes
				// (flg & 6144) == 2048, the value item8 to item15 require.
				sd.flg = (ushort)(sd.flg | 32768);
				sd.flg |= 2048;
				sd.flg = (ushort)(sd.flg & -4097);
				Data.gd.peopleFlg[5] = (ushort)(Data.gd.peopleFlg[5] | (ushort)(1 << (int)ad.mainP));
				GameData.character character = Data.gd.chara[(int)ad.mainP];
				character.place = 8;
				Data.gd.chara[(int)ad.mainP] = character;
				Data.gd.placeUsed[(int)Data.gd.chara[(int)ad.mainP].place] = (byte)((int)ad.mainP | 128);
				Data.gd.forwardNext = true;
			};
			item7.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			item7.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.gd.forwardNext = true;
			};
			this.actions.Add(item7);
			// Eighth action: opens the sequence at place 8 for the 2048 branch. Its
			// changedActionFlg 16 equals the canPlayByActionFlg of item9 to item15.
			ScenarioContents.ActionContents item8 = default(ScenarioContents.ActionContents);
			item8.Initialize();
			item8.canPlayByState = 1073741824UL;
			item8.canPlayByActionFlg = 1UL;
			item8.canNotPlayByActionFlg = 18446744073709551614UL;
			item8.changedActionFlg = 16UL;
			item8.reduceActionFlg = 1UL;
			item8.forceForward = false;
			item8.name = Data.sp.m_rs.GetScenarioStellaText(0, 23, -1);
			item8.needSelect = -1;
			item8.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 6144) != 2048)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.power = 100f;
				}
			};
			item8.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Texture p05a is loaded and waited on before the queued swap that assigns it to
				// character slot 5. item15's DoIt unloads it.
				Data.sp.LoadTexture("p05a");
				Data.sp.WaitSec(0.45f, true);
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.ChangeCharaTexture(5u, "p05a", 10u, 20u, true);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					return true;
				}, (float elapsed) => true, true));
				Data.sp.ShowChara((int)ad.mainP, 0, 1, 20u, false);
				// Clip animation over screens 0 and 20 with the rectangle 240, 80, 480, 270.
				Data.sp.SetClipAnim(new List<uint>
				{
					0u,
					20u
				}, new Vector4(240f, 80f, 480f, 270f), 0f, 1f, false, null, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					50001u,
					50002u
				}, 50003u, 0.3f, 0, false, true, true);
				Data.sp.WaitFade(new List<uint>
				{
					50003u
				}, true, true);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 24, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, true, true);
				Data.sp.PlayBgmInScript("bgm02", 0f, 0.85f, -1, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 25, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, false, true, false, true);
			};
			item8.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Two memory events under id 49, group 1, with values 3 and 4.
				Data.gd.RegMemEvent(49, 1, 3, true);
				Data.gd.RegMemEvent(49, 1, 4, true);
			};
			item8.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item8);
			// Ninth action, the first of six alike choices (item9 to item14). Each has needSelect
			// 0, canPlayUser 1 (index 0 only) and power 0, and each sets changedActionFlg 32.
			// item10 to item14 also require personFromId[1], [2], [8], [12] or [14] to be present
			// and alive.
			ScenarioContents.ActionContents item9 = default(ScenarioContents.ActionContents);
			item9.Initialize();
			item9.canPlayByState = 1073741824UL;
			item9.canPlayByActionFlg = 16UL;
			item9.canNotPlayByActionFlg = 18446744073709551599UL;
			item9.changedActionFlg = 32UL;
			item9.reduceActionFlg = 0UL;
			item9.forceForward = false;
			item9.name = Data.sp.m_rs.GetScenarioStellaText(0, 26, -1);
			item9.needSelect = 0;
			item9.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 6144) != 2048)
				{
					return;
				}
				if ((int)Data.gd.chara[(int)sd.mainP].place == (int)Data.gd.baseData.place)
				{
					// canPlayUser 1 is bit 0, so only index 0 can take this choice. targetP is the
					// scenario's mainP.
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			};
			item9.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 27, 3), new char[]
				{
					'|'
				});
				// Index 0 speaks first to targetP, and targetP answers. The same two-line exchange
				// is used by item10 to item14 with their own text indexes.
				Data.sp.SetNormalSerifu(0, (int)ad.targetP, 1, list, true, false, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 28, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, false, false, false, true);
			};
			item9.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Every choice in this group registers the same memory event, id 49, group 1,
				// value 1.
				Data.gd.RegMemEvent(49, 1, 1, true);
			};
			item9.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item9);
			ScenarioContents.ActionContents item10 = default(ScenarioContents.ActionContents);
			item10.Initialize();
			item10.canPlayByState = 1073741824UL;
			item10.canPlayByActionFlg = 16UL;
			item10.canNotPlayByActionFlg = 18446744073709551599UL;
			item10.changedActionFlg = 32UL;
			item10.reduceActionFlg = 0UL;
			item10.forceForward = false;
			item10.name = Data.sp.m_rs.GetScenarioStellaText(0, 29, -1);
			item10.needSelect = 0;
			item10.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 6144) != 2048)
				{
					return;
				}
				// personFromId[1] must be non-negative before it is used as a shift count, and
				// that index must be set in peopleFlg[0].
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place && Data.gd.personFromId[1] >= 0 && (Data.gd.peopleFlg[0] & (long)(1 << Data.gd.personFromId[1])) > 0L)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			};
			item10.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 30, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, (int)ad.targetP, 1, list, true, false, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 31, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, false, false, false, true);
			};
			item10.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(49, 1, 1, true);
			};
			item10.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item10);
			ScenarioContents.ActionContents item11 = default(ScenarioContents.ActionContents);
			item11.Initialize();
			item11.canPlayByState = 1073741824UL;
			item11.canPlayByActionFlg = 16UL;
			item11.canNotPlayByActionFlg = 18446744073709551599UL;
			item11.changedActionFlg = 32UL;
			item11.reduceActionFlg = 0UL;
			item11.forceForward = false;
			item11.name = Data.sp.m_rs.GetScenarioStellaText(0, 32, -1);
			item11.needSelect = 0;
			item11.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 6144) != 2048)
				{
					return;
				}
				// Same pattern, gated on personFromId[2].
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place && Data.gd.personFromId[2] >= 0 && (Data.gd.peopleFlg[0] & (long)(1 << Data.gd.personFromId[2])) > 0L)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			};
			item11.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 33, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, (int)ad.targetP, 1, list, true, false, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 34, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, false, false, false, true);
			};
			item11.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(49, 1, 1, true);
			};
			item11.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item11);
			ScenarioContents.ActionContents item12 = default(ScenarioContents.ActionContents);
			item12.Initialize();
			item12.canPlayByState = 1073741824UL;
			item12.canPlayByActionFlg = 16UL;
			item12.canNotPlayByActionFlg = 18446744073709551599UL;
			item12.changedActionFlg = 32UL;
			item12.reduceActionFlg = 0UL;
			item12.forceForward = false;
			item12.name = Data.sp.m_rs.GetScenarioStellaText(0, 35, -1);
			item12.needSelect = 0;
			item12.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 6144) != 2048)
				{
					return;
				}
				// Same pattern, gated on personFromId[8].
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place && Data.gd.personFromId[8] >= 0 && (Data.gd.peopleFlg[0] & (long)(1 << Data.gd.personFromId[8])) > 0L)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			};
			item12.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 36, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, (int)ad.targetP, 1, list, true, false, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 37, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, false, false, false, true);
			};
			item12.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(49, 1, 1, true);
			};
			item12.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item12);
			ScenarioContents.ActionContents item13 = default(ScenarioContents.ActionContents);
			item13.Initialize();
			item13.canPlayByState = 1073741824UL;
			item13.canPlayByActionFlg = 16UL;
			item13.canNotPlayByActionFlg = 18446744073709551599UL;
			item13.changedActionFlg = 32UL;
			item13.reduceActionFlg = 0UL;
			item13.forceForward = false;
			item13.name = Data.sp.m_rs.GetScenarioStellaText(0, 38, -1);
			item13.needSelect = 0;
			item13.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 6144) != 2048)
				{
					return;
				}
				// Same pattern, gated on personFromId[12].
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place && Data.gd.personFromId[12] >= 0 && (Data.gd.peopleFlg[0] & (long)(1 << Data.gd.personFromId[12])) > 0L)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			};
			item13.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 39, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, (int)ad.targetP, 1, list, true, false, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 40, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, false, false, false, true);
			};
			item13.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(49, 1, 1, true);
			};
			item13.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item13);
			ScenarioContents.ActionContents item14 = default(ScenarioContents.ActionContents);
			item14.Initialize();
			item14.canPlayByState = 1073741824UL;
			item14.canPlayByActionFlg = 16UL;
			item14.canNotPlayByActionFlg = 18446744073709551599UL;
			item14.changedActionFlg = 32UL;
			item14.reduceActionFlg = 0UL;
			item14.forceForward = false;
			item14.name = Data.sp.m_rs.GetScenarioStellaText(0, 41, -1);
			item14.needSelect = 0;
			item14.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 6144) != 2048)
				{
					return;
				}
				// Same pattern, gated on personFromId[14].
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place && Data.gd.personFromId[14] >= 0 && (Data.gd.peopleFlg[0] & (long)(1 << Data.gd.personFromId[14])) > 0L)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			};
			item14.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 42, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, (int)ad.targetP, 1, list, true, false, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 43, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, false, false, false, true);
			};
			item14.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(49, 1, 1, true);
			};
			item14.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item14);
			// Fifteenth action: ends the place 8 sequence. canNotPlayByActionFlg keeps bits 16 and
			// 32 clear, so it stays allowed after item8 and after any of the six choices. Power is
			// 1.
			ScenarioContents.ActionContents item15 = default(ScenarioContents.ActionContents);
			item15.Initialize();
			item15.canPlayByState = 1073741824UL;
			item15.canPlayByActionFlg = 16UL;
			item15.canNotPlayByActionFlg = 18446744073709551567UL;
			item15.changedActionFlg = 64UL;
			item15.reduceActionFlg = 0UL;
			item15.forceForward = false;
			item15.name = Data.sp.m_rs.GetScenarioStellaText(0, 44, -1);
			item15.needSelect = -1;
			item15.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 6144) != 2048)
				{
					return;
				}
				if ((int)Data.gd.chara[(int)sd.mainP].place == (int)Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.power = 1f;
				}
			};
			item15.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The opening line plays only when actionFlg lacks bit 32, the changedActionFlg
				// value of item9 to item14.
				if ((Data.gd.actionFlg & 32UL) == 0UL)
				{
					List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 45, 1), new char[]
					{
						'|'
					});
					Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
				}
				Data.sp.PlaySeInScript("se_Kinzoku_02", 1f);
				Data.sp.FadeBgmInScript(0f, 0.85f, 1f, false, -1);
				List<string> list2 = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 46, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, list2, true, true, false, true);
				list2 = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 47, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, -1, 1, list2, true, false, true, true);
				list2 = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 48, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list2, true, false, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 3.5f, true, -1);
				// A one-second fade to 40002 over screens 0, 20 and 50, followed by unloading the
				// place and texture p05a.
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u,
					20u,
					50u
				}, 40002u, 1f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.UnloadTexture("p05a");
				Data.sp.WaitSec(0.7f, true);
				Data.sp.StopAllSeInScript();
				// C# lambdas cannot capture a ref parameter, so ad.mainP is copied into a local
				// first.
				int mainP = (int)ad.mainP;
				// Bit 64 of allFlg and the CalGnos call happen when the queue runs this Script,
				// not when DoIt runs.
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					GameData.character character = Data.gd.chara[mainP];
					character.allFlg |= 64UL;
					Data.gd.chara[mainP] = character;
					Data.gd.CalGnos(mainP);
					return true;
				}, (float elapsed) => true, false));
				Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioStellaText(0, 49, -1), 45002u, 0, true);
				// This addition of 50 runs directly in DoIt, not through scriptQueue.
				Data.gd.baseData.gainExp += 50U;
				Data.sp.WaitFade(new List<uint>
				{
					40002u
				}, true, true);
				Data.sp.WaitSec(0.4f, true);
				Data.gd.forwardNext = true;
			};
			// Three memory events plus friend changes toward index 0 and sd.targetP. sd.flg 8192
			// stops item7 from repeating, and sce_ind_flg 1024 enables item16.
			item15.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(49, 1, 1, true);
				Data.gd.RegMemEvent(49, 1, 4, true);
				Data.gd.RegMemEvent(49, 1, 5, true);
				Data.gd.ChangeFriend((int)ad.mainP, 0, 0.25f, false);
				Data.gd.ChangeFriend((int)ad.mainP, (int)sd.targetP, 0.25f, false);
				sd.flg = (ushort)(sd.flg | 8192);
				Data.gd.baseData.sce_ind_flg[sd.id] |= 1024;
			};
			item15.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
			};
			this.actions.Add(item15);
			// Sixteenth action, forced forward at priority 10. This time it moves sd.targetP to
			// place 19. It needs sce_ind_flg 1024 but not 4096, sd.flg with neither 32768 nor 256,
			// and 512 or 1024 in sd.flg.
			ScenarioContents.ActionContents item16 = default(ScenarioContents.ActionContents);
			item16.Initialize();
			item16.canPlayByState = 268435456UL;
			item16.canPlayByActionFlg = 1UL;
			item16.canNotPlayByActionFlg = 18446744073709551614UL;
			item16.changedActionFlg = 0UL;
			item16.reduceActionFlg = 1UL;
			item16.forceForward = true;
			item16.name = Data.sp.m_rs.GetScenarioStellaText(0, 50, -1);
			item16.needSelect = -1;
			item16.priority = 10;
			item16.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				if ((sd.flg & 32768) > 0)
				{
					return;
				}
				if ((sd.flg & 256) > 0)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 1024UL) == 0UL)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 4096UL) > 0UL)
				{
					return;
				}
				if ((sd.flg & 1536) == 0)
				{
					return;
				}
				// Roles reverse here: the action's mainP is the scenario's target.
				ad.mainP = sd.targetP;
				if ((Data.gd.peopleFlg[9] & 1 << (int)sd.targetP) > 0)
				{
					return;
				}
				if (Data.gd.GetInsideTrust((int)sd.mainP, (int)sd.targetP, false) <= 0f || Data.gd.GetFriend((int)sd.mainP, (int)sd.targetP) < 0.5f)
				{
					return;
				}
				if ((Data.gd.peopleFlg[0] >> (int)sd.targetP & 1L) > 0L)
				{
					// Tests targetP's own place and placeUsed[19], the same way item5 tests place
					// 8.
					if ((int)Data.gd.chara[(int)sd.targetP].place < 255)
					{
						return;
					}
					if ((int)Data.gd.placeUsed[19] < 255)
					{
						return;
					}
					ad.power = 100f;
				}
			};
			item16.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				// Sets 32768, clears 2048 (-2049 is ~2048) and sets 4096, giving (flg & 6144) ==
				// 4096, the value item17 tests for.
				sd.flg = (ushort)(sd.flg | 32768);
				sd.flg = (ushort)(sd.flg & -2049);
				sd.flg |= 4096;
				Data.gd.peopleFlg[5] = (ushort)(Data.gd.peopleFlg[5] | (ushort)(1 << (int)ad.mainP));
				GameData.character character = Data.gd.chara[(int)ad.mainP];
				character.place = 19;
				Data.gd.chara[(int)ad.mainP] = character;
				Data.gd.placeUsed[(int)Data.gd.chara[(int)ad.mainP].place] = (byte)((int)ad.mainP | 128);
				Data.gd.forwardNext = true;
			};
			item16.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			item16.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.gd.forwardNext = true;
			};
			this.actions.Add(item16);
			// Seventeenth action: the place 19 sequence. ad.mainP becomes sd.targetP and
			// ad.targetP becomes sd.mainP, so in DoIt targetP refers to the scenario's main
			// character.
			ScenarioContents.ActionContents item17 = default(ScenarioContents.ActionContents);
			item17.Initialize();
			item17.canPlayByState = 1073741824UL;
			item17.canPlayByActionFlg = 1UL;
			item17.canNotPlayByActionFlg = 18446744073709551614UL;
			item17.changedActionFlg = 256UL;
			item17.reduceActionFlg = 1UL;
			item17.forceForward = false;
			item17.name = Data.sp.m_rs.GetScenarioStellaText(0, 51, -1);
			item17.needSelect = -1;
			item17.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 6144) != 4096)
				{
					return;
				}
				if ((int)Data.gd.chara[(int)sd.targetP].place == (int)Data.gd.baseData.place)
				{
					ad.mainP = sd.targetP;
					ad.targetP = sd.mainP;
					ad.power = 100f;
				}
			};
			item17.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Texture p04a is used for the first half. It is unloaded after p05a is loaded and
				// a copy of screens 0 and 20 is taken into 30.
				Data.sp.LoadTexture("p04a");
				Data.sp.WaitSec(0.45f, true);
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.ChangeCharaTexture(4u, "p04a", 10u, 20u, true);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					return true;
				}, (float elapsed) => true, true));
				Data.sp.ShowChara((int)ad.mainP, 0, 1, 20u, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0u,
					20u
				}, new Vector4(120f, 65f, 720f, 405f), 0f, 1f, true, null, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					50001u,
					50002u
				}, 50003u, 0.3f, 0, false, true, true);
				Data.sp.WaitFade(new List<uint>
				{
					50003u
				}, true, true);
				Data.sp.WaitSec(0.2f, true);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 52, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, false, false, true, true);
				Data.sp.PlayBgmInScript("bgm18", 0f, 0.85f, -1, true);
				Data.sp.LoadSound("se_syu_02");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 53, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, false, true, false, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				Data.sp.WaitSec(0.05f, false);
				// ad is a ref parameter, so mainP is copied to a local for the queued lambda.
				int num = (int)ad.mainP;
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					GameData.character character = Data.gd.chara[num];
					// Sets allFlg bit 2 and recomputes through CalGnos when the queue reaches this
					// Script.
					character.allFlg |= 2UL;
					Data.gd.chara[num] = character;
					Data.gd.CalGnos(num);
					return true;
				}, (float elapsed) => true, false));
				Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioStellaText(0, 54, -1), 45002u, 0, true);
				Data.gd.baseData.gainExp += 50U;
				Data.sp.LoadTexture("p05a");
				Data.sp.WaitLoad();
				// The copy into screen 30 keeps the old view visible while place 8 is loaded and
				// then faded out from 30 to 31.
				Data.sp.SetCopyScreen(new List<uint>
				{
					0u,
					20u
				}, 30u, true);
				Data.sp.UnloadTexture("p04a");
				Data.sp.UnloadPlace();
				Data.sp.LoadPlace(8, false);
				Data.sp.WaitLoad();
				Data.sp.StopBgmInScript(-1, false);
				Data.sp.PlaySeInScript("se_syu_02", 1f);
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.ChangeCharaTexture(5u, "p05a", 10u, 20u, true);
					return true;
				}, (float elapsed) => true, false));
				Data.sp.ShowChara((int)ad.targetP, 4, 1, 20u, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0u,
					20u
				}, new Vector4(240f, 80f, 480f, 270f), 0f, 1f, true, null, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					30u
				}, 31u, 0.25f, 4, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 55, 4), new char[]
				{
					'|'
				});
				string text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, false, true, true, true);
				// The first WaitText passes false and the second passes true, with bgm02 started
				// between them.
				Data.sp.WaitText(50u, "test", false);
				Data.sp.PlayBgmInScript("bgm02", 0f, 0.85f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 56, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, -1, 1, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 57, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 58, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, -1, 1, list, true, true, false, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, false, -1);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 59, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, -1, 1, list, false, true, false, true);
				// The event texture is loaded here and applied to layer 20 only after the screen
				// has faded, through the second delegate of the Script below.
				Data.sp.LoadTexture("ivep05_01_0");
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					return true;
				}, delegate(float elapsed)
				{
					if (Data.sp.m_sb[50u].m_textAreaMap["test"].nowLine >= 1)
					{
						return true;
					}
					return false;
				}, true));
				Data.sp.PlaySeInScript("se_Kinzoku_02", 1f);
				Data.sp.FadeBgmInScript(0f, 0.85f, 1.6f, false, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u,
					20u
				}, 30u, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20u, -1);
				Data.sp.ShowChara((int)ad.targetP, 5, 1, 20u, false);
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u,
					20u
				}, 30u, 0.4f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20u, -1);
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					return true;
				}, delegate(float elapsed)
				{
					// The texture is set inside the second delegate, which returns true at once,
					// so it runs once when that check is made.
					Data.sp.SetCharaSingleTexture(10000, "ivep05_01_0", 1u, -40f, 20u);
					return true;
				}, true));
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 60, 0), new char[]
				{
					'|'
				});
				text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu((int)ad.targetP, -1, 1, list, true, true, true, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 2.5f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u,
					20u,
					50u
				}, 40002u, 1f, 0, false, true, true);
				// Place, p05a and ivep05_01_0 are all released before waiting on the 40002 fade.
				// The sound se_syu_02 is released at the end.
				Data.sp.UnloadPlace();
				Data.sp.UnloadTexture("p05a");
				Data.sp.UnloadTexture("ivep05_01_0");
				Data.sp.WaitFade(new List<uint>
				{
					40002u
				}, true, true);
				Data.sp.WaitSec(0.4f, true);
				Data.sp.StopAllSeInScript();
				Data.sp.UnloadSound("se_syu_02");
				Data.gd.forwardNext = true;
			};
			// Registers memory events under ids 49 and 5 and raises friend and inside-trust values
			// toward index 0 and between the pair. sd.flg 256 blocks item16 again, and sce_ind_flg
			// 4096 feeds CanOpen, GetRate and item18.
			item17.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(49, 1, 0, true);
				Data.gd.RegMemEvent(49, 1, 4, true);
				Data.gd.RegMemEvent(49, 1, 5, true);
				Data.gd.RegMemEvent(5, 2, 3, true);
				Data.gd.RegMemEvent(5, 2, 4, true);
				Data.gd.ChangeFriend((int)ad.mainP, 0, 0.25f, false);
				Data.gd.ChangeFriend((int)ad.targetP, 0, 0.25f, false);
				Data.gd.ChangeInsideTrust((int)ad.targetP, 0, 0.55f);
				Data.gd.ChangeFriend((int)ad.targetP, (int)ad.mainP, 0.25f, false);
				sd.flg = (ushort)(sd.flg | 256);
				Data.gd.baseData.sce_ind_flg[sd.id] |= 4096UL;
			};
			item17.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
			};
			this.actions.Add(item17);
			// Eighteenth action, priority 9800. In phase 0 it needs sce_flg bit 16384 clear,
			// Jinro.CheckEnd() equal to 2, no actions done yet, index 0, mainP and targetP all
			// alive, sce_ind_flg 4096, and 512 or 1024 in sd.flg.
			ScenarioContents.ActionContents item18 = default(ScenarioContents.ActionContents);
			item18.Initialize();
			item18.canPlayByState = 12884901888UL;
			item18.canPlayByActionFlg = 1UL;
			item18.canNotPlayByActionFlg = 18446744073709551614UL;
			item18.changedActionFlg = 2UL;
			item18.reduceActionFlg = 1UL;
			item18.forceForward = true;
			item18.name = Data.sp.m_rs.GetScenarioStellaText(0, 61, -1);
			item18.needSelect = -1;
			item18.priority = 9800;
			item18.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				if ((Data.gd.baseData.sce_flg & 16384UL) > 0UL)
				{
					return;
				}
				if (Jinro.CheckEnd() != 2)
				{
					return;
				}
				if (Data.gd.actionsDid.Count != 0)
				{
					return;
				}
				if ((Data.gd.peopleFlg[0] & 1L) <= 0L)
				{
					return;
				}
				if ((Data.gd.peopleFlg[0] & (long)(1 << (int)sd.mainP)) <= 0L)
				{
					return;
				}
				if ((Data.gd.peopleFlg[0] & (long)(1 << (int)sd.targetP)) <= 0L)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 4096UL) <= 0UL)
				{
					return;
				}
				if ((sd.flg & 1536) <= 0)
				{
					return;
				}
				ad.power = 1f;
			};
			item18.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.gd.forwardNext = true;
			};
			item18.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			item18.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				// Goes to state 26, passing the scenario data by reference.
				Data.gd.SetState(26, ref sd);
				Data.gd.forwardNext = true;
			};
			this.actions.Add(item18);
			// Nineteenth action, priority 9500. It needs sd.flg bit 32 and phase 0. Its
			// changedActionFlg 2 matches the canPlayByActionFlg of item20 and item21.
			ScenarioContents.ActionContents item19 = default(ScenarioContents.ActionContents);
			item19.Initialize();
			item19.canPlayByState = 67108864UL;
			item19.canPlayByActionFlg = 1UL;
			item19.canNotPlayByActionFlg = 18446744073709551614UL;
			item19.changedActionFlg = 2UL;
			item19.reduceActionFlg = 1UL;
			item19.forceForward = true;
			item19.name = Data.sp.m_rs.GetScenarioStellaText(0, 62, -1);
			item19.needSelect = -1;
			item19.priority = 9500;
			item19.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.mainP = sd.mainP;
				ad.targetP = sd.targetP;
				ad.power = 1f;
			};
			item19.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.PlaySeInScript("se_square", 1f);
				// Shows a dialog on screen 50400. The queued Script after it holds until
				// GetSelect(0) returns 0 or more.
				Data.sp.SetDialogScreen(50400u, Data.sp.m_rs.GetScenarioStellaText(0, 63, -1), 1, false);
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					return true;
				}, delegate(float elapsed)
				{
					if (Data.sp.GetSelect(0) >= 0)
					{
						return true;
					}
					return false;
				}, false));
				Data.sp.PlaySeInScript("se_ashioto_01", 1f);
				Data.sp.LoadPlace(31, true);
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("p05a");
				Data.sp.WaitSec(1.6f, true);
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.ChangeCharaTexture(5u, "p05a", 10u, 20u, true);
					Data.sp.SetColorScreen(255u, 30u, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					return true;
				}, (float elapsed) => true, true));
				Data.sp.ShowChara((int)ad.mainP, 0, 0, 20u, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0u,
					20u
				}, new Vector4(0f, 60f, 600f, 337.5f), 0f, 1f, false, null, true);
				// Sound effects stop before the fade in from 30 to 31.
				Data.sp.StopAllSeInScript();
				Data.sp.SetFadeScreen(new List<uint>
				{
					30u
				}, 31u, 0.25f, 2, true, true, true);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 64, 4), new char[]
				{
					'|'
				});
				string text = list[0];
				list[0] = text;
				Data.sp.SetNormalSerifu((int)ad.mainP, (int)ad.targetP, 0, list, true, true, true, true);
				Data.sp.PlayBgmInScript("bgm18", 0f, 0.85f, -1, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 65, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, (int)ad.mainP, 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 66, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, (int)ad.targetP, 0, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 67, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, (int)ad.mainP, 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 68, 2), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, (int)ad.targetP, 0, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 69, 2), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, (int)ad.mainP, 2, list, false, false, false, true);
			};
			item19.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(49, 1, 0, true);
				Data.gd.RegMemEvent(49, 1, 2, true);
			};
			item19.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item19);
			// Twentieth action: an optional choice for index 0 only (canPlayUser 1, needSelect 0,
			// power 0). counterP carries sd.mainP, and the DoAfter raises love from that character
			// toward index 0 by 0.2.
			ScenarioContents.ActionContents item20 = default(ScenarioContents.ActionContents);
			item20.Initialize();
			item20.canPlayByState = 67108864UL;
			item20.canPlayByActionFlg = 2UL;
			item20.canNotPlayByActionFlg = 18446744073709551613UL;
			item20.changedActionFlg = 4UL;
			item20.reduceActionFlg = 0UL;
			item20.forceForward = false;
			item20.name = Data.sp.m_rs.GetScenarioStellaText(0, 70, -1);
			item20.needSelect = 0;
			item20.priority = 9500;
			item20.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.counterP = sd.mainP;
				ad.targetP = sd.targetP;
				ad.power = 0f;
			};
			item20.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.ShowChara((int)ad.counterP, 2, 0, 20u, false);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 71, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, (int)ad.counterP, 1, list, false, false, true, true);
			};
			item20.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeLove((int)ad.counterP, 0, 0.2f);
			};
			item20.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item20);
			// Twenty-first action. Its canNotPlayByActionFlg keeps bits 2 and 4 clear, which are
			// the changedActionFlg values of item19 and item20, so it can follow either one.
			ScenarioContents.ActionContents item21 = default(ScenarioContents.ActionContents);
			item21.Initialize();
			item21.canPlayByState = 67108864UL;
			item21.canPlayByActionFlg = 2UL;
			item21.canNotPlayByActionFlg = 18446744073709551609UL;
			item21.changedActionFlg = 8UL;
			item21.reduceActionFlg = 0UL;
			item21.forceForward = false;
			item21.name = Data.sp.m_rs.GetScenarioStellaText(0, 72, -1);
			item21.needSelect = -1;
			item21.priority = 9500;
			item21.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.mainP = sd.mainP;
				ad.targetP = sd.targetP;
				ad.power = 1f;
			};
			item21.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 73, 2), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, (int)ad.targetP, 0, list, false, false, false, false);
				Data.sp.LoadTexture("ivep04_00_0");
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					return true;
				}, delegate(float elapsed)
				{
					if (Data.sp.m_sb[50u].m_textAreaMap["test"].nowLine >= 1)
					{
						return true;
					}
					return false;
				}, true));
				// The current view is copied to 30 before screen 0 switches to the event texture,
				// and the fade from 30 to 31 reveals it.
				Data.sp.SetCopyScreen(new List<uint>
				{
					0u,
					20u
				}, 30u, true);
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, true, false, -1);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep04_00_0", null, null);
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					return true;
				}, (float elapsed) => true, true));
				Data.sp.PlaySeInScript("se_Kinzoku_02", 1f);
				Data.sp.SetFadeScreen(new List<uint>
				{
					30u
				}, 31u, 0.25f, 6, true, true, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				// Copies screen 0 only, then restores the background and character screens before
				// targetP appears at position 2.
				Data.sp.SetCopyScreen(new List<uint>
				{
					0u
				}, 30u, true);
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					return true;
				}, (float elapsed) => true, true));
				Data.sp.ShowChara((int)ad.targetP, 0, 2, 20u, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0u,
					20u
				}, new Vector4(480f, 80f, 480f, 270f), 0f, 1f, false, null, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					30u
				}, 31u, 0.4f, 4, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 74, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, (int)ad.mainP, 2, list, true, true, true, true);
				Data.sp.SetCopyScreen(new List<uint>
				{
					0u,
					20u
				}, 30u, true);
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, true, false, -1);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep04_00_0", null, null);
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					return true;
				}, (float elapsed) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30u
				}, 31u, 0.4f, 2, true, true, true);
				Data.sp.PlaySeInScript("se_Kinzoku_02", 1f);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 75, 2), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, (int)ad.targetP, 0, list, true, true, true, false);
				Data.sp.SetCopyScreen(new List<uint>
				{
					0u
				}, 30u, true);
				Data.sp.UnloadTexture("ivep04_00_0");
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.ChangeCharaTexture(5u, "p05a", 10u, 20u, true);
					return true;
				}, (float elapsed) => true, true));
				Data.sp.ShowChara((int)ad.targetP, 6, 2, 20u, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0u,
					20u
				}, new Vector4(480f, 80f, 480f, 270f), 0f, 1f, false, null, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					30u
				}, 31u, 0.4f, 4, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 76, 2), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, (int)ad.mainP, 2, list, false, true, true, true);
				Data.sp.WaitSec(0.4f, true);
				Data.sp.PlayBgmInScript("bgm18", 1.2f, 1f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 77, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.mainP, (int)ad.targetP, 0, list, false, false, false, true);
				Data.sp.PlayBgmInScript("bgm22", 0.5f, 1f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioStellaText(0, 78, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu((int)ad.targetP, (int)ad.mainP, 2, list, true, false, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0.6f, 2f, false, -1);
				// This fade ends at 0.6 BGM volume on screen 30, not at 40002. Place and p05a are
				// unloaded behind it before the closing dialog.
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u,
					20u,
					50u
				}, 30u, 1f, 0, true, true, true);
				Data.sp.StopAllSeInScript();
				Data.sp.UnloadPlace();
				Data.sp.UnloadTexture("p05a");
				Data.sp.WaitSec(0.6f, true);
				Data.sp.PlaySeInScript("se_square", 1f);
				Data.sp.SetDialogScreen(50400u, Data.sp.m_rs.GetScenarioStellaText(0, 79, -1), 1, false);
				Data.sp.scriptQueue.Enqueue(new Script(delegate(float elapsed)
				{
					return true;
				}, delegate(float elapsed)
				{
					if (Data.sp.GetSelect(0) >= 0)
					{
						return true;
					}
					return false;
				}, false));
				Data.sp.FadeBgmInScript(-1f, 0f, 4.5f, true, -1);
				Data.sp.WaitSec(0.5f, true);
				Data.gd.forwardNext = true;
			};
			// Registers memory events including id 28 and adds 250 experience. Love values change
			// between the pair and toward index 0, and sce on flag 24 is raised.
			item21.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(49, 1, 3, true);
				Data.gd.RegMemEvent(28, 0, 0, false);
				Data.gd.baseData.gainExp += 250U;
				Data.gd.ChangeLove((int)ad.mainP, (int)ad.targetP, 1f);
				Data.gd.ChangeLove((int)ad.targetP, (int)ad.mainP, 0.25f);
				Data.gd.ChangeLove((int)ad.mainP, 0, 0.1f);
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 24U);
			};
			item21.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				// Goes to state 35 once the sequence has finished.
				Data.gd.SetState(35);
				Data.gd.forwardNext = true;
			};
			this.actions.Add(item21);
		}
	}
}
