/*
 * Runs the day-index-2 steps of the second tutorial loop. Events are split into Check, Talk,
 * Effect and Finish methods that share a number or name. Check methods return early unless the
 * day, phase and flags match, and otherwise fill ad with speaker, target, power and type. Talk
 * methods queue dialogue, screen changes, fades and waits on Data.sp. Effect and Finish methods
 * change game data or state. Three shared values steer the branches: sd.flg bit 0x2000 (event
 * 157), sd.flg bit 0x4000 (set by Talk189), and the peopleFlg[1] bit of the character with id 1,
 * which picks ColdSleep or 189.
 */
using System;
using System.Collections.Generic;
using coreSystem;
using UnityEngine;
using util;
using setting;

namespace gnosia
{
	public partial class TutorialLoop2Scenario : ScenarioContents
	{

		private sealed partial class ScenarioSteps
		{

			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Effect150(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Sets bit 0x2000 on the scenario flags, which Check157 checks, so this event fires at
				// most once per scenario record. It must run before anything else here so a
				// re-entry sees the flag already set.
				sd.flg |= 0x2000;
				// 日記登録
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 2, (byte)(((int)((Setting.Yakuwari)Data.gd.chara[ad.mainP].p_yaku) << 4) | ad.mainP), (byte)ad.type, 15);
				// Set before any trust or knowledge change below, and set even when the type test
				// skips them all.
				Data.gd.makeRate = true;
				// Only types 0, 1, 2 and 4 reach the trust and knowledge updates. Type 3 or any
				// type of 5 and above goes straight to the BGM change.
				if (ad.type < 5 && ad.type != 3)
				{
					// Visits every character index except the acting one and acts only on those
					// still alive.
					for (int i = 0; i < Data.gd.baseData.totalNum; ++i)
					{
						if (i != ad.mainP)
						{
							if (Data.gd.chara[i].doa == Setting.Doa.doa_Live)
							{
								// tuizuiP is a bitmask over character indexes. For example,
								// tuizuiP = 0b0110 selects indexes 1 and 2.
								if ((ad.tuizuiP & (1 << i)) > 0)
								{
									// ついずい相手のプロフィール
									Data.gd.ChangePersonaTrust(ad.mainP, i, -1f, 0f, 0f, true);
									// Trust drops by 1 in both directions between the actor and
									// each tuizui member.
									Data.gd.ChangePersonaTrust(i, ad.mainP, -1f, 0f, 0f, true);
									// Inside trust is lowered only for a side whose i_yaku equals
									// ad.type read as a role.
									if (Data.gd.chara[ad.mainP].i_yaku == (Setting.Yakuwari)ad.type)
									{
										// 内密の仲間推測
										Data.gd.ChangeInsideTrust(ad.mainP, i, -1f);
									}
									if (Data.gd.chara[i].i_yaku == (Setting.Yakuwari)ad.type)
									{
										Data.gd.ChangeInsideTrust(i, ad.mainP, -1f);
									}

									// Starting j at i + 1 visits each unordered pair of tuizui
									// members once. For members 1, 2 and 4 the pairs are (1,2),
									// (1,4) and (2,4), each lowered both ways.
									for (int j = i + 1; j < Data.gd.baseData.totalNum; ++j)
									{
										if (j != ad.mainP)
										{
											if ((ad.tuizuiP & (1 << j)) > 0)
											{
												if (Data.gd.chara[j].doa == Setting.Doa.doa_Live)
												{
													Data.gd.ChangePersonaTrust(j, i, -1f, 0f, 0f, true);
													Data.gd.ChangePersonaTrust(i, j, -1f, 0f, 0f, true);
													if (Data.gd.chara[j].i_yaku == (Setting.Yakuwari)ad.type)
													{
														Data.gd.ChangeInsideTrust(j, i, -1f);
													}
													// i→j inside trust depends on i's own role, the
													// mirror of the j→i test above it.
													if (Data.gd.chara[i].i_yaku == (Setting.Yakuwari)ad.type)
													{
														Data.gd.ChangeInsideTrust(i, j, -1f);
													}
												}
											}
										}
									}
								}
								else
								{
									// Reached for living characters outside the tuizui mask.
									// ctuizuiP is a second bitmask of the same shape.
									if ((ad.ctuizuiP & (1 << i)) > 0)
									{
										// ころし対象の
										Data.gd.ChangePersonaTrust(ad.mainP, i, -1f, 0f, 0f, true);
										Data.gd.ChangePersonaTrust(i, ad.mainP, -1f, 0f, 0f, true);
										if (Data.gd.chara[ad.mainP].i_yaku == (Setting.Yakuwari)ad.type)
										{
											Data.gd.ChangeInsideTrust(ad.mainP, i, -1f);
										}
										// Unlike the tuizui branch, this side's inside trust drops
										// for any inner role whose numeric value is 5 or below,
										// not only a match with ad.type.
										if ((int)(Data.gd.chara[i].i_yaku) <= 5)
										{
											Data.gd.ChangeInsideTrust(i, ad.mainP, -1f);
										}
										// Friendship drops one way only, from i toward the actor.
										Data.gd.ChangeFriend(i, ad.mainP, -1f, true);
										GameData.character c = Data.gd.chara[i];
										Jinro.IsNotY((Setting.Yakuwari)ad.type, ad.mainP, ref c.p_knowTable);
										// A character whose inner role is Jinro keeps its
										// i_knowTable unchanged. Only p_knowTable and the global
										// table are updated for it.
										if (Data.gd.chara[i].i_yaku != Setting.Yakuwari.y_Jinro)
										{
											Jinro.IsNotY((Setting.Yakuwari)ad.type, ad.mainP, ref c.i_knowTable);
										}
										Jinro.IsNotY((Setting.Yakuwari)ad.type, i, ref Data.gd.knowTable);
										Data.gd.chara[i] = c;
									}
									else
									{
										// Characters in neither mask still get the global
										// knowTable update for their own index.
										Jinro.IsNotY((Setting.Yakuwari)ad.type, i, ref Data.gd.knowTable);
									}
								}
							}
						}
					}
				}
				// サウンド
				Data.sp.ChangeBgmWithTrust();
			}

			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Finish150(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.SetNormalClipAnim(-1);
			}

			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Check157(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 発火条件
				// 3日目
				if (Data.gd.baseData.day != 2)
				{
					return;
				}
				// 一回発生している
				if ((sd.flg & 0x2000) > 0)
				{
					return;
				}
				// canPlayUser takes the whole peopleFlg[0] mask. Other checks here set it to a
				// fixed 1.
				ad.canPlayUser = Data.gd.peopleFlg[0];
				// personFromId maps a character id to its index. Here the speaker is whoever has
				// id 1.
				ad.mainP = Data.gd.personFromId[1];
				// Takes the target and tuizui mask from the most recent finished action, indexed
				// by doFinishNum. Those values decide which lines Talk157 plays.
				ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;      // ころした人
				ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;   // ついずいした人
				// This power is far above the 1 or 0 set by the other checks in this group.
				ad.power = 10000f;
				ad.type = 0;
			}

			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Talk157(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> ls = new List<string>();
				string t = "";
				// pos is read by the later SetNormalSerifu calls that pass Data.gd.pos for the
				// speaker's position.
				Data.gd.pos = 1;
				// The opening reaction plays only when nobody was in the tuizui mask and the
				// target is not index 0. Target ids other than 2, 3 and 11 play nothing here.
				if (ad.tuizuiP == 0 && ad.targetP > 0)
				{
					if (Data.gd.chara[ad.targetP].id == 2)
					{
						ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 157, 0), '|');
						Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 0, ls, true, false, false, true);
					}
					else if (Data.gd.chara[ad.targetP].id == 3)
					{
						ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 158, 2), '|');
						Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 0, ls, true, false, false, true);
					}
					else if (Data.gd.chara[ad.targetP].id == 11)
					{
						ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 159, 2), '|');
						t = ls[0];
						// Only the first line of the split text has {0} replaced, and it is
						// replaced with the name of character index 0.
						Util.Replace(ref t, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
						ls[0] = t;
						// Unlike the two branches above, this line is addressed to index 0 instead
						// of the main speaker.
						Data.sp.SetNormalSerifu(ad.targetP, 0, 0, ls, true, false, false, true);
					}
				}
				ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 160, 5), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, Data.gd.pos, ls, true, false, false, true);
				// The screen is set inside a queued script so it happens in order with the
				// dialogue, not at once when Talk157 runs. The second delegate returning true ends the
				// step at once.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float delta)
				{
					Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35, true, false, -1);
					return true;
				}, delegate (float delta)
				{
					return true;
				}));
				Data.sp.SetNormalClipAnim(-1);
				Data.sp.WaitSec(0.2f, false);
				ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 161, -1), '|');
				Data.sp.SetNormalSerifu(-2, -1, 2, ls, true, false, true, true);
				// Blocks the script until the clip animation on screens 0 and 20 finishes before
				// the next line plays.
				Data.sp.WaitClipAnim(new List<uint>()
				{
					0,
					20
				}, true);

				ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 162, 0), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, Data.gd.pos, ls, true, false, false, true);
				Data.sp.SetNormalClipAnim(-1);
				Data.sp.WaitSec(0.1f, true);
				ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 163, -1), '|');
				Data.sp.SetNormalSerifu(-2, -1, 2, ls, true, false, true, true);
				Data.sp.WaitClipAnim(new List<uint>()
				{
					0,
					20
				}, true);

				if (ad.tuizuiP == 0 || ad.targetP == 0)
				{
					ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 164, 0), '|');
					t = ls[0];
					Util.Replace(ref t, "{0}", Data.Chara[(int)(Data.gd.chara[0].id)].name);
					ls[0] = t;
					Data.sp.SetNormalSerifu(ad.mainP, -1, Data.gd.pos, ls, true, false, false, true);
				}
				else
				{
					ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 165, 0), '|');
					t = ls[0];
					Util.Replace(ref t, "{0}", Data.Chara[(int)(Data.gd.chara[0].id)].name);
					ls[0] = t;
					t = ls[0];
					Util.Replace(ref t, "{1}", Data.Chara[(int)(Data.gd.chara[ad.targetP].id)].name);
					ls[0] = t;
					Data.sp.SetNormalSerifu(ad.mainP, -1, Data.gd.pos, ls, true, false, false, true);
				}
				// Removes screen 35, which the queued script above opened.
				Data.sp.RemoveScreenInScript(35);

				ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 166, 0), '|');
				t = ls[0];
				// When targetP is 0, this fills {0} with index 0's own name.
				Util.Replace(ref t, "{0}", Data.Chara[(int)(Data.gd.chara[ad.targetP].id)].name);
				ls[0] = t;
				Data.sp.SetNormalSerifu(ad.mainP, 0, Data.gd.pos, ls, true, true, true, true);
				Data.sp.FadeBgmInScript(-1f, 1f, 1f, false, -1);
				Data.sp.SetNormalClipAnim(-1);
				Data.sp.WaitClipAnim(new List<uint>()
				{
					0,
					20
				}, true);
				Data.sp.PlaySeInScript("se_square", 1f);
				// The third argument is 1 when Setting.language equals 1 and 2 for any other
				// language.
				Data.sp.SetDialogScreen(50400, Data.sp.m_rs.GetScenarioTutorialText(2, 167, -1), ((Setting.language != 1) ? 2 : 1), false);

				// The second delegate keeps returning false until GetSelect(0) is 0 or more, so
				// the queue waits here for a dialog choice before anything queued later runs.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float delta)
				{
					return true;
				}, delegate (float delta)
				{
					if (Data.sp.GetSelect(0) >= 0)
					{
						return true;
					}
					return false;
				}, false));
				Data.gd.forwardNext = true;

			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Effect157(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Finish157(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			// 城１　　　　　　　　　()
			internal void CheckColdSleep(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 発火条件
				// 3日目
				if (Data.gd.baseData.day != 2)
				{
					return;
				}
				// 城２に行った人が残っていたら
				if ((Data.gd.peopleFlg[1] & (1 << Data.gd.personFromId[1])) > 0)
				{
					return;
				}
				ad.power = 1f;
				// 城２に行った人
				for (int i = 1; i < Data.gd.baseData.totalNum; ++i)
				{
					if ((Data.gd.peopleFlg[1] & (1 << i)) > 0)
					{
						ad.mainP = i;
					}
				}

				ad.targetP = sd.mainP; //酒老師
				ad.type = 0;
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void TalkColdSleep(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 通常会話
				List<string> ls = Util.Split(Data.Chara[(int)(Data.gd.chara[ad.mainP].id)].t_shokei[((Data.gd.peopleFlg[9] >> ad.mainP & 1L) == 0L) ? 0 : 1], '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, ls, true, false, false, true);

				// 汎用しょけい

				Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
				Data.sp.WaitSec(0.05f, false);
				// Fades screens 0, 20 and 50 into screen 50001. The place is unloaded after the
				// fade is queued and before the wait on 50001.
				Data.sp.SetFadeScreen(new List<uint>()
				{
					0,
					20,
					50
				}, 50001, 1.2f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>()
				{
					50001
				}, true, true);
				Data.gd.forwardNext = true;
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void EffectColdSleep(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 日記登録
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 1, 0xFF, (byte)ad.mainP);
				GameData.character c = Data.gd.chara[ad.mainP];
				// 死亡処理
				c.doa = Setting.Doa.doa_Shokei;
				// shokeiList stores day - 1, so on day index 2 the entry becomes 1.
				Data.gd.baseData.shokeiList[ad.mainP] = (byte)(Data.gd.baseData.day - 1);
				Data.gd.chara[ad.mainP] = c;
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void FinishColdSleep(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// KGS
				Data.gd.clearKouho = true;

				// Both flags are set before SetState, so they are already in place when state 15
				// begins.
				Data.gd.recalHY = true;

				// セーブ画面へ
				Data.gd.SetState((byte)15);
				Data.gd.forwardNext = true;

				// Called after the state change and forwardNext. FinishColdSleep is the only
				// Finish method here that calls it.
				Data.sp.ShowColdDialogue();
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			// 城１　　　　　　　　　()
			internal void Check171(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 発火条件
				// 3日目
				if (Data.gd.baseData.day != 2)
				{
					return;
				}
				// お茶の間にいる
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				// まだ話してない）
				if ((sd.flg & 0x4000) != 0)
				{
					return;
				}
				ad.power = 1f;
				ad.mainP = sd.mainP; //酒老師
				ad.targetP = 0; //主人公
				ad.type = 0;
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Talk171(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 留置所で話す
				//コモンシナリオでやるのは初めてなので実装它
				Data.sp.LoadPlace(9, true);
				Data.sp.WaitLoad();

				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float delta)
				{
					Data.sp.SetScreen(Setting.Screen.s_BG, 0, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Chara, 20, true, false, -1);
					Data.sp.SetScreen(Setting.Screen.s_Interface, 50, true, false, -1);
					Data.sp.SetColorScreen(255u, 29, -1);
					return true;
				}, delegate (float delta)
				{
					return true;
				}));

				Data.sp.ShowChara(sd.mainP, 0, 1, 20, false);

				// The rectangle's last two values are 120 + 600 and 40 + 365, which gives 720 and
				// 405, so they are written as far edges next to the left and top values.
				Data.sp.SetClipAnim(
					new List<uint>()
					{
					0u,
					20u
					},
					new Vector4(120f, 40f, 120f + 600f, 40f + 365f), 0f, 1f, true, null, true);

				Data.sp.WaitSec(1f, true);

				List<string> ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 171,0), '|');
				Data.sp.SetNormalSerifu(-1, ad.targetP, 1, ls, false, true, true, true);

				// The first wait passes false and the second true, with the BGM start queued
				// between them on the same text screen 50.
				Data.sp.WaitText(50u, "test", false);

				Data.sp.PlayBgmInScript("bgm12", 0.0f, 1f, -1, true);
				Data.sp.WaitText(50u, "test", true);

				Data.sp.HideInterface(50, true);
				Data.sp.SetFadeScreen(new List<uint>()
				{
					29
				}, 30u, 1.2f, 0, false, true, true);
				Data.sp.WaitFade(new List<uint>()
				{
					30u
				}, true, true);

				ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 172, 0), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, ls, true, true, true, true);

				ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 173, 1), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, ls, false, true, false, true);

			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Effect171(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Finish171(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Check175(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 発火条件
				// 3日目
				if (Data.gd.baseData.day != 2)
				{
					return;
				}
				// お茶の間にいる
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				// まだ話してない）
				if ((sd.flg & 0x4000) != 0)
				{
					return;
				}
				// mainP is not set by this check, so Talk175 speaks with whatever mainP ad already
				// holds.
				ad.canPlayUser = 1;
				// A power of 0 together with canPlayUser = 1 marks this as a player-chosen option
				// rather than an auto-fired one; Check178 works the same way.
				ad.power = 0f;
				ad.targetP = sd.mainP;//対象 酒カイヒ
				ad.type = 0;
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Talk175(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);

				List<string> ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 175, -1), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, ls, true, true, true, true);

				ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 176, 1), '|');
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, ls, false, true, false, true);

			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Effect175(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Raises love by 0.05; Effect178 lowers it by the same amount for the other choice.
				Data.gd.ChangeLove(ad.targetP, 0, 0.05f);
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Finish175(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Check178(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 発火条件
				// 3日目
				if (Data.gd.baseData.day != 2)
				{
					return;
				}
				// お茶の間にいる
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				// まだ話してない）
				if ((sd.flg & 0x4000) != 0)
				{
					return;
				}
				ad.canPlayUser = 1;
				ad.power = 0f;
				ad.targetP = sd.mainP;//対象 酒カイヒ
				ad.type = 0;
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Talk178(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.WaitSec(0.1f, false);

				// Mirrors Talk175 with text ids 178 and 179. Only the paired Effect differs in the
				// sign of the love change.
				List<string> ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 178, -1), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, ls, true, true, true, true);

				ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 179, 1), '|');
				Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, ls, false, true, false, true);
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Effect178(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Exact opposite of Effect175, so the two choices move love by ±0.05 from the same
				// starting value.
				Data.gd.ChangeLove(ad.targetP, 0, -0.05f);
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Finish178(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Check181(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 発火条件
				// 3日目
				if (Data.gd.baseData.day != 2)
				{
					return;
				}
				// お茶の間にいる
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				// まだ話してない）
				if ((sd.flg & 0x4000) != 0)
				{
					return;
				}
				ad.power = 1f;
				ad.mainP = sd.mainP; //酒老師
				ad.targetP = 0; //主人公
				ad.type = 0;
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Talk181(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 留置所で話す
				//コモンシナリオでやるのは初めてなので実装它
				Data.sp.SetFadeScreen(
					new List<uint>()
					{
						0,
						20
					},
					30u, 0.6f, 0, false, true, true);

				// The place is unloaded and the event texture loaded while the fade into screen 30
				// is still running. WaitLoad comes before WaitFade.
				Data.sp.UnloadPlace();
				Data.sp.LoadTexture("ive001_3");
				Data.sp.WaitLoad();

				Data.sp.WaitFade(new List<uint>()
				{
					30u
				},
				true, true);

				Data.sp.WaitSec(0.4f, true);

				List<string> ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 181,0), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, ls, true, true, true, false);

				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float delta)
				{
					Data.sp.SetScreen(Setting.Screen.s_none, 0, false, false, -1);
					// Puts the ive001_3 texture loaded above onto sprite base 0 and shows it, in
					// place of the normal background layers hidden by s_none.
					Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, "ive001_3", null, null);
					Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);

					Data.sp.SetColorScreen(255u, 29, -1);
					return true;
				}, delegate (float delta)
				{
					return true;
				}));

				// Fades the color layer 29 out over 0.2 seconds, showing the event picture under
				// it.
				Data.sp.SetFadeScreen(
					new List<uint>()
					{
						29
					},
					30u, 0.2f, 0, false, true, true);
				Data.sp.WaitFade(new List<uint>()
				{
					30u
				},
				true, true);

				ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 182, 1), '|');
				Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, ls, false, true, true, false);

			}

			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Effect181(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 亡くなるタイミングだけ2日目昼にズラす
				Data.gd.RegMemEvent(1, 3, 0, false);

			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Finish181(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.sp.FadeBgmInScript(-1f, 0f, 2f, true, -1);
				Data.sp.SetFadeScreen(
					new List<uint>()
					{
						0,
						50
					},
					30u, 1.5f, 0, false, true, true);
				Data.sp.WaitSec(0.25f, true);
				Data.sp.PlaySeInScript("se_ashioto_03", 0.7f);
				// Frees ive001_3, the texture loaded by Talk181, while the fade to screen 30 is
				// still running.
				Data.sp.UnloadTexture("ive001_3");
				Data.sp.WaitFade(new List<uint>()
				{
					30u
				}, true, true);

				Data.sp.WaitSec(0.5f, true);

				// KGS
				Data.gd.clearKouho = true;

				// ルビーへ
				Data.gd.SetState((byte)20);

			}

			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Check184(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 発火条件
				// 3日目
				if (Data.gd.baseData.day != 2)
				{
					return;
				}
				// お茶お間にいる
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				// まだ話してない）
				if ((sd.flg & 0x4000) != 0)
				{
					return;
				}
				// Only passes when the scenario's main character has inner role Jinro, which gives
				// a fifth day-index-2 event besides 171, 175, 178 and 181.
				if (Data.gd.chara[sd.mainP].i_yaku != Setting.Yakuwari.y_Jinro)
				{
					return;
				}
				ad.power = 1f;
				// Roles are swapped relative to 171 and 181: index 0 speaks and the scenario
				// character is the target.
				ad.mainP = 0; //主人公
				ad.targetP = sd.mainP;
				ad.type = 0;
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Talk184(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				//　SEを鳴らし、彼女が主人公に襲いかかる演出が入る
				// コモンシナリオなので デーモン老人→主人公
				// ヤクワリ　人狼
				Data.sp.WaitText(50u, "test", false);

				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float delta)
				{
					// Runs inside the queue so the fade of screen 0 and the BGM dip start only
					// when the script reaches this point. WaitFade on screen 0 then passes false
					// for both flags.
					Data.sp.m_sb[0u].SetFade(0.8f, 1f, 100, 0f, -1, true);
					Data.sp.m_sm.FadeBgm(-1f, 0.15f, 0.05f, false, -1);
					return true;
				}, delegate (float delta)
				{
					return true;
				}, false));

				Data.sp.PlaySeInScript("se_uso", 1f);
				Data.sp.WaitFade(new List<uint>()
				{
					0
				}, false, false);

				Data.sp.WaitText(50u, "test", true);

				Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
				// The line is built by joining the text with id 184, the target's name and the
				// text with id 185, with no placeholder replacement.
				Data.sp.SetText(Data.sp.m_rs.GetScenarioTutorialText(2, 184,-1) + Data.Chara[(int)(Data.gd.chara[ad.targetP].id)].name + Data.sp.m_rs.GetScenarioTutorialText(2, 185, -1), false, 50u, "test");
				Data.sp.FadeBgmInScript(-1f, 0f, 0.6f, true, -1);
				Data.sp.WaitText(50u, "test", true);

				Data.sp.HideInterface(50u, true);
				Data.sp.PlaySeInScript("se_noiseB", 1f);

				Data.sp.SetFadeScreen(
					new List<uint>()
					{
						0,
						50
					},
					30u, 0.1f, 7, false, true, true);
				// Unloads ive001_3, the same texture that Talk181 loads.
				Data.sp.UnloadTexture("ive001_3");

				Data.sp.WaitFade(new List<uint>()
				{
					30u
				}, true, true);

				Data.sp.WaitSec(1.5f, true);

				// ダイアログ
				Data.sp.PlaySeInScript("se_square", 1f);
				// The third argument is the fixed value 3, where Talk157 picks 1 or 2 by language.
				Data.sp.SetDialogScreen(50400, Data.sp.m_rs.GetScenarioTutorialText(2, 186, -1), 3, false);

				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float delta)
				{
					// The flag is set when the dialog step starts, before the choice is made. Effect184
					// sets the same bit too.
					Data.gd.baseData.sce_all_flg |= 0x800UL;
					return true;
				}, delegate (float delta)
				{
					if (Data.sp.GetSelect(0) >= 0)
					{
						return true;
					}
					return false;
				}, false));

				Data.gd.forwardNext = true;
			}

			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Effect184(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.baseData.sce_all_flg |= 0x800UL;
				// The fourth byte puts index 0's p_yaku in the high nibble with 0 in the low
				// nibble. For example, p_yaku value 2 gives 0x20.
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 1, (byte)(((int)((Setting.Yakuwari)Data.gd.chara[0].p_yaku) << 4) | 0), 255, (byte)ad.targetP);
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Finish184(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// KGS
				Data.gd.clearKouho = true;
				Data.gd.SetState((byte)20);
			}

			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Check189(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 発火条件
				// 3日目
				if (Data.gd.baseData.day != 2)
				{
					return;
				}
				// 城２に行った人が残っていたら
				if ((Data.gd.peopleFlg[1] & (1 << Data.gd.personFromId[1])) == 0)
				{
					return;
				}
				ad.power = 1f;
				ad.mainP = sd.mainP; //酒老師
				ad.type = 0;
			}

			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Talk189(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Set at the very start of the talk, so from this point Checks 171 to 184 return
				// early and Check192 can pass.
				sd.flg |= 0x4000;
				Data.sp.FadeBgmInScript(-1f, 0f, 2.5f, true, -1);
				// 通常会話
				List<string> ls = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(2, 189,0), '|');
				Data.sp.SetNormalSerifu(ad.mainP, -1, 1, ls, true, true, false, true);
				// 汎用しょけい
				Data.sp.SetFadeScreen(
					new List<uint>()
					{
						0,
						20,
						50
					},
					50000u, 0.3f, 0, false, true, true);

				Data.sp.UnloadPlace();

				// The old place is unloaded and place 9 requested before the fades are queued.
				// WaitLoad runs last, after the door sound.
				Data.sp.LoadPlace(9, true);

				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float delta)
				{
					// Screen 50001 is a solid color layer and 50002 shows the place name. Both
					// fade in over 0.3 seconds.
					Data.sp.SetColorScreen(uint.MaxValue, 50001, -1);
					Data.sp.SetScreen(Setting.Screen.s_PlaceName, 50002, true, false, -1);
					Data.sp.m_sb[50001u].SetFade(0.3f, 1f, 0, 0f, -1, false);
					Data.sp.m_sb[50002u].SetFade(0.3f, 1f, 0, 0f, -1, false);
					return true;
				}, delegate (float delta)
				{
					return true;
				}));

				Data.sp.WaitFade(new List<uint>()
				{
					50000u
				}, true, true);
				// The first wait on screen 50000 passes true; this one passes false for 50001 and
				// 50002.
				Data.sp.WaitFade(new List<uint>()
				{
					50001u,
					50002u
				}, false, true);

				Data.sp.PlaySeInScript("se_jidoudoa", 1f);
				Data.sp.WaitSec(0.6f, false);

				Data.sp.WaitLoad();

				Data.gd.forwardNext = true;
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Effect189(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 日記登録
				Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 3, 1, 0xFF, (byte)ad.mainP);
				GameData.character c = Data.gd.chara[ad.mainP];
				// 死亡処理
				c.doa = Setting.Doa.doa_Shokei;
				Data.gd.chara[ad.mainP] = c;
				// The same death record as EffectColdSleep, but the write-back comes before the shokeiList
				// update.
				Data.gd.baseData.shokeiList[ad.mainP] = (byte)(Data.gd.baseData.day - 1);
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			internal void Finish189(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// KGS
				Data.gd.clearKouho = true;

				Data.gd.recalHY = true;

				// セーブ画面へ
				Data.gd.SetState((byte)15);
				// Matches FinishColdSleep except that ShowColdDialogue is not called.
				Data.gd.forwardNext = true;
			}


			// GameData.scenarioData sd 日記データ
			// GameData.actionData ad 行動データ
			// 城１　　　　　　　　　()
			internal void Check192(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// 発火条件
				// 3日目
				if (Data.gd.baseData.day != 2)
				{
					return;
				}
				// お茶の間にいる
				if (Data.gd.baseData.phase != 0)
				{
					return;
				}
				// もう話した
				if ((sd.flg & 0x4000) == 0)
				{
					return;
				}
				ad.power = 1f;
				ad.mainP = sd.mainP;//酒老師
				// Index 0 is skipped, as is any character whose id is 1. The highest matching
				// index wins: with peopleFlg[0] = 0b10110 and no id-1 character among indexes 1, 2
				// and 4, targetP becomes 4. With no match, targetP keeps its earlier value.
				for (int i = 1; i < Data.gd.baseData.totalNum; ++i)
				{
					// 主人公以外の城１に行った人
					if (((Data.gd.peopleFlg[0] & (1 << i)) > 0) && (Data.gd.chara[i].id != 1))
					{
						ad.targetP = i;
					}
				}
				ad.type = 0;
			}
		}
	}
}
