/*
 * Runs the steps of a tutorial scenario, each step split into Condition, Action, After and Finish
 * methods that take a GameData.scenarioData and a GameData.actionData by ref. Each Condition
 * method fills the actionData only when bit 64 of sd.flg is set, the day is at most 1 and the
 * phase matches. It sets canPlayUser, mainP, targetP from personFromId[2], counterP from
 * personFromId[3] and power. Each Action reads those participants to build a run of spoken lines,
 * fetched by tutorial text id and split on '|'. The lines are mixed with sound, music, fade and
 * texture calls and with delegates pushed onto Data.sp.scriptQueue. Texture "ivep00_04_02" is
 * loaded in PhaseOneJinroRevealAction, drawn in PhaseOneRevealPictureAction and unloaded in
 * PhaseTwoCounterReturnAction, so those actions need to run in that order.
 */
using System;
using System.Collections.Generic;
using coreSystem;
using setting;
using util;
using UnityEngine;

namespace gnosia
{
	public partial class TutorialLoop1Scenario : ScenarioContents
	{
		private sealed partial class AlternateRouteHandlers
		{
			/// <summary>
			/// Builds the opening discussion. Three speech exchanges each end with a line that is
			/// not flagged true in its fifth argument, followed by WaitText and HideInterface on
			/// text area "test" of m_sb[50]. Between them come a switch to the "ive00_1" picture
			/// and a return to the background and character screens with a clip animation.
			/// </summary>
			internal void DiscussionOpeningAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Takes mainP from the scenario data, so every line below that uses ad.mainP
				// speaks as the scenario's main person.
				ad.mainP = sd.mainP;
				Data.gd.pos = 2;
				// Each tutorial text entry holds several lines joined by '|'. For example "a|b"
				// becomes the two-item list ["a", "b"], which is handed to SetNormalSerifu as one
				// speech.
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 247, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, list, false, false, false, true);
				Data.sp.FadeBgmInScript(0f, 1f, 3f, false, -1);
				Data.sp.PlaySeInScript("se_jin_05", 1f);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 248, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 249, 5), new char[]
				{
					'|'
				});
				// Only list[0] gets "{0}" replaced with the name of Data.Chara[0]; later items
				// keep any "{0}" as written. The string is copied out and written back because C#
				// cannot pass a list indexer as a ref argument.
				string str = list[0];
				Util.Replace(ref str, "{0}", Data.Chara[0].name);
				list[0] = str;
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 250, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 0, list, false, false, false, true);
				// Loads "ive00_1" here so that the SetTexture call queued further down can use it;
				// WaitLoad is called again before that call.
				Data.sp.LoadTexture("ive00_1");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 251, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.counterP, 2, list, false, false, false, true);
				// The first delegate returns true at once. The second returns true only once
				// nowLine of text area "test" on m_sb[50] is 1 or more, and false before that.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					bool result = true;
					return result;
				}, delegate(float e)
				{
					bool result;
					if (Data.sp.m_sb[50U].m_textAreaMap["test"].nowLine >= 1)
					{
						result = true;
						return result;
					}
					result = false;
					return result;
				}, false));
				// Screen id 30 passed here is the same id that the following WaitFade waits on.
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.2f, 0, false, true, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				// Clears screen 0 and puts a colour screen with uint.MaxValue on id 29, then fades
				// that screen in over 0.3 s. The WaitFade on 29 below refers to this screen.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.SetColorScreen(uint.MaxValue, 29U, -1);
					Data.sp.m_sb[29U].SetFadeIn(0.3f, 0);
					bool result = true;
					return result;
				}, delegate(float e)
				{
					bool result = true;
					return result;
				}, false));
				Data.sp.PlaySeInScript("se_hikaruball", 1f);
				Data.sp.FadeBgmInScript(0f, 1f, 3f, false, -1);
				Data.sp.WaitFade(new List<uint>
				{
					29U
				}, false, true);
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					// Draws the texture loaded earlier under the name "ive00_1" onto sprite 0 of
					// m_sb[0] and makes it visible. The name must match the LoadTexture call.
					Data.sp.m_sb[0U].SetTexture(0, ((Component)Data.sp.m_sb[0U]).gameObject.transform, 0U, "ive00_1", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					bool result = true;
					return result;
				}, delegate(float e)
				{
					bool result = true;
					return result;
				}, false));
				Data.sp.SetFadeScreen(new List<uint>
				{
					29U
				}, 30U, 0.4f, 0, false, true, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.WaitSec(0.25f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 252, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.counterP, -1, 0, list, true, true, true, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 30U, 0.25f, 2, true, true, true);
				// Releases "ive00_1", whose only use in this method is the queued SetTexture call
				// above.
				Data.sp.UnloadTexture("ive00_1");
				// Restores the background on 0 and the character screen on 20, and sets a colour
				// screen with byte.MaxValue on 30. Unlike the other queued scripts in this method,
				// this one is built with true as its last argument.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetColorScreen(byte.MaxValue, 30U, -1);
					bool result = true;
					return result;
				}, delegate(float e)
				{
					bool result = true;
					return result;
				}, true));
				// Places counterP on character screen 20, which was just recreated by the queued
				// SetScreen call. The clip animation then covers screens 0 and 20 with the
				// rectangle (0, 80, 480, 270). DiscussionOpeningFinish later calls
				// SetNormalClipAnim(-1).
				Data.sp.ShowChara(ad.counterP, 4, 0, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0U,
					20U
				}, new Vector4(0f, 80f, 480f, 270f), 0f, 1f, true, null, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.25f, 2, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 253, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.counterP, -1, 0, list, true, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 254, 0), new char[]
				{
					'|'
				});
				// personFromId[1] speaks here as a fourth participant; it is read directly and is
				// not stored in the actionData.
				Data.sp.SetNormalSerifu(Data.gd.personFromId[1], -1, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 255, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, Data.gd.personFromId[1], 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 256, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.counterP, -1, 0, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 257, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.counterP, -1, 0, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 258, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.counterP, 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 259, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(Data.gd.personFromId[1], -1, 0, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 260, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 261, 6), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 262, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 263, 5), new char[]
				{
					'|'
				});
				str = list[0];
				Util.Replace(ref str, "{0}", Data.Chara[0].name);
				list[0] = str;
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 264, 2), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 265, 2), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, false, false, false, true);
			}

			internal void DiscussionOpeningAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Calls SetNormalClipAnim(-1) after the action has set its own clip rectangle on
			/// screens 0 and 20.
			/// </summary>
			internal void DiscussionOpeningFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			/// <summary>
			/// Each check must pass before the actionData is filled. With the flag bit set, day 1
			/// and phase 1, the participants and power 10000 are written. With day 2 or phase 2
			/// nothing is written, and the actionData keeps whatever it already held. Day 0 also
			/// passes the day check.
			/// </summary>
			internal void PhaseOneFollowUpCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 64) != 0)
				{
					if (Data.gd.baseData.day <= 1)
					{
						if (Data.gd.baseData.phase == 1)
						{
							ad.canPlayUser = 1;
							ad.mainP = sd.mainP;
							ad.targetP = Data.gd.personFromId[2];
							ad.counterP = Data.gd.personFromId[3];
							ad.power = 10000f;
						}
					}
				}
			}

			/// <summary>
			/// Plays two lines, counterP then mainP, and fades the music between them. Data.gd.pos
			/// is set to 2, the same value DiscussionOpeningAction sets.
			/// </summary>
			internal void PhaseOneFollowUpAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				ad.mainP = sd.mainP;
				Data.gd.pos = 2;
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 267, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.counterP, -1, 0, list, true, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0.3f, 4f, false, -1);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 268, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.counterP, 2, list, false, false, false, true);
			}

			internal void PhaseOneFollowUpAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void PhaseOneFollowUpFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Same checks and assignments as PhaseOneFollowUpCondition, phase 1 included.
			/// </summary>
			internal void PhaseOneTargetAnswerCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 64) != 0)
				{
					if (Data.gd.baseData.day <= 1)
					{
						if (Data.gd.baseData.phase == 1)
						{
							ad.canPlayUser = 1;
							ad.mainP = sd.mainP;
							ad.targetP = Data.gd.personFromId[2];
							ad.counterP = Data.gd.personFromId[3];
							ad.power = 10000f;
						}
					}
				}
			}

			/// <summary>
			/// Picks the opening line by ad.mainP. When it is 0, mainP is first replaced by
			/// sd.mainP and text 270 is spoken by person 0 toward that main person. Otherwise
			/// personFromId[1] speaks text 271. The rest of the scene is the same for both
			/// branches.
			/// </summary>
			internal void PhaseOneTargetAnswerAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list;
				if (ad.mainP == 0)
				{
					ad.mainP = sd.mainP;
					list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 270, 1), new char[]
					{
						'|'
					});
					Data.sp.SetNormalSerifu(0, ad.mainP, 2, list, true, false, true, true);
				}
				else
				{
					list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 271, 5), new char[]
					{
						'|'
					});
					Data.sp.SetNormalSerifu(Data.gd.personFromId[1], ad.mainP, 0, list, true, false, false, true);
				}
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 272, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, list, false, false, false, true);
				// Same text-line check as in DiscussionOpeningAction: the second delegate returns
				// true once nowLine of "test" reaches 1.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					bool result = true;
					return result;
				}, delegate(float e)
				{
					bool result;
					if (Data.sp.m_sb[50U].m_textAreaMap["test"].nowLine >= 1)
					{
						result = true;
						return result;
					}
					result = false;
					return result;
				}, false));
				Data.sp.FadeBgmInScript(0f, 0.4f, 1f, false, -1);
				Data.sp.PlaySeInScript("se_jin_20", 1f);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 0.1f, false, -1);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 273, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, true, false, false, true);
				Data.sp.WaitSec(0.25f, true);
				Data.sp.FadeBgmInScript(-1f, 1f, 2f, false, -1);
				// Sets bit 31 (value 2147483648) of sce_flg inside a delegate. The flag is
				// therefore written when the queue runs this script, after the lines enqueued
				// before it, and not while the method builds the queue.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.gd.baseData.sce_flg |= 2147483648UL;
					bool result = true;
					return result;
				}, delegate(float e)
				{
					bool result = true;
					return result;
				}, false));
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 274, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 275, 2), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, list, false, false, false, true);
			}

			internal void PhaseOneTargetAnswerAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void PhaseOneTargetAnswerFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Same checks and assignments as the other phase 1 conditions.
			/// </summary>
			internal void PhaseOneJinroRevealCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 64) != 0)
				{
					if (Data.gd.baseData.day <= 1)
					{
						if (Data.gd.baseData.phase == 1)
						{
							ad.canPlayUser = 1;
							ad.mainP = sd.mainP;
							ad.targetP = Data.gd.personFromId[2];
							ad.counterP = Data.gd.personFromId[3];
							ad.power = 10000f;
						}
					}
				}
			}

			/// <summary>
			/// Uses the same mainP == 0 branch as PhaseOneTargetAnswerAction, with texts 277 and
			/// 278. It then runs a long exchange between mainP, targetP, counterP and
			/// personFromId[1]. After that come a zoomed copy of the screen, a knowledge update
			/// about targetP and the loading of "ivep00_04_02".
			/// </summary>
			internal void PhaseOneJinroRevealAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list;
				if (ad.mainP == 0)
				{
					ad.mainP = sd.mainP;
					list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 277, 1), new char[]
					{
						'|'
					});
					Data.sp.SetNormalSerifu(0, ad.mainP, 2, list, true, false, true, true);
				}
				else
				{
					list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 278, 5), new char[]
					{
						'|'
					});
					Data.sp.SetNormalSerifu(Data.gd.personFromId[1], ad.mainP, 0, list, true, false, false, true);
				}
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 279, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 280, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 2, list, true, true, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 281, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 282, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.counterP, ad.targetP, 0, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 283, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.counterP, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 284, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(Data.gd.personFromId[1], -1, 0, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 285, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 286, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 287, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 288, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 289, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 290, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, list, true, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0.4f, 5f, false, -1);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 291, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 292, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, list, true, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 2.4f, true, -1);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 293, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, list, false, false, false, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					bool result = true;
					return result;
				}, delegate(float e)
				{
					bool result;
					if (Data.sp.m_sb[50U].m_textAreaMap["test"].nowLine >= 1)
					{
						result = true;
						return result;
					}
					result = false;
					return result;
				}, false));
				// Fades screens 0 and 20 toward 30, hides every character on screen 20 and shows
				// only mainP, then waits on fade 30.
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20U, -1);
				Data.sp.ShowChara(ad.mainP, 2, 2, 20U, false);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				// Here the text check sits in the first delegate with a threshold of 2. Its second
				// delegate returns true at once, the reverse of the other text-line scripts.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					bool result;
					if (Data.sp.m_sb[50U].m_textAreaMap["test"].nowLine >= 2)
					{
						result = true;
						return result;
					}
					result = false;
					return result;
				}, delegate(float e)
				{
					bool result = true;
					return result;
				}, false));
				Data.sp.PlaySeInScript("se_jin_19", 1f);
				// Copies screens 0 and 20 into id 28. The clip animation, the SetFade call on
				// m_sb[28] and the WaitFade below all act on that copy.
				Data.sp.SetCopyScreen(new List<uint>
				{
					0U,
					20U
				}, 28U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					28U
				}, new Vector4(240f, 136f, 480f, 270f), 0.25f, 1f, false, null, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.m_sb[28U].SetFade(0.15f, 0f, 0, 0.5f, -1, false);
					bool result = true;
					return result;
				}, delegate(float e)
				{
					bool result = true;
					return result;
				}, false));
				Data.sp.WaitFade(new List<uint>
				{
					28U
				}, true, true);
				// WaitText is called with false before "bgm00" starts and with true after it, so
				// the music call sits between the two text waits.
				Data.sp.WaitText(50U, "test", false);
				Data.sp.PlayBgmInScript("bgm00", 4f, 0.6f, -1, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 294, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, list, true, false, false, true);
				// ad is a ref parameter, and C# forbids capturing a ref parameter in an anonymous
				// method. targetP is therefore copied into a local, and the delegate uses the
				// value it held at this point.
				int tarP = ad.targetP;
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					// Records y_Jinro for tarP in chara[0]'s knowledge and sets bit tarP of
					// peopleFlg[9]. For example, tarP 3 ORs in 1 << 3 = 8. Because the result is
					// cast to ushort, only tarP values 0 to 15 leave a bit set.
					Data.gd.chara[0].knowledge[tarP] = Setting.Yakuwari.y_Jinro;
					Data.gd.peopleFlg[9] = (ushort)(Data.gd.peopleFlg[9] | 1 << tarP);
					bool result = true;
					return result;
				}, delegate(float e)
				{
					bool result = true;
					return result;
				}, false));
				Data.sp.WaitSec(0.2f, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 295, 2), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, list, true, true, false, true);
				Data.sp.FadeBgmInScript(-1f, 1f, 1f, false, -1);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 296, 6), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 0, list, false, false, false, true);
				// Loads "ivep00_04_02" for PhaseOneRevealPictureAction, which draws it.
				// PhaseTwoCounterReturnAction unloads it.
				Data.sp.LoadTexture("ivep00_04_02");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 297, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.counterP, ad.mainP, 0, list, false, true, false, true);
			}

			internal void PhaseOneJinroRevealAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void PhaseOneJinroRevealFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Same checks and assignments as the other phase 1 conditions.
			/// </summary>
			internal void PhaseOneRevealPictureCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 64) != 0)
				{
					if (Data.gd.baseData.day <= 1)
					{
						if (Data.gd.baseData.phase == 1)
						{
							ad.canPlayUser = 1;
							ad.mainP = sd.mainP;
							ad.targetP = Data.gd.personFromId[2];
							ad.counterP = Data.gd.personFromId[3];
							ad.power = 10000f;
						}
					}
				}
			}

			/// <summary>
			/// Speaks text 299 only when ad.mainP is 0, after replacing it with sd.mainP. There is
			/// no else branch, so a non-zero mainP goes straight to the picture. The picture is
			/// "ivep00_04_02", which PhaseOneJinroRevealAction must already have loaded.
			/// </summary>
			internal void PhaseOneRevealPictureAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> list;
				if (ad.mainP == 0)
				{
					ad.mainP = sd.mainP;
					list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 299, 2), new char[]
					{
						'|'
					});
					Data.sp.SetNormalSerifu(0, ad.targetP, 1, list, true, false, false, true);
				}
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20U, -1);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					// Draws the picture through SetCharaSingleTexture onto screen 20, which
					// UnvisibleAllChara has just cleared.
					Data.sp.SetCharaSingleTexture(10000, "ivep00_04_02", 1U, 33f, 20U);
					bool result = true;
					return result;
				}, delegate(float e)
				{
					bool result = true;
					return result;
				}, false));
				// SetNormalClipAnim(1) is waited on for screens 0 and 20 before fade 30.
				// PhaseOneRevealPictureFinish calls SetNormalClipAnim(-1) afterwards.
				Data.sp.SetNormalClipAnim(1);
				Data.sp.WaitClipAnim(new List<uint>
				{
					0U,
					20U
				}, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 300, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, false, true, true, true);
			}

			internal void PhaseOneRevealPictureAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Starts "bgm01" and calls SetNormalClipAnim(-1) after the clip animation set to 1 in
			/// the action.
			/// </summary>
			internal void PhaseOneRevealPictureFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.PlayBgmInScript("bgm01", 2f, 1f, -1, true);
				Data.sp.SetNormalClipAnim(-1);
			}

			/// <summary>
			/// Same checks as the phase 1 conditions, except that the phase must equal 2.
			/// </summary>
			internal void PhaseTwoCounterReturnCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 64) != 0)
				{
					if (Data.gd.baseData.day <= 1)
					{
						if (Data.gd.baseData.phase == 2)
						{
							ad.canPlayUser = 1;
							ad.mainP = sd.mainP;
							ad.targetP = Data.gd.personFromId[2];
							ad.counterP = Data.gd.personFromId[3];
							ad.power = 10000f;
						}
					}
				}
			}

			/// <summary>
			/// Drops character screen 20 and recreates it through a queued SetScreen before
			/// ShowChara places counterP on it. Moving ShowChara above the queued call would place
			/// the character before the screen is rebuilt.
			/// </summary>
			internal void PhaseTwoCounterReturnAction(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				ad.mainP = sd.mainP;
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.25f, 0, false, false, true);
				Data.sp.RemoveScreenInScript(20U);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					bool result = true;
					return result;
				}, delegate(float e)
				{
					bool result = true;
					return result;
				}, false));
				Data.sp.ShowChara(ad.counterP, 6, 0, 20U, false);
				Data.sp.SetNormalClipAnim(0);
				Data.sp.WaitClipAnim(new List<uint>
				{
					0U,
					20U
				}, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				// Releases the picture loaded in PhaseOneJinroRevealAction and drawn in
				// PhaseOneRevealPictureAction. Neither earlier action may run after this one, or
				// the texture would be gone.
				Data.sp.UnloadTexture("ivep00_04_02");
				List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 302, 6), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.counterP, ad.targetP, 0, list, true, true, true, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 303, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 2, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 304, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, list, true, false, false, true);
				list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1, 305, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, list, false, false, false, true);
			}

			internal void PhaseTwoCounterReturnAfter(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void PhaseTwoCounterReturnFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Same checks and assignments as PhaseTwoCounterReturnCondition, phase 2 included.
			/// </summary>
			internal void PhaseTwoMainAloneCondition(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 64) != 0)
				{
					if (Data.gd.baseData.day <= 1)
					{
						if (Data.gd.baseData.phase == 2)
						{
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
	}
}
