/*
 * Runs the steps of a discussion round in which characters react to a role claim or announce a
 * white, black or contradiction call against another character. Each Select step reads the shared
 * bitmasks in Data.gd.peopleFlg, builds a weighted candidate list and writes speaker, target, type
 * and total weight into ad. The matching DoIt step marks the speaker in peopleFlg[6] and queues
 * text, sound and screen effects on Data.sp. The DoAfter step logs the action and shifts trust and
 * role knowledge. The bits that one step sets in peopleFlg[6] through peopleFlg[9] decide who
 * later Select steps consider.
 */
using gnosia;
using System;
using System.Collections.Generic;
using util;
using coreSystem;
using setting;
using UnityEngine;

namespace gnosia{
	public partial class JinroNormalScenario : ScenarioContents{
		
		
		
			protected void DoAfterAction16(ref GameData.scenarioData sd, ref GameData.actionData ad){
				// The fifth byte packs the claimant as (p_yaku << 4) | mainP, so mainP must stay
				// below 16 and p_yaku below 16 to fit one byte; for example p_yaku 2 and mainP 5
				// give 0x25 (37).
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 2, (byte)(((int)Data.gd.chara[ad.mainP].p_yaku<<4)|ad.mainP), (byte)ad.type, 15);
				// Setting makeRate asks for the rate tables to be rebuilt after this claim.
				Data.gd.makeRate = true;
				
