/*
 * Scripted day-one steps of a tutorial scenario, each split into Check, Talk, Effect and Finish
 * methods that take the scenario and action records by ref. A Check method fills the action
 * (mainP, targetP, power, and sometimes canPlayUser or type) only while Data.gd.baseData.day is at
 * most 1 and, in most checks, the phase is not above 0; otherwise it returns and leaves the action
 * untouched. The matching Talk method reads entries from tutorial text block 2, splits each on '|'
 * and hands the lines to Data.sp.SetNormalSerifu, with screen, sound and fade work queued on
 * Data.sp.scriptQueue between lines. Most Effect and Finish methods are empty; those with bodies
 * apply hate, trust and RegNissiData updates (step 63), clip-anim resets, or state switches (steps
 * 56 and Advance). One-shot steps guard themselves with a flag bit that their Talk method sets and
 * their Check method tests.
 */
using coreSystem;
using System.Collections.Generic;
using setting;
using util;

namespace gnosia
{
	public partial class TutorialLoop2Scenario : ScenarioContents
	{
		private sealed partial class ScenarioSteps
		{
			/// <summary>
			/// None of the methods below touch instance fields; they work only through the static
			/// Data.gd and Data.sp, so this one shared object serves every caller.
			/// </summary>
			public static readonly TutorialLoop2Scenario.ScenarioSteps Instance = new TutorialLoop2Scenario.ScenarioSteps();

			/// <summary>
			/// Speaks entry 25 from mainP to targetP as left by the step's Check; Util.Split turns
			/// the '|'-separated text into the list of lines passed together to SetNormalSerifu.
			/// </summary>
			internal void Talk25(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 25, 1), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, action.targetP, 1, lines, false, false, false, true);
			}

			/// <summary>
			/// Empty: step 25 changes no game state after its talk.
			/// </summary>
			internal void Effect25(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			internal void Finish25(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			/// <summary>
			/// Leaves the action unchanged on any day after 1 or any phase above 0, so the step
			/// only qualifies on day 1 or earlier in phase 0 or lower. When it passes,
			/// personFromId[11] becomes the speaker with targetP -1 rather than a person index, and
			/// power 1.
			/// </summary>
			internal void Check27(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				action.mainP = Data.gd.personFromId[11];
				action.targetP = -1;
				action.power = 1f;
			}

			/// <summary>
			/// Entries 27 to 30 go out in order, all from mainP with -1 as the second argument.
			/// Every Talk method passes true in the first boolean slot for all its lines except the
			/// last, which passes false; keep that pattern when adding or reordering lines.
			/// </summary>
			internal void Talk27(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 27, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, -1, 2, lines, true, false, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 28, 5), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, -1, 2, lines, true, true, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 29, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, -1, 2, lines, true, true, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 30, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, -1, 2, lines, false, true, true, true);
			}

			internal void Effect27(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			internal void Finish27(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			/// <summary>
			/// Unlike the speaker steps, this check sets canPlayUser to 1 and power to 0 and leaves
			/// mainP as it was, naming only personFromId[11] as the target.
			/// </summary>
			internal void Check32(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				action.canPlayUser = 1;
				action.targetP = Data.gd.personFromId[11];
				action.power = 0f;
			}

			/// <summary>
			/// Speaks entry 32 from whatever mainP the action already held, since Check32 does not
			/// assign it, to targetP; reading lines[0] requires the split to yield at least one
			/// line.
			/// </summary>
			internal void Talk32(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 32, 0), new char[] { '|' });
				string text = lines[0];
				lines[0] = text;
				Data.sp.SetNormalSerifu(action.mainP, action.targetP, 2, lines, false, false, true, true);
			}

			internal void Effect32(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			internal void Finish32(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			/// <summary>
			/// Same day and phase gate as the other checks; personFromId[1] addresses
			/// personFromId[11] with power 1.
			/// </summary>
			internal void Check34(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				action.mainP = Data.gd.personFromId[1];
				action.targetP = Data.gd.personFromId[11];
				action.power = 1f;
			}

			internal void Talk34(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 34, 5), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, action.targetP, 1, lines, false, false, false, true);
			}

