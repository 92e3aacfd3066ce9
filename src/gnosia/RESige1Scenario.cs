/*
 * Runs an ending scenario that can open when the scenario checks pass, both chara[0] and the
 * character at personFromId[5] have i_yaku of at most 5, and Jinro.CheckEnd() returns 2. SetParam
 * sets the open and close masks and registers two actions. The first action, in state bits 32 and
 * 33, only moves on to state 26. The second action is gated on state bit 26 and queues a sequence
 * through Data.sp: a dialog choice, place 5, character dialogue, fades and a second dialog choice.
 * Its DoAfter changes the scenario-on flag and calls ChangeLove for mainP, and its FinAtHere sets
 * state 35.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using coreSystem;
using setting;
using util;
namespace gnosia {
	public class RESige1Scenario : ScenarioContents {
		public override bool CanOpen(ref GameData gd) {
			// The && chain stops at the first false term, so personFromId[5] >= 0 guards its use
			// as an index into chara.
			return base.CanOpen(ref gd) && (int)gd.chara[0].i_yaku <= 5 && gd.personFromId[5] >= 0 && (int)gd.chara[gd.personFromId[5]].i_yaku <= 5 && Jinro.CheckEnd() == 2;
		}

		public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd) {
			return base.ShouldClose(ref gd, ref sd);
		}

		public override bool Open(ref GameData gd) {
			if(base.Open(ref gd)) {
				// Set only when base.Open succeeds; 0x3000 lies inside canNotOpenBySceFlg
				// (0x7000).
				gd.baseData.sce_flg |= 0x3000UL;
				return true;
			}
			return false;
		}

		public override void Close(ref GameData gd, ref GameData.scenarioData sd) {
			base.Close(ref gd, ref sd);
		}

		public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd) {
		}
		
		// 全ゲーム中からの計算
		public override void CalcBiasAllGame(ref GameData gd) {
			// Bit 2 of the individual flag, the same value as canNotOpenByIndFlg, gates a walk
			// over the totalNum characters, testing each id against this scenario's character
			// mask.
			if((gd.baseData.sce_ind_flg[id] & 2) != 0) {
				for(int i = 0; i < gd.baseData.totalNum; i++) {
					if(((1 << gd.chara[i].id) & gd.baseData.sce_ind_charaFlg[id]) !=0) {
						
					}
				}
			}
		}

		public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd) {
		}

		// Taste計算
		public override float CalTaste(ref GameData gd, int mainNum, int tgtNum) {

			float taste = 1f;

			return taste;
		}

		public override float GetRate(ref GameData gd, ref GameData.scenarioData sd) {
			float rate = 1f;

			// Bit 0 of the individual flag gives a rate of 2; otherwise it is 1.
			if((gd.baseData.sce_ind_flg[id] & 1) != 0)
				rate++;

			return rate;
		}

		public override void SetParam(int sid) {
			id = sid;
			// -4000 for this scenario, against -9000 in the CheckEnd() == 4 variant.
			priority = -4000;	// 必ず行われるから、マイナスでOK
			absolute = false;
			reduceHarapeko = 0.0f;
			eatMain = 0.12f; // 吐かせる処理
			eatTgt = 0.0f;
			canOpenByAllFlg = 0x100000UL;
			canOpenBySceFlg = 0;
			canOpenByIndFlg = 0;
			canOpenByState = 0x300000000UL;
			canNotOpenByAllFlg = 0;
			canNotOpenBySceFlg = 0x7000UL;
			canNotOpenByIndFlg = 2;
			shouldCloseByAllFlg = 0;
			shouldCloseBySceFlg = 0;
			shouldCloseByIndFlg = 0;
			// Covers bit 35 and up, which includes the 35 set by the second action's FinAtHere.
			shouldCloseByState = 0xFFFFFFF800000000UL;
			shouldCloseBySceOnFlg = 8;
			openSceOnFlg = 3;
			selMainFlg = 32;
			selTgtFlg = 0;
			peopleMainFlg = new List<int>{0};
			peopleTgtFlg = new List<int>{0};

			ActionContents action;
			action = new ActionContents();
			action.Initialize();
			action.canPlayByState = 0x300000000UL;
			action.canPlayByActionFlg = 1UL;
			// Every bit except bit 0, the complement of canPlayByActionFlg.
			action.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFE;
			action.changedActionFlg = 2UL;
			action.reduceActionFlg = 1UL;
			action.forceForward = true;
			action.name = Data.sp.m_rs.GetScenarioEndingText(20,0,-1);
			action.needSelect = -1;
			action.priority = 9000;
			action.SelectUser = delegate(ref GameData.scenarioData sd,  ref GameData.actionData ad) {
				// Only phase 0 or below sets power to 1; otherwise ad is left as it was.
				if(Data.gd.baseData.phase > 0) return;
				ad.power = 1f;
			};
			
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad) {
				Data.gd.forwardNext = true;
			};
			
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad) {
			};
			
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// 26 matches the 1UL << 26 state bit that gates the second action.
				Data.gd.SetState((byte)26, ref sd);
				Data.gd.forwardNext = true;
			};
			actions.Add(action);

			action = new ActionContents();
			action.Initialize();
			action.canPlayByState = 1UL<<26;
			action.canPlayByActionFlg = 1UL;
			action.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFE;
			action.changedActionFlg = 2UL;
			action.reduceActionFlg = 1UL;
			action.forceForward = true;
			action.name = Data.sp.m_rs.GetScenarioEndingText(20,1,-1);
			action.needSelect = -1;
			action.priority = 9000;
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// Needs bit 5 (value 32) of sd.flg, equal to selMainFlg, and phase exactly 0. It
				// copies sd.mainP so that DoIt speaks as that character.
				if((sd.flg & 32) == 0) return;
				
				if(Data.gd.baseData.phase != 0) return;
				ad.mainP = sd.mainP;
				ad.power = 1f;
			};
			
			
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad) {
				Data.sp.PlaySeInScript("se_square", 1f);
				// The dialog is set before the place loads, unlike the CheckEnd() == 4 variant,
				// which opens with dialogue.
				Data.sp.SetDialogScreen(50400, Data.sp.m_rs.GetScenarioEndingText(20, 2, -1), 1);
				Data.sp.LoadPlace(5, true);
				Data.sp.WaitLoad();
				
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(// 時間小さく
					delegate(float t) {
						return true;
					},
					delegate(float t) {
						// Stays false until GetSelect(0) is non-negative, so the screen setup
						// queued next waits for the first choice.
						if(Data.sp.GetSelect(0) >= 0) {
							return true;
						}
						return false;
					}
				));
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(// 時間小さく
					delegate(float t) {
						Data.sp.SetScreen(Setting.Screen.s_BG, 0);
						Data.sp.SetScreen(Setting.Screen.s_Chara, 20);
						Data.sp.SetScreen(Setting.Screen.s_Interface, 50);
						Data.sp.SetColorScreen(0xff, 50000);
						// Fades screen 50000, and the WaitFade on 50000 below waits for it.
						Data.sp.m_sb[50000].SetFade(0.7f, 0f,0, -1);
						return true;
					},
					delegate(float t) {
						return true;
					}
				));
				Data.sp.ShowChara(ad.mainP, 6, 1, 20);
				Data.sp.SetClipAnim(new List<uint>{0, 20}, new Vector4(120.0f, 40.0f, 720f, 405.0f), 0.0f, 1.0f, true);
				Data.sp.WaitFade(new List<uint>{50000});
				
				Data.sp.PlayBgmInScript("bgm02", 0f, 0.75f, -1);
				var texts = Util.Split(Data.sp.m_rs.GetScenarioEndingText(20, 3, 6),new[]{'|'});
				var txt = texts[0];
				texts[0] = txt;
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts, true, true, true, true);
				Data.sp.PlaySeInScript("se_shigemichi_01", 1f);
				Data.sp.SetFadeScreen(new List<uint>{0,20}, 30, 0.2f, 6, false, false, true);
				// Hides every character on layer 20 before mainP is shown again with 2 in place of
				// the 6 used above.
				Data.sp.UnvisibleAllChara(20);
				Data.sp.ShowChara(ad.mainP, 2, 1, 20);
				Data.sp.SetClipAnim(new List<uint>{0, 20}, new Vector4(240.0f, 80.0f, 480f, 270.0f), 0.0f, 1.0f, true);
				Data.sp.WaitFade(new List<uint>{30});
				
				texts = Util.Split(Data.sp.m_rs.GetScenarioEndingText(20, 4, 2),new[]{'|'});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts, true, true, true, true);
				Data.sp.PlaySeInScript("se_square", 1f);
				Data.sp.SetDialogScreen(50400, Data.sp.m_rs.GetScenarioEndingText(20, 5, -1), 1);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(// 時間小さく
					delegate(float t) {
						return true;
					},
					delegate(float t) {
						// Holds the sequence until the second dialog returns a non-negative
						// selection.
						if(Data.sp.GetSelect(0) >= 0) {
							return true;
						}
						return false;
					}
				));

				Data.sp.FadeBgmInScript(-1, 0f, 3.5f, true, -1);
				
				Data.sp.SetFadeScreen(new List<uint>{0, 20, 50}, 30, 0.7f, 0, false, true, true);
				// UnloadPlace is queued after the fade on screens 0, 20 and 50 starts, and
				// WaitFade on screen 30 follows it.
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>{30});
				Data.sp.WaitSec(0.5f);
				Data.gd.forwardNext = true;
			};

			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad) {
				ChangeSceOnFlg(ref Data.gd, ref sd, 24u);
				// Calls ChangeLove for mainP with 0 and 0.15 after the scene, next to the
				// scenario-on flag change with 24.
				Data.gd.ChangeLove(ad.mainP, 0, 0.15f); // 主射の信頼シフト
			};
			
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// 35 falls inside shouldCloseByState.
				Data.gd.SetState((byte)35);
				Data.gd.forwardNext = true;
			};
			actions.Add(action);
		}
	}
}
