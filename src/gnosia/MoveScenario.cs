/*
 * Sets up the scenario that takes the player to a new place. SetParam opens it on state bit 20 and
 * closes it on state bit 4, and registers one action gated on state bit 28. DoIt holds the driver
 * with forwardNext=false, starts bgm13, loads textures and queues the s_Move2 screen with a fade.
 * FinAtHere releases the driver, loads the current place, queues the white and place-name layers
 * and sets state 30. The remaining overrides defer to ScenarioContents or return neutral values.
 */
using System.Collections.Generic;
using coreSystem;
using setting;


namespace gnosia
{
	public class MoveScenario : ScenarioContents
	{
		//--------------------------------------------------------------
		public override bool CanOpen(ref GameData gd)
		{
			if (!base.CanOpen(ref gd))
				return false;

			return true;
		}
		//--------------------------------------------------------------
		public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
		{
			if (base.ShouldClose(ref gd, ref sd))
				return true;

			return false;
		}
		//--------------------------------------------------------------
		public override bool Open(ref GameData gd)
		{
			if (!base.Open(ref gd))
				return false;

			return true;
		}
		//--------------------------------------------------------------
		public override void Close(ref GameData gd, ref GameData.scenarioData sd)
		{
			base.Close(ref gd, ref sd);
		}
		//--------------------------------------------------------------
		public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
		{
		}
		//--------------------------------------------------------------
		public override void CalcBiasAllGame(ref GameData gd)
		{
			if ((gd.baseData.sce_ind_flg[id] & 2) > 0) {
				for (int af=0;af < gd.baseData.totalNum; af++) {
					// Shift binds tighter than &, so chara id 2 tests bit value 4 of
					// sce_ind_charaFlg[id].
					if ((1 << gd.chara[af].id & gd.baseData.sce_ind_charaFlg[id]) == 0)
						continue;
				}
			}

		}
		//==============================================================
		public override void CalcBias(ref GameData gd,ref GameData.scenarioData sd)
		{
			var state = (sd.flg & 1);

		}
		//--------------------------------------------------------------
		//そのキャラがそのキャラの食事の時にどれだけ感情の影響を受けるか
		public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
		{
			// Neutral multiplier, the same as the setup scenario's.
			return 1.0f;		//1倍
		}
		//--------------------------------------------------------------
		// 他のシナリオで提案されたら表示レートを上げる度合い
		public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
		{
			return 1.0f;
		}
		//--------------------------------------------------------------
		public override void SetParam(int sid)
		{
			id	=sid;
			priority=0;
			absolute=true;
			reduceHarapeko=0;
			eatMain=0;
			eatTgt=0;


			//開始条件
			canOpenByAllFlg =0;
			canOpenBySceFlg =0;
			canOpenByIndFlg	=0;
			// 1048576 is 1 << 20, and shouldCloseByState below is 16, which is 1 << 4.
			canOpenByState	=1048576;

			//終了条件
			shouldCloseByAllFlg=0;
			shouldCloseBySceFlg=0;
			shouldCloseByIndFlg=0;
			shouldCloseByState	=16;
			shouldCloseBySceOnFlg=8;

			//このシナリオが抽選で行われるか
			openSceOnFlg		=3u;

			selMainFlg=0u;
			selTgtFlg=0u;


			peopleMainFlg = new List<int> { 0 };//誰の感情データにするか
			peopleTgtFlg = new List<int> { 0 };//誰の感情データにするか

			{
				var ac=new ActionContents(true);
				// 268435456 is 1 << 28, a different bit from the scenario's opening bit 20.
				ac.canPlayByState=268435456;
				// Same action-flag gating as the setup scenario's second action: bits 63 and 0
				// allowed, bits 1 to 61 blocked.
				ac.canPlayByActionFlg=0x8000000000000001ul;
				ac.canNotPlayByActionFlg=0x3FFFFFFFFFFFFFFEul;
				ac.changedActionFlg=0;
				ac.reduceActionFlg=1;
				ac.forceForward=true;
				ac.name=Data.sp.m_rs.GetScenarioBaseText(7,0);
				ac.needSelect=-1;
				ac.SelectUser=(ref GameData.scenarioData sd,ref GameData.actionData ad)=>{
					ad.power=1.00f;
				};	
				ac.DoIt=(ref GameData.scenarioData sd,ref GameData.actionData ad)=>{

					// Holds the driver while the move screen plays; FinAtHere sets it back to
					// true.
					Data.gd.forwardNext=false;

					// The music script is queued before the textures load, whereas the setup
					// scenario starts its music together with its screen switch.
					Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(
							mf:(float time)=>{
								Data.sp.m_sm.PlayBgm("bgm13",0.0f,0.9f);
								return true;
							},
							ef:(float time)=>{
								return true;
							},
							b:true
						));

					Data.sp.LoadTexture("base_bg");
					Data.sp.WaitLoad();
					Data.sp.LoadTexture("move");
					Data.sp.WaitLoad();
					Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(
								mf:(float time)=>{
									Data.sp.SetColorScreen(0xff,50000);
									// The colour layer and the screen switch share one callback
									// here, rather than going in separate scripts.
									Data.sp.SetScreen(Setting.Screen.s_Move2,100,true);
									return true;
								},
								ef:(float time)=>{
									return true;
								},
								b:true
							));

					// Fades from layer 50000 to 50001 over 0.4.
					Data.sp.SetFadeScreen(new List<uint>{50000},50001,0.4f,0,true,true);
				};
				ac.DoAfter=(ref GameData.scenarioData sd,ref GameData.actionData ad)=>{
				};
				ac.FinAtHere=(ref GameData.scenarioData sd,ref GameData.actionData ad)=>{

					Data.gd.forwardNext=true;
					// 行き先の場所に着く：白（50001）と場所名（50002）を出し、そこで会うイベント（ステート30）がそれを消す
					Data.sp.LoadPlace(Data.gd.baseData.place);
					Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(
							mf:(float time)=>{
								Data.sp.SetColorScreen(0xffffffff,50001);
								Data.sp.SetScreen(Setting.Screen.s_PlaceName,50002,true);
								return true;
							},
							ef:(float time)=>{
								return true;
							},
							b:false
						));
					// Called directly in FinAtHere, after the enqueue, not inside the queued
					// script's mf callback.
					Data.gd.SetState(30);
				};
			
				actions.Add(ac);
			}


		}
	}
}
