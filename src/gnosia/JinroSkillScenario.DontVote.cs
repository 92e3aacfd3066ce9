/*
 * Runs a skill in which a speaker makes a statement about a target, and other characters may back
 * it, rebut it, or back the rebuttal. The three later stages each pair a Check method with a Run
 * method. The Check method picks the next speaker by weighted random draw, and the Run method
 * changes stats and stages the scene. Every stage also has End and After methods, some of them
 * empty. All later stages read and write the opening action stored at
 * Data.gd.actionsDid[Data.gd.doFinishNum], so that slot must hold the opening statement until the
 * last follow-up ends. peopleFlg[6] collects everyone who has spoken, and this removes them from
 * every later pick.
 */
using System;
using System.Collections.Generic;
using setting;
using UnityEngine;
using util;
using static gnosia.ScenarioContents;

namespace gnosia
{
	public partial class JinroSkillScenario : ScenarioContents
	{
		private sealed partial class SkillHandlers
		{
			/// <summary>
			/// Applies the speaker's costs and strengths to ad, then queues the scene: a tinted
			/// screen, the speaker (or the target when the speaker is character 0) in a clipped
			/// frame, and the speech line.
			/// </summary>
			internal void RunDontVote(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.chara[ad.mainP].id == 12)
				{
					Data.gd.baseData.sce_flg |= 2097152UL;
				}
				// Setting the speaker's bit here keeps them out of every later Check pick, and out
				// of the listener mask used by EndDontVote.
				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
				Data.gd.GainHate(ad.mainP, 0.3f);
				// The speaker's charisma is boosted by half of the target's charm.
				// CheckDontVoteFollowUp and CheckDontVoteCounter read this as power3.
				ad.power3 = Jinro.GetCharismaPower(ad.mainP, Data.gd.GetAbil(ad.mainP, Setting.E_abil.ab_Charisma, false) + Data.gd.GetAbil(ad.targetP, Setting.E_abil.ab_Charm, false) * 0.5f);
				// power and power2 start the supporting side's totals at full weight (x100).
				// Supporters add to them later, and EndDontVote weighs them against cpower and
				// cpower2.
				ad.power = Jinro.GetCoverLogic(ad.mainP, -1, 1f) * 100f;
				ad.power2 = Jinro.GetCoverPerform(ad.mainP, -1, 1f) * 100f;
				int animeType = 0;
				// Entry 0 of t_skill_dontTohyo is the opening line; the later handlers use entries
				// 1 to 3. Each entry is "text" or "text|animeType". int.Parse throws if the part
				// after '|' is not a number.
				List<string> list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_dontTohyo[0], '|');
				string s = list[0];
				Util.Replace(ref s, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				list[0] = s;
				// The animation type is read only when there are exactly two parts. Any other
				// count leaves it at 0.
				if (list.Count == 2)
				{
					animeType = int.Parse(list[1]);
				}
				Data.sp.FadeBgmInScript(0f, 1f, 4f, false, -1);
				Data.sp.PlaySeInScript("se_jin_08", 1f);
				// This queued step tints layers 0 and 20 toward blue (0.7, 0.7, 1). A later queued
				// step resets both to (1, 1, 1, 1) once the fades are set up.
				Data.sp.scriptQueue.Enqueue(new global::coreSystem.ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetColorScreen(uint.MaxValue, 30u, -1);
					Data.sp.m_sb[0U].SetColorCoeff(new Vector4(0.7f, 0.7f, 1f, 1f));
					Data.sp.m_sb[20U].SetColorCoeff(new Vector4(0.7f, 0.7f, 1f, 1f));
					Data.sp.SetColorScreen(3486515007U, 28u, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.UnvisibleAllChara(20u, -1);
				// When the speaker is character 0, the target is shown at position 1 with a full
				// 960x540 clip. Any other speaker is shown at the next position, in a 480x270
				// frame.
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.ShowChara(ad.targetP, animeType, Data.gd.pos, 20u, false);
					Data.sp.SetClipAnim(new List<uint>
					{
						0U,
						20U
					}, new Vector4(0f, 0f, 960f, 540f), 0f, 1f, false, null, true);
					Data.sp.SetFadeScreen(new List<uint>
					{
						30U
					}, 31u, 0.2f, 0, true, true, true);
				}
				else
				{
					// The clip x below reads Data.gd.pos after GetNextPos has run in this
					// statement. For example, pos 2 gives a frame at x 480, y 80.
					Data.sp.ShowChara(ad.mainP, animeType, Data.gd.GetNextPos(), 20u, false);
					Data.sp.SetClipAnim(new List<uint>
					{
						0U,
						20U
					}, new Vector4((float)(240 * Data.gd.pos), 80f, 480f, 270f), 0f, 1f, false, null, true);
					Data.sp.SetFadeScreen(new List<uint>
					{
						30U
					}, 31u, 0.2f, 2, true, true, true);
				}
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30u, 0.2f, 0, false, false, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					28U
				}, 31u, 0.2f, 0, false, true, true);
				Data.sp.scriptQueue.Enqueue(new global::coreSystem.ScriptParser.Script(delegate (float e)
				{
					Data.sp.m_sb[0U].SetColorCoeff(new Vector4(1f, 1f, 1f, 1f));
					Data.sp.m_sb[20U].SetColorCoeff(new Vector4(1f, 1f, 1f, 1f));
					return true;
				}, (float e) => true, false));
				// The interface and text wait until fade layers 30 and 31 have finished.
				Data.sp.WaitFade(new List<uint>
				{
					30U,
					31U
				}, true, true);
				Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(list[0], false, 50u, "test");
			}

