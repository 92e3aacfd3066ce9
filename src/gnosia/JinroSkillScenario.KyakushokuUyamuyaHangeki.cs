/*
 * Decides whether a character steps in with one of three reactive skills against the action stored
 * at Data.gd.actionsDid[Data.gd.doFinishNum], and then plays out that skill's effects. Each check_
 * method fills ad with an actor, a target and a power: -1 marks the skill as not used, and 0 is
 * set when character 0 may use it with autoMode on. The doResult_ methods read the same action
 * entry into a local, adjust its cpower, cpower2, cpower3 or ctuizuiP, and store it back.
 * Characters who have already acted get a bit set in peopleFlg[6], which every check here excludes
 * through canPlayUser. doResult_Skill_Hangeki fills ad.power, power2 and power3, and
 * doResult_F_Skill_Hangeki later passes ad to Jinro.CalAttackResult.
 */
using System.Collections.Generic;
using Rewired;
using UnityEngine;
using util;
using setting;
using coreSystem;
using System;
using Random = UnityEngine.Random;

namespace gnosia
{
    public partial class JinroSkillScenario : ScenarioContents
    {
        //客食 チェック

        public static void check_Kyakushoku(ref GameData.scenarioData sd, ref GameData.actionData ad)

        {

            // Without one of these five flag bits the method returns at once and leaves ad
            // untouched, ad.power included.
            if ((Data.gd.actionFlg & (GameData.ACTION_FLAG_UTAGAI | 2048ul | GameData.ACTION_FLAG_KABAI | GameData.ACTION_FLAG_DOTOHYO | GameData.ACTION_FLAG_DONTTOHYO)) == 0)

                return;



            // tgt is the actor of the action being answered. It goes to the rate functions as
            // their second argument.
            int tgt = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;

            // With bit 2048 set and UTAGAI clear, the skill targets the original actor. In every
            // other case it targets that action's own target.
            if ((Data.gd.actionFlg & 2048ul) > 0 && (Data.gd.actionFlg & GameData.ACTION_FLAG_UTAGAI) == 0)

                ad.targetP = tgt;

            else

                ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;

            ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;

            ad.counterP = Data.gd.actionsDid[Data.gd.doFinishNum].counterP;

            ad.ctuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP;

            // Bit i stands for character i. The mask keeps only those with a PEOPLE_STATUS bit and
            // no bit in peopleFlg[6] or [9], and it drops the action's target. Because the mask is
            // a ushort, it covers at most 16 characters.
            ad.canPlayUser = (ushort)(Data.gd.peopleFlg[GameData.PEOPLE_STATUS] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9]

                & ~(1 << Data.gd.actionsDid[Data.gd.doFinishNum].targetP)); //対象以外

            int type = Data.gd.actionsDid[Data.gd.doFinishNum].type;

            // cpower3 drops by 0.3 each time this skill resolves (see doResult_Kyakushoku). Once
            // it reaches zero or below, the only path left is character 0 under autoMode.
            float power3 = Data.gd.actionsDid[Data.gd.doFinishNum].cpower3;

            // With no cpower3 left, no AI scoring happens. ad.power becomes 0 for character 0
            // under autoMode when they hold the skill, and -1 otherwise.
            if (power3 <= 0)

            {

                //使えるのはユーザだけ

                if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, Setting.SkillList.sk_Perform_Kyakushoku))

                {

                    ad.power = 0;

                    return; //自動化選んでいればOK

                }

                else

