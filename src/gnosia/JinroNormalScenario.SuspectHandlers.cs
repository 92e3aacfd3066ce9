/*
 * Runs the suspect statement, the follow-ups that agree with it, and the choice of who counters
 * it. SuspectStart picks the variant in ad.type, either as passed in or by weighted draw in auto
 * mode for slot 0. It then picks the text, applies trust, friendship and hate changes, computes
 * attack powers and stages the characters. SuspectResult logs the action, rescales its powers and
 * resolves it. FollowSuspectSelect and HanronSelect read the action at actionsDid[doFinishNum] and
 * draw one speaker from eligible people, returning total weight in ad.power. FollowSuspectStart
 * writes its changes back into that same entry. The peopleFlg[6] bits set by both Start handlers
 * keep those speakers out of later Select draws.
 */
using System;
using System.Collections.Generic;
using Rewired;
using UnityEngine;
using coreSystem;
using setting;
using UnityEngine.UI;
using util;
using static setting.Setting;

namespace gnosia
{
	public partial class JinroNormalScenario : ScenarioContents
	{
		private sealed partial class ActionHandlers
		{
			internal void SuspectStart(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Setting the speaker's bit in peopleFlg[6] removes them from canPlayUser in both
				// Select handlers below.
				Data.gd.peopleFlg[6] = (ushort)((int)((uint)Data.gd.peopleFlg[6]) | 1 << (int)ad.mainP);
				Data.gd.chara[(int)ad.mainP].buf[16] |= (ushort)(1 << (int)ad.targetP);
				// Read before any trust change below, so both the weights and ChangePersonaTrust
				// at the end use the pre-statement value.
				float insideTrust = Data.gd.GetInsideTrust(ad.mainP, ad.targetP, false);
				int assetAddIndex = 0;
				// ad.type is only chosen here when auto mode is on and slot 0 speaks; otherwise
				// the incoming ad.type is used unchanged.
				if (Data.gd.baseData.autoMode > 0 && ad.mainP == 0)
				{
					List<float> weights = new List<float>();
					float score = 0f;
					int flagValue;
					// flagMask is only ever 0 or 1, so the shift test below is nonzero only when
					// targetP is 0 and either flag is set.
					if (Data.gd.peopleFlg[8] == 0 && Data.gd.peopleFlg[9] == 0)
					{
						flagValue = 0;
					}
					else
					{
						flagValue = 1;
					}
					int flagMask = flagValue;
					// In this branch only slots 0 and 1 can get weight; slots 2 to 5 are padded
					// with zero so that each list index still equals the ad.type it selects.
					if (Data.gd.chara[(int)ad.mainP].p_rate[(int)ad.targetP] >= 1f || (flagMask >> (int)ad.targetP & 1) > 0 || ((int)Data.gd.chara[(int)ad.mainP].i_yaku <= 5 && (Data.gd.chara[(int)ad.mainP].i_rate[(int)ad.targetP] >= 1f || Data.gd.chara[(int)ad.mainP].i_enemyRate[(int)ad.targetP] <= 0f) || (int)Data.gd.chara[(int)ad.mainP].i_yaku > 5 && Data.gd.chara[(int)ad.mainP].p_enemyRate[(int)ad.targetP] <= 0f))
					{
						// Positive only when friendship is low enough: with hate 0.5 and friend
						// -1, 0.5 × (2 − 1.5) = 0.25, giving weight 12.5.
						score = Data.gd.chara[(int)ad.targetP].hate * (-Data.gd.GetFriend((int)ad.mainP, (int)ad.targetP) * 2f - 1f - 0.5f);
						// Scores at or below 0.0075 count as zero weight.
						if (score > 0.1f * 0.075f)
						{
							weights.Add(score * 50f);
						}
						else
						{
							weights.Add(0f);
						}
						// Example: hate 1, insideTrust 0, friend 0 gives (1 − 0.6) × 2.5 − 0.25 =
						// 0.75, so weight 75.
						score = (Data.gd.chara[(int)ad.targetP].hate * Data.gd.chara[(int)ad.targetP].hate - 0.6f) * 2.5f - insideTrust * 0.5f - (Data.gd.GetFriend((int)ad.mainP, (int)ad.targetP) + 1f) * 0.25f;
						if (score > 0.1f * 0.075f)
						{
							weights.Add(score * 100f);
						}
						else
						{
							weights.Add(0f);
						}
						weights.Add(0f);
						weights.Add(0f);
						weights.Add(0f);
						weights.Add(0f);
					}
					else
					{
						score = Data.gd.chara[(int)ad.targetP].hate * (-Data.gd.GetFriend((int)ad.mainP, (int)ad.targetP) * 2f - 1f - 0.5f);
						if (score > 0.1f * 0.075f)
						{
							weights.Add(score * 50f);
						}
						else
						{
							weights.Add(0f);
						}
						// Same formula as the other branch but with a heavier friendship penalty
						// of 0.4.
						score = (Data.gd.chara[(int)ad.targetP].hate * Data.gd.chara[(int)ad.targetP].hate - 0.6f) * 2.5f - insideTrust * 0.5f - (Data.gd.GetFriend((int)ad.mainP, (int)ad.targetP) + 1f) * 0.4f;
						if (score > 0.1f * 0.075f)
						{
							weights.Add(score * 100f);
						}
						else
						{
							weights.Add(0f);
						}
						// Grows when the average trust of others in the target exceeds the
						// speaker's own inside trust, scaled by the target's hate.
						score = Data.gd.chara[(int)ad.targetP].hate * (Jinro.GetAverageTrust(ad.mainP, ad.targetP, false, false) - insideTrust) - (Data.gd.GetFriend((int)ad.mainP, (int)ad.targetP) + 1f) * 0.25f;
						if (score > 0.1f * 0.075f)
						{
							weights.Add(score * 100f);
						}
						else
						{
							weights.Add(0f);
						}
						// Favours targets with low hate: hate 0 gives (1 − 0.8) × 5 = 1 before
						// penalties. The result is then scaled by 1 − stealthRate, so a stealth
						// rate of 1 or more zeroes it.
						score = ((1f - Data.gd.chara[(int)ad.targetP].hate) * (1f - Data.gd.chara[(int)ad.targetP].hate) - 0.8f) * 5f - insideTrust * 0.5f - (Data.gd.GetFriend((int)ad.mainP, (int)ad.targetP) + 1f) * 0.4f;
						if (score > 0.1f * 0.075f)
						{
							float stealthRate = Jinro.GetStealthRate((int)ad.mainP, (int)ad.targetP);
							if (stealthRate < 1f)
							{
								weights.Add(score * (1f - stealthRate) * 100f);
							}
							else
							{
								weights.Add(0f);
							}
						}
						else
						{
							weights.Add(0f);
						}
						// Starting at −1 keeps slot 4 at zero unless every condition below holds.
						score = -1f;
						// Requires logic ability of at least 0.2, the target being
						// yakuLowRatePerson for its p_yaku, and a rate strictly between 0 and 1.
						// The rate must also be no lower than the speaker's own estimate, read
						// from i_rate or p_rate depending on i_yaku.
						if (Data.gd.GetAbil(ad.mainP, E_abil.ab_Logic, false) >= 0.2f && Data.gd.yakuLowRatePerson[(int)Data.gd.chara[(int)ad.targetP].p_yaku] == (int)ad.targetP && Data.gd.rate[(int)ad.targetP] > 0f && Data.gd.rate[(int)ad.targetP] < 1f && ((Data.gd.rate[(int)ad.targetP] >= Data.gd.chara[(int)ad.mainP].i_rate[(int)ad.targetP] && (int)Data.gd.chara[(int)ad.mainP].i_yaku <= 5) || (Data.gd.rate[(int)ad.targetP] >= Data.gd.chara[(int)ad.mainP].p_rate[(int)ad.targetP] && (int)Data.gd.chara[(int)ad.mainP].i_yaku > 5)))
						{
							// Example: average 0.6 and rate 0.4 give 0.2; p_trust 0.5 adds 0.2 for
							// 0.4, before the friendship reduction.
							score = Data.gd.yakuAverageRate[(int)Data.gd.chara[(int)ad.targetP].p_yaku] - Data.gd.rate[(int)ad.targetP];
							if (score > 0f)
							{
								score += Data.gd.chara[(int)ad.mainP].p_trust[(int)ad.targetP] - 0.3f;
								if (score > 0f)
								{
									score -= Data.gd.GetFriend((int)ad.mainP, (int)ad.targetP) * (0.25f + Data.gd.GetAttr(ad.mainP, E_att.at_Neat, false) * 0.75f) * 0.5f;
								}
							}
						}
						if (score > 0.1f * 0.075f)
						{
							weights.Add(score * 100f);
						}
						else
						{
							weights.Add(0f);
						}
						// Flooring at 0.1 gives slot 5 a weight of at least 10 in this branch.
						score = Data.gd.chara[(int)ad.targetP].hate * ((Data.gd.chara[(int)ad.mainP].p_trust[(int)ad.targetP] - insideTrust) * 2f + Data.gd.GetFriend((int)ad.mainP, (int)ad.targetP) * -0.5f);
						if (score <= 0f)
						{
							score = 0.1f;
						}
						if (score > 0.1f * 0.075f)
						{
							weights.Add(score * 100f);
						}
						else
						{
							weights.Add(0f);
						}
					}
					// Slot 6 gets a fixed 200 when the target's bit is set in slot 0's buf[7] and
					// GetMinTrustWithKyoryoku(0) is at most 0.5.
					if ((Data.gd.chara[0].buf[7] >> (int)ad.targetP & 1) > 0)
					{
						if (Data.gd.GetMinTrustWithKyoryoku(0) <= 0.5f)
						{
							weights.Add(200f);
						}
						else
						{
							weights.Add(0f);
						}
					}
					else
					{
						weights.Add(0f);
					}
					// Candidates must beat 0.4 to be kept, and the highest scorer wins.
					int revengeTarget = -1;
					float revengeScore = 0.4f;
					// The day ≥ 2 guard keeps the day − 2 index into tohyo_rireki non-negative.
					if (Data.gd.baseData.day >= 2)
					{
						for (int i = 0; i < Data.gd.baseData.totalNum; i++)
						{
							if (Data.gd.baseData.deadList[i] == Data.gd.baseData.day - 2)
							{
								// This test depends only on the target, not on i, so it gives the
								// same answer for every dead person.
								if (((int)Data.gd.chara[0].i_yaku <= 5 && Data.gd.chara[0].i_jinroRate[(int)ad.targetP] > 0f) || ((int)Data.gd.chara[0].i_yaku > 5 && Data.gd.chara[0].p_jinroRate[(int)ad.targetP] > 0f))
								{
									float victimTrust = Data.gd.chara[i].p_trust[(int)ad.targetP];
									float victimFoxRate = Data.gd.chara[0].i_foxRate[i];
									if ((int)Data.gd.chara[0].i_yaku > 5)
									{
										victimFoxRate = Data.gd.chara[0].p_foxRate[i];
									}
									if (victimTrust <= 0.55f && victimFoxRate < 1f && Data.gd.chara[(int)ad.targetP].p_rate[i] > 0f)
									{
										// Example: victimTrust 0.3 gives 0.2, target trust in
										// victim 0.2 adds 0.3, the victim's vote on the target
										// adds 0.5, and fox rate 0 keeps the total at 1.0 > 0.4.
										float candidateScore = 0.5f - victimTrust;
										if (Data.gd.chara[(int)ad.targetP].p_trust[i] < 0.5f)
										{
											candidateScore += 0.5f - Data.gd.chara[(int)ad.targetP].p_trust[i];
										}
										// The low 4 bits of the first vote-history entry hold a
										// person index.
										if ((ulong)(Data.gd.chara[i].tohyo_rireki[Data.gd.baseData.day - 2][0] & 15U) == (ulong)((long)((int)ad.targetP)))
										{
											candidateScore += 0.5f;
										}
										if ((ulong)(Data.gd.chara[(int)ad.targetP].tohyo_rireki[Data.gd.baseData.day - 2][0] & 15U) == (ulong)((long)i))
										{
											candidateScore += 0.25f;
										}
										candidateScore *= 1f - victimFoxRate;
										if (candidateScore > revengeScore)
										{
											revengeTarget = i;
											revengeScore = candidateScore;
										}
									}
								}
							}
						}
					}
					// Slot 7 is appended only when a victim was found, so the list holds 7 or 8
					// weights.
					if (revengeTarget != -1)
					{
						weights.Add(revengeScore * 100f);
					}
					float totalWeight = 0f;
					for (int j = 0; j < weights.Count; j++)
					{
						totalWeight += weights[j];
					}
					if (totalWeight <= 0f)
					{
						ad.type = 0;
					}
					else
					{
						// Roulette pick. For weights [0,75,0,0,0,10,0] with total 85 and pick 80,
						// slot 1 leaves 5, then slot 5 catches it, giving type 5. Zero-weight
						// slots are never chosen.
						float pick = Util.GetRandF() * totalWeight;
						for (int k = 0; k < weights.Count; k++)
						{
							if (pick < weights[k])
							{
								ad.type = (ushort)k;
								break;
							}
							pick -= weights[k];
						}
					}
					// The victim index is folded into the type (victim 3 becomes type 10) and is
					// decoded again before the text is chosen.
					if (ad.type == 7)
					{
						ad.type += (ushort)revengeTarget;
					}
				}
				// Tested on the still-encoded type, so any type-7 pick qualifies through the ≥ 7
				// clause.
				if (ad.type >= 2 && ((ad.type <= 5) || ad.type >= 7) && (Data.gd.chara[(int)ad.mainP].i_trust[(int)ad.targetP] >= 0.65f && Data.gd.chara[(int)ad.mainP].i_rate[(int)ad.targetP] > 0f || Data.gd.chara[(int)ad.mainP].i_rate[(int)ad.targetP] >= 1f) && (int)Data.gd.chara[(int)ad.mainP].i_yaku > 5)
				{
					Data.gd.isLie = 0.1f;
				}
				List<string> lines;
				// Types 6 and 7 always use t_suspect. Other types may switch to t_suspect_r when
				// persona trust is at least 0.55, or to t_suspect_add[0] on day 1 for type 5.
				// Character id 0 never takes either alternative.
				if (ad.type == 6)
				{
					lines = Util.Split(Data.Chara[(int)Data.gd.chara[(int)ad.mainP].id].t_suspect[(int)ad.type], '|');
				}
				else if (ad.type >= 7)
				{
					// Resetting to plain 7 lets the later type checks treat every victim the same.
					int victimIndex = (int)(ad.type - 7);
					ad.type = 7;
					lines = Util.Split(Data.Chara[(int)Data.gd.chara[(int)ad.mainP].id].t_suspect[(int)ad.type], '|');
					string victimLine = lines[0];
					Util.Replace(ref victimLine, "{1}", Data.Chara[(int)Data.gd.chara[victimIndex].id].name);
					lines[0] = victimLine;
				}
				else if (Data.gd.chara[(int)ad.mainP].id > 0 && Data.gd.chara[(int)ad.mainP].p_trust[(int)ad.targetP] >= 0.55f)
				{
					lines = Util.Split(Data.Chara[(int)Data.gd.chara[(int)ad.mainP].id].t_suspect_r[(int)((ad.type >= 0) ? ad.type : 0)], '|');
				}
				else if (Data.gd.chara[(int)ad.mainP].id > 0 && ad.type == 5 && Data.gd.baseData.day == 1 && Data.gd.chara[(int)ad.mainP].p_trust[(int)ad.targetP] > 0.45f)
				{
					lines = Util.Split(Data.Chara[(int)Data.gd.chara[(int)ad.mainP].id].t_suspect_add[0], '|');
				}
				else
				{
					lines = Util.Split(Data.Chara[(int)Data.gd.chara[(int)ad.mainP].id].t_suspect[(int)((ad.type >= 0) ? ad.type : 0)], '|');
				}
				string line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[(int)ad.targetP].id].name);
				lines[0] = line;
				// Text may be "line|number"; the number selects the character asset in ShowChara.
				// A non-integer number makes int.Parse throw.
				if (lines.Count == 2)
				{
					assetAddIndex = int.Parse(lines[1]);
				}
				// FollowSuspectSelect reads power3 from the stored action: zero or less means no
				// followers. Each follower takes 0.3 off it.
				ad.power3 = Jinro.GetCharismaPower(ad.mainP, Jinro.GetCharismaRate(ad.mainP, ad.targetP));
				Data.gd.GainHate(ad.mainP, 0.2f);
				// Every type lowers persona trust; types 3, 4 and 7 also lower inside trust, and
				// types up to 3 lower friendship.
				if (ad.type == 3 || ad.type == 4 || ad.type == 7)
				{
					Data.gd.ChangeInsideTrust(ad.mainP, ad.targetP, -0.2f);
				}
				Data.gd.ChangePersonaTrust(ad.mainP, ad.targetP, -0.2f, insideTrust, 0.45f, true);
				if (ad.type <= 3)
				{
					Data.gd.ChangeFriend((int)ad.mainP, (int)ad.targetP, -0.25f, false);
				}
				// The target's reaction scales with its attributes: 0.05 plus 0.2 times a 0.4/0.6
				// blend for trust, and 0.1 plus 0.3 times a blend for friendship.
				Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -(0.05f + 0.2f * (Data.gd.GetAttr(ad.targetP, E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, E_att.at_Playful, true) * 0.6f)));
				Data.gd.ChangeFriend((int)ad.targetP, (int)ad.mainP, -(0.1f + 0.3f * (Data.gd.GetAttr(ad.targetP, E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, E_att.at_Desire, false) * 0.6f)), false);
				if (((int)Data.gd.chara[(int)ad.targetP].buf[7] & 1 << (int)ad.mainP) > 0)
				{
					Data.gd.chara[(int)ad.targetP].buf[8] = (ushort)((int)Data.gd.chara[(int)ad.targetP].buf[8] + 5);
				}
				// Types 1 and 3 add the same sense term to both powers.
				ad.power = Jinro.GetAttackLogic(ad.mainP, ad.targetP, 1f, 0.5f) * 100f;
				ad.power2 = Jinro.GetAttackPerform(ad.mainP, ad.targetP, 1f, 0.5f) * 100f;
				if (ad.type == 1 || ad.type == 3)
				{
					ad.power += Jinro.GetAttackSence(ad.mainP, -1, 1f, 0.5f) * 100f;
					ad.power2 += Jinro.GetAttackSence(ad.mainP, -1, 1f, 0.5f) * 100f;
				}
				if (ad.type == 3)
				{
					Data.gd.GainHate(ad.targetP, 0.3f);
				}
				else if (ad.type == 1)
				{
					Data.gd.ReduceHate(ad.targetP, 0.15f);
				}
				// Type 6 clears both characters' whole buf[7] masks, not just one bit, and drives
				// mutual trust and friendship down by 1.
				if (ad.type == 6)
				{
					Data.gd.chara[(int)ad.mainP].buf[7] = 0;
					Data.gd.ChangeInsideTrust(ad.mainP, ad.targetP, -1f);
					Data.gd.ChangeFriend((int)ad.mainP, (int)ad.targetP, -1f, false);
					Data.gd.chara[(int)ad.targetP].buf[7] = 0;
					Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -1f);
					Data.gd.ChangeFriend((int)ad.targetP, (int)ad.mainP, -1f, false);
				}
				// Staging order: fade, hide all, show one character, animate, then wait for the
				// clip and the fade before the interface and text appear.
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20U, -1);
				// When slot 0 speaks, the target is shown at the current position; otherwise the
				// speaker is shown at the next one.
				if (ad.mainP == 0)
				{
					Data.sp.ShowChara((int)ad.targetP, assetAddIndex, (int)Data.gd.pos, 20U, false);
					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.ShowChara((int)ad.mainP, assetAddIndex, (int)Data.gd.GetNextPos(), 20U, false);
					Data.sp.SetNormalClipAnim((int)Data.gd.pos);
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
				Data.sp.SetInterface(50U, (int)ad.mainP, (int)ad.targetP, true, true);
				Data.sp.SetText(lines[0], false, 50U, "test");
			}

			internal void SuspectResult(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Each packed byte holds two 4-bit fields, p_yaku with mainP and type with
				// targetP. For example, yaku 2 and mainP 5 give 0x25.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[(int)ad.mainP].p_yaku << 4 | (int)ad.mainP), byte.MaxValue, (byte)((int)ad.type << 4 | (int)ad.targetP));
				// These rescales must precede CalAttackResult: type 0 shifts weight toward power2
				// and cpower2, and type 4 shifts it toward power and cpower.
				if (ad.type == 0)
				{
					ad.power *= 0.5f;
					ad.power2 *= 1.5f;
					ad.cpower *= 0.5f;
					ad.cpower2 *= 1.5f;
				}
				else if (ad.type == 4)
				{
					ad.power *= 1.5f;
					ad.power2 *= 0.5f;
					ad.cpower *= 1.5f;
					ad.cpower2 *= 0.5f;
				}
				Jinro.CalAttackResult(ref ad);
				Data.sp.ChangeBgmWithTrust();
			}

			internal void SuspectEnd(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void FollowSuspectSelect(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The action being followed is the one at actionsDid[doFinishNum].
				int mainP = (int)Data.gd.actionsDid[(int)Data.gd.doFinishNum].mainP;
				ad.targetP = Data.gd.actionsDid[(int)Data.gd.doFinishNum].targetP;
				// A statement aimed at no one (a tutorial's scripted line, targetP -1) leaves no one to agree with.
				if (ad.targetP < 0)
				{
					ad.power = -1f;
					return;
				}
				ad.tuizuiP = Data.gd.actionsDid[(int)Data.gd.doFinishNum].tuizuiP;
				// Eligible people are members of peopleFlg[0] minus those already marked in
				// peopleFlg[6] or peopleFlg[9] and minus the target.
				ad.canPlayUser = (ushort)((int)Data.gd.peopleFlg[0] & (int)(~Data.gd.peopleFlg[6]) & (int)(~Data.gd.peopleFlg[9]) & ~(1 << (int)Data.gd.actionsDid[(int)Data.gd.doFinishNum].targetP));
				int type = (int)Data.gd.actionsDid[(int)Data.gd.doFinishNum].type;
				float power = Data.gd.actionsDid[(int)Data.gd.doFinishNum].power3;
				// Return codes: ad.power 0 when auto mode is on and slot 0 is eligible; −1 when no
				// one follows.
				if (power <= 0f)
				{
					if (((int)ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0f;
						return;
					}
					ad.power = -1f;
					return;
				}
				else
				{
					List<ScenarioContents.SelPlayerData> candidates = new List<ScenarioContents.SelPlayerData>();
					int selected = 0;
					float totalWeight = 0f;
					// Starting at autoMode skips slot 0 when autoMode is 1, so the draw only picks
					// among the others.
					for (int i = (int)Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
					{
						if ((ad.canPlayUser >> i & 1) > 0)
						{
							float weight = Jinro.GetUtagaiTuizuiRate(i, mainP, (int)ad.targetP, type, power);
							if (weight > 0.1f * 0.075f)
							{
								// Original types 0 and 1 produce candidate type 0 with a
								// logic-weighted blend; higher types produce candidate type 1 with
								// a neatness-weighted blend.
								if (type <= 1)
								{
									weight = weight * 100f * (Data.gd.GetAttr(i, E_att.at_Courage, true) * 0.4f + Data.gd.GetAttr(i, E_att.at_Logic, true) * 0.3f + Data.gd.GetAttr(i, E_att.at_Desire, false) * 0.3f);
									ScenarioContents.SelPlayerData candidate = new ScenarioContents.SelPlayerData();
									candidate.Initialize(i, (int)ad.targetP, weight, 0);
									candidates.Add(candidate);
									totalWeight += weight;
								}
								else
								{
									weight = weight * 100f * (Data.gd.GetAttr(i, E_att.at_Courage, true) * 0.4f + Data.gd.GetAttr(i, E_att.at_Neat, true) * 0.3f + Data.gd.GetAttr(i, E_att.at_Desire, false) * 0.3f);
									ScenarioContents.SelPlayerData candidate = new ScenarioContents.SelPlayerData();
									candidate.Initialize(i, (int)ad.targetP, weight, 1);
									candidates.Add(candidate);
									totalWeight += weight;
								}
							}
						}
					}
					if (candidates.Count == 0)
					{
						if (((int)ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
						{
							ad.power = 0f;
							return;
						}
						ad.power = -1f;
						return;
					}
					else
					{
						// Same roulette pick as in SuspectStart; the total weight is returned in
						// ad.power and the winner replaces mainP, targetP and type.
						float pick = Util.GetRandF() * totalWeight;
						for (int j = 0; j < candidates.Count; j++)
						{
							if (pick < candidates[j].power)
							{
								selected = j;
								break;
							}
							pick -= candidates[j].power;
						}
						ad.power = totalWeight;
						ad.mainP = (ushort)candidates[selected].main;
						ad.targetP = (ushort)candidates[selected].tgt;
						ad.type = (ushort)candidates[selected].type;
						return;
					}
				}
			}

			internal void FollowSuspectStart(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)((int)((uint)Data.gd.peopleFlg[6]) | 1 << (int)ad.mainP);
				// Edits to actionData (tuizuiP, power3, power, power2) are written back into
				// actionsDid at the end.
				GameData.actionData actionData = Data.gd.actionsDid[(int)Data.gd.doFinishNum];
				actionData.tuizuiP = (ushort)((int)Data.gd.actionsDid[(int)Data.gd.doFinishNum].tuizuiP | 1 << (int)ad.mainP);
				if (Data.gd.baseData.autoMode > 0 && ad.mainP == 0)
				{
					// In auto mode slot 0 gives type 1 only when the original type is above 1 and
					// the target is not rated 1; otherwise type 0.
					if (actionData.type > 1 && Data.gd.chara[0].p_rate[(int)ad.targetP] < 1f)
					{
						ad.type = 1;
					}
					else
					{
						ad.type = 0;
					}
				}
				if (ad.type >= 1 && (Data.gd.chara[(int)ad.mainP].i_trust[(int)ad.targetP] >= 0.65f && Data.gd.chara[(int)ad.mainP].i_rate[(int)ad.targetP] > 0f || Data.gd.chara[(int)ad.mainP].i_rate[(int)ad.targetP] >= 1f) && (int)Data.gd.chara[(int)ad.mainP].i_yaku > 5)
				{
					Data.gd.isLie = 0.025f;
				}
				int assetAddIndex = 0;
				int lineIndex = (Data.gd.chara[(int)ad.mainP].id == 0) ? 0 : ((int)actionData.type);
				if (lineIndex >= 6)
				{
					lineIndex = 5;
				}
				List<string> lines;
				if (Data.gd.chara[(int)ad.mainP].id > 0 && Data.gd.chara[(int)ad.mainP].p_trust[(int)ad.targetP] >= 0.55f)
				{
					lines = Util.Split(Data.Chara[(int)Data.gd.chara[(int)ad.mainP].id].t_suspect_t1[lineIndex], '|');
				}
				else
				{
					if (Data.gd.chara[(int)ad.mainP].p_trust[(int)ad.targetP] <= 0f && Data.gd.chara[(int)ad.mainP].p_rate[(int)ad.targetP] <= 0f && lineIndex >= 1 && Data.gd.chara[(int)ad.mainP].id > 0)
					{
						lineIndex = 6;
					}
					lines = Util.Split(Data.Chara[(int)Data.gd.chara[(int)ad.mainP].id].t_suspect_t0[lineIndex], '|');
				}
				string line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[(int)ad.targetP].id].name);
				// {1} becomes the original accuser's name.
				Util.Replace(ref line, "{1}", Data.Chara[(int)Data.gd.chara[(int)actionData.mainP].id].name);
				lines[0] = line;
				if (lines.Count == 2)
				{
					assetAddIndex = int.Parse(lines[1]);
				}
				actionData.power3 -= 0.3f;
				Data.gd.GainHate(ad.mainP, 0.05f);
				// Penalties scale with the original speaker's charisma: rate 0 lowers inside trust
				// by 0.025, rate 1 by 0.1.
				float charismaRate = Jinro.GetCharismaRate(actionData.mainP, ad.targetP);
				Data.gd.ChangeInsideTrust(ad.mainP, ad.targetP, -0.025f - charismaRate * 0.075f);
				Data.gd.ChangePersonaTrust(ad.mainP, ad.targetP, -0.05f - charismaRate * 0.15f, Data.gd.GetInsideTrust(ad.mainP, ad.targetP, false) - 0.05f - charismaRate * 0.15f, 0.45f, true);
				if (actionData.type <= 3)
				{
					Data.gd.ChangeFriend((int)ad.mainP, (int)ad.targetP, -0.1f - charismaRate * 0.3f, false);
				}
				Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -(0.025f + 0.1f * (Data.gd.GetAttr(ad.targetP, E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, E_att.at_Playful, true) * 0.6f)));
				Data.gd.ChangeFriend((int)ad.targetP, (int)ad.mainP, -(0.05f + 0.15f * (Data.gd.GetAttr(ad.targetP, E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, E_att.at_Desire, false) * 0.6f)), false);
				// A follower adds half-scale attack powers to the original action rather than to
				// its own.
				actionData.power += Jinro.GetAttackLogic(ad.mainP, ad.targetP, 1f, 0.5f) * 50f;
				actionData.power2 += Jinro.GetAttackPerform(ad.mainP, ad.targetP, 1f, 0.5f) * 50f;
				Data.gd.actionsDid[(int)Data.gd.doFinishNum] = actionData;
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20U, -1);
				if (ad.mainP == 0)
				{
					// When slot 0 follows, pos is forced to 1 before the target is shown there.
					Data.gd.pos = 1;
					Data.sp.ShowChara((int)ad.targetP, assetAddIndex, (int)Data.gd.pos, 20U, false);
					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.ShowChara((int)ad.mainP, assetAddIndex, (int)Data.gd.GetNextPos(), 20U, false);
					// The clip rectangles move with pos: pos 1 places layer 0 at x 180 and layer
					// 20 at x 180.
					Data.sp.SetClipAnim(new List<uint>
					{
						0U
					}, new Vector4((float)(180 * (int)Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
					Data.sp.SetClipAnim(new List<uint>
					{
						20U
					}, new Vector4((float)(-60 + 240 * (int)Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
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
				Data.sp.SetInterface(50U, (int)ad.mainP, (int)ad.targetP, true, true);
				Data.sp.SetText(lines[0], false, 50U, "test");
			}

			internal void FollowSuspectResult(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void FollowSuspectEnd(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void HanronSelect(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				int mainP = (int)Data.gd.actionsDid[(int)Data.gd.doFinishNum].mainP;
				ad.targetP = Data.gd.actionsDid[(int)Data.gd.doFinishNum].targetP;
				// A statement aimed at no one (a tutorial's scripted line, targetP -1) leaves no one to defend.
				if (ad.targetP < 0)
				{
					ad.power = -1f;
					return;
				}
				ad.tuizuiP = Data.gd.actionsDid[(int)Data.gd.doFinishNum].tuizuiP;
				ad.canPlayUser = (ushort)((int)Data.gd.peopleFlg[0] & (int)(~Data.gd.peopleFlg[6]) & (int)(~Data.gd.peopleFlg[9]) & ~(1 << (int)Data.gd.actionsDid[(int)Data.gd.doFinishNum].targetP));
				// A non-negative counterP narrows eligibility to that single person.
				if (Data.gd.actionsDid[(int)Data.gd.doFinishNum].counterP >= 0)
				{
					ad.canPlayUser &= (ushort)(1 << (int)Data.gd.actionsDid[(int)Data.gd.doFinishNum].counterP);
				}
				// When peopleFlg[1] has at most two bits set, those people are excluded.
				if (Util.Count16(Data.gd.peopleFlg[1]) <= 2)
				{
					ad.canPlayUser = (ushort)(ad.canPlayUser & ~Data.gd.peopleFlg[1]);
				}
				int type = (int)Data.gd.actionsDid[(int)Data.gd.doFinishNum].type;
				// When the top bit of actionFlg is clear, no one counters; the return codes match
				// those in FollowSuspectSelect.
				if ((Data.gd.actionFlg & 9223372036854775808UL) == 0UL)
				{
					if (((int)ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0f;
						return;
					}
					ad.power = -1f;
					return;
				}
				else
				{
					float followPower = Data.gd.actionsDid[(int)Data.gd.doFinishNum].power3;
					if (followPower < 0f)
					{
						followPower = 0f;
					}
					if ((Data.gd.actionFlg & 9223372036854775808UL) > 0UL)
					{
						followPower = 0f;
					}
					List<ScenarioContents.SelPlayerData> candidates = new List<ScenarioContents.SelPlayerData>();
					int selected = 0;
					float totalWeight = 0f;
					for (int i = (int)Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
					{
						if ((ad.canPlayUser >> i & 1) > 0)
						{
							// Restraint from GetYokushi is floored at zero and subtracted from
							// every score.
							float restraint = Jinro.GetYokushi(i, 0f) + followPower * 0.5f;
							if (restraint < 0f)
							{
								restraint = 0f;
							}
							float weight = 0f;
							float score = 0f;
							float insideTrust = Data.gd.GetInsideTrust(i, (int)ad.targetP, false);
							float insideTrustMain = Data.gd.GetInsideTrust(i, mainP, false);
							// Every candidate's score starts from the action's cpower3.
							score += Data.gd.actionsDid[(int)Data.gd.doFinishNum].cpower3;
							if (type <= 1 && Data.gd.chara[i].p_trust[(int)ad.targetP] > 0f && Data.gd.chara[i].p_rate[(int)ad.targetP] > 0f)
							{
								// Example: friend with target 0.6, with accuser −0.2 gives 0.4;
								// restraint 0.1 leaves 0.3, so weight is 30 times the attribute
								// blend.
								score += (Data.gd.GetFriend(i, (int)ad.targetP) - Data.gd.GetFriend(i, mainP)) * 0.5f - restraint;
								if (score > 0.1f * 0.075f)
								{
									weight = score * 100f * (Data.gd.GetAttr(i, E_att.at_Courage, false) * 0.3f + Data.gd.GetAttr(i, E_att.at_Logic, false) * 0.4f + Data.gd.GetAttr(i, E_att.at_Social, false) * 0.3f);
									ScenarioContents.SelPlayerData candidate = new ScenarioContents.SelPlayerData();
									candidate.Initialize(i, (int)ad.targetP, weight, 0);
									candidates.Add(candidate);
									totalWeight += weight;
								}
							}
							else if (Data.gd.chara[i].p_trust[(int)ad.targetP] > 0f && Data.gd.chara[i].p_rate[(int)ad.targetP] > 0f)
							{
								// Higher types also weigh trust in the target against trust in the
								// accuser; type 3 costs a further 0.25.
								score += (Data.gd.GetFriend(i, (int)ad.targetP) - Data.gd.GetFriend(i, mainP)) * 0.5f + (insideTrust + Data.gd.chara[i].p_trust[(int)ad.targetP] * 0.5f - insideTrustMain - Data.gd.chara[i].p_trust[mainP] * 0.5f) - restraint;
								if (type == 3)
								{
									score -= 0.25f;
								}
								if (score > 0.1f * 0.075f)
								{
									weight = score * 100f * (Data.gd.GetAttr(i, E_att.at_Courage, false) * 0.4f + Data.gd.GetAttr(i, E_att.at_Neat, false) * 0.4f + Data.gd.GetAttr(i, E_att.at_Desire, true) * 0.2f);
									ScenarioContents.SelPlayerData candidate = new ScenarioContents.SelPlayerData();
									candidate.Initialize(i, (int)ad.targetP, weight, 1);
									candidates.Add(candidate);
									totalWeight += weight;
								}
							}
						}
					}
					if (candidates.Count == 0)
					{
						if (((int)ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
						{
							ad.power = 0f;
							return;
						}
						ad.power = -1f;
						return;
					}
					else
					{
						// Same roulette pick; the total weight is returned in ad.power.
						float pick = Util.GetRandF() * totalWeight;
						for (int j = 0; j < candidates.Count; j++)
						{
							if (pick < candidates[j].power)
							{
								selected = j;
								break;
							}
							pick -= candidates[j].power;
						}
						ad.power = totalWeight;
						ad.mainP = (ushort)candidates[selected].main;
						ad.targetP = (ushort)candidates[selected].tgt;
						ad.type = (ushort)candidates[selected].type;
						return;
					}
				}
			}
		}
	}
}
