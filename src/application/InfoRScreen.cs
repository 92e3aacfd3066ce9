/*
 * Builds a screen of counts from the saved game data once the "infoR" texture set has loaded on a
 * background thread, then closes when R is released. InitializeGlm starts the load and sets state
 * 0. MyUpdate polls the loader on each uncovered frame; once it completes, MyUpdate builds every
 * sprite and text area in a single pass and moves to state 1. In state 1, releasing R queues a
 * script that removes screens 45000 and 45001 and moves to state 2, after which input is ignored.
 * While bit 0x4000000 of sce_flg is set, state 1 also overwrites the counts with random numbers on
 * every frame.
 */
using System.Collections.Generic;
using coreSystem;
using gnosia;
using resource;
using sce.SampleUtil.Input;
using setting;
using systemService.trophy;
using threading;
using UnityEngine;
using util;

namespace application;

internal class InfoRScreen : Screen
{
	private GameData mydata;

	private int state;

	private SimpleThread loaderThread;

	private ResourceLoader resourceLoader;

	public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
	{
		Initialize(resourceManager, scriptParser);
		base.gameObject.SetActive(value: true);
		mydata = gameLogManager.m_saveDataManager.m_gameData;
		coverOther = true;
		// waitNext stays true for the life of the screen and is cleared only in MyFinalize.
		m_scriptParser.waitNext = true;
		state = 0;
		// The loader thread is a component of this object, so the Object.Destroy call in
		// MyFinalize removes it as well.
		loaderThread = base.gameObject.AddComponent<SimpleThread>();
		resourceLoader = new ResourceLoader(m_scriptParser);
		resourceLoader.Initialize(ResourceLoader.LoadState.ls_Texture, "infoR");
		loaderThread.MyStart(ScriptParser.LoaderTextureEntry(resourceLoader));
		return 1;
	}

