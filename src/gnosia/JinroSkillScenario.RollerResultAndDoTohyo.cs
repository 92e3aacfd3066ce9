/*
 * Scenario step handlers for two skills, each taking the scenario record sd and the action record
 * ad by reference and working through the shared Data.gd game state and the Data.sp script player.
 * The Check methods score each eligible character, draw one at random weighted by score, and leave
 * the pick in ad; when they reach the draw or find no candidate, ad.power is set to the total
 * weight, 0 or -1. The Play methods then raise flags, shift trust and friendship values, fill a
 * dialogue template and stage the screen, while Record and Result apply the after-effects. Several
 * handlers read the finished action at Data.gd.actionsDid[Data.gd.doFinishNum] instead of ad, and
 * Roller_Compromise writes into that same entry, so Roller_ResultPrepare and the Confess and
 * Follow checks see its changes. peopleFlg[6], set for the acting character by Roller_Compromise,
 * DoTohyo_Play and DoTohyoConfess_Play, is removed from each candidate mask built here.
 */
using System.Collections.Generic;
using UnityEngine;
using coreSystem;
using util;
using setting;

namespace gnosia
{
    public partial class JinroSkillScenario : ScenarioContents
    {
        /// <summary>
        /// Bit 37 of the ulong sce_all_flg: DoTohyo_Check does nothing unless this bit is set.
        /// </summary>
        const ulong EVENT_FLAG_DISPROVE_REPORTED = 1ul << 37;
        /// <summary>
        /// Bit 24 of sce_flg: DoTohyo_Play sets it under one specific condition, and from then on
        /// DoTohyo_Check returns at once.
        /// </summary>
        const ulong EVENT_FLAG_DOTOHYO_EVENT = 1ul << 24;

        // 妥結記録を残す
        void Roller_Compromise(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Marks mainP in peopleFlg[6]; DoTohyo_Check, DoTohyoConfess_Check and
            // DoTohyoFollow_Check all mask that bit out of canPlayUser, so mainP can no longer be
            // picked there.
            Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);

