/*
 * Runs the first day of the first tutorial loop as a set of step handlers that share state through
 * sd, ad and the global Data.gd and Data.sp objects. InitLoop builds a fixed five-seat game and
 * stores the main player and the y_Jinro seat in sd.mainP and sd.targetP, which later scenes read.
 * Each Condition method checks day, phase and sometimes the count of actions done, and writes
 * power, mainP, targetP or canPlayUser into ad. Each Scene method queues text, fades, sprite
 * swaps, loads and sounds on Data.sp, and each Memory method registers memory events. Setting
 * Data.gd.forwardNext moves the flow on.
 */
using System.Collections.Generic;
using setting;
using coreSystem;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using TMPro;
using UnityEngine.SceneManagement;
using util;

namespace gnosia
{
	public partial class TutorialLoop1Scenario : ScenarioContents
	{
		private sealed partial class Handlers
		{
			/// <summary>
			/// Single shared instance; the class has no fields, so all state lives in sd, ad,
			/// Data.gd and Data.sp.
			/// </summary>
			public static readonly TutorialLoop1Scenario.Handlers Instance = new TutorialLoop1Scenario.Handlers();

			public Handlers()
			{
			}

			/// <summary>
			/// Bit 2048 of sd.flg is set by InitLoop, so this gives power 1 only before loop setup
			/// has run. For example, flg 0 gives type 0 and power 1, while flg 2048 returns with ad
			/// left as it was.
			/// </summary>
			internal void InitCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 2048) != 0)
				{
					return;
				}
				ad.type = 0;
				ad.power = 1f;
			}

			internal void InitLoop(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Sets the bit that InitCondition checks, so that setup step is not offered again.
				sd.flg |= 2048;
				Data.gd.baseData.totalNum = 5;
				// Clears role counts for indices 1 to 8 only; index 0 is left as it was. One
				// role-7 slot is then set, out of the five seats.
				for (int i = 1; i < 9; i++)
				{
					Data.gd.baseData.yakuNum[i] = 0;
				}
				Data.gd.baseData.yakuNum[7] = 1;
				// Fixed roster of character ids; id 11 is looked up below to find the main player.
				Data.gd.charaUseList = new List<int> { 0, 11, 1, 2, 3 };
				// Puts y_Jinro into index 2 before MakeLoop runs.
				Data.gd.charaYakuList[2] = Setting.Yakuwari.y_Jinro;
				Data.gd.MakeLoop();
				// After MakeLoop, the seat holding id 11 becomes sd.mainP and the seat with role
				// y_Jinro becomes sd.targetP. Because of the else-if, the id-11 seat is never
				// taken as targetP. If several seats have that role, the last one wins. If none
				// match, the sd fields keep their earlier values.
				for (int i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					if (Data.gd.chara[i].id == 11)
					{
						sd.mainP = i;
					}
					else if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Jinro)
					{
						sd.targetP = i;
					}
				}
				// Requests follow-up work from GameData; forwardNext is also set by several steps
				// below to advance the flow.
				Data.gd.setAllBias = true;
				Data.gd.makeRate = true;
				Data.gd.clearKouho = true;
				Data.gd.forwardNext = true;
			}

			internal void InitEnd(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void BeginDay(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState(4);
				Data.gd.forwardNext = true;
			}

			internal void DayOneCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Assigns power 1 only on day 1; on other days ad is untouched.
				if (Data.gd.baseData.day == 1)
				{
					ad.power = 1f;
				}
			}

			internal void DayOneForward(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			}

			internal void DayOneEnd(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void PlayIntro(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Loads the four intro textures with a wait after each. It then shows the layers,
				// places the textures in sprite slots 0 to 3, and fades the covering colour screen
				// out.
				Data.gd.SetState(5);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(e =>
				{
					// Covers the view with colour layer 50000 while the textures load; the
					// SetFadeScreen at the end of this method fades that layer out.
					Data.sp.SetColorScreen(255u, 50000u, -1);
					return true;
				}, e => true, false));
				Data.sp.LoadTexture("ive000_0");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("ive000_0_1");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("ive000_0_2");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("ive000_0_3");
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(e =>
				{
					// BG layer 0 is shown without the true flag that Chara 20 and Interface 50
					// get. Later scenes reuse layers 0, 20 and 50.
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, false, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					return true;
				}, e => true, true));
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(e =>
				{
					// Only slot 0 is made visible here. Slots 1 to 3 share the offset (487.5, 24),
					// and the talk scenes switch between them.
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].transform, 0u, "ive000_0", null, null);
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].transform, 1u, "ive000_0_1", new Vector2(487.5f, 24f), null);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].transform, 2u, "ive000_0_2", new Vector2(487.5f, 24f), null);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].transform, 3u, "ive000_0_3", new Vector2(487.5f, 24f), null);
					return true;
				}, e => true, true));
				Data.sp.m_sm.FadeBgm(-1f, 0f, 0.4f, true, -1);
				Data.sp.SetFadeScreen(new List<uint> { 50000u }, 50001u, 0.4f, 0, true, true, true);
			}

			internal void WakeUpCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Morning gate used by several steps: the step applies only when day is 1 or less
				// and phase is 0 or less. The main player is then paired with seat 0.
				if (Data.gd.baseData.day > 1)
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

			internal void WakeUpScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Sets bit mainP in peopleFlg[6]; for example, mainP 3 ORs in 8. The ushort cast
				// drops bits above 15, and with five seats mainP is 0 to 4.
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
				// The tutorial text is split on '|', and only the first piece is shown.
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 3, -1), new char[] { '|' });
				Data.sp.SetInterface(50u, ad.mainP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
				Data.sp.WaitText(50u, "test", true);
				Data.sp.PlayBgmInScript("bgm14", 1.5f, 1f, -1, true);
				Data.sp.PlaySeInScript("se_square", 1f);
				string dialog = Data.sp.m_rs.GetScenarioTutorialText(1, 5, -1);
				// Fills {0} and {1} with button names 0 and 1; ThirdTalkScene fills them in the
				// opposite order.
				Util.Replace(ref dialog, "{0}", Data.sp.m_rs.GetButtonName(0));
				Util.Replace(ref dialog, "{1}", Data.sp.m_rs.GetButtonName(1));
				// The third argument is 3 when Setting.language is 1 and 2 otherwise.
				Data.sp.SetDialogScreen(50400u, dialog, Setting.language == 1 ? 3 : 2, false);
				// The queued step's completion check passes only once GetSelect(0) is 0 or more,
				// meaning a choice has been made.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(e => true, e => Data.sp.GetSelect(0) >= 0, false));
			}

			internal void WakeUpMemory(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(0, 0, 0, false);
			}

			internal void WakeUpEnd(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void FirstTalkCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				// Same morning gate as WakeUpCondition, but it sets canPlayUser to 1 with power 0
				// instead of power 1.
				ad.canPlayUser = 1;
				ad.targetP = 0;
				ad.power = 0f;
			}

			internal void FirstTalkScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Seat 0 (targetP from the condition) speaks first. Then the view crossfades to
				// sprite slot 1 and the main player speaks texts 8 and 9. The final SetText has no
				// WaitText after it.
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 7, -1), new char[] { '|' });
				Data.sp.WaitSec(0.1f, false);
				Data.sp.SetInterface(50u, ad.targetP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 8, -1), new char[] { '|' });
				// Layers 0 and 20 fade through 30. The visibility step is queued between
				// SetFadeScreen and WaitFade, so the sprite swap happens under the fade.
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.25f, 0, false, false, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(e =>
				{
					Data.sp.m_sb[0u].m_spriteMap[1u].SetVisible(true);
					Data.sp.m_sb[0u].m_spriteMap[2u].SetVisible(false);
					Data.sp.m_sb[0u].m_spriteMap[3u].SetVisible(false);
					return true;
				}, e => true, false));
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				Data.sp.SetInterface(50u, sd.mainP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
				Data.sp.WaitText(50u, "test", true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 9, -1), new char[] { '|' });
				Data.sp.SetInterface(50u, sd.mainP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
			}

			internal void FirstTalkMemory(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Registers memory event 1; SecondTalkMemory and ArgumentMemory register 1 and 2.
				Data.gd.RegMemEvent(0, 0, 1, false);
			}

			internal void FirstTalkEnd(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void SecondTalkCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				// Identical to FirstTalkCondition.
				ad.canPlayUser = 1;
				ad.targetP = 0;
				ad.power = 0f;
			}

			internal void SecondTalkScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 11, -1), new char[] { '|' });
				Data.sp.WaitSec(0.1f, false);
				Data.sp.SetInterface(50u, ad.targetP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				// Crossfades to sprite slot 2 for text 12, then back to slot 1 for text 13, using
				// the same fade, swap and wait order as FirstTalkScene.
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 12, -1), new char[] { '|' });
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.25f, 0, false, false, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(e =>
				{
					Data.sp.m_sb[0u].m_spriteMap[1u].SetVisible(false);
					Data.sp.m_sb[0u].m_spriteMap[2u].SetVisible(true);
					Data.sp.m_sb[0u].m_spriteMap[3u].SetVisible(false);
					return true;
				}, e => true, false));
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				Data.sp.SetInterface(50u, sd.mainP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
				Data.sp.WaitText(50u, "test", true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 13, -1), new char[] { '|' });
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.25f, 0, false, false, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(e =>
				{
					Data.sp.m_sb[0u].m_spriteMap[1u].SetVisible(true);
					Data.sp.m_sb[0u].m_spriteMap[2u].SetVisible(false);
					Data.sp.m_sb[0u].m_spriteMap[3u].SetVisible(false);
					return true;
				}, e => true, false));
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				Data.sp.SetInterface(50u, sd.mainP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
			}

			internal void SecondTalkMemory(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(0, 0, 1, false);
				Data.gd.RegMemEvent(0, 0, 2, false);
			}

			internal void SecondTalkEnd(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void ThirdTalkCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				// Applies only while fewer than three actions are done. ArgumentCondition requires
				// at least three, so on a morning exactly one of the two assigns: a count of 2
				// gives this step, a count of 3 gives the argument.
				if (Data.gd.actionsDid.Count >= 3)
				{
					return;
				}
				ad.targetP = 0;
				ad.power = 1f;
			}

			internal void ThirdTalkScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 15, -1), new char[] { '|' });
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.25f, 0, false, false, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(e =>
				{
					Data.sp.m_sb[0u].m_spriteMap[1u].SetVisible(false);
					Data.sp.m_sb[0u].m_spriteMap[2u].SetVisible(false);
					Data.sp.m_sb[0u].m_spriteMap[3u].SetVisible(true);
					return true;
				}, e => true, false));
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				Data.sp.SetInterface(50u, sd.mainP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
				// Passes false here, unlike the other WaitText calls, before the sound and dialog.
				Data.sp.WaitText(50u, "test", false);
				Data.sp.PlaySeInScript("se_square", 1f);
				string dialog = Data.sp.m_rs.GetScenarioTutorialText(1, 16, -1);
				// Button names are filled in reverse of WakeUpScene. The third argument is always
				// 2, whatever the language.
				Util.Replace(ref dialog, "{0}", Data.sp.m_rs.GetButtonName(1));
				Util.Replace(ref dialog, "{1}", Data.sp.m_rs.GetButtonName(0));
				Data.sp.SetDialogScreen(50400u, dialog, 2, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(e => true, e => Data.sp.GetSelect(0) >= 0, false));
			}

			internal void ThirdTalkMemory(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(0, 0, 3, false);
			}

			internal void ThirdTalkEnd(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void ArgumentCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				if (Data.gd.actionsDid.Count < 3)
				{
					return;
				}
				ad.mainP = sd.mainP;
				ad.targetP = 0;
				ad.power = 1f;
			}

			internal void ArgumentScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Changes the friend value between the main player and seat 0 by -0.5 before any
				// text is queued.
				Data.gd.ChangeFriend(ad.mainP, ad.targetP, -0.5f, false);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 18, -1), new char[] { '|' });
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.25f, 0, false, false, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(e =>
				{
					Data.sp.m_sb[0u].m_spriteMap[1u].SetVisible(false);
					Data.sp.m_sb[0u].m_spriteMap[2u].SetVisible(true);
					Data.sp.m_sb[0u].m_spriteMap[3u].SetVisible(false);
					return true;
				}, e => true, false));
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				// The main player speaks over sprite slot 2, then seat 0 replies, then the view
				// returns to slot 1 for texts 20 and 21.
				Data.sp.SetInterface(50u, ad.mainP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 19, -1), new char[] { '|' });
				Data.sp.WaitSec(0.1f, false);
				Data.sp.SetInterface(50u, ad.targetP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 20, -1), new char[] { '|' });
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.25f, 0, false, false, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(e =>
				{
					Data.sp.m_sb[0u].m_spriteMap[1u].SetVisible(true);
					Data.sp.m_sb[0u].m_spriteMap[2u].SetVisible(false);
					Data.sp.m_sb[0u].m_spriteMap[3u].SetVisible(false);
					return true;
				}, e => true, false));
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				Data.sp.SetInterface(50u, ad.mainP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
				Data.sp.WaitText(50u, "test", true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 21, -1), new char[] { '|' });
				Data.sp.SetInterface(50u, ad.mainP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
			}

			internal void ArgumentMemory(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Lowers the love value from the main player toward seat 0 by 0.05, alongside the
				// same memory events as SecondTalkMemory.
				Data.gd.ChangeLove(ad.mainP, 0, -0.05f);
				Data.gd.RegMemEvent(0, 0, 1, false);
				Data.gd.RegMemEvent(0, 0, 2, false);
			}

			internal void ArgumentEnd(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void LeaveRoomCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				// Same morning gate as WakeUpCondition.
				ad.mainP = sd.mainP;
				ad.targetP = 0;
				ad.power = 1f;
			}

			internal void LeaveRoomScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.PlaySeInScript("se_okiagari", 1f);
				Data.sp.FadeBgmInScript(-1f, 0.35f, 1f, false, -1);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.25f, 0, false, true, false);
				// Unloads the four intro textures once the fade has been queued, then loads place
				// 11 and waits for both the fade and the load.
				Data.sp.UnloadTexture("ive000_0");
				Data.sp.UnloadTexture("ive000_0_1");
				Data.sp.UnloadTexture("ive000_0_2");
				Data.sp.UnloadTexture("ive000_0_3");
				Data.sp.LoadPlace(11, true);
				Data.sp.WaitFade(new List<uint> { 30u }, true, false);
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(e =>
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					// Sets colour layer 25 so that the following fade can reveal the room from it.
					Data.sp.SetColorScreen(255u, 25u, -1);
					return true;
				}, e => true, true));
				Data.sp.ShowChara(ad.mainP, 0, 2, 20u, false);
				Data.sp.WaitSec(0.25f, true);
				Data.sp.SetFadeScreen(new List<uint> { 25u }, 30u, 0.6f, 0, false, true, true);
				// Animates the clip on layers 0 and 20 between two rectangles that differ only in
				// the second value, 61 and 128.
				Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(170f, 61f, 734f, 416f), 0.5f, 0.2f, true, new Vector4(170f, 128f, 734f, 416f), true);
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 23, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.mainP, -1, -1, lines, true, true, true, true);
				// This text request passes 1 as its last argument where the others pass -1.
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 24, 1), new char[] { '|' });
				string line = lines[0];
				// The name comes from Data.Chara, indexed by the character id at seat targetP. The
				// piece is copied to a local because Util.Replace takes a ref, and a List element
				// cannot be passed by ref; it is then written back.
				Util.Replace(ref line, "{0}", Data.Chara[Data.gd.chara[ad.targetP].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.mainP, -1, 2, lines, true, true, false, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 0.5f, true, -1);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.6f, 0, false, true, true);
				// Unloads place 11 after the fade-out is queued; the door sound plays before the
				// wait for that fade.
				Data.sp.UnloadPlace();
				Data.sp.WaitSec(0.3f, true);
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				// Advances the flow once the room-exit sequence is queued; LeaveRoomForward does
				// the same on its own.
				Data.gd.forwardNext = true;
			}

			internal void LeaveRoomEnd(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void LeaveRoomForward(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			}

			internal void EveningCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				// Evening gate: phase must be exactly 1, where the morning steps accept 0 or less.
				if (Data.gd.baseData.phase != 1)
				{
					return;
				}
				ad.mainP = sd.mainP;
				ad.targetP = 0;
				ad.power = 1f;
			}

			internal void EveningScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.PlaySeInScript("se_ashioto_02", 0.7f);
				// Loads place 31 and waits for it, then waits 1.5 s more before starting the
				// music.
				Data.sp.LoadPlace(31, true);
				Data.sp.WaitLoad();
				Data.sp.WaitSec(1.5f, true);
				Data.sp.PlayBgmInScript("bgm03", 0f, 0.75f, -1, true);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 26, -1), new char[] { '|' });
				Data.sp.SetInterface(50u, ad.mainP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(e =>
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetColorScreen(255u, 25u, -1);
					return true;
				}, e => true, true));
				Data.sp.FadeBgmInScript(-1f, 0.25f, 0.5f, false, -1);
				// Stops all sound effects, including the footsteps started above, before the view
				// fades in from colour layer 25.
				Data.sp.StopAllSeInScript();
				Data.sp.SetFadeScreen(new List<uint> { 25u }, 30u, 0.4f, 0, false, true, true);
				Data.sp.ShowChara(ad.mainP, 0, 2, 20u, false);
				// Unlike LeaveRoomScene, this passes null as the second rectangle, and the two
				// timing values are 0 and 1.
				Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(444f, 102f, 442f, 250f), 0f, 1f, true, null, true);
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 27, -1), new char[] { '|' });
				string line = lines[0];
				// Inserts the seat-0 character's name into text 27, written back through a local
				// for the same reason as in LeaveRoomScene.
				Util.Replace(ref line, "{0}", Data.Chara[Data.gd.chara[ad.targetP].id].name);
				lines[0] = line;
				Data.sp.SetInterface(50u, ad.mainP, -1, true, true);
				Data.sp.SetText(lines[0], false, 50u, "test");
			}

			internal void EveningEnd(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void EveningAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void EveningTalkCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 1)
				{
					return;
				}
				// Same as FirstTalkCondition, but gated on the evening phase instead of the
				// morning.
				ad.canPlayUser = 1;
				ad.targetP = 0;
				ad.power = 0f;
			}
		}
	}

}
