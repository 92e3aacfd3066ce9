/*
 * Chooses and plays a set of discussion actions: suspecting, claiming a role unasked,
 * counter-claiming, answering a white, black or enemy call, proposing and entering the vote,
 * calling it off, and cornering a liar. Most SelectUserAction methods build weighted candidates,
 * pick one by roulette and write speaker, target, type and total weight into actionData.
 * DoItAction methods queue the scene through Data.sp, and DoAfterAction methods apply trust,
 * knowledge and journal changes to Data.gd. Follow-up actions read the last finished action from
 * actionsDid[doFinishNum]. Bit 1024 of sd.flg ties the vote proposal, the move to voting and the
 * call-off together, and isLie links lying claims to cornering.
 */
using System.Collections.Generic;
using UnityEngine;
using coreSystem;
using setting;
using util;
using static setting.Setting;
using Script = coreSystem.ScriptParser.Script;

namespace gnosia
{
    public partial class JinroNormalScenario : ScenarioContents
    {
        /// <summary>
        /// Action 1, suspecting someone: picks who suspects whom, and in which tone (ad.type).
        /// The tones are scored as SuspectStart scores the player's own tones 0 to 3 and 5, less
        /// the speaker's restraint; tones 4, 6 and 7 are the player's alone.
        /// </summary>
        public void SelectUserAction1(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Bit i set means character i may speak: it is in peopleFlg[0] and in neither
            // peopleFlg[6] nor peopleFlg[9]. DoIt methods here add their speaker to peopleFlg[6],
            // so whoever has already spoken drops out of this mask.
            ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9]);
            List<SelPlayerData> list = new List<SelPlayerData>();
            int num = 0;
            float num2 = 0f;
            // Starting at autoMode leaves index 0 out of the weighting whenever autoMode is above
            // zero; index 0 then stays reachable only through its bit in canPlayUser.
            for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
            {
                if ((ad.canPlayUser >> i & 1) == 0)
                {
                    continue;
                }
                // The speaker's restraint is taken once per speaker and subtracted from every tone
                // score below, so a restrained character has to clear a higher bar on all targets.
                float yokushi = Jinro.GetYokushi(i, 0f);
                for (int j = 0; j < Data.gd.baseData.totalNum; j++)
                {
                    // Only targets in peopleFlg[0] are considered, and nobody suspects themselves.
                    if (i == j || (Data.gd.peopleFlg[0] >> j & 1) == 0)
                    {
                        continue;
                    }
                    // A target the speaker is sure of gets only tones 0 and 1.
                    bool sure = Data.gd.chara[i].p_rate[j] >= 1f || ((int)Data.gd.chara[i].i_yaku <= 5 ? (Data.gd.chara[i].i_rate[j] >= 1f || Data.gd.chara[i].i_enemyRate[j] <= 0f) : Data.gd.chara[i].p_enemyRate[j] <= 0f);
                    float hate = Data.gd.chara[j].hate;
                    float inside = Data.gd.GetInsideTrust(i, j, false);
                    float friend = Data.gd.GetFriend(i, j);
                    // The array index is the tone stored in ad.type. Tone 0 rises only when friend
                    // is below -0.75: with hate 0.5 and friend -1 it gives 0.5*(2-1.5)*0.5 =
                    // 0.125, and with friend 0 it gives -0.375. Tone 1 needs hate above about
                    // 0.775, since hate*hate must beat 0.6 before the trust and friend terms. Tone
                    // 3 favours low hate and is scaled by 1 - min(1, stealth rate), so a stealth
                    // rate of 1 or more zeroes it. Tone 4 is fixed at -1, and tones 2, 3 and 5 are
                    // -1 when sure is true.
                    float[] scores = new float[]
                    {
                        hate * (-friend * 2f - 1f - 0.5f) * 0.5f,
                        (hate * hate - 0.6f) * 2.5f - inside * 0.5f - (friend + 1f) * (sure ? 0.25f : 0.4f),
                        sure ? -1f : hate * (Jinro.GetAverageTrust(i, j, false, false) - inside) - (friend + 1f) * 0.25f,
                        sure ? -1f : (((1f - hate) * (1f - hate) - 0.8f) * 5f - inside * 0.5f - (friend + 1f) * 0.4f) * (1f - Mathf.Min(1f, Jinro.GetStealthRate(i, j))),
                        -1f,
                        sure ? -1f : hate * ((Data.gd.chara[i].p_trust[j] - inside) * 2f + friend * -0.5f),
                    };
                    for (int type = 0; type < scores.Length; type++)
                    {
                        // The restraint comes off after the tone score, so the same restraint
                        // lowers all six tones equally.
                        float power = scores[type] - yokushi;
                        // The threshold is 0.0075; anything at or below it never becomes a
                        // candidate, so it cannot be picked.
                        if (power > 0.1f * 0.075f)
                        {
                            // The surviving margin is scaled by 100 and by a 0.4/0.3/0.3 blend of
                            // courage, logic and desire. For example, a margin of 0.2 with all
                            // three attributes at 0.5 gives a weight of 0.2*100*0.5 = 10.
                            power = power * 100f * (Data.gd.GetAttr(i, E_att.at_Courage, false) * 0.4f + Data.gd.GetAttr(i, E_att.at_Logic, false) * 0.3f + Data.gd.GetAttr(i, E_att.at_Desire, false) * 0.3f);
                            SelPlayerData item = default(SelPlayerData);
                            item.Initialize(i, j, power, type);
                            list.Add(item);
                            num2 += power;
                        }
                    }
                }
            }
            // With no candidate, the result depends on index 0: if it may still act and autoMode
            // is above zero, power 0 keeps the action offered to it alone; otherwise power -1.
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
            // Roulette pick: a random point in [0, total) is walked down the list. With weights
            // 10, 30 and 60 and a point of 50, the walk goes 50, then 40, then 10, which is under
            // 60, so the third entry wins. num stays 0 if the walk runs off the end.
            float num3 = Util.GetRandF() * num2;
            for (int k = 0; k < list.Count; k++)
            {
                if (num3 < list[k].power)
                {
                    num = k;
                    break;
                }
                num3 -= list[k].power;
            }
            // The stored power is the sum of all candidate weights, not the weight of the chosen
            // one, so more and stronger candidates make the action as a whole weigh more.
            ad.power = num2;
            ad.mainP = list[num].main;
            ad.targetP = list[num].tgt;
            ad.type = list[num].type;
        }

        /// <summary>
        /// Action 13, a claim made unasked: picks who claims and which role (ad.type).
        /// </summary>
        public void SelectUserAction13(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // When none of roles 1, 2 and 4 may be claimed, the method returns before touching ad,
            // leaving its fields as they came in.
            if(!Data.gd.canCoByYaku[1] && !Data.gd.canCoByYaku[2] && !Data.gd.canCoByYaku[4])
            {
                return;
            }
            // This uses the same speaker mask as action 1; bit 0 is then kept only if index 0
            // passes the checks below.
            ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9]);
            bool userCanCo = false;
            // Index 0 qualifies only with bit 0 set, id 0, autoMode above zero, public role still
            // Murabito, and bit 128 of sce_flg clear.
            if ((ad.canPlayUser & 1) > 0 && Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0 && Data.gd.chara[0].p_yaku == Setting.Yakuwari.y_Murabito && (Data.gd.baseData.sce_flg & 128UL) == 0)
            {
                // Taken with the next test, a real role of 2 or lower, or Lover, needs canCoByYaku
                // for its own index. A real role above 5 needs role 1 or role 2 to be claimable.
                // Real roles 3 and 5 never let index 0 claim here.
                if((((int)Data.gd.chara[0].i_yaku <= 2 || Data.gd.chara[0].i_yaku == Setting.Yakuwari.y_Lover) && Data.gd.canCoByYaku[(int)Data.gd.chara[0].i_yaku]) || (int)Data.gd.chara[0].i_yaku > 5)
                {
                    if(((int)Data.gd.chara[0].i_yaku <= 5 || Data.gd.canCoByYaku[1] || Data.gd.canCoByYaku[2]) && ((int)Data.gd.chara[0].i_yaku > 2 || Data.gd.canCoByYaku[(int)Data.gd.chara[0].i_yaku]))
                    {
                        userCanCo = true;
                    }
                }
            }
            if (!userCanCo)
            {
                // Clears bit 0 so the empty-list result below falls to -1 rather than to a
                // player-only 0.
                ad.canPlayUser = (ushort)(ad.canPlayUser & ~(1 << 0));
            }

            int num = 0;
            float num2 = 0.0f;

            List<ScenarioContents.SelPlayerData> list = new List<ScenarioContents.SelPlayerData>();
            for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
            {
                int num2_ = -1;
                float power = 0.0f;
                // Only characters whose public role is still Murabito, that is those who have not
                // claimed, are weighed.
                if ((ad.canPlayUser >> i & 1) > 0 && Data.gd.chara[i].p_yaku == Setting.Yakuwari.y_Murabito)
                {
                    // A real role of 2 or lower claims its own role. A Lover does so only while
                    // yakuAliveNum[4] is exactly 2.
                    if ((int)Data.gd.chara[i].i_yaku <= 2 || (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Lover && Data.gd.yakuAliveNum[4] == 2))
                    {
                        float? winning_ratio = null;
                        // GetRate gives the base weight for the character's own role;
                        // winning_ratio is passed by reference but is not read afterwards.
                        power = Jinro.GetRate(i, Data.gd.rateTbl, Data.gd.chara[i].i_yaku, ref winning_ratio);

                        // A role that may not be claimed is zeroed here, so the rest of this
                        // branch is skipped.
                        if (Data.gd.canCoByYaku[(int)Data.gd.chara[i].i_yaku] == false)
                        {
                            power = 0.0f;
                        }

                        if (power > 0.0f)
                        {
                            // Restraint uses 0.1 as its second argument here, and a random term of
                            // up to 0.3 times GetRandF spreads out otherwise equal characters.
                            power += -Jinro.GetYokushi(i, 0.1f) + Util.GetRandF() * 0.3f;
                            if (Data.gd.baseData.state == 9)
                            {
                                power += Data.gd.GetAttr(i, E_att.at_Desire, false) * 0.15f;
                            }
                            // Every entry with bit 16 in yaku_rireki for each earlier day adds
                            // 0.25 + courage*0.6 + social*0.4. For example, with courage and
                            // social at 0.5 each entry adds 0.75, and two such entries add 1.5.
                            if (Data.gd.baseData.day > 1)
                            {
                                for (int j = 1; j < Data.gd.baseData.day; j++)
                                {
                                    for (int k = 0; k < Data.gd.chara[i].yaku_rireki[j - 1].Count; k++)
                                    {
                                        if ((Data.gd.chara[i].yaku_rireki[j-1][k] & 16) > 0)
                                        {
                                            float num3 = 0.25f + Data.gd.GetAttr(i, E_att.at_Courage, false) * 0.6f + Data.gd.GetAttr(i, E_att.at_Social, false) * 0.4f;
                                            power += num3;
                                        }
                                    }
                                }
                            }
                            if (power > 0.0f)
                            {
                                // When yakuAlivableNum[3] is 0 or less, the weight is stretched by
                                // day and then cut by a fixed amount from the role's tables. With
                                // a rate of 0.2 on day 3 and a cut of 0.5, a weight of 0.6 becomes
                                // 0.6*1.4 - 0.5 = 0.34; a weight of 0.3 ends up at -0.08 and is
                                // dropped.
                                if (Data.gd.yakuAlivableNum[3] <= 0)
                                {
                                    float num3 = 1f + (float)(Data.gd.baseData.day - 1) * Setting.CoStopWithoutKrate[(int)Data.gd.chara[i].i_yaku];
                                    power *= num3;
                                    power -= Setting.CoStopWithoutKmax[(int)Data.gd.chara[i].i_yaku];
                                }
                                if (power > 0.0f)
                                {
                                    // The candidate's type is its real role, so a true claim
                                    // always names that role.
                                    num2_ = (int)Data.gd.chara[i].i_yaku;
                                    // A character with low trust in itself, under 0.35, is pushed
                                    // to claim by (0.75 - trust) times desire. For example, trust
                                    // 0.25 with desire 0.8 adds 0.4.
                                    float num3 = Jinro.GetAverageTrust(i, i, false, false);
                                    if (num3 < 0.35f)
                                    {
                                        power += (0.75f - num3) * Data.gd.GetAttr(i, E_att.at_Desire, false);
                                    }
                                    // Scaled by 220 and a 0.3/0.4/0.3 blend of social, desire and
                                    // neatness; the desire term passes true where the other
                                    // attributes pass false.
                                    power = power * 220f * (Data.gd.GetAttr(i, E_att.at_Social, false) * 0.3f + Data.gd.GetAttr(i, E_att.at_Desire, true) * 0.4f + Data.gd.GetAttr(i, E_att.at_Neat, false) * 0.3f);
                                    SelPlayerData item;
                                    item = default(SelPlayerData);
                                    item.Initialize(i, -1, power, num2_);
                                    list.Add(item);
                                    num2 += power;
                                }
                            }
                        }
                    }
                    else if ((int)Data.gd.chara[i].i_yaku > 5)
                    {
                        for (int yaku = 1; yaku <= 2; yaku++)
                        {
                            bool flag;
                            flag = true;
                            int num3;
                            num3 = 0;
                            if (Data.gd.canCoByYaku[yaku] == false)
                            {
                                flag = false;
                            }
                            else if ((Data.gd.chara[i].scenarioFlg & 4) > 0)
                            {
                                flag = false;
                            }
                            else if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Jinro)
                            {
                                for (int j = 0; j < Data.gd.baseData.totalNum; j++)
                                {
                                    if (Data.gd.chara[j].i_yaku == Setting.Yakuwari.y_Jinro)
                                    {
                                        if ((int)Data.gd.chara[j].p_yaku == yaku)
                                        {
                                            flag = false;
                                            break;
                                        }
                                        else if(Data.gd.chara[j].p_yaku != Setting.Yakuwari.y_Murabito)
                                        {
                                            num3++;
                                        }
                                    }
                                }
                            }
                            // With bit 268435456 of sce_flg set, the characters with ids 5 and 10,
                            // found through personFromId, control this role. If either really
                            // holds it, only those two may claim it; if neither does, those two
                            // may not claim it.
                            if((Data.gd.baseData.sce_flg & 268435456UL) > 0)
                            {
                                if((int)Data.gd.chara[Data.gd.personFromId[5]].i_yaku == yaku || (int)Data.gd.chara[Data.gd.personFromId[10]].i_yaku == yaku)
                                {
                                    if (Data.gd.chara[i].id != 5 && Data.gd.chara[i].id != 10)
                                    {
                                        flag = false;
                                    }
                                }
                                else
                                {
                                    if (Data.gd.chara[i].id == 5 || Data.gd.chara[i].id == 10)
                                    {
                                        flag = false;
                                    }
                                }
                            }
                            if (flag)
                            {
                                float? winning_ratio = null;
                                // The base weight comes from the rate for the claimed role, not
                                // for the character's real role.
                                power = Jinro.GetRate(i, Data.gd.rateTbl, (Setting.Yakuwari)yaku, ref winning_ratio);
                                if (power > 0.0f)
                                {
                                    power += -Jinro.GetYokushi(i, 0.1f);
                                    // Each real role gets its own random bonus and attribute
                                    // penalty. Kyojin adds a fixed 0.15 on top of the random part.
                                    if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Kyojin)
                                    {
                                        power += 0.15f + Util.GetRandF() * 0.35f;
                                        power -= 0.15f * (Data.gd.GetAttr(i, E_att.at_Neat, true) * 0.5f + Data.gd.GetAttr(i, E_att.at_Desire, false) * 0.5f);
                                    }
                                    else if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Fox)
                                    {
                                        power += Util.GetRandF() * 0.35f;
                                        power -= 0.1f * (Data.gd.GetAttr(i, E_att.at_Playful, true) * 0.4f + Data.gd.GetAttr(i, E_att.at_Desire, false) * 0.6f);
                                    }
                                    else if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Jinro)
                                    {
                                        power += Util.GetRandF() * 0.35f;
                                        power -= 0.1f * (Data.gd.GetAttr(i, E_att.at_Social, true) * 0.5f + Data.gd.GetAttr(i, E_att.at_Desire, false) * 0.5f);
                                        // The Jinro penalty grows with the share of Jinro already
                                        // claiming. With 1 of 2 claiming it is 0.5*0.4 = 0.2.
                                        power -= ((float)num3 / (float)Data.gd.baseData.yakuNum[7]) * 0.4f;
                                        // When num3 reaches yakuAliveNum[7] - 1, a further penalty
                                        // applies. It is milder at four or fewer living characters
                                        // (0.05 plus playfulness*0.1) than otherwise (0.3 plus
                                        // logic*0.2).
                                        if (num3 >= Data.gd.yakuAliveNum[7] - 1)
                                        {
                                            if (Data.gd.aliveNum <= 4)
                                            {
                                                power -= 0.05f + Data.gd.GetAttr(i, E_att.at_Playful, true) * 0.1f;
                                            }
                                            else
                                            {
                                                power -= 0.3f + Data.gd.GetAttr(i, E_att.at_Logic, false) * 0.2f;
                                            }
                                        }
                                    }
                                    if (Data.gd.baseData.state == 9)
                                    {
                                        power += Data.gd.GetAttr(i, E_att.at_Desire, false) * 0.1f;
                                    }
                                    // This is the same day-based stretch and cut as for true
                                    // claims, indexed by the claimed role.
                                    if (Data.gd.yakuAlivableNum[3] <= 0)
                                    {
                                        float num4 = 1f + (float)(Data.gd.baseData.day - 1) * Setting.CoStopWithoutKrate[yaku];
                                        power *= num4;
                                        power -= Setting.CoStopWithoutKmax[yaku];
                                    }
                                    if (power > 0.0f)
                                    {
                                        float num4 = Jinro.GetAverageTrust(i, i, false, false);
                                        if (num4 < 0.35f)
                                        {
                                            power += (0.75f - num4) * Data.gd.GetAttr(i, E_att.at_Desire, false);
                                        }
                                        // False claims are scaled by 220 and courage alone.
                                        power = power * 220f * Data.gd.GetAttr(i, E_att.at_Courage, false);
                                        SelPlayerData item;
                                        item = default(SelPlayerData);
                                        item.Initialize(i, -1, power, yaku);
                                        list.Add(item);
                                        num2 += power;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Bit 0 survives here only if userCanCo was set, so a power of 0 means index 0 may
            // claim even though no other character will.
            if (list.Count == 0)
            {
                if((ad.canPlayUser & 1) > 0)
                {
                    ad.power = 0f;
                }
                else
                {
                    ad.power = -1f;
                }
                return;
            }
            // The same roulette as in action 1. ad.targetP is not set, since a claim has no
            // target.
            float num5 = Util.GetRandF() * num2;
            for (int l = 0; l < list.Count; l++)
            {
                if (num5 < list[l].power)
                {
                    num = l;
                    break;
                }
                num5 -= list[l].power;
            }
            ad.power = num2;
            ad.mainP = list[num].main;
            ad.type = list[num].type;
        }

        /// <summary>
        /// Plays the claim. The claimer's public role becomes the claimed one, and the line names
        /// the people in the claimer's results, if any.
        /// </summary>
        public void DoItAction13(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // The claimer's record is edited through a local and stored back into chara[ad.mainP]
            // once p_yaku is set.
            GameData.character character = Data.gd.chara[ad.mainP];
            // The claimer's own p_knowTable is reset to show only the claimed role.
            Jinro.ClearTable(ref character.p_knowTable);
            Jinro.IsY((Setting.Yakuwari)ad.type, ad.mainP, ref character.p_knowTable);
            // In the shared knowTable, the claimer is marked as none of roles 1 to 5 other than
            // the claimed one.
            for (int i = 1; i <= 5; i++)
            {
                if(i != ad.type)
                {
                    Jinro.IsNotY((Setting.Yakuwari)i, ad.mainP, ref Data.gd.knowTable);
                }
            }
            // p_yaku must change before MakeYakuAliveNum so the rebuilt counts include this claim.
            character.p_yaku = (Setting.Yakuwari)ad.type;
            Data.gd.chara[ad.mainP] = character;
            // Alive counts are rebuilt once the new claim is stored.
            Jinro.MakeYakuAliveNum(ref Data.gd);
            ushort targetList = 0;
            // MakeFakeRireki builds the bitmask of characters named by the claim. It is skipped
            // only when the claimer is index 0 with id 0 and a real-role value of 0.
            if (ad.mainP != 0 || Data.gd.chara[0].id != 0 || ((int)Data.gd.chara[ad.mainP].i_yaku) << 2 != 0)
            {
                targetList = Jinro.MakeFakeRireki(ad.mainP, (Setting.Yakuwari)ad.type, ref Data.gd);
            }
            // ctuizuiP keeps the full mask before the role-1 trim below; DoAfterAction13 and
            // action 14 read it.
            ad.ctuizuiP = targetList;
            if(ad.type == 1)
            {
                // For role 1, only characters still in peopleFlg[0] are named in the line.
                targetList &= Data.gd.peopleFlg[0];
            }
            Data.gd.peopleFlg[6] |= (ushort)((ushort)(0x1 << ad.mainP));
            Data.gd.makeRate = true;
            int num = 0;
            List<string> list = new List<string>();
            Data.sp.FadeBgmInScript(0f, 1f, 2f, false, -1);
            // With nobody named, or a role above 2, the plain claim line t_co is used, with {0} as
            // the role name. Otherwise t_co_find is used, with {1} as the joined names of those in
            // targetList.
            if (targetList == 0 || ad.type > 2)
            {
                Data.sp.PlaySeInScript("se_jin_01", 1f);
                list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_co[ad.type], new char[]
                {
                    '|'
                });
                string temp = list[0];
                Util.Replace(ref temp, "{0}", Setting.YakushokuName[ad.type]);
                list[0] = temp;
            }
            else
            {
                Data.sp.PlaySeInScript("se_jin_04", 1f);
                list = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_co_find[ad.type], new char[]
                {
                    '|'
                });
                string temp = list[0];
                Util.Replace(ref temp, "{0}", Setting.YakushokuName[ad.type]);
                Util.Replace(ref temp, "{1}", Data.gd.GetNameList(ad.mainP, targetList, Data.sp.m_rs.GetScenarioBaseText(4, 0x46, -1)));
                list[0] = temp;
            }
            // Text entries take the form line|number. The number after the bar picks the costume
            // for ShowChara, and int.Parse throws if it is not an integer.
            if (list.Count == 2)
            {
                num = int.Parse(list[1]);
            }
            Data.gd.GainHate(ad.mainP, 0.2f);
            // A claim that differs from the real role sets isLie to 0.2. SelectUserAction29 needs
            // isLie above 0 and multiplies its chance by it.
            if (Data.gd.chara[ad.mainP].i_yaku != Data.gd.chara[ad.mainP].p_yaku)
            {
                Data.gd.isLie = 0.2f;
            }
            Data.sp.SetFadeScreen(new List<uint>
            {
                0u,
                20u
            }, 30u, 0.25f);
            Data.sp.UnvisibleAllChara(20u, -1);
            // When index 0 speaks, no character sprite is shown and the clip animation uses -1
            // instead of a position.
            if (ad.mainP == 0)
            {
                Data.sp.SetNormalClipAnim(-1);
            }
            else
            {
                Data.sp.ShowChara(ad.mainP, num, Data.gd.GetNextPos(), 20u, false);
                Data.sp.SetNormalClipAnim(Data.gd.pos);
            }
            Data.sp.WaitClipAnim(new List<uint>
            {
                0u,
                20u
            }, true);
            Data.sp.WaitFade(new List<uint>
            {
                30u
            }, true, true);
            Data.sp.SetInterface(50u, ad.mainP, -1, true, true);
            Data.sp.SetText(list[0], false, 50u, "test");
        }

        /// <summary>
        /// Writes the claim to the journal and applies what it tells everyone about the roles.
        /// </summary>
        public void DoAfterAction13(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // The fourth byte packs the public role, now the claimed one, into the high four bits
            // and the claimer's index into the low four. Role 2 from index 5 gives 0x25, which is
            // 37. Indices must stay below 16 to fit.
            Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 2, (byte)((byte)(((int)Data.gd.chara[ad.mainP].p_yaku) << 4) | ad.mainP), (byte)ad.type, 15);
            Data.gd.makeRate = true;
            // Only claims below type 5, other than type 3, change trust and knowledge.
            if (ad.type < 5 && ad.type != 3)
            {
                for (int i = 0; i < Data.gd.baseData.totalNum; i++)
                {
                    if (i == ad.mainP)
                    {
                        continue;
                    }
                    // Lover claims are handled here and then skip the rest of the loop through the
                    // continue below.
                    if (ad.type == (int)Setting.Yakuwari.y_Lover)
                    {
                        // Each character in tuizuiP is paired with the claimer: trust is set to 1
                        // both ways, both are marked Lover in knowTable and added to peopleFlg[7],
                        // and every third character raises trust in both while chara[i].doa is 0.
                        if ((ad.tuizuiP & (0x1 << i)) > 0)
                        {
                            Data.gd.ChangePersonaTrust(ad.mainP, i, 1f, 1f, 1f, false);
                            Data.gd.ChangePersonaTrust(i, ad.mainP, 1f, 1f, 1f, false);
                            Data.gd.ChangeInsideTrust(ad.mainP, i, 1f);
                            Data.gd.ChangeInsideTrust(i, ad.mainP, 1f);
                            Jinro.IsY(Setting.Yakuwari.y_Lover, ad.mainP, ref Data.gd.knowTable);
                            Jinro.IsY(Setting.Yakuwari.y_Lover, i, ref Data.gd.knowTable);
                            Data.gd.peopleFlg[7] |= (ushort)((ushort)(0x1 << ad.mainP));
                            Data.gd.peopleFlg[7] |= (ushort)((ushort)(0x1 << i));
                            for (int j = 0; j < Data.gd.baseData.totalNum; j++)
                            {
                                if (j != i && j != ad.mainP && Data.gd.chara[i].doa == 0)
                                {
                                    Data.gd.ChangePersonaTrust(j, ad.mainP, 1f, 1f, 1f, false);
                                    Data.gd.ChangeInsideTrust(j, ad.mainP, 1f);
                                    Data.gd.ChangePersonaTrust(j, i, 1f, 1f, 1f, false);
                                    Data.gd.ChangeInsideTrust(j, i, 1f);
                                }
                            }
                        }
                        else if (Data.gd.yakuCOAliveNum[(int)Setting.Yakuwari.y_Lover] >= 2)
                        {
                            if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Lover && Data.gd.chara[i].doa == 0)
                            {
                                Data.gd.ChangePersonaTrust(ad.mainP, i, 1f, 1f, 1f, false);
                                Data.gd.ChangePersonaTrust(i, ad.mainP, 1f, 1f, 1f, false);
                                Data.gd.ChangeInsideTrust(ad.mainP, i, 1f);
                                Data.gd.ChangeInsideTrust(i, ad.mainP, 1f);
                                Jinro.IsY(Setting.Yakuwari.y_Lover, ad.mainP, ref Data.gd.knowTable);
                                Jinro.IsY(Setting.Yakuwari.y_Lover, i, ref Data.gd.knowTable);
                                Data.gd.peopleFlg[7] |= (ushort)((ushort)(0x1 << ad.mainP));
                                Data.gd.peopleFlg[7] |= (ushort)((ushort)(0x1 << i));
                                for (int j = 0; j < Data.gd.baseData.totalNum; j++)
                                {
                                    if (j != i && j != ad.mainP && Data.gd.chara[i].doa == 0)
                                    {
                                        Data.gd.ChangePersonaTrust(j, ad.mainP, 1f, 1f, 1f, false);
                                        Data.gd.ChangeInsideTrust(j, ad.mainP, 1f);
                                        Data.gd.ChangePersonaTrust(j, i, 1f, 1f, 1f, false);
                                        Data.gd.ChangeInsideTrust(j, i, 1f);
                                    }
                                }
                            }
                            else
                            {
                                Jinro.IsNotY((Setting.Yakuwari)ad.type, i, ref Data.gd.knowTable);
                            }
                        }

                        continue;
                    }

                    // Characters with a nonzero doa are left untouched for non-Lover claims.
                    if (Data.gd.chara[i].doa != 0)
                    {
                        continue;
                    }
                    // Characters in tuizuiP lose persona trust with the claimer both ways. Inside
                    // trust falls only on the side whose real role matches the claimed type.
                    if ((ad.tuizuiP & (0x1 << i)) > 0)
                    {
                        Data.gd.ChangePersonaTrust(ad.mainP, i, -1f, 0, 0, true);
                        Data.gd.ChangePersonaTrust(i, ad.mainP, -1f, 0, 0, true);
                        if ((int)Data.gd.chara[ad.mainP].i_yaku == ad.type)
                        {
                            Data.gd.ChangeInsideTrust(ad.mainP, i, -1f);
                        }
                        if ((int)Data.gd.chara[i].i_yaku == ad.type)
                        {
                            Data.gd.ChangeInsideTrust(i, ad.mainP, -1f);
                        }
                        // Starting j at i + 1 lowers trust between each pair of tuizuiP members
                        // once. The same matching-role rule decides who also loses inside trust.
                        for (int j = i + 1; j < Data.gd.baseData.totalNum; j++)
                        {
                            if (j != ad.mainP && (ad.tuizuiP & (0x1 << j)) > 0 && Data.gd.chara[j].doa == 0)
                            {
                                Data.gd.ChangePersonaTrust(j, i, -1f, 0, 0, true);
                                Data.gd.ChangePersonaTrust(i, j, -1f, 0, 0, true);
                                if ((int)Data.gd.chara[j].i_yaku == ad.type)
                                {
                                    Data.gd.ChangeInsideTrust(j, i, -1f);
                                }
                                if ((int)Data.gd.chara[i].i_yaku == ad.type)
                                {
                                    Data.gd.ChangeInsideTrust(i, j, -1f);
                                }
                            }
                        }
                    }
                    else if ((ad.ctuizuiP & (0x1 << i)) > 0)
                    {
                        Data.gd.ChangePersonaTrust(ad.mainP, i, -1f, 0, 0, true);
                        Data.gd.ChangePersonaTrust(i, ad.mainP, -1f, 0, 0, true);
                        if ((int)Data.gd.chara[ad.mainP].i_yaku == ad.type)
                        {
                            Data.gd.ChangeInsideTrust(ad.mainP, i, -1f);
                        }
                        // Those named whose real role is 5 or lower also lose inside trust in the
                        // claimer.
                        if ((int)Data.gd.chara[i].i_yaku <= 5)
                        {
                            Data.gd.ChangeInsideTrust(i, ad.mainP, -1f);
                        }
                        Data.gd.ChangeFriend(i, ad.mainP, -1f, true);
                        // The named character records that the claimer is not the claimed role in
                        // p_knowTable and, unless it is Jinro, in i_knowTable too. The record is
                        // then stored back.
                        GameData.character character = Data.gd.chara[i];
                        Jinro.IsNotY((Setting.Yakuwari)ad.type, ad.mainP, ref character.p_knowTable);
                        if (Data.gd.chara[i].i_yaku != Setting.Yakuwari.y_Jinro)
                        {
                            Jinro.IsNotY((Setting.Yakuwari)ad.type, ad.mainP, ref character.i_knowTable);
                        }
                        Data.gd.chara[i] = character;
                        // In the shared table, the named character itself is marked as not holding
                        // the claimed role.
                        Jinro.IsNotY((Setting.Yakuwari)ad.type, i, ref Data.gd.knowTable);
                    }
                    else
                    {
                        // Everyone else who is neither in tuizuiP nor named is also marked not
                        // holding the claimed role, which narrows the role to the claimer and its
                        // rivals.
                        Jinro.IsNotY((Setting.Yakuwari)ad.type, i, ref Data.gd.knowTable);
                    }
                }
            }
            // The BGM is chosen from trust only after all trust changes above are done.
            Data.sp.ChangeBgmWithTrust();
        }

        /// <summary>
        /// Action 14, the counter-claim: picks who claims the role of the claim that just finished.
        /// </summary>
        public void SelectUserAction14(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9]);
            // The counter targets the last finished action's speaker, and it inherits that
            // action's tuizuiP and type, so type is the role just claimed.
            ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
            ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
            ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
            // Index 0 is dropped unless it passes the same basic checks as in action 13 and either
            // really holds the claimed role, or has a real role above 5 while the claimed role is
            // not 4.
            if ((ad.canPlayUser & 1) <= 0 || Data.gd.chara[0].id != 0 || Data.gd.baseData.autoMode <= 0 || Data.gd.chara[0].p_yaku != Setting.Yakuwari.y_Murabito || (Data.gd.baseData.sce_flg & 128UL) != 0 || ((int)Data.gd.chara[0].i_yaku != ad.type && ((int)Data.gd.chara[0].i_yaku <= 5 || ad.type == 4)))
            {
                ad.canPlayUser = (ushort)(ad.canPlayUser & ~(1 << 0));
            }
            // No counter-claim is weighed once four or more characters have claimed this role. The
            // method then returns with ad.power as it came in.
            if (Data.gd.yakuCONum[ad.type] >= 4)
            {
                return;
            }
            // The flag is set when someone other than index 0, whose doa is 0, really holds the
            // role but has not claimed it publicly.
            bool flag = false;
            for(int i = 0; i < Data.gd.baseData.totalNum; ++i)
            {
                if(Data.gd.chara[i].i_yaku == (Setting.Yakuwari)ad.type && Data.gd.chara[i].p_yaku != (Setting.Yakuwari)ad.type && Data.gd.chara[i].doa == 0 && i != 0)
                {
                    flag = true;
                }
            }

            List<ScenarioContents.SelPlayerData> list = new List<ScenarioContents.SelPlayerData>();
            int num = 0;
            float num2 = 0f;
            for (int j = Data.gd.baseData.autoMode; j < Data.gd.baseData.totalNum; j++)
            {
                float power = 0f;
                if ((ad.canPlayUser >> j & 1) > 0 && Data.gd.chara[j].p_yaku == Setting.Yakuwari.y_Murabito)
                {
                    // A true holder always counters, at a flat weight of 20, whatever the role.
                    if (ad.type == (int)Data.gd.chara[j].i_yaku)
                    {
                        power = ((ad.type != 4) ? 1f : 1f);
                        if (power > 0f)
                        {
                            power *= 20f;
                            ScenarioContents.SelPlayerData item;
                            item = default(SelPlayerData);
                            item.Initialize(j, ad.targetP, power, ad.type);
                            list.Add(item);
                            num2 += power;
                        }
                    }
                    else if ((int)Data.gd.chara[j].i_yaku > 5 && ad.type != (int)Setting.Yakuwari.y_Lover)
                    {
                        bool flag2 = true;
                        int num3 = 0;
                        if ((Data.gd.chara[j].scenarioFlg & 4) > 0)
                        {
                            flag2 = false;
                        }
                        else if (Data.gd.chara[j].i_yaku == Setting.Yakuwari.y_Jinro)
                        {
                            for (int k = 0; k < Data.gd.baseData.totalNum; k++)
                            {
                                if (Data.gd.chara[k].i_yaku == Setting.Yakuwari.y_Jinro)
                                {
                                    if (Data.gd.chara[k].p_yaku == (Setting.Yakuwari)ad.type)
                                    {
                                        flag2 = false;
                                        break;
                                    }
                                    else if(Data.gd.chara[k].p_yaku != Setting.Yakuwari.y_Murabito)
                                    {
                                        num3++;
                                    }
                                }
                            }
                        }
                        if((Data.gd.baseData.sce_flg & 268435456UL) > 0)
                        {
                            if(Data.gd.chara[Data.gd.personFromId[5]].i_yaku == (Setting.Yakuwari)ad.type || Data.gd.chara[Data.gd.personFromId[10]].i_yaku == (Setting.Yakuwari)ad.type)
                            {
                                if (Data.gd.chara[j].id != 5 && Data.gd.chara[j].id != 10)
                                {
                                    flag2 = false;
                                }
                            }
                            else
                            {
                                if (Data.gd.chara[j].id == 5 || Data.gd.chara[j].id == 10)
                                {
                                    flag2 = false;
                                }
                            }
                        }
                        // When index 0 is a Jinro still publicly Murabito, at least two have
                        // claimed the role, and a true holder has not spoken, no false counter is
                        // weighed.
                        if (Data.gd.chara[0].i_yaku == Setting.Yakuwari.y_Jinro && Data.gd.chara[0].p_yaku == Setting.Yakuwari.y_Murabito && Data.gd.yakuCONum[ad.type] >= 2 && flag)
                        {
                            flag2 = false;
                        }
                        if (flag2)
                        {
                            float? win_ratio = null;
                            power = Jinro.GetRate(j, Data.gd.rateTbl, (Setting.Yakuwari)ad.type, ref win_ratio);
                            if (power > 0f)
                            {
                                // The penalty grows with the number of claims already made. With
                                // courage, desire and logic all at 0.5 the blend is 0.5, so two
                                // prior claims cost 0.5*2*0.3 = 0.3.
                                power += -Jinro.GetYokushi(j, 0.1f) - (Data.gd.GetAttr(j, E_att.at_Courage, true) * 0.35f + Data.gd.GetAttr(j, E_att.at_Desire, false) * 0.4f + Data.gd.GetAttr(j, E_att.at_Logic, false) * 0.25f) * Data.gd.yakuCONum[ad.type] * 0.3f;
                                if (Data.gd.chara[j].i_yaku == Setting.Yakuwari.y_Kyojin)
                                {
                                    power += 0.15f + Util.GetRandF() * 0.5f;
                                    // A Kyojin countering role 2 while role 1 cannot be claimed,
                                    // or role 1 while role 2 cannot, gets +0.5 while fewer than
                                    // two have claimed, and +0.1 after that.
                                    if ((ad.type == 2 && !Data.gd.canCoByYaku[1]) || (ad.type == 1 && !Data.gd.canCoByYaku[2]))
                                    {
                                        if (Data.gd.yakuCONum[ad.type] < 2)
                                        {
                                            power += 0.5f;
                                        }
                                        else
                                        {
                                            power += 0.1f;
                                        }
                                    }
                                    power -= 0.1f * (Data.gd.GetAttr(j, E_att.at_Neat, true) * 0.5f + Data.gd.GetAttr(j, E_att.at_Desire, false) * 0.5f);
                                }
                                else if (Data.gd.chara[j].i_yaku == Setting.Yakuwari.y_Fox)
                                {
                                    power += Util.GetRandF() * 0.5f;
                                    power -= 0.1f * (Data.gd.GetAttr(j, E_att.at_Playful, true) * 0.4f + Data.gd.GetAttr(j, E_att.at_Desire, false) * 0.6f);
                                }
                                else if (Data.gd.chara[j].i_yaku == Setting.Yakuwari.y_Jinro)
                                {
                                    power += Util.GetRandF() * 0.55f;
                                    power -= 0.1f * (Data.gd.GetAttr(j, E_att.at_Social, true) * 0.5f + Data.gd.GetAttr(j, E_att.at_Desire, false) * 0.5f);
                                    power -= (float)num3 / (float)Data.gd.baseData.yakuNum[7] * 0.4f;
                                    if (num3 >= Data.gd.yakuAliveNum[7] - 1)
                                    {
                                        if (Data.gd.aliveNum <= 4)
                                        {
                                            power -= 0.2f + Data.gd.GetAttr(j, E_att.at_Playful, true) * 0.1f;
                                        }
                                        else if (Data.gd.baseData.yakuNum[5] <= 0 && Data.gd.baseData.yakuNum[3] <= 0)
                                        {
                                            power -= 0.5f - Data.gd.GetAbil(j, E_abil.ab_Logic, false) - Data.gd.GetAttr(j, E_att.at_Logic, false) * 0.5f;
                                        }
                                        else
                                        {
                                            power -= 0.3f + Data.gd.GetAttr(j, E_att.at_Logic, false) * 0.5f;
                                        }
                                    }
                                }
                                // A Jinro that was named by a result and faces no counter
                                // yet gets a push, but only if no villager-public
                                // character is a vote or suspicion candidate
                                // (peopleFlg[1]) or cold-slept (peopleFlg[3]).
                                if ((Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP & (1 << j)) > 0 && Data.gd.chara[j].i_yaku == Setting.Yakuwari.y_Jinro && Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP == 0)
                                {
                                    bool flag3 = true;
                                    ushort num4 = (ushort)(Data.gd.peopleFlg[1] | Data.gd.peopleFlg[3]);
                                    for (int k = 0; k < Data.gd.baseData.totalNum; k++)
                                    {
                                        if ((num4 & (1 << k)) > 0 && Data.gd.chara[k].p_yaku == Setting.Yakuwari.y_Murabito)
                                        {
                                            flag3 = false;
                                        }
                                    }
                                    if (flag3)
                                    {
                                        power += Data.gd.GetAttr(j, E_att.at_Desire, false) * 0.5f + Data.gd.GetAttr(j, E_att.at_Playful, false) * 0.5f;
                                    }
                                }
                                // False counters are scaled by 100, so they usually outweigh the
                                // flat 20 of a true holder only when their margin is above 0.2.
                                if (power > 0f)
                                {
                                    power *= 100f;
                                    ScenarioContents.SelPlayerData item;
                                    item = default(SelPlayerData);
                                    item.Initialize(j, ad.targetP, power, ad.type);
                                    list.Add(item);
                                    num2 += power;
                                }
                            }
                        }
                    }
                }
            }

            // Bit 0 set with no other candidate leaves the counter to index 0 alone, at power 0.
            if (list.Count == 0)
            {
                if((ad.canPlayUser & 1) > 0)
                {
                    ad.power = 0f;
                }
                else
                {
                    ad.power = -1f;
                }
                return;
            }
            float num5 = Util.GetRandF() * num2;
            for (int l = 0; l < list.Count; l++)
            {
                if (num5 < list[l].power)
                {
                    num = l;
                    break;
                }
                num5 -= list[l].power;
            }
            // type is rewritten with the same value, since every candidate carries ad.type.
            ad.power = num2;
            ad.mainP = list[num].main;
            ad.type = list[num].type;
        }

        /// <summary>
        /// Action 24: the one named by a white or black call (action 18) answers the caller.
        /// </summary>
        public void DoItAction24(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // The speaker is marked in peopleFlg[6], which the Select methods exclude when
            // building canPlayUser.
            Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));
            int costumeNum = 0;

            List<string> list = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_hosho_get[0], new char[] { '|' });
            string text = list[0];

            // {0} takes the caller's name. {1} takes the speaker's own public role name for type
            // 0, and a shared base text for any other type.
            util.Util.Replace(ref text, "{0}",
                Data.Chara[Data.gd.chara[ad.targetP].id].name);
            util.Util.Replace(ref text, "{1}", 
                ad.type == 0 ? setting.Setting.YakushokuName[(int)Data.gd.chara[ad.mainP].p_yaku] : Data.sp.m_rs.GetScenarioBaseText(4, 68));
            list[0] = text;

            if (list.Count == 2)
            {
                costumeNum = int.Parse(list[1]);
            }

            Data.gd.GainHate(ad.mainP, 0.1f);

            Data.sp.FadeBgmInScript(0.2f, 1f, 2f, false, -1);
            Data.sp.PlaySeInScript("se_jin_09", 1f);
            // The colour screen on layer 25 is set inside a queued Script, so it runs in turn with
            // the steps queued around it.
            Data.sp.scriptQueue.Enqueue(new Script((float step) =>
            {
                Data.sp.SetColorScreen(0xFDFCE73Fu, 25u, -1);
                Data.sp.m_sb[25u].SetFade(0.1f, 1f, 0, 0f, -1, false);
                return true;
            }, (float step) =>
            {
                return true;
            }));

            // When index 0 answers, the caller (targetP) is shown instead, at the current
            // position, and the normal clip animation uses -1.
            if (ad.mainP == 0)
            {
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0u,
                    20u
                }, 30u, 0.15f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20u);
                Data.sp.ShowChara(ad.targetP, costumeNum, Data.gd.pos, 20u, false);
                Data.sp.SetNormalClipAnim(-1);
            }
            else
            {
                // For another speaker, layers 0 and 20 are copied to 29 before the new sprite
                // appears, and 29 then fades out to 30.
                Data.sp.SetCopyScreen(new List<uint>
                {
                    0u,
                    20u
                }, 29u, false);
                Data.sp.UnvisibleAllChara(20u);
                // The position moves on only when the caller is not index 0, so a reply to index 0
                // reuses the current slot.
                if (ad.targetP != 0)
                {
                    Data.gd.GetNextPos();
                }
                Data.sp.ShowChara(ad.mainP, costumeNum, Data.gd.pos, 20u, false);
                // Clip rectangles follow pos. At pos 1, layer 0 sits at x 240 at 480x270, and
                // layer 20 at x 180 at 600x337.5, which is the same 16:9 shape scaled by 1.25.
                Data.sp.SetClipAnim(new System.Collections.Generic.List<uint>
                {
                    0
                }, new Vector4((float)(240 * Data.gd.pos), 80f, (float)480, (float)270), 0f, 1f, false, default(Vector4?), true);
                Data.sp.SetClipAnim(new System.Collections.Generic.List<uint>
                {
                    20u
                }, new Vector4((float)(240 * Data.gd.pos - 60), 60f, (float)600, 337.5f), 0f, 1f, false, default(Vector4?), true);
                // The fade mode is 2 at position 0 and 4 at any other position.
                Data.sp.SetFadeScreen(new List<uint>
                {
                    29u
                }, 30u, 0.15f, Data.gd.pos == 0 ? 2 : 4, false, true, true);
            }
            Data.sp.WaitFade(new List<uint>
            {
                25
            }, false, true);
            Data.sp.WaitSec(0.15f, true);
            Data.sp.SetFadeScreen(new List<uint>
            {
                25u
            }, 26u, 0.15f, 3, false, true, true);
            Data.sp.WaitClipAnim(new List<uint>
            {
                0,
                20u
            }, true);
            Data.sp.WaitFade(new List<uint>
            {
                30u,
                26u
            }, true, true);
            Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
            Data.sp.SetText(list[0], false, 50u, "test");
        }

        public void DoAfterAction24(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // forwardNext is cleared after the answer, so the scenario does not skip ahead on its
            // own.
            Data.gd.forwardNext = false;
        }

        /// <summary>
        /// Action 25: the one declared an enemy (action 19) answers the caller. The player is never
        /// made to answer.
        /// </summary>
        public void SelectUserAction25(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Speaker and target swap from the finished action 19: the one it named now speaks to
            // the one who named it.
            ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
            ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
            ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
            // Only the named character may take this action.
            ad.canPlayUser = (ushort)(1 << ad.mainP);
            // 自殺を防いで手動で自滅するのを封じたいので、
            // ここでプレイヤーシナリオへ差し替えないようにしておく
            if ((ad.canPlayUser & 1) > 0 && Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0)
            {
                // ANDing with -2 clears only bit 0, and power -1 keeps the action from being
                // picked.
                ad.canPlayUser = (ushort)(ad.canPlayUser & -2);
                ad.power = -1;
                return;
            }
            // Any other named character answers at a fixed power of 1.
            ad.power = 1;
        }

        /// <summary>
        /// Plays that answer, with a one-time explanation dialog.
        /// </summary>
        public void DoItAction25(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));
            int costumeNum = 0;
            // The enemy answer uses t_hosho_get[1], while action 24 uses entry 0; only {0}, the
            // caller's name, is filled.
            List<string> list = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_hosho_get[1], new char[]
            {
            '|'
            });
            string text = list[0];

            util.Util.Replace(ref text, "{0}", 
                Data.Chara[Data.gd.chara[ad.targetP].id].name);
            list[0] = text;

            if (list.Count == 2)
            {
                costumeNum = int.Parse(list[1]);
            }
            Data.gd.GainHate(ad.mainP, 0.1f);

            if (ad.mainP == 0)
            {
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0u,
                    20u
                }, 30u, 0.15f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20u);
                Data.sp.ShowChara(ad.targetP, costumeNum, Data.gd.pos, 20u, false);
                Data.sp.SetNormalClipAnim(-1);
                Data.sp.WaitClipAnim(new List<uint>
                {
                    0,
                    20u
                }, true);
                Data.sp.WaitFade(new List<uint>
                {
                    30,
                }, true, true);
            }
            else
            {
                Data.sp.SetCopyScreen(new List<uint>
                {
                    0u,
                    20u
                }, 31u, false);
                Data.sp.UnvisibleAllChara(20u);
                // Mutes the BGM during the silhouette beat, then brings it back after
                // the copy to 28.
                Data.sp.FadeBgmInScript(-1f, 0f, 0.05f, false, -1);
                if (ad.targetP != 0)
                {
                    Data.gd.GetNextPos();
                }
                Data.sp.ShowChara(ad.mainP, costumeNum, Data.gd.pos, 20u, false);
                Data.sp.scriptQueue.Enqueue(new Script((float step) =>
                {
                    // Layer 20 is tinted to black for the silhouette and restored to white after
                    // the copy to 28.
                    Data.sp.m_sb[20].SetColorCoeff(new Vector4(0f, 0f, 0f, 1f));
                    return true;
                }, (float step) =>
                {
                    return true;
                }));
                Data.sp.SetClipAnim(new System.Collections.Generic.List<uint>
                {
                    0
                }, new Vector4((float)(240 * Data.gd.pos), 80f, (float)480, (float)270), 0f, 1f, false, default(Vector4?), true);
                Data.sp.SetClipAnim(new System.Collections.Generic.List<uint>
                {
                    20u
                }, new Vector4((float)(240 * Data.gd.pos - 60), 60f, (float)600, 337.5f), 0f, 1f, false, default(Vector4?), true);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    31u
                }, 30u, 0.1f, Data.gd.pos == 0 ? 2 : 4, false, true, true);
                // The 0.3 second wait holds the silhouette on screen before the copy to 28 and the
                // return of colour.
                Data.sp.WaitSec(0.3f, true);
                Data.sp.SetCopyScreen(new System.Collections.Generic.List<uint>
                {
                    0u,
                    20u
                }, 28u, false);
                Data.sp.scriptQueue.Enqueue(new Script((float step) =>
                {
                    Data.sp.m_sb[20].SetColorCoeff(new Vector4(1f, 1f, 1f, 1f));
                    return true;
                }, (float step) =>
                {
                    return true;
                }));
                Data.sp.FadeBgmInScript(-1f, 1f, 2f, false, -1);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    28u
                }, 29u, 0.1f, 5, false, true, true);
                Data.sp.WaitFade(new List<uint>
                {
                    29,
                    30
                }, true, true);
            }
            Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
            Data.sp.SetText(list[0], false, 50u, "test");
            // Bit 8192 of sce_all_flg marks that the explanation dialog has been shown. The dialog
            // runs only while the bit is clear.
            if ((Data.gd.baseData.sce_all_flg & 8192ul) == 0)
            {
                Data.sp.WaitText(50u, "test", true);
                Data.sp.PlaySeInScript("se_square", 1f);
                Data.sp.SetDialogScreen(50400u, Data.sp.m_rs.GetScenarioBaseText(4, 60), 2, false);
                // The queued Script sets the bit first, and its second callback returns true only
                // once GetSelect(0) is 0 or more, that is, once a choice has been made.
                Data.sp.scriptQueue.Enqueue(new Script((float step) => {
                    Data.gd.baseData.sce_all_flg = Data.gd.baseData.sce_all_flg | 8192ul;
                    return true;
                }, delegate (float step) {
                    if (Data.sp.GetSelect(0) >= 0) {
                        return true;
                    }
                    return false;
                }));
                Data.sp.HideInterface(50u, true);

                // forwardNext is set only on the path that shows the dialog; otherwise the scene
                // waits as usual.
                Data.gd.forwardNext = true;
            }
        }

        /// <summary>
        /// Action 26, proposing the vote once nothing else is left to do: picks the proposer.
        /// </summary>
        public void SelectUserAction26(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Flag 1024 is set in DoAfterAction26 and cleared at the end of the
            // voting transition. It keeps the proposal to once per vote cycle.
            if ((sd.flg & 1024) > 0) return;
            // The proposal opens a phase, so it steps aside once any action is
            // recorded in actionsDid.
            if (Data.gd.actionsDid.Count > 0) return;
            // Unlike the other actions, peopleFlg[9] is not excluded here, so only those who have
            // already spoken are left out.
            ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6]);

            List<ScenarioContents.SelPlayerData> selList = new List<ScenarioContents.SelPlayerData>();
            int selected = 0;
            float total = 0f;
            for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
            {
                if ((ad.canPlayUser >> i & 1) <= 0) continue;

                float yokushi = Jinro.GetYokushi(i, 0.1f);
                // There is no threshold here, so every speaker becomes a candidate. With a
                // restraint of 0.21 and social, neatness and playfulness all at 0.5, the weight is
                // 0.8*100*0.5 = 40.
                float power = 1.01f - yokushi;
                power = power * 100f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Social, true) * 0.45f
                    + Data.gd.GetAttr(i, setting.Setting.E_att.at_Neat, false) * 0.25f
                    + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful, true) * 0.3f);
                ScenarioContents.SelPlayerData data = default(ScenarioContents.SelPlayerData);
                data.Initialize(i, -1, power, 0);
                selList.Add(data);
                total += power;
            }
            // The pick runs before the empty check; with no candidate the total is 0 and the loop
            // does nothing.
            float rand = util.Util.GetRandF() * total;
            for (int i = 0; i < selList.Count; i++)
            {
                if (rand < selList[i].power)
                {
                    selected = i;
                    break;
                }
                rand -= selList[i].power;
            }
            // With no candidate the proposal is not offered.
            if (selList.Count == 0) return;
            // The power is the sum of all candidate weights, so more and livelier
            // candidates make the proposal more likely to win.
            ad.power = total;
            ad.mainP = selList[selected].main;
        }

        public void DoItAction26(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));
            int costumeNum = 0;
            // ad.type is 0 from SelectUserAction26; a negative type would fall back to entry 0.
            List<string> list = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_tohyo_go[ad.type >= 0 ? ad.type : 0], new char[] { '|' });

            if (list.Count == 2)
            {
                costumeNum = int.Parse(list[1]);
            }
            Data.gd.GainHate(ad.mainP, 0.1f);

            Data.sp.SetFadeScreen(new List<uint>
            {
                0u,
                20u
            }, 30u, 0.25f, 0, false, false, true);
            Data.sp.UnvisibleAllChara(20u);
            // When index 0 proposes, pos is set to 1 directly and no sprite is shown.
            if (ad.mainP == 0)
            {
                Data.gd.pos = 1;
                Data.sp.SetNormalClipAnim(-1);
            }
            else
            {
                Data.sp.ShowChara(ad.mainP, costumeNum, Data.gd.GetNextPos(), 20u, false);
                Data.sp.SetNormalClipAnim(Data.gd.pos);
            }
            Data.sp.WaitClipAnim(new List<uint>
            {
                0,
                20u
            }, true);
            Data.sp.WaitFade(new List<uint>
            {
                30,
            }, true, true);
            Data.sp.SetInterface(50u, ad.mainP, -1, true, true);
            Data.sp.SetText(list[0], false, 50u, "test");
        }

        public void DoAfterAction26(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Set after the proposal rather than in SelectUserAction26, so a
            // proposal that is not played does not lock it out.
            sd.flg = (ushort)(sd.flg | 1024);
        }

        /// <summary>
        /// Action 27, moving on to the vote after a proposal. Only the player can take it.
        /// </summary>
        public void SelectUserAction27(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Offered to the player alone, at zero power.
            ad.canPlayUser = 1;
            ad.mainP = 0;
            ad.power = 0;
        }

        /// <summary>
        /// Shows the closing line and switches to the vote screen.
        /// </summary>
        public void DoItAction27(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Shows the closing line from a shared text entry, then transitions to
            // voting.
            Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));
            int costumeNum = 0;
            // The closing line comes from a shared base text, not the speaker's own lines, so
            // every speaker uses the same wording.
            List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioBaseText(4, 63), new char[]{
            '|'
            });

            if (list.Count == 2)
            {
                costumeNum = int.Parse(list[1]);
            }
            Data.gd.GainHate(ad.mainP, 0.1f);

            Data.sp.SetFadeScreen(new List<uint>
            {
                0u,
                20u
            }, 30u, 0.25f, 0, false, false, true);
            Data.sp.UnvisibleAllChara(20u);
            if (ad.mainP == 0)
            {
                Data.gd.pos = 1;
                Data.sp.SetNormalClipAnim(-1);
            }
            else
            {
                Data.sp.ShowChara(ad.mainP, costumeNum, Data.gd.GetNextPos(), 20u, false);
                Data.sp.SetNormalClipAnim(Data.gd.pos);
            }
            Data.sp.WaitClipAnim(new List<uint>
            {
                0,
                20u
            }, true);
            Data.sp.WaitFade(new List<uint>
            {
                30,
            }, true, true);
            Data.sp.SetInterface(50u, ad.mainP, -1, true, true);
            Data.sp.SetText(list[0], false, 50u, "test");

            // The BGM switch is queued so it starts only once the closing line is up.
            Data.sp.scriptQueue.Enqueue(new Script((float step) =>
            {
                Data.sp.m_sm.PlayBgm("bgm00", 2.5f, 0.2f, -1, true);
                return true;
            }, (float step) =>
            {
                return true;
            }));

            // Waiting for the text keeps the fade to the vote screen from cutting the line short.
            Data.sp.WaitText(50u, "test", true);
            Data.sp.scriptQueue.Enqueue(new Script((float step) =>
            {
                Data.sp.m_sm.FadeBgm(-1f, 1, 1f, false, -1);
                Data.sp.SetColorScreen(uint.MaxValue, 50000u);
                return true;
            }, (float step) =>
            {
                return true;
            }));
            Data.sp.SetFadeScreen(new List<uint>
            {
                0u,
                20u,
                50u
            }, 50001u, 0.25f, 0, false, true, true);
            // The vote texture loads only after the screen has faded to the colour layer, so the
            // load is hidden.
            Data.sp.WaitFade(new List<uint>
            {
                50001u
            }, true, false);

            Data.sp.LoadTexture("vote");
            Data.sp.WaitLoad();
            Data.sp.scriptQueue.Enqueue(new Script((float step) =>
            {
                Data.sp.SetScreen(setting.Setting.Screen.s_Vote, 40u, true, false, -1);
                return true;
            }, (float step) =>
            {
                return true;
            }));
            Data.sp.SetFadeScreen(new List<uint>
            {
                50000u
            }, 50001u, 0.25f, 0, true, true, true);
            // Clears flag 1024 so the proposal can come again in the next cycle.
            sd.flg = (ushort)(sd.flg & ~1024);
        }

        /// <summary>
        /// Action 28: after a proposal, when the vote was called off, the phase is ended so the
        /// proposal comes round again.
        /// </summary>
        public void SelectUserAction28(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // This runs only after a proposal has set flag 1024.
            if ((sd.flg & 1024) == 0) return;
            // 投票がキャンセルされた場合、繰り上げイベント発生からやり直す。
            if (Data.gd.actionsDid.Count == 0) ad.power = 1;
        }

        /// <summary>
        /// forwardNext is set before the phase is closed in DoAfterAction28.
        /// </summary>
        public void DoItAction28(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Both this and DoAfterAction28 set forwardNext, so the scenario
            // advances immediately.
            Data.gd.forwardNext = true;
        }

        public void DoAfterAction28(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Setting phase to phaseMax ends the current phase.
            Data.gd.baseData.phase = Data.gd.baseData.phaseMax;
            Data.gd.forwardNext = true;
        }

        /// <summary>
        /// Action 29, cornering a liar: once the last speaker has lied, each character may see
        /// through it.
        /// </summary>
        public void SelectUserAction29(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Cornering is off until loop is above 2, without a lie (isLie above 0), and when
            // nothing has been said yet.
            if (Data.gd.baseData.loop <= 2) return;
            if (Data.gd.isLie <= 0) return;
            if (Data.gd.actionsDid.Count == 0) return;
            // Everyone in peopleFlg[0] may corner, including those who have already spoken.
            ad.canPlayUser = Data.gd.peopleFlg[0];

            int num = Data.gd.actionsDid.Count - 1;

            // The liar is taken to be the speaker of the latest recorded action.
            ad.targetP = Data.gd.actionsDid[num].mainP;
            ad.tuizuiP = 0;
            for (int i = 0; i < Data.gd.baseData.totalNum; i++)
            {
                if ((ad.canPlayUser >> i & 1) <= 0) continue;

                if (i == ad.targetP) continue;
                // Only characters whose i_rate for the liar is above 0 may see through it.
                if (Data.gd.chara[i].i_rate[ad.targetP] <= 0) continue;
                // Bit targetP in buf[11] marks that this character has already cornered the liar,
                // so it cannot do so twice.
                if ((Data.gd.chara[i].buf[11] & (1 << ad.targetP)) != 0) continue;
                // 追いつめの可能性
                float n = Jinro.GetLieSenceRate(i, ad.targetP);
                // A nonzero buf[10] on the liar brings in a second character, found by GetZeroNum.
                // If that character's lie sense is higher, it is used instead.
                if (Data.gd.chara[ad.targetP].buf[10] > 0)
                {
                    float n2 = Jinro.GetLieSenceRate(Data.gd.GetZeroNum(Data.gd.chara[ad.targetP].buf[10]), ad.targetP);
                    if (n2 > n) n = n2;
                }
                // The chance is 0.001 + sense*isLie. With a sense of 0.5 and isLie at 0.2 this is
                // 0.101, about one roll in ten.
                float num2 = 0.001f + n * Data.gd.isLie;
                // With bit 536870912 of sce_flg set, a liar with id 12 is cornered at a tenth of
                // the chance.
                if (Data.gd.chara[ad.targetP].id == 12 && (Data.gd.baseData.sce_flg & 536870912ul) > 0)
                {
                    num2 *= 0.1f;
                }
                if (util.Util.GetRandF() < num2)
                {
                    // When bit 128 of sce_flg is set, nobody corners index 0.
                    if ((Data.gd.baseData.sce_flg & 128ul) == 0 || ad.targetP != 0)
                    {
                        // mainP ends as the last character to succeed, while tuizuiP collects
                        // every one of them.
                        ad.mainP = i;
                        ad.tuizuiP = (ushort)(ad.tuizuiP | (1 << i));
                    }
                }
            }
            if (ad.tuizuiP == 0)
            {
                ad.power = 0;
                return;
            }
            // Power 10000 lets a successful cornering outweigh the other actions.
            ad.power = 10000;
        }

        public void DoItAction29(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            for (int i = 0; i < Data.gd.baseData.totalNum; i++)
            {
                if ((ad.tuizuiP & (1 << i)) <= 0)
                    continue;

                Data.gd.ChangeInsideTrust(i, ad.targetP, -1);
                // 間柄信頼度を減らし、村人陣営なら好感度も減少させる。
                if (Data.gd.chara[i].i_yaku <= Setting.Yakuwari.y_SinnyuuKonnpa)
                {
                    Data.gd.ChangeFriend(i, ad.targetP, -1.5f, false);
                }


                GameData.character chara2 = Data.gd.chara[i];
                // Each cornerer now treats the liar as black in its own i_knowTable.
                Jinro.IsBlack(ad.targetP, ref chara2.i_knowTable);
                Data.gd.chara[i] = chara2;

                // 誤爆フラグが立っていたら、役職狂を表現
                if ((Data.gd.chara[i].buf[7] & (1 << ad.targetP)) > 0)
                {
                    if (Data.gd.chara[i].i_yaku <= Setting.Yakuwari.y_SinnyuuKonnpa)
                    {
                        Data.gd.chara[i].buf[8] += 100;
                    }
                }
                // 追いつめた人を覚える
                Data.gd.chara[i].buf[11] |= (ushort)(1 << ad.targetP);
            }

            // プレイヤーが追い詰めた場合
            if ((ad.tuizuiP & 1) > 0)
            {
                // 追い詰めた選択時は効果音を止める
                Data.sp.StopAllSeInScript();

                // When index 0 is among the cornerers, mainP is forced to 0 so the line is spoken
                // by index 0 whoever else succeeded.
                ad.mainP = 0;

                Data.sp.scriptQueue.Enqueue(new Script((float step) =>
                {
                    Data.sp.m_sb[0u].SetFade(0.8f, 1, 5, 0, 0, false);
                    Data.sp.m_sb[20].SetFade(0.8f, 1, 100, 0, 1, false);
                    Data.sp.m_sm.FadeBgm(-1f, 0.15f, 0.05f, false, -1);
                    return true;
                }, (float step) =>
                {
                    return true;
                }));
                Data.sp.PlaySeInScript("se_uso", 1f);
                Data.sp.WaitFade(new List<uint>
                {
                    0u,
                    20
                }, false, false);

                Data.sp.WaitText(50u, "test", true);
                Data.sp.HideInterface(50u, true);



                Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
                // The line is built as fixed text, then the liar's name, then more fixed text.
                Data.sp.SetText(Data.sp.m_rs.GetScenarioRERSText(7, 2) + Data.Chara[Data.gd.chara[ad.targetP].id].name + Data.sp.m_rs.GetScenarioRERSText(7, 3), false, 50u, "test");

                // Bit 2048 of sce_all_flg marks that the cornering dialog has been shown, just as
                // bit 8192 does for action 25.
                if ((Data.gd.baseData.sce_all_flg & 2048ul) == 0)
                {
                    Data.sp.WaitText(50u, "test", true);
                    Data.sp.PlaySeInScript("se_square", 1f);
                    Data.sp.SetDialogScreen(50400u, Data.sp.m_rs.GetScenarioBaseText(4, 66), 3, false);

                    Data.sp.scriptQueue.Enqueue(new Script((float step) => {
                        Data.gd.baseData.sce_all_flg = Data.gd.baseData.sce_all_flg | 2048ul;
                        return true;
                    }, delegate (float step){
                        if (Data.sp.GetSelect(0) >= 0)
                        {
                            return true;
                        }
                        return false;
                    }));
                    Data.sp.HideInterface(50u, true);

                    Data.gd.forwardNext = true;
                }



                // The BGM, lowered at the start of the scene, is faded back up at the end.
                Data.sp.scriptQueue.Enqueue(new Script((float step) =>
                {
                    Data.sp.m_sm.FadeBgm(-1f, 1, 0.6f, false, -1);
                    return true;
                }, (float step) =>
                {
                    return true;
                }));
            }
        }

        public void DoAfterAction29(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            for (int i = 0; i < Data.gd.baseData.totalNum; i++)
            {
                if ((ad.tuizuiP & (1 << i)) <= 0)
                    continue;

                for (int j = 0; j < Data.gd.baseData.totalNum; j++)
                {
                    if (i == j) continue;
                    if (ad.targetP == j) continue;

                    // Each cornerer shifts its inside trust in every other character against the
                    // liar's view. If the liar's p_trust in j was 0.9 and the roll gives 0.5, the
                    // shift is 0.4*-0.5 = -0.2; if it was 0.1, the cornerer gains 0.2 trust in j.
                    Data.gd.ChangeInsideTrust(i, j, (Data.gd.chara[ad.targetP].p_trust[j] - 0.5f) * 
                        -(0.3f + util.Util.GetRandF() * 0.4f));
                }
            }
            for (int i = 0; i < Data.gd.baseData.totalNum; i++)
            {
                if ((ad.tuizuiP & (1 << i)) <= 0)
                    continue;

                // One journal entry per cornerer. The third byte is 1, plus 128 for anyone other
                // than index 0, and the fourth packs public role and index as in DoAfterAction13.
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, (byte)((i == 0 ? 0 : 128) | 1), (byte)(System.Convert.ToInt32(Data.gd.chara[i].p_yaku) << 4 | i), 255, (byte)ad.targetP);
            }
            Data.gd.makeRate = true;
        }
    }
}
