using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using sce.SampleUtil.Input;
using systemService.trophy;
using coreSystem;
using resource;
using config;
using baseEffect.graphics;

namespace application {
	/// <summary>
	/// Base of every screen kept by layer in the script's screen list. Holds the screen's sprites
	/// and text areas, and its fade: the fade value moves from its old to its new value over the
	/// fade time, one frame step each time GetState runs, and a screen told to finish fades to 0
	/// and is then finished. A plain fade (effect type 0) shows as the screen's alpha; a rule
	/// effect fade only moves the value that the effect material reads.
	/// </summary>
	public class Screen : MonoBehaviour {
		public Dictionary<uint, Sprite2dEffectArg> m_spriteMap = new Dictionary<uint, Sprite2dEffectArg>();
		public Dictionary<string, TextArea> m_textAreaMap = new Dictionary<string, TextArea>();

		public ScriptParser m_scriptParser;
		public ResourceManager m_resourceManager;

		// Screens below the highest covering screen are updated as covered.
		public bool coverOther;

		// Material that receives the fade value as _EffectVal (set by screens with a rule effect).
		public Material fadeMaterial;
		public int m_fadeType;
		public bool m_isFading;

		// Action names of the button labels (UIButtonSetting), as the input keys name them.
		public readonly string DataIcon = "Data";
		public readonly string CancelIcon = "Cancel";
		public readonly string SubmitIcon = "Submit";
		public readonly string SettingViewIcon = "SettingView";

		private CanvasGroup m_canvasGroup;
		private Vector4 m_colorCoeff = new Vector4(1f, 1f, 1f, 1f);

		private float m_alphaCoeff = 1f;
		private float m_fadeOld;
		private float m_fadeNew;
		private float m_fadeTime;
		private float m_fadeSec;

		// Finish requested while another fade runs; the closing fade starts when that one ends.
		private bool m_finishWait;
		private float m_finishTime;
		private int m_finishType;
		private bool m_finishing;
		private bool m_finished;

		// Running time handed to MyUpdate, and the value the fade has been advanced to. The
		// running time wraps at 60 s.
		private float m_updateSec = -1f;
		private float m_stateSec = -1f;

		public virtual int Initialize(ResourceManager resourceManager, ScriptParser scriptParser, bool screenActive = true) {
			m_resourceManager = resourceManager;
			m_scriptParser = scriptParser;
			m_canvasGroup = GetComponent<CanvasGroup>();
			if (m_canvasGroup == null) {
				m_canvasGroup = gameObject.AddComponent<CanvasGroup>();
			}
			// An inactive screen is left as it is until it shows itself.
			if (screenActive) {
				gameObject.SetActive(true);
			}
			return 1;
		}

		public virtual int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager) {
			return Initialize(resourceManager, scriptParser);
		}

