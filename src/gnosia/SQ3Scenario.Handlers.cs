/*
 * Holds the step handlers for one scenario, all working on the shared static Data.gd (game state)
 * and Data.sp (script and presentation player), with per-scenario state carried in the sd and ad
 * refs. Each step has a SelectUser method that checks its preconditions and, only when they pass,
 * fills the action record (mainP, targetP, canPlayUser, power); a DoIt method that changes state
 * and queues scenes; a DoAfter method that adjusts relationships or records; and a FinAtHere
 * method that closes the step. Step 0 lets the scenario's main character catch character 0 in a
 * lie, and marks that in buf[11] bit 0. Step 1 requires that mark, moves the character to place 26
 * and sets sd.flg bit 15 (32768). Steps 2 to 6 each need bit 15 set, bit 12 (4096) clear and the
 * character in the current place. DoIt2 then sets a global flag that closes steps 0 and 1, and
 * DoAfter4 sets sd.flg bit 14.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using util;
using setting;
using coreSystem;
using gnosia;

namespace gnosia
{
	public partial class SQ3Scenario : ScenarioContents
	{
		[Serializable]
		private sealed partial class Handlers
		{
			/// <summary>
			/// Static delegate slots of the action callback types (_SelectUser, _DoIt, _DoAfter,
			/// _FinAtHere) and the script callback types (_MainFunc, _EndFunc), each held once for
			/// the whole class.
			/// </summary>
			public static ScenarioContents.ActionContents._SelectUser selectUser0;

			public static ScenarioContents.ActionContents._DoIt doIt0;

			public static ScenarioContents.ActionContents._DoAfter doAfter0;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere0;

			public static ScenarioContents.ActionContents._SelectUser selectUser1;

			public static ScenarioContents.ActionContents._DoIt doIt1;

			public static ScenarioContents.ActionContents._DoAfter doAfter1;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere1;

			public static ScenarioContents.ActionContents._SelectUser selectUser2;

			/// <summary>
			/// _MainFunc and _EndFunc take a float time and return bool, the same signature as the
			/// lambdas that DoIt2 and DoIt3 wrap in ScriptParser.Script.
			/// </summary>
			public static ScriptParser.Script._MainFunc mainFunc0;

			public static ScriptParser.Script._EndFunc endFunc0;

			public static ScenarioContents.ActionContents._DoIt doIt2;

			public static ScenarioContents.ActionContents._DoAfter doAfter2;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere2;

			public static ScenarioContents.ActionContents._SelectUser selectUser3;

			public static ScriptParser.Script._MainFunc mainFunc1;

			public static ScriptParser.Script._EndFunc endFunc1;

			public static ScenarioContents.ActionContents._DoIt doIt3;

			public static ScenarioContents.ActionContents._DoAfter doAfter3;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere3;

			public static ScenarioContents.ActionContents._SelectUser selectUser4;

			public static ScenarioContents.ActionContents._DoIt doIt4;

			public static ScenarioContents.ActionContents._DoAfter doAfter4;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere4;

			public static ScenarioContents.ActionContents._SelectUser selectUser5;

			public static ScenarioContents.ActionContents._DoIt doIt5;

			public static ScenarioContents.ActionContents._DoAfter doAfter5;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere5;

			public static ScenarioContents.ActionContents._SelectUser selectUser6;

			public static ScenarioContents.ActionContents._DoIt doIt6;

			public static ScenarioContents.ActionContents._DoAfter doAfter6;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere6;

			public static ScenarioContents.ActionContents._SelectUser selectUser7;

			public static ScenarioContents.ActionContents._DoIt doIt7;

			public static ScenarioContents.ActionContents._DoAfter doAfter7;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere7;

			public static ScenarioContents.ActionContents._SelectUser selectUser8;

			public static ScenarioContents.ActionContents._DoIt doIt8;

			public static ScenarioContents.ActionContents._DoAfter doAfter8;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere8;

			public static ScenarioContents.ActionContents._SelectUser selectUser9;

			public static ScriptParser.Script._MainFunc mainFunc2;

			public static ScriptParser.Script._EndFunc endFunc2;

			public static ScenarioContents.ActionContents._DoIt doIt9;

			public static ScenarioContents.ActionContents._DoAfter doAfter9;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere9;

			public static ScenarioContents.ActionContents._SelectUser selectUser10;

			public static ScenarioContents.ActionContents._DoIt doIt10;

			public static ScenarioContents.ActionContents._DoAfter doAfter10;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere10;

			public static ScenarioContents.ActionContents._SelectUser selectUser11;

			public static ScenarioContents.ActionContents._DoIt doIt11;

			public static ScenarioContents.ActionContents._DoAfter doAfter11;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere11;

			public static ScenarioContents.ActionContents._SelectUser selectUser12;

			public static ScenarioContents.ActionContents._DoIt doIt12;

			public static ScenarioContents.ActionContents._DoAfter doAfter12;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere12;

			public static ScenarioContents.ActionContents._SelectUser selectUser13;

			public static ScenarioContents.ActionContents._DoIt doIt13;

			public static ScenarioContents.ActionContents._DoAfter doAfter13;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere13;

			public static ScenarioContents.ActionContents._SelectUser selectUser14;

			public static ScenarioContents.ActionContents._DoIt doIt14;

			public static ScenarioContents.ActionContents._DoAfter doAfter14;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere14;

			public static ScenarioContents.ActionContents._SelectUser selectUser15;

			public static ScenarioContents.ActionContents._DoIt doIt15;

			public static ScenarioContents.ActionContents._DoAfter doAfter15;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere15;

			public static ScenarioContents.ActionContents._SelectUser selectUser16;

			public static ScenarioContents.ActionContents._DoIt doIt16;

			public static ScenarioContents.ActionContents._DoAfter doAfter16;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere16;

			public static ScenarioContents.ActionContents._SelectUser selectUser17;

			public static ScenarioContents.ActionContents._DoIt doIt17;

			public static ScenarioContents.ActionContents._DoAfter doAfter17;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere17;

			public static ScenarioContents.ActionContents._SelectUser selectUser18;

			public static ScriptParser.Script._MainFunc mainFunc3;

			public static ScriptParser.Script._EndFunc endFunc3;

			public static ScriptParser.Script._MainFunc mainFunc4;

			public static ScriptParser.Script._EndFunc endFunc4;

			public static ScriptParser.Script._MainFunc mainFunc5;

			public static ScriptParser.Script._EndFunc endFunc5;

			public static ScriptParser.Script._MainFunc mainFunc6;

			public static ScriptParser.Script._EndFunc endFunc6;

			public static ScriptParser.Script._MainFunc mainFunc7;

			public static ScriptParser.Script._EndFunc endFunc7;

			public static ScenarioContents.ActionContents._DoIt doIt18;

			public static ScenarioContents.ActionContents._DoAfter doAfter18;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere18;

			public static ScenarioContents.ActionContents._SelectUser selectUser19;

			public static ScriptParser.Script._MainFunc mainFunc8;

			public static ScriptParser.Script._EndFunc endFunc8;

			public static ScriptParser.Script._MainFunc mainFunc9;

			public static ScriptParser.Script._EndFunc endFunc9;

			public static ScenarioContents.ActionContents._DoIt doIt19;

			public static ScenarioContents.ActionContents._DoAfter doAfter19;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere19;

			public static ScenarioContents.ActionContents._SelectUser selectUser20;

			public static ScriptParser.Script._MainFunc mainFunc10;

			public static ScriptParser.Script._EndFunc endFunc10;

			public static ScenarioContents.ActionContents._DoIt doIt20;

			public static ScenarioContents.ActionContents._DoAfter doAfter20;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere20;

			public static ScenarioContents.ActionContents._SelectUser selectUser21;

			public static ScriptParser.Script._MainFunc mainFunc11;

			public static ScriptParser.Script._EndFunc endFunc11;

			public static ScriptParser.Script._MainFunc mainFunc12;

			public static ScriptParser.Script._EndFunc endFunc12;

			public static ScriptParser.Script._MainFunc mainFunc13;

			public static ScriptParser.Script._EndFunc endFunc13;

			public static ScenarioContents.ActionContents._DoIt doIt21;

			public static ScenarioContents.ActionContents._DoAfter doAfter21;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere21;

			public static ScenarioContents.ActionContents._SelectUser selectUser22;

			public static ScenarioContents.ActionContents._DoIt doIt22;

			public static ScenarioContents.ActionContents._DoAfter doAfter22;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere22;

			public static ScenarioContents.ActionContents._SelectUser selectUser23;

			public static ScenarioContents.ActionContents._DoIt doIt23;

			public static ScenarioContents.ActionContents._DoAfter doAfter23;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere23;

			public static ScenarioContents.ActionContents._SelectUser selectUser24;

			public static ScenarioContents.ActionContents._DoIt doIt24;

			public static ScenarioContents.ActionContents._DoAfter doAfter24;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere24;

			public static ScenarioContents.ActionContents._SelectUser selectUser25;

			public static ScenarioContents.ActionContents._DoIt doIt25;

			public static ScenarioContents.ActionContents._DoAfter doAfter25;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere25;

			public static ScenarioContents.ActionContents._SelectUser selectUser26;

			public static ScriptParser.Script._MainFunc mainFunc14;

			public static ScriptParser.Script._EndFunc endFunc14;

			public static ScriptParser.Script._MainFunc mainFunc15;

			public static ScriptParser.Script._EndFunc endFunc15;

			public static ScenarioContents.ActionContents._DoIt doIt26;

			public static ScenarioContents.ActionContents._DoAfter doAfter26;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere26;

			public static ScenarioContents.ActionContents._SelectUser selectUser27;

			public static ScenarioContents.ActionContents._DoIt doIt27;

			public static ScenarioContents.ActionContents._DoAfter doAfter27;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere27;

			public static ScenarioContents.ActionContents._SelectUser selectUser28;

			public static ScriptParser.Script._MainFunc mainFunc16;

			public static ScriptParser.Script._EndFunc endFunc16;

			public static ScriptParser.Script._MainFunc mainFunc17;

			public static ScriptParser.Script._EndFunc endFunc17;

			public static ScriptParser.Script._EndFunc endFunc18;

			public static ScriptParser.Script._MainFunc mainFunc18;

			public static ScriptParser.Script._EndFunc endFunc19;

			public static ScenarioContents.ActionContents._DoIt doIt28;

			public static ScenarioContents.ActionContents._DoAfter doAfter28;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere28;

			public static ScenarioContents.ActionContents._SelectUser selectUser29;

			public static ScriptParser.Script._MainFunc mainFunc19;

			public static ScriptParser.Script._EndFunc endFunc20;

			public static ScriptParser.Script._MainFunc mainFunc20;

			public static ScriptParser.Script._EndFunc endFunc21;

			public static ScriptParser.Script._EndFunc endFunc22;

			public static ScriptParser.Script._MainFunc mainFunc21;

			public static ScriptParser.Script._EndFunc endFunc23;

			public static ScenarioContents.ActionContents._DoIt doIt29;

			public static ScenarioContents.ActionContents._DoAfter doAfter29;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere29;

			public static ScenarioContents.ActionContents._SelectUser selectUser30;

			public static ScriptParser.Script._MainFunc mainFunc22;

			public static ScriptParser.Script._EndFunc endFunc24;

			public static ScriptParser.Script._MainFunc mainFunc23;

			public static ScriptParser.Script._EndFunc endFunc25;

			public static ScriptParser.Script._MainFunc mainFunc24;

			public static ScriptParser.Script._EndFunc endFunc26;

			public static ScriptParser.Script._MainFunc mainFunc25;

			public static ScriptParser.Script._EndFunc endFunc27;

			public static ScenarioContents.ActionContents._DoIt doIt30;

			public static ScenarioContents.ActionContents._DoAfter doAfter30;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere30;

			public static ScenarioContents.ActionContents._SelectUser selectUser31;

			public static ScriptParser.Script._MainFunc mainFunc26;

			public static ScriptParser.Script._EndFunc endFunc28;

			public static ScriptParser.Script._MainFunc mainFunc27;

			public static ScriptParser.Script._EndFunc endFunc29;

			public static ScriptParser.Script._MainFunc mainFunc28;

			public static ScriptParser.Script._EndFunc endFunc30;

			public static ScriptParser.Script._MainFunc mainFunc29;

			public static ScriptParser.Script._EndFunc endFunc31;

			public static ScriptParser.Script._MainFunc mainFunc30;

			public static ScriptParser.Script._EndFunc endFunc32;

			public static ScriptParser.Script._MainFunc mainFunc31;

			public static ScriptParser.Script._EndFunc endFunc33;

			public static ScriptParser.Script._MainFunc mainFunc32;

			public static ScriptParser.Script._EndFunc endFunc34;

			public static ScriptParser.Script._MainFunc mainFunc33;

			public static ScriptParser.Script._EndFunc endFunc35;

			public static ScriptParser.Script._MainFunc mainFunc34;

			public static ScriptParser.Script._EndFunc endFunc36;

			public static ScriptParser.Script._MainFunc mainFunc35;

			public static ScriptParser.Script._EndFunc endFunc37;

			public static ScriptParser.Script._MainFunc mainFunc36;

			public static ScriptParser.Script._EndFunc endFunc38;

			public static ScriptParser.Script._MainFunc mainFunc37;

			public static ScriptParser.Script._EndFunc endFunc39;

			public static ScriptParser.Script._MainFunc mainFunc38;

			public static ScriptParser.Script._EndFunc endFunc40;

			public static ScriptParser.Script._MainFunc mainFunc39;

			public static ScriptParser.Script._EndFunc endFunc41;

			public static ScriptParser.Script._MainFunc mainFunc40;

			public static ScriptParser.Script._EndFunc endFunc42;

			public static ScenarioContents.ActionContents._DoIt doIt31;

			public static ScenarioContents.ActionContents._DoAfter doAfter31;

			public static ScenarioContents.ActionContents._FinAtHere finAtHere31;

			/// <summary>
			/// The methods below read and write only their ref parameters and the static Data.gd
			/// and Data.sp, so this one shared instance can serve every call.
			/// </summary>
			public static readonly SQ3Scenario.Handlers Instance = new SQ3Scenario.Handlers();

			/// <summary>
			/// Decides whether sd.mainP sees through a lie told by character 0 in the latest
			/// recorded action. On success it writes tuizuiP and power into ad. On any early
			/// return, ad is left as the caller passed it.
			/// </summary>
			internal void SelectUser0(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// DoIt0 sets this bit once the character has acted on character 0, so after that
				// this step is never offered again for the same character. SelectUser1 requires
				// this same bit to be set.
				if ((Data.gd.chara[sd.mainP].buf[11] & 1) != 0)
				{
					return;
				}
				// isLie multiplies the detection chance at the end, so a value of zero or below
				// would leave only the small fixed base chance. The step is skipped instead.
				if (Data.gd.isLie <= 0f)
				{
					return;
				}
				// This guard is needed because the target is read from actionsDid[Count - 1]
				// below, which would be out of range on an empty list.
				if (Data.gd.actionsDid.Count == 0)
				{
					return;
				}
				// DoIt2 sets sce_flg bit 14, and after that this step is closed for every main
				// character.
				if ((Data.gd.baseData.sce_flg & 16384ul) != 0)
				{
					return;
				}
				// DoIt2 also sets bit 0 of scenarioFlg on the character found through
				// personFromId[2], and that bit closes the step too.
				if ((Data.gd.chara[Data.gd.personFromId[2]].scenarioFlg & 1) != 0)
				{
					return;
				}
				// canPlayUser holds mainP's own bit from peopleFlg[0], not a 0/1 flag. For
				// example, mainP 3 with that bit set gives 8.
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & 1 << sd.mainP);
				ad.mainP = sd.mainP;
				// The target is the actor of the most recent recorded action.
				ad.targetP = Data.gd.actionsDid[Data.gd.actionsDid.Count - 1].mainP;
				ad.tuizuiP = 0;
				// The step goes on only when that actor was character 0 and mainP's bit was set.
				// Because of this, targetP is always 0 from here on.
				if (ad.targetP != 0 || ad.canPlayUser == 0)
				{
					return;
				}
				// The sense rate starts at 10 and is only raised, never lowered, by the target's
				// own lie sense rate when buf[10] is positive.
				float senseRate = 10f;
				if (Data.gd.chara[ad.targetP].buf[10] > 0)
				{
					float lieSenseRate = Jinro.GetLieSenceRate(Data.gd.GetZeroNum(Data.gd.chara[ad.targetP].buf[10]), ad.targetP);
					if (lieSenseRate > senseRate)
					{
						senseRate = lieSenseRate;
					}
				}
				// The detection chance is the base 0.001 plus senseRate times isLie. With
				// senseRate 10 and isLie 0.05 the chance is 0.501. With isLie 0.1 it is already
				// 1.001.
				float chance = 0.001f + senseRate * Data.gd.isLie;
				// targetP is 0 at this point, so the second half of the test depends only on
				// sce_flg bit 7 being clear.
				if (Util.GetRandF() < chance && ((Data.gd.baseData.sce_flg & 128ul) == 0 || ad.targetP != 0))
				{
					// Only mainP's bit is put into tuizuiP. Power jumps to 10000 on a hit and
					// drops to 0 on a miss.
					ad.tuizuiP = (ushort)(ad.tuizuiP | 1 << ad.mainP);
				}
				ad.power = ad.tuizuiP == 0 ? 0f : 10000f;
			}

			/// <summary>
			/// For each character whose bit is set in tuizuiP, this updates what that character
			/// knows about targetP and marks targetP in its buf[11].
			/// </summary>
			internal void DoIt0(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				for (int i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					if ((ad.tuizuiP & 1 << i) == 0)
					{
						continue;
					}
					// The element is copied into a local and then written back. This keeps the
					// i_knowTable change, which is made through the ref argument, in the stored
					// element.
					GameData.character chara = Data.gd.chara[i];
					Jinro.IsBlack(ad.targetP, ref chara.i_knowTable);
					Data.gd.chara[i] = chara;
					// This sets bit targetP, which is always bit 0 when the step came from
					// SelectUser0. That is the bit tested at the start of SelectUser0 and
					// SelectUser1. The shift is done in long and then cut down to ushort.
					Data.gd.chara[i].buf[11] = (ushort)((long)Data.gd.chara[i].buf[11] | 1L << ad.targetP);
				}
			}

			/// <summary>
			/// Makes each detecting character's trust move opposite to the exposed target's trust,
			/// and then logs one record per detecting character.
			/// </summary>
			internal void DoAfter0(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.setBias = true;
				for (int i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					if ((ad.tuizuiP & 1 << i) == 0)
					{
						continue;
					}
					for (int j = 0; j < Data.gd.baseData.totalNum; j++)
					{
						if (i != j && ad.targetP != j)
						{
							// For a draw r, the change is (target's trust in j minus 0.5) times
							// -(0.3 + 0.4r). With r = 0.5: if the target trusts j at 0.9, the
							// detector's trust in j changes by -0.2; at 0.2 it changes by +0.15.
							// The detector itself and the target are skipped.
							Data.gd.ChangeInsideTrust(i, j, (Data.gd.chara[ad.targetP].p_trust[j] - 0.5f) * -(0.3f + Util.GetRandF() * 0.4f));
						}
					}
				}
				for (int i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					if ((ad.tuizuiP & 1 << i) != 0)
					{
						// The third byte is 1, with 128 added for any character other than 0. The
						// fourth byte packs p_yaku into the high four bits and the index into the
						// low four. For example, p_yaku 2 and i 3 give 0x23 (35). This packing
						// only fits indexes below 16.
						Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, (byte)((i == 0 ? 0 : 128) | 1), (byte)((int)Data.gd.chara[i].p_yaku << 4 | i), 255, (byte)ad.targetP);
					}
				}
				// makeRate is raised only after every trust change and log record above has been
				// made.
				Data.gd.makeRate = true;
			}

			internal void FinAtHere0(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Ends the step by calling SetNormalClipAnim(-1).
				Data.sp.SetNormalClipAnim(-1);
			}

			/// <summary>
			/// Offers the step in which a main character who has already caught character 0 goes to
			/// place 26. The step is offered only if every guard below passes, and power is then
			/// set to 100.
			/// </summary>
			internal void SelectUser1(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The step needs more than four characters alive.
				if (Data.gd.aliveNum <= 4)
				{
					return;
				}
				if ((Data.gd.chara[sd.mainP].buf[11] & 1) == 0)
				{
					return;
				}
				// sd.flg bit 15 is set by DoIt1, so this keeps the step from running twice for the
				// same scenario. Bit 14 is set by DoAfter4.
				if ((sd.flg & 32768) != 0)
				{
					return;
				}
				if ((sd.flg & 16384) != 0)
				{
					return;
				}
				if ((Data.gd.chara[Data.gd.personFromId[2]].scenarioFlg & 1) != 0)
				{
					return;
				}
				if ((Data.gd.baseData.sce_flg & 16384ul) != 0)
				{
					return;
				}
				if ((Data.gd.peopleFlg[0] >> sd.mainP & 1L) == 0)
				{
					return;
				}
				// Place values below 255 mean something has been assigned. DoIt1 itself writes 26
				// into place and mainP | 128 into placeUsed[26]. So both the character and place
				// 26 must be free.
				if (Data.gd.chara[sd.mainP].place < 255)
				{
					return;
				}
				if (Data.gd.placeUsed[26] < 255)
				{
					return;
				}
				ad.mainP = sd.mainP;
				ad.power = 100f;
			}

			/// <summary>
			/// Starts the place-26 phase. Setting sd.flg bit 15 and clearing bit 12 is exactly what
			/// SelectUser2 through SelectUser6 require.
			/// </summary>
			internal void DoIt1(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				sd.flg = (ushort)(sd.flg | 32768);
				sd.flg = (ushort)(sd.flg & ~4096);
				// Marks mainP in peopleFlg[5] alongside the place change.
				Data.gd.peopleFlg[5] = (ushort)(Data.gd.peopleFlg[5] | 1 << sd.mainP);
				GameData.character chara = Data.gd.chara[sd.mainP];
				chara.place = 26;
				Data.gd.chara[sd.mainP] = chara;
				// placeUsed is indexed with the place just written back. For example, mainP 5
				// stores 133 (5 | 128) in placeUsed[26].
				Data.gd.placeUsed[Data.gd.chara[sd.mainP].place] = (byte)(sd.mainP | 128);
				Data.gd.forwardNext = true;
			}

			internal void DoAfter1(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void FinAtHere1(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// forwardNext is raised again at the close of the step, just as it was in DoIt1.
				Data.gd.forwardNext = true;
			}

			/// <summary>
			/// Gated like SelectUser3 to SelectUser6: sd.flg bit 15 set, bit 12 clear, and the main
			/// character standing in the current place. Unlike those methods, this one makes mainP
			/// the actor toward character 0, with power 100.
			/// </summary>
			internal void SelectUser2(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 4096) != 0)
				{
					return;
				}
				if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.targetP = 0;
					ad.power = 100f;
				}
			}

			/// <summary>
			/// Closes steps 0 and 1 for good by setting two global flags, then queues the arrival
			/// scene in place 31 with two dialogue blocks.
			/// </summary>
			internal void DoIt2(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				GameData.character chara = Data.gd.chara[Data.gd.personFromId[2]];
				// Both flags are global and not tied to sd. So once this runs, SelectUser0 and
				// SelectUser1 return early for every main character.
				chara.scenarioFlg |= 1;
				Data.gd.chara[Data.gd.personFromId[2]] = chara;
				Data.gd.baseData.sce_flg |= 16384ul;
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 2u);
				Data.sp.UnloadPlace();
				Data.sp.LoadPlace(31, false);
				Data.sp.WaitSec(0.45f, true);
				Data.sp.WaitLoad();
				// This queued script sets up the three screen layers and returns true at once from
				// both its main and end functions. It is queued after WaitLoad in call order.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc((float time) =>
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					return true;
				}), new ScriptParser.Script._EndFunc((float time) => true), true));
				Data.sp.ShowChara(ad.mainP, 0, 1, 20u, false);
				Data.sp.SetFadeScreen(new List<uint> { 50001u, 50002u }, 50003u, 0.3f, 0, true, true, true);
				Data.sp.WaitSec(0.25f, true);
				// The text is split on '|'. Only the first line has {0} replaced with character
				// 0's name, and placeholders in later lines are left as they are.
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 4, 1), new char[] { '|' });
				// Util.Replace works on a ref string, so the result has to be stored back into
				// lines[0]. Without that step the list would keep the unreplaced text.
				string firstLine = lines[0];
				Util.Replace(ref firstLine, "{0}", Data.Chara[Data.gd.chara[0].id].name);
				lines[0] = firstLine;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, lines, false, false, false, true);
				Data.sp.PlayBgmInScript("bgm02", 0f, 1f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				// The second block is taken and substituted the same way, then shown with a
				// different fifth argument to SetNormalSerifu.
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 5, 0), new char[] { '|' });
				firstLine = lines[0];
				Util.Replace(ref firstLine, "{0}", Data.Chara[Data.gd.chara[0].id].name);
				lines[0] = firstLine;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, lines, false, true, false, true);
			}

			internal void DoAfter2(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void FinAtHere2(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Passes the same gate as SelectUser2, but hands the choice to the player: canPlayUser
			/// is 1, mainP becomes the target, and power is 0.
			/// </summary>
			internal void SelectUser3(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 4096) != 0)
				{
					return;
				}
				if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			}

			/// <summary>
			/// Plays a dialogue exchange between character 0 and targetP. BGM is faded down and a
			/// sound effect played, screens 0 and 20 are faded into 30, and the scene then reloads
			/// place 26, the place DoIt1 assigned.
			/// </summary>
			internal void DoIt3(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 7, 1), new char[] { '|' });
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, lines, true, false, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 8, 1), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, true, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0.4f, 1.2f, false, -1);
				Data.sp.PlaySeInScript("se_ashioto_03", 0.8f);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u }, 30u, 0.4f, 4, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.LoadPlace(26, false);
				// The place load is waited for before the fade to 30, so the new backdrop is ready
				// when the fade finishes.
				Data.sp.WaitLoad();
				Data.sp.WaitFade(new List<uint> { 30u }, true, true);
				Data.sp.WaitSec(0.8f, true);
				Data.sp.StopAllSeInScript();
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				// The layers are rebuilt after the switch, and a color screen is set on layer 40.
				// That layer is later faded into 41.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc((float time) =>
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetColorScreen(255u, 40u, -1);
					return true;
				}), new ScriptParser.Script._EndFunc((float time) => true), true));
				Data.sp.ShowChara(ad.targetP, 1, 1, 20u, false);
				// This clips layers 0 and 20 to the rectangle (120, 40, 720, 405) before the fade
				// back in.
				Data.sp.SetClipAnim(new List<uint> { 0u, 20u }, new Vector4(120f, 40f, 720f, 405f), 0f, 1f, true, null, true);
				Data.sp.SetFadeScreen(new List<uint> { 40u }, 41u, 0.4f, 4, true, true, true);
				// BGM is brought back to volume 1 for the dialogue and then faded to 0 over 2
				// seconds at the end of the step.
				Data.sp.FadeBgmInScript(-1f, 1f, 0.8f, false, -1);
				Data.sp.WaitSec(0.4f, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 9, 1), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 10, 0), new char[] { '|' });
				string firstLine = lines[0];
				Util.Replace(ref firstLine, "{0}", Data.Chara[Data.gd.chara[0].id].name);
				lines[0] = firstLine;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, false, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
			}

			/// <summary>
			/// Always raises targetP's friendship toward character 0 by 0.1. Love is raised by 0.05
			/// only while bit 8 of this scenario's sce_ind_flg entry is clear.
			/// </summary>
			internal void DoAfter3(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeFriend(ad.targetP, 0, 0.1f, false);
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 256) == 0)
				{
					Data.gd.ChangeLove(ad.targetP, 0, 0.05f);
				}
			}

			internal void FinAtHere3(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Same gate and the same player-chosen setup as SelectUser3.
			/// </summary>
			internal void SelectUser4(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 4096) != 0)
				{
					return;
				}
				if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			}

			/// <summary>
			/// After three dialogue blocks, this fades BGM out and fades layers 0, 20 and 50 into
			/// 40002 over one second. The place is unloaded before that fade is waited on.
			/// </summary>
			internal void DoIt4(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 12, 1), new char[] { '|' });
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, lines, true, false, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 13, 6), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, true, false, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 14, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, true, true, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
				Data.sp.SetFadeScreen(new List<uint> { 0u, 20u, 50u }, 40002u, 1f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint> { 40002u }, true, true);
				Data.sp.WaitSec(0.2f, true);
				Data.gd.forwardNext = true;
			}

			/// <summary>
			/// A large friendship drop of -1.5 toward character 0. Setting sd.flg bit 14 keeps
			/// SelectUser1 from being offered again for this scenario.
			/// </summary>
			internal void DoAfter4(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeFriend(ad.targetP, 0, -1.5f, false);
				sd.flg |= 16384;
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8u);
			}

			internal void FinAtHere4(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				// Moves the game to state 21 after asking it to go forward.
				Data.gd.SetState(21);
			}

			/// <summary>
			/// Same gate as SelectUser2, but with power 1, far below the 100 used there.
			/// </summary>
			internal void SelectUser5(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 4096) != 0)
				{
					return;
				}
				if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.power = 1f;
				}
			}

			/// <summary>
			/// Removes only the newest recorded action, and only when more than three are recorded.
			/// For example, 4 entries become 3, while 3 or fewer are left as they are.
			/// </summary>
			internal void DoIt5(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.actionsDid.Count > 3)
				{
					Data.gd.actionsDid.RemoveAt(Data.gd.actionsDid.Count - 1);
				}
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 16, 3), new char[] { '|' });
				string firstLine = lines[0];
				Util.Replace(ref firstLine, "{0}", Data.Chara[Data.gd.chara[0].id].name);
				lines[0] = firstLine;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, lines, false, true, false, true);
			}

			internal void DoAfter5(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void FinAtHere5(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Same gate and the same player-chosen setup as SelectUser3 and SelectUser4.
			/// </summary>
			internal void SelectUser6(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 4096) != 0)
				{
					return;
				}
				if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			}
		}
	}
}
