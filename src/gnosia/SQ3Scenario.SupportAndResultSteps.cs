/*
 * Supplies the step callbacks for one scenario, each taking the scenario record sd and an action
 * record ad by reference. The Check methods score whether an action should fire by writing
 * ad.power, ad.mainP, ad.targetP or ad.canPlayUser, and return early when a flag bit or phase test
 * fails. The Speak and Scene methods build dialogue, fades, sound and waits on the shared parser
 * Data.sp. The Resolve, SetFlag, Finish and SetState methods change the shared game data Data.gd
 * directly. Lambdas enqueued on Data.sp.scriptQueue run only when the queue reaches them, but
 * direct writes to Data.gd, such as gainExp, take effect as soon as the method runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using setting;
using coreSystem;
using util;
using gnosia;

namespace gnosia
{
	public partial class SQ3Scenario : ScenarioContents
	{
		private sealed partial class ScenarioSteps
		{
			/// <summary>
			/// Adds gnos to the acting character and raises its scenarioRes by 0.03, capped at 1.
			/// For example, 0.98 becomes 1.01 and is clamped to 1, while 0.5 becomes 0.53. The
			/// edited record is stored back into chara[ad.mainP] so the change persists in the
			/// array.
			/// </summary>
			internal void BondBrokenGainResolve(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.GainGnos(ad.mainP, 0.0005f);
				GameData.character character = Data.gd.chara[ad.mainP];
				character.scenarioRes += 0.03f;
				if (character.scenarioRes > 1f)
				{
					character.scenarioRes = 1f;
				}
				Data.gd.chara[ad.mainP] = character;
			}

			/// <summary>
			/// Sets forwardNext and state 21, then fades layers 0, 20 and 50 under layer 50002 over
			/// 0.25 seconds. The place is unloaded only after that fade is requested, and WaitFade
			/// on 50002 comes last so later steps start behind the finished fade. AgreeFadeOut
			/// repeats this sequence exactly.
			/// </summary>
			internal void BondBrokenFadeOut(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState((byte)21);
				ScriptParser parser = Data.sp;
				List<uint> layers = new List<uint>();
				layers.Add(0u);
				layers.Add(20u);
				layers.Add(50u);
				parser.SetFadeScreen(layers, 50002u, 0.25f, 0, false, true, true);
				Data.sp.UnloadPlace();
				ScriptParser waitParser = Data.sp;
				List<uint> fadeLayers = new List<uint>();
				fadeLayers.Add(50002u);
				waitParser.WaitFade(fadeLayers, true, true);
			}

			/// <summary>
			/// ad.mainP and ad.targetP are written before any early return, so they change even
			/// when the check fails. In that case ad.power keeps whatever value it had. The actor
			/// is taken from the entry at doFinishNum in actionsDid.
			/// </summary>
			internal void AgreeCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.targetP = 0;
				// Every test below must pass for power 100: bit 32768 clear, bit 16384 set, bit 0
				// of the scenario character's buf[13] set, and ad.mainP present in peopleFlg[12].
				if ((sd.flg & 32768) != 0)
				{
					return;
				}
				if ((sd.flg & 16384) == 0)
				{
					return;
				}
				if ((Data.gd.chara[sd.mainP].buf[13] & 1) == 0)
				{
					return;
				}
				// peopleFlg[12] holds one bit per character index. For example, character 3 tests
				// mask 8.
				if ((Data.gd.peopleFlg[12] & 1 << ad.mainP) == 0)
				{
					return;
				}
				// Only the scenario's own character qualifies. Any other actor leaves power
				// untouched.
				if (ad.mainP == sd.mainP)
				{
					ad.power = 100f;
				}
			}

			/// <summary>
			/// Marks the speaker in the peopleFlg[6] bitmask, which DefendCheck later uses to
			/// exclude characters who have already spoken. The text is split on '|', and only the
			/// first segment has {0} replaced with the target's name.
			/// </summary>
			internal void AgreeSpeak(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 81, 1), new char[] { '|' });
				string line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.mainP, 0, Data.gd.pos, lines, false, false, false, true);
			}

			internal void AgreeGainResolve(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.GainGnos(ad.mainP, 0.0005f);
				GameData.character character = Data.gd.chara[ad.mainP];
				character.scenarioRes += 0.03f;
				if (character.scenarioRes > 1f)
				{
					character.scenarioRes = 1f;
				}
				Data.gd.chara[ad.mainP] = character;
			}

			internal void AgreeFadeOut(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState((byte)21);
				ScriptParser parser = Data.sp;
				List<uint> layers = new List<uint>();
				layers.Add(0u);
				layers.Add(20u);
				layers.Add(50u);
				parser.SetFadeScreen(layers, 50002u, 0.25f, 0, false, true, true);
				Data.sp.UnloadPlace();
				ScriptParser waitParser = Data.sp;
				List<uint> fadeLayers = new List<uint>();
				fadeLayers.Add(50002u);
				waitParser.WaitFade(fadeLayers, true, true);
			}

			/// <summary>
			/// Without bit 16384 the method returns before ad is touched at all.
			/// </summary>
			internal void DefendCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 16384) == 0)
				{
					return;
				}
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				// canPlayUser keeps the characters set in peopleFlg[0] that are set in neither
				// peopleFlg[1] nor peopleFlg[6]. For example, 0b1111, 0b0010 and 0b0100 give
				// 0b1001.
				ad.canPlayUser = (ushort)(~Data.gd.peopleFlg[1] & ~Data.gd.peopleFlg[6] & Data.gd.peopleFlg[0]);
				// Fires only when the last finished action came from character 0, the scenario
				// character is still eligible, and the low four bits of that character's
				// tohyo_rireki entry for day - 1 are zero. Indexing at day - 1 requires
				// baseData.day to be at least 1.
				if (ad.targetP == 0 && (ad.canPlayUser & 1 << sd.mainP) != 0 && (Data.gd.chara[sd.mainP].tohyo_rireki[Data.gd.baseData.day - 1][0] & 15) == 0)
				{
					ad.power = 10000f;
					ad.mainP = sd.mainP;
				}
			}

			/// <summary>
			/// The speaker is marked in peopleFlg[6] before the lines are built, and GainHate is
			/// applied at once rather than when the text appears. A single GetNextPos result is
			/// shared by all three lines so they stay in the same position.
			/// </summary>
			internal void DefendSpeak(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
				Data.gd.GainHate(ad.mainP, 0.1f);
				int pos = Data.gd.GetNextPos();
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 83, 3), new char[] { '|' });
				string line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, pos, lines, true, false, false, true);
				// Each block fills {0} with the name of character 0, and only in the first split
				// segment.
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 84, 6), new char[] { '|' });
				line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, pos, lines, true, true, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 85, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, pos, lines, false, true, false, true);
			}

			internal void DefendSetFlag(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Sets scenario flag value 8 through ChangeSceOnFlg, which receives both the game
				// data and sd by reference.
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8u);
			}

			internal void ResetClipAnim(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			/// <summary>
			/// Returns when phase is above 0 or bit 8192 is clear. Power 1 requires an empty
			/// actionsDid list, character 0 and the scenario character both set in peopleFlg[0],
			/// and CheckEnd returning 3.
			/// </summary>
			internal void EndCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				if ((sd.flg & 8192) == 0)
				{
					return;
				}
				if (Data.gd.actionsDid.Count == 0 && (Data.gd.peopleFlg[0] & 1) != 0 && (Data.gd.peopleFlg[0] & 1 << sd.mainP) != 0 && Jinro.CheckEnd() == 3)
				{
					ad.power = 1f;
				}
			}

			internal void EndForward(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			}

			internal void EndNone(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Uses the SetState overload that also takes sd, unlike the fade methods, which pass
			/// only the state.
			/// </summary>
			internal void EndSetState(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState((byte)26, ref sd);
				Data.gd.forwardNext = true;
			}

			/// <summary>
			/// Gated on bit 32 and phase 0. The scenario character becomes the actor with power 1,
			/// and TalkCheck applies the same test.
			/// </summary>
			internal void ResultCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.mainP = sd.mainP;
				ad.power = 1f;
			}

			/// <summary>
			/// Loads place 12 and waits for it before the sound and dialog are queued, so the
			/// dialog appears over the loaded place.
			/// </summary>
			internal void ResultScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.LoadPlace(12, true);
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_square", 1f);
				Data.sp.SetDialogScreen(50400u, Data.sp.m_rs.GetScenarioSQText(2, 88, -1), 2, false);
				// The end function stays false until GetSelect(0) is non-negative, so the queue
				// holds here until a choice is made.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc((float e) =>
				{
					return true;
				}), new ScriptParser.Script._EndFunc((float e) =>
				{
					return Data.sp.GetSelect(0) >= 0;
				}), false));
				// Runs as a queued step after the choice: it resets the background, character and
				// interface screens and covers them with color layer 50000, which the fade below
				// then removes.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc((float e) =>
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					Data.sp.SetColorScreen(255u, 50000u, -1);
					return true;
				}), new ScriptParser.Script._EndFunc((float e) =>
				{
					return true;
				}), true));
				Data.sp.ShowChara(ad.mainP, 4, 1, 20u, false);
				ScriptParser clipParser = Data.sp;
				List<uint> clipLayers = new List<uint>();
				clipLayers.Add(0u);
				clipLayers.Add(20u);
				clipParser.SetClipAnim(clipLayers, new Vector4(180f, 60f, 600f, 337.5f), 0f, 1f, true, default(Vector4?), true);
				ScriptParser fadeParser = Data.sp;
				List<uint> fadeLayers = new List<uint>();
				fadeLayers.Add(50000u);
				fadeParser.SetFadeScreen(fadeLayers, 50003u, 0.7f, 0, true, true, true);
				Data.sp.WaitSec(0.4f, true);
				List<string> lines;
				// The reward is chosen and added to gainExp when this method runs, not when the
				// lines play. Two living characters with bit 256 set gives 250; any other case
				// gives 100.
				if (Data.gd.aliveNum == 2 && (sd.flg & 256) != 0)
				{
					Data.gd.baseData.gainExp += 250u;
					lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 89, 4), new char[] { '|' });
				}
				else
				{
					Data.gd.baseData.gainExp += 100u;
					lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 90, 0), new char[] { '|' });
				}
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 91, 1), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, lines, false, true, false, true);
				Data.sp.PlayBgmInScript("bgm02", 0f, 1f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 92, 0), new char[] { '|' });
				string line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, lines, false, true, false, true);
			}

			internal void ResultNoneA(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void ResultNoneB(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// Identical gate to ResultCheck: bit 32 set and phase 0, then the scenario character
			/// acts with power 1.
			/// </summary>
			internal void TalkCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.mainP = sd.mainP;
				ad.power = 1f;
			}

			internal void TalkSpeak(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Removes at most one entry per call, always the last. For example, 5 entries
				// become 4, and 3 or fewer are left unchanged.
				if (Data.gd.actionsDid.Count > 3)
				{
					Data.gd.actionsDid.RemoveAt(Data.gd.actionsDid.Count - 1);
				}
				Data.sp.WaitSec(0.2f, true);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 94, 0), new char[] { '|' });
				string line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, lines, false, true, true, true);
			}

			internal void TalkNoneA(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void TalkNoneB(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			/// <summary>
			/// canPlayUser is set to 1, which leaves only bit 0. The scenario character becomes the
			/// target, and power is set to 0 rather than raised.
			/// </summary>
			internal void ConfessCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = sd.mainP;
				ad.power = 0f;
			}

			/// <summary>
			/// The texture loaded later must be loaded and waited on before the queued step that
			/// applies it, and it is unloaded only after the final fade is requested. Reordering
			/// these calls would reference a texture that is not yet loaded or already released.
			/// </summary>
			internal void ConfessScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.FadeBgmInScript(-1f, 0.4f, 1.2f, false, -1);
				List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 96, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, lines, true, false, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 97, 0), new char[] { '|' });
				string line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, true, false, false, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 1.3f, true, -1);
				ScriptParser clipParser = Data.sp;
				List<uint> clipLayers = new List<uint>();
				clipLayers.Add(0u);
				clipLayers.Add(20u);
				clipParser.SetClipAnim(clipLayers, new Vector4(0f, 0f, 960f, 540f), 1.6f, 1f, true, default(Vector4?), true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 98, 4), new char[] { '|' });
				line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, true, false, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 99, 6), new char[] { '|' });
				line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, true, true, false, true);
				ScriptParser darkParser = Data.sp;
				List<uint> darkLayers = new List<uint>();
				darkLayers.Add(0u);
				darkLayers.Add(20u);
				darkParser.SetFadeScreen(darkLayers, 30u, 0.6f, 0, true, true, true);
				Data.sp.PlayBgmInScript("bgm23", 2f, 0.5f, -1, true);
				Data.sp.WaitSec(0.4f, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 100, 6), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, lines, true, true, true, false);
				Data.sp.WaitSec(0.2f, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 101, 6), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, lines, true, true, true, false);
				Data.sp.WaitSec(0.2f, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 102, 6), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, lines, true, true, true, false);
				Data.sp.WaitSec(0.5f, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 103, 6), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, lines, true, true, true, false);
				Data.sp.WaitSec(0.4f, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 104, 6), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.targetP, -1, 1, lines, true, true, true, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc((float e) =>
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					Data.sp.SetColorScreen(255u, 30u, -1);
					return true;
				}), new ScriptParser.Script._EndFunc((float e) =>
				{
					return true;
				}), true));
				Data.sp.ShowChara(ad.targetP, 1, 1, 20u, false);
				ScriptParser zoomParser = Data.sp;
				List<uint> zoomLayers = new List<uint>();
				zoomLayers.Add(0u);
				zoomLayers.Add(20u);
				zoomParser.SetClipAnim(zoomLayers, new Vector4(180f, 60f, 600f, 337.5f), 0f, 1f, true, default(Vector4?), true);
				ScriptParser lightParser = Data.sp;
				List<uint> lightLayers = new List<uint>();
				lightLayers.Add(30u);
				lightParser.SetFadeScreen(lightLayers, 31u, 0.7f, 0, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 105, 1), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, true, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 106, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, true, true, false, true);
				Data.sp.WaitSec(0.4f, true);
				Data.sp.FadeBgmInScript(-1f, 0.75f, 0.6f, false, -1);
				// Uses the same two-living-characters and bit 256 test as ResultScene to choose
				// between two text variants.
				if (Data.gd.aliveNum == 2 && (sd.flg & 256) != 0)
				{
					lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 107, 2), new char[] { '|' });
				}
				else
				{
					lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 108, 2), new char[] { '|' });
				}
				line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, true, true, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 109, 0), new char[] { '|' });
				line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, true, true, false, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 110, 0), new char[] { '|' });
				Data.sp.SetNormalSerifu(0, -1, 1, lines, true, false, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 111, 1), new char[] { '|' });
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, false, false, false, true);
				Data.sp.LoadTexture("ivep02_03_0");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				ScriptParser outParser = Data.sp;
				List<uint> outLayers = new List<uint>();
				outLayers.Add(0u);
				outLayers.Add(20u);
				outParser.SetFadeScreen(outLayers, 30u, 0.4f, 0, true, true, true);
				Data.sp.WaitSec(0.4f, true);
				// When the queue reaches it, clears the screen, puts the loaded texture on sprite
				// buffer 0, makes sprite 0 visible and lays color layer 30 over it. The fade on
				// layer 30 that follows then reveals the image.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc((float e) =>
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ivep02_03_0", default(Vector2?), null);
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					Data.sp.SetColorScreen(255u, 30u, -1);
					return true;
				}), new ScriptParser.Script._EndFunc((float e) =>
				{
					return true;
				}), true));
				ScriptParser imageParser = Data.sp;
				List<uint> imageLayers = new List<uint>();
				imageLayers.Add(30u);
				imageParser.SetFadeScreen(imageLayers, 31u, 0.6f, 0, true, true, true);
				lines = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 112, 0), new char[] { '|' });
				line = lines[0];
				Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				lines[0] = line;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, lines, true, true, true, false);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.WaitSec(0.55f, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 4.5f, true, -1);
				ScriptParser endParser = Data.sp;
				List<uint> endLayers = new List<uint>();
				endLayers.Add(0u);
				endLayers.Add(50u);
				endParser.SetFadeScreen(endLayers, 40002u, 2f, 0, true, true, true);
				Data.sp.UnloadPlace();
				Data.sp.UnloadTexture("ivep02_03_0");
				// ad is a ref parameter, and C# forbids capturing ref parameters in lambdas, so
				// the target index is copied to a local first.
				int targetP = ad.targetP;
				// When the queue reaches this step, bit 16 is set in the target's allFlg and
				// CalGnos recomputes that character's gnos. This happens after the preceding scene
				// steps, not when ConfessScene returns.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc((float e) =>
				{
					GameData.character character = Data.gd.chara[targetP];
					character.allFlg = character.allFlg | 16ul;
					Data.gd.chara[targetP] = character;
					Data.gd.CalGnos(targetP);
					return true;
				}), new ScriptParser.Script._EndFunc((float e) =>
				{
					return true;
				}), false));
				Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioSQText(2, 113, -1), 45002u, 0, true);
				// The 50 experience is added immediately, and forwardNext at the end is also set
				// before any queued step has run.
				Data.gd.baseData.gainExp += 50u;
				Data.sp.WaitSec(1.4f, true);
				Data.sp.PlaySeInScript("se_square", 1f);
				Data.sp.SetDialogScreen(50400u, Data.sp.m_rs.GetScenarioSQText(2, 114, -1), 1, false);
				// Holds the queue until the dialog choice is made, as in ResultScene.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc((float e) =>
				{
					return true;
				}), new ScriptParser.Script._EndFunc((float e) =>
				{
					return Data.sp.GetSelect(0) >= 0;
				}), false));
				Data.sp.WaitSec(0.6f, true);
				Data.gd.forwardNext = true;
			}

			/// <summary>
			/// Records memory event 56, then changes friendship by 0.5 and love by 0.1 on the
			/// target toward character 0, and sets scenario flag value 24.
			/// </summary>
			internal void ConfessFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(56, 1, 0, false);
				Data.gd.ChangeFriend(ad.targetP, 0, 0.5f, false);
				Data.gd.ChangeLove(ad.targetP, 0, 0.1f);
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 24u);
			}

			internal void ConfessSetState(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState((byte)35);
				Data.gd.forwardNext = true;
			}

			/// <summary>
			/// Repeats ConfessCheck's gate and assignments exactly: only bit 0 in canPlayUser, the
			/// scenario character as target, and power 0.
			/// </summary>
			internal void ConfessRetryCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.targetP = sd.mainP;
				ad.power = 0f;
			}
		}
	}
}
