/*
 * Runs one multi-visit character event on top of the ScenarioContents framework. The gate
 * overrides decide when the scenario may open, stay open or close. SetParam registers nineteen
 * actions; for each, SelectUser decides whether it can fire and with what power, DoIt queues
 * dialogue, screen, sound and texture steps on Data.sp, DoAfter applies relationship and flag
 * changes, and FinAtHere picks the next state. Progress is shared through bits of sd.flg (32768
 * when the person has been moved to place 10, 1024 for the second visit, 8192 after a first-visit
 * outcome, 4096 and 16384 for later checks), sce_flg bit 16384, and per-scenario sce_ind_flg bits.
 * Action flags chain the steps: 1, 2, 4 on the first visit, 1, 16, 32, 64 on the second, and 1, 2,
 * 4, 8 for the state-gated ending.
 */
using coreSystem;
using System;
using System.Collections.Generic;
using UnityEngine;
using util;
using Script = coreSystem.ScriptParser.Script;

namespace gnosia
{
    /// <summary>
    /// Declares no fields of its own, so everything it needs between calls lives in what SetParam
    /// stores in the base, in sd.flg, in gd.baseData and in the character records. Every override
    /// receives GameData by ref, but the action delegates reach the game through the static Data.gd
    /// and Data.sp instead.
    /// </summary>
    public class Remnant3Scenario : ScenarioContents
    {
        /// <summary>
        /// Runs the base checks first, then tests the person stored at personFromId[7] against
        /// index 0. Friend and inside trust are read through Data.gd, while the flag and role
        /// fields are read from the gd argument. A negative id in that slot makes the method return
        /// false.
        /// </summary>
        public override bool CanOpen(ref GameData gd)
        {
            if (!base.CanOpen(ref gd))
            {
                return false;
            }
            // Every part must hold: friend above -0.25 (exactly -0.25 fails), inside trust at
            // least 0.33 (exactly 0.33 passes), that person's bit set in character 0's buf[18]
            // (for id 3 the mask is 1 << 3 = 8), allFlg bits 8 and 2 both set, and a role other
            // than y_Lover.
            if (gd.personFromId[7] >= 0 && Data.gd.GetFriend(gd.personFromId[7], 0) > -0.25f && Data.gd.GetInsideTrust(gd.personFromId[7], 0, false) >= 0.33f && (gd.chara[0].buf[18] & 1 << gd.personFromId[7]) != 0 && (gd.chara[gd.personFromId[7]].allFlg & 8UL) > 0UL && (gd.chara[gd.personFromId[7]].allFlg & 2UL) > 0UL && gd.chara[gd.personFromId[7]].i_yaku != setting.Setting.Yakuwari.y_Lover)
            {
                // The role rule depends on the sex value of Data.Chara[0]. A value of 1 needs both
                // roles at or below 5. Any other value only rejects the case where both characters
                // are y_Jinro.
                if (Data.Chara[0].sex == 1)
                {
                    // Compares the Yakuwari values as integers, so the result follows the enum's
                    // declared order. For example, roles 2 and 5 pass, but a role of 6 on either
                    // side fails.
                    if ((int)gd.chara[0].i_yaku <= 5 && (int)gd.chara[gd.personFromId[7]].i_yaku <= 5)
                    {
                        return true;
                    }
                }
                else if (gd.chara[0].i_yaku != setting.Setting.Yakuwari.y_Jinro || gd.chara[gd.personFromId[7]].i_yaku != setting.Setting.Yakuwari.y_Jinro)
                {
                    return true;
                }
            }
            // Reached when the person id is negative, any relationship or flag check fails, or the
            // role pair is rejected.
            return false;
        }

