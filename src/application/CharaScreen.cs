/*
 * Lays out all 14 character body sprites on one screen and keeps their material tint in step with
 * the screen's color coefficient. SetColorCoeff pushes that tint to each sprite and to its
 * material's _Color.
 */
using UnityEngine;
using UnityEngine.UI;
using sce.SampleUtil.Input;
using UnityEngine.EventSystems;
using UnityEngine.TextCore;
using systemService.trophy;
using coreSystem;
using resource;
using setting;
using gnosia;

namespace application {
	public class CharaScreen : Screen {
		public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager) {
			Initialize(resourceManager, scriptParser);

			gameObject.SetActive(true); //アクティブ化
			// Indices 1 to 14 give tags p01 to p14 and sprite keys 100 to 1400; x runs from -150
			// for index 1 to 500 for index 14 in 50-unit steps.
			for (uint charaIndex = 1; charaIndex < 15; charaIndex++) {
				string charaTag = "p" + ((int)charaIndex).ToString("D2");
				SetPackedTexture(0, transform, charaTag, "body", 100 * (uint)charaIndex, 10, new Vector2(-200 + 50f * (int)charaIndex, 0f), null, null, true);
				m_spriteMap[100 * charaIndex].SetSize(0.7f);
				m_spriteMap[100 * charaIndex].GetComponent<Image>().material = m_resourceManager.uiCharaDefaultMat;
				// Places each sprite's bottom at the display's bottom edge: a 540-high display, a
				// 600-high sprite, size 0.7 and ratio 0.75 give 540 − 315 = 225.
				m_spriteMap[100 * charaIndex].SetDisplayOffsetY(m_resourceManager.m_displaySize.height - m_spriteMap[100 * charaIndex].GetSizeInDisplay().y * m_spriteMap[100 * charaIndex].GetSize() * GraphicsContext.m_textureRatio);
				m_spriteMap[100 * charaIndex].GetComponent<Image>().material.SetColor("_Color", GetColorCoeff());
			}
			// Resets the clip rectangle to the whole display.
			gameLogManager.m_saveDataManager.m_gameData.tClipPos = new Vector4(0, 0, m_resourceManager.m_displaySize.width, m_resourceManager.m_displaySize.height);
			return 1;
		}

		public override int MyFinalize() {
			gameObject.SetActive(false);
			base.MyFinalize();
			GameObject.Destroy(gameObject);
			return 1;
		}

		public override void SetColorCoeff(Vector4 color) {
			base.SetColorCoeff(color);
			for (uint charaIndex = 1; charaIndex < 15; charaIndex++) {
				m_spriteMap[100 * charaIndex].SetColorCoeff(GetColorCoeff());
				m_spriteMap[100 * charaIndex].GetComponent<Image>().material.SetColor("_Color", GetColorCoeff());
			}
		}
	}
}
