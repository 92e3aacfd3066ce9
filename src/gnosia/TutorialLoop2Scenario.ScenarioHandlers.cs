/*
 * Runs the scripted events of a tutorial scenario, one numbered group per event. Each Condition
 * method checks the day and phase and fills the shared actionData: speaker, target, power, and for
 * some events canPlayUser or counterP. The matching Script method reads those fields to pick lines
 * and names, then issues dialogue, fade, sound, place and texture steps on Data.sp, putting some
 * screen work in lambdas on its scriptQueue so it runs later rather than when the Script method
 * executes. Result methods apply effects such as memory events and love changes to Data.gd, and
 * Finish109 sets the flag Data.gd.forwardNext.
 */
using System;
using System.Collections.Generic;
using gnosia;
using coreSystem;
using util;
using setting;
using UnityEngine;
using UnityEngine.Rendering;
using Rewired;

namespace gnosia
{
	// Token: 0x020003FF RID: 1023
	public partial class TutorialLoop2Scenario : ScenarioContents
	{
		private sealed partial class ScenarioHandlers
		{
			/// <summary>
			/// Single shared instance. The class keeps no fields of its own, so every handler works
			/// only on the ref arguments and the global Data state.
			/// </summary>
			public static readonly TutorialLoop2Scenario.ScenarioHandlers Instance = new TutorialLoop2Scenario.ScenarioHandlers();

