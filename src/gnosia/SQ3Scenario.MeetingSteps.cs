/*
 * Runs the stages of one meeting event and its follow-up. Check methods read bits in sd.flg,
 * Data.gd.actionFlg and character places, and fill ad (canPlayUser, targetP, mainP, power) only
 * when every test passes; the mutually exclusive bit tests decide whether the leave branch or the
 * bond branch can claim a state. Scene methods build a timeline on Data.sp: Script delegates are
 * placed on scriptQueue between the other calls, so the screen setup inside them happens at that
 * point in the sequence. Textures pass from one scene to the next: a texture loaded in one method
 * is often released in a later one, so their relative order matters. Finish and set-state methods
 * register memory events, change friendship and love, set flag bits and switch the game state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using coreSystem;
using setting;
using util;
using static coreSystem.ScriptParser;
using gnosia;
using UnityEngine.UI;
using TMPro;

namespace gnosia
{ // begin namespace gnosia
  public partial class SQ3Scenario : ScenarioContents
  { // begin class SQ3Scenario
    private sealed partial class MeetingSteps
    {
      /// <summary>
      /// Single shared instance. No method here reads or writes instance fields, so all state comes
      /// through sd, ad and the static Data members.
      /// </summary>
      public static readonly SQ3Scenario.MeetingSteps Instance = new SQ3Scenario.MeetingSteps();

      /// <summary>
      /// Opening scene. Each cutscene image is loaded with LoadTexture and WaitLoad while the
      /// previous line of dialogue is on screen, and is bound to a screen only later inside a
      /// queued Script. It ends with ivep02_02_2 on screen 9 and se_fuku_05 loaded; neither is
      /// released here, and MeetingReplyScene, MeetingLeaveScene or MeetingBondScene release them
      /// later.
      /// </summary>
      internal void MeetingScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
        Data.sp.WaitSec(0.45f, true);
        Data.sp.PlaySeInScript("se_jidoudoa", 1f);
        // Screens 0, 20 and 50 take the background, character and interface roles that ShowChara,
        // SetClipAnim and the serifu calls below use.
        Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
        {
          Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
          Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
          Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
          return true;
        }, (Script._EndFunc) delegate
        {
          return true;
        }, true));
        Data.sp.ShowChara(ad.mainP, 0, 1, 20u, false);
        // The clip rectangle is 720 by 405, a 16:9 shape (720 / 405 = 1.78). The same ratio
        // appears at 480 by 270 and at 600 by 337.5 in the later scenes.
        Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(120f, 40f, 720f, 405f), 0f, 1f, true, null, true);
        Data.sp.SetFadeScreen(new List<uint> { 50001u, 50002u }, 50003u, 0.3f, 0, true, true, true);
        Data.sp.WaitSec(0.4f, true);
        // The text comes back as one string with '|' between the parts. The split array is handed
        // whole to SetNormalSerifu.
        var array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 59, 1), '|');
        string text = array[0];
        array[0] = text;
        Data.sp.SetNormalSerifu(ad.mainP, 0, 1, array, false, true, true, true);
        Data.sp.PlayBgmInScript("bgm03", 0f, 0.95f, -1, true);
        Data.sp.WaitText(50u, "test", true);
        Data.sp.HideInterface(50u, true);
        array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 60, 1), '|');
        Data.sp.SetNormalSerifu(ad.mainP, 0, 1, array, false, true, false, true);
        // The image is loaded while text 60 is waiting for input, so WaitLoad adds no delay when
        // loading finishes first. The texture must be loaded before the queued Script at 58 binds
        // it to screen 10.
        Data.sp.LoadTexture("ivep02_02_0");
        Data.sp.WaitLoad();
        Data.sp.WaitText(50u, "test", true);
        Data.sp.HideInterface(50u, true);
        Data.sp.FadeBgmInScript(0f, 0.5f, 1.6f, false, -1);
        Data.sp.PlaySeInScript("se_ashioto_03", 0.8f);
        // Screens 0 and 20 fade out into screen 30, and WaitFade holds the sequence until that
        // fade ends. The Script that rebuilds screen 10 only runs after this.
        Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.4f, 0, false, true, true);
        Data.sp.WaitFade(new List<uint> { 30u }, true, true);
        Data.sp.WaitSec(0.4f, true);
        Data.sp.StopAllSeInScript();
        Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
        {
          Data.sp.SetScreen(Setting.Screen.s_none, 10u, false, false, -1);
          // Sprite slot 0 on screen 10 gets the base image. Slot 10 is used further down for
          // overlays that sit on top of it.
          Data.sp.m_sb[10u].SetTexture(0, Data.sp.m_sb[10u].gameObject.transform, 0u, "ivep02_02_0", null, null);
          Data.sp.m_sb[10u].m_spriteMap[0u].SetVisible(true);
          Data.sp.SetColorScreen(byte.MaxValue, 40u, -1);
          return true;
        }, (Script._EndFunc) delegate
        {
          return true;
        }, true));
        Data.sp.SetFadeScreen(new List<uint> { 40u }, 41u, 0.4f, 0, true, true, true);
        Data.sp.WaitSec(0.2f, true);
        array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 61, 1), '|');
        Data.sp.SetNormalSerifu(ad.mainP, 0, 1, array, false, true, true, false);
        Data.sp.LoadTexture("ivep02_02_0_1");
        Data.sp.WaitLoad();
        Data.sp.WaitText(50u, "test", true);
        Data.sp.HideInterface(50u, true);
        Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
        {
          Data.sp.SetScreen(Setting.Screen.s_none, 9u, false, false, -1);
          Data.sp.m_sb[9u].SetTexture(0, Data.sp.m_sb[9u].gameObject.transform, 0u, "ivep02_02_0", null, null);
          Data.sp.m_sb[9u].m_spriteMap[0u].SetVisible(true);
          // Screen 9 combines the base image in slot 0 with ivep02_02_0_1 in slot 10, shifted
          // 165.75 to the right. Screen 10 still shows the base alone, so the fade at 89 moves
          // from the plain picture to the combined one.
          Data.sp.m_sb[9u].SetTexture(0, Data.sp.m_sb[9u].gameObject.transform, 10u, "ivep02_02_0_1", new Vector2(165.75f, 0f), null);
          Data.sp.m_sb[9u].m_spriteMap[10u].SetVisible(true);
          return true;
        }, (Script._EndFunc) delegate
        {
          return true;
        }, true));
        Data.sp.SetFadeScreen(new List<uint> { 10u }, 11u, 0.4f, 0, false, true, true);
        Data.sp.WaitFade(new List<uint> { 11u }, true, true);
        array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 62, 1), '|');
        text = array[0];
        // Only the first part of the split text gets the {0} replacement. The name comes from
        // Data.Chara, looked up by the id of gd.chara[0]; any "{0}" in later parts is left as it
        // is.
        Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
        array[0] = text;
        Data.sp.SetNormalSerifu(ad.mainP, 0, 1, array, true, true, true, false);
        Data.sp.WaitSec(0.4f, true);
        // The fade of screen 9 starts first. The two old textures are then unloaded and the next
        // one is loaded while the fade runs, with WaitLoad followed by WaitFade, so loading
        // overlaps the transition.
        Data.sp.SetFadeScreen(new List<uint> { 9u }, 11u, 0.2f, 0, false, true, true);
        Data.sp.UnloadTexture("ivep02_02_0");
        Data.sp.UnloadTexture("ivep02_02_0_1");
        // This image goes onto screen 10 at 109, and screen 10 is faded out at 141 before it is
        // unloaded at 142.
        Data.sp.LoadTexture("ivep02_02_1");
        Data.sp.WaitLoad();
        Data.sp.WaitFade(new List<uint> { 11u }, true, true);
        Data.sp.PlaySeInScript("se_fuku_02", 0.7f);
        Data.sp.WaitSec(0.4f, true);
        Data.sp.FadeBgmInScript(-1f, 0.95f, 1.4f, false, -1);
        Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
        {
          Data.sp.SetScreen(Setting.Screen.s_none, 10u, false, false, -1);
          Data.sp.m_sb[10u].SetTexture(0, Data.sp.m_sb[10u].gameObject.transform, 0u, "ivep02_02_1", null, null);
          Data.sp.m_sb[10u].m_spriteMap[0u].SetVisible(true);
          Data.sp.SetColorScreen(byte.MaxValue, 40u, -1);
          return true;
        }, (Script._EndFunc) delegate
        {
          return true;
        }, true));
        Data.sp.SetFadeScreen(new List<uint> { 40u }, 41u, 0.6f, 0, true, true, true);
        Data.sp.WaitSec(0.4f, true);
        array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 63, 1), '|');
        Data.sp.SetNormalSerifu(ad.mainP, 0, 1, array, false, true, true, false);
        Data.sp.LoadTexture("ivep02_02_2");
        Data.sp.WaitLoad();
        Data.sp.WaitText(50u, "test", true);
        Data.sp.HideInterface(50u, true);
        array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 64, 1), '|');
        text = array[0];
        Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
        array[0] = text;
        Data.sp.SetNormalSerifu(ad.mainP, 0, 1, array, true, true, true, false);
        Data.sp.WaitSec(0.4f, true);
        Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
        {
          Data.sp.SetScreen(Setting.Screen.s_none, 9u, false, false, -1);
          Data.sp.m_sb[9u].SetTexture(0, Data.sp.m_sb[9u].gameObject.transform, 0u, "ivep02_02_2", null, null);
          Data.sp.m_sb[9u].m_spriteMap[0u].SetVisible(true);
          return true;
        }, (Script._EndFunc) delegate
        {
          return true;
        }, true));
        Data.sp.SetFadeScreen(new List<uint> { 10u }, 11u, 0.6f, 0, false, true, true);
        Data.sp.UnloadTexture("ivep02_02_1");
        // se_fuku_05 is loaded here but is not played in this method. MeetingLeaveScene plays it
        // at 281, and both MeetingLeaveScene and MeetingBondScene unload it.
        Data.sp.LoadSound("se_fuku_05");
        Data.sp.WaitLoad();
        Data.sp.WaitFade(new List<uint> { 11u }, true, true);
        Data.sp.WaitSec(0.2f, true);
        array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 66, 1), '|');
        text = array[0];
        Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
        array[0] = text;
        Data.sp.SetNormalSerifu(ad.mainP, 0, 1, array, false, true, true, false);
      }

      /// <summary>
      /// Registers four memory entries, all with first argument 26, the same value used by
      /// MeetingReplyFinish and MeetingBondFinish. Only the second call passes true.
      /// </summary>
      internal void MeetingRegisterMemories(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
        Data.gd.RegMemEvent(26, 0, 0, false);
        Data.gd.RegMemEvent(26, 0, 1, true);
        Data.gd.RegMemEvent(26, 1, 0, false);
        Data.gd.RegMemEvent(26, 2, 0, false);
      }

      /// <summary>
      /// Leaves sd and ad unchanged.
      /// </summary>
      internal void MeetingNone(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
      }

      internal void MeetingReplyCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
        // The start checks need both bits 32768 and 4096 in sd.flg. MeetingLeaveCheck and
        // MeetingBondCheck need the same pair, so the three branches share one opening state.
        if ((sd.flg & 32768) == 0)
        {
          return;
        }
        if ((sd.flg & 4096) == 0)
        {
          return;
        }
        // When the main character's place differs from baseData.place, ad is left as it came in.
        // Unlike the leave and bond checks, this fills targetP rather than mainP and sets power to
        // 0; MeetingReplyScene then works from ad.targetP.
        if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
        {
          ad.canPlayUser = 1;
          ad.targetP = sd.mainP;
          ad.power = 0f;
          return;
        }
      }

      /// <summary>
      /// Continues from the screen 9 that MeetingScene left showing ivep02_02_2. It releases that
      /// texture and leaves ivep02_02_3 and ivep02_02_3_1 loaded, which MeetingLeaveScene or
      /// MeetingBondScene later unload.
      /// </summary>
      internal void MeetingReplyScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
        Data.sp.FadeBgmInScript(-1f, 0f, 1.8f, true, -1);
        Data.sp.WaitSec(0.2f, true);
        var array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 68, 1), '|');
        // The first two arguments here are 0 and ad.targetP. The call at 215 passes them in the
        // reverse order.
        Data.sp.SetNormalSerifu(0, ad.targetP, 1, array, false, true, true, true);
        Data.sp.LoadTexture("ivep02_02_3");
        Data.sp.WaitLoad();
        Data.sp.WaitText(50u, "test", true);
        Data.sp.HideInterface(50u, true);
        Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
        {
          Data.sp.SetScreen(Setting.Screen.s_none, 8u, false, false, -1);
          Data.sp.m_sb[8u].SetTexture(0, Data.sp.m_sb[8u].gameObject.transform, 0u, "ivep02_02_3", null, null);
          Data.sp.m_sb[8u].m_spriteMap[0u].SetVisible(true);
          return true;
        }, (Script._EndFunc) delegate
        {
          return true;
        }, true));
        // Screen 9 still holds ivep02_02_2, set at 134. It fades toward screen 11 while the Script
        // just queued has already put ivep02_02_3 on screen 8.
        Data.sp.SetFadeScreen(new List<uint> { 9u }, 11u, 0.25f, 0, false, true, true);
        Data.sp.UnloadTexture("ivep02_02_2");
        Data.sp.WaitFade(new List<uint> { 11u }, true, true);
        Data.sp.WaitSec(0.4f, true);
        array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 69, 1), '|');
        string text = array[0];
        Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
        array[0] = text;
        Data.sp.SetNormalSerifu(ad.targetP, 0, 1, array, false, true, true, false);
        Data.sp.LoadTexture("ivep02_02_3_1");
        Data.sp.WaitLoad();
        Data.sp.WaitText(50u, "test", true);
        Data.sp.HideInterface(50u, true);
        // Screen 8 is copied to screen 10 before screen 9 is rebuilt with the overlay. The fade at
        // 233 can then start from the current picture while screen 9 gets the new composition.
        Data.sp.SetCopyScreen(new List<uint> { 8u }, 10u, true);
        Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
        {
          Data.sp.SetScreen(Setting.Screen.s_none, 9u, false, false, -1);
          Data.sp.m_sb[9u].SetTexture(0, Data.sp.m_sb[9u].gameObject.transform, 0u, "ivep02_02_3", null, null);
          Data.sp.m_sb[9u].m_spriteMap[0u].SetVisible(true);
          // This overlay sits at offset (455.25, 54.75) in slot 10, over the base image in slot 0
          // of the same screen.
          Data.sp.m_sb[9u].SetTexture(0, Data.sp.m_sb[9u].gameObject.transform, 10u, "ivep02_02_3_1", new Vector2(455.25f, 54.75f), null);
          Data.sp.m_sb[9u].m_spriteMap[10u].SetVisible(true);
          return true;
        }, (Script._EndFunc) delegate
        {
          return true;
        }, true));
        Data.sp.SetFadeScreen(new List<uint> { 10u }, 11u, 0.25f, 0, false, true, true);
        // The clip animation on screen 9 runs while text 70 is shown. WaitClipAnim and then
        // WaitFade make the method end only after both the clip animation and the fade started at
        // 233 have finished.
        Data.sp.SetClipAnim(new List<uint> { 9u }, new Vector4(287f, 26f, 480f, 270f), 0.8f, -2.5f, false, null, true);
        Data.sp.WaitSec(0.4f, true);
        array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 70, 1), '|');
        Data.sp.SetNormalSerifu(ad.targetP, -1, 1, array, false, true, true, false);
        Data.sp.WaitClipAnim(new List<uint> { 9u }, true);
        Data.sp.WaitFade(new List<uint> { 11u }, true, true);
      }

      /// <summary>
      /// Adds 0.5 through ChangeFriend for ad.targetP, the character that MeetingReplyCheck chose.
      /// The bond ending adds 1 for ad.mainP.
      /// </summary>
      internal void MeetingReplyFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
        Data.gd.RegMemEvent(26, 3, 0, false);
        Data.gd.RegMemEvent(26, 3, 1, true);
        Data.gd.ChangeFriend(ad.targetP, 0, 0.5f, false);
      }

      internal void MeetingReplyNone(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
      }

      internal void MeetingLeaveCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
        if ((sd.flg & 32768) == 0)
        {
          return;
        }
        if ((sd.flg & 4096) == 0)
        {
          return;
        }
        // Bit 128 together with actionFlg 8192 marks the other route. MeetingLeaveCheck declines it
        // and MeetingBondCheck accepts it, so at most one of the two can claim a given state.
        if ((sd.flg & 128) > 0 && (Data.gd.actionFlg & 8192UL) > 0uL)
        {
          return;
        }
        // When this test passes it fills ad exactly as MeetingBondCheck does (mainP and power 1).
        // Only the bit-128 and actionFlg test above separates the two branches.
        if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
        {
          ad.mainP = sd.mainP;
          ad.power = 1f;
          return;
        }
      }

      /// <summary>
      /// Scene for the leave branch. It hides screen 9, brings back the background and character
      /// screens, plays the closing lines, then fades everything to screen 40002 and unloads the
      /// place.
      /// </summary>
      internal void MeetingLeaveScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
        Data.sp.WaitSec(0.4f, true);
        Data.sp.StopBgmInScript(-1, false);
        Data.sp.PlaySeInScript("se_fuku_05", 0.6f);
        Data.sp.SetFadeScreen(new List<uint> { 9u }, 30u, 0.2f, 0, false, true, true);
        // Chooses which cutscene textures to release. With actionFlg bit 8192 clear it releases
        // ivep02_02_2, loaded by MeetingScene; with the bit set it releases the two textures
        // loaded by MeetingReplyScene.
        if ((Data.gd.actionFlg & 8192UL) == 0uL)
        {
          Data.sp.UnloadTexture("ivep02_02_2");
        }
        else
        {
          Data.sp.UnloadTexture("ivep02_02_3");
          Data.sp.UnloadTexture("ivep02_02_3_1");
        }
        Data.sp.WaitFade(new List<uint> { 30u }, true, true);
        Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
        {
          Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
          Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
          Data.sp.SetColorScreen(byte.MaxValue, 30u, -1);
          return true;
        }, (Script._EndFunc) delegate
        {
          return true;
        }, true));
        // The character is shown with 6 as the second argument, where MeetingScene passed 0. The
        // clip rectangle that follows is 600 by 337.5.
        Data.sp.ShowChara(ad.mainP, 6, 1, 20u, false);
        Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(180f, 60f, 600f, 337.5f), 0f, 1f, true, null, true);
        Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.4f, 0, true, true, true);
        Data.sp.StopAllSeInScript();
        // Releases the sound loaded at 143, after StopAllSeInScript has stopped any playing
        // effects.
        Data.sp.UnloadSound("se_fuku_05");
        var array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 72, 1), '|');
        Data.sp.SetNormalSerifu(ad.mainP, 0, 1, array, false, true, true, true);
        Data.sp.PlayBgmInScript("bgm05", 0f, 1f, -1, true);
        Data.sp.WaitText(50u, "test", true);
        Data.sp.HideInterface(50u, true);
        // The last argument is 0 here, where every other lookup in this method passes 1.
        array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 73, 0), '|');
        Data.sp.SetNormalSerifu(ad.mainP, 0, 1, array, true, true, false, true);
        Data.sp.WaitSec(0.05f, false);
        Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
        // Screens 0, 20 and 50 fade together into 40002 over 1 second. UnloadPlace is called while
        // that fade runs, and WaitFade then waits for it to finish.
        Data.sp.SetFadeScreen(new List<uint> { 0u, 20u, 50u }, 40002u, 1f, 0, false, true, true);
        Data.sp.UnloadPlace();
        Data.sp.WaitFade(new List<uint> { 40002u }, true, true);
        Data.sp.WaitSec(0.2f, true);
        // Set as the last step of the scene sequence, after the final wait.
        Data.gd.forwardNext = true;
      }

      internal void MeetingLeaveSetFlag(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
        // Sets bit 8192 on this scenario's flags, the same bit that MeetingBondFinish sets after
        // the main ending.
        sd.flg |= 8192;
      }

      /// <summary>
      /// Sets forwardNext and then moves to state 21. MeetingBondSetState does the same for the
      /// bond branch, so both endings go to the same state.
      /// </summary>
      internal void MeetingLeaveSetState(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
        Data.gd.forwardNext = true;
        Data.gd.SetState(21);
      }

      internal void MeetingBondCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
        if ((sd.flg & 32768) == 0)
        {
          return;
        }
        if ((sd.flg & 4096) == 0)
        {
          return;
        }
        // This is the exact opposite of MeetingLeaveCheck on the same two bits.
        if ((sd.flg & 128) == 0 || (Data.gd.actionFlg & 8192UL) == 0uL)
        {
          return;
        }
        if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
        {
          // Only reached with sd.flg bit 128 and actionFlg bit 8192 both set, the combination that
          // MeetingLeaveCheck rejects.
          ad.mainP = sd.mainP;
          ad.power = 1f;
          return;
        }
      }

      /// <summary>
      /// Scene for the bond branch. It starts by fading out the screen 9 that MeetingReplyScene
      /// built and releasing that scene's two textures, then steps through ivep02_02_4, its overlay
      /// and ivep02_02_5 on screens 9, 8 and 7 before the final fade.
      /// </summary>
      internal void MeetingBondScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
        Data.sp.SetFadeScreen(new List<uint> { 9u }, 30u, 0.4f, 0, false, true, true);
        Data.sp.UnloadTexture("ivep02_02_3");
        Data.sp.UnloadTexture("ivep02_02_3_1");
        Data.sp.LoadTexture("ivep02_02_4");
        Data.sp.WaitLoad();
        Data.sp.WaitFade(new List<uint> { 30u }, true, true);
        Data.sp.WaitSec(0.4f, true);
        Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
        {
          Data.sp.SetScreen(Setting.Screen.s_none, 9u, false, false, -1);
          Data.sp.m_sb[9u].SetTexture(0, Data.sp.m_sb[9u].gameObject.transform, 0u, "ivep02_02_4", null, null);
          Data.sp.m_sb[9u].m_spriteMap[0u].SetVisible(true);
          Data.sp.SetColorScreen(byte.MaxValue, 30u, -1);
          return true;
        }, (Script._EndFunc) delegate
        {
          return true;
        }, true));
        Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.6f, 0, true, true, true);
        Data.sp.WaitSec(0.4f, true);
        // Text lookups in this method pass 6 as the last argument, where the meeting scenes pass
        // 1.
        var array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 75, 6), '|');
        Data.sp.SetNormalSerifu(ad.mainP, -1, 1, array, false, true, true, false);
        Data.sp.PlayBgmInScript("bgm23", 1f, 0.8f, -1, true);
        Data.sp.LoadTexture("ivep02_02_4_1");
        Data.sp.WaitLoad();
        Data.sp.WaitText(50u, "test", true);
        Data.sp.HideInterface(50u, true);
        Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
        {
          Data.sp.SetScreen(Setting.Screen.s_none, 8u, false, false, -1);
          Data.sp.m_sb[8u].SetTexture(0, Data.sp.m_sb[8u].gameObject.transform, 0u, "ivep02_02_4", null, null);
          Data.sp.m_sb[8u].m_spriteMap[0u].SetVisible(true);
          // The overlay offset here is (441, 57), placed over ivep02_02_4 in slot 0 of screen 8.
          Data.sp.m_sb[8u].SetTexture(0, Data.sp.m_sb[8u].gameObject.transform, 10u, "ivep02_02_4_1", new Vector2(441f, 57f), null);
          Data.sp.m_sb[8u].m_spriteMap[10u].SetVisible(true);
          return true;
        }, (Script._EndFunc) delegate
        {
          return true;
        }, true));
        // Screen 9 fades away to reveal screen 8, which already shows the base image plus overlay
        // set by the Script just queued.
        Data.sp.SetFadeScreen(new List<uint> { 9u }, 31u, 0.6f, 0, true, true, true);
        Data.sp.WaitSec(0.4f, true);
        array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 76, 6), '|');
        string text = array[0];
        Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
        array[0] = text;
        Data.sp.SetNormalSerifu(ad.mainP, -1, 1, array, false, true, true, false);
        Data.sp.LoadTexture("ivep02_02_5");
        Data.sp.WaitLoad();
        Data.sp.WaitText(50u, "test", true);
        Data.sp.HideInterface(50u, true);
        Data.sp.WaitSec(0.4f, true);
        Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
        {
          Data.sp.SetScreen(Setting.Screen.s_none, 7u, false, false, -1);
          Data.sp.m_sb[7u].SetTexture(0, Data.sp.m_sb[7u].gameObject.transform, 0u, "ivep02_02_5", null, null);
          Data.sp.m_sb[7u].m_spriteMap[0u].SetVisible(true);
          return true;
        }, (Script._EndFunc) delegate
        {
          return true;
        }, true));
        // Screen 8 fades while screen 7 already shows ivep02_02_5. The two ivep02_02_4 textures
        // are released during the fade, and the 0.6-second wait follows.
        Data.sp.SetFadeScreen(new List<uint> { 8u }, 31u, 0.8f, 0, true, true, true);
        Data.sp.UnloadTexture("ivep02_02_4");
        Data.sp.UnloadTexture("ivep02_02_4_1");
        Data.sp.WaitSec(0.6f, true);
        array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 77, 6), '|');
        text = array[0];
        Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
        array[0] = text;
        Data.sp.SetNormalSerifu(ad.mainP, 0, 1, array, true, true, true, false);
        // A 0.4-second wait with true and then a 0.05-second wait with false, the same pair
        // MeetingLeaveScene uses before its final fade.
        Data.sp.WaitSec(0.4f, true);
        Data.sp.WaitSec(0.05f, false);
        Data.sp.StopAllSeInScript();
        Data.sp.UnloadSound("se_fuku_05");
        Data.sp.FadeBgmInScript(-1f, 0f, 2.5f, true, -1);
        // Screens 7 and 50 fade into 40002 over 1.5 seconds while the BGM fades out over 2.5
        // seconds. The wait of 1.5 seconds after WaitFade adds a pause before forwardNext is set.
        Data.sp.SetFadeScreen(new List<uint> { 7u, 50u }, 40002u, 1.5f, 0, false, true, true);
        Data.sp.UnloadPlace();
        Data.sp.UnloadTexture("ivep02_02_5");
        Data.sp.WaitFade(new List<uint> { 40002u }, true, true);
        Data.sp.WaitSec(1.5f, true);
        Data.gd.forwardNext = true;
      }

      internal void MeetingBondFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
        Data.gd.RegMemEvent(26, 4, 0, false);
        Data.gd.RegMemEvent(26, 4, 1, true);
        Data.gd.RegMemEvent(26, 5, 0, false);
        Data.gd.ChangeFriend(ad.mainP, 0, 1f, false);
        // Bit 512 of baseData.sce_ind_flg[sd.id] is kept outside sd. Because of it, the 0.25 love
        // increase happens at most once for this scenario id, even if the ending is reached again;
        // the bit is set right after the increase.
        if ((Data.gd.baseData.sce_ind_flg[sd.id] & 512) == 0)
        {
          Data.gd.ChangeLove(ad.mainP, 0, 0.25f);
          Data.gd.baseData.sce_ind_flg[sd.id] |= 512;
        }
        sd.flg |= 8192;
        // Bit 256 makes BondBrokenCheck return early. Once this ending has run, the follow-up that
        // BondBrokenCheck guards can no longer start.
        sd.flg |= 256;
      }

      internal void MeetingBondSetState(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
        Data.gd.forwardNext = true;
        Data.gd.SetState(21);
      }

      /// <summary>
      /// Check for the follow-up. Unlike the meeting checks, it needs bit 32768 clear and bit 16384
      /// set, and it passes only when the acting character is the scenario's main character.
      /// </summary>
      internal void BondBrokenCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
        // ad.mainP and ad.targetP are overwritten before any test, so ad is changed even when the
        // check returns early. mainP comes from the actionsDid entry at index doFinishNum.
        ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
        ad.targetP = 0;
        if ((sd.flg & 32768) > 0)
        {
          return;
        }
        if ((sd.flg & 16384) == 0)
        {
          return;
        }
        // The check passes only with 4 or fewer characters alive and before MeetingBondFinish has
        // set bit 256.
        if (Data.gd.aliveNum > 4 || (sd.flg & 256) > 0)
        {
          return;
        }
        if ((Data.gd.chara[sd.mainP].buf[13] & 1) > 0)
        {
          return;
        }
        // Tests the bit for ad.mainP in peopleFlg[12]. For example, ad.mainP = 3 tests mask 1 << 3
        // = 8.
        if ((Data.gd.peopleFlg[12] & 1 << ad.mainP) == 0)
        {
          return;
        }
        // Power is 100 here, where the leave and bond checks use 1. When the acting character is
        // someone else, power stays as it came in.
        if (ad.mainP == sd.mainP)
        {
          ad.power = 100f;
          return;
        }
      }

      internal void BondBrokenSpeak(ref GameData.scenarioData sd, ref GameData.actionData ad)
      {
        // Marks the speaker in peopleFlg[6]. For example, ad.mainP = 3 ORs in 8. The ushort cast
        // keeps only bits 0 to 15, so a mainP of 16 or more leaves no mark.
        Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
        var array = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 79, 6), '|');
        string text = array[0];
        array[0] = text;
        // Uses Data.gd.pos as the third argument, where the other methods pass 1. No wait or hide
        // step follows, so this method queues just the one line of text.
        Data.sp.SetNormalSerifu(ad.mainP, 0, Data.gd.pos, array, false, false, false, true);
      }
    }
  } // end class SQ3Scenario
} // end namespace gnosia
