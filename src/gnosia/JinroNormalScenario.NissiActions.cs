/*
 * Groups the state changes, answer selection and staging for five reactive actions. Each has Do,
 * Set and Move methods, and all but the reply also have a Scene method; every method takes the
 * scenario and action records by reference. Each Move reads the action just finished (actionsDid
 * at doFinishNum) and returns early when that action does not qualify; otherwise it picks an
 * answering character by weighted random draw and reports the result through ad.power, ad.mainP
 * and ad.targetP. A Scene marks the answerer in peopleFlg[6], stores them as the finished action's
 * counterP and shows their line, while Do registers the action through RegNissiData and changes
 * trust. All state is shared through Data.gd and Data.sp, and groups of characters are held as
 * bitmasks in peopleFlg, with bit i standing for character i.
 */
using coreSystem;
using setting;
using System;
using System.Collections.Generic;
using util;

namespace gnosia
{
    public partial class JinroNormalScenario : ScenarioContents
    {
        private sealed partial class NissiActions
        {
            /// <summary>
            /// Registers the action and, unless a counter actor is stored, applies its consequences
            /// to every flagged character and to the shared knowledge table.
            /// </summary>
            internal void NissiSecretDo(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // The fourth argument packs the actor's role into the high four bits and the
                // actor's index into the low four, so role 3 and actor 5 give 0x35. The last
                // argument packs type and target the same way. Both packings only hold while each
                // part stays below 16.
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), 255, (byte)(ad.type << 4 | ad.targetP));
                // A non-negative counterP skips every effect below except the music update. The
                // Scene methods here store such a value on the finished action.
                if (ad.counterP < 0)
                {
                    // Observers are the characters whose bit is set in peopleFlg[0]; the target is
                    // never its own observer.
                    uint num = Data.gd.peopleFlg[0];
                    for (int i = 0; i < Data.gd.baseData.totalNum; i++)
                    {
                        if ((num & (uint)(1 << i)) > 0U && i != ad.targetP)
                        {
                            // Each observer loses 1 inside and persona trust in the target and
                            // gains 0.15 inside trust in the actor. For types 2, 3 and 4 it also
                            // writes the matching role into its own knowledge entry for the
                            // target.
                            Data.gd.ChangeInsideTrust(i, ad.targetP, -1f);
                            Data.gd.ChangePersonaTrust(i, ad.targetP, -1f, 0f, 0f, true);
                            Data.gd.ChangeInsideTrust(i, ad.mainP, 0.15f);
                            if (ad.type == 2)
                            {
                                Data.gd.chara[i].knowledge[ad.targetP] = setting.Setting.Yakuwari.y_Jinro;
                            }
                            else if (ad.type == 3)
                            {
                                Data.gd.chara[i].knowledge[ad.targetP] = setting.Setting.Yakuwari.y_Kyojin;
                            }
                            else if (ad.type == 4)
                            {
                                Data.gd.chara[i].knowledge[ad.targetP] = setting.Setting.Yakuwari.y_Fox;
                            }
                        }
                    }
                    // Setting the target's bit in peopleFlg[9] removes that character from
                    // canPlayUser in every Move method that builds it from peopleFlg. It is also
                    // the bit that NissiExposedMove requires on its target.
                    Data.gd.peopleFlg[9] = (ushort)(Data.gd.peopleFlg[9] | 1 << ad.targetP);
                    Data.gd.ChangeFriend(ad.targetP, ad.mainP, -1f, false);
                    // knowTable receives the same facts. Types 2 to 4 fix a specific role. Type 3
                    // also sets the target's bit in peopleFlg[8], which NissiPollutionMove checks
                    // for type 1. Any other type marks the target with IsBlack, and type 6 adds
                    // IsNotY for y_Jinro.
                    if (ad.type == 2)
                    {
                        Jinro.IsY(setting.Setting.Yakuwari.y_Jinro, ad.targetP, ref Data.gd.knowTable);
                    }
                    else if (ad.type == 3)
                    {
                        Jinro.IsY(Setting.Yakuwari.y_Kyojin, ad.targetP, ref Data.gd.knowTable);
                        Data.gd.peopleFlg[8] = (ushort)(Data.gd.peopleFlg[8] | 1 << ad.targetP);
                    }
                    else if (ad.type == 4)
                    {
                        Jinro.IsY(setting.Setting.Yakuwari.y_Fox, ad.targetP, ref Data.gd.knowTable);
                    }
                    else
                    {
                        Jinro.IsBlack(ad.targetP, ref Data.gd.knowTable);
                        if (ad.type == 6)
                        {
                            Jinro.IsNotY(setting.Setting.Yakuwari.y_Jinro, ad.targetP, ref Data.gd.knowTable);
                        }
                    }
                    // makeRate is raised only on this branch, that is, only when knowTable was
                    // changed.
                    Data.gd.makeRate = true;
                }
                // Runs whether or not the effects above were applied.
                Data.sp.ChangeBgmWithTrust();
            }

