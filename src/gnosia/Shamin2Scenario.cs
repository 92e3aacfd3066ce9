/*
 * Defines a scenario with two chained actions. CanOpen admits it only when persons 13, 12 and 7
 * exist, person 7's bit is set in peopleFlg[0], the friendship checks are positive and a base
 * character flag is set. The first action moves the main, target and person 7 to place 15 and sets
 * bit 15 of sd.flg, which the second action requires. The second action runs only where the main
 * stands at baseData.place. It queues a long scripted scene, sets character flags and experience,
 * then its DoAfter shifts friendships, clears bit 14 of sd.flg and sets scene bits 3 and 4.
 * SetParam must run first, because it builds both actions.
 */
using Rewired;
using System.Collections.Generic;
using UnityEngine;
using util;
using static gnosia.GameData;
using static coreSystem.ScriptParser;


namespace gnosia
{
    /// <summary>
    /// Scenario rules are spread across overrides and the flag fields set in SetParam; most
    /// overrides here only defer to the base class or return constants.
    /// </summary>
    public class Shamin2Scenario : ScenarioContents
    {
        /// <summary>
        /// Returns false if the base check fails or if any listed condition fails. The negative-id
        /// tests come first so that, because || short-circuits, the later terms never shift or
        /// index by a negative id. GetFriend is read through Data.gd rather than through the gd
        /// parameter; the 7 and 12 friendship must be positive both ways, and 12 towards 13 must be
        /// positive.
        /// </summary>
        public override bool CanOpen(ref GameData gd)
        {
            if (!base.CanOpen(ref gd) ||
                gd.personFromId[13] < 0 ||
                gd.personFromId[12] < 0 ||
                gd.personFromId[7] < 0 ||
                ((gd.peopleFlg[0] & (1 << gd.personFromId[7])) == 0) ||
                Data.gd.GetFriend(gd.personFromId[7], gd.personFromId[12]) <= 0.0f ||
                Data.gd.GetFriend(gd.personFromId[12], gd.personFromId[7]) <= 0.0f ||
                Data.gd.GetFriend(gd.personFromId[12], gd.personFromId[13]) <= 0.0f ||
                ((gd.baseData.s_chara_all_flg[11] & (1 << 1)) == 0)
               )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds no close condition of its own; closing depends only on the base result.
        /// </summary>
        public override bool ShouldClose(ref GameData gd, ref scenarioData sd)
        {
            if (base.ShouldClose(ref gd, ref sd))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// シナリオ開始時に呼ばれる
        /// </summary>
        /// <param name="gd"></param>
        /// <returns></returns>
        public override bool Open(ref GameData gd)
        {
            // Passes the base result through unchanged.
            if (base.Open(ref gd))
                return true;
            return false;
        }

        /// <summary>
        /// シナリオ終了時に呼ばれる
        /// </summary>
        /// <param name="gd"></param>
        public override void Close(ref GameData gd, ref scenarioData sd)
        {
            // No cleanup beyond the base class.
            base.Close(ref gd, ref sd);
        }

        /// <summary>
        /// Empty: this scenario does no update work of its own, and all progress comes from the two
        /// actions.
        /// </summary>
        public override void Myupdate(ref GameData gd, ref scenarioData sd)
        {
        }

        /// <summary>
        /// Empty: no game-wide bias is applied.
        /// </summary>
        public override void CalcBiasAllGame(ref GameData gd)
        {
        }

        /// <summary>
        /// Empty: no per-scenario bias is applied.
        /// </summary>
        public override void CalcBias(ref GameData gd, ref scenarioData sd)
        {
        }

        /// <summary>
        /// seeで何を選ぶかを決めるとき用
        /// </summary>
        /// <param name="gd"></param>
        /// <param name="mainNum"></param>
        /// <param name="tgtNum"></param>
        /// <returns></returns>
        public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
        {
            // Every main and target pair gets the same weight of 1, so this scenario favours no
            // choice.
            return 1.0f;
        }

        public override float GetRate(ref GameData gd, ref scenarioData sd)
        {
            // Fixed rate of 2, independent of game state.
            return 2f;
        }

        /// <summary>
        /// Fills the scenario fields and appends the two actions in order, so the gathering step is
        /// index 0 and the scene step is index 1.
        /// </summary>
        public override void SetParam(int sid)
        {
            id                  = sid;
            // Priority is set to -5000 for this scenario.
            priority            = -5000;
            reduceHarapeko      = 0.05f;
            eatMain             = 0.4f;
            eatTgt              = 0.3f;

            // Opening requires bit 20 in both the all-flag mask and the state mask; the scenario
            // and individual masks require nothing.
            canOpenByAllFlg     = 1UL << 20;
            canOpenBySceFlg     = 0UL;
            canOpenByIndFlg     = 0UL;
            canOpenByState      = (1UL << 20);

            canNotOpenByAllFlg  = 0UL;
            canNotOpenBySceFlg  = 0UL;
            // Bit 1 blocks opening through the individual flags.
            canNotOpenByIndFlg  = (1UL << 1);

            shouldCloseByAllFlg = 0UL;
            shouldCloseBySceFlg = 0UL;
            shouldCloseByIndFlg = 0UL;
            shouldCloseByState  = 0xfffffff800000010;

            // Bit 3 is one of the bits the second action's DoAfter passes to ChangeSceOnFlg.
            shouldCloseBySceOnFlg = 1 << 3;

            // Bit 0 is the scene bit set when the scenario opens.
            openSceOnFlg = 1U << 0;
            // The selection bits 13 and 12 use the same numbers as the personFromId indices that
            // CanOpen checks for main and target.
            selMainFlg = 1U << 13;
            selTgtFlg = 1U << 12;

            // Both lists hold a single 0.
            peopleMainFlg	= new List<int> { 0 };
            peopleTgtFlg	= new List<int> { 0 };

            //リスト0-1
            ActionContents ac     = new ActionContents() ;
            // Initialize runs before any field is set, so the assignments below replace its
            // defaults.
            ac.Initialize();

            // This step is playable only in state bit 28.
            ac.canPlayByState        = 1UL << 28;

            ac.canPlayByActionFlg    = 1UL << 0;
            // This mask sets all 64 bits except bit 0, so any action flag other than bit 0 blocks
            // the step.
            ac.canNotPlayByActionFlg = 0xfffffffffffffffe;
            ac.changedActionFlg      = 0UL;

            ac.reduceActionFlg		 = 1UL << 0;

            // forceForward is true here, while the second step sets it to false.
            ac.forceForward          = true;

            ac.name                  = Data.sp.m_rs.GetScenarioShaminText(1, 0, -1);
            // A value of -1 for needSelect is also used by the second step.
            ac.needSelect            = -1;
            ac.priority              = 10;

            //select
            ac.SelectUser = (ref scenarioData sd, ref actionData ad) =>
            {
                // Bit 15 means the gathering has already happened, and bit 14 means the scene is
                // still running; either one leaves the action data unset.
                if ((sd.flg & (1 << 15)) > 0)
                    return;
                if ((sd.flg & (1 << 14)) > 0)
                    return;
                // The main's bit is tested in peopleFlg[0]; for example, mainP 3 tests 0x08. If it
                // is clear, no actors are assigned.
                if ((Data.gd.peopleFlg[0] >> sd.mainP & 1) > 0)
                {
                    // The main, the target, person 7 and placeUsed[15] must each be 255 or more,
                    // or selection stops.
                    if (Data.gd.chara[sd.mainP].place < 255)
                    {
                        return;
                    }
                    if (Data.gd.chara[sd.targetP].place < 255)
                    {
                        return;
                    }
                    if (Data.gd.chara[Data.gd.personFromId[7]].place < 255)
                    {
                        return;
                    }
                    if (Data.gd.placeUsed[15] < 255)
                    {
                        return;
                    }

                    ad.mainP = sd.mainP;
                    ad.targetP = sd.targetP;
                    // The counter person is always person 7, the same person CanOpen requires.
                    ad.counterP = Data.gd.personFromId[7];
                    ad.power = 100;
                }
            };

            //doit
            ac.DoIt = (ref scenarioData sd, ref actionData ad) =>
            {
                // Setting bit 15 stops this step from selecting again and lets the second step
                // pass its first check.
                sd.flg |= (1 << 15);
                // Marks the three people in peopleFlg[5]. The ushort cast keeps only bits 0 to 15,
                // so mainP 4 adds 0x10.
                Data.gd.peopleFlg[5] |= (ushort)(1 << ad.mainP);
                Data.gd.peopleFlg[5] |= (ushort)(1 << ad.targetP);
                Data.gd.peopleFlg[5] |= (ushort)(1 << ad.counterP);

                // Each character is read out, given place 15 and stored back, so the change lands
                // in the array even when the element is copied on read.
                var temp = Data.gd.chara[ad.mainP];
                temp.place = 15;
                Data.gd.chara[ad.mainP] = temp;
                temp = Data.gd.chara[ad.targetP];
                temp.place = 15;
                Data.gd.chara[ad.targetP] = temp;
                temp = Data.gd.chara[ad.counterP];
                temp.place = 15;
                Data.gd.chara[ad.counterP] = temp;

                // Records the main in placeUsed[15] with bit 0x80 set; for example, mainP 5 stores
                // 0x85. Because that is below 255, this step's own 255 check now fails too.
                Data.gd.placeUsed[Data.gd.chara[ad.mainP].place] = (byte)(0x80 | ad.mainP);

                Data.gd.forwardNext = true;
            };

            //自動改変
            ac.DoAfter = (ref scenarioData sd, ref actionData ad) =>
            {
            };

            //ここで行動を終了する場合	
            ac.FinAtHere = (ref scenarioData sd, ref actionData ad) =>
            {
                // Ending here only advances play, with no state change.
                Data.gd.forwardNext	= true; 
            };

            actions.Add(ac);

            //リスト0-2
            ac      = new ActionContents();
            ac.Initialize();

            // The scene step is playable only in state bit 30.
            ac.canPlayByState        = 1UL << 30;

            ac.canPlayByActionFlg    = 1UL << 0;
            ac.canNotPlayByActionFlg = 0xfffffffffffffffe;
            // Bit 1 is the changed action flag for this step, while the first step leaves it zero.
            ac.changedActionFlg      = 1UL << 1;

            ac.reduceActionFlg		 = 1UL << 0;

            ac.forceForward          = false;

            ac.name                  = Data.sp.m_rs.GetScenarioShaminText(1, 1, -1);
            ac.needSelect            = -1;

            //select
            ac.SelectUser = (ref scenarioData sd, ref actionData ad) =>
            {
                // Needs bit 15 from the first step and no bit 14 from a scene already in progress.
                if ((sd.flg & (1 << 15)) == 0)
                {
                    return;
                }
                if ((sd.flg & (1 << 14)) > 0)
                {
                    return;
                }
                // Actors are assigned only if the main is at baseData.place; otherwise the action
                // data stays unset.
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.mainP = sd.mainP;
                    ad.targetP = sd.targetP;
                    ad.counterP = Data.gd.personFromId[7];
                    ad.power = 100;
                    return;
                }

                return;
            };

            //doit
            ac.DoIt = (ref scenarioData sd, ref actionData ad) =>
            {
                //一瞬で始まっちゃ駄目
                ChangeSceOnFlg(ref Data.gd, ref sd, 1 << 1);

                // Bit 14 is set before the scene is queued, so this step's select refuses to fire
                // again until DoAfter clears the bit.
                sd.flg |= (1 << 14);

                // The queued Script pairs a setup delegate with an end condition; returning true
                // from the end condition lets the entry finish at once.
                Data.sp.WaitSec(0.45f);
                //背景表示
                Data.sp.scriptQueue.Enqueue(new Script(
                    //最初だけの処理
                    (float dt) => {
                        Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0, true, false);
                        Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20, true, false);
                        Data.sp.SetScreen(setting.Setting.Screen.s_Interface, 50, true, false);
                        // The fades on 50001 and 50002 started here are awaited by the WaitFade
                        // after the clip animation.
                        Data.sp.m_sb[50001].SetFade(0.30f, 0.0f, 0);
                        Data.sp.m_sb[50002].SetFade(0.30f, 0.0f, 0);
                        return true;
                    },
                    (dt) => { return true; }
                ));

                // mdl is used as the character argument and as the clip x multiplier. With a 1920
                // by 1080 display, the clip is x 480, y 80, width 960, height 540.
                int mdl = 1;
                Data.sp.ShowChara(ad.targetP, 5, mdl, 20, false);

                Data.sp.SetClipAnim(
                    new List<uint>{ 0, 20 },
                    new Vector4(
                        Data.sp.m_rs.m_displaySize.width * 0.25f * mdl,
                        80.0f, 
                        Data.sp.m_rs.m_displaySize.width * 0.5f, 
                        Data.sp.m_rs.m_displaySize.height * 0.5f
                    ), 0.0f, 1.0f);

                Data.sp.WaitFade(new List<uint>{ 50001, 50002 });

                Data.sp.WaitSec(0.2f);

                // Splitting on '|' turns one stored text into the line array that SetNormalSerifu
                // takes.
                var serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 2, 0), 
                    '|'
                );