            //以下から、妥結処理
            GameData.actionData action = Data.gd.actionsDid[Data.gd.doFinishNum];
            // Adds mainP to the ctuizuiP mask of the finished action and lowers its cpower3 by
            // 0.3; Roller_ResultPrepare later copies this ctuizuiP into ad, where Roller_Result
            // compares its bit count with tuizuiP.
            action.ctuizuiP |= (ushort)(1 << ad.mainP);
            Data.gd.GainHate(ad.mainP, 0.05f);
            action.cpower3 -= 0.3f;
            Data.gd.actionsDid[Data.gd.doFinishNum] = action;
            //信用度
            Data.gd.ChangeFriend(ad.targetP, ad.mainP, -(0.025f + (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Social)* 0.4f + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Logic) * 0.6f) * 0.075f));
            //人狼疑惑上昇予定
            ad.cpower += Jinro.GetAttackLogic(ad.mainP,-1, 1, 0.5f) * 50;
            // Both values are added to, not replaced, so repeated calls on the same ad keep
            // stacking the result of GetAttackLogic and GetAttackPerform, each scaled by 50.
            ad.cpower2 += Jinro.GetAttackPerform(ad.mainP,-1, 1, 0.5f) * 50;
            int n = 0;
            // Template slot 3 is split on '|': the first part is the line of text, and an optional
            // second part is an integer passed to ShowChara as n.
            List<string> sList = Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_skill_roller[3],new char[] { '|' });
            // Util.Replace takes the string by ref, so each placeholder ({0} role name of ad.type,
            // {1} target name, {2} counterP name) goes through temp and is stored back into
            // sList[0] before the next one.
            string temp = sList[0];
            Util.Replace(ref temp,"{0}", Setting.YakushokuName[ad.type]);
            sList[0] = temp;
            temp = sList[0];
            Util.Replace(ref temp, "{1}", Data.Chara[Data.gd.chara[ad.targetP].id].name);
            sList[0] = temp;
            temp = sList[0];
            Util.Replace(ref temp, "{2}", Data.Chara[Data.gd.chara[ad.counterP].id].name);
            sList[0] = temp;
            // n stays 0 unless there are exactly two parts; int.Parse throws a FormatException if
            // the second part is not an integer.
            if (sList.Count == 2) n = int.Parse(sList[1]);

            Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30, 0.25f, 0, false, false, true);
            Data.sp.UnvisibleAllChara(20);
            // When character 0 acts, the target is shown at fixed position 1 with the normal clip;
            // otherwise mainP is shown at the next position and layers 0 and 20 zoom to a 600 by
            // 337.5 rectangle (16:9).
            if (ad.mainP == 0)
            {
                Data.gd.pos = 1;
                Data.sp.ShowChara(ad.targetP, n, Data.gd.pos, 20);
                Data.sp.SetNormalClipAnim();
            }
            else
            {
                Data.sp.ShowChara(ad.mainP, n, Data.gd.GetNextPos(), 20);
                // The rectangle's x depends on Data.gd.pos: with pos 2, layer 0 starts at 360 and
                // layer 20 (next line) at -60 + 480 = 420.
                Data.sp.SetClipAnim(new List<uint>() { 0 }, new Vector4(0 + (60 * 3 * Data.gd.pos), 60, 60 * 10, 60 * 10 * 0.5625f), 0.4f, -2.5f, false, null, true);
                Data.sp.SetClipAnim(new List<uint>() { 20 }, new Vector4(-60 + (60 * 4 * Data.gd.pos), 60, 60 * 10, 60 * 10 * 0.5625f), 0.4f, -2.5f, false, null, true);
            }
            // The clip animations on layers 0 and 20 and the fade on layer 30 are both waited on
            // before the interface and the text, so the line appears only after the transition.
            Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);
            Data.sp.WaitFade(new List<uint>() { 30 }, true, true);
            Data.sp.SetInterface(50, ad.mainP, ad.targetP);
            Data.sp.SetText(sList[0], false, 50);
        }

        /// <summary>
        /// Empty body: the wait phase of this step changes no state.
        /// </summary>
        void Roller_CompromiseWait(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {

        }

        /// <summary>
        /// Undoes the zoomed clip that Roller_Compromise may have set.
        /// </summary>
        void Roller_CompromiseEnd(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            Data.sp.SetNormalClipAnim();
        }

        void Roller_ResultPrepare(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Copies the finished action's actors, masks and type into ad so that Roller_Result
            // works from that record; ad.power is then fixed at 0.01.
            ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
            ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
            ad.counterP = Data.gd.actionsDid[Data.gd.doFinishNum].counterP;
            ad.ctuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP;
            ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
            ad.power = 0.01f;
        }

        void Roller_Result(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            List<string> sList;
            // Template 5 is used when tuizuiP is zero or has no more set bits than ctuizuiP;
            // otherwise template 4. Example: tuizuiP with bits 1 and 3 (two) against ctuizuiP with
            // bit 2 (one) gives 2 > 1, so template 4.
            if (ad.tuizuiP <= 0 || Util.Count16(ad.tuizuiP) <= Util.Count16(ad.ctuizuiP))
            {
                sList = Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_skill_roller[5],new char[] { '|' });
                string temp = sList[0];
                Util.Replace(ref temp, "{0}", Setting.YakushokuName[ad.type]);
                sList[0] = temp;
                // The speaker stays at the current position when counterP is negative and moves to
                // the next position otherwise.
                Data.sp.SetNormalSerifu(ad.mainP, -1, ad.counterP < 0 ? Data.gd.pos : Data.gd.GetNextPos(), sList);
            }
            else
            {
                sList = Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_skill_roller[4],new char[] { '|' });
                string temp = sList[0];
                Util.Replace(ref temp, "{0}", Setting.YakushokuName[ad.type]);
                sList[0] = temp;
                Data.sp.SetNormalSerifu(ad.mainP, -1, Data.gd.GetNextPos(), sList);
            }
        }

        void Roller_ResultWait(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {

        }

        void Roller_ResultEnd(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            Data.sp.SetNormalClipAnim();
        }

        /// <summary>
        /// Builds a mask of characters who can be targeted, decides whether character 0 keeps a
        /// manual slot, then weighs every NPC and target pair and draws one. Several early returns
        /// leave ad.power untouched.
        /// </summary>
        void DoTohyo_Check(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Three gates: day 2 or later, the bit 37 event flag set, and the bit 24 flag not yet
            // set.
            if (Data.gd.baseData.day < 2) return;
            if ((Data.gd.baseData.sce_all_flg & EVENT_FLAG_DISPROVE_REPORTED) == 0) return;
            if ((Data.gd.baseData.sce_flg & EVENT_FLAG_DOTOHYO_EVENT) > 0) return;
            // Candidate actors are the characters in peopleFlg[0] that are in neither peopleFlg[6]
            // nor peopleFlg[9].
            ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9]);
            ad.ctuizuiP = 0;
            // ctuizuiP collects the peopleFlg[1] members who are in peopleFlg[9] themselves or
            // carry a reported entry naming someone outside peopleFlg[9].
            for (int i = 0; i < Data.gd.baseData.totalNum; i++)
            {
                if ((Data.gd.peopleFlg[1] & (1 << i)) <= 0) continue;
                if ((Data.gd.peopleFlg[9] & (1 << i)) > 0)
                {
                    //現在進行形で血だらけ
                    ad.ctuizuiP |= (ushort)(1 << i);
                    continue;
                }
                foreach (byte k in Data.gd.chara[i].reported) 
                {
                    // Each reported byte packs a flag in bit 16 and a character index in its low
                    // four bits; for example 19 has the flag set and index 3.
                    if (((int)k & 16) > 0)
                    {
                        int m = ((int)k & 15);
                        if (m >= 0 && (Data.gd.peopleFlg[9] & (1 << m)) == 0)
                        {
                            ad.ctuizuiP |= (ushort)(1 << i);
                        }
                    }
                }
            }
            // With no targetable character the method returns before ad.power is written.
            if (ad.ctuizuiP == 0) return;
            //ゲーム主人公であり、オートモードで、人狼スキル覚えてて、まだ妥結していないなら
            //出力結果は必要の為残しておかねばならないので、power=0にしておく
            if ((ad.canPlayUser & 1) > 0 && Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, Setting.SkillList.sk_Logic_DoTohyo) 
                && (sd.flg & 1 << 8) == 0 && ad.ctuizuiP > 1)
            {
                ad.power = 0;
            }
            else ad.canPlayUser = (ushort)(ad.canPlayUser & ~1);
            // Bit 7 of sd.flg is set by DoTohyo_Record; once it is set, only the manual slot
            // decision above is made and no NPC is drawn.
            if ((sd.flg & 1 << 7) > 0) return;
            List<ScenarioContents.SelPlayerData> canPlaySkillList = new List<ScenarioContents.SelPlayerData>();
            int num2 = 0;
            float calcnum2 = 0;
            // Starting at autoMode means that with autoMode 1, character 0 is never an NPC
            // candidate here.
            for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
            {
                if ((ad.canPlayUser >> i & 1) <= 0) continue;
                if (i == Data.gd.mainP) continue;
                if (!Jinro.HaveSkill(i, Setting.SkillList.sk_Logic_DoTohyo)) continue;
				float yokushi = Jinro.GetYokushi(i, 0.2f);
                for (int j = 0; j < Data.gd.baseData.totalNum; j++)
                {
                    if (i == j) continue;
                    if ((Data.gd.peopleFlg[1] >> j & 1) <= 0) continue;
                    //対象にできない汚れは自分で発動かけた汚れと今発動かけた汚れのみ
                    if (j == Data.gd.targetP || j == Data.gd.targetP_old) continue;
                    if ((ad.ctuizuiP >> j & 1) <= 0) continue;
                    // A bit for j in the actor's buf[3] rules j out for this actor.
                    if ((Data.gd.chara[i].buf[3] & (1 << j)) > 0) continue;
                    // The type starts at 3 (skip). It becomes 2 if j is in peopleFlg[9].
                    // Otherwise, among flagged reported entries naming someone outside
                    // peopleFlg[9], an entry naming i sets 1 and ends the scan, and any other
                    // entry sets 0 unless i's p_yaku is y_Uranai. So a y_Uranai actor with no
                    // entry naming itself stays at 3 and is skipped.
                    int kSkillType = 3;//暴いた後の処理種類
                    if ((Data.gd.peopleFlg[9] >> j & 1) > 0) 
                    {
                        //現在進行形で血だらけ
                        kSkillType = 2;
                    }
                    else
                    {
                        foreach (byte k in Data.gd.chara[j].reported)
                        {
                            if (((int)k & 16) <= 0) continue;
                            int m = ((int)k & 15);
                            if (m < 0) continue;
                            if ((Data.gd.peopleFlg[9] & (1 << m)) != 0) continue;
                            if (m == i)
                            {
                                //自分で汚したものは必ずコインを返却できる
                                kSkillType = 1;
                                break;
                            }
                            if (Data.gd.chara[i].p_yaku != Setting.Yakuwari.y_Uranai)
                            {
                                //自分以外の汚れについては、占い師はスキルを発動できない(内緒にされてる)
                                kSkillType = 0;
                            }
                        }
                    }
                    if (kSkillType >= 3) continue;
                    float temp_power = 0;
                    float baseYokushi = Data.gd.GetInsideTrust(i, j);
                    float stRate = Jinro.GetStealthRate(i, j);
                    // Scoring runs only when i's p_rate toward j is below 1 and j is not in
                    // peopleFlg[7]; otherwise no item is added for this pair.
                    if (Data.gd.chara[i].p_rate[j] < 1f && (Data.gd.peopleFlg[7] >> j & 1) <= 0)
                    {
                        //確定を知らないものが対象＝不確定であるのは当たり前
                        //精神論成分削り
                        float ability_seishin = Data.gd.GetAttr(i, Setting.E_att.at_Logic) * 1;
                        //性格 baseYokushiが高い奴(人としてどう思う？)に行使しにくい
                        //性格 信用度が高く、現在の行動によって、その信用度を失わせたくなかったら、その人に対しては人狼関連の行動を起こしにくい
                        //これは信用度が低い＝相手は疑わしくとも、行動の結果信用度がますます低下する、なら構わない、のも含む
                        float choice_do_tuizui = (0.5f - baseYokushi) * Data.gd.GetAttr(i, Setting.E_att.at_Social);
                        // Higher friendship toward j lowers the score, weighted by the actor's
                        // Neat attribute.
                        choice_do_tuizui += -0.5f * Data.gd.GetFriend(i, j) * Data.gd.GetAttr(i, Setting.E_att.at_Neat);
                        float meri_do_tuizui = 0;
                        //対象の人狼疑惑が高ければなお良し
                        //ものによっては、論理のうえで、人狼(汚れている分類含む)でないことは明らかな場合もあるわけで
                        //すでにその事実が判明しているなら、この処理は必要なくなる
                        //対象の人狼疑惑の方が、対象への信用度や妥結しやすさより重要視される
                        if ((Data.gd.peopleFlg[8] >> j & 1) > 0) meri_do_tuizui -= 0.5f;//議場作成済み
                        // A non-positive enemy rate costs 0.5 before the rate itself is added, so
                        // an enemy rate of 0 gives -0.5.
                        if (Data.gd.chara[i].i_enemyRate[j]<=0f) meri_do_tuizui -= 0.5f;
                        meri_do_tuizui += Data.gd.chara[i].i_enemyRate[j];
                        // Only actors whose i_yaku is y_Jinro or y_Kyojin gain the p_jinroRate
                        // term.
                        if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Jinro || Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Kyojin)
                        {
                            //対象が人狼と把握してる者においては別注という感じ
                            choice_do_tuizui += Data.gd.chara[i].p_jinroRate[j] * Data.gd.GetAttr(i, Setting.E_att.at_Neat, true);
                        }
                        // The vote risk term is subtracted only when the Logic attribute exceeds
                        // 0.3.
                        if (ability_seishin > 0.3f) meri_do_tuizui -= Jinro.GetTohyoRisk(i, j) * Data.gd.GetAbil(i, Setting.E_abil.ab_Logic) * (2 + Data.gd.GetAttr(i, Setting.E_att.at_Courage, true));
                        //精神論、人に対しての行動抑制とで割合決定
                        choice_do_tuizui = choice_do_tuizui * (1 - ability_seishin) + meri_do_tuizui * ability_seishin;

                        //知恵干渉
                        choice_do_tuizui -= yokushi;
                        //ステルスとの距離が遠いほど降伏しにくい
                        choice_do_tuizui *= (1 - (1 - Data.gd.chara[j].hate) * stRate);
                        //似た奴既に発動済み
                        if ((Data.gd.chara[i].buf[7] & (1 << j)) > 0) choice_do_tuizui -= 1;
                        //誰か妥結に成功していた
                        if ((Data.gd.chara[i].buf[13] & (1 << j)) > 0) choice_do_tuizui -= 10;


                        // Worked example: blended value 0.4, yokushi 0.1 gives 0.3; hate 0.2 and
                        // stRate 0.5 give a factor of 1 - 0.8 * 0.5 = 0.6, so 0.18, which passes
                        // 0.0075. With the three attribute terms summing to 0.5, temp_power is
                        // 0.18 * 100 * 0.5 = 9.
                        if (choice_do_tuizui > 0.0075f)
                        {
							//信用度は高い方が発動しやすいとして合体
							temp_power = choice_do_tuizui * 100 * (Data.gd.GetAttr(i, Setting.E_att.at_Neat, true) * 0.3f + Data.gd.GetAttr(i, Setting.E_att.at_Social) * 0.2f + Data.gd.GetAttr(i, Setting.E_att.at_Logic) * 0.5f);
                            ScenarioContents.SelPlayerData item = new ScenarioContents.SelPlayerData();
                            item.Initialize(i, j, temp_power, kSkillType);
                            canPlaySkillList.Add(item);
							// calcnum2 is the sum of all weights; the draw below uses it as its
							// range.
							calcnum2 += temp_power;
						}
                    }
                }
            }
            //発動対象いないならば何もしない
            if (canPlaySkillList.Count <= 0)
            {
                // With no pair found, ad.power becomes 0 only when character 0 kept its slot,
                // autoMode is on and bit 8 of sd.flg is clear; every other case gets -1.
                if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
                {
                    if ((sd.flg & 1 << 8) == 0)
                    {
                        //シナリオ処理自体は通常通りに行うが、発動件数0==スキル購入を拒んだという事になり、ここで妥結成立判定も行われる筈
                        ad.power = 0f;
                    }
                    else
                    {
                        ad.power = -1f;
                    }
                }
                else
                {
                    //要らんがNPCer防犯
                    ad.power = -1f;
                }
                return;
            }


            // Roulette draw over cumulative weights. Example: weights 10, 30 and 60 with r at 45:
            // 45 is not below 10, leaving 35; 35 is not below 30, leaving 5; 5 is below 60, so
            // index 2. If the loop ends without a break, num2 stays 0.
            float r_power = Util.GetRandF() * calcnum2;
            for (int i = 0; i < canPlaySkillList.Count; i++)
            {
                if (r_power < canPlaySkillList[i].power)
                {
                    num2 = i;
                    break;
                }
                r_power -= canPlaySkillList[i].power;
            }
            // ad.power holds the total weight, and mainP, targetP and type come from the drawn
            // item.
            ad.power = calcnum2;
            ad.mainP = canPlaySkillList[num2].main;
            ad.targetP = canPlaySkillList[num2].tgt;
            ad.type = canPlaySkillList[num2].type;
        }




        /// <summary>
        /// Applies the chosen action: it recomputes the type, adjusts hate, charisma, trust and
        /// friendship, sets the power values DoTohyo_Record uses, and stages the scene and its
        /// text.
        /// </summary>
        void DoTohyo_Play(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            //余は独裁者になる
            if (Data.gd.chara[ad.mainP].id == 4
                && ad.targetP != 0 && ad.targetP != Data.gd.personFromId[3] && ad.type == 0)
            {
                // Set only when the actor's character id is 4, the target is neither character 0
                // nor personFromId[3], and the type is 0.
                Data.gd.baseData.sce_flg |= EVENT_FLAG_DOTOHYO_EVENT;
            }

            //余以外人狼説、不可にしとく。AIがスキル使用時に対象にしなくなる
            Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
            // Recomputes the type in the same way as DoTohyo_Check, except that there is no p_yaku
            // test. Each flagged entry naming someone other than mainP is also collected into
            // banTarget for the text below.
            int type = 3;
            ushort banTarget = 0;//スキルを発動できない対象のフラグを、ここで書いておき、後で文章を表示する
            if ((Data.gd.peopleFlg[9] & (1 << ad.targetP)) > 0)
            {
                type = 2;
            }
            else
            {
                foreach (byte k in Data.gd.chara[ad.targetP].reported)
                {
                    if (((int)k & 16) <= 0) continue;
                    int m = ((int)k & 15);
                    if (m < 0) continue;
                    if ((Data.gd.peopleFlg[9] & (1 << m)) != 0) continue;
                    //余が汚した時だけ汚れが返却されて来る
                    if (m == ad.mainP)
                    {
                        type = 1;
                        break;
                    }
                    if (type != 1){ 
                    type = 0; banTarget |= (ushort)(1<<(k&15)); }
                }
            }
            // Only when character 0 acts under autoMode does the recomputed type replace ad.type;
            // otherwise the type from the check is kept.
            if (Data.gd.baseData.autoMode > 0 && ad.mainP == 0)
            {
                ad.type = type;
            }
            Data.gd.GainHate(ad.mainP, 0.2f);
            // DoTohyoFollow_Check reads power3 from the finished action and offers no follow-up
            // when it is 0 or less.
            ad.power3 = Jinro.GetCharismaPower(ad.mainP, Jinro.GetCharismaRate(ad.mainP, ad.targetP));
            //対象と内心の信用を-する
            Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -(0.05f + (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Playful, true) * 0.6f) * 0.2f));
            //対象と余の信用を-する
            Data.gd.ChangeFriend(ad.targetP, ad.mainP, -(0.1f + (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Desire) * 0.6f) * 0.3f));
            //余が他人に自分を汚してもらった直後にこっち側に汚れ押し付けに来るとプレイヤーがギッッッッ
            if ((Data.gd.chara[ad.targetP].buf[7] & (1 << ad.mainP)) > 0) Data.gd.chara[ad.targetP].buf[8] += 100;

            // power and power2 are the attack values scaled by 100; DoTohyo_Record uses them
            // against cpower and cpower2 to get its rate.
            ad.power = Jinro.GetAttackLogic(ad.mainP,ad.targetP, 1, 0.5f) * 100;
            ad.power2 = Jinro.GetAttackPerform(ad.mainP,ad.targetP, 1, 0.5f)*100;

            int n = 0;
            // The template slot is ad.type. {0} is always the target's name; for type 0, {1}
            // becomes the name list built from banTarget.
            List<string> sList = Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_skill_doTohyo[ad.type], new char[] { '|' });
            string temp = sList[0];
            Util.Replace(ref temp, "{0}", Data.Chara[Data.gd.chara[ad.targetP].id].name);
            sList[0] = temp;
            if (ad.type == 0)
            {
                temp = sList[0];
                //伏字
                Util.Replace(ref temp, "{1}", Data.gd.GetNameList(ad.mainP, banTarget, Data.sp.m_rs.GetScenarioBaseText(4, 70)));
                sList[0] = temp;
            }
            // An optional second part gives the pose number n for ShowChara; without it n stays 0.
            if (sList.Count == 2) 
            {
                n = int.Parse(sList[1]);
            }
            Data.sp.FadeBgmInScript(0, 1, 4);
            Data.sp.PlaySeInScript("se_jin_07", 1);
            // Queues a step that colours the screen and fades layers 0 and 20; it sits between the
            // sound calls and the character setup, and both delegates return true.
            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float scriptTime)
            {
                Data.sp.SetColorScreen(255, 30);
                Data.sp.m_sb[0].SetFade(0.05f, 0.6f, 102, 1, 0);
                Data.sp.m_sb[20].SetFade(0.05f, 0.6f, 102, 1, 1);
                return true;
            }, 
               delegate (float scriptTime)
               {
                return true;
               }, false));
            Data.sp.UnvisibleAllChara(20);
            // When character 0 acts, the clip covers the full 960 by 540 area; otherwise it covers
            // 480 by 270 at x = 240 * pos and y = 80, so with pos 1 it starts at x 240.
            if (ad.mainP == 0)
            {
                Data.gd.pos = 1;
                Data.sp.ShowChara(ad.targetP, n, Data.gd.pos, 20);
                Data.sp.SetClipAnim(new List<uint>() { 0, 20 }, new Vector4(0 + (60 * 0), 0, 60 * 16, 60 * 9), 0, 1, false, null, true);
                Data.sp.SetFadeScreen(new List<uint>() { 30 }, 31, 0.2f, 0, true, true, true);
            }
            else
            {
                Data.sp.ShowChara(ad.mainP, n, Data.gd.GetNextPos(), 20);
                Data.sp.SetClipAnim(new List<uint>() { 0, 20}, new Vector4(0 + (60 * 4 * Data.gd.pos), 80, 60 * 8, 60 * 8 * 0.5625f), 0, 1, false, null, true);
                Data.sp.SetFadeScreen(new List<uint>() { 30 }, 31, 0.2f, 4, true, true, true);
            }
            // A second queued step fades layers 0 and 20 again after the characters are placed;
            // WaitFade then holds on those layers before the interface and text appear.
            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float scriptTime)
            {
                Data.sp.m_sb[0].SetFade(0.2f, 1, 102, 0.6f, 0);
                Data.sp.m_sb[20].SetFade(0.2f, 1, 102, 0.6f, 1);
                return true;
            },delegate (float scriptTime)
            {
                return true;
            }, false));
            Data.sp.WaitFade(new List<uint>() { 0, 20 }, false, true);
            Data.sp.SetInterface(50, ad.mainP, ad.targetP);
            Data.sp.SetText(sList[0], false, 50);
        }

        /// <summary>
        /// Writes the log entry, sets the sd.flg bits that DoTohyo_Check reads, and for types 0 to
        /// 2 applies a probabilistic mark and firm marks on other characters' buf masks.
        /// </summary>
        void DoTohyo_Record(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // The fourth byte packs p_yaku into the high nibble and mainP into the low nibble; for
            // example, p_yaku 2 and mainP 5 give 37.
            Data.gd.RegNissiData(
                (ushort)sd.id,
                (byte)ad.id,
                1,
                (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP),
                255, (byte)ad.targetP);
            // Bit 7 makes any later DoTohyo_Check on this sd skip the NPC draw; bit 8, set when
            // character 0 acted, stops character 0 from being offered the manual slot again.
            sd.flg |= 1 << 7;
            if (ad.mainP == 0)
            {
                sd.flg |= 1 << 8;
            }
            // Type 3 leaves every buf mask unchanged.
            if (ad.type <= 2)
            {
                // The numerator is power minus cpower plus half of power2 minus cpower2, and the
                // denominator is power plus cpower plus half of power2 plus cpower2, plus 200
                // minus Logic ability times 100. For example, with power 60, cpower 20, power2 30,
                // cpower2 10 and Logic ability 0.5, the rate is 50 / 250, which is 0.2.
                float rate = (ad.power - ad.cpower + (ad.power2-ad.cpower2)*0.5f) / (ad.power + ad.cpower + ((ad.power2+ad.cpower2)*0.5f)+200 - (Data.gd.GetAbil(ad.mainP,Setting.E_abil.ab_Logic) * 100));
                // 前者の数に応じて、必要コイン数が変更になる。後者の数に応じて、知恵or精神論で相手に影響を与えなくさせられる
                //精神論的な防御を使われてたら前者のリスクがそのままフルで乗っかってくる的な
                ushort banTarget = (ushort)(~Data.gd.peopleFlg[6] & Data.gd.peopleFlg[0]);
                // Characters in peopleFlg[0] but not peopleFlg[6], other than the target, each get
                // the target's bit in buf[2] only if a random draw falls below rate. mainP is
                // already in peopleFlg[6] from DoTohyo_Play, so it reaches the second branch, as
                // do the members of tuizuiP.
                for (int i = 0; i < Data.gd.baseData.totalNum; i++)
                {
                    //余を汚したバカ、またはコイン支払って汚してこようとしたバカ以外
                    if ((banTarget & (1 << i)) > 0 && i != ad.targetP)
                    {
                        //妥結できないが汚れはする
                        if (Util.GetRandF() < rate)
                        {
                            Data.gd.chara[i].buf[2] |= (ushort)(1 << ad.targetP);
                        }
                    }
                    //さっき汚した自分と余から汚すように頼まれたバカ＝汚したい欲求が手荒になることを確約
                    else if (i == ad.mainP || (ad.tuizuiP & (1 << i)) > 0)
                    {
                        // Sets the target's bit in buf[1]; when the target's buf[7] holds i, the
                        // target's buf[8] also gains 3.
                        Data.gd.chara[i].buf[1] |= (ushort)(1 << ad.targetP);
                        //今さら返却しようとしているコインが惜しくなるのを防止する
                        if ((Data.gd.chara[ad.targetP].buf[7] & (1 << i)) > 0) Data.gd.chara[ad.targetP].buf[8] += 3;
                    }
                }
            }
        }

        /// <summary>
        /// Restores the normal clip that DoTohyo_Play replaced.
        /// </summary>
        void DoTohyo_End(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            Data.sp.SetNormalClipAnim();
        }

        /// <summary>
        /// Runs only after a finished action of type 3. The confessor is drawn from the candidates,
        /// the target is fixed at character 0, and counterP is that finished action's target.
        /// </summary>
        void DoTohyoConfess_Check(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            //妥結してない市民が居てしかも論破成功したらこっち来るんで
            //人狼持ちだとその時点で人狼として報告されるんで　フラグ立ってなくても非妥結市民ですねメシヌキ
            if (Data.gd.actionsDid[Data.gd.doFinishNum].type != 3) return;
            // The finished action's target is also masked out of the candidates.
            ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9] & ~(1 << Data.gd.actionsDid[Data.gd.doFinishNum].targetP));
            //殺す相手が人間だと自供しにくい
            //殺されたい相手が人間関係に関して言えば信頼されているほど自供しやすい
            ad.targetP = 0;
            ad.counterP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
            List<ScenarioContents.SelPlayerData> canPlaySkillList = new List<ScenarioContents.SelPlayerData>();
            int num2 = 0;
            float calcnum2 = 0;
            for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
            {
                if ((ad.canPlayUser >> i & 1) <= 0) continue;
                float temp_power = 1 - Jinro.GetYokushi(i,0);
                // Friendship toward character 0 is subtracted, so higher friendship lowers the
                // weight.
                temp_power += Data.gd.chara[i].friendship[ad.targetP] * -1;
                // The floor of 0.1 ensures that every candidate gets a positive weight. Example:
                // yokushi 0.3 and friendship 0.5 give 0.2; with the attribute terms summing to
                // 0.5, the weight becomes 0.2 * 100 * 0.5 = 10.
                if (temp_power < 0.1f) temp_power = 0.1f;

                temp_power *= 100 * (Data.gd.GetAttr(i, Setting.E_att.at_Social) * 0.3f + Data.gd.GetAttr(i, Setting.E_att.at_Neat, true) * 0.3f + Data.gd.GetAttr(i, Setting.E_att.at_Logic) * 0.4f);
                ScenarioContents.SelPlayerData item = new ScenarioContents.SelPlayerData();
                item.Initialize(i, ad.targetP, temp_power, 0);
                canPlaySkillList.Add(item);
                calcnum2 += temp_power;
            }
            // -1 is set only when canPlayUser has no bits at or above autoMode.
            if (canPlaySkillList.Count <= 0)
            {
                ad.power = -1;
                return;
            }

            // Same cumulative roulette draw as in DoTohyo_Check.
            float r_power = Util.GetRandF() * calcnum2;
            for (int i = 0; i < canPlaySkillList.Count; i++)
            {
                if (r_power < canPlaySkillList[i].power)
                {
                    num2 = i;
                    break;
                }
                r_power -= canPlaySkillList[i].power;
            }
            ad.power = calcnum2;
            ad.mainP = canPlaySkillList[num2].main;
            ad.targetP = canPlaySkillList[num2].tgt;
            ad.type = canPlaySkillList[num2].type;

        }

        void DoTohyoConfess_Play(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
            // Template slot 3 is filled with counterP's name as {0} and targetP's name as {1}.
            List<string> sList = Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_skill_doTohyo[3], new char[] { '|' });
            string temp = sList[0];
            Util.Replace(ref temp, "{0}", Data.Chara[Data.gd.chara[ad.counterP].id].name);
            sList[0] = temp;
            temp = sList[0];
            Util.Replace(ref temp, "{1}", Data.Chara[Data.gd.chara[ad.targetP].id].name);
            sList[0] = temp;
            Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, Data.gd.GetNextPos(), sList);
            Data.gd.GainHate(ad.mainP, 0.05f);
        }
        void DoTohyoConfess_Result(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Every member of peopleFlg[0] except the target loses 0.25 inside trust and 0.4
            // friendship toward the target and gains 0.05 and 0.1 toward mainP.
            ushort banTarget = Data.gd.peopleFlg[0];
            for (int i = 0; i < Data.gd.baseData.totalNum; i++)
            {
                //昔妥結した者たち
                if ((banTarget & (1 << i)) > 0 && i != ad.targetP)
                {
                    //人狼認定
                    Data.gd.ChangeInsideTrust(i, ad.targetP, -0.25f);
                    Data.gd.ChangeFriend(i, ad.targetP, -0.4f);
                    //余をもう一度信じさせるもの
                    Data.gd.ChangeInsideTrust(i, ad.mainP, 0.05f);
                    Data.gd.ChangeFriend(i, ad.mainP, 0.1f);
                }
            }
        }

        /// <summary>
        /// Restores the normal clip animation.
        /// </summary>
        void DoTohyoConfess_End(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            Data.sp.SetNormalClipAnim();
        }

        /// <summary>
        /// Copies the target, tuizuiP and type from the finished action; only mainP and power are
        /// set by the draw, so the follower acts on the same target with the same type.
        /// </summary>
        void DoTohyoFollow_Check(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            int doChara = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
            ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
            ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
            ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
            ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9] & ~(1 << Data.gd.actionsDid[Data.gd.doFinishNum].targetP));
            // With type 3, the method returns before ad.power is written.
            if (ad.type == 3)
            {
                //聞いてない
                return;
            }
            // The finished action's power3, set in DoTohyo_Play, decides whether anyone can follow
            // at all.
            float userPower = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
            //汚れ止めの場合rateが0と返却される。汚れ止めなんだから当たり前
            if (userPower <= 0)
            {
                // As in DoTohyo_Check: 0 when character 0 is a candidate under autoMode, otherwise
                // -1.
                if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
                {
                    ad.power = 0f;
                }
                else
                {
                    ad.power = -1f;
                }
                return;
            }
            //汚れ止め以外は、その元になった行動を見つけたものが乗っかる
            List<ScenarioContents.SelPlayerData> canPlaySkillList = new List<ScenarioContents.SelPlayerData>();
            int num2 = 0;
            float calcnum2 = 0;
            for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
            {
                if ((ad.canPlayUser >> i & 1) <= 0) continue;
                // Characters whose p_rate toward the target is 1 or more, or whose buf[3] holds
                // the target, are skipped.
                if (Data.gd.chara[i].p_rate[ad.targetP] >= 1) continue;
                if ((Data.gd.chara[i].buf[3] & (1 << ad.targetP)) > 0) continue;
                float temp_power = Jinro.GetDotohyoTuizuiRate(i, doChara, ad.targetP, 0, userPower);
                // The same 0.0075 threshold as DoTohyo_Check applies before the attribute scaling.
                if (temp_power > 0.0075f)
                {
                    temp_power *= 100 * (Data.gd.GetAttr(i, Setting.E_att.at_Social, true) * 0.3f + Data.gd.GetAttr(i, Setting.E_att.at_Neat, true) * 0.2f + Data.gd.GetAttr(i, Setting.E_att.at_Logic) * 0.5f);
                    ScenarioContents.SelPlayerData item = new ScenarioContents.SelPlayerData();
                    item.Initialize(i, ad.targetP, temp_power, 0);
                    canPlaySkillList.Add(item);
                    calcnum2 += temp_power;
                }
            }
            if (canPlaySkillList.Count <= 0)
            {
                if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
                {
                    ad.power = 0f;
                }
                else
                {
                    ad.power = -1f;
                }
                return;
            }
            // Cumulative roulette draw; ad.power ends up as the total weight.
            float r_power = Util.GetRandF() * calcnum2;
            for (int i = 0; i < canPlaySkillList.Count; i++)
            {
                if (r_power < canPlaySkillList[i].power)
                {
                    num2 = i;
                    break;
                }
                r_power -= canPlaySkillList[i].power;
            }
            ad.power = calcnum2;
            ad.mainP = canPlaySkillList[num2].main;
        }
    }
}
