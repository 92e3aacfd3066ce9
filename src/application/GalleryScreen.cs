using System.Collections.Generic;
using UnityEngine;
using coreSystem;
using config;
using gnosia;
using resource;
using systemService.saveData;
using systemService.trophy;
using sce.SampleUtil.Input;
using util;

namespace application
{
	/// <summary>
	/// Memory gallery opened from Yuriko's event (layer 50, "gallery" sheet). It lists the memory
	/// events registered so far, in the order GameData registered them (memEventRedistedOrder),
	/// each as its thumbnail named in Config.m_eventData; up to 12 show at a time. Left/right
	/// picks one and decide shows its seen images one after another: the scenes set in
	/// memEventList[id].sceneList, each with the images set in childImg. Decide steps on, and
	/// cancel or the last image goes back to the list. Cancel on the list closes the screen and
	/// lets the event go on.
	/// </summary>
	public class GalleryScreen : Screen
	{
		private GameData mydata;

		// Registered event ids that have gallery data, in registration order.
		private List<int> memList = new List<int>();

		private List<string> imgList = new List<string>();

		private int selectTgt;

		// Index into imgList of the image on show; -1 while the list is shown.
		private int imgNum;

		private bool isScreenEnd;

		public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
		{
			base.Initialize(resourceManager, scriptParser, true);
			base.gameObject.SetActive(true);
			coverOther = true;
			mydata = gameLogManager.m_saveDataManager.m_gameData;
			selectTgt = 0;
			imgNum = -1;
			isScreenEnd = false;

			SetPackedTexture(0, base.transform, "gallery", "gallery_bg", 0U, 100U, new Vector2(0f, 0f));
			SetPackedTexture(0, base.transform, "gallery", "gallery_wakuue", 1U, 100U, new Vector2(0f, 0f));
			SetPackedTexture(0, base.transform, "gallery", "gallery_wakushita", 2U, 100U, new Vector2(0f, 494f));
			for (uint i = 0; i < 3; i++)
			{
				m_spriteMap[i].SetVisible(true);
			}
			List<MemEventData> eventData = m_resourceManager.m_config.m_eventData;
			for (int i = 0; i < mydata.memEventRedistedNum; i++)
			{
				int eventId = mydata.memEventRedistedOrder[i];
				if (eventId < eventData.Count)
				{
					SetPackedTexture(0, base.transform, "gallery", eventData[eventId].memName, (uint)(1000 + memList.Count), 100U, new Vector2(40f, 60f));
					memList.Add(eventId);
				}
			}
			SetPackedTexture(0, base.transform, "gallery", "gallery_cursor", 100U, 100U, new Vector2(27f, 48f));
			m_spriteMap[100U].SetRaycastTarget(false);
			ShowList();
			return 1;
		}

		public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered = false)
		{
			base.MyUpdate(ellapseSec, controllerContext, covered);
			if (covered || isScreenEnd)
			{
				return 1;
			}
			if (imgNum >= 0)
			{
				// Viewing: decide shows the next image, and cancel or the end of the list goes back.
				if (controllerContext.IsButtonPressed(ControllerContext.kButtonCircle) || controllerContext.IsMouseEnterPressed())
				{
					m_scriptParser.m_sm.PlaySe("se_select", 1f);
					ShowImage(imgNum + 1);
				}
				else if (controllerContext.IsButtonPressed(ControllerContext.kButtonCross))
				{
					m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					ShowImage(imgList.Count);
				}
				return 1;
			}
			if (controllerContext.IsButtonPressed(ControllerContext.kButtonCircle))
			{
				if (memList.Count == 0)
				{
					return 1;
				}
				m_scriptParser.m_sm.PlaySe("se_select", 1f);
				MemEventData memEvent = m_resourceManager.m_config.m_eventData[memList[selectTgt]];
				SaveDataManager.MemEvent seen = mydata.baseData.memEventList[memList[selectTgt]];
				imgList.Clear();
				for (int s = 0; s < memEvent.scenes.Count && s < 16; s++)
				{
					if ((seen.sceneList & 1U << s) == 0)
					{
						continue;
					}
					for (int c = 0; c < memEvent.scenes[s].images.Count; c++)
					{
						if ((seen.childImg[s] & 1U << c) > 0)
						{
							imgList.Add(memEvent.scenes[s].images[c].imgName);
						}
					}
				}
				ShowImage(0);
			}
			else if (controllerContext.IsButtonPressed(ControllerContext.kButtonCross))
			{
				m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
				// The event's step waits for forwardNext, so it goes on once this screen is closed.
				mydata.forwardNext = true;
				NotifyFinish(0f, 0, false);
				isScreenEnd = true;
			}
			else
			{
				int num = selectTgt + Util.IsMenuLeftRight(controllerContext, 30, 8);
				if (num != selectTgt && num >= 0 && num < memList.Count)
				{
					selectTgt = num;
					m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
					ShowList();
				}
			}
			return 1;
		}

		public override int MyFinalize()
		{
			base.gameObject.SetActive(false);
			ShowImage(imgList.Count);
			// The event loads the sheet before it opens this screen, and nothing else releases it.
			m_scriptParser.m_rs.UnloadTexture("gallery");
			base.MyFinalize();
			Object.Destroy(base.gameObject);
			return 1;
		}

		/// <summary>
		/// Places the thumbnails so that the selected one is among the 12 shown, with the cursor on it.
		/// </summary>
		private void ShowList()
		{
			int top = (selectTgt > 11) ? selectTgt - 11 : 0;
			for (int i = 0; i < memList.Count; i++)
			{
				m_spriteMap[(uint)(1000 + i)].SetDisplayOffsetX(40f + 75f * (i - top));
				m_spriteMap[(uint)(1000 + i)].SetVisible(i >= top && i < top + 12);
			}
			m_spriteMap[100U].SetDisplayOffsetX(27f + 75f * (selectTgt - top));
			m_spriteMap[100U].SetVisible(memList.Count > 0);
		}

		/// <summary>
		/// Shows image num of imgList as sprite 2000, loading it and releasing the one before. A
		/// num past the end only releases it and goes back to the list.
		/// </summary>
		private void ShowImage(int num)
		{
			if (imgNum >= 0)
			{
				RemoveTexture(2000U);
				m_resourceManager.UnloadTexture(imgList[imgNum]);
			}
			imgNum = (num < imgList.Count) ? num : -1;
			if (imgNum >= 0)
			{
				m_resourceManager.LoadTexture(imgList[imgNum]);
				SetTexture(0, base.transform, 2000U, imgList[imgNum]);
				m_spriteMap[2000U].SetVisible(true);
			}
		}
	}
}
