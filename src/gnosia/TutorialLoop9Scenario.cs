/*
 * Defines the tutorial scenario for loop 9: it opens only when the base check passes and the loop
 * counter is 9, then drives play through a fixed chain of five scripted actions. Each action is
 * gated by a game-state bit mask and action-flag masks. Its FinAtHere moves the game to the next
 * state, startScenario → enter → roular → start, so the actions run in that order. Bits in the
 * scenario's own flg field remember which one-shot steps have already fired. sd.mainP, set in the
 * first action, is the person the later dialogue and accusation actions revolve around.
 */
using System.Collections.Generic;
using System;
using Script = coreSystem.ScriptParser.Script;

namespace gnosia
{
    public class TutorialLoop9Scenario:ScenarioContents
    {
        /// <summary>
        /// シナリオの開始可能判定
        /// </summary>
        public override bool CanOpen(ref GameData gd)
        {
            // The base class checks run first; the loop test only narrows them, so this scenario
            // can never open where the base would refuse it.
            if(base.CanOpen(ref gd))
            {
                if(gd.baseData.loop == 9)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// シナリオの終了判定
        /// </summary>
        public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
        {
            if(base.ShouldClose(ref gd, ref sd))
                return true;
            return false;
        }
        /// <summary>
        /// シナリオの開始
        /// </summary>
        public override bool Open(ref GameData gd)
        {
            if(base.Open(ref gd))
            {
                // Sets bit 3 of sce_flg, the same bit SetParam puts in shouldCloseBySceOnFlg. The
                // scenario's own close condition is therefore tied to the flag it raises when
                // opening, and only after base.Open has succeeded.
                gd.baseData.sce_flg |= 1 << 3;
                return true;
            }
            return false;
        }
        /// <summary>
        /// シナリオの終了
        /// </summary>
        public override void Close(ref GameData gd, ref GameData.scenarioData sd)
        {
            base.Close(ref gd, ref sd);
        }
        /// <summary>
        /// シナリオ中の毎フレーム処理
        /// </summary>
        public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
        {
        }
        /// <summary>
        /// バイアス更新（全体）
        /// </summary>
        public override void CalcBiasAllGame(ref GameData gd)
        {
            if((gd.baseData.sce_ind_flg[id] & 1 << 1) > 0)
            {
                for(int i = 0; i < gd.baseData.totalNum; ++i)
                {
                    if((gd.baseData.sce_ind_charaFlg[id] & 1 << gd.chara[i].id) != 0)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// バイアス更新
        /// </summary>
        public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
        {
            if((sd.flg & 1 << 0) != 0)
            {
            }
        }
        /// <summary>
        /// 謎の要素：味
        /// その名の通りmainNumがtgtNumの血液をどう感じるか
        /// </summary>
        public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
        {
            return 1f;
        }
        /// <summary>
        /// シナリオをpriorityで選ぶ際の確率
        /// </summary>
        public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
        {
            return 1f;
        }
        /// <summary>
        /// Registers this scenario's opening, closing and selection rules, then builds the five
        /// actions and appends them to actions in playback order.
        /// </summary>
        public override void SetParam(int sid)
        {
            id = sid;
            priority = -10000;
            
            absolute = true;
            
            reduceHarapeko = 0f;
            eatMain = 0f;
            eatTgt = 0f;
            
            canOpenByAllFlg = 0;
            canOpenBySceFlg = 0;
            canOpenByIndFlg = 0;
            // The only state bit set is startScenario, so the state gate lets the scenario open
            // only during that state.
            canOpenByState = 1 << (int)GameData.gameState_.startScenario;
            
            canNotOpenByAllFlg = 0;
            canNotOpenBySceFlg = 0;
            canNotOpenByIndFlg = 0;
            
            shouldCloseByAllFlg = 0;
            shouldCloseBySceFlg = 0;
            shouldCloseByIndFlg = 0;
            // (1 << 35) - 1 sets bits 0–34; the complement keeps bits 35–63. Any state numbered 35
            // or higher therefore matches this close mask, and states 0–34 do not.
            shouldCloseByState = ~(((ulong)1 << 35) - 1);
            shouldCloseBySceOnFlg = 1 << 3;  //開始スクリプト中
            
            // Bits 0 and 1 together give the value 3.
            openSceOnFlg = (1 << 0) | (1 << 1);
            
            selMainFlg = 0;
            selTgtFlg = 0;
            
            // Each list holds the single entry 0.
            peopleMainFlg = new List<int>(){ 0 };
            peopleTgtFlg = new List<int>(){ 0 };
            
            // All five actions are created up front but configured and added one after another, so
            // their index in actions follows this order.
            ScenarioContents.ActionContents item = new ScenarioContents.ActionContents();
            ScenarioContents.ActionContents item2 = new ScenarioContents.ActionContents();
            ScenarioContents.ActionContents item3 = new ScenarioContents.ActionContents();
            ScenarioContents.ActionContents item4 = new ScenarioContents.ActionContents();
            ScenarioContents.ActionContents item5 = new ScenarioContents.ActionContents();
            
            item.Initialize();
            item.canPlayByState = 1 << (int)GameData.gameState_.startScenario;
            item.canPlayByActionFlg = 1 << 0;
            // ~(ulong)1 is every bit except bit 0, so this action is blocked by any action flag
            // other than bit 0. Later actions build their masks the same way from their own gating
            // bit.
            item.canNotPlayByActionFlg = ~(ulong)(1 << 0);
            item.changedActionFlg = 1 << 1;
            item.reduceActionFlg = 1 << 0;
            item.forceForward = true;
            item.name = Data.sp.m_rs.GetScenarioTutorialText(9, 0, -1);
            item.needSelect = -1;
            // Offers type 0 with power 1 only while bit 11 of sd.flg is clear. DoIt sets that bit,
            // so after this action has run once its selection callback leaves ad untouched.
            item.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
                if((sd.flg & 1 << 11) == 0)
                {
                    ad.type = 0;
                    ad.power = 1f;
                }
            };
            item.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
                // Bit 11 is set before anything else, which is what silences SelectUser above on
                // later passes.
                sd.flg |= 1 << 11;
                Data.gd.baseData.totalNum = 9;
                // Clears the counts for indices 1–8 before assigning them, so no earlier count
                // survives. Index 0 is not touched by this loop.
                for(int i = 1; i < 9; ++i)
                {
                    Data.gd.baseData.yakuNum[i] = 0;
                }
                // After these four assignments the nonzero counts are 2 + 1 + 1 + 1 = 5 of the 9
                // people.
                Data.gd.baseData.yakuNum[7] = 2;
                Data.gd.baseData.yakuNum[1] = 1;
                Data.gd.baseData.yakuNum[3] = 1;
                Data.gd.baseData.yakuNum[6] = 1;
                // Nine character ids, matching totalNum = 9 set above.
                Data.gd.charaUseList = new List<int>(){0 , 11 , 1 , 2 , 3 , 4 , 5, 6, 8};
                // Only slot 0 gets a fixed role here; the rest is left to MakeLoop.
                Data.gd.charaYakuList[0] = setting.Setting.Yakuwari.y_Murabito;
                // MakeLoop runs only after the count, role counts, cast list and slot-0 role are
                // in place, so it builds the loop from this fixed setup.
                Data.gd.MakeLoop();
                
                // Stores the person found through personFromId[6] as the scenario's main person.
                // item3, item4 and item5 later read sd.mainP as speaker or target.
                sd.mainP = Data.gd.personFromId[6];
                
                Data.gd.setAllBias = true;
                Data.gd.makeRate = true;
                Data.gd.clearKouho = true;
                Data.gd.forwardNext = true;
            };
            item.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
            };
            item.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
                // Switching to enter is what satisfies item2's state gate.
                Data.gd.SetState((byte)GameData.gameState_.enter, ref sd);
                Data.gd.forwardNext = true;
            };
            actions.Add(item);
            
            
            item2.Initialize();
            item2.canPlayByState = 1 << (int)GameData.gameState_.enter;
            item2.canPlayByActionFlg = 1 << 1;
            item2.canNotPlayByActionFlg = ~(ulong)(1 << 1);
            // item2 is gated on action flag bit 1, which is the bit the first action writes
            // through changedActionFlg.
            item2.changedActionFlg = 1 << 2;
            item2.reduceActionFlg = 1 << 0;
            item2.forceForward = true;
            item2.name = Data.sp.m_rs.GetScenarioTutorialText(9, 1, -1);
            item2.needSelect = -1;
            item2.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
                // Power is given only on day 1; on any other day ad keeps whatever it already had.
                if(Data.gd.baseData.day == 1)
                {
                    ad.power = 1f;
                }
            };
            item2.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
                Data.gd.forwardNext = true;
            };
            item2.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
            };
            item2.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
                // Moves to roular, the state item3 waits for, then plays the loop transition.
                Data.gd.SetState((byte)GameData.gameState_.roular, ref sd);
                // Each texture load is followed by WaitLoad, so both images are loaded before the
                // screen that uses them is shown.
                Data.sp.LoadTexture("base_bg");
                Data.sp.WaitLoad();
                Data.sp.LoadTexture("loop");
                Data.sp.WaitLoad();
                