                // Only the first line gets the rich-text colour tag.
                serifu[0] = "<color=#ffff00ff>" + serifu[0];

                //しゃみんしゃみんしゃみん
                Data.sp.SetNormalSerifu(ad.targetP, -1, mdl, serifu, false, true, true);

                Data.sp.WaitSec(0.2f);
                Data.sp.PlayBgmInScript("bgm02", 0f, 0.75f);

                // Waits for the text to finish, then hides the interface before the next exchange.
                Data.sp.WaitText();
                Data.sp.HideInterface();

                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 3, 0),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.counterP, ad.targetP, 2, serifu, true, false, false);

                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 4, 0),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 0, serifu, true, false, false);

                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 5, 0),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, serifu, true, false, false);

                // Fades out the first track before the exchange that follows.
                Data.sp.FadeBgmInScript(-1f, 0f, 2.5f);

                //並び替え
                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 6, 6),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 0, serifu, false, false, false);

                Data.sp.WaitText();
                Data.sp.HideInterface();

                // A second track starts after the interface is hidden.
                Data.sp.PlayBgmInScript("bgm17", 0f, 0.6f);

                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 7, 5),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 2, serifu, true, false, false);

                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 8, 1),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, serifu, true, false, false);

                // The two fades with the trailing false change volume, to 0.8 and then 1, rather
                // than ending the track.
                Data.sp.FadeBgmInScript(-1f, 0.8f, 1.2f, false);

                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 9, 5),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 0, serifu, true, false, false);

                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 10, 3),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, serifu, true, false, false);

                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 11, 3),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 2, serifu, true, false, false);

                Data.sp.FadeBgmInScript(-1f, 1f, 1.2f, false);


                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 12, 6),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.mainP, -1, 0, serifu, true, false, false);

                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 13, 2),
                    '|'
                );
                //うへへへへへへへへへだ
                Data.sp.SetNormalSerifu(ad.mainP, -1, 0, serifu, true, true, false);

                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 14, 5),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.targetP, -1, 1, serifu, true, false, false);

                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 15, 5),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.mainP, -1, 0, serifu, true, false, false);

                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 16, 2),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 2, serifu, true, false, false);

                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 17, 0),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.mainP, ad.counterP, 0, serifu, true, false, false);

                // The short wait, the music fade and the footstep effect run in sequence before
                // the screen colour change.
                Data.sp.WaitSec(0.05f, false);
                Data.sp.FadeBgmInScript();
                Data.sp.PlaySeInScript("se_ashioto_03");


                Data.sp.scriptQueue.Enqueue(new Script(
                    /* 処理 */
                    (float dt) =>
                    {
                        // Fills screen 30 with a colour and fades it in over 0.5 seconds; WaitFade
                        // on 30 then holds the script until that finishes.
                        Data.sp.SetColorScreen(255, 30);
                        Data.sp.m_sb[30].SetFade(0.50f, 1.0f, 0, 0f);
                        return true;
                    },
                    /* 終了条件 */
                    (dt) =>
                    {
                        return true;
                    }
                ));
                Data.sp.WaitFade(new List<uint> { 30 }, false);

                Data.sp.WaitSec(0.70f);
                // All characters are cleared, and only the target is shown again with a fixed clip
                // rectangle instead of the display-scaled one.
                Data.sp.UnvisibleAllChara();
                Data.sp.ShowChara(ad.targetP, 5, 1, 20, false);
                Data.sp.SetClipAnim(
                    new List<uint>{ 0, 20 },
                    new Vector4(180, 60, 600, 337.5f), 0.0f, 1.0f);


                // Screen 30 is faded towards 31 over 0.6 seconds, and the wait that follows
                // matches that length.
                Data.sp.SetFadeScreen(new List<uint> { 30 }, 31, 0.60f);
                Data.sp.WaitSec(0.60f);


                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 18, 0),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.counterP, ad.targetP, 2, serifu, true, false, false);

                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 19, 0),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.targetP, ad.counterP, 1, serifu, false, false, false);


                Data.sp.WaitSec(0.40f);

                // A third track starts during the final exchange.
                Data.sp.PlayBgmInScript("bgm18", 1.5f, 0.85f);
                Data.sp.WaitText();

                Data.sp.HideInterface();

                serifu = Util.Split(
                    Data.sp.m_rs.GetScenarioShaminText(1, 20, 1),
                    '|'
                );
                Data.sp.SetNormalSerifu(ad.targetP, ad.counterP, 1, serifu, true, true, false);

                Data.sp.WaitSec(0.05f, false);
                Data.sp.FadeBgmInScript(fid: 3.5f);

                // Fades layers 0, 20 and 50 to 40002 before the place is unloaded; WaitFade on
                // 40002 near the end waits for this.
                Data.sp.SetFadeScreen(new List<uint>{ 0, 20, 50 }, 40002, 1.40f, 0, false);

                Data.sp.UnloadPlace();

                Data.sp.WaitSec(1f);

                // Copies are needed because a lambda cannot capture the ref parameter holding the
                // action data.
                int main = ad.mainP;
                int tgt = ad.targetP;

                Data.sp.scriptQueue.Enqueue(new Script(
                    /* 処理 */
                    (float dt) =>
                    {
                        // Runs when the queue reaches it and sets allFlg bit 1 on the main and bit
                        // 2 on the target. Each character is written back before CalGnos
                        // recalculates for that character.
                        character tempc = Data.gd.chara[main];
                        tempc.allFlg |= (1U << 1);
                        Data.gd.chara[main] = tempc;
                        Data.gd.CalGnos(main);

                        tempc = Data.gd.chara[tgt];
                        tempc.allFlg |= (1U << 2);
                        Data.gd.chara[tgt] = tempc;
                        Data.gd.CalGnos(tgt);

                        return true;
                    },
                    /* 終了条件 */
                    (dt) =>
                    {
                        return true;
                    }
                ));

                Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioShaminText(1, 21, -1), 45002, 0);
                // This addition is not queued, so the 100 experience is added as soon as DoIt
                // runs, before the scene plays.
                Data.gd.baseData.gainExp += 100;

                Data.sp.WaitFade(new List<uint> { 40002 });
                Data.sp.WaitSec(0.4f);
                // Set directly rather than inside a queued script.
                Data.gd.forwardNext = true; 

            };

            //自動改変
            ac.DoAfter = (ref scenarioData sd, ref actionData ad) =>
            {
                // The counter person's friendship towards the main drops by 0.75. The target's
                // towards the main rises by 0.75, the target and counter person rise by 0.35
                // towards each other, and the main's towards the target rises by 0.5.
                Data.gd.ChangeFriend(ad.counterP, ad.mainP, -75.0f / 100f);
                Data.gd.ChangeFriend(ad.targetP, ad.mainP, 75.0f / 100f);
                Data.gd.ChangeFriend(ad.targetP, ad.counterP, 35.0f / 100f);
                Data.gd.ChangeFriend(ad.counterP, ad.targetP, 35.0f / 100f);
                Data.gd.ChangeFriend(ad.mainP, ad.targetP, 50.0f / 100f);

                // Clears only bit 14; the ushort cast is needed because ~ yields an int. For
                // example, 0xC000 becomes 0x8000, and bit 15 stays set so the first step stays
                // blocked.
                sd.flg = (ushort)(sd.flg & ~(1 << 14));
                // Sets scene bits 3 and 4; bit 3 matches shouldCloseBySceOnFlg.
                ChangeSceOnFlg(ref Data.gd, ref sd, (1 << 3) | (1 << 4));
            };

            //ここで行動を終了する場合	
            ac.FinAtHere = (ref scenarioData sd, ref actionData ad) =>
            {
                // Ending here advances play as well.
                Data.gd.forwardNext	= true; 
                // Ending here also moves the game on to state 21, as the other room scenes do;
                // the first step's FinAtHere does not.
                Data.gd.SetState( (byte)21 );
            };

            // Appended second, after the gathering step.
            actions.Add(ac);
        }
    }
}
