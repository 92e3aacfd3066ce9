using UnityEngine;
using coreSystem;
using resource;
using setting;
using sce.SampleUtil.Input;
using util;

namespace application {
	/// <summary>
	/// Message dialog over every screen below it. The answer goes to the script's select[0]: 1
	/// for OK or yes, 0 for cancel or no. It stays -1 until the dialog is answered.
	/// </summary>
	public class YesNoDialogScreen : Screen {
		/// <summary>
		/// Characters per message line, chosen by Setting.language.
		/// </summary>
		int[] length = new int[3] {
			25, 80, 25
		};

		private const float LINE_HEIGHT = 40f;

		// Cursor on the yes (0) or no (1) button.
		private int selectTgt;

		private bool isYesNo;

		private bool isScreenEnd;

		public override int Initialize(ResourceManager resourceManager, ScriptParser scriptParser, bool screenActive = true) {
			base.Initialize(resourceManager, scriptParser, screenActive);
			gameObject.SetActive(true);
			coverOther = true;
			// Clear the answer slot so that an earlier answer is not read as this dialog's.
			m_scriptParser.select[0] = -1;
			isScreenEnd = false;
			return 1;
		}

		/// <summary>
		/// Shows the message in type lines, centred on the display. yesNo adds the yes and no
		/// buttons; without it any answer acknowledges the message.
		/// </summary>
		public void SetDialogMessage(string message, int type, bool yesNo = false) {
			TextArea textArea = Instantiate(m_resourceManager.textAreaPrefab, transform);
			textArea.gameObject.name = "dialogTextArea";
			SetTextArea(textArea, "mes", length[Setting.language], type, LINE_HEIGHT, new Vector2(480f, 250f - LINE_HEIGHT * type / 2), 0, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Center, new Vector4(1f, 1f, 1f, 1f));
			// The message goes to the message log as a dialog block when the dialog is removed.
			textArea.logType = (int)messageLogType.messageLogType_Dialog;
			SetText("mes", message);

			isYesNo = yesNo;
			if (isYesNo) {
				SetPackedTexture(0, transform, "interface", "action_yes", 100U, 100U, new Vector2(360f, 300f));
				SetPackedTexture(0, transform, "interface", "action_no", 101U, 100U, new Vector2(486f, 300f));
				m_spriteMap[100U].SetVisible(true);
				m_spriteMap[101U].SetVisible(true);
				SetActionButtonCursor(150U, m_spriteMap[100U].transform, -1.125f, -0.75f);
				SetActionButtonCursor(151U, m_spriteMap[101U].transform, -1.125f, -0.75f);
				selectTgt = 0;
				SetActionButtonVisible(150U, true);
			}
		}

		public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered = false) {
			base.MyUpdate(ellapseSec, controllerContext, covered);
			if (!covered && !isScreenEnd) {
				if (controllerContext.IsButtonPressed(ControllerContext.kButtonCircle) || controllerContext.IsMouseEnterPressed()) {
					m_scriptParser.m_sm.PlaySe("se_select", 1f);
					m_scriptParser.select[0] = (isYesNo && selectTgt == 1) ? 0 : 1;
					Close();
				}
				else if (controllerContext.IsButtonPressed(ControllerContext.kButtonCross)) {
					m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					m_scriptParser.select[0] = 0;
					Close();
				}
				else if (isYesNo) {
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

		private void Close() {
			NotifyFinish(0f, 0, false);
			isScreenEnd = true;
			// An answered dialog no longer holds the screens below, whether or not its caller
			// removes it.
			coverOther = false;
		}
	}
}
