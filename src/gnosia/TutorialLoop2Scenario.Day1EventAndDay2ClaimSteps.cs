/*
 * Scripts one stretch of a tutorial loop: a day-1 event scene, a day-1 talk branch and a day-2
 * morning with a scripted role claim. Each event is a Check/Talk/Effect/Finish set that shares the
 * same ref scenarioData and actionData. Check fills actionData fields or returns early and leaves
 * them unchanged. Talk stages fades, texture layers and dialogue through Data.sp, with
 * screen-building lambdas placed on scriptQueue behind the calls before them. Effect changes
 * Data.gd, and Finish moves the world state.
 */
using coreSystem;
using setting;
using System;
using System.Collections.Generic;
using util;

namespace gnosia
{
	public partial class TutorialLoop2Scenario : ScenarioContents
	{
		private sealed partial class ScenarioSteps
		{
			/// <summary>
			/// Plays the event scene as three screens: screen 0 with the ive001_1 layers, a LeviMes
			/// message screen 35, and screen 10 with the ive001_0 layers. Screen 0 is then rebuilt
			/// with every layer so Talk135, Talk138 and Talk141 can switch layers without loading
			/// again.
			/// </summary>
			internal void Talk128(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u
				}, 30u, 0.4f, 0, false, true, true);
				// The ive001_2 textures are released and the ive001_1 set is loaded while the
				// screen fades. Each LoadTexture is followed by WaitLoad, so the textures load one
				// at a time and are all present before the queued block below names them in
				// SetTexture.
				Data.sp.UnloadTexture("ive001_2");
				Data.sp.UnloadTexture("ive001_2_1");
				Data.sp.LoadTexture("ive001_1");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("ive001_1_1");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("ive001_1_2");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("ive001_1_4");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("ive001_1_5");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("ive001_1_6");
				Data.sp.WaitLoad();
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				// Builds screen 0 from layer 0 (the base image) and layers 10 and 20, both offset
				// by 195.75 on x. Only layer 10 is made visible; layer 20 stays hidden until the
				// layer swap after the first dialogue.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ive001_1", null, null);
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 10u, "ive001_1_1", new UnityEngine.Vector2?(new UnityEngine.Vector2(195.75f, 0f)), null);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 20u, "ive001_1_2", new UnityEngine.Vector2?(new UnityEngine.Vector2(195.75f, 0f)), null);
					Data.sp.m_sb[0u].m_spriteMap[10u].SetVisible(true);
					// Creates colour screen 29. The SetFadeScreen call just below fades the list
					// {29}, so that fade acts on the screen made here.
					Data.sp.SetColorScreen(255u, 29u, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					29u
				}, 30u, 0.4f, 0, false, true, true);
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				// Each dialogue block fetches tutorial text by scenario 2 and a running id (128
				// here, then 129 to 133) and splits it on '|' into the list of lines passed to
				// SetNormalSerifu.
				List<string> arg = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 128, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, arg, true, true, true, true);
				// This fade passes false in the sixth argument, where the fades around the screen
				// rebuilds pass true. It covers only a layer toggle on the existing screen 0.
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u
				}, 30u, 0.4f, 0, false, false, true);
				// Swaps layer 10 for layer 20 under the fade, so the image changes without
				// rebuilding the screen.
				Data.sp.SetVisible(0u, 10, false);
				Data.sp.SetVisible(0u, 20, true);
				// The ive001_0 set is loaded here because the queued block after the LeviMes
				// screen opens builds screen 10 from it.
				Data.sp.LoadTexture("ive001_0");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("ive001_0_2");
				Data.sp.WaitLoad();
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				List<string> arg2 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 129, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, arg2, true, true, true, true);
				// Opens LeviMes screen 35. It stays up for the three -2 speaker lines and is
				// closed by RemoveScreenInScript(35u) before screen 10 fades.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35u, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u
				}, 30u, 0.4f, 0, false, true, true);
				// Screen 10 gets base ive001_0 on layer 0 and ive001_0_2 on layer 20 at (198.75,
				// 54.75). This is the same layer 20 index used on screen 0, but on a different
				// screen.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 10u, false, false, -1);
					Data.sp.m_sb[10u].SetTexture(0, Data.sp.m_sb[10u].gameObject.transform, 0u, "ive001_0", null, null);
					Data.sp.m_sb[10u].m_spriteMap[0u].SetVisible(true);
					Data.sp.m_sb[10u].SetTexture(0, Data.sp.m_sb[10u].gameObject.transform, 20u, "ive001_0_2", new UnityEngine.Vector2?(new UnityEngine.Vector2(198.75f, 54.75f)), null);
					Data.sp.m_sb[10u].m_spriteMap[20u].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				List<string> arg3 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 130, -1), new char[]
				{
					'|'
				});
				// These three lines pass -2 as the speaker and ad.mainP as the second argument,
				// the reverse of the earlier mainP, -1 order. Talk141 passes -2 again for its
				// narration with the LeviMes screen open.
				Data.sp.SetNormalSerifu(-2, ad.mainP, 1, arg3, true, true, true, true);
				List<string> arg4 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 131, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(-2, ad.mainP, 1, arg4, true, true, true, true);
				List<string> arg5 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 132, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(-2, ad.mainP, 1, arg5, true, true, true, true);
				Data.sp.RemoveScreenInScript(35u);
				Data.sp.SetFadeScreen(new List<uint>
				{
					10u
				}, 30u, 0.4f, 0, false, true, true);
				// Rebuilds screen 0 with layers 10, 20, 40, 50 and 60, all at the same offset, but
				// shows only layer 50. Talk135 and Talk138 start from this state: each hides 50
				// and shows 10 or 20.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ive001_1", null, null);
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 10u, "ive001_1_1", new UnityEngine.Vector2?(new UnityEngine.Vector2(195.75f, 0f)), null);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 20u, "ive001_1_2", new UnityEngine.Vector2?(new UnityEngine.Vector2(195.75f, 0f)), null);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 40u, "ive001_1_4", new UnityEngine.Vector2?(new UnityEngine.Vector2(195.75f, 0f)), null);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 50u, "ive001_1_5", new UnityEngine.Vector2?(new UnityEngine.Vector2(195.75f, 0f)), null);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 60u, "ive001_1_6", new UnityEngine.Vector2?(new UnityEngine.Vector2(195.75f, 0f)), null);
					Data.sp.m_sb[0u].m_spriteMap[50u].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				List<string> arg6 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 133, -1), new char[]
				{
					'|'
				});
				// The final line passes 0 as the second argument and false as the fifth, where the
				// earlier lines pass -1 and true.
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, arg6, false, true, true, true);
			}

			internal void Effect128(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Effect141 registers two more memory events with the same first argument, 1.
				Data.gd.RegMemEvent(1, 1, 1, false);
				Data.gd.RegMemEvent(1, 1, 2, false);
				Data.gd.RegMemEvent(1, 1, 4, false);
				Data.gd.RegMemEvent(1, 2, 2, false);
			}

			internal void Finish128(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Check135(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// This event applies only on day 1 and only in phase 1, and leaves ad unchanged
				// otherwise. Check138 below runs the same check, and Check141 does too.
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 1)
				{
					return;
				}
				// The id-1 character is the fixed partner here. power 0 contrasts with Check141,
				// which sets power 1 and sets mainP rather than canPlayUser.
				ad.canPlayUser = 1;
				ad.targetP = Data.gd.personFromId[1];
				ad.power = 0f;
			}

			internal void Talk135(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);
				List<string> arg = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 135, -1), new char[]
				{
					'|'
				});
				// mainP speaks first, then targetP answers after the image switches from layer 50
				// to layer 10. Talk138 differs only in its text ids and in showing layer 20.
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, arg, true, true, true, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u
				}, 30u, 0.4f, 0, false, false, true);
				Data.sp.SetVisible(0u, 50, false);
				Data.sp.SetVisible(0u, 10, true);
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				List<string> arg2 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 136, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, arg2, false, true, true, true);
			}

			internal void Effect135(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Finish135(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Check138(ref GameData.scenarioData sd, ref GameData.actionData ad)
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
				ad.power = 0f;
			}

			internal void Talk138(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);
				List<string> arg = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 138, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, arg, true, true, true, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u
				}, 30u, 0.4f, 0, false, false, true);
				// Layer 50 was made visible by Talk128's last rebuild. Hiding it here and showing
				// 20 gives this branch its own image without touching the loaded textures.
				Data.sp.SetVisible(0u, 50, false);
				Data.sp.SetVisible(0u, 20, true);
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				List<string> arg2 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 139, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, arg2, false, true, true, true);
			}

			internal void Effect138(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Raises affection for targetP by 0.025. This is the only one of the two day-1
				// talk branches whose Effect changes Data.gd.
				Data.gd.ChangeLove(ad.targetP, 0, 0.025f);
			}

			internal void Finish138(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Check141(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 1)
				{
					return;
				}
				// Fixes mainP to index 0 instead of setting canPlayUser, so this event does not go
				// through the canPlayUser field the other two day-1 events set.
				ad.mainP = 0;
				ad.targetP = Data.gd.personFromId[1];
				ad.power = 1f;
			}

			internal void Talk141(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// This fade runs over 0.8 seconds, slower than the 0.4 used in Talk128. Screen 10
				// is then rebuilt with only its base layer, and layer 20 is left out.
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u
				}, 30u, 0.8f, 0, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 10u, false, false, -1);
					Data.sp.m_sb[10u].SetTexture(0, Data.sp.m_sb[10u].gameObject.transform, 0u, "ive001_0", null, null);
					Data.sp.m_sb[10u].m_spriteMap[0u].SetVisible(true);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				List<string> arg = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 141, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, arg, true, true, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35u, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitSec(0.2f, false);
				List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 142, -1), new char[]
				{
					'|'
				});
				// Only the first split line has "{0}" replaced, and it is replaced with the name
				// of mainP's character: chara[mainP].id indexes the Data.Chara table. A "{0}" in a
				// later line would stay as it is. The text must split into at least one line.
				string text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.mainP].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(-2, -1, 1, list, true, true, true, true);
				// The BGM fades in three steps with the second argument at 0.2 here, 1 after
				// screen 0 is rebuilt, and 0 with the fourth argument true before the exit.
				Data.sp.FadeBgmInScript(-1f, 0.2f, 1.5f, false, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					10u
				}, 30u, 1f, 4, false, true, true);
				// ive001_0 and ive001_0_2 are released once screen 10 starts fading out. They are
				// not named again in this file.
				Data.sp.UnloadTexture("ive001_0");
				Data.sp.UnloadTexture("ive001_0_2");
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				Data.sp.WaitSec(0.5f, true);
				List<string> list2 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 143, -1), new char[]
				{
					'|'
				});
				text = list2[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.mainP].id].name);
				list2[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, list2, true, true, true, true);
				// Rebuilds screen 0 with all six layers again, this time showing layer 40, and
				// recreates colour screen 29 for the fade that follows. The screen is rebuilt
				// because screen 10 replaced it.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ive001_1", null, null);
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 10u, "ive001_1_1", new UnityEngine.Vector2?(new UnityEngine.Vector2(195.75f, 0f)), null);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 20u, "ive001_1_2", new UnityEngine.Vector2?(new UnityEngine.Vector2(195.75f, 0f)), null);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 40u, "ive001_1_4", new UnityEngine.Vector2?(new UnityEngine.Vector2(195.75f, 0f)), null);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 50u, "ive001_1_5", new UnityEngine.Vector2?(new UnityEngine.Vector2(195.75f, 0f)), null);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 60u, "ive001_1_6", new UnityEngine.Vector2?(new UnityEngine.Vector2(195.75f, 0f)), null);
					Data.sp.m_sb[0u].m_spriteMap[40u].SetVisible(true);
					Data.sp.SetColorScreen(255u, 29u, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint>
				{
					29u
				}, 30u, 0.3f, 0, false, true, true);
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				Data.sp.FadeBgmInScript(-1f, 1f, 2f, false, -1);
				List<string> arg2 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 144, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, arg2, true, true, true, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u
				}, 30u, 0.4f, 0, false, false, true);
				Data.sp.SetVisible(0u, 40, false);
				Data.sp.SetVisible(0u, 20, true);
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				List<string> arg3 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 145, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, arg3, true, true, true, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
				Data.sp.WaitSec(0.1f, false);
				// Fades screens 0 and 50 out together over 1.5 seconds. This is the only fade here
				// with two entries in its list.
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u,
					50u
				}, 30u, 1.5f, 0, false, true, true);
				Data.sp.WaitSec(0.3f, true);
				Data.sp.PlaySeInScript("se_ashioto_03", 0.7f);
				// Closes the LeviMes screen and releases the ive001_1 textures loaded by Talk128,
				// so none of this scene's event images stay loaded past this point.
				Data.sp.RemoveScreenInScript(35u);
				Data.sp.UnloadTexture("ive001_1");
				Data.sp.UnloadTexture("ive001_1_1");
				Data.sp.UnloadTexture("ive001_1_2");
				Data.sp.UnloadTexture("ive001_1_4");
				Data.sp.UnloadTexture("ive001_1_5");
				Data.sp.UnloadTexture("ive001_1_6");
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				Data.sp.WaitSec(1.3f, true);
				// Finish141 sets forwardNext again and then switches the world state to s_People.
				Data.gd.forwardNext = true;
			}

			internal void Effect141(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// A linear scan of every index below totalNum picks the last character holding
				// y_Uranai and the last holding y_Jinro. A later match overwrites an earlier one,
				// and an index stays 0 if no one holds that role. For example, with totalNum 5,
				// Uranai at index 2 and Jinro at index 4, the call is ChangeYakuBias(2, 4, 1f).
				Data.gd.RegMemEvent(1, 2, 0, false);
				Data.gd.RegMemEvent(1, 1, 3, false);
				int num = 0;
				int num2 = 0;
				for (int i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Uranai)
					{
						num = i;
					}
					else if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Jinro)
					{
						num2 = i;
					}
				}
				Data.gd.ChangeYakuBias(num, num2, 1f);
			}

			internal void Finish141(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState((byte)setting.Setting.WorldState.s_People);
			}

			internal void CheckMorning(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The event applies only on day 2. Any other day leaves ad unchanged.
				if (Data.gd.baseData.day != 2)
				{
					return;
				}
				ad.power = 1f;
			}

			internal void TalkMorning(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// loadFlg is used once: a session that has just loaded skips this autosave and
				// clears the flag, so the next morning reached in the same session saves again.
				if (!Data.gd.loadFlg)
				{
					Data.sp.AutoSave(60000u);
				}
				else
				{
					Data.gd.loadFlg = false;
				}
				Data.gd.forwardNext = true;
			}

			internal void EffectMorning(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Records the morning entry for the current day. Deaths are listed only when the
				// day is above 1 and GetDeadNum(day - 1) is positive.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 0, 255, Data.gd.baseData.day, 15);
				if (Data.gd.baseData.day > 1 && Data.gd.GetDeadNum(Data.gd.baseData.day - 1) > 0)
				{
					for (int i = 0; i < Data.gd.baseData.totalNum; i++)
					{
						// The loop compares deadList with day - 2, while the guard asks GetDeadNum
						// about day - 1. On day 2 that means deadList entries equal to 0 are
						// listed.
						if (Data.gd.baseData.deadList[i] == Data.gd.baseData.day - 2)
						{
							// The last argument ORs 16 with the index, putting the index in the
							// low four bits. For example, i = 3 gives 19. This holds only for
							// indices below 16.
							Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 2, 255, (byte)(16L | (long)i));
						}
					}
				}
			}

			internal void FinishMorning(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// s_Going, then the morning's end of BeforeJinro (scenario 2): s_JinroMes, or 32 once
				// the match is decided, and the background, character and interface screens the
				// night scene took away.
				Data.gd.SetState((byte)setting.Setting.WorldState.s_Going);
				Data.Scenario[2].actions[0].FinAtHere(ref sd, ref ad);
			}

			internal void Check150(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day != 2)
				{
					return;
				}
				// Returns once bit 13 (8192) of sd.flg is set, so the claim is offered only while
				// that bit is clear.
				if ((sd.flg & 8192u) > 0u)
				{
					return;
				}
				// Only players whose flag is set in peopleFlg[0] and clear in both peopleFlg[6]
				// and peopleFlg[9] may take part. Talk150 sets mainP's bit in peopleFlg[6], so a
				// character who has claimed once is excluded afterwards.
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9]);
				// mainP is the id-1 character. If that character really holds y_Uranai, the target
				// is taken from the last yaku_rireki entry for day - 2 (index 0 on day 2). The low
				// four bits give the index, so an entry of 0x93 targets 3.
				ad.mainP = Data.gd.personFromId[1];
				if (Data.gd.chara[ad.mainP].i_yaku == Setting.Yakuwari.y_Uranai)
				{
					int index = Data.gd.chara[ad.mainP].yaku_rireki[Data.gd.baseData.day - 2].Count - 1;
					ad.targetP = (int)(Data.gd.chara[ad.mainP].yaku_rireki[Data.gd.baseData.day - 2][index] & 15);
				}
				else
				{
					// Otherwise the target is the highest living index from 1 up that is not
					// mainP, and index 0 is never chosen. If no one qualifies, targetP keeps its
					// incoming value.
					for (int i = 1; i < Data.gd.baseData.totalNum; i++)
					{
						if (Data.gd.chara[i].doa == 0 && i != ad.mainP)
						{
							ad.targetP = i;
						}
					}
				}
				// type 1 is later cast to Setting.Yakuwari as the claimed role, and power is set
				// to 10000.
				ad.power = 10000f;
				ad.type = 1;
			}

			internal void Talk150(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// A mainP of 0 falls back to the character whose id is 1, the same choice Check150
				// makes.
				if (ad.mainP == 0)
				{
					ad.mainP = Data.gd.personFromId[1];
				}
				// Rebuilds the claimant's private knowledge table from scratch with only its
				// claimed role. The IsNotY calls then write into the shared Data.gd.knowTable,
				// ruling the other roles 1 to 5 out for mainP.
				GameData.character chara = Data.gd.chara[ad.mainP];
				Jinro.ClearTable(ref chara.p_knowTable);
				Jinro.IsY((Setting.Yakuwari)ad.type, ad.mainP, ref chara.p_knowTable);
				for (int i = 1; i <= 5; i++)
				{
					if (i != ad.type)
					{
						Jinro.IsNotY((Setting.Yakuwari)i, ad.mainP, ref Data.gd.knowTable);
					}
				}
				chara.p_yaku = (Setting.Yakuwari)ad.type;
				// A character who really holds y_Uranai gets its record generated by
				// MakeFakeRireki. Anyone else has the chosen target marked y_Jinro in its own
				// table and a result appended for day - 2.
				if (chara.i_yaku == Setting.Yakuwari.y_Uranai)
				{
					Jinro.MakeFakeRireki(ad.mainP, (Setting.Yakuwari)ad.type, ref Data.gd);
				}
				else
				{
					Jinro.IsY(Setting.Yakuwari.y_Jinro, ad.targetP, ref chara.p_knowTable);
					// 144 is 0x90, so the index sits in the low four bits that Check150 masks with 15.
					// This is only valid for indices up to 15.
					chara.yaku_rireki[Data.gd.baseData.day - 2].Add((byte)(144L | (long)ad.targetP));
				}
				// The edited character is stored back before MakeYakuAliveNum recounts from
				// Data.gd, so the recount reads the new p_yaku.
				Data.gd.chara[ad.mainP] = chara;
				Jinro.MakeYakuAliveNum(ref Data.gd);
				// Sets a one-bit mask for the target; for example, targetP 3 gives 8. The
				// peopleFlg[6] update uses the same shift with mainP.
				ad.ctuizuiP = (ushort)(1 << ad.targetP);
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (ushort)(1 << ad.mainP));
				Data.gd.makeRate = true;
				Data.gd.GainHate(ad.mainP, 0.2f);
				// pos is set before the dialogue because each SetNormalSerifu call below passes
				// Data.gd.pos as its third argument.
				Data.gd.pos = 1;
				Data.sp.FadeBgmInScript(-1f, 0.5f, 0.8f, false, -1);
				List<string> arg = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 150, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, Data.gd.pos, arg, true, false, false, true);
				// When the queue reaches this entry, after the first claim line, it sets bit 1
				// (value 2) of sce_all_flg.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.gd.baseData.sce_all_flg |= 2uL;
					return true;
				}, (float e) => true, false));
				Data.sp.FadeBgmInScript(0f, 0.5f, 2f, false, -1);
				Data.sp.PlaySeInScript("se_jin_01", 1f);
				List<string> arg2 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 151, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, Data.gd.pos, arg2, true, true, true, true);
				List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 152, 0), new char[]
				{
					'|'
				});
				string text = list[0];
				// Here "{0}" is replaced with the target's character name, unlike Talk141, which
				// uses mainP.
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, -1, Data.gd.pos, list, true, true, true, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 0.1f, false, -1);
				Data.sp.PlaySeInScript("se_jin_05", 1f);
				List<string> list2 = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 153, 5), new char[]
				{
					'|'
				});
				text = list2[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				list2[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, Data.gd.pos, list2, false, true, false, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.PlaySeInScript("se_square", 1f);
				Data.sp.FadeBgmInScript(-1f, 0.5f, 1.2f, false, -1);
				Data.sp.SetDialogScreen(50400u, Data.sp.m_rs.GetScenarioTutorialText(2, 154, -1), 3, false);
				// The first delegate returns true at once. The second returns false until
				// GetSelect(0) gives a non-negative value, so the entries queued after it,
				// including HideInterface, wait on a choice in the dialog screen opened just
				// above.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => true, delegate(float e)
				{
					if (Data.sp.GetSelect(0) >= 0)
					{
						return true;
					}
					return false;
				}, false));
				Data.sp.HideInterface(50u, true);
				Data.gd.forwardNext = true;
			}
		}
	}
}
