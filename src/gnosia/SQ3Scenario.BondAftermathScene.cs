/*
 * Plays a fixed picture-and-dialogue event by handing Data.sp a long, ordered run of steps,
 * including delegates pushed onto Data.sp.scriptQueue that run when the queue reaches them, so
 * their place among the other calls matters. Most beats share one pattern: fetch a line group by
 * number from section 2 of the scenario text, split it on '|', put the name of the character in
 * Data.gd.chara[0] into the {0} slot of the first entry where needed, show it as speech, preload
 * the next picture, wait for the text and hide the interface, then rebuild sprite slot 0 (and
 * overlay slot 10) inside a delegate and fade into it. Each texture is unloaded only after the
 * beat that last draws it. Sound effects are loaded before the beats that play them. The run ends
 * by fading music and screen out, releasing the remaining assets and setting Data.gd.forwardNext.
 */
using coreSystem;
using Rewired;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using setting;
using util;

namespace gnosia
{
	public partial class SQ3Scenario : ScenarioContents
	{
		private sealed partial class MeetingSteps
		{
			/// <summary>
			/// Of the arguments, only ad.targetP is read; it goes to every SetNormalSerifu call, in
			/// second place for the first line and in first place for all later ones.
			/// </summary>
			internal void BondAftermathScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.StopBgmInScript(-1, false);
				Data.sp.PlaySeInScript("se_okiagari", 0.65f);
				Data.sp.SetFadeScreen(new List<uint>(new uint[]
				{
					0U,
					20U
				}), 30U, 0.25f, 0, true, true, true);
				// The old place and the two ivep02_03_1 and ivep02_03_0 textures are released
				// before the first line, since only the ivep02_03_2 family is drawn from here on.
				Data.sp.UnloadPlace();
				Data.sp.UnloadTexture("ivep02_03_1");
				Data.sp.UnloadTexture("ivep02_03_0");
				Data.sp.WaitSec(0.2f, true);
				// Text 151 is split on '|' into the entries SetNormalSerifu shows; unlike every
				// later beat, its speaker arguments come as (0, ad.targetP).
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 151, 1), '|');
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, false, true, true, false);
				// Loading ivep02_03_2 and blocking on WaitLoad before WaitText means the picture
				// is in memory by the time the delegate below sets it on a sprite.
				Data.sp.LoadTexture("ivep02_03_2");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				// The first delegate does all of its work in one call and returns true, and the
				// second returns true at once, so this queue step completes right after the action
				// runs: it clears the screen, puts ivep02_03_2 on sprite slot 0, makes it visible
				// and calls SetColorScreen with 255 on 30.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep02_03_2", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.SetColorScreen(byte.MaxValue, 30U, -1);
					return true;
				}, (float e) => true, true));
				// The music starts after the first picture is set up and before the fade from 30
				// to 31 reveals it.
				Data.sp.PlayBgmInScript("bgm07", 0f, 0.6f, -1, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.6f, 0, true, true, true);
				Data.sp.WaitSec(0.2f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 152, 1), '|');
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
				Data.sp.LoadTexture("ivep02_03_2_1");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				// From here each picture change copies screen 0 to 30 first, then rebuilds the
				// sprites in a delegate, then fades 30 into 31; each delegate sets the base image
				// again after SetScreen(s_none) instead of relying on what was set before.
				Data.sp.SetCopyScreen(new List<uint>
				{
					0U
				}, 30U, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep02_03_2", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					// Overlay slot 10 is placed at (381, 72), and every ivep02_03_2_x and
					// ivep02_03_3_x overlay uses the same offset, so a new overlay at another
					// position needs its own vector here.
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 10U, "ivep02_03_2_1", new Vector2?(new Vector2(381f, 72f)), null);
					Data.sp.m_sb[0U].m_spriteMap[10U].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.4f, 0, true, true, true);
				// The second argument of this fade rises over three beats, 0.7 here, then 0.8 and
				// 1 below, each over 0.4 seconds.
				Data.sp.FadeBgmInScript(-1f, 0.7f, 0.4f, false, -1);
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 153, 1), '|');
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
				Data.sp.LoadTexture("ivep02_03_2_2");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.SetCopyScreen(new List<uint>
				{
					0U
				}, 30U, true);
				// The previous overlay is unloaded after the copy and before the delegate that
				// swaps in ivep02_03_2_2, so no later step still names it.
				Data.sp.UnloadTexture("ivep02_03_2_1");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep02_03_2", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 10U, "ivep02_03_2_2", new Vector2?(new Vector2(381f, 72f)), null);
					Data.sp.m_sb[0U].m_spriteMap[10U].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.4f, 0, true, true, true);
				Data.sp.FadeBgmInScript(-1f, 0.8f, 0.4f, false, -1);
				Data.sp.WaitSec(0.2f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 154, 1), '|');
				// list[0] is read directly, so text 154 must split into at least one entry; only
				// that first entry gets the name, and any {0} in later entries stays as written.
				string text = list[0];
				// The id of Data.gd.chara[0] is cast to int and used as an index into Data.Chara;
				// Util.Replace takes the string by ref, which is why the result is written back
				// into list[0] on the next line.
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
				Data.sp.LoadTexture("ivep02_03_2_3");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.WaitSec(0.4f, true);
				Data.sp.SetCopyScreen(new List<uint>
				{
					0U
				}, 30U, true);
				Data.sp.UnloadTexture("ivep02_03_2_2");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep02_03_2", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 10U, "ivep02_03_2_3", new Vector2?(new Vector2(381f, 72f)), null);
					Data.sp.m_sb[0U].m_spriteMap[10U].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.4f, 0, true, true, true);
				Data.sp.FadeBgmInScript(-1f, 1f, 0.4f, false, -1);
				Data.sp.WaitSec(0.4f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 155, 1), '|');
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
				Data.sp.LoadTexture("ivep02_03_3");
				Data.sp.WaitLoad();
				// se_hirate_01 is loaded here but played only many beats later, and it is released
				// at the very end.
				Data.sp.LoadSound("se_hirate_01");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.SetCopyScreen(new List<uint>
				{
					0U
				}, 30U, true);
				// The ivep02_03_2 base and its last overlay are both released once the ivep02_03_3
				// set takes over slot 0.
				Data.sp.UnloadTexture("ivep02_03_2");
				Data.sp.UnloadTexture("ivep02_03_2_3");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep02_03_3", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.6f, 0, true, true, true);
				// Texts 156, 157 and 158 each get the same name substitution before being shown
				// over the ivep02_03_3 overlays.
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 156, 1), '|');
				text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
				Data.sp.LoadTexture("ivep02_03_3_1");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.SetCopyScreen(new List<uint>
				{
					0U
				}, 30U, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep02_03_3", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 10U, "ivep02_03_3_1", new Vector2?(new Vector2(381f, 72f)), null);
					Data.sp.m_sb[0U].m_spriteMap[10U].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.4f, 0, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 157, 1), '|');
				text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
				Data.sp.LoadTexture("ivep02_03_3_2");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.SetCopyScreen(new List<uint>
				{
					0U
				}, 30U, true);
				Data.sp.UnloadTexture("ivep02_03_3_1");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep02_03_3", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 10U, "ivep02_03_3_2", new Vector2?(new Vector2(381f, 72f)), null);
					Data.sp.m_sb[0U].m_spriteMap[10U].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.4f, 0, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 158, 1), '|');
				text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
				Data.sp.LoadTexture("ivep02_03_3_3");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.SetCopyScreen(new List<uint>
				{
					0U
				}, 30U, true);
				Data.sp.UnloadTexture("ivep02_03_3_2");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep02_03_3", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 10U, "ivep02_03_3_3", new Vector2?(new Vector2(381f, 72f)), null);
					Data.sp.m_sb[0U].m_spriteMap[10U].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.4f, 0, true, true, true);
				// Text 159 closes this group; no new texture is preloaded, because the next
				// picture, ivep02_00_1, is loaded only after the fade-out begins.
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 159, 1), '|');
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.FadeBgmInScript(-1f, 0.6f, 2f, false, -1);
				// This fade passes false as its fifth argument where the others pass true, and
				// WaitFade on 30 below holds the run until it completes.
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 30U, 0.8f, 0, false, true, true);
				// Both ivep02_03_3 textures are released and ivep02_00_1 is loaded while the
				// screen is faded, before anything draws it.
				Data.sp.UnloadTexture("ivep02_03_3_3");
				Data.sp.UnloadTexture("ivep02_03_3");
				Data.sp.LoadTexture("ivep02_00_1");
				Data.sp.WaitLoad();
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				// Two sound effects start 0.1 seconds apart; StopAllSeInScript after the
				// 1.5-second wait cuts off whatever is still playing.
				Data.sp.PlaySeInScript("se_fuku_02", 0.8f);
				Data.sp.WaitSec(0.1f, false);
				Data.sp.PlaySeInScript("se_ashioto_09", 1f);
				Data.sp.WaitSec(1.5f, true);
				Data.sp.StopAllSeInScript();
				// This delegate both sets ivep02_00_1 and calls SetColorScreen with 255 on 30,
				// like the first one, before the fade at 274.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep02_00_1", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.SetColorScreen(byte.MaxValue, 30U, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitSec(0.6f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 160, 1), '|');
				text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				// Texts 160 and 161 pass true as the fifth argument and are followed by WaitSec
				// rather than WaitText and HideInterface, unlike the beats around them.
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, true, true, true, false);
				Data.sp.WaitSec(0.6f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 161, 1), '|');
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, true, true, true, false);
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.7f, 0, true, true, true);
				Data.sp.WaitSec(0.4f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 162, 1), '|');
				text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
				// ivep02_03_4 is loaded during text 162, and ivep02_00_1 is unloaded only after
				// the copy below.
				Data.sp.LoadTexture("ivep02_03_4");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.SetCopyScreen(new List<uint>
				{
					0U
				}, 30U, true);
				Data.sp.UnloadTexture("ivep02_00_1");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep02_03_4", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.6f, 0, true, true, true);
				Data.sp.WaitSec(0.4f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 163, 1), '|');
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
				Data.sp.LoadTexture("ivep02_03_4_1");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.SetCopyScreen(new List<uint>
				{
					0U
				}, 30U, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep02_03_4", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					// This overlay is set with a null position, unlike the ivep02_03_2_x and
					// ivep02_03_3_x overlays.
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 10U, "ivep02_03_4_1", null, null);
					Data.sp.m_sb[0U].m_spriteMap[10U].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.4f, 0, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 164, 1), '|');
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
				Data.sp.LoadTexture("ivep02_03_5");
				Data.sp.WaitLoad();
				// se_fuku_05 is loaded and waited on here, so the PlaySeInScript call a few steps
				// later finds it ready.
				Data.sp.LoadSound("se_fuku_05");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.PlaySeInScript("se_fuku_05", 1f);
				Data.sp.FadeBgmInScript(0f, 1f, 1f, false, -1);
				// This pair of fades, out to 30 and back to 31, uses 0.15 seconds and 4 as the
				// fourth argument; the next picture change uses 6.
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 30U, 0.15f, 4, true, true, true);
				// Both ivep02_03_4 textures are released once ivep02_03_5 replaces them.
				Data.sp.UnloadTexture("ivep02_03_4");
				Data.sp.UnloadTexture("ivep02_03_4_1");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep02_03_5", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.SetColorScreen(byte.MaxValue, 30U, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.15f, 4, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 165, 1), '|');
				text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
				Data.sp.LoadTexture("ivep02_03_6");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.SetCopyScreen(new List<uint>
				{
					0U
				}, 30U, true);
				Data.sp.UnloadTexture("ivep02_03_5");
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep02_03_6", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.25f, 6, true, true, true);
				// se_hirate_01, loaded long before, is played as the fade into ivep02_03_6 starts
				// and text 166 is set.
				Data.sp.PlaySeInScript("se_hirate_01", 1f);
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 166, 1), '|');
				text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
				Data.sp.LoadTexture("ivep02_03_7");
				Data.sp.WaitLoad();
				// WaitSec and WaitText pass false as their last argument here, and no
				// HideInterface follows; the interface is hidden only after the choice, at 407.
				Data.sp.WaitSec(0.6f, false);
				Data.sp.WaitText(50U, "test", false);
				Data.sp.FadeBgmInScript(0f, 0.5f, 1f, false, -1);
				Data.sp.PlaySeInScript("se_square", 1f);
				// Text 167 is fetched with -1 as the third argument and passed whole to the
				// dialog, not split on '|'.
				Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioSQText(2, 167, -1), 1, false);
				// The action delegate returns true at once; the second delegate returns false
				// while GetSelect(0) is negative, so the queue stays on this step until a
				// selection of 0 or more is made.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => true, delegate(float e)
				{
					bool result;
					if (Data.sp.GetSelect(0) >= 0)
					{
						result = true;
					}
					else
					{
						result = false;
					}
					return result;
				}, false));
				// The selected index is not stored, so every choice leads to these same steps.
				Data.sp.HideInterface(50U, true);
				Data.sp.SetCopyScreen(new List<uint>
				{
					0U
				}, 30U, true);
				Data.sp.UnloadTexture("ivep02_03_6");
				// Stops se_square and any other effect still playing before the last picture is
				// shown.
				Data.sp.StopAllSeInScript();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep02_03_7", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					return true;
				}, (float e) => true, true));
				// This fade and the one after text 168 both pass 1 as the second argument, over
				// 0.35 and 0.8 seconds.
				Data.sp.FadeBgmInScript(-1f, 1f, 0.35f, false, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.3f, 6, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 168, 1), '|');
				text = list[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, true, false);
				Data.sp.FadeBgmInScript(-1f, 1f, 0.8f, false, -1);
				Data.sp.WaitText(50U, "test", true);
				// RemoveScreenInScript(50) is used here instead of the HideInterface(50) call used
				// after every earlier line.
				Data.sp.RemoveScreenInScript(50U);
				Data.sp.WaitSec(1.5f, true);
				// The music fades to 0 over 15 seconds, longer than the 3.5-second screen fade and
				// 3-second wait that follow it.
				Data.sp.FadeBgmInScript(-1f, 0f, 15f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 40002U, 3.5f, 0, true, true, true);
				Data.sp.UnloadTexture("ivep02_03_7");
				Data.sp.StopAllSeInScript();
				// Both sounds loaded during the event are released here, after StopAllSeInScript.
				Data.sp.UnloadSound("se_fuku_05");
				Data.sp.UnloadSound("se_hirate_01");
				Data.sp.WaitSec(3f, true);
				// This is a plain assignment, not a queued step, so it takes effect when this
				// method runs, not when the queue reaches this point.
				Data.gd.forwardNext = true;
			}
		}
	}
}
