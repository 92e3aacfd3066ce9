/*
 * Handles two responses to a debate action already stored in Data.gd.actionsDid[doFinishNum]: an
 * agreement and a block on rebuttals. DontHanron_Check decides whether anyone responds. It builds
 * a mask of people still free to act, scores each eligible one, and picks a responder by weighted
 * random draw, writing mainP, targetP, type and power into ad. The Play methods read ad and mark
 * the responder as involved. They shift trust, friendship and hate, update the shared action
 * record's power totals, and queue the cut-in and spoken line. The Record methods log the result,
 * and the End methods reset the clip animation that Play set.
 */
using System.Collections.Generic;

namespace gnosia
{
    /// <summary>
    /// 人狼スキルシナリオ
    /// </summary>
    public partial class JinroSkillScenario : ScenarioContents
    {
        /// <summary>
        /// 同意の実行
        /// </summary>
        private void Doui_Play(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Marks the responder as involved, so DontHanron_Check's candidate mask leaves them out of
            // later picks in the same debate.
            Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
            // da is edited locally and stored back into actionsDid once all power changes are
            // made; actor is the speaker of the original action, not the responder.
            var da = Data.gd.actionsDid[Data.gd.doFinishNum];
            // tuizuiP collects every responder to this action, and DontHanron_Check copies it into
            // ad.tuizuiP.
            da.tuizuiP |= (ushort)(1 << ad.mainP);
            int actor = da.mainP;

            // Each agreement adds to power3, the pool that DontHanron_Check reads to decide whether a
            // block can still be triggered.
            da.power3 += 0.75f * Jinro.GetCharismaPower(ad.mainP, Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Charisma));

            //怒りアップ
            Data.gd.GainHate(ad.mainP, 0.3f);