			/// <summary>
			/// Logs the statement and sets scenario flags. For types below 2 it also rolls, for
			/// each listener who has not spoken, whether they are swayed on the target.
			/// </summary>
			internal void EndDontVote(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The fourth byte packs the speaker's role into the high four bits and the speaker
				// index into the low four. For example, role 3 and index 5 give 0x35. The last
				// argument records the target.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), byte.MaxValue, (byte)ad.targetP);
				// Bit 512 is set for every speaker. Bit 1024 is added only when the speaker is
				// character 0.
				sd.flg |= 512;
				if (ad.mainP == 0)
				{
					sd.flg |= 1024;
				}
				if (ad.type < 2)
				{
					// Each listener who is not yet committed is swayed with probability (logic gap
					// + half the performance gap) / (that sum + 150 - 100*Logic). With a gap of
					// 150 and Logic 0.5 that is 150/250 = 0.6. A gap of zero gives 0 and a
					// negative gap gives 0 as well, so nobody is swayed.
					float num = (ad.power - ad.cpower + (ad.power2 - ad.cpower2) * 0.5f) / (ad.power - ad.cpower + (ad.power2 - ad.cpower2) * 0.5f + 150f - Data.gd.GetAbil(ad.mainP, Setting.E_abil.ab_Logic, false) * 100f);
					if (ad.power - ad.cpower + (ad.power2 - ad.cpower2) * 0.5f < 0f)
					{
						num = 0f;
					}
					// Listeners are those in peopleFlg[0] who are not in peopleFlg[6]. The speaker
					// and all supporters and rebutters have already been added to peopleFlg[6].
					ushort num2 = (ushort)(~Data.gd.peopleFlg[6] & Data.gd.peopleFlg[0]);
					for (int i = 0; i < Data.gd.baseData.totalNum; i++)
					{
						if ((num2 & (ushort)(1 << i)) > 0 && i != ad.targetP)
						{
							// The roll is made once per listener, so each listener is swayed
							// independently with the same chance.
							if (Util.GetRandF() < num)
							{
								Data.gd.chara[i].buf[4] |= (ushort)(1 << ad.targetP);
							}
						}
						else if (i == ad.mainP || (ad.tuizuiP & (ushort)(1 << i)) > 0)
						{
							// The speaker and the supporters in tuizuiP always get buf[3] set for the
							// target. The supporter and rebuttal pickers in CheckDontVoteCounter and
							// CheckDontVoteCounterFollowUp skip anyone who already has that bit.
							Data.gd.chara[i].buf[3] |= (ushort)(1 << ad.targetP);
						}
					}
				}
			}

