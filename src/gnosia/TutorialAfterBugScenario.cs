/*
 * Runs a one-time tutorial epilogue scenario that becomes openable only after the bit tested as
 * 256 in sce_all_flg is set, and stops opening once Close has set its own completion bit there.
 * SetParam fills the scenario's open and close masks and appends three ActionContents to actions.
 * These are chained through action flags and state numbers. The first rebuilds the cast and role
 * counts and calls MakeLoop. The second queues a noise-and-fade transition into place 5. The third
 * plays a scripted conversation with two dialogs and a trophy check, then switches the BGM and
 * moves to state 8.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace gnosia {

	public class TutorialAfterBugScenario : ScenarioContents {

		/// <summary>
		/// Openable only when the base checks pass, the completion bit that Close writes is still
		/// clear, and the prerequisite bit 256 is set; every other path returns false.
		/// </summary>
		public override bool CanOpen(ref GameData gd) {
			if (base.CanOpen(ref gd)) {
				// すでに読み終わっていたら出さない
				if ((gd.baseData.sce_all_flg & 8388608ul) > 0) {
					// Close sets this same bit, so once the scenario has finished it can never
					// reopen.
					return false;
				}

				// チュートリアルバグは見たかな
				if ((gd.baseData.sce_all_flg & 256ul) > 0) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds no closing condition of its own, so closing is decided entirely by the base class
		/// and the shouldClose masks set in SetParam.
		/// </summary>
		public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd) {
			if (base.ShouldClose(ref gd, ref sd)) {
				return true;
			}

			return false;
		}

		public override bool Open(ref GameData gd) {
			// Only after a successful base Open does this OR 24 (8 | 16) into sce_flg. Both bits
			// also appear in canNotOpenBySceFlg (16408 = 16384 | 16 | 8), and bit 8 is the value
			// given to shouldCloseBySceOnFlg.
			if (base.Open(ref gd)) {
				// 開始フラグをチェック
				gd.baseData.sce_flg |= 24ul;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The completion bit is written before base.Close runs, so it is already set in gd by the
		/// time the base close logic executes.
		/// </summary>
		public override void Close(ref GameData gd, ref GameData.scenarioData sd) {
			// フラグを更新
			gd.baseData.sce_all_flg |= 8388608ul;
			base.Close(ref gd, ref sd);
		}

		public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd) {
		}

		public override void CalcBiasAllGame(ref GameData gd) {
			if ((gd.baseData.sce_ind_flg[id] & 2) > 0) {
				for (int i = 0; i < gd.baseData.totalNum; i++) {
				}
			}
		}

		public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd) {
			if ((sd.flg & 1) > 0) {

			}
		}

		/// <summary>
		/// Returns a neutral 1 for every pair of characters, and GetRate likewise returns 1, so
		/// this scenario adds no weighting of its own.
		/// </summary>
		public override float CalTaste(ref GameData gd, int mainNum, int tgtNum) {
			float taste = 1f;

			return taste;
		}

		public override float GetRate(ref GameData gd, ref GameData.scenarioData sd) {
			float rate = 1f;
			return rate;
		}

		/// <summary>
		/// The sid passed in becomes id, which CalcBiasAllGame uses to index sce_ind_flg. A
		/// priority of -9000 together with absolute = true are the scenario's scheduling settings.
		/// </summary>
		public override void SetParam(int sid) {
			id = sid;
			priority = -9000;
			absolute = true;
			reduceHarapeko = 0f;
			eatMain = 0f;
			eatTgt = 0f;

			// 全キャラ共通のフラグ
			canOpenByAllFlg = 0ul;
			canOpenBySceFlg = 0;
			canOpenByIndFlg = 0;
			// ステート検索用
			canOpenByState = 1ul;
			// 開かないようにするフラグ
			canNotOpenByAllFlg = 0;
			// 16408 is 16384 | 16 | 8, so the two bits Open writes into sce_flg (8 and 16) are
			// among the ones in this mask.
			canNotOpenBySceFlg = 16408ul;
			canNotOpenByIndFlg = 0;
			// 終了させる条件
			shouldCloseByAllFlg = 0;
			shouldCloseBySceFlg = 0;
			shouldCloseByIndFlg = 0;
			// ステート35以降なら動作を止めます（これによって終了します）
			shouldCloseByState = 18446744039349813248ul;

			// 今回は必須
			shouldCloseBySceOnFlg = 8ul;

			// イベントの発生ポイント
			openSceOnFlg = 3u;

			selMainFlg = 0;
			selTgtFlg = 0;

			// 参加者リストにはデフォルトで主人公を突っ込んでおきます
			peopleMainFlg = new List<int>() { 0 };
			// Both participant lists start with index 0 only, so the main and target sides each
			// hold just that one person.
			peopleTgtFlg = new List<int>() { 0 };

			ActionContents act;

			// The first action needs state mask 1 and action flag 1. It sets flag 2 and clears
			// flag 1, which is the flag the second action requires.
			act = new ActionContents();
			act.Initialize();
			// 必要なステートとフラグ
			act.canPlayByState = 1ul;
			act.canPlayByActionFlg = 1ul;
			// Inverting the required flag blocks this action whenever any other action flag is
			// set, so it cannot replay once flag 2 exists.
			act.canNotPlayByActionFlg = ~1ul;
			// 今回はガードなし
			// セットしたいactイベントフラグ（次のactionを実行できる条件となる）
			act.changedActionFlg = 2ul;
			// 使用したタイミングで消されるフラグ
			act.reduceActionFlg = 1ul;
			act.forceForward = true;

			act.name = Data.sp.m_rs.GetScenarioTutorialText(0,0);

			// - - - - - - - - - -
			act.needSelect = -1;	// 選択しない


			// - - - - - - - - - -
			// 選ばれた時

			// 選ばれた人
			act.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
				// もしセットされていて
				if ((sd.flg & 2048) > 0) {
					return;
				}

				// SelectUser only writes ad when sd.flg bit 2048 is clear. DoIt sets that bit, so
				// a second pass leaves ad untouched.
				ad.type = 0;
				ad.power = 1f;
			};

			// - - - - -
			// act I
			act.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {

				// フラグをあげる
				sd.flg |= 2048;

				// The new setup must match the roster below. totalNum is 15 and charaUseList has
				// 15 entries, while the yakuNum slots 1 to 8 are zeroed and then refilled with
				// 3+1+1+1+1+2+1 = 10 in total.
				Data.gd.baseData.totalNum = 15;
				for (int i = 1; i < 9; i++) {
					Data.gd.baseData.yakuNum[i] = 0;
				}
				Data.gd.baseData.yakuNum[7] = 3;
				Data.gd.baseData.yakuNum[1] = 1;
				Data.gd.baseData.yakuNum[3] = 1;
				Data.gd.baseData.yakuNum[6] = 1;
				Data.gd.baseData.yakuNum[2] = 1;
				Data.gd.baseData.yakuNum[4] = 2;

				Data.gd.baseData.yakuNum[8] = 1;
				Data.gd.charaUseList = new List<int>() {
					0,
					11,
					1,
					2,
					3,
					4,
					5,
					6,
					8,
					10,
					14,
					12,
					13,
					7,
					9,
				};
				// Only slot 0 is given a fixed role (y_Murabito), and it is assigned before
				// MakeLoop is called.
				Data.gd.charaYakuList[0] = setting.Setting.Yakuwari.y_Murabito;
				// These three flags are raised after MakeLoop, once the new roster and role counts
				// are in place.
				Data.gd.MakeLoop();
				Data.gd.setAllBias = true;
				Data.gd.makeRate = true;
				Data.gd.clearKouho = true;
				
				// This makes the sequence continue straight to FinAtHere without waiting for
				// input.
				Data.gd.forwardNext = true;
			};

			// 終了時点
			act.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {

			};

			// 区切り
			act.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
				// ステートチェンジ
				Data.gd.SetState(4, ref sd);
				// SetState(4) is called here, and the next action's canPlayByState is 16, which is
				// 1 << 4.
				Data.gd.forwardNext = true;
			};
			actions.Add(act);


			// 初日のみ実行
			act = new ActionContents();
			act.Initialize();
			// 必要なステートとフラグ
			act.canPlayByState = 16ul;
			// The second action requires flag 2 from the first action and sets flag 4. Its
			// SelectUser only writes power while day is 1.
			act.canPlayByActionFlg = 2ul;
			act.canNotPlayByActionFlg = ~2ul;
			// 今回はガードなし
			// セットしたいactイベントフラグ（次のactionを実行できる条件となる）
			act.changedActionFlg = 4ul;
			// 使用したタイミングで消されるフラグ
			act.reduceActionFlg = 1ul;
			act.forceForward = true;

			act.name = Data.sp.m_rs.GetScenarioTutorialText(0,1);

			// - - - - - - - - - -
			act.needSelect = -1;	// 選択しない


			// - - - - - - - - - -
			// 選ばれた時

			// 選ばれた人
			act.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
				// ゲーム開始直後（day1:ゲームスタート直後
				if (Data.gd.baseData.day == 1) {
					ad.power =1;
				}
			};

			// - - - - -
			// act I
			act.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
				Data.gd.forwardNext = true;

			};

			// 終了時点
			act.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {

			};

			// 区切り
			act.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
				// ステートチェンジ
				Data.gd.SetState(5, ref sd);
				// Each texture load is followed by WaitLoad, so both textures are ready before the
				// screens that use them are queued. Both are unloaded again near the end of this
				// block.
				Data.sp.LoadTexture("base_bg");
				Data.sp.WaitLoad();
				Data.sp.LoadTexture("loop");
				Data.sp.WaitLoad();
				// バグ音を吹かせる
				Data.sp.PlaySeInScript("se_noiseA", 1.0f);
				// The first delegate of a queued Script sets up the screens and the second always
				// returns true. The flash therefore happens once and does not hold up the queue.
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script((e) => {
					// 一瞬背景描画
					Data.sp.SetColorScreen(255u, 50000, -1);
					Data.sp.SetScreen(setting.Setting.Screen.s_Loop, 0, true, false, -1);
					return true;
				}, (e) => {
					return true;
				}, true));
				// 暗転
				Data.sp.SetFadeScreen(new List<uint>() { 50000 }, 50001, 0.1f, 7, true, true, true);
				// 具現化
				Data.sp.LoadPlace(5, true);
				Data.sp.WaitLoad();
				// 待機
				Data.sp.WaitSec(2.0f, true);
				// バグ音を吹かせる
				Data.sp.PlaySeInScript("se_noiseB", 1.0f);
				// フェードイン
				Data.sp.SetFadeScreen(new List<uint>() { 0 }, 50001, 0.2f, 7, false, true, true);
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script((e) => {
					// 動き出す
					Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0, true, false, -1);
					Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20, true, false, -1);
					Data.sp.SetScreen(setting.Setting.Screen.s_Interface, 50, true, false, -1);
					return true;
				}, (e) => {
					return true;
				}, true));
				// キャラ配置
				Data.sp.ShowChara(Data.gd.personFromId[11], 0, 1, 20,  false);

				// 解放
				Data.sp.UnloadTexture("base_bg");
				Data.sp.UnloadTexture("loop");

				// The block ends by waiting on fade layer 50001, the same layer that was faded out
				// and then back in above.
				Data.sp.WaitFade(new List<uint>() { 50001 }, true, true);
			};
			actions.Add(act);


			// 初日のみ実行
			act = new ActionContents();
			act.Initialize();
			// 必要なステートとフラグ
			act.canPlayByState = 32ul;
			// The third action needs state mask 32 (1 << 5, matching SetState(5) above) and action
			// flag 1. SelectUser also returns early unless sd.flg bit 32 is set, day is at most 1
			// and phase is at most 0.
			act.canPlayByActionFlg = 1ul;
			act.canNotPlayByActionFlg = ~1ul;
			// 今回はガードなし
			// セットしたいactイベントフラグ（次のactionを実行できる条件となる）
			act.changedActionFlg = 2ul;
			// 使用したタイミングで消されるフラグ
			act.reduceActionFlg = 1ul;
			act.forceForward = true;

			act.name = Data.sp.m_rs.GetScenarioTutorialText(0,2);

			// - - - - - - - - - -
			act.needSelect = -1;	// 選択しない


			// - - - - - - - - - -
			// 選ばれた時

			// 選ばれた人
			act.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
				if ((sd.flg & 32) == 0) {
					return;
				}
				if (Data.gd.baseData.day > 1) {
					return;
				}
				if (Data.gd.baseData.phase > 0) {
					return;
				}
				ad.power = 1;
			};

			// - - - - -
			// act I
			act.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
				// BGM設定
				Data.sp.PlayBgmInScript("bgm03", 3.5f, 1, -1, true);
				// The BGM is started and given half a second before the first line of dialogue is
				// queued.
				Data.sp.WaitSec(0.5f, true);


				// - - -
				List<string> serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,3,0), '|');
				// Each exchange splits one tutorial text on '|' into lines and queues them for the
				// speaker at personFromId of the given index. Character 11 appears in every
				// exchange in this block, either as speaker or as the one spoken to.
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 1, serifu, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,4,1), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[3], Data.gd.personFromId[11], 2, serifu, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,5,0), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 1, serifu, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,6,5), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 1, serifu, true, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,7,4), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[5], Data.gd.personFromId[11], 0, serifu, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,8,5), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[8], Data.gd.personFromId[5], 1, serifu, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,9,2), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[9], Data.gd.personFromId[11], 2, serifu, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,10,5), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 1, serifu, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,11,0), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 1, serifu, true, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,12,4), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[13], Data.gd.personFromId[11], 0, serifu, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,13,0), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 1, serifu, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,14,3), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[2], Data.gd.personFromId[11], 2, serifu, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,15,5), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], Data.gd.personFromId[2], 1, serifu, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,16,5), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 1, serifu, true, true, true);


				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,17,0), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[4], Data.gd.personFromId[11], 2, serifu, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,18,0), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], -1, 1, serifu, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,19,1), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[10], -1, 0, serifu, true);

				Data.sp.FadeBgmInScript(-1, 0.4f, 1.0f, false, -1);

				Data.sp.SetNormalClipAnim(-1);
				// 選択肢

				Data.sp.PlaySeInScript("se_square", 1.0f);
				// After the dialog opens, the Script queued next holds the queue: its second
				// delegate returns false until GetSelect(0) is at least 0.
				Data.sp.SetDialogScreen(50400, Data.sp.m_rs.GetScenarioTutorialText(0,20),  3,false);

				// スクリプトの終了条件
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script((e) => {
					return true;
				}, (e) => {
					// 選択肢終了
					if (Data.sp.GetSelect(0) >= 0) {
						return true;
					}
					return false;
				}, false));
				// Waits on clip layers 0 and 20 before the follow-up lines start.
				Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);

				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,21), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], 0, 2, serifu, true, true, true); // 顔グラ、喋る相手、喋る相手のクリップ、

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,22,6), '|');
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], 0, 2, serifu, true);

				// - - -
				serifu = util.Util.Split(Data.sp.m_rs.GetScenarioTutorialText(0,23,1), '|');
				// Only element 0 of the split text gets "{0}" replaced with the name of the
				// character whose id is stored in chara[0].
				string text = serifu[0];
				util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
				serifu[0] = text;
				Data.sp.SetNormalSerifu(Data.gd.personFromId[11], 0, 2, serifu, true);

				Data.sp.SetNormalClipAnim(-1);
				// serifu is reused, so only its first element is overwritten. That element then
				// gets "{0}" replaced by the YakushokuName entry at chara[0]'s i_yaku, and it is
				// used as the second dialog's text.
				serifu[0] =  Data.sp.m_rs.GetScenarioTutorialText(0,24);
				text = serifu[0];
				util.Util.Replace(ref text, "{0}", setting.Setting.YakushokuName[(int)Data.gd.chara[0].i_yaku]);
				serifu[0] = text;

				// 選択肢
				Data.sp.PlaySeInScript("se_square", 1.0f);
				// The second dialog is blocked on GetSelect(0) in the same way as the first, so
				// the trophy Script queued after it runs only once a choice has been made.
				Data.sp.SetDialogScreen(50400, serifu[0], 1, false);

				// スクリプトの終了条件
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script((e) => {
					return true;
				}, (e) => {
					// 選択肢終了
					if (Data.sp.GetSelect(0) >= 0) {
						return true;
					}
					return false;
				}, false));

				// トロフィー
				Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script((e) => {
					// The trophy check sits in its own queued Script, so it runs only when the
					// queue reaches it, which is after the preceding selection wait.
					Data.sp.m_glm.CheckTrophy(systemService.trophy.GameLogManager.TROPHY_ID_TUTOLIALEND);
					return true;
				}, (e) => {
					return true;
				}, false));


				// forwardNext moves the sequence on to FinAtHere, which switches to bgm01 and
				// calls SetState(8).
				Data.gd.forwardNext = true;

			};

			// 終了時点
			act.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
			};

			// 区切り
			act.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) => {
				// BGMを戻す
				Data.sp.PlayBgmInScript("bgm01", 2f, 1f, -1, true);
				// ステートチェンジ
				Data.gd.SetState(8, ref sd);
			};
			actions.Add(act);
		}
	}
}
