/*
 * Constructs the normal scenario by setting its scenario type, flagging it as a frontier scenario
 * and filling the action table with five delegates in a fixed order.
 */
using System.Collections.Generic;
using setting;
using coreSystem;
using util;
using static setting.Setting;

namespace gnosia
{
    public partial class JinroNormalScenario : ScenarioContents
    {
        public JinroNormalScenario() {
            scenarioType = ScenarioType.JINRO_NORMAL;
            frontierScenario = true;

            // Each handler's array index is its position here, so inserting or reordering entries
            // changes the index of every later handler.
            actionMainFunc = new GameData.SimpleDelegate[]
            {
                SelectUserAction13,
                DoItAction13,
                DoAfterAction13,
                (ref GameData.scenarioData sd, ref GameData.actionData ad) => 
                {
                    Data.sp.SetNormalClipAnim(-1);
                },
                SelectUserAction14,
            };
        }
    }
}