            // The flag bits are tested in order, so when several are set, BIT_01 wins over BIT_12,
            // which wins over BIT_15, then BIT_16. If none is set, only hate and power3 change
            // before the shared tail.
            if ((Data.gd.actionFlg & util.Bit.BIT_01) > 0)
            {
                // rate scales the trust loss: at rate 0.5, inside trust drops by 0.025 + 0.5 *
                // 0.075 = 0.0625.
                var rate = Jinro.GetCharismaRate(da.mainP, ad.targetP);
                Data.gd.ChangeInsideTrust(ad.mainP, ad.targetP, -0.025f - rate * 0.075f);
                // The fourth argument reads inside trust after the previous line has lowered it,
                // so these two calls must stay in this order.
                Data.gd.ChangePersonaTrust(ad.mainP, ad.targetP, -0.05f - rate * 0.15f, Data.gd.GetInsideTrust(ad.mainP, ad.targetP) - 0.05f - rate * 0.15f, 0.45f, true);
                // The responder's friendship toward the target only drops when the original
                // action's type is 3 or less.
                if (da.type <= 3)
                {
                    Data.gd.ChangeFriend(ad.mainP, ad.targetP, -0.1f - rate * 0.3f);
                }
                // The target's trust in the responder falls by an amount set by the target's own
                // attributes: with Neat and Playful both 0.5, the loss is 0.05 + 0.2 * 0.5 = 0.15.
                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -(0.05f + 0.2f * (
                    Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Playful, true) * 0.6f)));
                Data.gd.ChangeFriend(ad.targetP, ad.mainP, -(0.1f + 0.3f * (
                    Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Desire, false) * 0.6f)));

                // Both power totals of the original action grow by the responder's attack scores,
                // scaled by 50.
                da.power += Jinro.GetAttackLogic(ad.mainP, ad.targetP, 1, 0.5f) * 50f;
                da.power2 += Jinro.GetAttackPerform(ad.mainP, ad.targetP, 1, 0.5f) * 50f;
            }
            else if ((Data.gd.actionFlg & util.Bit.BIT_12) > 0)
            {//味方派
                // Only this branch sets the target's bit in the responder's buf[18];
                // DontHanron_Play does not.
                Data.gd.chara[ad.mainP].buf[18] |= (ushort)(1 << ad.targetP);

                // Example: target Charm 0.4 and speaker Charisma 0.5 give rate 0.6, so inside
                // trust rises by 0.025 + 0.6 * 0.075 = 0.07. A Charisma of 0.9 would give 1.0
                // after the cap.
                float rate = Data.gd.GetAbil(ad.targetP, setting.Setting.E_abil.ab_Charm) * 0.25f + Data.gd.GetAbil(da.mainP, setting.Setting.E_abil.ab_Charisma);
                if (rate > 1f)
                {
                    rate = 1;
                }

                //内心の信頼・議論の総合力アップ・数も増える
                Data.gd.ChangeInsideTrust(ad.mainP, ad.targetP, 0.025f + rate * 0.075f);
                // As in the first branch, the inside trust value passed here already includes the
                // rise from the line above.
                Data.gd.ChangePersonaTrust(ad.mainP, ad.targetP, 0.05f + rate * 0.15f, 0.55f, Data.gd.GetInsideTrust(ad.mainP, ad.targetP) + 0.05f + rate * 0.15f, false);

                Data.gd.ChangeFriend(ad.mainP, ad.targetP, 0.05f + 0.2f * (
                    Data.gd.GetAttr(ad.mainP, setting.Setting.E_att.at_Neat, false) * 0.5f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Social, false) * 0.5f));

                //相手から見た主役の信頼度アップ
                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, 0.025f + 0.075f * (
                    Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Desire, false) * 0.6f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Logic, true) * 0.4f));
                // This increase is the 0.025 + 0.075 * mix formula multiplied by 1.5, so it ranges
                // from 0.0375 to 0.15 when the attribute mix is between 0 and 1.
                Data.gd.ChangeFriend(ad.targetP, ad.mainP, 0.025f * 1.5f + 0.075f * 1.5f * (
                    Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Neat, false) * 0.7f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Social, false) * 0.3f));

                da.power += Jinro.GetCoverLogic(ad.mainP, ad.targetP, 1) * 50f;
                da.power2 += Jinro.GetCoverPerform(ad.mainP, ad.targetP, 1) * 50f;
            }
            else if ((Data.gd.actionFlg & util.Bit.BIT_15) > 0)
            {
                // This branch only changes how the target sees the responder; the responder's own
                // view of the target is left alone.
                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -(0.025f + 0.1f * (
                    Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Playful, true) * 0.6f)));

                Data.gd.ChangeFriend(ad.targetP, ad.mainP, -(0.05f + 0.15f * (
                    Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Desire, false) * 0.6f)));

                da.power += Jinro.GetAttackLogic(ad.mainP, ad.targetP, 1, 0.5f) * 50f;
                da.power2 += Jinro.GetAttackPerform(ad.mainP, ad.targetP, 1, 0.5f) * 50f;
            }
            else if ((Data.gd.actionFlg & util.Bit.BIT_16) > 0)
            {
                // This branch has no person-to-person changes and passes -1 as the target to the
                // cover scores.
                da.power += Jinro.GetCoverLogic(ad.mainP, -1, 1) * 50f;
                da.power2 += Jinro.GetCoverPerform(ad.mainP, -1, 1) * 50f;
            }
            // Stored before the tail, which changes only the speaker's view of the responder and
            // not the action record.
            Data.gd.actionsDid[Data.gd.doFinishNum] = da;
            // Whatever branch ran, the original speaker trusts and likes the responder more, by
            // amounts set by the speaker's Neat, Playful and Desire attributes.
            Data.gd.ChangeInsideTrust(actor, ad.mainP, 0.025f + 0.075f * (
                Data.gd.GetAttr(actor, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(actor, setting.Setting.E_att.at_Playful, true) * 0.6f));
            Data.gd.ChangeFriend(actor, ad.mainP, 0.05f + 0.15f * (
                Data.gd.GetAttr(actor, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(actor, setting.Setting.E_att.at_Desire, false) * 0.6f));

            //演出シナリオ
            int bust = 0;
            // The line comes from the first entry of the responder's agreement text table. It has
            // the form "text" or "text|bust"; {0} is replaced with the speaker's name.
            List<string> strs = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_skill_t_doui[0], '|');
            string str = strs[0];
            util.Util.Replace(ref str, "{0}", Data.Chara[Data.gd.chara[actor].id].name);
            strs[0] = str;
            // int.Parse throws on a non-numeric second part; with three or more parts, bust stays
            // 0.
            if (strs.Count == 2)
            {
                bust = int.Parse(strs[1]);
            }
            // The music fade here is undone by the FadeBgmInScript call near the end, after the
            // cut-in is set up.
            Data.sp.FadeBgmInScript(-1, 0, 0.05f, false);
            Data.sp.PlaySeInScript("se_jin_19");
            // The first delegate does the work and the second returns true straight away.
            Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate (float v)
            {
                Data.sp.SetColorScreen(255, 30);
                return true;
            }, delegate (float v)
            {
                return true;
            }, true));

            Data.sp.UnvisibleAllChara();
            // Index 0 is the person DontHanron_Check treats as the player. When the player
            // responds, the speaker is shown at position 1 instead of the responder.
            if (ad.mainP == 0)
            {
                Data.gd.pos = 1;
                Data.sp.ShowChara(actor, bust, Data.gd.pos);
                // Clips screens 0 and 20 to the full 960 by 540 frame.
                Data.sp.SetClipAnim(new List<uint> { 0, 20 }, new UnityEngine.Vector4(0, 0, 960, 540), 0, 1);
                Data.sp.SetFadeScreen(new List<uint> { 30 }, 31, 0.4f);
            }
            else
            { 
                // The following rectangles are computed from Data.gd.pos, read after GetNextPos,
                // at 240 pixels per position.
                Data.sp.ShowChara(ad.mainP, bust, Data.gd.GetNextPos());

                Data.sp.SetClipAnim(new List<uint> { 0, 20 }, new UnityEngine.Vector4(0, 0, 960, 540), 0, 1);
                Data.sp.SetCopyScreen(new List<uint> { 0, 20 }, 28);
                // For position 1, the copy on screen 28 moves between rectangles at x 320 and x
                // 400, each 240 by 135.
                Data.sp.SetClipAnim(new List<uint> { 28 }, new UnityEngine.Vector4(240 * Data.gd.pos + 80, 130, 240, 135), 0.4f, 1f, false, new UnityEngine.Vector4(240 * Data.gd.pos + 160, 130, 240, 135));
                // The live screens are clipped to a half-size 480 by 270 frame starting at x 240 *
                // pos.
                Data.sp.SetClipAnim(new List<uint> { 0, 20 }, new UnityEngine.Vector4(240 * Data.gd.pos, 80, 480, 270 ), 0, 1);

                Data.sp.SetFadeScreen(new List<uint> { 30 }, 31, 0.2f);

                // Fades the copied screen 28 out, and WaitFade below holds the script until that
                // fade ends.
                Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate (float v) 
                { 
                    Data.sp.m_sb[28].SetFade(0.2f, 0, 0, 1, -1);
                    return true;
                },delegate(float v)
                {
                    return true;
                }, false));

                Data.sp.WaitFade(new List<uint> { 28 });
            }

            Data.sp.FadeBgmInScript(0, 1, 4, false);

            // The interface and text are set last, so the line appears after the cut-in.
            Data.sp.SetInterface(50, ad.mainP);
            Data.sp.SetText(strs[0]);

        }

        /// <summary>
        /// 同意結果の記録
        /// </summary>
        private void Doui_Record(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // The fourth byte packs role and person: p_yaku goes in the high four bits and mainP
            // in the low four. For example, role 2 and person 5 give 0x25. The last byte records
            // the original speaker.
            Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, (byte)GameData.actionData.Xtype.NissiJinroSk, (byte)(((byte)Data.gd.chara[ad.mainP].p_yaku << 4) | ad.mainP), 255, (byte)Data.gd.actionsDid[Data.gd.doFinishNum].mainP);
        }
        /// <summary>
        /// 同意結果処理中の処理
        /// </summary>
        private void Doui_End(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Undoes the clip rectangles that the Play methods applied.
            Data.sp.SetNormalClipAnim();
        }
        /// <summary>
        /// 反論阻止決定
        /// </summary>
        private void DontHanron_Check(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Only actions flagged with one of these five bits can be blocked; otherwise ad is
            // left untouched.
            if ((Data.gd.actionFlg & (util.Bit.BIT_01 | util.Bit.BIT_11 | util.Bit.BIT_12 | util.Bit.BIT_15 | util.Bit.BIT_16)) == 0)
            {
                return;
            }
            int actor = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
            // With BIT_11 and without BIT_01, the block targets the original speaker; otherwise it
            // targets the action's own target.
            if ((Data.gd.actionFlg & util.Bit.BIT_11) > 0 && (Data.gd.actionFlg & util.Bit.BIT_01) == 0)
            {
                ad.targetP = actor;
            }
            else
            {
                ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
            }
            ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
            // Candidates are people who are enabled, not yet involved, not dead, and not the
            // original action's target. The mask uses the action's targetP even when ad.targetP
            // was set to the speaker above.
            ad.canPlayUser = (ushort)(Data.gd.peopleFlg[(int)GameData.People.PEOPLE_ENABLE] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[(int)GameData.People.PEOPLE_DEAD] & ~(1 << Data.gd.actionsDid[Data.gd.doFinishNum].targetP));

            int type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
            // This early return leaves ad.power as the caller passed it.
            if ((Data.gd.actionFlg & util.Bit.BIT_15) > 0 && type == 3)
            {//擁護決定者から犠牲者に投票して反論阻止なはない
                return;
            }

            float power = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
            // With no power3 left, the only possible responder is the player. ad.power 0 lets the
            // player act; -1 means no block.
            if (power <= 0)
            {//隠れた票数に達していない
                if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, setting.Setting.SkillList.sk_Charisma_DontHanron))
                {//アクションを起こせるならプレイヤーとして立ち上がる（カリスマオン限定）
                    ad.power = 0;
                    return;
                }

                ad.power = -1;
                return;
            }

            // The player keeps bit 0 and gets ad.power 0 only with chara[0].id 0, auto mode on and
            // the skill. Otherwise bit 0 is cleared, so later fallbacks cannot pick the player.
            if ((ad.canPlayUser & 1) > 0 && Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, setting.Setting.SkillList.sk_Charisma_DontHanron))
            {//プレイヤー鯖は速攻
                ad.power = 0;
            }
            else
            {
                ad.canPlayUser = (ushort)(ad.canPlayUser & ~1);
            }

            // Returns when two or fewer people are left uninvolved, with ad.power as set above.
            if (Data.gd.baseData.totalNum - util.Util.Count16(Data.gd.peopleFlg[6]) <= 2)
            {//短編・終盤は待つ
                return;
            }

            List<SelPlayerData> selPlayer = new List<SelPlayerData>();
            int bossP = 0;
            float totalPower = 0;
            // The loop starts at autoMode, so in auto mode the player at index 0 is skipped here
            // and handled only by the checks outside the loop.
            for(int nowP = Data.gd.baseData.autoMode; nowP < Data.gd.baseData.totalNum; nowP++)
            {
                if (((ad.canPlayUser >> nowP) & 1) <= 0)
                {//この人行動できる人ではない
                    continue;
                }
                if (!Jinro.HaveSkill(nowP, setting.Setting.SkillList.sk_Charisma_DontHanron))
                {//この人喋れない人やて
                    continue;
                }
                float randPower = -1;
                // On day 1 or earlier, a candidate whose p_rate toward the target is strictly
                // between 0 and 1 keeps randPower -1 and is skipped.
                if (Data.gd.baseData.day <= 1 && Data.gd.chara[nowP].p_rate[ad.targetP] > 0 && Data.gd.chara[nowP].p_rate[ad.targetP] < 1)
                {//一度味方だとおもった人の投票以外はぶれブレなので、初日はあてにならない
                }
                else
                {
                    // Only the four flag bits below choose a rate. If BIT_11 alone passed the
                    // guard, every candidate stays at -1 and the empty-list fallback runs.
                    if ((Data.gd.actionFlg & util.Bit.BIT_01) > 0)
                    {
                        randPower = Jinro.GetUtagaiTuizuiRate(nowP, actor, ad.targetP, type, power);
                    }
                    else if ((Data.gd.actionFlg & util.Bit.BIT_12) > 0)
                    {
                        randPower = Jinro.GetKabaiTuizuiRate(nowP, actor, ad.targetP, type, power);
                    }
                    else if ((Data.gd.actionFlg & util.Bit.BIT_15) > 0)
                    {
                        // Here a candidate also needs p_rate below 1 and no target bit in buf[3].
                        if (Data.gd.chara[nowP].p_rate[ad.targetP] < 1 && (Data.gd.chara[nowP].buf[3] & (1 << ad.targetP)) == 0)
                        {
                            randPower = Jinro.GetDotohyoTuizuiRate(nowP, actor, ad.targetP, type, power);
                        }
                    }
                    else if ((Data.gd.actionFlg & util.Bit.BIT_16) > 0)
                    {
                        // Here the candidate must not have the target's bit in buf[1].
                        if ((Data.gd.chara[nowP].buf[1] & (1 << ad.targetP)) == 0)
                        {
                            randPower = Jinro.GetDonttohyoTuizuiRate(nowP, actor, ad.targetP, type, power);
                        }
                    }
                }
                
                if (randPower <= 0)
                {
                    continue;
                }

                // GetYokushi subtracts a restraint term and GetRandF adds a random one, so a low
                // base rate can still pass, or a high one fail.
                randPower -= Jinro.GetYokushi(nowP, 0.3f);
                randPower += util.Util.GetRandF();

                if (randPower <= 0)
                {//欲望がありません
                    continue;
                }

                //攻撃可能な人を選ぶ
                randPower *= 100;
                // The attribute weights sum to 1.0. For example, randPower 0.6 with all three
                // attributes at 0.5 becomes 0.6 * 100 * 0.5 = 30.
                randPower *= Data.gd.GetAttr(nowP, setting.Setting.E_att.at_Social, false) * 0.35f + Data.gd.GetAttr(nowP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(nowP, setting.Setting.E_att.at_Desire, false) * 0.25f;

                SelPlayerData spd = new SelPlayerData();
                spd.Initialize(nowP, ad.targetP, randPower);
                selPlayer.Add(spd);
                totalPower += randPower;

            }

            // Same fallback as for an empty pool. Bit 0 survives here only if the player passed
            // the quick-start check, and then that check's own conditions hold.
            if(selPlayer.Count == 0)
            {
                if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, setting.Setting.SkillList.sk_Charisma_DontHanron))
                {//アクションを起こせるならプレイヤーとして立ち上がる（カリスマオン限定）
                    ad.power = 0;
                    return;
                }

                ad.power = -1;
                return;
            }

            // Roulette draw. With weights 30 and 10, a draw of 35 passes the first entry, leaves
            // 5, and picks the second. If no entry matches, bossP stays 0, the first candidate.
            float rand = util.Util.GetRandF() * totalPower;
            for (int ct = 0; ct < selPlayer.Count; ct++)
            {
                if(rand < selPlayer[ct].power)
                {
                    bossP = ct;
                    break;
                }
                rand -= selPlayer[ct].power;
            }

            // A found responder overwrites any ad.power 0 set for the player, and ad.power becomes
            // the summed weight of all candidates.
            ad.power = totalPower;
            ad.mainP = selPlayer[bossP].main;
            ad.targetP = selPlayer[bossP].tgt;
            ad.type = selPlayer[bossP].type;
            
        }

        /// <summary>
        /// 反論阻止の実行
        /// </summary>
        private void DontHanron_Play(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Sets the same involvement bits as Doui_Play, so a blocker cannot be picked again in
            // this debate.
            Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
            var da = Data.gd.actionsDid[Data.gd.doFinishNum];
            da.tuizuiP |= (ushort)(1 << ad.mainP);
            // actor is the original speaker, whose name fills the line's {0} placeholder.
            int actor = da.mainP;

            // A block consumes 0.3 of the support pool, so repeated blocks eventually stop further
            // responses in DontHanron_Check.
            da.power3 -= 0.3f;

            //怒りアップ
            Data.gd.GainHate(ad.mainP, 0.45f);

            // The branches mirror Doui_Play, including flag precedence and trust order, but with
            // more hate and a power3 cost instead of a gain.
            if ((Data.gd.actionFlg & util.Bit.BIT_01) > 0)
            {
                var rate = Jinro.GetCharismaRate(da.mainP, ad.targetP);
                Data.gd.ChangeInsideTrust(ad.mainP, ad.targetP, -0.025f - rate * 0.075f);
                Data.gd.ChangePersonaTrust(ad.mainP, ad.targetP, -0.05f - rate * 0.15f, Data.gd.GetInsideTrust(ad.mainP, ad.targetP) - 0.05f - rate * 0.15f, 0.45f, true);
                if (da.type <= 3)
                {
                    Data.gd.ChangeFriend(ad.mainP, ad.targetP, -0.1f - rate * 0.3f);
                }
                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -(0.05f + 0.2f * (
                    Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Playful, true) * 0.6f)));
                Data.gd.ChangeFriend(ad.targetP, ad.mainP, -(0.1f + 0.3f * (
                    Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Desire, false) * 0.6f)));

                da.power += Jinro.GetAttackLogic(ad.mainP, ad.targetP, 1, 0.5f) * 50f;
                da.power2 += Jinro.GetAttackPerform(ad.mainP, ad.targetP, 1, 0.5f) * 50f;
            }
            else if ((Data.gd.actionFlg & util.Bit.BIT_12) > 0)
            {//味方派
                // Same capped rate as the agreement: target Charm * 0.25 plus speaker Charisma, at
                // most 1.
                float rate = Data.gd.GetAbil(ad.targetP, setting.Setting.E_abil.ab_Charm) * 0.25f + Data.gd.GetAbil(da.mainP, setting.Setting.E_abil.ab_Charisma);
                if (rate > 1f)
                {
                    rate = 1;
                }

                Data.gd.ChangeInsideTrust(ad.mainP, ad.targetP, 0.025f + rate * 0.075f);
                // The inside trust passed here already includes the rise just applied.
                Data.gd.ChangePersonaTrust(ad.mainP, ad.targetP, 0.05f + rate * 0.15f, 0.55f, Data.gd.GetInsideTrust(ad.mainP, ad.targetP) + 0.05f + rate * 0.15f, false);

                Data.gd.ChangeFriend(ad.mainP, ad.targetP, 0.05f + 0.2f * (
                    Data.gd.GetAttr(ad.mainP, setting.Setting.E_att.at_Neat, false) * 0.5f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Social, false) * 0.5f));

                //相手から見た主役の信頼度アップ
                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, 0.025f + 0.075f * (
                    Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Desire, false) * 0.6f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Logic, true) * 0.4f));
                Data.gd.ChangeFriend(ad.targetP, ad.mainP, 0.025f * 1.5f + 0.075f * 1.5f * (
                    Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Neat, false) * 0.7f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Social, false) * 0.3f));

                da.power += Jinro.GetCoverLogic(ad.mainP, ad.targetP, 1) * 50f;
                da.power2 += Jinro.GetCoverPerform(ad.mainP, ad.targetP, 1) * 50f;
            }
            else if ((Data.gd.actionFlg & util.Bit.BIT_15) > 0)
            {
                // Only the target's view of the blocker changes here.
                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -(0.025f + 0.1f * (
                    Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Playful, true) * 0.6f)));

                Data.gd.ChangeFriend(ad.targetP, ad.mainP, -(0.05f + 0.15f * (
                    Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Desire, false) * 0.6f)));

                da.power += Jinro.GetAttackLogic(ad.mainP, ad.targetP, 1, 0.5f) * 50f;
                da.power2 += Jinro.GetAttackPerform(ad.mainP, ad.targetP, 1, 0.5f) * 50f;
            }
            else if ((Data.gd.actionFlg & util.Bit.BIT_16) > 0)
            {
                // Passes -1 as the target, as in the agreement's matching branch.
                da.power += Jinro.GetCoverLogic(ad.mainP, -1, 1) * 50f;
                da.power2 += Jinro.GetCoverPerform(ad.mainP, -1, 1) * 50f;
            }
            // The record is stored before the speaker's trust and friendship toward the blocker
            // rise.
            Data.gd.actionsDid[Data.gd.doFinishNum] = da;
            Data.gd.ChangeInsideTrust(actor, ad.mainP, 0.025f + 0.075f * (
                Data.gd.GetAttr(actor, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(actor, setting.Setting.E_att.at_Playful, true) * 0.6f));
            Data.gd.ChangeFriend(actor, ad.mainP, 0.05f + 0.15f * (
                Data.gd.GetAttr(actor, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(actor, setting.Setting.E_att.at_Desire, false) * 0.6f));

            //演出シナリオ
            int bust = 0;
            // Reads the block text table in the same "text|bust" form as the agreement line.
            List<string> strs = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_skill_t_hanronKinshi[0], '|');
            string str = strs[0];
            util.Util.Replace(ref str, "{0}", Data.Chara[Data.gd.chara[actor].id].name);
            strs[0] = str;
            if (strs.Count == 2)
            {
                bust = int.Parse(strs[1]);
            }
            // This music fade is reversed by the FadeBgmInScript call at the end.
            Data.sp.FadeBgmInScript(-1, 0, 0.15f, false);
            Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate (float v)
            {
                Data.sp.SetColorScreen(255, 30);
                return true;
            }, delegate (float v)
            {
                return true;
            }, true));

            Data.sp.UnvisibleAllChara();
            // The 0.15 second wait puts the sound effect after the screen change.
            Data.sp.WaitSec(0.15f, true);
            Data.sp.PlaySeInScript("se_jin_23");

            // As in Doui_Play, index 0 shows the speaker at position 1 instead of the responder.
            if (ad.mainP == 0)
            {
                Data.gd.pos = 1;
                Data.sp.ShowChara(actor, bust, Data.gd.pos);
                Data.sp.SetClipAnim(new List<uint> { 0, 20 }, new UnityEngine.Vector4(0, 0, 960, 540), 0, 1);

                Data.sp.SetCopyScreen(new List<uint> { 0, 20 }, 28);
                // Screen 30, set by the enqueued color screen, is removed here instead of faded.
                Data.sp.RemoveScreenInScript(30);

                // 600 by 337.5 is 0.625 of the 960 by 540 frame, so at 180,102 the copy sits
                // roughly centred.
                Data.sp.SetClipAnim(new List<uint> { 28 },
                    new UnityEngine.Vector4(180, 102, 600, 337.5f), 0.25f, 1, false);

                Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate (float v)
                {
                    // Fades screen 28 toward 0.75 instead of 0, and WaitFade holds the script
                    // until it finishes.
                    Data.sp.m_sb[28].SetFade(0.2f, 0, 0, 0.75f, -1);
                    return true;
                }, delegate (float v)
                {
                    return true;
                }, false));

                Data.sp.WaitFade(new List<uint> { 28 });
            }
            else
            {
                Data.sp.ShowChara(ad.mainP, bust, Data.gd.GetNextPos());

                Data.sp.SetClipAnim(new List<uint> { 0, 20
                }, new UnityEngine.Vector4(0, 0, 960, 540), 0, 1);
                Data.sp.SetCopyScreen(new List<uint> { 0,  20 }, 28);
                Data.sp.RemoveScreenInScript(30);
                // The live screens are clipped to 320 by 180 at x 240 * pos + 80.
                Data.sp.SetClipAnim(new List<uint> { 0, 20 }, new UnityEngine.Vector4(240 * Data.gd.pos + 80, 130, 320, 180), 0, 1);
                // The 240 by 135 rectangle at +120,152 sits centred inside the 320 by 180 frame,
                // and the last rectangle equals that frame.
                Data.sp.SetClipAnim(new List<uint> { 28 }, new UnityEngine.Vector4(240 * Data.gd.pos + 120, 152, 240, 135), 0.25f, 1f, false, new UnityEngine.Vector4(240 * Data.gd.pos + 80, 130, 320, 180));

                Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate (float v)
                {
                    Data.sp.m_sb[28].SetFade(0.2f, 0, 0, 0.75f, -1);
                    return true;
                }, delegate (float v)
                {
                    return true;
                }, false));

                Data.sp.WaitFade(new List<uint> { 28 });
            }

            Data.sp.FadeBgmInScript(0, 1, 4, false);

            // Interface and text come after the block's visual setup, as in the agreement.
            Data.sp.SetInterface(50, ad.mainP);
            Data.sp.SetText(strs[0]);

        }

        /// <summary>
        /// 反論阻止結果の記録
        /// </summary>
        private void DontHanron_Record(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Same packing as Doui_Record: role in the high four bits, responder in the low four,
            // and the original speaker last.
            Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, (byte)GameData.actionData.Xtype.NissiJinroSk, (byte)(((byte)Data.gd.chara[ad.mainP].p_yaku << 4) | ad.mainP), 255, (byte)Data.gd.actionsDid[Data.gd.doFinishNum].mainP);
        }
        /// <summary>
        /// 反論阻止結果処理中の処理
        /// </summary>
        private void DontHanron_End(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Restores the clip state that DontHanron_Play changed.
            Data.sp.SetNormalClipAnim();
        }
    }
}
