/*
 * Defines one scenario for the two people found through personFromId[4] and personFromId[10].
 * CanOpen admits it on day 1 when one of them has role y_Jinro, the other and person 0 have role
 * values of 5 or less, and neither is y_Lover. Open marks shared flags and lowers friendship and
 * trust between the pair. SetParam builds an ordered list of ActionContents: SelectUser picks
 * people and a power, DoIt queues visuals and lines on Data.sp, DoAfter applies memory events and
 * relationship changes, and FinAtHere moves the game state. Progress lives in sd.flg,
 * baseData.sce_ind_flg[id] and sce_flg bit 16384, which ShouldClose, Close and later actions read
 * back.
 */
using System;
using System.Collections.Generic;
using coreSystem;
using setting;
using UnityEngine;
using util;

namespace gnosia
{
	/// <summary>
	/// The class holds no fields of its own; id, priority, the flag masks and actions are inherited
	/// and filled by SetParam, and every behaviour comes from overriding ScenarioContents hooks.
	/// </summary>
	public class Jonas2Scenario : ScenarioContents
	{
		/// <summary>
		/// base.CanOpen runs first so the masks set in SetParam are applied before the specific
		/// checks. Because &amp;&amp; short-circuits, the personFromId &gt;= 0 tests stop the later
		/// chara lookups from indexing with -1.
		/// </summary>
		public override bool CanOpen(ref GameData gd)
		{
			// Example: if personFromId[4] has y_Jinro and personFromId[10] a role of value 3, the
			// first alternative fails and the second passes. Person 10 must also have allFlg bit
			// 4, plus either bit 2 or baseData.loop of 35 or more, so loop 34 with bit 2 clear
			// still fails.
			if (base.CanOpen(ref gd) && gd.baseData.day == 1 && (int)gd.chara[0].i_yaku <= 5 && gd.personFromId[4] >= 0 && gd.personFromId[10] >= 0 && gd.chara[gd.personFromId[4]].i_yaku != Setting.Yakuwari.y_Lover && gd.chara[gd.personFromId[10]].i_yaku != Setting.Yakuwari.y_Lover && (((int)gd.chara[gd.personFromId[4]].i_yaku <= 5 && gd.chara[gd.personFromId[10]].i_yaku == Setting.Yakuwari.y_Jinro) || ((int)gd.chara[gd.personFromId[10]].i_yaku <= 5 && gd.chara[gd.personFromId[4]].i_yaku == Setting.Yakuwari.y_Jinro)) && (gd.chara[gd.personFromId[10]].allFlg & 4UL) > 0UL && ((gd.chara[gd.personFromId[10]].allFlg & 2UL) > 0UL || gd.baseData.loop >= 35))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// base.ShouldClose is consulted first; any true from it ends the scenario before the
		/// checks below run.
		/// </summary>
		public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
		{
			if (base.ShouldClose(ref gd, ref sd))
			{
				return true;
			}
			// Closes only when both mainP and targetP have their bits clear in peopleFlg[0]; one
			// of them alone keeps it open.
			if ((gd.peopleFlg[0] >> (int)sd.mainP & 1L) == 0L && (gd.peopleFlg[0] >> (int)sd.targetP & 1L) == 0L)
			{
				return true;
			}
			// In states 32 and 33 the scenario closes unless CheckEnd returns 2 and one of the two
			// ending conditions still holds. These are the same tests the priority 9500 action
			// uses, without its phase, actionsDid and sce_flg checks.
			if (gd.baseData.state == 32 || gd.baseData.state == 33)
			{
				if (Jinro.CheckEnd() == 2)
				{
					// mainP path: person 0 and mainP set in peopleFlg[0] and mainP's role value at
					// most 5. sce_ind_flg bit 4096 comes from the mainP ending's DoAfter; bit 1024
					// comes from the last action of the place-25 branch.
					if ((Data.gd.peopleFlg[0] & 1) > 0 && (Data.gd.peopleFlg[0] & 1 << (int)sd.mainP) > 0 && (int)Data.gd.chara[(int)sd.mainP].i_yaku <= 5)
					{
						if ((Data.gd.baseData.sce_ind_flg[sd.id] & 4096UL) == 0UL && (Data.gd.baseData.sce_ind_flg[sd.id] & 1024UL) > 0UL)
						{
							return false;
						}
					}
					else if ((Data.gd.peopleFlg[0] & 1) > 0 && (Data.gd.peopleFlg[0] & 1 << (int)sd.targetP) > 0 && (int)Data.gd.chara[(int)sd.targetP].i_yaku <= 5 && Data.gd.GetFriend((int)sd.targetP, 0) >= 0.5f && (Data.gd.baseData.sce_ind_flg[sd.id] & 2048UL) == 0UL && (Data.gd.baseData.sce_ind_flg[sd.id] & 512UL) > 0UL)
					{
						// targetP path: needs GetFriend(targetP, 0) of at least 0.5, bit 2048
						// clear (set by either targetP ending) and bit 512 set (set when the
						// place-19 branch finishes). It is tried only when the mainP test fails. A
						// mainP match whose inner flags fail falls through to return true.
						return false;
					}
				}
				// Every other outcome in states 32 and 33 closes the scenario.
				return true;
			}
			// Outside those two states nothing here closes it.
			return false;
		}

		/// <summary>
		/// Open only acts when base.Open succeeds and reports that result.
		/// </summary>
		public override bool Open(ref GameData gd)
		{
			if (base.Open(ref gd))
			{
				// Bit 256 is set by the DoAfter of the last day-1 scene action. Until then Open
				// sets sce_flg bits 16 and 16384, whose sum 16400 is the canNotOpenBySceFlg mask,
				// and scenarioFlg bit 1 on both people.
				if ((Data.gd.baseData.sce_ind_flg[this.id] & 256UL) == 0UL)
				{
					gd.baseData.sce_flg |= 16UL;
					gd.baseData.sce_flg |= 16384UL;
					// Each character entry is read, changed and stored back, so the change reaches
					// the array even when the element is a value type; the same pattern recurs
					// below.
					GameData.character chara = gd.chara[gd.personFromId[10]];
					chara.scenarioFlg |= 1;
					gd.chara[gd.personFromId[10]] = chara;
					chara = gd.chara[gd.personFromId[4]];
					chara.scenarioFlg |= 1;
					gd.chara[gd.personFromId[4]] = chara;
				}
				// These relationship changes run on every successful Open, even after bit 256 is
				// set. Both directions lose 1 friendship and 0.3 inside trust, through Data.gd
				// rather than the gd parameter.
				Data.gd.ChangeFriend(gd.personFromId[10], gd.personFromId[4], -1f, false);
				Data.gd.ChangeFriend(gd.personFromId[4], gd.personFromId[10], -1f, false);
				Data.gd.ChangeInsideTrust(gd.personFromId[10], gd.personFromId[4], -0.3f);
				Data.gd.ChangeInsideTrust(gd.personFromId[4], gd.personFromId[10], -0.3f);
				return true;
			}
			return false;
		}

		public override void Close(ref GameData gd, ref GameData.scenarioData sd)
		{
			// 28672 is 4096 | 8192 | 16384, the sd.flg bits set when the day-1 scenes, the
			// place-19 branch or the place-25 branch finish. XOR flips sce_flg bit 16384, so it
			// clears a bit set earlier and sets it if it was clear.
			if ((sd.flg & 28672) > 0)
			{
				gd.baseData.sce_flg ^= 16384UL;
			}
			// 6144 is 2048 | 4096, the bits written by the targetP and mainP endings. Only when
			// both are set is scenario-on flag 24 applied.
			if ((gd.baseData.sce_ind_flg[sd.id] & 6144) == 6144)
			{
				ScenarioContents.ChangeSceOnFlg(ref gd, ref sd, 24);
			}
			// base.Close runs last, after the adjustments that read sd and sce_ind_flg.
			base.Close(ref gd, ref sd);
		}

		public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
		{
		}

		public override void CalcBiasAllGame(ref GameData gd)
		{
		}

		/// <summary>
		/// While sd.flg bit 1 is set, writes fixed values for the pair in both index orders:
		/// b_love_max -0.25 and b_trust_max 0.4.
		/// </summary>
		public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
		{
			if ((sd.flg & 1) > 0)
			{
				gd.b_love_max[(int)sd.targetP][(int)sd.mainP] = -0.25f;
				gd.b_trust_max[(int)sd.targetP][(int)sd.mainP] = 0.4f;
				gd.b_love_max[(int)sd.mainP][(int)sd.targetP] = -0.25f;
				gd.b_trust_max[(int)sd.mainP][(int)sd.targetP] = 0.4f;
			}
		}

		/// <summary>
		/// Returns the constant 1 whatever people are passed.
		/// </summary>
		public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
		{
			return 1f;
		}

		/// <summary>
		/// Returns the constant 1 for any scenario data.
		/// </summary>
		public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
		{
			return 1f;
		}

		/// <summary>
		/// Sets this scenario's masks, then appends actions in order. State masks line up with
		/// SetState values as 1 &lt;&lt; state: SetState(5) precedes actions with mask 32, and
		/// SetState(26) precedes actions with mask 67108864.
		/// </summary>
		public override void SetParam(int sid)
		{
			this.absolute = true;
			this.id = sid;
			this.priority = -5000;
			this.reduceHarapeko = 0.1f;
			this.eatMain = 0.4f;
			this.eatTgt = 0.4f;
			// allFlg mask 1048576 is bit 20. canOpenByState 16 is 1 << 4, the state of the first
			// action's mask.
			this.canOpenByAllFlg = 1048576UL;
			this.canOpenBySceFlg = 0UL;
			this.canOpenByIndFlg = 0UL;
			this.canOpenByState = 16UL;
			this.canNotOpenByAllFlg = 0UL;
			// 16400 is 16 | 16384, the two sce_flg bits Open sets; canNotOpenByIndFlg 2 is a
			// single sce_ind_flg bit.
			this.canNotOpenBySceFlg = 16400UL;
			this.canNotOpenByIndFlg = 2UL;
			this.shouldCloseByAllFlg = 0UL;
			this.shouldCloseBySceFlg = 0UL;
			this.shouldCloseByIndFlg = 0UL;
			// 18446744039349813248 is 2^64 - 2^35, every bit from 35 upward. Each ending's
			// FinAtHere calls SetState(35), which falls in this range.
			this.shouldCloseByState = 18446744039349813248UL;
			this.shouldCloseBySceOnFlg = 8UL;
			this.openSceOnFlg = 1U;
			this.selMainFlg = 1024U;
			this.selTgtFlg = 16U;
			this.peopleMainFlg = new List<int>
			{
				0
			};
			this.peopleTgtFlg = new List<int>
			{
				0
			};
			// ActionContents is a struct, since default followed by Initialize would fail on a
			// null reference otherwise. Add stores a copy, and resetting item before each action
			// keeps fields like priority and nissi from carrying over.
			ScenarioContents.ActionContents item = default(ScenarioContents.ActionContents);
			item.Initialize();
			// Plays in state 4 on action flag 2 and changes it to 4. canNotPlayByActionFlg
			// 18446744073709551613 is ~2, every bit except that one.
			item.canPlayByState = 16UL;
			item.canPlayByActionFlg = 2UL;
			item.canNotPlayByActionFlg = 18446744073709551613UL;
			item.changedActionFlg = 4UL;
			item.reduceActionFlg = 1UL;
			item.forceForward = true;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 0, -1);
			item.needSelect = -1;
			item.priority = 1000;
			// Power 1 is given only on day 1 and only while sce_ind_flg bit 256 is clear. After
			// the day-1 scenes finish, power stays at its default.
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 256UL) > 0UL)
				{
					return;
				}
				if (Data.gd.baseData.day == 1)
				{
					ad.power = 1f;
				}
			};
			// DoIt only sets forwardNext; the transition is queued in FinAtHere, after
			// SetState(5).
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			// Moves to state 5, which the next three actions' mask 32 accepts. Each LoadTexture is
			// followed by WaitLoad before the texture is used.
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState(5, ref sd);
				Data.sp.LoadTexture("base_bg");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("loop");
				Data.sp.WaitLoad();
				// Queued scripts run in queue order. The first delegate performs the screen setup;
				// the second returns true at once, so nothing waits on it.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetColorScreen(byte.MaxValue, 50000U, -1);
					Data.sp.SetScreen(Setting.Screen.s_Loop, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_LeviCaution, 50002U, true, false, -1);
					return true;
				}, (float e) => true, true));
				// Fades screen 50000 using screen id 50001; the WaitFade on 50001 at the end holds
				// the queue until it completes.
				Data.sp.SetFadeScreen(new List<uint>
				{
					50000U
				}, 50001U, 0.1f, 7, true, true, true);
				// ivep10_00_0 stays loaded across the state change; the next action's DoIt unloads
				// it.
				Data.sp.LoadTexture("ivep10_00_0");
				Data.sp.WaitSec(1.6f, true);
				Data.sp.WaitLoad();
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 50001U, 0.2f, 7, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep10_00_0", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
					return true;
				}, (float e) => true, false));
				// base_bg and loop are released only after the scripts that show them have been
				// queued.
				Data.sp.UnloadTexture("base_bg");
				Data.sp.UnloadTexture("loop");
				Data.sp.WaitFade(new List<uint>
				{
					50001U
				}, true, true);
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			// Plays in state 5 when action flag 1 is set and changes it to 2, which the next two
			// actions require.
			item.canPlayByState = 32UL;
			item.canPlayByActionFlg = 1UL;
			item.canNotPlayByActionFlg = 18446744073709551614UL;
			item.changedActionFlg = 2UL;
			item.reduceActionFlg = 1UL;
			item.forceForward = true;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 1, -1);
			item.needSelect = -1;
			// Does nothing unless sd.flg bit 32 is set, day is 1 or less and phase is 0. Then the
			// scenario's pair becomes the action's pair.
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.mainP = sd.mainP;
				ad.targetP = sd.targetP;
				ad.power = 1f;
			};
			// Scenario-on flag 2 is applied at once, before any script for the scene is queued.
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 2);
				Data.sp.WaitSec(0.5f, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					// Screen 50002 is the s_LeviCaution screen from the previous FinAtHere. It is
					// told to finish over 3 s, then removed after the 3.4 s wait.
					Data.sp.m_sb[50002U].NotifyFinish(3f, 0, true);
					return true;
				}, (float e) => true, false));
				// All five ivep10_00_1_* overlays are loaded now, each followed by WaitLoad, so
				// the later SetTexture calls at slots 10, 20 and 30 find them ready.
				Data.sp.LoadTexture("ivep10_00_1");
				Data.sp.WaitSec(3.4f, true);
				Data.sp.WaitLoad();
				Data.sp.RemoveScreenInScript(50002U);
				Data.sp.LoadTexture("ivep10_00_1_1");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("ivep10_00_1_2");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("ivep10_00_1_3");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("ivep10_00_1_4");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("ivep10_00_1_5");
				Data.sp.WaitLoad();
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 30U, 0.4f, 0, false, true, true);
				// ivep10_00_0 is released while layer 0 is fading out, before ivep10_00_1 replaces
				// it.
				Data.sp.UnloadTexture("ivep10_00_0");
				Data.sp.LoadTexture("ivep10_00_2");
				Data.sp.WaitLoad();
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep10_00_1", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.SetColorScreen(byte.MaxValue, 30U, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.4f, 0, true, true, true);
				Data.sp.PlayBgmInScript("bgm09", 0f, 1f, -1, true);
				// Each text entry is split on '|' into the lines SetNormalSerifu shows; the
				// pattern repeats for every line below.
				List<string> mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 2, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, mes, true, true, true, false);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 30U, 0.4f, 4, false, true, true);
				// The scene alternates two backgrounds under fades to screen 30: ivep10_00_2 with
				// targetP drawn on layer 20, and ivep10_00_1 with an overlay at slot 10. WaitFade
				// holds the script until each fade ends.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep10_00_2", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.ShowChara(ad.targetP, 0, 1, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					20U
				}, new Vector4(180f, 110f, 480f, 270f), 0f, 1f, true, null, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 3, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, mes, true, true, true, false);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.4f, 2, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep10_00_1", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					// Every overlay uses the offset (504.75, 123.75), so successive images occupy
					// the same position.
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 10U, "ivep10_00_1_1", new Vector2?(new Vector2(504.75f, 123.75f)), null);
					Data.sp.m_sb[0U].m_spriteMap[10U].SetVisible(true);
					return true;
				}, (float e) => true, false));
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 4, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, mes, true, true, true, false);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 30U, 0.4f, 4, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep10_00_2", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.ShowChara(ad.targetP, 2, 1, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					20U
				}, new Vector4(180f, 110f, 480f, 270f), 0f, 1f, true, null, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 5, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, mes, true, true, true, false);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.4f, 2, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep10_00_1", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					// Slot 10 shows ivep10_00_1_2, while slots 20 and 30 receive textures without
					// being made visible. The next two actions toggle those slots with SetVisible.
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 10U, "ivep10_00_1_2", new Vector2?(new Vector2(504.75f, 123.75f)), null);
					Data.sp.m_sb[0U].m_spriteMap[10U].SetVisible(true);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 20U, "ivep10_00_1_3", new Vector2?(new Vector2(504.75f, 123.75f)), null);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 30U, "ivep10_00_1_4", new Vector2?(new Vector2(504.75f, 123.75f)), null);
					return true;
				}, (float e) => true, false));
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 6, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, mes, false, true, true, false);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(41, 0, 0, false);
				Data.gd.RegMemEvent(41, 1, 0, false);
				Data.gd.RegMemEvent(41, 1, 1, true);
				Data.gd.RegMemEvent(41, 1, 2, true);
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			// A user choice: needSelect 0, canPlayUser 1 and power 0. It plays on action flag 2,
			// changes it to 4 and has reduceActionFlg 0, unlike the action before it.
			item.canPlayByState = 32UL;
			item.canPlayByActionFlg = 2UL;
			item.canNotPlayByActionFlg = 18446744073709551613UL;
			item.changedActionFlg = 4UL;
			item.reduceActionFlg = 0UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 7, -1);
			item.needSelect = 0;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				// targetP is set to sd.mainP, and DoIt has person 0 address that person.
				ad.targetP = sd.mainP;
				ad.power = 0f;
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.2f, true);
				List<string> mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 8, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, mes, true, true, true, false);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 30U, 0.4f, 0, false, false, true);
				// Hides slot 10 and shows slot 20, whose texture was set but left hidden by the
				// previous action's last script.
				Data.sp.SetVisible(0U, 10, false);
				Data.sp.SetVisible(0U, 20, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 9, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mes, false, true, true, false);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Raises friendship by 0.2 and love by 0.05 for the pair (targetP, 0).
				Data.gd.RegMemEvent(41, 1, 3, true);
				Data.gd.ChangeFriend(ad.targetP, 0, 0.2f, false);
				Data.gd.ChangeLove(ad.targetP, 0, 0.05f);
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			// Also plays on flag 2, but canNotPlayByActionFlg 18446744073709551609 is ~6, leaving
			// values 2 and 4 out of the mask where the choice above uses ~2. It sets 8.
			item.canPlayByState = 32UL;
			item.canPlayByActionFlg = 2UL;
			item.canNotPlayByActionFlg = 18446744073709551609UL;
			item.changedActionFlg = 8UL;
			item.reduceActionFlg = 0UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 10, -1);
			item.needSelect = -1;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.day > 1)
				{
					return;
				}
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				ad.mainP = sd.mainP;
				ad.targetP = sd.targetP;
				ad.power = 1f;
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 30U, 0.4f, 0, false, false, true);
				Data.sp.SetVisible(0U, 10, false);
				Data.sp.SetVisible(0U, 20, false);
				Data.sp.SetVisible(0U, 30, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				// Only the first split line has {0} replaced, with the name in Data.Chara indexed
				// by chara[0].id.
				List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 11, 0), new char[]
				{
					'|'
				});
				string text = list[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				list[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, true, false);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 30U, 0.4f, 4, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep10_00_2", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.ShowChara(ad.targetP, 0, 1, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					20U
				}, new Vector4(180f, 110f, 480f, 270f), 0f, 1f, true, null, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 12, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, list, true, true, true, false);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.4f, 2, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep10_00_1", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 10U, "ivep10_00_1_1", new Vector2?(new Vector2(504.75f, 123.75f)), null);
					Data.sp.m_sb[0U].m_spriteMap[10U].SetVisible(true);
					return true;
				}, (float e) => true, false));
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 13, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, true, false);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U
				}, 30U, 0.4f, 4, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep10_00_2", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.ShowChara(ad.targetP, 0, 1, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					20U
				}, new Vector4(180f, 110f, 480f, 270f), 0f, 1f, true, null, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 14, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, list, true, true, true, false);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.4f, 2, false, true, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep10_00_1", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 10U, "ivep10_00_1_5", new Vector2?(new Vector2(504.75f, 123.75f)), null);
					Data.sp.m_sb[0U].m_spriteMap[10U].SetVisible(true);
					return true;
				}, (float e) => true, false));
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				list = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 15, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list, true, true, true, false);
				// The bgm fades and screens 0 and 50 fade into 30 over 1.4 s. All ivep10_00_1*
				// textures and ivep10_00_2 are released before place 5 is loaded for the return
				// scene.
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					50U
				}, 30U, 1.4f, 0, false, true, true);
				Data.sp.UnloadTexture("ivep10_00_1");
				Data.sp.UnloadTexture("ivep10_00_1_1");
				Data.sp.UnloadTexture("ivep10_00_1_2");
				Data.sp.UnloadTexture("ivep10_00_1_3");
				Data.sp.UnloadTexture("ivep10_00_1_4");
				Data.sp.UnloadTexture("ivep10_00_1_5");
				Data.sp.UnloadTexture("ivep10_00_2");
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.PlayBgmInScript("bgm01", 1.2f, 1f, -1, true);
				Data.sp.LoadPlace(5, true);
				Data.sp.WaitLoad();
				Data.sp.WaitSec(1.2f, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
					Data.sp.SetColorScreen(byte.MaxValue, 50001U, -1);
					return true;
				}, (float e) => true, true));
				// The color screen 50001 set in the queued script fades into 50002 over 0.75 s to
				// reveal the place.
				Data.sp.SetFadeScreen(new List<uint>
				{
					50001U
				}, 50002U, 0.75f, 0, true, true, true);
				Data.gd.forwardNext = true;
			};
			// sd.flg 4096 and sce_ind_flg 256 mark the day-1 scenes as done. Open stops setting
			// sce_flg bits, the first action stops giving power, and the place-19 branch is exempt
			// from its sce_flg 16384 check.
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(41, 1, 4, true);
				Data.gd.RegMemEvent(41, 1, 5, true);
				sd.flg |= 4096;
				Data.gd.baseData.sce_ind_flg[sd.id] |= 256;
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// State 8 follows the day-1 scenes.
				Data.gd.SetState(8, ref sd);
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			// Plays in state 28 (268435456 is 1 << 28) at priority 10, with flag 1 and no changed
			// action flag.
			item.canPlayByState = 268435456UL;
			item.canPlayByActionFlg = 1UL;
			item.canNotPlayByActionFlg = 18446744073709551614UL;
			item.changedActionFlg = 0UL;
			item.reduceActionFlg = 1UL;
			item.forceForward = true;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 16, -1);
			item.needSelect = -1;
			item.priority = 10;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Skips when the branch has begun in this instance (32768), finished in it (8192),
				// or finished in any earlier one (sce_ind_flg 512).
				if ((sd.flg & 32768) > 0)
				{
					return;
				}
				if ((sd.flg & 8192) > 0)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 512UL) > 0UL)
				{
					return;
				}
				// While sce_flg 16384 is set, the action stays idle unless sd.flg already has 4096
				// or 16384.
				if ((sd.flg & 4096) == 0 && (sd.flg & 16384) == 0 && (Data.gd.baseData.sce_flg & 16384UL) > 0UL)
				{
					return;
				}
				// Requires both people in peopleFlg[0], targetP with no place yet (255), place 19
				// free (placeUsed 255) and targetP's p_rate[0] above zero.
				if ((Data.gd.peopleFlg[0] >> (int)sd.mainP & 1L) > 0L && (Data.gd.peopleFlg[0] >> (int)sd.targetP & 1L) > 0L)
				{
					if (Data.gd.chara[(int)sd.targetP].place < 255)
					{
						return;
					}
					if (Data.gd.placeUsed[19] < 255)
					{
						return;
					}
					if (Data.gd.chara[(int)sd.targetP].p_rate[0] <= 0f)
					{
						return;
					}
					ad.mainP = sd.targetP;
					// power = (friendship + 1.01) * 100: friendship 0.5 gives 151, and -1 gives
					// about 1. Higher friendship ranks it higher, and it stays positive above
					// -1.01.
					ad.power = (Data.gd.GetFriend((int)ad.mainP, 0) + 1.01f) * 100f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Marks the branch as taken and clears 1024. Later actions use 1024 clear for the
				// place-19 branch and 1024 set for the place-25 branch.
				sd.flg |= 32768;
				sd.flg = (ushort)(sd.flg & ~1024);
				// Adds mainP to peopleFlg[5] and stores place 19 on the character. placeUsed[19]
				// then records mainP with bit 7 set (| 128). The place is written before placeUsed
				// is indexed through it.
				Data.gd.peopleFlg[5] = (ushort)(Data.gd.peopleFlg[5] | 1 << (int)ad.mainP);
				GameData.character chara = Data.gd.chara[(int)ad.mainP];
				chara.place = 19;
				Data.gd.chara[(int)ad.mainP] = chara;
				Data.gd.placeUsed[(int)Data.gd.chara[(int)ad.mainP].place] = (byte)(ad.mainP | 128);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			// Follow-up in state 30 (1 << 30): needs the branch taken with 1024 clear and targetP
			// at baseData.place. The roles swap, so targetP becomes the action's mainP.
			item.canPlayByState = 1073741824UL;
			item.canPlayByActionFlg = 1UL;
			item.canNotPlayByActionFlg = 18446744073709551614UL;
			item.changedActionFlg = 2UL;
			item.reduceActionFlg = 1UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 17, -1);
			item.needSelect = -1;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 1024) > 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.targetP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.targetP;
					ad.targetP = sd.mainP;
					ad.power = 100f;
					return;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				GameData.character chara = Data.gd.chara[(int)ad.mainP];
				chara.scenarioFlg |= 1;
				Data.gd.chara[(int)ad.mainP] = chara;
				chara = Data.gd.chara[(int)ad.targetP];
				chara.scenarioFlg |= 1;
				Data.gd.chara[(int)ad.targetP] = chara;
				// sce_flg 16384 and scenario-on flag 2 are applied only when that bit is clear, so
				// flag 2 is not reapplied while it stays set.
				if ((Data.gd.baseData.sce_flg & 16384UL) == 0UL)
				{
					ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 2);
					Data.gd.baseData.sce_flg |= 16384UL;
				}
				Data.sp.LoadTexture("p04a");
				Data.sp.WaitSec(0.45f, true);
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.ChangeCharaTexture(4U, "p04a", 10U, 20U, true);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.ShowChara(ad.mainP, 7, 1, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0U,
					20U
				}, new Vector4(180f, 60f, 600f, 337.5f), 0f, 1f, true, null, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					50001U,
					50002U
				}, 50003U, 0.3f, 0, true, true, true);
				Data.sp.WaitSec(0.4f, true);
				List<string> mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 18, 7), new char[]
				{
					'|'
				});
				string text = mes[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				mes[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, mes, false, true, true, true);
				Data.sp.WaitSec(0.4f, true);
				Data.sp.PlayBgmInScript("bgm21", 1.4f, 0.85f, -1, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 19, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, mes, true, true, false, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 20, 6), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, mes, true, true, false, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 21, 7), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, mes, true, true, false, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 22, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, mes, true, true, false, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 23, 3), new char[]
				{
					'|'
				});
				text = mes[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				mes[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, mes, true, true, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 3.5f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U,
					50U
				}, 40002U, 1f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.UnloadTexture("p04a");
				Data.sp.WaitSec(0.7f, true);
				// ad is a ref parameter, which a lambda cannot capture, so mainP is copied into a
				// local for the queued script.
				int mainP = ad.mainP;
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					// Runs after the fade-out: sets allFlg bit 8 on that person and calls CalGnos.
					GameData.character target = Data.gd.chara[mainP];
					target.allFlg = Data.gd.chara[mainP].allFlg | 8UL;
					Data.gd.chara[mainP] = target;
					Data.gd.CalGnos(mainP);
					return true;
				}, (float e) => true, false));
				Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioJonasText(1, 24, -1), 45002U, 0, true);
				// gainExp changes when DoIt runs, not when the queued scene reaches this point.
				Data.gd.baseData.gainExp += 50U;
				Data.sp.WaitFade(new List<uint>
				{
					40002U
				}, true, true);
				Data.sp.WaitSec(0.4f, true);
				Data.gd.forwardNext = true;
			};
			// Raises friendship by 1 and inside trust by 0.3 for (mainP, 0). It then sets sd.flg
			// 8192 and sce_ind_flg 512, which the targetP side of ShouldClose and the ending
			// trigger require.
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(5, 2, 3, true);
				Data.gd.RegMemEvent(5, 2, 5, true);
				Data.gd.RegMemEvent(5, 2, 6, true);
				Data.gd.RegMemEvent(5, 2, 7, true);
				Data.gd.ChangeFriend(ad.mainP, 0, 1f, false);
				Data.gd.ChangeInsideTrust(ad.mainP, 0, 0.3f);
				sd.flg |= 8192;
				Data.gd.baseData.sce_ind_flg[sd.id] |= 512;
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				// State 21 is set with forwardNext already true.
				Data.gd.SetState(21);
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			// Mirror of the place-19 action for sd.mainP at place 25. It checks 16384 instead of
			// 8192 and sce_ind_flg 1024 instead of 512.
			item.canPlayByState = 268435456UL;
			item.canPlayByActionFlg = 1UL;
			item.canNotPlayByActionFlg = 18446744073709551614UL;
			item.changedActionFlg = 0UL;
			item.reduceActionFlg = 1UL;
			item.forceForward = true;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 25, -1);
			item.needSelect = -1;
			item.priority = 10;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) > 0)
				{
					return;
				}
				if ((sd.flg & 16384) > 0)
				{
					return;
				}
				if ((Data.gd.baseData.sce_ind_flg[sd.id] & 1024UL) > 0UL)
				{
					return;
				}
				// 12288 is 4096 | 8192. Either bit exempts the action from the sce_flg 16384
				// check, so it can follow the day-1 scenes or the place-19 branch.
				if ((sd.flg & 12288) == 0 && (Data.gd.baseData.sce_flg & 16384UL) > 0UL)
				{
					return;
				}
				if ((Data.gd.peopleFlg[0] >> (int)sd.mainP & 1L) > 0L && (Data.gd.peopleFlg[0] >> (int)sd.targetP & 1L) > 0L)
				{
					if (Data.gd.chara[(int)sd.mainP].place < 255)
					{
						return;
					}
					if (Data.gd.placeUsed[25] < 255)
					{
						return;
					}
					if (Data.gd.chara[(int)sd.mainP].p_rate[0] <= 0f)
					{
						return;
					}
					ad.mainP = sd.mainP;
					// Same power formula as the place-19 branch, using sd.mainP's friendship.
					ad.power = (Data.gd.GetFriend((int)ad.mainP, 0) + 1.01f) * 100f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				sd.flg |= 32768;
				// Unlike the place-19 branch, this sets 1024, which every later action of this
				// branch requires.
				sd.flg |= 1024;
				Data.gd.peopleFlg[5] = (ushort)(Data.gd.peopleFlg[5] | 1 << (int)sd.mainP);
				GameData.character chara = Data.gd.chara[(int)sd.mainP];
				chara.place = 25;
				Data.gd.chara[(int)sd.mainP] = chara;
				Data.gd.placeUsed[(int)Data.gd.chara[(int)sd.mainP].place] = (byte)(sd.mainP | 128);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824UL;
			item.canPlayByActionFlg = 1UL;
			item.canNotPlayByActionFlg = 18446744073709551614UL;
			// Sets action flag 16, which the next five actions require.
			item.changedActionFlg = 16UL;
			item.reduceActionFlg = 1UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 26, -1);
			item.needSelect = -1;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 1024) == 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.targetP = sd.targetP;
					ad.power = 100f;
					return;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				GameData.character chara = Data.gd.chara[(int)ad.mainP];
				chara.scenarioFlg |= 1;
				Data.gd.chara[(int)ad.mainP] = chara;
				chara = Data.gd.chara[(int)ad.targetP];
				chara.scenarioFlg |= 1;
				Data.gd.chara[(int)ad.targetP] = chara;
				// Same guard as the place-19 scene, with the bit set before ChangeSceOnFlg.
				if ((Data.gd.baseData.sce_flg & 16384UL) == 0UL)
				{
					Data.gd.baseData.sce_flg |= 16384UL;
					ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 2);
				}
				Data.sp.WaitSec(0.45f, true);
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.SetClipAnim(new List<uint>
				{
					0U,
					20U
				}, new Vector4(0f, 60f, 720f, 405f), 0f, 1f, false, null, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					50001U,
					50002U
				}, 50003U, 0.3f, 0, true, true, true);
				Data.sp.WaitSec(0.8f, true);
				List<string> mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 27, 4), new char[]
				{
					'|'
				});
				string text = mes[0];
				mes[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, mes, false, true, true, true);
				Data.sp.ShowChara(ad.mainP, 4, 2, 20U, false);
				Data.sp.SetNormalClipAnim(2);
				Data.sp.PlayBgmInScript("bgm19", 2f, 0.4f, -1, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 28, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 2, mes, false, true, false, true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824UL;
			// The first of two user choices on flag 16, each setting 32. This one gives +0.4
			// friendship and +0.05 love to (targetP, 0).
			item.canPlayByActionFlg = 16UL;
			item.canNotPlayByActionFlg = 18446744073709551599UL;
			item.changedActionFlg = 32UL;
			item.reduceActionFlg = 1UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 29, -1);
			item.needSelect = 0;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 1024) == 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.counterP = sd.targetP;
					ad.power = 0f;
					return;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 30, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.targetP, 2, mes, true, false, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 31, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 2, mes, false, false, false, true);
				Data.sp.PlayBgmInScript("bgm09", 1f, 0.85f, -1, true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeFriend(ad.targetP, 0, 0.4f, false);
				Data.gd.ChangeLove(ad.targetP, 0, 0.05f);
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824UL;
			item.canPlayByActionFlg = 16UL;
			item.canNotPlayByActionFlg = 18446744073709551599UL;
			item.changedActionFlg = 32UL;
			item.reduceActionFlg = 1UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 32, -1);
			item.needSelect = 0;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 1024) == 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.counterP = sd.targetP;
					ad.power = 0f;
					return;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 33, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.targetP, 2, mes, true, false, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 34, 2), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 2, mes, true, false, false, true);
				Data.sp.WaitSec(0.2f, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 35, 6), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 2, mes, false, true, false, true);
				Data.sp.PlayBgmInScript("bgm09", 1f, 0.85f, -1, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 36, 0), new char[]
				{
					'|'
				});
				string text = mes[0];
				// {0} is filled from Data.Chara[0].name, indexed directly by 0 rather than through
				// chara[0].id.
				util.Util.Replace(ref text, "{0}", Data.Chara[0].name);
				mes[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 2, mes, false, true, false, true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// +0.1 friendship but -0.05 love for (targetP, 0).
				Data.gd.ChangeFriend(ad.targetP, 0, 0.1f, false);
				Data.gd.ChangeLove(ad.targetP, 0, -0.05f);
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824UL;
			item.canPlayByActionFlg = 16UL;
			// Plays on flag 16 with canNotPlayByActionFlg ~48, leaving 16 and 32 out of the mask,
			// and sets 64.
			item.canNotPlayByActionFlg = 18446744073709551567UL;
			item.changedActionFlg = 64UL;
			item.reduceActionFlg = 1UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 37, -1);
			item.needSelect = -1;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 1024) == 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.targetP = sd.targetP;
					ad.power = 1f;
					return;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> mes;
				// Bit 32 is the changedActionFlg of the two choices above. When set, the first
				// line, music start and wait are skipped and only the second line plays.
				if ((Data.gd.actionFlg & 32UL) == 0UL)
				{
					mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 38, 0), new char[]
					{
						'|'
					});
					Data.sp.SetNormalSerifu(ad.mainP, 0, 2, mes, false, true, false, true);
					Data.sp.PlayBgmInScript("bgm09", 1f, 0.85f, -1, true);
					Data.sp.WaitText(50U, "test", true);
					Data.sp.HideInterface(50U, true);
				}
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 39, 5), new char[]
				{
					'|'
				});
				string text = mes[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[0].name);
				mes[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 2, mes, false, false, false, true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824UL;
			// First of three user choices on flag 64, each setting 128. counterP is sd.targetP and
			// targetP is sd.mainP.
			item.canPlayByActionFlg = 64UL;
			item.canNotPlayByActionFlg = 18446744073709551503UL;
			item.changedActionFlg = 128UL;
			item.reduceActionFlg = 0UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 40, -1);
			item.needSelect = 0;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 1024) == 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.counterP = sd.targetP;
					ad.power = 0f;
					return;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 41, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.targetP, 2, mes, true, false, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 42, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 2, mes, false, false, false, true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Moves the two people in opposite directions: -0.2 friendship and -0.05 love for
				// targetP, +0.2 and +0.05 for counterP.
				Data.gd.ChangeFriend(ad.targetP, 0, -0.2f, false);
				Data.gd.ChangeLove(ad.targetP, 0, -0.05f);
				Data.gd.ChangeFriend(ad.counterP, 0, 0.2f, false);
				Data.gd.ChangeLove(ad.counterP, 0, 0.05f);
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824UL;
			item.canPlayByActionFlg = 64UL;
			item.canNotPlayByActionFlg = 18446744073709551503UL;
			item.changedActionFlg = 128UL;
			item.reduceActionFlg = 0UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 43, -1);
			item.needSelect = 0;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 1024) == 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.counterP = sd.targetP;
					ad.power = 0f;
					return;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 44, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.targetP, 2, mes, true, false, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 45, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 2, mes, false, false, false, true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Stronger split: -0.4 and -0.15 for targetP, +0.8 and +0.2 for counterP.
				Data.gd.ChangeFriend(ad.targetP, 0, -0.4f, false);
				Data.gd.ChangeLove(ad.targetP, 0, -0.15f);
				Data.gd.ChangeFriend(ad.counterP, 0, 0.8f, false);
				Data.gd.ChangeLove(ad.counterP, 0, 0.2f);
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824UL;
			item.canPlayByActionFlg = 64UL;
			item.canNotPlayByActionFlg = 18446744073709551503UL;
			item.changedActionFlg = 128UL;
			item.reduceActionFlg = 0UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 46, -1);
			item.needSelect = 0;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 1024) == 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.counterP = sd.targetP;
					ad.power = 0f;
					return;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 47, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.targetP, 2, mes, true, false, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 48, 1), new char[]
				{
					'|'
				});
				string text = mes[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[0].name);
				mes[0] = text;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 2, mes, false, false, false, true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Reverse split: +0.75 and +0.1 for targetP, -0.3 and -0.075 for counterP.
				Data.gd.ChangeFriend(ad.targetP, 0, 0.75f, false);
				Data.gd.ChangeLove(ad.targetP, 0, 0.1f);
				Data.gd.ChangeFriend(ad.counterP, 0, -0.3f, false);
				Data.gd.ChangeLove(ad.counterP, 0, -0.075f);
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 1073741824UL;
			item.canPlayByActionFlg = 64UL;
			// ~240 leaves 16, 32, 64 and 128 out of the mask; this action sets 256.
			item.canNotPlayByActionFlg = 18446744073709551375UL;
			item.changedActionFlg = 256UL;
			item.reduceActionFlg = 0UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 49, -1);
			item.needSelect = -1;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 1024) == 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.targetP = sd.targetP;
					ad.power = 1f;
					return;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> mes;
				// Bit 128 comes from the three choices; when set, the first line is skipped.
				if ((Data.gd.actionFlg & 128UL) == 0UL)
				{
					mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 50, 1), new char[]
					{
						'|'
					});
					Data.sp.SetNormalSerifu(ad.mainP, 0, 2, mes, true, true, false, true);
				}
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 51, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 2, mes, true, true, false, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 52, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 2, mes, true, true, false, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 53, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 2, mes, true, true, false, true);
				Data.sp.FadeBgmInScript(0f, 0.55f, 1f, false, -1);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35U, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitSec(0.4f, false);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 54, -1), new char[]
				{
					'|'
				});
				// Speaker -2 is used for every line shown while screen 35 (s_LeviMes) is up.
				Data.sp.SetNormalSerifu(-2, -1, -1, mes, true, false, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 55, 5), new char[]
				{
					'|'
				});
				string text = mes[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[0].name);
				mes[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 2, mes, false, false, false, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => true, delegate(float e)
				{
					if (Data.sp.m_sb[50U].m_textAreaMap["test"].nowLine >= 1)
					{
						return true;
					}
					return false;
				}, true));
				Data.sp.RemoveScreenInScript(35U);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.4f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20U, -1);
				Data.sp.ShowChara(ad.mainP, 0, 2, 20U, false);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.PlaySeInScript("se_ashioto_03", 0.85f);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.4f, 4, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				// Place 32 loads while the screen is dark, and WaitLoad runs before the screens
				// that show it are set.
				Data.sp.LoadPlace(32, false);
				Data.sp.WaitSec(1f, true);
				Data.sp.WaitLoad();
				Data.sp.StopAllSeInScript();
				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.WaitSec(0.8f, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetColorScreen(byte.MaxValue, 30U, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 0.4f, 0, true, true, true);
				Data.sp.WaitSec(0.6f, true);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35U, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitSec(0.4f, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 56, -1), new char[]
				{
					'|'
				});
				text = mes[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[0].name);
				mes[0] = text;
				Data.sp.SetNormalSerifu(-2, 0, -1, mes, true, true, true, true);
				Data.sp.PlayBgmInScript("bgm21", 2f, 0.6f, -1, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 57, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(-2, 0, -1, mes, true, true, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 58, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(-2, 0, -1, mes, true, true, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 59, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(-2, 0, -1, mes, true, true, true, true);
				Data.sp.WaitSec(0.4f, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 60, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(-2, 0, -1, mes, true, true, true, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.RemoveScreenInScript(35U);
				Data.sp.FadeBgmInScript(-1f, 0f, 3.5f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U,
					50U
				}, 40002U, 1f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitSec(0.7f, true);
				// Copied into a local for the same reason as in the place-19 scene.
				int mainP = ad.mainP;
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					// Sets allFlg bits 2 and 8 on mainP; bit 2 is one of the bits CanOpen tests on
					// personFromId[10].
					GameData.character target = Data.gd.chara[mainP];
					target.allFlg = target.allFlg | 2UL;
					target.allFlg = target.allFlg | 8UL;
					Data.gd.chara[mainP] = target;
					Data.gd.CalGnos(mainP);
					return true;
				}, (float e) => true, false));
				Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioJonasText(1, 61, -1), 45002U, 0, true);
				Data.gd.baseData.gainExp += 50U;
				Data.sp.WaitFade(new List<uint>
				{
					40002U
				}, true, true);
				Data.sp.WaitSec(0.4f, true);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// sd.flg 16384 and sce_ind_flg 1024 close this branch; 1024 is required by the
				// mainP side of ShouldClose and the ending trigger.
				sd.flg |= 16384;
				Data.gd.baseData.sce_ind_flg[sd.id] |= 1024;
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			// 12884901888 is bits 32 and 33, the two states in which ShouldClose runs its end
			// check. Priority is 9500.
			item.canPlayByState = 12884901888UL;
			item.canPlayByActionFlg = 1UL;
			item.canNotPlayByActionFlg = 18446744073709551614UL;
			item.changedActionFlg = 2UL;
			item.reduceActionFlg = 1UL;
			item.forceForward = true;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 62, -1);
			item.needSelect = -1;
			item.priority = 9500;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if (Data.gd.baseData.phase > 0)
				{
					return;
				}
				// 28672 covers 4096, 8192 and 16384. With none of them set, the action stays idle
				// while sce_flg 16384 is set.
				if ((sd.flg & 28672UL) == 0UL && (Data.gd.baseData.sce_flg & 16384UL) > 0UL)
				{
					return;
				}
				// Power is given only when CheckEnd returns 2 and actionsDid is empty. The mainP
				// test takes precedence: if it matches but its flags fail, the targetP test is not
				// tried.
				if (Jinro.CheckEnd() == 2 && Data.gd.actionsDid.Count == 0)
				{
					if ((Data.gd.peopleFlg[0] & 1) > 0 && (Data.gd.peopleFlg[0] & 1 << (int)sd.mainP) > 0 && (int)Data.gd.chara[(int)sd.mainP].i_yaku <= 5)
					{
						if ((Data.gd.baseData.sce_ind_flg[sd.id] & 4096UL) == 0UL && (Data.gd.baseData.sce_ind_flg[sd.id] & 1024UL) > 0UL)
						{
							ad.power = 1f;
							return;
						}
					}
					else if ((Data.gd.peopleFlg[0] & 1) > 0 && (Data.gd.peopleFlg[0] & 1 << (int)sd.targetP) > 0 && (int)Data.gd.chara[(int)sd.targetP].i_yaku <= 5 && Data.gd.GetFriend((int)sd.targetP, 0) >= 0.5f && (Data.gd.baseData.sce_ind_flg[sd.id] & 2048UL) == 0UL && (Data.gd.baseData.sce_ind_flg[sd.id] & 512UL) > 0UL)
					{
						ad.power = 1f;
					}
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Flag 2 is applied only while sce_flg 16384 is clear.
				if ((Data.gd.baseData.sce_flg & 16384UL) == 0UL)
				{
					ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 2);
				}
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// State 26 enables the four actions with mask 67108864 (1 << 26).
				Data.gd.SetState(26, ref sd);
				Data.gd.forwardNext = true;
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			// Opens the targetP ending at priority 10000. The action's mainP is sd.targetP, with
			// power 1 only while person 0 and that person are in peopleFlg[0] and its role value
			// is 5 or less. The last action applies the same tests to sd.mainP in the same state.
			item.canPlayByState = 67108864UL;
			item.canPlayByActionFlg = 1UL;
			item.canNotPlayByActionFlg = 18446744073709551614UL;
			item.changedActionFlg = 2UL;
			item.reduceActionFlg = 1UL;
			item.forceForward = true;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 63, -1);
			item.needSelect = -1;
			item.priority = 10000;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				ad.mainP = sd.targetP;
				if ((Data.gd.peopleFlg[0] & 1) > 0 && (Data.gd.peopleFlg[0] & 1 << (int)sd.targetP) > 0 && (int)Data.gd.chara[(int)sd.targetP].i_yaku <= 5)
				{
					ad.power = 1f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.LoadPlace(15, true);
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_square", 1f);
				Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioJonasText(1, 64, -1), 1, false);
				// The predicate holds the queue until GetSelect(0) returns 0 or more, meaning the
				// dialog on 50400 has a selection.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => true, delegate(float e)
				{
					if (Data.sp.GetSelect(0) >= 0)
					{
						return true;
					}
					return false;
				}, false));
				Data.sp.LoadTexture("p04a");
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_none, 20U, false, false, -1);
					Data.sp.ChangeCharaTexture(4U, "p04a", 10U, 20U, true);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
					Data.sp.SetColorScreen(byte.MaxValue, 50000U, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.ShowChara(ad.mainP, 3, 1, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0U,
					20U
				}, new Vector4(120f, 40f, 720f, 405f), 0f, 1f, true, null, true);
				Data.sp.PlayBgmInScript("bgm18", 0f, 0.85f, -1, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					50000U
				}, 50003U, 0.7f, 0, true, true, true);
				List<string> mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 65, 0), new char[]
				{
					'|'
				});
				string text = mes[0];
				mes[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, mes, false, true, true, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 66, 7), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, mes, false, true, false, true);
				Data.sp.LoadTexture("ivep10_01_0");
				Data.sp.WaitLoad();
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.4f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20U, -1);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetCharaSingleTexture(10000, "ivep10_01_0", 1U, 0f, 20U);
					return true;
				}, (float e) => true, true));
				// Preloads the image matching Data.Chara[0].sex: 0 selects ivep10_01_2, any other
				// value ivep10_01_1. Each of the two actions after the next continues only for its
				// sex and uses that texture.
				if (Data.Chara[0].sex == 0)
				{
					Data.sp.LoadTexture("ivep10_01_2");
				}
				else
				{
					Data.sp.LoadTexture("ivep10_01_1");
				}
				Data.sp.WaitLoad();
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 67, 6), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, mes, false, true, true, true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(41, 2, 0, false);
				Data.gd.RegMemEvent(5, 2, 0, true);
				Data.gd.RegMemEvent(5, 2, 6, true);
				Data.gd.RegMemEvent(5, 2, 7, true);
				// This start scene awards 100 experience when it completes.
				Data.gd.baseData.gainExp += 100U;
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 67108864UL;
			item.canPlayByActionFlg = 2UL;
			item.canNotPlayByActionFlg = 18446744073709551613UL;
			item.changedActionFlg = 4UL;
			item.reduceActionFlg = 0UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 68, -1);
			item.needSelect = 0;
			item.priority = 10000;
			// User choice on flag 2 that sets 4. DoIt only shows two lines and DoAfter is empty.
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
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
				ad.targetP = sd.targetP;
				ad.power = 0f;
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 69, 0), new char[]
				{
					'|'
				});
				string text = mes[0];
				mes[0] = text;
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, mes, true, false, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 70, 7), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mes, false, false, true, true);
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 67108864UL;
			item.canPlayByActionFlg = 2UL;
			// Uses the same ~6 mask as the day-1 scenes and proceeds only when Data.Chara[0].sex
			// is 0.
			item.canNotPlayByActionFlg = 18446744073709551609UL;
			item.changedActionFlg = 8UL;
			item.reduceActionFlg = 0UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 71, -1);
			item.needSelect = -1;
			item.priority = 10000;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				if (Data.Chara[0].sex != 0)
				{
					return;
				}
				ad.mainP = sd.targetP;
				ad.power = 1f;
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.4f, 0, false, false, true);
				Data.sp.SetNormalClipAnim(1);
				Data.sp.UnvisibleAllChara(20U, -1);
				// Hides sprite 10000 set by the start scene and shows the new image at 10010.
				Data.sp.SetVisible(20U, 10000, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetCharaSingleTexture(10010, "ivep10_01_2", 1U, 0f, 20U);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitClipAnim(new List<uint>
				{
					0U,
					20U
				}, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.FadeBgmInScript(-1f, 0.4f, 1.2f, false, -1);
				List<string> mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 72, 0), new char[]
				{
					'|'
				});
				string text = mes[0];
				mes[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, mes, true, true, true, true);
				Data.sp.PlayBgmInScript("bgm15", 0.6f, 0.5f, -1, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 73, 7), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.mainP, 1, mes, true, false, true, true);
				Data.sp.PlaySeInScript("se_ashioto_09", 1f);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.25f, 0, false, true, true);
				// The place, p04a and ivep10_01_0/2 are released while faded out, and ivep10_01_3
				// is loaded before it goes on layer 0.
				Data.sp.UnloadPlace();
				Data.sp.UnloadTexture("p04a");
				Data.sp.UnloadTexture("ivep10_01_0");
				Data.sp.UnloadTexture("ivep10_01_2");
				Data.sp.LoadTexture("ivep10_01_3");
				Data.sp.WaitLoad();
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.FadeBgmInScript(-1f, 1f, 1.2f, false, -1);
				Data.sp.WaitSec(0.6f, true);
				Data.sp.StopAllSeInScript();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0U, false, false, -1);
					Data.sp.m_sb[0U].SetTexture(0, Data.sp.m_sb[0U].gameObject.transform, 0U, "ivep10_01_3", null, null);
					Data.sp.m_sb[0U].m_spriteMap[0U].SetVisible(true);
					Data.sp.SetColorScreen(byte.MaxValue, 30U, -1);
					return true;
				}, (float e) => true, false));
				Data.sp.SetFadeScreen(new List<uint>
				{
					30U
				}, 31U, 1.6f, 6, true, true, true);
				Data.sp.WaitSec(0.8f, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 74, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, mes, true, true, true, false);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.WaitSec(0.25f, true);
				Data.sp.PlaySeInScript("se_square", 1f);
				Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioJonasText(1, 75, -1), 1, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => true, delegate(float e)
				{
					if (Data.sp.GetSelect(0) >= 0)
					{
						return true;
					}
					return false;
				}, false));
				Data.sp.HideInterface(50U, true);
				Data.sp.WaitSec(0.3f, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 3.5f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					50U
				}, 30U, 1.5f, 0, false, true, true);
				Data.sp.UnloadTexture("ivep10_01_3");
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.WaitSec(0.5f, true);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegMemEvent(41, 3, 0, false);
				Data.gd.RegMemEvent(41, 5, 0, false);
				// +1.05 friendship and +0.25 love for (mainP, 0). sce_ind_flg 2048 stops the
				// targetP side of ShouldClose and the ending trigger from matching again.
				Data.gd.ChangeFriend(ad.mainP, 0, 1.05f, false);
				Data.gd.ChangeLove(ad.mainP, 0, 0.25f);
				Data.gd.baseData.sce_ind_flg[sd.id] |= 2048;
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// State 35 lies in the shouldCloseByState range of bits 35 and up.
				Data.gd.SetState(35);
				Data.gd.forwardNext = true;
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			item.canPlayByState = 67108864UL;
			item.canPlayByActionFlg = 2UL;
			item.canNotPlayByActionFlg = 18446744073709551609UL;
			item.changedActionFlg = 8UL;
			item.reduceActionFlg = 0UL;
			item.forceForward = false;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 76, -1);
			item.needSelect = -1;
			item.priority = 10000;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32) == 0)
				{
					return;
				}
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				// Counterpart of the previous action for any sex other than 0.
				if (Data.Chara[0].sex == 0)
				{
					return;
				}
				ad.mainP = sd.targetP;
				ad.power = 1f;
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U
				}, 30U, 0.4f, 0, false, false, true);
				Data.sp.SetNormalClipAnim(1);
				Data.sp.UnvisibleAllChara(20U, -1);
				Data.sp.SetVisible(20U, 10000, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetCharaSingleTexture(10010, "ivep10_01_1", 1U, 0f, 20U);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitClipAnim(new List<uint>
				{
					0U,
					20U
				}, true);
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				List<string> mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 77, 0), new char[]
				{
					'|'
				});
				string text = mes[0];
				mes[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, mes, true, true, true, true);
				Data.sp.WaitSec(0.25f, true);
				Data.sp.PlaySeInScript("se_square", 1f);
				Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioJonasText(1, 78, -1), 1, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => true, delegate(float e)
				{
					if (Data.sp.GetSelect(0) >= 0)
					{
						return true;
					}
					return false;
				}, false));
				Data.sp.FadeBgmInScript(-1f, 0f, 3.5f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U,
					50U
				}, 30U, 0.7f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.UnloadTexture("p04a");
				Data.sp.UnloadTexture("ivep10_01_0");
				Data.sp.UnloadTexture("ivep10_01_1");
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.WaitSec(0.5f, true);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Gives only +0.5 friendship, with no love change, and also sets 2048.
				Data.gd.RegMemEvent(41, 4, 0, false);
				Data.gd.ChangeFriend(ad.mainP, 0, 0.5f, false);
				Data.gd.baseData.sce_ind_flg[sd.id] |= 2048;
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState(35);
				Data.gd.forwardNext = true;
			};
			this.actions.Add(item);
			item = default(ScenarioContents.ActionContents);
			item.Initialize();
			// The mainP ending in the same state as the targetP ending. Its changedActionFlg 256
			// is required by no action in this list.
			item.canPlayByState = 67108864UL;
			item.canPlayByActionFlg = 1UL;
			item.canNotPlayByActionFlg = 18446744073709551614UL;
			item.changedActionFlg = 256UL;
			item.reduceActionFlg = 1UL;
			item.forceForward = true;
			item.name = Data.sp.m_rs.GetScenarioJonasText(1, 79, -1);
			item.needSelect = -1;
			item.priority = 10000;
			item.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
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
				if ((Data.gd.peopleFlg[0] & 1) > 0 && (Data.gd.peopleFlg[0] & 1 << (int)sd.mainP) > 0 && (int)Data.gd.chara[(int)sd.mainP].i_yaku <= 5)
				{
					ad.power = 1f;
				}
			};
			item.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.LoadPlace(12, true);
				Data.sp.WaitLoad();
				Data.sp.PlaySeInScript("se_square", 1f);
				Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioJonasText(1, 80, -1), 1, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => true, delegate(float e)
				{
					if (Data.sp.GetSelect(0) >= 0)
					{
						return true;
					}
					return false;
				}, false));
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20U, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
					Data.sp.SetColorScreen(byte.MaxValue, 40U, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.ShowChara(ad.mainP, 3, 1, 20U, false);
				Data.sp.SetClipAnim(new List<uint>
				{
					0U,
					20U
				}, new Vector4(120f, 40f, 720f, 405f), 0f, 1f, true, null, true);
				Data.sp.WaitSec(0.4f, true);
				List<string> mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 81, 3), new char[]
				{
					'|'
				});
				string text = mes[0];
				mes[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, mes, false, true, true, true);
				Data.sp.WaitSec(0.6f, true);
				Data.sp.SetFadeScreen(new List<uint>
				{
					40U
				}, 41U, 1.2f, 0, true, true, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 82, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, mes, false, false, false, true);
				Data.sp.PlayBgmInScript("bgm09", 0f, 0.85f, -1, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 83, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, mes, true, true, false, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 84, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, mes, true, true, false, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 85, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, mes, true, true, false, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 86, 3), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, mes, true, true, false, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 87, 5), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, mes, true, true, false, true);
				Data.sp.WaitSec(0.2f, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 88, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, mes, true, true, false, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 89, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, mes, true, true, true, true);
				Data.sp.FadeBgmInScript(0f, 0.85f, 1.2f, false, -1);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35U, true, false, -1);
					return true;
				}, (float e) => true, true));
				Data.sp.WaitSec(0.4f, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 90, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(-2, ad.mainP, -1, mes, true, false, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 91, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, mes, true, false, false, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 92, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(-2, ad.mainP, -1, mes, true, false, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 93, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, mes, true, false, false, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 94, -1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(-2, ad.mainP, -1, mes, true, false, true, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 95, 6), new char[]
				{
					'|'
				});
				text = mes[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				mes[0] = text;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, mes, true, false, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 3f, true, -1);
				Data.sp.RemoveScreenInScript(35U);
				Data.sp.SetFadeScreen(new List<uint>
				{
					0U,
					20U,
					50U
				}, 30U, 1.2f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>
				{
					30U
				}, true, true);
				Data.sp.WaitSec(2f, true);
				int mainP = ad.mainP;
				// Runs after the fade: increases day, sets mainP's doa to doa_Kamare, rebuilds
				// peopleFlg through RemakePeopleFlg, then restores the interface screen.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					Data.gd.baseData.day++;
					GameData.character target = Data.gd.chara[mainP];
					target.doa = Setting.Doa.doa_Kamare;
					Data.gd.chara[mainP] = target;
					Data.gd.RemakePeopleFlg();
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50U, true, false, -1);
					return true;
				}, (float e) => true, true));
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 96, 6), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, -1, 1, mes, false, true, true, true);
				Data.sp.PlayBgmInScript("bgm17", 0f, 1f, -1, true);
				Data.sp.WaitText(50U, "test", true);
				Data.sp.HideInterface(50U, true);
				Data.sp.WaitSec(0.4f, true);
				mes = util.Util.Split(Data.sp.m_rs.GetScenarioJonasText(1, 97, 6), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, -1, 1, mes, true, true, true, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.PlaySeInScript("se_square", 1f);
				Data.sp.SetDialogScreen(50400U, Data.sp.m_rs.GetScenarioJonasText(1, 98, -1), 1, false);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float e) => true, delegate(float e)
				{
					if (Data.sp.GetSelect(0) >= 0)
					{
						return true;
					}
					return false;
				}, false));
				Data.sp.FadeBgmInScript(-1f, 0f, 4.5f, true, -1);
				Data.sp.RemoveScreenInScript(50U);
				Data.sp.WaitSec(0.5f, true);
				Data.gd.forwardNext = true;
			};
			item.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// sce_ind_flg 4096 stops the mainP side of ShouldClose and the ending trigger from
				// matching again. RegNissiData records this scenario and action with mainP as the
				// last argument.
				Data.gd.baseData.sce_ind_flg[sd.id] |= 4096;
				Data.gd.baseData.gainExp += 100U;
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 0, byte.MaxValue, (byte)ad.mainP);
			};
			item.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState(35);
				Data.gd.forwardNext = true;
			};
			// The only action in the list with a nissi entry, one text from
			// GetScenarioJonasText(1, 99, -1).
			item.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioJonasText(1, 99, -1)
			};
			this.actions.Add(item);
		}

        /// <summary>
        /// The constructor does nothing; all fields are filled by SetParam.
        /// </summary>
        public Jonas2Scenario()
        {
        }
    }
}
