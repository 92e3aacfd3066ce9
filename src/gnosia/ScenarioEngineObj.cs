using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
	/// <summary>
	/// The component behind the static ScenarioEngine. It registers the scenarios, opens and
	/// closes them, and plays the actions of the open ones one at a time.
	/// Each frame while it runs (seState is not ss_none and stopScenario is clear), the open
	/// scenarios that should close are closed, when a state that chooses scenarios anew is entered
	/// (selScenario) or once a scenario has marked itself closable (sd.flg 8), the others get
	/// Myupdate, then opening is re-evaluated when selScenario is set, and requested bias
	/// recalculations run, as do the candidates (clearKouho), hate
	/// and role bias (recalHY) and the rates (makeRate). Then the action step moves on:
	/// ss_wait waits for the script queue, ss_select picks an action, ss_dowait waits after DoIt
	/// for the queue and forwardNext, and then the action's flags are applied; when no action
	/// follows, the DoAfters of the chain run in order, and then FinAtHere.
	/// When nothing can play, bit 63 of actionFlg is raised for the actions that close a phase;
	/// if still nothing plays, the phase ends and the next one starts with actionFlg 1. States
	/// that nothing follows hand over instead: after the setup (1), a free-time event (21) or the
	/// move (30) the morning (4) comes, which ends the night; the morning of a later day (7) goes
	/// on to the discussion (8).
	/// The player's choice: while seState is ss_select and actionsCanSelect is not empty, the
	/// driver waits for Data.sp.select[0] to hold the position of the chosen entry. An entry of -1
	/// is "do nothing", which lets the others act. Otherwise, when actionDoIt.id is below 0, an
	/// entry indexes actions, and its command name is
	/// Data.Scenario[ad.scenarioNum].actions[ad.id].name; when actionDoIt.id is 0 or more, an
	/// entry is the seat chosen as the target of that command.
	/// </summary>
	public class ScenarioEngineObj : MonoBehaviour
	{
		//他に出来るアクションがない
		private const ulong ActionFlgNoOther = 1UL << 63;
		//フェーズを使い切った
		private const ulong ActionFlgPhaseOver = 1UL << 62;

		//シナリオを開く順
		private List<ScenarioContents> openOrder = new List<ScenarioContents>();
		//実行中のシナリオ
		private GameData.scenarioData doSd;
		//実行中のアクションのactionsDid上の位置
		private int doNum;
		//続くアクションがなければFinAtHereを行うアクション
		private bool finPending;
		private GameData.actionData finAd;
		//DoAfterがまだのアクションのactionsDid上の最初の位置
		private int chainStart;

		/// <summary>
		/// Registers each scenario under its id. The base scenarios take the ScenarioBaseText sheet
		/// they read their names from; OPScenario reads none and takes the free sheet 0. The others
		/// follow from 20 in the order of the text tables in ResourceManager, then by sheet.
		/// They open in ascending priority, so the tutorials, whose Open sets sce_flg bit 8, shut
		/// MakeLoopScenario out before it is tried in the same state 0 pass.
		/// </summary>
		public void Initialize()
		{
			Regist(0, gameObject.AddComponent<OPScenario>());
			Regist(1, gameObject.AddComponent<AfterJinroScenario>());
			Regist(2, gameObject.AddComponent<BeforeJinroScenario>());
			Regist(4, gameObject.AddComponent<JinroNormalScenario>());
			Regist(5, gameObject.AddComponent<JinroTohyogoScenario>());
			Regist(6, gameObject.AddComponent<MakeLoopScenario>());
			Regist(7, gameObject.AddComponent<MoveScenario>());
			Regist(16, gameObject.AddComponent<JinroSkillScenario>());
			Regist(20, gameObject.AddComponent<TutorialAfterBugScenario>());
			Regist(21, gameObject.AddComponent<TutorialLoop1Scenario>());
			Regist(22, gameObject.AddComponent<TutorialLoop2Scenario>());
			Regist(23, gameObject.AddComponent<TutorialLoop3Scenario>());
			Regist(24, gameObject.AddComponent<TutorialLoop9Scenario>());
			Regist(25, gameObject.AddComponent<RESige0Scenario>());
			Regist(26, gameObject.AddComponent<RESige1Scenario>());
			Regist(27, gameObject.AddComponent<MainWithoutGafterScenario>());
			Regist(28, gameObject.AddComponent<Jonas2Scenario>());
			Regist(29, gameObject.AddComponent<Kukul5Scenario>());
			Regist(30, gameObject.AddComponent<Otome1Scenario>());
			Regist(31, gameObject.AddComponent<Remnant3Scenario>());
			Regist(32, gameObject.AddComponent<Shamin1Scenario>());
			Regist(33, gameObject.AddComponent<Shamin2Scenario>());
			Regist(34, gameObject.AddComponent<SQ1Scenario>());
			Regist(35, gameObject.AddComponent<SQ3Scenario>());
			Regist(36, gameObject.AddComponent<Stella1Scenario>());
			Regist(37, gameObject.AddComponent<Stella4Scenario>());
			Regist(38, gameObject.AddComponent<Yuriko3Scenario>());
			Regist(39, gameObject.AddComponent<Yuriko6Scenario>());

			//開く順：priorityの小さい順、同じならid順
			openOrder.Sort((a, b) => a.priority != b.priority ? a.priority.CompareTo(b.priority) : a.id.CompareTo(b.id));
		}

		private void Regist(int sid, ScenarioContents sc)
		{
			sc.SetParam(sid);
			Data.Scenario[sid] = sc;
			openOrder.Add(sc);
		}

		/// <summary>
		/// Runs the character builders of Data. It runs before the save data is read; the builders
		/// use Data.gd only for SetColorData, which writes to Data.Chara alone.
		/// </summary>
		public void CharaLoveInitialize()
		{
			Data.SetTakashi();
			Data.SetGina();
			Data.SetGinaLove();
			Data.SetSQ();
			Data.SetSQLove();
			Data.SetRakio();
			Data.SetRakioLove();
			Data.SetStella();
			Data.SetStellaLove();
			Data.SetSigemichi();
			Data.SetSigemichiLove();
			Data.SetCipi();
			Data.SetCipiLove();
			Data.SetRemnant();
			Data.SetRemnantLove();
			Data.SetComet();
			Data.SetCometLove();
			Data.SetYuriko();
			Data.SetYurikoLove();
			Data.SetJonas();
			Data.SetJonasLove();
			Data.SetSetsu();
			Data.SetSetsuLove();
			Data.SetOtome();
			Data.SetOtomeLove();
			Data.SetShaMin();
			Data.SetShaMinLove();
			Data.SetKukulsika();
			Data.SetKukulsikaLove();
		}

		/// <summary>
		/// Starts the driver again from a new phase; a pending choice of the player and a leave to
		/// move on that no step took are dropped.
		/// </summary>
		public void MyStart()
		{
			Data.gd.stopScenario = false;
			Data.gd.forwardNext = false;
			Data.gd.actionsCanSelect.Clear();
			finPending = false;
			Data.gd.seState = GameData.ScenarioState.ss_init;
		}

		public void Stop()
		{
			Data.gd.seState = GameData.ScenarioState.ss_none;
		}

		public void MyFinalize()
		{
			for (int i = 0; i < Data.Scenario.Length; i++)
			{
				if (Data.Scenario[i] != null)
				{
					Destroy(Data.Scenario[i]);
					Data.Scenario[i] = null;
				}
			}
			openOrder.Clear();
		}

		public void MyUpdate()
		{
			GameData gd = Data.gd;
			if (gd == null || gd.seState == GameData.ScenarioState.ss_none || gd.stopScenario)
				return;

			//シナリオを閉じる（シナリオを選び直すステートに入った時と、終了できるようになるフラグ8が立った時）、更新する
			for (int i = 0; i < gd.sceOn.Count;)
			{
				GameData.scenarioData sd = gd.sceOn[i];
				ScenarioContents sc = Data.Scenario[sd.id];
				if (sc == null || ((gd.selScenario || (sd.flg & 8) > 0) && sc.ShouldClose(ref gd, ref sd)))
				{
					if (sc != null)
						sc.Close(ref gd, ref sd);
					gd.sceOn.RemoveAt(i);
					continue;
				}
				sc.Myupdate(ref gd, ref sd);
				gd.sceOn[i] = sd;
				i++;
			}

			//シナリオを開く
			if (gd.selScenario)
			{
				gd.selScenario = false;
				foreach (ScenarioContents sc in openOrder)
				{
					if (FindSd(gd, sc.id) < 0 && sc.CanOpen(ref gd))
						sc.Open(ref gd);
				}
			}

			//バイアスの再計算
			if (gd.madeData && gd.setAllBias)
			{
				gd.setAllBias = false;
				//開いているシナリオ自身のバイアスも作り直す
				gd.setBias = true;
				foreach (ScenarioContents sc in openOrder)
					sc.CalcBiasAllGame(ref gd);
			}
			if (gd.madeData && gd.setBias)
			{
				gd.setBias = false;
				//夜（peopleFlg[10]）と投票（[11]）で守る人はシナリオが改めて決める
				gd.peopleFlg[10] = gd.peopleFlg[11] = 0;
				for (int i = 0; i < gd.sceOn.Count; i++)
				{
					GameData.scenarioData sd = gd.sceOn[i];
					Data.Scenario[sd.id].CalcBias(ref gd, ref sd);
					gd.sceOn[i] = sd;
				}
			}
			//生存数と役職ごとの数を数え直し、候補を生きている全員に戻す、嫌悪と役職バイアス、確率を計算し直す
			if (gd.madeData && (gd.clearKouho || gd.recalHY))
			{
				gd.RemakePeopleFlg();
				gd.aliveNum = util.Util.Count16(gd.peopleFlg[0]);
				Jinro.MakeYakuAliveNum(ref gd);
				if (gd.clearKouho)
					gd.peopleFlg[1] = gd.peopleFlg[0];
				if (gd.recalHY)
				{
					gd.RecalHate();
					gd.RecalAllYakuBias();
				}
				gd.clearKouho = gd.recalHY = false;
			}
			if (gd.madeData && gd.makeRate)
			{
				gd.makeRate = false;
				Jinro.MakeRate(gd);
			}

			switch (gd.seState)
			{
				case GameData.ScenarioState.ss_init:
					StartPhase(gd);
					gd.seState = GameData.ScenarioState.ss_wait;
					break;
				case GameData.ScenarioState.ss_wait:
					//前のスクリプトが終わるのを待つ
					if (Data.sp.scriptQueue.Count == 0)
						gd.seState = GameData.ScenarioState.ss_select;
					break;
				case GameData.ScenarioState.ss_select:
					Select(gd);
					break;
				case GameData.ScenarioState.ss_dowait:
					//スクリプトと進行の許可を待つ
					if (Data.sp.scriptQueue.Count == 0 && gd.forwardNext)
						Finish(gd);
					break;
			}
		}

		/// <summary>
		/// A phase starts with actionFlg 1, bit 62 once the state's phaseMax is used up and an empty
		/// history. forwardNext carries over, so the leave a FinAtHere gives with its SetState lets a
		/// forceForward step of the next phase go on; a leave no step took is dropped when the
		/// driver hands over to the next state itself. The alive and acted masks are rebuilt.
		/// </summary>
		private void StartPhase(GameData gd)
		{
			gd.stateChanged = false;
			gd.actionFlg = 1;
			if (gd.baseData.phaseMax > 0 && gd.baseData.phase >= gd.baseData.phaseMax)
				gd.actionFlg |= ActionFlgPhaseOver;
			gd.actionsDid.Clear();
			gd.doFinishNum = 0;
			chainStart = 0;
			if (gd.madeData)
				gd.RemakePeopleFlg();
		}

		/// <summary>
		/// Only the actions of the highest action priority compete. The player is asked when one
		/// of them is a command the player may take; otherwise one is drawn by power.
		/// </summary>
		private void Select(GameData gd)
		{
			//プレイヤーの選択待ち
			if (gd.actionsCanSelect.Count > 0)
			{
				int sel = Data.sp.GetSelect(0);
				if (sel < 0 || sel >= gd.actionsCanSelect.Count)
					return;
				int num = gd.actionsCanSelect[sel];
				gd.actionsCanSelect.Clear();
				GameData.actionData ad;
				if (gd.actionDoIt.id >= 0)
				{
					ad = gd.actionDoIt;
					ad.targetP = num;
				}
				else if (num < 0)
				{
					ad = Roulette(gd);
				}
				else
				{
					ad = gd.actions[num];
					ad.mainP = 0;
					if (Data.Scenario[ad.scenarioNum].actions[ad.id].needSelect == 1 && AskTarget(gd, ad))
						return;
				}
				DoAction(gd, ad);
				return;
			}

			//出来るアクションを集める
			gd.actions.Clear();
			int top = int.MinValue;
			for (int i = 0; i < gd.sceOn.Count; i++)
			{
				GameData.scenarioData sd = gd.sceOn[i];
				ScenarioContents sc = Data.Scenario[sd.id];
				for (int j = 0; j < sc.actions.Count; j++)
				{
					ScenarioContents.ActionContents ac = sc.actions[j];
					if (!ac.CanPlay() || (ac.CanDo != null && !ac.CanDo(ref sd)))
						continue;
					GameData.actionData ad = new GameData.actionData();
					ad.Initialize();
					ad.scenarioNum = sd.id;
					ad.id = j;
					ac.SelectUser(ref sd, ref ad);
					if (ad.power <= 0.0f && !IsPlayerCommand(gd, ac, ad))
						continue;
					if (ac.priority > top)
					{
						top = ac.priority;
						gd.actions.Clear();
					}
					if (ac.priority == top)
						gd.actions.Add(ad);
				}
				gd.sceOn[i] = sd;
			}

			if (gd.actions.Count == 0)
			{
				if (finPending)
				{
					FinishAtHere(gd);
				}
				else if ((gd.actionFlg & ActionFlgNoOther) == 0)
				{
					gd.actionFlg |= ActionFlgNoOther;
				}
				else if (gd.baseData.state == 1 || gd.baseData.state == 7 || gd.baseData.state == 21 || gd.baseData.state == 30 || gd.baseData.state == 31 && (gd.actionFlg & ActionFlgPhaseOver) > 0)
				{
					//乗員が決まった後と夜（イベントの後、行き先に着いた後、自室の後）は朝へ、二日目以降の朝は議論へ（前のステートで使われなかった進行の許可は消える）
					gd.forwardNext = false;
					gd.SetState((byte)(gd.baseData.state == 7 ? 8 : 4));
					StartPhase(gd);
				}
				else if (!gd.stateChanged && (gd.baseData.state == 32 || gd.baseData.state == 33 || gd.baseData.state == 35))
				{
					//決着（朝32、夜33）やエンディング（35）のフェーズ0に何もなければ、次のループを状態0から始める（状態0のセーブはループの終わり）
					gd.baseData.loop++;
					gd.ClearLoop();
					gd.SetState(0);
					gd.loadFlg = false;
					Data.sp.AutoSave(55000);
					MyStart();
				}
				else if (gd.sceOn.Count > 0)
				{
					//フェーズ終了（ステートが変わったならそのフェーズ0から）
					if (!gd.stateChanged)
						gd.baseData.phase++;
					StartPhase(gd);
				}
				return;
			}

			//プレイヤーが選べるコマンド
			bool canPass = false;
			for (int k = 0; k < gd.actions.Count; k++)
			{
				GameData.actionData ad = gd.actions[k];
				if (IsPlayerCommand(gd, Data.Scenario[ad.scenarioNum].actions[ad.id], ad))
					gd.actionsCanSelect.Add(k);
				if (ad.power > 0.0f)
					canPass = true;
			}
			if (gd.actionsCanSelect.Count > 0)
			{
				if (canPass)
					gd.actionsCanSelect.Add(-1);
				gd.actionDoIt.Initialize();
				Data.sp.select[0] = -1;
				return;
			}
			DoAction(gd, Roulette(gd));
		}

		/// <summary>
		/// needSelect -1 keeps an action to the automatic choice. Otherwise the player may take it
		/// when bit 0 of canPlayUser is set and power is not negative, unless autoMode is 0.
		/// </summary>
		private bool IsPlayerCommand(GameData gd, ScenarioContents.ActionContents ac, GameData.actionData ad)
		{
			return ac.needSelect >= 0 && (ad.canPlayUser & 1) > 0 && ad.power >= 0.0f && gd.baseData.autoMode > 0;
		}

		//powerの比で選ぶ
		private GameData.actionData Roulette(GameData gd)
		{
			float sum = 0.0f;
			foreach (GameData.actionData ad in gd.actions)
			{
				if (ad.power > 0.0f)
					sum += ad.power;
			}
			float r = util.Util.GetRandF() * sum;
			GameData.actionData sel = default(GameData.actionData);
			foreach (GameData.actionData ad in gd.actions)
			{
				if (ad.power <= 0.0f)
					continue;
				sel = ad;
				if (r < ad.power)
					break;
				r -= ad.power;
			}
			return sel;
		}

		/// <summary>
		/// needSelect 1 asks the player for the target: a living seat other than the player's.
		/// </summary>
		private bool AskTarget(GameData gd, GameData.actionData ad)
		{
			for (int i = 1; i < gd.baseData.totalNum; i++)
			{
				if ((gd.peopleFlg[0] >> i & 1) > 0)
					gd.actionsCanSelect.Add(i);
			}
			if (gd.actionsCanSelect.Count == 0)
				return false;
			gd.actionDoIt = ad;
			Data.sp.select[0] = -1;
			return true;
		}

		/// <summary>
		/// The action is recorded in actionsDid before DoIt, so DoIt sees itself as the newest
		/// entry. Unless forceForward is set, forwardNext is cleared, so the step waits for leave
		/// to move on from the scenario, a screen or the player; a forceForward step goes on with a
		/// leave already given, unless its DoIt clears it to hold.
		/// </summary>
		private void DoAction(GameData gd, GameData.actionData ad)
		{
			int i = FindSd(gd, ad.scenarioNum);
			gd.actions.Clear();
			if (i < 0)
				return;
			ScenarioContents.ActionContents ac = Data.Scenario[ad.scenarioNum].actions[ad.id];
			doSd = gd.sceOn[i];
			gd.targetP_old = gd.targetP;
			gd.mainP = ad.mainP;
			gd.targetP = ad.targetP;
			gd.commandName = ac.shoudShowCommandName ? ac.name : "";
			if (!ac.forceForward)
				gd.forwardNext = false;
			doNum = gd.actionsDid.Count;
			gd.actionsDid.Add(ad);
			//引き継いだステートの変化はここで受け取られ、以後はこのアクションが変えたかを表す
			gd.stateChanged = false;
			gd.seState = GameData.ScenarioState.ss_doing;
			ac.DoIt(ref doSd, ref ad);
			gd.actionDoIt = ad;
			StoreSd(gd);
			if (gd.seState == GameData.ScenarioState.ss_doing)
				gd.seState = GameData.ScenarioState.ss_dowait;
		}

		/// <summary>
		/// actionFlg loses reduceActionFlg and gains changedActionFlg (DoAfter and FinAtHere wait
		/// for FinishAtHere),
		/// and the final action data is written back to its actionsDid entry. flushDoFinish makes
		/// that entry the one the follow-up actions read through doFinishNum.
		/// </summary>
		private void Finish(GameData gd)
		{
			GameData.actionData ad = gd.actionDoIt;
			ScenarioContents.ActionContents ac = Data.Scenario[ad.scenarioNum].actions[ad.id];
			gd.seState = GameData.ScenarioState.ss_dofinish;
			if (!finPending)
				chainStart = doNum;
			finPending = true;
			gd.actionFlg = (gd.actionFlg & ~ac.reduceActionFlg) | ac.changedActionFlg;
			if (doNum < gd.actionsDid.Count)
				gd.actionsDid[doNum] = ad;
			if (gd.flushDoFinish)
			{
				gd.flushDoFinish = false;
				if (gd.actionsDid.Count > 0)
					gd.doFinishNum = doNum < gd.actionsDid.Count ? doNum : gd.actionsDid.Count - 1;
			}
			gd.actionDoIt = finAd = ad;
			if (gd.seState == GameData.ScenarioState.ss_dofinish)
				gd.seState = GameData.ScenarioState.ss_wait;
			//ステートが変わったら新しいフェーズ（シナリオを選び直すステートではフラグを引き継ぐ）
			if (gd.stateChanged && !gd.selScenario)
			{
				AfterChain(gd);
				StartPhase(gd);
			}
		}

		/// <summary>
		/// The last action's FinAtHere runs once no action follows it: a follow-up or the player's
		/// choice opened by its changedActionFlg goes first, then the DoAfters of the chain run,
		/// and the flow finishes at that action.
		/// </summary>
		private void FinishAtHere(GameData gd)
		{
			finPending = false;
			AfterChain(gd);
			GameData.actionData ad = doNum < gd.actionsDid.Count ? gd.actionsDid[doNum] : finAd;
			int i = FindSd(gd, ad.scenarioNum);
			if (i >= 0)
				doSd = gd.sceOn[i];
			Data.Scenario[ad.scenarioNum].actions[ad.id].FinAtHere(ref doSd, ref ad);
			StoreSd(gd);
			if (gd.seState == GameData.ScenarioState.ss_select)
				gd.seState = GameData.ScenarioState.ss_wait;
			if (gd.stateChanged && !gd.selScenario)
				StartPhase(gd);
		}

		/// <summary>
		/// The DoAfters of the chain's actions, in order, on their actionsDid entries, so they see
		/// what the follow-ups added (tuizuiP, counterP) and flags they set come after the choices.
		/// </summary>
		private void AfterChain(GameData gd)
		{
			for (int k = chainStart; k < gd.actionsDid.Count; k++)
			{
				GameData.actionData ad = gd.actionsDid[k];
				int i = FindSd(gd, ad.scenarioNum);
				if (i < 0)
					continue;
				doSd = gd.sceOn[i];
				Data.Scenario[ad.scenarioNum].actions[ad.id].DoAfter(ref doSd, ref ad);
				StoreSd(gd);
				gd.actionsDid[k] = ad;
			}
			chainStart = gd.actionsDid.Count;
		}

		private int FindSd(GameData gd, int sid)
		{
			for (int i = 0; i < gd.sceOn.Count; i++)
			{
				if (gd.sceOn[i].id == sid)
					return i;
			}
			return -1;
		}

		private void StoreSd(GameData gd)
		{
			int i = FindSd(gd, doSd.id);
			if (i >= 0)
				gd.sceOn[i] = doSd;
		}
	}
}
