/*
 * Defines the day-one opening scenario: it can open only when the base checks pass and the day is
 * 1, and opening sets a scenario flag. SetParam fills the inherited opening and closing masks and
 * registers two ActionContents in order. Each action's delegates work on the global Data.gd and
 * Data.sp. The first loads textures, may raise trust and friendship toward character id 11, then
 * changes state and fades to the loop screen. The second picks a speaker weighted by friendship,
 * shows them with music and dialogue, and frees the first action's textures.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;  //List

using setting;
using coreSystem;
using util;

namespace gnosia{


	// ゲーム導入
	public class OPScenario : ScenarioContents{
		#region 条件判定
		// 開始できるか
		public override bool CanOpen (ref GameData gd){
			// Both conditions must hold, so the scenario is offered only on day 1, even if the
			// base checks pass later.
			if(base.CanOpen(ref gd) && gd.baseData.day == 1)
				return true;
			
			return false;
		}


		// 終了すべきか
		public override bool ShouldClose (ref GameData gd, ref GameData.scenarioData sd){
			if(base.ShouldClose(ref gd, ref sd))
				return true;
			
			return false;
		}
		#endregion

		#region 実行
		public override bool Open (ref GameData gd){
			if(base.Open(ref gd)){
				// Marks this scenario as opened in sce_flg; 0x10 is also the value SetParam gives
				// canNotOpenBySceFlg.
				gd.baseData.sce_flg |= 0x10ul;
				return true;
			}
			
			return false;
		}


		public override void Close(ref GameData gd, ref GameData.scenarioData sd){
			base.Close(ref gd, ref sd);
		}


		public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd){
		}
		#endregion

		#region 関係性整理

		// キャラの好感度などを計算
		public override void CalcBiasAllGame(ref GameData gd){
			if((gd.baseData.sce_ind_flg[id] & 0x02) != 0){
				for(int i=0; i<gd.baseData.totalNum; i++){
					if((gd.baseData.sce_ind_charaFlg[id] & (1 << gd.chara[i].id)) != 0){
					}
				}
			}
		}


		// ソートが終わったらやる関係性計算
		public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd){
			if((sd.flg & 0x01) != 0){
			}
		}
		#endregion
		
		#region 関係性グラフ用
		// 因子計算
		public override float CalTaste(ref GameData gd, int mainNum, int tgtNum){
			// A constant 1 keeps this scenario from changing the relationship factors.
			return 1f;
		}


		// 上記を反映して確率を出す
		public override float GetRate(ref GameData gd, ref GameData.scenarioData sd){
			return 1f;
		}
		#endregion
		
		
		//-------------------------------------------------シナリオ固有の初期化処理はここ以下に記述
		/// <summary>
		/// setParam
		/// </summary>
		public override void SetParam(int sid){
			// ID、汎用パラメータ
			id = sid;                       //ID
			priority           = -10;       //優先度
			reduceHarapeko     = 0.01f;     //空腹度
			eatMain           = 0;          //食事の好感度上昇数
			eatTgt            = 0;          //食事されたキャラの好感度上昇数


			// 開始条件
			absolute           = true;      //独自発生
			canOpenByAllFlg    = 0x00100000;
			canOpenBySceFlg    = 0x00;
			canOpenByIndFlg    = 0x00;
			canOpenByState     = 0x10;
			canNotOpenByAllFlg = 0x00;
			canNotOpenBySceFlg = 0x10;
			canNotOpenByIndFlg = 0x00;
			
			// 終了条件
			shouldCloseByAllFlg= 0x00;
			shouldCloseBySceFlg= 0x00;
			shouldCloseByIndFlg= 0x00;
			shouldCloseByState = 0xFFFFFFF800000000ul;
			shouldCloseBySceOnFlg = 0x08; //終了できるようになるフラグ

			
			// 実行
			openSceOnFlg       = 0x03;      //実行できるようになるフラグ
			selMainFlg         = 0;         //選択→メインフラグ
			selTgtFlg          = 0;         //選択→対象フラグ
			               
			// 消費
			peopleMainFlg = new List<int>{0};
			peopleTgtFlg  = new List<int>{0};
			
			
			// Action
			ActionContents ac = new ActionContents();
			
			ac.Initialize();               //初期化
			// 発生                        
			ac.canPlayByState       = 0x10;
			ac.canPlayByActionFlg   = 0x02;
			// The complement of 0x02 covers every bit except 0x02.
			ac.canNotPlayByActionFlg= ~(0x02ul);
			
			// 終了条件
			ac.changedActionFlg     = 0x04;            
			ac.reduceActionFlg      = 0x01;               
			ac.forceForward         = true;                
			
			// 返し値
			ac.name              = "導入前ロード";       //セーブ時に使用
			ac.needSelect        = -1;
			ac.priority          = 10000;
			
			ac.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// Power is set only on day 1; on other days ad.power keeps whatever value it
				// already had.
				if(Data.gd.baseData.day == 1) ad.power = 1;
			};
			
			// 実行
			ac.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)//Action発行無し
			{
				// Two alternative triggers share one effect; the else branch is tested only when
				// this first condition group is false.
				if(((Data.gd.baseData.sce_all_flg & 0x800000ul) > 0) &&
				   ((Data.gd.baseData.s_chara_all_flg[11] & 0x02ul) == 0) &&
				   (Data.gd.baseData.loop >= 20))
				{
					// The personFromId[11] >= 0 test comes first, so the && short-circuit keeps
					// chara from being indexed with a negative value. The pair qualifies only if
					// both i_yaku values are on the same side of the 5/6 split and neither is
					// y_Fox. For example, 3 and 4 pass, but 3 and 7 fail.
					if(((Data.gd.personFromId[11] >= 0)) &&
					   (  (((int)Data.gd.chara[0].i_yaku   <= 5) && ((int)Data.gd.chara[Data.gd.personFromId[11]].i_yaku <= 5)) ||
					    (((int)Data.gd.chara[0].i_yaku    >= 6) && ((int)Data.gd.chara[Data.gd.personFromId[11]].i_yaku >= 6))
					) &&
					  ((Data.gd.chara[0].i_yaku != Setting.Yakuwari.y_Fox) && 
					   (Data.gd.chara[Data.gd.personFromId[11]].i_yaku != Setting.Yakuwari.y_Fox)
					  )
					)
					{
						// The loop starts at 1, so index 0 is never changed, and it skips
						// character 11's own index. Each other character gets a random trust
						// change scaled by 0.2 and a friendship change scaled by 0.4, both toward
						// character 11.
						for(int idx = 1; idx < Data.gd.baseData.totalNum; idx++)
						{
							if(idx != Data.gd.personFromId[11])
							{
								Data.gd.ChangeInsideTrust(idx, Data.gd.personFromId[11], Util.GetRandF()*(0.2f));
								Data.gd.ChangeFriend(idx, Data.gd.personFromId[11], Util.GetRandF()*(0.4f), false);
							}
						}
						Data.gd.baseData.sce_flg |= 0x8000000000ul;
					}
				}
				else if(((Data.gd.baseData.sce_all_flg & 0x400000000ul) > 0) &&
						((Data.gd.baseData.sce_all_flg & 0x800000000ul) == 0) &&
						(Data.gd.personFromId[11] >= 0)
				){
					// This repeats the same-side and non-Fox checks from the first branch as
					// nested ifs. The index guard is already in the else-if condition.
					if(((int)Data.gd.chara[0].i_yaku <= 5) && ((int)Data.gd.chara[Data.gd.personFromId[11]].i_yaku <= 5) ||
					   ((int)Data.gd.chara[0].i_yaku >= 6) && ((int)Data.gd.chara[Data.gd.personFromId[11]].i_yaku >= 6))
					{
						if((Data.gd.chara[0].i_yaku != Setting.Yakuwari.y_Fox) && 
						   (Data.gd.chara[Data.gd.personFromId[11]].i_yaku != Setting.Yakuwari.y_Fox))
						{
							for(int idx = 1; idx < Data.gd.baseData.totalNum; idx++)
							{
								if(idx != Data.gd.personFromId[11])
								{
									Data.gd.ChangeInsideTrust(idx, Data.gd.personFromId[11], Util.GetRandF()*(0.2f));
									Data.gd.ChangeFriend(idx, Data.gd.personFromId[11], Util.GetRandF()*(0.4f), false);
								}
							}
							Data.gd.baseData.sce_flg |= 0x8000000000ul;
						}
					}
				}
				
				// This runs whichever branch was taken, so the sequence always advances.
				Data.gd.forwardNext = true;
			};
			
			// 発生した時の後処理
			ac.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			};
			
			// 終了
			ac.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad){
				// Each WaitLoad follows its LoadTexture, so both textures are loaded before the
				// screen script is queued.
				Data.gd.SetState(5, ref sd);
				
				// ロード
				Data.sp.LoadTexture("base_bg");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("loop");
				Data.sp.WaitLoad();
				
				// The queued script's first function switches to the single-colour and loop
				// screens and returns true; the second function simply returns true.
				Data.sp.scriptQueue.Enqueue(
				new coreSystem.ScriptParser.Script((float tt) => {
					Data.sp.SetColorScreen(255u, 50000u, -1);//単色
					Data.sp.SetScreen(Setting.Screen.s_Loop, 0, true, false, -1);
					return true;
				},
				(float tt) => {
					return true;
				}, true));
				
				Data.sp.SetFadeScreen(new List<uint>{50000u}, 
                                      50001u, 
			                          0.4f,
                    				  0,
                    				  true, 
                    				  true, 
                    				  true);
				// The place load is waited on here, before the next action runs.
				Data.sp.LoadPlace(5, true);
				Data.sp.WaitLoad();
			};
			actions.Add(ac);

			//-----------------
			// Action
			ac = new ActionContents();
			
			ac.Initialize();
			// 発生
			ac.canPlayByState       = 0x20;
			ac.canPlayByActionFlg   = 0x01;
			ac.canNotPlayByActionFlg= ~(0x01ul);
			
			// 終了条件
			ac.changedActionFlg     = 0x02;            
			ac.reduceActionFlg      = 0x01;               
			ac.forceForward         = true;
			
			// 返し値
			ac.name              = "状況説明";
			ac.needSelect        = -1;
			
			ac.SelectUser = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// Three early returns leave ad.power unset: the 0x20 scenario flag is clear, the
				// day is past 1, or the phase is past 0.
				if((sd.flg & 0x20) == 0)return;
				if(Data.gd.baseData.day > 1) return;
				if(Data.gd.baseData.phase > 0) return;
				
				// 好感度で重み付けして話し相手を選ぶ
				List<ScenarioContents.SelPlayerData> arrSPD = new List<ScenarioContents.SelPlayerData>();
				int nTgtNum = 0;
				float val, sum = 0f;
				// Only characters flagged in peopleFlg[0] can be picked, excluding index 0 and
				// mainP. Each weight is 50 × (friendship toward 0 + 1.01).
				for(int i = 1; i < Data.gd.baseData.totalNum; i++){
					if(((Data.gd.peopleFlg[0] >> i) & 0x01) > 0 && 
					   i != Data.gd.mainP)
					{
						val = Data.gd.GetFriend(i, 0) + 1.01f;
						if(val > 0){
							val *= 50;
							
							ScenarioContents.SelPlayerData spd = new ScenarioContents.SelPlayerData();
							spd.Initialize(i, -1, val, 0);
							arrSPD.Add(spd);
							sum += val;
						}
					}
				}
				// Roulette pick: rand is scaled to the sum of the weights, and entries are
				// subtracted until one covers it. For example, weights 50.5 and 100.5 give a sum
				// of 151. A rand of 60 passes the first, leaves 9.5, and picks index 1. If no
				// entry matches, nTgtNum stays 0.
				float rand = Util.GetRandF() * sum;
				for(int i=0; i<arrSPD.Count; i++){
					if(rand < arrSPD[i].power){
						nTgtNum = i;
						break;
					}
					rand -= arrSPD[i].power;
				}
				ad.mainP = arrSPD[nTgtNum].main;
				ad.power = 1;
			};
			
			// 実行
			ac.DoIt = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)//Action発行
			{
				int n = 0;
				// Reads an entry from the speaker's t_personal table and splits it on '|'. When
				// there are exactly two parts, the second is parsed as the number n passed to
				// ShowChara.
				List<string> arrS = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].
				                               t_personal[0][16], '|');
				if(arrS.Count == 2) n = int.Parse(arrS[1]);
				
				
				// bgm再生
				Data.sp.PlayBgmInScript("bgm01", 2.0f, 1.0f, -1, true);
				
				Data.sp.WaitSec(1.4f, true);
				
				// 立ち絵表示
				Data.sp.SetFadeScreen(new List<uint>{0}, 
                                      50001u, 
			                          0.4f,
                    				  0,
                    				  false, 
                    				  true, 
                    				  true);
                Data.sp.scriptQueue.Enqueue(
				new coreSystem.ScriptParser.Script((float tt) => {
					// The background, character and interface screens are set on layers 0, 20 and
					// 50, the same numbers used by SetClipAnim and ShowChara.
					Data.sp.SetScreen(Setting.Screen.s_BG, 0, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50, true, false, -1);
					return true;
				},
				(float tt) => {
					return true;
				}, false));
				Data.sp.ShowChara(ad.mainP, n, 1, 20, false);
				Data.sp.SetClipAnim(new List<uint> {0, 20}, new Vector4(240,80,480,270), 0, 1, 
                    				true, null, true);
				
				// These free the two textures loaded by the first action's FinAtHere, after the
				// new screens are queued.
				Data.sp.UnloadTexture("base_bg");
				Data.sp.UnloadTexture("loop");
                Data.sp.WaitFade(new List<uint>{50001u}, 
                                 true,
                                 true);
                Data.gd.pos = 1;
                // The whole split list arrS is passed as the dialogue, including the numeric part.
                Data.sp.SetNormalSerifu(ad.mainP, -1 , 1, arrS, true, true, true, true);
				Data.sp.SetNormalClipAnim(-1);
				Data.sp.FadeBgmInScript(-1, 1.0f, 1.4f, false, -1);
				Data.gd.forwardNext = true;
			};
			
			// 発生した時の後処理
			ac.DoAfter = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 8 matches shouldCloseBySceOnFlg from SetParam, whose comment names it as the
				// flag that lets the scenario close.
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 8u);
			};
			
			// 終了
			ac.FinAtHere = delegate(ref GameData.scenarioData sd, ref GameData.actionData ad){
				// Unlike the first action, this calls SetState without the scenario data.
				Data.gd.SetState(8);
			};
			actions.Add(ac);
		}
	}
}