				// Only claim types 0, 1, 2 and 4 change trust here; type 3 and types of 5 or more
				// go straight to the music update.
				if (ad.type < 5 && ad.type!=3){
					for (int i=0;i<Data.gd.baseData.totalNum;i++){
						if (i==ad.mainP) continue;
						
						// Type 4 is handled in pairs: a character flagged in tuizuiP and the
						// claimant are both recorded as y_Lover, both join peopleFlg[7], trust
						// each other more, and gain trust from everyone else.
						if (ad.type == 4){
							if ((ad.tuizuiP & (1<<i)) > 0){
								Data.gd.ChangePersonaTrust(ad.mainP, i, 1, 1, 1, false);
								Data.gd.ChangePersonaTrust(i, ad.mainP, 1, 1, 1, false);
								Data.gd.ChangeInsideTrust(ad.mainP, i, 1);
								Data.gd.ChangeInsideTrust(i, ad.mainP, 1);
								
								Jinro.IsY(Setting.Yakuwari.y_Lover, ad.mainP, ref Data.gd.knowTable);
								Jinro.IsY(Setting.Yakuwari.y_Lover, i, ref Data.gd.knowTable);
								Data.gd.peopleFlg[7] |= (ushort)(1<<ad.mainP);
								Data.gd.peopleFlg[7] |= (ushort)(1<<i);
								
								for (int j=0;j<Data.gd.baseData.totalNum;j++){
									if (j!=i && j!=ad.mainP && Data.gd.chara[i].doa == 0){
										Data.gd.ChangePersonaTrust(j, ad.mainP, 1, 1, 1, false);
										Data.gd.ChangeInsideTrust(j, ad.mainP, 1);
										
										Data.gd.ChangePersonaTrust(j, i, 1, 1, 1, false);
										Data.gd.ChangeInsideTrust(j, i, 1);
									}
								}
							}else if (Data.gd.yakuCOAliveNum[4] >= 2){
								if (Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Lover && Data.gd.chara[i].doa == 0){//夢里確定
									Data.gd.ChangePersonaTrust(ad.mainP, i, 1, 1, 1, false);
									Data.gd.ChangePersonaTrust(i, ad.mainP, 1, 1, 1, false);
									Data.gd.ChangeInsideTrust(ad.mainP, i, 1);
									Data.gd.ChangeInsideTrust(i, ad.mainP, 1);
									
									Jinro.IsY(Setting.Yakuwari.y_Lover, ad.mainP, ref Data.gd.knowTable);
									Jinro.IsY(Setting.Yakuwari.y_Lover, i, ref Data.gd.knowTable);
									Data.gd.peopleFlg[7] |= (ushort)(1<<ad.mainP);
									Data.gd.peopleFlg[7] |= (ushort)(1<<i);
									
									for (int j=0;j<Data.gd.baseData.totalNum;j++){
										if (j!=i && j!=ad.mainP && Data.gd.chara[i].doa == 0){
											Data.gd.ChangePersonaTrust(j, ad.mainP, 1, 1, 1, false);
											Data.gd.ChangeInsideTrust(j, ad.mainP, 1);
											
											Data.gd.ChangePersonaTrust(j, i, 1, 1, 1, false);
											Data.gd.ChangeInsideTrust(j, i, 1);
										}
									}
								}else{
									Jinro.IsNotY((Setting.Yakuwari)ad.type, i, ref Data.gd.knowTable);
								}
							}
						}else if (Data.gd.chara[i].doa == 0){
							// Characters flagged in tuizuiP lose trust with the claimant both
							// ways. Inside trust drops only for a side whose i_yaku actually
							// equals the claimed role.
							if ((ad.tuizuiP & (1<<i)) > 0){
								Data.gd.ChangePersonaTrust(ad.mainP, i, -1, 0, 0, true);
								Data.gd.ChangePersonaTrust(i, ad.mainP, -1, 0, 0, true);
								if (Data.gd.chara[ad.mainP].i_yaku==(Setting.Yakuwari)ad.type){
									Data.gd.ChangeInsideTrust(ad.mainP, i, -1);
								}
								if (Data.gd.chara[i].i_yaku==(Setting.Yakuwari)ad.type){
									Data.gd.ChangeInsideTrust(i, ad.mainP, -1);
								}
								
								// Starting j at i+1 makes each pair of flagged characters lower
								// their mutual trust once, not twice, across the whole outer loop.
								for (int j=i+1;j<Data.gd.baseData.totalNum;j++){
									if (j!=ad.mainP && (ad.tuizuiP & (1<<j)) > 0 && Data.gd.chara[j].doa == 0){
										Data.gd.ChangePersonaTrust(j, i, -1, 0, 0, true);
										Data.gd.ChangePersonaTrust(i, j, -1, 0, 0, true);
										if (Data.gd.chara[j].i_yaku == (Setting.Yakuwari)ad.type){
											Data.gd.ChangeInsideTrust(j, i, -1);
										}
										if (Data.gd.chara[i].i_yaku == (Setting.Yakuwari)ad.type){
											Data.gd.ChangeInsideTrust(i, j, -1);
										}
									}
								}
							}else if ((ad.ctuizuiP & (1<<i)) > 0){
								Data.gd.ChangePersonaTrust(ad.mainP, i, -1, 0, 0, true);	//こんなやつと疑う俺が間違っていた！違うの？！
								Data.gd.ChangePersonaTrust(i, ad.mainP, -1, 0, 0, true);
								if (Data.gd.chara[ad.mainP].i_yaku==(Setting.Yakuwari)ad.type){
									Data.gd.ChangeInsideTrust(ad.mainP, i, -1);
								}
								if ((int)Data.gd.chara[i].i_yaku<=5){
									Data.gd.ChangeInsideTrust(i, ad.mainP, -1);
								}
								Data.gd.ChangeFriend(i, ad.mainP, -1, true);

								// The element is copied into gc, changed through ref, and then
								// stored back. The store must stay after both IsNotY calls so that
								// both changes reach the array entry.
								GameData.character gc = Data.gd.chara[i];
								Jinro.IsNotY((Setting.Yakuwari)ad.type, ad.mainP, ref gc.p_knowTable);
								if (Data.gd.chara[i].i_yaku != Setting.Yakuwari.y_Jinro){
									Jinro.IsNotY((Setting.Yakuwari)ad.type, ad.mainP, ref gc.i_knowTable);
								}
								Data.gd.chara[i] = gc;
								
								Jinro.IsNotY((Setting.Yakuwari)ad.type, i, ref Data.gd.knowTable);
							}else{
								Jinro.IsNotY((Setting.Yakuwari)ad.type, i, ref Data.gd.knowTable);
							}
						}
					}
				}
				
				// The music is picked again after all trust changes so that it reflects the new
				// trust values.
				Data.sp.ChangeBgmWithTrust();
			}
			
			protected void ResetClipAnim(ref GameData.scenarioData sd, ref GameData.actionData ad){
				// Passing -1 resets the clip animation to its normal state.
				Data.sp.SetNormalClipAnim(-1);
			}
			
			
			
			
			protected void SelectUserAction17(ref GameData.scenarioData sd, ref GameData.actionData ad){
				// The step is offered only while at most one action is listed in actionsDid;
				// otherwise ad is left untouched.
				if (Data.gd.actionsDid.Count > 1) return; //既にアクションしていたら終了
				
				// The tiny weight together with mainP 0 gives this step to character 0 with almost
				// no priority.
				ad.power = 0.01f;
				ad.mainP = 0;
			}
			
