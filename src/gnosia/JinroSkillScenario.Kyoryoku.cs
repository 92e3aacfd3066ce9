using System;
using System.Collections.Generic;
using UnityEngine;
using core = coreSystem;

namespace gnosia
{
	public partial class JinroSkillScenario : ScenarioContents
	{
		private sealed partial class SkillHandlers
		{
			internal void CheckKyoryoku(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9]);
				if ((ad.canPlayUser & 1) > 0 && Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, global::setting.Setting.SkillList.sk_Perform_Kyoryoku) && (sd.flg & 4096) == 0 && Data.gd.chara[0].buf[7] == 0)
				{
					ad.power = 0f;
				}
				else
				{
					// Clearing bit 0 removes player 0 from the candidate mask, so the loop below
					// and the later user check no longer count them.
					ad.canPlayUser = (ushort)(ad.canPlayUser & -2);
				}
				// Flag 2048 is set by EndKyoryoku once the invitation has been logged. From then on only
				// the user's eligibility is refreshed and no computer candidate is chosen.
				if ((sd.flg & 2048) > 0)
				{
					return;
				}
				List<ScenarioContents.SelPlayerData> candidates = new List<ScenarioContents.SelPlayerData>();
				int chosen = 0;
				float totalPower = 0f;
				// The loop starts at autoMode, so indices below it, which are not computer-driven,
				// are never picked as inviters.
				for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
				{
					// Inviters must still have their canPlayUser bit, must not be the main player,
					// must own the skill and must not already be paired (buf[7] == 0).
					if ((ad.canPlayUser >> i & 1) > 0 && i != Data.gd.mainP && Jinro.HaveSkill(i, global::setting.Setting.SkillList.sk_Perform_Kyoryoku) && Data.gd.chara[i].buf[7] == 0)
					{
						float yokushi = Jinro.GetYokushi(i, 0.2f);
						for (int j = 0; j < Data.gd.baseData.totalNum; j++)
						{
							if (i != j && (Data.gd.peopleFlg[1] >> j & 1) > 0 && Data.gd.chara[j].buf[7] == 0)
							{
								float power = 0f;
								float insideTrust = Data.gd.GetInsideTrust(i, j, false);
								// A target is skipped if i rates them negatively, or is blocked in
								// peopleFlg[9]. For i_yaku of 5 or less, i_rate must also be
								// non-negative.
								if (Data.gd.chara[i].p_rate[j] >= 0f && ((int)Data.gd.chara[i].i_yaku > 5 || Data.gd.chara[i].i_rate[j] >= 0f) && (Data.gd.peopleFlg[9] >> j & 1) == 0)
								{
									// Each term is centred on a neutral value (0.6 trust, 0.3
									// friendship, 0.65 rating), so a below-neutral opinion lowers
									// the score. The attribute factors keep every weight at 50% or
									// more of full strength (25% for the logic term).
									float score = (insideTrust - 0.6f) * (0.5f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Social, true) * 0.5f);
									score += (Data.gd.GetFriend(i, j) - 0.3f) * (0.5f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Playful, false) * 0.5f);
									if ((int)Data.gd.chara[i].i_yaku <= 5)
									{
										score += (Data.gd.chara[i].i_rate[j] - 0.65f) * (0.25f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Logic, false) * 0.75f);
									}
									else
									{
										score += (Data.gd.chara[i].p_rate[j] - 0.65f) * (0.25f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Logic, false) * 0.75f);
									}
									if (Data.gd.chara[i].i_yaku == global::setting.Setting.Yakuwari.y_Jinro && Data.gd.chara[j].i_yaku == global::setting.Setting.Yakuwari.y_Jinro)
									{
										score -= (0.35f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Logic, false) * 0.65f) * 1.2f;
									}
									else if (Data.gd.chara[i].i_yaku == global::setting.Setting.Yakuwari.y_Lover && Data.gd.chara[j].i_yaku == global::setting.Setting.Yakuwari.y_Lover)
									{
										// A flat -10 keeps the pair out of any realistic range, so
										// the pairing is effectively ruled out.
										score -= 10f;
									}
									else if (Data.gd.chara[i].id == 13)
									{
										if (Data.Chara[(int)Data.gd.chara[j].id].sex != 1 && Data.gd.chara[j].id != 11)
										{
											score -= 10f;
										}
									}
									else if (Data.gd.chara[i].id == 7)
									{
										if (Data.gd.chara[j].id == 2)
										{
											score -= 10f;
										}
									}
									else if ((Data.gd.chara[i].scenarioFlg & 2) > 0 && score > -0.25f && Data.gd.chara[j].id != 11)
									{
										// For a character with scenarioFlg bit 2, a score that is
										// not clearly negative gets a random 0 to 1 boost and is
										// then tripled.
										score += util.Util.GetRandF() * 1f;
										score *= 3f;
									}
									if (Data.gd.chara[i].buf[12] > 0 && (Data.gd.chara[i].buf[12] & 1 << j) > 0)
									{
										// A set bit for j in buf[12] multiplies the score by the
										// number of living players. A negative score is scaled the
										// same way and only gets more negative.
										score *= (float)Data.gd.aliveNum;
									}
									// Yokushi is subtracted after every bonus and multiplier, so
									// it is a flat bar that the final score must clear.
									score -= yokushi;
									if (score > 0.0075f)
									{
										// Only scores above 0.0075 become candidates. The weight
										// scales the score by 200 and a personality mix whose
										// factors add to 1.0. For example, a score of 0.1 with
										// every attribute at 0.5 gives 0.1 * 200 * 0.5 = 10.
										power = score * 200f * (Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Desire, false) * 0.35f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Social, false) * 0.35f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Courage, true) * 0.3f);
										candidates.Add(new ScenarioContents.SelPlayerData(i, j, power, 0));
										totalPower += power;
									}
								}
							}
						}
					}
				}
				if (candidates.Count == 0)
				{
					// With no computer candidate, power 0 leaves the choice to the user if they
					// can still use the skill. Flag 4096 means the user has already used it, so
					// the action is cancelled with -1.
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						if ((sd.flg & 4096) == 0)
						{
							ad.power = 0f;
							return;
						}
						ad.power = -1f;
						return;
					}
					else
					{
						ad.power = -1f;
						return;
					}
				}
				else
				{
					// Roulette-wheel pick: a candidate's chance is its power over totalPower. With
					// powers 2 and 6 (total 8), a roll below 2 picks the first and 2 to 8 the
					// second. If float rounding leaves the roll past every entry, chosen stays 0.
					float roll = util.Util.GetRandF() * totalPower;
					for (int k = 0; k < candidates.Count; k++)
					{
						if (roll < candidates[k].power)
						{
							chosen = k;
							break;
						}
						roll -= candidates[k].power;
					}
					// The summed weight of all candidates is reported as the action's power, not
					// the weight of the one picked, so more willing inviters make the action
					// stronger overall.
					ad.power = totalPower;
					ad.mainP = candidates[chosen].main;
					ad.targetP = candidates[chosen].tgt;
					ad.type = candidates[chosen].type;
					return;
				}
			}

			internal void RunKyoryoku(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				// Marking the actor in peopleFlg[6] makes both selectors leave them out of
				// canPlayUser for the rest of the round.
				Data.gd.peopleFlg[6] = (ushort)((int)Data.gd.peopleFlg[6] | 1 << ad.mainP);
				Data.gd.GainHate(ad.mainP, 0.25f);
				int face = 0;
				List<string> lines = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_kyoryoku[0], new char[]
				{
					'|'
				});
				string value = lines[0];
				util.Util.Replace(ref value, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				lines[0] = value;
				// A text entry may carry "line|face". Without a second part, face 0 is used.
				// int.Parse throws if that part is not an integer.
				if (lines.Count == 2)
				{
					face = int.Parse(lines[1]);
				}
				Data.sp.FadeBgmInScript(0f, 1f, 5f, false, -1);
				Data.sp.PlaySeInScript("se_jin_24", 1f);
				Data.sp.scriptQueue.Enqueue(new core::ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetColorScreen(255U, 30, -1);
					Data.sp.SetColorScreen(4290744111U, 28, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.UnvisibleAllChara(20U, -1);
				// When player 0 invites, the target's portrait is the one shown. Otherwise the
				// inviter is shown at the next slot, and the clip rectangles are offset from
				// gd.pos.
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.ShowChara(ad.targetP, face, Data.gd.pos, 20U, false);
					Data.sp.SetClipAnim(new List<uint>
					{
						0U,
						20U
					}, new Vector4(120f, 68f, 720f, 405f), 0f, 1f, true, null, true);
					Data.sp.SetClipAnim(new List<uint>
					{
						0U,
						20U
					}, new Vector4(0f, 0f, 960f, 540f), 0.4f, -1.5f, false, null, true);
					Data.sp.SetFadeScreen(new List<uint>
					{
						30U
					}, 31U, 0.2f, 0, true, true, true);
				}
				else
				{
					Data.sp.ShowChara(ad.mainP, face, Data.gd.GetNextPos(), 20U, false);
					Data.sp.SetClipAnim(new List<uint>
					{
						0U
					}, new Vector4((float)(180 * Data.gd.pos), 60f, 600f, 337.5f), 0f, 1f, false, null, true);
					Data.sp.SetClipAnim(new List<uint>
					{
						20U
					}, new Vector4((float)(-60 + 240 * Data.gd.pos), 60f, 600f, 337.5f), 0f, 1f, false, null, true);
					Data.sp.SetClipAnim(new List<uint>
					{
						0U,
						20U
					}, new Vector4((float)(240 * Data.gd.pos), 80f, 480f, 270f), 0.4f, -1.5f, false, null, true);
					Data.sp.SetFadeScreen(new List<uint>
					{
						30U
					}, 31U, 0.2f, 0, true, true, true);
				}
				Data.sp.SetFadeScreen(new List<uint>
				{
					28U
				}, 31U, 0.2f, 0, true, true, true);
				Data.sp.WaitClipAnim(new List<uint>
				{
					0U,
					20U
				}, true);
				Data.sp.SetInterface(50U, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(lines[0], false, 50U, "test");
			}

			internal void EndKyoryoku(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				// The high nibble packs the public role and the low nibble the player index, so
				// the index must stay under 16.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), byte.MaxValue, (byte)ad.targetP);
				sd.flg |= 2048;
				if (ad.mainP == 0)
				{
					// Flag 4096 records that player 0 used the invitation. CheckKyoryoku reads it to cancel
					// instead of offering it again.
					sd.flg |= 4096;
				}
			}

			internal void AfterKyoryoku(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void CheckKyoryokuAccept(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				// The reply is played by the invited player, so main and target are swapped from
				// the finished action.
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.canPlayUser = (ushort)(1 << ad.mainP);
				if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
				{
					ad.type = 0;
					ad.power = 0f;
					return;
				}
				// Any of these early returns leaves ad.power as it was on entry, so the acceptance
				// outcome depends on the caller's default.
				if (Data.gd.chara[ad.mainP].p_rate[ad.targetP] <= 0f || ((int)Data.gd.chara[ad.mainP].i_yaku <= 5 && Data.gd.chara[ad.mainP].i_rate[ad.targetP] <= 0f) || Data.gd.chara[ad.mainP].buf[7] > 0)
				{
					return;
				}
				if ((Data.gd.chara[ad.mainP].scenarioFlg & 8) > 0)
				{
					return;
				}
				if (Data.gd.chara[ad.mainP].id == 11 && (Data.gd.chara[ad.targetP].id == 13 || Data.gd.chara[ad.targetP].id == 6))
				{
					return;
				}
				if (Data.gd.chara[ad.mainP].id == 7 && Data.gd.chara[ad.targetP].id == 2)
				{
					return;
				}
				if (ad.mainP >= Data.gd.baseData.autoMode)
				{
					float score = (Data.gd.GetInsideTrust(ad.mainP, ad.targetP, false) - 0.6f) * (0.5f + Data.gd.GetAttr(ad.mainP, global::setting.Setting.E_att.at_Social, true) * 0.5f);
					score += (Data.gd.GetFriend(ad.mainP, ad.targetP) - 0.3f) * (0.5f + Data.gd.GetAttr(ad.mainP, global::setting.Setting.E_att.at_Playful, false) * 0.5f);
					if ((int)Data.gd.chara[ad.mainP].i_yaku <= 5)
					{
						score += (Data.gd.chara[ad.mainP].i_rate[ad.targetP] - 0.65f) * (0.25f + Data.gd.GetAttr(ad.mainP, global::setting.Setting.E_att.at_Logic, false) * 0.75f);
					}
					else
					{
						score += (Data.gd.chara[ad.mainP].p_rate[ad.targetP] - 0.65f) * (0.25f + Data.gd.GetAttr(ad.mainP, global::setting.Setting.E_att.at_Logic, false) * 0.75f);
					}
					// Same centred formula as the inviter's score in CheckKyoryoku, plus bonuses for how
					// appealing the inviter is. Only a positive total accepts, and the score
					// itself becomes the power.
					if (Data.gd.rate[ad.targetP] >= 1f)
					{
						score += 0.5f;
					}
					if (Data.gd.chara[ad.mainP].i_yaku == global::setting.Setting.Yakuwari.y_Jinro && Data.gd.chara[ad.targetP].i_yaku == global::setting.Setting.Yakuwari.y_Jinro)
					{
						score -= (0.35f + Data.gd.GetAttr(ad.mainP, global::setting.Setting.E_att.at_Courage, true) * 0.65f) * 0.75f;
					}
					else if ((int)Data.gd.chara[ad.mainP].i_yaku > 5)
					{
						score += util.Util.GetRandF() * Data.gd.chara[ad.mainP].i_rate[ad.targetP] + Data.gd.GetAttr(ad.mainP, global::setting.Setting.E_att.at_Playful, false) * 0.5f + Data.gd.GetAttr(ad.mainP, global::setting.Setting.E_att.at_Desire, false) * 0.5f;
					}
					score += Data.gd.GetAbil(ad.targetP, global::setting.Setting.E_abil.ab_Charm, false);
					score += Data.gd.GetAbil(ad.targetP, global::setting.Setting.E_abil.ab_Charisma, false) * 0.15f;
					score += Data.gd.GetAbil(ad.targetP, global::setting.Setting.E_abil.ab_Logic, false) * 0.15f;
					score += Data.gd.GetAbil(ad.targetP, global::setting.Setting.E_abil.ab_Perform, false) * 0.3f;
					if (Data.gd.chara[ad.mainP].id == 11 && Data.gd.chara[ad.targetP].id != 0)
					{
						score *= 0.5f;
					}
					if (Data.gd.chara[ad.targetP].id == 6 && Data.gd.chara[ad.mainP].i_rate[ad.targetP] > 0f && ((long)Data.gd.baseData.sce_flg & 34359738368L) > 0L)
					{
						score += 100f;
					}
					if (score > 0f)
					{
						ad.power = score;
						return;
					}
				}
			}

			internal void RunKyoryokuAccept(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)((int)Data.gd.peopleFlg[6] | 1 << ad.mainP);
				Data.gd.GainHate(ad.mainP, 0.1f);
				// Each side's buf[7] holds the single bit of its partner. CheckKyoryoku treats any nonzero
				// buf[7] as already paired and skips them.
				Data.gd.chara[ad.mainP].buf[7] = (ushort)(1 << ad.targetP);
				Data.gd.chara[ad.mainP].buf[8] = 0;
				Data.gd.chara[ad.targetP].buf[7] = (ushort)(1 << ad.mainP);
				Data.gd.chara[ad.targetP].buf[8] = 0;
				Data.sp.FadeBgmInScript(0f, 1f, 2f, false, -1);
				Data.sp.PlaySeInScript("se_jin_10", 1f);
				List<string> lines = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_kyoryoku[1], new char[]
				{
					'|'
				});
				string value = lines[0];
				util.Util.Replace(ref value, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				lines[0] = value;
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, Data.gd.GetNextPos(), lines, false, false, ad.mainP == 0, true);
			}

			internal void EndKyoryokuAccept(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				// The character is copied, changed and written back, so the flag sticks even if it
				// is a struct.
				global::gnosia.GameData.character value = Data.gd.chara[ad.mainP];
				if (value.id == 1)
				{
					value.scenarioFlg |= 8;
				}
				Data.gd.chara[ad.mainP] = value;
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), byte.MaxValue, 0);
				// Trust and friendship rise both ways in equal amounts, so the bond is symmetric.
				Data.gd.ChangeInsideTrust(ad.mainP, ad.targetP, 1f);
				Data.gd.ChangePersonaTrust(ad.mainP, ad.targetP, 1f, 1f, 1f, true);
				Data.gd.ChangeFriend(ad.mainP, ad.targetP, 1.5f, true);
				Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, 1f);
				Data.gd.ChangePersonaTrust(ad.targetP, ad.mainP, 1f, 1f, 1f, true);
				Data.gd.ChangeFriend(ad.targetP, ad.mainP, 1.5f, true);
			}

			internal void AfterKyoryokuAccept(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void CheckKyoryokuRefuse(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.canPlayUser = (ushort)(1 << ad.mainP);
				if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
				{
					ad.type = 0;
					ad.power = 0f;
					return;
				}
				ad.power = 1f;
			}

			internal void RunKyoryokuRefuse(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)((int)Data.gd.peopleFlg[6] | 1 << ad.mainP);
				Data.gd.GainHate(ad.mainP, 0.1f);
				int face = 0;
				List<string> lines = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_kyoryoku[2], new char[]
				{
					'|'
				});
				string value = lines[0];
				util.Util.Replace(ref value, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				lines[0] = value;
				if (lines.Count == 2)
				{
					face = int.Parse(lines[1]);
				}
				Data.sp.FadeBgmInScript(0f, 0f, 0.2f, false, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.25f, 0, false, false, true);
				if (ad.mainP == 0)
				{
					Data.sp.ShowChara(ad.targetP, face, Data.gd.pos, 20U, false);
					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.UnvisibleAllChara(20U, -1);
					Data.sp.ShowChara(ad.mainP, face, Data.gd.GetNextPos(), 20U, false);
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
				Data.sp.SetInterface(50U, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(lines[0], false, 50U, "test");
				Data.sp.FadeBgmInScript(0f, 1f, 4f, false, -1);
			}

			internal void EndKyoryokuRefuse(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				if (Data.gd.chara[ad.targetP].id == 2 && ad.mainP == 0 && (Data.gd.chara[ad.targetP].buf[12] & 1) > 0)
				{
					Data.gd.baseData.sce_flg |= 8589934592L;
				}
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), byte.MaxValue, 0);
				// On refusal the refuser's friendship toward the inviter rises slightly while the
				// inviter's toward the refuser falls twice as much.
				Data.gd.ChangeFriend(ad.mainP, ad.targetP, 0.25f, false);
				Data.gd.ChangeFriend(ad.targetP, ad.mainP, -0.5f, false);
			}

			internal void AfterKyoryokuRefuse(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void CheckKyoryokuNoReply(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.canPlayUser = (ushort)(1 << ad.mainP);
				if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
				{
					ad.power = 1f;
					return;
				}
				ad.power = -1f;
			}

			internal void RunKyoryokuNoReply(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)((int)Data.gd.peopleFlg[6] | 1 << ad.mainP);
				List<string> lines = util.Util.Split(Data.sp.m_rs.GetScenarioBaseText(16, 48, -1), new char[]
				{
					'|'
				});
				string value = lines[0];
				util.Util.Replace(ref value, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				lines[0] = value;
				Data.sp.SetNormalSerifu(ad.mainP, -1, -1, lines, false, false, true, true);
			}

			internal void EndKyoryokuNoReply(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				if (Data.gd.chara[ad.mainP].id == 2 && ad.targetP == 0 && (Data.gd.chara[ad.mainP].buf[12] & 1) > 0)
				{
					Data.gd.baseData.sce_flg |= 8589934592L;
				}
				Data.gd.ChangeFriend(ad.targetP, ad.mainP, -0.25f, false);
			}

			internal void AfterKyoryokuNoReply(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void CheckDoui(ref global::gnosia.GameData.scenarioData sd, ref global::gnosia.GameData.actionData ad)
			{
				// This only runs when actionFlg carries one of the followable accusation or
				// defence kinds. The branches below test individual bits of that set.
				if ((Data.gd.actionFlg & 104450UL) == 0UL)
				{
					return;
				}
				int mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				// With flag 2048 and without flag 2, the speaker is also the target, so support is
				// aimed at the original speaker.
				if ((Data.gd.actionFlg & 2048UL) > 0UL && (Data.gd.actionFlg & 2UL) == 0UL)
				{
					ad.targetP = mainP;
				}
				else
				{
					ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
				}
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				// The original target can never join the support against themselves.
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9] & (long)(~(long)(1 << Data.gd.actionsDid[Data.gd.doFinishNum].targetP)));
				// With three or fewer eligible players, only the user is kept, so no computer
				// follower is chosen.
				if (util.Util.Count16(ad.canPlayUser) <= 3)
				{
					ad.canPlayUser &= 1;
				}
				int type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
				if ((Data.gd.actionFlg & 32768UL) > 0UL && type == 3)
				{
					return;
				}
				float power = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
				if (power <= 0f)
				{
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, global::setting.Setting.SkillList.sk_Charisma_Doui))
					{
						ad.power = 0f;
						return;
					}
					ad.power = -1f;
					return;
				}
				else
				{
					if ((ad.canPlayUser & 1) > 0 && Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, global::setting.Setting.SkillList.sk_Charisma_Doui))
					{
						ad.power = 0f;
					}
					else
					{
						ad.canPlayUser = (ushort)(ad.canPlayUser & -2);
					}
					// If two or fewer players have not yet acted, no computer follower is chosen.
					if (Data.gd.baseData.totalNum - util.Util.Count16(Data.gd.peopleFlg[6]) <= 2)
					{
						return;
					}
					List<ScenarioContents.SelPlayerData> candidates = new List<ScenarioContents.SelPlayerData>();
					int chosen = 0;
					float totalPower = 0f;
					for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
					{
						if ((ad.canPlayUser >> i & 1) > 0 && Jinro.HaveSkill(i, global::setting.Setting.SkillList.sk_Charisma_Doui))
						{
							float rate = -1f;
							// On day one, a player with a p_rate strictly between 0 and 1 for the
							// target stays at -1 and does not join.
							if (Data.gd.baseData.day > 1 || Data.gd.chara[i].p_rate[ad.targetP] <= 0f || Data.gd.chara[i].p_rate[ad.targetP] >= 1f)
							{
								if ((Data.gd.actionFlg & 2UL) > 0UL)
								{
									rate = Jinro.GetUtagaiTuizuiRate(i, mainP, ad.targetP, type, power);
								}
								else if ((Data.gd.actionFlg & 4096UL) > 0UL)
								{
									rate = Jinro.GetKabaiTuizuiRate(i, mainP, ad.targetP, type, power);
								}
								else if ((Data.gd.actionFlg & 32768UL) > 0UL)
								{
									if (Data.gd.chara[i].p_rate[ad.targetP] < 1f && (Data.gd.chara[i].buf[3] & 1 << ad.targetP) == 0)
									{
										rate = Jinro.GetDotohyoTuizuiRate(i, mainP, ad.targetP, type, power);
									}
								}
								else if ((Data.gd.actionFlg & 65536UL) > 0UL && (Data.gd.chara[i].buf[1] & 1 << ad.targetP) == 0)
								{
									rate = Jinro.GetDonttohyoTuizuiRate(i, mainP, ad.targetP, type, power);
								}
							}
							if (rate > 0f)
							{
								// Charisma raises the follow rate and yokushi lowers it. A
								// multiplier of 0 or less drops the candidate.
								rate *= 0.75f + Data.gd.GetAbil(i, global::setting.Setting.E_abil.ab_Charisma, false) - Jinro.GetYokushi(i, 0.2f);
								if (rate > 0f)
								{
									float weight = rate * 50f * (Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Social, false) * 0.5f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Courage, false) * 0.25f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Playful, false) * 0.25f);
									candidates.Add(new ScenarioContents.SelPlayerData(i, ad.targetP, weight, 0));
									totalPower += weight;
								}
							}
						}
					}
					if (candidates.Count == 0)
					{
						if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, global::setting.Setting.SkillList.sk_Charisma_Doui))
						{
							ad.power = 0f;
							return;
						}
						ad.power = -1f;
						return;
					}
					else
					{
						// The same weighted pick as in CheckKyoryoku: power is the total weight and the
						// chosen candidate supplies main and target.
						float roll = util.Util.GetRandF() * totalPower;
						for (int j = 0; j < candidates.Count; j++)
						{
							if (roll < candidates[j].power)
							{
								chosen = j;
								break;
							}
							roll -= candidates[j].power;
						}
						ad.power = totalPower;
						ad.mainP = candidates[chosen].main;
						ad.targetP = candidates[chosen].tgt;
						ad.type = candidates[chosen].type;
						return;
					}
				}
			}
		}
	}
}
