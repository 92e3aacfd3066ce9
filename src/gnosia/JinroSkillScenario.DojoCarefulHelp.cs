/*
 * Reaction handlers that read the finished action in Data.gd.actionsDid[Data.gd.doFinishNum] and
 * build or play a follow-up for the Dojo, Careful, AskForHelp and HelpAnswer skills. Each skill
 * has a Check step, a Run step, an End step and an After step. Check fills ad with actors and a
 * power score and sets power -1 where it rejects. Run sets the actor's bit in peopleFlg[6], adds
 * hate and queues screen, sound and text work on Data.sp. End logs through RegNissiData and, for
 * some skills, changes friendship or buffs. RunAskForHelp writes the helper into the entry's
 * counterP, which CheckHelpAnswer and EndDojo read back, and EndCareful's buf[10] bit makes
 * CheckCareful stop early.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
	public partial class JinroSkillScenario : ScenarioContents
	{
		private sealed partial class SkillHandlers
		{
			/// <summary>
			/// Only resets the clip animation, the same as every After handler in this file.
			/// </summary>
			internal void AfterHangeki(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void CheckDojo(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Nothing happens unless actionFlg has at least one bit of 32770 set, and then ad
				// is left as it was.
				if ((Data.gd.actionFlg & 32770UL) == 0UL)
				{
					return;
				}
				// Kept because ad.mainP is overwritten with the target on the next line, and the
				// trust lookup below still needs the original actor.
				int num = (int)Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				// Holds at most one bit, the target's, and only when that bit is set in
				// peopleFlg[0] and clear in peopleFlg[6] and peopleFlg[9]. For target 3 passing
				// all three tests the mask is 8, otherwise it is 0.
				ad.canPlayUser = (ushort)((int)Data.gd.peopleFlg[0] & ~(int)Data.gd.peopleFlg[6] & ~(int)Data.gd.peopleFlg[9] & 1 << (int)(Data.gd.actionsDid[Data.gd.doFinishNum].targetP & 31));
				int type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
				// This return, like the early return above, leaves ad.power unchanged rather than
				// setting it to -1.
				if (!Jinro.HaveSkill((int)ad.mainP, setting.Setting.SkillList.sk_Charm_Dojo))
				{
					return;
				}
				// The finished action's power3 is clamped at 0 and forced to 0 when the top bit of
				// actionFlg is set, and half of it is then subtracted from the score.
				float num2 = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
				if (num2 < 0f)
				{
					num2 = 0f;
				}
				if ((Data.gd.actionFlg & 9223372036854775808UL) > 0UL)
				{
					num2 = 0f;
				}
				// When slot 0 is the reactor and auto mode is on, the type is copied and power is
				// 0 instead of a computed score.
				if ((ad.canPlayUser & 1U) > 0U && Data.gd.baseData.autoMode > 0)
				{
					ad.type = type;
					ad.power = 0f;
					return;
				}
				// Because canPlayUser holds only the target's bit and mainP is that target, this
				// test passes whenever the mask is nonzero.
				if ((int)(ad.canPlayUser >> (int)(ad.mainP & 31) & 1) > 0)
				{
					// For example, trust 0.6, GetYokushi 0.1 and power3 0.2 give 0.6 - 0.1 - 0.1 =
					// 0.4, which passes.
					float num3 = Jinro.GetAverageTrust((int)num, (int)ad.mainP, false, false) - Jinro.GetYokushi((int)ad.mainP, 0f) - num2 * 0.5f;
					if (num3 > 0f)
					{
						// Continuing the example, 0.4 × Charm 0.5 × 100 × (Desire 0.5 × 0.6 +
						// Logic 0.5 × 0.4) = 10.
						ad.power = num3 * Data.gd.GetAbil((int)ad.mainP, setting.Setting.E_abil.ab_Charm, false) * 100f * (Data.gd.GetAttr((int)ad.mainP, setting.Setting.E_att.at_Desire, false) * 0.6f + Data.gd.GetAttr((int)ad.mainP, setting.Setting.E_att.at_Logic, true) * 0.4f);
						ad.type = type;
						return;
					}
				}
				ad.power = -1f;
			}

			/// <summary>
			/// The peopleFlg[6] bit set first removes this actor from the canPlayUser masks built
			/// by the Check handlers.
			/// </summary>
			internal void RunDojo(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)((int)Data.gd.peopleFlg[6] | 1 << (int)(ad.mainP & 31));
				float num = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
				if (num < 0f)
				{
					num = 0f;
				}
				if ((Data.gd.actionFlg & 9223372036854775808UL) > 0UL)
				{
					num = 0f;
				}
				// Hate grows by 0.1 plus 0.05 per clamped power3, so power3 0.4 adds 0.12.
				Data.gd.GainHate(ad.mainP, 0.1f + 0.05f * num);
				// The entry is edited in a local and stored back into the same slot. cpower and
				// cpower2 accumulate, while cpower3 is replaced.
				GameData.actionData value = Data.gd.actionsDid[Data.gd.doFinishNum];
				value.cpower += Jinro.GetCoverLogic(ad.mainP, -1, 1f) * 30f;
				value.cpower2 += Jinro.GetCoverPerform(ad.mainP, -1, 1f) * 30f;
				value.cpower3 = Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Charm, false) * 0.5f;
				Data.gd.actionsDid[Data.gd.doFinishNum] = value;
				int num2 = 0;
				// The line is text, optionally followed by '|' and a number that becomes
				// ShowChara's second argument. With no bar, num2 stays 0, and int.Parse throws if
				// the part after the bar is not an integer.
				List<string> list = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_h_dojo[0], new char[]
				{
					'|'
				});
				if (list.Count == 2)
				{
					num2 = int.Parse(list[1]);
				}
				Data.sp.FadeBgmInScript(-1f, 0f, 0.2f, false, -1);
				Data.sp.PlaySeInScript("se_se_04", 1f);
				coreSystem.ScriptParser sp = Data.sp;
				List<uint> list2 = new List<uint>();
				list2.Add(0U);
				list2.Add(20U);
				sp.SetFadeScreen(list2, 30U, 0.15f, 0, false, false, true);
				// Slot 0 shows no character and zooms from the full 960×540 frame. Other actors
				// are drawn at GetNextPos and clipped around Data.gd.pos.
				if (ad.mainP == 0)
				{
					Data.sp.UnvisibleAllChara(20U, -1);
					coreSystem.ScriptParser sp2 = Data.sp;
					List<uint> list3 = new List<uint>();
					list3.Add(0U);
					list3.Add(20U);
					sp2.SetClipAnim(list3, new Vector4(0f, 0f, 960f, 540f), 0.4f, -2.5f, false, new Vector4?(new Vector4(120f, 68f, 720f, 405f)), true);
					// Queued as a script, so the color screen and the fades start only when the
					// queue reaches this point, after the fade set above. Its second delegate
					// always reports done.
					Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float t)
					{
						Data.sp.SetColorScreen(2408578911U, 28U, -1);
						Data.sp.m_sb[0U].SetFade(0.4f, 0.75f, 2, 0.7f, 0, false);
						Data.sp.m_sb[20U].SetFade(0.4f, 0.75f, 2, 0.55f, 1, false);
						Data.sp.m_sb[28U].SetFade(0.4f, 0f, 0, 1f, -1, false);
						return true;
					}, (float t) => true, false));
					coreSystem.ScriptParser sp3 = Data.sp;
					List<uint> list4 = new List<uint>();
					list4.Add(28U);
					list4.Add(30U);
					sp3.WaitFade(list4, true, true);
					coreSystem.ScriptParser sp4 = Data.sp;
					List<uint> list5 = new List<uint>();
					list5.Add(0U);
					list5.Add(20U);
					sp4.WaitFade(list5, false, true);
				}
				else
				{
					Data.sp.UnvisibleAllChara(20U, -1);
					Data.sp.ShowChara((int)ad.mainP, num2, (int)Data.gd.GetNextPos(), 20U, false);
					coreSystem.ScriptParser sp5 = Data.sp;
					List<uint> list6 = new List<uint>();
					list6.Add(0U);
					list6.Add(20U);
					// For example, pos 2 puts the 400×227 clip at x = 240 × 2 + 40 = 520.
					sp5.SetClipAnim(list6, new Vector4((float)(240 * Data.gd.pos + 40), 100f, 400f, 227f), 0f, 1f, false, null, true);
					Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float t)
					{
						Data.sp.SetColorScreen(2408578911U, 28U, -1);
						Data.sp.m_sb[0U].SetFade(0.4f, 0.75f, 2, 0.7f, 0, false);
						Data.sp.m_sb[20U].SetFade(0.4f, 0.75f, 2, 0.55f, 1, false);
						Data.sp.m_sb[28U].SetFade(0.4f, 0f, 0, 1f, -1, false);
						return true;
					}, (float t) => true, false));
					coreSystem.ScriptParser sp6 = Data.sp;
					List<uint> list7 = new List<uint>();
					list7.Add(28U);
					list7.Add(30U);
					sp6.WaitFade(list7, true, true);
					coreSystem.ScriptParser sp7 = Data.sp;
					List<uint> list8 = new List<uint>();
					list8.Add(0U);
					list8.Add(20U);
					sp7.WaitFade(list8, false, true);
				}
				// BGM comes back over 4 only after both WaitFade calls, then the text before the
				// bar is shown in interface 50.
				Data.sp.FadeBgmInScript(0f, 1f, 4f, false, -1);
				Data.sp.SetInterface(50U, (int)ad.mainP, -1, true, true);
				Data.sp.SetText(list[0], false, 50U, "test");
			}

			internal void EndDojo(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The fourth byte packs p_yaku into the high nibble and mainP into the low one, so
				// p_yaku 2 with mainP 5 gives 0x25 = 37.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 11, (byte)((int)Data.gd.chara[(int)ad.mainP].p_yaku << 4 | ad.mainP), byte.MaxValue, (byte)Data.gd.actionsDid[Data.gd.doFinishNum].mainP);
				// Receivers are the peopleFlg[0] members not in peopleFlg[6], plus the counterP
				// bit and the ctuizuiP bits. The actor's own bit was set in peopleFlg[6] by
				// RunDojo.
				ushort num = (ushort)((int)((ushort)(~(int)Data.gd.peopleFlg[6] & (int)Data.gd.peopleFlg[0]) | 1 << (int)(Data.gd.actionsDid[Data.gd.doFinishNum].counterP & 31)) | (int)Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP);
				for (int i = 0; i < (int)Data.gd.baseData.totalNum; i++)
				{
					if (((int)num & 1 << (i & 31)) > 0 && i != (int)ad.targetP)
					{
						// Each receiver other than targetP changes friendship by its Neat × the
						// actor's Charm × 0.4, so 0.5 and 0.6 give 0.12.
						Data.gd.ChangeFriend(i, (int)ad.mainP, Data.gd.GetAttr(i, setting.Setting.E_att.at_Neat, false) * Data.gd.GetAbil((int)ad.mainP, setting.Setting.E_abil.ab_Charm, false) * 0.4f, false);
					}
				}
			}

			internal void AfterDojo(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void CheckCareful(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.actionFlg & 32770UL) == 0UL)
				{
					return;
				}
				int num = (int)Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
				// Roles swap here. The target of the finished action reacts as mainP, and the
				// original actor becomes targetP.
				ad.targetP = num;
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				ad.canPlayUser = (ushort)((int)Data.gd.peopleFlg[0] & ~(int)Data.gd.peopleFlg[6] & ~(int)Data.gd.peopleFlg[9] & 1 << (int)(Data.gd.actionsDid[Data.gd.doFinishNum].targetP & 31));
				int type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
				if (!Jinro.HaveSkill((int)ad.mainP, setting.Setting.SkillList.sk_Sence_Careful))
				{
					return;
				}
				// Skips once the original actor has any buf[10] bit, which EndCareful sets.
				if ((int)Data.gd.chara[(int)ad.targetP].buf[10] > 0)
				{
					return;
				}
				// In the last phase (phase >= phaseMax - 1), an original actor whose p_yaku is
				// y_Murabito is left alone.
				if ((int)Data.gd.baseData.phase >= (int)(Data.gd.baseData.phaseMax - 1) && Data.gd.chara[num].p_yaku == setting.Setting.Yakuwari.y_Murabito)
				{
					return;
				}
				// This compares numeric enum values. At 5 or below, any positive i_rate toward the
				// target rejects. Above 5, when both rates are positive, the method goes on only
				// if nerau is the target and the two are not both y_Jinro by i_yaku.
				if ((int)Data.gd.chara[(int)ad.mainP].i_yaku <= 5)
				{
					if (Data.gd.chara[(int)ad.mainP].i_rate[(int)ad.targetP] > 0f)
					{
						return;
					}
				}
				else if (Data.gd.chara[(int)ad.mainP].p_rate[(int)ad.targetP] > 0f && Data.gd.chara[(int)ad.targetP].i_rate[(int)ad.targetP] > 0f)
				{
					if ((int)Data.gd.chara[(int)ad.mainP].nerau != (int)ad.targetP)
					{
						return;
					}
					if (Data.gd.chara[(int)ad.mainP].i_yaku == setting.Setting.Yakuwari.y_Jinro && Data.gd.chara[(int)ad.targetP].i_yaku == setting.Setting.Yakuwari.y_Jinro)
					{
						return;
					}
				}
				float num2 = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
				if (num2 < 0f)
				{
					num2 = 0f;
				}
				if ((Data.gd.actionFlg & 9223372036854775808UL) > 0UL)
				{
					num2 = 0f;
				}
				if ((ad.canPlayUser & 1U) > 0U && Data.gd.baseData.autoMode > 0)
				{
					ad.type = type;
					ad.power = 0f;
					return;
				}
				if ((int)(ad.canPlayUser >> (int)(ad.mainP & 31) & 1) > 0)
				{
					// For example, trust 0.8 → 0.4, friendship 0.2 → -0.1, GetYokushi 0.1 and
					// power3 0 give 0.2.
					float num3 = Jinro.GetAverageTrust(num, (int)ad.mainP, false, false) * 0.5f + Data.gd.GetFriend((int)ad.mainP, (int)ad.targetP) * -0.5f - Jinro.GetYokushi((int)ad.mainP, 0.15f) - num2 * 0.5f;
					if (num3 > 0f)
					{
						// Sence × 0.75 + 0.5 keeps a factor of 0.5 even at zero Sence. The
						// attribute weights sum to 1, so the example gives 0.2 × 0.875 × 100 × 0.5
						// = 8.75 at Sence and attributes of 0.5.
						ad.power = num3 * (Data.gd.GetAbil((int)ad.mainP, setting.Setting.E_abil.ab_Sence, false) * 0.75f + 0.5f) * 100f * (Data.gd.GetAttr((int)ad.mainP, setting.Setting.E_att.at_Desire, false) * 0.3f + Data.gd.GetAttr((int)ad.mainP, setting.Setting.E_att.at_Logic, true) * 0.5f + Data.gd.GetAttr((int)ad.mainP, setting.Setting.E_att.at_Playful, true) * 0.2f);
						ad.type = type;
						return;
					}
				}
				ad.power = -1f;
			}

			internal void RunCareful(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)((int)Data.gd.peopleFlg[6] | 1 << (int)(ad.mainP & 31));
				float num = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
				if (num < 0f)
				{
					num = 0f;
				}
				if ((Data.gd.actionFlg & 9223372036854775808UL) > 0UL)
				{
					num = 0f;
				}
				// Base hate is 0.15 here against 0.1 for Dojo, and cpower3 is left untouched.
				Data.gd.GainHate(ad.mainP, 0.15f + 0.05f * num);
				GameData.actionData value = Data.gd.actionsDid[Data.gd.doFinishNum];
				value.cpower += Jinro.GetCoverLogic(ad.mainP, -1, 1f) * 30f;
				value.cpower2 += Jinro.GetCoverPerform(ad.mainP, -1, 1f) * 30f;
				Data.gd.actionsDid[Data.gd.doFinishNum] = value;
				int num2 = 0;
				List<string> list = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_h_careful[0], new char[]
				{
					'|'
				});
				string text = list[0];
				// "{0}" in the text becomes the display name of the character being warned about.
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				list[0] = text;
				if (list.Count == 2)
				{
					num2 = int.Parse(list[1]);
				}
				Data.sp.FadeBgmInScript(-1f, 0f, 0.05f, false, -1);
				Data.sp.PlaySeInScript("se_jin_22", 1f);
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetColorScreen(uint.MaxValue, 30U, -1);
					return true;
				}, (float t) => true, false));
				// For slot 0, pos is forced to 1 and the target is shown instead of the actor.
				// Otherwise layers 0 and 20 start from the same rectangle and slide to different
				// end points, for example from x 320 to 400 and to 560 at pos 1.
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.UnvisibleAllChara(20U, -1);
					Data.sp.ShowChara((int)ad.targetP, num2, (int)Data.gd.pos, 20U, false);
					coreSystem.ScriptParser sp = Data.sp;
					List<uint> list2 = new List<uint>();
					list2.Add(0U);
					list2.Add(20U);
					sp.SetClipAnim(list2, new Vector4(0f, 0f, 960f, 540f), 0.4f, -2.5f, false, new Vector4?(new Vector4(240f, 80f, 480f, 270f)), true);
					coreSystem.ScriptParser sp2 = Data.sp;
					List<uint> list3 = new List<uint>();
					list3.Add(30U);
					sp2.SetFadeScreen(list3, 31U, 0.4f, 0, true, true, true);
					coreSystem.ScriptParser sp3 = Data.sp;
					List<uint> list4 = new List<uint>();
					list4.Add(0U);
					list4.Add(20U);
					sp3.WaitClipAnim(list4, true);
				}
				else
				{
					Data.sp.UnvisibleAllChara(20U, -1);
					Data.sp.ShowChara((int)ad.mainP, num2, (int)Data.gd.GetNextPos(), 20U, false);
					coreSystem.ScriptParser sp4 = Data.sp;
					List<uint> list5 = new List<uint>();
					list5.Add(0U);
					sp4.SetClipAnim(list5, new Vector4((float)(240 * Data.gd.pos + 80), 120f, 320f, 180f), 0.4f, -2.5f, false, new Vector4?(new Vector4((float)(240 * Data.gd.pos + 80 + 80), 130f, 320f, 180f)), true);
					coreSystem.ScriptParser sp5 = Data.sp;
					List<uint> list6 = new List<uint>();
					list6.Add(20U);
					sp5.SetClipAnim(list6, new Vector4((float)(240 * Data.gd.pos + 80), 120f, 320f, 180f), 0.4f, -2.5f, false, new Vector4?(new Vector4((float)(240 * Data.gd.pos + 80 + 240), 120f, 320f, 180f)), true);
					coreSystem.ScriptParser sp6 = Data.sp;
					List<uint> list7 = new List<uint>();
					list7.Add(30U);
					sp6.SetFadeScreen(list7, 31U, 0.4f, 0, true, true, true);
					coreSystem.ScriptParser sp7 = Data.sp;
					List<uint> list8 = new List<uint>();
					list8.Add(0U);
					list8.Add(20U);
					sp7.WaitClipAnim(list8, true);
				}
				Data.sp.FadeBgmInScript(0f, 1f, 3f, false, -1);
				Data.sp.SetInterface(50U, (int)ad.mainP, (int)ad.targetP, true, true);
				Data.sp.SetText(list[0], false, 50U, "test");
			}

			internal void EndCareful(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 11, (byte)((int)Data.gd.chara[(int)ad.mainP].p_yaku << 4 | ad.mainP), byte.MaxValue, (byte)ad.targetP);
				// Sets the actor's bit in the target's buf[10], so CheckCareful returns early
				// whenever this character is the original actor again.
				Data.gd.chara[(int)ad.targetP].buf[10] |= (ushort)(1 << (int)(ad.mainP & 31));
				Data.gd.GainHate((int)ad.targetP, Data.gd.GetAbil((int)ad.mainP, setting.Setting.E_abil.ab_Sence, false) * 0.5f);
			}

			internal void AfterCareful(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			/// <summary>
			/// targetP is not taken from the finished action; the loop below chooses a helper and
			/// the method sets it on the way out.
			/// </summary>
			internal void CheckAskForHelp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.actionFlg & 32770UL) == 0UL)
				{
					return;
				}
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
				ad.canPlayUser = (ushort)((int)Data.gd.peopleFlg[0] & ~(int)Data.gd.peopleFlg[6] & ~(int)Data.gd.peopleFlg[9] & 1 << (int)(Data.gd.actionsDid[Data.gd.doFinishNum].targetP & 31));
				int type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
				if (!Jinro.HaveSkill((int)ad.mainP, setting.Setting.SkillList.sk_Perform_Help))
				{
					return;
				}
				if ((ad.canPlayUser & 1U) > 0U && Data.gd.baseData.autoMode > 0)
				{
					ad.type = type;
					ad.power = 0f;
					return;
				}
				if ((int)(ad.canPlayUser >> (int)(ad.mainP & 31) & 1) > 0)
				{
					float num3 = Jinro.GetYokushi((int)ad.mainP, 0f);
					List<ScenarioContents.SelPlayerData> list = new List<ScenarioContents.SelPlayerData>();
					int index = 0;
					float num4 = 0f;
					for (int i = 0; i < (int)Data.gd.baseData.totalNum; i++)
					{
						// Candidates are in peopleFlg[0], are not the reactor, and are in neither
						// peopleFlg[6] nor peopleFlg[9]. Each must also have positive p_trust and
						// p_rate toward the reactor.
						if ((int)ad.mainP != i && ((int)(Data.gd.peopleFlg[0] >> (i & 31)) & 1) > 0 && (((int)Data.gd.peopleFlg[6] | (int)Data.gd.peopleFlg[9]) >> (i & 31) & 1) == 0)
						{
							float num5 = 0f;
							float num6 = 0f;
							float insideTrust = Data.gd.GetInsideTrust((int)ad.mainP, i, false);
							float num7 = Data.gd.chara[i].p_trust[(int)ad.mainP];
							if (num7 > 0f && Data.gd.chara[i].p_rate[(int)ad.mainP] > 0f)
							{
								// For example, friendship 0.3 + (trust 0.7 - 0.5) - (1 - inside
								// trust 0.8) × 0.5 - GetYokushi 0.1 = 0.3.
								num6 = Data.gd.GetFriend((int)ad.mainP, i) * 1f + (num7 - 0.5f) - (1f - insideTrust) * 0.5f - num3;
								if (num6 > 0f)
								{
									// The attribute weights 0.3, 0.4 and 0.3 sum to 1, and the
									// score is added to the running total num4.
									num5 = num6 * Data.gd.GetAbil((int)ad.mainP, setting.Setting.E_abil.ab_Perform, false) * 20f * (Data.gd.GetAttr((int)ad.mainP, setting.Setting.E_att.at_Logic, true) * 0.3f + Data.gd.GetAttr((int)ad.mainP, setting.Setting.E_att.at_Social, false) * 0.4f + Data.gd.GetAttr((int)ad.mainP, setting.Setting.E_att.at_Desire, false) * 0.3f);
									ScenarioContents.SelPlayerData item = default(ScenarioContents.SelPlayerData);
									item.Initialize((int)ad.mainP, i, num5, 0);
									list.Add(item);
									num4 += num5;
								}
							}
						}
					}
					if (list.Count == 0)
					{
						ad.power = -1f;
						return;
					}
					// Weighted pick. With weights 2 and 6 and a draw of 5, the first weight is
					// subtracted and 3 < 6 picks index 1. If no weight catches the draw, index
					// stays 0.
					float num8 = util.Util.GetRandF() * num4;
					for (int j = 0; j < list.Count; j++)
					{
						if (num8 < list[j].power)
						{
							index = j;
							break;
						}
						num8 -= list[j].power;
					}
					// Power is the total over all candidates, not the chosen candidate's weight.
					ad.power = num4;
					ad.mainP = list[index].main;
					ad.targetP = list[index].tgt;
					ad.type = list[index].type;
					return;
				}
				ad.power = -1f;
			}

			internal void RunAskForHelp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)((int)Data.gd.peopleFlg[6] | 1 << (int)(ad.mainP & 31));
				GameData.actionData value = Data.gd.actionsDid[Data.gd.doFinishNum];
				// The chosen helper goes into the finished entry's counterP, where CheckHelpAnswer
				// and EndDojo read it.
				value.counterP = ad.targetP;
				float num = value.power3;
				if (num < 0f)
				{
					num = 0f;
				}
				if ((Data.gd.actionFlg & 9223372036854775808UL) > 0UL)
				{
					num = 0f;
				}
				Data.gd.GainHate(ad.mainP, 0.1f + 0.05f * num);
				// Perform 0.5 and Charisma 0.5 give cpower3 = 0.2 + 0.1 = 0.3.
				value.cpower3 = Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Perform, false) * 0.4f + Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Charisma, false) * 0.2f;
				Data.gd.actionsDid[Data.gd.doFinishNum] = value;
				int num2 = 0;
				List<string> list = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_h_help[0], new char[]
				{
					'|'
				});
				string text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				list[0] = text;
				if (list.Count == 2)
				{
					num2 = int.Parse(list[1]);
				}
				Data.sp.FadeBgmInScript(0f, 1f, 4f, false, -1);
				Data.sp.PlaySeInScript("se_jin_16", 1f);
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float t)
				{
					Data.sp.SetColorScreen(uint.MaxValue, 30U, -1);
					return true;
				}, (float t) => true, false));
				// Slot 0 forces pos to 1 and shows the helper being asked. Others show the asker
				// with a static clip, for example at x 480 for pos 2.
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.UnvisibleAllChara(20U, -1);
					Data.sp.ShowChara((int)ad.targetP, num2, (int)Data.gd.pos, 20U, false);
					coreSystem.ScriptParser sp = Data.sp;
					List<uint> list2 = new List<uint>();
					list2.Add(0U);
					list2.Add(20U);
					sp.SetClipAnim(list2, new Vector4(0f, 0f, 960f, 540f), 0.4f, -2.5f, false, new Vector4?(new Vector4(120f, 68f, 720f, 405f)), true);
					coreSystem.ScriptParser sp2 = Data.sp;
					List<uint> list3 = new List<uint>();
					list3.Add(30U);
					sp2.SetFadeScreen(list3, 31U, 0.4f, 0, true, true, true);
				}
				else
				{
					Data.sp.UnvisibleAllChara(20U, -1);
					Data.sp.ShowChara((int)ad.mainP, num2, (int)Data.gd.GetNextPos(), 20U, false);
					coreSystem.ScriptParser sp3 = Data.sp;
					List<uint> list4 = new List<uint>();
					list4.Add(0U);
					list4.Add(20U);
					sp3.SetClipAnim(list4, new Vector4((float)(240 * Data.gd.pos), 80f, 480f, 270f), 0f, 1f, false, null, true);
					coreSystem.ScriptParser sp4 = Data.sp;
					List<uint> list5 = new List<uint>();
					list5.Add(30U);
					sp4.SetFadeScreen(list5, 31U, 0.4f, 0, true, true, true);
				}
				// The short wait lets the fade start before the interface and text appear.
				Data.sp.WaitSec(0.15f, true);
				Data.sp.SetInterface(50U, (int)ad.mainP, (int)ad.targetP, true, true);
				Data.sp.SetText(list[0], false, 50U, "test");
			}

			internal void EndAskForHelp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 11, (byte)((int)Data.gd.chara[(int)ad.mainP].p_yaku << 4 | ad.mainP), byte.MaxValue, (byte)ad.targetP);
			}

			internal void AfterAskForHelp(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			internal void CheckHelpAnswer(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.actionFlg & 32770UL) == 0UL)
				{
					return;
				}
				// A negative counterP means no helper was recorded, so ad stays untouched.
				if (Data.gd.actionsDid[Data.gd.doFinishNum].counterP < 0)
				{
					return;
				}
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].counterP;
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
				// Only the helper's bit is set, and power is a fixed 0.1, with no skill or
				// peopleFlg checks.
				ad.canPlayUser = (ushort)(1 << (int)(Data.gd.actionsDid[Data.gd.doFinishNum].counterP & 31));
				ad.power = 0.1f;
			}

			internal void RunHelpAnswer(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] = (ushort)((int)Data.gd.peopleFlg[6] | 1 << (int)(ad.mainP & 31));
				Data.gd.GainHate(ad.mainP, 0.05f);
				int num = 0;
				// Uses the second help line, [1], while RunAskForHelp uses [0].
				List<string> list = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_h_help[1], new char[]
				{
					'|'
				});
				string text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				list[0] = text;
				if (list.Count == 2)
				{
					num = int.Parse(list[1]);
				}
				Data.sp.FadeBgmInScript(-1f, 0f, 0.2f, false, -1);
				coreSystem.ScriptParser sp = Data.sp;
				List<uint> list2 = new List<uint>();
				list2.Add(0U);
				list2.Add(20U);
				sp.SetFadeScreen(list2, 30U, 0.25f, 0, false, false, true);
				// Slot 0 keeps the other characters visible and shows the asker at the current
				// pos. For others, the two layers clip at x 180 × pos and 240 × pos - 60, both 180
				// at pos 1 and 360 and 420 at pos 2.
				if (ad.mainP == 0)
				{
					Data.sp.ShowChara((int)ad.targetP, num, (int)Data.gd.pos, 20U, false);
					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.UnvisibleAllChara(20U, -1);
					Data.sp.ShowChara((int)ad.mainP, num, (int)Data.gd.GetNextPos(), 20U, false);
					coreSystem.ScriptParser sp2 = Data.sp;
					List<uint> list3 = new List<uint>();
					list3.Add(0U);
					sp2.SetClipAnim(list3, new Vector4((float)(180 * Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
					coreSystem.ScriptParser sp3 = Data.sp;
					List<uint> list4 = new List<uint>();
					list4.Add(20U);
					sp3.SetClipAnim(list4, new Vector4((float)(-60 + 240 * Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
				}
				coreSystem.ScriptParser sp4 = Data.sp;
				List<uint> list5 = new List<uint>();
				list5.Add(0U);
				list5.Add(20U);
				sp4.WaitClipAnim(list5, true);
				coreSystem.ScriptParser sp5 = Data.sp;
				List<uint> list6 = new List<uint>();
				list6.Add(30U);
				sp5.WaitFade(list6, true, true);
				Data.sp.SetInterface(50U, (int)ad.mainP, (int)ad.targetP, true, true);
				Data.sp.SetText(list[0], false, 50U, "test");
				// Here BGM returns after the text is queued, not before it.
				Data.sp.FadeBgmInScript(0f, 1f, 4f, false, -1);
			}

			internal void EndHelpAnswer(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 11, (byte)((int)Data.gd.chara[(int)ad.mainP].p_yaku << 4 | ad.mainP), byte.MaxValue, (byte)ad.targetP);
				// The friendship between targetP and mainP changes by -0.3 × targetP's Desire, for
				// example -0.15 at Desire 0.5.
				Data.gd.ChangeFriend((int)ad.targetP, (int)ad.mainP, -0.3f * Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Desire, false), false);
			}

			internal void AfterHelpAnswer(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}
		}
	}
}
