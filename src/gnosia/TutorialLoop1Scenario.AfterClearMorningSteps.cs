/*
 * Plays a scripted tutorial route for after a clear: a wake-up cutscene, two talks, leaving a
 * room, an encounter in a corridor-like place, a gathering, and the setup for a discussion. Each
 * step is a set of Condition, Action, After and Finish handlers that take the scenario and action
 * data by ref. The Condition handlers share one flag/day/phase gate and, when it passes, overwrite
 * fields of ad; the matching Action then reads ad.mainP and ad.targetP to choose speakers. Actions
 * build their cutscene as an ordered series of calls on the shared Data.sp parser, so call order
 * is on-screen order and texture loads, fades and unloads must stay in sequence.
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
		private sealed partial class AlternateRouteHandlers
		{
			/// <summary>
			/// Builds the wake-up cutscene as five image steps with dialogue 210–216, then moves to
			/// place 11. Each image step follows the same order: load the next texture and wait for
			/// it before the text wait, fade the layers out, swap sprites inside a queued delegate,
			/// unload the previous texture, then wait for the fade. Moving a load after its swap or
			/// an unload before it would leave the swap pointing at an image that is not loaded.
			/// </summary>
			internal void AfterClearWakeUpAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				ScriptParser sp = Data.sp;
				List<uint> list = new List<uint>();
				list.Add(0U);
				list.Add(20U);
				// Fades layers 0 and 20 through screen 30; the WaitFade on screen 30 below is what
				// blocks until this fade completes.
				sp.SetFadeScreen(list, 30U, 0.4f, 0, false, true, true);
				// The swap runs as a queued script so it happens at its place in the sequence,
				// while the layers are faded. Layer 0 gets the background in sprite slot 0 and
				// layer 20 gets the portrait in slot 1 at (487.5, 24). The second delegate always
				// returns true, so the step finishes as soon as it has run.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ive000_0", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.SetScreen(Setting.Screen.s_none, 20U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 1U, "ivep00_04_00", new Vector2?(new Vector2(487.5f, 24f)), null);
					Data.sp.m_sb[0U].m_spriteMap[1U].SetVisible(true);
					return true;
				}, (float e) => true, true));
				// These three images are freed only after the swap that replaces them has been
				// queued.
				Data.sp.UnloadTexture("ive000_0_1");
				Data.sp.UnloadTexture("ive000_0_2");
				Data.sp.UnloadTexture("ive000_0_3");
				ScriptParser sp2 = Data.sp;
				List<uint> list2 = new List<uint>();
				list2.Add(30U);
				sp2.WaitFade(list2, true, true);
				// Tutorial text 210 comes back as one string; splitting on '|' gives the separate
				// lines handed to SetNormalSerifu.
				List<string> list3 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 210, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, -1, list3, false, true, true, true);
				// The next image is loaded and waited on here, before the text wait, so it is
				// ready when the following fade starts.
				Data.sp.LoadTexture("ivep00_04_00_1");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				ScriptParser sp3 = Data.sp;
				List<uint> list4 = new List<uint>();
				list4.Add(0U);
				list4.Add(20U);
				sp3.SetFadeScreen(list4, 30U, 0.4f, 0, false, false, true);
				// Layer 20 is cleared before its new image is set, and the new image goes into
				// slot 2 because slot 1 still holds ivep00_04_00 until it is unloaded below.
				Data.sp.RemoveScreenInScript(20U);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 20U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 2U, "ivep00_04_00_1", new Vector2?(new Vector2(487.5f, 24f)), null);
					Data.sp.m_sb[0U].m_spriteMap[2U].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.UnloadTexture("ivep00_04_00");
				ScriptParser sp4 = Data.sp;
				List<uint> list5 = new List<uint>();
				list5.Add(30U);
				sp4.WaitFade(list5, true, true);
				list3 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 211, -1), new char[]
				{
					'|'
				});
				// Only the first line of text 211 has "{2}" replaced with the clear name; any
				// later lines are passed on unchanged. The same first-line-only substitution is
				// repeated for texts 214, 215, 225 and 239.
				string name = list3[0];
				Util.Replace(ref name, "{2}", Data.gd.clearName);
				list3[0] = name;
				Data.sp.SetNormalSerifu(ad.mainP, 0, -1, list3, false, true, true, true);
				Data.sp.PlayBgmInScript("bgm22", 0f, 0.85f, -1, true);
				Data.sp.LoadTexture("ivep00_04_00_2");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				// The music started at bgm22 is faded before the next image change.
				Data.sp.FadeBgmInScript(-1f, 0f, 3.8f, true, -1);
				ScriptParser sp5 = Data.sp;
				List<uint> list6 = new List<uint>();
				list6.Add(0U);
				list6.Add(20U);
				sp5.SetFadeScreen(list6, 30U, 0.4f, 0, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					// This step sets only layer 0, filling it with ivep00_04_00_2 without the
					// portrait position used for layer 20.
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep00_04_00_2", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.UnloadTexture("ivep00_04_00_1");
				ScriptParser sp6 = Data.sp;
				List<uint> list7 = new List<uint>();
				list7.Add(30U);
				sp6.WaitFade(list7, true, true);
				list3 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 212, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, -1, list3, false, true, true, true);
				// The footstep sound runs across the text wait and is stopped only after the
				// player has read it.
				Data.sp.PlaySeInScript("se_ashioto_02", 0.75f);
				Data.sp.LoadTexture("ivep00_04_00_3");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.StopAllSeInScript();
				list3 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 213, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, -1, list3, true, true, true, true);
				ScriptParser sp7 = Data.sp;
				List<uint> list8 = new List<uint>();
				list8.Add(0U);
				// Only layer 0 is faded here, with a shorter 0.25 duration, while the delegate
				// below rebuilds both layers 0 and 20.
				sp7.SetFadeScreen(list8, 30U, 0.25f, 0, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ive000_0", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.SetScreen(Setting.Screen.s_none, 20U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 1U, "ivep00_04_00_3", new Vector2?(new Vector2(487.5f, 24f)), null);
					Data.sp.m_sb[0U].m_spriteMap[1U].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.UnloadTexture("ivep00_04_00_2");
				ScriptParser sp8 = Data.sp;
				List<uint> list9 = new List<uint>();
				list9.Add(30U);
				sp8.WaitFade(list9, true, true);
				Data.sp.WaitSec(0.2f, true);
				list3 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 214, -1), new char[]
				{
					'|'
				});
				name = list3[0];
				Util.Replace(ref name, "{2}", Data.gd.clearName);
				list3[0] = name;
				Data.sp.SetNormalSerifu(ad.mainP, 0, -1, list3, false, true, true, true);
				// p11a is loaded now but is first used after place 11 has loaded, as the texture
				// of character 11.
				Data.sp.LoadTexture("p11a");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.PlaySeInScript("se_okiagari", 1f);
				ScriptParser sp9 = Data.sp;
				List<uint> list10 = new List<uint>();
				list10.Add(0U);
				list10.Add(20U);
				// The place change happens between the fade and its wait: both cutscene images are
				// unloaded and place 11 is requested while the screen is covered. WaitLoad only
				// comes after WaitFade.
				sp9.SetFadeScreen(list10, 30U, 0.25f, 0, false, true, false);
				Data.sp.UnloadTexture("ive000_0");
				Data.sp.UnloadTexture("ivep00_04_00_3");
				Data.sp.LoadPlace(11, true);
				ScriptParser sp10 = Data.sp;
				List<uint> list11 = new List<uint>();
				list11.Add(30U);
				sp10.WaitFade(list11, true, false);
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					// Layers 0 and 20 switch from plain image screens to the background and
					// character screens of the place. Screen 25 gets a full-value color, and the
					// fade queued at 172 then works on it.
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.ChangeCharaTexture(11U, "p11a", 10U, 20U, true);
					Data.sp.SetColorScreen(byte.MaxValue, 25U, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.ShowChara(ad.mainP, 1, 1, 20U, false);
				Data.sp.WaitSec(0.25f, true);
				ScriptParser sp11 = Data.sp;
				List<uint> list12 = new List<uint>();
				list12.Add(25U);
				sp11.SetFadeScreen(list12, 30U, 0.6f, 0, false, true, true);
				ScriptParser sp12 = Data.sp;
				List<uint> list13 = new List<uint>();
				list13.Add(0U);
				list13.Add(20U);
				// Clips layers 0 and 20 using two rectangles that differ only in the second
				// component, 61 against 128.
				sp12.SetClipAnim(list13, new Vector4(113f, 61f, 734f, 416f), 0.5f, 0.2f, true, new Vector4?(new Vector4(113f, 128f, 734f, 416f)), true);
				ScriptParser sp13 = Data.sp;
				List<uint> list14 = new List<uint>();
				list14.Add(30U);
				sp13.WaitFade(list14, true, true);
				Data.sp.PlayBgmInScript("bgm23", 1.4f, 0.75f, -1, true);
				list3 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 215, -1), new char[]
				{
					'|'
				});
				name = list3[0];
				Util.Replace(ref name, "{2}", Data.gd.clearName);
				list3[0] = name;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list3, true, true, true, true);
				// The final two lines pass expression values 1 and 5 to the text lookup, and the
				// last call uses a false seventh argument where the earlier ones pass true.
				list3 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 216, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list3, false, true, false, true);
			}

			internal void AfterClearWakeUpAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void AfterClearWakeUpFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void AfterClearFirstTalkCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The gate below is shared by AfterClearFirstTalkCondition,
				// AfterClearSecondTalkCondition, AfterClearLeaveRoomCondition,
				// AfterClearEncounterCondition, AfterClearGatheringCondition and
				// DiscussionOpeningCondition: the scripted action is forced only when bit 64 of
				// sd.flg is set, the day is at most 1 and the phase is 0. Any one failing test
				// leaves ad untouched, so the normal action choice stands.
				bool flag = (sd.flg & 64) == 0;
				// Worked example of the gate: sd.flg = 65 gives 65 & 64 = 64, so flag starts
				// false. Day 1 and phase 0 keep it false, and ad is overwritten. Day 2 sets flag
				// true and skips both remaining tests.
				if (!flag)
				{
					flag = (Data.gd.baseData.day > 1);
				}
				if (!flag)
				{
					flag = (Data.gd.baseData.phase > 0);
				}
				if (!flag)
				{
					// With this gate the talk is directed at sd.mainP, and power is set to 0,
					// unlike the 1 or 10000 set by the later gates.
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			}

			internal void AfterClearFirstTalkAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Speaker 0 says text 218 to the target. The second false argument here is where
				// the cutscene calls pass true.
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 218, -1), new char[]
				{
					'|'
				});
				// Speaker 0 speaks to ad.targetP, so this line depends on the target set by
				// AfterClearFirstTalkCondition.
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, false, false, true, true);
			}

			internal void AfterClearFirstTalkAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void AfterClearFirstTalkFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Same gate and the same three writes as AfterClearFirstTalkCondition, so both talk
			/// steps target sd.mainP with power 0.
			/// </summary>
			internal void AfterClearSecondTalkCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				bool flag = (sd.flg & 64) == 0;
				if (!flag)
				{
					flag = (Data.gd.baseData.day > 1);
				}
				if (!flag)
				{
					flag = (Data.gd.baseData.phase > 0);
				}
				if (!flag)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			}

			internal void AfterClearSecondTalkAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Same shape as the first talk, but with text 220.
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 220, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, false, false, true, true);
			}

			internal void AfterClearSecondTalkAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void AfterClearSecondTalkFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void AfterClearLeaveRoomCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Same gate as the talk steps. The body that follows only assigns mainP and power.
				bool flag = (sd.flg & 64) == 0;
				if (!flag)
				{
					flag = (Data.gd.baseData.day > 1);
				}
				if (!flag)
				{
					flag = (Data.gd.baseData.phase > 0);
				}
				if (!flag)
				{
					// Unlike AfterClearFirstTalkCondition and AfterClearSecondTalkCondition, this
					// gate sets only the actor and power 1, leaving canPlayUser and targetP as they
					// already were.
					ad.mainP = sd.mainP;
					ad.power = 1f;
				}
			}

			/// <summary>
			/// Plays dialogue 222–227, fades out and unloads place 11 and p11a, loads place 31, and
			/// shows ivep00_04_01 full-screen. It then fades to the automatic door sound and sets
			/// Data.gd.forwardNext.
			/// </summary>
			internal void AfterClearLeaveRoomAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.FadeBgmInScript(-1f, 0f, 6f, true, -1);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 222, 5), new char[]
				{
					'|'
				});
				// The sixth argument follows bit 262144 (bit 18) of Data.gd.actionFlg. For
				// example, with actionFlg = 262144 the test is true and false is passed; with
				// actionFlg = 0 it passes true. The -1 listener means there is no addressee.
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list, true, ((Data.gd.actionFlg & 262144UL) > 0UL) ? false : true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 223, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 224, 6), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
				Data.sp.PlayBgmInScript("bgm12", 1f, 0.3f, -1, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 225, 0), new char[]
				{
					'|'
				});
				string name = list[0];
				Util.Replace(ref name, "{2}", Data.gd.clearName);
				list[0] = name;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 226, 2), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, false, true);
				// The image for the room exit is loaded before the text wait, but it is only set
				// into layer 0 after place 31 has loaded.
				Data.sp.LoadTexture("ivep00_04_01");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				ScriptParser sp = Data.sp;
				List<uint> list2 = new List<uint>();
				list2.Add(0U);
				list2.Add(20U);
				sp.SetFadeScreen(list2, 30U, 0.2f, 0, false, true, true);
				Data.sp.UnloadTexture("p11a");
				// The old place and p11a are released while layers 0 and 20 are fading. Place 31
				// is then loaded only after that fade completes.
				Data.sp.UnloadPlace();
				ScriptParser sp2 = Data.sp;
				List<uint> list3 = new List<uint>();
				list3.Add(30U);
				sp2.WaitFade(list3, true, true);
				Data.sp.LoadPlace(31, true);
				Data.sp.WaitSec(0.2f, true);
				Data.sp.WaitLoad();
				Data.sp.FadeBgmInScript(-1f, 0.8f, 1.2f, false, -1);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep00_04_01", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					// Screen 30 is given a full-value color in the same script as the image swap.
					// The fade queued next then runs from screen 30 to screen 31.
					Data.sp.SetColorScreen(byte.MaxValue, 30U, -1);
					return true;
				}, (float e) => true, true));
				ScriptParser sp3 = Data.sp;
				List<uint> list4 = new List<uint>();
				list4.Add(30U);
				sp3.SetFadeScreen(list4, 31U, 0.4f, 0, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 227, 2), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, true, true);
				Data.sp.WaitSec(0.2f, true);
				// Two waits back to back: 0.2 s with true and then 0.05 s with false.
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 2.4f, true, -1);
				ScriptParser sp4 = Data.sp;
				List<uint> list5 = new List<uint>();
				list5.Add(0U);
				sp4.SetFadeScreen(list5, 30U, 0.6f, 0, false, true, true);
				Data.sp.UnloadTexture("ivep00_04_01");
				ScriptParser sp5 = Data.sp;
				List<uint> list6 = new List<uint>();
				list6.Add(30U);
				sp5.WaitFade(list6, true, true);
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				// Set last, after the door sound is queued.
				Data.gd.forwardNext = true;
			}

			internal void AfterClearLeaveRoomAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void AfterClearLeaveRoomFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void AfterClearEncounterCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Same gate and writes as AfterClearLeaveRoomCondition: mainP is set and power is
				// 1.
				bool flag = (sd.flg & 64) == 0;
				if (!flag)
				{
					flag = (Data.gd.baseData.day > 1);
				}
				if (!flag)
				{
					flag = (Data.gd.baseData.phase > 0);
				}
				if (!flag)
				{
					ad.mainP = sd.mainP;
					ad.power = 1f;
				}
			}

			internal void AfterClearEncounterAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Queues footsteps with pauses before and after, then text 229, which keeps
				// playing while the scene is revealed.
				Data.sp.WaitSec(0.4f, true);
				Data.sp.PlaySeInScript("se_ashioto_02", 0.7f);
				Data.sp.WaitSec(1.5f, true);
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 229, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, true, true);
				// Switches layers 0 and 20 to the background and character screens and colors
				// screen 30. The fade queued at 452 then works on screen 30.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetColorScreen(byte.MaxValue, 30U, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.ShowChara(ad.mainP, 0, 2, 20U, false);
				ScriptParser sp = Data.sp;
				List<uint> list2 = new List<uint>();
				list2.Add(0U);
				list2.Add(20U);
				sp.SetClipAnim(list2, new Vector4(480f, 80f, 480f, 270f), 0f, 1f, true, null, true);
				// A gate in the script: the first delegate does nothing, and the step ends only
				// once the "test" text area on screen 50 reaches nowLine 1. That holds the
				// footstep stop, the bgm03 start and the fade until the dialogue queued at 426 has
				// advanced.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					return true;
				}, delegate(float e)
				{
					return Data.sp.m_sb[50U].m_textAreaMap["test"].nowLine >= 1;
				}, false));
				Data.sp.StopAllSeInScript();
				Data.sp.PlayBgmInScript("bgm03", 0f, 0.75f, -1, true);
				ScriptParser sp2 = Data.sp;
				List<uint> list3 = new List<uint>();
				list3.Add(30U);
				// Unlike the other fades in this file, this one passes 4 as its fourth argument
				// instead of 0.
				sp2.SetFadeScreen(list3, 31U, 0.4f, 4, true, true, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 230, -1), new char[]
				{
					'|'
				});
				// For texts 230 and 231 speaker 0 talks to ad.mainP, which reverses the direction
				// used for the surrounding lines.
				Data.sp.SetNormalSerifu(0, ad.mainP, 1, list, true, false, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 231, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.mainP, 1, list, true, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 232, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 233, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 2, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 234, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 2, list, false, true, false, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 235, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 2, list, false, true, false, true);
			}

			internal void AfterClearEncounterAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void AfterClearEncounterFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void AfterClearGatheringCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Same gate, but mainP and targetP are both set to sd.mainP and power is 1.
				bool flag = (sd.flg & 64) == 0;
				if (!flag)
				{
					flag = (Data.gd.baseData.day > 1);
				}
				if (!flag)
				{
					flag = (Data.gd.baseData.phase > 0);
				}
				if (!flag)
				{
					ad.canPlayUser = 1;
					ad.mainP = sd.mainP;
					ad.targetP = sd.mainP;
					ad.power = 1f;
				}
			}

			/// <summary>
			/// Plays the gathering. Then it fades layers 0, 20 and 50 to screen 50003, loads place
			/// 5 with a place-name overlay, and shows character id 3 before the group dialogue
			/// 240–245.
			/// </summary>
			internal void AfterClearGatheringAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Text 237 is played only when ad.mainP is 0. After the gate has passed that means
				// sd.mainP is 0.
				if (ad.mainP == 0)
				{
					List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 237, -1), new char[]
					{
						'|'
					});
					Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, true, false, true, true);
				}
				List<string> list2 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 238, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 2, list2, true, false, false, true);
				list2 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 239, 0), new char[]
				{
					'|'
				});
				string name = list2[0];
				Util.Replace(ref name, "{2}", Data.gd.clearName);
				list2[0] = name;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 2, list2, true, true, false, true);
				Data.sp.PlaySeInScript("se_ashioto_03", 0.8f);
				Data.sp.FadeBgmInScript(-1f, 0f, 1.2f, true, -1);
				Data.sp.WaitSec(0.05f, false);
				ScriptParser sp = Data.sp;
				List<uint> list3 = new List<uint>();
				list3.Add(0U);
				list3.Add(20U);
				list3.Add(50U);
				// Three layers, including interface layer 50, fade through screen 50003, and the
				// WaitFade below waits on that same screen. The place swap and the overlay setup
				// happen in between.
				sp.SetFadeScreen(list3, 50003U, 0.75f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.LoadPlace(5, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					// Screen 50001 is a color cover and 50002 shows the place name. Both are faded
					// out at 571–572, and that fade is waited on at 580.
					Data.sp.SetColorScreen(uint.MaxValue, 50001U, -1);
					Data.sp.SetScreen(Setting.Screen.s_PlaceName, 50002U, true, false, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.WaitLoad();
				ScriptParser sp2 = Data.sp;
				List<uint> list4 = new List<uint>();
				list4.Add(50003U);
				sp2.WaitFade(list4, true, false);
				// Must be set before ShowChara below, which reads Data.gd.pos for the position of
				// character id 3.
				Data.gd.pos = 1;
				Data.sp.StopAllSeInScript();
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.WaitSec(0.6f, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
					Data.sp.m_sb[50001U].SetFade(0.3f, 0f, 0, -1f, -1, false);
					Data.sp.m_sb[50002U].SetFade(0.3f, 0f, 0, -1f, -1, false);
					return true;
				}, (float e) => true, false));
				// From here on, speakers are looked up by id through Data.gd.personFromId rather
				// than taken from ad.
				Data.sp.ShowChara(Data.gd.personFromId[3], 0, Data.gd.pos, 20U, false);
				ScriptParser sp3 = Data.sp;
				List<uint> list5 = new List<uint>();
				list5.Add(50001U);
				list5.Add(50002U);
				sp3.WaitFade(list5, true, true);
				Data.sp.WaitSec(0.35f, true);
				list2 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 240, 1), new char[]
				{
					'|'
				});
				name = list2[0];
				// These texts replace "{0}" with the name of Data.Chara[0], not "{2}" with the
				// clear name used earlier.
				Util.Replace(ref name, "{0}", Data.Chara[0].name);
				list2[0] = name;
				Data.sp.PlayBgmInScript("bgm01", 2f, 0.6f, -1, true);
				Data.sp.SetNormalSerifu(Data.gd.personFromId[3], -1, 1, list2, true, false, false, true);
				list2 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 241, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(Data.gd.personFromId[2], Data.gd.personFromId[3], 2, list2, true, false, false, true);
				list2 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 242, 0), new char[]
				{
					'|'
				});
				name = list2[0];
				Util.Replace(ref name, "{0}", Data.Chara[0].name);
				list2[0] = name;
				Data.sp.SetNormalSerifu(Data.gd.personFromId[1], Data.gd.personFromId[11], 0, list2, true, false, false, true);
				list2 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 243, 0), new char[]
				{
					'|'
				});
				name = list2[0];
				Util.Replace(ref name, "{0}", Data.Chara[0].name);
				list2[0] = name;
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], Data.gd.personFromId[1], 2, list2, true, false, false, true);
				list2 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 244, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(Data.gd.personFromId[3], -1, 1, list2, true, false, false, true);
				list2 = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 245, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 2, list2, false, false, false, true);
			}

			internal void AfterClearGatheringAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// The only Finish hook with a body: it sets game state 8, fades the music, and calls
			/// SetNormalClipAnim with -1 once the gathering is done.
			/// </summary>
			internal void AfterClearGatheringFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState(8);
				Data.sp.FadeBgmInScript(-1f, 1f, 1f, false, -1);
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void DiscussionOpeningCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				bool flag = (sd.flg & 64) == 0;
				if (!flag)
				{
					flag = (Data.gd.baseData.day > 1);
				}
				if (!flag)
				{
					flag = (Data.gd.baseData.phase > 0);
				}
				if (!flag)
				{
					// Same gate as the other steps. When it passes, the discussion is set up with
					// person id 2 as target and id 3 as counter, and power 10000 is far above the
					// 0 or 1 that the other gates set.
					ad.canPlayUser = 1;
					ad.mainP = sd.mainP;
					ad.targetP = Data.gd.personFromId[2];
					ad.counterP = Data.gd.personFromId[3];
					ad.power = 10000f;
				}
			}
		}
	}
}
