/*
 * Handles role claims in the normal scenario. It picks who asks others to claim a role, who makes
 * a claim, and who counters an existing claim. It then applies that claim to the shared game state
 * and stages it on screen. Each kind of action has Select, Do, Finish and End methods that share
 * one GameData.actionData passed by ref. Select methods fill mainP, type and power by weighted
 * random choice, Do methods update knowledge and the claimed role and show the speaker's line, and
 * Finish methods register the log entry. DoCounterCo and SelectCo read the most recently finished
 * action from actionsDid[doFinishNum]. The bit each Do method sets in peopleFlg[6] keeps that
 * speaker out of later Select candidate pools.
 */
using System;
using setting;
using System.Collections.Generic;
using util;

namespace gnosia
{
	public partial class JinroNormalScenario : ScenarioContents
	{
		private sealed partial class CoAndFollowUpActions {
            /// <summary>
            /// Makes ad.mainP claim role ad.type against the claim in the finished action
            /// actionsDid[doFinishNum]. It updates the knowledge tables, gets the bitmask of
            /// claimed targets, names the rival claimants in the line and stages the speech.
            /// </summary>
            internal void DoCounterCo(ref GameData.scenarioData sd, ref GameData.actionData ad) {
                // A type of 0 means no role was chosen, so the counterclaim copies the role of the
                // action it answers.
                if (ad.type == 0) {
                    ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
                }
                GameData.character character = Data.gd.chara[ad.mainP];
                // The speaker's public knowledge table is cleared so it holds only the new claim.
                // The loop then records in the shared knowTable that the speaker holds none of the
                // other roles 1 to 5.
                Jinro.ClearTable(ref character.p_knowTable);
                Jinro.IsY((Setting.Yakuwari)ad.type, ad.mainP, ref character.p_knowTable);
                for (int i = 1; i <= 5; i++) {
                    if (i != ad.type) {
                        Jinro.IsNotY((Setting.Yakuwari)i, ad.mainP, ref Data.gd.knowTable);
                    }
                }
                ushort num = 0;
                // MakeFakeRireki is skipped only when index 0 is the character with id 0 and has
                // inner role 0. Its returned bitmask of people is kept in ad.ctuizuiP, and
                // FinishCounterCo reads it as the set of targets.
                if (ad.mainP != 0 || Data.gd.chara[0].id != 0 || (int)Data.gd.chara[ad.mainP].i_yaku << 2 != 0) {
                    num = Jinro.MakeFakeRireki(ad.mainP, (Setting.Yakuwari)ad.type, ref Data.gd);
                }
                ad.ctuizuiP = num;
                GameData gd = Data.gd;
                // Marking the speaker in peopleFlg[6] removes them from the candidates of SelectCo
                // and SelectCoRequest.
                gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
                Data.gd.makeRate = true;
                int backgroud = 0;
                // Entry 0 of the split template is the text. An optional second entry after '|' is
                // parsed with int.Parse as the background for ShowChara, so it must be numeric.
                List<string> list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_co_taiko[ad.type], new char[]
                {
                    '|'
                });
                string text = list[0];
                Util.Replace(ref text, "{0}", Setting.YakushokuName[ad.type]);
                // Mask of rival claimants: the answered action's tuizuiP plus its own speaker. For
                // example, tuizuiP 0b0100 with mainP 1 gives 0b0110, naming characters 1 and 2.
                uint num2 = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP | 1u << Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
                // In language 1 the join word depends on speaker id and role. When id 0 claims
                // role 1 or 2 against several rivals, a fixed plural sentence replaces the
                // template before {1} is filled.
                if (Setting.language == 1) {
                    if (Data.gd.chara[ad.mainP].id == 14 && ad.type == 2) {
                        Util.Replace(ref text, "{1}", Data.gd.GetNameList(ad.mainP, num2, " or "));
                    } else if (Data.gd.chara[ad.mainP].id == 3 && ad.type == 1) {
                        Util.Replace(ref text, "{1}", Data.gd.GetNameList(ad.mainP, num2, " or "));
                    } else if ((Data.gd.chara[ad.mainP].id == 0 && ad.type == 1) || (Data.gd.chara[ad.mainP].id == 0 && ad.type == 2)) {
                        string nameList = Data.gd.GetNameList(ad.mainP, num2, " and ");
                        if (nameList.Contains("and") || nameList.Contains(",")) {
                            list = Util.Split("You stated that you are the real {0}, and that {1} are fakes.", new char[]
                            {
                                '|'
                            });
                            text = list[0];
                            Util.Replace(ref text, "{0}", Setting.YakushokuName[ad.type]);
                        }
                        Util.Replace(ref text, "{1}", nameList);
                    } else {
                        Util.Replace(ref text, "{1}", Data.gd.GetNameList(ad.mainP, num2, " and "));
                    }
                    list[0] = text;
                } else {
                    // Other languages take the join word from scenario base text (4, 69).
                    Util.Replace(ref text, "{1}", Data.gd.GetNameList(ad.mainP, num2, Data.sp.m_rs.GetScenarioBaseText(4, 69, -1)));
                    list[0] = text;
                }
                if (list.Count == 2) {
                    backgroud = int.Parse(list[1]);
                }
                // The answered action is copied out, gets the speaker added to its tuizuiP and is
                // stored back. A later counterclaim against the same action therefore names this
                // speaker as a rival too.
                GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
                actionData.tuizuiP |= (ushort)(1 << ad.mainP);
                Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
                Data.gd.GainHate(ad.mainP, 0.2f);
                // The claimed role is stored together with the rebuilt knowledge table.
                // MakeYakuAliveNum runs after this so its counts include the new claim.
                character.p_yaku = (Setting.Yakuwari)ad.type;
                Data.gd.chara[ad.mainP] = character;
                Jinro.MakeYakuAliveNum(ref Data.gd);
                // A claim that differs from the speaker's inner role sets isLie to 0.2.
                if (Data.gd.chara[ad.mainP].i_yaku != Data.gd.chara[ad.mainP].p_yaku) {
                    Data.gd.isLie = 0.2f;
                }
                // Staging order: fade the BGM, play the claim sound, fade screen layers 0 and 20
                // with fade 30, and hide all characters. ShowChara is then called unless the
                // speaker is index 0. Finally it waits for the clip animations and the fade before
                // opening the interface and text.
                Data.sp.FadeBgmInScript(0f, 1f, 2f, false, -1);
                Data.sp.PlaySeInScript("se_jin_01", 1f);
                Data.sp.SetFadeScreen(new List<uint> { 0, 20 }, 30u, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20u, -1);
                if (ad.mainP == 0) {
                    Data.sp.SetNormalClipAnim(-1);
                } else {
                    Data.sp.ShowChara(ad.mainP, backgroud, Data.gd.GetNextPos(), 20u, false);
                    Data.sp.SetNormalClipAnim(Data.gd.pos);
                }
                Data.sp.WaitClipAnim(new List<uint>
                {
                    0,
                    20
                }, true);
                Data.sp.WaitFade(new List<uint>
                {
                    30
                }, true, true);
                Data.sp.SetInterface(50u, ad.mainP, -1, true, true);
                Data.sp.SetText(text, false, 50u, "test");
            }