			internal void Effect34(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			internal void Finish34(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			/// <summary>
			/// personFromId[3] becomes mainP and personFromId[11] targetP; Talk36 relies on this
			/// pairing to pick who says each entry.
			/// </summary>
			internal void Check36(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				action.mainP = Data.gd.personFromId[3];
				action.targetP = Data.gd.personFromId[11];
				action.power = 1f;
			}

			/// <summary>
			/// Three lines alternate speakers: mainP opens with no listener, targetP answers mainP,
			/// then targetP closes alone. Swapping mainP and targetP in Check36 would swap who says
			/// each entry.
			/// </summary>
			internal void Talk36(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 36, 5), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, -1, 0, lines, true, false, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 37, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.targetP, action.mainP, 2, lines, true, false, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 38, 5), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.targetP, -1, 2, lines, false, true, false, true);
			}

			internal void Effect36(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			internal void Finish36(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			/// <summary>
			/// Same shape as Check32: canPlayUser 1, target personFromId[11], power 0, mainP
			/// untouched.
			/// </summary>
			internal void Check40(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				action.canPlayUser = 1;
				action.targetP = Data.gd.personFromId[11];
				action.power = 0f;
			}

			/// <summary>
			/// Same as Talk32 with entry 40; lines[0] must exist after the split.
			/// </summary>
			internal void Talk40(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 40, 0), new char[] { '|' });
				string text = lines[0];
				lines[0] = text;
				Data.sp.SetNormalSerifu(action.mainP, action.targetP, 2, lines, false, false, true, true);
			}

			internal void Effect40(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			internal void Finish40(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			/// <summary>
			/// personFromId[2] addresses personFromId[11] with power 1.
			/// </summary>
			internal void Check42(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				action.mainP = Data.gd.personFromId[2];
				action.targetP = Data.gd.personFromId[11];
				action.power = 1f;
			}

			internal void Talk42(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 42, 4), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, action.targetP, 1, lines, false, false, false, true);
			}

			internal void Effect42(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			internal void Finish42(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			/// <summary>
			/// personFromId[11] speaks to personFromId[3]; Talk44 later gives entry 47 to targetP,
			/// so that line goes to personFromId[3].
			/// </summary>
			internal void Check44(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				action.mainP = Data.gd.personFromId[11];
				action.targetP = Data.gd.personFromId[3];
				action.power = 1f;
			}

			/// <summary>
			/// Interleaves dialogue with a message screen and music changes: two lines from mainP,
			/// screen 35 of type s_LeviMes raised, a narration line with speaker -2, a wait on clip
			/// animations 0 and 20, a line from targetP, a final line from mainP, then screen 35
			/// removed.
			/// </summary>
			internal void Talk44(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				// The three FadeBgmInScript calls pass 0.7, then 0.6, then 1 as their second
				// argument; the last also uses a longer 2.5 third argument.
				Data.sp.FadeBgmInScript(-1f, 0.7f, 0.6f, false, -1);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 44, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, -1, 2, lines, true, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0.6f, 0.6f, false, -1);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 45, 5), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, -1, 2, lines, true, false, false, true);
				// The SetScreen call is wrapped in a delegate placed on scriptQueue instead of
				// being made directly, so it runs when the queue reaches it rather than at the
				// moment Talk44 executes; the second delegate always returns true.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35u, true, false, -1);
					return true;
				}, (float e) => true, true));
				// Clip animation is reset and a 0.4 second wait follows the queued screen, before
				// the narration line.
				Data.sp.SetNormalClipAnim(-1);
				Data.sp.WaitSec(0.4f, false);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 46, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, true, false, true, true);
				// WaitClipAnim takes the ids 0 and 20, the same ids Talk72 assigns to the s_BG and
				// s_Chara screens.
				Data.sp.WaitClipAnim(new List<uint> { 0u, 20u }, true);
				Data.sp.FadeBgmInScript(-1f, 1f, 2.5f, false, -1);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 47, 5), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.targetP, -1, 0, lines, true, false, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 48, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, -1, 2, lines, false, false, false, true);
				// Removes screen 35 raised by the queued delegate above, so the raise and removal
				// stay paired within this one Talk.
				Data.sp.RemoveScreenInScript(35u);
			}

			internal void Effect44(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			internal void Finish44(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			/// <summary>
			/// Same shape as Check32: canPlayUser 1, target personFromId[11], power 0.
			/// </summary>
			internal void Check50(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				action.canPlayUser = 1;
				action.targetP = Data.gd.personFromId[11];
				action.power = 0f;
			}

			/// <summary>
			/// mainP, left as it was since Check50 does not set it, speaks entry 50 to targetP;
			/// targetP (personFromId[11]) then says entry 51 alone.
			/// </summary>
			internal void Talk50(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 50, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, action.targetP, 2, lines, true, false, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 51, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.targetP, -1, 2, lines, false, false, false, true);
			}

			internal void Effect50(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			internal void Finish50(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			/// <summary>
			/// personFromId[3] addresses personFromId[11] with power 1.
			/// </summary>
			internal void Check53(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				action.mainP = Data.gd.personFromId[3];
				action.targetP = Data.gd.personFromId[11];
				action.power = 1f;
			}

			/// <summary>
			/// mainP speaks entry 53 to targetP, then targetP answers entry 54 back to mainP.
			/// </summary>
			internal void Talk53(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 53, 4), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, action.targetP, 0, lines, true, false, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 54, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.targetP, action.mainP, 2, lines, false, false, false, true);
			}

			internal void Effect53(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			internal void Finish53(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			/// <summary>
			/// mainP is personFromId[11], while targetP is the literal index 0 rather than a
			/// personFromId lookup.
			/// </summary>
			internal void Check56(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				action.mainP = Data.gd.personFromId[11];
				action.targetP = 0;
				action.power = 1f;
			}

			/// <summary>
			/// Three fixed speakers from personFromId (2, 3, 1) say entries 56 to 58 regardless of
			/// the action, then mainP says 59; the same screen-35 sequence as Talk44 wraps
			/// narration entry 60, and mainP closes with 61.
			/// </summary>
			internal void Talk56(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 56, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(Data.gd.personFromId[2], -1, 1, lines, true, false, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 57, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(Data.gd.personFromId[3], -1, 0, lines, true, false, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 58, 5), new char[] { '|' });
				Data.sp.SetNormalSerifu(Data.gd.personFromId[1], -1, 1, lines, true, false, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 59, 5), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, -1, 2, lines, true, false, false, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35u, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.SetNormalClipAnim(-1);
				Data.sp.WaitSec(0.4f, false);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 60, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, true, false, true, true);
				Data.sp.WaitClipAnim(new List<uint> { 0u, 20u }, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 61, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, -1, 2, lines, false, false, false, true);
				Data.sp.RemoveScreenInScript(35u);
			}

			internal void Effect56(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			/// <summary>
			/// After the step: game state 8, HideInterface(50, true), and a clip-animation reset;
			/// 50 matches the id Talk72 gives the s_Interface screen.
			/// </summary>
			internal void Finish56(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				Data.gd.SetState(8);
				Data.sp.HideInterface(50u, true);
				Data.sp.SetNormalClipAnim(-1);
			}

			/// <summary>
			/// One-shot check: Talk63 sets bit 4096 of scenario.flg, so once it has run this
			/// returns at once. Unlike most checks it ignores phase.
			/// </summary>
			internal void Check63(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if ((scenario.flg & 4096) != 0)
				{
					return;
				}
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				// Shift binds tighter than |, so the mask is bit 0 plus the bit for
				// personFromId[2], and ANDing with peopleFlg[0] keeps whichever of those bits are
				// set there. Example: personFromId[2] = 5 gives the mask 1 | 32 = 33; with bits 0
				// and 5 set in peopleFlg[0], canPlayUser is 33.
				action.canPlayUser = (ushort)((1 | 1 << Data.gd.personFromId[2]) & Data.gd.peopleFlg[0]);
				// A value above 1 can only come from the personFromId[2] bit, since bit 0 alone
				// gives 1, so only then does that person become the speaker; otherwise mainP keeps
				// its prior value, which Talk63 tests against 0. If personFromId[2] is 0 the mask
				// is just 1 and this branch is never taken.
				if (action.canPlayUser > 1u)
				{
					action.mainP = Data.gd.personFromId[2];
				}
				action.targetP = -1;
				// Power 10000 is far above the 1 or 0 the other checks set, and type is cleared to
				// 0.
				action.power = 10000f;
				action.type = 0;
			}

			internal void Talk63(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				// Marks the step as done so Check63 rejects it from now on.
				scenario.flg = (ushort)(scenario.flg | 4096);
				// pos is set to 1 and later passed directly as the position of the final line,
				// while the lines between take theirs from GetNextPos; mainP's bit is also added
				// to peopleFlg[6].
				Data.gd.pos = 1;
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << action.mainP);
				List<string> lines;
				// mainP 0 gets entry 63 at position 1 with its third boolean true; any other
				// speaker gets entry 64 at position 0.
				if (action.mainP == 0)
				{
					lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 63, 0), new char[] { '|' });
					Data.sp.SetNormalSerifu(action.mainP, -1, 1, lines, true, false, true, true);
				}
				else
				{
					lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 64, 0), new char[] { '|' });
					Data.sp.SetNormalSerifu(action.mainP, -1, 0, lines, true, false, false, true);
				}
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 65, 5), new char[] { '|' });
				// personFromId[11] answers mainP, then personFromId[1] and personFromId[3] speak;
				// each of these three lines asks GetNextPos for its position.
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], action.mainP, Data.gd.GetNextPos(), lines, true, false, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 66, 5), new char[] { '|' });
				Data.sp.SetNormalSerifu(Data.gd.personFromId[1], -1, Data.gd.GetNextPos(), lines, true, false, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 67, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(Data.gd.personFromId[3], -1, Data.gd.GetNextPos(), lines, true, false, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 68, 2), new char[] { '|' });
				string text = lines[0];
				// The first line of entry 68 has its {0} replaced by the Data.Chara name for
				// mainP's chara id; only lines[0] is substituted, so a {0} in later lines stays as
				// written.
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[action.mainP].id].name);
				lines[0] = text;
				Data.sp.SetNormalSerifu(Data.gd.personFromId[3], action.mainP, Data.gd.pos, lines, false, false, false, true);
				// mainP and personFromId[3] each gain 0.2 hate here in Talk, while the trust
				// changes between them are applied in Effect63.
				Data.gd.GainHate(action.mainP, 0.2f);
				Data.gd.GainHate(Data.gd.personFromId[3], 0.2f);
			}

			/// <summary>
			/// Registers one RegNissiData record for this scenario and action id; the fourth
			/// argument packs mainP's p_yaku into the high four bits and mainP into the low four,
			/// e.g. p_yaku 2 and mainP 5 give 2 &lt;&lt; 4 | 5 = 37. Two trust changes follow with
			/// personFromId[3] first and mainP second: -0.3 through ChangeInsideTrust and -0.2
			/// through ChangePersonaTrust.
			/// </summary>
			internal void Effect63(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				Data.gd.RegNissiData((ushort)scenario.id, (byte)action.id, 1, (byte)((int)Data.gd.chara[action.mainP].p_yaku << 4 | action.mainP), 255, 0);
				Data.gd.ChangeInsideTrust(Data.gd.personFromId[3], action.mainP, -0.3f);
				Data.gd.ChangePersonaTrust(Data.gd.personFromId[3], action.mainP, -0.2f, 0f, 0.45f, true);
			}

			/// <summary>
			/// Resets clip animation once step 63 is done.
			/// </summary>
			internal void Finish63(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			/// <summary>
			/// TalkAdvance sets bit 32768 of Data.gd.baseData.sce_flg, and while it is set this
			/// check returns at once. It tests sce_flg on baseData, not scenario.flg as Check63
			/// does, and it does not look at phase.
			/// </summary>
			internal void CheckAdvance(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if ((Data.gd.baseData.sce_flg & 32768ul) > 0ul)
				{
					return;
				}
				action.power = 1f;
				action.mainP = Data.gd.personFromId[1];
				action.targetP = 0;
				action.type = 0;
			}

			/// <summary>
			/// Speaks nothing; it only sets bit 32768 so CheckAdvance will not fire again, and sets
			/// forwardNext.
			/// </summary>
			internal void TalkAdvance(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				Data.gd.baseData.sce_flg = Data.gd.baseData.sce_flg | 32768ul;
				Data.gd.forwardNext = true;
			}

			internal void EffectAdvance(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			/// <summary>
			/// Switches to state 31 and sets forwardNext, which TalkAdvance has already set as
			/// well.
			/// </summary>
			internal void FinishAdvance(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				Data.gd.SetState(31);
				Data.gd.forwardNext = true;
			}

			/// <summary>
			/// Uses phase != 0 instead of phase &gt; 0, so a negative phase is also rejected here.
			/// mainP is the fixed index 0, whose character name Talk72 puts into entry 75.
			/// </summary>
			internal void Check72(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				action.power = 1f;
				action.mainP = 0;
				action.targetP = 0;
				action.type = 0;
			}

			/// <summary>
			/// Queues a scene change: place 31 is loaded, color, background, character and
			/// interface screens are shown, entries 72 and 73 play under screen 35, screens 0 and
			/// 20 fade toward 30, place 31 is swapped for place 16, a place-name card fades in and
			/// out, bgm02 starts, and entries 74 and 75 close the talk.
			/// </summary>
			internal void Talk72(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				// LoadPlace(31) is followed by WaitLoad and a 0.8 second wait before any screen is
				// set up.
				Data.sp.LoadPlace(31, true);
				Data.sp.WaitLoad();
				Data.sp.WaitSec(0.8f, true);
				// All four screens are set inside one queued delegate, so they are applied
				// together when the queue reaches it; 50001 is the id the next SetFadeScreen call
				// lists first.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetColorScreen(255u, 50001u, -1);
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.SetFadeScreen(new List<uint> { 50001u }, 50002u, 1f, 0, true, true, true);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 72, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(0, -1, -1, lines, true, true, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35u, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitSec(0.4f, false);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 73, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, true, true, true, true);
				// Screens 0 and 20, the ids given to s_BG and s_Chara above, are faded toward id
				// 30, which WaitFade waits on after the footstep sound and the swap to place 16.
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 1f, 4, false, true, true);
				Data.sp.WaitSec(0.2f, true);
				Data.sp.PlaySeInScript("se_ashioto_02", 0.7f);
				// The old place is unloaded before place 16 is loaded; that load is awaited only
				// later, by WaitLoad after the place-name fade.
				Data.sp.UnloadPlace();
				Data.sp.LoadPlace(16, true);
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				// The delegate assigns screens 50001 and 50002 right before m_sb is indexed by
				// those ids for SetFade. This script's last argument is false, unlike every other
				// enqueued script here.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetColorScreen(uint.MaxValue, 50001u, -1);
					Data.sp.SetScreen(Setting.Screen.s_PlaceName, 50002u, true, false, -1);
					Data.sp.m_sb[50001u].SetFade(0.3f, 1f, 0, 0f, -1, false);
					Data.sp.m_sb[50002u].SetFade(0.3f, 1f, 0, 0f, -1, false);
					return true;
				}, (float e) => true, false));
				Data.sp.WaitFade(new List<uint> { 50001u, 50002u }, false, true);
				Data.sp.WaitLoad();
				// Screen 35, raised before entry 73, is removed only after the new place's load
				// has been awaited.
				Data.sp.RemoveScreenInScript(35u);
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.WaitSec(0.6f, false);
				// Background 0 and character 20 screens are set again, and 50001 and 50002 get
				// SetFade calls with 1 and 0 as their first two arguments in place of the 0.3 and
				// 1 used above.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.m_sb[50001u].SetFade(1f, 0f, 0, -1f, -1, false);
					Data.sp.m_sb[50002u].SetFade(1f, 0f, 0, -1f, -1, false);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitFade(new List<uint> { 50001u, 50002u }, true, true);
				Data.sp.PlayBgmInScript("bgm02", 0f, 1f, -1, true);
				Data.sp.WaitSec(0.4f, false);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 74, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 75, -1), new char[] { '|' });
				string text = lines[0];
				// Entry 75's first line gets {0} replaced by the name for chara[mainP], which
				// Check72 set to index 0.
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[action.mainP].id].name);
				lines[0] = text;
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, false, true, true, true);
			}

			internal void Effect72(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			internal void Finish72(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			/// <summary>
			/// Same shape as Check32, but the target is personFromId[2]; mainP is left untouched
			/// for Talk77 to use.
			/// </summary>
			internal void Check77(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				action.canPlayUser = 1;
				action.targetP = Data.gd.personFromId[2];
				action.power = 0f;
			}

			/// <summary>
			/// Alternates mainP lines with speaker -2 lines for entries 77 to 83. Between 78 and 79
			/// a footstep sound plays, screen 0 fades toward 30 over 0.4 seconds and all sounds
			/// stop; before 83 a delegate shows background 0 and a color screen at 30 and fades 30,
			/// which WaitFade then waits on.
			/// </summary>
			internal void Talk77(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				Data.sp.WaitSec(0.1f, false);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 77, -1), new char[] { '|' });
				string text = lines[0];
				lines[0] = text;
				Data.sp.SetNormalSerifu(action.mainP, -1, 1, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 78, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, true, true, true, true);
				Data.sp.PlaySeInScript("se_ashioto_02", 0.7f);
				Data.sp.WaitSec(0.05f, true);
				Data.sp.SetFadeScreen(new List<uint> { 0u }, 30u, 0.4f, 0, true, true, true);
				Data.sp.WaitSec(0.2f, true);
				Data.sp.StopAllSeInScript();
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 79, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, -1, 1, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 80, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 81, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, -1, 1, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 82, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, true, true, true, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetColorScreen(255u, 30u, -1);
					Data.sp.m_sb[30u].SetFade(0.3f, 0f, 0, 1f, -1, false);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 83, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, -1, 1, lines, false, true, true, true);
			}

			internal void Effect77(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			internal void Finish77(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			internal void Check85(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				action.canPlayUser = 1;
				action.targetP = Data.gd.personFromId[2];
				action.power = 0f;
			}

			/// <summary>
			/// Four lines: mainP says 85, speaker -2 says 86 with {0} replaced by mainP's character
			/// name, then 87, and mainP closes with 88.
			/// </summary>
			internal void Talk85(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				Data.sp.WaitSec(0.1f, false);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 85, -1), new char[] { '|' });
				string text = lines[0];
				lines[0] = text;
				Data.sp.SetNormalSerifu(action.mainP, -1, 1, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 86, -1), new char[] { '|' });
				text = lines[0];
				Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[action.mainP].id].name);
				lines[0] = text;
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 87, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(-2, -1, 2, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 88, -1), new char[] { '|' });
				Data.sp.SetNormalSerifu(action.mainP, -1, 1, lines, false, true, true, true);
			}

			internal void Effect85(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			internal void Finish85(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
			}

			/// <summary>
			/// Sets the same fields as Check77 and Check85 under the same day and phase gate:
			/// canPlayUser 1, target personFromId[2], power 0.
			/// </summary>
			internal void CheckAfter88(ref GameData.scenarioData scenario, ref GameData.actionData action)
			{
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				action.canPlayUser = 1;
				action.targetP = Data.gd.personFromId[2];
				action.power = 0f;
			}
		}
	}
}
