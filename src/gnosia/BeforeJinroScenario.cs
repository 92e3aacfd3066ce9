/*
 * Defines the mirror of AfterJinroScenario: a scenario that opens on state 16 and closes on state
 * 1048576, with one forced action configured in SetParam. DoIt autosaves or clears the load flag.
 * It then either queues a result screen or sets forwardNext directly, depending on earlier deaths
 * and on player role history. DoAfter writes a base log entry and one entry for each character
 * whose death day matches. FinAtHere branches in three ways: if Jinro.CheckEnd reports an end it
 * goes to state 32; after day 1 it goes to state 7; on day 1 it plays an intro sequence and goes
 * to state 8. The last two branches then share the same main-screen setup and fade-in.
 */
using System.Collections.Generic;
using setting;

namespace gnosia
{
    public class BeforeJinroScenario : ScenarioContents
    {
        public override bool CanOpen(ref GameData gd)
        {
            return base.CanOpen(ref gd);
        }

        public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
        {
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

        public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
        {
        }

        public override void CalcBiasAllGame(ref GameData gd)
        {
            if ((2 & gd.baseData.sce_ind_flg[id]) > 0)
            {
                for (int i = 0; i < gd.baseData.totalNum; i++)
                {
                    if ((1 << gd.chara[i].id & gd.baseData.sce_ind_charaFlg[id]) > 0)
                    {
                    }
                }
            }
        }

        public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
        {
            if ((sd.flg & 1) > 0)
            {
            }
        }

        public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
        {
            return 1f;
        }

        public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
        {
            return 1f;
        }

        /// <summary>
        /// Each call appends another action to actions, so it should run once per instance.
        /// </summary>
        public override void SetParam(int sid)
        {
            id = sid;
            priority = 0;
            absolute = true;
            reduceHarapeko = 0f;
            eatMain = 0f;
            eatTgt = 0f;
            canOpenByAllFlg = 0UL;
            canOpenBySceFlg = 0UL;
            canOpenByIndFlg = 0UL;
            // These state masks are swapped compared with AfterJinroScenario: this one opens on 16
            // and closes on 1048576.
            canOpenByState = 16UL;
            shouldCloseByAllFlg = 0UL;
            shouldCloseBySceFlg = 0UL;
            shouldCloseByIndFlg = 0UL;
            shouldCloseByState = 1048576UL;
            shouldCloseBySceOnFlg = 8UL;
            openSceOnFlg = 3;
            selMainFlg = 0U;
            selTgtFlg = 0U;
            peopleMainFlg = new List<int>
            {
                0
            };
            peopleTgtFlg = new List<int>
            {
                0
            };
            ScenarioContents.ActionContents item = default(ScenarioContents.ActionContents);
            item.Initialize();
            item.canPlayByState = 16UL;
            item.canPlayByActionFlg = 1UL;
            // Every bit except the lowest is set, the complement of canPlayByActionFlg = 1.
            item.canNotPlayByActionFlg = 18446744073709551614UL;
            item.changedActionFlg = 2UL;
            item.reduceActionFlg = 1UL;
            item.forceForward = true;
            item.name = Data.sp.m_rs.GetScenarioBaseText(2, 0, -1);
            item.needSelect = -1;
            item.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (Data.gd.actionsDid.Count == 0)
                {
                    ad.power = 1f;
                }
            };
            item.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.CheckNoRelease();
                // The save runs only on a normal pass; right after a load, loadFlg is cleared
                // instead, so later passes save again.
                if (!Data.gd.loadFlg)
                {
                    Data.sp.AutoSave(60000U);
                }
                else
                {
                    Data.gd.loadFlg = false;
                }
                // flag can only become true from day 2 on. It is set when GetDeadNum for the
                // previous day returns zero or more. Otherwise it is set when chara[0] has id 0,
                // holds y_Reibai or y_Uranai, and has history entries two days back. For example,
                // on day 3 the code checks GetDeadNum(2) and then yaku_rireki[1].
                bool flag = false;
                if (Data.gd.baseData.day > 1)
                {
                    if (Data.gd.GetDeadNum(Data.gd.baseData.day - 1) >= 0)
                    {
                        flag = true;
                    }
                    else if (Data.gd.chara[0].id == 0 && (Data.gd.chara[0].i_yaku == setting.Setting.Yakuwari.y_Reibai || Data.gd.chara[0].i_yaku == setting.Setting.Yakuwari.y_Uranai) && Data.gd.chara[0].yaku_rireki[Data.gd.baseData.day - 2].Count > 0)
                    {
                        flag = true;
                    }
                }
                if (flag)
                {
                    // This path queues the s_Yakukekka screen and returns without setting
                    // forwardNext, unlike the path below.
                    Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate (float e)
                    {
                        Data.sp.SetScreen(setting.Setting.Screen.s_Yakukekka, 100U, true, false, -1);
                        return true;
                    }, (float e) => true, true));
                    return;
                }
                Data.gd.forwardNext = true;
            };
            item.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // The base entry is written every time. Per-character entries need GetDeadNum
                // above zero, which is stricter than the zero-or-above check in DoIt.
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 0, byte.MaxValue, Data.gd.baseData.day, 15);
                if (Data.gd.baseData.day > 1 && Data.gd.GetDeadNum(Data.gd.baseData.day - 1) > 0)
                {
                    for (int i = 0; i < Data.gd.baseData.totalNum; i++)
                    {
                        // Only characters whose deadList value equals two days back are logged.
                        if (Data.gd.baseData.deadList[i] == Data.gd.baseData.day - 2)
                        {
                            // The last byte ORs the character index into 32 when yakuNum[8] is
                            // positive, and into 16 otherwise. For example, i = 5 with yakuNum[8]
                            // = 0 gives 16 | 5 = 21. The index stays separate from those flag bits
                            // only while i is below 16.
                            Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 2, byte.MaxValue, (byte)((Data.gd.baseData.yakuNum[8] > 0 ? 32 : 16) | i));
                        }
                    }
                }
            };
            item.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // A game end sends control to state 32 and returns early, skipping both the intro
                // and the shared screen setup below.
                if (Jinro.CheckEnd() >= 0)
                {
                    Data.gd.forwardNext = true;
                    Data.gd.SetState(32);
                    return;
                }
                if (Data.gd.baseData.day > 1)
                {
                    Data.gd.SetState(7);
                }
                else
                {
                    // Day 1 intro sequence. Both textures are loaded and waited on before the loop
                    // screen is queued. The scene fades to the loop, then music starts and the
                    // code waits 2.5 seconds before fading back. The textures are unloaded and the
                    // fade on 50001 is awaited before state 8 is set.
                    Data.sp.LoadTexture("base_bg");
                    Data.sp.WaitLoad();
                    Data.sp.LoadTexture("loop");
                    Data.sp.WaitLoad();
                    Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate (float e)
                    {
                        Data.sp.SetColorScreen(byte.MaxValue, 50000U, -1);
                        Data.sp.SetScreen(setting.Setting.Screen.s_Loop, 0U, true, false, -1);
                        return true;
                    }, (float e) => true, true));
                    Data.sp.SetFadeScreen(new List<uint>
                    {
                        50000U
                    }, 50001U, 0.25f, 0, true, true, true);
                    Data.sp.PlayBgmInScript("bgm01", 4f, 1f, -1, true);
                    Data.sp.WaitSec(2.5f, true);
                    Data.sp.SetFadeScreen(new List<uint>
                    {
                        0U
                    }, 50001U, 0.25f, 0, false, true, true);
                    Data.sp.UnloadTexture("base_bg");
                    Data.sp.UnloadTexture("loop");
                    Data.sp.WaitFade(new List<uint>
                    {
                        50001U
                    }, true, true);
                    Data.gd.SetState(8);
                }
                // Shared by the day-2-and-later branch and the day-1 branch. It puts up the color
                // screen, loads place 0, waits for it, and then switches in the background,
                // character and interface screens along with the music change.
                Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate (float e)
                {
                    Data.sp.SetColorScreen(byte.MaxValue, 50000U, -1);
                    return true;
                }, (float e) => true, false));
                Data.sp.LoadPlace(0, true);
                Data.sp.WaitLoad();
                Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate (float e)
                {
                    Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0U, true, false, -1);
                    Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20U, true, false, -1);
                    Data.sp.SetScreen(setting.Setting.Screen.s_Interface, 50U, true, false, -1);
                    Data.sp.ChangeBgmWithTrust();
                    return true;
                }, (float e) => true, false));
                // The final fade from 50000 runs over 1 second, four times the 0.25 used in the
                // intro fades.
                Data.sp.SetFadeScreen(new List<uint>
                {
                    50000U
                }, 50001U, 1f, 6, true, true, true);
            };
            // Supplies three log texts for this action, in contrast to the single text in
            // AfterJinroScenario.
            item.nissi = new List<string>
            {
                Data.sp.m_rs.GetScenarioBaseText(2, 1, -1),
                Data.sp.m_rs.GetScenarioBaseText(2, 2, -1),
                Data.sp.m_rs.GetScenarioBaseText(2, 3, -1)
            };
            actions.Add(item);
        }
    }
}
