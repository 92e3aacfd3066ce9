/*
 * Defines one story scenario on top of the ScenarioContents base class. CanOpen adds its own gates
 * to the base check. SetParam fills the open and close masks and builds seven actions in a fixed
 * order. Action 0 moves the main character into place 12 and sets bit 32768 of sd.flg. Action 1
 * plays the meeting scene and sets bit 16384, and actions 2 to 6 are gated on those bits plus
 * action-flag values that chain them. Actions 4, 5 and 6 end by setting sce_flg bit 134217728,
 * which CanOpen then refuses, and their scene code is a run of Data.sp calls and scriptQueue
 * lambdas whose order is the playback order.
 */
using System;
using System.Collections.Generic;
using global::coreSystem;
using global::UnityEngine;
using setting;
using util;

namespace gnosia
{
    /// <summary>
    /// Scenario whose behaviour lives almost entirely in the action delegates built by SetParam;
    /// the other overrides either defer to the base class or return neutral values.
    /// </summary>
    public class Yuriko6Scenario : ScenarioContents
    {
        public override bool CanOpen(ref GameData gd)
        {
            // Opens only when the base check passes, personFromId entry 9 is non-negative, sce_flg
            // bit 134217728 is still clear and chara[0] holds the y_Fox role. Actions 4, 5 and 6
            // set that sce_flg bit, so after one of them has run this returns false for the rest
            // of the save.
            return base.CanOpen(ref gd) && gd.personFromId[9] >= 0 && (gd.baseData.sce_flg & 134217728UL) == 0UL && gd.chara[0].i_yaku == Setting.Yakuwari.y_Fox;
        }

        public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
        {
            // No extra close rule here; closing comes from the base check against the shouldClose
            // masks set in SetParam.
            return base.ShouldClose(ref gd, ref sd);
        }

        public override bool Open(ref GameData gd)
        {
            return base.Open(ref gd);
        }

        public override void Close(ref GameData gd, ref GameData.scenarioData sd)
        {
            base.Close(ref gd, ref sd);
        }
        
        /// <summary>
        /// Intentionally empty per-frame hook: all progress is driven by the actions' SelectUser,
        /// DoIt and FinAtHere delegates.
        /// </summary>
        public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
        {
        }

        public override void CalcBiasAllGame(ref GameData gd)
        {
            // Returns at once unless bit 2 of this scenario's sce_ind_flg entry is set; the same
            // bit 2 is listed in canNotOpenByIndFlg in SetParam.
            if ((2 & (int)gd.baseData.sce_ind_flg[this.id]) <= 0)
            {
                return;
            }
            int num = 0;
            // Walks characters 0 to totalNum-1. The cast chain widens both sides to long so the
            // unsigned count compares without sign trouble.
            while ((long)num < (long)((ulong)gd.baseData.totalNum))
            {
                // Masking the id with 31 keeps the shift inside the 32 bits of an int, e.g. id 9
                // gives 1 << 9 = 512.
                long num2 = (long)(1 << (int)(gd.chara[num].id & 31U));
                long num3 = (long)gd.baseData.sce_ind_charaFlg[this.id];
                num++;
            }
        }

        public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
        {
            int num = (int)((int)sd.flg & 1);
        }

        public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
        {
            // Neutral taste factor of 1 whatever the two character indices are.
            return 1f;
        }

        public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
        {
            // Neutral rate of 1 for every call.
            return 1f;
        }

