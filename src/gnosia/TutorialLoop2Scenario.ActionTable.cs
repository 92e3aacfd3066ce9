/*
 * Sets up a scripted second tutorial loop. The constructor builds a table of eight actions, each
 * made of four delegates. SetParam registers those eight, plus forty built from ScenarioSteps,
 * ScenarioHandlers and ScenarioActions, against game states and action flags through AddAction. In
 * each action the first delegate fills ad when its day, phase or flag conditions hold. The second
 * does the action's work: the cast setup for the first action, and queued lines and dialogs on
 * Data.sp for the rest. The last two change relations or move the game to a new state. Every
 * delegate reads and writes the shared Data.gd and Data.sp, and the first two actions hand control
 * on by SetState(4) and SetState(5).
 */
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
	public partial class TutorialLoop2Scenario : gnosia.ScenarioContents
	{
		/// <summary>
		/// Builds the table once per instance. SetParam reads ARR_ACTION[0] to [7] by index and
		/// gives each one its state and flags there, so the order and the length of eight must
		/// match those calls.
		/// </summary>
		public TutorialLoop2Scenario()
		{
			this.ARR_ACTION = new gnosia.ScenarioContents.ActionContents[]
			{
				new gnosia.ScenarioContents.ActionContents(delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					// The next delegate sets bit 2048 of sd.flg, so this fills ad (type 0, power
					// 1) only until the cast has been built once. After that, ad is left as it
					// came in.
					if ((sd.flg & 2048) <= 0)
					{
						ad.type = 0;
						ad.power = 1f;
					}
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					sd.flg |= 2048;
					// The count of 5 matches the five ids in charaUseList below, and the scan
					// after MakeLoop walks exactly these five chara slots.
					Data.gd.baseData.totalNum = 5;
					// Clears role counts 1 to 8 and leaves index 0 as it was. The two lines after
					// ask for one each of roles 7 and 1.
					for (int i = 1; i < 9; i++)
					{
						Data.gd.baseData.yakuNum[i] = 0;
					}
					Data.gd.baseData.yakuNum[7] = 1;
					Data.gd.baseData.yakuNum[1] = 1;
					Data.gd.charaUseList = new List<int>
					{
						0,
						11,
						1,
						2,
						3
					};
					Data.gd.charaYakuList[0] = Setting.Yakuwari.y_Murabito;
					// Only charaYakuList[1] is random: a draw below 0.4 gives y_Uranai and any
					// other draw gives y_Jinro.
					if (Util.GetRandF() < 0.4f)
					{
						Data.gd.charaYakuList[1] = Setting.Yakuwari.y_Uranai;
					}
					else
					{
						Data.gd.charaYakuList[1] = Setting.Yakuwari.y_Jinro;
					}
					Data.gd.MakeLoop();
					// The slot whose character id is 1 becomes sd.mainP, and a y_Jinro slot
					// becomes sd.targetP. Because of the else, a y_Jinro with id 1 is never taken
					// as the target. With two y_Jinro slots the later one wins, and with none
					// sd.targetP keeps its earlier value.
					for (int j = 0; j < Data.gd.baseData.totalNum; j++)
					{
						if (Data.gd.chara[j].id == 1)
						{
							sd.mainP = j;
						}
						else if (Data.gd.chara[j].i_yaku == Setting.Yakuwari.y_Jinro)
						{
							sd.targetP = j;
						}
					}
					Data.gd.setAllBias = true;
					Data.gd.makeRate = true;
					Data.gd.clearKouho = true;
					Data.gd.forwardNext = true;
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					// State 4 is the only state that ARR_ACTION[1] is registered for, so this
					// hands over to the loop-screen action.
					Data.gd.SetState(4);
					Data.gd.forwardNext = true;
				}),
				new gnosia.ScenarioContents.ActionContents(delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					// Power is set only on day 1. On any other day ad passes through unchanged.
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
					// State 5 holds the day-1 morning steps in SetParam, starting with
					// ARR_ACTION[2] at flag 1. The rest of this delegate queues the loop-screen
					// sequence.
					Data.gd.SetState(5);
					// Each texture load is followed by WaitLoad. Both textures are unloaded only
					// after the queued switch back to the s_BG, s_Chara and s_Interface screens.
					Data.sp.LoadTexture("base_bg");
					Data.sp.WaitLoad();
					Data.sp.LoadTexture("loop");
					Data.sp.WaitLoad();
					Data.sp.PlaySeInScript("se_noiseA", 1f);
					Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
					{
						// The second delegate of this Script returns true at once, so the entry
						// ends as soon as this body has run.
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
					Data.sp.UnloadTexture("base_bg");
					Data.sp.UnloadTexture("loop");
					// Waits on 50001, the same id that both SetFadeScreen calls above were given.
					Data.sp.WaitFade(new List<uint>
					{
						50001U
					}, true, true);
				}),
				new gnosia.ScenarioContents.ActionContents(delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					// Plays only on day 1 or earlier, and in phase 0 or below. Either early return
					// leaves ad untouched, and ARR_ACTION[3] to [7] repeat the same guard.
					if (Data.gd.baseData.day > 1)
					{
						return;
					}
					if (Data.gd.baseData.phase > 0)
					{
						return;
					}
					// targetP is later used as an index into Data.gd.chara, so personFromId turns
					// character ids 11 and 2 into slot indexes in the cast built by the first
					// action.
					ad.mainP = Data.gd.personFromId[11];
					ad.targetP = Data.gd.personFromId[2];
					ad.power = 1f;
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					Data.sp.WaitSec(0.5f, true);
					// A speaker's lines come as one string split at '|', one list item per line.
					List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 3, -1), new char[] { '|' });
					Data.sp.SetNormalSerifu(0, -1, -1, list, false, true, true, true);
					Data.sp.WaitText(50U, "test", false);
					// The music is queued between the two WaitText calls on 50, so it starts after
					// the opening line and before the lines of ids 11 and 2.
					Data.sp.PlayBgmInScript("bgm01", 0f, 1f, -1, true);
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
					// The player's version of this flag step: canPlayUser 1 with power 0, and
					// mainP is left as passed in. SetParam gives it needSelect 0, while
					// ARR_ACTION[4] plays the same step without the player.
					ad.canPlayUser = 1;
					ad.targetP = Data.gd.personFromId[2];
					ad.power = 0f;
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 7, 5), new char[] { '|' });
					string text = list[0];
					// Only the first line gets the name put into '{0}'. The name is looked up in
					// Data.Chara by the character id held in the target slot, not by the slot
					// index.
					Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
					list[0] = text;
					Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, false, true, true);
					// The reply depends on the target's actual role: y_Jinro gets row 8, and any
					// other role gets row 9.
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
					Data.sp.scriptQueue.Enqueue(new Script(delegate(float e)
					{
						return true;
					}, delegate(float e)
					{
						// Returns false while GetSelect(0) is negative, so this queued entry does
						// not finish until the dialog has a choice. HideInterface and the lines
						// after it are queued behind it.
						if (Data.sp.GetSelect(0) >= 0)
						{
							return true;
						}
						return false;
					}, false));
					Data.sp.HideInterface(50U, true);
					list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 11, 1), new char[] { '|' });
					text = list[0];
					// This time '{0}' gets mainP's name, and id 3 speaks both lines to mainP.
					Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.mainP].id].name);
					list[0] = text;
					Data.sp.SetNormalSerifu(Data.gd.personFromId[3], ad.mainP, 0, list, true, false, false, true);
					list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 12, 3), new char[] { '|' });
					Data.sp.SetNormalSerifu(Data.gd.personFromId[3], ad.mainP, 0, list, true, false, false, true);
					list = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 13, 4), new char[] { '|' });
					Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, false, false, false, true);
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					// The target's relation to id 3, who spoke the two lines above, drops four
					// times as much as its relation to mainP: -1.2 against -0.3.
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
					// The automatic version of the ARR_ACTION[3] step: id 3 questions id 2, with
					// power 1 and no canPlayUser.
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
					// Unlike the player's version, this talk sets forwardNext itself.
					Data.gd.forwardNext = true;
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
					// Only one relation changes here, by -0.4, where the player's version makes
					// three changes.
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
					// ids 11 and 1. mainP speaks three of the four lines, and target id 1 answers
					// once in between.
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
					// A second player step, with id 11 as the fixed target and needSelect 0 in
					// SetParam. ARR_ACTION[7] shares its flags.
					ad.canPlayUser = 1;
					ad.targetP = Data.gd.personFromId[11];
					ad.power = 0f;
				}, delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
				{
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
					// This action's other three delegates are Talk25, Effect25 and Finish25 in ScenarioSteps.
					ad.mainP = Data.gd.personFromId[3];
					ad.targetP = Data.gd.personFromId[11];
					ad.power = 1f;
				}, ScenarioSteps.Instance.Talk25, ScenarioSteps.Instance.Effect25, ScenarioSteps.Instance.Finish25)
			};
		}

		/// <summary>
		/// Filled only by the constructor and read by index 0 to 7 in SetParam.
		/// </summary>
		private gnosia.ScenarioContents.ActionContents[] ARR_ACTION;

		/// <summary>
		/// Registers the eight actions of ARR_ACTION and the forty in ScenarioSteps, ScenarioHandlers and
		/// ScenarioActions in play order. Each line gives the state the action plays in, the action
		/// flags it needs, refuses, adds and removes, forceForward, its name row, needSelect, its
		/// priority and the rows of its diary lines. A state starts at flag 1, the player's choices
		/// and the automatic line that stands for them share one flag, and the next step needs the
		/// flag they add.
		/// </summary>
		public override void SetParam(int sid)
		{
			this.id = sid;
			// Scenario-wide values. Each action's own priority is the separate actionPriority
			// argument of AddAction.
			this.priority = -10000;
			this.absolute = true;
			this.shouldCloseByState = 18446744069414584320UL;
			ScenarioSteps j = ScenarioSteps.Instance;
			ScenarioHandlers h = ScenarioHandlers.Instance;
			ScenarioActions a = ScenarioActions.Instance;
			// Day 1: the cast, the loop screen, then the morning talk in state 5, phase 0.
			this.AddAction(this.ARR_ACTION[0], 0, 1UL, ~1UL, 2UL, 1UL, true, 0, -1, 0);
			this.AddAction(this.ARR_ACTION[1], 4, 2UL, ~2UL, 4UL, 1UL, true, 1, -1, 0);
			// Flag trace for state 5. Starting at 1, this step needs 1, refuses any other bit,
			// adds 2 and removes 1, leaving 2. The next pair needs 2 and adds 4 without removing
			// anything, giving 6. ARR_ACTION[5] needs 4 and refuses ~6, so the kept bit 2 does not
			// block it, and adding 8 gives 14. The pattern goes on up to 2048 after Check56.
			this.AddAction(this.ARR_ACTION[2], 5, 1UL, ~1UL, 2UL, 1UL, true, 2, -1, 0);
			// ARR_ACTION[3] and [4] share every flag argument. Only [3] has needSelect 0, and the
			// same pairing recurs with 32/34, 40/42 and 50/53.
			this.AddAction(this.ARR_ACTION[3], 5, 2UL, ~2UL, 4UL, 0UL, false, 6, 0, 0);
			this.AddAction(this.ARR_ACTION[4], 5, 2UL, ~2UL, 4UL, 0UL, false, 14, -1, 0);
			this.AddAction(this.ARR_ACTION[5], 5, 4UL, ~6UL, 8UL, 0UL, false, 17, -1, 0);
			this.AddAction(this.ARR_ACTION[6], 5, 8UL, ~14UL, 16UL, 0UL, false, 22, 0, 0);
			this.AddAction(this.ARR_ACTION[7], 5, 8UL, ~14UL, 16UL, 0UL, false, 24, -1, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check27, j.Talk27, j.Effect27, j.Finish27), 5, 16UL, ~30UL, 32UL, 0UL, false, 26, -1, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check32, j.Talk32, j.Effect32, j.Finish32), 5, 32UL, ~62UL, 64UL, 0UL, false, 31, 0, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check34, j.Talk34, j.Effect34, j.Finish34), 5, 32UL, ~62UL, 64UL, 0UL, false, 33, -1, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check36, j.Talk36, j.Effect36, j.Finish36), 5, 64UL, ~126UL, 128UL, 0UL, false, 35, -1, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check40, j.Talk40, j.Effect40, j.Finish40), 5, 128UL, ~254UL, 256UL, 0UL, false, 39, 0, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check42, j.Talk42, j.Effect42, j.Finish42), 5, 128UL, ~254UL, 256UL, 0UL, false, 41, -1, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check44, j.Talk44, j.Effect44, j.Finish44), 5, 256UL, ~510UL, 512UL, 0UL, false, 43, -1, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check50, j.Talk50, j.Effect50, j.Finish50), 5, 512UL, ~1022UL, 1024UL, 0UL, false, 49, 0, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check53, j.Talk53, j.Effect53, j.Finish53), 5, 512UL, ~1022UL, 1024UL, 0UL, false, 52, -1, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check56, j.Talk56, j.Effect56, j.Finish56), 5, 1024UL, ~2046UL, 2048UL, 0UL, false, 55, -1, 0);
			// The discussion (state 8), then the free time (state 28) that leads into state 31.
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check63, j.Talk63, j.Effect63, j.Finish63), 8, 1UL, ~1UL, 2UL, 1UL, false, 62, 0, 50000, 69);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.CheckAdvance, j.TalkAdvance, j.EffectAdvance, j.FinishAdvance), 28, 1UL, ~1UL, 2UL, 1UL, true, 70, -1, 10000);
			// State 31: phase 0, then phase 1, which ends the day by SetState.
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check72, j.Talk72, j.Effect72, j.Finish72), 31, 1UL, ~1UL, 2UL, 1UL, true, 71, -1, 10000);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check77, j.Talk77, j.Effect77, j.Finish77), 31, 2UL, ~2UL, 4UL, 1UL, false, 76, 0, 0);
			// Three steps share flag 2 in state 31, each with needSelect 0, and only one can add 4
			// before the others are refused.
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check85, j.Talk85, j.Effect85, j.Finish85), 31, 2UL, ~2UL, 4UL, 1UL, false, 84, 0, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.CheckAfter88, h.Script090, h.Result090, h.Finish090), 31, 2UL, ~2UL, 4UL, 1UL, false, 89, 0, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(h.Condition096, h.Script096, h.Result096, h.Finish096), 31, 4UL, ~6UL, 8UL, 0UL, false, 95, -1, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(h.Condition100, h.Script100, h.Result100, h.Finish100), 31, 8UL, ~14UL, 16UL, 0UL, false, 99, 0, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(h.Condition103, h.Script103, h.Result103, h.Finish103), 31, 8UL, ~14UL, 16UL, 0UL, false, 102, 0, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(h.Condition106, h.Script106, h.Result106, h.Finish106), 31, 8UL, ~14UL, 16UL, 0UL, false, 105, 0, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(h.Condition109, h.Script109, h.Result109, h.Finish109), 31, 16UL, ~30UL, 32UL, 0UL, false, 108, -1, 0);
			// A second chain inside state 31 starts again from flag 1 and reuses the masks 2, 4, 8
			// and 16 of the first.
			this.AddAction(new gnosia.ScenarioContents.ActionContents(h.Condition111, h.Script111, h.Result111, h.Finish111), 31, 1UL, ~1UL, 2UL, 1UL, true, 110, -1, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(h.Condition116, h.Script116, h.Result116, h.Finish116), 31, 2UL, ~2UL, 4UL, 1UL, false, 115, 0, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(h.Condition120, h.Script120, h.Result120, h.Finish120), 31, 2UL, ~2UL, 4UL, 1UL, false, 119, 0, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(h.Condition124, h.Script124, h.Result124, h.Finish124), 31, 2UL, ~2UL, 4UL, 1UL, false, 123, -1, 0);
			// AddAction takes the four delegates from any source. Here the first delegate comes
			// from ScenarioHandlers and the other three from ScenarioSteps.
			this.AddAction(new gnosia.ScenarioContents.ActionContents(h.ConditionExecutedTalk, j.Talk128, j.Effect128, j.Finish128), 31, 4UL, ~6UL, 8UL, 0UL, false, 127, -1, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check135, j.Talk135, j.Effect135, j.Finish135), 31, 8UL, ~14UL, 16UL, 0UL, false, 134, 0, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check138, j.Talk138, j.Effect138, j.Finish138), 31, 8UL, ~14UL, 16UL, 0UL, false, 137, 0, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check141, j.Talk141, j.Effect141, j.Finish141), 31, 16UL, ~30UL, 32UL, 0UL, false, 140, -1, 0);
			// Day 2: the states Finish141 and FinishMorning set, the two cold sleeps (state 16) and the night after
			// each (state 15).
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.CheckMorning, j.TalkMorning, j.EffectMorning, j.FinishMorning), (int)Setting.WorldState.s_People, 1UL, ~1UL, 2UL, 1UL, true, 146, -1, 10000, 147, 148);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check150, j.Talk150, j.Effect150, j.Finish150), (int)Setting.WorldState.s_JinroMes, 1UL, ~1UL, 2UL, 1UL, false, 149, -1, 0, 155);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check157, j.Talk157, j.Effect157, j.Finish157), (int)Setting.WorldState.s_JinroMes, 2UL, ~2UL, 4UL, 1UL, false, 156, -1, 0);
			// Both cold-sleep steps, this one and Check189, use state 16 and add 8 rather than 2
			// to flag 1.
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.CheckColdSleep, j.TalkColdSleep, j.EffectColdSleep, j.FinishColdSleep), 16, 1UL, ~1UL, 8UL, 1UL, false, 168, -1, 10000, 169);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check171, j.Talk171, j.Effect171, j.Finish171), 15, 1UL, ~1UL, 2UL, 1UL, true, 170, -1, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check175, j.Talk175, j.Effect175, j.Finish175), 15, 2UL, ~2UL, 4UL, 0UL, false, 174, 0, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check178, j.Talk178, j.Effect178, j.Finish178), 15, 2UL, ~2UL, 4UL, 0UL, false, 177, 0, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check181, j.Talk181, j.Effect181, j.Finish181), 15, 4UL, ~6UL, 8UL, 0UL, false, 180, -1, 0);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check184, j.Talk184, j.Effect184, j.Finish184), 15, 4UL, ~6UL, 8UL, 0UL, false, 183, -1, 0, 187);
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check189, j.Talk189, j.Effect189, j.Finish189), 16, 1UL, ~1UL, 8UL, 1UL, false, 188, -1, 10000, 190);
			// The last step mixes ScenarioSteps for its first delegate with three ScenarioActions
			// delegates.
			this.AddAction(new gnosia.ScenarioContents.ActionContents(j.Check192, a.PlayLoop2Talk, a.DoNothing, a.ClearCandidatesAndAdvance), 15, 1UL, ~1UL, 2UL, 1UL, true, 191, -1, 0);
		}

		/// <summary>
		/// Writes the arguments onto ac and appends it to actions, so the list order is the order
		/// of the calls in SetParam.
		/// </summary>
		private void AddAction(gnosia.ScenarioContents.ActionContents ac, int state, ulong playFlg, ulong notPlayFlg, ulong changedFlg, ulong reduceFlg, bool forceForward, int nameId, int needSelect, int actionPriority, params int[] nissiIds)
		{
			// One bit per state: state 5 gives 32 and state 31 gives 2147483648. C# masks a ulong
			// shift count to its low six bits, so a state outside 0 to 63 would land on another
			// state's bit.
			ac.canPlayByState = 1UL << state;
			ac.canPlayByActionFlg = playFlg;
			ac.canNotPlayByActionFlg = notPlayFlg;
			ac.changedActionFlg = changedFlg;
			ac.reduceActionFlg = reduceFlg;
			ac.forceForward = forceForward;
			// The name and each diary line are rows of the same text table 2 that the spoken lines
			// use.
			ac.name = Data.sp.m_rs.GetScenarioTutorialText(2, nameId, -1);
			ac.needSelect = needSelect;
			ac.priority = actionPriority;
			// With no nissiIds, params passes an empty array and no diary lines are added.
			foreach (int nissiId in nissiIds)
			{
				ac.nissi.Add(Data.sp.m_rs.GetScenarioTutorialText(2, nissiId, -1));
			}
			this.actions.Add(ac);
		}
	}
}