			protected void DoItAction17(ref GameData.scenarioData sd, ref GameData.actionData ad){
				// The base text (4, 36) is split on '|' into separate lines, which are shown as
				// one speech by speaker 0.
				List<string> text = Util.Split(Data.sp.m_rs.GetScenarioBaseText(4, 36), new char[]{'|'});
				Data.sp.SetNormalSerifu(0, -1, 1, text, false, false, true, true);
			}
			
			protected void DoAfterNone(ref GameData.scenarioData sd, ref GameData.actionData ad){
			}
			
			protected void FinAtHereNone(ref GameData.scenarioData sd, ref GameData.actionData ad){
			}
			
			protected void SelectUserAction18(ref GameData.scenarioData sd, ref GameData.actionData ad){
				// Speakers are those in peopleFlg[0] who are not in peopleFlg[6] (already spoke,
				// set in DoItAction18 and DoItAction19) or peopleFlg[9].
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9]);
				
				// Bit 0 stays set only when character 0 has id 0, autoMode is above zero and that
				// character has the sk_Logic_SayBlackWhite skill; otherwise it is cleared.
				if ((ad.canPlayUser & 1) > 0 && Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, Setting.SkillList.sk_Logic_SayBlackWhite)){
				}else{
					ad.canPlayUser = (ushort)(ad.canPlayUser & ~1);
				}
				
				List<SelPlayerData> list = new List<SelPlayerData>();
				int sele = 0;
				float all = 0;
				
				//白だし黒だし可能な者を抽出
				uint whiteSayTgt = 0;
				uint blackSayTgt = 0;
				
				// Targets must be in peopleFlg[1] and not yet in peopleFlg[7]. A rate of 1 or more
				// makes a white target. A positive rate below 1, with both the y_Jinro and y_Fox
				// rates at or below 0 and no bit in peopleFlg[8] or peopleFlg[9], makes a black
				// target.
				for (int i=0;i<Data.gd.baseData.totalNum;i++){
					if ((((Data.gd.peopleFlg[1]>>i) & 1) > 0)&&((Data.gd.peopleFlg[7] & (1<<i)) == 0)){
						if (Data.gd.rate[i] >= 1){
							whiteSayTgt |= (uint)(1<<i);
						}else if (((Data.gd.peopleFlg[8] | Data.gd.peopleFlg[9]) & (1<<i)) == 0 && Data.gd.rate[i] > 0){
							// rateCache is shared by both GetRate calls for the same i, so the
							// second lookup can reuse the first one's work.
							float? rateCache = null;
							if (Jinro.GetRate(i, Data.gd.rateTbl, Setting.Yakuwari.y_Jinro, ref rateCache) <= 0  && Jinro.GetRate(i, Data.gd.rateTbl, Setting.Yakuwari.y_Fox, ref rateCache) <= 0){
								blackSayTgt |= (uint)(1<<i);
							}
						}
					}
				}
				
				// With no target at all, ad is returned unchanged, so its power keeps whatever
				// value it held before.
				if (whiteSayTgt == 0 && blackSayTgt == 0) return;
				
				// If character 0 is the only possible target, character 0 cannot be the one who
				// speaks.
				if ((whiteSayTgt | blackSayTgt) == 1){
					ad.canPlayUser = (ushort)(ad.canPlayUser & ~1);
				}
				
				// Builds a bitmask from charaKakuList[0]; for example entries 2 and 5 give
				// 0b100100 (36).
				uint user = 0;
				if (Data.gd.charaKakuList.Count > 0)
				foreach(int c in Data.gd.charaKakuList[0]){
					user |= (uint)(1<<c);
				}
				
				// The loop starts at autoMode. Bit 0 survives only when autoMode is above zero, so
				// index 0 never adds a weighted entry; it matters only in the empty-list fallback
				// below.
				for (int i=Data.gd.baseData.autoMode;i<Data.gd.baseData.totalNum;i++){
					if (((ad.canPlayUser >> i) & 1) > 0){
						if (Jinro.HaveSkill(i, Setting.SkillList.sk_Logic_SayBlackWhite)){
							if ((Data.gd.rate[i] > 0 && !Jinro.CheckHatan(i, true)) || Data.gd.chara[i].id == 3){
								//占い師かサイレントの場合はリーダーは占いを参照しない
								uint user2 = user;
								// For a speaker with id 3, all 16 bits are set, so white targets
								// are not limited to the charaKakuList[0] set.
								if (Data.gd.chara[i].id == 3) user2 = 65535;
								
								//白黒を選択し、黒だしならば占い師は対象にならない
								for (int j=0;j<Data.gd.baseData.totalNum;j++){
									if (i!=j){
										int selType = -1;
										// A white call also needs the speaker's own i_rate of at
										// least 1 for the target. A black call needs a positive
										// i_rate and ignores user2.
										if ((whiteSayTgt & user2 & (1<<j)) > 0 && Data.gd.chara[i].i_rate[j] >= 1){
											selType = 0;
										}else if ((blackSayTgt & (1<<j)) > 0 && Data.gd.chara[i].i_rate[j] > 0){
											selType = 1;
										}
										
										if (selType >= 0){
											// Example: for i_yaku above 5 with average trust 0.6,
											// power is multiplied by 0.5 + 0.4*0.5 = 0.7.
											float power = Data.gd.GetAbil(i, Setting.E_abil.ab_Logic) * 2 - Jinro.GetYokushi(i, 0.25f);
											if ((int)Data.gd.chara[i].i_yaku > 5){
												power *= 0.5f + (1 - Jinro.GetAverageTrust(i, i, false))*0.5f;
											}
											
											if (power > 0){
												// Weights: 250 for a white call on a target with
												// p_yaku of 3 or less, 80 for any black call, 120
												// otherwise. Power 1.5 with a weight of 250 and
												// attributes 0.8 (Logic) and 0.4 (Playful) gives
												// 1.5*250*(0.6+0.1) = 262.5.
												float rate = 120;
												if ((int)Data.gd.chara[j].p_yaku <= 3 && selType == 0){
													rate = 250;
												}else if (selType == 1){
													rate = 80;
												}
												
												power *= rate;
												power *= Data.gd.GetAttr(i, Setting.E_att.at_Logic)*3/4 + Data.gd.GetAttr(i, Setting.E_att.at_Playful, true)/4;
												
												SelPlayerData data = new SelPlayerData();
												data.Initialize(i, j, power, selType);
												list.Add(data);
												
												all += power;
											}
										}
									}
								}
							}
						}
					}
				}
				
				// With no entries, power 0 and type 1 hand the step to character 0 only if bit 0
				// is set and a target other than character 0 exists; mainP and targetP are not set
				// here. Otherwise power -1 rejects the step.
				if (list.Count == 0){
					if ((ad.canPlayUser & 1) > 0 && ((whiteSayTgt | blackSayTgt) > 1)){
						ad.power = 0;
						ad.type = 1;
						return;
					}else{
						ad.power = -1;
						return;
					}
				}
				// Weighted pick: with powers 2, 3 and 5 (all 10) and f = 6, the loop subtracts 2
				// and then 3, leaving 1, which is below 5, so sele is 2.
				float f = Util.GetRandF() * all;
	            for (int i = 0; i < list.Count; i++)
	            {
	                if (f < list[i].power) 
					{
	                    sele = i;
	                    break;
	                }
	                else
	                    f -= list[i].power;
	            }
				
				// ad.power is the sum of all weights, not the weight of the chosen entry.
				ad.power = all;
				ad.mainP = list[sele].main;
				ad.targetP = list[sele].tgt;
				ad.type = list[sele].type;
			}
			
			protected void DoItAction18(ref GameData.scenarioData sd, ref GameData.actionData ad){
				// Setting the speaker's bit in peopleFlg[6] keeps them out of later white, black
				// and contradiction selections.
				Data.gd.peopleFlg[6] |= (ushort)(1<<ad.mainP);
				
				// For a speaker with id 0, the call colour is not taken from the selection but
				// recomputed from the target's rate: a rate of 1 or more gives white (0), anything
				// lower gives black (1).
				if (Data.gd.chara[ad.mainP].id == 0){
					ad.type = 1;
					if (Data.gd.rate[ad.targetP] >= 1){
						ad.type = 0;
					}
				}
				
				int face = 0;
				// The line is split on '|'. The first part is the text, with {0} replaced by the
				// target's name and {1} by the name of the target's p_yaku. A second part, present
				// only when there are exactly two parts, is parsed as the face number and throws
				// if it is not an integer.
				List<string> text = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_hosho[ad.type], new char[]{'|'});
				
				string str = text[0];
				Util.Replace(ref str, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				Util.Replace(ref str, "{1}", Setting.YakushokuName[(int)Data.gd.chara[ad.targetP].p_yaku]);
				text[0] = str;
				
				if (text.Count == 2){
					face = int.Parse(text[1]);
				}
				
				Data.gd.GainHate(ad.mainP, 0.25f);
				Data.gd.GainHate(ad.mainP, 0.2f);
				
				//リーダーの占いアクション表示
				Data.sp.FadeBgmInScript(0, 1, 2, false);
				Data.sp.PlaySeInScript("se_jin_11");
				// The queued script sets the colour screen in slot 30 and starts its fade on its
				// first run; the second delegate finishes at once, so WaitFade does the waiting.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float dt){
					Data.sp.SetColorScreen(0xFDFCE7FF, 30);
					Data.sp.m_sb[30].SetFade(0.05f, 1.0f, 0, 0);
					return true;
				}, delegate(float dt){
					return true;
				}, false));
				Data.sp.WaitFade(new List<uint>{30}, false, true);
				
				//キャラ出力
				Data.sp.UnvisibleAllChara();
				
				// When character 0 speaks, the target is shown with a full 960x540 clip. Otherwise
				// the speaker is shown in a 480x270 box at x = pos*240; for example pos 2 gives x
				// 480.
				if (ad.mainP==0){
					Data.sp.ShowChara(ad.targetP, face, Data.gd.pos);
					Data.sp.SetClipAnim(new List<uint>{0, 20}, new Vector4(0f, 0f, 960f, 540f), 0f, 1f);
				}else{
					Data.sp.ShowChara(ad.mainP, face, Data.gd.GetNextPos());
					Data.sp.SetClipAnim(new List<uint>{0, 20}, new Vector4((Data.gd.pos)*240, 80, 480, 270), 0f, 1f);
				}
				
				Data.sp.WaitSec(0.05f);
				Data.sp.SetFadeScreen(new List<uint>{30}, 31, 0.39f);
				
				Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(text[0], false, 50);
				// Bit 18 of sce_all_flg makes the explanation dialog (4, 38) appear only once. The
				// queued script sets the bit and then blocks until a choice is read from
				// GetSelect(0).
				if ((Data.gd.baseData.sce_all_flg & (1<<18)) == 0){
					Data.sp.WaitText(50);
					Data.sp.PlaySeInScript("se_square");
					Data.sp.SetDialogScreen(50400, Data.sp.m_rs.GetScenarioBaseText(4, 38), Setting.language==1 ? 2 : 3, false);
					
					Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float dt){
						Data.gd.baseData.sce_all_flg |= (1<<18);
						return true;
					}, delegate(float dt){
						if (Data.sp.GetSelect(0) >= 0){
							return true;
						}else return false;
					}, false));
					
					Data.sp.HideInterface(50);
					Data.gd.forwardNext = true;
				}
			}
			
			
			
			
				
			protected void DoAfterAction18(ref GameData.scenarioData sd, ref GameData.actionData ad){
			
				// The last byte packs (type << 4) | targetP, so a black call (1) on target 3 is
				// logged as 0x13.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)(((int)Data.gd.chara[ad.mainP].p_yaku<<4)|ad.mainP), 255, (byte)((ad.type<<4)|ad.targetP));
				
				// Trust and knowledge change only when counterP is negative.
				if (ad.counterP < 0){
					//白だしなら好意の上昇）　黒だしならGainTrust
					uint setter = Data.gd.peopleFlg[0];
					// Every character in peopleFlg[0] except the target reacts, including the
					// speaker.
					for (int i=0;i<Data.gd.baseData.totalNum;i++){
						if (((setter & (1<<i))>0) && i != ad.targetP){
							if (ad.type == 0){
								if (Data.gd.chara[i].i_rate[ad.targetP] >= 1){
									Data.gd.ChangeInsideTrust(i, ad.targetP, 1);
									Data.gd.ChangePersonaTrust(i, ad.targetP, 1, 1, 1, false);
								}
								
								// After a white call, the target's p_yaku is copied into each
								// listener's knowledge, unless that p_yaku is y_Murabito.
								if (Data.gd.chara[ad.targetP].p_yaku != Setting.Yakuwari.y_Murabito){
									Data.gd.chara[i].knowledge[ad.targetP] = Data.gd.chara[ad.targetP].p_yaku;
								}
							}else if (Data.gd.chara[i].i_rate[ad.targetP] > 0){
								Data.gd.ChangeInsideTrust(i, ad.targetP, 0.5f);
								Data.gd.ChangePersonaTrust(i, ad.targetP, 0.5f, 0.5f, 1, false);
								
							}
							// Every listener, whatever the call colour, gains a little inside
							// trust toward the speaker.
							Data.gd.ChangeInsideTrust(i, ad.mainP, 0.15f);
						}
						
					}
					
					// ad.type is 0 for a white call and 1 for a black call here, so this marks the
					// target in peopleFlg[7] or peopleFlg[8]; the candidate scan in SelectUserAction18 skips
					// anyone already in peopleFlg[7] and anyone in peopleFlg[8] or [9] as a black
					// target.
					Data.gd.peopleFlg[7 + ad.type] |= (ushort)(1<<ad.targetP);
					Data.gd.makeRate = true;
					
					// The target ends up liking and trusting the speaker more, after either a
					// white or a black call.
					Data.gd.ChangeFriend(ad.targetP, ad.mainP, 0.5f);
					Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, 0.5f);
					
				}
				
				Data.sp.ChangeBgmWithTrust();
			}
			
			protected void FinAtHereAction18(ref GameData.scenarioData sd, ref GameData.actionData ad){
			
			
				// Resets the clip animation set up in DoItAction18.
				Data.sp.SetNormalClipAnim(-1);
			}
			
			
			
		
			protected void SelectUserAction19(ref GameData.scenarioData sd, ref GameData.actionData ad){
			
				//おかしいプレイヤーの割り出し
				ushort user = 0;
				for (int i=0;i<Data.gd.baseData.totalNum;i++){
					// The mask collects the characters in peopleFlg[1] for whom CheckHatan(i,
					// true) holds. It is kept in ctuizuiP so that DoItAction19 can choose the call
					// type when character 0 speaks.
					if ((((Data.gd.peopleFlg[1]>>i) & 1) > 0) && Jinro.CheckHatan(i, true)){
						user |= (ushort)(1<<i);
					}
				}
				ad.ctuizuiP = user;
			
			
				ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9]);
				
				// This adds a condition to the bit 0 rule of SelectUserAction18: bit 0 is also
				// cleared when character 0 is the only character in the mask.
				if ((ad.canPlayUser & 1) > 0 && Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, Setting.SkillList.sk_Logic_SayBlackWhite) && user!=1){
				}else{
					ad.canPlayUser = (ushort)(ad.canPlayUser & ~1);
				}
				
				//占い師は参照できるかどうか
				uint user_2 = 0;
				if (Data.gd.charaKakuList.Count > 0)
				foreach(int c in Data.gd.charaKakuList[0]){
					user_2 |= (uint)(1<<c);
				}
				
				
				List<SelPlayerData> list = new List<SelPlayerData>();
				float all = 0;
				
				int sele = 0;
				
				for (int i=Data.gd.baseData.autoMode;i<Data.gd.baseData.totalNum;i++){
					if (((ad.canPlayUser >> i) & 1) > 0 && Jinro.HaveSkill(i, Setting.SkillList.sk_Logic_SayBlackWhite)){
						// A speaker outside the mask needs a positive rate; a speaker with id 3
						// qualifies either way and may target anyone in peopleFlg[1].
						if ((!((user & (1<<i))>0) && Data.gd.rate[i]>0) || Data.gd.chara[i].id == 3){
							//比較
							uint usable = user_2;
							if (Data.gd.chara[i].id == 3) usable = 65535;
							
							for (int j=0;j<Data.gd.baseData.totalNum;j++){
								if (i==j || (((Data.gd.peopleFlg[1] & usable)>>j & 1) == 0)) continue;
								// A target is kept only if it is in the mask, or if both the
								// shared rate and the speaker's own i_rate for it are at or below
								// 0. Targets in peopleFlg[9] are dropped. A y_Jinro speaker with a
								// rate at or below 0 skips targets it already knows as y_Jinro.
								if (!(Data.gd.rate[j] <= 0 && Data.gd.chara[i].i_rate[j]<=0) && (((user & (1<<j)))==0)) continue;
								if ((Data.gd.peopleFlg[9] & (1<<j)) > 0) continue;
								if (Data.gd.rate[i] <= 0 && Data.gd.chara[i].i_yaku == Setting.Yakuwari.y_Jinro && Data.gd.chara[i].knowledge[j] == Setting.Yakuwari.y_Jinro) continue;
								
								float power = Data.gd.GetAbil(i, Setting.E_abil.ab_Logic) * 2 - Jinro.GetYokushi(i, 0.25f);
								
								//占い師の発言を参照しない
								//自身が占い師、村人・見届け屋
								if ((int)Data.gd.chara[i].i_yaku <= 5){
									;
								}else{
									// For i_yaku above 5 the weight shrinks with the speaker's
									// average trust and is scaled by a mix of the Desire and Neat
									// attributes.
									power *= (1 - Jinro.GetAverageTrust(i, i, false))*(Data.gd.GetAttr(i, Setting.E_att.at_Desire)*0.5f + Data.gd.GetAttr(i, Setting.E_att.at_Neat, true)*0.5f);
								}
								
								if (power > 0){
									power *= 200;
									power *= Data.gd.GetAttr(i, Setting.E_att.at_Logic)*3/4 + Data.gd.GetAttr(i, Setting.E_att.at_Playful, true)/4;
									
									// Type 2 comes from CheckJinroOrElse alone. Types 3 and 6 need
									// sk_Logic_SayAC, type 4 needs sk_Logic_SayBug, and type 5
									// needs the target to be in the mask. These numbers become the
									// t_hosho_enemy index minus one.
									int sel = 1;
									int rev = Jinro.CheckJinroOrElse(j);
									if (rev == 2){
										sel = 2;
									}else if (rev == 3 && Jinro.HaveSkill(i, Setting.SkillList.sk_Logic_SayAC)){
										sel = 3;
									}else if (rev == 4 && Jinro.HaveSkill(i, Setting.SkillList.sk_Logic_SayBug)){
										sel = 4;
									}else if (rev == 6 && Jinro.HaveSkill(i, Setting.SkillList.sk_Logic_SayAC)){
										sel = 6;
									}else if (((user >> j)&1)>0){
										sel = 5; // <-tetuzui sayBlack
									}
									
									SelPlayerData data = new SelPlayerData();
									data.Initialize(i, j, power, sel);
									list.Add(data);
									all += power;
								}
							}
						}
					}
				}
				
				if (list.Count == 0){
					// The fallback scans targets from 1 upward with the same filters, using
					// character 0's i_rate. The first match returns power 0 and type 1; if nothing
					// matches, the result is -1.
					if ((ad.canPlayUser & 1) > 0){
						//placebo
						for (int i=1;i<Data.gd.baseData.totalNum;i++){
							if ((Data.gd.peopleFlg[9] & (1<<i)) == 0 && ((Data.gd.peopleFlg[1] >> i)&1)>0 && ((Data.gd.rate[i] <= 0 && Data.gd.chara[0].i_rate[i]<=0)||(((user >> i)&1)>0))){
								ad.power = 0;
								ad.type = 1;
								return;
							}
						}
						ad.power = -1;
						return;
						
					}else{
						ad.power = -1;
						return;
					}
				}
				
				float f = Util.GetRandF() * all;
	            // Same weighted pick as in SelectUserAction18; sele stays 0 if rounding carries f past the
	            // last slice.
	            for (int i = 0; i < list.Count; i++)
	            {
	                if (f < list[i].power) 
					{
	                    sele = i;
	                    break;
	                }
	                else
	                    f -= list[i].power;
	            }
				
				ad.power = all;
				ad.mainP = list[sele].main;
				ad.targetP = list[sele].tgt;
				ad.type = list[sele].type;
			}
			
			protected void DoItAction19(ref GameData.scenarioData sd, ref GameData.actionData ad){
				Data.gd.peopleFlg[6] |= (ushort)(1<<ad.mainP);
				
				// For character 0, the type is chosen with the same ladder used in
				// SelectUserAction19, based on character 0's skills and the ctuizuiP mask, falling
				// back to type 1.
				if (ad.mainP == 0){
					int ansInt = Jinro.CheckJinroOrElse(ad.targetP);
					if (ansInt == 2){
						ad.type = 2;
					}else if (ansInt == 3 && Jinro.HaveSkill(0, Setting.SkillList.sk_Logic_SayAC)){
						ad.type = 3;
					}else if (ansInt == 4 && Jinro.HaveSkill(0, Setting.SkillList.sk_Logic_SayBug)){
						ad.type = 4;
					}else if (ansInt == 6 && Jinro.HaveSkill(0, Setting.SkillList.sk_Logic_SayAC)){
						ad.type = 6;
					}else if (((ad.ctuizuiP >> ad.targetP)&1)>0){
						ad.type = 5;
					}else{
						ad.type = 1;
					}
				}
				
				int face = 0;
				// Types 1 to 6 map to indices 0 to 5 of t_hosho_enemy. Index 4 (type 5) falls back
				// to index 0 when the target's p_yaku is y_Murabito.
				int type = ad.type-1;
				
				if (type == 4 && Data.gd.chara[ad.targetP].p_yaku == setting.Setting.Yakuwari.y_Murabito){
					//ブラック村は標準セリフ
					type = 0;
				}
				List<string> text = Util.Split(
					Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_hosho_enemy[type]
					, new char[]{'|'});
				
				string str = text[0];
				Util.Replace(ref str, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
				// Types 2, 3 and 4 name fixed entries 7, 6 and 8 of YakushokuName; other types
				// name the target's p_yaku.
				int pInt = (int)Data.gd.chara[ad.targetP].p_yaku;
				if (ad.type == 2){
					pInt = 7;
				}else if (ad.type == 3){
					pInt = 6;
				}else if (ad.type == 4){
					pInt = 8;
				}
				Util.Replace(ref str, "{1}", Setting.YakushokuName[pInt]);
				text[0] = str;
				
				if (text.Count == 2){
					face = int.Parse(text[1]);
				}
				
				Data.gd.GainHate(ad.mainP, 0.25f);
				Data.gd.GainHate(ad.mainP, 0.2f);
				
				// Character 0 gets a full-frame black transition through slots 15 and 16. Another
				// speaker gets a fade in slot 35 and a 320x180 clip that slides from y 130 to y
				// 180 at x = pos*240+80; for example pos 1 gives x 320.
				if (ad.mainP==0){
					//リーダーの占いアクション表示
					Data.sp.UnvisibleAllChara();
					Data.sp.FadeBgmInScript(0, 1, 2, false);
					Data.sp.PlaySeInScript("se_jin_05");
					Data.sp.ShowChara(ad.targetP, face, Data.gd.pos);
					Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float dt){
						Data.sp.SetColorScreen(0x000000FF, 15);
						return true;
					}, delegate(float dt){return true;}, true));
					Data.sp.SetClipAnim(new List<uint>{0, 20}, new Vector4(0f, 0f, 960f, 540f), 0.25f, -2.5f, true);
					
					Data.sp.SetFadeScreen(new List<uint>{15}, 16, 0.2f, 5, false);
					Data.sp.WaitFade(new List<uint>{16}, true);
					
				}else{
					
					Data.sp.FadeBgmInScript(0, 1, 2, false);
					Data.sp.PlaySeInScript("se_jin_05");
					Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float dt){
						Data.sp.SetColorScreen(0x000000FF, 35);
						Data.sp.m_sb[35].SetFade(0.4f, 0, 0, 1.0f);
						return true;
					}, delegate(float dt){return true;}, true));
					Data.sp.UnvisibleAllChara();
					Data.sp.ShowChara(ad.mainP, face, Data.gd.GetNextPos());
					Data.sp.SetClipAnim(new List<uint>{0, 20}, new Vector4((Data.gd.pos)*240 + 80, 130, 320, 180), 0.4f, 1,
					false, new Vector4((Data.gd.pos)*240 + 80, 180, 320, 180));
					Data.sp.WaitClipAnim(new List<uint>{0, 20});
					Data.sp.WaitFade(new List<uint>{35});
				}
				
				
				Data.sp.SetInterface(50, ad.mainP, ad.targetP, true, true);
				Data.sp.SetText(text[0], false, 50);

				
				// Bit 13 of sce_all_flg makes the explanation dialog (4, 42) appear only once;
				// after it the interface is hidden and forwardNext moves the scenario on.
				if ((Data.gd.baseData.sce_all_flg & (1<<13)) == 0){
					Data.sp.WaitText(50);
					Data.sp.PlaySeInScript("se_square");
					Data.sp.SetDialogScreen(50400, Data.sp.m_rs.GetScenarioBaseText(4, 42), 2, false);
					
					Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float dt){
						Data.gd.baseData.sce_all_flg |= (1<<13);
						return true;
					}, delegate(float dt){
						if (Data.sp.GetSelect(0) >= 0){
							return true;
						}else return false;
					}, false));
					
					Data.sp.HideInterface(50);
					Data.gd.forwardNext = true;
				}
			}
			
			
	}
}
