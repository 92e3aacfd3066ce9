using UnityEngine;
using System.Collections.Generic;

using sce.SampleUtil.Input;
using coreSystem;
using gnosia;
using systemService.saveData;
using systemService.trophy;

namespace application
{
	/// <summary>
	/// The slot window of the title ("titleAll" sheet) with its one slot, showing the saved run's
	/// name and loop. Submit takes the slot, Cancel fades the window and the colour screen under
	/// it (100) away, back to the title on layer 0.
	/// </summary>
	public class SlotScreen : Screen
	{
		protected SaveDataManager m_savedataManager;

		private bool isScreenEnd;

		private const float WINDOW_X = 310.5f;
		private const float WINDOW_Y = 36.5f;

		protected int InitializeSlot(resource.ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager, string titleName)
		{
			Initialize(resourceManager, scriptParser);
			gameObject.SetActive(true);
			coverOther = true;
			m_savedataManager = gameLogManager.m_saveDataManager;

			SetPackedTexture(0, transform, "titleAll", "start_window", 0, 100, new Vector2(WINDOW_X, WINDOW_Y), null, null, false);
			SetPackedTexture(0, transform, "titleAll", titleName, 10, 100, new Vector2(WINDOW_X + 58.0f, WINDOW_Y - 20.0f), null, null, false);
			SetPackedTexture(0, transform, "titleAll", "start_slot01", 100, 100, new Vector2(WINDOW_X + 20.0f, WINDOW_Y + 66.0f), null, null, false);
			SetPackedTexture(0, transform, "titleAll", "start_cursor", 120, 100, new Vector2(WINDOW_X + 20.0f, WINDOW_Y + 67.0f), null, null, false);
			m_spriteMap[0].SetVisible(true);
			m_spriteMap[10].SetVisible(true);
			m_spriteMap[100].SetVisible(true);
			m_spriteMap[120].SetVisible(true);

			TextArea ta = Instantiate(m_resourceManager.textAreaPrefab, transform) as TextArea;
			ta.gameObject.name = "slotTextArea";
			SetTextArea(ta, "slot", 20, 2, 40, new Vector2(WINDOW_X + 50.0f, WINDOW_Y + 90.0f), 0, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4(0.35f, 0.35f, 0.35f, 1));
			m_textAreaMap["slot"].SetSize(0.7f);
			if (m_savedataManager.HaveSlot())
			{
				GameData gd = m_savedataManager.m_gameData;
				SetText("slot", gd.takashiName + "\nLOOP " + gd.baseData.loop, false, false);
			}

			isScreenEnd = false;
			return 1;
		}

		public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered)
		{
			base.MyUpdate(ellapseSec, controllerContext, covered);
			if (!covered && !isScreenEnd && m_scriptParser.scriptQueue.Count == 0)
			{
				if (controllerContext.IsButtonPressed(ControllerContext.kButtonCircle) || controllerContext.IsMouseEnterPressed())
				{
					m_scriptParser.m_sm.PlaySe("se_select", 1f);
					isScreenEnd = true;
					Decide();
				}
				else if (controllerContext.IsButtonPressed(ControllerContext.kButtonCross))
				{
					m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					isScreenEnd = true;
					m_scriptParser.SetFadeScreen(new List<uint> { 100, 200 }, 400, 0.21f, 0, false, true, true);
				}
			}
			return 1;
		}

		protected virtual void Decide()
		{
		}

		public override int ChangeActionButton()
		{
			base.ChangeActionButton();
			// The "titleAll" sheet has keyboard and gamepad versions.
			foreach (uint key in m_spriteMap.Keys)
			{
				m_spriteMap[key].ChangeUITexture(m_resourceManager.GetTexture("titleAll"));
			}
			return 1;
		}

		public override int MyFinalize()
		{
			gameObject.SetActive(false);
			base.MyFinalize();
			Destroy(this.gameObject);
			return 1;
		}
	}

	/// <summary>
	/// New game: the slot starts a fresh run (the player settings stay) and the protagonist setup
	/// takes the title's place on layer 0.
	/// </summary>
	public class CreateSlotScreen : SlotScreen
	{
		public override int InitializeGlm(resource.ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
		{
			return InitializeSlot(resourceManager, scriptParser, gameLogManager, "start_title_newgame");
		}

		protected override void Decide()
		{
			// A fresh save image; GetFromBaseData rebuilds the live data from it, so the setup
			// starts from the image's defaults.
			GameData gd = m_savedataManager.m_gameData;
			SaveDataManager.SaveDataFileImage image = new SaveDataManager.SaveDataFileImage();
			gd.GetFromBaseData(ref image);
			gd.madeData = false;
			gd.loadFlg = false;

			// Released by TakashiSetScreen when the setup ends.
			m_scriptParser.LoadTexture("entry");
			m_scriptParser.WaitLoad();
			m_scriptParser.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
			{
				GameObject go = Instantiate(m_resourceManager.baseScreenPrefab, m_resourceManager.ParentObj[0].transform);
				go.GetComponent<Canvas>().sortingOrder = 0;
				go.GetComponent<Canvas>().worldCamera = m_resourceManager.mainCamera;
				go.name = "TakashiSetScreenCanvas0";
				TakashiSetScreen ts = go.AddComponent<TakashiSetScreen>();
				m_scriptParser.SetScreen(ts, 0, true);
				return true;
			}, delegate (float e) {
				return true;
			}
			, true));
			m_scriptParser.SetFadeScreen(new List<uint> { 100, 200 }, 400, 0.5f, 0, false, true, true);
		}
	}

	/// <summary>
	/// Continue: the run loaded at start-up is rebuilt from its save image and play resumes from
	/// its saved state; the title layers (0, 100, 200 and the light ball on 500) are removed.
	/// </summary>
	public class LoadSlotScreen : SlotScreen
	{
		public override int InitializeGlm(resource.ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
		{
			return InitializeSlot(resourceManager, scriptParser, gameLogManager, "start_title_continue");
		}

		protected override void Decide()
		{
			ScriptParser scr = m_scriptParser;
			GameData gd = m_savedataManager.m_gameData;

			scr.FadeBgmInScript(-1.0f, 0.0f, 0.5f, true);
			scr.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
			{
				scr.SetColorScreen(255u, 50000u, -1);
				scr.m_sb[50000u].SetFadeIn(0.5f, 0);
				return true;
			}, (float e) => true, false));
			scr.WaitFade(new List<uint> { 50000u }, false, true);
			scr.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
			{
				scr.RemoveScreen(500u);
				scr.RemoveScreen(200u);
				scr.RemoveScreen(100u);
				scr.RemoveScreen(0u);
				scr.m_rs.UnloadMenuSceneData();
				scr.resourceLoader.Initialize(ResourceLoader.LoadState.ls_Game, "none");
				scr.loaderThread.MyStart(ScriptParser.LoaderThreadEntry(scr.resourceLoader));
				return true;
			}, (float e) => true, false));
			scr.WaitLoad();
			scr.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
			{
				// loadFlg lets the scenarios skip the autosave at the point the run was saved.
				SaveDataManager.SaveDataFileImage image = gd.baseData;
				gd.GetFromBaseData(ref image);
				// A run saved at state 0 (a new game, or the end of a loop) has not built its loop
				// yet; its lists start cleared, as when that loop first started.
				if (gd.baseData.state == 0)
				{
					gd.ClearLoop();
				}
				gd.loadFlg = true;
				ScenarioEngine.MyStart();
				return true;
			}, (float e) => true, true));
			scr.SetFadeScreen(new List<uint> { 50000u }, 50001u, 0.5f, 0, false, true, true);
		}
	}
}
