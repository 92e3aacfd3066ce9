/*
 * Defines a tutorial scenario that can open only on loop 3 and then runs a fixed script through
 * seven actions registered in SetParam. The base class decides when each action may run from its
 * bit masks. These are canPlayByState, canPlayByActionFlg, canNotPlayByActionFlg and
 * changedActionFlg. SelectUser makes an action a candidate by setting ad.power, DoIt queues the
 * dialogue, screens and sounds, DoAfter adjusts relations, and FinAtHere moves the game state on.
 * The numbers passed to SetState match bit positions in later canPlayByState masks: 4 to 16, 5 to
 * 32, and 31 to 0x80000000. All actions share sd.flg bits, gd.baseData.sce_flg bits and the global
 * gnosia.Data.gd and gnosia.Data.sp objects.
 */
using UnityEngine;
using System.Collections.Generic;
using gnosia;
using util;

namespace gnosia
{
public class TutorialLoop3Scenario : ScenarioContents
{
    /// <summary>
    /// Adds one condition to the base check: the scenario is a candidate only when gd.baseData.loop
    /// is exactly 3. The base check still runs first and can refuse on its own.
    /// </summary>
    public override bool CanOpen(ref GameData gd)
    {
        if(base.CanOpen(ref gd))
        {
            if(gd.baseData.loop == 3)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns exactly what the base check returns. This override adds no closing condition of its
    /// own.
    /// </summary>
    public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
    {
        if(base.ShouldClose(ref gd, ref sd))
        {
            return true;
        }
        return false;
    }

    public override bool Open(ref GameData gd)
    {
        if(base.Open(ref gd))
        {
            // Sets bit 8 of the shared sce_flg only when the base Open succeeds. SetParam uses the
            // same value 8 for shouldCloseBySceOnFlg.
            gd.baseData.sce_flg |= 8ul;
            return true;
        }
        return false;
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
        if((gd.baseData.sce_ind_flg[id] & 2) > 0)
        {
            for(int a = 0; a < gd.baseData.totalNum; a++)
            {
                if((gd.baseData.sce_ind_charaFlg[id] & (1 << gd.chara[a].id)) > 0)
                {
                }
            }
        }
    }

    /// <summary>
    /// Acts only while bit 1 of sd.flg is set. It marks entries 10 and 11 of peopleFlg with bit 1.
    /// It then writes b_trust_min for row 0 only.
    /// </summary>
    public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
    {
        if((sd.flg & 1) > 0)
        {
            gd.peopleFlg[10] |= 1;
            gd.peopleFlg[11] |= 1;
            for(int a = 0; a < gd.baseData.totalNum; a ++)
            {
                // Both loops walk every pair, but only the b == 0 row is ever written. For
                // totalNum 7, that is up to six entries b_trust_min[0][1..6].
                for(int b = 0; b < gd.baseData.totalNum; b++)
                {
                    if(a != b)
                    {
                        if(b == 0)
                        {
                            // The person at personFromId[3] is skipped, so its entry in row 0
                            // keeps whatever value it already had.
                            if(a != gd.personFromId[3])
                            {
                                gd.b_trust_min[b][a] = 0.5f;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns a constant 1.0 and ignores mainNum and tgtNum.
    /// </summary>
    public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
    {
        float power = 1.0f;
        return power;
    }

    /// <summary>
    /// Returns a constant 1.0 whatever the scenario data holds.
    /// </summary>
    public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
    {
        float rate = 1.0f;
        return rate;
    }

    /// <summary>
    /// Stores the scenario id, sets the open and close masks, and builds the action list in the
    /// order the blocks below appear. Each block configures one ActionContents before adding it to
    /// actions.
    /// </summary>
    public override void SetParam(int sid)
    {
        id = sid;

        // Priority -10000 together with absolute = true is passed as is to the base class, which
        // reads these fields.
        priority = -10000;
        absolute = true;

        reduceHarapeko = 0;

        eatMain = 0;
        eatTgt = 0;

        canOpenByAllFlg = 0;
        canOpenBySceFlg = 0;
        canOpenByIndFlg = 0;
        // The value 1 is bit 0 of the state mask. The first action is also gated on state bit 0.
        canOpenByState = 1;

        canNotOpenByAllFlg = 0;
        canNotOpenBySceFlg = 0;
        canNotOpenByIndFlg = 0;

        shouldCloseByAllFlg = 0;
        shouldCloseBySceFlg = 0;
        shouldCloseByIndFlg = 0;
        // This mask sets bits 35 through 63 and leaves bits 0 to 34 clear.
        shouldCloseByState = 0xFFFFFFF800000000ul;
        // The same value 8 that Open ORs into sce_flg.
        shouldCloseBySceOnFlg = 8;

        openSceOnFlg = 3;

        selMainFlg = 0;
        selTgtFlg = 0;
        // Each list holds a single entry, 0.
        peopleMainFlg = new System.Collections.Generic.List<int>() { 0 };
        peopleTgtFlg = new System.Collections.Generic.List<int>() { 0 };

        {
            // Action 0 is played in state bit 0 with action flag 1, and it hands action flag 2 on.
            // It rebuilds the loop as a seven-person game and then moves to state 4.
            ActionContents action = new ActionContents();
            action.Initialize();

            action.canPlayByState = 1;
            action.canPlayByActionFlg = 1;

            action.canNotPlayByActionFlg = ~1ul;

            action.changedActionFlg = 2;
            action.reduceActionFlg = 1;

            //flags
            action.forceForward = true;


            action.name = Data.sp.m_rs.GetScenarioTutorialText(3, 0);
            action.needSelect = -1;

            action.SelectUser = ( ref GameData.scenarioData sd ,  ref GameData.actionData ad ) =>
            {
                // Bit 2048 is set by DoIt below. Once the setup has run, this action no longer
                // sets a power, which makes it one-shot for this scenario data.
                if((sd.flg & 2048) > 0)
                {
                    return;
                }
                ad.type = 0;
                ad.power = 1.0f;
            };

            action.DoIt = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
                sd.flg |= 2048;

                // totalNum must agree with the seven ids placed in charaUseList below.
                gnosia.Data.gd.baseData.totalNum = 7;

                // Clears role counts 1 through 8, then sets only two of them. The result is
                // yakuNum[7] = 2, yakuNum[1] = 1, and 0 for the rest in that range.
                for(byte a = 1; a < 9; a++)
                {
                    gnosia.Data.gd.baseData.yakuNum[a] = (byte)0;
                }
                gnosia.Data.gd.baseData.yakuNum[7] = (byte)2;
                gnosia.Data.gd.baseData.yakuNum[1] = (byte)1;

                gnosia.Data.gd.charaUseList = new List<int>(){ 
                    0,
                    11,
                    1,
                    2,
                    3,
                    4,
                    5,
                    };

                 // Fixes the role of the first listed character before MakeLoop runs, so the loop
                 // is built with that role in place.
                 gnosia.Data.gd.charaYakuList[0] = setting.Setting.Yakuwari.y_Murabito;

                gnosia.Data.gd.MakeLoop();

                // These are read only after MakeLoop has run, so they use the personFromId mapping
                // as MakeLoop leaves it. Later actions reuse personFromId[4] and personFromId[5]
                // as their main and target.
                sd.mainP = gnosia.Data.gd.personFromId[4];
                sd.targetP = gnosia.Data.gd.personFromId[5];

                // These four gd flags are raised together after the rebuild. Other parts of the
                // game read them.
                gnosia.Data.gd.setAllBias = true;
                gnosia.Data.gd.makeRate = true;
                gnosia.Data.gd.clearKouho = true;
                gnosia.Data.gd.forwardNext = true;

            };

            action.DoAfter = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
            };

            action.FinAtHere = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
                // Moves to state 4. Its bit value 16 is exactly the canPlayByState of the next
                // action.
                gnosia.Data.gd.SetState((byte)4, ref sd);
                gnosia.Data.gd.forwardNext = true;
            };

            actions.Add(action);
        }
        
        {
            ActionContents action = new ActionContents();
            action.Initialize();

            // Action 1 runs in state 4 (mask 16) once action flag 2 is set, and passes flag 4 on.
            // Its FinAtHere plays the loop-transition sequence.
            action.canPlayByState = 16;
            action.canPlayByActionFlg = 2;

            action.canNotPlayByActionFlg = ~2ul;

            action.changedActionFlg = 4;
            action.reduceActionFlg = 1;

            //flags
            action.forceForward = true;


            action.name = Data.sp.m_rs.GetScenarioTutorialText(3, 1);
            action.needSelect = -1;

            action.SelectUser = ( ref GameData.scenarioData sd ,  ref GameData.actionData ad ) =>
            {
                // Sets power only on day 1. On any other day the action keeps whatever power
                // Initialize left.
                if(gnosia.Data.gd.baseData.day == 1)
                {
                    ad.power = 1.0f;
                }
                
            };

            action.DoIt = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
                gnosia.Data.gd.forwardNext = true;
            };

            action.DoAfter = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {

            };

            action.FinAtHere = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
                // Moves to state 5, mask 32. That is the state every dialogue action below
                // requires.
                gnosia.Data.gd.SetState((byte)5, ref sd);

                // Each texture load is followed by its own WaitLoad, so the second load does not
                // start until the first has finished.
                gnosia.Data.sp.LoadTexture("base_bg");
                gnosia.Data.sp.WaitLoad();

                gnosia.Data.sp.LoadTexture("loop");
                gnosia.Data.sp.WaitLoad();

                gnosia.Data.sp.PlaySeInScript("se_noiseA" , 1.0f);
                // The first delegate sets screen 50000 to a color and shows the loop screen. The
                // second delegate reports completion at once, so the queue moves straight on.
                gnosia.Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(
                            (float ti)=>
                            {
                                gnosia.Data.sp.SetColorScreen(255, 50000, -1);
                                gnosia.Data.sp.SetScreen(setting.Setting.Screen.s_Loop, 0, true, false, -1);
                                return true;
                            }
                            ,(float ti)=>
                            {
                                return true;
                            }
                            , true));
                // Fades the layer 50000 into the fade layer 50001. The 0.1 here is shorter than
                // the 0.2 used for the fade back after the two-second wait.
                gnosia.Data.sp.SetFadeScreen(new List<uint>() { 50000 }, 50001, 0.1f, 7, true, true, true);

                gnosia.Data.sp.LoadPlace(5, true);
                gnosia.Data.sp.WaitLoad();

                gnosia.Data.sp.WaitSec(2.0f, true);

                gnosia.Data.sp.PlaySeInScript("se_noiseB" , 1.0f);
                // This fade uses layer 0, and it is paired with a second noise effect. It leads
                // into the BG, Chara and Interface screens queued at layers 0, 20 and 50.
                gnosia.Data.sp.SetFadeScreen(new List<uint>(){0}, 50001, 0.2f, 7, false, true, true);

                gnosia.Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(
                            (float ti)=>
                            {
                                gnosia.Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0, true, false, -1);
                                gnosia.Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20, true, false, -1);
                                gnosia.Data.sp.SetScreen(setting.Setting.Screen.s_Interface, 50, true, false, -1);
                                return true;
                            }
                            ,(float ti)=>
                            {
                                return true;
                            }
                            , true));

                // Both textures were loaded at the start of this FinAtHere. The unloads follow the
                // enqueue of the screens that replace the loop screen.
                gnosia.Data.sp.UnloadTexture("base_bg");
                gnosia.Data.sp.UnloadTexture("loop");

                gnosia.Data.sp.WaitFade(new List<uint>(){50001}, true, true);
            };

            actions.Add(action);
        }

        {
            ActionContents action = new ActionContents();
            action.Initialize();

            // Action 2 runs in state 5 (mask 32) with action flag 1 and sets flag 2. It opens the
            // day-1 discussion with fixed speakers.
            action.canPlayByState = 32;
            action.canPlayByActionFlg = 1;

            action.canNotPlayByActionFlg = ~1ul;

            action.changedActionFlg = 2;
            action.reduceActionFlg = 1;

            //flags
            action.forceForward = true;

            action.name = Data.sp.m_rs.GetScenarioTutorialText(3, 2);
            action.needSelect = -1;

            action.SelectUser = ( ref GameData.scenarioData sd ,  ref GameData.actionData ad ) =>
            {
                // The three guards require sd.flg bit 32, a day no later than 1, and a phase of 0
                // or lower. Actions 3 and 4 repeat the same guards.
                if((sd.flg & 32) == 0)
                {
                    return ;
                }
                if(gnosia.Data.gd.baseData.day > 1) 
                {
                    return;
                }
                if(gnosia.Data.gd.baseData.phase > 0) 
                {
                    return ;
                }
                    
                // Uses the same two people as sd.mainP and sd.targetP set by action 0.
                ad.mainP = gnosia.Data.gd.personFromId[4];
                ad.targetP = gnosia.Data.gd.personFromId[5];
                    
                ad.power = 1.0f;
            };

            action.DoIt = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
                gnosia.Data.sp.WaitSec(0.5f , true);

                // Each tutorial text is split on '|' into separate lines. Every split result goes
                // to SetNormalSerifu as one speech block.
                List<string> serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 3, 0), new char[]{'|'});
                gnosia.Data.sp.SetNormalSerifu(gnosia.Data.gd.personFromId[11], -1, 2, serifu,
                    true, false,false,true);
                serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 4, 4), new char[]{'|'});
                gnosia.Data.sp.SetNormalSerifu(ad.targetP , -1, 0, serifu,
                    false, false, false , true);


                gnosia.Data.sp.PlayBgmInScript("bgm02" , 0 , 1.0f, -1, true);

                    // Waits for the text at layer 50 before hiding the interface, so the next
                    // speech block starts on a cleared interface.
                    gnosia.Data.sp.WaitText(50, "test", true);

                    gnosia.Data.sp.HideInterface(50, true);
                    serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 5, 5), new char[]{'|'});
                    gnosia.Data.sp.SetNormalSerifu(ad.mainP , ad.targetP, 2, serifu,
                        true, false, false, true);

                    gnosia.Data.sp.ShowChara(ad.targetP, 5, 0, 20);

                    serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 6), new char[]{'|'});
                    gnosia.Data.sp.SetNormalSerifu(0, -1, -1, serifu,
                        true, false, true, true);

                    serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 7, 1), new char[]{'|'});
                    gnosia.Data.sp.SetNormalSerifu(gnosia.Data.gd.personFromId[3], ad.targetP, 1, serifu,
                        true, false, false, true);

                    serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 8, 2), new char[]{'|'});
                    gnosia.Data.sp.SetNormalSerifu(ad.targetP, gnosia.Data.gd.personFromId[3], 0, serifu,
                        false, false, false, true );
            };

            action.DoAfter = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {

            };

            action.FinAtHere = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
            };

            actions.Add(action);
        }

        {
            ActionContents action = new ActionContents();
            action.Initialize();

            // Action 3 shares the state and flag gate of action 4. It alone uses needSelect 0,
            // forceForward false and reduceActionFlg 0.
            action.canPlayByState = 32;
            action.canPlayByActionFlg = 2;

            action.canNotPlayByActionFlg = ~2ul;

            action.changedActionFlg = 4;
            action.reduceActionFlg = 0;

            //flags
            action.forceForward = false;

            action.name = Data.sp.m_rs.GetScenarioTutorialText(3, 9);
            action.needSelect = 0;

            action.SelectUser = ( ref GameData.scenarioData sd ,  ref GameData.actionData ad ) =>
            {
                if((sd.flg & 32) == 0)
                {
                    return ;
                }
                if(gnosia.Data.gd.baseData.day > 1) 
                {
                    return;
                }
                if(gnosia.Data.gd.baseData.phase > 0) 
                {
                    return ;
                }

                // Unlike the others, this action sets power 0, sets canPlayUser to 1 and fixes
                // only the target. mainP is not assigned here.
                ad.canPlayUser = 1;
                ad.targetP = gnosia.Data.gd.personFromId[5];

                ad.power = 0.0f;
            };

            action.DoIt = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
                List<string> serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 10, 5), new char[]{'|'});
                gnosia.Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 0, serifu,
                    true, false, true, true);

                serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 11, 5), new char[]{'|'});
                gnosia.Data.sp.SetNormalSerifu(ad.targetP, 0, 0, serifu,
                    false, false, false, true);
            };

            action.DoAfter = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
                // After the lines, the target's friend value toward mainP drops by 0.2, and its
                // love value for person 0 drops by 0.05.
                gnosia.Data.gd.ChangeFriend(ad.targetP, ad.mainP, -0.2f, false);
                gnosia.Data.gd.ChangeLove(ad.targetP, 0, -0.05f);
            };

            action.FinAtHere = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
            };

            actions.Add(action);
        }

        {
            ActionContents action = new ActionContents();
            action.Initialize();

            action.canPlayByState = 32;
            action.canPlayByActionFlg = 2;

            // The mask ~6ul clears the 2 and 4 bits. It differs from action 3's ~2ul only by also
            // leaving out the 4 bit.
            action.canNotPlayByActionFlg = ~6ul;

            // The value 12 is bits 4 and 8 together, while the earlier actions set a single bit.
            action.changedActionFlg = 12;
            action.reduceActionFlg = 0;

            //flags
            action.forceForward = false;

            action.name = Data.sp.m_rs.GetScenarioTutorialText(3, 12);
            action.needSelect = -1;

            action.SelectUser = ( ref GameData.scenarioData sd ,  ref GameData.actionData ad ) =>
            {
                if((sd.flg & 32) == 0)
                {
                    return ;
                }
                if(gnosia.Data.gd.baseData.day > 1) 
                {
                    return;
                }
                if(gnosia.Data.gd.baseData.phase > 0) 
                {
                    return ;
                }

                ad.mainP = gnosia.Data.gd.personFromId[4];
                ad.targetP = gnosia.Data.gd.personFromId[5];

                ad.power = 1.0f;
            };

            action.DoIt = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
                List<string> serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 13, 5), new char[]{'|'});
                gnosia.Data.sp.SetNormalSerifu(gnosia.Data.gd.personFromId[2], ad.targetP, 1, serifu,
                    true, false, false, true);

                serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 14, 5), new char[]{'|'});
                gnosia.Data.sp.SetNormalSerifu(gnosia.Data.gd.personFromId[1], ad.targetP, 2, serifu,
                    true, false, false, true);

                serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 15, 3), new char[]{'|'});
                gnosia.Data.sp.SetNormalSerifu(ad.targetP, -1, 0, serifu,
                    true, false, false, true);

                serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 16, 0), new char[]{'|'});
                gnosia.Data.sp.SetNormalSerifu(gnosia.Data.gd.personFromId[11], -1, 1, serifu,
                    true, false, false, true);

                serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 17, 6), new char[]{'|'});
                gnosia.Data.sp.SetNormalSerifu(ad.mainP, -1, 2, serifu,
                    true, false, false, true);

                gnosia.Data.sp.PlaySeInScript("se_square" , 1.0f);
                // Opens dialog 50400 with tutorial text 18. The script that follows holds the
                // queue until a choice exists.
                gnosia.Data.sp.SetDialogScreen(50400, Data.sp.m_rs.GetScenarioTutorialText(3, 18), 3, false);
                gnosia.Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(
                            (float ti)=>
                            {
                                return true;
                            },
                            (float ti)=>
                            {
                                // The first delegate returns true at once. This second delegate
                                // reports completion only after GetSelect(0) becomes non-negative,
                                // so nothing queued later runs before the player answers.
                                if(gnosia.Data.sp.GetSelect(0) >= 0 )
                                {
                                    return true;
                                }
                                return false;
                            }
                            , false));

                gnosia.Data.gd.forwardNext = true;
            };

            action.DoAfter = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
            };

            action.FinAtHere = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
                // After the choice, this switches to bgm01, moves to state 8, hides the interface
                // layer 50 and calls SetNormalClipAnim with -1.
                gnosia.Data.sp.PlayBgmInScript("bgm01" , 2.0f , 1.0f, -1, true);
                gnosia.Data.gd.SetState((byte)8, ref sd);
                gnosia.Data.sp.HideInterface(50, true);
                gnosia.Data.sp.SetNormalClipAnim(-1);
            };

            actions.Add(action);
        }

        {
            ActionContents action = new ActionContents();
            action.Initialize();

            // Action 5 is gated on state bit 28. Its action flag masks cover almost every bit:
            // 0x8000000000000001 is bits 0 and 63, the canNot mask is bits 1 to 61, and the
            // changed mask is bits 0 to 59.
            action.canPlayByState = 0x10000000ul;
            action.canPlayByActionFlg = 0x8000000000000001ul;

            action.canNotPlayByActionFlg = 0x3FFFFFFFFFFFFFFEul;

            action.changedActionFlg = 0x0FFFFFFFFFFFFFFFul;
            action.reduceActionFlg = 1;

            //flags
            action.forceForward = true;


            action.name = Data.sp.m_rs.GetScenarioTutorialText(3, 19);
            action.needSelect = -1;
            // Priority 10000 here and on action 6 is set on the action itself, apart from the
            // scenario's -10000.
            action.priority = 10000;

            action.SelectUser = ( ref GameData.scenarioData sd ,  ref GameData.actionData ad ) =>
            {
                // Runs at most once in two ways. Bit 4096 of sd.flg guards this scenario data, and
                // bit 32768 of the shared sce_flg stays set in gd.baseData.
                if(gnosia.Data.gd.baseData.day > 1) 
                {
                    return;
                }
                if((sd.flg & 4096) > 0) 
                {
                    return ;
                }

                if((gnosia.Data.gd.baseData.sce_flg & 32768ul) > 0)
                {
                    return ;
                }

                ad.power = 1.0f;
            };

            action.DoIt = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
                // Sets both guard bits before forwarding, so a second call on the same day finds
                // them and returns early.
                gnosia.Data.gd.baseData.sce_flg |= 32768ul;

                sd.flg |= 4096;

                gnosia.Data.gd.forwardNext = true;
            };

            action.DoAfter = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
            };

            action.FinAtHere = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
                // Moves to state 31. Its bit 0x80000000 is the state mask of action 6.
                gnosia.Data.gd.SetState((byte)31, ref sd);

                gnosia.Data.gd.forwardNext = true;
            };

            actions.Add(action);
        }

        {
            ActionContents action = new ActionContents();
            action.Initialize();

            // Action 6 runs in state 31 with action flag 1 and plays the end-of-discussion
            // sequence through to the move screen.
            action.canPlayByState = 0x80000000ul;
            action.canPlayByActionFlg = 1;

            action.canNotPlayByActionFlg = ~1ul;

            action.changedActionFlg = 2;
            action.reduceActionFlg = 1;

            //flags
            action.forceForward = true;


            action.name = Data.sp.m_rs.GetScenarioTutorialText(3, 20);
            action.needSelect = -1;
            action.priority = 10000;

            action.SelectUser = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
                if((sd.flg & 32) == 0) 
                {
                    return ;
                }
                    
                if(gnosia.Data.gd.baseData.day > 1) 
                {
                    return ;
                }
                    
                // Requires phase to be exactly 0, where the other guards accept any phase of 0 or
                // below.
                if(gnosia.Data.gd.baseData.phase != 0) 
                {
                    return ;
                }
                    
                ad.power = 1.0f;
            };


            action.DoIt = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
                // The cast keeps only the low 16 bits of the GetShokeiFlg result for this day.
                ushort shiboushaFlg = (ushort)gnosia.Data.gd.GetShokeiFlg(gnosia.Data.gd.baseData.day);

                gnosia.Data.sp.LoadPlace(6, true);
                // Shows the place loaded by LoadPlace(6) behind a full color layer 50001 and the
                // place name at 50002. Both get SetFade calls with the same arguments.
                gnosia.Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(
                            (float ti)=>
                            {
                                gnosia.Data.sp.SetColorScreen(uint.MaxValue, 50001, -1);

                                gnosia.Data.sp.SetScreen(setting.Setting.Screen.s_PlaceName, 50002, true, false, -1);

                                gnosia.Data.sp.m_sb[50001].SetFade(0.3f, 1.0f, 0);
                                gnosia.Data.sp.m_sb[50002].SetFade(0.3f, 1.0f, 0);
                                return true;
                            }
                            ,(float ti)=>
                            {
                                return true;
                            }
                        , false));
                gnosia.Data.sp.WaitFade(new List<uint>(){ 50001, 50002 }, false, true);

                gnosia.Data.sp.WaitLoad();
                gnosia.Data.sp.WaitSec(0.6f , false);

                gnosia.Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(
                            (float ti)=>
                            {
                                gnosia.Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0, true, false, -1);

                                gnosia.Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20, true, false, -1);

                                gnosia.Data.sp.SetScreen(setting.Setting.Screen.s_Interface, 50, true, false, -1);

                                // Once the BG, Chara and Interface screens are back, layers 50001
                                // and 50002 get a second pair of matching SetFade calls. WaitFade
                                // on both layers holds the script until they finish.
                                gnosia.Data.sp.m_sb[50001].SetFade(1.0f, 0.0f, 0 , -1.0f);

                                gnosia.Data.sp.m_sb[50002].SetFade(1.0f, 0.0f, 0, -1.0f);

                                return true;
                            }
                            ,(float ti)=>
                            {

                                return true;
                            }
                        , true));
                gnosia.Data.sp.WaitFade(new List<uint>(){ 50001, 50002 }  , true, true);
                gnosia.Data.sp.WaitSec(0.25f , true);

                gnosia.Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(
                            (float ti)=>
                            {

                                // Layer 35 holds this message screen until
                                // RemoveScreenInScript(35) below.
                                gnosia.Data.sp.SetScreen(setting.Setting.Screen.s_LeviMes, 35, true, false, -1);

                                return true;
                            }
                            ,(float ti)=>
                            {
                                return true;
                            }
                        , true));

                gnosia.Data.sp.WaitSec(0.25f , true);

                List<string> serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 21), new char[]{'|'});
                // Copies the first line into a local because an element of a List cannot be passed
                // by ref to Replace. It is written back afterwards. This needs the split to return
                // at least one line.
                string firstLine = serifu[0];
                util.Util.Replace(ref firstLine, "{0}", gnosia.Data.gd.GetNameList(gnosia.Data.gd.personFromId[4], shiboushaFlg, Data.sp.m_rs.GetScenarioTutorialText(3, 22)));
                serifu[0] = firstLine;
                gnosia.Data.sp.SetNormalSerifu(-2, 0, -1, 
                        serifu, false, true, true, true);

                gnosia.Data.sp.WaitSec(0.4f , true);

                gnosia.Data.sp.PlayBgmInScript("bgm09" , 1.2f , 0.65f, -1,true);

                gnosia.Data.sp.WaitText(50, "test", true);

                gnosia.Data.sp.HideInterface(50, true);

                serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 23), new char[]{'|'});
                gnosia.Data.sp.SetNormalSerifu(-2, 0, -1, 
                        serifu, true, true, true,true);


                // Fades layers 0 and 20 into layer 30 before the place is unloaded. The door sound
                // plays while WaitFade on 30 holds.
                gnosia.Data.sp.SetFadeScreen(new List<uint>(){0, 20}, 30 , 0.6f, 4, false, true, true);

                gnosia.Data.sp.UnloadPlace();
                gnosia.Data.sp.RemoveScreenInScript(35);
                gnosia.Data.sp.WaitSec(0.2f , true);

                gnosia.Data.sp.PlaySeInScript("se_jidoudoa" , 1.0f);
                gnosia.Data.sp.WaitFade(new List<uint>(){ 30 } , true, true);
                gnosia.Data.sp.WaitSec(0.4f , true);

                serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(3, 24), new char[]{'|'});
                gnosia.Data.sp.SetNormalSerifu(-2, 0, -1, 
                        serifu, false, true, true,true);


                gnosia.Data.sp.LoadTexture("base_bg");
                gnosia.Data.sp.WaitLoad();

                gnosia.Data.sp.LoadTexture("move");
                gnosia.Data.sp.WaitLoad();

                gnosia.Data.sp.WaitText(50, "test", true);

                gnosia.Data.sp.RemoveScreenInScript(50);

                // Cleared here, then set to true again in FinAtHere.
                gnosia.Data.gd.forwardNext = false;

                gnosia.Data.sp.PlaySeInScript("se_square", 1.0f);
                gnosia.Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(
                            (float ti)=>
                            {
                                // Screens 100 and 101 both start with alpha coefficient 0 and use
                                // the same 0.35 timing as the clip animation below. Their SetFade
                                // targets differ: 1.0 for 100 and 0.4 for 101.
                                gnosia.Data.sp.SetScreen(setting.Setting.Screen.s_Move2, 100, true, false, -1);

                                gnosia.Data.sp.SetColorScreen(Data.sp.m_rs.defColor_blueScr, 101, -1);

                                gnosia.Data.sp.m_sb[100].SetAlphaCoeff(0.0f);
                                gnosia.Data.sp.m_sb[100].SetFade(0.35f, 1.0f, 0, 0.0f);

                                gnosia.Data.sp.m_sb[101].SetAlphaCoeff(0.0f);                                
                                gnosia.Data.sp.m_sb[101].SetFade(0.35f, 0.4f, 0, 0.0f);

                                gnosia.Data.sp.m_sm.FadeBgm(-1.0f, 0.3f ,0.35f);

                                return true;
                            }
                            ,(float ti)=>
                                {
                            return true;
                                }
                            , false));
                        
                // Animates layers 100 and 101 from the full display rectangle to one that reaches
                // 30000 above and 30000 below it. The extra height is 60000.
                gnosia.Data.sp.SetClipAnim(new List<uint>(){100, 101}, new Vector4(0,0, Data.sp.m_rs.m_displaySize.width, Data.sp.m_rs.m_displaySize.height), 0.35f, -4.0f, true, 
                        new Vector4(0,-30000, Data.sp.m_rs.m_displaySize.width, Data.sp.m_rs.m_displaySize.height+60000));
                gnosia.Data.sp.WaitSec(0.45f , true);

                gnosia.Data.sp.PlaySeInScript("se_square", 1.0f);
                gnosia.Data.sp.SetDialogScreen(50400, Data.sp.m_rs.GetScenarioTutorialText(3, 25), 3, false);
                gnosia.Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(
                            (float ti)=>
                            {
                                return true;
                            }
                            ,(float ti)=>
                            {
                                // Like the earlier dialog, the script holds until GetSelect(0)
                                // returns a non-negative value.
                                if(gnosia.Data.sp.GetSelect(0) >= 0 )
                                {
                                    return true;
                                }
                                return false;
                            }
                        , false));
                        
                gnosia.Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(
                            (float ti)=>
                            {
                                // After the choice, layer 101 is faded from its 0.4 setting and
                                // the BGM is faded back. WaitFade on 101 then holds the script
                                // before FinAtHere lets the game forward.
                                gnosia.Data.sp.m_sb[101].SetFade(0.25f, 0.0f, 0, 0.4f);
                                gnosia.Data.sp.m_sm.FadeBgm(-1.0f, 1.0f, 1.0f);
                                return true;
                            }
                            ,(float ti)=>
                            {
                                return true;
                            }
                        , true));
                gnosia.Data.sp.WaitFade(new List<uint>() { 101 } , true, true);

            };

            action.DoAfter = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
            };

            action.FinAtHere = ( ref GameData.scenarioData sd , ref GameData.actionData ad) =>
            {
                gnosia.Data.gd.forwardNext = true;
            };

            actions.Add(action);
        }
                
    }
}
}