        /// <summary>
        /// Checks are made in order and the first match returns. A cleared presence bit always
        /// closes. State 4 closes unless 8192 is set. States 32 and 33 with 8192 set close unless
        /// the end conditions hold. Everything else stays open.
        /// </summary>
        public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
        {
            if (base.ShouldClose(ref gd, ref sd))
            {
                return true;
            }
            // Closes as soon as the main person's bit in peopleFlg[0] is cleared. With mainP 4 the
            // test is (peopleFlg[0] >> 4) & 1. Item8's SelectUser tests the same bit before it
            // grants power.
            if ((gd.peopleFlg[0] >> sd.mainP & 1L) == 0L)
            {
                return true;
            }
            // In state 4 the scenario survives only once one of the first-visit outcome actions
            // (item3 to item6) has set 8192 in its DoAfter.
            if (gd.baseData.state == 4 && (sd.flg & 8192UL) == 0UL)
            {
                return true;
            }
            // In states 32 and 33 without 8192, control falls through to the final false, so the
            // scenario stays open.
            if (gd.baseData.state == 32 || gd.baseData.state == 33)
            {
                if ((sd.flg & 8192) > 0)
                {
                    // 16384 is set only by item15's DoAfter, at the end of the second visit, so
                    // the first visit alone cannot keep the scenario open here.
                    if ((sd.flg & 16384) == 0)
                    {
                        return true;
                    }
                    // 4096 is set only by item4's DoAfter, so only the branch that went through
                    // item4 survives this check.
                    if ((sd.flg & 4096) == 0)
                    {
                        return true;
                    }
                    // A friend value of exactly 0.4 closes the scenario; 0.41 passes.
                    if (Data.gd.GetFriend(sd.mainP, 0) <= 0.4f)
                    {
                        return true;
                    }
                    if (Data.gd.chara[sd.mainP].p_rate[0] <= 0f)
                    {
                        return true;
                    }
                    // Repeats the conditions item16's SelectUser tests, minus its phase and empty
                    // actionsDid checks: bit 0 and mainP's bit in peopleFlg[0], Jinro.CheckEnd()
                    // returning 2, and a role at or below 5. Change both places together, or the
                    // scenario may close before item16 can fire or linger after it never can.
                    if ((Data.gd.peopleFlg[0] & 1) > 0 && (Data.gd.peopleFlg[0] & 1 << sd.mainP) > 0 && Jinro.CheckEnd() == 2 && (int)Data.gd.chara[sd.mainP].i_yaku <= 5)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        public override bool Open(ref GameData gd)
        {
            return base.Open(ref gd);
        }

        /// <summary>
        /// Adjusts the shared sce_flg before handing over to the base, so base.Close sees the
        /// updated value.
        /// </summary>
        public override void Close(ref GameData gd, ref GameData.scenarioData sd)
        {
            if ((sd.flg & 8192) > 0)
            {
                // XOR flips bit 16384 rather than clearing it. When item2 has already set it,
                // closing after an outcome clears it again, which reopens item1's first check and
                // the value SetParam puts in canNotOpenBySceFlg. If the bit is clear at this
                // point, the flip sets it.
                gd.baseData.sce_flg ^= 16384UL;
            }
            base.Close(ref gd, ref sd);
        }

        /// <summary>
        /// The per-update and bias hooks are left empty, so all progress comes from the action
        /// delegates registered in SetParam.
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
        /// Scales linearly with mainNum's friend value toward index 0 and ignores tgtNum. Friend
        /// 0.4 gives 1.2, friend 0 gives 1.0, and friend -1 gives 0.5.
        /// </summary>
        public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
        {
            return 1f + gd.GetFriend(mainNum, 0) * 0.5f;
        }

        /// <summary>
        /// Starts at 1.5 and drops to 1.0 once bit 1 of this scenario's sce_ind_flg entry is set.
        /// The entry is indexed by this.id, so SetParam must have run first.
        /// </summary>
        public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
        {
            float num = 1.5f;
            if ((1 & gd.baseData.sce_ind_flg[this.id]) > 0)
            {
                num -= 0.5f;
            }
            return num;
        }

        /// <summary>
        /// Fills the base gate fields, then builds the nineteen actions and appends them to
        /// base.actions in the order written. Text lookups use group 2, with the second index
        /// running from 0 to 75 in the order the actions use them.
        /// </summary>
        public override void SetParam(int sid)
        {
            // this.id is what GetRate uses to index sce_ind_flg. The action delegates index the
            // same array through sd.id instead.
            this.id = sid;
            this.priority = -5000;
            this.reduceHarapeko = 0.1f;
            this.eatMain = 0.35f;
            this.eatTgt = 0f;
            // 8388608 is 1 << 23.
            this.canOpenByAllFlg = 8388608UL;
            this.canOpenBySceFlg = 0UL;
            this.canOpenByIndFlg = 0UL;
            // 1048576 is 1 << 20.
            this.canOpenByState = 1048576UL;
            this.canNotOpenByAllFlg = 0UL;
            // 16384 is the same sce_flg bit that item2 sets and Close flips, so the three places
            // must change together.
            this.canNotOpenBySceFlg = 16384UL;
            this.canNotOpenByIndFlg = 2UL;
            this.shouldCloseByAllFlg = 0UL;
            this.shouldCloseBySceFlg = 0UL;
            this.shouldCloseByIndFlg = 0UL;
            // This value is 2^64 - 2^35, so every bit from 35 upward is set. None of the state
            // bits the actions below use (26, 28, 30, 32, 33) falls inside it.
            this.shouldCloseByState = 18446744039349813248UL;
            // 8 is the value item5 and item6 pass to ChangeSceOnFlg, and it is also part of the 24
            // (8 + 16) that item15 and item19 pass.
            this.shouldCloseBySceOnFlg = 8UL;
            // item2 later passes 2 to ChangeSceOnFlg, alongside this 1.
            this.openSceOnFlg = 1U;
            this.selMainFlg = 128U;
            this.selTgtFlg = 0U;
            // peopleMainFlg and peopleTgtFlg are each set to a new one-element list holding 0.
            Remnant3Scenario scenario = this;
            List<int> list = new List<int>();
            list.Add(0);
            scenario.peopleMainFlg = list;
            Remnant3Scenario scenario2 = this;
            List<int> list2 = new List<int>();
            list2.Add(0);
            scenario2.peopleTgtFlg = list2;
            // First action of the first visit. It plays in state bit 28 (268435456) with action
            // flag 1. Its canNotPlayByActionFlg is the complement of 1, it changes no action flag,
            // and forceForward is set. It moves the main person into place 10 so that item2 can
            // meet them there.
            ScenarioContents.ActionContents item = default(ScenarioContents.ActionContents);
            item.Initialize();
            item.canPlayByState = 268435456UL;
            item.canPlayByActionFlg = 1UL;
            item.canNotPlayByActionFlg = 18446744073709551614UL;
            item.changedActionFlg = 0UL;
            item.reduceActionFlg = 1UL;
            item.forceForward = true;
            item.name = Data.sp.m_rs.GetScenarioRemnantText(2, 0, -1);
            item.needSelect = -1;
            item.priority = 10;
            // Every early return leaves ad.power as the caller supplied it. Power becomes 100 only
            // when all checks pass.
            item.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // While sce_flg bit 16384 is set (by item2, until Close flips it), no run of this
                // scenario can start the first visit.
                if ((Data.gd.baseData.sce_flg & 16384UL) > 0UL)
                {
                    return;
                }
                // 32768 means the person was already moved for this run, and 8192 means a
                // first-visit outcome is done. Either one blocks a repeat. Item8 instead requires
                // 8192, which is how the second visit takes over.
                if ((sd.flg & 32768) > 0)
                {
                    return;
                }
                if ((sd.flg & 8192) > 0)
                {
                    return;
                }
                // Same buf[18] test as in CanOpen, but against sd.mainP, so the bit must still be
                // set when the action is chosen.
                if ((Data.gd.chara[0].buf[18] & 1 << sd.mainP) == 0)
                {
                    return;
                }
                // item2 sets scenarioFlg bit 1 on this character, so after the meeting scene has
                // played once, this action never selects them again.
                if ((Data.gd.chara[sd.mainP].scenarioFlg & 1) > 0)
                {
                    return;
                }
                // ad.mainP is filled before the place checks, so a call rejected below still
                // leaves mainP set, but without power.
                ad.mainP = sd.mainP;
                // Both place values must equal byte.MaxValue: the person has no place yet, and
                // slot 10 of placeUsed is free. Any smaller value rejects the action.
                if (Data.gd.chara[ad.mainP].place < byte.MaxValue)
                {
                    return;
                }
                if (Data.gd.placeUsed[10] < byte.MaxValue)
                {
                    return;
                }
                ad.power = 100f;
            };
            item.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Marks the person as placed for this run; the second- and third-step actions
                // require 32768.
                sd.flg |= 32768;
                // 64511 is 0xFBFF. It clears 1024, so the second-visit actions that need 1024
                // cannot play, and because the mask ends at bit 15 it also clears any flg bit
                // above 15.
                sd.flg &= 64511;
                // Sets mainP's bit in peopleFlg[5]; with mainP 7 that ORs in 128.
                Data.gd.peopleFlg[5] |= (ushort)(1 << ad.mainP);
                // Read, change, store back; the character must be written back into chara for the
                // new place to persist.
                GameData.character character = Data.gd.chara[ad.mainP];
                character.place = 10;
                Data.gd.chara[ad.mainP] = character;
                // Indexes placeUsed by the place just stored (10) and records the occupant as
                // mainP | 128. For mainP 7 that is 135, which is below byte.MaxValue, so the slot
                // now counts as taken for the checks in item1 and item8.
                Data.gd.placeUsed[(int)Data.gd.chara[sd.mainP].place] = (byte)((long)((ulong)sd.mainP) | 128L);
                Data.gd.forwardNext = true;
            };
            item.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            item.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.forwardNext = true;
            };
            base.actions.Add(item);
            // Meeting scene. It plays in state bit 30 (1073741824), moves action flags from 1 to
            // 2, and the player is targeted with personFromId[3].
            ScenarioContents.ActionContents item2 = default(ScenarioContents.ActionContents);
            item2.Initialize();
            item2.canPlayByState = 1073741824UL;
            item2.canPlayByActionFlg = 1UL;
            item2.canNotPlayByActionFlg = 18446744073709551614UL;
            item2.changedActionFlg = 2UL;
            item2.reduceActionFlg = 1UL;
            item2.forceForward = false;
            item2.name = Data.sp.m_rs.GetScenarioRemnantText(2, 1, -1);
            item2.needSelect = -1;
            item2.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Requires the person to have been placed (32768) and the run not to be a second
                // visit (1024). The scene fires only when the person's place equals the current
                // place in baseData.
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 1024) > 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.mainP = sd.mainP;
                    ad.targetP = Data.gd.personFromId[3];
                    ad.power = 100f;
                }
            };
            item2.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Sets sce_flg bit 16384 as soon as the scene starts, which blocks item1 in any
                // later run until Close flips it. It also sets scenarioFlg bit 1 on the character,
                // the bit item1 checks.
                Data.gd.baseData.sce_flg |= 16384UL;
                GameData.character character = Data.gd.chara[ad.mainP];
                character.scenarioFlg |= 1;
                Data.gd.chara[ad.mainP] = character;
                ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 2U);
                Data.sp.WaitSec(0.45f, true);
                Data.sp.PlaySeInScript("se_jidoudoa", 1f);
                // The explicit Script entry is enqueued between the other Data.sp calls, so its
                // place in the sequence follows call order. It rebuilds screens 0, 20 and 50 and
                // starts 0.3-second fades on 50001 and 50002, which the WaitFade below then waits
                // for.
                Data.sp.scriptQueue.Enqueue(new Script(delegate (float c)
                {
                    Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0U, true, false, -1);
                    Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20U, true, false, -1);
                    Data.sp.SetScreen(setting.Setting.Screen.s_Interface, 50U, true, false, -1);
                    Data.sp.m_sb[50001U].SetFade(0.3f, 0f, 0, -1f, -1, false);
                    Data.sp.m_sb[50002U].SetFade(0.3f, 0f, 0, -1f, -1, false);
                    return true;
                }, (float c) => true, false));
                Data.sp.ShowChara(ad.mainP, 0, 1, 20U, false);
                Data.sp.WaitFade(new List<uint> { 50001U, 50002U }, true, true);
                Data.sp.WaitSec(0.4f, true);
                // Text is split on '|'. Only list[0] gets "{0}" replaced with the player's name,
                // taken from Data.Chara at the id stored in gd.chara[0]. A placeholder in any
                // later piece would stay literal.
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 2, 5), new char[]
                {
                        '|'
                });
                string text = list[0];
                Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                list[0] = text;
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, false, false, true);
                Data.sp.PlayBgmInScript("bgm06", 0f, 0.7f, -1, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 3, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 4, 5), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, false, true);
            };
            item2.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            item2.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            base.actions.Add(item2);
            // First of the four first-visit outcomes. Items 3 to 6 all play in state bit 30, need
            // action flag 2 (canNotPlayByActionFlg is its complement) and move the flags to 4.
            // Items 3, 4 and 5 set canPlayUser with power 0, and item6 instead sets mainP with
            // power 1.
            ScenarioContents.ActionContents item3 = default(ScenarioContents.ActionContents);
            item3.Initialize();
            item3.canPlayByState = 1073741824UL;
            item3.canPlayByActionFlg = 2UL;
            item3.canNotPlayByActionFlg = 18446744073709551613UL;
            item3.changedActionFlg = 4UL;
            item3.reduceActionFlg = 1UL;
            item3.forceForward = false;
            item3.name = Data.sp.m_rs.GetScenarioRemnantText(2, 5, -1);
            item3.needSelect = 0;
            item3.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Same gate as item2: the person is placed, this is not a second visit, and the
                // place matches. Here targetP rather than mainP is filled.
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 1024) > 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.canPlayUser = 1;
                    ad.targetP = sd.mainP;
                    ad.power = 0f;
                }
            };
            item3.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 6, 0), new char[]
                {
                        '|'
                });
                // The first line is spoken by index 0 toward targetP; the rest reverse the roles.
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, true, false, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 7, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, true, false, false, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 8, 1), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, true, true, false, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 9, 6), new char[]
                {
                        '|'
                });
                string text = list[0];
                Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                list[0] = text;
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, true, true, false, true);
                Data.sp.WaitSec(0.05f, false);
                Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
                // Fades screens 0, 20 and 50 into 40002 over one second and unloads the place
                // while the fade runs; the WaitFade then holds until 40002 is done.
                Data.sp.SetFadeScreen(new List<uint> { 0U, 20U, 50U }, 40002U, 1f, 0, false, true, true);
                Data.sp.UnloadPlace();
                Data.sp.WaitFade(new List<uint> { 40002U }, true, true);
                Data.sp.WaitSec(0.4f, true);
                Data.gd.forwardNext = true;
            };
            item3.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // The love gain of 0.1 happens only the first time, guarded by sce_ind_flg bit
                // 512. Trust +0.75 and friend +1.5 apply on every play. Setting 8192 then enables
                // item8 and keeps the scenario open in state 4.
                if ((Data.gd.baseData.sce_ind_flg[sd.id] & 512UL) == 0UL)
                {
                    Data.gd.baseData.sce_ind_flg[sd.id] |= 512;
                    Data.gd.ChangeLove(ad.targetP, 0, 0.1f);
                }
                Data.gd.ChangeInsideTrust(ad.targetP, 0, 0.75f);
                Data.gd.ChangeFriend(ad.targetP, 0, 1.5f, false);
                sd.flg |= 8192;
            };
            item3.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.forwardNext = true;
                // All four outcome actions, and item7, end by setting state 21 with forwardNext.
                Data.gd.SetState(21);
            };
            base.actions.Add(item3);
            ScenarioContents.ActionContents item4 = default(ScenarioContents.ActionContents);
            item4.Initialize();
            item4.canPlayByState = 1073741824UL;
            item4.canPlayByActionFlg = 2UL;
            item4.canNotPlayByActionFlg = 18446744073709551613UL;
            item4.changedActionFlg = 4UL;
            item4.reduceActionFlg = 1UL;
            item4.forceForward = false;
            item4.name = Data.sp.m_rs.GetScenarioRemnantText(2, 10, -1);
            item4.needSelect = 0;
            item4.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 1024) > 0)
                {
                    return;
                }
                // Only offered when Data.Chara[0].sex is 1, matching the sex split in CanOpen.
                if (Data.Chara[0].sex != 1)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.canPlayUser = 1;
                    ad.targetP = sd.mainP;
                    ad.power = 0f;
                }
            };
            item4.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 11, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, false, false, true, true);
                // Loads texture ivep07_01_7 and sound se_fuku_05, each followed by WaitLoad. Both
                // are unloaded near the end of this same DoIt.
                Data.sp.LoadTexture("ivep07_01_7");
                Data.sp.WaitLoad();
                Data.sp.LoadSound("se_fuku_05");
                Data.sp.WaitLoad();
                Data.sp.WaitText(50U, "test", false);
                Data.sp.HideInterface(50U, true);
                Data.sp.StopBgmInScript(-1, false);
                Data.sp.PlaySeInScript("se_fuku_05", 1f);
                Data.sp.SetFadeScreen(new List<uint> { 0U, 20U }, 40U, 0.15f, 4, false, true, true);
                // Switches screen 0 to the loaded texture and sets color screen 30. The
                // SetFadeScreen after the WaitFade then fades screen 30.
                Data.sp.scriptQueue.Enqueue(new Script(delegate (float c)
                {
                    Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, true, false, -1);
                    Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep07_01_7", default(Vector2?), null);
                    Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
                    Data.sp.SetColorScreen(byte.MaxValue, 30U, -1);
                    return true;
                }, (float c) => true, true));
                Data.sp.WaitFade(new List<uint> { 40U }, true, true);
                Data.sp.SetFadeScreen(new List<uint> { 30U }, 40U, 0.15f, 4, true, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 12, 6), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
                Data.sp.WaitSec(0.4f, true);
                Data.sp.PlayBgmInScript("bgm10", 0.4f, 1f, -1, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                Data.sp.WaitSec(0.2f, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 13, 6), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, true, true, true, false);
                Data.sp.WaitSec(0.05f, false);
                Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
                // The closing fade unloads the sound and texture and stops sound effects while
                // 40002 fades, then plays footstep and door effects before forwardNext is set.
                Data.sp.SetFadeScreen(new List<uint> { 0U, 50U }, 40002U, 0.4f, 4, false, true, true);
                Data.sp.StopAllSeInScript();
                Data.sp.UnloadSound("se_fuku_05");
                Data.sp.PlaySeInScript("se_ashioto_01", 1f);
                Data.sp.UnloadTexture("ivep07_01_7");
                Data.sp.UnloadPlace();
                Data.sp.WaitFade(new List<uint> { 40002U }, true, true);
                Data.sp.WaitSec(0.6f, true);
                Data.sp.StopAllSeInScript();
                Data.sp.PlaySeInScript("se_jidoudoa", 1f);
                Data.sp.WaitSec(1.5f, true);
                Data.gd.forwardNext = true;
            };
            item4.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Registers memory event 34/0. sce_ind_flg bit 1024 is set the first time without
                // any other effect here. Friend drops by 0.6 every time. 4096 is set only here; it
                // later picks branches in item7, item9 and item15 and is required by ShouldClose
                // in states 32 and 33 and by item16.
                Data.gd.RegMemEvent(34, 0, 0, false);
                if ((Data.gd.baseData.sce_ind_flg[sd.id] & 1024UL) == 0UL)
                {
                    Data.gd.baseData.sce_ind_flg[sd.id] |= 1024;
                }
                Data.gd.ChangeFriend(ad.targetP, 0, -0.6f, false);
                sd.flg |= 8192;
                sd.flg |= 4096;
            };
            item4.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.forwardNext = true;
                Data.gd.SetState(21);
            };
            base.actions.Add(item4);
            ScenarioContents.ActionContents item5 = default(ScenarioContents.ActionContents);
            item5.Initialize();
            item5.canPlayByState = 1073741824UL;
            item5.canPlayByActionFlg = 2UL;
            item5.canNotPlayByActionFlg = 18446744073709551613UL;
            item5.changedActionFlg = 4UL;
            item5.reduceActionFlg = 1UL;
            item5.forceForward = false;
            item5.name = Data.sp.m_rs.GetScenarioRemnantText(2, 14, -1);
            item5.needSelect = 0;
            item5.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 1024) > 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.canPlayUser = 1;
                    ad.targetP = sd.mainP;
                    ad.power = 0f;
                }
            };
            // Dialogue ends with the same fade, unload and footstep or door sequence that item6
            // uses.
            item5.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 15, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, true, false, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 16, 2), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, true, false, false, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 17, 6), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, true, true, false, true);
                Data.sp.WaitSec(0.05f, false);
                Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
                Data.sp.SetFadeScreen(new List<uint> { 0U, 20U, 50U }, 40002U, 0.6f, 0, false, true, true);
                Data.sp.StopAllSeInScript();
                Data.sp.UnloadPlace();
                Data.sp.PlaySeInScript("se_ashioto_03", 1f);
                Data.sp.WaitFade(new List<uint> { 40002U }, true, true);
                Data.sp.WaitSec(0.8f, true);
                Data.sp.StopAllSeInScript();
                Data.sp.PlaySeInScript("se_jidoudoa", 1f);
                Data.sp.WaitSec(0.4f, true);
                Data.gd.forwardNext = true;
            };
            item5.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // The love loss of 0.15 happens only the first time, guarded by sce_ind_flg bit
                // 2048. Friend drops by 0.65 every time. ChangeSceOnFlg(8) uses the same value as
                // shouldCloseBySceOnFlg.
                if ((Data.gd.baseData.sce_ind_flg[sd.id] & 2048UL) == 0UL)
                {
                    Data.gd.baseData.sce_ind_flg[sd.id] |= 2048;
                    Data.gd.ChangeLove(ad.targetP, 0, -0.15f);
                }
                Data.gd.ChangeFriend(ad.targetP, 0, -0.65f, false);
                ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8U);
                sd.flg |= 8192;
            };
            item5.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.forwardNext = true;
                Data.gd.SetState(21);
            };
            base.actions.Add(item5);
            ScenarioContents.ActionContents item6 = default(ScenarioContents.ActionContents);
            item6.Initialize();
            item6.canPlayByState = 1073741824UL;
            item6.canPlayByActionFlg = 2UL;
            item6.canNotPlayByActionFlg = 18446744073709551613UL;
            item6.changedActionFlg = 4UL;
            item6.reduceActionFlg = 1UL;
            item6.forceForward = false;
            item6.name = Data.sp.m_rs.GetScenarioRemnantText(2, 18, -1);
            item6.needSelect = -1;
            // Fallback outcome with no player choice. It sets mainP and power 1, and its DoAfter
            // applies ChangeSceOnFlg(8) and 8192 with no relationship change.
            item6.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 1024) > 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.mainP = sd.mainP;
                    ad.power = 1f;
                }
            };
            item6.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 19, 6), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 20, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
                Data.sp.WaitSec(0.05f, false);
                Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
                Data.sp.SetFadeScreen(new List<uint> { 0U, 20U, 50U }, 40002U, 0.6f, 0, false, true, true);
                Data.sp.StopAllSeInScript();
                Data.sp.UnloadPlace();
                Data.sp.PlaySeInScript("se_ashioto_03", 1f);
                Data.sp.WaitFade(new List<uint> { 40002U }, true, true);
                Data.sp.WaitSec(0.8f, true);
                Data.sp.StopAllSeInScript();
                Data.sp.PlaySeInScript("se_jidoudoa", 1f);
                Data.sp.WaitSec(0.4f, true);
                Data.gd.forwardNext = true;
            };
            item6.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8U);
                sd.flg |= 8192;
            };
            item6.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.forwardNext = true;
                Data.gd.SetState(21);
            };
            base.actions.Add(item6);
            // Follow-up action on the first-visit chain. It plays in state bit 30, needs flag 2
            // and moves it to 4 like items 3 to 6, but reduceActionFlg is 0 and priority is 10.
            ScenarioContents.ActionContents item7 = default(ScenarioContents.ActionContents);
            item7.Initialize();
            item7.canPlayByState = 1073741824UL;
            item7.canPlayByActionFlg = 2UL;
            item7.canNotPlayByActionFlg = 18446744073709551613UL;
            item7.changedActionFlg = 4UL;
            item7.reduceActionFlg = 0UL;
            item7.forceForward = false;
            item7.name = Data.sp.m_rs.GetScenarioRemnantText(2, 21, -1);
            item7.needSelect = -1;
            item7.priority = 10;
            item7.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Applies only when the person is not placed for this run (32768 clear), item4 has
                // happened (4096), the second visit has not finished (16384 clear), and friend is
                // at most 0.4.
                if ((sd.flg & 32768) > 0)
                {
                    return;
                }
                if ((sd.flg & 4096) == 0)
                {
                    return;
                }
                if ((sd.flg & 16384) > 0)
                {
                    return;
                }
                if (Data.gd.GetFriend(sd.mainP, 0) > 0.4f)
                {
                    return;
                }
                // The main person is taken from actionsDid at doFinishNum, and targetP is 0. Power
                // 100 is given only when that person's bit is set in peopleFlg[12] and they are
                // this scenario's main person.
                ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
                ad.targetP = 0;
                if ((Data.gd.peopleFlg[12] & 1 << ad.mainP) == 0)
                {
                    return;
                }
                if (ad.mainP == sd.mainP)
                {
                    ad.power = 100f;
                }
            };
            item7.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Sets the person's bit in peopleFlg[6]; for mainP 5 that is 32.
                Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
                List<string> list;
                // The line is chosen by friend value: below -0.3 uses text 22, from -0.3 up to but
                // not including 0 uses 23, and 0 or more uses 24. For example, -0.5 picks 22, -0.1
                // picks 23 and 0.2 picks 24.
                if (Data.gd.GetFriend(ad.mainP, 0) < -0.3f)
                {
                    list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 22, 2), new char[]
                    {
                            '|'
                    });
                }
                else
                {
                    if (Data.gd.GetFriend(ad.mainP, 0) < 0f)
                    {
                        list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 23, 0), new char[]
                        {
                                '|'
                        });
                    }
                    else
                    {
                        list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 24, 5), new char[]
                        {
                                '|'
                        });
                    }
                }
                // Passes Data.gd.pos as the third argument where the other speeches pass 1.
                Data.sp.SetNormalSerifu(ad.mainP, 0, (int)Data.gd.pos, list, true, false, false, true);
                Data.sp.WaitSec(0.05f, false);
                Data.sp.SetFadeScreen(new List<uint> { 0U, 20U, 50U }, 40002U, 0.4f, 4, false, true, true);
                Data.sp.StopAllSeInScript();
                Data.sp.PlaySeInScript("se_ashioto_01", 1f);
                Data.sp.UnloadPlace();
                Data.sp.WaitFade(new List<uint> { 40002U }, true, true);
                Data.sp.WaitSec(1f, true);
                Data.sp.StopAllSeInScript();
                Data.gd.forwardNext = true;
            };
            item7.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Friend +0.3 and GainGnos with 0.0005 apply on every play, so the low-friend
                // condition that gates this action becomes harder to meet each time.
                Data.gd.ChangeFriend(ad.mainP, 0, 0.3f, false);
                Data.gd.GainGnos(ad.mainP, 0.0005f);
                GameData.character character = Data.gd.chara[ad.mainP];
                character.scenarioRes += 0.03f;
                // scenarioRes grows by 0.03 per play and is capped at 1. For example, 0.99 becomes
                // 1.02 and is clamped to 1.
                if (character.scenarioRes > 1f)
                {
                    character.scenarioRes = 1f;
                }
                Data.gd.chara[ad.mainP] = character;
            };
            item7.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.forwardNext = true;
                Data.gd.SetState(21);
            };
            base.actions.Add(item7);
            // Start of the second visit. Like item1 it plays in state bit 28 with flag 1,
            // forceForward and priority 10, but it requires 8192 from a first-visit outcome.
            ScenarioContents.ActionContents item8 = default(ScenarioContents.ActionContents);
            item8.Initialize();
            item8.canPlayByState = 268435456UL;
            item8.canPlayByActionFlg = 1UL;
            item8.canNotPlayByActionFlg = 18446744073709551614UL;
            item8.changedActionFlg = 0UL;
            item8.reduceActionFlg = 1UL;
            item8.forceForward = true;
            item8.name = Data.sp.m_rs.GetScenarioRemnantText(2, 25, -1);
            item8.needSelect = -1;
            item8.priority = 10;
            item8.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Requires a finished first visit (8192), the person not placed yet (32768 clear),
                // friend above 0.4, no finished second visit (16384 clear) and p_rate[0] above 0.
                if ((sd.flg & 8192) == 0)
                {
                    return;
                }
                if ((sd.flg & 32768) > 0)
                {
                    return;
                }
                if (Data.gd.GetFriend(sd.mainP, 0) <= 0.4f)
                {
                    return;
                }
                if ((sd.flg & 16384) > 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].p_rate[0] <= 0f)
                {
                    return;
                }
                // Power is granted only while the person is present in peopleFlg[0] and both the
                // person's place and placeUsed[10] equal byte.MaxValue; otherwise ad stays
                // untouched.
                if ((Data.gd.peopleFlg[0] >> sd.mainP & 1L) > 0L)
                {
                    if (Data.gd.chara[sd.mainP].place < byte.MaxValue)
                    {
                        return;
                    }
                    if (Data.gd.placeUsed[10] < byte.MaxValue)
                    {
                        return;
                    }
                    ad.mainP = sd.mainP;
                    ad.power = 100f;
                }
            };
            item8.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Unlike item1, this keeps 1024 set, which switches items 2 to 7 off and items 9
                // to 15 on. The rest mirrors item1, using sd.mainP throughout.
                sd.flg |= 32768;
                sd.flg |= 1024;
                Data.gd.peopleFlg[5] |= (ushort)(1 << sd.mainP);
                GameData.character character = Data.gd.chara[sd.mainP];
                character.place = 10;
                Data.gd.chara[sd.mainP] = character;
                Data.gd.placeUsed[(int)Data.gd.chara[sd.mainP].place] = (byte)((long)((ulong)sd.mainP) | 128L);
                Data.gd.forwardNext = true;
            };
            item8.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            item8.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.forwardNext = true;
            };
            base.actions.Add(item8);
            // Second-visit greeting. It plays in state bit 30, moves flag 1 to 16, and has
            // priority 20.
            ScenarioContents.ActionContents item9 = default(ScenarioContents.ActionContents);
            item9.Initialize();
            item9.canPlayByState = 1073741824UL;
            item9.canPlayByActionFlg = 1UL;
            item9.canNotPlayByActionFlg = 18446744073709551614UL;
            item9.changedActionFlg = 16UL;
            item9.reduceActionFlg = 1UL;
            item9.forceForward = false;
            item9.name = Data.sp.m_rs.GetScenarioRemnantText(2, 26, -1);
            item9.priority = 20;
            item9.needSelect = -1;
            item9.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Needs both 32768 and 1024 and a matching place. Items 10 to 15 repeat this gate.
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 1024) == 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.mainP = sd.mainP;
                    ad.power = 100f;
                }
            };
            item9.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Loads ivep07_01_0 and ivep07_01_1 for item10's stills. item15 unloads both
                // whichever of items 10 to 12 played.
                Data.sp.LoadTexture("ivep07_01_0");
                Data.sp.WaitLoad();
                Data.sp.LoadTexture("ivep07_01_1");
                Data.sp.WaitSec(0.4f, true);
                Data.sp.WaitLoad();
                Data.sp.PlaySeInScript("se_jidoudoa", 1f);
                Data.sp.scriptQueue.Enqueue(new Script(delegate (float c)
                {
                    Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0U, true, false, -1);
                    Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20U, true, false, -1);
                    Data.sp.SetScreen(setting.Setting.Screen.s_Interface, 50U, true, false, -1);
                    Data.sp.m_sb[50001U].SetFade(0.3f, 0f, 0, -1f, -1, false);
                    Data.sp.m_sb[50002U].SetFade(0.3f, 0f, 0, -1f, -1, false);
                    return true;
                }, (float c) => true, false));
                Data.sp.ShowChara(ad.mainP, 0, 1, 20U, false);
                Data.sp.WaitFade(new List<uint> { 50001U, 50002U }, true, true);
                Data.sp.WaitSec(0.4f, true);
                List<string> list;
                string text;
                // With 4096 (the item4 branch) it plays texts 27 to 30 and returns early;
                // otherwise it plays 31 and 32. The player's name is substituted into list[0] in
                // both branches.
                if ((sd.flg & 4096) > 0)
                {
                    list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 27, 5), new char[]
                    {
                            '|'
                    });
                    text = list[0];
                    Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                    list[0] = text;
                    Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, false, false, true);
                    list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 28, 0), new char[]
                    {
                            '|'
                    });
                    Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, false, true);
                    Data.sp.WaitSec(0.6f, true);
                    Data.sp.PlayBgmInScript("bgm06", 0f, 0.7f, -1, true);
                    Data.sp.WaitText(50U, "test", true);
                    Data.sp.HideInterface(50U, true);
                    list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 29, 6), new char[]
                    {
                            '|'
                    });
                    // Passes -1 as the second argument where other speeches pass 0.
                    Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list, true, true, false, true);
                    list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 30, 5), new char[]
                    {
                            '|'
                    });
                    text = list[0];
                    Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                    list[0] = text;
                    Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, false, true);
                    return;
                }
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 31, 1), new char[]
                {
                        '|'
                });
                string text2 = list[0];
                Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                list[0] = text2;
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, false, false, true);
                Data.sp.PlayBgmInScript("bgm06", 0f, 0.7f, -1, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 32, 1), new char[]
                {
                        '|'
                });
                string text3 = list[0];
                Util.Replace(ref text3, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                list[0] = text3;
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, true, true);
            };
            item9.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            item9.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            base.actions.Add(item9);
            // First of three responses to item9. Items 10 to 12 all need flag 16
            // (canNotPlayByActionFlg is its complement) and move the flags to 32.
            ScenarioContents.ActionContents item10 = default(ScenarioContents.ActionContents);
            item10.Initialize();
            item10.canPlayByState = 1073741824UL;
            item10.canPlayByActionFlg = 16UL;
            item10.canNotPlayByActionFlg = 18446744073709551599UL;
            item10.changedActionFlg = 32UL;
            item10.reduceActionFlg = 0UL;
            item10.forceForward = false;
            item10.name = Data.sp.m_rs.GetScenarioRemnantText(2, 33, -1);
            item10.needSelect = 0;
            item10.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 1024) == 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.canPlayUser = 1;
                    ad.targetP = sd.mainP;
                    ad.power = 0f;
                }
            };
            item10.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Sets sd.flg bit 2048, which is distinct from the sce_ind_flg bit 2048 that item5
                // uses.
                sd.flg |= 2048;
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 34, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, false, false, true, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                Data.sp.FadeBgmInScript(-1f, 0f, 0.5f, true, -1);
                Data.sp.SetFadeScreen(new List<uint> { 0U, 20U }, 30U, 0.4f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20U, -1);
                // Each still is placed by a queued Script under key 10000 or 10100 on screen 20.
                // The SetVisible calls below switch between them inside screen-30 fades, then
                // ShowChara brings back the character portrait.
                Data.sp.scriptQueue.Enqueue(new Script(delegate (float c)
                {
                    Data.sp.SetCharaSingleTexture(10000, "ivep07_01_0", 1U, 0f, 20U);
                    return true;
                }, (float c) => true, false));
                Data.sp.SetNormalClipAnim(1);
                Data.sp.WaitClipAnim(new List<uint> { 0U, 20U }, true);
                Data.sp.WaitFade(new List<uint> { 30U }, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 35, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, true);
                Data.sp.PlayBgmInScript("bgm05", 0f, 1f, -1, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                Data.sp.SetFadeScreen(new List<uint> { 0U, 20U }, 30U, 0.4f, 0, false, false, true);
                Data.sp.SetVisible(20U, 10000, false);
                Data.sp.scriptQueue.Enqueue(new Script(delegate (float c)
                {
                    Data.sp.SetCharaSingleTexture(10100, "ivep07_01_1", 1U, 0f, 20U);
                    return true;
                }, (float c) => true, false));
                Data.sp.WaitFade(new List<uint> { 30U }, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 36, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, true, true, true, true);
                Data.sp.SetFadeScreen(new List<uint> { 0U, 20U }, 30U, 0.4f, 0, false, false, true);
                Data.sp.SetVisible(20U, 10000, true);
                Data.sp.SetVisible(20U, 10100, false);
                Data.sp.WaitFade(new List<uint> { 30U }, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 37, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, true, true, true, true);
                Data.sp.SetFadeScreen(new List<uint> { 0U, 20U }, 30U, 0.4f, 0, false, false, true);
                Data.sp.SetVisible(20U, 10000, false);
                Data.sp.ShowChara(ad.targetP, 5, 1, 20U, false);
                Data.sp.WaitFade(new List<uint> { 30U }, true, true);
                Data.sp.FadeBgmInScript(-1f, 0f, 1f, true, -1);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 38, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, true);
            };
            item10.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Registers memory events 34/1 and 34/2, and raises love by 0.3, inside trust by
                // 0.45 and friend by 0.5.
                Data.gd.RegMemEvent(34, 1, 0, false);
                Data.gd.RegMemEvent(34, 2, 0, false);
                Data.gd.ChangeLove(ad.targetP, 0, 0.3f);
                Data.gd.ChangeInsideTrust(ad.targetP, 0, 0.45f);
                Data.gd.ChangeFriend(ad.targetP, 0, 0.5f, false);
            };
            item10.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            base.actions.Add(item10);
            ScenarioContents.ActionContents item11 = default(ScenarioContents.ActionContents);
            item11.Initialize();
            item11.canPlayByState = 1073741824UL;
            item11.canPlayByActionFlg = 16UL;
            item11.canNotPlayByActionFlg = 18446744073709551599UL;
            item11.changedActionFlg = 32UL;
            item11.reduceActionFlg = 0UL;
            item11.forceForward = false;
            item11.name = Data.sp.m_rs.GetScenarioRemnantText(2, 39, -1);
            item11.needSelect = 0;
            // Player choice with power 0, like item10.
            item11.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 1024) == 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.canPlayUser = 1;
                    ad.targetP = sd.mainP;
                    ad.power = 0f;
                }
            };
            item11.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 40, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, true, false, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 41, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, false, false, true);
            };
            // Love drops by 0.2 and friend by 0.4.
            item11.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.ChangeLove(ad.targetP, 0, -0.2f);
                Data.gd.ChangeFriend(ad.targetP, 0, -0.4f, false);
            };
            item11.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            base.actions.Add(item11);
            ScenarioContents.ActionContents item12 = default(ScenarioContents.ActionContents);
            item12.Initialize();
            item12.canPlayByState = 1073741824UL;
            item12.canPlayByActionFlg = 16UL;
            item12.canNotPlayByActionFlg = 18446744073709551599UL;
            item12.changedActionFlg = 32UL;
            item12.reduceActionFlg = 0UL;
            item12.forceForward = false;
            item12.name = Data.sp.m_rs.GetScenarioRemnantText(2, 42, -1);
            item12.needSelect = -1;
            // Non-player fallback with power 1; its DoAfter lowers love by 0.1 and friend by 0.15.
            item12.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 1024) == 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.mainP = sd.mainP;
                    ad.power = 1f;
                }
            };
            item12.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 43, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, false, true);
            };
            item12.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.ChangeLove(ad.mainP, 0, -0.1f);
                Data.gd.ChangeFriend(ad.mainP, 0, -0.15f, false);
            };
            item12.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            base.actions.Add(item12);
            // Bridge step that moves flag 32 to 64. Its canNotPlayByActionFlg is the complement of
            // 48 (16 + 32) and it changes no relationship values.
            ScenarioContents.ActionContents item13 = default(ScenarioContents.ActionContents);
            item13.Initialize();
            item13.canPlayByState = 1073741824UL;
            item13.canPlayByActionFlg = 32UL;
            item13.canNotPlayByActionFlg = 18446744073709551567UL;
            item13.changedActionFlg = 64UL;
            item13.reduceActionFlg = 0UL;
            item13.forceForward = false;
            item13.name = Data.sp.m_rs.GetScenarioRemnantText(2, 44, -1);
            item13.needSelect = -1;
            item13.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 1024) == 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.mainP = sd.mainP;
                    ad.power = 1f;
                }
            };
            item13.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 45, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, false, true);
                Data.sp.PlayBgmInScript("bgm06", 0f, 0.7f, -1, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 46, 6), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, false, true);
            };
            item13.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            item13.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            base.actions.Add(item13);
            // Player choice on flag 64 that moves it to 128. Its mask is the complement of 112 (16
            // + 32 + 64). It only plays dialogue.
            ScenarioContents.ActionContents item14 = default(ScenarioContents.ActionContents);
            item14.Initialize();
            item14.canPlayByState = 1073741824UL;
            item14.canPlayByActionFlg = 64UL;
            item14.canNotPlayByActionFlg = 18446744073709551503UL;
            item14.changedActionFlg = 128UL;
            item14.reduceActionFlg = 0UL;
            item14.forceForward = false;
            item14.name = Data.sp.m_rs.GetScenarioRemnantText(2, 47, -1);
            item14.needSelect = 0;
            item14.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 1024) == 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.canPlayUser = 1;
                    ad.targetP = sd.mainP;
                    ad.power = 0f;
                }
            };
            item14.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 48, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, true, false, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 49, 5), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, false, false, true);
            };
            item14.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            item14.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            base.actions.Add(item14);
            // Closing scene of the second visit, moving flag 64 to 256. Its mask is the complement
            // of 240, which differs from item14's only in also omitting 128, the value item14
            // writes to changedActionFlg.
            ScenarioContents.ActionContents item15 = default(ScenarioContents.ActionContents);
            item15.Initialize();
            item15.canPlayByState = 1073741824UL;
            item15.canPlayByActionFlg = 64UL;
            item15.canNotPlayByActionFlg = 18446744073709551375UL;
            item15.changedActionFlg = 256UL;
            item15.reduceActionFlg = 0UL;
            item15.forceForward = false;
            item15.name = Data.sp.m_rs.GetScenarioRemnantText(2, 50, -1);
            item15.needSelect = -1;
            item15.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 1024) == 0)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.mainP = sd.mainP;
                    ad.power = 1f;
                }
            };
            item15.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 51, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, false, true);
                // Loads ivep07_01_2, which is displayed only in the 4096 branch below but unloaded
                // at the end in every case, along with _0 and _1 from item9.
                Data.sp.LoadTexture("ivep07_01_2");
                Data.sp.WaitLoad();
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 52, 0), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, true, true);
                Data.sp.WaitSec(0.2f, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 53, 6), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
                // The item4 branch adds a still under key 10200 and one more line, and fades the
                // BGM with different arguments.
                if ((sd.flg & 4096) > 0)
                {
                    Data.sp.FadeBgmInScript(-1f, 1f, 1f, false, -1);
                    Data.sp.SetFadeScreen(new List<uint> { 0U, 20U }, 30U, 0.4f, 0, false, false, true);
                    Data.sp.UnvisibleAllChara(20U, -1);
                    Data.sp.scriptQueue.Enqueue(new Script(delegate (float c)
                    {
                        Data.sp.SetCharaSingleTexture(10200, "ivep07_01_2", 1U, 0f, 20U);
                        return true;
                    }, (float c) => true, false));
                    Data.sp.WaitFade(new List<uint> { 30U }, true, true);
                    list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 54, 6), new char[]
                    {
                            '|'
                    });
                    Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, true, true);
                }
                Data.sp.WaitSec(0.05f, false);
                Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
                Data.sp.SetFadeScreen(new List<uint> { 0U, 20U, 50U }, 40002U, 1f, 0, false, true, true);
                Data.sp.UnloadPlace();
                Data.sp.UnloadTexture("ivep07_01_0");
                Data.sp.UnloadTexture("ivep07_01_1");
                Data.sp.UnloadTexture("ivep07_01_2");
                // Runs the reward block only while allFlg bit 16 is clear. The bit itself and
                // CalGnos are applied in a queued Script, while the info message and the 50 exp
                // are applied straight away.
                if ((Data.gd.chara[ad.mainP].allFlg & 16UL) == 0UL)
                {
                    Data.sp.WaitSec(0.7f, true);
                    // Anonymous methods cannot capture a ref parameter, so the index is copied
                    // into a local for the queued Script.
                    int mainP = ad.mainP;
                    Data.sp.scriptQueue.Enqueue(new Script(delegate (float c)
                    {
                        GameData.character character = Data.gd.chara[mainP];
                        character.allFlg |= 16UL;
                        Data.gd.chara[mainP] = character;
                        Data.gd.CalGnos(mainP);
                        return true;
                    }, (float c) => true, false));
                    Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioRemnantText(2, 55, -1), 45002U, 0, true);
                    Data.gd.baseData.gainExp += 50U;
                }
                Data.sp.WaitFade(new List<uint> { 40002U }, true, true);
                Data.sp.WaitSec(0.4f, true);
                Data.gd.forwardNext = true;
            };
            item15.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.RegMemEvent(34, 3, 0, false);
                // Sets 16384, which ends the second visit and is required by ShouldClose in states
                // 32 and 33 and by item16. ChangeSceOnFlg(24) runs only without 4096, so the item4
                // branch skips it.
                sd.flg |= 16384;
                if ((sd.flg & 4096) == 0)
                {
                    ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 24U);
                }
            };
            item15.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.forwardNext = true;
                Data.gd.SetState(21);
            };
            base.actions.Add(item15);
            // End check. It plays in state bits 32 and 33 (12884901888 = 2^32 + 2^33) with
            // priority 9500 and moves flag 1 to 2. It hands off to state 26 rather than playing a
            // scene.
            ScenarioContents.ActionContents item16 = default(ScenarioContents.ActionContents);
            item16.Initialize();
            item16.canPlayByState = 12884901888UL;
            item16.canPlayByActionFlg = 1UL;
            item16.canNotPlayByActionFlg = 18446744073709551614UL;
            item16.changedActionFlg = 2UL;
            item16.reduceActionFlg = 1UL;
            item16.forceForward = true;
            item16.name = Data.sp.m_rs.GetScenarioRemnantText(2, 56, -1);
            item16.needSelect = -1;
            item16.priority = 9500;
            item16.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // The same conditions ShouldClose uses for states 32 and 33. In addition, phase
                // must be 0 and actionsDid must be empty, so it cannot fire once any action has
                // been recorded.
                if ((sd.flg & 16384) == 0)
                {
                    return;
                }
                if ((sd.flg & 4096) == 0)
                {
                    return;
                }
                if (Data.gd.GetFriend(sd.mainP, 0) <= 0.4f)
                {
                    return;
                }
                if (Data.gd.chara[sd.mainP].p_rate[0] <= 0f)
                {
                    return;
                }
                if (Data.gd.baseData.phase > 0)
                {
                    return;
                }
                if (Data.gd.actionsDid.Count == 0 && (Data.gd.peopleFlg[0] & 1) > 0 && (Data.gd.peopleFlg[0] & 1 << sd.mainP) > 0 && Jinro.CheckEnd() == 2 && (int)Data.gd.chara[sd.mainP].i_yaku <= 5)
                {
                    ad.power = 1f;
                }
            };
            item16.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.forwardNext = true;
            };
            item16.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            item16.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Uses the SetState overload that also takes sd.
                Data.gd.SetState(26, ref sd);
                Data.gd.forwardNext = true;
            };
            base.actions.Add(item16);
            // Start of the ending. Items 17 to 19 play in state bit 26 (67108864), need sd.flg bit
            // 32 and phase 0, and have priority 9500. They chain action flags 1, 2, 4 and 8.
            ScenarioContents.ActionContents item17 = default(ScenarioContents.ActionContents);
            item17.Initialize();
            item17.canPlayByState = 67108864UL;
            item17.canPlayByActionFlg = 1UL;
            item17.canNotPlayByActionFlg = 18446744073709551614UL;
            item17.changedActionFlg = 2UL;
            item17.reduceActionFlg = 1UL;
            item17.forceForward = true;
            item17.name = Data.sp.m_rs.GetScenarioRemnantText(2, 57, -1);
            item17.needSelect = -1;
            item17.priority = 9500;
            item17.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32) == 0)
                {
                    return;
                }
                if (Data.gd.baseData.phase != 0)
                {
                    return;
                }
                ad.mainP = sd.mainP;
                ad.power = 1f;
            };
            item17.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Loads place 10 and waits before showing the first dialog.
                Data.sp.LoadPlace(10, true);
                Data.sp.WaitLoad();
                Data.sp.PlaySeInScript("se_square", 1f);
                Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioRemnantText(2, 58, -1), 1, false);
                // The first delegate finishes at once; the second returns true only once
                // GetSelect(0) is 0 or more, so this entry waits until a choice has been made.
                Data.sp.scriptQueue.Enqueue(new Script((float c) => true, delegate (float c)
                {
                    if (Data.sp.GetSelect(0) >= 0)
                    {
                        return true;
                    }
                    return false;
                }, false));
                Data.sp.WaitSec(0.35f, true);
                Data.sp.scriptQueue.Enqueue(new Script(delegate (float c)
                {
                    Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0U, true, false, -1);
                    Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20U, true, false, -1);
                    Data.sp.SetScreen(setting.Setting.Screen.s_Interface, 50U, true, false, -1);
                    Data.sp.SetColorScreen(byte.MaxValue, 50000U, -1);
                    return true;
                }, (float c) => true, true));
                Data.sp.ShowChara(ad.mainP, 0, 1, 20U, false);
                Data.sp.SetClipAnim(new List<uint> { 0U, 20U }, new Vector4(120f, 40f, 720f, 405f), 0f, 1f, true, null, true);
                Data.sp.SetFadeScreen(new List<uint> { 50000U }, 50001U, 0.6f, 0, false, true, true);
                // Loads ivep07_01_2 and _3 for item18, which unloads them.
                Data.sp.LoadTexture("ivep07_01_2");
                Data.sp.WaitLoad();
                Data.sp.LoadTexture("ivep07_01_3");
                Data.sp.WaitLoad();
                Data.sp.WaitFade(new List<uint> { 50001U }, true, true);
                Data.sp.WaitSec(0.2f, true);
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 59, 4), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, true, false);
                Data.sp.PlayBgmInScript("bgm18", 2f, 0.8f, -1, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 60, 5), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list, true, true, false, false);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 61, 5), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, false, false);
            };
            item17.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            item17.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            base.actions.Add(item17);
            ScenarioContents.ActionContents item18 = default(ScenarioContents.ActionContents);
            item18.Initialize();
            item18.canPlayByState = 67108864UL;
            item18.canPlayByActionFlg = 2UL;
            item18.canNotPlayByActionFlg = 18446744073709551613UL;
            item18.changedActionFlg = 4UL;
            item18.reduceActionFlg = 0UL;
            item18.forceForward = false;
            item18.name = Data.sp.m_rs.GetScenarioRemnantText(2, 62, -1);
            item18.needSelect = 0;
            item18.priority = 9500;
            item18.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32) == 0)
                {
                    return;
                }
                if (Data.gd.baseData.phase != 0)
                {
                    return;
                }
                ad.canPlayUser = 1;
                ad.mainP = sd.mainP;
                ad.targetP = sd.mainP;
                ad.power = 1f;
            };
            // The player's opening line plays only when ad.mainP is 0. The other dialogue always
            // targets ad.targetP.
            item18.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list;
                if (ad.mainP == 0)
                {
                    list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 63, 4), new char[]
                    {
                            '|'
                    });
                    Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, true, false, true, false);
                }
                Data.sp.SetFadeScreen(new List<uint> { 0U, 20U }, 30U, 0.4f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20U, -1);
                Data.sp.scriptQueue.Enqueue(new Script(delegate (float c)
                {
                    Data.sp.SetCharaSingleTexture(10000, "ivep07_01_2", 1U, 0f, 20U);
                    return true;
                }, (float c) => true, false));
                Data.sp.SetNormalClipAnim(1);
                Data.sp.WaitClipAnim(new List<uint> { 0U, 20U }, true);
                Data.sp.WaitFade(new List<uint> { 30U }, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 64, 5), new char[]
                {
                        '|'
                });
                string text = list[0];
                Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                list[0] = text;
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                Data.sp.SetFadeScreen(new List<uint> { 0U, 20U }, 30U, 0.4f, 0, false, false, true);
                Data.sp.SetVisible(20U, 10000, false);
                Data.sp.scriptQueue.Enqueue(new Script(delegate (float c)
                {
                    Data.sp.SetCharaSingleTexture(10100, "ivep07_01_3", 1U, 0f, 20U);
                    return true;
                }, (float c) => true, false));
                Data.sp.WaitFade(new List<uint> { 30U }, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 65, 5), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, true, true, true, false);
                Data.sp.FadeBgmInScript(-1f, 0f, 1f, true, -1);
                Data.sp.SetFadeScreen(new List<uint> { 0U, 20U }, 30U, 0.4f, 0, false, true, true);
                // Unloads item17's textures, then loads _4 and _4_1 for the next still. Both are
                // unloaded by item19.
                Data.sp.UnloadTexture("ivep07_01_2");
                Data.sp.UnloadTexture("ivep07_01_3");
                Data.sp.UnloadPlace();
                Data.sp.PlaySeInScript("se_ashioto_02", 0.6f);
                Data.sp.LoadTexture("ivep07_01_4");
                Data.sp.WaitLoad();
                Data.sp.LoadTexture("ivep07_01_4_1");
                Data.sp.WaitLoad();
                Data.sp.WaitFade(new List<uint> { 30U }, true, true);
                Data.sp.WaitSec(0.4f, true);
                Data.sp.StopAllSeInScript();
                Data.sp.scriptQueue.Enqueue(new Script(delegate (float c)
                {
                    Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, true, false, -1);
                    Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep07_01_4", default(Vector2?), null);
                    Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
                    // Layers ivep07_01_4_1 over the background under key 10 at offset (360,
                    // 146.25). A later SetVisible(0U, 10, true) call targets the same key.
                    Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 10U, "ivep07_01_4_1", new Vector2?(new Vector2(360f, 146.25f)), null);
                    Data.sp.SetColorScreen(byte.MaxValue, 30U, -1);
                    return true;
                }, (float c) => true, true));
                Data.sp.SetFadeScreen(new List<uint> { 30U }, 31U, 0.4f, 0, true, true, true);
                Data.sp.WaitSec(0.25f, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 66, 5), new char[]
                {
                        '|'
                });
                text = list[0];
                Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                list[0] = text;
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
                Data.sp.PlayBgmInScript("bgm23", 1f, 0.6f, -1, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                Data.sp.SetFadeScreen(new List<uint> { 0U }, 30U, 0.4f, 0, false, false, true);
                Data.sp.SetVisible(0U, 10, true);
                // Loads _5 and _5_1 ahead of time; item19 displays them and then unloads them.
                Data.sp.LoadTexture("ivep07_01_5");
                Data.sp.WaitLoad();
                Data.sp.LoadTexture("ivep07_01_5_1");
                Data.sp.WaitLoad();
                Data.sp.WaitFade(new List<uint> { 30U }, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 67, 5), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
            };
            // Registers memory events 34/3 (item15 also registers it), 34/4, 34/5, and 34/5 again
            // with 1 and true.
            item18.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.RegMemEvent(34, 3, 0, false);
                Data.gd.RegMemEvent(34, 4, 0, false);
                Data.gd.RegMemEvent(34, 5, 0, false);
                Data.gd.RegMemEvent(34, 5, 1, true);
            };
            item18.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            base.actions.Add(item18);
            // Final step, moving flag 4 to 8. Its canNotPlayByActionFlg is the complement of 6 (2
            // + 4).
            ScenarioContents.ActionContents item19 = default(ScenarioContents.ActionContents);
            item19.Initialize();
            item19.canPlayByState = 67108864UL;
            item19.canPlayByActionFlg = 4UL;
            item19.canNotPlayByActionFlg = 18446744073709551609UL;
            item19.changedActionFlg = 8UL;
            item19.reduceActionFlg = 0UL;
            item19.forceForward = false;
            item19.name = Data.sp.m_rs.GetScenarioRemnantText(2, 68, -1);
            item19.needSelect = 0;
            item19.priority = 9500;
            item19.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32) == 0)
                {
                    return;
                }
                if (Data.gd.baseData.phase != 0)
                {
                    return;
                }
                ad.canPlayUser = 1;
                ad.mainP = sd.mainP;
                ad.targetP = sd.mainP;
                ad.power = 1f;
            };
            item19.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list;
                if (ad.mainP == 0)
                {
                    Data.sp.WaitSec(0.2f, true);
                    list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 69, 4), new char[]
                    {
                            '|'
                    });
                    Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, true, true, true, false);
                }
                // Unloads _4 and _4_1 while screen 0 fades, then swaps in _5 with _5_1 at offset
                // (342.75, 138.75).
                Data.sp.SetFadeScreen(new List<uint> { 0U }, 30U, 0.6f, 0, false, true, true);
                Data.sp.UnloadTexture("ivep07_01_4");
                Data.sp.UnloadTexture("ivep07_01_4_1");
                Data.sp.scriptQueue.Enqueue(new Script(delegate (float c)
                {
                    Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, true, false, -1);
                    Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep07_01_5", default(Vector2?), null);
                    Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
                    Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 10U, "ivep07_01_5_1", new Vector2?(new Vector2(342.75f, 138.75f)), null);
                    return true;
                }, (float c) => true, true));
                Data.sp.WaitFade(new List<uint> { 30U }, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 70, 5), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, true, true, true, false);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 71, 5), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(0, -1, 1, list, true, true, true, false);
                Data.sp.SetFadeScreen(new List<uint> { 0U }, 30U, 0.4f, 0, false, false, true);
                Data.sp.SetVisible(0U, 10, true);
                Data.sp.LoadTexture("ivep07_01_6");
                Data.sp.WaitLoad();
                Data.sp.WaitFade(new List<uint> { 30U }, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 72, 5), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, true, true, true, false);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 73, 5), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(0, -1, 1, list, true, true, true, false);
                Data.sp.WaitSec(0.4f, true);
                Data.sp.FadeBgmInScript(-1f, 1f, 1.2f, false, -1);
                // Swaps in _6 after unloading _5 and _5_1. _6 is unloaded once the white-out has
                // finished.
                Data.sp.SetFadeScreen(new List<uint> { 0U }, 30U, 0.8f, 0, false, true, true);
                Data.sp.UnloadTexture("ivep07_01_5");
                Data.sp.UnloadTexture("ivep07_01_5_1");
                Data.sp.scriptQueue.Enqueue(new Script(delegate (float c)
                {
                    Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, true, false, -1);
                    Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep07_01_6", default(Vector2?), null);
                    Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
                    return true;
                }, (float c) => true, true));
                Data.sp.WaitFade(new List<uint> { 30U }, true, true);
                Data.sp.WaitSec(0.6f, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioRemnantText(2, 74, 5), new char[]
                {
                        '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
                // Waits on text 50 twice, first with false and then with true, before hiding the
                // interface.
                Data.sp.WaitText(50U, "test", false);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                Data.sp.WaitSec(0.3f, true);
                // Fills screen 40000 with a color and fades it over 3 seconds. After the wait,
                // screens 0, 50 and 40000 are removed.
                Data.sp.scriptQueue.Enqueue(new Script(delegate (float c)
                {
                    Data.sp.SetColorScreen(byte.MaxValue, 40000U, -1);
                    Data.sp.m_sb[40000U].SetFade(3f, 1f, 0, 0f, -1, false);
                    return true;
                }, (float c) => true, false));
                Data.sp.WaitFade(new List<uint> { 40000U }, false, true);
                Data.sp.RemoveScreenInScript(0U);
                Data.sp.RemoveScreenInScript(50U);
                Data.sp.RemoveScreenInScript(40000U);
                Data.sp.UnloadTexture("ivep07_01_6");
                Data.sp.WaitSec(0.8f, true);
                Data.sp.PlaySeInScript("se_square", 1f);
                Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioRemnantText(2, 75, -1), 1, false);
                // The second dialog uses the same wait: the queue continues only once GetSelect(0)
                // is non-negative, and then the BGM fades over 3 seconds.
                Data.sp.scriptQueue.Enqueue(new Script((float c) => true, delegate (float c)
                {
                    if (Data.sp.GetSelect(0) >= 0)
                    {
                        return true;
                    }
                    return false;
                }, false));
                Data.sp.FadeBgmInScript(-1f, 0f, 3f, true, -1);
                Data.gd.forwardNext = true;
            };
            // Registers memory events 34/6 (twice) and 34/7, adds 250 exp, raises love by 1, and
            // applies ChangeSceOnFlg(24) on every path.
            item19.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.RegMemEvent(34, 6, 0, false);
                Data.gd.RegMemEvent(34, 6, 1, true);
                Data.gd.RegMemEvent(34, 7, 0, false);
                Data.gd.baseData.gainExp += 250U;
                Data.gd.ChangeLove(ad.targetP, 0, 1f);
                ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 24U);
            };
            item19.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Moves to state 35 with forwardNext set.
                Data.gd.SetState(35);
                Data.gd.forwardNext = true;
            };
            base.actions.Add(item19);
        }
    }
}