            /// <summary>
            /// Applies the effects of a counterclaim. For role values below 5 other than 3 and 4,
            /// each living character in ad.ctuizuiP except the speaker loses mutual trust and
            /// friendship with the speaker. The log entry is registered for every type.
            /// </summary>
            internal void FinishCounterCo(ref GameData.scenarioData sd, ref GameData.actionData ad) {
                if (ad.type < 5 && ad.type != 3) {
                    for (int i = 0; i < Data.gd.baseData.totalNum; i++) {
                        if (i != ad.mainP && ad.type != 4 && Data.gd.chara[i].doa == 0 && (ad.ctuizuiP & (1 << i)) > 0) {
                            Data.gd.ChangePersonaTrust(ad.mainP, i, -1f, 0f, 0f, true);
                            Data.gd.ChangePersonaTrust(i, ad.mainP, -1f, 0f, 0f, true);
                            Data.gd.ChangeFriend(i, ad.mainP, -1f, true);
                            // The speaker's inside trust toward the target drops only when the
                            // claim matches the speaker's inner role.
                            if (Data.gd.chara[ad.mainP].i_yaku == (Setting.Yakuwari)ad.type) {
                                Data.gd.ChangeInsideTrust(ad.mainP, i, -1f);
                            }
                            // Targets whose inner role is at most 5 also lose inside trust in the
                            // speaker.
                            if ((int)Data.gd.chara[i].i_yaku <= 5) {
                                Data.gd.ChangeInsideTrust(i, ad.mainP, -1f);
                            }
                            GameData.character character = Data.gd.chara[i];
                            // Each target records that the speaker is not the claimed role in its
                            // public table. Unless the target is Jinro, it records this in its
                            // inner table as well, and the copy is written back.
                            Jinro.IsNotY((Setting.Yakuwari)ad.type, ad.mainP, ref character.p_knowTable);
                            if (Data.gd.chara[i].i_yaku != Setting.Yakuwari.y_Jinro) {
                                Jinro.IsNotY((Setting.Yakuwari)ad.type, ad.mainP, ref character.i_knowTable);
                            }
                            Data.gd.chara[i] = character;
                        }
                    }
                }
                // The log byte packs the speaker's public role into the high four bits and the
                // speaker index into the low four. For example, role 2 and index 5 give 0x25, so
                // both values must stay below 16.
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 2, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), (byte)ad.type, 15);
            }

            /// <summary>
            /// Resets the clip animation once the counterclaim scene ends.
            /// </summary>
            internal void EndCounterCo(ref GameData.scenarioData sd, ref GameData.actionData ad) {
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Picks someone to ask others to claim role 1, 2 or 4, using a weighted random draw.
            /// On a pick, ad.mainP, ad.type and ad.power (the total weight) are set. With no
            /// candidate, power is 0 if the player's bit survived, otherwise -1.
            /// </summary>
            internal void SelectCoRequest(ref GameData.scenarioData sd, ref GameData.actionData ad) {
                // Roles 1, 2 and 4 are the only requestable roles. If none of them can currently
                // be claimed, ad is left untouched.
                bool flag = Data.gd.canCoByYaku[1];
                bool flag2 = Data.gd.canCoByYaku[2];
                bool flag3 = Data.gd.canCoByYaku[4];
                if (!flag && !flag2 && !flag3) {
                    return;
                }
                // Candidates start from peopleFlg[0], minus anyone in peopleFlg[6] or
                // peopleFlg[9].
                ad.canPlayUser = (ushort)((int)Data.gd.peopleFlg[0] & ~(int)Data.gd.peopleFlg[6] & ~(int)Data.gd.peopleFlg[9]);
                // Applies in auto mode when index 0 has id 0. The player's bit is dropped if the
                // only open request is for the role the player actually holds, or if the player
                // lacks sk_Charisma_Nanoridero.
                if ((ad.canPlayUser & 1) > 0 && Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0) {
                    if (flag && Data.gd.chara[0].i_yaku == Setting.Yakuwari.y_Uranai) {
                        if (!flag2 && !flag3) {
                            ad.canPlayUser = (ushort)(ad.canPlayUser & ~1);
                        }
                    } else if (flag2 && Data.gd.chara[0].i_yaku == Setting.Yakuwari.y_Reibai) {
                        if (!flag && !flag3) {
                            ad.canPlayUser = (ushort)(ad.canPlayUser & ~1);
                        }
                    } else if (flag3 && Data.gd.chara[0].i_yaku == Setting.Yakuwari.y_Lover && !flag && !flag2) {
                        ad.canPlayUser = (ushort)(ad.canPlayUser & ~1);
                    }
                    if (!Jinro.HaveSkill(0, Setting.SkillList.sk_Charisma_Nanoridero)) {
                        ad.canPlayUser = (ushort)(ad.canPlayUser & ~1);
                    }
                }
                // Bits 1, 2 and 4 of sce_flg, set by DoCoRequest, block a second request for the
                // same role.
                if (flag && (Data.gd.baseData.sce_flg & 1UL) > 0UL) {
                    flag = false;
                }
                if (flag2 && (Data.gd.baseData.sce_flg & 2UL) > 0UL) {
                    flag2 = false;
                }
                if (flag3 && (Data.gd.baseData.sce_flg & 4UL) > 0UL) {
                    flag3 = false;
                }
                List<ScenarioContents.SelPlayerData> list = new List<ScenarioContents.SelPlayerData>();
                int num = 0;
                float num2 = 0f;
                float num3 = 0f;
                // Both loops start at autoMode, so with autoMode above 0, index 0 is never a
                // weighted candidate and keeps only its canPlayUser bit. Candidates without the
                // charisma skill lose their bit here, and num3 counts the rest.
                for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++) {
                    if ((ad.canPlayUser >> i & 1) > 0 && Jinro.HaveSkill(i, Setting.SkillList.sk_Charisma_Nanoridero)) {
                        num3 += 1f;
                    } else {
                        ad.canPlayUser &= (ushort)(~(1 << i));
                    }
                }
                // With more than eight candidates, num3 becomes the pass threshold 8/count; for
                // example, 10 candidates give 0.8. With eight or fewer, num3 stays at the count,
                // which is at least 1.
                if (num3 > 8f) {
                    num3 = 8f / num3;
                }
                for (int j = Data.gd.baseData.autoMode; j < Data.gd.baseData.totalNum; j++) {
                    if ((ad.canPlayUser >> j & 1) > 0 && Util.GetRandF() < num3) {
                        // Base desire mixes the Social, Playful and Logic attributes minus
                        // GetYokushi. The same num4 is reused by all three role checks, so scaling
                        // applied for role 1 carries into the checks for roles 2 and 4.
                        float num4 = Data.gd.GetAttr(j, Setting.E_att.at_Social, false) * 0.3f + Data.gd.GetAttr(j, Setting.E_att.at_Playful, true) * 0.5f + Data.gd.GetAttr(j, Setting.E_att.at_Logic, false) * 0.2f - Jinro.GetYokushi(j, 0.25f);
                        if (num4 > 0f) {
                            if (flag && Data.gd.chara[j].i_yaku != Setting.Yakuwari.y_Uranai) {
                                // When yakuAlivableNum[3] is zero or less, desire is multiplied by
                                // a factor growing with the day and then offset. For example, day
                                // 3 and num4 0.5 give 0.5*1.8-0.3 = 0.6, so the weight is 120.
                                if (Data.gd.yakuAlivableNum[3] <= 0) {
                                    float num5 = 1f + (Data.gd.baseData.day - 1) * 0.4f;
                                    num4 *= num5;
                                    num4 -= 0.3f;
                                }
                                if (num4 > 0f) {
                                    float num6 = num4 * 200f;
                                    ScenarioContents.SelPlayerData item = default(ScenarioContents.SelPlayerData);
                                    item.Initialize(j, -1, num6, 1);
                                    list.Add(item);
                                    num2 += num6;
                                }
                            }
                            if (flag2 && Data.gd.chara[j].i_yaku != Setting.Yakuwari.y_Reibai) {
                                if (Data.gd.yakuAlivableNum[3] <= 0) {
                                    float num7 = 1f + (Data.gd.baseData.day - 1) * 0.3f;
                                    num4 *= num7;
                                    num4 -= 0.2f;
                                }
                                if (num4 > 0f) {
                                    // Role 2 weight rises with the day: the multiplier is 50 on
                                    // day 1 and 250 on day 3.
                                    float num8 = num4 * (float)(50 + 100 * (Data.gd.baseData.day - 1));
                                    ScenarioContents.SelPlayerData item2 = default(ScenarioContents.SelPlayerData);
                                    item2.Initialize(j, -1, num8, 2);
                                    list.Add(item2);
                                    num2 += num8;
                                }
                            }
                            // Role 4 uses the smallest day growth and offset but the largest base
                            // multiplier, 300.
                            if (flag3 && Data.gd.chara[j].i_yaku != Setting.Yakuwari.y_Lover) {
                                if (Data.gd.yakuAlivableNum[3] <= 0) {
                                    float num9 = 1f + (Data.gd.baseData.day - 1) * 0.25f;
                                    num4 *= num9;
                                    num4 -= 0.1f;
                                }
                                if (num4 > 0f) {
                                    float num10 = num4 * 300f;
                                    if (num10 > 0f) {
                                        ScenarioContents.SelPlayerData item3 = default(ScenarioContents.SelPlayerData);
                                        item3.Initialize(j, -1, num10, 4);
                                        list.Add(item3);
                                        num2 += num10;
                                    }
                                }
                            }
                        }
                    }
                }
                // With no candidate, power is 0 if the player may still act and -1 otherwise, so
                // callers can tell the two apart.
                if (list.Count == 0) {
                    if ((ad.canPlayUser & 1) > 0) {
                        ad.power = 0f;
                        return;
                    }
                    ad.power = -1f;
                    return;
                } else {
                    // Roulette pick: a roll scaled to the total weight is walked down the list.
                    // For example, weights 100 and 300 with roll 250 skip the first (250-100 =
                    // 150) and pick the second. If no entry is reached, num keeps 0 and the first
                    // entry is used.
                    float num11 = Util.GetRandF() * num2;
                    for (int k = 0; k < list.Count; k++) {
                        if (num11 < list[k].power) {
                            num = k;
                            break;
                        }
                        num11 -= list[k].power;
                    }
                    ad.power = num2;
                    ad.mainP = list[num].main;
                    ad.type = list[num].type;
                    return;
                }
            }

            /// <summary>
            /// Carries out a claim request. It marks the speaker in peopleFlg[6], sets the sce_flg
            /// bit for the role so it cannot be requested again, rates the request and shows the
            /// speaker's request line.
            /// </summary>
            internal void DoCoRequest(ref GameData.scenarioData sd, ref GameData.actionData ad) {
                GameData gd = Data.gd;
                gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
                if (ad.type == 1) {
                    Data.gd.baseData.sce_flg |= 1UL;
                } else if (ad.type == 2) {
                    Data.gd.baseData.sce_flg |= 2UL;
                } else if (ad.type == 4) {
                    Data.gd.baseData.sce_flg |= 4UL;
                }
                // Request strength is the speaker's Charisma minus a random amount scaled by 0.2.
                ad.power = Data.gd.GetAbil(ad.mainP, Setting.E_abil.ab_Charisma, false) - Util.GetRandF() * 0.2f;
                int backgroud = 0;
                // Template t_co_req[0] with {0} replaced by the role name. An optional numeric
                // second field picks the background.
                List<string> list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_co_req[0], new char[]
                {
                    '|'
                });
                string text = list[0];
                Util.Replace(ref text, "{0}", Setting.YakushokuName[ad.type]);
                list[0] = text;
                if (list.Count == 2) {
                    backgroud = int.Parse(list[1]);
                }
                // A request raises the speaker's hate by 0.25, compared with 0.2 for a claim.
                Data.gd.GainHate(ad.mainP, 0.25f);
                Data.sp.SetFadeScreen(new List<uint> { 0, 20 }, 30u, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20u, -1);
                if (ad.mainP == 0) {
                    Data.sp.SetNormalClipAnim(-1);
                } else {
                    Data.sp.ShowChara(ad.mainP, backgroud, Data.gd.GetNextPos(), 20u, false);
                    Data.sp.SetNormalClipAnim(Data.gd.pos);
                }
                Data.sp.WaitClipAnim(new List<uint>
                {
                    0,
                    20
                }, true);
                Data.sp.WaitFade(new List<uint>
                {
                    30
                }, true, true);
                Data.sp.SetInterface(50u, ad.mainP, -1, true, true);
                Data.sp.SetText(list[0], false, 50u, "test");
            }

            /// <summary>
            /// Logs the request with the same packed role-and-speaker byte that FinishCounterCo
            /// uses.
            /// </summary>
            internal void FinishCoRequest(ref GameData.scenarioData sd, ref GameData.actionData ad) {
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 2, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), (byte)ad.type, 15);
            }

            /// <summary>
            /// Resets the clip animation once the request scene ends.
            /// </summary>
            internal void EndCoRequest(ref GameData.scenarioData sd, ref GameData.actionData ad) {
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Picks who answers the finished action by claiming its role, taking type and power
            /// from actionsDid[doFinishNum]. Candidates must be publicly Murabito and either hold
            /// the role or, for roles other than 4, hold an inner role above 5. Results use the
            /// same roulette and power codes as SelectCoRequest.
            /// </summary>
            internal void SelectCo(ref GameData.scenarioData sd, ref GameData.actionData ad) {
                ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
                float power = Data.gd.actionsDid[Data.gd.doFinishNum].power;
                ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[9] & ~Data.gd.peopleFlg[6]);
                // The player's bit survives only in one case. Auto mode must be on, index 0 must
                // have id 0 and still be publicly Murabito, and sce_flg bit 128 must be clear. The
                // player must also hold the role, or hold an inner role above 5 while the type is
                // not 4.
                if ((ad.canPlayUser & 1) <= 0 || Data.gd.chara[0].id != 0 || Data.gd.baseData.autoMode <= 0 || Data.gd.chara[0].p_yaku != Setting.Yakuwari.y_Murabito || (Data.gd.baseData.sce_flg & 128UL) != 0UL || ((int)Data.gd.chara[0].i_yaku != ad.type && ((int)Data.gd.chara[0].i_yaku <= 5 || ad.type == 4))) {
                    ad.canPlayUser = (ushort)(ad.canPlayUser & ~1);
                    // For role 4 with fewer than two of that role alive, the method stops here
                    // without setting ad.power.
                    if (ad.type == 4 && Data.gd.yakuAliveNum[4] < 2) {
                        return;
                    }
                }
                List<ScenarioContents.SelPlayerData> list = new List<ScenarioContents.SelPlayerData>();
                int num = 0;
                float num2 = 0f;
                for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++) {
                    float num3 = 0f;
                    if ((ad.canPlayUser >> i & 1) > 0 && Data.gd.chara[i].p_yaku == Setting.Yakuwari.y_Murabito) {
                        // True holders start from GetRate. They are adjusted by GetYokushi, a
                        // random term scaled by 0.3 and the answered action's power.
                        if (Data.gd.chara[i].i_yaku == (Setting.Yakuwari)ad.type) {
                            float? yasu = null;
                            num3 = Jinro.GetRate(i, Data.gd.rateTbl, Data.gd.chara[i].i_yaku, ref yasu);
                            if (num3 > 0f) {
                                num3 += -Jinro.GetYokushi(i, 0.1f) + Util.GetRandF() * 0.3f + power;
                                if (Data.gd.baseData.day > 1) {
                                    // Each history entry from earlier days with bit 16 set adds
                                    // 0.5.
                                    for (int j = 1; j < Data.gd.baseData.day; j++) {
                                        for (int k = 0; k < Data.gd.chara[i].yaku_rireki[j - 1].Count; k++) {
                                            if ((Data.gd.chara[i].yaku_rireki[j - 1][k] & 16) > 0) {
                                                num3 += 0.5f;
                                            }
                                        }
                                    }
                                }
                                if (num3 > 0f) {
                                    // Same day-based boost and offset as SelectCoRequest, using
                                    // per-role values from Setting.CoStopWithoutKrate and
                                    // CoStopWithoutKmax.
                                    if (Data.gd.yakuAlivableNum[3] <= 0) {
                                        float num4 = 1f + (Data.gd.baseData.day - 1) * Setting.CoStopWithoutKrate[ad.type];
                                        num3 *= num4;
                                        num3 -= Setting.CoStopWithoutKmax[ad.type];
                                    }
                                    if (num3 > 0f) {
                                        // The final weight is scaled by 220 and a mix of the
                                        // Social, Desire and Neat attributes.
                                        num3 = num3 * 220f * (Data.gd.GetAttr(i, Setting.E_att.at_Social, false) * 0.3f + Data.gd.GetAttr(i, Setting.E_att.at_Desire, true) * 0.4f + Data.gd.GetAttr(i, Setting.E_att.at_Neat, false) * 0.3f);
                                        ScenarioContents.SelPlayerData item = default(ScenarioContents.SelPlayerData);
                                        item.Initialize(i, -1, num3, ad.type);
                                        list.Add(item);
                                        num2 += num3;
                                    }
                                }
                            }
                        } else if ((int)Data.gd.chara[i].i_yaku > 5 && ad.type != 4) {
                            // False claims are blocked if anyone has already claimed this role or
                            // if scenarioFlg bit 4 is set. For a Jinro, they are also blocked if
                            // another Jinro already publicly claims the role. num5 counts Jinro
                            // holding any non-Murabito public role.
                            bool flag = true;
                            int num5 = 0;
                            if (Data.gd.yakuCONum[ad.type] > 0) {
                                flag = false;
                            } else if ((Data.gd.chara[i].scenarioFlg & 4) > 0) {
                                flag = false;
                            } else if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Jinro) {
                                for (int l = 0; l < Data.gd.baseData.totalNum; l++) {
                                    if (Data.gd.chara[l].i_yaku == Setting.Yakuwari.y_Jinro) {
                                        if (Data.gd.chara[l].p_yaku == (Setting.Yakuwari)ad.type) {
                                            flag = false;
                                            break;
                                        }
                                        if (Data.gd.chara[l].p_yaku != Setting.Yakuwari.y_Murabito) {
                                            num5++;
                                        }
                                    }
                                }
                            }
                            // With sce_flg bit 268435456 set: if the characters with id 5 or 10
                            // hold this role inwardly, only those two may claim it falsely.
                            // Otherwise both are barred from claiming it.
                            if ((Data.gd.baseData.sce_flg & 268435456UL) > 0UL) {
                                if ((int)Data.gd.chara[Data.gd.personFromId[5]].i_yaku == ad.type || (int)Data.gd.chara[Data.gd.personFromId[10]].i_yaku == ad.type) {
                                    if (Data.gd.chara[i].id != 5 && Data.gd.chara[i].id != 10) {
                                        flag = false;
                                    }
                                } else if (Data.gd.chara[i].id == 5 || Data.gd.chara[i].id == 10) {
                                    flag = false;
                                }
                            }
                            if (flag) {
                                float? yasu2 = null;
                                num3 = Jinro.GetRate(i, Data.gd.rateTbl, (Setting.Yakuwari)ad.type, ref yasu2);
                                if (num3 > 0f) {
                                    num3 += -Jinro.GetYokushi(i, 0.1f) + power;
                                    // Role-specific tuning: Kyojin gets a fixed 0.15 plus a random
                                    // term and loses by Neat and Desire. Fox and Jinro get only
                                    // the random term, with smaller attribute penalties.
                                    if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Kyojin) {
                                        num3 += 0.15f + Util.GetRandF() * 0.35f;
                                        num3 -= 0.15f * (Data.gd.GetAttr(i, Setting.E_att.at_Neat, true) * 0.5f + Data.gd.GetAttr(i, Setting.E_att.at_Desire, false) * 0.5f);
                                    } else if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Fox) {
                                        num3 += Util.GetRandF() * 0.35f;
                                        num3 -= 0.1f * (Data.gd.GetAttr(i, Setting.E_att.at_Playful, true) * 0.4f + Data.gd.GetAttr(i, Setting.E_att.at_Desire, false) * 0.6f);
                                    } else if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Jinro) {
                                        num3 += Util.GetRandF() * 0.35f;
                                        num3 -= 0.1f * (Data.gd.GetAttr(i, Setting.E_att.at_Social, true) * 0.5f + Data.gd.GetAttr(i, Setting.E_att.at_Desire, false) * 0.5f);
                                        // Jinro lose more the more of their team has claimed; for
                                        // example, 1 of 2 Jinro gives 0.2. If all but one of the
                                        // living Jinro have claimed, a further penalty applies,
                                        // which is smaller when at most four characters are alive.
                                        num3 -= (float)num5 / (float)Data.gd.baseData.yakuNum[7] * 0.4f;
                                        if (num5 >= Data.gd.yakuAliveNum[7] - 1) {
                                            if (Data.gd.aliveNum <= 4) {
                                                num3 -= 0.1f + Data.gd.GetAttr(i, Setting.E_att.at_Playful, true) * 0.1f;
                                            } else {
                                                num3 -= 0.3f + Data.gd.GetAttr(i, Setting.E_att.at_Logic, false) * 0.5f;
                                            }
                                        }
                                    }
                                    if (Data.gd.yakuAlivableNum[3] <= 0) {
                                        float num6 = 1f + (Data.gd.baseData.day - 1) * Setting.CoStopWithoutKrate[ad.type];
                                        num3 *= num6;
                                        num3 -= Setting.CoStopWithoutKmax[ad.type];
                                    }
                                    if (num3 > 0f) {
                                        // False-claim weight is scaled by 220 and Courage.
                                        num3 = num3 * 220f * Data.gd.GetAttr(i, Setting.E_att.at_Courage, false);
                                        ScenarioContents.SelPlayerData item2 = default(ScenarioContents.SelPlayerData);
                                        item2.Initialize(i, -1, num3, ad.type);
                                        list.Add(item2);
                                        num2 += num3;
                                    }
                                }
                            }
                        }
                    }
                }
                if (list.Count == 0) {
                    if ((ad.canPlayUser & 1) > 0) {
                        ad.power = 0f;
                        return;
                    }
                    ad.power = -1f;
                    return;
                } else {
                    float num7 = Util.GetRandF() * num2;
                    for (int m = 0; m < list.Count; m++) {
                        if (num7 < list[m].power) {
                            num = m;
                            break;
                        }
                        num7 -= list[m].power;
                    }
                    ad.power = num2;
                    ad.mainP = list[num].main;
                    ad.type = list[num].type;
                    return;
                }
            }

            /// <summary>
            /// Applies the chosen claim. It rewrites the speaker's public knowledge and role, gets
            /// targets from MakeFakeRireki, chooses a plain or a naming line, stages it and sets
            /// flushDoFinish.
            /// </summary>
            internal void DoCo(ref GameData.scenarioData sd, ref GameData.actionData ad) {
                GameData.character character = Data.gd.chara[ad.mainP];
                Jinro.ClearTable(ref character.p_knowTable);
                Jinro.IsY((Setting.Yakuwari)ad.type, ad.mainP, ref character.p_knowTable);
                for (int i = 1; i <= 5; i++) {
                    if (i != ad.type) {
                        Jinro.IsNotY((Setting.Yakuwari)i, ad.mainP, ref Data.gd.knowTable);
                    }
                }
                // Here the public role is stored before MakeFakeRireki runs, whereas DoCounterCo
                // stores it afterwards.
                character.p_yaku = (Setting.Yakuwari)ad.type;
                Data.gd.chara[ad.mainP] = character;
                Jinro.MakeYakuAliveNum(ref Data.gd);
                ushort num = 0;
                if (ad.mainP != 0 || Data.gd.chara[0].id != 0 || (int)Data.gd.chara[ad.mainP].i_yaku << 2 != 0) {
                    num = Jinro.MakeFakeRireki(ad.mainP, (Setting.Yakuwari)ad.type, ref Data.gd);
                }
                ad.ctuizuiP = num;
                // For role 1 the mask of named people is narrowed to peopleFlg[0]. ad.ctuizuiP
                // keeps the unnarrowed mask.
                if (ad.type == 1) {
                    num &= Data.gd.peopleFlg[0];
                }
                GameData gd = Data.gd;
                gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
                Data.gd.makeRate = true;
                int backgroud = 0;
                List<string> list = new List<string>();
                Data.sp.FadeBgmInScript(0f, 1f, 2f, false, -1);
                // If nobody is named or the role is above 2, the plain t_co line plays with
                // se_jin_01. Otherwise t_co_find names the people, joined by base text (4, 70),
                // and plays se_jin_04.
                if (num == 0 || ad.type > 2) {
                    Data.sp.PlaySeInScript("se_jin_01", 1f);
                    list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_co[ad.type], new char[]
                    {
                        '|'
                    });
                    string text = list[0];
                    Util.Replace(ref text, "{0}", Setting.YakushokuName[ad.type]);
                    list[0] = text;
                } else {
                    Data.sp.PlaySeInScript("se_jin_04", 1f);
                    list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_co_find[ad.type], new char[]
                    {
                        '|'
                    });
                    string text2 = list[0];
                    Util.Replace(ref text2, "{0}", Setting.YakushokuName[ad.type]);
                    Util.Replace(ref text2, "{1}", Data.gd.GetNameList(ad.mainP, (uint)num, Data.sp.m_rs.GetScenarioBaseText(4, 70, -1)));
                    list[0] = text2;
                }
                if (list.Count == 2) {
                    backgroud = int.Parse(list[1]);
                }
                Data.gd.GainHate(ad.mainP, 0.2f);
                if (Data.gd.chara[ad.mainP].i_yaku != Data.gd.chara[ad.mainP].p_yaku) {
                    Data.gd.isLie = 0.2f;
                }
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0,
                    20
                }, 30u, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20u, -1);
                if (ad.mainP == 0) {
                    Data.sp.SetNormalClipAnim(-1);
                } else {
                    Data.sp.ShowChara(ad.mainP, backgroud, Data.gd.GetNextPos(), 20u, false);
                    Data.sp.SetNormalClipAnim(Data.gd.pos);
                }
                Data.sp.WaitClipAnim(new List<uint>
                {
                    0,
                    20
                }, true);
                Data.sp.WaitFade(new List<uint>
                {
                    30
                }, true, true);
                Data.sp.SetInterface(50u, ad.mainP, -1, true, true);
                Data.sp.SetText(list[0], false, 50u, "test");
                // Set last, after the line has been queued with SetText.
                Data.gd.flushDoFinish = true;
            }
        }

    }
}
