/*
 * Runs a multi-stage "roller" skill exchange: one character proposes it for role type 1 or 2,
 * others may support or oppose it, and more may then back the opposition. Each Check* method
 * builds the eligible set from peopleFlg bit masks, weights every eligible character, and picks
 * one by weighted random draw. It reports through ad.power: -1 if nobody qualifies, 0 if only the
 * auto-mode player could act, otherwise the summed weight. The Run* methods mark the speaker in
 * peopleFlg[6], which removes them from every later pick, and queue staging and dialogue on
 * Data.sp. The follow-up, counter and compromise stages read and update the proposal stored at
 * Data.gd.actionsDid[Data.gd.doFinishNum]; EndRoller applies the outcome to each character's buf
 * masks, trust and friendship.
 */
using System;
using System.Collections.Generic;
using coreSystem;
using setting;
using util;
using UnityEngine;
using TMPro;
using static setting.Setting;
namespace gnosia
{
	public partial class JinroSkillScenario : ScenarioContents
	{
		private sealed partial class SkillHandlers
		{
			/// <summary>
			/// Chooses who proposes the roller and for which role type. It fills ad.mainP,
			/// ad.targetP and ad.type, and puts the result in ad.power.
			/// </summary>
			internal void CheckRoller(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Bit n of canPlayUser stands for character n. A character is eligible if flagged
				// in peopleFlg[0] and in neither peopleFlg[6] nor peopleFlg[9].
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~(int)Data.gd.peopleFlg[6] & ~(int)Data.gd.peopleFlg[9]);
				bool rollerType2 = false;
				bool rollerType1 = false;
				// A type qualifies only if at least two characters claimed it, canRollerYaku
				// allows it, and its scenario flag bit is still clear.
				if (Data.gd.yakuCONum[2] >= 2 && Data.gd.canRollerYaku[2] && (Data.gd.baseData.sce_flg & 2048UL) == 0UL)
				{
					rollerType2 = true;
				}
				if (Data.gd.yakuCONum[1] >= 2 && Data.gd.canRollerYaku[1] && (Data.gd.baseData.sce_flg & 1024UL) == 0UL)
				{
					rollerType1 = true;
				}
				if (!rollerType1 && !rollerType2)
				{
					return;
				}
				// RunRoller sets bit 10 (1024) for type 1 and bit 11 (2048) for type 2. Once
				// either bit is set, no further roller is offered.
				if ((Data.gd.baseData.sce_flg & 3072UL) > 0UL)
				{
					return;
				}
				// The player (index 0) stays eligible only with the skill, and not in the two
				// role-and-missing-type combinations tested below. Masking with -2 clears bit 0.
				if (Jinro.HaveSkill(0, SkillList.sk_Logic_Roller))
				{
					if ((!rollerType1 && Data.gd.chara[0].p_yaku == Yakuwari.y_Reibai) || (!rollerType2 && Data.gd.chara[0].p_yaku == Yakuwari.y_Uranai))
					{
						ad.canPlayUser = (ushort)(ad.canPlayUser & -2);
					}
					else
					{
						ad.power = 0f;
					}
				}
				else
				{
					ad.canPlayUser = (ushort)(ad.canPlayUser & -2);
				}
				List<ScenarioContents.SelPlayerData> candidates = new List<ScenarioContents.SelPlayerData>();
				int selected = 0;
				float totalPower = 0f;
				for (int i = 1; i <= 2; i++)
				{
					if ((i == 1 && rollerType1) || (i == 2 && rollerType2))
					{
						// When autoMode is above 0, the loop starts past index 0, so the player is
						// never picked here.
						for (int j = Data.gd.baseData.autoMode; j < Data.gd.baseData.totalNum; j++)
						{
							// A candidate must be eligible, must differ from Data.gd.mainP, must
							// have the skill, and must not hold role i. A character can appear
							// once for each enabled type.
							if ((ad.canPlayUser >> j & 1) > 0 && j != Data.gd.mainP && Jinro.HaveSkill(j, SkillList.sk_Logic_Roller) && (int)Data.gd.chara[j].p_yaku != i)
							{
								// Only a positive rate-minus-restraint value counts. It is then
								// scaled by 100 and an attribute mix whose weights sum to 1.
								float weight = Jinro.GetRollerRate(j, (Yakuwari)i) - Jinro.GetYokushi(j, 0.2f);
								if (weight > 0f)
								{
									weight = weight * 100f * (Data.gd.GetAttr(j, E_att.at_Neat, true) * 0.5f + Data.gd.GetAttr(j, E_att.at_Logic, false) * 0.3f + Data.gd.GetAttr(j, E_att.at_Desire, false) * 0.2f);
									ScenarioContents.SelPlayerData candidate = default(ScenarioContents.SelPlayerData);
									candidate.Initialize(j, -1, weight, i);
									candidates.Add(candidate);
									totalPower += weight;
								}
							}
						}
					}
				}
				// When nobody qualifies, power is 0 if the player is still eligible and autoMode
				// is on, otherwise -1.
				if (candidates.Count == 0)
				{
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0f;
						return;
					}
					ad.power = -1f;
					return;
				}
				// Weighted roulette: with weights 30 and 70 and a roll of 45, the first step
				// leaves 15, which falls under 70, so index 1 wins. If no break happens, selected
				// stays 0.
				float roll = Util.GetRandF() * totalPower;
				for (int k = 0; k < candidates.Count; k++)
				{
					if (roll < candidates[k].power)
					{
						selected = k;
						break;
					}
					roll -= candidates[k].power;
				}
				// The winning candidate's type becomes ad.type, which drives every later stage and
				// EndRoller.
				ad.power = totalPower;
				ad.mainP = candidates[selected].main;
				ad.targetP = candidates[selected].tgt;
				ad.type = candidates[selected].type;
			}
			internal void RunRoller(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The shift reads as 1UL << (9 + type), so type 1 sets 1024 and type 2 sets 2048:
				// the bits CheckRoller tests.
				Data.gd.baseData.sce_flg = Data.gd.baseData.sce_flg | 1UL << 9 + ad.type;
				// Flagging the speaker in peopleFlg[6] keeps them out of the support and
				// opposition picks.
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
				Data.gd.GainHate(ad.mainP, 0.3f);
				// power3 holds the proposal's charisma, which the support and opposition stages
				// reduce or compare against. power and power2 are the proposer's logic and
				// performance strength, scaled by 100.
				ad.power3 = Jinro.GetCharismaPower(ad.mainP, Data.gd.GetAbil(ad.mainP, E_abil.ab_Charisma, false));
				ad.power = Jinro.GetAttackLogic(ad.mainP, -1, 1f, 0.5f) * 100f;
				ad.power2 = Jinro.GetAttackPerform(ad.mainP, -1, 1f, 0.5f) * 100f;
				int face = 0;
				// Text variant 0 is used while every claimant of the type is still alive (CO count
				// equals alive count); otherwise variant 6 is used.
				List<string> lines = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_roller[(Data.gd.yakuCONum[(int)ad.type] == Data.gd.yakuCOAliveNum[(int)ad.type]) ? 0 : 6], new char[]
				{
					'|'
				});
				// The entry is "text" or "text|face". {0} becomes the role name, and the optional
				// second part is parsed as the face index.
				string line = lines[0];
				Util.Replace(ref line, "{0}", setting.Setting.YakushokuName[(int)ad.type]);
				lines[0] = line;
				if (lines.Count == 2)
				{
					face = int.Parse(lines[1]);
				}
				Data.sp.FadeBgmInScript(0f, 0f, 0.05f, false, -1);
				Data.sp.PlaySeInScript("se_bell", 1f);
				// The player's proposal gets a full-screen 960x540 clip and a colour screen fade.
				// Another speaker is shown at the next position with a 320x180 clip.
				if (ad.mainP == 0)
				{
					Data.sp.UnvisibleAllChara(20u, -1);
					Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float b)
					{
						Data.sp.m_sb[0u].SetFade(0.4f, 1f, 102, 0f, 0, false);
						Data.sp.m_sb[20u].SetFade(0.4f, 1f, 102, 0f, 1, false);
						Data.sp.SetColorScreen(255u, 15u, -1);
						return true;
					}, (float b) => true, false));
					ScriptParser clipParser = Data.sp;
					List<uint> clipLayers = new List<uint>();
					clipLayers.Add(0u);
					clipLayers.Add(20u);
					clipParser.SetClipAnim(clipLayers, new Vector4(0f, 0f, 960f, 540f), 0.25f, -2.5f, true, null, true);
					ScriptParser fadeParser = Data.sp;
					List<uint> fadeLayers = new List<uint>();
					fadeLayers.Add(15u);
					fadeParser.SetFadeScreen(fadeLayers, 16u, 0.075f, 0, false, true, true);
					ScriptParser screenWaitParser = Data.sp;
					List<uint> screenWaitLayers = new List<uint>();
					screenWaitLayers.Add(16u);
					screenWaitParser.WaitFade(screenWaitLayers, true, true);
					ScriptParser charaWaitParser = Data.sp;
					List<uint> charaWaitLayers = new List<uint>();
					charaWaitLayers.Add(0u);
					charaWaitLayers.Add(20u);
					charaWaitParser.WaitFade(charaWaitLayers, false, true);
				}
				else
				{
					Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float b)
					{
						Data.sp.SetColorScreen(255u, 35u, -1);
						Data.sp.m_sb[35u].SetFade(0.1f, 0f, 0, 1f, -1, false);
						Data.sp.m_sb[0u].SetFade(0.4f, 1f, 102, 0f, 0, false);
						Data.sp.m_sb[20u].SetFade(0.4f, 1f, 102, 0f, 1, false);
						return true;
					}, (float b) => true, true));
					Data.sp.UnvisibleAllChara(20u, -1);
					Data.sp.ShowChara(ad.mainP, face, Data.gd.GetNextPos(), 20u, false);
					ScriptParser clipParser = Data.sp;
					List<uint> clipLayers = new List<uint>();
					clipLayers.Add(0u);
					clipLayers.Add(20u);
					// The clip rectangle moves 240 per position: pos 2 gives x=560, and x=530 for
					// the second rectangle.
					clipParser.SetClipAnim(clipLayers, new Vector4((float)(240 * Data.gd.pos + 80), 130f, 320f, 180f), 0.4f, -1.75f, false, new Vector4?(new Vector4((float)(240 * Data.gd.pos + 50), 130f, 320f, 180f)), true);
					ScriptParser clipWaitParser = Data.sp;
					List<uint> clipWaitLayers = new List<uint>();
					clipWaitLayers.Add(0u);
					clipWaitLayers.Add(20u);
					clipWaitParser.WaitClipAnim(clipWaitLayers, true);
					ScriptParser screenWaitParser = Data.sp;
					List<uint> screenWaitLayers = new List<uint>();
					screenWaitLayers.Add(35u);
					screenWaitParser.WaitFade(screenWaitLayers, true, true);
					ScriptParser charaWaitParser = Data.sp;
					List<uint> charaWaitLayers = new List<uint>();
					charaWaitLayers.Add(0u);
					charaWaitLayers.Add(20u);
					charaWaitParser.WaitFade(charaWaitLayers, false, true);
				}
				// The music, dipped to 0 before the bell, fades back to 1 over 4 seconds, and the
				// line then shows in the layer-50 interface.
				Data.sp.FadeBgmInScript(0f, 1f, 4f, false, -1);
				Data.sp.SetInterface(50u, ad.mainP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
			}
			internal void EndRoller(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The packed byte keeps the role in the high nibble and the character index in the
				// low nibble. Role 2 with index 5 gives 37.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 5, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), (byte)ad.type, 15);
				// Proposal strength minus opposition strength, divided by their total plus 200
				// minus the proposer's logic×100. With power 80, cpower 40, power2 60, cpower2 20
				// and logic 0.5, that is 60/310 ≈ 0.19. A stronger opposition makes it negative,
				// so no random roll succeeds.
				float spreadRate = (ad.power - ad.cpower + (ad.power2 - ad.cpower2) * 0.5f) / (ad.power + ad.cpower + (ad.power2 + ad.cpower2) * 0.5f + 200f - Data.gd.GetAbil(ad.mainP, E_abil.ab_Logic, false) * 100f);
				bool weakFollow = false;
				// Support counts as weak if there are no supporters or no more than the opposition
				// had. This halves the rate and makes the supporters' marks random too.
				if (ad.tuizuiP <= 0 || Util.Count16(ad.tuizuiP) <= Util.Count16(ad.ctuizuiP))
				{
					weakFollow = true;
					spreadRate *= 0.5f;
				}
				// silentMask holds living characters who did not speak in this exchange.
				ushort silentMask = (ushort)((int)(~(int)Data.gd.peopleFlg[6]) & (int)Data.gd.peopleFlg[0]);
				for (int i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					if ((silentMask & 1 << i) > 0)
					{
						// A silent non-holder of the type is persuaded with probability
						// spreadRate. Every holder of the type is then set in its buf[6].
						if ((int)Data.gd.chara[i].p_yaku != ad.type && Util.GetRandF() < spreadRate)
						{
							for (int j = 0; j < Data.gd.baseData.totalNum; j++)
							{
								if ((int)Data.gd.chara[j].p_yaku == ad.type)
								{
									List<ushort> buf = Data.gd.chara[i].buf;
									buf[6] |= (ushort)(1 << j);
								}
							}
						}
					}
					else if (i == ad.mainP || (ad.tuizuiP & 1 << i) > 0)
					{
						// Speakers on the proposal side mark each holder of the type in buf[5].
						// The proposer always does; supporters do so always, or only by chance
						// when support was weak.
						for (int k = 0; k < Data.gd.baseData.totalNum; k++)
						{
							if ((int)Data.gd.chara[k].p_yaku == ad.type)
							{
								if (i == ad.mainP)
								{
									List<ushort> buf2 = Data.gd.chara[i].buf;
									buf2[5] |= (ushort)(1 << k);
								}
								else if (weakFollow)
								{
									if (Util.GetRandF() < spreadRate)
									{
										List<ushort> buf3 = Data.gd.chara[i].buf;
										buf3[5] |= (ushort)(1 << k);
									}
								}
								else
								{
									List<ushort> buf4 = Data.gd.chara[i].buf;
									buf4[5] |= (ushort)(1 << k);
								}
								// Each holder loses trust and friendship toward the proposer at
								// about twice the rate it loses them toward a supporter.
								if (i == ad.mainP)
								{
									Data.gd.ChangeInsideTrust(k, i, -(0.04f + 0.1f * (Data.gd.GetAttr(k, E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(k, E_att.at_Playful, true) * 0.6f)));
									Data.gd.ChangeFriend(k, i, -(0.075f + 0.2f * (Data.gd.GetAttr(k, E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(k, E_att.at_Desire, false) * 0.6f)), false);
								}
								else
								{
									Data.gd.ChangeInsideTrust(k, i, -(0.02f + 0.05f * (Data.gd.GetAttr(k, E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(k, E_att.at_Playful, true) * 0.6f)));
									Data.gd.ChangeFriend(k, i, -(0.0375f + 0.1f * (Data.gd.GetAttr(k, E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(k, E_att.at_Desire, false) * 0.6f)), false);
								}
								// If the holder had this speaker set in its buf[7], its buf[8]
								// counter rises by 3.
								if ((Data.gd.chara[k].buf[7] & 1 << i) > 0)
								{
									List<ushort> buf5 = Data.gd.chara[k].buf;
									buf5[8] += 3;
								}
							}
						}
					}
					else if (i == ad.counterP || (ad.ctuizuiP & 1 << i) > 0)
					{
						// The counter speaker and their backers gain trust and friendship from
						// each holder of the type; the counter speaker gains more.
						for (int l = 0; l < Data.gd.baseData.totalNum; l++)
						{
							if ((int)Data.gd.chara[l].p_yaku == ad.type)
							{
								if (i == ad.counterP)
								{
									Data.gd.ChangeInsideTrust(l, i, 0.05f + 0.15f * (Data.gd.GetAttr(l, E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(l, E_att.at_Playful, true) * 0.6f));
									Data.gd.ChangeFriend(l, i, 0.1f + 0.25f * (Data.gd.GetAttr(l, E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(l, E_att.at_Desire, false) * 0.6f), false);
								}
								else
								{
									Data.gd.ChangeInsideTrust(l, i, 0.03f + 0.075f * (Data.gd.GetAttr(l, E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(l, E_att.at_Playful, true) * 0.6f));
									Data.gd.ChangeFriend(l, i, 0.05f + 0.15f * (Data.gd.GetAttr(l, E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(l, E_att.at_Desire, false) * 0.6f), false);
								}
							}
						}
					}
				}
			}
			internal void AfterRoller(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Restores the normal clip framing changed by RunRoller.
				Data.sp.SetNormalClipAnim(-1);
			}
			internal void CheckRollerFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The proposal being answered is read from actionsDid[doFinishNum]. Its proposer
				// becomes the target.
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
				// Unlike CheckRoller, eligibility here starts from peopleFlg[1]. Anyone who
				// already spoke is in peopleFlg[6] and so excluded, the proposer included.
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[1] & ~(Data.gd.peopleFlg[9] | Data.gd.peopleFlg[6]));
				// A player who holds the role being targeted cannot support it.
				if ((int)Data.gd.chara[0].p_yaku == ad.type)
				{
					ad.canPlayUser = (ushort)(ad.canPlayUser & -2);
				}
				// Because each supporter lowers power3 by 0.3, later supporters see a weaker
				// proposal.
				float rollerPower = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
				List<ScenarioContents.SelPlayerData> candidates = new List<ScenarioContents.SelPlayerData>();
				int selected = 0;
				float totalPower = 0f;
				// The rest follows CheckRoller's pattern: filter, weight, scale by an attribute
				// mix, empty-case codes, then roulette. Only ad.mainP is chosen here.
				for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
				{
					if ((ad.canPlayUser >> i & 1) > 0 && (int)Data.gd.chara[i].p_yaku != ad.type)
					{
						float weight = Jinro.GetRollerTuizuiRate(i, -1, ad.targetP, ad.type, rollerPower);
						if (weight > 0f)
						{
							weight = weight * 100f * (Data.gd.GetAttr(i, E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(i, E_att.at_Logic, false) * 0.3f + Data.gd.GetAttr(i, E_att.at_Playful, false) * 0.3f);
							ScenarioContents.SelPlayerData candidate = default(ScenarioContents.SelPlayerData);
							candidate.Initialize(i, -1, weight, ad.type);
							candidates.Add(candidate);
							totalPower += weight;
						}
					}
				}
				if (candidates.Count == 0)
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
					float roll = Util.GetRandF() * totalPower;
					for (int j = 0; j < candidates.Count; j++)
					{
						if (roll < candidates[j].power)
						{
							selected = j;
							break;
						}
						roll -= candidates[j].power;
					}
					ad.power = totalPower;
					ad.mainP = candidates[selected].main;
					return;
				}
			}
			internal void RunRollerFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
				// Changes are made on a local actionData and stored back into
				// actionsDid[doFinishNum] afterwards. Later stages read that stored entry.
				GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
				actionData.tuizuiP = (ushort)(actionData.tuizuiP | 1 << ad.mainP);
				Data.gd.GainHate(ad.mainP, 0.05f);
				Data.gd.ChangeFriend(ad.targetP, ad.mainP, 0.025f + 0.075f * (Data.gd.GetAttr(ad.targetP, E_att.at_Social, false) * 0.4f + Data.gd.GetAttr(ad.targetP, E_att.at_Logic, false) * 0.6f), false);
				// Each supporter adds half of a proposer's weight (50 rather than 100) to the
				// proposal's logic and performance totals.
				actionData.power += Jinro.GetAttackLogic(ad.mainP, -1, 1f, 0.5f) * 50f;
				actionData.power2 += Jinro.GetAttackPerform(ad.mainP, -1, 1f, 0.5f) * 50f;
				// Each supporter uses up 0.3 of power3, the proposal's charisma, which the next
				// support pick reads and the opposition step subtracts from its own charisma.
				actionData.power3 -= 0.3f;
				Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
				int face = 0;
				// Text variant 1: {0} is the role name, {1} the proposer's name and {2} a count.
				List<string> lines = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_roller[1], new char[]
				{
					'|'
				});
				string yakuLine = lines[0];
				Util.Replace(ref yakuLine, "{0}", setting.Setting.YakushokuName[(int)ad.type]);
				lines[0] = yakuLine;
				string nameLine = lines[0];
				Util.Replace(ref nameLine, "{1}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				lines[0] = nameLine;
				string countText;
				// {2} is the claimant count minus one, capped at 3: three claimants give "2".
				// language 1 uses ASCII digits; otherwise full-width digits are used.
				if (Data.gd.yakuCONum[(int)ad.type] >= 4)
				{
					countText = ((setting.Setting.language == 1) ? "3" : "３");
				}
				else if (Data.gd.yakuCONum[(int)ad.type] >= 3)
				{
					countText = ((setting.Setting.language == 1) ? "2" : "２");
				}
				else
				{
					countText = ((setting.Setting.language == 1) ? "1" : "１");
				}
				string countLine = lines[0];
				Util.Replace(ref countLine, "{2}", countText);
				lines[0] = countLine;
				if (lines.Count == 2)
				{
					face = int.Parse(lines[1]);
				}
				ScriptParser fadeParser = Data.sp;
				List<uint> fadeLayers = new List<uint>();
				fadeLayers.Add(0u);
				fadeLayers.Add(20u);
				fadeParser.SetFadeScreen(fadeLayers, 30u, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20u, -1);
				// A player supporter sees the proposer at position 1. Any other supporter is shown
				// at the next position, with the background clip at x=180×pos and the character
				// clip 60 to the left of 240×pos.
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.ShowChara(ad.targetP, face, Data.gd.pos, 20u, false);
					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.ShowChara(ad.mainP, face, Data.gd.GetNextPos(), 20u, false);
					ScriptParser bgParser = Data.sp;
					List<uint> bgLayers = new List<uint>();
					bgLayers.Add(0u);
					bgParser.SetClipAnim(bgLayers, new Vector4((float)(180 * Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
					ScriptParser charaParser = Data.sp;
					List<uint> charaLayers = new List<uint>();
					charaLayers.Add(20u);
					charaParser.SetClipAnim(charaLayers, new Vector4((float)(-60 + 240 * Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
				}
				ScriptParser clipWaitParser = Data.sp;
				List<uint> clipWaitLayers = new List<uint>();
				clipWaitLayers.Add(0u);
				clipWaitLayers.Add(20u);
				clipWaitParser.WaitClipAnim(clipWaitLayers, true);
				ScriptParser screenWaitParser = Data.sp;
				List<uint> screenWaitLayers = new List<uint>();
				screenWaitLayers.Add(30u);
				screenWaitParser.WaitFade(screenWaitLayers, true, true);
				Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
			}
			internal void EndRollerFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}
			internal void AfterRollerFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}
			internal void CheckRollerCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Set up the same way as the support stage: the proposal is the target, and role
				// holders and earlier speakers cannot take part.
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[1] & ~(Data.gd.peopleFlg[9] | Data.gd.peopleFlg[6]));
				if ((int)Data.gd.chara[0].p_yaku == ad.type)
				{
					ad.canPlayUser = (ushort)(ad.canPlayUser & -2);
				}
				float rollerPower = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
				// When the top bit of actionFlg (1UL << 63) is set, the proposal's charisma is
				// treated as 0.
				if ((Data.gd.actionFlg & 9223372036854775808UL) > 0UL)
				{
					rollerPower = 0f;
				}
				List<ScenarioContents.SelPlayerData> candidates = new List<ScenarioContents.SelPlayerData>();
				int selected = 0;
				float totalPower = 0f;
				for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
				{
					if ((ad.canPlayUser >> i & 1) > 0 && (int)Data.gd.chara[i].p_yaku != ad.type)
					{
						// Restraint grows with the proposal's remaining charisma and is clamped at
						// 0 or above.
						float restraint = Jinro.GetYokushi(i, 0.1f) + rollerPower * 0.25f;
						if (restraint < 0f)
						{
							restraint = 0f;
						}
						// Opposition is favoured by low trust and friendship toward the proposer
						// and by a low roller rate. With rate 0, restraint 0.05, trust 0.2 and
						// friend 0: -0.05 + 0.16 - 0.1 = 0.01, so the character just qualifies.
						float weight = -Jinro.GetRollerRate(i, (Yakuwari)ad.type) - restraint + (1f - Data.gd.GetInsideTrust(i, ad.targetP, false)) * 0.2f - 0.1f - Data.gd.GetFriend(i, ad.targetP) * 0.2f;
						if (weight > 0f)
						{
							weight = weight * 100f * (Data.gd.GetAttr(i, E_att.at_Neat, false) * 0.4f + Data.gd.GetAttr(i, E_att.at_Social, false) * 0.3f + Data.gd.GetAttr(i, E_att.at_Desire, true) * 0.3f);
							ScenarioContents.SelPlayerData candidate = default(ScenarioContents.SelPlayerData);
							candidate.Initialize(i, -1, weight, ad.type);
							candidates.Add(candidate);
							totalPower += weight;
						}
					}
				}
				if (candidates.Count == 0)
				{
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0f;
						return;
					}
					ad.power = -1f;
					return;
				}
				float roll = Util.GetRandF() * totalPower;
				for (int j = 0; j < candidates.Count; j++)
				{
					if (roll < candidates[j].power)
					{
						selected = j;
						break;
					}
					roll -= candidates[j].power;
				}
				ad.power = totalPower;
				ad.mainP = candidates[selected].main;
			}
			internal void RunRollerCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
				GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
				// Recording counterP on the stored proposal lets the compromise stage and
				// EndRoller find the opposing speaker.
				actionData.counterP = ad.mainP;
				float rollerPower = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
				if ((Data.gd.actionFlg & 9223372036854775808UL) > 0UL)
				{
					rollerPower = 0f;
				}
				// The hate gained grows with this action's power3.
				Data.gd.GainHate(ad.mainP, 0.1f + 0.05f * ad.power3);
				// cpower3 is the opposer's charisma against the proposer, minus the proposal's
				// remaining charisma. The compromise stage runs only when this is positive.
				actionData.cpower3 = Jinro.GetCharismaPower(ad.mainP, Jinro.GetHanronCharismaRate(ad.mainP, Data.gd.actionsDid[Data.gd.doFinishNum].mainP)) - rollerPower;
				Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
				Data.gd.ChangeFriend(ad.targetP, ad.mainP, -(0.05f + 0.15f * (Data.gd.GetAttr(ad.targetP, E_att.at_Social, false) * 0.4f + Data.gd.GetAttr(ad.targetP, E_att.at_Logic, false) * 0.6f)), false);
				// The opposition's logic and performance strength use the same ×100 scale as the
				// proposal's power and power2.
				ad.cpower = Jinro.GetAttackLogic(ad.mainP, -1, 1f, 0.5f) * 100f;
				ad.cpower2 = Jinro.GetAttackPerform(ad.mainP, -1, 1f, 0.5f) * 100f;
				// Text variant 2 fills {0} with the role name and {1} with the proposer's name,
				// then is spoken as a normal line aimed at the proposer.
				List<string> lines = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_roller[2], new char[]
				{
					'|'
				});
				string yakuLine = lines[0];
				Util.Replace(ref yakuLine, "{0}", setting.Setting.YakushokuName[(int)ad.type]);
				lines[0] = yakuLine;
				string nameLine = lines[0];
				Util.Replace(ref nameLine, "{1}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				lines[0] = nameLine;
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, Data.gd.GetNextPos(), lines, false, false, false, true);
			}
			internal void EndRollerCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Records the counter with code 11, packing the role and index the same way as
				// EndRoller.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 11, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), byte.MaxValue, 0);
			}
			internal void AfterRollerCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}
			internal void CheckRollerCompromise(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Besides the proposal's side, this stage also copies the opposing speaker and
				// their backers from the stored proposal.
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				ad.counterP = Data.gd.actionsDid[Data.gd.doFinishNum].counterP;
				ad.ctuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP;
				ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[1] & ~(Data.gd.peopleFlg[9] | Data.gd.peopleFlg[6]));
				if ((int)Data.gd.chara[0].p_yaku == ad.type)
				{
					ad.canPlayUser = (ushort)(ad.canPlayUser & -2);
				}
				// If the opposition's charisma margin is zero or negative, nobody can back it, and
				// the usual 0 or -1 result is returned.
				float counterPower = Data.gd.actionsDid[Data.gd.doFinishNum].cpower3;
				if (counterPower <= 0f)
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
					List<ScenarioContents.SelPlayerData> candidates = new List<ScenarioContents.SelPlayerData>();
					int selected = 0;
					float totalPower = 0f;
					for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
					{
						if ((ad.canPlayUser >> i & 1) > 0 && (int)Data.gd.chara[i].p_yaku != ad.type)
						{
							// Weights use the counter's charisma margin and both the proposer and
							// the opposer. Scaling and the roulette draw follow the earlier
							// stages.
							float weight = Jinro.GetRollerHanronTuizuiRate(i, -1, ad.targetP, ad.counterP, ad.type, counterPower);
							if (weight > 0f)
							{
								weight = weight * 100f * (Data.gd.GetAttr(i, E_att.at_Neat, false) * 0.25f + Data.gd.GetAttr(i, E_att.at_Social, true) * 0.3f + Data.gd.GetAttr(i, E_att.at_Courage, true) * 0.45f);
								ScenarioContents.SelPlayerData candidate = default(ScenarioContents.SelPlayerData);
								candidate.Initialize(i, -1, weight, ad.type);
								candidates.Add(candidate);
								totalPower += weight;
							}
						}
					}
					if (candidates.Count == 0)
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
						float roll = Util.GetRandF() * totalPower;
						for (int j = 0; j < candidates.Count; j++)
						{
							if (roll < candidates[j].power)
							{
								selected = j;
								break;
							}
							roll -= candidates[j].power;
						}
						ad.power = totalPower;
						ad.mainP = candidates[selected].main;
						return;
					}
				}
			}
		}
	}
}
