/*
 * Builds the tutorial's second-day morning: cutscene handlers queue timed steps on the script
 * player `Data.sp`, and short gate handlers fill in an `actionData` when the day and phase match.
 * Both kinds share the global game state `Data.gd` and the player `Data.sp`. The cutscenes hand
 * screens to one another by numeric layer ids: the knock scene leaves layers 50001 and 50002 up,
 * and the meeting scene fades them out. Setting `Data.gd.forwardNext` lets the scenario move on,
 * and the dialog scenes block the queue until a choice exists.
 */
using System;
using System.Collections.Generic;
using coreSystem;
using setting;
using UnityEngine;
using util;

namespace gnosia
{
	public partial class TutorialLoop1Scenario : ScenarioContents
	{
		private sealed partial class TutorialHandlers
		{
			/// <summary>
			/// One shared instance; the handlers keep no fields of their own, so every caller can
			/// use this object.
			/// </summary>
			public static readonly TutorialLoop1Scenario.TutorialHandlers Instance = new TutorialLoop1Scenario.TutorialHandlers();

			/// <summary>
			/// Builds the wake-up cutscene as queued steps. The lambdas run later, when the queue
			/// processes them, not during this call. Each line of text is fetched by id, split on
			/// '|' into pages, and has "{0}" filled with the name of the character in slot 0.
			/// </summary>
			internal void PlayWakeUpScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The `true` passed last to this first `Script` differs from the later ones, which
				// pass `false`. The layer-35 message screen it shows stays up until `EndScenario`
				// or the memory scene removes it.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => { Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35U, true, false, -1); return true; }, (float e) => { return true; }, true));
				Data.sp.SetNormalClipAnim(-1);
				Data.sp.WaitSec(0.4f, false);
				Data.sp.FadeBgmInScript(-1f, 0.6f, 1f, false, -1);
				// Only the first page gets the name substituted. A "{0}" in a later page would be
				// shown as it is.
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 110, -1), '|');
				string txt = list[0];
				Util.Replace(ref txt, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = txt;
				Data.sp.SetNormalSerifu(-2, 0, -1, list, true, true, true, true);
				Data.sp.WaitClipAnim(new List<uint> { 0U, 20U }, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 111, 0), '|');
				txt = list[0];
				Util.Replace(ref txt, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = txt;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, false, false, true);
				// Layer 35 is removed before `SetScreen` is called again, so the screen starts
				// over instead of stacking a second copy on the same layer.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => { Data.sp.RemoveScreen(35U); Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35U, true, false, -1); return true; }, (float e) => { return true; }, false));
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 112, -1), '|');
				txt = list[0];
				Util.Replace(ref txt, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = txt;
				Data.sp.SetNormalSerifu(-2, ad.mainP, 1, list, true, false, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 113, 3), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 114, 0), '|');
				txt = list[0];
				Util.Replace(ref txt, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = txt;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
				// The music fades to 0 over 2 seconds while layers 0 and 20 fade into layer 30, so
				// sound and picture leave together.
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
				Data.sp.SetFadeScreen(new List<uint> { 0U, 20U }, 30U, 0.6f, 0, false, true, true);
				// The room textures are unloaded only after the fade-out has been queued. Both
				// names must match what was loaded earlier, such as "personalRoom2" in
				// `PlayKnockScene`.
				Data.sp.UnloadTexture("personalRoom2");
				Data.sp.UnloadTexture("personalRoom2b");
				Data.sp.WaitSec(0.2f, true);
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				// This waits on layer 30, the target of the fade above. The door sound plays at
				// about 0.2 seconds into that fade.
				Data.sp.WaitFade(new List<uint> { 30U }, true, true);
				Data.sp.WaitSec(1f, true);
				Data.sp.PlaySeInScript("se_okiagari", 1f);
				Data.sp.WaitSec(0.4f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 115, -1), '|');
				txt = list[0];
				Util.Replace(ref txt, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = txt;
				Data.sp.SetNormalSerifu(-2, 0, -1, list, true, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 116, -1), '|');
				txt = list[0];
				Util.Replace(ref txt, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = txt;
				Data.sp.SetNormalSerifu(-2, 0, -1, list, true, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 117, -1), '|');
				txt = list[0];
				Util.Replace(ref txt, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = txt;
				// Unlike the pages before it, this last line passes `false` as its first flag.
				Data.sp.SetNormalSerifu(-2, 0, -1, list, false, true, true, true);
			}

			/// <summary>
			/// Empty handler: it leaves both structs untouched, so the action keeps whatever
			/// `power` and actors it already had.
			/// </summary>
			internal void NoAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Ends the scenario: it marks the flow to advance, moves to state 21, and removes the
			/// interface (50) and message (35) layers that the cutscenes left on screen.
			/// </summary>
			internal void EndScenario(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
				Data.sp.RemoveScreen(50U);
				Data.sp.RemoveScreen(35U);
			}

			/// <summary>
			/// Raises `power` to 1 only on day 2. On any other day the value set by earlier code is
			/// left as it is, not reset.
			/// </summary>
			internal void EnableOnSecondDay(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day != 2)
				{
					return;
				}
				ad.power = 1f;
			}

			/// <summary>
			/// On the first pass after a load, `loadFlg` is cleared instead of saving. Every later
			/// pass calls `AutoSave` with 60000. Both paths set `forwardNext`.
			/// </summary>
			internal void AutoSaveAndForward(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (!Data.gd.loadFlg)
				{
					Data.sp.AutoSave(60000U);
				}
				else
				{
					Data.gd.loadFlg = false;
				}
				Data.gd.forwardNext = true;
			}

			/// <summary>
			/// Writes a daily-log entry for today. If the previous day had deaths, it also writes
			/// one entry for each person whose recorded death day equals today minus 2.
			/// </summary>
			internal void RegisterDailyLog(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 0, byte.MaxValue, Data.gd.baseData.day, 15);
				// Worked case: on day 3, `GetDeadNum(2)` is checked, and the people matched are
				// those with `deadList[i] == 1`. On day 1 the whole block is skipped.
				if (Data.gd.baseData.day > 1 && Data.gd.GetDeadNum(Data.gd.baseData.day - 1) > 0)
				{
					for (int i = 0; i < (int)Data.gd.baseData.totalNum; i++)
					{
						if ((int)Data.gd.baseData.deadList[i] == Data.gd.baseData.day - 2)
						{
							// `16 | i` puts the person index into the low bits with bit 4 set. For
							// example, i = 3 gives 19.
							Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 2, byte.MaxValue, (byte)(16 | i));
						}
					}
				}
			}

			internal void SetStateFive(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState(5);
			}

			/// <summary>
			/// Fills the action only on day 2 while `phase` is not above 0. `targetP` is fixed at 0
			/// and the main actor comes from the scenario.
			/// </summary>
			internal void SelectPlayerOnSecondDayMorning(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day != 2)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.mainP = sd.mainP;
				ad.targetP = 0;
				ad.power = 1f;
			}

			/// <summary>
			/// Builds the morning knock sequence. A caution screen covers the loading of place 6,
			/// the knock plays, the view cuts to a personal-room texture, and after a door sound
			/// place 31 loads with the main actor. Finally it fades to black while place 5 loads,
			/// leaving layers 50001 and 50002 for `PlayMeetingScene` to fade out.
			/// </summary>
			internal void PlayKnockScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.LoadPlace(6, true);
				// Colour layer 40 and the caution layer 45 are put up before `WaitLoad`, so they
				// cover the screen while place 6 loads.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => { Data.sp.SetColorScreen(byte.MaxValue, 40U, -1); Data.sp.SetScreen(Setting.Screen.s_LeviCaution, 45U, true, false, -1); return true; }, (float e) => { return true; }, false));
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => { Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1); Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1); Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1); return true; }, (float e) => { return true; }, false));
				// The cover layer 40 fades into layer 41, and the wait below targets 41, matching
				// the pattern of waiting on the target layer.
				Data.sp.SetFadeScreen(new List<uint> { 40U }, 41U, 1f, 0, false, true, true);
				Data.sp.WaitFade(new List<uint> { 41U }, true, true);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 122, -1), '|');
				Data.sp.SetNormalSerifu(-2, -1, -1, list, true, true, true, true);
				Data.sp.PlayBgmInScript("bgm04", 0f, 0.7f, -1, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 123, -1), '|');
				Data.sp.SetNormalSerifu(-2, -1, -1, list, true, true, true, true);
				Data.sp.PlaySeInScript("se_nokku_h", 1f);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 124, -1), '|');
				string txt = list[0];
				Util.Replace(ref txt, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = txt;
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, -1, list, false, true, true, true);
				// The place is unloaded while the fade to layer 30 runs. The texture loads in
				// parallel, and both waits must finish before layer 0 uses it.
				Data.sp.SetFadeScreen(new List<uint> { 0U }, 30U, 0.3f, 4, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.LoadTexture("personalRoom2");
				Data.sp.WaitFade(new List<uint> { 30U }, true, true);
				Data.sp.WaitLoad();
				// Layer 0 is set to `s_none` and then given the "personalRoom2" texture directly
				// through `m_sb[0]`. This needs the `LoadTexture` call and the `WaitLoad` above to
				// have run first.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => { Data.sp.SetColorScreen(byte.MaxValue, 29U, -1); Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1); Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "personalRoom2", null, null); Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true); return true; }, (float e) => { return true; }, false));
				Data.sp.SetFadeScreen(new List<uint> { 29U }, 30U, 0.3f, 4, false, true, true);
				Data.sp.WaitFade(new List<uint> { 30U }, true, true);
				// This pauses on layer 50 before the second knock. The text passed is "test".
				Data.sp.WaitText(50U, "test", true);
				Data.sp.PlaySeInScript("se_nokku_h", 1f);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 125, -1), '|');
				txt = list[0];
				Util.Replace(ref txt, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = txt;
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, -1, list, true, true, true, true);
				Data.sp.HideInterface(50U, true);
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.SetFadeScreen(new List<uint> { 0U }, 30U, 0.6f, 0, false, true, true);
				Data.sp.UnloadTexture("personalRoom2");
				Data.sp.LoadPlace(31, true);
				Data.sp.WaitFade(new List<uint> { 30U }, true, true);
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => { Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1); Data.sp.SetColorScreen(byte.MaxValue, 29U, -1); return true; }, (float e) => { return true; }, false));
				Data.sp.ShowChara(ad.mainP, 4, 1, 20U, false);
				// This clip rectangle has a 16:9 ratio (720/405). `PlayMemoryScene` later passes
				// 0, 0 and the display size to open the clip to full screen.
				Data.sp.SetClipAnim(new List<uint> { 0U, 20U }, new Vector4(120f, 40f, 720f, 405f), 0f, 1f, true, null, true);
				Data.sp.SetFadeScreen(new List<uint> { 29U }, 30U, 0.6f, 0, false, true, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
				Data.sp.WaitFade(new List<uint> { 30U }, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 126, 1), '|');
				txt = list[0];
				Util.Replace(ref txt, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = txt;
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, false, true);
				// Layer 45 is told to finish over 2 seconds, then is removed only after the next
				// line of dialogue. This gives it time to end before `RemoveScreen`.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => { Data.sp.m_sb[45U].NotifyFinish(2f, 0, true); return true; }, (float e) => { return true; }, false));
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 127, 6), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, false, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => { Data.sp.RemoveScreen(45U); return true; }, (float e) => { return true; }, false));
				Data.sp.PlayBgmInScript("bgm03", 0f, 0.75f, -1, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 128, 0), '|');
				txt = list[0];
				Util.Replace(ref txt, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = txt;
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 129, 3), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 130, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, false, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.PlaySeInScript("se_ashioto_01", 0.7f);
				// All three view layers fade into 50003. The wait below passes `false` as its last
				// flag, unlike the other waits here.
				Data.sp.SetFadeScreen(new List<uint> { 0U, 20U, 50U }, 50003U, 0.75f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.LoadPlace(5, true);
				// Colour layer 50001 and the place-name layer 50002 are set up under the fade.
				// `PlayMeetingScene` expects them to exist, because it fades both out through
				// `m_sb`.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => { Data.sp.SetColorScreen(uint.MaxValue, 50001U, -1); Data.sp.SetScreen(Setting.Screen.s_PlaceName, 50002U, true, false, -1); return true; }, (float e) => { return true; }, false));
				Data.sp.WaitLoad();
				Data.sp.WaitFade(new List<uint> { 50003U }, true, false);
				// `forwardNext` is set once all steps are queued, not after they have played.
				Data.gd.forwardNext = true;
			}

			internal void NoActionFirst(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void NoActionSecond(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Works the same as `SelectCompanionForTalk`: it acts only on day 2 in phase 1, and
			/// the target is the person mapped from id 2.
			/// </summary>
			internal void SelectCompanionOnSecondDay(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day != 2)
				{
					return;
				}
				if (Data.gd.baseData.phase != 1)
				{
					return;
				}
				ad.mainP = sd.mainP;
				ad.targetP = Data.gd.personFromId[2];
				ad.power = 1f;
			}

			/// <summary>
			/// Opens the meeting. `pos` must be set before `ShowChara` reads it, and the `m_sb`
			/// lookups for 50001 and 50002 need `PlayKnockScene` to have created those layers.
			/// </summary>
			internal void PlayMeetingScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.pos = 1;
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.WaitSec(0.6f, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => { Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1); Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1); Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1); Data.sp.m_sb[50001U].SetFade(0.3f, 0f, 0, -1f, -1, false); Data.sp.m_sb[50002U].SetFade(0.3f, 0f, 0, -1f, -1, false); return true; }, (float e) => { return true; }, false));
				Data.sp.ShowChara(ad.targetP, 0, Data.gd.pos, 20U, false);
				Data.sp.WaitFade(new List<uint> { 50001U, 50002U }, true, true);
				Data.sp.WaitSec(0.35f, true);
				Data.sp.PlayBgmInScript("bgm01", 3f, 1f, -1, true);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 132, 0), '|');
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, true, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 133, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 134, 5), '|');
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 135, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 2, list, false, false, false, true);
				// This waits on the interface layer before the tutorial dialog opens.
				Data.sp.WaitText(50U, "test", true);
				Data.sp.PlaySeInScript("se_square", 1f);
				// The button-name placeholders are filled on the whole text without splitting on
				// '|', because the text goes to a dialog rather than to speech pages.
				string txt = Data.sp.m_rs.GetScenarioTutorialText(1, 136, -1);
				Util.Replace(ref txt, "{0}", Data.sp.m_rs.GetButtonName(4));
				Util.Replace(ref txt, "{1}", Data.sp.m_rs.GetButtonName(5));
				Data.sp.SetDialogScreen(50400U, txt, 2, false);
				// The second lambda is the completion test: the queue holds here until
				// `GetSelect(0)` returns 0 or more, meaning a choice exists. This method does not
				// set `forwardNext`.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => { return true; }, (float e) => { return Data.sp.GetSelect(0) >= 0; }, false));
			}

			internal void NoActionDiscussionFirst(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void NoActionDiscussionSecond(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Repeats the day-2, phase-1 gate. The target is `personFromId[2]` and the power is 1.
			/// </summary>
			internal void SelectCompanionForTalk(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day != 2)
				{
					return;
				}
				if (Data.gd.baseData.phase != 1)
				{
					return;
				}
				ad.mainP = sd.mainP;
				ad.targetP = Data.gd.personFromId[2];
				ad.power = 1f;
			}

			/// <summary>
			/// Plays a flashback. The view fades to a tinted scene showing `personFromId[1]`,
			/// speaking as person 0. It then fades back with colour layers 5 and 25 removed,
			/// returns to full-screen clipping, removes the message layer 35, and waits on a
			/// two-button dialog before setting `forwardNext`.
			/// </summary>
			internal void PlayMemoryScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => { Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35U, true, false, -1); return true; }, (float e) => { return true; }, true));
				Data.sp.SetNormalClipAnim(-1);
				Data.sp.WaitSec(0.4f, false);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 138, -1), '|');
				Data.sp.SetNormalSerifu(-2, -1, -1, list, true, true, true, true);
				Data.sp.WaitClipAnim(new List<uint> { 0U, 20U }, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 139, 3), '|');
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, true, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0.2f, 0.8f, false, -1);
				// This fade passes 5 as the fourth argument, where the other fades here pass 0.
				// The colour layers queued next are created under the fade to layer 30.
				Data.sp.SetFadeScreen(new List<uint> { 0U, 20U }, 30U, 0.4f, 5, false, false, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => { Data.sp.SetColorScreen(byte.MaxValue, 5U, -1); Data.sp.SetColorScreen(2687516784U, 25U, -1); return true; }, (float e) => { return true; }, false));
				Data.sp.UnvisibleAllChara(20U, -1);
				Data.sp.ShowChara(Data.gd.personFromId[1], 0, 1, 20U, false);
				Data.sp.SetClipAnim(new List<uint> { 0U, 20U }, new Vector4(120f, 40f, 720f, 405f), 0f, 1f, true, null, true);
				Data.sp.WaitFade(new List<uint> { 30U }, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 140, 0), '|');
				Data.sp.SetNormalSerifu(0, -1, 1, list, true, true, true, true);
				Data.sp.FadeBgmInScript(-1f, 1f, 1.2f, false, -1);
				// Layers 5 and 25 are included in this fade before `RemoveScreenInScript` removes
				// them. This keeps the removal itself from showing on screen.
				Data.sp.SetFadeScreen(new List<uint> { 0U, 5U, 20U, 25U }, 30U, 0.8f, 0, false, false, true);
				Data.sp.RemoveScreenInScript(5U);
				Data.sp.RemoveScreenInScript(25U);
				Data.sp.UnvisibleAllChara(20U, -1);
				Data.sp.ShowChara(ad.mainP, 3, 2, 20U, false);
				Data.sp.SetClipAnim(new List<uint> { 0U, 20U }, new Vector4(0f, 0f, (float)Data.sp.m_rs.m_displaySize.width, (float)Data.sp.m_rs.m_displaySize.height), 0f, 1f, true, null, true);
				Data.sp.WaitFade(new List<uint> { 30U }, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 141, 3), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 2, list, true, false, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 143, 5), '|');
				string txt = list[0];
				Util.Replace(ref txt, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = txt;
				Data.sp.SetNormalSerifu(ad.mainP, -1, 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 144, 5), '|');
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, true, false, false, true);
				// The message layer 35, put up when the scene began, is removed before the last
				// line of dialogue.
				Data.sp.RemoveScreenInScript(35U);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 145, 0), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 2, list, true, false, false, true);
				Data.sp.SetNormalClipAnim(-1);
				Data.sp.WaitClipAnim(new List<uint> { 0U, 20U }, true);
				Data.sp.PlaySeInScript("se_square", 1f);
				txt = Data.sp.m_rs.GetScenarioTutorialText(1, 146, -1);
				Util.Replace(ref txt, "{0}", Data.sp.m_rs.GetButtonName(1));
				Util.Replace(ref txt, "{1}", Data.sp.m_rs.GetButtonName(0));
				Data.sp.SetDialogScreen(50400U, txt, 3, false);
				// As in the meeting scene, the queue blocks until `GetSelect(0)` is 0 or more. The
				// `forwardNext` set below is set when this method runs.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => { return true; }, (float e) => { return Data.sp.GetSelect(0) >= 0; }, false));
				Data.gd.forwardNext = true;
			}

			internal void NoActionBeforeVote(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void SetStateEight(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState(8);
			}

			/// <summary>
			/// Sets up the action's actors from the scenario flags. If bits 4096 and 8192 are both
			/// set, nothing changes. With 4096 clear the roles are copied as they are; with 4096
			/// set the main and target roles are swapped. `power` becomes 10000 and `type` becomes
			/// 5.
			/// </summary>
			internal void SetUpMainActors(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 12288U) == 12288U)
				{
					return;
				}
				// People in group 0, minus those in groups 6 and 9, with bit 0 cleared by the mask
				// and cut to 16 bits. For example, 0b1111 & ~0b0100 gives 0b1011, and clearing bit
				// 0 leaves 0b1010, which is 10.
				ad.canPlayUser = (ushort)((Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9] & 4294967294L));
				if ((sd.flg & 4096U) == 0U)
				{
					ad.mainP = (int)sd.mainP;
					ad.targetP = (int)sd.targetP;
				}
				else
				{
					if ((sd.flg & 8192U) != 0U)
					{
						return;
					}
					// Example: with `flg` = 4096, the scenario's target becomes the acting person
					// and its main person becomes the target.
					ad.mainP = (int)sd.targetP;
					ad.targetP = (int)sd.mainP;
				}
				ad.power = 10000f;
				ad.type = 5;
			}
		}
	}
}
