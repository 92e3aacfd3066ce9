/*
 * Provides a scenario type whose open, should-close and open-check answers simply pass through
 * what the base ScenarioContents logic decides. Its per-frame update does nothing, its taste and
 * rate values stay fixed at 1.0, and its bias hooks only read scenario flag bits and a
 * per-character bitmask.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace gnosia 
{
    public partial class JinroSkillScenario : ScenarioContents 
    {
        public override bool CanOpen(ref GameData gd)
        {
            // Returns exactly the base answer; the if/else adds no condition of its own.
            if (base.CanOpen(ref gd))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
        {
            if (base.ShouldClose(ref gd, ref sd))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override bool Open(ref GameData gd)
        {
            if (base.Open(ref gd))
            {
                return true;
            }
            else
            {
                return false;
            }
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
            if ((gd.baseData.sce_ind_flg[this.id] & 0x02) > 0)
            {
                for (int i = 0; i < gd.baseData.totalNum; i++)
                {
                    // Shift binds tighter than &, so this is (1 << id) & mask: for id 3 and mask
                    // 0b1010 it gives 8, nonzero when that character's bit is set.
                    int tmp = 1 << gd.chara[i].id & gd.baseData.sce_ind_charaFlg[this.id];
                }
            }
        }

        public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
        {
            int tmp = (sd.flg & 0x01);
        }

        public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
        {
            // Constant 1.0 regardless of mainNum and tgtNum.
            return 1.0f;
        }

        public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
        {
            return 1.0f;
        }
    }
}
