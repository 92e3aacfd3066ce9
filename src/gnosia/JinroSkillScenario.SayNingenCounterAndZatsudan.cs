/*
 * Runs the follow-up actions to a finished action: the SayNingen counter and retort, and a stealth
 * chat (Zatsudan) that others may join or break up, ending in a result. Each action has Check,
 * Run, End and After steps. Check scores the eligible characters, picks one by weighted random
 * draw and fills ad. Run speaks and sets the actor's bit in peopleFlg[6], which later Check steps
 * exclude. End applies log, trust and friendship effects. Follow-ups read the finished action in
 * actionsDid[doFinishNum], and some Run steps write counterP or tuizuiP back into it for later
 * Check steps to read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
	public partial class JinroSkillScenario : ScenarioContents
	{
		private sealed partial class SkillHandlers
		{
			/// <summary>
			/// Resets the clip animation to normal when the step ends, as most After steps here do.
			/// </summary>
			internal void AfterShieldUse(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void CheckSayNingenCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The counter targets the speaker of the finished action and copies its tuizuiP
				// and ctuizuiP masks, which the scoring below compares.
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				// Eligible characters are those in peopleFlg[1] with no bit in peopleFlg[6], [7],
				// [8] or [9]; Run steps set peopleFlg[6], so anyone who has already acted is left
				// out.
				ad.canPlayUser = (ushort)((int)Data.gd.peopleFlg[1] & ~((int)Data.gd.peopleFlg[7] | (int)Data.gd.peopleFlg[8] | (int)Data.gd.peopleFlg[9] | (int)Data.gd.peopleFlg[6]));
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				ad.ctuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP;
				List<ScenarioContents.SelPlayerData> candidates = new List<ScenarioContents.SelPlayerData>();
				int selected = 0;
				float totalPower = 0f;
				// Scoring starts at index autoMode, so when autoMode is 1 the player at index 0 is
				// never scored and can only get the zero-power fallback below.
				for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
				{
					if ((ad.canPlayUser >> i & 1) > 0)
					{
						// Each score starts at minus GetYokushi and falls with friendship toward
						// the target, so friends of the speaker rarely counter.
						float score = -Jinro.GetYokushi(i, 0.15f);
						float averageTrust = Jinro.GetAverageTrust(i, i, true, false);
						score += Data.gd.GetFriend(i, ad.targetP) * -0.25f;
						score += Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Playful, false) * 0.05f;
						// Roles up to 5 and Fox gain only from average trust above 0.55, plus a
						// little noise; the other roles take the branches below.
						if ((int)Data.gd.chara[i].i_yaku <= 5 || Data.gd.chara[i].i_yaku == global::setting.Setting.Yakuwari.y_Fox)
						{
							if (averageTrust > 0.55f)
							{
								score += (averageTrust - 0.55f) * (Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Social, true) * 0.6f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Neat, false) * 0.4f) * 0.25f;
							}
							score += util.Util.GetRandF() * 0.05f;
						}
						else
						{
							// chainCount is the number of set bits in ctuizuiP; the terms below
							// scale with the share of those bits not in tuizuiP, so 4 and 1 bits
							// give 0.15 * Desire * 3 / 4.
							int chainCount = util.Util.Count16((int)ad.ctuizuiP);
							// Kyojin gains from trust above 0.45, from that uncovered share, and
							// from noise that grows with Courage.
							if (Data.gd.chara[i].i_yaku == global::setting.Setting.Yakuwari.y_Kyojin)
							{
								if (averageTrust > 0.45f)
								{
									score += (averageTrust - 0.45f) * (Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Desire, true) * 0.6f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Neat, false) * 0.4f) * 0.3f;
								}
								score += 0.15f * Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Desire, true) * (float)(chainCount - util.Util.Count16((int)ad.tuizuiP)) / (float)chainCount;
								score += util.Util.GetRandF() * 0.25f * (0.3f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Courage, false) * 0.7f);
							}
							else if (Data.gd.yakuAliveNum[7] > 1)
							{
								int wolfCount = 0;
								// pending holds characters in ctuizuiP but not in tuizuiP; a wolf
								// scores these terms only when another Jinro is among them, and
								// only while yakuAliveNum[7] is above 1.
								ushort pending = (ushort)((int)ad.ctuizuiP & ~(int)ad.tuizuiP);
								for (int j = 0; j < Data.gd.baseData.totalNum; j++)
								{
									if (Data.gd.chara[j].i_yaku == global::setting.Setting.Yakuwari.y_Jinro && (pending & (ushort)(1 << j)) > 0 && i != j)
									{
										wolfCount++;
									}
								}
								if (wolfCount > 0)
								{
									score += 0.1f * Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Desire, true) * (float)(chainCount - util.Util.Count16((int)ad.tuizuiP)) / (float)chainCount;
									if (averageTrust > 0.45f)
									{
										score += (averageTrust - 0.45f) * (Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Desire, true) * 0.6f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Neat, false) * 0.4f) * 0.3f;
									}
									score += (0.3f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Courage, false) * 0.7f) * util.Util.GetRandF() * 0.2f;
								}
							}
						}
						// Only positive scores become candidates. The score is then scaled by 2000
						// and by Social and Desire, so a more social or eager character is picked
						// more often.
						if (score > 0f)
						{
							score = score * 2000f * (Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Social, true) * 0.5f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Desire, true));
							ScenarioContents.SelPlayerData selPlayerData = new ScenarioContents.SelPlayerData();
							selPlayerData.Initialize(i, -1, score, 0);
							candidates.Add(selPlayerData);
							totalPower += score;
						}
					}
				}
				// With no candidate, an eligible player under autoMode is offered the action at
				// power 0 with type 0; otherwise power is set to -1.
				if (candidates.Count == 0)
				{
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0f;
						ad.type = 0;
						return;
					}
					ad.power = -1f;
					return;
				}
				else
				{
					// The draw walks the list, subtracting each power until pick lands inside one:
					// with powers 30 and 10, a draw of 0.9 gives pick 36, which passes the first;
					// the remaining 6 selects the second. If none is hit, selected stays 0.
					float pick = util.Util.GetRandF() * totalPower;
					for (int k = 0; k < candidates.Count; k++)
					{
						if (pick < candidates[k].power)
						{
							selected = k;
							break;
						}
						pick -= candidates[k].power;
					}
					// power holds the sum of all candidate scores, not the winner's own score.
					ad.power = totalPower;
					ad.mainP = candidates[selected].main;
					ad.type = candidates[selected].type;
					return;
				}
			}

			internal void RunSayNingenCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Sets the counterer's acted bit, so Check steps that exclude peopleFlg[6] skip
				// them.
				Data.gd.peopleFlg[6] = (ushort)((int)Data.gd.peopleFlg[6] | 1 << (int)ad.mainP);
				// The stored entry is copied, updated and written back so that
				// CheckSayNingenRetort can read counterP from it.
				GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
				actionData.counterP = ad.mainP;
				Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
				Data.gd.GainHate(ad.mainP, 0.15f);
				// Entry 2 of the character's t_skill_sayNingen is split on '|'; only the first
				// part gets the target's name in place of {0}.
				List<string> lines = util.Util.Split(Data.Chara[(int)Data.gd.chara[(int)ad.mainP].id].t_skill_sayNingen[2], new char[]
				{
					'|'
				});
				string line = lines[0];
				util.Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[(int)ad.targetP].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu((int)ad.mainP, (int)ad.targetP, Data.gd.GetNextPos(), lines, false, false, false, true);
			}

			internal void EndSayNingenCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The log byte packs p_yaku in the high four bits and the actor index in the low
				// four; p_yaku 3 with actor 5 gives 0x35.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 11, (byte)((int)Data.gd.chara[(int)ad.mainP].p_yaku << 4 | (int)ad.mainP), byte.MaxValue, 0);
			}

			internal void AfterSayNingenCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void CheckSayNingenRetort(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The retort is always offered at a fixed low power, by the original speaker
				// against whoever countered.
				ad.power = 0.01f;
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.counterP = Data.gd.actionsDid[Data.gd.doFinishNum].counterP;
				ad.targetP = ad.counterP;
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				ad.ctuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP;
				ad.type = 0;
			}

			internal void RunSayNingenRetort(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)((int)Data.gd.peopleFlg[6] | 1 << (int)ad.mainP);
				// Uses entry 6 of t_skill_sayNingen, with the counterer's name put in place of
				// {0}.
				List<string> lines = util.Util.Split(Data.Chara[(int)Data.gd.chara[(int)ad.mainP].id].t_skill_sayNingen[6], new char[]
				{
					'|'
				});
				string line = lines[0];
				util.Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[(int)ad.counterP].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu((int)ad.mainP, (int)ad.counterP, Data.gd.GetNextPos(), lines, false, false, false, true);
			}

			internal void EndSayNingenRetort(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Retort strength is attack logic against the counterer plus attack sense, each
				// scaled by 100; the other powers are zeroed before CalAttackResult reads ad.
				ad.power = Jinro.GetAttackLogic(ad.mainP, ad.targetP, 1f, 0.5f) * 100f + Jinro.GetAttackSence(ad.mainP, -1, 1f, 0.5f) * 100f;
				ad.power2 = 0f;
				ad.cpower = 0f;
				ad.cpower2 = 0f;
				// This is a plain assignment, not an OR, so only the retorter's bit stays in
				// peopleFlg[6] and everyone else who had acted can be chosen again.
				Data.gd.peopleFlg[6] = (ushort)(1 << (int)ad.mainP);
				Jinro.CalAttackResult(ref ad);
				// After the result, the retorter's inside trust in the counterer drops by 0.3 and
				// friendship by 0.5.
				Data.gd.ChangeInsideTrust(ad.mainP, ad.targetP, -0.3f);
				Data.gd.ChangeFriend(ad.mainP, ad.targetP, -0.5f, false);
			}

			internal void AfterSayNingenRetort(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void CheckZatsudan(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.baseData.sce_all_flg & 67108864UL) == 0UL)
				{
					return;
				}
				// Once this bit is set (EndZatsudan sets it when the chatter's id is 13), no further
				// stealth chat is started in this game.
				if ((Data.gd.baseData.sce_flg & 262144UL) > 0UL)
				{
					return;
				}
				// Anyone in peopleFlg[0] who has not acted and is not in peopleFlg[9] may start
				// the chat; type selects which chat text is used later.
				ad.canPlayUser = (ushort)((int)Data.gd.peopleFlg[0] & ~(int)Data.gd.peopleFlg[6] & ~(int)Data.gd.peopleFlg[9]);
				ad.type = util.Util.GetRand(3);
				// The player keeps bit 0 and a zero-power offer only as character id 0 with
				// autoMode set and the skill; otherwise mask 65534 clears bit 0.
				if ((ad.canPlayUser & 1) > 0 && Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, global::setting.Setting.SkillList.sk_Stealth_Zatsudan))
				{
					ad.power = 0f;
				}
				else
				{
					ad.canPlayUser &= 65534;
				}
				// Bit 64 of sd.flg is set by EndZatsudan once a chat has happened; after that only the
				// player's own offer, made above, is left in ad.
				if ((sd.flg & 64) > 0)
				{
					return;
				}
				List<ScenarioContents.SelPlayerData> candidates = new List<ScenarioContents.SelPlayerData>();
				int selected = 0;
				float totalPower = 0f;
				for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
				{
					// A candidate also needs the stealth chat skill and must not be Data.gd.mainP.
					if ((ad.canPlayUser >> i & 1) > 0 && i != (int)Data.gd.mainP && Jinro.HaveSkill(i, global::setting.Setting.SkillList.sk_Stealth_Zatsudan))
					{
						// Example: a yokushi term of 0.1, average trust 0.6 and a draw of 0.5 give
						// -0.1 + 0.15 + 0.3 = 0.35; before day 2 the penalty turns this into
						// -0.15, which drops the candidate.
						float score = -Jinro.GetYokushi(i, 0.2f);
						float averageTrust = Jinro.GetAverageTrust(i, i, true, false);
						if (averageTrust > 0.45f)
						{
							score += util.Util.GetRandF() * 0.3f;
						}
						score += averageTrust * 0.5f;
						if (Data.gd.baseData.day < 2)
						{
							score -= 0.5f;
						}
						if (score > 0f)
						{
							score = score * 75f * (Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Playful, false) * 0.5f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Desire, false) * 0.3f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Social, false) * 0.2f);
							ScenarioContents.SelPlayerData selPlayerData = new ScenarioContents.SelPlayerData();
							selPlayerData.Initialize(i, -1, score, 0);
							candidates.Add(selPlayerData);
							totalPower += score;
						}
					}
				}
				// Same fallback as the counter, except that here it also replaces the random type
				// with 0.
				if (candidates.Count == 0)
				{
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0f;
						ad.type = 0;
						return;
					}
					ad.power = -1f;
					return;
				}
				else
				{
					float pick = util.Util.GetRandF() * totalPower;
					for (int j = 0; j < candidates.Count; j++)
					{
						if (pick < candidates[j].power)
						{
							selected = j;
							break;
						}
						pick -= candidates[j].power;
					}
					ad.power = totalPower;
					ad.mainP = candidates[selected].main;
					// Candidates were built with a target of -1, so the chosen chat has no target.
					ad.targetP = candidates[selected].tgt;
					return;
				}
			}

			internal void RunZatsudan(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Marks the chatter as acted, adds 0.2 hate, speaks the chosen type's chat text to
				// no one and switches to bgm05.
				Data.gd.peopleFlg[6] = (ushort)((int)Data.gd.peopleFlg[6] | 1 << (int)ad.mainP);
				Data.gd.GainHate(ad.mainP, 0.2f);
				List<string> lines = util.Util.Split(Data.Chara[(int)Data.gd.chara[(int)ad.mainP].id].t_skill_zatsudan[ad.type], new char[]
				{
					'|'
				});
				string line = lines[0];
				lines[0] = line;
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, Data.gd.GetNextPos(), lines, false, false, false, true);
				Data.sp.PlayBgmInScript("bgm05", 0f, 0.8f, -1, true);
			}

			internal void EndZatsudan(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.chara[(int)ad.mainP].id == 13)
				{
					Data.gd.baseData.sce_flg |= 262144UL;
				}
				// This marks the chat as done, so CheckZatsudan will not offer another in this scenario.
				sd.flg |= 64;
				// The log's last byte carries the chat type in its high four bits, so type 2 is
				// stored as 32.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[(int)ad.mainP].p_yaku << 4 | (int)ad.mainP), byte.MaxValue, (byte)((int)ad.type << 4));
				// A counterP of 0 or more means someone broke the chat up; the two then lose
				// friendship toward each other, the breaker for example by (0.6 * 0.5 + 0.5) *
				// -0.5 = -0.4 at Playful 0.6.
				if (ad.counterP >= 0)
				{
					Data.gd.ChangeFriend((int)ad.counterP, (int)ad.mainP, (Data.gd.GetAttr(ad.counterP, global::setting.Setting.E_att.at_Playful, true) * 0.5f + 0.5f) * -0.5f, false);
					Data.gd.ChangeFriend((int)ad.mainP, (int)ad.counterP, (Data.gd.GetAttr(ad.mainP, global::setting.Setting.E_att.at_Desire, false) * 0.5f + Data.gd.GetAttr(ad.mainP, global::setting.Setting.E_att.at_Playful, false) * 0.3f + 0.2f) * -0.3f, false);
				}
				// Bystanders are those in peopleFlg[0] who have not acted; the chatter and joiners
				// set their acted bits in their Run steps.
				ushort bystanders = (ushort)((int)Data.gd.peopleFlg[0] & ~(int)Data.gd.peopleFlg[6]);
				for (int i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					// Every Jinro other than the chatter and the breaker records the chatter's bit
					// in buf[0].
					if (i != (int)ad.mainP && i != (int)ad.counterP && Data.gd.chara[i].i_yaku == global::setting.Setting.Yakuwari.y_Jinro)
					{
						Data.gd.chara[i].buf[0] = (ushort)((int)Data.gd.chara[i].buf[0] | 1 << (int)ad.mainP);
					}
					// For each joiner, chatter and joiner gain friendship toward each other, other
					// joiners warm to the joiner, playful bystanders cool toward them, and a
					// breaker and the joiner cool toward each other.
					if ((ad.tuizuiP & 1 << i) > 0)
					{
						Data.gd.ChangeFriend((int)ad.mainP, i, (Data.gd.GetAttr(ad.mainP, global::setting.Setting.E_att.at_Playful, false) * 0.3f + Data.gd.GetAttr(ad.mainP, global::setting.Setting.E_att.at_Desire, false) * 0.4f + 0.3f) * 0.15f, false);
						Data.gd.ChangeFriend(i, (int)ad.mainP, (Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Playful, false) * 0.35f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Social, false) * 0.35f + 0.3f) * 0.25f, false);
						for (int j = 0; j < Data.gd.baseData.totalNum; j++)
						{
							if (i != j && (ad.tuizuiP & 1 << j) > 0)
							{
								Data.gd.ChangeFriend(j, i, (Data.gd.GetAttr(j, global::setting.Setting.E_att.at_Playful, false) * 0.35f + Data.gd.GetAttr(j, global::setting.Setting.E_att.at_Social, false) * 0.35f + 0.3f) * 0.15f, false);
							}
							else if ((bystanders & 1 << j) > 0 && Data.gd.GetAttr(j, global::setting.Setting.E_att.at_Playful, true) > 0.5f)
							{
								Data.gd.ChangeFriend(j, i, (Data.gd.GetAttr(j, global::setting.Setting.E_att.at_Playful, true) - 0.5f) * -0.1f, false);
							}
						}
						if (ad.counterP >= 0)
						{
							Data.gd.ChangeFriend((int)ad.counterP, i, (Data.gd.GetAttr(ad.counterP, global::setting.Setting.E_att.at_Playful, true) * 0.5f + 0.5f) * -0.15f, false);
							Data.gd.ChangeFriend(i, (int)ad.counterP, (Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Playful, false) * 0.7f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Neat, true) * 0.3f) * -0.1f, false);
						}
					}
					else if ((bystanders & 1 << i) > 0 && Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Playful, true) > 0.5f)
					{
						// A non-joining bystander with Playful above 0.5 cools toward the chatter
						// by the excess times 0.15; Playful 0.8 gives -0.045.
						Data.gd.ChangeFriend(i, (int)ad.mainP, (Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Playful, true) - 0.5f) * -0.15f, false);
					}
				}
				// Music is chosen again from current trust once all of the chat's effects are
				// applied.
				Data.sp.ChangeBgmWithTrust();
			}

			internal void AfterSayNingenOrZatsudan(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void CheckZatsudanJoin(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The chatter, the joiners and the chat type are copied from the finished chat
				// action.
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
				// Joining is not offered once the chat has been broken up or three joiners are
				// already in.
				if (Data.gd.actionsDid[Data.gd.doFinishNum].counterP >= 0)
				{
					return;
				}
				if (util.Util.Count16((int)ad.tuizuiP) >= 3)
				{
					return;
				}
				// When the stealth-chat scenario bit is off, the player cannot join and every
				// other character's score gets +0.5.
				ad.canPlayUser = (ushort)((int)Data.gd.peopleFlg[1] & ~((int)Data.gd.peopleFlg[9] | (int)Data.gd.peopleFlg[6]));
				if ((Data.gd.baseData.sce_all_flg & 67108864UL) == 0UL)
				{
					ad.canPlayUser &= 65534;
				}
				List<ScenarioContents.SelPlayerData> candidates = new List<ScenarioContents.SelPlayerData>();
				int selected = 0;
				float totalPower = 0f;
				// Candidates are scored only while the done bit 64 in sd.flg is clear.
				if ((sd.flg & 64) == 0)
				{
					for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
					{
						if ((ad.canPlayUser >> i & 1) > 0)
						{
							// Trust and friendship toward the chatter, Playful above 0.4 and the
							// d_colorData entry for this type raise the score; trust 0.5, friend
							// 0.4, Playful 0.6, colour 0.2 and no yokushi give 0 + 0.1 + 0.05 +
							// 0.1 = 0.25.
							float score = -Jinro.GetYokushi(i, 0.1f);
							score += Data.gd.GetInsideTrust(i, ad.targetP, false) * 0.2f - 0.1f;
							score += Data.gd.GetFriend(i, ad.targetP) * 0.25f;
							score += (Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Playful, false) - 0.4f) * 0.25f;
							score += Data.Chara[(int)Data.gd.chara[i].id].d_colorData[(int)ad.type] * 0.5f;
							if ((Data.gd.baseData.sce_all_flg & 67108864UL) == 0UL)
							{
								score += 0.5f;
							}
							if (score > 0f)
							{
								score = score * 100f * (Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Playful, false) * 0.5f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Social, false) * 0.35f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Neat, false) * 0.15f);
								ScenarioContents.SelPlayerData selPlayerData = new ScenarioContents.SelPlayerData();
								selPlayerData.Initialize(i, -1, score, 0);
								candidates.Add(selPlayerData);
								totalPower += score;
							}
						}
					}
				}
				if (candidates.Count == 0)
				{
					// Unlike the other fallbacks, this one keeps the chat type copied from the
					// stored action.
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
					float pick = util.Util.GetRandF() * totalPower;
					for (int j = 0; j < candidates.Count; j++)
					{
						if (pick < candidates[j].power)
						{
							selected = j;
							break;
						}
						pick -= candidates[j].power;
					}
					ad.power = totalPower;
					ad.mainP = candidates[selected].main;
					return;
				}
			}

			internal void RunZatsudanJoin(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)((int)Data.gd.peopleFlg[6] | 1 << (int)ad.mainP);
				GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
				// The joiner is ORed into the stored action's tuizuiP. CheckZatsudanResult and
				// CheckZatsudanJoin read this count from there, so the write-back must happen before
				// them.
				actionData.tuizuiP = (ushort)((int)Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP | 1 << (int)ad.mainP);
				Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
				Data.gd.GainHate(ad.mainP, 0.05f);
				int faceIndex = 0;
				// Joiner text is entry 3 + type of t_skill_zatsudan; an optional second '|' part
				// gives the face index passed to ShowChara.
				List<string> lines = util.Util.Split(Data.Chara[(int)Data.gd.chara[(int)ad.mainP].id].t_skill_zatsudan[3 + (int)ad.type], new char[]
				{
					'|'
				});
				string line = lines[0];
				lines[0] = line;
				if (lines.Count == 2)
				{
					faceIndex = int.Parse(lines[1]);
				}
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.25f, 0, false, false, true);
				// When the player joins, the normal clip view is restored. Otherwise all
				// characters are hidden, the joiner is shown, and clips 0 and 20 are placed at x =
				// 180 * pos and -60 + 240 * pos, so pos 1 gives 180 for both.
				if (ad.mainP == 0)
				{
					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.UnvisibleAllChara(20U, -1);
					Data.sp.ShowChara((int)ad.mainP, faceIndex, Data.gd.GetNextPos(), 20U, false);
					Data.sp.SetClipAnim(new List<uint>
					{
						0U
					}, new Vector4((float)(180 * Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
					Data.sp.SetClipAnim(new List<uint>
					{
						20U
					}, new Vector4((float)(-60 + 240 * Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
				}
				// The text is set only after both clip animations and fade 30 finish.
				Data.sp.WaitClipAnim(new List<uint>
				{
					0U,
					20U
				}, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.SetInterface(50U, (int)ad.mainP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50U, "test");
			}

			internal void EndShieldUseOrZatsudanJoin(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void AfterZatsudanJoin(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void CheckZatsudanBreakUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Break-up is offered only while the stealth-chat scenario bit is set.
				if ((Data.gd.baseData.sce_all_flg & 67108864UL) == 0UL)
				{
					return;
				}
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.canPlayUser = (ushort)((int)Data.gd.peopleFlg[1] & ~((int)Data.gd.peopleFlg[9] | (int)Data.gd.peopleFlg[6]));
				ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				List<ScenarioContents.SelPlayerData> candidates = new List<ScenarioContents.SelPlayerData>();
				int selected = 0;
				float totalPower = 0f;
				for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
				{
					if ((ad.canPlayUser >> i & 1) > 0)
					{
						// The join score with the signs reversed: low trust and friendship toward
						// the chatter, Playful above 0.5 and a low d_colorData entry for the type
						// raise it.
						float score = -Jinro.GetYokushi(i, 0.15f);
						score -= Data.gd.GetInsideTrust(i, ad.targetP, false) * 0.2f - 0.1f;
						score -= Data.gd.GetFriend(i, ad.targetP) * 0.2f;
						score += (Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Playful, true) - 0.5f) * 0.25f;
						score += (0.5f - Data.Chara[(int)Data.gd.chara[i].id].d_colorData[(int)ad.type]) * 0.5f;
						// Once the chat is marked done, scores are scaled by 100 and raised to at
						// least 5, so every eligible character becomes a candidate; -0.2 becomes 5
						// and 0.3 becomes 30.
						if ((sd.flg & 64) > 0)
						{
							score *= 100f;
							if (score <= 5f)
							{
								score = 5f;
							}
						}
						if (score > 0f)
						{
							score = score * 250f * (Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Playful, true) * 0.6f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Neat, true) * 0.2f + Data.gd.GetAttr(i, global::setting.Setting.E_att.at_Social, true) * 0.2f);
							ScenarioContents.SelPlayerData selPlayerData = new ScenarioContents.SelPlayerData();
							// The candidate carries the chatter as its target, but only main is
							// copied out below.
							selPlayerData.Initialize(i, (int)ad.targetP, score, 0);
							candidates.Add(selPlayerData);
							totalPower += score;
						}
					}
				}
				if (candidates.Count == 0)
				{
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0f;
						ad.type = 0;
						return;
					}
					ad.power = -1f;
					return;
				}
				else
				{
					float pick = util.Util.GetRandF() * totalPower;
					for (int j = 0; j < candidates.Count; j++)
					{
						if (pick < candidates[j].power)
						{
							selected = j;
							break;
						}
						pick -= candidates[j].power;
					}
					ad.power = totalPower;
					ad.mainP = candidates[selected].main;
					return;
				}
			}

			internal void RunZatsudanBreakUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Writing counterP into the stored chat makes CheckZatsudanJoin and
				// CheckZatsudanResult return early from then on.
				Data.gd.peopleFlg[6] = (ushort)((int)Data.gd.peopleFlg[6] | 1 << (int)ad.mainP);
				GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
				actionData.counterP = ad.mainP;
				Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
				Data.gd.GainHate(ad.mainP, 0.15f);
				Data.sp.FadeBgmInScript(-1f, 0f, 0.6f, true, -1);
				List<string> lines = util.Util.Split(Data.Chara[(int)Data.gd.chara[(int)ad.mainP].id].t_skill_zatsudan[6], new char[]
				{
					'|'
				});
				string line = lines[0];
				util.Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[(int)ad.targetP].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu((int)ad.mainP, (int)ad.targetP, Data.gd.GetNextPos(), lines, false, false, false, true);
			}

			internal void EndZatsudanBreakUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void AfterZatsudanBreakUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void CheckZatsudanResult(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.baseData.sce_all_flg & 67108864UL) == 0UL)
				{
					return;
				}
				// A result needs a chat that was not broken up and has at least one joiner.
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
				if (Data.gd.actionsDid[Data.gd.doFinishNum].counterP >= 0)
				{
					return;
				}
				if (ad.tuizuiP == 0)
				{
					return;
				}
				ad.canPlayUser = (ushort)((int)Data.gd.peopleFlg[1] & ~((int)Data.gd.peopleFlg[9] | (int)Data.gd.peopleFlg[6]));
				// Three or more joiners force the result at power 10000; one or two give a weak
				// offer of 0.1.
				if (util.Util.Count16((int)ad.tuizuiP) >= 3)
				{
					ad.power = 10000f;
					return;
				}
				ad.power = 0.1f;
			}

			internal void RunZatsudanResult(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> lines;
				// The text comes from GetScenarioBaseText(16, n), with n 17, 18 or 19 for type 0,
				// 1 or any other type.
				if (ad.type == 0)
				{
					lines = util.Util.Split(Data.sp.m_rs.GetScenarioBaseText(16, 17, -1), new char[]
					{
						'|'
					});
				}
				else if (ad.type == 1)
				{
					lines = util.Util.Split(Data.sp.m_rs.GetScenarioBaseText(16, 18, -1), new char[]
					{
						'|'
					});
				}
				else
				{
					lines = util.Util.Split(Data.sp.m_rs.GetScenarioBaseText(16, 19, -1), new char[]
					{
						'|'
					});
				}
				string line = lines[0];
				lines[0] = line;
				// Spoken as character 0 with no target and position -1, followed by a fade of the
				// music.
				Data.sp.SetNormalSerifu(0, -1, -1, lines, false, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0.2f, 4f, false, -1);
			}

			internal void EndZatsudanResult(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void AfterFindWerewolfOrZatsudanResult(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}
		}
	}
}