			internal void AfterDontVote(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Undoes the custom clip frame that RunDontVote set.
				Data.sp.SetNormalClipAnim(-1);
			}

			/// <summary>
			/// Picks one supporter by weighted draw. ad.mainP becomes the pick and ad.power becomes
			/// the total weight. When no one qualifies, ad.power is set to 0 or -1.
			/// </summary>
			internal void CheckDontVoteFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				int playerPos = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				// The candidate mask is people in peopleFlg[0], minus those in peopleFlg[6] or
				// peopleFlg[9], minus the target. The 65535 mask limits it to 16 characters.
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9] & (long)((ulong)(65535U & ~(1U << (int)Data.gd.actionsDid[Data.gd.doFinishNum].targetP))));
				// When peopleFlg[1] holds at most two characters, they are also excluded from
				// supporting.
				if (Util.Count16(Data.gd.peopleFlg[1]) <= 2)
				{
					ad.canPlayUser = (ushort)(ad.canPlayUser & ~Data.gd.peopleFlg[1]);
				}
				// power3 holds the speaker's charisma. Each supporter in RunDontVoteFollowUp takes 0.3 off it, so
				// later supporters join less readily. It is clamped at 0 so the rate function
				// never sees a negative value.
				float pow = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
				if (pow < 0f)
				{
					pow = 0f;
				}
				List<SelPlayerData> list = new List<SelPlayerData>();
				int num = 0;
				float num2 = 0f;
				// The loop starts at autoMode, so with autoMode 1 character 0 is never scored or
				// picked here.
				for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
				{
					// Characters who already have the target's bit in buf[1] are skipped.
					if ((ad.canPlayUser >> i & 1) > 0 && (Data.gd.chara[i].buf[1] & (ushort)(1 << ad.targetP)) == 0)
					{
						float DonttohyoTuizuiRate = Jinro.GetDonttohyoTuizuiRate(i, playerPos, ad.targetP, 0, pow);
						// Rates at or below 0.0075 are dropped. Kept rates are scaled by 100 times
						// a 0.3/0.3/0.4 attribute mix. For example, a rate of 0.2 with all three
						// attributes at 0.5 gives a weight of 10.
						if (DonttohyoTuizuiRate > 0.0075f)
						{
							DonttohyoTuizuiRate = DonttohyoTuizuiRate * 100f * (Data.gd.GetAttr(i, Setting.E_att.at_Social, true) * 0.3f + Data.gd.GetAttr(i, Setting.E_att.at_Courage, true) * 0.3f + Data.gd.GetAttr(i, Setting.E_att.at_Logic, false) * 0.4f);
							SelPlayerData selPlayer = default(SelPlayerData);
							selPlayer.Initialize(i, ad.targetP, DonttohyoTuizuiRate, 0);
							list.Add(selPlayer);
							num2 += DonttohyoTuizuiRate;
						}
					}
				}
				if (list.Count == 0)
				{
					// Character 0 is never scored in the loop, so this is the only place where its
					// eligibility in auto mode shows: ad.power is 0 instead of -1.
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0f;
						return;
					}
					ad.power = -1f;
					return;
				}
				else
				{
					// Roulette pick: a random point in the total weight, walked down the list. For
					// weights 10, 30, 60 and a point of 35, the walk passes 10 (leaving 25), then
					// stops in the second entry. If the walk never stops, the first entry is used.
					float num3 = Util.GetRandF() * num2;
					for (int i = 0; i < list.Count; i++)
					{
						if (num3 < list[i].power)
						{
							num = i;
							break;
						}
						num3 -= list[i].power;
					}
					ad.power = num2;
					ad.mainP = list[num].main;
					return;
				}
			}

			/// <summary>
			/// Adds one supporter to the shared opening action. It marks them as having spoken,
			/// lowers the remaining charisma, and strengthens the supporting totals before the line
			/// is shown.
			/// </summary>
			internal void RunDontVoteFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
				// All changes to value are stored back into actionsDid before the scene is set up,
				// so later Check and End calls see them.
				GameData.actionData value = Data.gd.actionsDid[Data.gd.doFinishNum];
				value.tuizuiP |= (ushort)(1 << ad.mainP);
				Data.gd.GainHate(ad.mainP, 0.05f);
				// Each supporter lowers the charisma pool that the next supporter pick reads in
				// CheckDontVoteFollowUp, and the pool can go below 0.
				value.power3 -= 0.3f;
				// The target's friendship toward the supporter rises by 0.025 plus up to 0.075.
				// For example, social and logic both at 0.5 give 0.0625.
				Data.gd.ChangeFriend(ad.targetP, ad.mainP, 0.025f + 0.075f * (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Social, false) * 0.4f + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Logic, false) * 0.6f), false);
				// Supporters add half-weight cover strength (50 against the speaker's 100) to the
				// totals that EndDontVote compares with the counter totals.
				value.power += Jinro.GetCoverLogic(ad.mainP, -1, 1f) * 50f;
				value.power2 += Jinro.GetCoverPerform(ad.mainP, -1, 1f) * 50f;
				Data.gd.actionsDid[Data.gd.doFinishNum] = value;
				int animeType = 0;
				// Entry 1 is the supporter line. {0} is the target's name and {1} is the original
				// speaker's name.
				List<string> list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_dontTohyo[1], '|');
				string s = list[0];
				Util.Replace(ref s, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				list[0] = s;
				s = list[0];
				Util.Replace(ref s, "{1}", Data.Chara[(int)Data.gd.chara[Data.gd.actionsDid[Data.gd.doFinishNum].mainP].id].name);
				list[0] = s;
				if (list.Count == 2)
				{
					animeType = int.Parse(list[1]);
				}
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30u, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20u, -1);
				// A supporter who is character 0 shows the target with the normal clip. Any other
				// supporter gets two 600x337.5 frames: layer 0 at x 180*pos and layer 20 at x
				// 240*pos-60. For example, pos 2 puts them at 360 and 420.
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.ShowChara(ad.targetP, animeType, Data.gd.pos, 20u, false);
					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.ShowChara(ad.mainP, animeType, Data.gd.GetNextPos(), 20u, false);
					Data.sp.SetClipAnim(new List<uint>
					{
						0U
					}, new Vector4((float)(180 * Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
					Data.sp.SetClipAnim(new List<uint>
					{
						20U
					}, new Vector4((float)(-60 + 240 * Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
				}
				// Both clip animations and fade layer 30 must finish before the interface and the
				// line appear.
				Data.sp.WaitClipAnim(new List<uint>
				{
					0U,
					20U
				}, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(list[0], false, 50u, "test");
			}

			/// <summary>
			/// Supporters write no log entry. Their effect is already held in the shared action.
			/// </summary>
			internal void EndDontVoteFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void AfterDontVoteFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			/// <summary>
			/// Picks one character to rebut the statement, with the same result conventions as
			/// CheckDontVoteFollowUp. For type 2 it returns before the pick and leaves ad.power and
			/// ad.mainP unchanged.
			/// </summary>
			internal void CheckDontVoteCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				int playerPos = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
				// Unlike CheckDontVoteFollowUp, the peopleFlg[1] restriction is not applied here.
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9] & (long)((ulong)(65535U & ~(1U << (int)Data.gd.actionsDid[Data.gd.doFinishNum].targetP))));
				if (ad.type == 2)
				{
					return;
				}
				float pow = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
				if (pow < 0f)
				{
					pow = 0f;
				}
				// When the top bit of actionFlg is set, the speaker's charisma is ignored, so it
				// does not suppress rebuttals.
				if ((Data.gd.actionFlg & 9223372036854775808UL) > 0UL)
				{
					pow = 0f;
				}
				List<SelPlayerData> list = new List<SelPlayerData>();
				int num = 0;
				float num2 = 0f;
				for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
				{
					// Characters with the target's bit in buf[3] are skipped.
					if ((ad.canPlayUser >> i & 1) > 0 && (Data.gd.chara[i].buf[3] & (ushort)(1 << ad.targetP)) == 0)
					{
						// num3 is a suppression term: this character's own value plus half the
						// speaker's charisma, floored at 0. It is subtracted from the score
						// further down.
						float yokushi = Jinro.GetYokushi(i, 0f);
						float num3 = yokushi + pow * 0.5f;
						if (num3 < 0f)
						{
							num3 = 0f;
						}
						float insideTrust = Data.gd.GetInsideTrust(i, ad.targetP, false);
						float insideTrust2 = Data.gd.GetInsideTrust(i, playerPos, false);
						float num4 = 1f;
						// This step applies only when fox role holders are alive and the character
						// is not one. A fox rate of 0 or less costs 0.5. A rate below 0.5 costs
						// half the shortfall; for example, a rate of 0.2 costs 0.15.
						if (Data.gd.otherNum >= 2 && Data.gd.yakuAlivableNum[8] > 0 && Data.gd.chara[i].i_yaku != Setting.Yakuwari.y_Fox)
						{
							if (Data.gd.chara[i].i_foxRate[ad.targetP] <= 0f)
							{
								num4 -= 0.5f;
							}
							else if (Data.gd.chara[i].i_foxRate[ad.targetP] < 0.5f)
							{
								num4 -= (0.5f - Data.gd.chara[i].i_foxRate[ad.targetP]) * 0.5f;
							}
						}
						// This branch needs num4 still at 1, so it runs only when the fox step
						// changed nothing. In all other cases the base becomes a flat 0.3.
						if (Data.gd.chara[i].p_enemyRate[ad.targetP] < 1f && Data.gd.chara[i].i_enemyRate[ad.targetP] < 1f && num4 >= 1f && Data.gd.otherNum > 1)
						{
							// Starting from 1, trust in the target and the enemy rate held for the
							// target each lower the score. Friendship with the target lowers it a
							// little more. Jinro and Kyojin characters add back their jinro rate
							// for the target.
							num4 -= 1f - insideTrust - Data.gd.chara[i].i_enemyRate[ad.targetP];
							if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Jinro || Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Kyojin)
							{
								num4 += Data.gd.chara[i].p_jinroRate[ad.targetP];
							}
							num4 -= Data.gd.GetFriend(i, ad.targetP) * 0.25f;
						}
						else
						{
							num4 = 0.3f;
						}
						// Only characters whose logic attribute is above 0.3 take the vote-risk
						// penalty, and it is scaled by their logic ability.
						if (Data.gd.GetAttr(i, Setting.E_att.at_Logic, false) > 0.3f)
						{
							num4 -= Jinro.GetTohyoRisk(i, ad.targetP) * Data.gd.GetAbil(i, Setting.E_abil.ab_Logic, false);
						}
						// Low trust in the speaker raises the score; for example, trust 0.2 with
						// social 0.5 adds 0.1125. Friendship with the speaker, weighted by desire,
						// lowers it, and the suppression term is subtracted.
						num4 += (0.5f - insideTrust2) * (0.5f + Data.gd.GetAttr(i, Setting.E_att.at_Social, false) * 0.5f) * 0.5f + Data.gd.GetFriend(i, playerPos) * (0.5f + Data.gd.GetAttr(i, Setting.E_att.at_Desire, false) * 0.5f) * -0.25f - num3;
						num4 -= Data.gd.GetFriend(i, ad.targetP) * Data.gd.GetAttr(i, Setting.E_att.at_Logic, true) * 0.25f;
						// Scores above 0.0075 are kept and weighted by 100 times a
						// desire/neat/playful mix. The mix weights sum to 1.
						if (num4 > 0.0075f)
						{
							num4 = num4 * 100f * (Data.gd.GetAttr(i, Setting.E_att.at_Desire, false) * 0.35f + Data.gd.GetAttr(i, Setting.E_att.at_Neat, true) * 0.45f + Data.gd.GetAttr(i, Setting.E_att.at_Playful, false) * 0.2f);
							SelPlayerData selPlayer = default(SelPlayerData);
							selPlayer.Initialize(i, ad.targetP, num4, 0);
							list.Add(selPlayer);
							num2 += num4;
						}
					}
				}
				if (list.Count == 0)
				{
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0f;
						return;
					}
					ad.power = -1f;
					return;
				}
				else
				{
					float num5 = Util.GetRandF() * num2;
					for (int i = 0; i < list.Count; i++)
					{
						if (num5 < list[i].power)
						{
							num = i;
							break;
						}
						num5 -= list[i].power;
					}
					ad.power = num2;
					ad.mainP = list[num].main;
					return;
				}
			}

			/// <summary>
			/// Records the rebutter in the shared action. It charges hate, harms the speaker's and
			/// the target's views of the rebutter, and adds attack strength to the counter totals.
			/// </summary>
			internal void RunDontVoteCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
				GameData.actionData value = Data.gd.actionsDid[Data.gd.doFinishNum];
				// The rebuttal is stored in the shared action. counterP becomes this character and the
				// list of rebuttal supporters is reset, so CheckDontVoteCounterFollowUp and
				// RunDontVoteCounterFollowUp start fresh.
				value.counterP = ad.mainP;
				value.ctuizuiP = 0;
				float num = value.power3;
				if (num < 0f)
				{
					num = 0f;
				}
				// The top bit of actionFlg zeroes the speaker's charisma here as well, which feeds
				// both the hate cost and the subtraction from cpower3.
				if ((Data.gd.actionFlg & 9223372036854775808UL) > 0UL)
				{
					num = 0f;
				}
				if (num <= 0f)
				{
					Data.gd.GainHate(ad.mainP, 0.15f + 0.05f * num);
				}
				else
				{
					Data.gd.GainHate(ad.mainP, 0.15f);
				}
				// The counter's charisma is reduced by the speaker's remaining charisma.
				// CheckDontVoteCounterFollowUp stops adding rebuttal supporters once this value, after
				// the reductions, reaches 0.
				value.cpower3 = Jinro.GetCharismaPower(ad.mainP, Jinro.GetHanronCharismaRate(ad.mainP, value.mainP)) - num;
				// The speaker and the target each lose trust and friendship toward the rebutter.
				// The target's losses are larger: with both attributes at 0.5, trust drops 0.0375
				// for the speaker and 0.075 for the target.
				Data.gd.ChangeInsideTrust(value.mainP, ad.mainP, -(0.0125f + 0.05f * (Data.gd.GetAttr(value.mainP, Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(value.mainP, Setting.E_att.at_Playful, true) * 0.6f)));
				Data.gd.ChangeFriend(value.mainP, ad.mainP, -(0.035f + 0.1f * (Data.gd.GetAttr(value.mainP, Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(value.mainP, Setting.E_att.at_Desire, false) * 0.6f)), false);
				Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -(0.025f + 0.1f * (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Playful, true) * 0.6f)));
				Data.gd.ChangeFriend(ad.targetP, ad.mainP, -(0.05f + 0.15f * (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Desire, false) * 0.6f)), false);
				// Attack strength is added at full weight (x100) to cpower and cpower2, against
				// which the supporting side's totals are measured.
				value.cpower += Jinro.GetAttackLogic(ad.mainP, -1, 1f, 0.5f) * 100f;
				value.cpower2 += Jinro.GetAttackPerform(ad.mainP, -1, 1f, 0.5f) * 100f;
				Data.gd.actionsDid[Data.gd.doFinishNum] = value;
				// Entry 2 is the rebuttal line. {0} is the target's name and {1} is the speaker's
				// name.
				List<string> list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_dontTohyo[2], '|');
				string s = list[0];
				Util.Replace(ref s, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				list[0] = s;
				s = list[0];
				Util.Replace(ref s, "{1}", Data.Chara[(int)Data.gd.chara[value.mainP].id].name);
				list[0] = s;
				// A rebutter who is character 0 resets pos to 0 before GetNextPos chooses where
				// the line is shown.
				if (ad.mainP == 0)
				{
					Data.gd.pos = 0;
				}
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, Data.gd.GetNextPos(), list, false, false, false, true);
			}

			internal void EndDontVoteCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Logs the rebuttal with code 11 and the packed role and index byte. Unlike
				// EndDontVote, the last argument is 0, not the target.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 11, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), byte.MaxValue, 0);
			}

			internal void AfterDontVoteCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Restores the normal clip after the rebuttal line.
				Data.sp.SetNormalClipAnim(-1);
			}

			/// <summary>
			/// Picks one rebuttal supporter. This uses the counter's charisma in cpower3, and the
			/// same 0 or -1 result rules as the other Check methods. There is no type-2 or
			/// actionFlg check here.
			/// </summary>
			internal void CheckDontVoteCounterFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				int playerPos = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				ad.ctuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP;
				ad.counterP = Data.gd.actionsDid[Data.gd.doFinishNum].counterP;
				ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9] & (long)((ulong)(65535U & ~(1U << (int)Data.gd.actionsDid[Data.gd.doFinishNum].targetP))));
				float pow = Data.gd.actionsDid[Data.gd.doFinishNum].cpower3;
				// The counter's pool is first reduced by GetCharismaRateReduce, using the counter,
				// the speaker and the current rebuttal supporters. If nothing is left, the step
				// ends without a pick, with the same 0 or -1 meaning as in CheckDontVoteFollowUp.
				pow -= Jinro.GetCharismaRateReduce(ad.counterP, playerPos, ad.ctuizuiP);
				if (pow <= 0f)
				{
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0f;
						return;
					}
					ad.power = -1f;
					return;
				}
				else
				{
					List<SelPlayerData> list = new List<SelPlayerData>();
					int num = 0;
					float num2 = 0f;
					for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
					{
						// The same buf[3] exclusion as in CheckDontVoteCounter applies to rebuttal
						// supporters.
						if ((ad.canPlayUser >> i & 1) > 0 && (Data.gd.chara[i].buf[3] & (ushort)(1 << ad.targetP)) == 0)
						{
							float DonttohyoHanronTuizuiRate = Jinro.GetDonttohyoHanronTuizuiRate(i, playerPos, ad.targetP, ad.counterP, 0, pow);
							if (DonttohyoHanronTuizuiRate > 0.0075f)
							{
								// Rates above 0.0075 are weighted by 100 times a
								// courage/neat/desire mix of 0.2/0.4/0.4.
								DonttohyoHanronTuizuiRate = DonttohyoHanronTuizuiRate * 100f * (Data.gd.GetAttr(i, Setting.E_att.at_Courage, true) * 0.2f + Data.gd.GetAttr(i, Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(i, Setting.E_att.at_Desire, false) * 0.4f);
								SelPlayerData selPlayer = default(SelPlayerData);
								selPlayer.Initialize(i, ad.targetP, DonttohyoHanronTuizuiRate, 0);
								list.Add(selPlayer);
								num2 += DonttohyoHanronTuizuiRate;
							}
						}
					}
					if (list.Count == 0)
					{
						if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
						{
							ad.power = 0f;
							return;
						}
						ad.power = -1f;
						return;
					}
					else
					{
						// The same roulette walk as in the other Check methods. The first entry is
						// the fallback if the walk never stops.
						float num3 = Util.GetRandF() * num2;
						for (int i = 0; i < list.Count; i++)
						{
							if (num3 < list[i].power)
							{
								num = i;
								break;
							}
							num3 -= list[i].power;
						}
						ad.power = num2;
						ad.mainP = list[num].main;
						return;
					}
				}
			}

			/// <summary>
			/// Adds one rebuttal supporter. It marks them as having spoken, lowers cpower3, applies
			/// smaller trust and friendship losses than the rebutter caused, and adds half-weight
			/// attack strength.
			/// </summary>
			internal void RunDontVoteCounterFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
				GameData.actionData value = Data.gd.actionsDid[Data.gd.doFinishNum];
				value.ctuizuiP |= (ushort)(1 << ad.mainP);
				Data.gd.GainHate(ad.mainP, 0.05f);
				// Each rebuttal supporter takes 0.3 off the counter's charisma, which limits how
				// many more can join through CheckDontVoteCounterFollowUp.
				value.cpower3 -= 0.3f;
				Data.gd.ChangeInsideTrust(value.mainP, ad.mainP, -(0.0075f + 0.03f * (Data.gd.GetAttr(value.mainP, Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(value.mainP, Setting.E_att.at_Playful, true) * 0.6f)));
				Data.gd.ChangeFriend(value.mainP, ad.mainP, -(0.02f + 0.075f * (Data.gd.GetAttr(value.mainP, Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(value.mainP, Setting.E_att.at_Desire, false) * 0.6f)), false);
				Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -(0.01f + 0.05f * (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Playful, true) * 0.6f)));
				Data.gd.ChangeFriend(ad.targetP, ad.mainP, -(0.03f + 0.075f * (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Desire, false) * 0.6f)), false);
				// Rebuttal supporters add at half weight, 50 against the counter's 100, to the
				// totals that EndDontVote's sway ratio subtracts.
				value.cpower += Jinro.GetAttackLogic(ad.mainP, -1, 1f, 0.5f) * 50f;
				value.cpower2 += Jinro.GetAttackPerform(ad.mainP, -1, 1f, 0.5f) * 50f;
				Data.gd.actionsDid[Data.gd.doFinishNum] = value;
				int num = 0;
				// Entry 3 is the rebuttal supporter line. {0} is the target's name, {1} is the
				// speaker's name and {2} is the rebutter's name.
				List<string> list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_dontTohyo[3], '|');
				string s = list[0];
				Util.Replace(ref s, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				list[0] = s;
				s = list[0];
				Util.Replace(ref s, "{1}", Data.Chara[(int)Data.gd.chara[value.mainP].id].name);
				list[0] = s;
				s = list[0];
				Util.Replace(ref s, "{2}", Data.Chara[(int)Data.gd.chara[ad.counterP].id].name);
				list[0] = s;
				if (list.Count == 2)
				{
					num = int.Parse(list[1]);
				}
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30u, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20u, -1);
				// Staging matches RunDontVoteFollowUp: the target is shown for character 0, and
				// two offset 600x337.5 frames are used for anyone else.
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.ShowChara(ad.targetP, num, Data.gd.pos, 20u, false);
					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.ShowChara(ad.mainP, num, Data.gd.GetNextPos(), 20u, false);
					Data.sp.SetClipAnim(new List<uint>
					{
						0U
					}, new Vector4((float)(180 * Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
					Data.sp.SetClipAnim(new List<uint>
					{
						20U
					}, new Vector4((float)(-60 + 240 * Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
				}
				Data.sp.WaitClipAnim(new List<uint>
				{
					0U,
					20U
				}, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(list[0], false, 50u, "test");
			}

			/// <summary>
			/// Rebuttal supporters write no log entry. Their effect is held in the shared action.
			/// </summary>
			internal void EndDontVoteCounterFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void AfterDontVoteCounterFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Restores the normal clip after a rebuttal supporter's line.
				Data.sp.SetNormalClipAnim(-1);
			}
		}
	}
}