        /// <summary>
        /// Fills the scenario's gating masks and appends seven actions to this.actions in a fixed
        /// order. The action flags chain them: action 1 changes the action flag to 2, actions 2 to
        /// 4 need 2, and actions 5 and 6 need the 4 and 8 written by actions 2 and 3.
        /// </summary>
        public override void SetParam(int sid)
        {
            this.id = sid;
            this.priority = -1000;
            this.reduceHarapeko = 0f;
            this.eatMain = 0f;
            this.eatTgt = 0f;
            // The scenario is marked absolute with priority -1000, and it eats nothing, so hunger
            // values are left untouched.
            this.absolute = true;
            this.canOpenByAllFlg = 8388608UL;
            this.canOpenBySceFlg = 0UL;
            this.canOpenByIndFlg = 0UL;
            this.canOpenByState = 1048576UL;
            this.canNotOpenByAllFlg = 0UL;
            this.canNotOpenBySceFlg = 0UL;
            // Bit 2 of the scenario's own ind flag blocks opening; CalcBiasAllGame tests the same
            // bit.
            this.canNotOpenByIndFlg = 2UL;
            this.shouldCloseByAllFlg = 0UL;
            this.shouldCloseBySceFlg = 0UL;
            this.shouldCloseByIndFlg = 0UL;
            this.shouldCloseByState = 18446744039349813264UL;
            // Close trigger bit 8 matches the ChangeSceOnFlg(..., 8U) calls made when an ending
            // action finishes.
            this.shouldCloseBySceOnFlg = 8UL;
            // Bit 1 is the sce-on flag given at open; later actions move it to 2 in action 1 and
            // to 8 at the end.
            this.openSceOnFlg = 1U;
            this.selMainFlg = 512U;
            this.selTgtFlg = 0U;
            // Main and target selection lists both hold just entry 0.
            this.peopleMainFlg = new List<int>
            {
                0
            };
            this.peopleTgtFlg = new List<int>
            {
                0
            };
            // Action 0: moves the main character into place 12 and arms the scene. It is added
            // first, so the scenario begins here.
            ScenarioContents.ActionContents action = default(ScenarioContents.ActionContents);
            action.Initialize();
            action.canPlayByState = 268435456UL;
            action.canPlayByActionFlg = 1UL;
            // The can-not mask equals ~1UL, every bit except 1, which is the only bit in
            // canPlayByActionFlg.
            action.canNotPlayByActionFlg = 18446744073709551614UL;
            action.changedActionFlg = 0UL;
            action.reduceActionFlg = 1UL;
            action.forceForward = true;
            action.name = Data.sp.m_rs.GetScenarioYurikoText(5, 0, -1);
            action.needSelect = -1;
            action.priority = 10;
            action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Bit 32768 of sd.flg is set by this action's DoIt, so this guard stops it from
                // selecting itself twice; bit 16384 is set later by action 1.
                if ((sd.flg & 32768) > 0)
                {
                    return;
                }
                if ((sd.flg & 16384) > 0)
                {
                    return;
                }
                // Requires the main person's bit in peopleFlg[0]; e.g. mainP 3 needs (peopleFlg[0]
                // >> 3) & 1 to be 1.
                if ((Data.gd.peopleFlg[0] >> (int)sd.mainP & 1L) < 1L)
                {
                    return;
                }
                // Passes only when the character's place equals byte.MaxValue (255), since any
                // smaller value returns here.
                if (Data.gd.chara[(int)sd.mainP].place < byte.MaxValue)
                {
                    return;
                }
                // Place 12 must also read 255 in placeUsed; DoIt writes it to a character marker,
                // so a second move into place 12 is blocked.
                if (Data.gd.placeUsed[12] < byte.MaxValue)
                {
                    return;
                }
                // Leaving ad untouched on an early return means no selection; filling mainP and
                // power 100 is the only way the action is chosen.
                ad.mainP = sd.mainP;
                ad.power = 100f;
            };
            action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Setting bit 32768 unlocks actions 1 to 6, which all return early while it is
                // clear.
                sd.flg |= 32768;
                // Marks the main person in peopleFlg[5] with the same shift as the peopleFlg[0]
                // test above.
                Data.gd.peopleFlg[5] = (ushort)(Data.gd.peopleFlg[5] | 1 << (int)sd.mainP);
                // The character entry is read into a local, changed and written back into the
                // array.
                GameData.character character = Data.gd.chara[(int)sd.mainP];
                character.place = 12;
                Data.gd.chara[(int)sd.mainP] = character;
                // The index reads the place just written, so this is always placeUsed[12]. The
                // value is mainP with bit 128 set, e.g. mainP 3 stores 131, which is below 255 and
                // so blocks the check in SelectUser.
                Data.gd.placeUsed[(int)Data.gd.chara[(int)sd.mainP].place] = (byte)(sd.mainP | 128);
                Data.gd.forwardNext = true;
            };
            action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            // Only advances to the next step; no flags change at this exit.
            action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.forwardNext = true;
            };
            this.actions.Add(action);
            // Action 1: the meeting scene, played when the player reaches the place action 0 moved
            // the character to.
            action = default(ScenarioContents.ActionContents);
            action.Initialize();
            action.canPlayByState = 1073741824UL;
            action.canPlayByActionFlg = 1UL;
            action.canNotPlayByActionFlg = 18446744073709551614UL;
            // Changed action flag 2 is what actions 2, 3 and 4 require in canPlayByActionFlg.
            action.changedActionFlg = 2UL;
            action.reduceActionFlg = 1UL;
            action.forceForward = false;
            action.name = Data.sp.m_rs.GetScenarioYurikoText(5, 1, -1);
            action.needSelect = -1;
            action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Needs action 0 done (32768 set) and this scene not yet played (16384 clear).
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 16384) > 0)
                {
                    return;
                }
                // Fires only when the character's place equals the current baseData.place, i.e.
                // the player is in the same room.
                if (Data.gd.chara[(int)sd.mainP].place != Data.gd.baseData.place)
                {
                    return;
                }
                ad.mainP = sd.mainP;
                ad.power = 100f;
            };
            action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Moves the sce-on flag to 2 and sets bit 16384 before any scene step, so the
                // gates of actions 2 to 6 are open once the scene ends.
                ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 2U);
                sd.flg |= 16384;
                Data.sp.WaitSec(0.45f, true);
                Data.sp.PlaySeInScript("se_jidoudoa", 1f);
                // Script lambdas run when the queue reaches them. This one rebuilds the BG,
                // character and interface screens on layers 0, 20 and 50 and starts fades on 50001
                // and 50002, which WaitFade below waits on.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
                {
                    Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false);
                    Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false);
                    Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false);
                    Data.sp.m_sb[50001U].SetFade(0.3f, 0f, 0, -1f, -1, false);
                    Data.sp.m_sb[50002U].SetFade(0.3f, 0f, 0, -1f, -1, false);
                    return true;
                }, (float e) => true, false));
                Data.sp.ShowChara(ad.mainP, 3, 1, 20U, false);
                Data.sp.SetClipAnim(new List<uint>
                {
                    0U,
                    20U
                }, new Vector4(120f, 40f, 720f, 405f), 0f, 1f, true, null, true);
                Data.sp.WaitFade(new List<uint>
                {
                    50001U,
                    50002U
                }, true, true);
                Data.sp.WaitSec(0.4f, true);
                List<string> list;
                // Bit 128 of the scenario's ind flag marks the full scene as seen. When it is set,
                // only the short line and the music are queued and the method returns, skipping
                // the event picture.
                if ((Data.gd.baseData.sce_ind_flg[(int)sd.id] & 128) > 0)
                {
                    list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 2, 3), new char[]
                    {
                        '|'
                    });
                    Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, false, true, true);
                    Data.sp.PlayBgmInScript("bgm16", 1f, 0.6f, -1, true);
                    return;
                }
                list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 3, 0), new char[]
                {
                    '|'
                });
                // The first line of this text gets {0} replaced by the name of chara[0]'s
                // character before the list is shown.
                string val = list[0];
                Util.Replace(ref val, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                list[0] = val;
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 4, 5), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(0, ad.mainP, 1, list, true, false, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 5, 0), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, false, true, true);
                Data.sp.PlayBgmInScript("bgm16", 3f, 0.6f, -1, true);
                // ive004_0 must finish loading (WaitLoad) before the queued lambda below puts it
                // on screen 0; it is unloaded only after screen 0 is removed.
                Data.sp.LoadTexture("ive004_0");
                Data.sp.WaitLoad();
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                // Copies layers 0 and 20 into layer 30, so the old view covers the switch to the
                // event picture and then fades away through SetFadeScreen.
                Data.sp.SetCopyScreen(new List<uint>
                {
                    0U,
                    20U
                }, 30U, true);
                // Clears screen 0 and shows ive004_0 as its sprite 0, replacing the room
                // background for the event picture.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
                {
                    Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false);
                    Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ive004_0", null, null);
                    Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
                    return true;
                }, (float e) => true, false));
                // Animated clip over 5 seconds between two rectangles on layer 0, applied to the
                // event picture.
                Data.sp.SetClipAnim(new List<uint>
                {
                    0U
                }, new Vector4(120f, 0f, 720f, 405f), 5f, 1f, false, new Vector4?(new Vector4(120f, 80f, 720f, 405f)), true);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    30U
                }, 31U, 0.6f, 0, true, true, true);
                Data.sp.WaitSec(0.4f, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 6, 0), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list, true, true, true, false);
                Data.sp.WaitSec(0.4f, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 7, 0), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list, true, true, true, false);
                // Fills layer 30 with a colour and fades it in; WaitFade on 30 holds the script
                // until the cover is complete before screen 0 is removed.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
                {
                    Data.sp.SetColorScreen(255U, 30U, -1);
                    Data.sp.m_sb[30U].SetFadeIn(0.4f, 0);
                    return true;
                }, (float e) => true, false));
                Data.sp.WaitFade(new List<uint>
                {
                    30U
                }, false, true);
                // Screen 0 is dropped and rebuilt as a background with the character, so the room
                // view returns under the cover on layer 30.
                Data.sp.RemoveScreenInScript(0U);
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
                {
                    Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false);
                    Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false);
                    return true;
                }, (float e) => true, false));
                Data.sp.ShowChara(ad.mainP, 3, 1, 20U, false);
                Data.sp.SetClipAnim(new List<uint>
                {
                    0U,
                    20U
                }, new Vector4(180f, 60f, 600f, 337.5f), 0f, 1f, true, null, true);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    30U
                }, 31U, 0.4f, 0, true, true, true);
                // Safe to unload here because screen 0 no longer shows ive004_0 after the rebuild
                // above.
                Data.sp.UnloadTexture("ive004_0");
                list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 8, 0), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list, true, true, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 9, 0), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, false, true);
            };
            action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            // Ending reached from this action: moves the sce-on flag to 8 (the close trigger),
            // records bit 128 so a replay takes the short branch, fades out, and sets state 21.
            action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8U);
                // Bit 128 also gates action 4 and is also set by actions 5 and 6.
                Data.gd.baseData.sce_ind_flg[(int)sd.id] |= 128;
                Data.sp.FadeBgmInScript(-1f, 0f, 3f, true, -1);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0U,
                    20U
                }, 30U, 0.6f, 0, true, true, true);
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 10, 5), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(0, -1, 1, list, true, true, true, true);
                Data.sp.RemoveScreenInScript(50U);
                Data.sp.UnloadPlace();
                Data.sp.WaitSec(0.4f, true);
                Data.gd.forwardNext = true;
                Data.gd.SetState(21);
            };
            this.actions.Add(action);
            // Action 2: a user choice (needSelect 0) after the scene, which leads on to action 5.
            action = default(ScenarioContents.ActionContents);
            action.Initialize();
            action.canPlayByState = 1073741824UL;
            // Plays only under action flag 2 written by action 1; the can-not mask ~2UL holds
            // every other bit.
            action.canPlayByActionFlg = 2UL;
            action.canNotPlayByActionFlg = 18446744073709551613UL;
            // Changed flag 4 is the flag that action 5 needs.
            action.changedActionFlg = 4UL;
            action.reduceActionFlg = 0UL;
            action.forceForward = false;
            action.name = Data.sp.m_rs.GetScenarioYurikoText(5, 11, -1);
            action.needSelect = 0;
            action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 16384) <= 0)
                {
                    return;
                }
                if (Data.gd.chara[(int)sd.mainP].place != Data.gd.baseData.place)
                {
                    return;
                }
                // canPlayUser 1 with power 0 marks this as offered to the user instead of scored;
                // the character goes in targetP, not mainP.
                ad.canPlayUser = 1;
                ad.targetP = sd.mainP;
                ad.power = 0f;
            };
            action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Dialogue runs first with the player (index 0) as speaker and the target as
                // listener, then the reverse.
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 12, 4), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, true, false, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 13, 0), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, false, false, true);
                // Loads ive004_1 for the event picture. This action leaves it loaded, and action 5
                // unloads it at its start.
                Data.sp.LoadTexture("ive004_1");
                Data.sp.WaitLoad();
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                Data.sp.PlaySeInScript("se_ashioto_02", 1f);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0U,
                    20U
                }, 30U, 0.4f, 0, true, true, true);
                Data.sp.WaitSec(0.4f, true);
                // The last argument true differs from the other lambdas here; the lambda swaps
                // screen 0 to ive004_1 and puts a colour on layer 30, which SetFadeScreen then
                // fades into 31.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
                {
                    Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false);
                    Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ive004_1", null, null);
                    Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
                    Data.sp.SetColorScreen(255U, 30U, -1);
                    return true;
                }, (float e) => true, true));
                Data.sp.StopAllSeInScript();
                Data.sp.FadeBgmInScript(-1f, 1f, 0.8f, false, -1);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    30U
                }, 31U, 0.4f, 0, true, true, true);
                Data.sp.WaitSec(0.2f, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 14, 0), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, true, true, true, false);
                list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 15, 0), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
                // paramChange is loaded and waited on before the queued lambda opens s_ParamChange
                // on layer 50, replacing the interface screen removed just before.
                Data.sp.LoadTexture("paramChange");
                Data.sp.WaitLoad();
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                Data.sp.RemoveScreenInScript(50U);
                Data.sp.FadeBgmInScript(-1f, 0.3f, 0.15f, false, -1);
                Data.sp.PlaySeInScript("se_noiseB", 1f);
                // Tints layer 20, opens the parameter-change screen on 50 and covers it with layer
                // 60, which the SetFadeScreen after it fades out.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
                {
                    Data.sp.SetColorScreen(Data.sp.m_rs.defColor_blueScr - 159U, 20U, -1);
                    Data.sp.SetScreen(Setting.Screen.s_ParamChange, 50U, true, false);
                    Data.sp.SetColorScreen(uint.MaxValue, 60U, -1);
                    return true;
                }, (float e) => true, false));
                Data.sp.SetFadeScreen(new List<uint>
                {
                    60U
                }, 50001U, 0.2f, 7, true, true, true);
            };
            action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            this.actions.Add(action);
            // Action 3: a second user choice that opens the gallery and leads on to action 6.
            action = default(ScenarioContents.ActionContents);
            action.Initialize();
            action.canPlayByState = 1073741824UL;
            action.canPlayByActionFlg = 2UL;
            action.canNotPlayByActionFlg = 18446744073709551613UL;
            // Changed flag 8 is the flag that action 6 needs.
            action.changedActionFlg = 8UL;
            action.reduceActionFlg = 0UL;
            action.forceForward = false;
            action.name = Data.sp.m_rs.GetScenarioYurikoText(5, 16, -1);
            action.needSelect = 0;
            action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Offered only when pf_clearNormal is true; the other gates match action 2.
                if (!Data.gd.pf_clearNormal)
                {
                    return;
                }
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 16384) <= 0)
                {
                    return;
                }
                if (Data.gd.chara[(int)sd.mainP].place != Data.gd.baseData.place)
                {
                    return;
                }
                ad.canPlayUser = 1;
                ad.targetP = sd.mainP;
                ad.power = 0f;
            };
            action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 17, 4), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, true, false, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 18, 5), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, false, false, true);
                Data.sp.LoadTexture("ive004_1");
                Data.sp.WaitLoad();
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                Data.sp.PlaySeInScript("se_ashioto_02", 1f);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0U,
                    20U
                }, 30U, 0.4f, 0, true, true, true);
                Data.sp.WaitSec(0.4f, true);
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
                {
                    Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false);
                    Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ive004_1", null, null);
                    Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
                    Data.sp.SetColorScreen(255U, 30U, -1);
                    return true;
                }, (float e) => true, true));
                Data.sp.StopAllSeInScript();
                Data.sp.FadeBgmInScript(-1f, 1f, 0.8f, false, -1);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    30U
                }, 31U, 0.4f, 0, true, true, true);
                Data.sp.WaitSec(0.2f, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 19, 0), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
                // The gallery texture is loaded and waited on before s_Gallery is opened on layer
                // 50.
                Data.sp.LoadTexture("gallery");
                Data.sp.WaitLoad();
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                Data.sp.RemoveScreenInScript(50U);
                Data.sp.FadeBgmInScript(-1f, 0.3f, 0.15f, false, -1);
                Data.sp.PlaySeInScript("se_noiseB", 1f);
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
                {
                    Data.sp.SetScreen(Setting.Screen.s_Gallery, 50U, true, false);
                    Data.sp.SetColorScreen(uint.MaxValue, 60U, -1);
                    return true;
                }, (float e) => true, false));
                Data.sp.SetFadeScreen(new List<uint>
                {
                    60U
                }, 50001U, 0.2f, 7, true, true, true);
                // Screen 0 is removed before ive004_1 is unloaded, so the texture is no longer
                // shown when it goes; action 6 therefore needs no unload of its own.
                Data.sp.RemoveScreenInScript(0U);
                Data.sp.UnloadTexture("ive004_1");
            };
            action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            this.actions.Add(action);
            // Action 4: a third user choice that ends the scenario directly, offered only on a
            // replay.
            action = default(ScenarioContents.ActionContents);
            action.Initialize();
            action.canPlayByState = 1073741824UL;
            action.canPlayByActionFlg = 2UL;
            action.canNotPlayByActionFlg = 18446744073709551613UL;
            // Changed flag 65535 matches none of the play flags used here, so no later action in
            // this list follows it.
            action.changedActionFlg = 65535UL;
            action.reduceActionFlg = 0UL;
            action.forceForward = false;
            action.name = Data.sp.m_rs.GetScenarioYurikoText(5, 20, -1);
            action.needSelect = 0;
            action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 16384) <= 0)
                {
                    return;
                }
                // Needs bit 128 of the ind flag, which action 1's FinAtHere, action 5 or action 6
                // set, so this choice appears only once the full scene has been seen.
                if ((Data.gd.baseData.sce_ind_flg[(int)sd.id] & 128) <= 0)
                {
                    return;
                }
                if (Data.gd.chara[(int)sd.mainP].place != Data.gd.baseData.place)
                {
                    return;
                }
                ad.canPlayUser = 1;
                // Unlike actions 2 and 3, this sets both mainP and targetP to the character, with
                // power 1.
                ad.mainP = sd.mainP;
                ad.targetP = sd.mainP;
                ad.power = 1f;
            };
            action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // The player's opening line plays only when ad.mainP is 0; otherwise the scene
                // starts with the character's reply.
                if (ad.mainP == 0)
                {
                    List<string> list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 21, 4), new char[]
                    {
                        '|'
                    });
                    Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, true, false, true, true);
                }
                List<string> list2 = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 22, 2), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list2, true, false, false, true);
                Data.sp.WaitSec(0.05f, false);
                Data.sp.FadeBgmInScript(-1f, 0f, 3f, true, -1);
                // Fades layers 0, 20 and 50 out into 40002; the place is unloaded while the fade
                // runs, and WaitFade holds the script until it completes.
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0U,
                    20U,
                    50U
                }, 40002U, 0.4f, 0, false, true, true);
                Data.sp.UnloadPlace();
                Data.sp.WaitFade(new List<uint>
                {
                    40002U
                }, true, true);
                Data.sp.WaitSec(0.4f, true);
                Data.gd.forwardNext = true;
            };
            action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Moves the sce-on flag to 8 (the close trigger), clears 16384 while keeping 32768
                // because 49151 has the 16384 bit off and the 32768 bit on, and sets sce_flg bit
                // 134217728 so CanOpen refuses from now on.
                ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8U);
                sd.flg &= 49151;
                Data.gd.baseData.sce_flg |= 134217728UL;
            };
            action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Hands control back with state 21, the same exit as actions 1, 5 and 6.
                Data.gd.forwardNext = true;
                Data.gd.SetState(21);
            };
            this.actions.Add(action);
            // Action 5: the follow-up to action 2, returning from the parameter-change screen to
            // the room to close the scenario.
            action = default(ScenarioContents.ActionContents);
            action.Initialize();
            action.canPlayByState = 1073741824UL;
            // Needs action flag 4 from action 2; the can-not mask ~6UL leaves both 2 and 4 out.
            action.canPlayByActionFlg = 4UL;
            action.canNotPlayByActionFlg = 18446744073709551609UL;
            action.changedActionFlg = 65535UL;
            action.reduceActionFlg = 0UL;
            action.forceForward = false;
            action.name = Data.sp.m_rs.GetScenarioYurikoText(5, 23, -1);
            action.needSelect = -1;
            action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 16384) <= 0)
                {
                    return;
                }
                if (Data.gd.chara[(int)sd.mainP].place != Data.gd.baseData.place)
                {
                    return;
                }
                ad.mainP = sd.mainP;
                ad.power = 1f;
            };
            action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Drops ive004_1, which action 2 loaded and left in memory, before the room is
                // rebuilt.
                Data.sp.UnloadTexture("ive004_1");
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
                {
                    Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false);
                    Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false);
                    Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false);
                    // Layer 50001 gets a colour cover so the rebuilt room fades in through 50002
                    // below.
                    Data.sp.SetColorScreen(255U, 50001U, -1);
                    return true;
                }, (float e) => true, false));
                // Same ShowChara call as the meeting scene apart from the second argument, 4 here
                // against 3 there and 1 in action 6.
                Data.sp.ShowChara(ad.mainP, 4, 1, 20U, false);
                Data.sp.SetClipAnim(new List<uint>
                {
                    0U,
                    20U
                }, new Vector4(180f, 60f, 600f, 337.5f), 0f, 1f, true, null, true);
                Data.sp.FadeBgmInScript(-1f, 0.6f, 1.2f, false, -1);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    50001U
                }, 50002U, 0.6f, 0, true, true, true);
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 24, 4), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 25, 3), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
                Data.sp.WaitSec(0.05f, false);
                Data.sp.FadeBgmInScript(-1f, 0f, 3f, true, -1);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0U,
                    20U,
                    50U
                }, 40002U, 1f, 0, false, true, true);
                Data.sp.UnloadPlace();
                Data.sp.WaitFade(new List<uint>
                {
                    40002U
                }, true, true);
                Data.sp.WaitSec(0.4f, true);
                Data.gd.forwardNext = true;
            };
            action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Same close as action 4, plus ind flag bit 128, so a later run of this scenario
                // would take the short branch of action 1 and could offer action 4.
                ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8U);
                sd.flg &= 49151;
                Data.gd.baseData.sce_ind_flg[(int)sd.id] |= 128;
                Data.gd.baseData.sce_flg |= 134217728UL;
            };
            action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.forwardNext = true;
                Data.gd.SetState(21);
            };
            this.actions.Add(action);
            // Action 6: the follow-up to action 3, returning from the gallery to close the
            // scenario.
            action = default(ScenarioContents.ActionContents);
            action.Initialize();
            action.canPlayByState = 1073741824UL;
            // Needs action flag 8 from action 3; the can-not mask ~10UL leaves both 2 and 8 out.
            action.canPlayByActionFlg = 8UL;
            action.canNotPlayByActionFlg = 18446744073709551605UL;
            action.changedActionFlg = 65535UL;
            action.reduceActionFlg = 0UL;
            action.forceForward = false;
            action.name = Data.sp.m_rs.GetScenarioYurikoText(5, 26, -1);
            action.needSelect = -1;
            action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 32768) == 0)
                {
                    return;
                }
                if ((sd.flg & 16384) <= 0)
                {
                    return;
                }
                if (Data.gd.chara[(int)sd.mainP].place != Data.gd.baseData.place)
                {
                    return;
                }
                ad.mainP = sd.mainP;
                ad.power = 1f;
            };
            // Unlike action 5 there is no UnloadTexture, because action 3 already unloaded
            // ive004_1.
            action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
                {
                    Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false);
                    Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false);
                    Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false);
                    Data.sp.SetColorScreen(255U, 50001U, -1);
                    return true;
                }, (float e) => true, false));
                Data.sp.ShowChara(ad.mainP, 1, 1, 20U, false);
                Data.sp.SetClipAnim(new List<uint>
                {
                    0U,
                    20U
                }, new Vector4(180f, 60f, 600f, 337.5f), 0f, 1f, true, null, true);
                Data.sp.FadeBgmInScript(-1f, 0.6f, 1.2f, false, -1);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    50001U
                }, 50002U, 0.6f, 0, true, true, true);
                List<string> list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 27, 1), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, true, true);
                list = Util.Split(Data.sp.m_rs.GetScenarioYurikoText(5, 28, 4), new char[]
                {
                    '|'
                });
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
                Data.sp.WaitSec(0.05f, false);
                Data.sp.FadeBgmInScript(-1f, 0f, 3f, true, -1);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0U,
                    20U,
                    50U
                }, 40002U, 1f, 0, false, true, true);
                Data.sp.UnloadPlace();
                Data.sp.WaitFade(new List<uint>
                {
                    40002U
                }, true, true);
                Data.sp.WaitSec(0.4f, true);
                Data.gd.forwardNext = true;
            };
            action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Identical close to action 5: sce-on flag 8, 16384 cleared, ind flag bit 128 and
                // sce_flg bit 134217728 set.
                ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8U);
                sd.flg &= 49151;
                Data.gd.baseData.sce_ind_flg[(int)sd.id] |= 128;
                Data.gd.baseData.sce_flg |= 134217728UL;
            };
            action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Final exit of the last action, again through state 21.
                Data.gd.forwardNext = true;
                Data.gd.SetState(21);
            };
            this.actions.Add(action);
        }
    }
}
