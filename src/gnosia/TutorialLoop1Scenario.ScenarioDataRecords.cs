/*
 * Builds the tutorial's first-loop scenario table, which maps scenario IDs 49000, 51000, 53000 and
 * 55000 to scenarioData entries. Each entry pairs a start delegate with a list of message actions
 * and a method of this class as its end callback. Only the 55000 start delegate has a body: it
 * saves, then queues the steps that reload resources and return to the title screen.
 */
using System.Collections;
using System.Collections.Generic;
using coreSystem;
using setting;
using UnityEngine;

namespace gnosia
{
	public partial class TutorialLoop1Scenario : ScenarioContents
	{
		public TutorialLoop1Scenario()
		{
			// The keys are spaced 2000 apart. The action delegates are all empty, so each action
			// only carries its message. 49000 holds two messages: the second asks for confirmation
			// because starting the second loop deletes the first loop's save.
			this.m_ScenarioDataDic = new Dictionary<uint, GameData.scenarioData>
			{
				{
					49000U,
					new GameData.scenarioData(0f, 1, delegate(ref GameData.scenarioData _sd, ref GameData.actionData _ad)
					{
					}, "str_tutorial_gamestart", new List<GameData.actionData> {
						new GameData.actionData(2, "...第2ループ開始", 0, delegate(ref GameData.scenarioData _sd, ref GameData.actionData _ad)
						{
						}, 0f, 0U, ""),
						new GameData.actionData(0, "本当に2ループ目を始めますか?\n1ループ目のセーブデータは削除されます。", 0, delegate(ref GameData.scenarioData _sd, ref GameData.actionData _ad)
						{
						}, 0f, 0U, "")
					}, new GameData.scenarioData._EndFunc(this.BrtfKljqw))
				},
				{
					51000U,
					new GameData.scenarioData(0f, 1, delegate(ref GameData.scenarioData _sd, ref GameData.actionData _ad)
					{
					}, "", new List<GameData.actionData> {
						new GameData.actionData(0, "2ループ目からは、船内に敵がいます。\nトレーラーに黒いガスのようなもので覆われた人影が見えました。", 0, delegate(ref GameData.scenarioData _sd, ref GameData.actionData _ad)
						{
						}, 0f, 0U, "")
					}, new GameData.scenarioData._EndFunc(this.BrtfKljzw))
				},
				{
					53000U,
					new GameData.scenarioData(0f, 1, delegate(ref GameData.scenarioData _sd, ref GameData.actionData _ad)
					{
					}, "", new List<GameData.actionData> {
						new GameData.actionData(0, "敵がいなくても遠慮するな、いいからトレーラーに入るんだ。", 0, delegate(ref GameData.scenarioData _sd, ref GameData.actionData _ad)
						{
						}, 0f, 0U, "")
					}, new GameData.scenarioData._EndFunc(this.BrtfKljqd))
				},
				{
					55000U,
					new GameData.scenarioData(0f, 1, delegate(ref GameData.scenarioData _sd, ref GameData.actionData _ad)
					{
						// These calls run when the 55000 entry starts. The flags are set before
						// AutoSave, so the save records the cleared state and saveType 2. The save
						// is keyed with this entry's own ID.
						Data.sp.CheckNoRelease();
						Data.gd.stopScenario = true;
						Data.gd.pf_cleared = true;
						Data.gd.saveType = 2;
						Data.sp.AutoSave(55000U);
						Data.sp.WaitSec(0.5f, false);
						// Keeps Data.sp in a local so the queued lambdas below, which run later
						// from scriptQueue, use the parser held at this point.
						ScriptParser scr = Data.sp;
						Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc(delegate(float _elapsed_time)
						{
							// The first queued step loads every resource set (ls_All) through the
							// loader thread.
							scr.resourceLoader.Initialize(ResourceLoader.LoadState.ls_All, "none");
							IEnumerator _work = ScriptParser.LoaderThreadEntry(scr.resourceLoader);
							scr.loaderThread.MyStart(_work);
							return true;
						}), new ScriptParser.Script._EndFunc(delegate(float _elapsed_time)
						{
							return true;
						}), false));
						// WaitLoad sits between the enqueues, so the screen teardown is queued
						// only after the full load.
						Data.sp.WaitLoad();
						Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc(delegate(float _elapsed_time)
						{
							// Clears all screens and cached data, shows s_LightBall while loading,
							// and then loads only the menu set.
							scr.RemoveAllScreen();
							scr.m_rs.UnloadAllData(false, false);
							scr.m_rs.SetAndClearCache();
							scr.SetScreen(Setting.Screen.s_LightBall, 500U, false, false, -1);
							scr.resourceLoader.Initialize(ResourceLoader.LoadState.ls_Menu, "none");
							IEnumerator _work = ScriptParser.LoaderThreadEntry(scr.resourceLoader);
							scr.loaderThread.MyStart(_work);
							return true;
						}), new ScriptParser.Script._EndFunc(delegate(float _elapsed_time)
						{
							return true;
						}), false));
						Data.sp.WaitLoad();
						Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc(delegate(float _elapsed_time)
						{
							// Opens the title beneath a colour screen with ID 100, the same ID the
							// following SetFadeScreen call receives.
							scr.SetScreen(Setting.Screen.s_Title, 0U, true, false, -1);
							scr.SetColorScreen(255U, 100U, -1);
							return true;
						}), new ScriptParser.Script._EndFunc(delegate(float _elapsed_time)
						{
							return true;
						}), false));
						Data.sp.SetFadeScreen(new List<uint> { 100U }, 300U, 1.2f, 0, false, true, true);
						// Waits on 300, the second ID passed to SetFadeScreen, before the trophy
						// step is queued.
						Data.sp.WaitFade(new List<uint> { 300U }, true, true);
						Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(new ScriptParser.Script._MainFunc(delegate(float _elapsed_time)
						{
							// The final queued step checks the true-end trophy after the fade
							// wait.
							Data.sp.m_glm.CheckTrophy(systemService.trophy.GameLogManager.TROPHY_ID_TRUEEND);
							return true;
						}), new ScriptParser.Script._EndFunc(delegate(float _elapsed_time)
						{
							return true;
						}), false));
					}, "", new List<GameData.actionData> {
						new GameData.actionData(0, "1ループ目、他のGNOSIA達はすでにトレーラーへ入ったようだ。\n\nチュートリアルを終了します。", 0, delegate(ref GameData.scenarioData _sd, ref GameData.actionData _ad)
						{
						}, 0f, 0U, "")
					}, new GameData.scenarioData._EndFunc(this.BrtfKljew))
				}
			};
		}
	}
}
