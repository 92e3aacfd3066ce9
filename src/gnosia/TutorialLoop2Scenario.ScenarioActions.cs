/*
 * Plays a scripted two-person tutorial conversation, then offers two small action handlers with
 * the same ref-parameter signature. PlayLoop2Talk sets up screen layers, shows the main speaker,
 * alternates lines between the target and main speakers, fades the scene out and ends with sound
 * effects. Which text is shown depends on the target character's id. Every method reads and writes
 * the shared Data.gd and Data.sp objects rather than state of its own.
 */
using System;
using System.Collections.Generic;
using coreSystem;
using setting;
using util;

namespace gnosia
{
	public partial class TutorialLoop2Scenario : ScenarioContents
	{
				private sealed partial class ScenarioActions
			{
				/// <summary>
				/// Single shared instance; the class declares no fields, so calls through it differ
				/// only by the data they receive.
				/// </summary>
				public static readonly TutorialLoop2Scenario.ScenarioActions Instance = new TutorialLoop2Scenario.ScenarioActions();

							/// <summary>
							/// Issues each step through Data.sp in a fixed order, so moving a call
							/// changes when that step runs in the scene.
							/// </summary>
							internal void PlayLoop2Talk(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
									// The first lambda sets the three screen layers, fades 50001
									// and 50002 to 0.3 and returns true; the second lambda returns
									// true at once.
									Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float _) =>
					{
											Data.sp.SetScreen(Setting.Screen.s_BG);
											Data.sp.SetScreen(Setting.Screen.s_Chara, 20u);
											Data.sp.SetScreen(Setting.Screen.s_Interface, 50u);
											Data.sp.m_sb[50001u].SetFade(0.3f);
											Data.sp.m_sb[50002u].SetFade(0.3f);
						return true;
					}, (float _) => {
											return true;
					}, true));
					Data.sp.ShowChara(ad.mainP, 0, 1, 20u, false);
					// Waits on the same two ids faded in the first script step.
					Data.sp.WaitFade(new List<uint>
					{
						50001u,
						50002u
					});
					Data.sp.WaitSec(0.4f, true);
					List<string> list = new List<string>();
													// The target's chara id selects one of three text
													// variants: id 2, id 3, or any other id. The same
													// three-way choice repeats before each of the
													// target's replies.
													if (Data.gd.chara[ad.targetP].id == 2)
					{
						list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 192, 1), new char[]
						{
							'|'
						});
					}
									else if (Data.gd.chara[ad.targetP].id == 3)
					{
						list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 193, 6), new char[]
						{
							'|'
						});
					}
									else
					{
						list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 194, 0), new char[]
						{
							'|'
						});
					}
					Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 2, list, true, false, false, true);
					Data.sp.PlayBgmInScript("bgm06", 1f, 1f);
					list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 195, 1), new char[]
					{
						'|'
					});
					// Only the first split segment gets names: {0} becomes the name for chara 0's
					// id and {1} the target's. For example, if chara 0 has id 5, {0} becomes
					// Data.Chara[5].name.
					string text = list[0];
					Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
					list[0] = text;
					text = list[0];
					Util.Replace(ref text, "{1}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
					list[0] = text;
					Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list, true, false, false, true);
													if (Data.gd.chara[ad.targetP].id == 2)
					{
						list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 196, 4), new char[]
						{
							'|'
						});
					}
									else if (Data.gd.chara[ad.targetP].id == 3)
					{
						list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 197, 4), new char[]
						{
							'|'
						});
					}
									else
					{
						list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 198, 5), new char[]
						{
							'|'
						});
					}
					Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 2, list, true, false, false, true);
					list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 199, 3), new char[]
					{
						'|'
					});
					Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list, true, false, false, true);
					list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 200, 1), new char[]
					{
						'|'
					});
					Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list, true, true, false, true);
													if (Data.gd.chara[ad.targetP].id == 2)
					{
						list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 201, 0), new char[]
						{
							'|'
						});
					}
									else if (Data.gd.chara[ad.targetP].id == 3)
					{
						list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 202, 5), new char[]
						{
							'|'
						});
					}
									else
					{
						list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 203, 3), new char[]
						{
							'|'
						});
					}
					Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 2, list, true, false, false, true);
					// Screens 0 and 20 fade into screen 30 before the place is unloaded, and
					// WaitFade then waits on 30.
					Data.sp.SetFadeScreen(new List<uint>
					{
						0u,
						20u
					}, 30u, 1f, 0);
					Data.sp.UnloadPlace();
					Data.sp.WaitFade(new List<uint>
					{
						30u
					});
					Data.sp.WaitSec(0.5f, true);
					list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 204, 1), new char[]
					{
						'|'
					});
					Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list, true, true, true, false);
					Data.sp.RemoveScreenInScript(50u);
					Data.sp.WaitSec(0.8f, true);
					Data.sp.StopBgmInScript(-1);
					Data.sp.PlaySeInScript("se_gatyan", 1f);
					Data.sp.WaitSec(0.1f, true);
					Data.sp.PlaySeInScript("se_pusyu", 1f);
					// Set only after every step of the scene has been issued.
					Data.gd.forwardNext = true;
				}

							/// <summary>
							/// Takes the same ref parameters as the other handlers but changes
							/// nothing.
							/// </summary>
							internal void DoNothing(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
				}

							/// <summary>
							/// Sets clearKouho before switching to state 20.
							/// </summary>
							internal void ClearCandidatesAndAdvance(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
									Data.gd.clearKouho = true;
					Data.gd.SetState(20);
				}
			}
	}
}