	public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered = false)
	{
		base.MyUpdate(ellapseSec, controllerContext, covered);
		if (!covered)
		{
			if (state == 0)
			{
				// Until loading completes the frame returns early, so no sprite is created from
				// the packed textures before they exist.
				if (!loaderThread.IsCompleted())
				{
					return 1;
				}
				// The state changes before the build, so the build below runs only once.
				state = 1;
				// The uint argument is the sprite key in m_spriteMap, and the lookups that follow
				// use the same key.
				SetPackedTexture(0, base.transform, "infoR", "R_title", 0u, 100u, new Vector2(678f, 58f));
				m_spriteMap[0u].SetVisible(visible: true);
				SetPackedTexture(0, base.transform, "infoR", "L_line", 1u, 100u, new Vector2(864f, 77f));
				m_spriteMap[1u].SetVisible(visible: true);
				SetPackedTexture(0, base.transform, "infoR", "L_line", 2u, 100u, new Vector2(0f, 77f));
				m_spriteMap[2u].SetSizeInDisplayX(908f);
				m_spriteMap[2u].SetVisible(visible: true);
				SetPackedTexture(0, base.transform, "infoR", "L_line", 3u, 100u, new Vector2(0f, 467f));
				m_spriteMap[3u].SetSizeInDisplayX(1280f);
				m_spriteMap[3u].SetVisible(visible: true);
				int offsetY = 50;
				TextArea textArea = Object.Instantiate(m_resourceManager.textAreaPrefab, base.transform);
				textArea.name = "yaku2TextArea";
				// The width is picked by Setting.language, so the language value must be 0, 1 or
				// 2, or the array index throws.
				SetTextArea(textArea, "yaku2", new int[3] { 10, 15, 10 }[Setting.language], 6, 40, new Vector2(359f, offsetY + 162), 0, 10100, m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4(1f, 1f, 1f, 1f));
				m_textAreaMap["yaku2"].SetSize(0.6f);
				string yakuText = "";
				List<int> yakuList = new List<int>();
				// i runs 0..5 and maps to ids 1, 2, 3, 4, 6, 8, because 5 becomes 6 and 6 becomes
				// 8; ids 5 and 7 are never listed here and appear as fixed lines in yaku1.
				for (int i = 0; i < 6; i++)
				{
					int yakuId = i + 1;
					if (yakuId == 5)
					{
						yakuId = 6;
					}
					else if (yakuId == 6)
					{
						yakuId = 8;
					}
					// An id is listed only if its bit is set in sce_all_flg; for example, id 8
					// needs mask 0x100.
					if (((ulong)mydata.baseData.sce_all_flg & (ulong)(1L << yakuId)) > 0)
					{
						yakuList.Add(yakuId);
						yakuText = yakuText + Setting.YakushokuName[yakuId] + "\n";
					}
				}
				SetText("yaku2", yakuText);
				// Each listed id gets a row 40 px below the previous one, starting at y 213 (50 +
				// 163), with two off markers at x 510 and 566 keyed 1000 + row*10 + col.
				for (uint row = 0u; row < yakuList.Count; row++)
				{
					for (uint col = 0u; col < 2; col++)
					{
						SetPackedTexture(0, base.transform, "infoR", "setup_itemOff", 1000 + row * 10 + col, 100u, new Vector2(510f + (float)col * 56f, offsetY + 163 + (float)row * 40f));
						m_spriteMap[1000 + row * 10 + col].SetVisible(visible: true);
					}
					int onOffsetX = 0;
					// The on marker covers the left column (x 510) when yakuNum for the id is
					// nonzero and the right column (x 566) when it is zero.
					if (mydata.baseData.yakuNum[yakuList[(int)row]] == 0)
					{
						onOffsetX = 56;
					}
					SetPackedTexture(0, base.transform, "infoR", "setup_itemOn", 1100 + row * 10, 100u, new Vector2(510 + onOffsetX, offsetY + 163 + (float)row * 40f));
					m_spriteMap[1100 + row * 10].SetVisible(visible: true);
				}
				textArea = Object.Instantiate(m_resourceManager.textAreaPrefab, base.transform);
				textArea.name = "yaku1TextArea";
				SetTextArea(textArea, "yaku1", 10, 2, 44, new Vector2(359f, offsetY + 60), 0, 10000, m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4(1f, 1f, 1f, 1f));
				m_textAreaMap["yaku1"].SetSize(0.6f);
				string mes = Setting.YakushokuName[5] + "\n" + Setting.YakushokuName[7];
				SetText("yaku1", mes);
				textArea = Object.Instantiate(m_resourceManager.textAreaPrefab, base.transform);
				textArea.name = "setumei1TextArea";
				SetTextArea(textArea, "setumei1", new int[3] { 2, 6, 2 }[Setting.language], 2, 44, new Vector2(565f, offsetY + 60), 0, 10200, m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4(1f, 1f, 1f, 1f));
				m_textAreaMap["setumei1"].SetSize(0.6f);
				SetText("setumei1", m_resourceManager.GetScreenText(15, 0));
				// setumei2 is created only when at least one id is listed, and nothing later in
				// this class looks it up.
				if (yakuList.Count > 0)
				{
					textArea = Object.Instantiate(m_resourceManager.textAreaPrefab, base.transform);
					textArea.name = "setumei2TextArea";
					SetTextArea(textArea, "setumei2", new int[3] { 10, 20, 10 }[Setting.language], 1, 44, new Vector2(new float[3] { 502f, 502f, 507.975f }[Setting.language], offsetY + 144), 0, 10300, m_resourceManager.m_defaultFont, TextAlign.k_text_Left, new Vector4(1f, 1f, 1f, 1f));
					m_textAreaMap["setumei2"].SetSize(0.45f);
					SetText("setumei2", m_resourceManager.GetScreenText(15, 1));
				}
				textArea = Object.Instantiate(m_resourceManager.textAreaPrefab, base.transform);
				textArea.name = "ninzuTextArea";
				SetTextArea(textArea, "ninzu", 3, 2, 44, new Vector2(517f, offsetY + 60), 0, 10500, m_resourceManager.m_defaultFont, TextAlign.k_text_Center, new Vector4(1f, 1f, 1f, 1f));
				m_textAreaMap["ninzu"].SetSize(0.6f);
				// Two lines: totalNum, then yakuNum[7].
				string mes2 = mydata.baseData.totalNum + "\n" + mydata.baseData.yakuNum[7];
				SetText("ninzu", mes2);
			}
			else if (state == 1)
			{
				// R is checked before the random branch, so releasing it closes the screen even
				// while random values are being shown.
				if (controllerContext.IsButtonUp(ControllerContext.kButtonR))
				{
					// Moving to state 2 stops this branch from running again, so the removal
					// script is queued only once.
					state = 2;
					m_scriptParser.scriptWarikomi = new ScriptParser.Script(delegate
					{
						m_scriptParser.RemoveScreen(45000u);
						m_scriptParser.RemoveScreen(45001u);
						return true;
					}, (float e) => true, b: false);
				}
				else if ((mydata.baseData.sce_flg & 0x4000000) > 0)
				{
					// This runs on every frame while the bit is set, so the shown numbers keep
					// changing.
					string mes3 = (6 + Util.GetRand(9)) + "\n" + (1 + Util.GetRand(5));
					SetText("ninzu", mes3);
					if (Util.GetRandF() < 0.05f)
					{
						// The list is rebuilt with the same mapping and bit test as in state 0, so
						// its row count matches the on markers created there.
						List<int> randomYakuList = new List<int>();
						for (int j = 0; j < 6; j++)
						{
							int randomYakuId = j + 1;
							if (randomYakuId == 5)
							{
								randomYakuId = 6;
							}
							else if (randomYakuId == 6)
							{
								randomYakuId = 8;
							}
							if (((ulong)mydata.baseData.sce_all_flg & (ulong)(1L << randomYakuId)) > 0)
							{
								randomYakuList.Add(randomYakuId);
							}
						}
						for (uint row = 0u; row < randomYakuList.Count; row++)
						{
							// Each on marker jumps at random to one of the two column positions
							// used in state 0.
							m_spriteMap[1100 + row * 10].SetDisplayOffsetX((Util.GetRandF() < 0.5f) ? 510f : 566f);
						}
					}
				}
			}
		}
		return 1;
	}

	public override int MyFinalize()
	{
		m_scriptParser.waitNext = false;
		m_scriptParser.m_rs.UnloadTexture("infoR");
		base.gameObject.SetActive(value: false);
		base.MyFinalize();
		Object.Destroy(base.gameObject);
		return 1;
	}
}
