/*
 * Supplies Condition, Action, After and Finish handlers for several scripted conversation scenes
 * in phases 2 through 4, on a day no greater than 1. Each Condition method returns with ad
 * unchanged unless bit 64 of sd.flg is set, the day is at most 1 and the phase matches. When all
 * checks pass, it fills ad's speaker slots, canPlayUser and power in one step. The matching Action
 * method reads those slots back and issues its text lines, sounds, fades, texture loads and queued
 * ScriptParser.Script callbacks in a fixed order, which its waits and texture steps depend on.
 * Three Action methods play an extra opening line only when ad.mainP is still 0 on entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using setting;
using coreSystem;
using util;

namespace gnosia
{
	public partial class TutorialLoop1Scenario : ScenarioContents
	{
        sealed private partial class AlternateRouteHandlers
        {
            /// <summary>
            /// Plays a short exchange between ad.mainP, ad.targetP and personFromId[1], ending on a
            /// line whose name placeholder is filled in. It then cuts to ad.mainP alone. A queued
            /// Script that polls the text area sits between that last line and the fade and
            /// character swap, and WaitFade on 30 ends the sequence.
            /// </summary>
            internal void PhaseTwoMainAloneAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> text;
                // A 0 in ad.mainP marks first entry. Only then is ad.mainP copied from sd.mainP
                // and the opener spoken by id 0 played, so when a Condition method has already set
                // ad.mainP the opener is skipped. If sd.mainP is itself 0, the copy leaves
                // ad.mainP at 0, and the branch runs again on every entry.
                if (ad.mainP == 0)
                {
                    // Without this copy, every later line in this method would use speaker id 0
                    // for ad.mainP.
                    ad.mainP = sd.mainP;
                    text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 307, 1), '|');
                    Data.sp.SetNormalSerifu(0, ad.mainP, 2, text, true, false, true, true);
                }
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 308, 2), '|');
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 309, 4), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], ad.mainP, 0, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 310, 0), '|');
                Data.sp.SetNormalSerifu(ad.mainP, Data.gd.personFromId[1], 2, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 311, 2), '|');
                Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 312, 5), '|');
                // Util.Replace takes the string by ref, so the edited copy in value has to be
                // stored back into text[0]; without that write-back the list keeps the raw "{0}"
                // placeholder. Only the first entry is processed, so a placeholder in any later
                // entry is left unchanged.
                string value = text[0];
                Util.Replace(ref value, "{0}", Data.Chara[0].name);
                text[0] = value;
                // Unlike the lines above, this one passes false as the fifth argument. Every
                // Action method in this file passes false on its final SetNormalSerifu, and also
                // on the line right before a Script that polls the text area's nowLine.
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, text, false, false, false, true);
                // The first delegate does nothing and returns true at once. The second returns
                // false until nowLine of text area "test" on screen 50 reaches 1. Placing it
                // between the last line and the fade ties the fade and character swap to how far
                // that text has progressed.
                Data.sp.scriptQueue.Enqueue
                (
                    new ScriptParser.Script
                    (
                        delegate (float e)
                        {
                            return true;
                        },
                        delegate (float e)
                        {
                            if (Data.sp.m_sb[50].m_textAreaMap["test"].nowLine >= 1) { return true; }
                            return false;
                        },
                        false
                    )
                );
                // Screens 0 and 20 are faded together. Layer 20 is the one UnvisibleAllChara and
                // ShowChara use next, and screen 0 is the one set up as s_BG later in this file.
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0,
                    20
                }, 30, 0.25f, 0, false, false, true);
                // Clearing layer 20 first means that, once ShowChara runs, ad.mainP is the only
                // character left showing.
                Data.sp.UnvisibleAllChara(20);
                Data.sp.ShowChara(ad.mainP, 0, 2, 20, false);
                // Waits on 30, the same value passed as the second argument to the SetFadeScreen
                // call above, so the method's last step depends on that fade.
                Data.sp.WaitFade(new List<uint>
                {
                    30
                });
            }

            internal void PhaseTwoMainAloneAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }

            internal void PhaseTwoMainAloneFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }

            /// <summary>
            /// Gate for the message scene. It returns at the first failing check and leaves ad
            /// exactly as it arrived. Bit 64 of sd.flg must be set (flg 0x41 passes, 0x3F fails),
            /// the day must be at most 1 (so 0 and 1 pass), and the phase must equal 2.
            /// </summary>
            internal void PhaseTwoLeviMessageCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 64) == 0)
                {
                    return;
                }
                if (Data.gd.baseData.day > 1)
                {
                    return;
                }
                if (Data.gd.baseData.phase != 2)
                {
                    return;
                }
                // All five fields are set only after every check passes. canPlayUser 1 and power
                // 10000f are the same fixed values in every Condition method of this file.
                ad.canPlayUser = 1;
                ad.mainP = sd.mainP;
                // targetP and counterP are looked up through personFromId by ids 2 and 3. The
                // Action methods then use them as fixed conversation partners.
                ad.targetP = Data.gd.personFromId[2];
                ad.counterP = Data.gd.personFromId[3];
                ad.power = 10000f;
            }

            internal void PhaseTwoLeviMessageAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> text;
                // Same first-entry rule as PhaseTwoMainAloneAction, but the branch also fades the
                // BGM and plays "se_jin_08" before the opener. Those two steps only happen when
                // ad.mainP was still 0 on entry.
                if (ad.mainP == 0)
                {
                    ad.mainP = sd.mainP;
                    Data.sp.FadeBgmInScript(0f, 1f, 1f, false, -1);
                    Data.sp.PlaySeInScript("se_jin_08", 1f);
                    text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 314, 1), '|');
                    Data.sp.SetNormalSerifu(0, ad.mainP, 2, text, true, false, true, true);
                }
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 315, 5), '|');
                // Id -2 is the other party for the whole message exchange. It appears here as
                // listener and further down as speaker, between opening screen 35 and removing it.
                Data.sp.SetNormalSerifu(ad.mainP, -2, 2, text, true, false, false, true);
                // The first delegate opens the s_LeviMes screen under id 35 and completes at once,
                // and the second has nothing to wait for. The 35 must match the id given to
                // RemoveScreenInScript further down, or the screen is never removed.
                Data.sp.scriptQueue.Enqueue
                (
                    new ScriptParser.Script
                    (
                        delegate (float e)
                        {
                            Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35, true, false, -1);
                            return true;
                        },
                        delegate (float e)
                        {
                            return true;
                        },
                        true
                    )
                );
                // The 0.2 s pause falls between opening the message screen and the first line
                // spoken by -2.
                Data.sp.WaitSec(0.2f, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 316, 0), '|');
                // Lines spoken by -2 pass -1 as the third argument, where ad.mainP's lines in this
                // exchange pass 2.
                Data.sp.SetNormalSerifu(-2, ad.mainP, -1, text, true, false, true, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 317, 3), '|');
                Data.sp.SetNormalSerifu(ad.mainP, -2, 2, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 318, 0), '|');
                Data.sp.SetNormalSerifu(-2, ad.mainP, -1, text, true, false, true, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 319, 5), '|');
                Data.sp.SetNormalSerifu(ad.mainP, -2, 2, text, true, false, false, true);
                Data.sp.FadeBgmInScript(-1f, 0.4f, 0.8f, false, -1);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 320, 0), '|');
                Data.sp.SetNormalSerifu(ad.mainP, -2, 2, text, true, true, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 321, 0), '|');
                Data.sp.SetNormalSerifu(-2, ad.mainP, -1, text, true, false, true, true);
                Data.sp.WaitSec(0.2f, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 322, 0), '|');
                Data.sp.SetNormalSerifu(-2, ad.mainP, -1, text, true, true, true, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 323, 0), '|');
                Data.sp.SetNormalSerifu(ad.mainP, -2, 2, text, true, false, false, true);
                Data.sp.FadeBgmInScript(-1f, 1f, 3f, false, -1);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 324, 0), '|');
                Data.sp.SetNormalSerifu(-2, ad.mainP, -1, text, true, false, true, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 325, 1), '|');
                Data.sp.SetNormalSerifu(ad.mainP, -2, 2, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 326, 2), '|');
                // After the message exchange, ad.counterP answers ad.mainP while the s_LeviMes
                // screen is still up. The screen is removed only after ad.mainP's reply.
                Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 1, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 327, 0), '|');
                Data.sp.SetNormalSerifu(ad.mainP, ad.counterP, 2, text, true, false, false, true);
                // Removes screen 35, opened by the queued delegate. This step must stay after the
                // last line by -2 so that the whole exchange plays on the message screen.
                Data.sp.RemoveScreenInScript(35);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 328, 0), '|');
                // personFromId[1] closes the scene with no listener (-1) and false as the fifth
                // argument, as on the last line of each Action here.
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], -1, 0, text, false, false, false, true);
            }

            internal void PhaseTwoLeviMessageAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }

            /// <summary>
            /// Only the clip reset runs here. Within this file, the SetClipAnim call it undoes is
            /// made in PhaseThreeEventPicturesAction, not in this scene's Action.
            /// </summary>
            internal void PhaseTwoLeviMessageFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Same three checks and same ad values as PhaseTwoLeviMessageCondition; only the
            /// required phase (3) differs.
            /// </summary>
            internal void PhaseThreeEventPicturesCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 64) == 0)
                {
                    return;
                }
                if (Data.gd.baseData.day > 1)
                {
                    return;
                }
                if (Data.gd.baseData.phase != 3)
                {
                    return;
                }
                ad.canPlayUser = 1;
                ad.mainP = sd.mainP;
                ad.targetP = Data.gd.personFromId[2];
                ad.counterP = Data.gd.personFromId[3];
                ad.power = 10000f;
            }

            /// <summary>
            /// Runs a picture sequence. Two event textures are loaded, shown on screens 10 and 0 in
            /// turn, faded across and then unloaded. The BG and character screens then return, and
            /// a long group conversation follows with two waits gated on the text.
            /// </summary>
            internal void PhaseThreeEventPicturesAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Copies sd.mainP unconditionally and has no separate opener, so this scene plays
                // the same way whether or not ad.mainP was already set.
                ad.mainP = sd.mainP;
                Data.sp.FadeBgmInScript(-1f, 0.55f, 1f, false, -1);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0,
                    20
                }, 30, 0.6f, 0, true, true, true);
                Data.sp.WaitSec(0.2f, true);
                List<string> text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 330, -1), '|');
                Data.sp.SetNormalSerifu(0, -1, 2, text, true, true, true, true);
                Data.sp.WaitSec(0.2f, true);
                Data.sp.PlaySeInScript("se_jidoudoa", 1f);
                // The load is requested before the 0.4 s wait, so loading overlaps the pause.
                // WaitLoad then blocks until it completes.
                Data.sp.LoadTexture("ivep00_04_03");
                Data.sp.WaitSec(0.4f, true);
                // The texture must be loaded before the queued delegate below calls SetTexture
                // with "ivep00_04_03".
                Data.sp.WaitLoad();
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 331, 0), '|');
                Data.sp.SetNormalSerifu(ad.mainP, -1, 2, text, true, true, true, true);
                Data.sp.FadeBgmInScript(-1f, 0.3f, 0.5f, false, -1);
                // Builds screen 10 as s_none, puts "ivep00_04_03" on sprite key 0U, makes it
                // visible, and fills colour screen 30 at 255. The SetFadeScreen call on list {30}
                // that follows works on that colour screen.
                Data.sp.scriptQueue.Enqueue
                (
                    new ScriptParser.Script
                    (
                        delegate (float e)
                        {
                            Data.sp.SetScreen(Setting.Screen.s_none, 10, false, false, -1);
                            Data.sp.m_sb[10].SetTexture(0, Data.sp.m_sb[10].gameObject.transform, 0U, "ivep00_04_03", null, null);
                            // The sprite is read from m_spriteMap under the same 0U key just given
                            // to SetTexture, so this call must follow SetTexture.
                            Data.sp.m_sb[10].m_spriteMap[0U].SetVisible(true);
                            Data.sp.SetColorScreen(byte.MaxValue, 30, -1);
                            return true;
                        },
                        delegate (float e)
                        {
                            return true;
                        },
                        true
                    )
                );
                Data.sp.SetFadeScreen(new List<uint>
                {
                    30
                }, 31, 0.4f, 2, true, true, true);
                // The second picture loads during the 2 s hold on the first; WaitLoad again guards
                // the SetTexture that uses it.
                Data.sp.LoadTexture("ivep00_04_04");
                Data.sp.WaitSec(2f, true);
                Data.sp.WaitLoad();
                Data.sp.scriptQueue.Enqueue
                (
                    new ScriptParser.Script
                    (
                        delegate (float e)
                        {
                            // Same build as the delegate above, but on screen 0 with
                            // "ivep00_04_04", so the second picture sits under screen 10 before
                            // the fade below.
                            Data.sp.SetScreen(Setting.Screen.s_none, 0, false, false, -1);
                            Data.sp.m_sb[0].SetTexture(0, Data.sp.m_sb[0].gameObject.transform, 0U, "ivep00_04_04", null, null);
                            Data.sp.m_sb[0].m_spriteMap[0U].SetVisible(true);
                            return true;
                        },
                        delegate (float e)
                        {
                            return true;
                        },
                        true
                    )
                );
                // Fades list {10}, the screen holding the first picture, which uncovers the second
                // picture on screen 0.
                Data.sp.SetFadeScreen(new List<uint>
                {
                    10
                }, 11, 0.6f, 0, true, true, true);
                // Screen 10 shows "ivep00_04_03", so it is unloaded only after that screen has
                // been handed to the fade above.
                Data.sp.UnloadTexture("ivep00_04_03");
                Data.sp.WaitSec(0.3f, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 332, -1), '|');
                Data.sp.SetNormalSerifu(0, -1, 1, text, true, true, true, true);
                Data.sp.FadeBgmInScript(-1f, 1f, 6f, false, -1);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0
                }, 30, 0.25f, 2, false, true, true);
                // "ivep00_04_04" on screen 0 is released only after screen 0 has been handed to
                // the fade above. WaitFade on 30 then ends the picture part.
                Data.sp.UnloadTexture("ivep00_04_04");
                Data.sp.WaitFade(new List<uint>
                {
                    30
                });
                // Restores the regular layout: s_BG on screen 0, s_Chara on layer 20, and colour
                // screen 30 at 255, ready for the fade on list {30} below.
                Data.sp.scriptQueue.Enqueue
                (
                    new ScriptParser.Script
                    (
                        delegate (float e)
                        {
                            Data.sp.SetScreen(Setting.Screen.s_BG, 0, true, false, -1);
                            Data.sp.SetScreen(Setting.Screen.s_Chara, 20, true, false, -1);
                            Data.sp.SetColorScreen(byte.MaxValue, 30, -1);
                            return true;
                        },
                        delegate (float e)
                        {
                            return true;
                        },
                        false
                    )
                );
                // personFromId[1] is placed on layer 20, rebuilt just above, before the clip and
                // fade bring the scene back in.
                Data.sp.ShowChara(Data.gd.personFromId[1], 0, 0, 20, false);
                // The clip animation covers screens 0 and 20 with the rectangle 0, 80, 480, 270.
                // PhaseTwoLeviMessageFinish and PhaseThreeShortExchangeFinish reset it with
                // SetNormalClipAnim(-1).
                Data.sp.SetClipAnim(new List<uint>
                {
                    0,
                    20
                }, new Vector4(0f, 80f, 480f, 270f), 0f, 1f, true, null, true);
                Data.sp.SetFadeScreen(new List<uint>
                {
                    30
                }, 31, 0.25f, 2, true, true, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 333, 0), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], -1, 0, text, true, true, true, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 334, 0), '|');
                Data.sp.SetNormalSerifu(ad.mainP, Data.gd.personFromId[1], 2, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 335, 2), '|');
                Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 336, 3), '|');
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 337, 4), '|');
                // ad.counterP's line passes false and is followed by a gate on nowLine >= 2. The
                // gate is one line later than the >= 1 gates elsewhere in this file, so the swap
                // to ad.counterP alone comes after its second line starts.
                Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 0, text, false, false, false, true);
                Data.sp.scriptQueue.Enqueue
                (
                    new ScriptParser.Script
                    (
                        delegate (float e)
                        {
                            return true;
                        },
                        delegate (float e)
                        {
                            if (Data.sp.m_sb[50].m_textAreaMap["test"].nowLine >= 2) { return true; }
                            return false;
                        },
                        false
                    )
                );
                Data.sp.SetFadeScreen(new List<uint>
                {
                    0,
                    20
                }, 30, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20);
                Data.sp.ShowChara(ad.counterP, 0, 0, 20, false);
                Data.sp.WaitFade(new List<uint>
                {
                    30
                });
                // Waits for text area "test" on screen 50, the area the gate polled, to finish,
                // then hides interface 50 before the dialogue resumes.
                Data.sp.WaitText(50U, "test");
                Data.sp.HideInterface(50, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 338, 0), '|');
                Data.sp.SetNormalSerifu(ad.mainP, ad.counterP, 2, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 339, 5), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], ad.mainP, 0, text, true, false, false, true);
                Data.sp.FadeBgmInScript(-1f, 0f, 2f, false, -1);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 340, 5), '|');
                Data.sp.SetNormalSerifu(ad.mainP, Data.gd.personFromId[1], 2, text, false, false, false, true);
                // Gate on nowLine >= 1 placed right after the line that passes false. The
                // "se_jin_11" sound queued next is therefore tied to that text reaching its first
                // line.
                Data.sp.scriptQueue.Enqueue
                (
                    new ScriptParser.Script
                    (
                        delegate (float e)
                        {
                            return true;
                        },
                        delegate (float e)
                        {
                            if (Data.sp.m_sb[50].m_textAreaMap["test"].nowLine >= 1) { return true; }
                            return false;
                        },
                        false
                    )
                );
                Data.sp.PlaySeInScript("se_jin_11", 1f);
                // Same WaitText then HideInterface pairing as before, so the conversation resumes
                // only after the gated text has finished.
                Data.sp.WaitText(50U, "test");
                Data.sp.HideInterface(50, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 341, 4), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], ad.mainP, 0, text, true, false, false, true);
                Data.sp.FadeBgmInScript(-1f, 1f, 4f, false, -1);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 342, 0), '|');
                Data.sp.SetNormalSerifu(ad.mainP, Data.gd.personFromId[1], 2, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 343, 5), '|');
                // ad.targetP speaks twice in a row with no listener. The second line differs only
                // in passing true as the sixth argument.
                Data.sp.SetNormalSerifu(ad.targetP, -1, 1, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 344, 2), '|');
                Data.sp.SetNormalSerifu(ad.targetP, -1, 1, text, true, true, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 345, 0), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], ad.targetP, 0, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 346, 1), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], ad.targetP, 0, text, true, true, false, true);
                // The sound and a BGM fade sit between personFromId[1]'s lines and ad.targetP's
                // reply.
                Data.sp.PlaySeInScript("se_se_03", 1f);
                Data.sp.FadeBgmInScript(-1f, 1f, 2f, false, -1);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 347, 4), '|');
                Data.sp.SetNormalSerifu(ad.targetP, Data.gd.personFromId[1], 1, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 348, 6), '|');
                Data.sp.SetNormalSerifu(ad.counterP, Data.gd.personFromId[1], 0, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 349, 1), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], ad.counterP, 1, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 350, 5), '|');
                Data.sp.SetNormalSerifu(ad.counterP, Data.gd.personFromId[1], 0, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 351, 0), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], -1, 1, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 352, 1), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], ad.mainP, 1, text, true, true, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 353, 6), '|');
                Data.sp.SetNormalSerifu(ad.mainP, Data.gd.personFromId[1], 2, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 354, 5), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], -1, 1, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 355, 0), '|');
                // ad.counterP ends the scene with no listener and false as the fifth argument.
                Data.sp.SetNormalSerifu(ad.counterP, -1, 0, text, false, false, false, true);
            }

            internal void PhaseThreeEventPicturesAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }

            internal void PhaseThreeEventPicturesFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }

            /// <summary>
            /// This gate matches PhaseThreeEventPicturesCondition exactly, including phase 3. The
            /// same conditions therefore select either scene.
            /// </summary>
            internal void PhaseThreeShortExchangeCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 64) == 0)
                {
                    return;
                }
                if (Data.gd.baseData.day > 1)
                {
                    return;
                }
                if (Data.gd.baseData.phase != 3)
                {
                    return;
                }
                ad.canPlayUser = 1;
                ad.mainP = sd.mainP;
                ad.targetP = Data.gd.personFromId[2];
                ad.counterP = Data.gd.personFromId[3];
                ad.power = 10000f;
            }

            /// <summary>
            /// Same first-entry rule as PhaseTwoMainAloneAction. The opening line here has no
            /// listener (-1), unlike PhaseTwoMainAloneAction's.
            /// </summary>
            internal void PhaseThreeShortExchangeAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                List<string> text;
                if (ad.mainP == 0)
                {
                    ad.mainP = sd.mainP;
                    text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 357, 1), '|');
                    Data.sp.SetNormalSerifu(0, -1, 2, text, true, false, true, true);
                }
                // The exchange is two lines between ad.mainP and personFromId[1], with the second
                // passing false as the closing line.
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 358, 1), '|');
                Data.sp.SetNormalSerifu(ad.mainP, Data.gd.personFromId[1], 2, text, true, false, false, true);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 359, 1), '|');
                Data.sp.SetNormalSerifu(Data.gd.personFromId[1], ad.mainP, 1, text, false, false, false, true);
            }

            internal void PhaseThreeShortExchangeAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }

            internal void PhaseThreeShortExchangeFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Same checks and same ad values as the other gates here, with phase required to equal
            /// 4.
            /// </summary>
            internal void PhaseFourTargetExchangeCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 64) == 0)
                {
                    return;
                }
                if (Data.gd.baseData.day > 1)
                {
                    return;
                }
                if (Data.gd.baseData.phase != 4)
                {
                    return;
                }
                ad.canPlayUser = 1;
                ad.mainP = sd.mainP;
                ad.targetP = Data.gd.personFromId[2];
                ad.counterP = Data.gd.personFromId[3];
                ad.power = 10000f;
            }

            /// <summary>
            /// Copies sd.mainP unconditionally and has no opener. ad.targetP speaks first, and a
            /// BGM fade falls between the two lines.
            /// </summary>
            internal void PhaseFourTargetExchangeAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                ad.mainP = sd.mainP;
                List<string> text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 361, 0), '|');
                Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 0, text, true, false, false, true);
                Data.sp.FadeBgmInScript(-1f, 0.4f, 2.5f, false, -1);
                text = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 362, 0), '|');
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, text, false, false, false, true);
            }

            internal void PhaseFourTargetExchangeAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }

            internal void PhaseFourTargetExchangeFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }

            /// <summary>
            /// This gate matches PhaseFourTargetExchangeCondition exactly, including phase 4.
            /// </summary>
            internal void MeetingEndCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if ((sd.flg & 64) == 0)
                {
                    return;
                }
                if (Data.gd.baseData.day > 1)
                {
                    return;
                }
                if (Data.gd.baseData.phase != 4)
                {
                    return;
                }
                ad.canPlayUser = 1;
                ad.mainP = sd.mainP;
                ad.targetP = Data.gd.personFromId[2];
                ad.counterP = Data.gd.personFromId[3];
                ad.power = 10000f;
            }
        }
	}
}
