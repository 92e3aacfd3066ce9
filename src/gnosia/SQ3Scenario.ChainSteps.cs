/*
 * Runs the steps of several short in-room event chains for one scenario. Each chain has a Check
 * method that decides whether it can fire and fills in actionData, Scene or Speak methods that
 * queue dialogue, music and waits on Data.sp, and Finish, None or Forward handlers for the
 * outcomes. Every Check except WithdrawAgainCheck tests trigger bits in sd.flg and whether
 * sd.mainP is in baseData.place. The later methods of a chain then read the ad.targetP or ad.mainP
 * that its Check filled in. The state these methods share is sd.flg, this scenario's sce_ind_flg
 * entry in baseData, and the friend and love values changed through ChangeFriend and ChangeLove.
 */
using coreSystem;
using System;
using System.Collections.Generic;
using util;

namespace gnosia
{
	public partial class SQ3Scenario : ScenarioContents
	{
		private sealed partial class ScenarioSteps
		{
			/// <summary>
			/// Single shared instance. The handlers keep no fields of their own, so all the state
			/// they touch lives in sd, ad and Data.gd.
			/// </summary>
			public static readonly SQ3Scenario.ScenarioSteps Instance = new SQ3Scenario.ScenarioSteps();

			/// <summary>
			/// Each text block is fetched by scenario index 2 and a text number, then split on '|'
			/// into the lines passed to SetNormalSerifu. The steps are issued in call order: the
			/// opening line, then bgm17, then WaitText and HideInterface on layer 50, then the two
			/// reply blocks.
			/// </summary>
			internal void RoomGreetColdScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> serifu_1 = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 18, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, serifu_1, false, false, true, true);
				Data.sp.PlayBgmInScript("bgm17", 0f, 0.5f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				List<string> serifu_2 = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 19, 2), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu_2, true, false, false, true);
				List<string> serifu_3 = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 20, 6), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu_3, false, true, false, true);
			}

			internal void RoomGreetColdFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Friendship always drops by 0.1, but love only drops by 0.05 while bit 256 of
				// this scenario's sce_ind_flg is clear. RoomPartingSetFlag sets that bit, so once it has run,
				// later scenes stop touching love.
				Data.gd.ChangeFriend(ad.targetP, 0, -0.1f, false);
				if ((Data.gd.baseData.sce_ind_flg[(int)sd.id] & 256) == 0)
				{
					Data.gd.ChangeLove(ad.targetP, 0, -0.05f);
				}
			}

			/// <summary>
			/// This outcome changes no flag and no relationship value.
			/// </summary>
			internal void RoomGreetColdNone(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void RoomGreetWarmCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Every trigger check in this class needs bit 32768 set and bit 4096 clear before
				// it can pick a speaker. WithdrawAgainEnterRoom sets both bits, so after it runs these checks
				// never fire again, and only MeetingCheck, which requires 4096, still can.
				if ((sd.flg & 32768) <= 0)
				{
					return;
				}
				if ((sd.flg & 4096) > 0)
				{
					return;
				}
				// Only fires when the main character's place equals baseData.place; otherwise ad
				// is left as it came in. This variant fills canPlayUser and targetP with power 0.
				// The non-player variants below fill mainP with power 1, and each chain's Scene
				// and Finish methods read back the same field its Check set.
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			}

			internal void RoomGreetWarmScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> serifu_ = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 22, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, serifu_, false, false, true, true);
				Data.sp.PlayBgmInScript("bgm17", 0f, 0.5f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				List<string> serifu_2 = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 23, 4), new char[]
				{
					'|'
				});
				// Only the first line gets the {0} replacement, filled with the Data.Chara name
				// for character 0's id. Any {0} in later lines stays as written.
				string t = serifu_2[0];
				Util.Replace(ref t, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				serifu_2[0] = t;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu_2, false, false, false, true);
			}

			internal void RoomGreetWarmFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeFriend(ad.targetP, 0, 0.2f, false);
				if ((Data.gd.baseData.sce_ind_flg[(int)sd.id] & 256) == 0)
				{
					Data.gd.ChangeLove(ad.targetP, 0, 0.1f);
				}
				// Bit 64 is set after the relationship changes, so it is recorded even when the
				// love change was skipped because sce_ind_flg bit 256 was set.
				sd.flg |= 64;
			}

			internal void RoomGreetWarmNone(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void RoomGreetHarshCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 4096) > 0)
				{
					return;
				}
				// Unlike the warm check, this one fills ad.mainP rather than ad.targetP.
				// RoomGreetHarshSpeak and RoomGreetHarshFinish address ad.mainP, so swapping the
				// field here would send the lines and changes to the wrong character.
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.power = 1f;
				}
			}

			internal void RoomGreetHarshSpeak(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> serifu_ = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 25, 2), new char[]
				{
					'|'
				});
				string t = serifu_[0];
				Util.Replace(ref t, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				serifu_[0] = t;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu_, false, false, false, true);
				Data.sp.PlayBgmInScript("bgm17", 0f, 0.5f, -1, true);
			}

			internal void RoomGreetHarshFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// The harshest outcome: friendship drops by 0.25 and, while sce_ind_flg bit 256 is
				// clear, love drops by 0.1.
				Data.gd.ChangeFriend(ad.mainP, 0, -0.25f, false);
				if ((Data.gd.baseData.sce_ind_flg[(int)sd.id] & 256) == 0)
				{
					Data.gd.ChangeLove(ad.mainP, 0, -0.1f);
				}
			}

			internal void RoomGreetHarshNone(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void RoomFollowUpCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) == 0)
				{
					return;
				}
				if ((sd.flg & 4096) > 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.power = 1f;
				}
			}

			internal void RoomFollowUpScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> serifu_ = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 27, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu_, false, true, false, true);
				// Queues a custom step between the first line and the sound effect. Its second
				// delegate returns true once the text area "test" in m_sb[50] has reached nowLine
				// 1, so se_jin_08 sits behind that test in the queue.
				Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					return true;
				}, delegate(float e)
				{
					return Data.sp.m_sb[50u].m_textAreaMap["test"].nowLine >= 1;
				}, false));
				Data.sp.PlaySeInScript("se_jin_08", 1f);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				Data.sp.WaitSec(0.2f, true);
				List<string> serifu_2 = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 28, 2), new char[]
				{
					'|'
				});
				string t = serifu_2[0];
				Util.Replace(ref t, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				serifu_2[0] = t;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu_2, false, true, false, true);
				Data.sp.FadeBgmInScript(-1f, 1f, 1f, false, -1);
			}

			internal void RoomFollowUpNoneA(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void RoomFollowUpNoneB(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void RoomIdleTalkCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) <= 0)
				{
					return;
				}
				if ((sd.flg & 4096) > 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.power = 1f;
				}
			}

			internal void RoomIdleTalkSpeak(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Trims actionsDid before speaking, removing at most one entry (the last) per
				// call. A list of 8 drops to 7, while a list of 10 drops to 9 and stays above 7.
				if (Data.gd.actionsDid.Count > 7)
				{
					Data.gd.actionsDid.RemoveAt(Data.gd.actionsDid.Count - 1);
				}
				List<string> serifu_ = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 30, 0), new char[]
				{
					'|'
				});
				string t = serifu_[0];
				Util.Replace(ref t, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				serifu_[0] = t;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu_, false, true, false, true);
			}

			internal void RoomIdleTalkNoneA(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void RoomIdleTalkNoneB(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void RoomKyojinFoxCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) <= 0)
				{
					return;
				}
				if ((sd.flg & 4096) > 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			}

			internal void RoomKyojinFoxScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> serifu_ = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 32, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, serifu_, true, false, true, true);
				List<string> serifu_2 = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 33, 1), new char[]
				{
					'|'
				});
				string t = serifu_2[0];
				Util.Replace(ref t, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				serifu_2[0] = t;
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu_2, false, false, false, true);
				// num encodes which of yakuNum[6] and yakuNum[8] are above zero: both gives 2,
				// only [6] gives 0, only [8] gives 1. If neither is, num stays -1 and the extra
				// line is skipped.
				int num = -1;
				if (Data.gd.baseData.yakuNum[6] > 0)
				{
					if (Data.gd.baseData.yakuNum[8] > 0)
					{
						num = 2;
					}
					else
					{
						num = 0;
					}
				}
				else if (Data.gd.baseData.yakuNum[8] > 0)
				{
					num = 1;
				}
				if (num >= 0)
				{
					Data.sp.WaitText(50u, "test", true);
					Data.sp.HideInterface(50u, true);
					List<string> serifu_3 = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 34, 0), new char[]
					{
						'|'
					});
					string t2 = serifu_3[0];
					Util.Replace(ref t2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
					serifu_3[0] = t2;
					string t3 = serifu_3[0];
					string oldValue = "{1}";
					string newValue;
					// Maps num to the {1} text: 0 takes text 35, 1 takes 36 and 2 takes 37. For
					// example, yakuNum[6]=1 and yakuNum[8]=0 gives num 0 and so text 35.
					if (num != 0)
					{
						if (num != 1)
						{
							newValue = Data.sp.m_rs.GetScenarioSQText(2, 37, -1);
						}
						else
						{
							newValue = Data.sp.m_rs.GetScenarioSQText(2, 36, -1);
						}
					}
					else
					{
						newValue = Data.sp.m_rs.GetScenarioSQText(2, 35, -1);
					}
					Util.Replace(ref t3, oldValue, newValue);
					serifu_3[0] = t3;
					Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu_3, false, false, false, true);
				}
				// Runs whether or not the extra line played, so this fade closes the scene in
				// every case.
				Data.sp.FadeBgmInScript(-1f, 0f, 1.2f, true, -1);
			}

			internal void RoomKyojinFoxNoneA(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void RoomKyojinFoxNoneB(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void RoomHeartToHeartCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) <= 0)
				{
					return;
				}
				if ((sd.flg & 4096) > 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			}

			internal void RoomHeartToHeartScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> serifu_ = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 39, 1), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(0, ad.targetP, 1, serifu_, true, false, true, true);
				// The music is faded quickly after the opening line, and bgm15 starts only after
				// the reply block. This heart-to-heart scene does not use the bgm17 started in the
				// greeting scenes.
				Data.sp.FadeBgmInScript(-1f, 0f, 0.1f, true, -1);
				List<string> serifu_2 = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 40, 4), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu_2, false, false, false, true);
				Data.sp.PlayBgmInScript("bgm15", 0f, 1f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				List<string> serifu_3 = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 41, 3), new char[]
				{
					'|'
				});
				// Both flags after the text list differ from the earlier reply call here, as in
				// the look-back scene's middle blocks.
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu_3, true, true, false, true);
				List<string> serifu_4 = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 42, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu_4, false, true, false, true);
				Data.sp.FadeBgmInScript(-1f, 0f, 1.2f, true, -1);
			}

			internal void RoomHeartToHeartFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.ChangeFriend(ad.targetP, 0, 0.25f, false);
				if ((Data.gd.baseData.sce_ind_flg[(int)sd.id] & 256) == 0)
				{
					Data.gd.ChangeLove(ad.targetP, 0, 0.1f);
				}
				// Bit 128 records that this positive branch was taken. RoomLookBackScene reads it to choose
				// the wording for {1} in two of its lines.
				sd.flg |= 128;
			}

			internal void RoomHeartToHeartNone(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void RoomLookBackCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) <= 0)
				{
					return;
				}
				if ((sd.flg & 4096) > 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.power = 1f;
				}
			}

			internal void RoomLookBackScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> serifu_ = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 44, 1), new char[]
				{
					'|'
				});
				string t = serifu_[0];
				Util.Replace(ref t, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				serifu_[0] = t;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu_, false, true, false, true);
				Data.sp.PlayBgmInScript("bgm03", 0f, 0.8f, -1, true);
				Data.sp.WaitText(50u, "test", true);
				Data.sp.HideInterface(50u, true);
				List<string> serifu_2 = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 45, 0), new char[]
				{
					'|'
				});
				// The middle blocks of this scene pass true in both flag slots after the text
				// list, unlike the opening and closing blocks.
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu_2, true, true, false, true);
				List<string> serifu_3 = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 46, 2), new char[]
				{
					'|'
				});
				string t2 = serifu_3[0];
				Util.Replace(ref t2, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				serifu_3[0] = t2;
				string t3 = serifu_3[0];
				// The {1} text depends on bit 128 from RoomHeartToHeartFinish: text 47 if that scene happened,
				// text 48 if not.
				Util.Replace(ref t3, "{1}", ((sd.flg & 128) > 0) ? Data.sp.m_rs.GetScenarioSQText(2, 47, -1) : Data.sp.m_rs.GetScenarioSQText(2, 48, -1));
				serifu_3[0] = t3;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu_3, true, true, false, true);
				List<string> serifu_4 = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 49, 6), new char[]
				{
					'|'
				});
				string t4 = serifu_4[0];
				Util.Replace(ref t4, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				serifu_4[0] = t4;
				string t5 = serifu_4[0];
				// Same bit 128 test as the block above, here choosing between texts 50 and 51 for
				// the last block.
				Util.Replace(ref t5, "{1}", ((sd.flg & 128) > 0) ? Data.sp.m_rs.GetScenarioSQText(2, 50, -1) : Data.sp.m_rs.GetScenarioSQText(2, 51, -1));
				serifu_4[0] = t5;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu_4, false, true, false, true);
			}

			internal void RoomLookBackNoneA(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void RoomLookBackNoneB(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void RoomSilentACheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) <= 0)
				{
					return;
				}
				if ((sd.flg & 4096) > 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			}

			/// <summary>
			/// The skip and forward steps only set forwardNext. No text is queued and no flag or
			/// relationship value changes in these silent chains.
			/// </summary>
			internal void RoomSilentASkipScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			}

			internal void RoomSilentANone(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void RoomSilentAForward(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			}

			internal void RoomSilentBCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) <= 0)
				{
					return;
				}
				if ((sd.flg & 4096) > 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.canPlayUser = 1;
					ad.targetP = sd.mainP;
					ad.power = 0f;
				}
			}

			internal void RoomSilentBSkipScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			}

			internal void RoomSilentBNone(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void RoomSilentBForward(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			}

			internal void RoomPartingCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) <= 0)
				{
					return;
				}
				if ((sd.flg & 4096) > 0)
				{
					return;
				}
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.power = 1f;
				}
			}

			internal void RoomPartingScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				List<string> serifu_ = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 55, 1), new char[]
				{
					'|'
				});
				string t = serifu_[0];
				Util.Replace(ref t, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				serifu_[0] = t;
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu_, true, true, false, true);
				List<string> serifu_2 = Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 56, 0), new char[]
				{
					'|'
				});
				Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu_2, true, true, false, true);
				Data.sp.WaitSec(0.05f, false);
				Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
				// Fades layers 0, 20 and 50 under fade id 40002, unloads the place, then waits on
				// that same id. The wait must come after SetFadeScreen because it waits on the id
				// created there, and forwardNext is set only after the 0.2 s pause.
				Data.sp.SetFadeScreen(new List<uint>
				{
					0u,
					20u,
					50u
				}, 40002u, 1f, 0, false, true, true);
				Data.sp.UnloadPlace();
				Data.sp.WaitFade(new List<uint>
				{
					40002u
				}, true, true);
				Data.sp.WaitSec(0.2f, true);
				Data.gd.forwardNext = true;
			}

			internal void RoomPartingSetFlag(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Bit 16384 makes WithdrawAgainCheck possible, and sce_ind_flg bit 256 freezes love changes
				// in later scenes. The sce_ind_flg array is kept in baseData rather than in sd.
				sd.flg |= 16384;
				Data.gd.baseData.sce_ind_flg[(int)sd.id] |= 256;
			}

			internal void RoomPartingSetState(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Sets forwardNext first, then moves the game to state 21.
				Data.gd.forwardNext = true;
				Data.gd.SetState(21);
			}

			internal void WithdrawAgainCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Runs only while the room entry has not happened (32768 clear) and 8192 is clear.
				// It also needs 16384, which only RoomPartingSetFlag sets in this class.
				if ((sd.flg & 32768) > 0)
				{
					return;
				}
				if ((sd.flg & 8192) > 0)
				{
					return;
				}
				if ((sd.flg & 16384) <= 0)
				{
					return;
				}
				// Needs more than 4 characters alive; an aliveNum of 4 or fewer stops the check.
				if ((int)Data.gd.aliveNum <= 4)
				{
					return;
				}
				// Bit mainP of peopleFlg[0] must be set, or ad is left unchanged. After that, both
				// the character's place and placeUsed[26] must be at least 255; 26 is the place
				// the character is moved into on entry.
				if ((Data.gd.peopleFlg[0] >> (int)sd.mainP & 1L) > 0L)
				{
					if (Data.gd.chara[(int)sd.mainP].place < 255)
					{
						return;
					}
					if (Data.gd.placeUsed[26] < 255)
					{
						return;
					}
					ad.mainP = sd.mainP;
					// Power 100, where the room checks in this class use 0 or 1.
					ad.power = 100f;
				}
			}

			internal void WithdrawAgainEnterRoom(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Setting 32768 and 4096 together turns off every other trigger in this class and
				// enables MeetingCheck.
				sd.flg = (ushort)(sd.flg | 32768);
				sd.flg |= 4096;
				// Marks mainP in peopleFlg[5], using mainP & 31 as the bit position.
				Data.gd.peopleFlg[5] = (ushort)(Data.gd.peopleFlg[5] | (int)(1 << (int)(sd.mainP & 31)));
				// The character record is read, given place 26 and written back into the array.
				GameData.character character = Data.gd.chara[(int)sd.mainP];
				character.place = 26;
				Data.gd.chara[(int)sd.mainP] = character;
				// placeUsed[26] then holds mainP with bit 128 set; for example, mainP 3 gives 131.
				// That value is below 255, so WithdrawAgainCheck's placeUsed[26] test fails from
				// then on.
				Data.gd.placeUsed[(int)Data.gd.chara[(int)sd.mainP].place] = (byte)(sd.mainP | 128);
				Data.gd.forwardNext = true;
			}

			internal void WithdrawAgainNone(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
			}

			internal void WithdrawAgainForward(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.forwardNext = true;
			}

			internal void MeetingCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				if ((sd.flg & 32768) <= 0)
				{
					return;
				}
				// The only trigger in this class that requires bit 4096, so it can only fire after
				// WithdrawAgainEnterRoom. It aims the action at the player (targetP 0) with power 100.
				if ((sd.flg & 4096) <= 0)
				{
					return;
				}
				// Fires when the main character's place equals baseData.place. After
				// WithdrawAgainEnterRoom, that place is 26.
				if (Data.gd.chara[(int)sd.mainP].place == Data.gd.baseData.place)
				{
					ad.mainP = sd.mainP;
					ad.targetP = 0;
					ad.power = 100f;
				}
			}
		}
	}
}
