/*
 * Shows an autosave icon while a SimpleThread coroutine writes the save, then handles the outcome
 * in MyUpdate through the saveResult values. A success either finishes at once or holds the icon
 * briefly first. A failure opens a yes/no dialog screen with id 60400, whose answer leads to a
 * retry or to finishing. The save coroutine and MyUpdate communicate only through saveResult.
 */
using resource;
using sce.SampleUtil.Input;
using systemService.saveData;
using systemService.trophy;
using threading;
using UnityEngine;
using setting;
using coreSystem;
using System.Collections;
using UnityEngine.UI;

namespace application {
	public class AutoSaveScreen : Screen {
		SaveDataManager m_saveDataManager;

		int saveResult;
		public SimpleThread saveThread;
		AutoSaveScreen m_scr;

		float m_saveSec;

		public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager) {
			Initialize(resourceManager, scriptParser);

			gameObject.SetActive(true);

			m_saveDataManager = gameLogManager.m_saveDataManager;
			// States: 0 saving, 1 success, 2 finished after notice, 3 waiting on retry dialog, 4
			// waiting on notice dialog, 99 hold timer, negatives failure.
			saveResult = 0;

			SetPackedTexture(0, transform, "interface", "autoSave", 0, 100, new Vector2(825.75f, 506f));

			m_spriteMap[0].SetVisible(true);

			m_scr = this;
			// The save starts here in InitializeGlm, so the screen begins saving as soon as it is
			// set up.
			IEnumerator threadFunc = SaveThreadEntry(m_scr);


			saveThread = gameObject.AddComponent<SimpleThread>();
			saveThread.MyStart(threadFunc);
			return 1;
		}

		public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered = false) {
			base.MyUpdate(ellapseSec, controllerContext, covered);
			// Hold state: the icon stays 0.75 s on day 2 and 1.6 s otherwise. The following state,
			// 98, matches no branch, so the screen idles after NotifyFinish.
			if (saveResult == 99) {
				m_saveSec += Time.deltaTime;
				if ((m_saveSec > 0.75f && m_saveDataManager.m_gameData.baseData.day == 2)
				 || m_saveSec > 1.6f) {
					saveResult = 98;
					NotifyFinish();
				}
			}
			else if (saveThread.IsCompleted()) {
				if (saveResult == 1) {
					// A hold is used only in loop 1 at day 1 state 20 or day 2 state 4; any other
					// success finishes immediately.
					if ((m_saveDataManager.m_gameData.baseData.loop == 1) &&
						(((m_saveDataManager.m_gameData.baseData.day == 1) &&
						(m_saveDataManager.m_gameData.baseData.state == 20)) ||
						((m_saveDataManager.m_gameData.baseData.day == 2) &&
						(m_saveDataManager.m_gameData.baseData.state == 4)))) {
						m_saveSec = 0;
						saveResult = 99;
					}
					else {
						NotifyFinish();
					}
				}
				else if (saveResult == 4) {
					// GetSelect is non-negative once the dialog has an answer. Any answer on the
					// notice dialog removes it and finishes with state 2, which then matches no
					// branch.
					if (m_scriptParser.GetSelect() >= 0) {
						m_scriptParser.RemoveScreen(60400);
						saveResult = 2;
						NotifyFinish();
					}
				}
				else if (saveResult == 3) {
					// Any answer on the retry dialog removes it and restarts the save on the
					// existing SimpleThread component.
					if (m_scriptParser.GetSelect() >= 0) {
						m_scriptParser.RemoveScreen(60400);
						saveResult = 0;
						m_scr = this;
						IEnumerator threadFunc = SaveThreadEntry(m_scr);
						saveThread.MyStart(threadFunc);
					}
				}
				else if (saveResult < 1) {
					// The dialog gets its own canvas with sorting order 32767, the highest 16-bit
					// value. A value of -1 opens the retry dialog; any other value below 1, such
					// as -2 from a failed save, opens the notice.
					GameObject fade = Instantiate(m_resourceManager.baseScreenPrefab, m_resourceManager.ParentObj[0].transform);
					fade.SetActive(false);
					fade.GetComponent<Canvas>().sortingOrder = 32767;
					fade.GetComponent<Canvas>().worldCamera = m_resourceManager.mainCamera;

					fade.name = "FadeScreenCanvas60400";
					var screen = fade.AddComponent<YesNoDialogScreen>();


					if (saveResult == -1) {
						m_scriptParser.SetScreen(screen, 60400, false);
						screen.SetDialogMessage(m_resourceManager.GetScreenText(0, 0), 3);

						saveResult = 3;
					}
					else {
						m_scriptParser.SetScreen(screen, 60400, false);
						screen.SetDialogMessage(m_resourceManager.GetScreenText(0, 1), 1);

						saveResult = 4;
					}
				}
			}
			return 1;

		}


		public override int MyFinalize() {
			gameObject.SetActive(false);
			base.MyFinalize();
			Object.Destroy(gameObject);
			return 1;
		}



		IEnumerator SaveThreadEntry(AutoSaveScreen pArgBlock) {
			yield return null;
			AutoSaveScreen obj = pArgBlock;
			// Yields once first, so the save runs a frame after the thread starts; a success
			// resets saveType to 0, and a failure sets -2.
			if (obj.m_saveDataManager.SaveData(obj.m_saveDataManager.m_gameData.saveType)) {
				obj.saveResult = 1;
				obj.m_saveDataManager.m_gameData.saveType = 0;
			}
			else {
				obj.saveResult = -2;
			}
		}
	}
}
