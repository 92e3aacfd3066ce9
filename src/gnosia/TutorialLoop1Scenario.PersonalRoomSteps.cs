/*
 * Steps for the first tutorial loop, held on the nested ScenarioSteps singleton. They stage an
 * arrival scene, a personal-room scene and a run of short talks with the person at
 * personFromId[2]. Each step takes the scenario and action records by ref. Setup methods fill the
 * action record only when the day is at most 1, and most also require phase 0. Play methods read
 * the people named in that record to choose speakers, and Apply methods pass ad.targetP to
 * Data.gd.ChangeLove. Play methods make their Data.sp calls strictly in order, and screen work
 * goes onto Data.sp.scriptQueue. Screens are addressed by numeric layer ids that later calls look
 * up in Data.sp.m_sb, so each layer must be created by an earlier call before it is faded,
 * textured or removed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
	public partial class TutorialLoop1Scenario : ScenarioContents
	{
		private sealed partial class ScenarioSteps
		{
			/// <summary>
			/// Shared instance that every step is reached through; it is static readonly, so all
			/// callers use this one object.
			/// </summary>
			public static readonly TutorialLoop1Scenario.ScenarioSteps Instance = new TutorialLoop1Scenario.ScenarioSteps();

			/// <summary>
			/// Builds the arrival scene as one ordered sequence: fade in, load place 9, run the
			/// dialogue lines, zoom layers 0 and 20, fade out, then a closing narration line. Each
			/// pair of GetScenarioTutorialText, Split and SetNormalSerifu calls adds one block of
			/// dialogue, so moving a block moves it in the scene.
			/// </summary>
			internal void PlayArrivalScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.PlaySeInScript("se_ashioto_02", 0.7f);
				Data.sp.LoadPlace(9, true);
				Data.sp.WaitSec(0.5f, false);
				// This queued step creates layers 50001 and 50002. The later step at 34 indexes
				// m_sb with those same ids, so this step has to stay ahead of it.
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
				{
					// Layer 50001 is a color screen and 50002 is a place-name screen. Both get the
					// same 0.3 fade toward 1, so they move together.
					Data.sp.SetColorScreen(uint.MaxValue, 50001u, -1);
					Data.sp.SetScreen(setting.Setting.Screen.s_PlaceName, 50002u, true, false, -1);
					Data.sp.m_sb[50001u].SetFade(0.3f, 1f, 0, 0f, -1, false);
					Data.sp.m_sb[50002u].SetFade(0.3f, 1f, 0, 0f, -1, false);
					return true;
				}, (float e) => true, false));
				// Both ids are listed so that the wait covers the two fades started together just
				// above.
				Data.sp.WaitFade(new List<uint>
				{
					50001u,
					50002u
				}, false, true);
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.WaitLoad();
				Data.sp.WaitSec(0.6f, false);
				// A single queued step creates the background (0), character (20) and interface
				// (50) layers and starts 50001/50002 fading toward 0 over 1.5, so the new layers
				// already exist as the fade begins.
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetScreen(setting.Setting.Screen.s_Interface, 50u, true, false, -1);
					Data.sp.m_sb[50001u].SetFade(1.5f, 0f, 0, -1f, -1, false);
					Data.sp.m_sb[50002u].SetFade(1.5f, 0f, 0, -1f, -1, false);
					return true;
				}, (float e) => true, true));
				// ad.mainP is read here without being set in this method, so the caller must have
				// filled the action record before this step runs.
				Data.sp.ShowChara(ad.mainP, 5, 1, 20u, false);
				// The tutorial text uses '|' as a separator, and each piece goes to
				// SetNormalSerifu as one element of the list. For example, "A|B" becomes
				// ["A","B"].
				List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 65, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list, false, true, true, true);
				Data.sp.WaitFade(new List<uint>
				{
					50001u,
					50002u
				}, true, true);
				Data.sp.PlayBgmInScript("bgm03", 0f, 1f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 66, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(Data.gd.personFromId[2], -1, 2, list, true, false, false, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 67, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 1, list, true, false, false, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 68, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 1, list, true, false, false, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 69, 0), new char[]
				{
					'|'
				});
				// Only list[0] has "{0}" replaced with the name of the character in gd.chara slot
				// 0. A "{0}" after the first '|' stays as literal text. For example, ["Hi
				// {0}","Bye {0}"] becomes ["Hi <name>","Bye {0}"].
				string text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				// This is the only call in the scene that passes a second person
				// (personFromId[11]) instead of -1 alongside the speaker personFromId[1].
				Data.sp.SetNormalSerifu(Data.gd.personFromId[1], Data.gd.personFromId[11], 0, list, true, false, false, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 70, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 1, list, true, false, false, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 71, 5), new char[]
				{
					'|'
				});
				text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 1, list, false, true, false, true);
				// Clips layers 0 and 20 together with the given rectangle, 0.4 and -2.5. The
				// matching WaitClipAnim lists the same two ids, so the wait covers this animation.
				Data.sp.SetClipAnim(new List<uint>
				{
					0u,
					20u
				}, new Vector4(100f, 42f, 759f, 430f), 0.4f, -2.5f, false, null, true);
				Data.sp.WaitClipAnim(new List<uint>
				{
					0u,
					20u
				}, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				// The music fade is queued before the screen fade on the next call, so both start
				// at the end of the dialogue.
				Data.sp.FadeBgmInScript(-1f, 0f, 0.5f, true, -1);
				// Fades layers 0 and 20 into layer 30. The WaitFade below waits on 30, which is
				// the id created here.
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u,
					20u
				}, 30u, 0.6f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				Data.sp.WaitSec(0.75f, false);
				Data.sp.PlaySeInScript("se_ashioto_02", 0.7f);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 72, -1), new char[]
				{
					'|'
				});
				// Speaker 0 with -1 arguments is used again for narration-style lines in the room
				// scene.
				Data.sp.SetNormalSerifu(0, -1, -1, list, false, true, true, true);
			}

			/// <summary>
			/// Empty hook; calling it changes neither record nor any game state.
			/// </summary>
			internal void ArrivalSceneIdle(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Sets game state 20, then removes interface layer 50, which PlayArrivalScene created,
			/// and unloads the place. Run it only after that scene has queued its layers.
			/// </summary>
			internal void FinishArrivalScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState(20);
				Data.sp.RemoveScreen(50u);
				Data.sp.UnloadPlace();
			}

			/// <summary>
			/// Fills the action record for day 0 or 1 only. For any day above 1 it returns early
			/// and ad keeps whatever values it already held. Unlike SetupPhaseZeroRequest, it does
			/// not check the phase.
			/// </summary>
			internal void SetupRequestAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				ad.power = 1f;
				ad.mainP = Data.gd.personFromId[2];
				ad.targetP = 0;
				ad.type = 0;
			}

			internal void RequestForward(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The flag is set directly, not through the script queue, so it takes effect as
				// soon as this step is called.
				Data.gd.forwardNext = true;
			}

			internal void RequestForwardIdle(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void EnterStateAndForward(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The state change comes before the forward flag, so whatever reads forwardNext
				// sees state 31 already set.
				Data.gd.SetState(31);
				Data.gd.forwardNext = true;
			}

			/// <summary>
			/// Sets the same values as SetupRequestAction, but only when the day is at most 1 and
			/// the phase is exactly 0. For example, day 1 with phase 2 leaves ad unchanged.
			/// </summary>
			internal void SetupPhaseZeroRequest(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.power = 1f;
				ad.mainP = Data.gd.personFromId[2];
				ad.targetP = 0;
				ad.type = 0;
			}

			/// <summary>
			/// Builds the personal-room scene: fade in place 6, a message layer on 30, then a knock
			/// and a fade to black. Room texture "personalRoom2" replaces the place, ad.mainP
			/// appears, and a dialog waits for a selection.
			/// </summary>
			internal void PlayPersonalRoomScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.LoadPlace(6, true);
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetColorScreen(uint.MaxValue, 50001u, -1);
					Data.sp.SetScreen(setting.Setting.Screen.s_PlaceName, 50002u, true, false, -1);
					Data.sp.m_sb[50001u].SetFade(0.3f, 1f, 0, 0f, -1, false);
					Data.sp.m_sb[50002u].SetFade(0.3f, 1f, 0, 0f, -1, false);
					return true;
				}, (float e) => true, false));
				Data.sp.WaitFade(new List<uint>
				{
					50001u,
					50002u
				}, false, true);
				Data.sp.WaitLoad();
				Data.sp.WaitSec(0.6f, false);
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetScreen(setting.Setting.Screen.s_Interface, 50u, true, false, -1);
					Data.sp.m_sb[50001u].SetFade(1f, 0f, 0, -1f, -1, false);
					Data.sp.m_sb[50002u].SetFade(1f, 0f, 0, -1f, -1, false);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitFade(new List<uint>
				{
					50001u,
					50002u
				}, true, true);
				Data.sp.PlayBgmInScript("bgm12", 1f, 0.75f, -1, true);
				Data.sp.WaitSec(0.2f, false);
				List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 75, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, -1, -1, list, true, true, true, true);
				// Layer 30 is created here for the three lines that follow. It is removed at 240
				// before SetFadeScreen reuses id 30 as a fade layer at 258, so that removal must
				// stay in front of the fade.
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_LeviMes, 30u, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitSec(0.4f, false);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 76, -1), new char[]
				{
					'|'
				});
				string text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				// Speakers -2 and -3 are passed as ids for the message-layer lines and the lines
				// after the knock. Keep each one matched with its block of text.
				Data.sp.SetNormalSerifu(-2, -1, -1, list, true, true, true, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 77, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(-2, -1, -1, list, true, true, true, true);
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
				{
					Data.sp.RemoveScreen(30u);
					return true;
				}, (float e) => true, false));
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 78, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(-2, -1, -1, list, true, true, true, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 0.5f, true, -1);
				Data.sp.PlaySeInScript("se_nokku", 1f);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 79, -1), new char[]
				{
					'|'
				});
				text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(-3, -1, -1, list, true, true, true, true);
				// Layers 0 and 20 fade into 30 here with 4 as the fourth argument, where the
				// arrival scene used 0.
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u,
					20u
				}, 30u, 0.6f, 4, false, true, true);
				Data.sp.UnloadPlace();
				// The texture loads are queued while the fade runs. "personalRoom2" must be loaded
				// before step 287 applies it to layer 0, and the WaitLoad calls at 274 and 276
				// keep that order.
				Data.sp.LoadTexture("personalRoom2");
				Data.sp.WaitFade(new List<uint>
				{
					30u
				}, true, true);
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
				{
					// Refills layer 30 as a color screen after the fade, and SetFadeScreen at 283
					// then fades 30 into 31.
					Data.sp.SetColorScreen(255u, 30u, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("personalRoom2b");
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 80, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(-3, -1, -1, list, true, true, true, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					30u
				}, 31u, 0.6f, 4, false, true, true);
				// Recreates layer 0 as s_none and sets texture "personalRoom2" on m_sb[0] through
				// its sprite map entry 0. The texture has to have been loaded by the earlier
				// LoadTexture/WaitLoad pair.
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0u, false, false, -1);
					Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "personalRoom2", null, null);
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					return true;
				}, (float e) => true, false));
				// ad.mainP is the speaker for the rest of the scene. Its value comes from
				// whichever Setup method filled the action record.
				Data.sp.ShowChara(ad.mainP, 1, 1, 20u, false);
				Data.sp.WaitFade(new List<uint>
				{
					31u
				}, true, true);
				Data.sp.PlayBgmInScript("bgm02", 0f, 0.8f, -1, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 81, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, false, true, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 82, 5), new char[]
				{
					'|'
				});
				text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, false, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.PlaySeInScript("se_square", 1f);
				// This text is not split. Its "{0}" is replaced with the name of button 6 before
				// it becomes the dialog body.
				text = Data.sp.m_rs.GetScenarioTutorialText(1, 83, -1);
				util.Util.Replace(ref text, "{0}", Data.sp.m_rs.GetButtonName(6));
				// The third argument is 2 when the language setting equals Japanese and 3 for any
				// other language.
				Data.sp.SetDialogScreen(50400u, text, (setting.Setting.language == (int)system.LanguageType.Japanese) ? 2 : 3, false);
				// The first delegate returns true at once. The second returns false while
				// GetSelect(0) is negative and true once it is 0 or more. For example, -1 gives
				// false and 0 gives true.
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script((float e) => true, delegate(float e)
				{
					return (0 > Data.sp.GetSelect(0)) ? false : true;
				}, false));
			}

			internal void PersonalRoomSceneIdle(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void PersonalRoomSceneExtra(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// The Setup methods for talks 85, 88 and 96 are identical: power 0 with person 2 as
			/// target. Talks 91 and 102 differ only in using power 1, and talks 93 and 105 set
			/// person 2 as mainP instead. All of them leave ad untouched after day 1 or outside
			/// phase 0.
			/// </summary>
			internal void SetupTalk85(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = Data.gd.personFromId[2];
				ad.power = 0f;
			}

			/// <summary>
			/// The opening line has speaker 0 addressing ad.targetP, and the reply comes from
			/// ad.targetP to 0. Both lines depend on SetupTalk85 having set targetP.
			/// </summary>
			internal void PlayTalk85(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);
				List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 85, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, true, true, true, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 86, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, false, true);
			}

			internal void ApplyTalk85(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Passes -0.05 to ChangeLove for ad.targetP with 0 as the second argument. Talks
				// 88 and 99 pass +0.025 instead.
				Data.gd.ChangeLove(ad.targetP, 0, -0.05f);
			}

			internal void Talk85Extra(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void SetupTalk88(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = Data.gd.personFromId[2];
				ad.power = 0f;
			}

			internal void PlayTalk88(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);
				List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 88, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, true, true, true, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 89, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, false, true);
			}

			internal void ApplyTalk88(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeLove(ad.targetP, 0, 0.025f);
			}

			internal void Talk88Extra(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Same gating as the other talk setups, but power is 1, as in SetupTalk102.
			/// </summary>
			internal void SetupTalk91(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = Data.gd.personFromId[2];
				ad.power = 1f;
			}

			internal void PlayTalk91(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The single line has ad.targetP as speaker and needs no opening line from speaker
				// 0.
				List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 91, 6), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, false, true);
			}

			internal void Talk91After(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Talk91Extra(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Sets person 2 as mainP and 0 as targetP, so PlayTalk93 reads ad.mainP rather than
			/// ad.targetP.
			/// </summary>
			internal void SetupTalk93(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.mainP = Data.gd.personFromId[2];
				ad.targetP = 0;
				ad.power = 1f;
			}

			internal void PlayTalk93(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The first line inserts the slot-0 character name in place of "{0}", and the
				// second line is used unchanged.
				List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 93, 0), new char[]
				{
					'|'
				});
				string text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 94, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, true, true);
			}

			internal void Talk93After(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Talk93Extra(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void SetupTalk96(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = Data.gd.personFromId[2];
				ad.power = 0f;
			}

			internal void PlayTalk96(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);
				List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 96, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, true, true, true, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 97, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, false, true);
			}

			internal void Talk96After(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Talk96Extra(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Same settings as SetupTalk85. The matching Apply method adds +0.025 instead of
			/// subtracting.
			/// </summary>
			internal void SetupTalk99(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = Data.gd.personFromId[2];
				ad.power = 0f;
			}

			internal void PlayTalk99(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);
				List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 99, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, true, true, true, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 100, 1), new char[]
				{
					'|'
				});
				// Only the reply line gets the name inserted; the opening line at 540 is not
				// modified.
				string text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, false, true);
			}

			internal void ApplyTalk99(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeLove(ad.targetP, 0, 0.025f);
			}

			internal void Talk99Extra(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void SetupTalk102(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = Data.gd.personFromId[2];
				ad.power = 1f;
			}

			/// <summary>
			/// Both lines come from ad.targetP, with the name inserted into the second line only.
			/// </summary>
			internal void PlayTalk102(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 102, 6), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, true, true, false, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 103, 1), new char[]
				{
					'|'
				});
				string text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, true, false, true);
			}

			internal void Talk102After(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Talk102Extra(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Sets person 2 as mainP, read by PlayTalk105, which reuses the same configuration as
			/// SetupTalk93.
			/// </summary>
			internal void SetupTalk105(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.mainP = Data.gd.personFromId[2];
				ad.targetP = 0;
				ad.power = 1f;
			}

			/// <summary>
			/// Four lines from ad.mainP, with two music fades in between. The name is inserted into
			/// the first three lines but not into the fourth.
			/// </summary>
			internal void PlayTalk105(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 105, 0), new char[]
				{
					'|'
				});
				string text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
				// The music fades part-way to 0.5 here, and to 0 at 647 before the last line.
				Data.sp.FadeBgmInScript(-1f, 0.5f, 0.7f, false, -1);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 106, 2), new char[]
				{
					'|'
				});
				text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 107, 5), new char[]
				{
					'|'
				});
				text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 0.4f, false, -1);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 108, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, false, true);
				// This assignment runs when PlayTalk105 is called, not when its queued lines play,
				// so isLie is already 0.125 while the talk is still showing.
				Data.gd.isLie = 0.125f;
			}

			internal void Talk105After(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void Talk105Extra(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Sets the same fields and values as SetupTalk105, under the same day and phase
			/// conditions.
			/// </summary>
			internal void SetupFinalTalk(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.mainP = Data.gd.personFromId[2];
				ad.targetP = 0;
				ad.power = 1f;
			}
		}
	}
}
