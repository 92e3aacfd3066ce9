/*
 * Registers four action groups into the inherited action_groups list when the scenario is
 * constructed. Each group pairs a scenario class id with a point descriptor and an ordered list of
 * step descriptors. Every step supplies setup, check, process and finish callbacks that take the
 * scenario data and action data by reference, so the named handlers in other parts of this partial
 * class can change both in place. Many callbacks are empty delegates that fill a slot and do
 * nothing, and several setup callbacks only call SetNormalClipAnim with -1. Two of the groups
 * share the same class id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using gnosia;
using coreSystem;
using Script = coreSystem.ScriptParser.Script;

namespace gnosia
{
    public partial class JinroNormalScenario : ScenarioContents
    {
        /// <summary>
        /// The constructor only fills action_groups, and List.Add appends each group after any
        /// entries already in the list, so the groups end up in the order written here.
        /// </summary>
        public JinroNormalScenario()
        {
            // First group: its point uses SelectUserAction26 to choose and an empty delegate to
            // do. It has two steps: the first runs DoItAction26 and DoAfterAction26, and the
            // second only runs SelectUserAction27 as its setup.
            action_groups.Add(new Action
            {
                classId = scenario.ClassId.touhyo_start,
                point = new Action.PointDesc
                {
                    funcPoint = SelectUserAction26,
                    funcDo = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                    {
                    },
                },
                actions = new List<Action.Desc>
                {
                    new Action.Desc
                    {
                        // Every step in this constructor uses AvType.NONE, so the steps differ
                        // only in their callbacks.
                        type = AvType.NONE,
                        funcSetup = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            // Resets the normal clip animation with -1 in setup, before
                            // DoItAction26 runs as the process callback and DoAfterAction26 as the
                            // finish callback.
                            Data.sp.SetNormalClipAnim(-1);
                        },
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcProcess = DoItAction26,
                        funcFinish = DoAfterAction26,
                    },
                    new Action.Desc
                    {
                        type = AvType.NONE,
                        funcSetup = SelectUserAction27,
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcProcess = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcFinish = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                    },
                },
            });
            // Second group, under the tuizui class id: its point does real work, with
            // SelectUserAction28 to choose and DoItAction28 to do. Its single step reuses
            // DoAfterAction28 as setup and leaves check, process and finish empty.
            action_groups.Add(new Action
            {
                classId = scenario.ClassId.tuizui,
                point = new Action.PointDesc
                {
                    funcPoint = SelectUserAction28,
                    funcDo = DoItAction28
                },
                actions = new List<Action.Desc>
                {
                    new Action.Desc
                    {
                        type = AvType.NONE,
                        funcSetup = DoAfterAction28,
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcProcess = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcFinish = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                    },
                },
            });
            // Third group shares the tuizui class id with the previous group, so both are in the
            // list under that id in this order. It is the only group here that also sets a finish
            // callback on its point, DoAfterAction29.
            action_groups.Add(new Action
            {
                classId = scenario.ClassId.tuizui,
                point = new Action.PointDesc
                {
                    funcPoint = SelectUserAction29,
                    funcDo = DoItAction29,
                    funcFinish = DoAfterAction29,
                },
                actions = new List<Action.Desc>
                {
                    new Action.Desc
                    {
                        // The single step of this group does nothing beyond resetting the normal
                        // clip animation during setup.
                        type = AvType.NONE,
                        funcSetup = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            Data.sp.SetNormalClipAnim(-1);
                        },
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcProcess = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcFinish = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                    },
                },
            });
            // Fourth group: both point callbacks are empty, and its four steps call handlers
            // numbered 24, 25 and 27, which also carry other actions' numbers. A change to any of
            // those methods therefore changes this group's behaviour too.
            action_groups.Add(new Action
            {
                classId = scenario.ClassId.daini_start,
                point = new Action.PointDesc
                {
                    funcPoint = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                    {
                    },
                    funcDo = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                    {
                    },
                },
                actions = new List<Action.Desc>
                {
                    new Action.Desc
                    {
                        type = AvType.NONE,
                        funcSetup = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            // First step only resets the normal clip animation; the next step runs
                            // SelectUserAction25 as setup, DoItAction24 as process and
                            // DoAfterAction24 as finish.
                            Data.sp.SetNormalClipAnim(-1);
                        },
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcProcess = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcFinish = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                    },
                    new Action.Desc
                    {
                        type = AvType.NONE,
                        funcSetup = SelectUserAction25,
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {

                        },
                        funcProcess = DoItAction24,
                        funcFinish = DoAfterAction24,
                    },
                    new Action.Desc
                    {
                        type = AvType.NONE,
                        funcSetup = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            // Third step resets the clip animation again in setup before
                            // DoItAction25 runs as process. The fourth step then runs DoItAction27
                            // as its setup and leaves its other slots empty.
                            Data.sp.SetNormalClipAnim(-1);
                        },
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {

                        },
                        funcProcess = DoItAction25,
                        funcFinish = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                    },
                    new Action.Desc
                    {
                        type = AvType.NONE,
                        funcSetup = DoItAction27,
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {

                        },
                        funcProcess = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcFinish = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                    },
                },
            });
        }
    }
}
