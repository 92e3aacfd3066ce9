/*
 * Scripts a tutorial sequence as sets of Condition, Action, After and Finish handlers: a
 * meeting-end scene, a wake-up scene, a clear-name line, three short talks and an introduction
 * check. Each Condition handler leaves the action data untouched unless bits 64 and 32 of sd.flg
 * are both set and the day is at most 1. When those hold, it fills in power and participants in
 * ad. Action handlers then issue dialogue, sound, fade and wait steps through Data.sp, some as
 * lambdas pushed onto its scriptQueue, in the order they are meant to play. All text comes from
 * tutorial 1 entries via TutorialLines, and handlers share state only through Data.sp, Data.gd and
 * the ref parameters.
 */
using System.Collections.Generic;
using coreSystem;
using util;
using UnityEngine;

namespace gnosia
{
	public partial class TutorialLoop1Scenario : ScenarioContents
	{
		private sealed partial class ScenarioHandlers
		{
			/// <summary>
			/// One shared instance; the handlers declare no fields, so all their state lives in
			/// Data.sp, Data.gd and the ref arguments.
			/// </summary>
			public static readonly TutorialLoop1Scenario.ScenarioHandlers Instance = new TutorialLoop1Scenario.ScenarioHandlers();

			/// <summary>
			/// Reads the tutorial 1 text for the given entry and variant, then splits it on '|' so
			/// each segment becomes one list element passed as a line of dialogue.
			/// </summary>
			private static List<string> TutorialLines(int line, int variant)
			{
				return Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, line, variant), new char[] { '|' });
			}

			/// <summary>
			/// Like TutorialLines, but fills the "{2}" placeholder with Data.gd.clearName in the
			/// first element only; later elements keep any placeholder as is. The text must yield
			/// at least one element or lines[0] throws.
			/// </summary>
			private static List<string> TutorialLinesWithClearName(int line, int variant)
			{
				List<string> lines = TutorialLines(line, variant);
				// Util.Replace works on a ref string, so the result has to be written back into
				// the list afterwards.
				string first = lines[0];
				Util.Replace(ref first, "{2}", Data.gd.clearName);
				lines[0] = first;
				return lines;
			}

