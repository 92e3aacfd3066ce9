/*
 * Defines a scenario built around the character at personFromId[13]. CanOpen decides whether it
 * may start, and SetParam registers six ActionContents entries whose SelectUser, DoIt, DoAfter and
 * FinAtHere delegates drive it. The entries chain through shared flags: the first sets bit 17 of
 * baseData.sce_flg; the second then moves the main character into place 30 and sets bit 15 of
 * sd.flg; the third plays when that place equals baseData.place and sets bit 14. The last three
 * are alternatives with identical gates, and each clears bit 14 again. Scenes are assembled
 * through Data.sp, and state changes that must land mid-scene are enqueued as delegates on
 * scriptQueue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
	public class Shamin1Scenario : ScenarioContents
	{
		/// <summary>
		/// On top of the base checks, this requires a non-negative personFromId[13], an aliveNum of
		/// at least 5, a GetFriend value between that character and index 0 above -0.15, and that
		/// character having sk_Stealth_Dogeza.
		/// </summary>
		public override bool CanOpen(ref GameData gd)
		{
			return base.CanOpen(ref gd) && gd.personFromId[13] >= 0 && gd.aliveNum >= 5 && Data.gd.GetFriend(gd.personFromId[13], 0) > -0.15f && Jinro.HaveSkill(gd.personFromId[13], new setting.Setting.SkillList[]
			{
				setting.Setting.SkillList.sk_Stealth_Dogeza
			});
		}

		public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
		{
			// Also closes once bit sd.mainP of peopleFlg[0] is clear. For example, mainP 5 tests
			// the value 32. The second action's SelectUser checks the same bit.
			return base.ShouldClose(ref gd, ref sd) || (gd.peopleFlg[0] >> (int)sd.mainP & 1L) == 0L;
		}

		public override bool Open(ref GameData gd)
		{
			return base.Open(ref gd);
		}

		public override void Close(ref GameData gd, ref GameData.scenarioData sd)
		{
			GameData.character character = Data.gd.chara[(int)sd.mainP];
			// ANDing with -2 (all ones except bit 0) clears only bit 0, the bit the first action's
			// DoIt sets so that this character cannot be selected for it again.
			character.scenarioFlg = (byte)((int)character.scenarioFlg & -2);
			Data.gd.chara[(int)sd.mainP] = character;
			base.Close(ref gd, ref sd);
		}

		public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
		{
		}

		public override void CalcBiasAllGame(ref GameData gd)
		{
		}

		public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
		{
		}

		/// <summary>
		/// CalTaste and GetRate return 1 whatever their arguments.
		/// </summary>
		public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
		{
			return 1f;
		}

		public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
		{
			return 1f;
		}

		public override void SetParam(int sid)
		{
			this.id = sid;
			this.priority = -5000;
			this.reduceHarapeko = 0.05f;
			this.eatMain = 0f;
			this.eatTgt = 0f;
			this.canOpenByAllFlg = 1UL << 23;
			this.canOpenBySceFlg = 0UL;
			this.canOpenByIndFlg = 0UL;
			this.canOpenByState = 1UL << 4;
			this.canNotOpenByAllFlg = 0UL;
			this.canNotOpenBySceFlg = 0UL;
			this.canNotOpenByIndFlg = 2UL;
			this.shouldCloseByAllFlg = 0UL;
			this.shouldCloseBySceFlg = 0UL;
			this.shouldCloseByIndFlg = 0UL;
			// ~0xFFFFFFFF leaves only bits 32–63 set, so this mask is the upper half plus bit 4,
			// the same bit that canOpenByState uses.
			this.shouldCloseByState = (~0xFFFFFFFFUL | 1UL << 4);
			this.shouldCloseBySceOnFlg = 1UL << 3;
			this.openSceOnFlg = 1U;
			// 8192 is bit 13.
			this.selMainFlg = 8192U;
			this.selTgtFlg = 0U;
			this.peopleMainFlg = new List<int>
			{
				0
			};
			this.peopleTgtFlg = new List<int>
			{
				0
			};
			// The first action runs the opening event. It is gated on state bit 16 and action flag
			// bit 0, and it switches the action flags to bits 1 and 2.
			ScenarioContents.ActionContents item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1UL << 16;
			item.canPlayByActionFlg = 1UL;
			item.canNotPlayByActionFlg = ~(1UL << 0 | 1UL << 1);
			item.changedActionFlg = (1UL << 1 | 1UL << 2);
			item.reduceActionFlg = 0UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioShaminText(0, 0, -1);
			item.shoudShowCommandName = false;
			item.needSelect = -1;
			item.priority = 10;
			// Skips the character once its scenarioFlg bit 0 is set or once sce_all_flg bit 25 is
			// set; DoIt sets both. canPlayUser is peopleFlg[1] minus peopleFlg[6], cut to 16 bits.
			// For example, 0b1110 and 0b0100 give 0b1010, so mainP 3 (bit value 8) gets power
			// 10000 and mainP 2 gets none.
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.chara[(int)sd.mainP].scenarioFlg & 1) > 0)
				{
					return;
				}
				if ((Data.gd.baseData.sce_all_flg & 1UL << 25) > 0UL)
				{
					return;
				}
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[1] & ~Data.gd.peopleFlg[6]);
				ad.mainP = sd.mainP;
				if (((int)ad.canPlayUser & 1 << (int)ad.mainP) > 0)
				{
					ad.power = 10000f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 2U);
				GameData.character character = Data.gd.chara[(int)ad.mainP];
				character.scenarioFlg = (byte)((int)character.scenarioFlg | 1);
				Data.gd.chara[(int)ad.mainP] = character;
				// 196608 is 0x30000, bits 16 and 17. Bit 17 is what the second action's SelectUser
				// waits for.
				Data.gd.baseData.sce_flg |= 196608UL;
				// Per SelectUser, bit 25 blocks this action for every character from now on.
				Data.gd.baseData.sce_all_flg |= 1UL << 25;
				Data.gd.flushDoFinish = true;
				// Adds mainP to peopleFlg[6], which SelectUser subtracts from canPlayUser.
				Data.gd.peopleFlg[6] |= (ushort)(1 << (int)ad.mainP);
				Data.gd.GainHate((int)ad.mainP, 0.3f);
				// After the event, power is reset to the Perform ability plus 100.
				ad.power = Data.gd.GetAbil((int)ad.mainP, setting.Setting.E_abil.ab_Perform, false) + 100f;
				// nextPos is reused as the speaking position, the ShowChara position and the clip
				// rectangle's x multiplier below.
				int nextPos = Data.gd.GetNextPos();
				Data.sp.PlayBgmInScript("bgm17", 0.6f, 0.8f, -1, true);
				Data.sp.LoadTexture("ivep13_00_0");
				// Each text entry is one '|'-separated string, split into lines before
				// SetNormalSerifu receives it.
				List<string> text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 1, 2), '|');
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, nextPos, text, true, false, false, true);
				text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 2, 6), '|');
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, nextPos, text, false, true, false, true);
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.StopBgmInScript(-1, false);
				Data.sp.PlaySeInScript("se_fuku_02", 1f);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.4f, 6, false, true, true);
				// The screen switch and event image are enqueued, so they happen when the queue
				// reaches them, between the fade set above and WaitFade, not while DoIt is
				// building the scene.
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0].SetTexture(0, Data.sp.m_sb[0].gameObject.transform, 0U, "ivep13_00_0", null, null);
					Data.sp.m_sb[0].m_spriteMap[0].SetVisible(true);
					return true;
				}, (float e) => true, false));
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 3, 0), '|');
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, text, false, true, true, true);
				Data.sp.WaitText(50U, "test", false);
				Data.sp.PlayBgmInScript("bgm15", 0f, 1f, -1, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 4, 0), '|');
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, text, true, true, true, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 30U, 0.1f, 0, false, true, true);
				// Releases the texture loaded at the start of DoIt, after its last use.
				Data.sp.UnloadTexture("ivep13_00_0");
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetColorScreen(255U, 30U, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.ShowChara((int)ad.mainP, 3, nextPos, 20U, false);
				// x is a quarter of the display width per position. For example, width 1920 and
				// nextPos 2 give x 960, width 960 and half the display height.
				Data.sp.SetClipAnim(new List<uint>
				{
					0U,
					20U
				}, new Vector4(Data.sp.m_rs.m_displaySize.width * 0.25f * (float)nextPos, 80f, Data.sp.m_rs.m_displaySize.width * 0.5f, Data.sp.m_rs.m_displaySize.height * 0.5f), 0f, 1f, true, null, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.25f, 0, true, true, true);
				text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 5, 3), '|');
				Data.sp.SetNormalSerifu((int)ad.mainP, -1, 1, text, false, true, true, true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(42, 0, 0, false);
				// The byte packs p_yaku into the high nibble and mainP into the low nibble. For
				// example, p_yaku 2 and mainP 5 give 0x25 = 37, and both stay readable only while
				// each is below 16.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[(int)ad.mainP].p_yaku << 4 | (int)ad.mainP), 255, 0);
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Resets the clip animation that SetClipAnim started in DoIt.
				Data.sp.SetNormalClipAnim(-1);
			};
			item.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioShaminText(0, 6, -1)
			};
			this.actions.Add(item);
			// The second action has forceForward and reduceActionFlg bit 0, and it moves the main
			// character into place 30.
			ScenarioContents.ActionContents item2 = default(ScenarioContents.ActionContents);
			item2.Initialize();
			item2.canPlayByState = 1UL << 28;
			item2.canPlayByActionFlg = 1UL;
			item2.canNotPlayByActionFlg = ~(1UL << 0);
			item2.changedActionFlg = 0UL;
			item2.reduceActionFlg = 1UL;
			item2.forceForward = true;
			item2.name = Data.sp.m_rs.GetScenarioShaminText(0, 7, -1);
			item2.needSelect = -1;
			item2.priority = 20;
			// Requires bits 15 and 14 of sd.flg still clear and sce_flg bit 17 set by the first
			// action. The main character must also be alive in peopleFlg[0], with place still 255
			// and placeUsed[30] still 255.
			item2.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) > 0)
				{
					return;
				}
				if ((sd.flg & 16384) > 0)
				{
					return;
				}
				if ((Data.gd.baseData.sce_flg & 131072UL) == 0UL)
				{
					return;
				}
				if ((Data.gd.peopleFlg[0] >> (int)sd.mainP & 1L) > 0L)
				{
					if (Data.gd.chara[(int)sd.mainP].place < 255)
					{
						return;
					}
					if (Data.gd.placeUsed[30] < 255)
					{
						return;
					}
					ad.mainP = sd.mainP;
					ad.power = 100f;
				}
			};
			item2.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Bit 15 (32768) stops this action from repeating and is required by every later
				// action.
				sd.flg |= 32768;
				Data.gd.peopleFlg[5] |= (ushort)(1 << (int)sd.mainP);
				GameData.character character = Data.gd.chara[(int)sd.mainP];
				character.place = 30;
				Data.gd.chara[(int)sd.mainP] = character;
				// The occupant is stored with bit 7 set. For example, mainP 5 stores 133 (0x85),
				// which is below 255, so SelectUser's placeUsed[30] check now fails.
				Data.gd.placeUsed[(int)Data.gd.chara[(int)sd.mainP].place] = (byte)(sd.mainP | 128);
				Data.gd.forwardNext = true;
			};
			item2.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			item2.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			};
			this.actions.Add(item2);
			// The third action plays when bit 15 is set, bit 14 is clear and the character's place
			// equals baseData.place. It sets bit 14 and action flag bit 1, which the three closing
			// actions require.
			ScenarioContents.ActionContents item3 = default(ScenarioContents.ActionContents);
			item3.Initialize();
			item3.canPlayByState = 1UL << 30;
			item3.canPlayByActionFlg = 1UL;
			item3.canNotPlayByActionFlg = ~(1UL << 0);
			item3.changedActionFlg = 1UL << 1;
			item3.reduceActionFlg = 1UL;
			item3.forceForward = false;
			item3.name = Data.sp.m_rs.GetScenarioShaminText(0, 8, -1);
			item3.needSelect = -1;
			item3.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((int)(sd.flg & 16384) > 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.power = 100f;
				}
			};
			item3.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 2U);
				sd.flg |= 16384;
				Data.sp.WaitSec(0.45f, true);
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetScreen(setting.Setting.Screen.s_Interface, 50U, true, false, -1);
					Data.sp.m_sb[50001].SetFade(0.3f, 0f, 0, -1f, -1, false);
					Data.sp.m_sb[50002].SetFade(0.3f, 0f, 0, -1f, -1, false);
					return true;
				}, (float e) => true, false));
				Data.sp.ShowChara((int)ad.mainP, 1, 1, 20U, false);
				Data.sp.WaitFade(new List<uint>
				{
					50001U,
					50002U
				}, true, true);
				Data.sp.WaitSec(0.2f, true);
				List<string> text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 9, 1), '|');
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, text, false, false, false, true);
				Data.sp.PlayBgmInScript("bgm15", 0f, 1f, -1, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 10, 6), '|');
				// Only the first line gets {0} replaced, with the name of the Chara entry for
				// chara[0].id.
				string text2 = text[0];
				util.Util.Replace(ref text2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				text[0] = text2;
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, text, false, true, false, true);
			};
			item3.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			item3.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item3);
			// The fourth action is the first of three closing alternatives with identical flag
			// gates. This one fills ad.mainP with power 1, while the other two offer themselves to
			// canPlayUser 1 with targetP set, power 0 and needSelect 0.
			ScenarioContents.ActionContents item4 = default(ScenarioContents.ActionContents);
			item4.Initialize();
			item4.canPlayByState = 1UL << 30;
			item4.canPlayByActionFlg = 2UL;
			item4.canNotPlayByActionFlg = ~(1UL << 1);
			item4.changedActionFlg = 1UL << 2;
			item4.reduceActionFlg = 0UL;
			item4.forceForward = false;
			item4.name = Data.sp.m_rs.GetScenarioShaminText(0, 11, -1);
			item4.needSelect = -1;
			item4.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((int)(sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 16384) == 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.power = 1f;
				}
			};
			item4.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 12, 5), '|');
				Data.sp.SetNormalSerifu((int)ad.mainP, 0, 1, text, true, true, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U,
					50U
				}, 40002U, 1f, 0, false, true, true);
				Data.sp.UnloadPlace();
				// Bit 3 is tested now but set only when the queued delegate runs, while the 50 exp
				// on this branch is added immediately.
				if ((Data.gd.chara[(int)ad.mainP].allFlg & 1UL << 3) <= 0UL)
				{
					Data.sp.WaitSec(0.5f, true);
					// A ref parameter cannot be captured by an anonymous method, so the index is
					// copied into a local for the queued delegate.
					int _mainP = (int)ad.mainP;
					Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
					{
						GameData.character character6 = Data.gd.chara[_mainP];
						character6.allFlg = (character6.allFlg | 1UL << 3);
						Data.gd.chara[_mainP] = character6;
						Data.gd.CalGnos(_mainP);
						return true;
					}, (float e) => true, false));
					Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioShaminText(0, 13, -1), 45002U, 0, true);
					Data.gd.baseData.gainExp += 50U;
				}
				Data.sp.WaitFade(new List<uint>
				{
					40002U
				}, true, true);
				Data.gd.forwardNext = true;
			};
			item4.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Raises the friend value between the main character and index 0 by 0.3.
				Data.gd.ChangeFriend((int)ad.mainP, 0, 0.3f, false);
				// Sets bit 8 (256) of this scenario's sce_ind_flg entry. The fifth action does the
				// same.
				Data.gd.baseData.sce_ind_flg[sd.id] |= 1 << 8;
				// 49151 is 0xBFFF, so this clears only bit 14 and keeps bit 15, leaving sd.flg
				// matching the third action's SelectUser checks again.
				sd.flg &= 49151;
			};
			item4.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				// Every closing action ends with forwardNext and SetState(21).
				Data.gd.SetState(21);
			};
			this.actions.Add(item4);
			// The fifth action is offered to index 0 alone (canPlayUser bit 0), with the main
			// character as targetP. Its DoAfter lowers the friend value by 0.6.
			ScenarioContents.ActionContents item5 = default(ScenarioContents.ActionContents);
			item5.Initialize();
			item5.canPlayByState = 1UL << 30;
			item5.canPlayByActionFlg = 2UL;
			item5.canNotPlayByActionFlg = ~(1UL << 1);
			item5.changedActionFlg = 1UL << 2;
			item5.reduceActionFlg = 0UL;
			item5.forceForward = false;
			item5.name = Data.sp.m_rs.GetScenarioShaminText(0, 14, -1);
			item5.needSelect = 0;
			item5.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 16384) == 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			};
			item5.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 15, 0), '|');
				// Index 0 speaks first and targetP answers in the next two blocks.
				Data.sp.SetNormalSerifu(0, (int)ad.targetP, 1, text, true, false, true, true);
				text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 16, 5), '|');
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, text, true, false, false, true);
				text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 17, 6), '|');
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, text, true, true, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U,
					50U
				}, 40002U, 1f, 0, false, true, true);
				Data.sp.UnloadPlace();
				if ((Data.gd.chara[(int)ad.targetP].allFlg & 1UL << 3) <= 0UL)
				{
					Data.sp.WaitSec(0.5f, true);
					int _target = (int)ad.targetP;
					Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
					{
						GameData.character character6 = Data.gd.chara[_target];
						character6.allFlg = (character6.allFlg | 1UL << 3);
						Data.gd.chara[_target] = character6;
						Data.gd.CalGnos(_target);
						return true;
					}, (float e) => true, false));
					// Unlike the fourth action, this branch adds no exp.
					Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioShaminText(0, 18, -1), 45002U, 0, true);
				}
				Data.sp.WaitFade(new List<uint>
				{
					40002U
				}, true, true);
				Data.gd.forwardNext = true;
			};
			item5.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeFriend((int)ad.targetP, 0, -0.6f, false);
				sd.flg &= 49151;
				Data.gd.baseData.sce_ind_flg[sd.id] |= 1 << 8;
			};
			item5.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
			};
			this.actions.Add(item5);
			// The sixth action raises the friend value by 1 and love by 0.1, sets bit 18 on
			// chara[0] and adds 50 exp unconditionally. Instead of sce_ind_flg bit 8, it calls
			// ChangeSceOnFlg with 24.
			ScenarioContents.ActionContents item6 = default(ScenarioContents.ActionContents);
			item6.Initialize();
			item6.canPlayByState = 1UL << 30;
			item6.canPlayByActionFlg = 2UL;
			item6.canNotPlayByActionFlg = ~(1UL << 1);
			item6.changedActionFlg = 1UL << 2;
			item6.reduceActionFlg = 0UL;
			item6.forceForward = false;
			item6.name = Data.sp.m_rs.GetScenarioShaminText(0, 19, -1);
			item6.needSelect = 0;
			item6.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 16384) == 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			};
			item6.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 20, 0), '|');
				Data.sp.SetNormalSerifu(0, (int)ad.targetP, 1, text, true, false, true, true);
				text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 21, 4), '|');
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, text, true, false, false, true);
				// The BGM fade here takes 3 seconds, instead of 1.5 in the other closings.
				Data.sp.FadeBgmInScript(-1f, 0f, 3f, true, -1);
				text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 22, 6), '|');
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, text, true, true, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.8f, 0, true, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitSec(0.2f, true);
				Data.sp.PlaySeInScript("se_fuku_02", 1f);
				Data.sp.WaitSec(0.2f, true);
				Data.sp.PlayBgmInScript("bgm04", 0f, 1f, -1, true);
				text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 23, 4), '|');
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, text, true, true, true, false);
				Data.sp.FadeBgmInScript(0.4f, 1f, 0.8f, false, -1);
				Data.sp.PlaySeInScript("se_fuku_02", 1f);
				Data.sp.WaitSec(0.2f, true);
				text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 24, 4), '|');
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, text, true, true, true, false);
				Data.sp.FadeBgmInScript(0.4f, 1f, 0.8f, false, -1);
				Data.sp.PlaySeInScript("se_fuku_02", 1f);
				Data.sp.WaitSec(0.2f, true);
				text = util.Util.Split(Data.sp.m_rs.GetScenarioShaminText(0, 25, 4), '|');
				Data.sp.SetNormalSerifu((int)ad.targetP, 0, 1, text, true, true, true, false);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 3.5f, true, -1);
				Data.sp.RemoveScreenInScript(50U);
				Data.sp.WaitSec(0.5f, true);
				// Sets bit 18 on chara[0], not on targetP, when the queue reaches it.
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
				{
					GameData.character character6 = Data.gd.chara[0];
					character6.allFlg = (Data.gd.chara[0].allFlg | 1UL << 18);
					Data.gd.chara[0] = character6;
					return true;
				}, (float e) => true, false));
				Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioShaminText(0, 26, -1), 45002U, 1, true);
				Data.gd.baseData.gainExp += 50U;
				Data.sp.WaitFade(new List<uint>
				{
					40002U
				}, true, true);
				Data.sp.PlaySeInScript("se_square", 1f);
				Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioShaminText(0, 27, -1), 3, false);
				// Holds the queue on the dialog: the first delegate does nothing, and the second
				// reports done only once GetSelect(0) returns a non-negative value.
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
				{
					return true;
				}, delegate(float e)
				{
					int select = Data.sp.GetSelect(0);
					return select >= 0;
				}, false));
				Data.sp.WaitSec(0.2f, true);
				// Applies the same deferred bit 3 update and CalGnos as the other closings, after
				// the dialog is answered.
				if ((Data.gd.chara[(int)ad.targetP].allFlg & 1UL << 3) <= 0UL)
				{
					int _target = (int)ad.targetP;
					Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
					{
						GameData.character character6 = Data.gd.chara[_target];
						character6.allFlg = (character6.allFlg | 1UL << 3);
						Data.gd.chara[_target] = character6;
						Data.gd.CalGnos(_target);
						return true;
					}, (float e) => true, false));
					Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioShaminText(0, 28, -1), 45002U, 0, true);
					Data.sp.WaitSec(0.2f, true);
				}
				Data.gd.forwardNext = true;
			};
			item6.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeFriend((int)ad.targetP, 0, 1f, false);
				Data.gd.ChangeLove((int)ad.targetP, 0, 0.1f);
				// Clears bit 14 as the other closings do, keeping bit 15.
				sd.flg &= 49151;
				// 24 is bits 3 and 4, and bit 3 is the bit set in shouldCloseBySceOnFlg.
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 24U);
			};
			item6.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
			};
			this.actions.Add(item6);
		}
	}
}
