using UnityEngine;
using coreSystem;
using resource;
using systemService.trophy;
using sce.SampleUtil.Input;
using util;

namespace application {
	/// <summary>
	/// Confirm window of the protagonist setup, over TakashiSetScreen: the entry sheet's small
	/// window with yes and no. The answer goes to the script's select[0]: 1 for yes, 0 for no or
	/// cancel. The setup removes the window once it has finished.
	/// </summary>
	public class RegistWindow : Screen {
		// Cursor on the yes (0) or no (1) button.
		private int selectTgt;

		private bool isScreenEnd;

		public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager) {
			base.Initialize(resourceManager, scriptParser, true);
			gameObject.SetActive(true);
			coverOther = true;
			// Clear the answer slot so that an earlier answer is not read as this window's.
			m_scriptParser.select[0] = -1;

			SetPackedTexture(0, transform, "entry", "window_small", 0U, 100U, new Vector2(287.25f, 200f));
			SetPackedTexture(0, transform, "interface", "action_yes", 100U, 100U, new Vector2(360f, 300f));
			SetPackedTexture(0, transform, "interface", "action_no", 101U, 100U, new Vector2(486f, 300f));
			m_spriteMap[0U].SetVisible(true);
			m_spriteMap[100U].SetVisible(true);
			m_spriteMap[101U].SetVisible(true);
			SetActionButtonCursor(150U, m_spriteMap[100U].transform, -1.125f, -0.75f);
			SetActionButtonCursor(151U, m_spriteMap[101U].transform, -1.125f, -0.75f);
			selectTgt = 0;
			SetActionButtonVisible(150U, true);
			isScreenEnd = false;
			return 1;
		}

		public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered = false) {
			base.MyUpdate(ellapseSec, controllerContext, covered);
			if (!covered && !isScreenEnd) {
				if (controllerContext.IsButtonPressed(ControllerContext.kButtonCircle) || controllerContext.IsMouseEnterPressed()) {
					m_scriptParser.m_sm.PlaySe("se_select", 1f);
					m_scriptParser.select[0] = (selectTgt == 0) ? 1 : 0;
					NotifyFinish(0f, 0, false);
					isScreenEnd = true;
				}
				else if (controllerContext.IsButtonPressed(ControllerContext.kButtonCross)) {
					m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					m_scriptParser.select[0] = 0;
					NotifyFinish(0f, 0, false);
					isScreenEnd = true;
				}
				else {
					int num = selectTgt;
					// Two buttons: left and right both wrap to the other one.
					selectTgt = (selectTgt + 2 + Util.IsMenuLeftRight(controllerContext, 30, 8)) % 2;
					if (num != selectTgt) {
						m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
						SetActionButtonVisible(150U + (uint)num, false);
						SetActionButtonVisible(150U + (uint)selectTgt, true);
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
	}
}
