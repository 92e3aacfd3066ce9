/*
 * Scripts a tutorial stretch on day one, from evening scenes through a vote to the end of the day.
 * Each numbered step has four handlers that take the scenario record and the action record by ref.
 * Check fills in the action's actor, target, power and playable mask, but only when the day, phase
 * and action-count conditions hold. Action drives the presentation through Data.sp: fades,
 * character sprites, text boxes, sound, and dialogue split from tutorial text entries, with some
 * work wrapped in ScriptParser.Script delegates enqueued on its scriptQueue. Effect changes game
 * state in Data.gd, and End sets flags such as forwardNext or changes state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using gnosia;
using System.Linq;
using setting;
using coreSystem;

namespace gnosia
{
    public partial class TutorialLoop1Scenario : ScenarioContents
    {
        private sealed partial class StepHandlers
        {
            /// <summary>
            /// One shared instance serves every step. The handlers keep no fields and read and
            /// write only the static Data.gd and Data.sp plus the two ref records.
            /// </summary>
            public static readonly TutorialLoop1Scenario.StepHandlers Instance = new TutorialLoop1Scenario.StepHandlers();

            /// <summary>
            /// Shows one narration line in a box owned by ad.targetP, which Step1Check set to 0. It
            /// then shows two lines from sd.mainP, and each is preceded by a fade that redraws only
            /// that character. Every text entry is split on '|'. Part 0 is the text, and an
            /// optional part 1 is an integer passed to ShowChara.
            /// </summary>
            internal void Step1Action(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.FadeBgmInScript(-1f, 1f, 1.5f, false, -1);
                List<string> list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 29, -1), '|');
                Data.sp.WaitSec(0.1f, false);
                Data.sp.SetInterface(50U, ad.targetP, -1, true, true);
                Data.sp.SetText(list7[0], false, 50U, "test");
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                // The default of 0 is kept unless the entry splits into exactly two parts. For
                // example, "text|3" gives num5 = 3. A part 1 that is not numeric makes int.Parse
                // throw.
                int num5 = 0;
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 30, 5), '|');
                if (list7.Count == 2)
                {
                    num5 = int.Parse(list7[1]);
                }
                // Layers 0 and 20 are faded by layer 30 over 0.25 s. The hide-all and ShowChara
                // calls sit between starting that fade and the WaitFade on 30, so the sprite swap
                // is issued before the text waits for the fade.
                Data.sp.SetFadeScreen(new List<uint>
        {
            0U,
            20U
        }, 30U, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20U, -1);
                Data.sp.ShowChara(sd.mainP, num5, 2, 20U, false);
                Data.sp.WaitFade(new List<uint>
        {
            30U
        }, true, true);
                Data.sp.SetInterface(50U, sd.mainP, -1, true, true);
                Data.sp.SetText(list7[0], false, 50U, "test");
                Data.sp.WaitText(50U, "test", true);
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 31, 0), '|');
                string text2 = list7[0];
                // Fills {0} with the display name of the character at index ad.targetP. It looks
                // up the id through Data.gd.chara, then the name in Data.Chara.
                util.Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
                list7[0] = text2;
                // When this entry has no '|' suffix, num5 keeps the value parsed from the previous
                // entry instead of resetting to 0.
                if (list7.Count == 2)
                {
                    num5 = int.Parse(list7[1]);
                }
                Data.sp.SetFadeScreen(new List<uint>
        {
            0U,
            20U
        }, 30U, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20U, -1);
                Data.sp.ShowChara(sd.mainP, num5, 2, 20U, false);
                Data.sp.WaitFade(new List<uint>
        {
            30U
        }, true, true);
                Data.sp.SetInterface(50U, sd.mainP, -1, true, true);
                // The method ends with this line still on screen. There is no WaitText or
                // HideInterface after it, unlike the earlier lines.
                Data.sp.SetText(list7[0], false, 50U, "test");
            }
            internal void Step1Effect(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Lowers by 0.05 the ChangeLove value between sd.mainP and person index 0. Step2
                // raises it by 0.025 and Step4 lowers it by 0.025.
                Data.gd.ChangeLove(sd.mainP, 0, -0.05f);
            }
            internal void Step1End(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }
            /// <summary>
            /// Leaves ad untouched unless it is day 1 or earlier and phase 1. In that case
            /// canPlayUser becomes 1 (bit 0 only), the target becomes index 0 and power becomes 0.
            /// Power is 1 in every later check.
            /// </summary>
            internal void Step1Check(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (Data.gd.baseData.day > 1)
                {
                    return;
                }
                if (Data.gd.baseData.phase != 1)
                {
                    return;
                }
                ad.canPlayUser = 1;
                ad.targetP = 0;
                ad.power = 0f;
            }
            /// <summary>
            /// Same pattern as Step1: a narration box owned by ad.targetP, then a faded redraw of
            /// sd.mainP with one line. The sprite argument comes from the '|' suffix of entry 35 or
            /// stays 0.
            /// </summary>
            internal void Step2Action(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.FadeBgmInScript(-1f, 1f, 1.5f, false, -1);
                List<string> list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 33, -1), '|');
                Data.sp.WaitSec(0.1f, false);
                Data.sp.SetInterface(50U, ad.targetP, -1, true, true);
                Data.sp.SetText(list7[0], false, 50U, "test");
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                int num5 = 0;
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 35, 0), '|');
                if (list7.Count == 2)
                {
                    num5 = int.Parse(list7[1]);
                }
                Data.sp.SetFadeScreen(new List<uint>
        {
            0U,
            20U
        }, 30U, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20U, -1);
                Data.sp.ShowChara(sd.mainP, num5, 2, 20U, false);
                Data.sp.WaitFade(new List<uint>
        {
            30U
        }, true, true);
                Data.sp.SetInterface(50U, sd.mainP, -1, true, true);
                Data.sp.SetText(list7[0], false, 50U, "test");
            }
            internal void Step2Effect(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.ChangeLove(sd.mainP, 0, 0.025f);
            }
            internal void Step2End(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }
            /// <summary>
            /// Unlike Step1Check, this also needs fewer than two entries in Data.gd.actionsDid.
            /// Step3Check needs two or more. So on day 1, phase 1, exactly one of Step2 and Step3
            /// fills ad for a given count.
            /// </summary>
            internal void Step2Check(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (Data.gd.baseData.day > 1)
                {
                    return;
                }
                if (Data.gd.baseData.phase != 1)
                {
                    return;
                }
                if (Data.gd.actionsDid.Count >= 2)
                {
                    return;
                }
                ad.targetP = 0;
                ad.power = 1f;
            }
            /// <summary>
            /// A single SetNormalSerifu call speaks every split part of entry 37 as sd.mainP at
            /// position 2. The part count is not checked here.
            /// </summary>
            internal void Step3Action(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 37, -1), '|');
                Data.sp.SetNormalSerifu(sd.mainP, -1, 2, list7, false, true, false, true);
            }
            internal void Step3Effect(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }
            internal void Step3End(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }
            /// <summary>
            /// It returns early until at least two actions have been recorded in actionsDid. This
            /// mirrors the upper bound in Step2Check.
            /// </summary>
            internal void Step3Check(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (Data.gd.baseData.day > 1)
                {
                    return;
                }
                if (Data.gd.baseData.phase != 1)
                {
                    return;
                }
                if (Data.gd.actionsDid.Count < 2)
                {
                    return;
                }
                ad.targetP = 0;
                ad.power = 1f;
            }
            /// <summary>
            /// Two faded redraws of sd.mainP, each followed by a line. The first waits for its
            /// text. The second is left showing, as at the end of Step1Action.
            /// </summary>
            internal void Step4Action(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.FadeBgmInScript(-1f, 1f, 1.5f, false, -1);
                int num5 = 0;
                List<string> list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 39, 3), '|');
                if (list7.Count == 2)
                {
                    num5 = int.Parse(list7[1]);
                }
                Data.sp.SetFadeScreen(new List<uint>
        {
            0U,
            20U
        }, 30U, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20U, -1);
                Data.sp.ShowChara(sd.mainP, num5, 2, 20U, false);
                Data.sp.WaitFade(new List<uint>
        {
            30U
        }, true, true);
                Data.sp.SetInterface(50U, sd.mainP, -1, true, true);
                Data.sp.SetText(list7[0], false, 50U, "test");
                Data.sp.WaitText(50U, "test", true);
                // If entry 40 has no suffix, the sprite argument carries over from entry 39 rather
                // than returning to 0.
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 40, 0), '|');
                if (list7.Count == 2)
                {
                    num5 = int.Parse(list7[1]);
                }
                Data.sp.SetFadeScreen(new List<uint>
        {
            0U,
            20U
        }, 30U, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20U, -1);
                Data.sp.ShowChara(sd.mainP, num5, 2, 20U, false);
                Data.sp.WaitFade(new List<uint>
        {
            30U
        }, true, true);
                Data.sp.SetInterface(50U, sd.mainP, -1, true, true);
                Data.sp.SetText(list7[0], false, 50U, "test");
            }
            internal void Step4Effect(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.ChangeLove(sd.mainP, 0, -0.025f);
            }
            internal void Step4End(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }
            /// <summary>
            /// Besides the day and phase gate, it copies sd.mainP into ad.mainP, which Steps 1 to 3
            /// leave unset.
            /// </summary>
            internal void Step4Check(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (Data.gd.baseData.day > 1)
                {
                    return;
                }
                if (Data.gd.baseData.phase != 1)
                {
                    return;
                }
                ad.mainP = sd.mainP;
                ad.targetP = 0;
                ad.power = 1f;
            }
            /// <summary>
            /// Closes the scene and moves to place 5. It shows a line while clipping layers 0 and
            /// 20 to a fixed rectangle, then plays footsteps and hides the box. Next it fades the
            /// BGM out and fades layers 0, 20 and 50 through layer 50003 over 0.75 s. Finally it
            /// swaps the place and, once loading and the fade finish, sets forwardNext.
            /// </summary>
            internal void Step5Action(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                int num5 = 0;
                List<string> list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 43, 1), '|');
                if (list7.Count == 2)
                {
                    num5 = int.Parse(list7[1]);
                }
                Data.sp.SetFadeScreen(new List<uint>
        {
            0U,
            20U
        }, 30U, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20U, -1);
                Data.sp.ShowChara(sd.mainP, num5, 2, 20U, false);
                Data.sp.WaitFade(new List<uint>
        {
            30U
        }, true, false);
                Data.sp.SetInterface(50U, sd.mainP, -1, true, true);
                Data.sp.SetText(list7[0], false, 50U, "test");
                // Clips layers 0 and 20 to the rectangle (197, 42, 759, 430) over 0.4 s while the
                // line is shown. WaitText comes after WaitClipAnim, so the clip finishes before
                // the line is waited on.
                Data.sp.SetClipAnim(new List<uint>
        {
            0U,
            20U
        }, new Vector4(197f, 42f, 759f, 430f), 0.4f, -2.5f, false, null, true);
                Data.sp.WaitClipAnim(new List<uint>
        {
            0U,
            20U
        }, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.PlaySeInScript("se_ashioto_01", 0.7f);
                Data.sp.HideInterface(50U, true);
                Data.sp.FadeBgmInScript(-1f, 0f, 1.2f, true, -1);
                Data.sp.WaitSec(0.05f, false);
                // Layer 50003 covers layers 0, 20 and 50. UnloadPlace is called only after this
                // fade is started.
                Data.sp.SetFadeScreen(new List<uint>
        {
            0U,
            20U,
            50U
        }, 50003U, 0.75f, 0, false, true, true);
                Data.sp.UnloadPlace();
                Data.sp.LoadPlace(5, true);
                // The color screen 50001 and the place-name screen 50002 are created from a queued
                // delegate, so they are built when the queue reaches this entry. Step6Action later
                // fades both keys through m_sb, so it depends on them existing. The second
                // delegate only returns true.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) =>
                {
                    Data.sp.SetColorScreen(uint.MaxValue, 50001U, -1);
                    Data.sp.SetScreen(Setting.Screen.s_PlaceName, 50002U, true, false, -1);
                    return true;
                }, delegate (float e)
                {
                    return true;
                }, false));
                Data.sp.WaitLoad();
                Data.sp.WaitFade(new List<uint>
        {
            50003U
        }, true, false);
                // forwardNext is set here at the end of the action and again in Step5End.
                Data.gd.forwardNext = true;
            }
            internal void Step5Effect(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }
            internal void Step5End(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.forwardNext = true;
            }
            /// <summary>
            /// Gates on phase 2 rather than phase 1. The actor is the index that personFromId maps
            /// from id 3, and the target is index 0.
            /// </summary>
            internal void Step5Check(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (Data.gd.baseData.day > 1)
                {
                    return;
                }
                if (Data.gd.baseData.phase != 2)
                {
                    return;
                }
                ad.mainP = Data.gd.personFromId[3];
                ad.targetP = 0;
                ad.power = 1f;
            }
            /// <summary>
            /// Reopens the scene in the new place. pos is set first because ShowChara and the first
            /// SetNormalSerifu below read Data.gd.pos as the position.
            /// </summary>
            internal void Step6Action(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.pos = 1;
                Data.sp.StopAllSeInScript();
                Data.sp.PlaySeInScript("se_jidoudoa", 1f);
                Data.sp.WaitSec(0.6f, false);
                // The BG, Chara and Interface screens are rebuilt on layers 0, 20 and 50. Then the
                // two layers left by Step5 fade to 0 over 0.3 s, and WaitFade on 50001 and 50002
                // holds the following lines until they finish.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) =>
                {
                    Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
                    Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
                    Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
                    Data.sp.m_sb[50001U].SetFade(0.3f, 0f, 0, -1f, -1, false);
                    Data.sp.m_sb[50002U].SetFade(0.3f, 0f, 0, -1f, -1, false);
                    return true;
                }, delegate (float e)
                {
                    return true;
                }, false));
                Data.sp.ShowChara(ad.mainP, 0, Data.gd.pos, 20U, false);
                Data.sp.WaitFade(new List<uint>
        {
            50001U,
            50002U
        }, true, true);
                Data.sp.WaitSec(0.35f, true);
                // Each following block fetches one entry, splits it and fills {0} with
                // ad.targetP's name where needed. It then calls SetNormalSerifu with speaker,
                // listener (-1 for none), position and the parts. Indices 1 and 2 are looked up
                // through personFromId.
                List<string> list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 45, 1), '|');
                Data.sp.PlayBgmInScript("bgm00", 0.5f, 0.4f, -1, true);
                Data.sp.SetNormalSerifu(ad.mainP, -1, Data.gd.pos, list7, false, false, false, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.HideInterface(50U, true);
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 46, 0), '|');
                string text2 = list7[0];
                util.Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
                list7[0] = text2;
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], sd.mainP, 0, list7, true, false, false, true);
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 47, 5), '|');
                Data.sp.SetNormalSerifu(sd.mainP, Data.gd.personFromId[1], 2, list7, true, false, false, true);
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 48, 5), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[2], sd.mainP, 0, list7, true, false, false, true);
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 49, 5), '|');
                Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list7, true, false, false, true);
                // The BGM volume is adjusted twice inside the exchange: up to 1 before entry 50
                // and down to 0.6 before entry 52.
                Data.sp.FadeBgmInScript(-1f, 1f, 0.8f, false, -1);
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 50, 2), '|');
                text2 = list7[0];
                util.Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
                list7[0] = text2;
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list7, true, false, false, true);
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 51, -1), '|');
                // The target speaks with position -1, unlike the other speakers, which all pass an
                // explicit position.
                Data.sp.SetNormalSerifu(ad.targetP, -1, -1, list7, true, false, true, true);
                Data.sp.FadeBgmInScript(-1f, 0.6f, 1f, false, -1);
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 52, 2), '|');
                Data.sp.SetNormalSerifu(sd.mainP, ad.mainP, 2, list7, true, false, false, true);
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 53, 2), '|');
                text2 = list7[0];
                util.Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
                list7[0] = text2;
                Data.sp.SetNormalSerifu(sd.mainP, ad.mainP, 2, list7, true, true, true, true);
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 54, 0), '|');
                text2 = list7[0];
                util.Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
                list7[0] = text2;
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], -1, 0, list7, true, false, false, true);
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 55, 1), '|');
                // The last line passes false as the first flag, unlike the lines before it, and
                // nothing waits on or hides it within this method.
                Data.sp.SetNormalSerifu(Data.gd.personFromId[2], -1, 1, list7, false, false, false, true);
            }
            internal void Step6Effect(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }
            internal void Step6End(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }
            /// <summary>
            /// Sets both actor and target to index 0. Step6Action still reads sd.mainP and
            /// personFromId for the other speakers.
            /// </summary>
            internal void Step6Check(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (Data.gd.baseData.day > 1)
                {
                    return;
                }
                if (Data.gd.baseData.phase != 2)
                {
                    return;
                }
                ad.mainP = 0;
                ad.targetP = 0;
                ad.power = 1f;
            }
            /// <summary>
            /// Opens the vote screen. It loads the "vote" texture, waits for the normal clip
            /// animation and the load, then enqueues setup of screen 40 and the blue color screen
            /// 41. Both start at alpha coefficient 0 and fade to 1 and 0.4 over 0.35 s, while the
            /// BGM drops to 0.3.
            /// </summary>
            internal void Step7Action(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.LoadTexture("vote");
                Data.sp.SetNormalClipAnim(-1);
                Data.sp.WaitClipAnim(new List<uint>
        {
            0U,
            20U
        }, true);
                Data.sp.WaitLoad();
                Data.sp.PlaySeInScript("se_square", 1f);
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) =>
                {
                    Data.sp.SetScreen(Setting.Screen.s_Vote, 40U, true, false, -1);
                    Data.sp.SetColorScreen(Data.sp.m_rs.defColor_blueScr, 41U, -1);
                    Data.sp.m_sb[40U].SetAlphaCoeff(0f);
                    Data.sp.m_sb[40U].SetFade(0.35f, 1f, 0, 0f, -1, false);
                    Data.sp.m_sb[41U].SetAlphaCoeff(0f);
                    Data.sp.m_sb[41U].SetFade(0.35f, 0.4f, 0, 0f, -1, false);
                    Data.sp.m_sm.FadeBgm(-1f, 0.3f, 0.35f, false, -1);
                    return true;
                }, delegate (float e)
                {
                    return true;
                }, false));
                // Clips layers 40 and 41 to the full display. The optional rectangle is the
                // display widened by 30000 units above and below. For example, with height 1080 it
                // spans y = -30000 with height 61080.
                Data.sp.SetClipAnim(new List<uint>
        {
            40U,
            41U
        }, new Vector4(0f, 0f, (float)Data.sp.m_rs.m_displaySize.width, (float)Data.sp.m_rs.m_displaySize.height), 0.35f, -4f, true, new Vector4?(new Vector4(0f, -30000f, (float)Data.sp.m_rs.m_displaySize.width, (float)(Data.sp.m_rs.m_displaySize.height + 60000))), false);
                List<string> list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 57, -1), '|');
                Data.sp.SetInterface(50U, 0, -1, true, true);
                Data.sp.WaitSec(0.45f, true);
                Data.sp.SetText(list7[0], false, 50U, "test");
                Data.sp.WaitText(50U, "test", true);
                // After the line, the layers underneath (0, 20 and 50) are removed. Layer 41 fades
                // to 0 over 0.25 s, with 0.4, the level it reached above, as the fourth argument,
                // and the BGM returns to 1. WaitFade on 41 ends the step.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) =>
                {
                    Data.sp.RemoveScreen(0U);
                    Data.sp.RemoveScreen(20U);
                    Data.sp.RemoveScreen(50U);
                    Data.sp.m_sb[41U].SetFade(0.25f, 0f, 0, 0.4f, -1, false);
                    Data.sp.m_sm.FadeBgm(-1f, 1f, 1f, false, -1);
                    return true;
                }, delegate (float e)
                {
                    return true;
                }, true));
                Data.sp.WaitFade(new List<uint>
        {
            41U
        }, true, false);
            }
            internal void Step7Effect(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }
            internal void Step7End(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }
            /// <summary>
            /// Has no phase check. canPlayUser is a mask with one bit at the index of id 3; for
            /// example, index 4 gives 1 &lt;&lt; 4 = 16. The actor is that index, and the target is
            /// -1 with type 0.
            /// </summary>
            internal void Step7Check(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (Data.gd.baseData.day > 1)
                {
                    return;
                }
                ad.canPlayUser = (ushort)(1 << Data.gd.personFromId[3]);
                ad.power = 1f;
                ad.mainP = Data.gd.personFromId[3];
                ad.targetP = -1;
                ad.type = 0;
            }
            /// <summary>
            /// Plays the last exchange between the actor and index 1, then fades the BGM out. It
            /// covers everything with color screen 50001 over 1.1 s. Only after that fade is waited
            /// on does it remove layers 0, 20 and 50 and unload the place.
            /// </summary>
            internal void Step8Action(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.FadeBgmInScript(-1f, 0.6f, 1f, false, -1);
                List<string> list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 59, 2), '|');
                Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list7, true, false, false, true);
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 60, 0), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], ad.mainP, 2, list7, true, false, false, true);
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 61, 2), '|');
                Data.sp.SetNormalSerifu(ad.mainP, Data.gd.personFromId[1], 1, list7, true, false, false, true);
                list7 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 62, 5), '|');
                Data.sp.SetNormalSerifu(ad.mainP, Data.gd.personFromId[1], 1, list7, false, true, false, true);
                Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
                Data.sp.WaitSec(0.4f, false);
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) =>
                {
                    Data.sp.SetColorScreen(255U, 50001U, -1);
                    Data.sp.m_sb[50001U].SetFadeIn(1.1f, 0);
                    return true;
                }, delegate (float e)
                {
                    return true;
                }, true));
                Data.sp.WaitFade(new List<uint>
        {
            50001U
        }, true, true);
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) =>
                {
                    Data.sp.RemoveScreen(0U);
                    Data.sp.RemoveScreen(20U);
                    Data.sp.RemoveScreen(50U);
                    return true;
                }, delegate (float e)
                {
                    return true;
                }, true));
                Data.sp.UnloadPlace();
                Data.gd.forwardNext = true;
            }
            /// <summary>
            /// Registers a log entry with the scenario id, action id and ad.mainP. It then sets
            /// that character's doa to doa_Shokei and stores day - 1 in shokeiList for the same
            /// index. On day 1 this stores 0. The edited local is assigned back to Data.gd.chara at
            /// the end.
            /// </summary>
            internal void Step8Effect(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 1, 255, (byte)ad.mainP);
                GameData.character chara2 = Data.gd.chara[ad.mainP];
                chara2.doa = Setting.Doa.doa_Shokei;
                Data.gd.baseData.shokeiList[ad.mainP] = (byte)(Data.gd.baseData.day - 1);
                Data.gd.chara[ad.mainP] = chara2;
            }
            /// <summary>
            /// Raises the clearKouho and recalHY flags, moves Data.gd to state 15 and asks to
            /// advance with forwardNext.
            /// </summary>
            internal void Step8End(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.clearKouho = true;
                Data.gd.recalHY = true;
                Data.gd.SetState(15);
                Data.gd.forwardNext = true;
            }
            /// <summary>
            /// Identical to Step7Check, so Step8 acts on the same index of id 3 that was shown
            /// being chosen in the vote.
            /// </summary>
            internal void Step8Check(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (Data.gd.baseData.day > 1)
                {
                    return;
                }
                ad.canPlayUser = (ushort)(1 << Data.gd.personFromId[3]);
                ad.power = 1f;
                ad.mainP = Data.gd.personFromId[3];
                ad.targetP = -1;
                ad.type = 0;
            }
        }
    }
}
