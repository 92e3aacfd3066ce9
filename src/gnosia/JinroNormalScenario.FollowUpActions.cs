/*
 * Handles several follow-up steps of a discussion turn. Each step has Select, Do, Finish and End
 * methods, and every step reads the action being resolved at
 * Data.gd.actionsDid[Data.gd.doFinishNum]. Select methods fill the shared actionData: they pick a
 * speaker by weighted random choice and set ad.power, where -1 means nobody acts. Do methods mark
 * the speaker in peopleFlg[6], change hate, trust and friendship values, and then queue the screen
 * fades, character display and dialogue text. End methods that have a body reset the clip
 * animation.
 */
using UnityEngine;
using gnosia;
using System;

namespace gnosia
{
    public partial class JinroNormalScenario : ScenarioContents
    {
		private sealed partial class CoAndFollowUpActions
		{
			/// <summary>
			/// Applies DoKabaiHanronTuizui. The speaker joins the answered action's ctuizuiP mask,
			/// and that action's cpower3 drops by 0.3 while its cpower and cpower2 grow from the
			/// speaker's attack logic and perform values.
			/// </summary>
			internal void DoKabaiHanronTuizui(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The Select methods in this class remove every bit of peopleFlg[6] from
				// canPlayUser, so a speaker marked here is not picked again by them.
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
				// The fields of a change below, and a is stored back into actionsDid before the
				// staging starts.
				GameData.actionData a = Data.gd.actionsDid[Data.gd.doFinishNum];
				a.ctuizuiP = (ushort)(a.ctuizuiP | 1 << ad.mainP);
				if (Data.gd.baseData.autoMode > 0 && ad.mainP == 0)
				{
					ad.type = a.type;
				}
				// isLie is set only when type is at least 1 and the speaker's i_yaku is above 5.
				// On top of that, either i_trust must be at least 0.65 with a positive i_rate, or
				// i_rate must be at least 1.
				if (ad.type >= 1 && ((Data.gd.chara[ad.mainP].i_trust[ad.targetP] >= 0.65f && Data.gd.chara[ad.mainP].i_rate[ad.targetP] > 0f) || Data.gd.chara[ad.mainP].i_rate[ad.targetP] >= 1f) && (int)Data.gd.chara[ad.mainP].i_yaku > 5)
				{
					Data.gd.isLie = 0.025f;
				}
				var num = 0;
				var list = new System.Collections.Generic.List<string>();
				// The t1 line is used only when the speaker's id is above 0 and p_trust toward the
				// target is at least 0.55; every other case uses t0.
				if (Data.gd.chara[ad.mainP].id > 0 && Data.gd.chara[ad.mainP].p_trust[ad.targetP] >= 0.55f)
				{
					list = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_thanron_t1[0], new[]
					{
						'|'
					});
				}
				else
				{
					list = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_thanron_t0[0], new[]
					{
						'|'
					});
				}
				// The first '|' part is the dialogue, with {0} replaced by the target's name and
				// {1} by the name of the answered action's speaker. An optional second part is
				// parsed as the number passed to ShowChara; without it that number stays 0.
				var text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				util.Util.Replace(ref text, "{1}", Data.Chara[(int)Data.gd.chara[a.mainP].id].name);
				list[0] = text;
				if (list.Count == 2)
				{
					num = int.Parse(list[1]);
				}
				Data.gd.GainHate(ad.mainP, 0.05f);
				a.cpower3 -= 0.3f;
				var hanronCharismaRate = Jinro.GetHanronCharismaRate(a.counterP, a.mainP);
				// The trust loss grows with the charisma rate. A rate of 0 costs 0.025 inside
				// trust, and a rate of 1 costs 0.1.
				Data.gd.ChangeInsideTrust(ad.mainP, ad.targetP, -0.025f - hanronCharismaRate * 0.075f);
				Data.gd.ChangePersonaTrust(ad.mainP, ad.targetP, -0.05f - hanronCharismaRate * 0.15f, Data.gd.GetInsideTrust(ad.mainP, ad.targetP, false) - 0.05f - hanronCharismaRate * 0.15f, 0.45f, true);
				// With Social and Logic both at 1, the target's inside trust in the speaker falls
				// by 0.0125 + 0.0375 = 0.05.
				Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -(0.0125f + 0.0375f * (Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Social, false) * 0.4f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Logic, true) * 0.6f)));
				Data.gd.ChangeFriend(ad.targetP, ad.mainP, -(0.025f + 0.05f * (Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.3f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Desire, false) * 0.7f)), false);
				a.cpower += Jinro.GetAttackLogic(ad.mainP, ad.targetP, 1f, 0.5f) * 50f;
				a.cpower2 += Jinro.GetAttackPerform(ad.mainP, ad.targetP, 1f, 0.5f) * 50f;
				Data.gd.actionsDid[Data.gd.doFinishNum] = a;
				Data.sp.SetFadeScreen(new()
				{
					0u,
					20u
				}, 30u, 0.25f, 0, false, false);
				Data.sp.UnvisibleAllChara(20u, -1);
				// When mainP is 0, pos is fixed at 1 and the target is drawn instead of the
				// speaker. Otherwise the speaker takes the next position and both layers slide.
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.ShowChara(ad.targetP, num, Data.gd.pos, 20u, false);
					Data.sp.SetNormalClipAnim();
				}
				else
				{
					Data.sp.ShowChara(ad.mainP, num, Data.gd.GetNextPos(), 20u, false);
					// The clip x offsets depend on pos. At pos 0 they are 0 and -60, and at pos 1
					// both are 180.
					Data.sp.SetClipAnim(new()
					{
						0u
					}, new UnityEngine.Vector4(180 * Data.gd.pos, 60f, 600f, 337.5f), 0.4f, -2.5f, false, null);
					Data.sp.SetClipAnim(new()
					{
						20u
					}, new UnityEngine.Vector4(-60 + 240 * Data.gd.pos, 60f, 600f, 337.5f), 0.4f, -2.5f, false, null);
				}
				// Both waits finish before the interface and text go up, so the text never appears
				// over a layout that is still moving.
				Data.sp.WaitClipAnim(new()
				{
					0u,
					20u
				}, true);
				Data.sp.WaitFade(new()
				{
					30u
				}, true, true);
				Data.sp.SetInterface(50u, ad.mainP, ad.targetP);
				Data.sp.SetText(list[0], false, 50u, "test");
			}

			internal void FinishKabaiHanronTuizui(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Restores the default clip animation after the layout changes made in
			/// DoKabaiHanronTuizui.
			/// </summary>
			internal void EndKabaiHanronTuizui(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim();
			}

			/// <summary>
			/// Sets up a reply from the person the answered action targeted. That person becomes
			/// ad.mainP, and the original speaker becomes ad.targetP.
			/// </summary>
			internal void SelectDefendedReply(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				var mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
				ad.targetP = mainP;
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				// canPlayUser can hold only the original target's bit, and only while that person
				// is in peopleFlg[0] and not yet in peopleFlg[6].
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & 1 << Data.gd.actionsDid[Data.gd.doFinishNum].targetP);
				var type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
				// The answered action's power3 lowers the reply weight. It is clamped at 0, and it
				// is ignored entirely when the top bit of actionFlg is set.
				var num = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
				if (num < 0f)
				{
					num = 0f;
				}
				if ((Data.gd.actionFlg & 9223372036854775808uL) > 0uL)
				{
					num = 0f;
				}
				// In auto mode, when index 0 is the replier, the answered action's type is copied
				// and power is set to 0 without computing a weight.
				if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
				{
					ad.type = type;
					ad.power = 0f;
					return;
				}
				if ((ad.canPlayUser >> (int)ad.mainP & 1) > 0)
				{
					// Example: average trust 0.5 gives 0.33; subtracting yokushi 0.1 and 0.2 × 0.5
					// leaves 0.13. With all attributes at 1 the weights sum to 1, so power becomes
					// 13.
					var num2 = ((1f - Jinro.GetAverageTrust(mainP, ad.mainP, false, false)) * 0.66f) - Jinro.GetYokushi(ad.mainP, 0f) - num * 0.5f;
					if (num2 > 0f)
					{
						ad.power = num2 * 100f * (Data.gd.GetAttr(ad.mainP, setting.Setting.E_att.at_Logic, true) * 0.3f + Data.gd.GetAttr(ad.mainP, setting.Setting.E_att.at_Neat, false) * 0.2f + Data.gd.GetAttr(ad.mainP, setting.Setting.E_att.at_Social, false) * 0.5f);
						ad.type = type;
						return;
					}
				}
				// -1 is reached when the replier is not eligible or the computed weight is 0 or
				// less.
				ad.power = -1f;
			}

			internal void DoDefendedReply(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
				var num = 0;
				var mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				// Both branches of the conditional index 0, so the first t_trusted0 entry is
				// always used.
				var list = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_trusted0[(ad.type < 0) ? 0 : 0], new[]
				{
					'|'
				});
				var text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[mainP].id].name);
				list[0] = text;
				if (list.Count == 2)
				{
					num = int.Parse(list[1]);
				}
				var num2 = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
				if (num2 < 0f)
				{
					num2 = 0f;
				}
				// Example: with power3 at 0.4, the replier gains 0.1 + 0.02 = 0.12 hate.
				Data.gd.GainHate(ad.mainP, 0.1f + 0.05f * num2);
				Data.gd.ChangeFriend(ad.mainP, mainP, 0.075f + 0.225f * (Data.gd.GetAttr(ad.mainP, setting.Setting.E_att.at_Neat, false) * 0.4f + Data.gd.GetAttr(ad.mainP, setting.Setting.E_att.at_Social, false) * 0.6f), false);
				Data.gd.ChangeInsideTrust(mainP, ad.mainP, 0.0375f + 0.1125f * (Data.gd.GetAttr(mainP, setting.Setting.E_att.at_Social, false) * 0.6f + Data.gd.GetAttr(mainP, setting.Setting.E_att.at_Logic, true) * 0.4f));
				Data.gd.ChangeFriend(mainP, ad.mainP, 0.075f + 0.225f * (Data.gd.GetAttr(mainP, setting.Setting.E_att.at_Playful, false) * 0.4f + Data.gd.GetAttr(mainP, setting.Setting.E_att.at_Social, true) * 0.6f), false);

				// Each person whose bit is set in the answered action's tuizuiP gains trust and
				// friendship toward the replier, at smaller rates than the original speaker.
				for (var i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					if ((Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP & 1 << i) > 0)
					{
						Data.gd.ChangeInsideTrust(i, ad.mainP, 0.015f + 0.06f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Social, false) * 0.6f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, true) * 0.4f));
						Data.gd.ChangeFriend(i, ad.mainP, 0.0375f + 0.1125f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful, false) * 0.4f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Social, true) * 0.6f), false);
					}
				}
				Data.sp.SetFadeScreen(new()
				{
					0u,
					20u
				}, 30u, 0.25f, 0, false, false);
				// When mainP is 0, no character is redrawn; only the default clip animation is
				// set.
				if (ad.mainP == 0)
				{
					Data.sp.SetNormalClipAnim();
				}
				else
				{
					Data.sp.UnvisibleAllChara(20u, -1);
					Data.sp.ShowChara(ad.mainP, num, Data.gd.GetNextPos(), 20u, false);
					Data.sp.SetNormalClipAnim(Data.gd.pos);
				}
				Data.sp.WaitClipAnim(new()
				{
					0u,
					20u
				}, true);
				Data.sp.WaitFade(new()
				{
					30u
				}, true, true);
				Data.sp.SetInterface(50u, ad.mainP, ad.targetP);
				Data.sp.SetText(list[0], false, 50u, "test");
			}

			internal void FinishDefendedReply(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void EndDefendedReply(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim();
			}

			/// <summary>
			/// Picks someone to suspect the speaker of the answered action. The method returns at
			/// once, leaving ad unchanged, if anyone is in that action's tuizuiP.
			/// </summary>
			internal void SelectSuspectSpeaker(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP > 0)
				{
					return;
				}
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				// The answered action's target and everyone in peopleFlg[6] or peopleFlg[9] are
				// excluded from canPlayUser.
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9] & ~(1 << Data.gd.actionsDid[Data.gd.doFinishNum].targetP));
				// Nobody is chosen unless the speaker's hate squared reaches 0.7, which means hate
				// of about 0.837 or higher.
				if ((Data.gd.chara[ad.targetP].hate * Data.gd.chara[ad.targetP].hate) - 0.7f < 0f)
				{
					ad.power = -1f;
					return;
				}
				var list = new System.Collections.Generic.List<SelPlayerData>();
				var num = 0;
				var num2 = 0f;
				// The loop starts at autoMode, so in auto mode index 0 never enters the candidate
				// list.
				for (int num3 = Data.gd.baseData.autoMode; num3 < Data.gd.baseData.totalNum; num3++)
				{
					if ((ad.canPlayUser >> num3 & 1) > 0)
					{
						var num4 = Jinro.GetYokushi(num3, 0f);
						if (num4 < 0f)
						{
							num4 = 0f;
						}
						var num5 = 0f;
						var num6 = (Data.gd.chara[ad.targetP].hate * Data.gd.chara[ad.targetP].hate) - 0.7f;
						var insideTrust = Data.gd.GetInsideTrust(num3, ad.targetP, false);
						// Example: hate 0.9 gives (0.81 − 0.7) × 2.5 = 0.275. Subtracting trust
						// 0.2 × 0.5 and (friend −0.5 + 1) × 0.25 leaves 0.05, which clears 0.0075
						// and becomes a weight of 10 × the attribute mix.
						num6 = (num6 * 2.5f) - insideTrust * 0.5f - (Data.gd.GetFriend(num3, ad.targetP) + 1f) * 0.25f - num4;
						if (num6 > 0.0075f)
						{
							num5 = num6 * 200f * (Data.gd.GetAttr(num3, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(num3, setting.Setting.E_att.at_Social, true) * 0.6f);
							// If bit 1024 of sce_all_flg is clear and the target's id is 0, a
							// candidate is admitted only under extra conditions. personFromId[11]
							// must exist and be alive (doa 0), loop must exceed 1, and the
							// candidate must not be that person.
							if ((Data.gd.baseData.sce_all_flg & 1024uL) > 0uL || (int)Data.gd.chara[ad.targetP].id != 0)
							{
								var item = new SelPlayerData();
								item.Initialize(num3, ad.targetP, num5, 1);
								list.Add(item);
								num2 = num2 + num5;
							}
							else if (Data.gd.personFromId[11] >= 0 && Data.gd.baseData.loop > 1 && (int)Data.gd.chara[ad.targetP].id == 0 && (int)Data.gd.chara[Data.gd.personFromId[11]].doa == 0 && num3 != Data.gd.personFromId[11])
							{
								var item2 = new SelPlayerData();
								item2.Initialize(num3, ad.targetP, num5, 1);
								list.Add(item2);
								num2 = num2 + num5;
							}
						}
					}
				}
				if (list.Count == 0)
				{
					// The list can only be empty at this point. In auto mode with index 0
					// eligible, index 0 still acts with type 1 and power 0.
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0f;
						ad.type = 1;
						return;
					}
					ad.power = -1f;
					return;
				}
				// Roulette pick. With weights 10 and 30 and a draw of 25, 25 is not below 10, so
				// 10 is subtracted; the remaining 15 is below 30, so index 1 is chosen. If no
				// entry matches, index 0 is kept.
				var num7 = util.Util.GetRandF() * num2;
				for (var i = 0; i < list.Count; i++)
				{
					if (num7 < list[i].power)
					{
						num = i;
						break;
					}
					num7 -= list[i].power;
				}
				// ad.power carries the total weight of all candidates, not the chosen one's
				// weight.
				ad.power = num2;
				ad.mainP = list[num].main;
				ad.targetP = list[num].tgt;
				ad.type = list[num].type;
			}

			internal void DoSuspectSpeaker(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
				Data.gd.GainHate(ad.mainP, 0.2f);
				Data.gd.ChangePersonaTrust(ad.mainP, ad.targetP, -0.2f, Data.gd.GetInsideTrust(ad.mainP, ad.targetP, false), 0.45f, true);
				Data.gd.ChangeFriend(ad.mainP, ad.targetP, -0.25f);
				Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -(0.05f + 0.2f * (Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Playful, true) * 0.6f)));
				Data.gd.ChangeFriend(ad.targetP, ad.mainP, -(0.1f + 0.3f * (Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Desire, false) * 0.6f)), false);
				// power3 stores the speaker's charisma power, which SelectDefendedReply and
				// DoDefendedReply read back as power3 of the finished action.
				ad.power3 = Jinro.GetCharismaPower(ad.mainP, Jinro.GetCharismaRate(ad.mainP, (int)ad.targetP));
				// If the speaker's bit is set in the target's buf[7], the target's buf[8] grows by
				// 5.
				if ((Data.gd.chara[ad.targetP].buf[7] & 1 << ad.mainP) > 0)
				{
					Data.gd.chara[ad.targetP].buf[8] += 5;
				}
				ad.power = Jinro.GetAttackLogic(ad.mainP, ad.targetP, 1f, 0.5f) * 100f;
				ad.power2 = Jinro.GetAttackPerform(ad.mainP, ad.targetP, 1f, 0.5f) * 100f;
				ad.power += Jinro.GetAttackSence(ad.mainP, -1, 1f, 0.5f) * 50f;
				ad.power2 += Jinro.GetAttackSence(ad.mainP, -1, 1f, 0.5f) * 50f;
				Data.gd.ReduceHate(ad.targetP, 0.15f);
				// The computed powers are copied into the answered action's cpower and cpower2.
				Data.gd.flushDoFinish = true;
				var doFinishData = Data.gd.actionsDid[Data.gd.doFinishNum];
				doFinishData.cpower = ad.power;
				doFinishData.cpower2 = ad.power2;
				Data.gd.actionsDid[Data.gd.doFinishNum] = doFinishData;
				var list = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_suspect[1], new[]
				{
					'|'
				});
				var text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				list[0] = text;
				// The whole split list is passed, so any number after '|' is handled by
				// SetNormalSerifu rather than parsed here.
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, Data.gd.GetNextPos(), list);
			}

			internal void FinishSuspectSpeaker(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The fourth byte packs p_yaku into the high four bits and mainP into the low
				// four, so a mainP above 15 would spill into the role bits.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), byte.MaxValue, (byte)ad.targetP);
				Jinro.CalAttackResult(ref ad);
				Data.sp.ChangeBgmWithTrust();
			}

			internal void EndSuspectSpeaker(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim();
			}

			/// <summary>
			/// Picks who calls the vote from everyone eligible who is not in peopleFlg[6]. Each
			/// weight is (1.01 − yokushi) × 100 × the Logic and Playful mix.
			/// </summary>
			internal void SelectTohyo(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6]);
				var list = new System.Collections.Generic.List<SelPlayerData>();
				var num = 0;
				var num2 = 0f;
				for (int num3 = Data.gd.baseData.autoMode; num3 < Data.gd.baseData.totalNum; num3++)
				{
					if ((ad.canPlayUser >> num3 & 1) > 0)
					{
						var num4 = Jinro.GetYokushi(num3, 0.1f);
						var num5 = 1.01f - num4;
						num5 *= 100f * (Data.gd.GetAttr(num3, setting.Setting.E_att.at_Logic, true) * 0.5f + Data.gd.GetAttr(num3, setting.Setting.E_att.at_Playful) * 0.5f);
						var item = new SelPlayerData();
						item.Initialize(num3, -1, num5, 0);
						list.Add(item);
						num2 = num2 + num5;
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
				var num6 = util.Util.GetRandF() * num2;
				for (var i = 0; i < list.Count; i++)
				{
					if (num6 < list[i].power)
					{
						num = i;
						break;
					}
					num6 -= list[i].power;
				}
				ad.power = num2;
				// Only the speaker is taken from the pick; targetP and type are left as they were.
				ad.mainP = list[num].main;
			}

			internal void DoTohyo(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
				var num = 0;
				// A negative type falls back to the first t_tohyo_mae entry.
				var list = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_tohyo_mae[(ad.type >= 0) ? ad.type : 0], new[]
				{
					'|'
				});
				if (list.Count == 2)
				{
					num = int.Parse(list[1]);
				}
				Data.gd.GainHate(ad.mainP, 0.1f);
				Data.sp.SetFadeScreen(new()
				{
					0u,
					20u
				}, 30u, 0.25f, 0, false, false);
				Data.sp.UnvisibleAllChara(20u, -1);
				// When mainP is 0, pos is set to 1 and no character is drawn.
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.SetNormalClipAnim();
				}
				else
				{
					Data.sp.ShowChara(ad.mainP, num, Data.gd.GetNextPos(), 20u, false);
					Data.sp.SetNormalClipAnim(Data.gd.pos);
				}
				Data.sp.WaitClipAnim(new()
				{
					0u,
					20u
				}, true);
				Data.sp.WaitFade(new()
				{
					30u
				}, true, true);
				Data.sp.SetInterface(50u, ad.mainP, -1);
				Data.sp.SetText(list[0], false, 50u, "test");
				// BGM changes are queued into scriptQueue so they run in order between the text
				// steps, rather than at the moment DoTohyo runs.
				Data.sp.scriptQueue.Enqueue(new(_ =>
				{
					Data.sp.m_sm.PlayBgm("bgm00", 2.5f, 0.2f);
					return true;
				}, _ => true));
				Data.sp.WaitText(50u, "test");
				Data.sp.scriptQueue.Enqueue(new(_ =>
				{
					Data.sp.m_sm.FadeBgm(-1f, 1f, 1f);
					Data.sp.SetColorScreen(uint.MaxValue, 50000u);
					return true;
				}, _ => true));
				// After the text, the music fades and a color screen covers layers 0, 20 and 50.
				// The vote texture is then loaded and the vote screen set on layer 40 before the
				// cover fades out.
				Data.sp.SetFadeScreen(new()
				{
					0u,
					20u,
					50u
				}, 50001u, 0.25f, 0, false, true);
				Data.sp.WaitFade(new()
				{
					50001u
				}, true, false);
				Data.sp.LoadTexture("vote");
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new(_ =>
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_Vote, 40u, true, false);
					return true;
				}, _ => true));
				Data.sp.SetFadeScreen(new()
				{
					50000u
				}, 50001u, 0.25f, 0, true, true);
				// -1025 is ~1024 in two's complement, so this clears only bit 10 of sd.flg.
				sd.flg = (ushort)(sd.flg & -1025);
			}

			internal void FinishTohyo(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void EndTohyo(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}
		}
	}
}
