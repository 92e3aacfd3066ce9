/*
 * Builds one scenario as a fixed list of seventeen ActionContents. SetParam creates each action,
 * sets its gating values and assigns four delegates: SelectUser, DoIt, DoAfter and FinAtHere.
 * SelectUser usually picks a speaker by a weighted random draw over a bit mask of eligible
 * characters and reports a power. DoIt marks the speaker in Data.gd.peopleFlg[6], changes hate,
 * friendship and trust, and queues fades, portraits and text through Data.sp. Follow-up actions
 * read Data.gd.actionsDid[Data.gd.doFinishNum] to find the previous speaker, and they tally
 * supporters and objectors there in tuizuiP and ctuizuiP. Bit 10 of sd.flg gates the round of
 * proposals and replies, and the scenario's other overrides only forward to the base class or
 * return 1.0.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using System;
using System.Collections.Generic;
using coreSystem;
using TMPro;

namespace gnosia
{
    public class JinroTohyogoScenario : ScenarioContents
    {
		
		/// <summary>
		/// Returns exactly what the base class returns; the trailing false is reached only when the
		/// base already answered false.
		/// </summary>
		public override bool CanOpen(ref GameData gd)
		{
			if (base.CanOpen(ref gd)) return true;


			return false;	
		}

		/// <summary>
		/// Same forwarding pattern as CanOpen: the base decides, and this override adds no
		/// condition of its own.
		/// </summary>
		public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
		{
			if (base.ShouldClose(ref gd, ref sd)) return true;

			return false;
		}

		/// <summary>
		/// Forwards to the base Open; a base result of true is returned as true and anything else
		/// as false.
		/// </summary>
		public override bool Open(ref GameData gd)
		{
			if (base.Open(ref gd)) return true;
			return false;
		}


		public override void Close(ref GameData gd, ref GameData.scenarioData sd)
		{
			base.Close(ref gd, ref sd);
		}

		public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
		{
			

		}

		public override void CalcBiasAllGame(ref GameData gd)
		{
			if ((gd.baseData.sce_ind_flg[this.id] & 1<<1)>0) {
				for (int i = 0; i < gd.baseData.totalNum; i++) {
					if ((1 << gd.chara[i].id & gd.baseData.sce_ind_charaFlg[this.id]) > 0) {
					}
				}
			}

		}



		/// <summary>
		/// バイアス値計算メソッド
		/// </summary>
		/// <param name="gd"></param>
		/// <param name="sd"></param>
		public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd) { 

			if ((sd.flg & 1) > 0) { }


		}


		/// <summary>
		/// Returns the constant 1.0 for every pair of characters, so this scenario adds no taste
		/// weighting of its own.
		/// </summary>
		public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
		{
			return 1.0f;


		}


		/// <summary>
		/// Constant 1.0 whatever the scenario data holds.
		/// </summary>
		public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
		{
			return 1.0f;

		}

		/// <summary>
		/// シナリオのパラメータをセットする
		/// </summary>
		/// <param name="sid"></param>
		public override void SetParam(int sid)
		{
			this.id = sid; //シナリオの識別番号

			this.priority = 0; //優先シナリオの優先度(大きいほど高い)
			this.absolute = true;
			this.reduceHarapeko = 0; this.eatMain = 0; this.eatTgt = 0;

			this.canOpenByAllFlg = 0; //canOpenByXXXは必ずOpen可になる条件（シナリオ開始)
			this.canOpenBySceFlg = 0;
			this.canOpenByIndFlg = 0;
			this.canOpenByState = (1 << 4); //朝フェーズ

			this.shouldCloseByAllFlg = 0; //shouldCloseByXXXは必ずClose可になる条件（シナリオ終了)
			this.shouldCloseBySceFlg = 0;
			this.shouldCloseByIndFlg = 0;
			this.shouldCloseByState = (1 << 20); //票決え
			this.shouldCloseBySceOnFlg = (1 << 3);
			this.openSceOnFlg = 1 << 0 | 1 << 1;
			this.selMainFlg = 0;
			this.selTgtFlg = 0;
			this.peopleMainFlg = new List<int>() { 0 };
			this.peopleTgtFlg = new List<int>() { 0 };
			ActionContents action;

			//アクション１
			action = new ActionContents();

			// Action 1 runs in the state with bit 16 and needs action flag bit 0. Bit 1 is listed
			// in changedActionFlg, and bit 1 is what actions 2, 13 and 14 require in
			// canPlayByActionFlg.
			action.Initialize();
			action.canPlayByState = (1 << 16);
			action.canPlayByActionFlg = (1 << 0);
			action.canNotPlayByActionFlg = ~(1ul << 0 | 1ul << 1);
			action.changedActionFlg = (1 << 1);
			action.reduceActionFlg = 0;

			action.forceForward = false;

			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 0);

			action.needSelect = -1; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）

			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// The candidates are characters in peopleFlg[1] who are not yet in peopleFlg[6].
				// Because the mask is a ushort, only indexes 0 to 15 can ever pass the bit test in
				// the loop below.
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[1] & (~Data.gd.peopleFlg[6])); //canPlayUserのデフォルト設定

				List<SelPlayerData> spdList = new List<SelPlayerData>();
				int num = 0;
				float sum = 0;
				for(int i=0; i < Data.gd.baseData.totalNum; i++)
                {
					if((ad.canPlayUser >> i & 1) > 0)
                    {
						// The weight grows linearly with the Social attribute and never falls
						// below 0.3 times the factor. For example, Social 0.5 gives 0.5*0.7+0.3 =
						// 0.65.
						float power = 1 * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Social) * 0.7f + 0.3f);
						SelPlayerData spd = new SelPlayerData();
						spd.Initialize(i, -1, power);
						spdList.Add(spd);
						sum += (power);
					}
                }



				// With no candidates, power is set to -1 and mainP, targetP and type stay as they
				// came in.
				if (spdList.Count == 0)
				{
					ad.power = -1;
					return;
				}

				// This is a roulette draw: r is scaled by the total weight and each candidate's
				// weight is subtracted until r falls inside one. With weights [0.65, 1.0], sum
				// 1.65 and GetRandF() 0.6, r is 0.99. It is not below 0.65, so it becomes 0.34,
				// which is below 1.0, so num is 1. If r runs past every weight, num keeps its
				// initial 0.
				float r = util.Util.GetRandF() * sum;

				for (int i = 0; i < spdList.Count; i++)
				{
					if (r < spdList[i].power)
					{
						num = i;

						break;
					}
					r -= (spdList[i].power);
				}

				// The reported power is the sum of all candidate weights, not the winner's weight,
				// so more eligible characters give a larger power.
				ad.power = sum;
				ad.mainP = (int)spdList[num].main; //main対象者
				ad.targetP = (int)spdList[num].tgt; //target対象者
				ad.type = (int)spdList[num].type;

			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				
				// Marking the speaker here is what keeps the ~peopleFlg[6] masks in the SelectUser
				// delegates from choosing this character again while the bit stays set.
				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP); //今日発言するプレイヤーを設定する

				int ed = 0;
				// Bit mainP of peopleFlg[9] picks entry 1 of t_shokei, and a clear bit picks entry
				// 0. The line is split on '|'. Action 16 tests the same bit.
				List<string> mesList = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_shokei[(Data.gd.peopleFlg[9] >> ad.mainP & 0x1L) == 0L ? 0 : 1], '|');
				// The optional second field after '|' is parsed as ed and passed to ShowChara.
				// "xyz|3" gives ed 3. With one field or more than two, ed stays 0, and a
				// non-numeric second field makes int.Parse throw.
				if (mesList.Count == 2) ed = int.Parse(mesList[1]);

				
				Data.gd.GainHate(ad.mainP, 0.10f);

				// The order is: fade layers 0 and 20 onto screen 30, hide every character on layer
				// 20, place the speaker, then wait for the clip animation and the fade before the
				// interface and text appear.
				Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20);
				// When the speaker is index 0 no portrait is shown; pos is forced to 1 and the
				// default clip animation is used. Any other speaker is drawn at GetNextPos() on
				// layer 20.
				if(ad.mainP == 0)
                {
					Data.gd.pos = 1;
					Data.sp.SetNormalClipAnim(-1);
				}
                else
                {
					Data.sp.ShowChara(ad.mainP, ed, Data.gd.GetNextPos(), 20);
					Data.sp.SetNormalClipAnim(Data.gd.pos);
				}

				Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);
				Data.sp.WaitFade(new List<uint>() { 30 }, true, true);

				Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(mesList[0], false, 50, "test");
				
				// flushDoFinish is set only in the DoIt delegates of actions 1, 12 and 13 in this
				// file.
				Data.gd.flushDoFinish = true;
			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Action 13 lists bit 3 in changedActionFlg. With actionFlg bit 3 set and index 0
				// as mainP, the whole recording and doa update below is skipped; every other case
				// runs it.
				if ((Data.gd.actionFlg & (1ul << 3)) == 0 || ad.mainP != 0){
					Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 1, 255, (byte)ad.mainP);
					GameData.character chara = Data.gd.chara[ad.mainP];
					chara.doa = setting.Setting.Doa.doa_Shokei;
					// The day is stored as day - 1 in a byte, so day 1 stores 0.
					Data.gd.baseData.shokeiList[ad.mainP] = (byte)(Data.gd.baseData.day - 1);

					//サイン保持者がいたら、次のターンにずらす
					if (Data.gd.chara[ad.mainP].buf[7] > 0)
					{
						// np comes from GetZeroNum on the speaker's buf[7]. It is used only when
						// it is a valid index below totalNum, and its buf[7] is cleared.
						int np = Data.gd.GetZeroNum(Data.gd.chara[ad.mainP].buf[7]);
						if (np < Data.gd.baseData.totalNum)
						{
							// When np is index 0, bit 34 of sce_flg is also raised.
							if (np == 0)
							{
								Data.gd.baseData.sce_flg |= (1ul << 34);
							}
							Data.gd.chara[np].buf[7] = 0;
						}

						Data.gd.chara[ad.mainP].buf[7] = 0;
					}
					// chara was read before the buf[7] changes and is assigned back here, which is
					// how the doa change reaches the array slot.
					Data.gd.chara[ad.mainP] = chara;
				}
			};



			

			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				// This resets the clip animation with -1, the same reset that most FinAtHere
				// delegates in this scenario perform.
				Data.sp.SetNormalClipAnim(-1);

			};

			// nissi holds the log text for this action; the same RegNissiData call pattern writes
			// the record in DoAfter.
			action.nissi = new List<string>() { Data.sp.m_rs.GetScenarioBaseText(5, 1) };

			actions.Add(action);
			//アクション２

			action = new ActionContents();

			action.Initialize();
			// Action 2 needs action flag bit 1, which action 1 lists in changedActionFlg, and it
			// names bit 1 again in reduceActionFlg.
			action.canPlayByState = (1 << 16);
			action.canPlayByActionFlg = (1 << 1);
			action.canNotPlayByActionFlg = ~(1ul << 0 | 1ul << 1);
			action.changedActionFlg = 0;
			action.reduceActionFlg = (1 << 1);

			action.forceForward = false;

			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 2);

			action.needSelect = 0; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）

			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// The target is the speaker of the action record at doFinishNum, the action this
				// one answers.
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				// The candidates are in peopleFlg[0] but not in peopleFlg[1], and they have not
				// spoken yet (not in peopleFlg[6]).
				ad.canPlayUser = (ushort)(~Data.gd.peopleFlg[1] & ~Data.gd.peopleFlg[6] & Data.gd.peopleFlg[0]);

				List<SelPlayerData> spdList = new List<SelPlayerData>();
				int num = 0;
				float sum = 0;
				// Starting at autoMode skips index 0 whenever autoMode is 1 or more, so index 0
				// never enters the draw in that mode.
				for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
				{
					if ((ad.canPlayUser >> i & 1) > 0)
					{
						// This reads the last vote recorded for day - 1, so each candidate needs
						// at least one entry for that day. The low 4 bits (& 15) hold the voted
						// index, and a character whose last vote already went to the target is
						// skipped.
						int last = Data.gd.chara[i].tohyo_rireki[Data.gd.baseData.day - 1].Count - 1;
						if ((Data.gd.chara[i].tohyo_rireki[Data.gd.baseData.day - 1][last] & 15) != ad.targetP)
						{
							float yokushi = Jinro.GetYokushi(i, 0f);
							// Here will starts as friendship mapped from [0,1] to [-1,1], minus
							// yokushi. For example, GetFriend 0.8 and yokushi 0.1 give 0.6 - 0.1 =
							// 0.5.
							float will = (Data.gd.GetFriend(i, ad.targetP) - 0.5f) * 2f - yokushi;
							// Lower p_rate toward the target lowers will in proportion to Social.
							// p_rate 0.7 and Social 0.5 subtract 0.15, leaving 0.35 in the
							// example.
							will -= (1f - Data.gd.chara[i].p_rate[ad.targetP]) * Data.gd.GetAttr(i, setting.Setting.E_att.at_Social, true);
							// When this character's knowledge marks the target as y_Jinro, the
							// Courage attribute is subtracted as well.
							if (Data.gd.chara[i].knowledge[ad.targetP] == setting.Setting.Yakuwari.y_Jinro)
							{
								will -= 1f * Data.gd.GetAttr(i, setting.Setting.E_att.at_Courage, true);
							}

							// Only positive will gives a weight. Continuing the example, Neat 0.4
							// and Social 0.5 give 100*0.35*(0.2+0.15+0.2) = 19.25.
							if (will > 0f)
							{
								float power = 100f * will * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Neat) * 0.5f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Social) * 0.3f + 0.2f);
								SelPlayerData spd = new SelPlayerData();
								spd.Initialize(i, ad.targetP, power);
								spdList.Add(spd);
								sum += (power);
							}
						}
					}
				}

				if (spdList.Count == 0)
				{
					// With no NPC candidates, power 0 is used if index 0 is eligible and autoMode
					// is on, which keeps index 0 distinct from the -1 "nobody" case.
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0;
					}
					else
					{
						ad.power = -1;
					}
					return;
				}

				float r = util.Util.GetRandF() * sum;

				for (int i = 0; i < spdList.Count; i++)
				{
					if (r < spdList[i].power)
					{
						num = i;

						break;
					}
					r -= (spdList[i].power);
				}

				// targetP is not copied from the draw; it was already set from the previous
				// speaker, and every candidate was initialized with that same target.
				ad.power = sum;
				ad.mainP = (int)spdList[num].main; //main対象者
				ad.type = (int)spdList[num].type;
			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP); //今日発言するプレイヤーを設定する

				int ed = 0;
				// The t_wakare line gets {0} replaced with the target's display name before the
				// '|' field is parsed.
				List<string> mesList = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_wakare[ad.type >= 0 ? 0 : 0], '|');
				mesList[0] = mesList[0].Replace("{0}", Data.Chara[Data.gd.chara[ad.targetP].id].name);
				if (mesList.Count == 2) ed = int.Parse(mesList[1]);

				Data.gd.GainHate(ad.mainP, 0.10f);
				// Friendship rises in both directions by 0.25 + GetRandF()*0.25. Each direction
				// makes its own random draw, so the two changes can differ.
				Data.gd.ChangeFriend(ad.mainP, ad.targetP, 0.25f + util.Util.GetRandF() * 0.25f);
				Data.gd.ChangeFriend(ad.targetP, ad.mainP, 0.25f + util.Util.GetRandF() * 0.25f);

				Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20);
				// When index 0 speaks, the target is shown at pos 1 instead, so the listener's
				// portrait fills the screen.
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.ShowChara(ad.targetP, ed, Data.gd.pos, 20);
					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.ShowChara(ad.mainP, ed, Data.gd.GetNextPos(), 20);
					Data.sp.SetNormalClipAnim(Data.gd.pos);
				}

				Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);
				Data.sp.WaitFade(new List<uint>() { 30 }, true, true);

				Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(mesList[0], false, 50, "test");
			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

			};




			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.sp.SetNormalClipAnim(-1);

			};

			actions.Add(action);
			//アクション３

			action = new ActionContents();

			action.Initialize();
			// canPlayBy takes bits 0 and 63. The blocking mask 0x7ffffffffffffff0 has bits 4
			// through 62 set, so flags in bits 0-3 and 63 do not block this action.
			action.canPlayByState = (1 << 16);
			action.canPlayByActionFlg = (1ul << 0 | 1ul<<63);
			action.canNotPlayByActionFlg = (0x7ffffffffffffff0);
			action.changedActionFlg = 0;
			action.reduceActionFlg = (1ul << 0);
			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 3);
			action.needSelect = -1; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）

			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// No speaker is chosen: mainP and targetP are -1, no one is eligible, and the
				// fixed power of 10000 is reported.
				ad.canPlayUser = 0;
				ad.power = 10000.0f;
				ad.mainP = -1;
				ad.targetP = -1;
				ad.type = 0;
			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// DoIt only asks the flow to move on; all the work happens in FinAtHere.
				Data.gd.forwardNext = true; 
			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

			};




			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// SetState(20) matches shouldCloseByState (1 << 20) set above. Before the cold
				// dialogue, the step also fades the music out, fades layers 0, 20 and 50 onto
				// screen 50001, unloads the place and waits for that fade.
				Data.gd.clearKouho = true;
				Data.gd.recalHY = true;
				Data.gd.SetState(20);
				Data.sp.m_sm.FadeBgm(-1f, 0f, 1.5f);
				Data.sp.SetFadeScreen(new List<uint>() { 0, 20, 50 }, 50001, 0.8f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>() { 50001 }, true, false);
				Data.sp.ShowColdDialogue();
			};

			actions.Add(action);



			//アクション4:人狼への投票

			action = new ActionContents();

			action.Initialize();
			// Action 4 belongs to the state with bit 17 and needs action flag bit 0, which it also
			// names in reduceActionFlg.
			action.canPlayByState = (1 << 17);
			action.canPlayByActionFlg = (1 << 0);
			action.canNotPlayByActionFlg = ~(1ul << 0);
			action.changedActionFlg = 0;
			action.reduceActionFlg = (1 << 0);

			action.forceForward = false;

			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 4);

			action.needSelect = -1; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）

			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// The candidates are in peopleFlg[0] but not in peopleFlg[1], and they have not
				// spoken yet.
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[1] & ~Data.gd.peopleFlg[6]);

				List<SelPlayerData> spdList = new List<SelPlayerData>();
				int num = 0;
				float sum = 0;
				// The loop starts at 1, so index 0 never takes part in the draw; the empty case
				// below hands the turn to index 0 instead.
				for (int i = 1; i < Data.gd.baseData.totalNum; i++)
				{
					if ((ad.canPlayUser >> i & 1) > 0)
					{
						// Same weight shape as action 1, scaled by 1.01. Social 0.5 gives
						// 1.01*0.65 = 0.6565.
						float power = 1.01f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Social) * 0.7f + 0.3f);
						SelPlayerData spd = new SelPlayerData();
						spd.Initialize(i, -1, power);
						spdList.Add(spd);
						sum += (power);
					}
				}

				if (spdList.Count == 0)
				{
					// With no NPC candidates, index 0 becomes the speaker with power 1 and type 0.
					ad.power = 1;
					ad.mainP = 0;
					ad.type = 0;
					return;
				}

				float r = util.Util.GetRandF() * sum;

				for (int i = 0; i < spdList.Count; i++)
				{
					if (r < spdList[i].power)
					{
						num = i;

						break;
					}
					r -= (spdList[i].power);
				}

				ad.power = sum;
				ad.mainP = (int)spdList[num].main; //main対象者
				ad.targetP = (int)spdList[num].tgt; //target対象者
				ad.type = (int)spdList[num].type;

			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				
				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP); //今日発言するプレイヤーを設定する

				int ed = 0;
				List<string> mesList = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_tohyo_sai[ad.type >= 0 ? 0 : 0], '|');
				if (mesList.Count == 2) ed = int.Parse(mesList[1]);

				string nameList;
				// When peopleFlg[0] equals peopleFlg[1], text (5, 33) fills {0}. Otherwise
				// GetNameList joins the members of peopleFlg[1] using text (5, 34).
				if(Data.gd.peopleFlg[0] == Data.gd.peopleFlg[1])
                {
					nameList = Data.sp.m_rs.GetScenarioBaseText(5, 33);
				}
                else
                {
					nameList = Data.gd.GetNameList(ad.mainP, Data.gd.peopleFlg[1], Data.sp.m_rs.GetScenarioBaseText(5, 34));
				}
				

				mesList[0] = mesList[0].Replace("{0}", nameList);

				Data.gd.GainHate(ad.mainP, 0.10f);

				Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20);
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.ShowChara(ad.mainP, ed, Data.gd.GetNextPos(), 20);
					Data.sp.SetNormalClipAnim(Data.gd.pos);
				}

				Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);
				Data.sp.WaitFade(new List<uint>() { 30 }, true, true);

				Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(mesList[0], false, 50, "test");
			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 0, 255, (byte)ad.mainP);
				// After logging, the state moves to 9 and the music is changed through
				// ChangeBgmWithTrust.
				Data.gd.SetState(9);
				Data.sp.ChangeBgmWithTrust();
			};




			

			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.sp.SetNormalClipAnim(-1);

				// The closing discussion message uses text (5, 5).
				Data.sp.ShowDiscussMes(Data.sp.m_rs.GetScenarioBaseText(5, 5), 45002);

			};

			action.nissi = new List<string>() { Data.sp.m_rs.GetScenarioBaseText(5, 6) };

			actions.Add(action);



			//アクション5:人狼への投票をくり返す

			action = new ActionContents();

			action.Initialize();
			// Action 5 belongs to the state with bit 18, the state that actions 6 to 11 and 17
			// also use.
			action.canPlayByState = (1 << 18);
			action.canPlayByActionFlg = (1 << 0);
			action.canNotPlayByActionFlg = ~(1ul << 0);
			action.changedActionFlg = 0;
			action.reduceActionFlg = (1 << 0);

			action.forceForward = false;

			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 7);

			action.needSelect = -1; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）

			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {

				// Once sd.flg bit 10 (0x400) is set, this action leaves ad untouched and proposes
				// nothing. Actions 6 to 9 require the same bit.
				if ((sd.flg & 0x400) != 0 ) return;

				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[1] & ~Data.gd.peopleFlg[6]);

				List<SelPlayerData> spdList = new List<SelPlayerData>();
				int num = 0;
				float sum = 0;
				for (int i = 1; i < Data.gd.baseData.totalNum; i++)
				{
					if ((ad.canPlayUser >> i & 1) > 0)
					{
						float power = 1.01f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Social) * 0.7f + 0.3f);
						SelPlayerData spd = new SelPlayerData();
						// Weights are scaled by 500, so Social 0.5 gives 0.6565*500 = 328.25. The
						// sum, and so the reported power, grows by the same factor.
						spd.Initialize(i, -1, power * 500);
						spdList.Add(spd);
						sum += (power * 500);
					}
				}

				if (spdList.Count == 0)
				{
					// As in action 4, index 0 speaks with power 1 when no NPC is eligible.
					ad.power = 1;
					ad.mainP = 0;
					ad.type = 0;
					return;
				}

				float r = util.Util.GetRandF() * sum;

				for (int i = 0; i < spdList.Count; i++)
				{
					if (r < spdList[i].power)
					{
						num = i;

						break;
					}
					r -= (spdList[i].power);
				}

				ad.power = sum;
				ad.mainP = (int)spdList[num].main; //main対象者
				ad.targetP = (int)spdList[num].tgt; //target対象者
				ad.type = (int)spdList[num].type;



			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				
				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP); //今日発言するプレイヤーを設定する

				int ed = 0;
				List<string> mesList = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_tohyo_kurikaeshi[ad.type >= 0 ? 0 : 0], '|');
				if (mesList.Count == 2) ed = int.Parse(mesList[1]);

				Data.gd.GainHate(ad.mainP, 0.05f);

				Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20);
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.ShowChara(ad.mainP, ed, Data.gd.GetNextPos(), 20);
					Data.sp.SetNormalClipAnim(Data.gd.pos);
				}

				Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);
				Data.sp.WaitFade(new List<uint>() { 30 }, true, true);

				Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(mesList[0], false, 50, "test");
			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 0, 255, 15);
				// 1024u is 0x400, bit 10, the bit tested by this action's SelectUser and by
				// actions 6 to 9.
				ChangeSceOnFlg(ref Data.gd, ref sd, 1024u);
				Data.sp.ChangeBgmWithTrust();
			};





			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.sp.SetNormalClipAnim(-1);
				Data.sp.ShowDiscussMes(Data.sp.m_rs.GetScenarioBaseText(5, 8), 45002);


			};

			action.nissi = new List<string>() { Data.sp.m_rs.GetScenarioBaseText(5, 9) };

			actions.Add(action);


			//アクション6

			action = new ActionContents();

			action.Initialize();
			// Action 6 lists bit 1 in changedActionFlg; actions 8 and 9 require that bit and reply
			// to this proposal.
			action.canPlayByState = (1 << 18);
			action.canPlayByActionFlg = (1 << 0);
			action.canNotPlayByActionFlg = ~(1ul << 0);
			action.changedActionFlg = (1 << 1);
			action.reduceActionFlg = 0;

			action.forceForward = false;

			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 10);
			action.shoudShowCommandName = true;
			action.needSelect = 0; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）

			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {


				// This runs only after bit 10 of sd.flg is set; before that, ad stays as it came
				// in.
				if ((sd.flg & 0x400) == 0) return;

				ad.canPlayUser = (ushort)(~Data.gd.peopleFlg[1] & ~Data.gd.peopleFlg[6] & Data.gd.peopleFlg[0]);

				List<SelPlayerData> spdList = new List<SelPlayerData>();
				int num = 0;
				float sum = 0;
				for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
				{
					// The candidate loop skips Data.gd.mainP, the game-wide field, not ad.mainP.
					if ((ad.canPlayUser >> i & 1) > 0 && i != Data.gd.mainP)
					{
						// The score starts at minus yokushi and then gains one rate term for each
						// member j of peopleFlg[1] other than i.
						float power = -Jinro.GetYokushi(i, 0f);
						for (int j = 0; j < Data.gd.baseData.totalNum; j++)
						{
							if (i != j && (Data.gd.peopleFlg[1] >> j & 1) > 0)
							{
								// For example, Neat 0.4, Desire 0.5 and Playful 0.2 give 0.14 +
								// 0.2 + 0.05 = 0.39. Inside trust 0.3 toward j then leaves 0.09.
								float rate = Data.gd.GetAttr(i, setting.Setting.E_att.at_Neat, true) * 0.35f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Desire) * 0.4f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful) * 0.25f;

								rate -= Data.gd.GetInsideTrust(i, j);

								// For roles whose enum value is above 5, a high i_rate[j] raises
								// the rate; for the others, a low i_rate[j] does. Both are
								// weighted by Logic.
								if ((int)Data.gd.chara[i].p_yaku > 5)
								{
									rate += Data.gd.chara[i].i_rate[j] * Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic);
								}
								else
								{
									rate += (1f - Data.gd.chara[i].i_rate[j]) * Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic);
								}

								// Friendship toward j lowers the rate, weighted between 0.5 and
								// 1.0 by Logic.
								rate -= Data.gd.GetFriend(i, j) * (0.5f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, true) * 0.5f);

								// When bit j of buf[13] is set, 100 is subtracted, which in
								// practice keeps this character from proposing against that
								// member.
								if ((Data.gd.chara[i].buf[13] & 1 << j) > 0)
								{
									rate -= 100f;
								}

								power += rate;
							}
						}

						// Only positive totals enter the draw, scaled by 100. A total of 0.3
						// becomes a weight of 30.
						if (power > 0f)
						{
							SelPlayerData spd = new SelPlayerData();
							spd.Initialize(i, -1, power * 100);
							spdList.Add(spd);
							sum += (power * 100);
						}
					}
				}

				if (spdList.Count == 0)
				{
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0;
					}
					else
					{
						ad.power = -1;
					}
					return;
				}

				float r = util.Util.GetRandF() * sum;

				for (int i = 0; i < spdList.Count; i++)
				{
					if (r < spdList[i].power)
					{
						num = i;

						break;
					}
					r -= (spdList[i].power);
				}

				ad.power = sum;
				ad.mainP = (int)spdList[num].main; //main対象者
				ad.targetP = (int)spdList[num].tgt; //target対象者
				ad.type = (int)spdList[num].type;
				// The supporter and objector bit sets start empty here, so actions 8 and 9 tally
				// against a clean record for this proposal.
				ad.tuizuiP = 0;
				ad.ctuizuiP = 0;

			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				

				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP); //今日発言するプレイヤーを設定する

				// In auto mode, when index 0 speaks, the type is forced to 0, the same type the
				// draw gives this action.
				if (Data.gd.baseData.autoMode > 0 && ad.mainP == 0) ad.type = 0;

				int ed = 0;
				List<string> mesList = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_tohyo_jeno[ad.type >= 0 ? 0 : 0], '|');

				// GetNameList builds the {0} text from peopleFlg[1] with text (4, 70).
				string nameList = Data.gd.GetNameList(ad.mainP, Data.gd.peopleFlg[1], Data.sp.m_rs.GetScenarioBaseText(4, 70));

				mesList[0] = mesList[0].Replace("{0}", nameList);

				if (mesList.Count == 2) ed = int.Parse(mesList[1]);
				
				Data.gd.GainHate(ad.mainP, 0.20f);

				// Every member of peopleFlg[1] other than the speaker loses 0.1 inside trust and
				// 0.2 friendship toward the speaker.
				for (int i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					if (ad.mainP != i && (Data.gd.peopleFlg[1] >> i & 1) > 0)
					{
						Data.gd.ChangeInsideTrust(i, ad.mainP, -0.1f);
						Data.gd.ChangeFriend(i, ad.mainP, -0.2f);
					}
				}

				Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20);
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.ShowChara(ad.mainP, ed, Data.gd.GetNextPos(), 20);
					Data.sp.SetNormalClipAnim(Data.gd.pos);
				}

				Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);
				Data.sp.WaitFade(new List<uint>() { 30 }, true, true);

				Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(mesList[0], false, 50, "test");
			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

			};



			

			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			};

			actions.Add(action);

			//アクション7

			action = new ActionContents();

			action.Initialize();
			// Action 7 uses the same gating as action 6 and also lists bit 1 in changedActionFlg.
			action.canPlayByState = (1 << 18);
			action.canPlayByActionFlg = (1ul << 0);
			action.canNotPlayByActionFlg = ~(1ul << 0);
			action.changedActionFlg = (1ul << 1);
			action.reduceActionFlg = 0;

			action.forceForward = false;

			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 11);
			action.shoudShowCommandName = true;
			action.needSelect = 0; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）

			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {

				if ((sd.flg & 0x400) == 0) return;

				ad.canPlayUser = (ushort)(~Data.gd.peopleFlg[1] & ~Data.gd.peopleFlg[6] & Data.gd.peopleFlg[0]);

				List<SelPlayerData> spdList = new List<SelPlayerData>();
				int num = 0;
				float sum = 0;
				for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
				{
					if ((ad.canPlayUser >> i & 1) > 0 && i != Data.gd.mainP)
					{
						float power = -Jinro.GetYokushi(i, 0f);
						for (int j = 0; j < Data.gd.baseData.totalNum; j++)
						{
							if (i != j && (Data.gd.peopleFlg[1] >> j & 1) > 0)
							{
								// This is the mirror of action 6's score. Neat now weighs 0.45,
								// and Desire is read with the third argument true.
								float rate = Data.gd.GetAttr(i, setting.Setting.E_att.at_Neat) * 0.45f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Desire, true) * 0.30f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful) * 0.25f;

								// This subtracts (1 - trust), so high inside trust toward j raises
								// the rate. Trust 0.8 subtracts only 0.2.
								rate -= 1f - Data.gd.GetInsideTrust(i, j);

								if ((int)Data.gd.chara[i].p_yaku > 5)
								{
									// Multiplication binds first, so this adds 1 -
									// (i_rate[j]*Logic). i_rate 0.5 and Logic 0.6 add 1 - 0.3 =
									// 0.7.
									rate += 1f - Data.gd.chara[i].i_rate[j] * Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic);
								}
								else
								{
									rate += Data.gd.chara[i].i_rate[j] * Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic);
								}

								// Friendship toward j now raises the rate, weighted between 0.25
								// and 1.0 by Logic.
								rate += Data.gd.GetFriend(i, j) * (0.25f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, true) * 0.75f);

								// Here the buf[13] bit for j adds 1 instead of subtracting.
								if ((Data.gd.chara[i].buf[13] & 1 << j) > 0)
								{
									rate += 1f;
								}

								power += rate;
							}
						}

						if (power > 0f)
						{
							SelPlayerData spd = new SelPlayerData();
							// The fourth argument gives the candidate type 1, which sets ad.type
							// after the draw. Actions 8 and 9 read it to tell this proposal from
							// action 6's.
							spd.Initialize(i, -1, power * 100, 1);
							spdList.Add(spd);
							sum += (power * 100);
						}
					}
				}

				if (spdList.Count == 0)
				{
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0;
						// The auto-mode fallback for index 0 keeps type 1, so a reply still sees
						// this kind of proposal.
						ad.type = 1;
					}
					else
					{
						ad.power = -1;
					}
					return;
				}

				float r = util.Util.GetRandF() * sum;

				for (int i = 0; i < spdList.Count; i++)
				{
					if (r < spdList[i].power)
					{
						num = i;

						break;
					}
					r -= (spdList[i].power);
				}

				ad.power = sum;
				ad.mainP = (int)spdList[num].main; //main対象者
				ad.targetP = (int)spdList[num].tgt; //target対象者
				ad.type = (int)spdList[num].type;
				ad.tuizuiP = 0;
				ad.ctuizuiP = 0;

			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				
				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP); //今日発言するプレイヤーを設定する

				// In auto mode index 0 is forced to type 1, matching this action's draw.
				if (Data.gd.baseData.autoMode > 0 && ad.mainP == 0) ad.type = 1;

				int ed = 0;
				List<string> mesList = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_tohyo_alive[ad.type >= 0 ? 0 : 0], '|');

				string nameList = Data.gd.GetNameList(ad.mainP, Data.gd.peopleFlg[1], Data.sp.m_rs.GetScenarioBaseText(4, 70));

				mesList[0] = mesList[0].Replace("{0}", nameList);

				if (mesList.Count == 2) ed = int.Parse(mesList[1]);

				Data.gd.GainHate(ad.mainP, 0.20f);

				for (int i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					if (ad.mainP != i && (Data.gd.peopleFlg[1] >> i & 1) > 0)
					{
						// Members of peopleFlg[1] gain 0.075 inside trust and 0.15 friendship
						// toward the speaker, the opposite direction of action 6.
						Data.gd.ChangeInsideTrust(i, ad.mainP, 0.075f);
						Data.gd.ChangeFriend(i, ad.mainP, 0.15f);
					}
				}

				Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20);
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.ShowChara(ad.mainP, ed, Data.gd.GetNextPos(), 20);
					Data.sp.SetNormalClipAnim(Data.gd.pos);
				}

				Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);
				Data.sp.WaitFade(new List<uint>() { 30 }, true, true);

				Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(mesList[0], false, 50, "test");
			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

			};


			

			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.sp.SetNormalClipAnim(-1);
			};

			actions.Add(action);


			//アクション8:賛成

			action = new ActionContents();

			action.Initialize();
			action.canPlayByState = (1 << 18);
			// Action 8 requires action flag bit 1, which actions 6 and 7 list in changedActionFlg.
			action.canPlayByActionFlg = (1ul << 1);
			action.canNotPlayByActionFlg = ~(1ul << 0 | 1ul << 1);
			action.changedActionFlg = 0;
			action.reduceActionFlg = 0;

			action.forceForward = false;
			action.shoudShowCommandName = true;
			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 12);
			action.needSelect = 0; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）
			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {

				if ((sd.flg & 0x400) == 0) return;

				// The proposal being answered is the record at doFinishNum. Its speaker becomes
				// the target and its type (0 from action 6, 1 from action 7) picks which formula
				// applies.
				int tgtNum = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;

				ad.canPlayUser = (ushort)(~Data.gd.peopleFlg[1] & ~Data.gd.peopleFlg[6] & Data.gd.peopleFlg[0]);
				ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
				ad.targetP = tgtNum;
				
				List<SelPlayerData> spdList = new List<SelPlayerData>();
				int num = 0;
				float sum = 0;
				for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
				{
					if ((ad.canPlayUser >> i & 1) > 0 && i != Data.gd.mainP)
					{
						// The charisma rate seeds every per-member rate, so it is added once for
						// each member j. With 3 members and charisma 0.2 it contributes 0.6.
						float charisma = Jinro.GetHanronCharismaRate(tgtNum, i); //カリスマ率は加算値にしておく
						// Half of yokushi is subtracted once per candidate, not once per member.
						float power = -Jinro.GetYokushi(i, 0f) * 0.5f; //欲求不満は加算値で（カリスマがかなりの差でないとひっくり返らないように。ゲーム的に）

						for (int j = 0; j < Data.gd.baseData.totalNum; j++)
						{
							if (i != j && (Data.gd.peopleFlg[1] >> j & 1) > 0)
							{
								float rate = charisma;

								// For a type-0 proposal the terms follow action 6's score, but a
								// buf[13] bit subtracts 10 instead of 100.
								if (ad.type == 0)
								{
									rate += Data.gd.GetAttr(i, setting.Setting.E_att.at_Neat, true) * 0.35f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Desire) * 0.4f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful) * 0.25f;

									rate -= Data.gd.GetInsideTrust(i, j);

									if ((int)Data.gd.chara[i].i_yaku > 5)
									{
										rate += Data.gd.chara[i].i_rate[j] * Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic);

										// A y_Jinro character who knows j is y_Jinro loses
										// Neat*0.75 plus Playful*0.5, which makes agreeing less
										// likely.
										if (Data.gd.chara[i].i_yaku == setting.Setting.Yakuwari.y_Jinro)
										{
											if (Data.gd.chara[i].knowledge[j] == setting.Setting.Yakuwari.y_Jinro)
											{
												rate -= Data.gd.GetAttr(i, setting.Setting.E_att.at_Neat) * 0.75f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful, true) * 0.5f;
											}
										}
										else if (Data.gd.chara[i].p_yaku == setting.Setting.Yakuwari.y_Kyojin)
										{
											// For y_Kyojin, GetRate returns polite for j against
											// y_Jinro from i_rateTbl. The rate drops by polite
											// scaled between 0.35 and 1.0 by Logic, and by a
											// further 3 when polite reaches 1.
											float? k = null;
											float polite = Jinro.GetRate(j, Data.gd.chara[i].i_rateTbl, setting.Setting.Yakuwari.y_Jinro, ref k);
											rate -= polite * (0.35f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic) * 0.65f); //Jinroに歩み寄る
											if (polite >= 1)
											{
												rate -= 3;
											}
										}

									}
									else
									{
										rate += (1 - Data.gd.chara[i].i_rate[j]) * Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic);
									}

									rate -= Data.gd.GetFriend(i, j) * (0.5f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, true) * 0.5f);

									if ((Data.gd.chara[i].buf[13] & 1 << j) > 0)
									{
										rate -= 10;
									}

								}
								else
								{
									// For a type-1 proposal the terms follow action 7's score,
									// with a buf[13] bit adding 10.
									rate += Data.gd.GetAttr(i, setting.Setting.E_att.at_Neat) * 0.45f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Desire, true) * 0.30f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful) * 0.25f;

									rate -= 1 - Data.gd.GetInsideTrust(i, j);

									if ((int)Data.gd.chara[i].i_yaku > 5)
									{
										rate += 1 - Data.gd.chara[i].i_rate[j] * Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic);
									}
									else
									{
										rate += Data.gd.chara[i].i_rate[j] * Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic);
									}

									rate += Data.gd.GetFriend(i, j) * (0.25f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, true) * 0.75f);

									if ((Data.gd.chara[i].buf[13] & 1 << j) > 0)
									{
										rate += 10;
									}

								}

								power += rate;
							}
						}
						
						// Positive totals are scaled by 100 and keep both the proposal's target
						// and its type.
						if (power > 0)
						{
							SelPlayerData spd = new SelPlayerData();
							spd.Initialize(i, ad.targetP, power * 100, ad.type);
							spdList.Add(spd);
							sum += (power * 100);
						}
					}
				}

				if (spdList.Count == 0)
				{
					// As in actions 6 and 7, auto mode with index 0 eligible gives power 0 instead
					// of -1.
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0;
					}
					else
					{
						ad.power = -1;
					}
					return;
				}

				float r = util.Util.GetRandF() * sum;

				for (int i = 0; i < spdList.Count; i++)
				{
					if (r < spdList[i].power)
					{
						num = i;

						break;
					}
					r -= (spdList[i].power);
				}

				ad.power = sum;
				ad.mainP = (int)spdList[num].main; //main対象者
				ad.targetP = (int)spdList[num].tgt; //target対象者
				ad.type = (int)spdList[num].type;
			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				
				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP); //今日発言するプレイヤーを設定する

				// The responder's bit is added to tuizuiP of the proposal record itself, copied
				// out, changed and stored back. Action 10 counts these bits.
				GameData.actionData act = Data.gd.actionsDid[Data.gd.doFinishNum];
				act.tuizuiP |= (ushort)(1 << ad.mainP);
				Data.gd.actionsDid[Data.gd.doFinishNum] = act;
				int ed = 0;
				// Type 0 uses the t_tohyo_jeno_ok line and type 1 the t_tohyo_alive_ok line.
				List<string> mesList = util.Util.Split(ad.type == 0 ? Data.Chara[Data.gd.chara[ad.mainP].id].t_tohyo_jeno_ok[0] : Data.Chara[Data.gd.chara[ad.mainP].id].t_tohyo_alive_ok[0], '|');
				if (mesList.Count == 2) ed = int.Parse(mesList[1]);

				Data.gd.GainHate(ad.mainP, 0.05f);
				for (int i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					if (ad.mainP != i && (Data.gd.peopleFlg[1] >> i & 1)>0)
					{
						// Agreeing with a type-0 proposal costs 0.1 trust and 0.15 friendship from
						// each other member of peopleFlg[1]. Agreeing with type 1 gains 0.05 and
						// 0.075.
						Data.gd.ChangeInsideTrust(i, ad.mainP, ad.type == 0 ? -0.1f : 0.05f);
						Data.gd.ChangeFriend(i, ad.mainP, ad.type == 0 ? -0.15f : 0.075f);
					}
				}

				Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20);
				// When index 0 replies, the proposer is shown instead. Otherwise two clip
				// rectangles are set: layer 0 at x = 180*pos and layer 20 at x = -60 + 240*pos.
				// pos 1 gives 180 and 180, and pos 2 gives 360 and 420.
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.ShowChara(ad.targetP, ed, Data.gd.pos, 20);
					
					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.ShowChara(ad.mainP, ed, Data.gd.GetNextPos(), 20);
					Data.sp.SetClipAnim(new List<uint>() { 0 }, new Vector4(180 * Data.gd.pos, 60, 600, 337.5f), 0.4f, -2.5f, false, null, true); //targetは真ん中
					Data.sp.SetClipAnim(new List<uint>() { 20 }, new Vector4(-60+240 * Data.gd.pos, 60, 600, 337.5f), 0.4f, -2.5f, false, null, true); //revは手前左右に一つずつ
				}

				Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);
				Data.sp.WaitFade(new List<uint>() { 30 }, true, true);

				Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(mesList[0], false, 50, "test");
			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				
			
			};
			



			

			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.sp.SetNormalClipAnim(-1);

				

			};

			actions.Add(action);


			//アクション9:反論

			action = new ActionContents();

			action.Initialize();
			// Action 9, the objection, mirrors action 8 with the same gating, so both can answer
			// the same proposal.
			action.canPlayByState = (1 << 18);
			action.canPlayByActionFlg = (1ul << 1);
			action.canNotPlayByActionFlg = ~(1ul << 0 | 1ul << 1);
			action.changedActionFlg = 0;
			action.reduceActionFlg = 0;
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 13);
			action.shoudShowCommandName = true;
			action.needSelect = 0; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）
			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {

				if ((sd.flg & 0x400) == 0) return;

				int tgtNum = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;

				ad.canPlayUser = (ushort)(~Data.gd.peopleFlg[1] & ~Data.gd.peopleFlg[6] & Data.gd.peopleFlg[0]);
				ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
				ad.targetP = tgtNum;

				List<SelPlayerData> spdList = new List<SelPlayerData>();
				int num = 0;
				float sum = 0;
				for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
				{
					if ((ad.canPlayUser >> i & 1) > 0 && i != Data.gd.mainP)
					{
						float charisma = Jinro.GetHanronCharismaRate(tgtNum, i);  //カリスマ率は、単純比率
						float power =  -Jinro.GetYokushi(i, 0f) * 0.5f; //欲求不満は加算値で（カリスマがかなりの差でないとひっくり返らないように。ゲーム的に）

						for (int j = 0; j < Data.gd.baseData.totalNum; j++)
						{
							if (i != j && (Data.gd.peopleFlg[1] >> j & 1) > 0)
							{
								float rate = charisma;

								// The type test is reversed from action 8. Objecting to a type-1
								// proposal uses action 6's terms, and objecting to type 0 uses
								// action 7's terms.
								if (ad.type == 1)
								{
									rate += Data.gd.GetAttr(i, setting.Setting.E_att.at_Neat, true) * 0.35f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Desire) * 0.40f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful) * 0.25f;

									rate -= Data.gd.GetInsideTrust(i, j);

									if ((int)Data.gd.chara[i].i_yaku > 5)
									{
										rate += Data.gd.chara[i].i_rate[j] * Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic);

										if(Data.gd.chara[i].i_yaku == setting.Setting.Yakuwari.y_Jinro)
										{
											if(Data.gd.chara[i].knowledge[j] == setting.Setting.Yakuwari.y_Jinro)
											{
												// Here a y_Jinro who knows j is y_Jinro gains
												// Neat*0.75 plus Playful*0.5, so objecting becomes
												// more likely.
												rate += Data.gd.GetAttr(i, setting.Setting.E_att.at_Neat) * 0.75f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful, true)*0.5f; //人狼が人狼を知っていたら、反論する
											}
										}
										else if (Data.gd.chara[i].p_yaku == setting.Setting.Yakuwari.y_Kyojin)
										{
											float? k = null;
											float polite = Jinro.GetRate(j, Data.gd.chara[i].i_rateTbl, setting.Setting.Yakuwari.y_Jinro, ref k);
											// For y_Kyojin, polite is added instead of subtracted,
											// plus 2 when polite reaches 1.
											rate += polite * (0.35f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic)*0.65f); //Jinroに歩み寄る
											if(polite>=1)
											{
												rate += 2;
											}
										}

									}
									else
									{
										rate += (1 - Data.gd.chara[i].i_rate[j]) * Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic);
									}

									rate -= Data.gd.GetFriend(i, j) * (0.5f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, true) * 0.5f);

									if ((Data.gd.chara[i].buf[13] & 1 << j) > 0)
									{
										rate -= 10;
									}
								}
								else
								{
									rate += Data.gd.GetAttr(i, setting.Setting.E_att.at_Neat) * 0.45f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Desire, true) * 0.30f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful) * 0.25f;

									rate -= 1 - Data.gd.GetInsideTrust(i, j);

									if ((int)Data.gd.chara[i].i_yaku > 5)
									{
										rate += 1 - Data.gd.chara[i].i_rate[j] * Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic);
									}
									else
									{
										rate += Data.gd.chara[i].i_rate[j] * Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic);
									}

									rate += Data.gd.GetFriend(i, j)*(0.25f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, true)*0.75f);

									if ((Data.gd.chara[i].buf[13] & 1 << j) > 0)
									{
										rate += 10; //崇拝してる人相手だと反論する
									}

								}

								power += rate;
							}
						}


						if (power > 0)
						{
							SelPlayerData spd = new SelPlayerData();
							spd.Initialize(i, ad.targetP, power * 100, ad.type);
							spdList.Add(spd);
							sum += (power * 100);
						}

					}
				}

				if (spdList.Count == 0)
				{
					if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
					{
						ad.power = 0;
					}
					else
					{
						ad.power = -1;
					}
					return;
				}

				float r = util.Util.GetRandF() * sum;

				for (int i = 0; i < spdList.Count; i++)
				{
					if (r < spdList[i].power)
					{
						num = i;

						break;
					}
					r -= (spdList[i].power);
				}

				ad.power = sum;
				ad.mainP = (int)spdList[num].main; //main対象者
				ad.targetP = (int)spdList[num].tgt; //target対象者
				ad.type = (int)spdList[num].type;
			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				
				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP); //今日発言するプレイヤーを設定する

				GameData.actionData act = Data.gd.actionsDid[Data.gd.doFinishNum];
				// The objector's bit goes into ctuizuiP of the proposal record, the count that
				// action 10 weighs against tuizuiP.
				act.ctuizuiP |= (ushort)(1 << ad.mainP);
				Data.gd.actionsDid[Data.gd.doFinishNum] = act;
				int ed = 0;
				List<string> mesList = util.Util.Split(ad.type == 0 ? Data.Chara[Data.gd.chara[ad.mainP].id].t_tohyo_jeno_ng[0] : Data.Chara[Data.gd.chara[ad.mainP].id].t_tohyo_alive_ng[0],'|');
				if (mesList.Count == 2) ed = int.Parse(mesList[1]);
				
				
				Data.gd.GainHate(ad.mainP, 0.05f);
				for (int i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					if (ad.mainP!=i && (Data.gd.peopleFlg[1]>>i & 1)>0)
					{
						// The trust and friendship changes are the reverse of action 8's.
						// Objecting to type 1 costs -0.1 and -0.15, and objecting to type 0 gains
						// 0.05 and 0.075.
						Data.gd.ChangeInsideTrust(i, ad.mainP, ad.type == 1 ? -0.1f : 0.05f);
						Data.gd.ChangeFriend(i, ad.mainP, ad.type == 1 ? -0.15f : 0.075f);
					}
				}

				Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20);
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.ShowChara(ad.targetP, ed, Data.gd.pos, 20);

					Data.sp.SetNormalClipAnim(-1);

				}
				else {
					Data.sp.ShowChara(ad.mainP, ed, Data.gd.GetNextPos(), 20);
					Data.sp.SetClipAnim(new List<uint>() { 0 }, new Vector4(180 * Data.gd.pos, 60, 600, 337.5f), 0.4f, -2.5f, false, null, true); //targetは真ん中
					Data.sp.SetClipAnim(new List<uint>() { 20 }, new Vector4(-60 + 240 * Data.gd.pos, 60, 600, 337.5f), 0.4f, -2.5f, false, null, true); //revは手前左右に一つずつ
				}

				Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);
				Data.sp.WaitFade(new List<uint>() { 30 }, true, true);

				Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(mesList[0], false, 50, "test");
			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				
				
			};






			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.sp.SetNormalClipAnim(-1);

			};

			actions.Add(action);

			//アクション10:投票の結果

			action = new ActionContents();

			action.Initialize();
			action.canPlayByState = (1 << 18);
			// canPlayBy takes bits 0, 1 and 63. The blocking mask 0x7ffffffffffffffc covers bits 2
			// through 62.
			action.canPlayByActionFlg = (1ul << 0 | 1ul << 1 | 1ul << 63);
			action.canNotPlayByActionFlg = (0x7ffffffffffffffc);
			action.changedActionFlg = 0;
			action.reduceActionFlg = (1ul << 0);
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 14);
			action.shoudShowCommandName = true;
			action.needSelect = -1; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）
			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {


				// The result is always announced: power is fixed at 10000, and the proposer and
				// the proposal type are copied from the record at doFinishNum.
				ad.canPlayUser = 0;
				ad.power = 10000;
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.targetP = -1;
				ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				int ed = 0;

				//対象キャラが当選しました
				if (util.Util.Count16(Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP)- util.Util.Count16(Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP) <= 0)
                {
					ed = 0;
					List<string> mesList = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_tohyo_hitei[0], '|');
					if (mesList.Count == 2) ed = int.Parse(mesList[1]);

					Data.gd.GainHate(ad.mainP, 0.05f);

					for (int i = 0; i < Data.gd.baseData.totalNum; i++)
					{
						// The proposer's friendship toward each objector drops by 0.1.
						if (ad.mainP != i && (Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP >> i & 1) > 0)
						{
							Data.gd.ChangeFriend(ad.mainP, i, - 0.1f);
						}
					}

					Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30, 0.25f, 0, false, false, true);

					if (ad.mainP == 0)
					{
						Data.gd.pos = 1;
						Data.sp.SetNormalClipAnim(-1);
					}
					else
					{
						Data.sp.UnvisibleAllChara(20);
						Data.sp.ShowChara(ad.mainP, ed, Data.gd.GetNextPos(), 20);
						Data.sp.SetNormalClipAnim(Data.gd.pos);
					}

					Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);
					Data.sp.WaitFade(new List<uint>() { 30 }, true, true);

					Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);
					Data.sp.SetText(mesList[0], false, 50, "test");
					

				}
				else //反論が多い場合は破綻
                {

					//反論を全部消す。
					if ((sd.flg & 1 << 10) > 0) sd.flg -= (1<<10);
					if (ad.type == 0)
                    {
						ed = 0;
						List<string> mesList = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_tohyo_jeno_kettei[0], '|');

						string nameList = Data.gd.GetNameList(ad.mainP, Data.gd.peopleFlg[1], Data.sp.m_rs.GetScenarioBaseText(4, 70));


						mesList[0] = mesList[0].Replace("{0}", nameList);


						if (mesList.Count == 2) ed = int.Parse(mesList[1]);

						Data.gd.GainHate(ad.mainP, 0.05f);

						for (int i = 0; i < Data.gd.baseData.totalNum; i++)
						{
							// The proposer's friendship toward each supporter rises by 0.1.
							if (ad.mainP != i && (Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP >> i & 1) > 0)
							{
								Data.gd.ChangeFriend(ad.mainP, i,  0.1f);
							}
						}

						Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30, 0.25f, 0, false, false, true);

						if (ad.mainP == 0)
						{
							Data.gd.pos = 1;
							Data.sp.SetNormalClipAnim(-1);
						}
						else
						{
							Data.sp.UnvisibleAllChara(20);
							Data.sp.ShowChara(ad.mainP, ed, Data.gd.GetNextPos(), 20);
							Data.sp.SetNormalClipAnim(Data.gd.pos);
						}

						Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);
						Data.sp.WaitFade(new List<uint>() { 30 }, true, true);

						Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);
						Data.sp.SetText(mesList[0], false, 50, "test");
					}
					else
                    {
						ed = 0;
						List<string> mesList = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_tohyo_alive_kettei[0], '|');

						string nameList = Data.gd.GetNameList(ad.mainP, Data.gd.peopleFlg[1], Data.sp.m_rs.GetScenarioBaseText(4, 70));

						mesList[0] = mesList[0].Replace("{0}", nameList);

						if (mesList.Count == 2) ed = int.Parse(mesList[1]);

						Data.gd.GainHate(ad.mainP, 0.05f);

						for (int i = 0; i < Data.gd.baseData.totalNum; i++)
						{
							if (ad.mainP != i && (Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP >> i & 1) > 0)
							{
								Data.gd.ChangeFriend(ad.mainP, i, 0.1f);
							}
						}

						Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30, 0.25f, 0, false, false, true);

						if (ad.mainP == 0)
						{
							Data.gd.pos = 1;
							Data.sp.SetNormalClipAnim(-1);
						}
						else
						{
							Data.sp.UnvisibleAllChara(20);
							Data.sp.ShowChara(ad.mainP, ed, Data.gd.GetNextPos(), 20);
							Data.sp.SetNormalClipAnim(Data.gd.pos);
						}

						Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);
						Data.sp.WaitFade(new List<uint>() { 30 }, true, true);

						Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);
						Data.sp.SetText(mesList[0], false, 50, "test");
					}


					
				}

			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

			};


			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				// This repeats the tally test from DoIt, so tuizuiP and ctuizuiP must not change
				// between DoIt and FinAtHere, or the message and the state change would disagree.
				if (util.Util.Count16(Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP) - util.Util.Count16(Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP) <= 0)
				{
					Data.sp.SetNormalClipAnim(-1);
				}
				else
                {
					if (ad.type == 0)
					{
						
						// The fourth argument packs p_yaku into the high nibble and mainP into the
						// low nibble. p_yaku 2 with mainP 5 gives 0x25 = 37, which fits a byte
						// only while both are below 16.
						Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), 255, 15);
						// State 16 is the state that actions 1, 2 and 12 to 16 list in
						// canPlayByState.
						Data.gd.SetState(16); //処刑え
						Data.gd.forwardNext = true;
					

					}
					else if (ad.type == 1)
					{
						

						Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), 255, 31);

						// A type-1 result ends the round the way action 3 does: it sets state 20,
						// fades the music and screen, and unloads the place, but shows no cold
						// dialogue.
						Data.gd.clearKouho = true;
						Data.gd.recalHY = true;
						Data.gd.SetState(20);
						Data.sp.m_sm.FadeBgm(-1f, 0f, 1.5f);
						Data.sp.SetFadeScreen(new List<uint>() { 0, 20, 50 }, 50001, 1.5f, 0, false, true, true);
						Data.sp.UnloadPlace();
						Data.sp.WaitFade(new List<uint>() { 50001 }, true, false);

						
					}
				}
				
				

			};

			action.nissi = new List<string>() { Data.sp.m_rs.GetScenarioBaseText(5, 15), Data.sp.m_rs.GetScenarioBaseText(5, 16) };

			actions.Add(action);



			//アクション11:反逆者への投票

			action = new ActionContents();

			action.Initialize();
			action.canPlayByState = (1 << 18);
			// Action 11 needs bits 0 and 62 and is blocked by any other flag.
			action.canPlayByActionFlg = (1ul << 0 | 1ul << 62);
			action.canNotPlayByActionFlg = ~(1ul << 0 | 1ul << 62);
			action.changedActionFlg = 0;
			action.reduceActionFlg = (1ul << 0);
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 17);
			action.needSelect = -1; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）
			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[1] & ~Data.gd.peopleFlg[6]);
				// When peopleFlg[0] equals peopleFlg[1], the members of peopleFlg[1] become
				// eligible too; only earlier speakers stay excluded.
				if (Data.gd.peopleFlg[0] == Data.gd.peopleFlg[1]) //処刑決定後であれば
				{
					ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6]);
				}

				List<SelPlayerData> spdList = new List<SelPlayerData>();
				int num = 0;
				float sum = 0;
				for (int i = 1; i < Data.gd.baseData.totalNum; i++)
				{
					if ((ad.canPlayUser >> i & 1) > 0)
					{
						float power = 1.01f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Social) * 0.7f + 0.3f);
						SelPlayerData spd = new SelPlayerData();
						spd.Initialize(i, -1, power);
						spdList.Add(spd);
						sum += (power);
					}
				}

				// As in action 4, index 0 speaks with power 1 when no NPC is eligible.
				if (spdList.Count == 0)
				{
					ad.power = 1;
					ad.mainP = 0;
					ad.type = 0;
					return;
				}

				float r = util.Util.GetRandF() * sum;

				for (int i = 0; i < spdList.Count; i++)
				{
					if (r < spdList[i].power)
					{
						num = i;

						break;
					}
					r -= (spdList[i].power);
				}

				ad.power = sum;
				ad.mainP = (int)spdList[num].main; //main対象者
				ad.targetP = (int)spdList[num].tgt; //target対象者
				ad.type = (int)spdList[num].type;

			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// This clears bit 10 only when it is set, which closes the reply round without
				// touching other bits.
				if ((sd.flg & 0x400) > 0) sd.flg -= 0x400;

				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP); //今日発言するプレイヤーを設定する

				int ed = 0;
				List<string> mesList = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_tohyo_dame[ad.type >= 0 ? 0 : 0], '|');
				if (mesList.Count == 2) ed = int.Parse(mesList[1]);

				Data.gd.GainHate(ad.mainP, 0.05f);

				Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20);
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.ShowChara(ad.mainP, ed, Data.gd.GetNextPos(), 20);
					Data.sp.SetNormalClipAnim(Data.gd.pos);
				}

				Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);
				Data.sp.WaitFade(new List<uint>() { 30 }, true, true);

				Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(mesList[0], false, 50, "test");
			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 0, 255, 15);

			};



			

			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				

				// Same closing sequence as action 3, but the music fade takes 3 instead of 1.5 and
				// no cold dialogue follows.
				Data.gd.clearKouho = true;
				Data.gd.recalHY = true;
				Data.gd.SetState(20);
				Data.sp.m_sm.FadeBgm(-1f, 0f, 3f);
				Data.sp.SetFadeScreen(new List<uint>() { 0, 20, 50 }, 50001, 1.5f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>() { 50001 }, true, false);

			};

			action.nissi = new List<string>() { Data.sp.m_rs.GetScenarioBaseText(5, 18) };

			actions.Add(action);

			//アクション12:隠密：土下座

			action = new ActionContents();

			action.Initialize();
			// Action 12 lists bits 1 and 2 in changedActionFlg. Bit 1 opens action 14, and bit 2
			// opens actions 14 to 16.
			action.canPlayByState = (1 << 16);
			action.canPlayByActionFlg = (1ul << 0);
			action.canNotPlayByActionFlg = ~(1ul << 0 | 1ul << 1);
			action.changedActionFlg = (1ul << 1 | 1ul << 2); 
			action.reduceActionFlg = 0;

			action.forceForward = false;

			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 19);
			action.shoudShowCommandName = true;
			action.needSelect = -1; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）

			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// Bit 16 of sce_flg, set in this action's DoIt, keeps it from being offered again
				// while that bit stays set.
				if ((Data.gd.baseData.sce_flg & (1ul << 16)) > 0) return;

				// The action is offered only while bit 25 of sce_all_flg is set.
				if ((Data.gd.baseData.sce_all_flg & (1ul<<25)) == 0) return;

				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[1] & ~Data.gd.peopleFlg[6]);

				List<SelPlayerData> spdList = new List<SelPlayerData>();
				int num = 0;
				float sum = 0;
				for (int i = 1; i < Data.gd.baseData.totalNum; i++)
				{
					// Only members of peopleFlg[1] from index 1 upward who have sk_Stealth_Dogeza
					// and have not spoken yet are candidates.
					if ((ad.canPlayUser >> i & 1) > 0 && Jinro.HaveSkill(i, setting.Setting.SkillList.sk_Stealth_Dogeza)) //投票受け入れで降伏スキルがあるなら
					{
						// The weight is the average trust from GetAverageTrust times the Social
						// shape. Trust 0.6 and Social 0.5 give 0.6*0.65 = 0.39.
						float power = 1 * Jinro.GetAverageTrust(i, i, true) * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Social) * 0.7f + 0.3f); //全員から信用してると
						SelPlayerData spd = new SelPlayerData();
						spd.Initialize(i, -1, power);
						spdList.Add(spd);
						sum += (power);
					}
				}

				if (spdList.Count == 0)
				{
					ad.power = -1;
					return;
				}

				float r = util.Util.GetRandF() * sum;

				for (int i = 0; i < spdList.Count; i++)
				{
					if (r < spdList[i].power)
					{
						num = i;

						break;
					}
					r -= (spdList[i].power);
				}

				ad.power = sum;
				ad.mainP = (int)spdList[num].main; //main対象者
				
				// These boosts are applied after the draw, so they change the reported power but
				// not who was chosen. A clear allFlg bit 3 adds 10; otherwise power triples when
				// index 0 lacks the skill.
				if ((Data.gd.chara[ad.mainP].allFlg & (1ul << 3)) == 0) //人狼じゃないなら、
				{
					ad.power += 10; //提案優先度を高める
				}
				else if(!Jinro.HaveSkill(0, setting.Setting.SkillList.sk_Stealth_Dogeza)) //プレイヤーが土下座スキル無ければ
				{
					ad.power *= 3; //提案優先度を高める
				}

				ad.targetP = (int)spdList[num].tgt; //target対象者
				ad.type = (int)spdList[num].type;

			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				
				// Setting bit 16 blocks this action's SelectUser from now on, and bit 17 is raised
				// together with it.
				Data.gd.baseData.sce_flg |= (1ul<<16 | 1ul<<17);
				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP); //今日発言するプレイヤーを設定する

				Data.gd.GainHate(ad.mainP, 0.30f);

				// ad.power is replaced with the speaker's Perform ability, multiplied by 10 when
				// allFlg bit 3 is clear. Action 16 reads the power of the record at doFinishNum.
				ad.power = Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Perform);
				if ((Data.gd.chara[ad.mainP].allFlg & (1ul << 3)) == 0)
				{
					ad.power *= 10;
				}

				

				Data.sp.FadeBgmInScript(0, 1, 1.2f);
				Data.sp.PlaySeInScript("se_fuku_02", 1);
				
				// The first delegate colours screen 30 and starts its fade; both delegates return
				// true at once.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float passTime)
				{
					Data.sp.SetColorScreen(0xFF, 30);
					Data.sp.m_sb[30].SetFade(0.1f, 1, 0, 0, -1, false);
					return true;
				}, delegate(float passTime)
				{
					return true;
				}, false));

				Data.sp.WaitFade(new List<uint>() { 30 }, false, true);

				int ed = 0;
				// The position is taken once and reused for both the portrait and the clip
				// rectangle, so the two always agree.
				int pos = Data.gd.GetNextPos();
				List<string> mesList = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_skill_dogeza[1], '|');
				if (mesList.Count == 2) ed = int.Parse(mesList[1]);

				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, mesList, false, true, true, true);

				Data.sp.WaitSec(0.6f, true);

				Data.sp.UnvisibleAllChara(20);

				Data.sp.ShowChara(ad.mainP, ed, pos, 20);

				// The clip rectangle sits at a quarter screen width times pos, 80 down, half the
				// screen in each dimension. A width of 1920 at pos 2 puts x at 960 with width 960.
				Data.sp.SetClipAnim(new List<uint>() { 0, 20 }, new Vector4(Data.sp.m_rs.m_displaySize.width * 0.25f * pos, 80f, Data.sp.m_rs.m_displaySize.width*0.5f, Data.sp.m_rs.m_displaySize.height*0.5f), 0f, 1f, true, null, true);

				Data.sp.SetFadeScreen(new List<uint>() { 30 }, 31, 0.4f, 0, true, true, true);

				Data.gd.flushDoFinish = true;

			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), 255, 0);
			};


			

			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

				Data.sp.SetNormalClipAnim(-1);
			};

			action.nissi = new List<string>() { Data.sp.m_rs.GetScenarioBaseText(5, 20) };

			actions.Add(action);


			//アクション13:隠密：土下座。コールド時

			action = new ActionContents();

			action.Initialize();
			action.canPlayByState = (1 << 16);
			// Action 13 needs bit 1 and lists bits 2 and 3 in changedActionFlg. Bit 3 is the one
			// action 1's DoAfter tests.
			action.canPlayByActionFlg = (1ul << 1);
			action.canNotPlayByActionFlg = ~(1ul << 0 | 1ul << 1);
			action.changedActionFlg = (1ul << 2 | 1ul << 3);
			action.reduceActionFlg = 0;

			action.forceForward = false;

			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 21);
			action.shoudShowCommandName = true;
			action.needSelect = 0; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）

			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// Bit 37 of sce_flg, set in DoIt, keeps this action from being offered twice.
				if ((Data.gd.baseData.sce_flg & (1ul << 37)) > 0) return;

				// Only the speaker of the previous record can take this action, and only while
				// that speaker is in peopleFlg[1].
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[1] & (1ul<<Data.gd.actionsDid[Data.gd.doFinishNum].mainP)); //コールド提案者

				// Power 0 is given only when index 0 is that speaker, autoMode is on and index 0
				// has sk_Stealth_Dogeza; every other case gives -1.
				if((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, setting.Setting.SkillList.sk_Stealth_Dogeza)) ad.power = 0; //プレイヤーが土下座スキル持ちならば優先度
				else ad.power = -1;

				
			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				
				Data.gd.baseData.sce_flg |= (1ul<<37);
				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP); //今日発言するプレイヤーを設定する

				Data.gd.GainHate(ad.mainP, 0.30f);

				// As in action 12, the power becomes the Perform ability, but without the x10
				// boost.
				ad.power = Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Perform);

				Data.sp.FadeBgmInScript(0, 1, 1.2f);
				Data.sp.PlaySeInScript("se_fuku_02", 1);

				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float passTime)
				{
					Data.sp.SetColorScreen(0xFF, 30);
					Data.sp.m_sb[30].SetFade(0.1f, 1, 0, 0, -1, false);
					return true;
				}, delegate (float passTime)
				{
					return true;
				}, false));

				Data.sp.WaitFade(new List<uint>() { 30 }, false, true);

				List<string> mesList = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_skill_dogeza[1], '|');

				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, mesList, false, true, true, true);

				Data.sp.WaitSec(0.6f, true);

				Data.sp.UnvisibleAllChara(20);

				Data.sp.SetFadeScreen(new List<uint>() { 30 }, 31, 0.4f, 0, true, true, true);

				Data.gd.flushDoFinish = true;

			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), 255, 0);
			};

			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				

				Data.sp.SetNormalClipAnim(-1);

				
			};

			action.nissi = new List<string>() { Data.sp.m_rs.GetScenarioBaseText(5, 22) };

			actions.Add(action);


			//アクション14

			action = new ActionContents();

			action.Initialize();
			action.canPlayByState = (1 << 16);
			// Action 14 needs bit 1 or bit 2. The blocking mask ~0xf leaves bits 0 to 3 free, and
			// the action names bit 1 in reduceActionFlg.
			action.canPlayByActionFlg = (1ul << 1 | 1ul << 2);
			action.canNotPlayByActionFlg = ~(0xful);
			action.changedActionFlg = 0;
			action.reduceActionFlg = (1ul << 1);

			action.forceForward = false;

			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 23);
			action.needSelect = -1; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）

			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// The target is whoever spoke in the record at doFinishNum.
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.canPlayUser = (ushort)(~Data.gd.peopleFlg[1] & ~Data.gd.peopleFlg[6] & Data.gd.peopleFlg[0]);

				List<SelPlayerData> spdList = new List<SelPlayerData>();
				int num = 0;
				float sum = 0;
				for (int i = 1; i < Data.gd.baseData.totalNum; i++)
				{
					if ((ad.canPlayUser >> i & 1) > 0)
					{
						// Friendship is mapped from [-1,1] to [0,1]. GetFriend 0.2 gives 0.6, and
						// -1 gives 0, which the check below drops.
						float friend = (Data.gd.GetFriend(i, ad.targetP) + 1f) * 0.5f;
						if (friend > 0f)
						{
							// For example, friend 0.6, Playful 0.4 and Social 0.5 give
							// 1000*0.6*(0.12+0.25+0.2) = 342.
							float power = 1000f * friend * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful) * 0.3f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Social) * 0.5f + 0.2f);
							SelPlayerData spd = new SelPlayerData();
							spd.Initialize(i, ad.targetP, power);
							spdList.Add(spd);
							sum += (power);
						}
					}
				}

				// With no candidates this returns before any field is written, so ad keeps its
				// incoming power and speaker.
				if (spdList.Count == 0) return;

				float r = util.Util.GetRandF() * sum;

				for (int i = 0; i < spdList.Count; i++)
				{
					if (r < spdList[i].power)
					{
						num = i;

						break;
					}
					r -= (spdList[i].power);
				}

				ad.power = sum;
				ad.mainP = (int)spdList[num].main; //main対象者
				ad.type = (int)spdList[num].type;
			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP); //今日発言するプレイヤーを設定する

				Data.gd.GainHate(ad.mainP, 0.10f);

				GameData.actionData act = Data.gd.actionsDid[Data.gd.doFinishNum];
				// power2 is Charisma times (Neat - 0.5) and is stored on the previous record.
				// Charisma 0.8 and Neat 0.3 give -0.16. Action 16 adds half of this value.
				act.power2 = Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Charisma) * (Data.gd.GetAttr(ad.mainP, setting.Setting.E_att.at_Neat) - 0.5f);
				Data.gd.actionsDid[Data.gd.doFinishNum] = act;

				int ed = 0;
				List<string> mesList = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_skill_dogeza[0], '|');
				mesList[0] = mesList[0].Replace("{0}", Data.Chara[Data.gd.chara[ad.targetP].id].name);
				if (mesList.Count == 2) ed = int.Parse(mesList[1]);

				Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30, 0.25f, 0, false, false, true);
				Data.sp.UnvisibleAllChara(20);
				if (ad.mainP == 0)
				{
					Data.gd.pos = 1;
					Data.sp.ShowChara(ad.targetP, ed, Data.gd.pos, 20);

					Data.sp.SetNormalClipAnim(-1);
				}
				else
				{
					Data.sp.ShowChara(ad.mainP, ed, Data.gd.GetNextPos(), 20);
					Data.sp.SetClipAnim(new List<uint>() { 0 }, new Vector4(180 * Data.gd.pos, 60, 600, 337.5f), 0.4f, -2.5f, false, null, true); //targetは真ん中
					Data.sp.SetClipAnim(new List<uint>() { 20 }, new Vector4(-60 + 240 * Data.gd.pos, 60, 600, 337.5f), 0.4f, -2.5f, false, null, true); //revは手前左右に一つずつ
				}

				Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);
				Data.sp.WaitFade(new List<uint>() { 30 }, true, true);

				Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(mesList[0], false, 50, "test");
			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

			};


			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

			};

			actions.Add(action);

			//アクション15

			action = new ActionContents();

			action.Initialize();
			action.canPlayByState = (1 << 16);
			// Action 15 needs bit 2, which actions 12 and 13 list in changedActionFlg. It shares
			// its gating with action 16 but always reports power 1.
			action.canPlayByActionFlg = (1ul << 2);
			action.canNotPlayByActionFlg = ~(0xful);
			action.changedActionFlg = 0;
			action.reduceActionFlg = (1ul << 1 | 1ul << 2);

			action.forceForward = false;

			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 24);
			action.needSelect = -1; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）

			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {

				// The speaker of the previous record is reused with a fixed power of 1.
				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				ad.power = 1;

			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				

				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP); //今日発言するプレイヤーを設定する

				List<string> mesList = util.Util.Split(Data.sp.m_rs.GetScenarioBaseText(5, 25),'|');

				// Text (5, 25) is spoken through index 0 at position 1.
				Data.sp.SetNormalSerifu(0, -1, 1, mesList, false, false, false, true);


				// For a speaker whose id is 13, the first line is waited out and its interface
				// hidden before that speaker's own line (5, 26, 3) is shown.
				if (Data.gd.chara[ad.mainP].id == 13)
				{
					Data.sp.WaitText(50, "test", true);
					Data.sp.HideInterface(50, true);

					mesList = util.Util.Split(Data.sp.m_rs.GetScenarioBaseText(5, 26, 3), '|');

					Data.sp.SetNormalSerifu(ad.mainP, -1, Data.gd.GetNextPos() , mesList, false, false, false, true);

				}
					

			};

			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				
				// This is the same recording and buf[7] handling as action 1's DoAfter, but with
				// no actionFlg bit 3 guard.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 1, 255, (byte)ad.mainP);
				GameData.character chara = Data.gd.chara[ad.mainP];
				chara.doa = setting.Setting.Doa.doa_Shokei;
				Data.gd.baseData.shokeiList[ad.mainP] = (byte)(Data.gd.baseData.day - 1);

				//サイン保持者がいたら、次のターンにずらす
				if (Data.gd.chara[ad.mainP].buf[7] > 0)
				{
					int np = Data.gd.GetZeroNum(Data.gd.chara[ad.mainP].buf[7]);
					if (np < Data.gd.baseData.totalNum)
					{
						if (np == 0){
							Data.gd.baseData.sce_flg |= (1ul << 34);
						}
						Data.gd.chara[np].buf[7] = 0;
					}

					Data.gd.chara[ad.mainP].buf[7] = 0;
				}
				Data.gd.chara[ad.mainP] = chara;
				};



			

			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				

				Data.sp.SetNormalClipAnim(-1);

				


			};

			action.nissi = new List<string>() { Data.sp.m_rs.GetScenarioBaseText(5, 27) };

			actions.Add(action);

			//アクション16

			action = new ActionContents();

			action.Initialize();
			action.canPlayByState = (1 << 16);
			action.canPlayByActionFlg = (1ul << 2);
			action.canNotPlayByActionFlg = ~(0xful);
			action.changedActionFlg = 0;
			action.reduceActionFlg = (1ul << 1 | 1ul << 2);
			action.forceForward = false;
			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 28);
			action.needSelect = -1; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）
			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {

				ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
				// The starting power is twice the record's power plus half its power2. Power 2
				// with power2 -0.16 gives 3.92.
				ad.power = Data.gd.actionsDid[Data.gd.doFinishNum].power * 2f + Data.gd.actionsDid[Data.gd.doFinishNum].power2 * 0.5f;

				// rate is one over the number of characters in peopleFlg[0] but not in
				// peopleFlg[1]. 5 gives 0.2, so each voter's term below is averaged; a count of 0
				// leaves rate 0 and removes every term.
				float rate = util.Util.Count16(Data.gd.peopleFlg[0]) - util.Util.Count16(Data.gd.peopleFlg[1]);
				if (rate > 0) rate = 1f / rate;

				for (int i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					if (i != ad.mainP && (Data.gd.peopleFlg[1] & 1 << i) == 0 && (Data.gd.peopleFlg[0] & 1 << i) > 0)
					{
						// For example, friend 0.5 and Neat 0.6 give 0.3. Inside trust 0.7 adds
						// 0.1, and i_enemyRate 0.2 with Logic 0.5 subtracts 0.1, leaving 0.3
						// before the random or penalty step.
						float agree = Data.gd.GetFriend(i, ad.mainP) * Data.gd.GetAttr(i, setting.Setting.E_att.at_Neat);
						agree += (Data.gd.GetInsideTrust(i, ad.mainP) - 0.5f) * 0.5f;
						agree -= Data.gd.chara[i].i_enemyRate[ad.mainP] * Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic);

						// An i_enemyRate of 1 or more costs 1; otherwise a random bonus of up to
						// Playful is added.
						if (Data.gd.chara[i].i_enemyRate[ad.mainP] >= 1)
						{
							agree -= 1;
						}
						else
						{
							agree += util.Util.GetRandF() * Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful);
						}

						// Each voter adds agree times their Charisma times rate. With agree 0.3,
						// Charisma 0.5 and rate 0.2, that is 0.03.
						ad.power += agree * Data.gd.GetAbil(i, setting.Setting.E_abil.ab_Charisma) * rate;
					}
				}

				// The same peopleFlg[9] bit that chose the t_shokei line in action 1 costs 1 here.
				if ((Data.gd.peopleFlg[9] & 1 << ad.mainP) > 0) ad.power -= 1;

				// Small alive counts lower the power: 3 or fewer subtract 10, and exactly 4
				// subtracts 1.
				if (Data.gd.aliveNum <= 3)
				{
					ad.power -= 10;
				}
				else if (Data.gd.aliveNum <= 4)
				{
					ad.power -= 1;
				}
			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP); //今日発言するプレイヤーを設定する

				List<string> mesList = util.Util.Split(Data.sp.m_rs.GetScenarioBaseText(5, 29), '|');

				Data.sp.SetNormalSerifu(0, -1, 1, mesList, false, false, false, true);

				if (Data.gd.chara[ad.mainP].id == 13)
				{
					Data.sp.WaitText(50, "test", true);
					Data.sp.HideInterface(50, true);

					mesList = util.Util.Split(Data.sp.m_rs.GetScenarioBaseText(5, 30, 1), '|');

					Data.sp.SetNormalSerifu(ad.mainP, -1, Data.gd.GetNextPos(), mesList, false, false, false, true);
				}
			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 255, 255, (byte)ad.mainP);

				for (int i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					if (i != ad.mainP && (Data.gd.peopleFlg[0] & 1 << i) > 0)
					{
						// Every other character in peopleFlg[0] loses friendship toward the
						// speaker in proportion to Playful, up to 0.5.
						Data.gd.ChangeFriend(i, ad.mainP, -0.5f * Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful, true));
					}
				}
			};


			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			};

			action.nissi = new List<string>() { Data.sp.m_rs.GetScenarioBaseText(5, 31) };

			actions.Add(action);


			//アクション17

			action = new ActionContents();

			action.Initialize();
			action.canPlayByState = (1 << 18);
			// Action 17 needs bits 0 and 63 and is blocked by any other flag.
			action.canPlayByActionFlg = (1ul << 0 | 1ul << 63);
			action.canNotPlayByActionFlg = ~(1ul << 0 | 1ul << 63);
			action.changedActionFlg = 0;
			action.reduceActionFlg = (1ul << 0);

			action.forceForward = false;

			action.name = Data.sp.m_rs.GetScenarioBaseText(5, 32);
			action.needSelect = -1; //0:任意選択 -1:自分が選択（自分が出来ない場合はランダム）

			action.SelectUser = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad) {
				// Power is set only when no action has been done yet; otherwise ad keeps its
				// incoming power.
				if (Data.gd.actionsDid.Count == 0) ad.power = 1;
			};

			action.DoIt = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			};


			action.DoAfter = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Jumping phase to phaseMax and forwarding ends the remaining phases of the
				// current step.
				Data.gd.baseData.phase = Data.gd.baseData.phaseMax;
				Data.gd.forwardNext = true;
			};


			action.FinAtHere = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
			{

			};

			actions.Add(action);



		}



	}

}