			internal void MeetingEndAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> lines;
				// A mainP of 0 marks an action whose participants are unset. It then takes
				// sd.mainP and opens with person 0 speaking; otherwise targetP opens, addressing
				// mainP.
				if (ad.mainP == 0)
				{
					ad.mainP = sd.mainP;
					lines = TutorialLines(364, 1);
					Data.sp.SetNormalSerifu(0, ad.mainP, 2, lines, true, false, true, true);
				}
				else
				{
					lines = TutorialLines(365, 4);
					Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, lines, true, false, false, true);
				}
				// A target of -1 is used for lines with no addressee.
				Data.sp.SetNormalSerifu(ad.mainP, -1, 2, TutorialLines(366, 5), true, false, false, true);
				Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 1, TutorialLines(367, 1), true, false, false, true);
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, TutorialLines(368, 0), false, false, false, true);
				// Queued step whose second predicate checks that the "test" text area of m_sb[50]
				// has a nowLine of at least 1; the sound and fade calls follow it in the queue.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(
					e => true,
					e => Data.sp.m_sb[50u].m_textAreaMap["test"].nowLine >= 1,
					false));
				Data.sp.PlaySeInScript("se_jin_24", 1f);
				Data.sp.FadeBgmInScript(0f, 1f, 4f, false, -1);
				// Waits on the same text area, then hides the interface before the next block of
				// dialogue starts.
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, TutorialLines(369, 0), true, true, true, true);
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, TutorialLines(370, 0), true, false, false, true);
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, TutorialLines(371, 5), true, false, false, true);
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, TutorialLines(372, 4), true, false, false, true);
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, TutorialLines(373, 5), true, false, false, true);
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, TutorialLines(374, 3), true, false, false, true);
				Data.sp.SetNormalSerifu(ad.counterP, ad.targetP, 0, TutorialLines(375, 1), true, false, false, true);
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, TutorialLines(376, 5), true, false, false, true);
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, TutorialLines(377, 0), true, false, false, true);
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, TutorialLines(378, 5), true, true, false, true);
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, TutorialLines(379, 0), true, true, false, true);
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, TutorialLines(380, 0), true, false, false, true);
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, TutorialLines(381, 0), true, false, false, true);
				Data.sp.PlaySeInScript("se_jin_10", 1f);
				Data.sp.FadeBgmInScript(0f, 1f, 2f, false, -1);
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, TutorialLines(382, 1), true, false, false, true);
				Data.sp.SetNormalSerifu(ad.counterP, ad.targetP, 0, TutorialLines(383, 1), true, false, false, true);
				Data.sp.SetNormalSerifu(ad.targetP, ad.counterP, 1, TutorialLines(384, 2), true, false, false, true);
				Data.sp.SetNormalSerifu(ad.counterP, -1, 0, TutorialLines(385, 4), true, false, false, true);
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, TutorialLines(386, 0), true, false, false, true);
				// This speaker is looked up by id 1 through personFromId rather than taken from
				// ad.
				Data.sp.SetNormalSerifu(Data.gd.personFromId[1], ad.targetP, 0, TutorialLines(387, 0), true, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 3f, true, -1);
				Data.sp.PlaySeInScript("se_ashioto_02", 0.7f);
				// Queued step that applies a colour screen to slot 30 and starts its one-second
				// fade-in, returning true at once; the WaitFade on slot 30 below is what waits for
				// it.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(
					e =>
					{
						Data.sp.SetColorScreen(255u, 30u, -1);
						Data.sp.m_sb[30u].SetFadeIn(1f, 0);
						return true;
					},
					e => true,
					false));
				// Clip animation is reset, then clip slots 0 and 20 and fade slot 30 are waited
				// on, plus one second. All sound effects stop before the final door sound is
				// queued.
				Data.sp.SetNormalClipAnim(-1);
				Data.sp.WaitClipAnim(new List<uint> { 0u, 20u }, true);
				Data.sp.WaitFade(new List<uint> { 30u }, false, true);
				Data.sp.WaitSec(1f, true);
				Data.sp.StopAllSeInScript();
				Data.sp.PlaySeInScript("se_jidoudoa", 0.7f);
				// Plain assignment, so forwardNext is set when this handler runs, not when the
				// queued steps play.
				Data.gd.forwardNext = true;
			}

			internal void MeetingEndAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Ending the meeting-end action moves the game to state 15.
			/// </summary>
			internal void MeetingEndFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState(15, ref sd);
			}

			internal void WakeUpCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 64) == 0 || (sd.flg & 32) == 0 || Data.gd.baseData.day > 1)
				{
					return;
				}
				// Power 10000 here, where the talk conditions set power 0 and canPlayUser 1.
				ad.power = 10000f;
				ad.mainP = sd.mainP;
			}

			internal void WakeUpAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The texture is loaded and waited for (after a 1.8 second wait) before the queued
				// step swaps it onto character 11. Without WaitLoad the swap could find it
				// missing.
				Data.sp.LoadTexture("p11a");
				Data.sp.WaitSec(1.8f, true);
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(
					e =>
					{
						Data.sp.ChangeCharaTexture(11u, "p11a", 10u, 20u, true);
						return true;
					},
					e => true,
					true));
				// All characters are hidden on slot 20 and only mainP is shown, then a clip
				// rectangle on slots 0 and 20 and a fade on slot 30 frame the scene.
				Data.sp.UnvisibleAllChara(20u, -1);
				Data.sp.ShowChara(ad.mainP, 6, 1, 20u, false);
				Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(180f, 80f, 600f, 337.5f), 0f, 1f, true, default(Vector4?), true);
				Data.sp.SetFadeScreen(new List<uint> { 30u }, 31u, 0.6f, 0, true, true, true);
				Data.sp.WaitSec(0.2f, true);
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, TutorialLines(389, 5), false, true, true, true);
				Data.sp.WaitSec(0.4f, true);
				Data.sp.PlayBgmInScript("bgm18", 2f, 0.85f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				// These three lines insert the clear name through TutorialLinesWithClearName; the
				// first of them follows the interface hide above.
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, TutorialLinesWithClearName(390, 2), true, true, false, true);
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, TutorialLinesWithClearName(391, 4), true, true, false, true);
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, TutorialLinesWithClearName(392, 5), false, true, false, true);
			}

			internal void WakeUpAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void WakeUpFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void ClearNameCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 64) == 0 || (sd.flg & 32) == 0 || Data.gd.baseData.day > 1)
				{
					return;
				}
				ad.power = 10000f;
				ad.mainP = sd.mainP;
			}

			internal void ClearNameAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// With more than 3 recorded actions, only the latest entry is removed; for example
				// 5 entries become 4, while 3 or fewer are left alone.
				if (Data.gd.actionsDid.Count > 3)
				{
					Data.gd.actionsDid.RemoveAt(Data.gd.actionsDid.Count - 1);
				}
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, TutorialLines(394, 5), false, true, false, true);
			}

			internal void ClearNameAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void ClearNameFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void FirstTalkCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 64) == 0 || (sd.flg & 32) == 0 || Data.gd.baseData.day > 1)
				{
					return;
				}
				// Marks the action as playable by the user and sets targetP to the same person as
				// mainP.
				ad.canPlayUser = 1;
				ad.power = 0f;
				ad.mainP = sd.mainP;
				ad.targetP = sd.mainP;
			}

			internal void FirstTalkAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Person 0 speaks to the target, who answers; the Second and Third talk actions
				// follow the same two-line shape with other entries.
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, TutorialLines(396, 5), true, false, true, true);
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, TutorialLines(397, 1), false, false, false, true);
			}

			internal void FirstTalkAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void FirstTalkFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void SecondTalkCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 64) == 0 || (sd.flg & 32) == 0 || Data.gd.baseData.day > 1)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.power = 0f;
				ad.mainP = sd.mainP;
				ad.targetP = sd.mainP;
			}

			internal void SecondTalkAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, TutorialLines(399, 5), true, false, true, true);
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, TutorialLines(400, 7), false, false, false, true);
			}

			internal void SecondTalkAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void SecondTalkFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void ThirdTalkCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 64) == 0 || (sd.flg & 32) == 0 || Data.gd.baseData.day > 1)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.power = 0f;
				ad.mainP = sd.mainP;
				ad.targetP = sd.mainP;
			}

			internal void ThirdTalkAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, TutorialLines(402, 5), true, false, true, true);
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, TutorialLines(403, 4), false, false, false, true);
			}

			internal void ThirdTalkAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void ThirdTalkFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void IntroductionCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 64) == 0 || (sd.flg & 32) == 0 || Data.gd.baseData.day > 1)
				{
					return;
				}
				ad.power = 10000f;
				ad.mainP = sd.mainP;
				// The introduction targets the person with id 2, looked up through personFromId.
				ad.targetP = Data.gd.personFromId[2];
			}
		}
	}
}
