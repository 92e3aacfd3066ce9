/*
 * Event callbacks for a day-2 scenario, each taking the scenario record sd and the action record
 * ad by reference. The Check methods are guards: they return without touching ad unless the day,
 * phase and flag conditions hold, and otherwise fill ad with power 1, the two participants and
 * type 0. CalValue and CalResult apply an attack's effects on trust, friendship and hate, and log
 * it. The Show methods stage dialogue, fades, sounds and choice dialogs through Data.sp, pushing
 * some steps onto its script queue, so the order of calls is the order on screen. Bits 4096, 8192
 * and 16384 of sd.flg, together with Data.gd, are the state shared across callbacks.
 */
using coreSystem;
using setting;
using System.Collections.Generic;
using UnityEngine;
using util;

#nullable disable
namespace gnosia
{
    public partial class TutorialLoop1Scenario : ScenarioContents
    {
        private sealed partial class EventFuncs
        {
            /// <summary>
            /// One shared instance built when the class is first used; the methods shown keep no
            /// instance state and work only on Data.gd, Data.sp and their ref arguments.
            /// </summary>
            public static readonly TutorialLoop1Scenario.EventFuncs Instance = new TutorialLoop1Scenario.EventFuncs();

            /// <summary>
            /// Computes an attack's side effects on both participants, stores its logic and
            /// performance scores in ad.power and ad.power2, and queues the attacker's line.
            /// </summary>
            internal void CalValue(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Sets the attacker's bit in peopleFlg[6]; for example, mainP 3 ORs in 8.
                Data.gd.peopleFlg[6] |= (ushort)(1 << (int)ad.mainP);
                Data.gd.GetInsideTrust(ad.mainP, ad.targetP, false);
                // Sets isLie to 0.1 only for a type 5 action where the attacker's inner trust in
                // the target is at least 0.65 and the attacker's i_yaku is above 5.
                if (ad.type == (byte)5 && (double)Data.gd.chara[(int)ad.mainP].i_trust[(int)ad.targetP] >= 0.649999976158142 && (int)Data.gd.chara[(int)ad.mainP].i_yaku > 5)
                    Data.gd.isLie = 0.1f;
                Data.gd.GainHate(ad.mainP, 0.2f);
                // Types 3 and 4 also cut the attacker's inner trust in the target by 0.2, and
                // every type up to 3 cuts friendship by 0.25, so type 3 takes both cuts.
                if (ad.type == (byte)3 || ad.type == (byte)4)
                    Data.gd.ChangeInsideTrust(ad.mainP, ad.targetP, -0.2f);
                if (ad.type <= (byte)3)
                    Data.gd.ChangeFriend(ad.mainP, ad.targetP, -0.25f, false);
                // The target's trust loss is 0.05 plus 0.2 times a 40/60 blend of Neat and
                // Playful; with Neat 0.5 and Playful 1 the blend is 0.8 and the loss is 0.21.
                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, -(0.05f + 0.2f * (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Playful, true) * 0.6f)));
                // The friendship loss uses the same pattern with Desire in place of Playful: 0.1
                // plus 0.3 times the blend, so it ranges from 0.1 upward as the attributes grow.
                Data.gd.ChangeFriend(ad.targetP, ad.mainP, -(0.1f + 0.3f * (Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.targetP, Setting.E_att.at_Desire, false) * 0.6f)), false);
                // Both scores are scaled by 100, so a logic result of 0.42 is stored as 42.
                ad.power = Jinro.GetAttackLogic(ad.mainP, ad.targetP, 1f, 0.5f) * 100f;
                ad.power2 = Jinro.GetAttackPerform(ad.mainP, ad.targetP, 1f, 0.5f) * 100f;
                // Type 3 raises the target's hate by 0.3, type 1 lowers it by 0.15, and other
                // types leave it unchanged.
                if (ad.type == (byte)3)
                    Data.gd.GainHate(ad.targetP, 0.3f);
                else if (ad.type == (byte)1)
                    Data.gd.ReduceHate(ad.targetP, 0.15f);
                List<string> stringList;
                // The text and flag bit depend on who speaks: 4096 when the scenario's own main
                // person attacks, 8192 when anyone else does, so both bits can end up set.
                if ((int)ad.mainP == (int)sd.mainP)
                {
                    Data.gd.pos = 1;
                    stringList = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 148, 0), '|');
                    sd.flg |= (ushort)4096;
                }
                else
                {
                    stringList = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 149, 0), '|');
                    sd.flg |= (ushort)8192;
                }
                // Only the first segment of the split text gets the placeholder replaced, with the
                // name of the character held in chara[0].
                string str = stringList[0];
                Util.Replace(ref str, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                stringList[0] = str;
                // The speaker position comes from GetNextPos here, unlike the fixed positions used
                // by the other callbacks.
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, Data.gd.GetNextPos(), stringList, false, false, false, true);
            }

            /// <summary>
            /// Logs the attack, resolves it through Jinro, then lets the music follow the new trust
            /// values; the log must be written first because it reads ad.type and ad.targetP before
            /// CalAttackResult can change them.
            /// </summary>
            internal void CalResult(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                // Two bytes pack pairs into high and low nibbles: p_yaku 2 with mainP 3 gives 0x23
                // (35), and type 1 with targetP 5 gives 0x15 (21).
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, (byte)1, (byte)((int)Data.gd.chara[(int)ad.mainP].p_yaku << 4 | (int)ad.mainP), byte.MaxValue, (byte)((int)ad.type << 4 | (int)ad.targetP));
                Jinro.CalAttackResult(ref ad);
                Data.sp.ChangeBgmWithTrust();
            }

            internal void ShowSerifuResetClip(ref GameData.scenarioData sd, ref GameData.actionData ad) => Data.sp.SetNormalClipAnim(-1);

            /// <summary>
            /// On day 2, fires only when the person with id 2 has their bit set in peopleFlg[1];
            /// that person becomes the speaker and the scenario's main person the target.
            /// </summary>
            internal void CheckCalEventConfront(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (Data.gd.baseData.day != 2)
                    return;
                // personFromId maps an id to a seat index, which is the bit position tested.
                if ((Data.gd.peopleFlg[1] & 1 << Data.gd.personFromId[2]) == 0)
                    return;
                ad.power = 1f;
                ad.mainP = Data.gd.personFromId[2];
                ad.targetP = sd.mainP;
                ad.type = 0;
            }

            /// <summary>
            /// Plays four lines between the two participants under lowered music, then fades layers
            /// 0, 20 and 50 into the cover layer 50001 and moves on.
            /// </summary>
            internal void ShowSerifuConfront(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.FadeBgmInScript(-1f, 0.5f, 2f, false, -1);
                List<string> stringList1 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 159, 3), '|');
                Data.sp.SetNormalSerifu(ad.mainP, -1, 1, stringList1, true, false, false, true);
                List<string> stringList2 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 160, 0), '|');
                Data.sp.SetNormalSerifu(ad.mainP, -1, 1, stringList2, true, false, false, true);
                List<string> stringList3 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 161, 5), '|');
                Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 2, stringList3, true, false, false, true);
                List<string> stringList4 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 162, 6), '|');
                Data.sp.SetNormalSerifu(ad.mainP, -1, 1, stringList4, true, false, false, true);
                // The music fades fully out only after the last line, having been lowered to half
                // volume at the start.
                Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
                Data.sp.WaitSec(0.05f, false);
                Data.sp.SetFadeScreen(new List<uint>()
        {
          0U,
          20U,
          50U
        }, 50001U, 0.8f, 0, false, true, true);
                // The place is unloaded while the screen is covered, before waiting for the fade
                // to end.
                Data.sp.UnloadPlace();
                Data.sp.WaitFade(new List<uint>() { 50001U }, true, true);
                // forwardNext lets the game go on to the next step once the queued presentation
                // finishes.
                Data.gd.forwardNext = true;
            }

            /// <summary>
            /// Shifts love values, logs a type 3 entry for ad.mainP and marks that person with the
            /// Shokei state.
            /// </summary>
            internal void ShowSerifuFreezeMain(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.ChangeLove(ad.targetP, 0, 0.05f);
                Data.gd.ChangeLove(ad.mainP, 0, -0.1f);
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, (byte)3, (byte)1, byte.MaxValue, (byte)ad.mainP);
                // The character record is read, changed and written back, so the change reaches
                // the array even when the element is a value type.
                GameData.character character = Data.gd.chara[(int)ad.mainP];
                character.doa = Setting.Doa.doa_Shokei;
                Data.gd.chara[(int)ad.mainP] = character;
                // Stores the previous day, so on day 2 the entry becomes 1.
                Data.gd.baseData.shokeiList[(int)ad.mainP] = (byte)((uint)Data.gd.baseData.day - 1U);
            }

            /// <summary>
            /// Resets candidates, asks for a recalculation, switches to state 15 and shows the cold
            /// dialogue.
            /// </summary>
            internal void ShowSerifuColdDialogue(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.clearKouho = true;
                Data.gd.recalHY = true;
                Data.gd.SetState((byte)15);
                Data.gd.forwardNext = true;
                Data.sp.ShowColdDialogue();
            }

            /// <summary>
            /// Fires on day 2, phase 0, and only while bit 16384 of sd.flg is clear, which
            /// ShowSerifuPlayerState sets; afterwards CheckEventAfterFlag matches instead.
            /// </summary>
            internal void CheckEventNight(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (Data.gd.baseData.day != 2)
                    return;
                if (Data.gd.baseData.phase != 0)
                    return;
                if ((sd.flg & 16384) != 0)
                    return;
                ad.power = 1f;
                ad.mainP = sd.mainP;
                ad.targetP = 0;
                ad.type = 0;
            }

            /// <summary>
            /// Night scene: loads place 32 under an opaque cover, shows the speaker, plays two
            /// lines, cuts to the "ive00_1" image, then opens a dialog and waits for a choice.
            /// </summary>
            internal void ShowSerifuNight(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.LoadPlace(32, true);
                // The cover on layer 50001 is queued before the place finishes loading, so the
                // loading stays hidden.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(mf: (ScriptParser.Script._MainFunc)(time =>
                {
                    Data.sp.SetColorScreen(byte.MaxValue, 50001U, -1);
                    return true;
                }), ef: (ScriptParser.Script._EndFunc)(time => true), b: false));
                Data.sp.WaitLoad();
                Data.sp.WaitSec(0.4f, true);
                // Only after the load and a 0.4 second pause are the background, character and
                // interface layers put up and the cover faded away over 1.5 seconds.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(mf: (ScriptParser.Script._MainFunc)(time =>
                {
                    Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
                    Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
                    Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
                    Data.sp.m_sb[50001U].SetFade(1.5f, 0.0f, 0, -1f, -1, false);
                    return true;
                }), ef: (ScriptParser.Script._EndFunc)(time => true), b: true));
                Data.sp.ShowChara((int)ad.mainP, 5, 1, 20U, false);
                Data.sp.WaitFade(new List<uint>() { 50001U }, true, true);
                Data.sp.PlayBgmInScript("bgm14", 2f, 0.6f, -1, true);
                List<string> stringList1 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 165, 5), '|');
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, stringList1, true, true, true, true);
                List<string> stringList2 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 166, 0), '|');
                // As in CalValue, only the first segment gets the main character's name.
                string str1 = stringList2[0];
                Util.Replace(ref str1, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                stringList2[0] = str1;
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, stringList2, true, true, false, true);
                Data.sp.SetFadeScreen(new List<uint>()
        {
          0U,
          20U
        }, 30U, 0.6f, 0, false, true, true);
                Data.sp.UnloadPlace();
                // The image starts loading while the fade to layer 30 runs; WaitLoad further down
                // makes sure it is ready before SetTexture uses it.
                Data.sp.LoadTexture("ive00_1");
                Data.sp.WaitFade(new List<uint>() { 30U }, true, true);
                // A second cover on layer 29 fades in over 0.3 seconds, with the screen setting
                // cleared to none.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(mf: (ScriptParser.Script._MainFunc)(time =>
                {
                    Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
                    Data.sp.SetColorScreen(uint.MaxValue, 29U, -1);
                    Data.sp.m_sb[29U].SetFadeIn(0.3f, 0);
                    return true;
                }), ef: (ScriptParser.Script._EndFunc)(time => true), b: false));
                Data.sp.PlaySeInScript("se_hikaruball", 1f);
                Data.sp.FadeBgmInScript(-1f, 1f, 1f, false, -1);
                Data.sp.WaitFade(new List<uint>() { 29U }, false, true);
                Data.sp.WaitLoad();
                // Places the loaded image on layer 0 and makes it visible while it is still hidden
                // behind layer 29.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(mf: (ScriptParser.Script._MainFunc)(time =>
                {
                    Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ive00_1", new Vector2?(), null);
                    Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
                    return true;
                }), ef: (ScriptParser.Script._EndFunc)(time => true), b: false));
                // Fading layer 29 out over 1.2 seconds reveals the image.
                Data.sp.SetFadeScreen(new List<uint>() { 29U }, 30U, 1.2f, 0, false, true, true);
                Data.sp.WaitFade(new List<uint>() { 30U }, true, true);
                Data.sp.WaitSec(0.4f, true);
                List<string> stringList3 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 167, -1), '|');
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, stringList3, false, true, true, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.PlaySeInScript("se_square", 1f);
                string str2 = Data.sp.m_rs.GetScenarioTutorialText(1, 168, -1);
                // The dialog text's placeholder is replaced with a button name instead of a
                // character name.
                Util.Replace(ref str2, "{0}", Data.sp.m_rs.GetButtonName(3));
                Data.sp.SetDialogScreen(50400U, str2, 3, false);
                // The step sets bit 9 (512) of sce_all_flg as soon as it starts, and its end check
                // holds the queue until GetSelect(0) returns zero or more, so nothing after it
                // runs before a choice.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(mf: (ScriptParser.Script._MainFunc)(time =>
                {
                    Data.gd.baseData.sce_all_flg |= 512UL;
                    return true;
                }), ef: (ScriptParser.Script._EndFunc)(time =>
                {
                    return Data.sp.GetSelect(0) >= 0;
                }), b: false));
            }

            /// <summary>
            /// Records a memory event with fixed arguments.
            /// </summary>
            internal void SaveResultNight(ref GameData.scenarioData sd, ref GameData.actionData ad) => Data.gd.RegMemEvent(0, 1, 0, false);

            /// <summary>
            /// Intentionally empty callback for the no-night branch.
            /// </summary>
            internal void ShowSerifuNightNone(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }

            /// <summary>
            /// Uses the same guard as CheckEventNight, so both match in exactly the same states.
            /// </summary>
            internal void CheckEventLoopEnd(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (Data.gd.baseData.day != 2)
                    return;
                if (Data.gd.baseData.phase != 0)
                    return;
                if ((sd.flg & 16384) != 0)
                    return;
                ad.power = 1f;
                ad.mainP = sd.mainP;
                ad.targetP = 0;
                ad.type = 0;
            }

            /// <summary>
            /// Ends the loop: two lines, a move to place 31 with a framed view of the speaker,
            /// three dialogs each awaited before the next, then a long zoom and fade to cover.
            /// </summary>
            internal void ShowSerifuLoopEnd(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.WaitSec(0.1f, false);
                List<string> stringList1 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 170, 0), '|');
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, stringList1, true, true, true, true);
                List<string> stringList2 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 171, 0), '|');
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, stringList2, true, true, true, true);
                Data.sp.SetFadeScreen(new List<uint>() { 0U }, 30U, 0.4f, 0, false, true, true);
                // The image loaded in ShowSerifuNight is released while the screen is covered.
                Data.sp.UnloadTexture("ive00_1");
                Data.sp.LoadPlace(31, true);
                Data.sp.WaitLoad();
                Data.sp.WaitFade(new List<uint>() { 30U }, true, true);
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(mf: (ScriptParser.Script._MainFunc)(time =>
                {
                    Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
                    Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
                    Data.sp.SetColorScreen(byte.MaxValue, 29U, -1);
                    return true;
                }), ef: (ScriptParser.Script._EndFunc)(time => true), b: true));
                Data.sp.ShowChara((int)ad.mainP, 0, 1, 20U, false);
                // Animates layers 0 and 20 into the fixed clip rectangle (180, 80, 600, 337.5).
                Data.sp.SetClipAnim(new List<uint>() { 0U, 20U }, new Vector4(180f, 80f, 600f, 337.5f), 0f, 1f, true, new Vector4?(), true);
                Data.sp.SetFadeScreen(new List<uint>() { 29U }, 30U, 0.4f, 0, false, true, true);
                Data.sp.WaitFade(new List<uint>() { 30U }, true, true);
                List<string> stringList3 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 172, 0), '|');
                string str = stringList3[0];
                Util.Replace(ref str, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                stringList3[0] = str;
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, stringList3, true, true, true, true);
                List<string> stringList4 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 173, 6), '|');
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, stringList4, false, true, false, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.PlaySeInScript("se_square", 1f);
                // Each dialog below is followed by a queued step whose end check waits for
                // GetSelect(0) to be zero or more, then by HideInterface on layer 50.
                Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioTutorialText(1, 174, -1), 3, false);
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(mf: (ScriptParser.Script._MainFunc)(time => true), ef: (ScriptParser.Script._EndFunc)(time =>
                {
                    return Data.sp.GetSelect(0) >= 0;
                }), b: false));
                Data.sp.HideInterface(50U, true);
                List<string> stringList5 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 175, 5), '|');
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, stringList5, false, true, false, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.PlaySeInScript("se_square", 1f);
                // The third dialog argument depends on the language: 3 when Setting.language is 1,
                // otherwise 2.
                Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioTutorialText(1, 176, -1), Setting.language == 1 ? 3 : 2, false);
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(mf: (ScriptParser.Script._MainFunc)(time => true), ef: (ScriptParser.Script._EndFunc)(time =>
                {
                    return Data.sp.GetSelect(0) >= 0;
                }), b: false));
                Data.sp.HideInterface(50U, true);
                List<string> stringList6 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 177, 1), '|');
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, stringList6, false, false, false, true);
                Data.sp.WaitText(50U, "test", true);
                Data.sp.PlaySeInScript("se_square", 1f);
                Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioTutorialText(1, 178, -1), 2, false);
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(mf: (ScriptParser.Script._MainFunc)(time => true), ef: (ScriptParser.Script._EndFunc)(time =>
                {
                    return Data.sp.GetSelect(0) >= 0;
                }), b: false));
                Data.sp.HideInterface(50U, true);
                // The final line again puts the main character's name into its first segment.
                List<string> stringList7 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 179, 1), '|');
                string str2 = stringList7[0];
                Util.Replace(ref str2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                stringList7[0] = str2;
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, stringList7, false, true, false, true);
                // Layer 50001 fades to opaque over 3.5 seconds, the same length as the clip
                // animation that follows, while the music fades out over 2.5 seconds.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(mf: (ScriptParser.Script._MainFunc)(time =>
                {
                    Data.sp.SetColorScreen(byte.MaxValue, 50001U, -1);
                    Data.sp.m_sb[50001U].SetFadeIn(3.5f, 0);
                    return true;
                }), ef: (ScriptParser.Script._EndFunc)(time => true), b: true));
                Data.sp.FadeBgmInScript(-1f, 0f, 2.5f, true, -1);
                // The clip rectangle is scaled from the display size: with width 1280 the first
                // component is 1280 × −30 = −38400 and the third is 1280 × 61 = 78080.
                Data.sp.SetClipAnim(new List<uint>()
        {
          0U,
          20U,
          50U
        }, new Vector4((float)(Data.sp.m_rs.m_displaySize.width * -30), (float)(Data.sp.m_rs.m_displaySize.height * -30), (float)(Data.sp.m_rs.m_displaySize.width * 61), (float)(Data.sp.m_rs.m_displaySize.height * 61)), 3.5f, 4f, false, new Vector4?(), true);
                // The layers are removed only after the clip animation finishes, and the place is
                // unloaded only after the cover fade ends.
                Data.sp.WaitClipAnim(new List<uint>()
        {
          0U,
          20U,
          50U
        }, false);
                Data.sp.RemoveScreenInScript(0U);
                Data.sp.RemoveScreenInScript(20U);
                Data.sp.RemoveScreenInScript(50U);
                Data.sp.WaitFade(new List<uint>() { 50001U }, true, false);
                Data.sp.UnloadPlace();
                Data.gd.forwardNext = true;
            }

            /// <summary>
            /// Intentionally empty callback for the branch where the loop end does not play.
            /// </summary>
            internal void ShowSerifuLoopEndNone(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
            }

            /// <summary>
            /// Resets candidates and switches to state 20; unlike the state-15 callbacks it sets
            /// neither recalHY nor forwardNext.
            /// </summary>
            internal void ShowSerifuLoopEndState(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.clearKouho = true;
                Data.gd.SetState((byte)20);
            }

            /// <summary>
            /// Mirror of CheckCalEventConfront: fires on day 2 when the scenario's main person has
            /// their bit set in peopleFlg[1], with that person speaking to the person with id 2.
            /// </summary>
            internal void CheckCalEventPlayer(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (Data.gd.baseData.day != 2)
                    return;
                if ((Data.gd.peopleFlg[1] & 1 << sd.mainP) == 0)
                    return;
                ad.power = 1f;
                ad.mainP = sd.mainP;
                ad.targetP = Data.gd.personFromId[2];
                ad.type = 0;
            }

            /// <summary>
            /// Plays one line, fades the music and the layers 0, 20 and 50 into cover 50001 over
            /// 1.2 seconds, unloads the place and plays footsteps 0.2 seconds in.
            /// </summary>
            internal void ShowSerifuPlayer(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.sp.FadeBgmInScript(-1f, 0.5f, 2f, false, -1);
                List<string> stringList = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 181, 3), '|');
                Data.sp.SetNormalSerifu(ad.mainP, -1, 1, stringList, true, false, false, true);
                Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
                Data.sp.WaitSec(0.05f, false);
                Data.sp.SetFadeScreen(new List<uint>()
        {
          0U,
          20U,
          50U
        }, 50001U, 1.2f, 0, false, true, true);
                Data.sp.UnloadPlace();
                // The pause lets the footsteps start partway through the fade, not at its start.
                Data.sp.WaitSec(0.2f, true);
                Data.sp.PlaySeInScript("se_ashioto_02", 0.7f);
                Data.sp.WaitFade(new List<uint>() { 50001U }, true, true);
                Data.gd.forwardNext = true;
            }

            /// <summary>
            /// Same effects as ShowSerifuFreezeMain in a different order: log entry, Shokei state,
            /// previous day in shokeiList, then love changes of −0.1 and +0.05.
            /// </summary>
            internal void ShowSerifuFreezePlayer(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, (byte)3, (byte)1, byte.MaxValue, (byte)ad.mainP);
                GameData.character character = Data.gd.chara[(int)ad.mainP];
                character.doa = Setting.Doa.doa_Shokei;
                Data.gd.chara[(int)ad.mainP] = character;
                Data.gd.baseData.shokeiList[(int)ad.mainP] = (byte)((uint)Data.gd.baseData.day - 1U);
                Data.gd.ChangeLove(ad.mainP, 0, -0.1f);
                Data.gd.ChangeLove(ad.targetP, 0, 0.05f);
            }

            /// <summary>
            /// Like ShowSerifuColdDialogue without the dialogue, but it also sets bit 16384 of
            /// sd.flg, which shuts off CheckEventNight and CheckEventLoopEnd and lets
            /// CheckEventAfterFlag match.
            /// </summary>
            internal void ShowSerifuPlayerState(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                sd.flg |= (ushort)16384;
                Data.gd.clearKouho = true;
                Data.gd.recalHY = true;
                Data.gd.SetState((byte)15);
                Data.gd.forwardNext = true;
            }

            /// <summary>
            /// Same day and phase guard as CheckEventNight, but it requires bit 16384 of sd.flg to
            /// be set.
            /// </summary>
            internal void CheckEventAfterFlag(ref GameData.scenarioData sd, ref GameData.actionData ad)
            {
                if (Data.gd.baseData.day != 2)
                    return;
                if (Data.gd.baseData.phase != 0)
                    return;
                if ((sd.flg & 16384) == 0)
                    return;
                ad.power = 1f;
                ad.mainP = sd.mainP;
                ad.targetP = 0;
                ad.type = 0;
            }
        }
    }
}
