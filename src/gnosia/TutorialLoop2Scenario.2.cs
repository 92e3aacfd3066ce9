using System;
using System.Collections.Generic;
using coreSystem;
using gnosia;
using setting;
using UnityEngine;
using util;
using static coreSystem.ScriptParser;

namespace gnosia
{
	/// <summary>
	/// Tutorial scenario for the second loop: a fixed five-person cast, one randomly chosen hidden
	/// role for character slot 1, then a scripted first-day discussion. Each ActionContents holds
	/// four delegates; the first sets ad.power or ad.canPlayUser to decide whether the step runs,
	/// and the second plays it.
	/// </summary>
	public class TutorialLoop2Scenario : gnosia.ScenarioContents
	{
		public TutorialLoop2Scenario()
		{
			this.ARR_ACTION = new gnosia.ScenarioContents.ActionContents[]
			{
				new gnosia.ScenarioContents.ActionContents(delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					// Flag 2048 is set once the loop has been built, so this setup step is offered
					// only once per scenario run.
					if ((sd.flg & 2048) <= 0)
					{
						ad.type = 0;
						ad.power = 1f;
					}
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					// Set the flag before building so that a later pass through this action does
					// not rebuild the cast.
					sd.flg |= 2048;
					Data.gd.baseData.totalNum = 5;
					// Clear role counts 1..8 before setting the two used here, so no count from an
					// earlier loop leaks into this round.
					for (int i = 1; i < 9; i++)
					{
						Data.gd.baseData.yakuNum[i] = 0;
					}
					Data.gd.baseData.yakuNum[7] = 1;
					Data.gd.baseData.yakuNum[1] = 1;
					// The order of this list matters: index 0 and index 1 of charaYakuList below
					// refer to these entries, so slot 1 is character id 11.
					Data.gd.charaUseList = new List<int>
					{
						0,
						11,
						1,
						2,
						3
					};
					Data.gd.charaYakuList[0] = Setting.Yakuwari.y_Murabito;
					// About a 40% chance that slot 1 gets y_Uranai and 60% that it gets y_Jinro;
					// the dialogue in the fourth action branches on this.
					if (Util.GetRandF() < 0.4f)
					{
						Data.gd.charaYakuList[1] = Setting.Yakuwari.y_Uranai;
					}
					else
					{
						Data.gd.charaYakuList[1] = Setting.Yakuwari.y_Jinro;
					}
					// MakeLoop must run after the counts, cast and fixed roles are set, because
					// the chara array read below comes from it.
					Data.gd.MakeLoop();
					for (int j = 0; j < Data.gd.baseData.totalNum; j++)
					{
						// Character id 1 and the y_Jinro holder are found by scanning, since their
						// person indices are only known after MakeLoop.
						if (Data.gd.chara[j].id == 1)
						{
							sd.mainP = j;
						}
						else if (Data.gd.chara[j].i_yaku == Setting.Yakuwari.y_Jinro)
						{
							sd.targetP = j;
						}
					}
					// These flags ask the game loop to rebuild biases, rates and candidate lists
					// for the new cast before moving on.
					Data.gd.setAllBias = true;
					Data.gd.makeRate = true;
					Data.gd.clearKouho = true;
					Data.gd.forwardNext = true;
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					Data.gd.SetState(4);
					Data.gd.forwardNext = true;
				}),
				new gnosia.ScenarioContents.ActionContents(delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					// The loop transition plays only on day 1.
					if (Data.gd.baseData.day == 1)
					{
						ad.power = 1f;
					}
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					Data.gd.forwardNext = true;
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					// Each texture load is followed by WaitLoad so the loop screen is not shown
					// before its image is ready.
					Data.gd.SetState(5);
					Data.sp.LoadTexture("base_bg");
					Data.sp.WaitLoad();
					Data.sp.LoadTexture("loop");
					Data.sp.WaitLoad();
					Data.sp.PlaySeInScript("se_noiseA", 1f);
					Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
					{
						// Screen 50000 is filled with a solid colour first so the fade in the next
						// call has something to fade from.
						Data.sp.SetColorScreen(0xffU, 50000U, -1);
						Data.sp.SetScreen(Setting.Screen.s_Loop, 0U, true, false, -1);
						return true;
					}, (float e) => true, true));
					Data.sp.SetFadeScreen(new List<uint>
					{
						50000U
					}, 50001U, 0.1f, 7, true, true, true);
					Data.sp.LoadPlace(5, true);
					Data.sp.WaitLoad();
					Data.sp.WaitSec(2f, true);
					Data.sp.PlaySeInScript("se_noiseB", 1f);
					// The second fade brings layer 50001 back toward layer 0 while the base,
					// character and interface screens are enabled.
					Data.sp.SetFadeScreen(new List<uint>
					{
						0U
					}, 50001U, 0.2f, 7, false, true, true);
					Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
					{
						Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
						Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
						Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
						return true;
					}, (float e) => true, true));
					// Both textures are unloaded only after the screens using them have been
					// switched off by the queued script.
					Data.sp.UnloadTexture("base_bg");
					Data.sp.UnloadTexture("loop");
					Data.sp.WaitFade(new List<uint>
					{
						50001U
					}, true, true);
				}),
				new gnosia.ScenarioContents.ActionContents(delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					// Every dialogue step below runs only in the opening discussion phase of day
					// 1; later days or phases skip it.
					if (Data.gd.baseData.day > 1)
					{
						return;
					}
					if (Data.gd.baseData.phase > 0)
					{
						return;
					}
					// Speakers are looked up through personFromId because person indices change
					// with each loop.
					ad.mainP = Data.gd.personFromId[11];
					ad.targetP = Data.gd.personFromId[2];
					ad.power = 1f;
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					Data.sp.WaitSec(0.5f, true);
					// Tutorial lines are stored as one string with '|' between pages; each split
					// list holds the pages of one speech.
					List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 3, -1), new char[] { '|' });
					Data.sp.SetNormalSerifu(0, -1, -1, list, false, true, true, true);
					Data.sp.WaitText(50U, "test", false);
					Data.sp.PlayBgmInScript("bgm01", 0f, 1f, -1, true);
					// The BGM starts after the first text wait so the music begins once the
					// opening line has been read.
					Data.sp.WaitText(50U, "test", true);
					Data.sp.HideInterface(50U, true);
					list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 4, 0), new char[] { '|' });
					Data.sp.SetNormalSerifu(ad.mainP, -1, 2, list, true, false, false, true);
					list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 5, 5), new char[] { '|' });
					Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, false, false, false, true);
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
				}),
				new gnosia.ScenarioContents.ActionContents(delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					if (Data.gd.baseData.day > 1)
					{
						return;
					}
					if (Data.gd.baseData.phase > 0)
					{
						return;
					}
					// The player chooses this action; power 0 keeps it from running on its own.
					ad.canPlayUser = 1;
					ad.targetP = Data.gd.personFromId[2];
					ad.power = 0f;
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 7, 5), new char[] { '|' });
					string text = list[0];
					// The "{0}" placeholder is filled only in the first page, with the name of the
					// character being addressed.
					Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
					list[0] = text;
					Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, false, true, true);
					// The reply depends on the hidden role drawn during setup, so the same prompt
					// has two outcomes.
					if (Data.gd.chara[ad.targetP].i_yaku == Setting.Yakuwari.y_Jinro)
					{
						list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 8, 4), new char[] { '|' });
					}
					else
					{
						list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 9, 4), new char[] { '|' });
					}
					Data.sp.SetNormalSerifu(ad.targetP, 0, 1, list, false, false, false, true);
					Data.sp.WaitText(50U, "test", true);
					Data.sp.PlaySeInScript("se_square", 1f);
					Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioTutorialText(2, 10, -1), 3, false);
					// This script does nothing when it starts and ends only when the dialog
					// returns a choice, which pauses the queue until the player answers.
					Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
					{
						return true;
					}, delegate(float e)
					{
						if (Data.sp.GetSelect(0) >= 0)
						{
							return true;
						}
						return false;
					}, false));
					Data.sp.HideInterface(50U, true);
					list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 11, 1), new char[] { '|' });
					text = list[0];
					Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.mainP].id].name);
					list[0] = text;
					Data.sp.SetNormalSerifu(Data.gd.personFromId[3], ad.mainP, 0, list, true, false, false, true);
					list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 12, 3), new char[] { '|' });
					Data.sp.SetNormalSerifu(Data.gd.personFromId[3], ad.mainP, 0, list, true, false, false, true);
					list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 13, 4), new char[] { '|' });
					Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, false, false, false, true);
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					// Relationship changes are applied in the third delegate, after the dialogue
					// that motivates them has been queued.
					Data.gd.ChangeFriend(ad.targetP, ad.mainP, -0.3f, false);
					Data.gd.ChangeFriend(ad.targetP, Data.gd.personFromId[3], -1.2f, false);
					Data.gd.ChangeLove(ad.targetP, 0, -0.05f);
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
				}),
				new gnosia.ScenarioContents.ActionContents(delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					if (Data.gd.baseData.day > 1)
					{
						return;
					}
					if (Data.gd.baseData.phase > 0)
					{
						return;
					}
					ad.mainP = Data.gd.personFromId[3];
					ad.targetP = Data.gd.personFromId[2];
					ad.power = 1f;
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 15, 1), new char[] { '|' });
					Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 0, list, false, false, false, true);
					Data.sp.WaitText(50U, "test", true);
					Data.sp.PlaySeInScript("se_square", 1f);
					Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioTutorialText(2, 16, -1), 3, false);
					Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
					{
						return true;
					}, delegate(float e)
					{
						if (Data.sp.GetSelect(0) >= 0)
						{
							return true;
						}
						return false;
					}, false));
					Data.sp.HideInterface(50U, true);
					// forwardNext lets the game move to the next step without waiting for another
					// action to be chosen.
					Data.gd.forwardNext = true;
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					Data.gd.ChangeFriend(ad.targetP, ad.mainP, -0.4f, false);
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
				}),
				new gnosia.ScenarioContents.ActionContents(delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					if (Data.gd.baseData.day > 1)
					{
						return;
					}
					if (Data.gd.baseData.phase > 0)
					{
						return;
					}
					ad.mainP = Data.gd.personFromId[11];
					ad.targetP = Data.gd.personFromId[1];
					ad.power = 1f;
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 18, 0), new char[] { '|' });
					Data.sp.SetNormalSerifu(ad.mainP, -1, 2, list, true, false, false, true);
					list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 19, 5), new char[] { '|' });
					Data.sp.SetNormalSerifu(ad.mainP, -1, 2, list, true, true, false, true);
					list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 20, 0), new char[] { '|' });
					Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, list, true, false, false, true);
					list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 21, 0), new char[] { '|' });
					Data.sp.SetNormalSerifu(ad.mainP, -1, 2, list, false, false, false, true);
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
				}),
				new gnosia.ScenarioContents.ActionContents(delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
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
					ad.targetP = Data.gd.personFromId[11];
					ad.power = 0f;
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					// The first page is read and written back without being changed, so this line
					// has no placeholder to fill.
					List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 23, 0), new char[] { '|' });
					string text = list[0];
					list[0] = text;
					Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 2, list, false, false, true, true);
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
				}),
				new gnosia.ScenarioContents.ActionContents(delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					if (Data.gd.baseData.day > 1)
					{
						return;
					}
					if (Data.gd.baseData.phase > 0)
					{
						return;
					}
					// The last action has no playback delegates; it only marks who speaks to whom
					// when it is chosen.
					ad.mainP = Data.gd.personFromId[3];
					ad.targetP = Data.gd.personFromId[11];
					ad.power = 1f;
				}, null, null, null)
			};
		}
	}
}
