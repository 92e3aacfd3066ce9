using System.Collections.Generic;
using setting;
using coreSystem;
using util;
using static setting.Setting;

namespace gnosia
{
    public partial class JinroNormalScenario : ScenarioContents
    {
        /// <summary>
        /// Builds the claim scenario as a list of action steps; the first picks who claims, the
        /// next two play the claim and apply its effects, and the last picks who answers with a
        /// counter-claim.
        /// </summary>
        public JinroNormalScenario() {
            scenarioType = ScenarioType.JINRO_NORMAL;
            frontierScenario = true;

            actionMainFunc = new GameData.SimpleDelegate[]
            {
                (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
                {
                    // Nobody can claim when none of role slots 1, 2 and 4 is open, so the action
                    // is skipped with ad left untouched.
                    if(!Data.gd.canCoByYaku[1] && !Data.gd.canCoByYaku[2] && !Data.gd.canCoByYaku[4])
                    {
                        return;
                    }
                    // Candidates are bits of a 16-bit mask: active, minus those who already acted
                    // this turn, minus those barred from talking. Bit i stands for chara[i].
                    ad.canPlayUser = (ushort)(Data.gd.peopleFlg[(int)gnosia.GameData.PeopleFlg.PFLG_ACTIVE] & ~Data.gd.peopleFlg[(int)gnosia.GameData.PeopleFlg.PFLG_NONACTION] & ~Data.gd.peopleFlg[(int)gnosia.GameData.PeopleFlg.PFLG_NOTALKY]);
                    bool userCanCo = false;
                    // Slot 0 stays a candidate only when it is the user's own character in auto
                    // mode, has not claimed yet (public role still villager) and the scenario is
                    // not fixed.
                    if ((ad.canPlayUser & 1) > 0 && Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0 && Data.gd.chara[0].p_yaku == Setting.Yakuwari.y_Murabito && (Data.gd.baseData.sce_flg & (1 << (int)gnosia.GameData.SceFlg.SFLG_FIXEDSCENARIO)) == 0)
                    {
                        // A user with a real role of 1, 2 or Lover may claim it only if that slot
                        // is open. A user with a real role above 5 may claim a fake role.
                        if((((int)Data.gd.chara[0].i_yaku <= 2 || Data.gd.chara[0].i_yaku == Setting.Yakuwari.y_Lover) && Data.gd.canCoByYaku[(int)Data.gd.chara[0].i_yaku]) || (int)Data.gd.chara[0].i_yaku > 5)
                        {
                            // The second test makes a fake-role user need slot 1 or 2 open, and
                            // keeps a real-role user tied to the open slot of their own role.
                            if(((int)Data.gd.chara[0].i_yaku <= 5 || Data.gd.canCoByYaku[1] || Data.gd.canCoByYaku[2]) && ((int)Data.gd.chara[0].i_yaku > 2 || Data.gd.canCoByYaku[(int)Data.gd.chara[0].i_yaku]))
                            {
                                userCanCo = true;
                            }
                        }
                    }
                    if (!userCanCo)
                    {
                        // Clearing bit 0 removes the user from the AI draw below and from the
                        // "user could still act" result when the list comes out empty.
                        ad.canPlayUser = (ushort)(ad.canPlayUser & ~(1 << 0));
                    }

                    int num = 0;
                    float num2 = 0.0f;

                    List<ScenarioContents.SelPlayerData> list = new List<ScenarioContents.SelPlayerData>();
                    // The loop starts at autoMode, so slot 0 is scored only when autoMode is above
                    // zero.
                    for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
                    {
                        int num2_ = -1;
                        float power = 0.0f;
                        if ((ad.canPlayUser >> i & 1) > 0 && Data.gd.chara[i].p_yaku == Setting.Yakuwari.y_Murabito)
                        {
                            // Truthful claim path: real role 1 or 2, or Lover only while both
                            // lovers are still alive (yakuAliveNum[4] == 2).
                            if ((int)Data.gd.chara[i].i_yaku <= 2 || (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Lover && Data.gd.yakuAliveNum[4] == 2))
                            {
                                float? winning_ratio = null;
                                power = Jinro.GetRate(i, Data.gd.rateTbl, Data.gd.chara[i].i_yaku, ref winning_ratio);

                                if (Data.gd.canCoByYaku[(int)Data.gd.chara[i].i_yaku] == false)
                                {
                                    // A closed slot zeroes the base rate, and every bonus after
                                    // this is skipped because they all sit behind power > 0.
                                    power = 0.0f;
                                }

                                if (power > 0.0f)
                                {
                                    // Reluctance costs up to 0.1 and a random 0 to 0.3 is added.
                                    // With rate 0.5, reluctance 0.05 and random 0.1, this gives
                                    // 0.55.
                                    power += -Jinro.GetYokushi(i, 0.1f) + Util.GetRandF() * 0.3f;
                                    if (Data.gd.baseData.state == 9)
                                    {
                                        power += Data.gd.GetAttr(i, E_att.at_Desire, false) * 0.15f;
                                    }
                                    if (Data.gd.baseData.day > 1)
                                    {
                                        // Each flagged (bit 16) entry in this character's role
                                        // history from earlier days adds a courage and social
                                        // weighted push, from 0.25 up to 1.25 when both attributes
                                        // are 1.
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
                                        // When role 3 can no longer be alive, claims are damped
                                        // more each day. Power is scaled by 1 + (day-1)*rate and
                                        // then the per-role cap is taken off. On day 3 with rate
                                        // 0.5 and max 1, 0.8 becomes 0.8*2 - 1 = 0.6.
                                        if (Data.gd.yakuAlivableNum[3] <= 0)
                                        {
                                            float num3 = 1f + (float)(Data.gd.baseData.day - 1) * Setting.CoStopWithoutKrate[(int)Data.gd.chara[i].i_yaku];
                                            power *= num3;
                                            power -= Setting.CoStopWithoutKmax[(int)Data.gd.chara[i].i_yaku];
                                        }
                                        if (power > 0.0f)
                                        {
                                            // The claimed role is the real role, so this is a true
                                            // claim.
                                            num2_ = (int)Data.gd.chara[i].i_yaku;
                                            float num3 = Jinro.GetAverageTrust(i, i, false, false);
                                            // A character who is poorly trusted (under 0.35) is
                                            // pushed to claim. At trust 0.25 with desire 0.8 this
                                            // adds 0.4.
                                            if (num3 < 0.35f)
                                            {
                                                power += (0.75f - num3) * Data.gd.GetAttr(i, E_att.at_Desire, false);
                                            }
                                            // The final weight is the score times 220 times a
                                            // personality mix whose weights add up to 1, so at
                                            // most 220 per score point.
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
                                        // A Jinro drops a fake role that a fellow Jinro already
                                        // claims. num3 counts the Jinros that have already claimed
                                        // any other role.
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
                                    // With this scenario flag, a fake claim of a role held by the
                                    // characters with id 5 or 10 is kept for those two alone, and
                                    // those two make no other fake claim.
                                    if((Data.gd.baseData.sce_flg & (1 << (int)gnosia.GameData.SceFlg.SFLG_HAVEKYOFOXGONG)) > 0)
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
                                        power = Jinro.GetRate(i, Data.gd.rateTbl, (Setting.Yakuwari)yaku, ref winning_ratio);
                                        if (power > 0.0f)
                                        {
                                            power += -Jinro.GetYokushi(i, 0.1f);
                                            if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Kyojin)
                                            {
                                                // Each real-role group gets its own random boldness
                                                // and its own personality brake. The Kyojin starts
                                                // with an extra 0.15.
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
                                                // Each Jinro that already claimed costs up to 0.4,
                                                // in proportion to the starting Jinro count
                                                // yakuNum[7]. Like the division at 600, this assumes
                                                // yakuNum[7] is nonzero.
                                                power -= ((float)num3 / (float)Data.gd.baseData.yakuNum[7]) * 0.4f;
                                                // When every other living Jinro has already claimed,
                                                // the last one is held back hard. The brake is
                                                // lighter once four or fewer are alive.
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
                                                // A fake claim is weighted by courage alone, unlike
                                                // the personality mix used for true claims.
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

                    // With no AI candidate, power 0 means the user may still claim and -1 means
                    // the action is not possible.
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
                    // Roulette draw: a random point in [0, total) is walked through the weights.
                    // With weights 30, 70 and a point of 50, the first is skipped (50-30=20) and
                    // the second is chosen.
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
                    // ad.power carries the total weight, not the weight of the one chosen.
                    ad.power = num2;
                    ad.mainP = list[num].main;
                    ad.type = list[num].type;
                },
                (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
                {
                    GameData.character character = Data.gd.chara[ad.mainP];
                    // The claimer's public knowledge is reset so that it shows only the claimed
                    // role.
                    Jinro.ClearTable(ref character.p_knowTable);
                    Jinro.IsY((Setting.Yakuwari)ad.type, ad.mainP, ref character.p_knowTable);
                    // Everyone now knows the claimer holds no other role from 1 to 5.
                    for (int i = 1; i <= 5; i++)
                    {
                        if(i != ad.type)
                        {
                            Jinro.IsNotY((Setting.Yakuwari)i, ad.mainP, ref Data.gd.knowTable);
                        }
                    }
                    character.p_yaku = (Setting.Yakuwari)ad.type;
                    // Alive counts are rebuilt after p_yaku changes, before the character copy is
                    // written back.
                    Jinro.MakeYakuAliveNum(ref Data.gd);
                    // character is a copy of the struct, so it has to be stored back for the
                    // changes to last.
                    Data.gd.chara[ad.mainP] = character;
                    ushort targetList = 0;
                    if (ad.mainP != 0 || Data.gd.chara[0].id != 0 || ((int)Data.gd.chara[ad.mainP].i_yaku) << 2 != 0)
                    {
                        // Builds the fake or real result history for the claim and returns a mask
                        // of the people it names.
                        targetList = Jinro.MakeFakeRireki(ad.mainP, (Setting.Yakuwari)ad.type, ref Data.gd);
                    }
                    ad.ctuizuiP = targetList;
                    if(ad.type == 1)
                    {
                        // For role 1, only living targets are named in the line.
                        targetList &= Data.gd.peopleFlg[(int)gnosia.GameData.PeopleFlg.PFLG_ALIVE];
                    }
                    // The claimer is marked as having acted, so it is not picked again this turn.
                    Data.gd.peopleFlg[(int)gnosia.GameData.PeopleFlg.PFLG_NONACTION] |= (ushort)((ushort)(0x1 << ad.mainP));
                    Data.gd.makeRate = true;
                    int num = 0;
                    List<string> list = new List<string>();
                    Data.sp.FadeBgmInScript(0f, 1f, 2f, false, -1);
                    // A plain claim line is used when there are no results or the role is above 2.
                    // Otherwise the "found" line names the targets.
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
                    // An optional second field, split off by '|', gives the pose index for
                    // ShowChara.
                    if (list.Count == 2)
                    {
                        num = int.Parse(list[1]);
                    }
                    Data.gd.GainHate(ad.mainP, 0.2f);
                    // A claim that differs from the real role is a lie, which sets the lie flag.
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
                    // Slot 0 is the player's viewpoint, so no portrait is shown for it.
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
                },
                (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
                {
                    // The diary packs the public role in the high nibble and the claimer index in
                    // the low nibble, which assumes an index below 16.
                    Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 2, (byte)((byte)(((int)Data.gd.chara[ad.mainP].p_yaku) << 4) | ad.mainP), (byte)ad.type, 15);
                    Data.gd.makeRate = true;
                    // Roles 3 and 5 and above skip all trust and knowledge changes.
                    if (ad.type < 5 && ad.type != 3)
                    {
                        for (int i = 0; i < Data.gd.baseData.totalNum; i++)
                        {
                            if (i == ad.mainP)
                            {
                                continue;
                            }
                            // Lover claims tie the claimer to its partner: full mutual trust, both
                            // publicly known as lovers, and others trust both. A non-partner is
                            // ruled out as a lover once two lover claims are alive.
                            if (ad.type == (int)Setting.Yakuwari.y_Lover)
                            {
                                if ((ad.tuizuiP & (0x1 << i)) > 0)
                                {
                                    Data.gd.ChangePersonaTrust(ad.mainP, i, 1f, 1f, 1f, false);
                                    Data.gd.ChangePersonaTrust(i, ad.mainP, 1f, 1f, 1f, false);
                                    Data.gd.ChangeInsideTrust(ad.mainP, i, 1f);
                                    Data.gd.ChangeInsideTrust(i, ad.mainP, 1f);
                                    Jinro.IsY(Setting.Yakuwari.y_Lover, ad.mainP, ref Data.gd.knowTable);
                                    Jinro.IsY(Setting.Yakuwari.y_Lover, i, ref Data.gd.knowTable);
                                    Data.gd.peopleFlg[(int)gnosia.GameData.PeopleFlg.PFLG_LOVER] |= (ushort)((ushort)(0x1 << ad.mainP));
                                    Data.gd.peopleFlg[(int)gnosia.GameData.PeopleFlg.PFLG_LOVER] |= (ushort)((ushort)(0x1 << i));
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
                                        Data.gd.peopleFlg[(int)gnosia.GameData.PeopleFlg.PFLG_LOVER] |= (ushort)((ushort)(0x1 << ad.mainP));
                                        Data.gd.peopleFlg[(int)gnosia.GameData.PeopleFlg.PFLG_LOVER] |= (ushort)((ushort)(0x1 << i));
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

                            // Dead characters are skipped. Below, a counter-claimer (tuizuiP) and
                            // the claimer lose mutual trust, as do counter-claimers among
                            // themselves. Inside trust drops only for those who really hold the
                            // role.
                            if (Data.gd.chara[i].doa != 0)
                            {
                                continue;
                            }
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
                                // j starts after i so that each pair of counter-claimers is
                                // handled once.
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
                                if ((int)Data.gd.chara[i].i_yaku <= 5)
                                {
                                    Data.gd.ChangeInsideTrust(i, ad.mainP, -1f);
                                }
                                Data.gd.ChangeFriend(i, ad.mainP, -1f, true);
                                GameData.character character = Data.gd.chara[i];
                                Jinro.IsNotY((Setting.Yakuwari)ad.type, ad.mainP, ref character.p_knowTable);
                                if (Data.gd.chara[i].i_yaku != Setting.Yakuwari.y_Jinro)
                                {
                                    Jinro.IsNotY((Setting.Yakuwari)ad.type, ad.mainP, ref character.i_knowTable);
                                }
                                // The edited copy is written back.
                                Data.gd.chara[i] = character;
                                Jinro.IsNotY((Setting.Yakuwari)ad.type, i, ref Data.gd.knowTable);
                            }
                            else
                            {
                                Jinro.IsNotY((Setting.Yakuwari)ad.type, i, ref Data.gd.knowTable);
                            }
                        }
                    }
                    Data.sp.ChangeBgmWithTrust();
                },
                (ref GameData.scenarioData sd, ref GameData.actionData ad) => 
                {
                    Data.sp.SetNormalClipAnim(-1);
                },
                (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
                {
                    // Counter-claim step: this answers the most recently finished claim, with its
                    // claimer as target.
                    ad.canPlayUser = (ushort)(Data.gd.peopleFlg[(int)gnosia.GameData.PeopleFlg.PFLG_ALIVE] & ~Data.gd.peopleFlg[(int)gnosia.GameData.PeopleFlg.PFLG_NONACTION] & ~Data.gd.peopleFlg[(int)gnosia.GameData.PeopleFlg.PFLG_NOTALKY]);
                    ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
                    ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
                    ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
                    // The user may counter only if its own role is open for claiming. It needs
                    // either the same real role, or a fake-capable role above 5 facing a claim
                    // other than Lover.
                    if ((ad.canPlayUser & 1) <= 0 || Data.gd.chara[0].id != 0 || Data.gd.baseData.autoMode <= 0 || Data.gd.chara[0].p_yaku != Setting.Yakuwari.y_Murabito || (Data.gd.baseData.sce_flg & (1 << (int)gnosia.GameData.SceFlg.SFLG_FIXEDSCENARIO)) != 0 || ((int)Data.gd.chara[0].i_yaku != ad.type && ((int)Data.gd.chara[0].i_yaku <= 5 || ad.type == 4)))
                    {
                        ad.canPlayUser = (ushort)(ad.canPlayUser & ~(1 << 0));
                    }
                    // No further counter-claims once four have claimed this role.
                    if (Data.gd.yakuCONum[ad.type] >= 4)
                    {
                        return;
                    }
                    bool flag = false;
                    // flag is set when an AI holder of the real role is alive and has not yet
                    // claimed.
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
                            if (ad.type == (int)Data.gd.chara[j].i_yaku)
                            {
                                // A true holder always gets a flat weight of 20, whatever the
                                // role.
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
                                if((Data.gd.baseData.sce_flg & (1 << (int)gnosia.GameData.SceFlg.SFLG_HAVEKYOFOXGONG)) > 0)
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
                                // A user Jinro who has not claimed leaves room for the true
                                // holder: AI Jinros stop fake countering once two claims already
                                // exist.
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
                                        // Each existing claim of this role makes a fake counter
                                        // less likely, at up to 0.3 per claim.
                                        power += -Jinro.GetYokushi(j, 0.1f) - (Data.gd.GetAttr(j, E_att.at_Courage, true) * 0.35f + Data.gd.GetAttr(j, E_att.at_Desire, false) * 0.4f + Data.gd.GetAttr(j, E_att.at_Logic, false) * 0.25f) * Data.gd.yakuCONum[ad.type] * 0.3f;
                                        if (Data.gd.chara[j].i_yaku == Setting.Yakuwari.y_Kyojin)
                                        {
                                            power += 0.15f + Util.GetRandF() * 0.5f;
                                            // A Kyojin is drawn more strongly to a role whose
                                            // partner slot is closed, mainly while fewer than two
                                            // have claimed it.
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
                                        // character is in a lynch or accusation state.
                                        if ((Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP & (1 << j)) > 0 && Data.gd.chara[j].i_yaku == Setting.Yakuwari.y_Jinro && Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP == 0)
                                        {
                                            bool flag3 = true;
                                            ushort num4 = (ushort)(Data.gd.peopleFlg[(int)gnosia.GameData.PeopleFlg.PFLG_LYNCHTALK] | Data.gd.peopleFlg[(int)gnosia.GameData.PeopleFlg.PFLG_LYNCHDO] | Data.gd.peopleFlg[(int)gnosia.GameData.PeopleFlg.PFLG_ACCTALK]);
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
                    // Same weighted draw as in the claim step.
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
                },
            };
        }
    }
}
