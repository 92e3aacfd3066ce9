/*
 * Runs reactions to the recorded vote action Data.gd.actionsDid[Data.gd.doFinishNum]: a vote
 * follow-up, a defense, a counter and a counter follow-up, plus a separate pick for users of
 * sk_Logic_DontTohyo. Each Check method copies fields of that record into ad and builds a
 * candidate bit mask in ad.canPlayUser. Unless it returns early, it sets ad.power to a total
 * weight, to 0 in the autoMode case for character 0, or to -1 when nobody qualifies. Each Run
 * method adds ad.mainP to peopleFlg[6], changes hate, trust and friend values, adds to the
 * record's power fields and stores the record back, then sends a t_skill_doTohyo line to Data.sp.
 * The power3 and cpower3 fields link the steps: follow-ups lower them by 0.3, a counter raises
 * cpower3, and the Check methods read both.
 */
namespace gnosia
{
    using System.Collections.Generic;
    using coreSystem;
    using setting;
    using static setting.Setting;
    using UnityEngine;
    using util;

    public partial class JinroSkillScenario : ScenarioContents
    {
        private sealed partial class SkillSteps
        {
            /// <summary>
            /// Applies one follow-up by ad.mainP against ad.targetP. It edits a local actionData,
            /// writes it back into actionsDid, then builds the text from t_skill_doTohyo[4] and
            /// stages it through Data.sp.
            /// </summary>
            internal void RunVoteFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Setting this bit is what drops the actor from later candidate masks, since
                // CheckVoteCounter, CheckCounterFollowUp and CheckDontVote all subtract
                // peopleFlg[6].
                Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));
                GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
                // tuizuiP is a 16-bit mask of people; a mainP of 3 sets bit 8 (1 << 3).
                actionData.tuizuiP = (ushort)(Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP | (1 << ad.mainP));
                Data.gd.GainHate(ad.mainP, 0.05f);
                // Each follow-up lowers power3 by 0.3. CheckVoteDefense and CheckVoteCounter clamp
                // it at 0 and subtract half of it from their scores, so lowering it shrinks that
                // penalty.
                actionData.power3 -= 0.3f;
                // This line and the negative ChangeFriend two lines below act on the same pair,
                // and their sum is the net change. If every GetAttr call returned 0.5, this line
                // adds 0.0625 and the other subtracts 0.125, a net of -0.0625.
                Data.gd.ChangeFriend(ad.targetP, ad.mainP, 0.025f + (0.075f * ((Data.gd.GetAttr(ad.targetP, E_att.at_Social) * 0.4f) + (Data.gd.GetAttr(ad.targetP, E_att.at_Logic) * 0.6f))), false);
                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -(0.025f + (0.1f * ((Data.gd.GetAttr(ad.targetP, E_att.at_Neat, true) * 0.4f) + (Data.gd.GetAttr(ad.targetP, E_att.at_Playful, true) * 0.6f)))));
                Data.gd.ChangeFriend(ad.targetP, ad.mainP, -(0.05f + (0.15f * ((Data.gd.GetAttr(ad.targetP, E_att.at_Neat, true) * 0.4f) + (Data.gd.GetAttr(ad.targetP, E_att.at_Desire) * 0.6f)))), false);
                // The attack results are scaled by 50 and added to the record's running power and
                // power2 totals.
                actionData.power += Jinro.GetAttackLogic(ad.mainP, ad.targetP, 1f, 0.5f) * 50f;
                actionData.power2 += Jinro.GetAttackPerform(ad.mainP, ad.targetP, 1f, 0.5f) * 50f;
                // Writes the edited record back; the read of actionsDid for the {1} name below
                // comes after this store.
                Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
                int faceNum = 0;
                // The entry holds the text and, after a '|', an optional face number.
                List<string> list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_doTohyo[4], '|');
                string process_text = list[0];
                // {0} becomes the target's name and {1} the name of the record's mainP. Replace
                // works on a local string that is then put back into list[0].
                Util.Replace(ref process_text, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
                list[0] = process_text;
                process_text = list[0];
                Util.Replace(ref process_text, "{1}", Data.Chara[(int)Data.gd.chara[Data.gd.actionsDid[Data.gd.doFinishNum].mainP].id].name);
                list[0] = process_text;
                // faceNum stays 0 unless the split gives exactly two parts; int.Parse throws a
                // FormatException if the second part is not an integer.
                if (list.Count == 2)
                {
                    faceNum = int.Parse(list[1]);
                }
                Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20u, -1);
                // When the actor is character 0, pos is forced to 1, ShowChara gets the target
                // rather than the actor, and the normal clip is used.
                if (ad.mainP == 0)
                {
                    Data.gd.pos = 1;
                    Data.sp.ShowChara(ad.targetP, faceNum, Data.gd.pos, 20u, false);
                    Data.sp.SetNormalClipAnim(-1);
                }
                else
                {
                    Data.sp.ShowChara(ad.mainP, faceNum, Data.gd.GetNextPos(), 20u, false);
                    // The clip rectangles come from pos: pos 0 gives x values of 0 and -60, and
                    // pos 1 gives 180 for both (180 * 1 and -60 + 240).
                    Data.sp.SetClipAnim(new List<uint> { 0u }, new Vector4(180 * Data.gd.pos, 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
                    Data.sp.SetClipAnim(new List<uint> { 20u }, new Vector4(-60 + (240 * Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
                }
                // The waits use the same ids 0, 20 and 30 as the clip and fade calls above, and
                // SetInterface and SetText come after them.
                Data.sp.WaitClipAnim(new List<uint> { 0u, 20u }, true);
                Data.sp.WaitFade(new List<uint> { 30u }, true, true);
                Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
                Data.sp.SetText(list[0], false, 50u, "test");
            }

            internal void EndVoteFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }

            internal void AfterVoteFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Returns the clip to its normal setting after the follow-up text.
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Sets up a defense by the accused. The record's targetP becomes ad.mainP and its
            /// mainP becomes ad.targetP, so the person voted against answers the voter.
            /// </summary>
            internal void CheckVoteDefense(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
                ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
                ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
                ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
                // Only the defender can be a candidate, and only if they are not in peopleFlg[9].
                ad.canPlayUser = (ushort)((1 << ad.mainP) & ~Data.gd.peopleFlg[9]);
                int type = ad.type;
                // For type 3 the method returns with ad.power as passed in, after the other fields
                // have been copied.
                if (type == 3)
                {
                    return;
                }
                // num2 is the record's power3, clamped below at 0 and forced to 0 when the top bit
                // of actionFlg is set.
                float num2 = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
                if (num2 < 0f)
                {
                    num2 = 0f;
                }
                if ((Data.gd.actionFlg & 9223372036854775808UL) > ((ulong)0L))
                {
                    num2 = 0f;
                }
                // Bit 0 in the mask means the defender is character 0; with autoMode on, this
                // returns type 0 and power 0 without scoring.
                if (((ad.canPlayUser & 1) > 0) && (Data.gd.baseData.autoMode > 0))
                {
                    ad.type = 0;
                    ad.power = 0f;
                    return;
                }
                if (((ad.canPlayUser >> ad.mainP) & 1) > 0)
                {
                    // Example: GetAverageTrust 0.6, GetYokushi 0.3 and num2 0.2 give 0.6 - 0.3 -
                    // 0.1 = 0.2. With all three attributes at 0.5, the weights sum to 1, so power
                    // is 0.2 * 100 * 0.5 = 10.
                    float value = Jinro.GetAverageTrust(ad.targetP, ad.mainP, false, false) - Jinro.GetYokushi(ad.mainP, 0f);
                    value -= num2 * 0.5f;
                    if (value > 0f)
                    {
                        ad.power = (value * 100f) * (((Data.gd.GetAttr(ad.mainP, E_att.at_Desire) * 0.4f) + (Data.gd.GetAttr(ad.mainP, E_att.at_Courage) * 0.3f)) + (Data.gd.GetAttr(ad.mainP, E_att.at_Social) * 0.3f));
                        ad.type = 0;
                        return;
                    }
                }
                // Reached when the defender is masked out or the score is 0 or less; -1 is the
                // value every Check here uses for no candidate.
                ad.power = -1f;
            }

            /// <summary>
            /// Runs the defense. Hate grows with power3, the cover totals gain from GetCoverLogic
            /// and GetCoverPerform with -1 as the second person, and t_skill_doTohyo[5] goes to
            /// SetNormalSerifu.
            /// </summary>
            internal void RunVoteDefense(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));
                float num = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
                if (num < 0f)
                {
                    num = 0f;
                }
                if ((Data.gd.actionFlg & 9223372036854775808UL) > ((ulong)0L))
                {
                    num = 0f;
                }
                // Example: a power3 of 0.4 gives GainHate 0.14. A negative power3, or the
                // actionFlg top bit, leaves the base 0.1.
                Data.gd.GainHate(ad.mainP, 0.1f + (0.1f * num));
                GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
                actionData.cpower += Jinro.GetCoverLogic(ad.mainP, -1, 1f) * 50f;
                actionData.cpower2 += Jinro.GetCoverPerform(ad.mainP, -1, 1f) * 50f;
                Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
                List<string> list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_doTohyo[5], '|');
                string process_text = list[0];
                // Here {0} is the defender's own name and {1} is the voter's, unlike the follow-up
                // texts where {0} is the target.
                Util.Replace(ref process_text, "{0}", Data.Chara[(int)Data.gd.chara[ad.mainP].id].name);
                list[0] = process_text;
                process_text = list[0];
                Util.Replace(ref process_text, "{1}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
                list[0] = process_text;
                // Character 0 resets pos to 0 before GetNextPos is called.
                if (ad.mainP == 0)
                {
                    Data.gd.pos = 0;
                }
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, Data.gd.GetNextPos(), list, false, false, false, true);
            }

            internal void EndVoteDefense(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }

            internal void AfterVoteDefense(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Looks for one person to counter the recorded vote for its target. The local mainP is
            /// the voter.
            /// </summary>
            internal void CheckVoteCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                int mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
                ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
                ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
                ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
                // The candidates are peopleFlg[0] minus anyone in peopleFlg[6] or [9], and minus
                // the target itself.
                ad.canPlayUser = (ushort)((Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6]) & ~Data.gd.peopleFlg[9] & ~(1 << Data.gd.actionsDid[Data.gd.doFinishNum].targetP));
                // A counterP of 0 or more narrows the mask to that one bit, which leaves it empty
                // if that person was already masked out.
                if (Data.gd.actionsDid[Data.gd.doFinishNum].counterP >= 0)
                {
                    ad.canPlayUser = (ushort)(ad.canPlayUser & (1 << Data.gd.actionsDid[Data.gd.doFinishNum].counterP));
                }
                int type = ad.type;
                if (type == 3)
                {
                    return;
                }
                // Same power3 clamp as in CheckVoteDefense.
                float num2 = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
                if (num2 < 0f)
                {
                    num2 = 0f;
                }
                if ((Data.gd.actionFlg & 9223372036854775808UL) > ((ulong)0L))
                {
                    num2 = 0f;
                }
                List<SelPlayerData> list = new List<SelPlayerData>();
                int index = 0;
                float num3 = 0f;
                // The loop starts at autoMode, so when autoMode is 1, character 0 is never scored;
                // its bit only matters in the empty-list case below.
                for (int j = Data.gd.baseData.autoMode; j < Data.gd.baseData.totalNum; j++)
                {
                    // Skips any j whose buf[1] holds the target's bit. When yakuAlivableNum[8] is
                    // 0 or less, it also skips any j whose p_jinroRate for the target is 1 or
                    // more.
                    if (((((ad.canPlayUser >> j) & 1) > 0) && ((Data.gd.chara[j].buf[1] & (1 << ad.targetP)) == 0)) && ((Data.gd.yakuAlivableNum[8] > 0) || (Data.gd.chara[j].p_jinroRate[ad.targetP] < 1f)))
                    {
                        // num5 is the threshold penalty: GetYokushi plus half of num2, floored at
                        // 0.
                        float num5 = Jinro.GetYokushi(j, 0f) + (num2 * 0.5f);
                        if (num5 < 0f)
                        {
                            num5 = 0f;
                        }
                        float num6 = Data.gd.GetInsideTrust(j, ad.targetP, false);
                        float num7 = Data.gd.GetInsideTrust(j, mainP, false);
                        float attr = Data.gd.GetAttr(j, E_att.at_Logic);
                        // The first score is friend toward the target minus friend toward the
                        // voter, weighted by Neat, plus trust toward the target minus trust toward
                        // the voter. Each trust is inside trust plus half of p_trust. The sum is
                        // scaled by Social, halved, and reduced by num5.
                        float num9 = (((((Data.gd.GetFriend(j, ad.targetP) - Data.gd.GetFriend(j, mainP)) * (0.25f + (Data.gd.GetAttr(j, E_att.at_Neat) * 0.75f))) + (((num6 + (Data.gd.chara[j].p_trust[ad.targetP] * 0.5f)) - num7) - (Data.gd.chara[j].p_trust[mainP] * 0.5f))) * (0.5f + (Data.gd.GetAttr(j, E_att.at_Social) * 0.5f))) * 0.5f) - num5;
                        GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
                        // Unless this actionFlg bit is set, cpower3 in the stored record is zeroed
                        // as soon as any candidate reaches this point, and it stays zero even if
                        // nobody is picked.
                        if ((Data.gd.actionFlg & 288230376151711744UL) == ((ulong)0L))
                        {
                            actionData.cpower3 = 0f;
                        }
                        Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
                        num9 += Data.gd.actionsDid[Data.gd.doFinishNum].cpower3;
                        float num10 = 0f;
                        // num10 is a second score: 1 - i_enemyRate for the target, weighted by
                        // Neat, plus 1 if the target is in peopleFlg[8], plus a GetTohyoRisk term
                        // when Logic is above 0.3.
                        num10 += (1f - Data.gd.chara[j].i_enemyRate[ad.targetP]) * (0.5f + (Data.gd.GetAttr(j, E_att.at_Neat) * 0.5f));
                        if ((Data.gd.chara[j].i_yaku == Yakuwari.y_Jinro) || (Data.gd.chara[j].i_yaku == Yakuwari.y_Kyojin))
                        {
                            // For Jinro and Kyojin roles, the first score drops by p_jinroRate for
                            // the target times the Neat value from GetAttr with the true flag.
                            num9 -= Data.gd.chara[j].p_jinroRate[ad.targetP] * Data.gd.GetAttr(j, E_att.at_Neat, true);
                        }
                        if (((Data.gd.peopleFlg[8] >> ad.targetP) & 1) > 0)
                        {
                            num10++;
                        }
                        if (attr > 0.3f)
                        {
                            num10 += (Jinro.GetTohyoRisk(j, ad.targetP) * Data.gd.GetAbil(j, E_abil.ab_Logic)) * (2f + Data.gd.GetAttr(j, E_att.at_Courage, true));
                        }
                        // Logic blends the two scores. With Logic 0.5, num9 0.1 and num10 0.6, the
                        // result is 0.05 + 0.3 = 0.35. Logic 0 keeps only num9, and Logic 1 keeps
                        // only num10.
                        num9 = (num9 * (1f - attr)) + (num10 * attr);
                        if (num9 > 0.0075f)
                        {
                            // Scores of 0.0075 or less are dropped; the weight is the score times
                            // 100 times an attribute mix whose factors sum to 1.
                            float power = (num9 * 100f) * (((Data.gd.GetAttr(j, E_att.at_Social) * 0.35f) + (Data.gd.GetAttr(j, E_att.at_Neat) * 0.45f)) + (Data.gd.GetAttr(j, E_att.at_Playful, true) * 0.2f));
                            SelPlayerData item = new SelPlayerData();
                            item.Initialize(j, ad.targetP, power, 0);
                            list.Add(item);
                            num3 += power;
                        }
                    }
                }
                // With no candidates, power is 0 when character 0 is in the mask and autoMode is
                // on, and -1 otherwise.
                if (list.Count == 0)
                {
                    if (((ad.canPlayUser & 1) > 0) && (Data.gd.baseData.autoMode > 0))
                    {
                        ad.power = 0f;
                        return;
                    }
                    ad.power = -1f;
                    return;
                }
                // This is a weighted draw. With weights 30, 50 and 20 and a num12 of 60, 60 is not
                // below 30 and leaves 30, which is below 50, so index 1 wins. If no entry is hit,
                // index keeps 0.
                float num12 = Util.GetRandF() * num3;
                for (int i = 0; i < list.Count; i++)
                {
                    if (num12 < list[i].power)
                    {
                        index = i;
                        break;
                    }
                    else
                    {
                        num12 -= list[i].power;
                    }
                }
                // ad.power is the sum of all weights, not the winner's weight; ad.targetP stays
                // the record's target.
                ad.power = num3;
                ad.mainP = list[index].main;
            }

            /// <summary>
            /// Runs the counter by ad.mainP. It clears ctuizuiP, the mask that RunCounterFollowUp
            /// fills, before the record is stored back.
            /// </summary>
            internal void RunVoteCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));
                GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
                actionData.ctuizuiP = 0;
                float num = actionData.power3;
                if (((Data.gd.actionFlg & 9223372036854775808UL) > ((ulong)0L)) || (num < 0f))
                {
                    num = 0f;
                }
                if (num > 0f)
                {
                    // Example: a num of 0.4 gives 0.17, and a num of 0 gives 0.15 through either
                    // branch.
                    Data.gd.GainHate(ad.mainP, 0.15f + (0.05f * num));
                }
                else
                {
                    Data.gd.GainHate(ad.mainP, 0.15f);
                }
                // cpower3 grows by the GetCharismaPower result minus num, so a large power3
                // shrinks it. CheckCounterFollowUp needs cpower3 above 0 to find anyone.
                actionData.cpower3 += Jinro.GetCharismaPower(ad.mainP, Jinro.GetHanronCharismaRate(ad.mainP, actionData.mainP)) - num;
                // The target gains inside trust and friend toward the actor, while the voter,
                // actionData.mainP, loses both toward the actor.
                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, 0.02f + (0.075f * ((Data.gd.GetAttr(ad.targetP, E_att.at_Courage, true) * 0.4f) + (Data.gd.GetAttr(ad.targetP, E_att.at_Logic) * 0.6f))));
                Data.gd.ChangeFriend(ad.targetP, ad.mainP, 0.05f + (0.1f * ((Data.gd.GetAttr(ad.targetP, E_att.at_Neat) * 0.4f) + (Data.gd.GetAttr(ad.targetP, E_att.at_Desire) * 0.6f))), false);
                Data.gd.ChangeInsideTrust(actionData.mainP, ad.mainP, -(0.0125f + (0.05f * ((Data.gd.GetAttr(actionData.mainP, E_att.at_Neat, true) * 0.4f) + (Data.gd.GetAttr(actionData.mainP, E_att.at_Playful, true) * 0.6f)))));
                Data.gd.ChangeFriend(actionData.mainP, ad.mainP, -(0.035f + (0.1f * ((Data.gd.GetAttr(actionData.mainP, E_att.at_Neat, true) * 0.4f) + (Data.gd.GetAttr(actionData.mainP, E_att.at_Desire) * 0.6f)))), false);
                // The cover weight is 75, or 120 when the actor is already the record's counterP.
                // This test must come before counterP is overwritten below.
                float num2 = 75f;
                if (actionData.counterP == ad.mainP)
                {
                    num2 = 120f;
                }
                actionData.cpower += Jinro.GetCoverLogic(ad.mainP, ad.targetP, 1f) * num2;
                actionData.cpower2 += Jinro.GetCoverPerform(ad.mainP, ad.targetP, 1f) * num2;
                actionData.counterP = ad.mainP;
                Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
                // Index 6 holds the counter text; {0} is the target and {1} is the voter.
                List<string> list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_doTohyo[6], '|');
                string process_text = list[0];
                Util.Replace(ref process_text, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
                list[0] = process_text;
                process_text = list[0];
                Util.Replace(ref process_text, "{1}", Data.Chara[(int)Data.gd.chara[Data.gd.actionsDid[Data.gd.doFinishNum].mainP].id].name);
                list[0] = process_text;
                if (ad.mainP == 0)
                {
                    Data.gd.pos = 0;
                }
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, Data.gd.GetNextPos(), list, false, false, false, true);
            }

            internal void EndVoteCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // The packed byte holds p_yaku in the high four bits and mainP in the low four, so
                // p_yaku 2 and mainP 5 give 0x25. Both must be under 16 to stay apart.
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 11, (byte)(((byte)(((int)Data.gd.chara[ad.mainP].p_yaku) << 4)) | ((byte) ad.mainP)), 0xff, (byte) ad.targetP);
            }

            internal void AfterVoteCounter(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Looks for someone to back the counter. It also copies ctuizuiP and counterP, uses
            /// the same mask as CheckVoteCounter without the counterP narrowing, and has no type 3
            /// exit.
            /// </summary>
            internal void CheckCounterFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                int mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
                ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
                ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
                ad.ctuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP;
                ad.counterP = Data.gd.actionsDid[Data.gd.doFinishNum].counterP;
                ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
                ad.canPlayUser = (ushort)((Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6]) & ~Data.gd.peopleFlg[9] & ~(1 << Data.gd.actionsDid[Data.gd.doFinishNum].targetP));
                // A cpower3 of 0 or less ends the search at once, with the same 0 or -1 rule used
                // for an empty list.
                float num2 = Data.gd.actionsDid[Data.gd.doFinishNum].cpower3;
                if (num2 <= 0f)
                {
                    if (((ad.canPlayUser & 1) > 0) && (Data.gd.baseData.autoMode > 0))
                    {
                        ad.power = 0f;
                        return;
                    }
                    ad.power = -1f;
                    return;
                }
                List<SelPlayerData> list = new List<SelPlayerData>();
                int index = 0;
                float num3 = 0f;
                // As in CheckVoteCounter, starting at autoMode leaves character 0 unscored when
                // autoMode is 1.
                for (int j = Data.gd.baseData.autoMode; j < Data.gd.baseData.totalNum; j++)
                {
                    if (((ad.canPlayUser >> j) & 1) > 0)
                    {
                        if ((Data.gd.chara[j].buf[1] & (1 << ad.targetP)) != 0)
                        {
                            continue;
                        }
                        // GetDotohyoHanronTuizuiRate gives the raw score from the voter, target,
                        // counterP and cpower3. The threshold, weighting, empty case and draw
                        // match CheckVoteCounter.
                        float num5 = Jinro.GetDotohyoHanronTuizuiRate(j, mainP, ad.targetP, ad.counterP, 0, num2);
                        if (num5 > 0.0075f)
                        {
                            num5 = (num5 * 100f) * (((Data.gd.GetAttr(j, E_att.at_Courage, true) * 0.35f) + (Data.gd.GetAttr(j, E_att.at_Neat) * 0.3f)) + (Data.gd.GetAttr(j, E_att.at_Desire, true) * 0.35f));
                            SelPlayerData item = new SelPlayerData();
                            item.Initialize(j, ad.targetP, num5, 0);
                            list.Add(item);
                            num3 += num5;
                        }
                    }
                }
                if (list.Count == 0)
                {
                    if (((ad.canPlayUser & 1) > 0) && (Data.gd.baseData.autoMode > 0))
                    {
                        ad.power = 0f;
                        return;
                    }
                    ad.power = -1f;
                    return;
                }
                float num7 = Util.GetRandF() * num3;
                for (int i = 0; i < list.Count; i++)
                {
                    if (num7 < list[i].power)
                    {
                        index = i;
                        break;
                    }
                    else
                    {
                        num7 -= list[i].power;
                    }
                }
                ad.power = num3;
                ad.mainP = list[index].main;
            }

            /// <summary>
            /// Applies one follow-up to the counter. The actor is marked in peopleFlg[6] and
            /// ctuizuiP, and the trust and friend changes are smaller than the counter's own.
            /// </summary>
            internal void RunCounterFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));
                GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
                actionData.ctuizuiP = (ushort)(actionData.ctuizuiP | (1 << ad.mainP));
                Data.gd.GainHate(ad.mainP, 0.05f);
                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, 0.015f + (0.05f * ((Data.gd.GetAttr(ad.targetP, E_att.at_Courage, true) * 0.4f) + (Data.gd.GetAttr(ad.targetP, E_att.at_Logic) * 0.6f))));
                Data.gd.ChangeFriend(ad.targetP, ad.mainP, 0.03f + (0.07f * ((Data.gd.GetAttr(ad.targetP, E_att.at_Neat) * 0.4f) + (Data.gd.GetAttr(ad.targetP, E_att.at_Desire) * 0.6f))), false);
                Data.gd.ChangeInsideTrust(actionData.mainP, ad.mainP, -(0.0075f + (0.03f * ((Data.gd.GetAttr(actionData.mainP, E_att.at_Neat, true) * 0.4f) + (Data.gd.GetAttr(actionData.mainP, E_att.at_Playful, true) * 0.6f)))));
                Data.gd.ChangeFriend(actionData.mainP, ad.mainP, -(0.02f + (0.075f * ((Data.gd.GetAttr(actionData.mainP, E_att.at_Neat, true) * 0.4f) + (Data.gd.GetAttr(actionData.mainP, E_att.at_Desire) * 0.6f)))), false);
                // Each follow-up costs 0.3. Example: a cpower3 of 0.7 drops to 0.4, then 0.1, then
                // -0.2, after which CheckCounterFollowUp finds nobody.
                actionData.cpower3 -= 0.3f;
                actionData.cpower += Jinro.GetCoverLogic(ad.mainP, ad.targetP, 1f) * 50f;
                actionData.cpower2 += Jinro.GetCoverPerform(ad.mainP, ad.targetP, 1f) * 50f;
                Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
                int faceNum = 0;
                // Index 7 also takes {2}, the name for ad.counterP, which CheckCounterFollowUp
                // copies from the record.
                List<string> list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_doTohyo[7], '|');
                string process_text = list[0];
                Util.Replace(ref process_text, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
                list[0] = process_text;
                process_text = list[0];
                Util.Replace(ref process_text, "{1}", Data.Chara[(int)Data.gd.chara[Data.gd.actionsDid[Data.gd.doFinishNum].mainP].id].name);
                list[0] = process_text;
                process_text = list[0];
                Util.Replace(ref process_text, "{2}", Data.Chara[(int)Data.gd.chara[ad.counterP].id].name);
                list[0] = process_text;
                if (list.Count == 2)
                {
                    faceNum = int.Parse(list[1]);
                }
                // Staging is the same as in RunVoteFollowUp: with character 0 as the actor, pos
                // becomes 1 and the target is passed to ShowChara; otherwise the clip rectangles
                // come from pos.
                Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20u, -1);
                if (ad.mainP == 0)
                {
                    Data.gd.pos = 1;
                    Data.sp.ShowChara(ad.targetP, faceNum, Data.gd.pos, 20u, false);
                    Data.sp.SetNormalClipAnim(-1);
                }
                else
                {
                    Data.sp.ShowChara(ad.mainP, faceNum, Data.gd.GetNextPos(), 20u, false);
                    Data.sp.SetClipAnim(new List<uint> { 0u }, new Vector4(180 * Data.gd.pos, 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
                    Data.sp.SetClipAnim(new List<uint> { 20u }, new Vector4(-60 + (240 * Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
                }
                Data.sp.WaitClipAnim(new List<uint> { 0u, 20u }, true);
                Data.sp.WaitFade(new List<uint> { 30u }, true, true);
                Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
                Data.sp.SetText(list[0], false, 50u, "test");
            }

            internal void EndCounterFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }

            internal void AfterCounterFollowUp(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Picks a user of sk_Logic_DontTohyo and a person i for them. It runs only when the
            /// sce_all_flg mask is set and the sce_flg mask is clear; otherwise ad is left
            /// untouched.
            /// </summary>
            internal void CheckDontVote(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (((Data.gd.baseData.sce_all_flg & 4294967296UL) != 0L) && ((Data.gd.baseData.sce_flg & 2097152UL) <= 0L))
                {
                    // The candidates are peopleFlg[0] minus [6] and [9]. When peopleFlg[1] has two
                    // or fewer members, those members are removed too.
                    ad.canPlayUser = (ushort)((Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6]) & ~Data.gd.peopleFlg[9]);
                    if (Util.Count16(Data.gd.peopleFlg[1]) <= 2)
                    {
                        ad.canPlayUser = (ushort)(ad.canPlayUser & ~Data.gd.peopleFlg[1]);
                    }
                    // Character 0 stays a candidate only if it is the player (id 0), autoMode is
                    // on, it has the skill, and sd.flg bit 1024 is clear. In every other case, bit
                    // 0 is removed from the mask.
                    if (((ad.canPlayUser & 1) > 0) && (Data.gd.chara[0].id == 0) && ((Data.gd.baseData.autoMode > 0) && (Jinro.HaveSkill(0, SkillList.sk_Logic_DontTohyo) && ((sd.flg & 1024) == 0))))
                    {
                        // Power 0 marks character 0 as eligible; the scoring below may overwrite
                        // it.
                        ad.power = 0f;
                    }
                    else
                    {
                        ad.canPlayUser = (ushort)(ad.canPlayUser & -2);
                    }
                    // With sd.flg bit 512 set, no scoring happens, and ad.power keeps the 0 from
                    // above or its passed-in value.
                    if ((sd.flg & 512) <= 0)
                    {
                        List<SelPlayerData> list = new List<SelPlayerData>();
                        int index = 0;
                        float num2 = 0f;
                        for (int k = Data.gd.baseData.autoMode; k < Data.gd.baseData.totalNum; k++)
                        {
                            // Each k must be in the mask, must differ from Data.gd.mainP, and must
                            // hold sk_Logic_DontTohyo.
                            if ((((ad.canPlayUser >> k) & 1) > 0) && ((k != Data.gd.mainP) && Jinro.HaveSkill(k, SkillList.sk_Logic_DontTohyo)))
                            {
                                // num4, from GetYokushi with 0.2, is subtracted from every pair
                                // score for this k.
                                float num4 = Jinro.GetYokushi(k, 0.2f);
                                bool flag = true;
                                // Any of these three conditions blocks every pair for k:
                                // yakuAlivableNum[8] at 0 or less, an i_yaku of Fox, or otherNum
                                // below 2.
                                if (Data.gd.yakuAlivableNum[8] <= 0)
                                {
                                    flag = false;
                                }
                                if (Data.gd.chara[k].i_yaku == Yakuwari.y_Fox)
                                {
                                    flag = false;
                                }
                                if (Data.gd.otherNum < 2)
                                {
                                    flag = false;
                                }
                                if (flag)
                                {
                                    for (int i = 0; i < Data.gd.baseData.totalNum; i++)
                                    {
                                        if (((k != i) && ((Data.gd.peopleFlg[1] >> i) & 1) > 0) && (((i != Data.gd.targetP) || (i != Data.gd.targetP_old)) && ((Data.gd.chara[k].buf[1] & (1 << i)) == 0)))
                                        {
                                            float power = 0f;
                                            float num6 = Data.gd.GetInsideTrust(k, i, false);
                                            float num7 = Jinro.GetAverageTrust(k, i, false, false);
                                            // i must have a p_rate from k below 1 and must not be
                                            // in peopleFlg[7] or [8]. It then needs either an
                                            // average trust below 0.45 or a bit in k's buf[1],
                                            // [2], [5] or [6], and a GetTohyoRisk of at least 0.5.
                                            if ((Data.gd.chara[k].p_rate[i] < 1f) && (((Data.gd.peopleFlg[7] | Data.gd.peopleFlg[8]) >> i) & 1) == 0)
                                            {
                                                if ((num7 < 0.45f) || (((Data.gd.chara[k].buf[1] | Data.gd.chara[k].buf[2] | Data.gd.chara[k].buf[5] | Data.gd.chara[k].buf[6]) & ((long)(1 << i))) > 0))
                                                {
                                                    float tohyoRisk = Jinro.GetTohyoRisk(k, i);
                                                    if (tohyoRisk >= 0.5f)
                                                    {
                                                        float num9 = 0f;
                                                        // The base score is (0.5 - trust) * 2, so a trust of
                                                        // 0.3 gives 0.4. It is raised to 1 if i is in
                                                        // peopleFlg[9] or in any character's buf[1], [2],
                                                        // [5] or [6].
                                                        num9 = (0.5f - num7) * 2f;
                                                        if (((uint)(Data.gd.peopleFlg[9] & (1 << i))) > 0)
                                                        {
                                                            num9 = 1f;
                                                        }
                                                        for (int j = 0; j < Data.gd.baseData.totalNum; j++)
                                                        {
                                                            // The first character holding i's bit settles the
                                                            // score, and the break skips the rest.
                                                            if (((Data.gd.chara[j].buf[1] | Data.gd.chara[j].buf[2] | Data.gd.chara[j].buf[5] | Data.gd.chara[j].buf[6]) & ((long)(1 << i))) > 0)
                                                            {
                                                                num9 = 1f;
                                                                break;
                                                            }
                                                        }
                                                        // Example: 0.4 with a risk of 0.5 and a Logic
                                                        // ability of 0.6 becomes 0.4 * 1.3 = 0.52. Less num4
                                                        // of 0.1 that gives 0.42, which passes 0.0075, and
                                                        // adding the ability gives 1.02 before weighting.
                                                        num9 *= 1f + (tohyoRisk * Data.gd.GetAbil(k, E_abil.ab_Logic));
                                                        num9 -= num4;
                                                        if (num9 > 0.0075f)
                                                        {
                                                            num9 += Data.gd.GetAbil(k, E_abil.ab_Logic);
                                                            power = (num9 * 100f) * (((Data.gd.GetAttr(k, E_att.at_Playful, true) * 0.2f) + (Data.gd.GetAttr(k, E_att.at_Courage, true) * 0.4f)) + (Data.gd.GetAttr(k, E_att.at_Logic) * 0.4f));
                                                            SelPlayerData item = new SelPlayerData();
                                                            item.Initialize(k, i, power, 0);
                                                            list.Add(item);
                                                            num2 += power;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // With an empty list, power is 0 only when character 0 is in the mask,
                        // autoMode is on and sd.flg bit 1024 is clear; otherwise it is -1.
                        if (list.Count == 0)
                        {
                            if (((ad.canPlayUser & 1) > 0) && (Data.gd.baseData.autoMode > 0))
                            {
                                if ((sd.flg & 1024) == 0)
                                {
                                    ad.power = 0f;
                                    return;
                                }
                                ad.power = -1f;
                                return;
                            }
                            ad.power = -1f;
                            return;
                        }
                        // Same weighted draw as CheckVoteCounter, but here the chosen entry also
                        // sets targetP and type.
                        float num13 = Util.GetRandF() * num2;
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (num13 < list[i].power)
                            {
                                index = i;
                                break;
                            }
                            else
                            {
                                num13 -= list[i].power;
                            }
                        }
                        ad.power = num2;
                        ad.mainP = list[index].main;
                        ad.targetP = list[index].tgt;
                        ad.type = list[index].type;
                    }
                }
            }
        }
    }
}