		public virtual int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered = false) {
			m_updateSec = ellapseSec;
			if (m_stateSec < 0f) {
				m_stateSec = ellapseSec;
			}
			foreach (TextArea textArea in m_textAreaMap.Values) {
				textArea.MyUpdate(ellapseSec);
			}
			return 1;
		}

		public virtual int MyFinalize() {
			foreach (Sprite2dEffectArg sprite in m_spriteMap.Values) {
				sprite.MyFinalize();
			}
			m_spriteMap.Clear();
			// The text areas clear themselves when they are destroyed with the screen.
			m_textAreaMap.Clear();
			return 1;
		}

		public virtual int Render(GraphicsContext graphicsContext) {
			GetState();
			return 1;
		}

		public virtual int ChangeActionButton() {
			return 1;
		}

		//----fade----
		public virtual void SetFadeIn(float fadeTime = 0f, int fadeType = 0) {
			StartFade(fadeTime, 1f, fadeType, 0f);
		}

		public virtual void SetFade(float fadeTime, float fadeNew = 0f, int fadeType = 0, float fadeOld = -1, int screenId = -1, bool effectFade = false) {
			StartFade(fadeTime, fadeNew, fadeType, fadeOld);
		}

		/// <summary>
		/// The screen fades to 0 and is then finished. Unless direct, a fade still running ends
		/// first.
		/// </summary>
		public virtual void NotifyFinish(float fadeTime = 0f, int fadeType = 0, bool direct = false) {
			m_finishTime = fadeTime;
			m_finishType = fadeType;
			m_finishWait = true;
			if (direct || !m_isFading) {
				StartFinish();
			}
		}

		public bool IsFinished() {
			return m_finished;
		}

		/// <summary>
		/// Advances the fade by the time since the last call (once per update) and returns the
		/// state: 0 shown, 1 fading, 2 closing, 3 finished.
		/// </summary>
		public int GetState() {
			if (m_stateSec >= 0f) {
				float deltaSec = m_updateSec - m_stateSec;
				if (deltaSec < 0f) {
					deltaSec += 60f;
				}
				m_stateSec = m_updateSec;
				if (m_isFading) {
					m_fadeSec += deltaSec;
					if (m_fadeSec >= m_fadeTime) {
						m_isFading = false;
						SetAlphaCoeff(m_fadeNew);
					}
					else {
						SetAlphaCoeff(m_fadeOld + (m_fadeNew - m_fadeOld) * m_fadeSec / m_fadeTime);
					}
				}
				if (!m_isFading) {
					if (m_finishWait) {
						StartFinish();
					}
					else if (m_finishing) {
						m_finished = true;
					}
				}
			}
			return m_finished ? 3 : m_finishing ? 2 : m_isFading ? 1 : 0;
		}

		/// <summary>
		/// Rule effect of a fade type: 1xx and 2xx give 1 and 2 (the last two digits pick the rule
		/// texture), types 1 to 4 give themselves, anything else 0 (plain fade).
		/// </summary>
		public int GetEffectType(int fadeType) {
			int effectType = (fadeType >= 100) ? fadeType / 100 : fadeType;
			return (effectType >= 1 && effectType <= 4) ? effectType : 0;
		}

		public void SetAlphaCoeff(float alpha) {
			m_alphaCoeff = alpha;
			if (fadeMaterial != null) {
				fadeMaterial.SetFloat("_EffectVal", m_alphaCoeff);
			}
			if (GetEffectType(m_fadeType) == 0) {
				m_canvasGroup.alpha = m_alphaCoeff;
			}
		}

		public float GetAlphaCoeff() {
			return m_alphaCoeff;
		}

		public virtual void SetColorCoeff(Vector4 color) {
			m_colorCoeff = color;
			foreach (Sprite2dEffectArg sprite in m_spriteMap.Values) {
				sprite.SetColorCoeff(m_colorCoeff);
			}
		}

		public Vector4 GetColorCoeff() {
			return m_colorCoeff;
		}

		private void StartFade(float fadeTime, float fadeNew, int fadeType, float fadeOld) {
			m_fadeType = fadeType;
			// A negative old value starts from the current one.
			m_fadeOld = (fadeOld < 0f) ? m_alphaCoeff : fadeOld;
			m_fadeNew = fadeNew;
			m_fadeTime = fadeTime;
			m_fadeSec = 0f;
			m_isFading = fadeTime > 0f;
			SetAlphaCoeff(m_isFading ? m_fadeOld : m_fadeNew);
		}

		private void StartFinish() {
			m_finishWait = false;
			m_finishing = true;
			StartFade(m_finishTime, 0f, m_finishType, -1f);
			m_finished = !m_isFading;
		}

		//----sprite----
		/// <summary>
		/// Adds a sprite cut from a packed sheet as m_spriteMap[key], hidden. The sheet's texture
		/// has the sheet's name. withChild also adds the entry's child parts as child sprites.
		/// </summary>
		public void SetPackedTexture(int textureType, Transform parent, string packName, string spriteName, uint key = 0, uint depth = 100, Vector2? pos = null, Vector2? size = null, Material material = null, bool withChild = false) {
			m_spriteMap[key] = CreatePackedSprite(textureType, parent, packName, spriteName, pos ?? Vector2.zero, size, material, withChild);
		}

		/// <summary>
		/// Adds a packed event picture, hidden: the picture as m_spriteMap[0] and its parts, which
		/// are shown in turn, as m_spriteMap[10], [20], … in the sheet's order.
		/// </summary>
		public void SetPackedTexture(int textureType, Transform parent, string packName, string spriteName) {
			SetPackedTexture(textureType, parent, packName, spriteName, 0U);
			uint key = 0;
			foreach (string part in m_resourceManager.m_config.m_packedMap[packName][spriteName].m_child.Keys) {
				key += 10;
				SetPackedTexture(textureType, parent, packName, part, key);
			}
		}

		/// <summary>
		/// Adds a whole texture as the hidden sprite m_spriteMap[key].
		/// </summary>
		public void SetTexture(int textureType, Transform parent, uint key, string textureName, Vector2? pos = null, Material material = null) {
			Sprite2dEffectArg sprite = CreateSprite(textureName, parent);
			sprite.SetFromLeftUpper(textureType, pos ?? Vector2.zero, m_resourceManager.GetTexture(textureName), material);
			sprite.SetVisible(false);
			m_spriteMap[key] = sprite;
		}

		public void RemoveTexture(uint key) {
			m_spriteMap[key].MyFinalize();
			m_spriteMap.Remove(key);
		}

		/// <summary>
		/// Adds the hidden cursor of an action button on the button's sprite.
		/// </summary>
		public void SetActionButtonCursor(uint key, Transform parent, float x, float y) {
			SetPackedTexture(0, parent, "action_cursor", "action_cursor", key, 100, new Vector2(x, y));
			// The cursor lets pointer events through to the button under it.
			m_spriteMap[key].SetRaycastTarget(false);
		}

		public void SetActionButtonVisible(uint key, bool visible) {
			m_spriteMap[key].SetVisible(visible);
		}

		private Sprite2dEffectArg CreateSprite(string name, Transform parent) {
			GameObject obj = new GameObject(name);
			Image image = obj.AddComponent<Image>();
			image.rectTransform.SetParent(parent);
			return obj.AddComponent<Sprite2dEffectArg>();
		}

		private Sprite2dEffectArg CreatePackedSprite(int textureType, Transform parent, string packName, string spriteName, Vector2 pos, Vector2? size, Material material, bool withChild) {
			PackedTexture packed = m_resourceManager.m_config.m_packedMap[packName][spriteName];
			Sprite2dEffectArg sprite = CreateSprite(spriteName, parent);
			sprite.SetFromLeftUpper(textureType, pos.x, pos.y, packed.m_textureOffset.x, packed.m_textureOffset.y, packed.m_sizeInTexture.x, packed.m_sizeInTexture.y, m_resourceManager.GetTexture(packName), Sprite2dEffectArg.SpriteType.k_SpriteTypePacked, material);
			if (size.HasValue) {
				sprite.SetSizeInDisplay(size.Value);
			}
			sprite.m_faceCenter = packed.m_faceCenter;
			if (withChild) {
				// Child parts sit at their offsets from the parent's upper left.
				foreach (KeyValuePair<string, Vector2> child in packed.m_child) {
					Sprite2dEffectArg childSprite = CreatePackedSprite(textureType, sprite.transform, packName, child.Key, child.Value, null, material, false);
					childSprite.parent = sprite;
					sprite.children.Add(childSprite);
				}
			}
			sprite.SetVisible(false);
			return sprite;
		}

		//----text----
		/// <summary>
		/// Registers a text area as m_textAreaMap[key]; the lines start at pos and are height apart.
		/// </summary>
		public void SetTextArea(TextArea textArea, string key, int length, int line, float height, Vector2 pos, int showtime, int depth, TMP_FontAsset font, TextAlign textAlign, Vector4? color = null) {
			textArea.SetParam(length, line, height, pos, showtime, depth, font, textAlign, color ?? new Vector4(1f, 1f, 1f, 1f));
			for (int i = 0; i < line; i++) {
				// Same display-to-canvas scale and y flip as the sprites.
				textArea.SetFromLeftUpper(i, pos.x / 3 * 4, (pos.y + height * i) / 3 * 4 * -1);
			}
			m_textAreaMap[key] = textArea;
		}

		public void SetText(string key, string text, bool skipping = false, bool shouldLog = true) {
			m_textAreaMap[key].SetText(ref text, skipping, shouldLog);
		}
	}
}