			/// <summary>
			/// Shows a caution screen (id 45) around four dialogue blocks, texts 90 to 93, which
			/// alternate between ad.mainP and speaker -2, then finishes with text 94. Screen 45 is
			/// created inside a queued lambda and is later told to finish, then removed by
			/// RemoveScreenInScript(45u), so both ends happen at their place in the queue.
			/// </summary>
			internal void Script090(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);
				// The tutorial text for (2, 90) is one string cut at '|' into fragments, which
				// SetNormalSerifu then takes as a list of lines.
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 90, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, lines, true, true, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc((float e) =>
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviCaution, 45u, true, false, -1);
					return true;
				}), new ScriptParser.Script._EndFunc((float e) => true), false));
				// This fade and the one after the second lambda differ only in their second and
				// third arguments: 0f, 0.2f here and 1f, 1.5f there.
				Data.sp.FadeBgmInScript(-1f, 0f, 0.2f, false, -1);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 91, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 92, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 93, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, true, true, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc((float e) =>
				{
					Data.sp.m_sb[45u].NotifyFinish(1f, 0, true);
					return true;
				}), new ScriptParser.Script._EndFunc((float e) => true), false));
				Data.sp.FadeBgmInScript(-1f, 1f, 1.5f, false, -1);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 94, -1), new char[] { '|' });
				// The fifth argument is false here, as on the last dialogue call of most scripts
				// in this class, where earlier calls pass true.
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, lines, false, true, true, true);
				// WaitText on id 50 comes before the caution screen is removed, so screen 45 stays
				// up until that wait ends.
				Data.sp.WaitText(50u, "test", false);
				Data.sp.RemoveScreenInScript(45u);
			}

			internal void Result090(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Finish090(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Fills ad only on day 1 or earlier and phase 0 or earlier; otherwise ad is left
			/// untouched. For example, day 1 with phase 0 sets mainP 0, the person for id 2 as
			/// target and power 1, while day 2 returns at the first check.
			/// </summary>
			internal void Condition096(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.mainP = 0;
				ad.targetP = Data.gd.personFromId[2];
				ad.power = 1f;
			}

			/// <summary>
			/// Moves the scene to place 7. It fades screens 0 and 20 through screen 30, swaps the
			/// place with footsteps playing, and covers the change with a color screen (50001) and
			/// a place-name screen (50002). It then brings back the background and character
			/// screens and removes the overlays before the two closing dialogue blocks.
			/// </summary>
			internal void Script096(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 96, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, true, true, true, true);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 1f, 4, false, true, true);
				Data.sp.UnloadPlace();
				// LoadPlace is only started here. WaitLoad further down comes after the place-name
				// overlay is queued, so the load can finish while the overlay is on screen.
				Data.sp.LoadPlace(7, true);
				Data.sp.WaitSec(0.2f, true);
				Data.sp.PlaySeInScript("se_ashioto_02", 0.7f);
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc((float e) =>
				{
					Data.sp.SetColorScreen(uint.MaxValue, 50001u, -1);
					Data.sp.SetScreen(Setting.Screen.s_PlaceName, 50002u, true, false, -1);
					Data.sp.m_sb[50001u].SetFade(0.3f, 1f, 0, 0f, -1, false);
					Data.sp.m_sb[50002u].SetFade(0.3f, 1f, 0, 0f, -1, false);
					return true;
				}), new ScriptParser.Script._EndFunc((float e) => true), false));
				// Blocks until both overlay screens have finished the fade queued just above,
				// before the code waits on the load.
				Data.sp.WaitFade(new List<uint> { 50001u, 50002u }, false, true);
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.WaitSec(0.6f, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc((float e) =>
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					// The same two screen ids are faded again with the SetFade values reversed
					// (1f, 0f instead of 0.3f, 1f), after the background and character screens are
					// set beneath them.
					Data.sp.m_sb[50001u].SetFade(1f, 0f, 0, -1f, -1, false);
					Data.sp.m_sb[50002u].SetFade(1f, 0f, 0, -1f, -1, false);
					return true;
				}), new ScriptParser.Script._EndFunc((float e) => true), true));
				Data.sp.WaitFade(new List<uint> { 50001u, 50002u }, true, true);
				Data.sp.WaitSec(0.4f, false);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 97, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 98, -1), new char[] { '|' });
				// Only the first fragment gets "{0}" replaced with the speaker's name, looked up
				// through that person's chara id. A "{0}" in any later fragment stays as is, and
				// the text must produce at least one fragment or lines[0] fails.
				string line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[ad.mainP].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, false, true, true, true);
			}

			internal void Result096(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Finish096(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Uses the same day and phase gate as Condition096, but sets canPlayUser to 1 and
			/// power to 0 and leaves mainP unset. Script100 therefore speaks as whatever mainP ad
			/// already held.
			/// </summary>
			internal void Condition100(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = Data.gd.personFromId[2];
				ad.power = 0f;
			}

			internal void Script100(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 100, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 101, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, false, true, true, true);
			}

			internal void Result100(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Finish100(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Condition103(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = Data.gd.personFromId[2];
				ad.power = 0f;
			}

			/// <summary>
			/// Unlike Script096, this inserts the name of person 0 in the second block, not
			/// ad.mainP's name.
			/// </summary>
			internal void Script103(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 103, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 104, -1), new char[] { '|' });
				string line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, false, true, true, true);
			}

			internal void Result103(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Finish103(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Condition106(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = Data.gd.personFromId[2];
				ad.power = 0f;
			}

			internal void Script106(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 106, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 107, -1), new char[] { '|' });
				string line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, false, true, true, true);
			}

			internal void Result106(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Finish106(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Same gate and field values as Condition096: day 1 or earlier, phase 0, mainP 0,
			/// target id 2, power 1.
			/// </summary>
			internal void Condition109(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.mainP = 0;
				ad.targetP = Data.gd.personFromId[2];
				ad.power = 1f;
			}

			/// <summary>
			/// Fades and unloads the current place without loading a new one, then sets
			/// forwardNext. Finish109 sets forwardNext again, so the flag is true after this event
			/// whichever of the two runs last.
			/// </summary>
			internal void Script109(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 109, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, true, true, true, true);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 1f, 4, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitSec(0.2f, true);
				Data.sp.PlaySeInScript("se_ashioto_02", 0.7f);
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				Data.gd.forwardNext = true;
			}

			internal void Result109(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Finish109(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			}

			/// <summary>
			/// Requires phase to be exactly 1, where the earlier conditions require phase 0 or
			/// less, so these later events only run in that phase. The target is the person for id
			/// 1, and type is set to 0.
			/// </summary>
			internal void Condition111(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 1)
				{
					return;
				}
				ad.power = 1f;
				ad.mainP = 0;
				ad.targetP = Data.gd.personFromId[1];
				ad.type = 0;
			}

			/// <summary>
			/// Stages an event picture. The two textures load one after another, each followed by
			/// WaitLoad, before the queued lambda builds screen 0 from them, so SetTexture uses
			/// textures that have finished loading.
			/// </summary>
			internal void Script111(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 111, -1), new char[] { '|' });
				string line = lines[0];
				// The "{0}" in the first fragment becomes the target's name, taken from ad.targetP
				// set by Condition111.
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 112, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, false, true, true, true);
				Data.sp.LoadTexture("ive001_2");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("ive001_2_1");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 113, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, true, true, true, true);
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc((float e) =>
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ive001_2", null, null);
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					// Layer 10 is placed with an offset of 187.5 on x and is not made visible
					// here. It only appears when the second lambda calls SetVisible on sprite key
					// 10, after the fade into screen 0 starts.
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 10u, "ive001_2_1", new Vector2(187.5f, 0f), null);
					Data.sp.SetColorScreen(255u, 29u, -1);
					return true;
				}), new ScriptParser.Script._EndFunc((float e) => true), true));
				// Screen 29, made by the color screen call in the lambda, is faded through screen
				// 30 over 1.2 seconds. The WaitFade on 30 and the one-second wait that follow hold
				// the next BGM until this finishes.
				Data.sp.SetFadeScreen(new List<uint> { 29u }, 30u, 1.2f, 0, false, true, true);
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				Data.sp.WaitSec(1f, true);
				Data.sp.PlayBgmInScript("bgm06", 0f, 1f, -1, true);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.8f, 0, false, false, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc((float e) =>
				{
					Data.sp.m_sb[0u].m_spriteMap[10u].SetVisible(true);
					return true;
				}), new ScriptParser.Script._EndFunc((float e) => true), false));
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 114, -1), new char[] { '|' });
				// The last block is spoken by ad.targetP, not ad.mainP.
				Data.sp.SetNormalSerifu(ad.targetP, -1, 2, lines, false, true, true, true);
			}

			/// <summary>
			/// Registers two memory events that share their first two arguments (1, 0) and differ
			/// only in the third (0 and 1).
			/// </summary>
			internal void Result111(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(1, 0, 0, false);
				Data.gd.RegMemEvent(1, 0, 1, false);
			}

			internal void Finish111(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// After the phase-1 gate, looks for the counter person. It scans people 1 to totalNum
			/// - 1, so person 0 is never picked, and takes the first one whose doa is doa_Shokei
			/// and whose shokeiList entry equals day - 1. For example, on day 1 with person 3 at
			/// doa_Shokei and shokeiList[3] == 0, counterP becomes 3. If no one matches, counterP
			/// keeps its previous value.
			/// </summary>
			internal void Condition116(ref GameData.scenarioData sd, ref GameData.actionData ad)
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
				ad.targetP = Data.gd.personFromId[1];
				for (int person = 1; person < Data.gd.baseData.totalNum; person++)
				{
					if (Data.gd.chara[person].doa == Setting.Doa.doa_Shokei && Data.gd.baseData.shokeiList[person] == Data.gd.baseData.day - 1)
					{
						ad.counterP = person;
						break;
					}
				}
				ad.power = 0f;
			}

			/// <summary>
			/// Fades screen 0 through 30 and hides the sprite on screen 0 at key 10 (the layer
			/// shown at the end of Script111) before the target names the counter person in the
			/// third block.
			/// </summary>
			internal void Script116(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 116, -1), new char[] { '|' });
				string line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, lines, true, true, true, true);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.4f, 0, false, false, true);
				Data.sp.SetVisible(0u, 10, false);
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 117, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 118, -1), new char[] { '|' });
				line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[ad.counterP].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, false, true, true, true);
			}

			/// <summary>
			/// Changes love between the target and person 0 by 0.025. Result120 uses 0.05 and
			/// Result124 uses -0.05, so which of the three events runs decides the size and sign of
			/// the change.
			/// </summary>
			internal void Result116(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeLove(ad.targetP, 0, 0.025f);
			}

			internal void Finish116(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Same gate and counterP search as Condition116. Of the two, only the Script methods
			/// differ.
			/// </summary>
			internal void Condition120(ref GameData.scenarioData sd, ref GameData.actionData ad)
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
				ad.targetP = Data.gd.personFromId[1];
				for (int person = 1; person < Data.gd.baseData.totalNum; person++)
				{
					if (Data.gd.chara[person].doa == Setting.Doa.doa_Shokei && Data.gd.baseData.shokeiList[person] == Data.gd.baseData.day - 1)
					{
						ad.counterP = person;
						break;
					}
				}
				ad.power = 0f;
			}

			internal void Script120(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 120, -1), new char[] { '|' });
				string line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 121, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, true, true, true, true);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.4f, 0, false, false, true);
				Data.sp.SetVisible(0u, 10, false);
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 122, -1), new char[] { '|' });
				line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[ad.counterP].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, false, true, true, true);
			}

			internal void Result120(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeLove(ad.targetP, 0, 0.05f);
			}

			internal void Finish120(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Same counterP search as Condition116, but sets mainP to 0 and power to 1 and does
			/// not set canPlayUser.
			/// </summary>
			internal void Condition124(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 1)
				{
					return;
				}
				ad.mainP = 0;
				ad.targetP = Data.gd.personFromId[1];
				for (int person = 1; person < Data.gd.baseData.totalNum; person++)
				{
					if (Data.gd.chara[person].doa == Setting.Doa.doa_Shokei && Data.gd.baseData.shokeiList[person] == Data.gd.baseData.day - 1)
					{
						ad.counterP = person;
						break;
					}
				}
				ad.power = 1f;
			}

			/// <summary>
			/// Wraps the exchange in a message screen (id 35) that is created in a queued lambda
			/// and removed by RemoveScreenInScript(35u) after the last dialogue block. The first
			/// block is spoken by -2 and inserts the name of ad.mainP, which is 0 from
			/// Condition124.
			/// </summary>
			internal void Script124(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc((float e) =>
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35u, true, false, -1);
					return true;
				}), new ScriptParser.Script._EndFunc((float e) => true), true));
				Data.sp.WaitSec(0.4f, false);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 124, -1), new char[] { '|' });
				string line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[ad.mainP].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(-2, ad.targetP, 1, lines, true, true, true, true);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.4f, 0, false, false, true);
				Data.sp.SetVisible(0u, 10, false);
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 125, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 126, -1), new char[] { '|' });
				line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[ad.counterP].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, false, true, true, true);
				Data.sp.RemoveScreenInScript(35u);
			}

			internal void Result124(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeLove(ad.targetP, 0, -0.05f);
			}

			internal void Finish124(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Uses the same phase-1 gate and executed-person search as Condition116. The person
			/// found goes into targetP, not counterP, and the person for id 1 becomes mainP, so the
			/// roles are reversed from the other phase-1 conditions.
			/// </summary>
			internal void ConditionExecutedTalk(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 1)
				{
					return;
				}
				ad.mainP = Data.gd.personFromId[1];
				for (int person = 1; person < Data.gd.baseData.totalNum; person++)
				{
					if (Data.gd.chara[person].doa == Setting.Doa.doa_Shokei && Data.gd.baseData.shokeiList[person] == Data.gd.baseData.day - 1)
					{
						ad.targetP = person;
						break;
					}
				}
				ad.power = 1f;
			}
		}
	}
}
