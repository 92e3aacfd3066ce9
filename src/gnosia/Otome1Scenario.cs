/*
 * Defines a scenario whose eligibility is checked in CanOpen and whose content is a chain of eight
 * actions built in SetParam, each carrying SelectUser, DoIt, DoAfter and FinAtHere delegates. The
 * actions pass control to one another through shared bits. item sets bit 2097152 of
 * Data.gd.baseData.sce_flg, which item2 requires. item2 sets bit 32768 of sd.flg, which item3
 * requires, and item3 sets bit 16384, which items 4 to 8 require. Those later items are ordered
 * further by their action-flag masks, and the chain ends in item8, which queues flag changes,
 * grants experience, clears bit 16384 and moves the game to state 21.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace gnosia
{
    public class Otome1Scenario : ScenarioContents
    {
        public override bool CanOpen(ref GameData gd)
        {
            // All conditions must hold on top of the base check. Ids 12 and 3 must be mapped
            // (personFromId not negative), and yakuAliveNum[8] must be at least 1. Id 12 must have
            // sk_Logic_DontTohyo or must not hold y_Fox. The alive count must be at least 5 and
            // either at most 6 or no more than totalNum - 4; with totalNum 15, 11 alive passes and
            // 12 fails. GetFriend for id 12 toward index 0 must exceed -0.2, and id 3's
            // p_jinroRate on id 12 must lie strictly between 0 and 1.
            return base.CanOpen(ref gd) && gd.personFromId[12] >= 0 && gd.personFromId[3] >= 0 && gd.yakuAliveNum[8] >= 1 && 
                (Jinro.HaveSkill(gd.personFromId[12], setting.Setting.SkillList.sk_Logic_DontTohyo) || Data.gd.chara[gd.personFromId[12]].i_yaku != setting.Setting.Yakuwari.y_Fox) && 
                (gd.aliveNum >= 5 && (gd.aliveNum <= 6 || gd.baseData.totalNum - 4 >= gd.aliveNum)) && 
                Data.gd.GetFriend(gd.personFromId[12], 0) > -0.2f && Data.gd.chara[gd.personFromId[3]].p_jinroRate[gd.personFromId[12]] < 1f && Data.gd.chara[gd.personFromId[3]].p_jinroRate[gd.personFromId[12]] > 0f;
        }

        public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
        {
            // Closes when the base check says so or when sd.mainP's bit in peopleFlg[0] is clear;
            // the shift brings bit mainP down to position 0, so mainP 3 tests the value 8.
            return base.ShouldClose(ref gd, ref sd) || (gd.peopleFlg[0] >> (int)sd.mainP & 1L) == 0L;
        }

        /// <summary>
        /// Open and Close only forward to the base implementation.
        /// </summary>
        public override bool Open(ref GameData gd)
        {
            return base.Open(ref gd);
        }

        public override void Close(ref GameData gd, ref GameData.scenarioData sd)
        {
            base.Close(ref gd, ref sd);
        }

        /// <summary>
        /// The update and bias hooks are empty, so this scenario adds no per-update or bias effect
        /// of its own.
        /// </summary>
        public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
        {
        }

        public override void CalcBiasAllGame(ref GameData gd)
        {
        }

        public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
        {
        }

        /// <summary>
        /// CalTaste and GetRate return the constant 1 for every input.
        /// </summary>
        public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
        {
            return 1f;
        }

        public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
        {
            return 1f;
        }

        /// <summary>
        /// Every action and its delegates are created here and appended to actions in the order
        /// item to item8, so this must run before any action is used.
        /// </summary>
        public override void SetParam(int sid)
        {
            id = sid;
            priority = -5000;
            reduceHarapeko = 0.1f;
            eatMain = 0.4f;
            eatTgt = 0.2f;
            canOpenByAllFlg = 8388608UL;
            canOpenBySceFlg = 0UL;
            canOpenByIndFlg = 0UL;
            canOpenByState = 16UL;
            canNotOpenByAllFlg = 0UL;
            canNotOpenBySceFlg = 0UL;
            canNotOpenByIndFlg = 2UL;
            shouldCloseByAllFlg = 0UL;
            shouldCloseBySceFlg = 0UL;
            shouldCloseByIndFlg = 0UL;
            shouldCloseByState = 18446744039349813264UL;
            // shouldCloseBySceOnFlg is 8; item8's DoAfter later passes 24 (8 | 16) to
            // ChangeSceOnFlg, which includes this bit.
            shouldCloseBySceOnFlg = 8UL;
            openSceOnFlg = 1U;
            selMainFlg = 4096U;
            selTgtFlg = 8U;
            peopleMainFlg = new List<int> { 0 };
            peopleTgtFlg = new List<int> { 0 };
            // First action: the opening scene between sd.mainP and sd.targetP.
            ActionContents item = default(ActionContents);
            item.Initialize();
            item.canPlayByState = 768UL;
            item.canPlayByActionFlg = 1UL;
            // 18446744073709551614 is ~1UL, every bit except the lowest; item2 and item3 use the
            // same mask.
            item.canNotPlayByActionFlg = 18446744073709551614UL;
            item.changedActionFlg = 65535UL;
            item.reduceActionFlg = 1UL;
            item.forceForward = false;
            item.name = Data.sp.m_rs.GetScenarioOtomeText(0, 0, -1);
            item.shoudShowCommandName = false;
            item.needSelect = -1;
            item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Bit 4096 of sd.flg is set by this action's DoAfter, so once the scene has run,
                // this check stops it being chosen again.
                if ((sd.flg & 4096) > 0)
                {
                    return;
                }
                // Bit 2097152 of sce_flg is set by this action's DoIt and DoAfter; here it blocks
                // a repeat, while item2 requires it to be set.
                if ((Data.gd.baseData.sce_flg & 2097152UL) > 0UL)
                {
                    return;
                }
                // Only the last phases pass: with phaseMax 10, phases 7 and later go on and phase
                // 6 returns.
                if (Data.gd.baseData.phase < Data.gd.baseData.phaseMax - 3)
                {
                    return;
                }
                // mainP must be no lower than -0.2 in GetFriend toward index 0 and must have a
                // positive p_rate[0]; item2 repeats both checks.
                if (Data.gd.GetFriend(sd.mainP, 0) < -0.2f)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].p_rate[0] <= 0f)
                {
                    return;
                }
                // The playable mask holds people set in peopleFlg[0] but in neither peopleFlg[6]
                // nor peopleFlg[9], cut to the low 16 bits by the ushort cast. DoIt adds mainP to
                // peopleFlg[6], so a person it has run for drops out of this mask.
                ad.canPlayUser = (ushort)((int)Data.gd.peopleFlg[0] & (int)(~Data.gd.peopleFlg[6]) & (int)(~Data.gd.peopleFlg[9]));
                // Both mainP and targetP must be in the mask, targetP's p_jinroRate on mainP must
                // lie strictly between 0 and 1 (exactly 0 or 1 fails), and yakuAliveNum[8] must
                // still be positive, repeating CanOpen's tests at play time.
                if ((ad.canPlayUser & (1 << (int)sd.mainP)) <= 0 || (ad.canPlayUser & 1 << (int)sd.targetP) <= 0 ||
                    !(Data.gd.chara[sd.targetP].p_jinroRate[sd.mainP] < 1f) || !(Data.gd.chara[sd.targetP].p_jinroRate[sd.mainP] > 0f) || Data.gd.yakuAliveNum[8] <= 0 )
                {
                    return;
                }
                // Reached only when every check passes; on any early return ad is left as it was
                // passed in. Power 10000 matches item2.
                ad.mainP = sd.mainP;
                ad.targetP = sd.targetP;
                ad.power = 10000f;
            };
            item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Setting this bit first blocks a repeat of this action and satisfies item2's
                // SelectUser.
                Data.gd.baseData.sce_flg |= 2097152UL;
                ushort num = 0;
                // Collects ids 1 to 14 that are mapped, set in peopleFlg[0] and not in
                // peopleFlg[9]. Bit i of num stands for id i, so id 2 gives 4 and id 10 gives
                // 1024. Id 0 and ids above 14 are not scanned.
                for (int i = 1; i < 15; i++)
                {
                    if (Data.gd.personFromId[i] >= 0 && (Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[9] & (long)(1 << (int)Data.gd.personFromId[i])) > 0L)
                    {
                        num |= (ushort)(1 << i);
                    }
                }
                // Marking mainP in peopleFlg[6] removes them from the mask that SelectUser builds.
                Data.gd.peopleFlg[6] |= (ushort)(1 << (int)ad.mainP);
                Data.gd.GainHate(ad.mainP, 0.05f);
                int nextPos = Data.gd.GetNextPos();
                Data.sp.FadeBgmInScript(-1f, 0f, 1.2f, true, -1);
                // Each text entry is split on '|' into the list of lines that SetNormalSerifu
                // receives.
                List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 1, 1), new char[] { '|' });
                Data.sp.SetNormalSerifu(ad.mainP, -1, nextPos, list, false, false, false, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                // At most one responder speaks, tested in the order 2, 10, 11, 3. If ids 2 and 3
                // are both present, only id 2 answers, and if none is present the scene goes
                // straight on. (nextPos + 1) % 3 keeps the responder off mainP's slot: nextPos 2
                // gives slot 0.
                if ((num & 4) > 0)
                {
                    list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 2, 4), new char[] { '|' });
                    Data.sp.SetNormalSerifu(Data.gd.personFromId[2], ad.mainP, (nextPos + 1) % 3, list, true, false, false, true);
                }
                else if ((num & 1024) > 0)
                {
                    list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 3, 3), new char[] { '|' });
                    Data.sp.SetNormalSerifu(Data.gd.personFromId[10], ad.mainP, (nextPos + 1) % 3, list, true, false, false, true);
                }
                else if ((num & 2048) > 0)
                {
                    list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 4, 0), new char[] { '|' });
                    Data.sp.SetNormalSerifu(Data.gd.personFromId[11], ad.mainP, (nextPos + 1) % 3, list, true, false, false, true);
                }
                else if ((num & 8) > 0)
                {
                    // Id 3 takes (nextPos + 2) % 3, the slot targetP uses later in this scene.
                    list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 5, 1), new char[] { '|' });
                    Data.sp.SetNormalSerifu(Data.gd.personFromId[3], ad.mainP, (nextPos + 2) % 3, list, true, false, false, true);
                }
                Data.sp.PlayBgmInScript("bgm03", 0f, 0.8f, -1, true);
                list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 6, 5), new char[] { '|' });
                Data.sp.SetNormalSerifu(ad.mainP, -1, nextPos, list, true, false, false, true);
                list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 7, 1), new char[] { '|' });
                Data.sp.SetNormalSerifu(ad.mainP, -1, nextPos, list, true, true, false, true);
                list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 8, 4), new char[] { '|' });
                // targetP and mainP alternate from here, targetP at (nextPos + 2) % 3 and mainP at
                // nextPos; nextPos 0 puts them in slots 2 and 0.
                Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, (nextPos + 2) % 3, list, true, false, false, true);
                list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 9, 6), new char[] { '|' });
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, nextPos, list, true, false, false, true);
                list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 10, 6), new char[] { '|' });
                Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, (nextPos + 2) % 3, list, true, false, false, true);
                Data.sp.FadeBgmInScript(-1f, 0f, 1.2f, false, -1);
                list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 11, 5), new char[] { '|' });
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, nextPos, list, false, false, false, true);
            };
            item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // The fourth argument packs p_yaku into the high four bits and mainP into the low
                // four: p_yaku 2 and mainP 5 give 0x25, which is 37. Values of 16 or more would
                // overlap or be cut off by the byte cast.
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), byte.MaxValue, 15);
                Data.gd.baseData.sce_all_flg |= 0x100000000UL;
                Data.gd.baseData.sce_flg |= 2097152UL;
                // Bit 4096 is what SelectUser tests first, so this ends the opening action.
                sd.flg |= 4096;
                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -0.2f);
            };
            item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // FinAtHere resets the clip animation and picks the BGM through
                // ChangeBgmWithTrust.
                Data.sp.SetNormalClipAnim(-1);
                Data.sp.ChangeBgmWithTrust();
            };
            item.nissi = new List<string> { Data.sp.m_rs.GetScenarioOtomeText(0, 12, -1) };
            actions.Add(item);
            // Second action: moves mainP to place 22. forceForward is true, priority is 20, and
            // its SelectUser leaves targetP unset.
            ActionContents item2 = default(ActionContents);
            item2.Initialize();
            item2.canPlayByState = 268435456UL;
            item2.canPlayByActionFlg = 1UL;
            item2.canNotPlayByActionFlg = 18446744073709551614UL;
            item2.changedActionFlg = 0UL;
            item2.reduceActionFlg = 1UL;
            item2.forceForward = true;
            item2.name = Data.sp.m_rs.GetScenarioOtomeText(0, 13, -1);
            item2.needSelect = -1;
            item2.priority = 20;
            item2.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Bit 32768 is set by this action's DoIt and bit 16384 by item3's DoIt, and either
                // one stops this step.
                if ((sd.flg & 32768) > 0)
                {
                    return;
                }
                if ((sd.flg & 16384) > 0)
                {
                    return;
                }
                // Requires the bit that the opening action sets, so this step can only follow that
                // scene.
                if ((Data.gd.baseData.sce_flg & 2097152UL) == 0UL)
                {
                    return;
                }
                if (Data.gd.GetFriend(sd.mainP, 0) < -0.2f)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].p_rate[0] <= 0f)
                {
                    return;
                }
                // mainP must still be set in peopleFlg[0].
                if ((Data.gd.peopleFlg[0] >> (int)sd.mainP & 1L) <= 0L)
                {
                    return;
                }
                // Both tests pass only at 255 or above: mainP's place and placeUsed[22] must each
                // be 255 or more.
                if (Data.gd.chara[sd.mainP].place < 255)
                {
                    return;
                }
                if (Data.gd.placeUsed[22] < 255)
                {
                    return;
                }
                ad.mainP = sd.mainP;
                ad.power = 10000f;
            };
            item2.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Setting 32768 first blocks this action from running again and opens item3's
                // gate.
                sd.flg |= 32768;
                Data.gd.peopleFlg[5] |= (ushort)(1 << (int)sd.mainP);
                // The character is read out, its place changed, and the result written back into
                // Data.gd.chara.
                GameData.character mainChara = Data.gd.chara[sd.mainP];
                mainChara.place = 22;
                Data.gd.chara[sd.mainP] = mainChara;
                // Stores mainP with bit 128 set, so mainP 5 writes 133. Any mainP below 127 leaves
                // a value under 255, so SelectUser's placeUsed[22] test fails afterwards.
                Data.gd.placeUsed[(int)Data.gd.chara[sd.mainP].place] = (byte)((long)((byte)sd.mainP) | 128L);
                Data.gd.forwardNext = true;
            };
            item2.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            item2.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // forwardNext is set both here and at the end of DoIt.
                Data.gd.forwardNext = true;
            };
            actions.Add(item2);
            // Third action: the meeting scene. It can be chosen only after item2 has set bit 32768
            // and before bit 16384 is set.
            ActionContents item3 = default(ActionContents);
            item3.Initialize();
            item3.canPlayByState = 1073741824UL;
            item3.canPlayByActionFlg = 1UL;
            item3.canNotPlayByActionFlg = 18446744073709551614UL;
            item3.changedActionFlg = 2UL;
            item3.reduceActionFlg = 1UL;
            item3.forceForward = false;
            item3.name = Data.sp.m_rs.GetScenarioOtomeText(0, 14, -1);
            item3.needSelect = -1;
            item3.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 16384) > 0)
                {
                    return;
                }
                // Selected only when mainP's place equals baseData.place; otherwise ad stays as
                // passed in.
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.mainP = sd.mainP;
                    ad.targetP = 0;
                    ad.power = 100f;
                    return;
                }
            };
            item3.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Bit 16384 ends this action and opens the gate that items 4 to 8 test.
                sd.flg |= 16384;
                // Passes 2 to ChangeSceOnFlg; item8 later passes 24.
                Otome1Scenario.ChangeSceOnFlg(ref Data.gd, ref sd, 2U);
                Data.sp.WaitSec(0.45f, true);
                Data.sp.PlaySeInScript("se_jidoudoa", 1f);
                // Queues a script whose first delegate switches the BG, character and interface
                // screens with 0, 20 and 50, and whose second delegate returns true at once.
                Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate (float t)
                {
                    Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0U, true, false, -1);
                    Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20U, true, false, -1);
                    Data.sp.SetScreen(setting.Setting.Screen.s_Interface, 50U, true, false, -1);
                    return true;
                }, (float t) => true, true));
                // 20 matches the character screen value above, and the clip animation targets 0
                // and 20.
                Data.sp.ShowChara((int)ad.mainP, 2, 1, 20U, false);
                Data.sp.SetClipAnim(new List<uint> { 0U, 20U }, new Vector4(120f, 40f, 720f, 405f), 0f, 1f, true, default(Vector4?), true);
                Data.sp.SetFadeScreen(new List<uint> { 50001U, 50002U }, 50003U, 0.3f, 0, true, true, true);
                Data.sp.WaitSec(0.4f, true);
                List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 15, 5), new char[] { '|' });
                string input = list[0];
                // Only list[0] has "{0}" replaced with the name of the character whose id chara[0]
                // holds; later segments pass through unchanged.
                util.Util.Replace(ref input, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                list[0] = input;
                Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, false, false, false, true);
                Data.sp.WaitText(50U, "test", false);
                Data.sp.PlayBgmInScript("bgm18", 1f, 0.75f, -1, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 16, 3), new char[] { '|' });
                Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
                Data.gd.GetZeroNum(Data.gd.chara[ad.mainP].buf[3]);
                list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 17, 2), new char[] { '|' });
                Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, false, true, false, true);
            };
            item3.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            item3.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            actions.Add(item3);
            // Fourth action: a choice for index 0 (needSelect 0). canNotPlayByActionFlg is ~2, and
            // changedActionFlg 4 is the bit item6 reads from actionFlg.
            ActionContents item4 = default(ActionContents);
            item4.Initialize();
            item4.canPlayByState = 1073741824UL;
            item4.canPlayByActionFlg = 2UL;
            item4.canNotPlayByActionFlg = 18446744073709551613UL;
            item4.changedActionFlg = 4UL;
            item4.reduceActionFlg = 0UL;
            item4.forceForward = false;
            item4.name = Data.sp.m_rs.GetScenarioOtomeText(0, 18, -1);
            item4.needSelect = 0;
            item4.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 16384) == 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    // canPlayUser 1 sets bit 0 alone, so only index 0 may play it. targetP becomes
                    // mainP and power is 0.
                    ad.canPlayUser = 1;
                    ad.targetP = sd.mainP;
                    ad.power = 0f;
                    return;
                }
            };
            item4.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 19, 0), new char[] { '|' });
                // Index 0 speaks first toward targetP, and targetP answers in the later lines.
                Data.sp.SetNormalSerifu(0, (int)ad.targetP, 1, list, true, false, true, true);
                list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 20, 6), new char[] { '|' });
                Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, true, false, false, true);
                list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 21, 1), new char[] { '|' });
                string input = list[0];
                util.Util.Replace(ref input, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                list[0] = input;
                Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, true, true, false, true);
                list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 22, 0), new char[] { '|' });
                Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, false, true, false, true);
            };
            item4.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // This is the largest gain of the choices: friendship +0.5 and love +0.2 between
                // targetP and index 0, against +0.1 and +0.05 in item5 and +0.05 friendship in
                // item7.
                Data.gd.ChangeFriend(ad.targetP, 0, 0.5f, false);
                Data.gd.ChangeLove(ad.targetP, 0, 0.2f);
            };
            item4.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            actions.Add(item4);
            // Fifth action: it uses the same masks, gating and selection as item4, with shorter
            // text and smaller gains.
            ActionContents item5 = default(ActionContents);
            item5.Initialize();
            item5.canPlayByState = 1073741824UL;
            item5.canPlayByActionFlg = 2UL;
            item5.canNotPlayByActionFlg = 18446744073709551613UL;
            item5.changedActionFlg = 4UL;
            item5.reduceActionFlg = 0UL;
            item5.forceForward = false;
            item5.name = Data.sp.m_rs.GetScenarioOtomeText(0, 23, -1);
            item5.needSelect = 0;
            item5.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 16384) == 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.canPlayUser = 1;
                    ad.targetP = sd.mainP;
                    ad.power = 0f;
                    return;
                }
            };
            item5.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 24, 0), new char[] { '|' });
                Data.sp.SetNormalSerifu(0, (int)ad.targetP, 1, list, true, false, true, true);
                list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 25, 2), new char[] { '|' });
                Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, false, false, false, true);
            };
            item5.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.ChangeFriend(ad.targetP, 0, 0.1f, false);
                Data.gd.ChangeLove(ad.targetP, 0, 0.05f);
            };
            item5.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            actions.Add(item5);
            // Sixth action: canNotPlayByActionFlg is ~6, so bits 2 and 4 are both allowed.
            // changedActionFlg 8 is the value item7 and item8 use as canPlayByActionFlg.
            ActionContents item6 = default(ActionContents);
            item6.Initialize();
            item6.canPlayByState = 1073741824UL;
            item6.canPlayByActionFlg = 2UL;
            item6.canNotPlayByActionFlg = 18446744073709551609UL;
            item6.changedActionFlg = 8UL;
            item6.reduceActionFlg = 0UL;
            item6.forceForward = false;
            item6.name = Data.sp.m_rs.GetScenarioOtomeText(0, 26, -1);
            item6.needSelect = -1;
            item6.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 16384) == 0)
                {
                    return;
                }
                // Chosen by mainP with power 1 rather than offered to index 0, since needSelect is
                // -1.
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.mainP = sd.mainP;
                    ad.power = 1f;
                    return;
                }
            };
            item6.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Adds an opening line only when bit 4 of actionFlg is clear, the bit that item4
                // and item5 give as changedActionFlg.
                if ((Data.gd.actionFlg & 4UL) == 0UL)
                {
                    List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 27, 2), new char[] { '|' });
                    Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, false, false, true);
                }
                List<string> list2 = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 28, 3), new char[] { '|' });
                Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list2, true, false, false, true);
                list2 = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 29, 2), new char[] { '|' });
                Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list2, true, true, false, true);
                Data.sp.WaitSec(0.4f, true);
                list2 = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 30, 5), new char[] { '|' });
                Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list2, false, true, false, true);
            };
            item6.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            item6.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            actions.Add(item6);
            // Seventh action: a choice for index 0 that allows bits 2, 4 and 8
            // (canNotPlayByActionFlg is ~14). changedActionFlg 16 is the bit item8 reads.
            ActionContents item7 = default(ActionContents);
            item7.Initialize();
            item7.canPlayByState = 1073741824UL;
            item7.canPlayByActionFlg = 8UL;
            item7.canNotPlayByActionFlg = 18446744073709551601UL;
            item7.changedActionFlg = 16UL;
            item7.reduceActionFlg = 0UL;
            item7.forceForward = false;
            item7.name = Data.sp.m_rs.GetScenarioOtomeText(0, 31, -1);
            item7.needSelect = 0;
            item7.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 16384) == 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.canPlayUser = 1;
                    ad.targetP = sd.mainP;
                    ad.power = 0f;
                    return;
                }
            };
            item7.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 32, 0), new char[] { '|' });
                Data.sp.SetNormalSerifu(0, (int)ad.targetP, 1, list, true, false, true, true);
                list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 33, 0), new char[] { '|' });
                Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, list, false, false, false, true);
            };
            item7.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Only friendship changes here, by 0.05.
                Data.gd.ChangeFriend(ad.targetP, 0, 0.05f, false);
            };
            item7.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            actions.Add(item7);
            // Final action: it allows bits 2, 4, 8 and 16 (mask ~30) and, like item6, is chosen by
            // mainP with power 1.
            ActionContents item8 = default(ActionContents);
            item8.Initialize();
            item8.canPlayByState = 1073741824UL;
            item8.canPlayByActionFlg = 8UL;
            item8.canNotPlayByActionFlg = 18446744073709551585UL;
            item8.changedActionFlg = 32UL;
            item8.reduceActionFlg = 0UL;
            item8.forceForward = false;
            item8.name = Data.sp.m_rs.GetScenarioOtomeText(0, 34, -1);
            item8.needSelect = -1;
            item8.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 16384) == 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.mainP = sd.mainP;
                    ad.power = 1f;
                    return;
                }
            };
            item8.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Adds a line only when bit 16 of actionFlg is clear, the bit item7 gives as
                // changedActionFlg.
                if ((Data.gd.actionFlg & 16UL) == 0UL)
                {
                    List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 35, 0), new char[] { '|' });
                    Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list, true, true, false, true);
                }
                List<string> list2 = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 36, 5), new char[] { '|' });
                Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list2, true, false, false, true);
                list2 = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 37, 0), new char[] { '|' });
                Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list2, true, true, false, true);
                list2 = util.Util.Split(Data.sp.m_rs.GetScenarioOtomeText(0, 38, 2), new char[] { '|' });
                Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, list2, true, true, false, true);
                Data.sp.WaitSec(0.05f, false);
                Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
                // Fades the 0, 20 and 50 screens through 40002 before the place is unloaded;
                // WaitFade later waits on that same 40002.
                Data.sp.SetFadeScreen(new List<uint> { 0U, 20U, 50U }, 40002U, 1f, 0, false, true, true);
                Data.sp.UnloadPlace();
                Data.sp.WaitSec(0.7f, true);
                // C# anonymous methods cannot capture a ref parameter, so mainP is copied to a
                // local before the queued script uses it.
                int mp = ad.mainP;
                // When the queue reaches this script, it sets bit 8 of mp's allFlg and writes the
                // character back before calling CalGnos, so CalGnos sees the new flag.
                Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate (float t)
                {
                    GameData.character chara = Data.gd.chara[mp];
                    chara.allFlg |= 8UL;
                    Data.gd.chara[mp] = chara;
                    Data.gd.CalGnos(mp);
                    return true;
                }, (float t) => true, false));
                Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioOtomeText(0, 39, -1), 45002U, 0, true);
                Data.sp.WaitFade(new List<uint> { 40002U }, true, true);
                Data.sp.WaitSec(1f, true);
                // This queued flag, bit 64, goes on chara[0] rather than on mainP.
                Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate (float t)
                {
                    GameData.character chara2 = Data.gd.chara[0];
                    chara2.allFlg |= 64UL;
                    Data.gd.chara[0] = chara2;
                    return true;
                }, (float t) => true, false));
                Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioOtomeText(0, 40, -1), 45002U, 1, true);
                // Unlike the queued flag changes, gainExp is raised directly while DoIt runs.
                Data.gd.baseData.gainExp += 100U;
                Data.sp.WaitFade(new List<uint> { 40002U }, true, true);
                Data.sp.PlaySeInScript("se_square", 1f);
                Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioOtomeText(0, 41, -1), 3, false);
                // The first delegate returns true at once; the second returns false while
                // GetSelect(0) is negative and true once it is 0 or more.
                Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate (float t)
                {
                    return true;
                }, delegate (float t)
                {
                    bool result;
                    if (Data.sp.GetSelect(0) < 0)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                    return result;
                }, false));
                Data.sp.WaitSec(0.4f, true);
                Data.gd.forwardNext = true;
            };
            item8.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // 24 is 8 | 16, and 8 matches the shouldCloseBySceOnFlg set above.
                Otome1Scenario.ChangeSceOnFlg(ref Data.gd, ref sd, 24U);
                // -16385 is ~16384 as an int, so this clears bit 16384 and leaves bits 32768 and
                // 4096 as they were; the ushort cast keeps the low 16 bits.
                sd.flg = (ushort)(sd.flg & -16385);
            };
            item8.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.forwardNext = true;
                // forwardNext is set before the game moves to state 21.
                Data.gd.SetState(21);
            };
            actions.Add(item8);
        }
    }
}