            /// <summary>
            /// Only resets the clip animation with -1, the value the Scene methods use when
            /// character 0 is the actor.
            /// </summary>
            internal void NissiSecretSet(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Decides whether the finished action can be answered and, if it can, who answers.
            /// targetP and type are copied from the finished action before any check, so they
            /// change even on an early return, while an early return leaves ad.power as it was.
            /// After selection, ad.power is -1 when nobody qualifies, 0 when only character 0
            /// remains, and otherwise the total weight of all candidates.
            /// </summary>
            internal void NissiSecretMove(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                int mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
                ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
                ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
                // A type 0 action can be answered only while the target's rate is below 1.
                if (ad.type == 0 && Data.gd.rate[ad.targetP] >= 1f)
                {
                    return;
                }
                float? rateResult = null;
                // Both GetRate calls share rateResult by reference. Selection goes on if either
                // the y_Jinro or the y_Fox rate for the target is positive.
                if (Jinro.GetRate(ad.targetP, Data.gd.rateTbl, setting.Setting.Yakuwari.y_Jinro, ref rateResult) <= 0f && Jinro.GetRate(ad.targetP, Data.gd.rateTbl, setting.Setting.Yakuwari.y_Fox, ref rateResult) <= 0f)
                {
                    return;
                }
                // Candidates are the characters in peopleFlg[0], minus those who already answered
                // (peopleFlg[6], set by the Scene methods), minus those in peopleFlg[9].
                ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6]);
                ad.canPlayUser = (ushort)(ad.canPlayUser & ~Data.gd.peopleFlg[9]);
                // Bit 0 survives only if character 0 has id 0, autoMode is positive and character
                // 0's logic ability is at least 0.1. Masking with -2, which has every bit set
                // except the lowest, clears it.
                if ((ad.canPlayUser & 1) == 0 || Data.gd.chara[0].id != 0 || Data.gd.baseData.autoMode <= 0 || !(Data.gd.GetAbil(0, setting.Setting.E_abil.ab_Logic, false) >= 0.1f))
                {
                    ad.canPlayUser = (ushort)(ad.canPlayUser & -2);
                }
                List<ScenarioContents.SelPlayerData> list = new List<ScenarioContents.SelPlayerData>();
                int index = 0;
                float power = 0f;
                // Character 0 never enters the weighted list. When autoMode is positive the loop
                // starts above it, and otherwise its bit was already cleared. Its only route is
                // the zero-power case after the loop.
                for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
                {
                    if ((ad.canPlayUser >> i & 1) > 0 && i != ad.targetP)
                    {
                        // The weight is logic ability times 3 minus GetYokushi, floored at 0.01,
                        // then multiplied by 200 and by a 0.5/0.3/0.2 blend of the Logic, Social
                        // and Playful attributes. Example: ability 0.5 and GetYokushi 0.5 give
                        // 1.0, and attributes 0.6, 0.5 and 0.4 blend to 0.53, so the weight is 1.0
                        // × 200 × 0.53 = 106.
                        float num = Data.gd.GetAbil(i, setting.Setting.E_abil.ab_Logic, false) * 3f - Jinro.GetYokushi(i, 0f);
                        if (num <= 0f)
                        {
                            num = 0.01f;
                        }
                        if (num > 0f)
                        {
                            num = num * 200f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, false) * 0.5f + Data.gd.GetAttr(i, Setting.E_att.at_Social, false) * 0.3f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful, true) * 0.2f);
                            ScenarioContents.SelPlayerData item = default(ScenarioContents.SelPlayerData);
                            item.Initialize(i, mainP, num, 0);
                            list.Add(item);
                            power += num;
                        }
                    }
                }
                // With no weighted candidate, power 0 reports that character 0 may still answer,
                // and -1 that nobody can.
                if (list.Count == 0)
                {
                    if ((ad.canPlayUser & 1) > 0)
                    {
                        ad.power = 0f;
                        return;
                    }
                    ad.power = -1f;
                    return;
                }
                else
                {
                    // Roulette draw: a point scaled to the total weight walks the list,
                    // subtracting each weight until it falls inside one. With weights 106, 50 and
                    // 44 and a draw of 0.6, the point is 120; it passes 106, leaving 14, and lands
                    // on the second entry. If no entry is hit, index keeps 0.
                    float num2 = Util.GetRandF() * power;
                    for (int j = 0; j < list.Count; j++)
                    {
                        if (num2 < list[j].power)
                        {
                            index = j;
                            break;
                        }
                        num2 -= list[j].power;
                    }
                    // ad.power receives the total weight, not the chosen entry's weight. The
                    // chosen entry's main and tgt become the answering pair.
                    ad.power = power;
                    ad.mainP = list[index].main;
                    ad.targetP = list[index].tgt;
                }
            }

            /// <summary>
            /// Stages the answer. It flags the actor in peopleFlg[6], so Move methods that subtract
            /// that mask skip them, records them as counterP, and shows their line with the
            /// target's name filled in.
            /// </summary>
            internal void NissiSecretScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
                // The entry is read into a local, changed and stored back, so the new counterP
                // reaches actionsDid itself.
                GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
                actionData.counterP = ad.mainP;
                Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
                int num = 0;
                // Both arms of the conditional pick entry 0 of t_hosho_miss. The entry is split on
                // '|'. The first part is the text, with "{0}" replaced by the target's name. A
                // second part, if present, is parsed as an integer for ShowChara, and any other
                // part count leaves that value at 0. int.Parse throws on a non-numeric second
                // part.
                List<string> list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_hosho_miss[(ad.type >= 0) ? 0 : 0], new char[]
                {
                    '|'
                });
                string inStr = list[0];
                Util.Replace(ref inStr, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
                list[0] = inStr;
                if (list.Count == 2)
                {
                    num = int.Parse(list[1]);
                }
                // The actor's hate rises twice, first by 0.1 and then by 0.3.
                Data.gd.GainHate(ad.mainP, 0.1f);
                Data.gd.GainHate(ad.mainP, 0.3f);
                // The fade, the clip-animation wait and the fade wait share channel numbers 0, 20
                // and 30, so a change to one must be matched in the others.
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0U,
                    20U
                }, 30U, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20U, -1);
                // When character 0 is the actor, the target is shown at gd.pos with clip animation
                // -1. Otherwise the actor appears at GetNextPos and the clip animation receives
                // gd.pos.
                if (ad.mainP == 0)
                {
                    Data.sp.ShowChara(ad.targetP, num, Data.gd.pos, 20U, false);
                    Data.sp.SetNormalClipAnim(-1);
                }
                else
                {
                    Data.sp.ShowChara(ad.mainP, num, Data.gd.GetNextPos(), 20U, false);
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
                // Interface and text both use channel 50, after both waits have been queued.
                Data.sp.SetInterface(50U, ad.mainP, ad.targetP, true, true);
                Data.sp.SetText(list[0], false, 50U, "test");
            }

            /// <summary>
            /// For each flagged character other than the target, lowers inside trust in the target
            /// by 0.55 and friendship by 0.5, and raises trust in the actor by 0.15. Unlike
            /// NissiSecretDo, it ignores counterP, passes 0 as the last packed byte and leaves
            /// knowTable and the music alone.
            /// </summary>
            internal void NissiPollutionDo(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), 255, 0);
                uint num = Data.gd.peopleFlg[0];
                for (int i = 0; i < Data.gd.baseData.totalNum; i++)
                {
                    if ((num & (uint)(1 << i)) > 0U && i != ad.targetP)
                    {
                        Data.gd.ChangeInsideTrust(i, ad.targetP, -0.55f);
                        Data.gd.ChangeFriend(i, ad.targetP, -0.5f, false);
                        Data.gd.ChangeInsideTrust(i, ad.mainP, 0.15f);
                    }
                }
            }

            /// <summary>
            /// Same single reset as NissiSecretSet.
            /// </summary>
            internal void NissiPollutionSet(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Uses the same candidate mask, weighting, roulette and power codes as
            /// NissiSecretMove, behind different gates. Each Move keeps its own copy of that logic,
            /// so a change must be repeated in every copy.
            /// </summary>
            internal void NissiPollutionMove(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                int mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
                ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
                ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
                // Type 0 needs the target's bit in peopleFlg[7], and type 1 needs its bit in
                // peopleFlg[8], which NissiSecretDo sets for type 3. Other types go straight to
                // selection.
                if (Data.gd.actionsDid[Data.gd.doFinishNum].type == 0 && (Data.gd.peopleFlg[7] & 1 << ad.targetP) == 0)
                {
                    return;
                }
                if (Data.gd.actionsDid[Data.gd.doFinishNum].type == 1 && (Data.gd.peopleFlg[8] & 1 << ad.targetP) == 0)
                {
                    return;
                }
                ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6]);
                ad.canPlayUser = (ushort)(ad.canPlayUser & ~Data.gd.peopleFlg[9]);
                // Character 0 keeps bit 0 under the same four conditions as in NissiSecretMove,
                // including the 0.1 logic threshold.
                if ((ad.canPlayUser & 1) == 0 || Data.gd.chara[0].id != 0 || Data.gd.baseData.autoMode <= 0 || !(Data.gd.GetAbil(0, setting.Setting.E_abil.ab_Logic, false) >= 0.1f))
                {
                    ad.canPlayUser = (ushort)(ad.canPlayUser & -2);
                }
                List<ScenarioContents.SelPlayerData> list = new List<ScenarioContents.SelPlayerData>();
                int index = 0;
                float power = 0f;
                for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
                {
                    if ((ad.canPlayUser >> i & 1) > 0 && i != ad.targetP)
                    {
                        float num = Data.gd.GetAbil(i, setting.Setting.E_abil.ab_Logic, false) * 3f - Jinro.GetYokushi(i, 0f);
                        if (num <= 0f)
                        {
                            num = 0.01f;
                        }
                        if (num > 0f)
                        {
                            num = num * 200f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, false) * 0.5f + Data.gd.GetAttr(i, Setting.E_att.at_Social, false) * 0.3f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful, true) * 0.2f);
                            ScenarioContents.SelPlayerData item = default(ScenarioContents.SelPlayerData);
                            item.Initialize(i, mainP, num, 0);
                            list.Add(item);
                            power += num;
                        }
                    }
                }
                // Same meaning as before: 0 if only character 0 may answer, -1 if nobody can.
                if (list.Count == 0)
                {
                    if ((ad.canPlayUser & 1) > 0)
                    {
                        ad.power = 0f;
                        return;
                    }
                    ad.power = -1f;
                    return;
                }
                else
                {
                    float num2 = Util.GetRandF() * power;
                    for (int j = 0; j < list.Count; j++)
                    {
                        if (num2 < list[j].power)
                        {
                            index = j;
                            break;
                        }
                        num2 -= list[j].power;
                    }
                    ad.power = power;
                    ad.mainP = list[index].main;
                    ad.targetP = list[index].tgt;
                }
            }

            /// <summary>
            /// Stages the answer exactly as NissiSecretScene does, except that the line comes from
            /// entry 1 of t_hosho_miss.
            /// </summary>
            internal void NissiPollutionScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
                GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
                actionData.counterP = ad.mainP;
                Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
                int num = 0;
                List<string> list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_hosho_miss[1], new char[]
                {
                    '|'
                });
                string inStr = list[0];
                Util.Replace(ref inStr, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
                list[0] = inStr;
                if (list.Count == 2)
                {
                    num = int.Parse(list[1]);
                }
                Data.gd.GainHate(ad.mainP, 0.1f);
                Data.gd.GainHate(ad.mainP, 0.3f);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0U,
                    20U
                }, 30U, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20U, -1);
                if (ad.mainP == 0)
                {
                    Data.sp.ShowChara(ad.targetP, num, Data.gd.pos, 20U, false);
                    Data.sp.SetNormalClipAnim(-1);
                }
                else
                {
                    Data.sp.ShowChara(ad.mainP, num, Data.gd.GetNextPos(), 20U, false);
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
                Data.sp.SetInterface(50U, ad.mainP, ad.targetP, true, true);
                Data.sp.SetText(list[0], false, 50U, "test");
            }

            /// <summary>
            /// Same loop shape as NissiPollutionDo with milder changes: -0.15 inside trust and
            /// -0.35 friendship toward the target, and +0.15 trust toward the actor.
            /// </summary>
            internal void NissiSuspiciousDo(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), 255, 0);
                uint num = Data.gd.peopleFlg[0];
                for (int i = 0; i < Data.gd.baseData.totalNum; i++)
                {
                    if ((num & (uint)(1 << i)) > 0U && i != ad.targetP)
                    {
                        Data.gd.ChangeInsideTrust(i, ad.targetP, -0.15f);
                        Data.gd.ChangeFriend(i, ad.targetP, -0.35f, false);
                        Data.gd.ChangeInsideTrust(i, ad.mainP, 0.15f);
                    }
                }
            }

            internal void NissiSuspiciousSet(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Same selection as NissiSecretMove, gated by the target's rate and by CheckHatan and
            /// CheckJinroOrElse.
            /// </summary>
            internal void NissiSuspiciousMove(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                int mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
                ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
                ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
                // A type 5 action is answerable only while CheckHatan returns false for the
                // target.
                if (ad.type == 5)
                {
                    if (Jinro.CheckHatan(ad.targetP, true))
                    {
                        return;
                    }
                }
                else
                {
                    // Type 1 needs a positive rate for the target. For types 2 to 6, when
                    // CheckJinroOrElse returns the action's own type, the target also needs a
                    // positive rate and a false CheckHatan. Other combinations pass.
                    if (ad.type == 1 && Data.gd.rate[ad.targetP] <= 0f)
                    {
                        return;
                    }
                    if (ad.type >= 2 && ad.type <= 6 && Jinro.CheckJinroOrElse(ad.targetP) == ad.type && (Data.gd.rate[ad.targetP] <= 0f || Jinro.CheckHatan(ad.targetP, true)))
                    {
                        return;
                    }
                }
                ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6]);
                ad.canPlayUser = (ushort)(ad.canPlayUser & ~Data.gd.peopleFlg[9]);
                // Unlike the Secret and Pollution moves, character 0 keeps bit 0 here without the
                // logic-ability threshold.
                if ((ad.canPlayUser & 1) == 0 || Data.gd.chara[0].id != 0 || Data.gd.baseData.autoMode <= 0)
                {
                    ad.canPlayUser = (ushort)(ad.canPlayUser & -2);
                }
                List<ScenarioContents.SelPlayerData> list = new List<ScenarioContents.SelPlayerData>();
                int index = 0;
                float power = 0f;
                for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
                {
                    if ((ad.canPlayUser >> i & 1) > 0 && i != ad.targetP)
                    {
                        float num = Data.gd.GetAbil(i, setting.Setting.E_abil.ab_Logic, false) * 3f - Jinro.GetYokushi(i, 0f);
                        if (num <= 0f)
                        {
                            num = 0.01f;
                        }
                        if (num > 0f)
                        {
                            num = num * 200f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, false) * 0.5f + Data.gd.GetAttr(i, Setting.E_att.at_Social, false) * 0.3f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful, true) * 0.2f);
                            ScenarioContents.SelPlayerData item = default(ScenarioContents.SelPlayerData);
                            item.Initialize(i, mainP, num, 0);
                            list.Add(item);
                            power += num;
                        }
                    }
                }
                // Zero or minus one power, as in the other Move methods.
                if (list.Count == 0)
                {
                    if ((ad.canPlayUser & 1) > 0)
                    {
                        ad.power = 0f;
                        return;
                    }
                    ad.power = -1f;
                    return;
                }
                else
                {
                    float num2 = Util.GetRandF() * power;
                    for (int j = 0; j < list.Count; j++)
                    {
                        if (num2 < list[j].power)
                        {
                            index = j;
                            break;
                        }
                        num2 -= list[j].power;
                    }
                    ad.power = power;
                    ad.mainP = list[index].main;
                    ad.targetP = list[index].tgt;
                }
            }

            /// <summary>
            /// Same staging as NissiSecretScene, taking the line from entry 0.
            /// </summary>
            internal void NissiSuspiciousScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
                GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
                actionData.counterP = ad.mainP;
                Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
                int num = 0;
                List<string> list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_hosho_miss[(ad.type >= 0) ? 0 : 0], new char[]
                {
                    '|'
                });
                string inStr = list[0];
                Util.Replace(ref inStr, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
                list[0] = inStr;
                if (list.Count == 2)
                {
                    num = int.Parse(list[1]);
                }
                Data.gd.GainHate(ad.mainP, 0.1f);
                Data.gd.GainHate(ad.mainP, 0.3f);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0U,
                    20U
                }, 30U, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20U, -1);
                if (ad.mainP == 0)
                {
                    Data.sp.ShowChara(ad.targetP, num, Data.gd.pos, 20U, false);
                    Data.sp.SetNormalClipAnim(-1);
                }
                else
                {
                    Data.sp.ShowChara(ad.mainP, num, Data.gd.GetNextPos(), 20U, false);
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
                Data.sp.SetInterface(50U, ad.mainP, ad.targetP, true, true);
                Data.sp.SetText(list[0], false, 50U, "test");
            }

            /// <summary>
            /// Applies the same trust and friendship changes as NissiPollutionDo.
            /// </summary>
            internal void NissiExposedDo(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), 255, 0);
                uint num = Data.gd.peopleFlg[0];
                for (int i = 0; i < Data.gd.baseData.totalNum; i++)
                {
                    if ((num & (uint)(1 << i)) > 0U && i != ad.targetP)
                    {
                        Data.gd.ChangeInsideTrust(i, ad.targetP, -0.55f);
                        Data.gd.ChangeFriend(i, ad.targetP, -0.5f, false);
                        Data.gd.ChangeInsideTrust(i, ad.mainP, 0.15f);
                    }
                }
            }

            internal void NissiExposedSet(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Same selection as NissiSuspiciousMove, with no logic threshold for character 0, but
            /// gated on the target alone.
            /// </summary>
            internal void NissiExposedMove(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                int mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
                ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
                ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
                // Only targets already in peopleFlg[9] qualify, and NissiSecretDo sets that bit.
                // The same mask is then subtracted from canPlayUser, so no character in
                // peopleFlg[9] can answer.
                if ((Data.gd.peopleFlg[9] & 1 << ad.targetP) == 0)
                {
                    return;
                }
                ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6]);
                ad.canPlayUser = (ushort)(ad.canPlayUser & ~Data.gd.peopleFlg[9]);
                if ((ad.canPlayUser & 1) == 0 || Data.gd.chara[0].id != 0 || Data.gd.baseData.autoMode <= 0)
                {
                    ad.canPlayUser = (ushort)(ad.canPlayUser & -2);
                }
                List<ScenarioContents.SelPlayerData> list = new List<ScenarioContents.SelPlayerData>();
                int index = 0;
                float power = 0f;
                for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
                {
                    if ((ad.canPlayUser >> i & 1) > 0 && i != ad.targetP)
                    {
                        float num = Data.gd.GetAbil(i, setting.Setting.E_abil.ab_Logic, false) * 3f - Jinro.GetYokushi(i, 0f);
                        if (num <= 0f)
                        {
                            num = 0.01f;
                        }
                        if (num > 0f)
                        {
                            num = num * 200f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, false) * 0.5f + Data.gd.GetAttr(i, Setting.E_att.at_Social, false) * 0.3f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful, true) * 0.2f);
                            ScenarioContents.SelPlayerData item = default(ScenarioContents.SelPlayerData);
                            item.Initialize(i, mainP, num, 0);
                            list.Add(item);
                            power += num;
                        }
                    }
                }
                // Zero or minus one power, as in the other Move methods.
                if (list.Count == 0)
                {
                    if ((ad.canPlayUser & 1) > 0)
                    {
                        ad.power = 0f;
                        return;
                    }
                    ad.power = -1f;
                    return;
                }
                else
                {
                    float num2 = Util.GetRandF() * power;
                    for (int j = 0; j < list.Count; j++)
                    {
                        if (num2 < list[j].power)
                        {
                            index = j;
                            break;
                        }
                        num2 -= list[j].power;
                    }
                    ad.power = power;
                    ad.mainP = list[index].main;
                    ad.targetP = list[index].tgt;
                }
            }

            /// <summary>
            /// Same staging as NissiPollutionScene, taking the line from entry 1.
            /// </summary>
            internal void NissiExposedScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
                GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
                actionData.counterP = ad.mainP;
                Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
                int num = 0;
                List<string> list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_hosho_miss[1], new char[]
                {
                    '|'
                });
                string inStr = list[0];
                Util.Replace(ref inStr, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
                list[0] = inStr;
                if (list.Count == 2)
                {
                    num = int.Parse(list[1]);
                }
                Data.gd.GainHate(ad.mainP, 0.1f);
                Data.gd.GainHate(ad.mainP, 0.3f);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0U,
                    20U
                }, 30U, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20U, -1);
                if (ad.mainP == 0)
                {
                    Data.sp.ShowChara(ad.targetP, num, Data.gd.pos, 20U, false);
                    Data.sp.SetNormalClipAnim(-1);
                }
                else
                {
                    Data.sp.ShowChara(ad.mainP, num, Data.gd.GetNextPos(), 20U, false);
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
                Data.sp.SetInterface(50U, ad.mainP, ad.targetP, true, true);
                Data.sp.SetText(list[0], false, 50U, "test");
            }

            /// <summary>
            /// Applies the same changes as NissiSuspiciousDo, with the replier as actor.
            /// </summary>
            internal void NissiSuspiciousReplyDo(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), 255, 0);
                uint num = Data.gd.peopleFlg[0];
                for (int i = 0; i < Data.gd.baseData.totalNum; i++)
                {
                    if ((num & (uint)(1 << i)) > 0U && i != ad.targetP)
                    {
                        Data.gd.ChangeInsideTrust(i, ad.targetP, -0.15f);
                        Data.gd.ChangeFriend(i, ad.targetP, -0.35f, false);
                        Data.gd.ChangeInsideTrust(i, ad.mainP, 0.15f);
                    }
                }
            }

            /// <summary>
            /// Same single reset as the other Set methods.
            /// </summary>
            internal void NissiSuspiciousReplySet(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Lets the target of the finished action reply to its actor, so main and target are
            /// swapped from actionsDid. No random draw takes place.
            /// </summary>
            internal void NissiSuspiciousReplyMove(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
                ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
                ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
                // The mask holds only the replier's bit, with none of the peopleFlg filters the
                // other Move methods apply.
                ad.canPlayUser = (ushort)(1 << ad.mainP);
                // If character 0 is the replier, power is 0 when its id is 0 and autoMode is
                // positive. Otherwise its bit is cleared and power is -1.
                if ((ad.canPlayUser & 1) > 0)
                {
                    if (Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0)
                    {
                        ad.power = 0f;
                        return;
                    }
                    ad.canPlayUser = (ushort)(ad.canPlayUser & -2);
                    ad.power = -1f;
                    return;
                }
                else
                {
                    // Any other replier is always allowed, with a fixed power of 1.
                    ad.power = 1f;
                }
            }
        }
    }
}
