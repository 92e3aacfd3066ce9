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

internal class InfoScreen : Screen
{
	private GameData mydata;

	private int state;

	private SimpleThread loaderThread;

	private ResourceLoader resourceLoader;

	/// <summary>
	/// The list is cleared in InitializeGlm, so a second initialisation does not append to an
	/// earlier list.
	/// </summary>
	private List<int> idList = new List<int>();

	public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
	{
		Initialize(resourceManager, scriptParser);
		base.gameObject.SetActive(value: true);
		mydata = gameLogManager.m_saveDataManager.m_gameData;
		coverOther = true;
		idList.Clear();
		m_scriptParser.waitNext = true;
		state = 0;
		loaderThread = base.gameObject.AddComponent<SimpleThread>();
		resourceLoader = new ResourceLoader(m_scriptParser);
		resourceLoader.Initialize(ResourceLoader.LoadState.ls_Texture, "info");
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
				if (!loaderThread.IsCompleted())
				{
					return 1;
				}
				state = 1;
				SetPackedTexture(0, base.transform, "info", "L_title", 0u, 100u, new Vector2(93f, 58f));
				m_spriteMap[0u].SetVisible(visible: true);
				SetPackedTexture(0, base.transform, "info", "L_line", 1u, 100u, new Vector2(0f, 77f));
				m_spriteMap[1u].SetVisible(visible: true);
				SetPackedTexture(0, base.transform, "info", "L_line", 2u, 100u, new Vector2(277f, 77f));
				m_spriteMap[2u].SetSizeInDisplayX(908f);
				m_spriteMap[2u].SetVisible(visible: true);
				SetPackedTexture(0, base.transform, "info", "L_line", 3u, 100u, new Vector2(0f, 467f));
				m_spriteMap[3u].SetSizeInDisplayX(1280f);
				m_spriteMap[3u].SetVisible(visible: true);
				idList.Add(0);
				// The loop starts at 1 because id 0 was already added unconditionally; id i
				// qualifies when bit i of peopleFlg[0] is set.
				for (int i = 1; i < mydata.baseData.totalNum; i++)
				{
					if ((mydata.peopleFlg[0] & (1 << i)) > 0)
					{
						idList.Add(i);
					}
				}
				// Days run from baseData.day down to 0, so later days come first; an entry of
				// byte.MaxValue is matched on the day-0 pass and so ends up last. For example,
				// with day 3, an id with entry 2 comes before an id with entry 255.
				for (int shokeiDay = mydata.baseData.day; shokeiDay >= 0; shokeiDay--)
				{
					for (int j = 1; j < mydata.baseData.totalNum; j++)
					{
						if ((mydata.peopleFlg[3] & (1 << j)) > 0 && (mydata.baseData.shokeiList[j] == shokeiDay || (shokeiDay == 0 && mydata.baseData.shokeiList[j] == byte.MaxValue)))
						{
							idList.Add(j);
						}
					}
				}
				// Same ordering as above, using peopleFlg[2] and deadList.
				for (int deadDay = mydata.baseData.day; deadDay >= 0; deadDay--)
				{
					for (int k = 1; k < mydata.baseData.totalNum; k++)
					{
						if ((mydata.peopleFlg[2] & (1 << k)) > 0 && (mydata.baseData.deadList[k] == deadDay || (deadDay == 0 && mydata.baseData.deadList[k] == byte.MaxValue)))
						{
							idList.Add(k);
						}
					}
				}
				for (int l = 1; l < mydata.baseData.totalNum; l++)
				{
					if ((mydata.peopleFlg[4] & (1 << l)) > 0)
					{
						idList.Add(l);
					}
				}
				int offsetY = 50;
				List<string> nameTexts = new List<string>();
				// One string per column, each collecting up to three names separated by newlines.
				for (int m = 0; m < 5; m++)
				{
					nameTexts.Add("");
				}
				for (int n = 0; n < 5; n++)
				{
					TextArea textArea = Object.Instantiate(m_resourceManager.textAreaPrefab, base.transform);
					textArea.name = "nameTextArea";
					// Language 1 moves the name text 8 px left and 3 px up compared with the other
					// languages.
					if (Setting.language == 1)
					{
						SetTextArea(textArea, "name" + n, 10, 3, 118, new Vector2(182 + 144 * n, 167 - offsetY), 0, 11000 + n * 10, m_resourceManager.m_defaultFont, TextAlign.k_text_Center, new Vector4(1f, 1f, 1f, 1f));
					}
					else
					{
						SetTextArea(textArea, "name" + n, 10, 3, 118, new Vector2(190 + 144 * n, 170 - offsetY), 0, 11000 + n * 10, m_resourceManager.m_defaultFont, TextAlign.k_text_Center, new Vector4(1f, 1f, 1f, 1f));
					}
					m_textAreaMap["name" + n].SetSize(0.55f);
					nameTexts[n] = "";
					for (int row = 0; row < 3; row++)
					{
						// The slot is row*5 + n, and slots at or above totalNum are skipped; for
						// example, with totalNum 12, columns 0 and 1 get three rows and columns 2
						// to 4 get two.
						if (row * 5 + n >= mydata.baseData.totalNum)
						{
							continue;
						}
						uint slot = (uint)(row * 5 + n);
						int charaIndex = idList[row * 5 + n];
						// While bit 0x4000000 of sce_flg is set, every slot from 2 up shows
						// character index 1.
						if ((mydata.baseData.sce_flg & 0x4000000) > 0 && slot >= 2)
						{
							charaIndex = 1;
						}
						if (row > 0)
						{
							nameTexts[n] += "\n";
						}
						nameTexts[n] += Data.Chara[(int)mydata.chara[charaIndex].id].name;
						// The portrait is charaTelling_<id>; index 0 also appends _<takashiColor>.
						string path = "charaTelling_" + (int)mydata.chara[charaIndex].id;
						if (charaIndex == 0)
						{
							path = path + "_" + (int)mydata.baseData.takashiColor;
						}
						// Each slot's sprites use separate key ranges: 1000 for the portrait, 3000
						// for the overlay, 3500 for the icon and 4000 for the icon_p_ image, each
						// plus the slot, which stays within 0..14.
						SetPackedTexture(0, base.transform, "interface", path, 1000 + slot, 10u, new Vector2(142 + n * 144, 191 + row * 118 - offsetY));
						m_spriteMap[1000 + slot].SetVisible(visible: true);
						// Only the first matching branch applies, checked in the order
						// peopleFlg[3], [2], [4]: a blue overlay tinted with red and green at 0.4,
						// a red overlay, or a greyed portrait. With the sce_flg bit set, slots
						// from 2 up can instead match at random against 0.25, 0.35 and 0.1, each
						// draw taken only if the earlier ones failed.
						if ((mydata.peopleFlg[3] & (1 << charaIndex)) > 0 || ((mydata.baseData.sce_flg & 0x4000000) > 0 && slot >= 2 && Util.GetRandF() < 0.25f))
						{
							SetPackedTexture(0, base.transform, "info", "charaTelling_blue", 3000 + slot, 10u, new Vector2(142 + n * 144, 191 + row * 118 - offsetY));
							m_spriteMap[3000 + slot].SetVisible(visible: true);
							m_spriteMap[3000 + slot].SetColorCoeffR(0.4f);
							m_spriteMap[3000 + slot].SetColorCoeffG(0.4f);
						}
						else if ((mydata.peopleFlg[2] & (1 << charaIndex)) > 0 || ((mydata.baseData.sce_flg & 0x4000000) > 0 && slot >= 2 && Util.GetRandF() < 0.35f))
						{
							SetPackedTexture(0, base.transform, "info", "charaTelling_red", 3000 + slot, 10u, new Vector2(142 + n * 144, 191 + row * 118 - offsetY));
							m_spriteMap[3000 + slot].SetVisible(visible: true);
						}
						else if ((mydata.peopleFlg[4] & (1 << charaIndex)) > 0 || ((mydata.baseData.sce_flg & 0x4000000) > 0 && slot >= 2 && Util.GetRandF() < 0.1f))
						{
							m_spriteMap[1000 + slot].SetColorCoeff(new Vector4(0.4f, 0.4f, 0.4f, 1f));
						}
						// icon_p_ is drawn at 0.7 scale for any p_yaku other than y_Murabito, and
						// this happens before the knowledge check below can skip the rest of the
						// slot.
						if (mydata.chara[charaIndex].p_yaku != Setting.Yakuwari.y_Murabito)
						{
							SetPackedTexture(0, base.transform, "interface", "icon_p_" + (int)mydata.chara[charaIndex].p_yaku, 4000 + slot, 10u, new Vector2(225 + n * 144, 173 + row * 118 - offsetY));
							m_spriteMap[4000 + slot].SetSize(0.7f);
							m_spriteMap[4000 + slot].SetVisible(visible: true);
						}
						// An entry of y_Murabito or y_Unknown in the player's knowledge means no
						// known role, so no icon is drawn.
						if (mydata.chara[0].knowledge[charaIndex] == Setting.Yakuwari.y_Murabito || mydata.chara[0].knowledge[charaIndex] == Setting.Yakuwari.y_Unknown)
						{
							continue;
						}
						// For index 0 the icon comes from chara[0].i_yaku, or is the fixed icon_5
						// when bit 0x80 of sce_flg is set; no icon is drawn when its p_yaku is
						// y_Lover.
						if (charaIndex == 0)
						{
							if (mydata.chara[charaIndex].p_yaku != Setting.Yakuwari.y_Lover)
							{
								if ((mydata.baseData.sce_flg & 0x80) > 0)
								{
									SetPackedTexture(0, base.transform, "info", "icon_5", 3500 + slot, 10u, new Vector2(130 + n * 144, 173 + row * 118));
									m_spriteMap[3500 + slot].SetVisible(visible: true);
								}
								else
								{
									SetPackedTexture(0, base.transform, "info", "icon_" + (int)mydata.chara[0].i_yaku, 3500 + slot, 10u, new Vector2(130 + n * 144, 173 + row * 118));
									m_spriteMap[3500 + slot].SetVisible(visible: true);
								}
							}
						}
						else if (mydata.chara[0].knowledge[charaIndex] != mydata.chara[charaIndex].p_yaku || mydata.chara[charaIndex].p_yaku != Setting.Yakuwari.y_Lover)
						{
							SetPackedTexture(0, base.transform, "info", "icon_" + (int)mydata.chara[0].knowledge[charaIndex], 3500 + slot, 10u, new Vector2(130 + n * 144, 173 + row * 118));
							m_spriteMap[3500 + slot].SetVisible(visible: true);
						}
					}
					// The column's text is set only after all three rows have been processed, so
					// it holds every name in that column.
					SetText("name" + n, nameTexts[n]);
				}
			}
			else if (state == 1 && controllerContext.IsButtonUp(ControllerContext.kButtonL))
			{
				// Moving to state 2 makes this branch unreachable again, so the removal script is
				// queued only once.
				state = 2;
				m_scriptParser.scriptWarikomi = new ScriptParser.Script(delegate
				{
					m_scriptParser.RemoveScreen(45000u);
					m_scriptParser.RemoveScreen(45001u);
					return true;
				}, (float e) => true, b: false);
			}
		}
		return 1;
	}

	public override int MyFinalize()
	{
		base.gameObject.SetActive(value: false);
		base.MyFinalize();
		m_scriptParser.m_rs.UnloadTexture("info");
		m_scriptParser.waitNext = false;
		Object.Destroy(base.gameObject);
		return 1;
	}
}
