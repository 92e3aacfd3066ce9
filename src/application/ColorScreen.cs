/*
 * Full-screen color layer. Initialize builds a 1280×720 child Image that uses the color-screen
 * material. The fade overrides point fadeMaterial at that material and set its shader type, effect
 * value and rule texture for the chosen effect. Render only calls GetState and leaves drawing to
 * the Image.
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
	public class ColorScreen : Screen {
		public Image color;

		public override int Initialize(ResourceManager resourceManager, ScriptParser scriptParser, bool screenActive = true) {
			base.Initialize(resourceManager, scriptParser);

			gameObject.SetActive(true);
			GameObject c = new("color");
			// The child stays inactive while its Image and material are configured, and is
			// activated only at the end.
			c.SetActive(false);
			c.transform.SetParent(transform);
			color = c.AddComponent<Image>();
			color.material = m_resourceManager.colorScreenMat;
			// Type 0 with no sub-texture is the plain state that the fade effects below replace.
			color.material.SetInt("_Type", 0);
			color.material.SetFloat("_EffectVal", 0.0f);
			color.material.SetTexture("_SubTex", null);
			color.rectTransform.anchoredPosition3D = Vector2.zero;
			color.rectTransform.sizeDelta = new Vector2(1280f, 720f);
			c.SetActive(true);

			return 1;
		}

		public override int Render(GraphicsContext graphicsContext) {
			GetState();
			return 1;
		}


		public override int MyFinalize() {
			base.MyFinalize();
			gameObject.SetActive(false);
			Object.Destroy(color.gameObject);
			Object.Destroy(gameObject);
			return 1;
		}

		public override void SetFadeIn(float fadeTime = 0f, int fadeType = 0) {
			base.SetFadeIn(fadeTime, fadeType);
			// fadeType 0 leaves the material as base.SetFadeIn set it. Effect 1 picks a rule
			// texture from the last two digits of m_fadeType, so 105 uses ruleTexture[5]; effects
			// 2 and 3 use fixed rule textures, and 4 uses none.
			if (fadeType != 0) {
				fadeMaterial = color.material;
				int effectType = GetEffectType(fadeType);
				switch (effectType) {
					case 1:
						fadeMaterial.SetFloat("_EffectVal", GetAlphaCoeff());
						fadeMaterial.SetInt("_Type", 1);
						int type = m_fadeType % 100;
						fadeMaterial.SetTexture("_SubTex", m_resourceManager.ruleTexture[type]);
						break;
					case 2:
						fadeMaterial.SetInt("_Type", 2);
						fadeMaterial.SetFloat("_EffectVal", GetAlphaCoeff());
						fadeMaterial.SetTexture("_SubTex", m_resourceManager.ruleTexture[2]);
						break;
					case 3:
						fadeMaterial.SetInt("_Type", 3);
						fadeMaterial.SetFloat("_EffectVal", GetAlphaCoeff());
						fadeMaterial.SetTexture("_SubTex", m_resourceManager.ruleTexture[3]);
						break;
					case 4:
						fadeMaterial.SetInt("_Type", 4);
						fadeMaterial.SetFloat("_EffectVal", GetAlphaCoeff());
						fadeMaterial.SetTexture("_SubTex", null);
						break;
					default:
						break;
				}
			}
		}

		public override void SetFade(float fadeTime, float fadeNew, int fadeType = 0, float fadeOld = -1, int screenId = -1, bool effectFade = false) {
			base.SetFade(fadeTime, fadeNew, fadeType, fadeOld, screenId, effectFade);
			fadeMaterial = color.material;
		}
	}
}
