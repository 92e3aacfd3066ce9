/*
 * Defines a scenario with one forced action, configured entirely in SetParam; the other overrides
 * either pass straight to ScenarioContents or return a neutral 1. The action runs in a fixed order
 * of delegates. DoIt autosaves, unless a load has just happened, in which case it only clears the
 * load flag. FinAtHere then asks Jinro.CheckEnd whether the game is over: if so it switches to
 * state 33, and if not it records a log entry and switches to state 28. Its open and close state
 * masks are the reverse of those in BeforeJinroScenario.
 */
using System.Collections.Generic;

namespace gnosia
{
    public class AfterJinroScenario : ScenarioContents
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

        /// <summary>
        /// Returns 1 for every pair of indices, ignoring all three arguments.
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
        /// Fills the inherited settings with fixed values and appends one action to actions, so
        /// each extra call on the same instance adds another copy of that action.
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
            // The scenario opens on this state mask and closes on 16, which is the exact swap of
            // BeforeJinroScenario's masks.
            canOpenByState = 1048576UL;
            shouldCloseByAllFlg = 0UL;
            shouldCloseBySceFlg = 0UL;
            shouldCloseByIndFlg = 0UL;
            shouldCloseByState = 16UL;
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
            item.canPlayByState = 1048576UL;
            item.canPlayByActionFlg = 1UL;
            // Every bit except the lowest is set here, so this is the complement of
            // canPlayByActionFlg = 1.
            item.canNotPlayByActionFlg = 18446744073709551614UL;
            item.changedActionFlg = 2UL;
            item.reduceActionFlg = 1UL;
            item.forceForward = true;
            item.name = Data.sp.m_rs.GetScenarioBaseText(1, 0, -1);
            item.needSelect = -1;
            // Power is set only while no action has been done yet; otherwise ad.power keeps
            // whatever value it came in with.
            item.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (Data.gd.actionsDid.Count == 0)
                {
                    ad.power = 1f;
                }
            };
            item.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // forwardNext is set before the load check, so both branches below advance.
                Data.sp.CheckNoRelease();
                Data.gd.forwardNext = true;
                // A normal pass autosaves and waits briefly, then returns early. A pass just after
                // loading skips the save and clears loadFlg, so the next normal pass saves again.
                if (!Data.gd.loadFlg)
                {
                    Data.sp.AutoSave(60000U);
                    Data.sp.WaitSec(0.01f, false);
                    return;
                }
                Data.gd.loadFlg = false;
            };
            item.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            };
            item.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // A CheckEnd result of zero or above leads straight to state 33 without writing
                // the log entry below.
                if (Jinro.CheckEnd() >= 0)
                {
                    Data.gd.forwardNext = true;
                    Data.gd.SetState(33);
                    return;
                }
                // Records the log entry for this scenario and action under the current day before
                // moving on to state 28.
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 128, byte.MaxValue, Data.gd.baseData.day, 15);
                Data.gd.forwardNext = true;
                Data.gd.SetState(28);
            };
            item.nissi = new List<string>
            {
                Data.sp.m_rs.GetScenarioBaseText(1, 1, -1)
            };
            actions.Add(item);
        }
    }
}
