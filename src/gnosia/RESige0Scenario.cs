/*
 * Runs a one-off ending scenario when the scenario checks pass, chara[0].i_yaku is at most 5, the
 * character that personFromId[5] points to has i_yaku y_Jinro, and Jinro.CheckEnd() returns 4.
 * SetParam sets the open and close masks and registers two actions that run in order through the
 * game state. The first action plays while the state is in the 0x300000000 mask, and its FinAtHere
 * sets state 26. The second action is gated on that state and queues a scripted sequence through
 * Data.sp: place load, dialogue, fades, sounds and a dialog box that waits for a choice. Its
 * FinAtHere then sets state 35.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using coreSystem;
using setting;
using util;
namespace gnosia {
	public class RESige0Scenario : ScenarioContents {
		public override bool CanOpen(ref GameData gd) {
			// The && chain stops at the first false term, so personFromId[5] >= 0 is checked
			// before it is used as an index into chara; a negative entry would otherwise index out
			// of range.
			return base.CanOpen(ref gd) && (int)gd.chara[0].i_yaku <= 5 && gd.personFromId[5] >= 0 && gd.chara[gd.personFromId[5]].i_yaku == Setting.Yakuwari.y_Jinro && Jinro.CheckEnd() == 4;
		}

		public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd) {
			return base.ShouldClose(ref gd, ref sd);
		}

		public override bool Open(ref GameData gd) {
			if(base.Open(ref gd)) {
				// These bits are set only when base.Open returns true. They lie inside the 0x7000
				// mask that SetParam puts in canNotOpenBySceFlg.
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
			// Bit 2 of this scenario's individual flag gates the walk, the same value as
			// canNotOpenByIndFlg. Each of the totalNum characters is tested by id against this
			// scenario's character mask.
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

			// Bit 0 of the individual flag raises the rate from 1 to 2; without it the rate stays
			// 1.
			if((gd.baseData.sce_ind_flg[id] & 1) != 0)
				rate++;

			return rate;
		}

		public override void SetParam(int sid) {
			id = sid;
			priority = -9000;	// 必ず行われるから、マイナスでOK
			absolute = false;
			reduceHarapeko = 0.0f;
			eatMain = 0.1f; // 吐かせる処理
			eatTgt = 0.0f;
			canOpenByAllFlg = 0x100000UL;
			canOpenBySceFlg = 0;
			canOpenByIndFlg = 0;
			// 0x300000000 is bits 32 and 33. The close mask covers bit 35 and up, which includes
			// the 35 that the second action's FinAtHere passes to SetState.
			canOpenByState = 0x300000000UL;
			canNotOpenByAllFlg = 0;
			// This mask covers the 0x3000 bits that Open sets in sce_flg.
			canNotOpenBySceFlg = 0x7000UL;
			canNotOpenByIndFlg = 2;
			shouldCloseByAllFlg = 0;
			shouldCloseBySceFlg = 0;
			shouldCloseByIndFlg = 0;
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
			// Every bit except bit 0, the exact complement of canPlayByActionFlg.
			action.canNotPlayByActionFlg = 0xFFFFFFFFFFFFFFFE;
			action.changedActionFlg = 2UL;
			action.reduceActionFlg = 1UL;
			action.forceForward = true;
			action.name = Data.sp.m_rs.GetScenarioEndingText(19,0,-1);
			action.needSelect = -1;
			action.priority = 9000;
			action.SelectUser = delegate(ref GameData.scenarioData sd,  ref GameData.actionData ad) {
				// Power is set to 1 only while phase is 0 or below; in later phases ad is left as
				// it was.
				if(Data.gd.baseData.phase > 0) return;
				ad.power = 1f;
			};
			
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// Bit 11 (1 << 11 = 2048) is kept in sd.flg. The second action's DoIt reads it to
				// load place 9 instead of 5.
				if(Data.gd.baseData.state == 33) { // サスペンド状態で終了したらそのままモードを終了させる
					sd.flg |= 1<<11;
				}
				Data.gd.forwardNext = true;
			};
			
			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad) {
			};
			
			action.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// 26 is the same number as the 1UL << 26 state bit that gates the second action.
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
			action.name = Data.sp.m_rs.GetScenarioEndingText(19,1,-1);
			action.needSelect = -1;
			action.priority = 9000;
			action.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// Needs bit 5 (value 32) of sd.flg, the same value as selMainFlg, and phase
				// exactly 0. It copies sd.mainP so that DoIt speaks as that character.
				if((sd.flg & 32) == 0) return;
				
				if(Data.gd.baseData.phase != 0) return;
				ad.mainP = sd.mainP;
				ad.power = 1f;
			};
			
			
			action.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// Example: if the first action saw state 33, sd.flg has 2048 set and place 9
				// loads; otherwise place 5 loads. WaitLoad follows before any screen is set.
				Data.sp.LoadPlace((byte)((sd.flg & 2048) != 0 ? 9 : 5), true);
				Data.sp.WaitLoad();
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(// 時間小さく
					delegate(float t) {
						Data.sp.SetScreen(Setting.Screen.s_Interface, 50, true);
						return true;
					},
					delegate(float t) {
						return true;
					}
				));
				List<string> texts = Util.Split(Data.sp.m_rs.GetScenarioEndingText(19, 2, 2),new[]{'|'});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts, true, true, true, false);
				Data.sp.PlayBgmInScript("bgm17", 0.75f, 0.75f, -1);
				// ad is a ref parameter, and C# anonymous methods cannot capture ref parameters.
				// Copying it into a local lets the queued delegate below use it.
				int mainP = ad.mainP;
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(// 時間小さく
					delegate(float t) {
						Data.sp.SetScreen(Setting.Screen.s_BG, 0);
						Data.sp.SetScreen(Setting.Screen.s_Chara, 20);
						Data.sp.SetColorScreen(0xff, 50000);
						Data.sp.m_sb[50000].SetFade(0.6f, 0f, 0, -1);
						
						// This runs when the queued entry runs, after the lines queued before it,
						// not when DoIt returns. It records mainP as y_Jinro in chara[0]'s
						// knowledge.
						Data.gd.chara[0].knowledge[mainP] = Setting.Yakuwari.y_Jinro;
						return true;
					},
					delegate(float t) {
						return true;
					}
				));
				
				Data.sp.ShowChara(ad.mainP, 2,1, 20);
				Data.sp.SetClipAnim(new List<uint>{0, 20}, new Vector4(120.0f, 40.0f, 720f, 405.0f), 0.0f, 1.0f, true);
				Data.sp.WaitFade(new List<uint>{50000});
				texts = Util.Split(Data.sp.m_rs.GetScenarioEndingText(19, 3, 2),new[]{'|'});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts,true, true, true, true);
				texts = Util.Split(Data.sp.m_rs.GetScenarioEndingText(19, 4, 7),new[]{'|'});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts, true, true, false, true);
				Data.sp.FadeBgmInScript(0f, 0.8f, 1f, false, -1);
				Data.sp.PlaySeInScript("se_shigemichi_01", 1f);
				Data.sp.SetFadeScreen(new List<uint>{0,20}, 30, 0.2f, 6, false, false, true);
				Data.sp.SetClipAnim(new List<uint>{0, 20}, new Vector4(240.0f, 80.0f, 480f, 270.0f), 0.0f, 1.0f, true);
				Data.sp.WaitFade(new List<uint>{30});
				texts = Util.Split(Data.sp.m_rs.GetScenarioEndingText(19, 5, 7),new[]{'|'});
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, texts, true, true, true, true);
				
				Data.sp.PlaySeInScript("se_square", 1f);
				Data.sp.SetDialogScreen(50400, Data.sp.m_rs.GetScenarioEndingText(19, 6, -1), 2);
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(// 時間小さく
					delegate(float t) {
						return true;
					},
					delegate(float t) {
						// Returns false until GetSelect(0) is non-negative, so this entry reports
						// completion only after a choice is made in the dialog.
						if(Data.sp.GetSelect(0) >= 0) {
							return true;
						}
						return false;
					}
				));

				Data.sp.FadeBgmInScript(-1, 0f, 3.5f, true, -1);
				Data.sp.SetFadeScreen(new List<uint>{0, 20, 50}, 30, 0.7f, 0, false, true, true);
				// UnloadPlace is queued after the fade starts, and the WaitFade on screen 30
				// follows it before forwardNext is set.
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>{30});
				Data.sp.WaitSec(0.5f);
				
				Data.gd.forwardNext = true;
			};

			action.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// Changes the scenario-on flag with 24 after the sequence; shouldCloseBySceOnFlg
				// is 8.
				ChangeSceOnFlg(ref Data.gd, ref sd, 24u);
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
