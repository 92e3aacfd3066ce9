/*
 * Scenario event handlers for the tutorial's first loop, covering an after-flag night scene, the
 * loop-end sequence, two clear-quest popups and an after-clear wake-up. Each method takes the
 * scenario record and the action record by ref. Condition methods only fill action fields when
 * their checks pass, and leave them untouched otherwise. Action methods build a cutscene by
 * pushing steps through Data.sp: places, textures, screen slots, fades, sounds and dialogue lines
 * from the tutorial text table. Memory and Finish methods update Data.gd. The delegates given to
 * scriptQueue run when the parser reaches them, not while the Action method runs.
 */
using System;
using System.Collections.Generic;
using coreSystem;
using setting;
using UnityEngine;
using util;

namespace gnosia;

public partial class TutorialLoop1Scenario : ScenarioContents
{
	private sealed partial class AlternateRouteHandlers
	{
		/// <summary>
		/// The class has no instance fields, so every handler keeps its state in Data.gd, Data.sp
		/// and the ref arguments, and this one shared instance is enough.
		/// </summary>
		public static readonly TutorialLoop1Scenario.AlternateRouteHandlers Instance = new TutorialLoop1Scenario.AlternateRouteHandlers();

		internal void AfterFlagNightAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
			// Place 9 is loaded first, and its load is only awaited after the covering screens
			// below have faded in, so the change of place stays hidden.
			Data.sp.LoadPlace(9, select: true);
			Data.sp.WaitSec(0.5f);
			Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
			{
				// Screen ids 50001 and 50002 fade to 1 over 0.3s here, and a later queued step
				// fades the same two ids back to 0.
				Data.sp.SetColorScreen(uint.MaxValue, 50001u);
				Data.sp.SetScreen(Setting.Screen.s_PlaceName, 50002u);
				Data.sp.m_sb[50001u].SetFade(0.3f, 1f, 0, 0f);
				Data.sp.m_sb[50002u].SetFade(0.3f, 1f, 0, 0f);
				return true;
			}, (float e) => true));
			Data.sp.WaitFade(new List<uint> { 50001u, 50002u }, wait: false, visible_fadeout: true);
			// WaitLoad comes after the cover fade is started, so the load finishes while the scene
			// is covered.
			Data.sp.WaitLoad();
			Data.sp.PlaySeInScript("se_jidoudoa");
			Data.sp.WaitSec(0.6f);
			Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
			{
				// Slot ids 0, 20 and 50 (background, character, interface) are the ids that later
				// SetClipAnim and SetFadeScreen calls target.
				Data.sp.SetScreen(Setting.Screen.s_BG, 0u);
				Data.sp.SetScreen(Setting.Screen.s_Chara, 20u);
				Data.sp.SetScreen(Setting.Screen.s_Interface, 50u);
				Data.sp.m_sb[50001u].SetFade(0.3f, 0f, 0, -1f);
				Data.sp.m_sb[50002u].SetFade(0.3f, 0f, 0, -1f);
				return true;
			}, (float e) => true, b: true));
			Data.sp.ShowChara(ad.mainP, 0, 1);
			// Unlike the earlier WaitFade, this one passes wait: true, so the fade-out of the
			// cover finishes before the dialogue starts.
			Data.sp.WaitFade(new List<uint> { 50001u, 50002u }, wait: true, visible_fadeout: true);
			Data.sp.WaitSec(0.35f, u: true);
			Data.sp.PlayBgmInScript("bgm06", 2f, 0.6f);
			// Only list[0] gets "{0}" replaced with the name of gd.chara[0]. For example, "Hi
			// {0}|Bye" with name "X" becomes ["Hi X", "Bye"], and a "{0}" in a later segment would
			// stay as written.
			List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 184, 5), '|');
			string value = list[0];
			Util.Replace(ref value, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
			list[0] = value;
			// Speaker is ad.mainP and listener is personFromId[2]; the reply below swaps the two.
			Data.sp.SetNormalSerifu(ad.mainP, Data.gd.personFromId[2], 1, list, true, false, true, true);
			list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 185, 0), '|');
			Data.sp.SetNormalSerifu(Data.gd.personFromId[2], ad.mainP, 2, list, true, false, false, true);
			Data.sp.PlaySeInScript("se_jidoudoa");
			Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
			{
				// Slot 29 is a colour cover that fades in over 0.75s; SetFadeScreen then uses it
				// to move into slot 30.
				Data.sp.SetColorScreen(byte.MaxValue, 29u);
				Data.sp.m_sb[29u].SetFadeIn(0.75f, 1);
				return true;
			}, (float e) => true, b: true));
			Data.sp.WaitSec(0.2f, u: true);
			Data.sp.PlaySeInScript("se_ashioto_03", 0.7f);
			Data.sp.WaitFade(new List<uint> { 29u }, wait: false, visible_fadeout: true);
			Data.sp.WaitSec(0.4f);
			Data.sp.SetFadeScreen(new List<uint> { 29u }, 30u, 0.4f);
			Data.sp.UnvisibleAllChara();
			Data.sp.ShowChara(ad.mainP, 5, 1);
			// 720 by 405 keeps the 16:9 proportion of the 960 by 540 rectangle used later in this
			// file.
			Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(120f, 40f, 720f, 405f), 0f, 1f);
			Data.sp.WaitFade(new List<uint> { 30u }, wait: true, visible_fadeout: true);
			list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 186, 5), '|');
			Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, true, true);
			list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 187, 0), '|');
			value = list[0];
			Util.Replace(ref value, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
			list[0] = value;
			Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, false, true);
			Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.6f);
			// The place is unloaded and ive00_1 requested while slot 30 covers the screen; the
			// WaitLoad after the next fade is the one that waits for it.
			Data.sp.UnloadPlace();
			Data.sp.LoadTexture("ive00_1");
			Data.sp.WaitFade(new List<uint> { 30u }, wait: true, visible_fadeout: true);
			Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
			{
				Data.sp.SetScreen(Setting.Screen.s_none, 0u, false);
				Data.sp.SetColorScreen(uint.MaxValue, 29u);
				Data.sp.m_sb[29u].SetFadeIn(0.3f);
				return true;
			}, (float e) => true));
			Data.sp.PlaySeInScript("se_hikaruball");
			Data.sp.FadeBgmInScript(-1f, 1f, 1f);
			Data.sp.WaitFade(new List<uint> { 29u }, wait: false, visible_fadeout: true);
			Data.sp.WaitLoad();
			Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
			{
				// Slot 0 takes texture ive00_1 only in a step queued after WaitLoad, so the
				// texture is ready when it is assigned.
				Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ive00_1");
				Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(visible: true);
				return true;
			}, (float e) => true));
			Data.sp.SetFadeScreen(new List<uint> { 29u }, 30u, 1.2f);
			Data.sp.WaitFade(new List<uint> { 30u }, wait: true, visible_fadeout: true);
			Data.sp.WaitSec(0.4f, u: true);
			list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 188, -1), '|');
			value = list[0];
			Util.Replace(ref value, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
			list[0] = value;
			Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, false, true, true, true);
			Data.sp.WaitText(50u, "test");
			Data.sp.PlaySeInScript("se_square");
			// The dialog text has "{0}" replaced by the name of button 3 before it is shown in
			// slot 50400.
			value = Data.sp.m_rs.GetScenarioTutorialText(1, 189);
			Util.Replace(ref value, "{0}", Data.sp.m_rs.GetButtonName(3));
			Data.sp.SetDialogScreen(50400u, value, 3);
			Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
			{
				// This bit (512, 0x200) is written in the same queued step whose completion check
				// waits until GetSelect() is non-negative.
				Data.gd.baseData.sce_all_flg |= 512uL;
				return true;
			}, (float e) => !(Data.sp.GetSelect() < 0)));
		}

		internal void AfterFlagNightMemory(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
			// Night memory event (0, 1); the loop-end memory uses (0, 2).
			Data.gd.RegMemEvent(0, 1);
		}

		internal void AfterFlagNightFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
		}

		internal void AfterFlagLoopEndCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
			// This fires only on day 2, phase 0, with bit 16384 (0x4000) set in sd.flg. When it
			// fails, ad keeps whatever the caller put in it.
			if (Data.gd.baseData.day == 2 && Data.gd.baseData.phase == 0 && (sd.flg & 16384) != 0)
			{
				ad.power = 1f;
				ad.mainP = sd.mainP;
				ad.targetP = 0;
				ad.type = 0;
			}
		}

		/// <summary>
		/// Plays the loop-end cutscene across place 9, stills ive00_2, place 32, two selection
		/// dialogs, and then marks the game to move forward.
		/// </summary>
		internal void AfterFlagLoopEndAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
			Data.sp.WaitSec(0.1f);
			List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 191, 0), '|');
			Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, true, true);
			list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 192, 0), '|');
			Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, true, true);
			Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.4f);
			// ive00_1 is released here; AfterFlagNightAction is the handler that loads it.
			Data.sp.UnloadTexture("ive00_1");
			Data.sp.LoadPlace(9, select: true);
			Data.sp.WaitLoad();
			Data.sp.WaitFade(new List<uint> { 30u }, wait: true, visible_fadeout: true);
			Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
			{
				Data.sp.SetScreen(Setting.Screen.s_BG, 0u);
				Data.sp.SetScreen(Setting.Screen.s_Chara, 20u);
				Data.sp.SetColorScreen(byte.MaxValue, 29u);
				return true;
			}, (float e) => true, b: true));
			Data.sp.ShowChara(ad.mainP, 0, 1);
			// 600 by 337.5 also keeps the 16:9 proportion, with a tighter crop than the night
			// scene uses.
			Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(180f, 80f, 600f, 337.5f), 0f, 1f);
			Data.sp.SetFadeScreen(new List<uint> { 29u }, 30u, 0.4f);
			Data.sp.WaitFade(new List<uint> { 30u }, wait: true, visible_fadeout: true);
			list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 194, 6), '|');
			string value = list[0];
			Util.Replace(ref value, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
			list[0] = value;
			Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, true, true);
			list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 195, 1), '|');
			Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, false, true);
			Data.sp.FadeBgmInScript(-1f, 0.4f, 3f);
			Data.sp.PlaySeInScript("se_pusyu");
			Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 1f);
			Data.sp.UnloadPlace();
			// ive00_2 is loaded under the fade, and the WaitLoad a little further down has to
			// finish before the queued step assigns it to slot 0.
			Data.sp.LoadTexture("ive00_2");
			Data.sp.WaitFade(new List<uint> { 30u }, wait: true, visible_fadeout: true);
			Data.sp.WaitSec(0.4f);
			Data.sp.WaitLoad();
			list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 196, 0), '|');
			value = list[0];
			Util.Replace(ref value, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
			list[0] = value;
			Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, true, true);
			Data.sp.PlaySeInScript("se_fukuwonugu");
			list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 197, 0), '|');
			Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, true, true);
			list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 198, 0), '|');
			value = list[0];
			Util.Replace(ref value, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
			list[0] = value;
			Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, true, true);
			Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
			{
				Data.sp.SetScreen(Setting.Screen.s_none, 0u, false);
				Data.sp.SetColorScreen(byte.MaxValue, 29u);
				Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ive00_2");
				Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(visible: true);
				return true;
			}, (float e) => true));
			// The clip starts at y 206. The call below then animates it over 2s to the full 960 by
			// 540 frame, with wait: false and WaitClipAnim doing the waiting.
			Data.sp.SetClipAnim(new List<uint> { 0u }, new Vector4(0f, 206f, 960f, 540f), 0f, 1f);
			Data.sp.FadeBgmInScript(-1f, 1f, 0.6f);
			Data.sp.SetFadeScreen(new List<uint> { 29u }, 30u, 0.6f);
			Data.sp.WaitFade(new List<uint> { 30u }, wait: true, visible_fadeout: true);
			Data.sp.SetClipAnim(new List<uint> { 0u }, new Vector4(0f, 0f, 960f, 540f), 2f, 1f, wait: false, new Vector4(0f, 206f, 960f, 540f));
			Data.sp.WaitClipAnim(new List<uint> { 0u });
			list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 199, 0), '|');
			Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, true, true);
			// BGM drops to 0 over 0.05s just before the hard cut to place 32.
			Data.sp.FadeBgmInScript(-1f, 0f, 0.05f, b2: true);
			Data.sp.PlaySeInScript("se_gatyan");
			Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.1f, 0, b2: true, b3: true, b4: true);
			Data.sp.UnloadTexture("ive00_2");
			Data.sp.LoadPlace(32, select: true);
			Data.sp.WaitSec(0.1f);
			Data.sp.PlaySeInScript("se_pusyu");
			Data.sp.WaitSec(1.5f, u: true);
			Data.sp.WaitLoad();
			Data.sp.PlaySeInScript("se_square");
			// The third argument is 1 when Setting.language is 1 and 2 otherwise.
			Data.sp.SetDialogScreen(50400u, Data.sp.m_rs.GetScenarioTutorialText(1, 200), (Setting.language != 1) ? 2 : 1);
			// This step does nothing and only holds the queue until GetSelect() becomes
			// non-negative.
			Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
			{
				return true;
			}, (float e) => !(Data.sp.GetSelect() < 0)));
			Data.sp.WaitSec(0.1f);
			Data.sp.WaitSec(0.7f, u: true);
			Data.sp.PlaySeInScript("se_jidoudoa");
			Data.sp.WaitSec(0.4f, u: true);
			Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
			{
				Data.sp.SetScreen(Setting.Screen.s_BG, 0u);
				Data.sp.SetScreen(Setting.Screen.s_Chara, 20u);
				Data.sp.SetColorScreen(byte.MaxValue, 29u);
				return true;
			}, (float e) => true, b: true));
			// This scene shows personFromId[2] instead of ad.mainP, and the dialogue below uses
			// that person as speaker.
			Data.sp.ShowChara(Data.gd.personFromId[2], 0, 1);
			Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(120f, 40f, 720f, 405f), 0f, 1f);
			Data.sp.SetFadeScreen(new List<uint> { 29u }, 30u, 0.75f);
			Data.sp.WaitFade(new List<uint> { 30u }, wait: true, visible_fadeout: true);
			Data.sp.WaitSec(0.4f);
			Data.sp.PlayBgmInScript("bgm03", 2f);
			list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 201, 0), '|');
			Data.sp.SetNormalSerifu(Data.gd.personFromId[2], ad.targetP, 1, list, true, true, true, true);
			list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 202, 6), '|');
			Data.sp.SetNormalSerifu(Data.gd.personFromId[2], ad.targetP, 1, list, true, true, false, true);
			Data.sp.StopBgmInScript();
			list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 203, 7), '|');
			Data.sp.SetNormalSerifu(Data.gd.personFromId[2], ad.targetP, 1, list, true, false, false, true);
			Data.sp.PlaySeInScript("se_noiseB");
			// Slot 50 is now included, so the interface fades out along with the background and
			// the character.
			Data.sp.SetFadeScreen(new List<uint> { 0u, 20u, 50u }, 30u, 0.1f, 7, b2: false, b3: true, b4: true);
			Data.sp.UnloadPlace();
			Data.sp.WaitFade(new List<uint> { 30u }, wait: true, visible_fadeout: true);
			Data.sp.WaitSec(1.5f, u: true);
			Data.sp.PlaySeInScript("se_square");
			// The third argument here is 4 when Setting.language is 1 and 3 otherwise.
			Data.sp.SetDialogScreen(50400u, Data.sp.m_rs.GetScenarioTutorialText(1, 204), (Setting.language != 1) ? 3 : 4);
			Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate
			{
				return true;
			}, (float e) => !(Data.sp.GetSelect() < 0)));
			// forwardNext is set as soon as this method runs, not in a queued step, so it changes
			// before the queued steps play.
			Data.gd.forwardNext = true;
		}

		internal void AfterFlagLoopEndMemory(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
			Data.gd.RegMemEvent(0, 2);
		}

		internal void AfterFlagLoopEndFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
			// clearKouho is set before SetState(20), so the new state sees it already true.
			Data.gd.clearKouho = true;
			Data.gd.SetState(20);
		}

		internal void QuestWithClearTypeCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
			// Differs from QuestWithoutClearTypeCondition only in requiring pf_clearType to be
			// true; QuestWithoutClearTypeCondition requires it false, so for a given state at most
			// one of the two fires.
			if (Data.gd.pf_clearNormal && !(Data.gd.clearName == "") && Data.gd.pf_clearType && Data.gd.baseData.day <= 1 && Data.gd.baseData.phase <= 0)
			{
				// The event fires with canPlayUser 1, targets the scenario's own main person, and
				// has power 0, while the wake-up condition uses power 1.
				ad.canPlayUser = 1;
				ad.targetP = sd.mainP;
				ad.power = 0f;
			}
		}

		internal void QuestWithClearTypeAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
			// Sets bit 0x40 before anything else; AfterClearWakeUpCondition checks this bit, so it
			// must stay 64 if either side changes.
			sd.flg |= 64;
			Data.sp.FadeBgmInScript(-1f, 0f, 0.4f, b2: true);
			// Only list[0] of text 206 is shown; the other segments are dropped.
			List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 206), '|');
			Data.sp.WaitSec(0.1f);
			Data.sp.SetInterface(50u, ad.mainP, ad.targetP, isPopup: true, isQuest: true);
			Data.sp.SetText(list[0], pop: false, 50u);
			// ivep00_04_00 is loaded and awaited but not put on any slot here, and the After and
			// Finish handlers for this quest are empty.
			Data.sp.LoadTexture("ivep00_04_00");
			Data.sp.WaitLoad();
		}

		internal void QuestWithClearTypeAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
		}

		internal void QuestWithClearTypeFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
		}

		internal void QuestWithoutClearTypeCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
			// Mirror of QuestWithClearTypeCondition with pf_clearType negated, so this path and
			// QuestWithClearTypeCondition's never both pass for the same state.
			if (Data.gd.pf_clearNormal && !(Data.gd.clearName == "") && !Data.gd.pf_clearType && Data.gd.baseData.day <= 1 && Data.gd.baseData.phase <= 0)
			{
				ad.canPlayUser = 1;
				ad.targetP = sd.mainP;
				ad.power = 0f;
			}
		}

		/// <summary>
		/// Same steps as QuestWithClearTypeAction, including bit 0x40 and the same texture; only
		/// the text id differs (208 instead of 206).
		/// </summary>
		internal void QuestWithoutClearTypeAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
			sd.flg |= 64;
			Data.sp.FadeBgmInScript(-1f, 0f, 0.4f, b2: true);
			List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 208), '|');
			Data.sp.WaitSec(0.1f);
			Data.sp.SetInterface(50u, ad.mainP, ad.targetP, isPopup: true, isQuest: true);
			Data.sp.SetText(list[0], pop: false, 50u);
			Data.sp.LoadTexture("ivep00_04_00");
			Data.sp.WaitLoad();
		}

		internal void QuestWithoutClearTypeAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
		}

		internal void QuestWithoutClearTypeFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
		}

		internal void AfterClearWakeUpCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
		{
			// Bit 0x40 is the same bit QuestWithClearTypeAction and QuestWithoutClearTypeAction set
			// with "sd.flg |= 64", so this fires only after one of those two events has run, and
			// only on day 1 or earlier, phase 0 or earlier.
			if ((sd.flg & 0x40) != 0 && Data.gd.baseData.day <= 1 && Data.gd.baseData.phase <= 0)
			{
				// Only mainP and power are set, so targetP and the other fields keep what the
				// caller gave them.
				ad.mainP = sd.mainP;
				ad.power = 1f;
			}
		}
	}
}