                Data.sp.PlaySeInScript("se_noiseA", 1f);
                // The first callback fills the screen with a solid colour on layer 50000 and
                // switches to the loop screen. The second returns true at once, so this step adds
                // no wait.
                Data.sp.scriptQueue.Enqueue(new Script(
                    (float ti) => {
                        Data.sp.SetColorScreen(255, 50000);
                        Data.sp.SetScreen(setting.Setting.Screen.s_Loop, 0);
                        return true;
                    },
                    (float ti) => {
                        return true;
                    },
                    true
                ));
                // Fades layer 50000 on layer 50001, loads place 5 and waits for it, then holds 2
                // seconds before the second noise effect and fade back.
                Data.sp.SetFadeScreen(new List<uint>{50000}, 50001, 0.1f, 7);
                Data.sp.LoadPlace(5, true);
                Data.sp.WaitLoad();
                Data.sp.WaitSec(2f, true);
                Data.sp.PlaySeInScript("se_noiseB", 1f);
                Data.sp.SetFadeScreen(new List<uint>{0}, 50001, 0.2f, 7, false);
                
                // Returns to the normal layered view: background at 0, characters at 20 and
                // interface at 50.
                Data.sp.scriptQueue.Enqueue(new Script(
                    (float ti) => {
                        Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0);
                        Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20);
                        Data.sp.SetScreen(setting.Setting.Screen.s_Interface, 50);
                        return true;
                    },
                    (float ti) => {
                        return true;
                    },
                    true
                ));
                
                // The textures are released only after every step that uses them has been queued,
                // and the fade on layer 50001 is waited on last.
                Data.sp.UnloadTexture("base_bg");
                Data.sp.UnloadTexture("loop");
                Data.sp.WaitFade(new List<uint>{50001});
            };
            actions.Add(item2);
            
            
            item3.Initialize();
            item3.canPlayByState = 1 << (int)GameData.gameState_.roular;
            item3.canPlayByActionFlg = 1 << 0;
            item3.canNotPlayByActionFlg = ~(ulong)(1 << 0);
            item3.changedActionFlg = 1 << 1;
            item3.reduceActionFlg = 1 << 0;
            item3.forceForward = true;
            item3.name = Data.sp.m_rs.GetScenarioTutorialText(9, 2, -1);
            item3.needSelect = -1;
            item3.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
                // Requires bit 5 of sd.flg, and then only on day 1 or earlier with phase 0. For
                // example, day 1 phase 1 returns early and leaves ad.power unset.
                if((sd.flg & (1 << 5)) != 0)
                {
                    if(Data.gd.baseData.day > 1)return;
                    if(Data.gd.baseData.phase > 0)return;
                    // Copies the main person chosen in the first action into this action, so the
                    // dialogue below speaks through that same person.
                    ad.mainP = sd.mainP;
                    ad.power = 1f;
                }
            };
            item3.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
                {
                    Data.sp.WaitSec(0.5f, true);
                    Data.sp.PlayBgmInScript("bgm03", 0f, 0.5f);
                    // pos is set to 1 before any dialogue is queued.
                    Data.gd.pos = 1;
                    // Each tutorial text entry is split on '|' into the list of lines passed to
                    // SetNormalSerifu. One entry can hold several lines, and each call plays one
                    // speaker's block.
                    List<string> temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 3, -1), '|');
                    Data.sp.SetNormalSerifu(0, -1, -1, temp, true, true, true, true);
                    Data.sp.FadeBgmInScript(-1f, 0.8f, 0.8f);
                    temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 4, 2), '|');
                    Data.sp.SetNormalSerifu(ad.mainP, -1, 1, temp, true, false, false, true);
                    temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 5, 5), '|');
                    Data.sp.SetNormalSerifu(ad.mainP, -1, 1, temp, true, true, false, true);
                    temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 6, 6), '|');
                    Data.sp.SetNormalSerifu(Data.gd.personFromId[5], ad.mainP, 2, temp, true, false, false, true);
                    temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 7, 0), '|');
                    Data.sp.SetNormalSerifu(ad.mainP, -1, 1, temp, true, false, false, true);
                    temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 8, 0), '|');
                    Data.sp.SetNormalSerifu(Data.gd.personFromId[3], ad.mainP, 0, temp, true, false, false, true);
                    temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 9, 1), '|');
                    Data.sp.SetNormalSerifu(ad.mainP, -1, 1, temp, true, false, false, true);
                    temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 10, 0), '|');
                    Data.sp.SetNormalSerifu(Data.gd.personFromId[2], ad.mainP, 2, temp, true, false, false, true);
                    // Fades the music out before the speaker at id 11 talks, then bgm01 starts
                    // with a 2.5 second fade.
                    Data.sp.FadeBgmInScript(-1f, 0f, 0.3f, true);
                    temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 11, 5), '|');
                    Data.sp.SetNormalSerifu(Data.gd.personFromId[11], ad.mainP, 0, temp, true, false, false, true);
                    Data.sp.PlayBgmInScript("bgm01", 2.5f, 0.55f);
                    temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 12, 3), '|');
                    Data.sp.SetNormalSerifu(Data.gd.personFromId[11], ad.mainP, 0, temp, true, true, false, true);
                    temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 13, 0), '|');
                    Data.sp.SetNormalSerifu(Data.gd.personFromId[11], ad.mainP, 0, temp, true, true, false, true);
                    temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 14, 3), '|');
                    Data.sp.SetNormalSerifu(ad.mainP, -1, 1, temp, true, false, false, true);
                    temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 15, 0), '|');
                    Data.sp.SetNormalSerifu(Data.gd.personFromId[1], -1, 2, temp, true, false, false, true);
                    temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 16, 2), '|');
                    Data.sp.SetNormalSerifu(Data.gd.personFromId[4], -1, 1, temp, false, false, false, true);
                }
            };
            item3.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
            };
            item3.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
                // Restores music volume and moves to start, which item4 and item5 gate on.
                Data.sp.FadeBgmInScript(-1f, 1f, 0.6f);
                Data.gd.SetState((byte)GameData.gameState_.start, ref sd);
                Data.sp.SetNormalClipAnim();
            };
            actions.Add(item3);
            
            
            item4.Initialize();
            // Accepts either the start state or raw state bit 9.
            item4.canPlayByState = (1 << (int)GameData.gameState_.start) | (1 << 9);
            item4.canPlayByActionFlg = 1 << 0;
            item4.canNotPlayByActionFlg = ~(ulong)(1 << 0);
            // Bit 52 is exactly item5's canPlayByActionFlg, so item5 can only follow after this
            // action has run.
            item4.changedActionFlg = (ulong)1 << 52;
            item4.reduceActionFlg = 1 << 0;
            item4.forceForward = false;
            item4.name = Data.sp.m_rs.GetScenarioTutorialText(9, 17, -1);
            // Priority 10000 and, once selected, power 10000 make this the dominant candidate on
            // day 1.
            item4.priority = 10000;
            item4.needSelect = 0;
            item4.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
                // All three early returns leave ad unchanged. Selection therefore happens only on
                // day 1, phase 0, and before bit 12 of sd.flg is set by this action's DoAfter.
                if(!(Data.gd.baseData.day == 1))return;
                if((sd.flg & (1 << 12)) > 0)return;
                if(Data.gd.baseData.phase > 0)return;
                ad.canPlayUser = 1;
                // The person at id 4 accuses the scenario's main person.
                ad.mainP = Data.gd.personFromId[4];
                ad.targetP = sd.mainP;
                ad.power = 10000f;
            };
            item4.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
                // mainP is set again here, so the speaker stays the id-4 person even if ad.mainP
                // changed between selection and execution.
                ad.mainP = Data.gd.personFromId[4];
                Data.gd.GainHate(ad.mainP, 0.2f);
                Data.gd.GainHate(ad.targetP, 0.2f);
                // The callback sets bit 6 of sce_all_flg when this script step runs, not when DoIt
                // itself runs.
                Data.sp.scriptQueue.Enqueue(new Script(
                    (float ti) => {
                        Data.gd.baseData.sce_all_flg |= (ulong)1 << 6;
                        return true;
                    },
                    (float ti) => {
                        return true;
                    },
                    false
                ));
                Data.sp.FadeBgmInScript(0f, 0.6f, 2f);
                Data.sp.PlaySeInScript("se_jin_05", 1f);
                List<string> temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 18, 3), '|');
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, temp, false, false, false, true);
                
            };
            item4.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
                // Setting bit 12 makes the SelectUser of both item4 and item5 return early from
                // now on, so neither is offered again.
                sd.flg |= (1 << 12);
                // The packed byte puts the main person's role in the high four bits and the person
                // index in the low four. For example, role 2 and person 5 give (2 << 4) | 5 = 37.
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)(((ulong)Data.gd.chara[ad.mainP].p_yaku << 4) | (ulong)ad.mainP), 255, (byte)ad.targetP);
                // Both trust changes are negative, lowering the main person's trust toward the
                // target, by 0.3 inside and by 0.2 through the persona call.
                Data.gd.ChangeInsideTrust(ad.mainP, ad.targetP, -0.3f);
                Data.gd.ChangePersonaTrust(ad.mainP, ad.targetP, -0.2f, 0f, 0.45f, true);
            };
            item4.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
            };
            // The only log text for this action is one tutorial text entry.
            item4.nissi = new List<string>(){ Data.sp.m_rs.GetScenarioTutorialText(9, 19, -1) };
            actions.Add(item4);
            
            
            item5.Initialize();
            item5.canPlayByState = (1 << (int)GameData.gameState_.start) | (1 << 9);
            item5.canPlayByActionFlg = (ulong)1 << 52;
            // Everything is blocked except bits 0, 52 and 56–59. Bit 52 must be present for
            // canPlayByActionFlg, and the other allowed bits may coexist with it.
            item5.canNotPlayByActionFlg = ~((ulong)1 | ((ulong)1 << 52) | ((ulong)1 << 56) | ((ulong)1 << 57) | ((ulong)1 << 58) | ((ulong)1 << 59));
            item5.changedActionFlg = (ulong)1 << 53;
            // Unlike the other four actions, this one passes 0 rather than bit 0 here.
            item5.reduceActionFlg = 0;
            item5.forceForward = false;
            item5.name = Data.sp.m_rs.GetScenarioTutorialText(9, 20, -1);
            item5.priority = 10000;
            item5.needSelect = 0;
            item5.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
                // Uses the same day, bit-12 and phase gates as item4. The person at id 8 answers,
                // targeting sd.mainP, with power 1 instead of 10000.
                if(Data.gd.baseData.day != 1)return;
                if((sd.flg & (1 << 12)) > 0)return;
                if(Data.gd.baseData.phase > 0)return;
                ad.canPlayUser = 1;
                ad.mainP = Data.gd.personFromId[8];
                ad.targetP = sd.mainP;
                ad.power = 1f;
            };
            item5.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
                List<string> temp;
                // Person index 0 gets a different text entry and a different mouth setting than
                // any other person in the answering role.
                if(ad.mainP == 0)
                {
                    temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 21, -1), '|');
                    Data.sp.SetNormalSerifu(ad.mainP, Data.gd.personFromId[4], 1, temp, true, false, true, true);
                }
                else
                {
                    temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 22, 4), '|');
                    Data.sp.SetNormalSerifu(ad.mainP, Data.gd.personFromId[4], 0, temp, true, false, false, true);
                }
                temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 23, 0), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[3], ad.mainP, 2, temp, true, false, false, true);
                temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 24, 5), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 0, temp, true, false, false, true);
                temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 25, 0), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 0, temp, true, true, false, true);
                temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 26, 5), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], -1, 1, temp, false, false, false, true);
                
                Data.sp.WaitText(50u, "test", true);
                Data.sp.PlaySeInScript("se_square", 1f);
                // Shows a dialog on layer 50400 built from tutorial text entry 27.
                Data.sp.SetDialogScreen(50400, Data.sp.m_rs.GetScenarioTutorialText(9, 27, -1), 3, false);
                // The first callback finishes at once. The second returns true only when
                // GetSelect(0) is 0 or more, so the script stays on this step until the dialog's
                // choice is read.
                Data.sp.scriptQueue.Enqueue(new Script(
                    (float ti) => {
                        return true;
                    },
                    (float ti) => {
                        if(Data.sp.GetSelect(0) >= 0)
                            return true;
                        return false;
                    },
                    false
                ));
                // The interface layer (50) is hidden before the next round of dialogue.
                Data.sp.HideInterface(50, true);
                temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 28, 5), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[8], -1, 2, temp, true, false, false, true);
                temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 29, 0), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[2], ad.targetP, 0, temp, true, false, false, true);
                temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 30, 1), '|');
                Data.sp.SetNormalSerifu(ad.targetP, -1, 1, temp, true, false, false, true);
                temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 31, 5), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[4], ad.targetP, 2, temp, true, false, false, true);
                temp = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(9, 32, 0), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 0, temp, true, false, false, true);
                Data.sp.SetNormalClipAnim();
                // Waits for the clip animations on layers 0 and 20 to finish before the second
                // dialog sound.
                Data.sp.WaitClipAnim(new List<uint>{0,20});
                Data.sp.PlaySeInScript("se_square", 1f);
                Data.sp.SetDialogScreen(50400, Data.sp.m_rs.GetScenarioTutorialText(9, 33, -1), 2, false);
                // Same wait as the first dialog: the step ends only after GetSelect(0) returns a
                // non-negative value.
                Data.sp.scriptQueue.Enqueue(new Script(
                    (float ti) => {
                        return true;
                    },
                    (float ti) => {
                        if(Data.sp.GetSelect(0) >= 0)
                            return true;
                        return false;
                    },
                    false
                ));
                // Restores the music to full volume after the second dialog.
                Data.sp.FadeBgmInScript(-1f, 1f, 0.8f);
                
                // forwardNext is raised last, after every script step for this action has been
                // queued.
                Data.gd.forwardNext = true;
            };
            item5.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
            };
            item5.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
            };
            actions.Add(item5);
        }
    }
}
