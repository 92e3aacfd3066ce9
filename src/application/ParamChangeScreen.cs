using UnityEngine;
using coreSystem;
using gnosia;
using resource;
using systemService.trophy;
using sce.SampleUtil.Input;
using util;

namespace application
{
	/// <summary>
	/// Parameter change offered in Yuriko's event (layer 50, "paramChange" sheet). The player's six
	/// ability points (baseData.takashiAbil) are shared out again: up/down picks an ability and
	/// left/right moves one point between it and the free points. Every ability stays within 1 to
	/// 50, so the total never changes. Decide, once no free point is left, keeps the new values;
	/// cancel keeps the old ones. Either closes the screen and lets the event go on.
	/// </summary>
	public class ParamChangeScreen : Screen
	{
		private GameData mydata;

		private int[] abil = new int[6];

		private int abilLeft;

		private int selectTgt;

		private bool isScreenEnd;

		public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
		{
			base.Initialize(resourceManager, scriptParser, true);
			base.gameObject.SetActive(true);
			coverOther = true;
			mydata = gameLogManager.m_saveDataManager.m_gameData;
			mydata.baseData.takashiAbil.CopyTo(abil, 0);
			abilLeft = 0;
			selectTgt = 0;
			isScreenEnd = false;

			SetPackedTexture(0, base.transform, "paramChange", "menu_window", 0U, 100U, new Vector2(82f, 26f));
			SetPackedTexture(0, base.transform, "paramChange", "change_title", 1U, 100U, new Vector2(100f, 40f));
			// The player's colour icon, c01 to c12 by takashiColor.
			SetPackedTexture(0, base.transform, "paramChange", "c" + (mydata.baseData.takashiColor + 1).ToString("D2"), 2U, 100U, new Vector2(130f, 120f));
			SetPackedTexture(0, base.transform, "paramChange", "change_levelUpCursor", 100U, 100U, new Vector2(300f, 150f));
			for (uint i = 0; i < 3; i++)
			{
				m_spriteMap[i].SetVisible(true);
			}
			m_spriteMap[100U].SetRaycastTarget(false);
			m_spriteMap[100U].SetVisible(true);

			TextArea textArea = Object.Instantiate(m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "abilTextArea";
			SetTextArea(textArea, "abil", 3, 6, 40, new Vector2(640f, 155f), 0, 10200, m_resourceManager.m_defaultFont, TextAlign.k_text_Center);
			textArea = Object.Instantiate(m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "abilleftTextArea";
			SetTextArea(textArea, "abilleft", 3, 1, 40, new Vector2(640f, 415f), 0, 10300, m_resourceManager.m_defaultFont, TextAlign.k_text_Center);
			ShowAbil();
			return 1;
		}

		public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered = false)
		{
			base.MyUpdate(ellapseSec, controllerContext, covered);
			if (covered || isScreenEnd)
			{
				return 1;
			}
			if (controllerContext.IsButtonPressed(ControllerContext.kButtonCircle))
			{
				// Decide only once every free point is back in an ability.
				if (abilLeft > 0)
				{
					return 1;
				}
				m_scriptParser.m_sm.PlaySe("se_select", 1f);
				abil.CopyTo(mydata.baseData.takashiAbil, 0);
				// Save slots 2 and 3 are stored swapped relative to the abil order.
				Data.Chara[0].abil[0] = abil[0] / 50f;
				Data.Chara[0].abil[1] = abil[1] / 50f;
				Data.Chara[0].abil[2] = abil[3] / 50f;
				Data.Chara[0].abil[3] = abil[2] / 50f;
				Data.Chara[0].abil[4] = abil[4] / 50f;
				Data.Chara[0].abil[5] = abil[5] / 50f;
				Close();
			}
			else if (controllerContext.IsButtonPressed(ControllerContext.kButtonCross))
			{
				m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
				Close();
			}
			else
			{
				int num = selectTgt;
				// Adding 6 keeps the sum non-negative, so up from the first ability wraps to the last.
				selectTgt = (selectTgt + 6 + Util.IsMenuUpDown(controllerContext, 30, 8)) % 6;
				if (num != selectTgt)
				{
					m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
					m_spriteMap[100U].SetDisplayOffsetY(150f + 40f * selectTgt);
				}
				int d = Util.IsMenuLeftRight(controllerContext, 30, 8);
				if ((d < 0 && abil[selectTgt] > 1) || (d > 0 && abilLeft > 0 && abil[selectTgt] < 50))
				{
					abil[selectTgt] += d;
					abilLeft -= d;
					m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
					ShowAbil();
				}
			}
			return 1;
		}

		public override int MyFinalize()
		{
			base.gameObject.SetActive(false);
			// The event loads the sheet before it opens this screen, and nothing else releases it.
			m_scriptParser.m_rs.UnloadTexture("paramChange");
			base.MyFinalize();
			Object.Destroy(base.gameObject);
			return 1;
		}

		private void ShowAbil()
		{
			SetText("abil", abil[0] + "\n" + abil[1] + "\n" + abil[2] + "\n" + abil[3] + "\n" + abil[4] + "\n" + abil[5], true, false);
			SetText("abilleft", abilLeft.ToString(), true, false);
		}

		private void Close()
		{
			// The event's step waits for forwardNext, so it goes on once this screen is closed.
			mydata.forwardNext = true;
			NotifyFinish(0f, 0, false);
			isScreenEnd = true;
		}
	}
}