                {

                    ad.power = -1;

                    return;

                }

            }

            else

            {

                // This branch also needs chara[0].id == 0. When it sets power 0, the method still
                // goes on to score AI candidates, which can overwrite that value below.
                if ((ad.canPlayUser & 1) > 0 && Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, Setting.SkillList.sk_Perform_Kyakushoku))

                {

                    ad.power = 0;

                }

                else

                {

                    //ユーザーが使うことはない

                    ad.canPlayUser = (ushort)(ad.canPlayUser & ~1);

                }

            }



            // Returns when two or fewer characters are still unflagged in peopleFlg[6]. For
            // example, totalNum 5 with 3 flagged gives 2, so it returns. ad.power is then whatever
            // the branch above left.
            if (Data.gd.baseData.totalNum - util.Util.Count16(Data.gd.peopleFlg[6]) <= 2)

                return;



            List<SelPlayerData> selplayer = new List<SelPlayerData>();

            int bestNum = 0;

            float alpower = 0;



            for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)

            {

                if (((ad.canPlayUser >> i) & 1) > 0 && Jinro.HaveSkill(i, Setting.SkillList.sk_Perform_Kyakushoku))

                {

                    float hanronp = -1;

                    // On day 1, a rate is computed only if this character's p_rate toward the
                    // target is already at 0 or 1 or beyond. On later days there is no such limit.
                    if (Data.gd.baseData.day > 1 || Data.gd.chara[i].p_rate[ad.targetP] <= 0 || Data.gd.chara[i].p_rate[ad.targetP] >= 1)

                    {

                        if ((Data.gd.actionFlg & GameData.ACTION_FLAG_UTAGAI) > 0)

                            hanronp = Jinro.GetUtagaiHanronTuizuiRate(i, tgt, ad.targetP, ad.counterP, type, power3);

                        else if ((Data.gd.actionFlg & GameData.ACTION_FLAG_KABAI) > 0)

                            hanronp = Jinro.GetKabaiHanronTuizuiRate(i, tgt, ad.targetP, ad.counterP, type, power3);

                        else if ((Data.gd.actionFlg & GameData.ACTION_FLAG_DOTOHYO) > 0)

                        {

                            // A character whose buf_dotohyo already has a bit for this target is
                            // skipped, and hanronp stays -1.
                            if ((Data.gd.chara[i].buf[(int)GameData.CBufKind.buf_dotohyo] & (1 << ad.targetP)) == 0)

                                hanronp = Jinro.GetDotohyoHanronTuizuiRate(i, tgt, ad.targetP, ad.counterP, type, power3);

                        }

                        else if ((Data.gd.actionFlg & GameData.ACTION_FLAG_DONTTOHYO) > 0)

                        {

                            if ((Data.gd.chara[i].buf[(int)GameData.CBufKind.buf_donttohyo] & (1 << ad.targetP)) == 0)

                                hanronp = Jinro.GetDonttohyoHanronTuizuiRate(i, tgt, ad.targetP, ad.counterP, type, power3);

                        }

                    }



                    // hanronp stays -1 when no rate was computed, so it fails this test.
                    if (hanronp > 0)

                    {

                        //skill

                        hanronp *= 0.75f + Data.gd.GetAbil(i, Setting.E_abil.ab_Perform) - Jinro.GetYokushi(i, 0.15f);

                        if (hanronp > 0)

                        {

                            //属性 論理0.3,社会0.2,演劇0.5

                            float rate = hanronp * 50f * (

                                0.2f * Data.gd.GetAttr(i, Setting.E_att.at_Social)

                                + 0.3f * Data.gd.GetAttr(i, Setting.E_att.at_Logic, true)

                                + 0.5f * Data.gd.GetAttr(i, Setting.E_att.at_Playful));

                            SelPlayerData n = new SelPlayerData();

                            // Stores the actor, the target, the weight and type 0. The selection
                            // below reads these back as main, tgt, power and type.
                            n.Initialize(i, ad.targetP, rate, 0);

                            selplayer.Add(n);

                            alpower += rate;

                        }

                    }

                }

            }



            // If no AI candidate scored, the method falls back to the character 0 autoMode case,
            // and otherwise reports -1.
            if (selplayer.Count == 0)

            {

                //ユーザが自動化できるならそうする

                if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, Setting.SkillList.sk_Perform_Kyakushoku))

                {

                    ad.power = 0;

                    return;

                }



                ad.power = -1;

                return;

            }



            // Roulette pick weighted by each candidate's rate. With weights 10 and 30 and a draw
            // of 25, 25 is not below 10, so num becomes 15. That is below 30, so index 1 wins. If
            // the loop never breaks, bestNum stays 0.
            float num = Util.GetRandF() * alpower;

            for (int i = 0; i != selplayer.Count; ++i)

            {

                if (num < selplayer[i].power)

                {

                    bestNum = i;

                    break;

                }

                else

                    num -= selplayer[i].power;

            }



            // The reported power is the sum over all candidates, not the weight of the one chosen.
            ad.power = alpower;

            ad.mainP = selplayer[bestNum].main;

            ad.targetP = selplayer[bestNum].tgt;

            ad.type = selplayer[bestNum].type;

        }



        //反論を接待で封殺する

        public static void doResult_Kyakushoku(ref GameData.scenarioData sd, ref GameData.actionData ad)

        {

            // Flags the actor in peopleFlg[6] so the checks in this class skip them from now on.
            Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));

            GameData.actionData a = Data.gd.actionsDid[Data.gd.doFinishNum];

            // Records the actor in the answered action's ctuizuiP mask, alongside the cpower3 cut
            // below.
            a.ctuizuiP = (ushort)(a.ctuizuiP | (1 << ad.mainP));

            int tgt = a.mainP; //反論対象

            // For example, cpower3 0.5 becomes 0.2 and then -0.1, so the third check after two
            // uses reaches the power3 <= 0 branch.
            a.cpower3 -= 0.3f; //追加ゲージを削っておく

            Data.gd.GainHate(ad.mainP, 0.2f);

            List<string> sn_text;

            string tempText;

            // The effect depends on the first matching action flag. UTAGAI raises the actor's
            // trust in the target and adds cover power. KABAI lowers that trust and adds attack
            // power. DOTOHYO only moves the target's feelings and adds cover. DONTTOHYO only adds
            // attack power.
            if ((Data.gd.actionFlg & GameData.ACTION_FLAG_UTAGAI) > 0)

            {

                Data.gd.chara[ad.mainP].buf[(int)GameData.CBufKind.buf_utagai] |= (ushort)(1 << ad.targetP);



                //信頼度アップ

                float hanRate = Jinro.GetHanronCharismaRate(a.counterP, a.mainP);

                // With hanRate 0.5, inside trust rises by 0.04 + 0.03 = 0.07. Persona trust rises
                // by 0.05 + 0.05 = 0.1, using 0.55 and the current inside trust as its extra
                // arguments.
                Data.gd.ChangeInsideTrust(ad.mainP, ad.targetP, 0.04f + hanRate * 0.06f);

                Data.gd.ChangePersonaTrust(ad.mainP, ad.targetP, 0.05f + hanRate * 0.1f

                    , 0.55f, Data.gd.GetInsideTrust(ad.mainP, ad.targetP, false));

                // The target's own trust and friendship toward the actor also rise. The size is
                // set by the target's attributes, weighted 0.4 and 0.6.
                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, 0.01f + 0.0375f * (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Courage, true) * 0.4f + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Logic) * 0.6f));

                Data.gd.ChangeFriend(ad.targetP, ad.mainP, 0.025f + 0.05f * (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Neat) * 0.4f + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Desire) * 0.6f), false);

                // Cover power is scaled by 25 + 50 * Perform here, compared with 50 + 50 * Perform
                // in the other branches. For example, Perform 0.5 gives 50 here and 75 elsewhere.
                a.cpower += Jinro.GetCoverLogic(ad.mainP, -1, 1.5f) * (25 + Data.gd.GetAbil(ad.mainP, Setting.E_abil.ab_Perform) * 50);

                a.cpower2 += Jinro.GetCoverPerform(ad.mainP, -1, 1.5f) * (25 + Data.gd.GetAbil(ad.mainP, Setting.E_abil.ab_Perform) * 50);

            }

            else if ((Data.gd.actionFlg & GameData.ACTION_FLAG_KABAI) > 0)

            {

                float hanRate = Jinro.GetHanronCharismaRate(a.counterP, a.mainP);

                // The mirror of the UTAGAI branch: each change is negated, and persona trust uses
                // the lowered inside trust with 0.45.
                Data.gd.ChangeInsideTrust(ad.mainP, ad.targetP, -(0.025f + 0.075f * hanRate));

                Data.gd.ChangePersonaTrust(ad.mainP, ad.targetP, -(0.05f + hanRate * 0.15f)

                    , Data.gd.GetInsideTrust(ad.mainP, ad.targetP, false) - 0.05f - 0.15f * hanRate

                    , 0.45f, true);

                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -(0.0125f + 0.0375f * (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Social) * 0.4f

                    + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Logic, true) * 0.6f)));

                Data.gd.ChangeFriend(ad.targetP, ad.mainP, -(0.025f + 0.05f * (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Neat, true) * 0.3f

                    + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Desire) * 0.7f)), false);

                // Attack values use 1.5 and 0.25 here, and 1.5 and 0 in the DONTTOHYO branch.
                a.cpower += Jinro.GetAttackLogic(ad.mainP, ad.targetP, 1.5f, 0.25f)

                    * (50 + Data.gd.GetAbil(ad.mainP, Setting.E_abil.ab_Perform) * 50);

                a.cpower2 += Jinro.GetAttackPerform(ad.mainP, ad.targetP, 1.5f, 0.25f)

                    * (50 + Data.gd.GetAbil(ad.mainP, Setting.E_abil.ab_Perform) * 50);

            }

            else if ((Data.gd.actionFlg & GameData.ACTION_FLAG_DOTOHYO) > 0)

            {

                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, 0.015f + 0.05f * (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Courage, true) * 0.4f

                    + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Logic) * 0.6f));

                Data.gd.ChangeFriend(ad.targetP, ad.mainP, 0.03f + 0.07f * (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Neat) * 0.4f

                    + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Desire) * 0.6f), false);

                a.cpower += Jinro.GetCoverLogic(ad.mainP, -1, 1.5f) * (50 + Data.gd.GetAbil(ad.mainP, Setting.E_abil.ab_Perform) * 50);

                a.cpower2 += Jinro.GetCoverPerform(ad.mainP, -1, 1.5f) * (50 + Data.gd.GetAbil(ad.mainP, Setting.E_abil.ab_Perform) * 50);

            }

            else if ((Data.gd.actionFlg & GameData.ACTION_FLAG_DONTTOHYO) > 0)

            {

                a.cpower += Jinro.GetAttackLogic(ad.mainP, ad.targetP, 1.5f, 0)

                    * (50 + Data.gd.GetAbil(ad.mainP, Setting.E_abil.ab_Perform) * 50);

                a.cpower2 += Jinro.GetAttackPerform(ad.mainP, ad.targetP, 1.5f, 0)

                    * (50 + Data.gd.GetAbil(ad.mainP, Setting.E_abil.ab_Perform) * 50);

            }



            // Writes the edited entry back. cpower, cpower2, cpower3 and ctuizuiP are all changed
            // on the local a, so every one of those changes waits on this store.
            Data.gd.actionsDid[Data.gd.doFinishNum] = a;



            // counterP's trust and friendship toward the actor rise in every branch, after the
            // flag-specific changes.
            Data.gd.ChangeInsideTrust(ad.counterP, ad.mainP, 0.025f + 0.075f * (Data.gd.GetAttr(ad.counterP, Setting.E_att.at_Neat, true) * 0.4f

                + Data.gd.GetAttr(ad.counterP, Setting.E_att.at_Playful, true) * 0.6f));

            Data.gd.ChangeFriend(ad.counterP, ad.mainP, 0.05f + 0.15f * (Data.gd.GetAttr(ad.counterP, Setting.E_att.at_Neat, true) * 0.4f

                + Data.gd.GetAttr(ad.counterP, Setting.E_att.at_Desire) * 0.6f), false);



            // Uses entry 2 of the actor's text list. Only the first '|' field gets names: {0} is
            // the answered actor, {1} is the target and {2} is counterP. The whole list goes to
            // SetNormalSerifu.
            sn_text = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_t_kyakushoku[2], '|');

            tempText = sn_text[0];

            util.Util.Replace(ref tempText, "{0}", Data.Chara[(int)Data.gd.chara[tgt].id].name); //反論対象者を差し込む

            sn_text[0] = tempText;

            tempText = sn_text[0];

            util.Util.Replace(ref tempText, "{1}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name); //反論対象を差し込む

            sn_text[0] = tempText;

            tempText = sn_text[0];

            util.Util.Replace(ref tempText, "{2}", Data.Chara[(int)Data.gd.chara[ad.counterP].id].name); //庇う対象者を差し込む

            sn_text[0] = tempText;



            Data.sp.PlaySeInScript("se_jin_20", 1f);

            // When the actor is character 0, pos is reset to 0 before GetNextPos picks the
            // speaking position.
            if (ad.mainP == 0)

                Data.gd.pos = 0;

            Data.sp.SetNormalSerifu(ad.mainP, -1, Data.gd.GetNextPos(), sn_text, false, false, ad.mainP == 0, true);

        }



        //決意1

        public static void doResult_1_Ketsui(ref GameData.scenarioData sd, ref GameData.actionData ad)

        {

            // The fourth byte packs p_yaku into the high four bits and mainP into the low four.
            // For example, p_yaku 3 and mainP 5 give 0x35. This holds only while both are below
            // 16. counterP is logged as the last byte.
            Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, (byte)GameData.NississiKind.Yakusyo

                , (byte)(((byte)Data.gd.chara[ad.mainP].p_yaku << 4) | ad.mainP)

                , 0xff, (byte)ad.counterP);

        }



        //決意2

        public static void doResult_2_Ketsui(ref GameData.scenarioData sd, ref GameData.actionData ad)

        {

            Data.sp.SetNormalClipAnim(-1);

        }



        //スキル うやむや

        public static void check_Skill_Uyamuya(ref GameData.scenarioData sd, ref GameData.actionData ad)

        {

            // Only UTAGAI and DOTOHYO actions qualify. Otherwise the method returns and leaves
            // ad.power as passed in.
            if ((Data.gd.actionFlg & (GameData.ACTION_FLAG_UTAGAI | GameData.ACTION_FLAG_DOTOHYO)) == 0)

                return;



            // The actor is the character the answered action was aimed at, and canPlayUser keeps
            // only that character's bit.
            ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;

            ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;

            ad.canPlayUser = (ushort)(Data.gd.peopleFlg[GameData.PEOPLE_STATUS] & ~Data.gd.peopleFlg[6]

                       & ~Data.gd.peopleFlg[9] & (1 << Data.gd.actionsDid[Data.gd.doFinishNum].targetP)); //対象のみ

            int type = Data.gd.actionsDid[Data.gd.doFinishNum].type;



            // When the target lacks the skill, the method returns without setting ad.power.
            if (Jinro.HaveSkill(ad.mainP, Setting.SkillList.sk_Stealth_Uyamuya) == false)

                return;



            // power3 is clamped at 0 and forced to 0 under ACTION_FLAG_NO_ALL, so the rate below
            // depends only on trust and yokushi.
            float power3 = Data.gd.actionsDid[Data.gd.doFinishNum].power3;

            if (power3 < 0)

                power3 = 0;

            if ((Data.gd.actionFlg & GameData.ACTION_FLAG_NO_ALL) > 0)

                power3 = 0;



            // Since canPlayUser holds only the target's bit, bit 0 is set only when the target is
            // character 0.
            if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)

            {

                ad.type = type;

                ad.power = 0;

                return;//自動化選んでいればOK

            }



            // If flags 6 or 9 excluded the target, this bit is clear and the method falls through
            // to -1.
            if (((ad.canPlayUser >> ad.mainP) & 1) > 0)

            {

                // Lower average trust raises the rate. For example, power3 0.3 and average trust
                // 0.6 give 0.2. With yokushi 0.1, power is 0.1, which is then scaled by Stealth *
                // 100 and the weights 0.4, 0.3 and 0.3.
                float rate = power3 - (Jinro.GetAverageTrust(ad.mainP, ad.mainP, false, false) - 0.5f);

                float power = rate - Jinro.GetYokushi(ad.mainP, 0.1f);

                if (power > 0)

                {

                    ad.power = power * Data.gd.GetAbil(ad.mainP, Setting.E_abil.ab_Stealth) * 100f

                        * (

                            0.4f * Data.gd.GetAttr(ad.mainP, Setting.E_att.at_Desire)

                            + 0.3f * Data.gd.GetAttr(ad.mainP, Setting.E_att.at_Playful)

                            + 0.3f * Data.gd.GetAttr(ad.mainP, Setting.E_att.at_Courage, true)

                        );

                    ad.type = type;

                    return;

                }

            }



            ad.power = -1;

        }



        //うやむや

        public static void doResult_Skill_Uyamuya(ref GameData.scenarioData sd, ref GameData.actionData ad)

        {

            // Flags the actor as having acted, as doResult_Kyakushoku does.
            Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));



            // power3 gets the same clamp and NO_ALL rule as in the check. Hate grows by 0.1 + 0.05
            // * power3, so power3 2 gives 0.2.
            float power3 = Data.gd.actionsDid[Data.gd.doFinishNum].power3;

            if (power3 < 0)

                power3 = 0;

            if ((Data.gd.actionFlg & GameData.ACTION_FLAG_NO_ALL) > 0)

                power3 = 0;



            Data.gd.GainHate(ad.mainP, 0.1f + 0.05f * power3);

            GameData.actionData a = Data.gd.actionsDid[Data.gd.doFinishNum];

            // Cover power of 50 times the cover values, plus a flat 100 times Stealth, is added to
            // the answered action's cpower and cpower2.
            a.cpower += Jinro.GetCoverLogic(ad.mainP) * 50;

            a.cpower2 += Jinro.GetCoverPerform(ad.mainP) * 50;

            a.cpower += Data.gd.GetAbil(ad.mainP, Setting.E_abil.ab_Stealth) * 100;

            a.cpower2 += Data.gd.GetAbil(ad.mainP, Setting.E_abil.ab_Stealth) * 100;

            Data.gd.actionsDid[Data.gd.doFinishNum] = a;



            int exprNum = 0;

            // An optional second '|' field holds an expression number for ShowChara. int.Parse
            // throws if that field is not an integer.
            List<string> sn_text = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_h_uyamuya[0], '|');

            if (sn_text.Count == 2)

                exprNum = int.Parse(sn_text[1]);



            Data.sp.FadeBgmInScript(-1, 0.25f, 0.1f, false);

            // For character 0, the clip covers the full 960x540 screen. For others, the character
            // is shown at the next position and clipped to a 480x270 box offset 240 px per pos
            // step. After the music change, the scene is rebuilt with the parsed expression.
            if (ad.mainP == 0)

            {

                Data.sp.SetFadeScreen(new List<uint>() { 0, (uint)GameData.E_GraphDrawPriority.drawp_hidewin }, (uint)GameData.E_GraphDrawPriority.drawp_fade, 0.1f, 0, false, false);    // フェード用のスクリーンを作っておく

                Data.sp.SetClipAnim(new List<uint>() { 0, (uint)GameData.E_GraphDrawPriority.drawp_hidewin }, new Vector4(0, 0, 960, 540), 0f, 1f, false);

                Data.sp.WaitFade(new List<uint>() { (uint)GameData.E_GraphDrawPriority.drawp_fade }, true);



                Data.sp.WaitSec(0.2f);

                Data.sp.PlayBgmInScript("bgm22", 0f, 1f);



                Data.sp.WaitSec(0.1f);



            }

            else

            {

                Data.sp.SetFadeScreen(new List<uint>() { 0, (uint)GameData.E_GraphDrawPriority.drawp_hidewin }, (uint)GameData.E_GraphDrawPriority.drawp_fade, 0.1f, 4, false, false);    // フェード用のスクリーンを作っておく

                Data.sp.UnvisibleAllChara();

                Data.sp.ShowChara(ad.mainP, 2, Data.gd.GetNextPos());

                Data.sp.SetClipAnim(new List<uint>() { 0, (uint)GameData.E_GraphDrawPriority.drawp_hidewin }, new Vector4(240 * Data.gd.pos, 80, 480, 270), 0f, 1f, false);

                Data.sp.WaitFade(new List<uint>() { (uint)GameData.E_GraphDrawPriority.drawp_fade }, true);



                Data.sp.WaitSec(0.2f);

                Data.sp.PlayBgmInScript("bgm22", 0f, 1f);



                // The fade screen is created again with its fifth argument at 0, where the first
                // one used 4, before the actor is shown with exprNum at the current pos.
                Data.sp.SetFadeScreen(new List<uint>() { 0, (uint)GameData.E_GraphDrawPriority.drawp_hidewin }, (uint)GameData.E_GraphDrawPriority.drawp_fade, 0.1f, 0, false, false);    // フェード用のスクリーンを作り直す

                Data.sp.UnvisibleAllChara();

                Data.sp.ShowChara(ad.mainP, exprNum, Data.gd.pos);

                Data.sp.WaitFade(new List<uint>() { (uint)GameData.E_GraphDrawPriority.drawp_fade }, true);

            }



            // 使用者のスキル表示

            Data.sp.SetInterface(50, ad.mainP, -1, true, true);

            Data.sp.SetText(sn_text[0]);

        }



        //うやむや 日誌登録

        public static void doResult_2_Skill_Uyamuya(ref GameData.scenarioData sd, ref GameData.actionData ad)

        {

            // Logs the same packed role-and-actor byte as doResult_1_Ketsui, with the answered
            // action's actor as the last byte.
            Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, (byte)GameData.NississiKind.Yakusyo

                , (byte)(((byte)Data.gd.chara[ad.mainP].p_yaku << 4) | ad.mainP)

                , 0xff, (byte)Data.gd.actionsDid[Data.gd.doFinishNum].mainP);



            // escape holds characters with a PEOPLE_STATUS bit who are not flagged in
            // peopleFlg[6].
            ushort escape = (ushort)(~Data.gd.peopleFlg[6] & Data.gd.peopleFlg[GameData.PEOPLE_STATUS]);



            for (int i = 0; i < Data.gd.baseData.totalNum; ++i)

            {

                if ((escape & (1 << i)) > 0 && i != ad.targetP)

                {

                    // Friendship toward the actor moves by (Playful - 0.5) * 0.1. For example,
                    // Playful 0.8 gives +0.03 and Playful 0.2 gives -0.03.
                    Data.gd.ChangeFriend(i, ad.mainP, (Data.gd.GetAttr(i, Setting.E_att.at_Playful) - 0.5f) * 0.1f, false);

                }

            }

        }



        //うやむや 後処理

        public static void doResult_3_Skill_Uyamuya(ref GameData.scenarioData sd, ref GameData.actionData ad)

        {

            // Resets the music and the clip animation that doResult_Skill_Uyamuya changed.
            Data.sp.ChangeBgmWithTrust();

            Data.sp.SetNormalClipAnim(-1);

        }





        //スキル 反撃

        public static void check_Skill_Hangeki(ref GameData.scenarioData sd, ref GameData.actionData ad)

        {

            // Roles swap: the character who was acted on becomes the actor, and the original actor
            // becomes the target. No actionFlg check gates this skill.
            ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;

            ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;

            ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;

            ad.canPlayUser = (ushort)(Data.gd.peopleFlg[GameData.PEOPLE_STATUS] & ~Data.gd.peopleFlg[6]

                       & ~Data.gd.peopleFlg[9] & (1 << Data.gd.actionsDid[Data.gd.doFinishNum].targetP)); //対象のみ

            // 動いた人が被害者じゃないとダメ

            if ((Data.gd.peopleFlg[GameData.PEOPLE_VICTOM] & (1 << ad.targetP)) == 0)

                return;



            // The early returns above and here leave ad.power as passed in.
            if (Jinro.HaveSkill(ad.mainP, Setting.SkillList.sk_Perform_Hangeki) == false)

                return;

            float power3 = Data.gd.actionsDid[Data.gd.doFinishNum].power3;

            if (power3 < 0)

                power3 = 0;

            if ((Data.gd.actionFlg & GameData.ACTION_FLAG_NO_ALL) > 0)

                power3 = 0;

            // With only the actor's bit in canPlayUser, this case applies only when character 0 is
            // the one being countered against.
            if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)

            {

                ad.type = 0;

                ad.power = 0;

                return;//自動化選んでいればOK

            }



            // No counter when the actor already rates the target at 1, when the target is revealed
            // or flagged in peopleFlg[9], or when the role-dependent rates show no enmity. Roles
            // up to y_SinnyuuKonnpa use i_rate and i_enemyRate, and later roles use p_enemyRate.
            if (Data.gd.chara[ad.mainP].p_rate[ad.targetP] >= 1

                || ((Data.gd.peopleFlg[GameData.PEOPLE_REVEAL] | Data.gd.peopleFlg[9]) >> ad.targetP & 1) > 0

                || ((int)Data.gd.chara[ad.mainP].i_yaku <= (int)Setting.Yakuwari.y_SinnyuuKonnpa

                    && (Data.gd.chara[ad.mainP].i_rate[ad.targetP] >= 1 || Data.gd.chara[ad.mainP].i_enemyRate[ad.targetP] <= 0))

                || (int)Data.gd.chara[ad.mainP].i_yaku > (int)Setting.Yakuwari.y_SinnyuuKonnpa

                    && Data.gd.chara[ad.mainP].p_enemyRate[ad.targetP] <= 0)

            {

                return;

            }

            if (((ad.canPlayUser >> ad.mainP) & 1) > 0)

            {

                // For example, average trust 0.6, yokushi 0.1, power3 0.2, inside trust 0.3 and
                // friendship 0.2 give 0.6 - 0.1 - 0.1 + 0.2 - 0.1 = 0.5. Low trust and low
                // friendship toward the target push the rate up.
                float rate = Jinro.GetAverageTrust(ad.targetP, ad.mainP, false, false) - Jinro.GetYokushi(ad.mainP, 0.1f) - power3 * 0.5f

                    + (0.5f - Data.gd.GetInsideTrust(ad.mainP, ad.targetP, false)) + Data.gd.GetFriend(ad.mainP, ad.targetP) * -0.5f;

                if (rate > 0)

                {

                    ad.power = rate * 100f

                        * (

                            0.4f * Data.gd.GetAttr(ad.mainP, Setting.E_att.at_Courage)

                            + 0.4f * Data.gd.GetAttr(ad.mainP, Setting.E_att.at_Neat, true)

                            + 0.2f * Data.gd.GetAttr(ad.mainP, Setting.E_att.at_Desire, true)

                        );

                    ad.type = 0;

                    return;

                }

            }



            // Also reached when flags 6 or 9 removed the actor's bit.
            ad.power = -1f;

        }



        //反撃

        public static void doResult_Skill_Hangeki(ref GameData.scenarioData sd, ref GameData.actionData ad)

        {

            // Flags the actor, adds hate as in Uyamuya, and adds 30 times the cover values to the
            // answered action.
            Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));



            float power3 = Data.gd.actionsDid[Data.gd.doFinishNum].power3;

            if (power3 < 0)

                power3 = 0;

            if ((Data.gd.actionFlg & GameData.ACTION_FLAG_NO_ALL) > 0)

                power3 = 0;

            Data.gd.GainHate(ad.mainP, 0.1f + 0.05f * power3);

            GameData.actionData a = Data.gd.actionsDid[Data.gd.doFinishNum];

            a.cpower += Jinro.GetCoverLogic(ad.mainP) * 30;

            a.cpower2 += Jinro.GetCoverPerform(ad.mainP) * 30;

            Data.gd.actionsDid[Data.gd.doFinishNum] = a;

            // These three values describe the counterattack itself and are stored on ad, not on
            // the answered action.
            ad.power = Jinro.GetAttackLogic(ad.mainP, ad.targetP, 1, 0.5f) * 100;

            ad.power2 = Jinro.GetAttackPerform(ad.mainP, ad.targetP, 1, 0.5f) * 100;

            ad.power3 = Jinro.GetCharismaPower(ad.mainP, Jinro.GetCharismaRate(ad.mainP, ad.targetP));



            // The actor's persona trust in the target drops by 0.2, using the extra arguments 0
            // and 0.45.
            Data.gd.ChangePersonaTrust(ad.mainP, ad.targetP, -0.2f, 0, 0.45f, true);



            int exprNum = 0;

            // The music fades out here and fades back in over 4 seconds once the reveal fade ends.
            Data.sp.FadeBgmInScript(-1, 0, 0.15f, false);

            Data.sp.SetFadeScreen(new List<uint>() { 0, (uint)GameData.E_GraphDrawPriority.drawp_hidewin }, (uint)GameData.E_GraphDrawPriority.drawp_fade, 0.15f, 2, false, false);    // フェード用のスクリーンを作っておく

            // Only the first '|' field gets the target's name for {0}. The optional second field
            // is the expression number and is parsed with int.Parse.
            List<string> sn_text = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_h_hangeki[0], '|');

            string tempText = sn_text[0];

            util.Util.Replace(ref tempText, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name); //反撃対象者を差し込む

            sn_text[0] = tempText;

            if (sn_text.Count == 2)

                exprNum = int.Parse(sn_text[1]);



            // With character 0 as the actor, the opponent is shown full screen. Otherwise the
            // actor is shown in a 480x270 box. Both branches copy the screen to drawp_fade2,
            // shrink it to 720x405 over 0.25 s and fade it through a queued script.
            if (ad.mainP == 0)

            {

                Data.sp.UnvisibleAllChara();

                Data.sp.ShowChara(ad.targetP, exprNum, Data.gd.pos);

                Data.sp.SetClipAnim(new List<uint>() { 0, (uint)GameData.E_GraphDrawPriority.drawp_hidewin }, new Vector4(0, 0, 960, 540), 0f, 1f, false);

                Data.sp.WaitFade(new List<uint>() { (uint)GameData.E_GraphDrawPriority.drawp_fade }, true);



                Data.sp.FadeBgmInScript(0f, 1f, 4f, false);

                Data.sp.PlaySeInScript("se_se_02", 1f);



                // The copy goes to drawp_fade2 so that this branch can remove drawp_fade before
                // animating the copy.
                Data.sp.SetCopyScreen(new List<uint>() { 0, (uint)GameData.E_GraphDrawPriority.drawp_hidewin }, (uint)GameData.E_GraphDrawPriority.drawp_fade2, false);

                Data.sp.RemoveScreenInScript((uint)GameData.E_GraphDrawPriority.drawp_fade);



                Data.sp.SetClipAnim(new List<uint>() { (uint)GameData.E_GraphDrawPriority.drawp_fade2 }, new Vector4(120, 68, 720, 405), 0.25f, 1f);

                // The queued script starts the drawp_fade2 fade when it runs in sequence. Its
                // second callback returns true immediately.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((_time) => {

                    Data.sp.m_sb[(uint)GameData.E_GraphDrawPriority.drawp_fade2].SetFade(0.15f, 0, 0, 0.5f);

                    return true;

                }, (_time) => { return true; }));

                Data.sp.WaitFade(new List<uint>() { (uint)GameData.E_GraphDrawPriority.drawp_fade2 }, true);

                Data.sp.WaitSec(0.1f);



            }

            else

            {

                Data.sp.UnvisibleAllChara();

                Data.sp.ShowChara(ad.mainP, exprNum, Data.gd.GetNextPos());

                Data.sp.SetClipAnim(new List<uint>() { 0, (uint)GameData.E_GraphDrawPriority.drawp_hidewin }, new Vector4(240 * Data.gd.pos, 80, 480, 270), 0f, 1f, false);

                Data.sp.WaitFade(new List<uint>() { (uint)GameData.E_GraphDrawPriority.drawp_fade }, true);



                Data.sp.FadeBgmInScript(0f, 1f, 4f, false);

                Data.sp.PlaySeInScript("se_se_02", 1f);



                Data.sp.SetCopyScreen(new List<uint>() { 0, (uint)GameData.E_GraphDrawPriority.drawp_hidewin }, (uint)GameData.E_GraphDrawPriority.drawp_fade2, false);

                Data.sp.SetClipAnim(new List<uint>() { (uint)GameData.E_GraphDrawPriority.drawp_fade2 }, new Vector4(120, 68, 720, 405), 0.25f, 1f);

                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((_time) => {

                    Data.sp.m_sb[(uint)GameData.E_GraphDrawPriority.drawp_fade2].SetFade(0.15f, 0, 0, 0.5f);

                    return true;

                }, (_time) => { return true; }));

                Data.sp.WaitFade(new List<uint>() { (uint)GameData.E_GraphDrawPriority.drawp_fade2 }, true);



                Data.sp.WaitSec(0.1f);

            }



            // 使用者のスキル表示

            Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);

            Data.sp.SetText(sn_text[0]);



            // Sets flushDoFinish once the scene has been queued.
            Data.gd.flushDoFinish = true;

        }



        //反撃 ダメージ振り

        public static void doResult_F_Skill_Hangeki(ref GameData.scenarioData sd, ref GameData.actionData ad)

        {

            // Logs with NississiKind.My instead of Yakusyo, with the countered character as the
            // last byte.
            Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, (byte)GameData.NississiKind.My

                , (byte)(((byte)Data.gd.chara[ad.mainP].p_yaku << 4) | ad.mainP)

                , 0xff, (byte)ad.targetP);

            // ad carries the power, power2 and power3 written by doResult_Skill_Hangeki when the
            // same action data reaches both methods.
            Jinro.CalAttackResult(ref ad);

            Data.sp.ChangeBgmWithTrust();

        }

    }

}
