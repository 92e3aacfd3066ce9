/*
 * Sets up the setup-screen scenario. SetParam fills in the open and close conditions and registers
 * two actions. The lifecycle overrides only defer to ScenarioContents. The first action marks
 * sd.flg with 2048, loads two textures and queues the switch to the s_MakeLoop screen with its
 * music, then fades between layers 50000 and 50001. The second action does nothing in DoIt, and
 * its FinAtHere sets state 1 so the driver can move on.
 */
using System.Collections.Generic;
using coreSystem;
using setting;


namespace gnosia
{
	public class MakeLoopScenario : ScenarioContents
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
					// Shift binds tighter than &, so this tests bit (1 << id) of the mask; for
					// chara id 3 that is bit value 8.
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
			// Neutral multiplier: every main/target pair gets the emotional effect unscaled.
			return 1.0f;		//1倍
		}
		//--------------------------------------------------------------
		// 他のシナリオで提案されたら表示レートを上げる度合い
		public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
		{
			// Neutral rate, so a proposal from another scenario does not raise this one's display
			// rate.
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
			// shouldCloseByState below is ~1ul, the complement of this mask, so no single state
			// bit both allows opening and triggers closing.
			canOpenByState	=1;

			canNotOpenByAllFlg =0;
			canNotOpenBySceFlg =8;
			canNotOpenByIndFlg=0;

			//終了条件
			shouldCloseByAllFlg=0;
			shouldCloseBySceFlg=0;
			shouldCloseByIndFlg=0;
			shouldCloseByState	=~1ul;
			shouldCloseBySceOnFlg=8;

			//このシナリオが抽選で行われるか
			openSceOnFlg		=3u;

			selMainFlg=0u;
			selTgtFlg=0u;

			peopleMainFlg = new List<int> { 0 } ;//誰の感情データにするか
			peopleTgtFlg = new List<int> { 0 } ;//誰の感情データにするか

			{
				var ac=new ActionContents(true);
				ac.canPlayByState=1;
				ac.canPlayByActionFlg=1;
				// ~1ul covers all 63 bits other than bit 0, the one bit named in
				// canPlayByActionFlg.
				ac.canNotPlayByActionFlg=~1ul;
				ac.changedActionFlg=2;
				ac.reduceActionFlg=1;
				ac.forceForward=true;
				ac.name=Data.sp.m_rs.GetScenarioBaseText(6,0);
				ac.needSelect=-1;
				ac.SelectUser=(ref GameData.scenarioData sd,ref GameData.actionData ad)=>{
					// Once DoIt has set bit 2048, selection returns early and ad keeps its current
					// type and power. On the first pass type 0 is chosen, which DoIt's 0<=ad.type
					// test sends down the screen-change branch.
					if(0<(sd.flg&2048)) return;
					ad.type=0;
					ad.power=1.00f;
				};	
				ac.DoIt=(ref GameData.scenarioData sd,ref GameData.actionData ad)=>{

					// Set before the branch, so whichever branch runs, later SelectUser calls skip
					// re-selecting.
					sd.flg |=2048;

					// A negative type skips the setup screen and only lets the driver go forward.
					if(0<=ad.type){
						// The colour layer goes in its own script with b:false, unlike the
						// screen-switch script below.
						Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(
							mf:(float time)=>{
								Data.sp.SetColorScreen(0xff,50000);
								return true;
							},
							ef:(float time)=>{
								return true;
							},
							b:false
						));
						// Each LoadTexture is followed by WaitLoad, and both loads are issued
						// before the s_MakeLoop script is queued.
						Data.sp.LoadTexture("base_bg");
						Data.sp.WaitLoad();
						Data.sp.LoadTexture("setup");
						Data.sp.WaitLoad();
						Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(
							mf:(float time)=>{
								// The music starts in the same callback as the screen switch, so
								// both begin together.
								Data.sp.SetScreen(Setting.Screen.s_MakeLoop,100,true);
								Data.sp.m_sm.PlayBgm("bgm12",0.0f,1.0f);
								return true;
							},
							ef:(float time)=>{
								return true;
							},
							b:true
						));
						// Fades from layer 50000, set by the first queued script, to 50001 over
						// 0.5; MoveScenario uses the same layers with 0.4.
						Data.sp.SetFadeScreen(new List<uint>{50000}, 50001, 0.5f,0,true,true);
					}
					else{

						Data.gd.forwardNext=true;
					}
				};
				ac.DoAfter=(ref GameData.scenarioData sd,ref GameData.actionData ad)=>{
				};
				ac.FinAtHere=(ref GameData.scenarioData sd,ref GameData.actionData ad)=>{
					Data.gd.forwardNext=true;
				};
				actions.Add(ac);
			}
			{
				var ac=new ActionContents(true);
				ac.canPlayByState=1;
				// Bits 63 and 0. The canNot mask 0x3FFFFFFFFFFFFFFE is bits 1 through 61, so bit
				// 62 appears in neither mask.
				ac.canPlayByActionFlg=0x8000000000000001ul;
				ac.canNotPlayByActionFlg=0x3FFFFFFFFFFFFFFEul;
				ac.changedActionFlg=0;
				ac.reduceActionFlg=1;
				ac.forceForward=true;
				ac.name=Data.sp.m_rs.GetScenarioBaseText(6,1);
				ac.needSelect=-1;
				ac.SelectUser=(ref GameData.scenarioData sd,ref GameData.actionData ad)=>{
					ad.power=1.00f;
				};	
				ac.DoIt=(ref GameData.scenarioData sd,ref GameData.actionData ad)=>{
					// DoIt only forwards; the state change is left to FinAtHere.
					Data.gd.forwardNext=true;
				};
				ac.DoAfter=(ref GameData.scenarioData sd,ref GameData.actionData ad)=>{
				};
				ac.FinAtHere=(ref GameData.scenarioData sd,ref GameData.actionData ad)=>{

					// Leaving the setup screen sets state 1 (the crew is decided); the driver
					// then moves on to the morning (state 4).
					Data.gd.SetState(1);
					Data.gd.forwardNext=true;
				};
			
				actions.Add(ac);
			}


		}
	}
}
