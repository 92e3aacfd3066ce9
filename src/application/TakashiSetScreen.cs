/*
 * Runs the character-entry screen where the player sets a name, a sex, a colour and six ability
 * values, then commits them to the save data and starts the game. InitializeGlm builds every
 * sprite, text area, invisible hit area and a TextMeshPro input field, and wires pointer events to
 * handlers. MyUpdate runs each frame: it hides the per-frame sprites, moves the cursor from
 * controller input, and opens sub-screens through the script parser's queue. Keyboard, pad and
 * mouse paths share the fields selectTgt, selectState, abilLeft and the pointer flags. Handlers
 * record intent in flags or selectTgt, and MyUpdate acts on it in its next pass.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace application
{
	/// <summary>
	/// A Screen whose sprites live in the inherited m_spriteMap, keyed by id, and whose text lives
	/// in m_textAreaMap, keyed by name. InitializeGlm must run before MyUpdate, because MyUpdate
	/// indexes those maps and the fields InitializeGlm sets.
	/// </summary>
	public class TakashiSetScreen : Screen
	{
		/// <summary>
		/// Initializes the base screen as always active, whatever screenActive is passed, and
		/// reports success with 1.
		/// </summary>
		public override int Initialize(resource.ResourceManager resourceManager, coreSystem.ScriptParser scriptParser, bool screenActive = true)
		{
			base.Initialize(resourceManager, scriptParser, true);
			return 1;
		}

		/// <summary>
		/// Builds the whole screen. It resets the cursor to the name slot, sets the point pool to
		/// 5, and takes the game data from the log manager's save-data manager. Sprites are created
		/// before the text areas and hit areas, because later steps read sprite sizes and parent
		/// objects to sprites.
		/// </summary>
		public override int InitializeGlm(resource.ResourceManager resourceManager, coreSystem.ScriptParser scriptParser, systemService.trophy.GameLogManager gameLogManager)
		{
			this.Initialize(resourceManager, scriptParser, true);
			base.gameObject.SetActive(true);
			// selectState 0 means the main menu takes input, and selectTgt 0 puts the cursor on
			// the name field.
			this.selectState = 0;
			this.selectTgt = 0;
			// Five spare ability points that the player must spend. The start prompt only appears
			// once this reaches 0.
			this.abilLeft = 5;
			this.m_savedataManager = gameLogManager.m_saveDataManager;
			this.mydata = this.m_savedataManager.m_gameData;
			this.m_font = this.m_resourceManager.m_defaultFont;
			// Sprite ids group the parts by role: 0 is the background, 1 the start prompt, 500–580
			// the cursors, 1010–1030 the info windows, 1200 a caret, 1500–1505 the gauges,
			// 1900/1901 the minus/plus buttons and 5000–5002 the action hints.
			base.SetPackedTexture(0, base.transform, "entry", "bg", 0u, 100u, new Vector2?(new Vector2(0f, 0f)), null, null, false);
			this.m_spriteMap[0u].SetVisible(true);
			base.SetPackedTexture(0, base.transform, "entry", "start", 1u, 100u, new Vector2?(new Vector2(747f, 421f)), null, null, false);
			base.SetPackedTexture(0, base.transform, "entry", "cursor_name", 500u, 100u, new Vector2?(new Vector2(53f, 86f)), null, null, false);
			this.m_spriteMap[500u].SetVisible(true);
			base.SetPackedTexture(0, base.transform, "entry", "cursor_sex", 501u, 100u, new Vector2?(new Vector2(316f, 86f)), null, null, false);
			base.SetPackedTexture(0, base.transform, "entry", "cursor_parameter", 510u, 100u, new Vector2?(new Vector2(53f, 194f)), null, null, false);
			base.SetPackedTexture(0, base.transform, "entry", "cursor_color", 570u, 100u, new Vector2?(new Vector2(52f, 387f)), null, null, false);
			base.SetPackedTexture(0, base.transform, "entry", "cursor_start", 580u, 100u, new Vector2?(new Vector2(724.25f, 420f)), null, null, false);
			base.SetPackedTexture(0, base.transform, "entry", "window_parameter", 1010u, 100u, new Vector2?(new Vector2(470f, 95f)), null, null, false);
			base.SetPackedTexture(0, base.transform, "entry", "entry_window_please", 1020u, 100u, new Vector2?(new Vector2(508f, 181f)), null, null, false);
			base.SetPackedTexture(0, base.transform, "entry", "entry_window_start", 1030u, 100u, new Vector2?(new Vector2(508f, 181f)), null, null, false);
			base.SetPackedTexture(0, base.transform, "entry", "caret", 1200u, 100u, new Vector2?(new Vector2(123f, 124f)), null, null, false);
			// The gauge x position is picked by setting.Setting.language used as an index. Only
			// languages 0, 1 and 2 have entries.
			float[] array = new float[] { 183f, 195f, 183f };
			// Language 2 uses slightly different row heights for the six gauges than the other
			// languages. The rows are about 28 units apart in both layouts.
			if (setting.Setting.language == 2)
			{
				base.SetPackedTexture(0, base.transform, "interface", "colorbar", 1500u, 100u, new Vector2?(new Vector2(array[(int)setting.Setting.language], 203f)), null, null, false);
				base.SetPackedTexture(0, base.transform, "interface", "colorbar", 1501u, 100u, new Vector2?(new Vector2(array[(int)setting.Setting.language], 230f)), null, null, false);
				base.SetPackedTexture(0, base.transform, "interface", "colorbar", 1502u, 100u, new Vector2?(new Vector2(array[(int)setting.Setting.language], 258f)), null, null, false);
				base.SetPackedTexture(0, base.transform, "interface", "colorbar", 1503u, 100u, new Vector2?(new Vector2(array[(int)setting.Setting.language], 286.5f)), null, null, false);
				base.SetPackedTexture(0, base.transform, "interface", "colorbar", 1504u, 100u, new Vector2?(new Vector2(array[(int)setting.Setting.language], 315f)), null, null, false);
				base.SetPackedTexture(0, base.transform, "interface", "colorbar", 1505u, 100u, new Vector2?(new Vector2(array[(int)setting.Setting.language], 343f)), null, null, false);
			}
			else
			{
				base.SetPackedTexture(0, base.transform, "interface", "colorbar", 1500u, 100u, new Vector2?(new Vector2(array[(int)setting.Setting.language], 204f)), null, null, false);
				base.SetPackedTexture(0, base.transform, "interface", "colorbar", 1501u, 100u, new Vector2?(new Vector2(array[(int)setting.Setting.language], 232f)), null, null, false);
				base.SetPackedTexture(0, base.transform, "interface", "colorbar", 1502u, 100u, new Vector2?(new Vector2(array[(int)setting.Setting.language], 260f)), null, null, false);
				base.SetPackedTexture(0, base.transform, "interface", "colorbar", 1503u, 100u, new Vector2?(new Vector2(array[(int)setting.Setting.language], 288f)), null, null, false);
				base.SetPackedTexture(0, base.transform, "interface", "colorbar", 1504u, 100u, new Vector2?(new Vector2(array[(int)setting.Setting.language], 316f)), null, null, false);
				base.SetPackedTexture(0, base.transform, "interface", "colorbar", 1505u, 100u, new Vector2?(new Vector2(array[(int)setting.Setting.language], 344f)), null, null, false);
			}
			base.SetPackedTexture(0, base.transform, "interface", "button_minus", 1900u, 100u, new Vector2?(new Vector2(382f, 202f)), null, null, false);
			base.SetPackedTexture(0, base.transform, "interface", "button_plus", 1901u, 100u, new Vector2?(new Vector2(434f, 202f)), null, null, false);
			base.SetPackedTexture(0, base.transform, "interface", "action_input", 5000u, 100u, new Vector2?(new Vector2(805f, 57f)), null, null, false);
			base.SetPackedTexture(0, base.transform, "interface", "action_change", 5001u, 100u, new Vector2?(new Vector2(805f, 57f)), null, null, false);
			base.SetPackedTexture(0, base.transform, "interface", "action_dicision", 5002u, 100u, new Vector2?(new Vector2(805f, 57f)), null, null, false);
			// Each text area is a fresh TextArea prefab instance under this screen, registered by
			// name ("namae", "sex", "abil", "abilleft", "colorname"). Later code looks them up by
			// that name.
			coreSystem.TextArea textArea = UnityEngine.Object.Instantiate<coreSystem.TextArea>(this.m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "nameTextArea";
			base.SetTextArea(textArea, "namae", 10, 1, 40, new Vector2(124f, 120f), 0, 10600, this.m_resourceManager.m_defaultFont, coreSystem.TextAlign.k_text_Left, new Vector4?(new Vector4(0.35f, 0.35f, 0.35f, 1f)));
			textArea = UnityEngine.Object.Instantiate<coreSystem.TextArea>(this.m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "sexTextArea";
			// The width passed for the sex label is indexed by language: 10 for language 1 and 2
			// otherwise.
			int[] array2 = new int[] { 2, 10, 2 };
			base.SetTextArea(textArea, "sex", array2[(int)setting.Setting.language], 1, 40, new Vector2(404f, 120f), 0, 10100, this.m_resourceManager.m_defaultFont, coreSystem.TextAlign.k_text_Center, new Vector4?(new Vector4(0.35f, 0.35f, 0.35f, 1f)));
			textArea = UnityEngine.Object.Instantiate<coreSystem.TextArea>(this.m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "abilTextArea";
			// Only the vertical position of the six-line ability text depends on the language: 196
			// for language 1 and 199 otherwise.
			if (setting.Setting.language == 0)
			{
				base.SetTextArea(textArea, "abil", 3, 6, 28, new Vector2(420f, 199f), 0, 10200, this.m_resourceManager.m_defaultFont, coreSystem.TextAlign.k_text_Center, new Vector4?(new Vector4(0.35f, 0.35f, 0.35f, 1f)));
			}
			else if (setting.Setting.language == 1)
			{
				base.SetTextArea(textArea, "abil", 3, 6, 28, new Vector2(420f, 196f), 0, 10200, this.m_resourceManager.m_defaultFont, coreSystem.TextAlign.k_text_Center, new Vector4?(new Vector4(0.35f, 0.35f, 0.35f, 1f)));
			}
			else
			{
				base.SetTextArea(textArea, "abil", 3, 6, 28, new Vector2(420f, 199f), 0, 10200, this.m_resourceManager.m_defaultFont, coreSystem.TextAlign.k_text_Center, new Vector4?(new Vector4(0.35f, 0.35f, 0.35f, 1f)));
			}
			textArea = UnityEngine.Object.Instantiate<coreSystem.TextArea>(this.m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "abilleftTextArea";
			base.SetTextArea(textArea, "abilleft", 3, 1, 40, new Vector2(420f, 388f), 0, 10300, this.m_resourceManager.m_defaultFont, coreSystem.TextAlign.k_text_Center, new Vector4?(new Vector4(0.35f, 0.35f, 0.35f, 1f)));
			textArea = UnityEngine.Object.Instantiate<coreSystem.TextArea>(this.m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "colornameTextArea";
			base.SetTextArea(textArea, "colorname", 20, 1, 40, new Vector2(156f, 476f), 0, 10400, this.m_resourceManager.m_defaultFont, coreSystem.TextAlign.k_text_Center, new Vector4?(new Vector4(0.35f, 0.35f, 0.35f, 1f)));
			this.m_textAreaMap["namae"].SetSize(0.7f);
			this.m_textAreaMap["sex"].SetSize(0.7f);
			this.m_textAreaMap["abil"].SetSize(0.6f);
			this.m_textAreaMap["abilleft"].SetSize(0.6f);
			this.m_textAreaMap["colorname"].SetSize(0.6f);
			// Fills the labels from the stored sex and colour bytes, which index SexName and
			// ColorName. A stored value outside those arrays would throw here.
			this.SetText("sex", setting.Setting.SexName[(int)this.mydata.baseData.takashiSex], false, true);
			this.SetText("abilleft", this.abilLeft.ToString(), false, true);
			this.SetText("colorname", setting.Setting.ColorName[(int)this.mydata.baseData.takashiColor], false, true);
			// A second name text area at the same position as "namae", drawn in the same teal as
			// the input field text.
			textArea = UnityEngine.Object.Instantiate<coreSystem.TextArea>(this.m_resourceManager.textAreaPrefab, base.transform);
			textArea.name = "namaeNTextArea";
			base.SetTextArea(textArea, "namaeN", 10, 1, 40, new Vector2(124f, 120f), 0, 10500, this.m_resourceManager.m_defaultFont, coreSystem.TextAlign.k_text_Left, new Vector4?(new Vector4(0.2f, 0.7f, 0.7f, 1f)));
			this.m_textAreaMap["namaeN"].SetSize(0.7f);
			// Sets up one gauge per ability. The fill is the value divided by 50, so a value of 10
			// shows 0.2 of the bar. The bar is 303 units wide in the texture and drawn at 90%,
			// about 272.7 units. Raycasts are off so the gauge does not block the hit areas placed
			// over it.
			for (int i = 0; i < 6; i++)
			{
				float num = (float)this.mydata.baseData.takashiAbil[i] / 50f;
				float num2 = 303f;
				this.m_spriteMap[(uint)(1500 + i)].SetVisible(true);
				this.m_spriteMap[(uint)(1500 + i)].SetSizeInTextureX(num2);
				this.m_spriteMap[(uint)(1500 + i)].SetSizeInDisplayX(num2 * 0.9f);
				this.m_spriteMap[(uint)(1500 + i)].InitImageGauge();
				this.m_spriteMap[(uint)(1500 + i)].SetImageGauge(num);
				this.m_spriteMap[(uint)(1500 + i)].SetRaycastTarget(false);
			}
			// The ability text is the six values joined by newlines, one per line in the "abil"
			// text area. MyUpdate and DownColorTriangle rebuild it the same way after every
			// change.
			string text = string.Concat(new object[]
			{
				this.mydata.baseData.takashiAbil[0],
				"\n",
				this.mydata.baseData.takashiAbil[1],
				"\n",
				this.mydata.baseData.takashiAbil[2],
				"\n",
				this.mydata.baseData.takashiAbil[3],
				"\n",
				this.mydata.baseData.takashiAbil[4],
				"\n",
				this.mydata.baseData.takashiAbil[5]
			});
			base.SetText("abil", text, false, true);
			// For language 1, each of the six rendered ability lines is moved to a fixed position
			// instead of keeping the text area's own line layout. This needs textSpriteList to
			// already hold at least six entries after SetText.
			if (setting.Setting.language == 1)
			{
				this.m_textAreaMap["abil"].textSpriteList[0].rectTransform.anchoredPosition3D = new Vector3(560f, -266.2f, 0f);
				this.m_textAreaMap["abil"].textSpriteList[1].rectTransform.anchoredPosition3D = new Vector3(560f, -303.4f, 0f);
				this.m_textAreaMap["abil"].textSpriteList[2].rectTransform.anchoredPosition3D = new Vector3(560f, -340.7f, 0f);
				this.m_textAreaMap["abil"].textSpriteList[3].rectTransform.anchoredPosition3D = new Vector3(560f, -378.4f, 0f);
				this.m_textAreaMap["abil"].textSpriteList[4].rectTransform.anchoredPosition3D = new Vector3(560f, -415.7f, 0f);
				this.m_textAreaMap["abil"].textSpriteList[5].rectTransform.anchoredPosition3D = new Vector3(560f, -452.8f, 0f);
			}
			// The colour portrait is named "c" plus the colour index plus one, padded to two
			// digits. Colour 0 gives "c01" and colour 11 gives "c12". The sub-screen result
			// handled later uses the same numbering.
			string text2 = "c" + ((int)(this.mydata.baseData.takashiColor + 1)).ToString("D2");
			base.SetPackedTexture(0, base.transform, "entry", text2, 9500u, 100u, new Vector2?(new Vector2(127f, 417f)), null, null, false);
			this.m_spriteMap[9500u].SetSize(0.67f);
			this.m_spriteMap[9500u].SetRaycastTarget(false);
			this.m_spriteMap[9500u].SetCenterPosition(new Vector2(158f, 448f));
			this.m_spriteMap[9500u].SetVisible(true);
			// Cursor sprites ignore raycasts so pointer events reach the transparent hit areas
			// created below.
			this.m_spriteMap[500u].SetRaycastTarget(false);
			this.m_spriteMap[501u].SetRaycastTarget(false);
			this.m_spriteMap[510u].SetRaycastTarget(false);
			this.m_spriteMap[570u].SetRaycastTarget(false);
			this.m_spriteMap[580u].SetRaycastTarget(false);
			// Four invisible hit areas for the name, sex, colour and start slots. Each is sized
			// like its cursor sprite and tagged with the selectTgt value from array6 (0, 1, 70,
			// 2), which SetEventTrigger hands to SelectTarget.
			string[] array3 = new string[] { "btnNameEvent", "btnSexEvent", "btnColorEvent", "btnStartEvent" };
			Vector2[] array4 = new Vector2[]
			{
				new Vector2(53f, -86f),
				new Vector2(316f, -86f),
				new Vector2(52f, -387f),
				new Vector2(724.25f, -420f)
			};
			Vector2[] array5 = new Vector2[]
			{
				this.m_spriteMap[500u].GetRectTransform().sizeDelta,
				this.m_spriteMap[501u].GetRectTransform().sizeDelta,
				this.m_spriteMap[570u].GetRectTransform().sizeDelta,
				this.m_spriteMap[580u].GetRectTransform().sizeDelta
			};
			int[] array6 = new int[] { 0, 1, 70, 2 };
			for (int j = 0; j < 4; j++)
			{
				GameObject gameObject = new GameObject(array3[j]);
				Image image = gameObject.AddComponent<Image>();
				// A clear Image still receives UI raycasts, so the area responds to the pointer
				// without being drawn.
				image.color = Color.clear;
				RectTransform rectTransform = image.rectTransform;
				rectTransform.SetParent(base.transform);
				rectTransform.sizeDelta = array5[j];
				rectTransform.anchorMax = new Vector2(0f, 1f);
				rectTransform.anchorMin = new Vector2(0f, 1f);
				rectTransform.pivot = new Vector2(0f, 1f);
				// Positions are given in sprite coordinates with y negated, then scaled by 4/3.
				// For example, (53, −86) becomes about (70.7, −114.7).
				rectTransform.anchoredPosition3D = array4[j] / 3f * 4f;
				this.SetEventTrigger(ref gameObject, array6[j]);
			}
			// One hover area per ability row k. Its size is the parameter cursor's size less (41,
			// 9), and its y is 194 + 28k before the 4/3 scale, so row 2 sits at 250. It is
			// positioned under the screen first and then moved under gauge 1500+k.
			// Transform.SetParent keeps the world position by default, so the area stays where it
			// was placed.
			for (int k = 0; k < 6; k++)
			{
				GameObject gameObject2 = new GameObject("btnColorBarEvent" + k);
				Image image2 = gameObject2.AddComponent<Image>();
				image2.color = Color.clear;
				RectTransform rectTransform2 = image2.rectTransform;
				rectTransform2.SetParent(base.transform);
				rectTransform2.sizeDelta = this.m_spriteMap[510u].GetRectTransform().sizeDelta - new Vector2(41f, 9f);
				rectTransform2.anchorMax = new Vector2(0f, 1f);
				rectTransform2.anchorMin = new Vector2(0f, 1f);
				rectTransform2.pivot = new Vector2(0f, 1f);
				rectTransform2.anchoredPosition3D = new Vector2(83.25f, (194f + 28f * (float)k) * -1f) / 3f * 4f;
				gameObject2.transform.SetParent(this.m_spriteMap[(uint)(1500 + k)].gameObject.transform);
				this.SetEventTriggerColorBar(ref gameObject2, k);
			}
			// The minus (1900) and plus (1901) sprites get pointer-down handlers directly, with 0
			// meaning decrease and 1 meaning increase.
			for (int l = 0; l < 2; l++)
			{
				GameObject gameObject3 = this.m_spriteMap[(uint)(1900 + l)].gameObject;
				this.SetEventTriggerColorTriangle(ref gameObject3, l);
			}
			// Action hint sprites 5000–5002 receive click and hover handlers. Their index 0–2
			// chooses which highlight cursor (5050+index) PointerEnter shows.
			for (int m = 0; m < 3; m++)
			{
				GameObject gameObject4 = this.m_spriteMap[(uint)(5000 + m)].gameObject;
				this.SetEventTriggerActon(ref gameObject4, m);
			}
			this.m_spriteMap[5000u].gameObject.AddComponent<UIButtonSetting>().Initialize(this.SubmitIcon, -66f, -15f, 45f, 23f);
			this.m_spriteMap[5001u].gameObject.AddComponent<UIButtonSetting>().Initialize(this.SubmitIcon, -66f, -15f, 45f, 23f);
			this.m_spriteMap[5002u].gameObject.AddComponent<UIButtonSetting>().Initialize(this.SubmitIcon, -66f, -15f, 45f, 23f);
			base.SetActionButtonCursor(5050u, this.m_spriteMap[5000u].transform, -1.125f, -0.75f);
			base.SetActionButtonCursor(5051u, this.m_spriteMap[5001u].transform, -1.125f, -0.75f);
			base.SetActionButtonCursor(5052u, this.m_spriteMap[5002u].transform, -1.125f, -0.75f);
			// Builds the name input field by hand: a root RectTransform holding a TMP_InputField,
			// a "TextArea" viewport with a white Image and a RectMask2D that clips the text, and a
			// TextMeshProUGUI child. All three are anchored and pivoted at the top-left and are
			// 207.5 by 45.
			GameObject gameObject5 = new GameObject("InputFeild");
			RectTransform rectTransform3 = gameObject5.AddComponent<RectTransform>();
			rectTransform3.SetParent(base.transform);
			this.inputField = gameObject5.AddComponent<TMP_InputField>();
			rectTransform3.anchorMax = new Vector2(0f, 1f);
			rectTransform3.anchorMin = new Vector2(0f, 1f);
			rectTransform3.pivot = new Vector2(0f, 1f);
			rectTransform3.sizeDelta = new Vector2(207.5f, 45f);
			rectTransform3.anchoredPosition3D = new Vector2(167.5f, -151f);
			GameObject gameObject6 = new GameObject("TextArea");
			RectTransform rectTransform4 = gameObject6.AddComponent<RectTransform>();
			Image image3 = gameObject6.AddComponent<Image>();
			gameObject6.AddComponent<RectMask2D>();
			rectTransform4.SetParent(rectTransform3);
			rectTransform4.anchorMin = new Vector2(0f, 1f);
			rectTransform4.anchorMax = new Vector2(0f, 1f);
			rectTransform4.pivot = new Vector2(0f, 1f);
			rectTransform4.sizeDelta = new Vector2(207.5f, 45f);
			rectTransform4.anchoredPosition3D = Vector2.zero;
			// The viewport background does not take raycasts and is not masked by itself.
			image3.raycastTarget = false;
			image3.maskable = false;
			image3.color = Color.white;
			GameObject gameObject7 = new GameObject("text");
			global::TMPro.TextMeshProUGUI textMeshProUGUI = gameObject7.AddComponent<global::TMPro.TextMeshProUGUI>();
			RectTransform component = textMeshProUGUI.gameObject.GetComponent<RectTransform>();
			component.SetParent(rectTransform4);
			component.anchorMin = new Vector2(0f, 1f);
			component.anchorMax = new Vector2(0f, 1f);
			component.pivot = new Vector2(0f, 1f);
			component.sizeDelta = new Vector2(207.5f, 45f);
			component.anchoredPosition3D = Vector2.zero;
			textMeshProUGUI.font = this.m_resourceManager.m_defaultFont;
			textMeshProUGUI.fontSize = 32.899998f;
			textMeshProUGUI.color = new Color(0.2f, 0.7f, 0.7f, 1f);
			textMeshProUGUI.enableWordWrapping = true;
			textMeshProUGUI.overflowMode = TextOverflowModes.Overflow;
			textMeshProUGUI.alignment = TextAlignmentOptions.Left;
			// Transition and navigation are turned off, so the field shows no highlight state and
			// cannot be reached by UI navigation. The screen opens it explicitly from MyUpdate.
			this.inputField.transition = Selectable.Transition.None;
			Navigation navigation = this.inputField.navigation;
			navigation.mode = Navigation.Mode.None;
			this.inputField.navigation = navigation;
			this.inputField.textViewport = rectTransform4;
			this.inputField.textComponent = textMeshProUGUI;
			// Names are capped at 5 characters, or 8 when language is 1.
			this.inputField.characterLimit = ((setting.Setting.language != 1) ? 5 : 8);
			this.inputField.richText = false;
			// Input field events are forwarded to the private handlers below. End-edit is the one
			// that moves the name into the "namae" text area.
			this.inputField.onValueChanged.AddListener(delegate(string x)
			{
				this.InputFieldValueChanged(x);
			});
			this.inputField.onSelect.AddListener(delegate(string x)
			{
				this.InputFieldSelect();
			});
			this.inputField.onEndEdit.AddListener(delegate(string x)
			{
				this.InputFieldEndEdit(x);
			});
			this.inputField.onDeselect.AddListener(delegate(string x)
			{
				this.InputFieldDeselect(x);
			});
			// The field stays hidden until the player confirms the name slot in MyUpdate.
			this.inputField.gameObject.SetActive(false);
			this.isEnter = false;
			this.isStart = false;
			// Starts every pointer and input flag from a neutral state, so no click or hover from
			// before setup is acted on.
			this.inputFieldState = TakashiSetScreen.InputFieldState.inactive;
			this.isDownUpDownKey = false;
			this.isOnPoint = false;
			this.isEnterOnPointer = false;
			this.isMouseEnable = true;
			this.isScreenEnd = false;
			return 1;
		}

		/// <summary>
		/// Puts the text component back at the viewport origin after every keystroke, undoing any
		/// offset the input field applied while scrolling the text.
		/// </summary>
		private void InputFieldValueChanged(string _text)
		{
			this.inputField.textComponent.rectTransform.anchoredPosition3D = Vector2.zero;
		}

		/// <summary>
		/// Marks editing as active. While active, MyUpdate ignores cursor movement and confirm or
		/// start presses, and the mouse handlers return early.
		/// </summary>
		private void InputFieldSelect()
		{
			this.inputFieldState = TakashiSetScreen.InputFieldState.active;
		}

		/// <summary>
		/// When editing ends, the text is cleaned by ValidateString and written to "namae", and the
		/// state becomes editEnd. Slot 0 of the parser's select array is set to 0 so that MyUpdate,
		/// waiting in selectState 1 for GetSelect(0) to be non-negative, can close the field.
		/// </summary>
		private void InputFieldEndEdit(string _text)
		{
			this.inputField.textComponent.rectTransform.anchoredPosition3D = Vector2.zero;
			this.inputFieldState = TakashiSetScreen.InputFieldState.editEnd;
			base.SetText("namae", this.ValidateString(_text), true, true);
			this.m_scriptParser.select[0] = 0;
		}

		/// <summary>
		/// Only logs the deselect. The field is closed by MyUpdate, not here.
		/// </summary>
		private void InputFieldDeselect(string _text)
		{
			Debug.Log("InputFieldDeselect :" + _text);
		}

		/// <summary>
		/// Deactivates the screen, runs the base teardown, then destroys the GameObject. Nothing on
		/// this screen may be used after this call.
		/// </summary>
		public override int MyFinalize()
		{
			base.gameObject.SetActive(false);
			base.MyFinalize();
			UnityEngine.Object.Destroy(base.gameObject);
			return 1;
		}

		public override void NotifyFinish(float fadeTime = 0f, int fadeType = 0, bool direct = false)
		{
			base.NotifyFinish(fadeTime, fadeType, direct);
		}

		/// <summary>
		/// Per-frame logic. Input is handled only when the screen is not covered and the script
		/// queue is empty, so nothing happens while a queued sub-screen or transition runs.
		/// selectState 0 handles navigation and confirm; other states wait for a sub-screen's
		/// result through GetSelect(0).
		/// </summary>
		public override int MyUpdate(float ellapseSec, global::sce.SampleUtil.Input.ControllerContext controllerContext, bool covered = false)
		{
			base.MyUpdate(ellapseSec, controllerContext, covered);
			// These sprites are hidden every frame and shown again below only if this frame's
			// state calls for them. Visibility set elsewhere lasts only until the next update.
			this.m_spriteMap[1u].SetVisible(false);
			this.m_spriteMap[1010u].SetVisible(false);
			this.m_spriteMap[1020u].SetVisible(false);
			this.m_spriteMap[1030u].SetVisible(false);
			this.m_spriteMap[1200u].SetVisible(false);
			this.m_spriteMap[5000u].SetVisible(false);
			this.m_spriteMap[5001u].SetVisible(false);
			this.m_spriteMap[5002u].SetVisible(false);
			this.m_spriteMap[580u].SetVisible(false);
			if (!covered && this.m_scriptParser.scriptQueue.Count == 0)
			{
				if (this.selectState == 0)
				{
					bool flag = false;
					// num keeps the cursor position from before this frame's input. It is used to
					// detect a move and to hide the old cursor.
					int num = this.selectTgt;
					if (this.inputFieldState != TakashiSetScreen.InputFieldState.active)
					{
						// Vertical input moves by whole rows of ten and wraps within 0–79. With a
						// result of −1 at selectTgt 0, (0 + 80 − 10) % 80 = 70 puts the cursor on
						// the colour row. With +1 at 70, the cursor returns to 0.
						this.selectTgt = (this.selectTgt + 80 + util.Util.IsMenuUpDown(controllerContext, 30, 8) * 10) % 80;
					}
					// The start prompt (sprite 1) is shown only when the name text has finished
					// displaying, has at least one line, and no ability points are left. Most
					// branches below test this visibility instead of repeating the three
					// conditions.
					if (this.m_textAreaMap["namae"].Finished() && this.m_textAreaMap["namae"].strList.Count != 0 && this.abilLeft == 0)
					{
						this.m_spriteMap[1u].SetVisible(true);
					}
					int num2;
					if (this.inputFieldState == TakashiSetScreen.InputFieldState.active)
					{
						num2 = 0;
					}
					else
					{
						num2 = util.Util.IsMenuLeftRight(controllerContext, 30, 8);
					}
					// The top row wraps left and right over name, sex and start (0–2) when start
					// is available, and over name and sex (0–1) otherwise. So a selectTgt of 2
					// without the prompt falls back to 0.
					if (this.selectTgt < 10)
					{
						if (this.m_spriteMap[1u].GetVisible())
						{
							this.selectTgt = (this.selectTgt + 3 + num2) % 3;
						}
						else
						{
							this.selectTgt = (this.selectTgt + 2 + num2) % 2;
						}
					}
					else if (this.selectTgt >= 10 && this.selectTgt < 70)
					{
						if (num2 == 0)
						{
							if (controllerContext.IsMouseWheelUPDown())
							{
								num2 = 1;
							}
							else if (controllerContext.IsMouseWheelDownDown())
							{
								num2 = -1;
							}
						}
						// Moving to another row always lands on the row's value column (ones digit
						// 0).
						if (num != this.selectTgt)
						{
							this.selectTgt = this.selectTgt / 10 * 10;
						}
						if (num2 != 0)
						{
							// From the start column of a row, any horizontal input returns to the
							// value column.
							if (this.selectTgt % 10 > 0)
							{
								this.selectTgt = this.selectTgt / 10 * 10;
							}
							else if (this.m_spriteMap[1u].GetVisible() && ((this.mydata.baseData.takashiAbil[this.selectTgt / 10 - 1] == 1 && num2 == -1) || num2 == 1))
							{
								this.selectTgt++;
							}
							else
							{
								// Otherwise left lowers the value down to a minimum of 1 and
								// returns a point to the pool, and right spends a pool point.
								// Example: on row 30 with value 4 and 2 points left, right gives
								// value 5 with 1 left. flag records that something changed so the
								// text, gauge and sound are updated.
								if (this.mydata.baseData.takashiAbil[this.selectTgt / 10 - 1] > 1 && num2 == -1)
								{
									this.mydata.baseData.takashiAbil[this.selectTgt / 10 - 1]--;
									this.abilLeft++;
									flag = true;
								}
								else if (this.abilLeft > 0 && num2 == 1)
								{
									this.mydata.baseData.takashiAbil[this.selectTgt / 10 - 1]++;
									this.abilLeft--;
									flag = true;
								}
								if (flag)
								{
									string text = string.Concat(new object[]
									{
										this.mydata.baseData.takashiAbil[0],
										"\n",
										this.mydata.baseData.takashiAbil[1],
										"\n",
										this.mydata.baseData.takashiAbil[2],
										"\n",
										this.mydata.baseData.takashiAbil[3],
										"\n",
										this.mydata.baseData.takashiAbil[4],
										"\n",
										this.mydata.baseData.takashiAbil[5]
									});
									base.SetText("abil", text, true, true);
									base.SetText("abilleft", this.abilLeft.ToString(), true, true);
									// The gauge index is 1500 + row − 1. For selectTgt 30 that is
									// 1502, filled to value / 50.
									float num3 = (float)this.mydata.baseData.takashiAbil[this.selectTgt / 10 - 1] / 50f;
									this.m_spriteMap[1500u + (uint)(this.selectTgt / 10) - 1u].SetVisible(true);
									this.m_spriteMap[1500u + (uint)(this.selectTgt / 10) - 1u].SetImageGauge(num3);
								}
							}
						}
					}
					else if (this.m_spriteMap[1u].GetVisible())
					{
						// On the colour row with start available, left and right toggle between 70
						// and 71. Example: 70 with +1 gives (0 + 2 + 1) % 2 + 70 = 71. Without the
						// prompt the cursor is forced back to 70.
						this.selectTgt = (this.selectTgt % 10 + 2 + num2) % 2 + this.selectTgt / 10 * 10;
					}
					else
					{
						this.selectTgt = this.selectTgt / 10 * 10;
					}
					// The start cursor 580 is shown for any start position (2 or a ones digit
					// above 0), unless the pointer is over the third action hint.
					if ((this.selectTgt == 2 || (this.selectTgt >= 10 && this.selectTgt % 10 > 0)) && !this.isEnterOnPointer)
					{
						this.m_spriteMap[580u].SetVisible(true);
					}
					// On a move or a value change, a sound plays and the previous cursor is
					// hidden. For a value row that means the row cursor and the minus and plus
					// buttons. For a start position it means 580. For slots 0, 1 or 70 it means
					// sprite 500 + num, which is 500, 501 or 570.
					if (num != this.selectTgt || flag)
					{
						this.m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
						if (num >= 10 && num < 70 && num % 10 == 0)
						{
							this.m_spriteMap[510u].SetVisible(false);
							this.m_spriteMap[1900u].SetVisible(false);
							this.m_spriteMap[1901u].SetVisible(false);
						}
						else if (num == 2 || (num >= 10 && num % 10 > 0))
						{
							this.m_spriteMap[580u].SetVisible(false);
						}
						else
						{
							this.m_spriteMap[(uint)(500 + num)].SetVisible(false);
						}
						// On a value row, the row cursor and the buttons move to that row's y: 194
						// or 202, plus 28 per row. Minus shows only if the value exceeds 1, and
						// plus only if points remain. isDownUpDownKey makes the next colour-bar
						// hover be ignored.
						if (this.selectTgt >= 10 && this.selectTgt < 70 && this.selectTgt % 10 == 0)
						{
							this.m_spriteMap[510u].SetVisible(true);
							if (this.mydata.baseData.takashiAbil[this.selectTgt / 10 - 1] > 1)
							{
								this.m_spriteMap[1900u].SetVisible(true);
							}
							if (this.abilLeft > 0)
							{
								this.m_spriteMap[1901u].SetVisible(true);
							}
							this.m_spriteMap[510u].SetDisplayOffsetY(194f + 28f * (float)(this.selectTgt / 10 - 1));
							this.m_spriteMap[1900u].SetDisplayOffsetY(202f + 28f * (float)(this.selectTgt / 10 - 1));
							this.m_spriteMap[1901u].SetDisplayOffsetY(202f + 28f * (float)(this.selectTgt / 10 - 1));
							this.isDownUpDownKey = true;
						}
						else if (this.selectTgt < 2 || this.selectTgt == 70)
						{
							this.m_spriteMap[(uint)(500 + this.selectTgt)].SetVisible(true);
						}
					}
					// Chooses the single action hint for the slot: input for the name, change for
					// sex or colour, decision for start. Value rows show the parameter window
					// instead while start is unavailable.
					if (this.selectTgt == 0)
					{
						this.m_spriteMap[5000u].SetVisible(true);
					}
					else if (this.selectTgt == 1)
					{
						this.m_spriteMap[5001u].SetVisible(true);
					}
					else if (this.selectTgt >= 10 && this.selectTgt < 70 && !this.m_spriteMap[1u].GetVisible())
					{
						this.m_spriteMap[1010u].SetVisible(true);
					}
					else if (this.selectTgt == 70)
					{
						this.m_spriteMap[5001u].SetVisible(true);
					}
					else if (this.selectTgt == 2 || (this.selectTgt >= 10 && this.selectTgt % 10 > 0))
					{
						this.m_spriteMap[5002u].SetVisible(true);
					}
					// The start window takes priority whenever start is available. Otherwise the
					// "please" window is shown for every non-ability slot.
					if (this.m_spriteMap[1u].GetVisible())
					{
						this.m_spriteMap[1030u].SetVisible(true);
					}
					else if (this.selectTgt < 10 || this.selectTgt >= 70)
					{
						this.m_spriteMap[1020u].SetVisible(true);
					}
					// Confirm comes from the pad's circle button, from a click recorded by
					// EnterSelect, or from the mouse enter press when the pointer is not over a
					// hit area. It is ignored while the name is being typed. Confirming on a value
					// row does nothing.
					if (this.inputFieldState != TakashiSetScreen.InputFieldState.active && (controllerContext.IsButtonPressed(global::sce.SampleUtil.Input.ControllerContext.kButtonCircle) || this.isEnter || (!this.isOnPoint && controllerContext.IsMouseEnterPressed())))
					{
						this.isEnter = false;
						if (this.selectTgt == 0)
						{
							this.m_scriptParser.m_sm.PlaySe("se_select", 1f);
							// Just after a name edit closes, the state is finished. The first
							// confirm on the name slot only resets it to inactive, and the next
							// confirm reopens the field.
							if (this.inputFieldState == TakashiSetScreen.InputFieldState.finished)
							{
								this.inputFieldState = TakashiSetScreen.InputFieldState.inactive;
							}
							else
							{
								this.inputField.gameObject.SetActive(true);
								this.inputField.Select();
								this.selectState = 1;
								this.isScreenEnd = true;
							}
						}
						else if (this.selectTgt == 1)
						{
							this.m_scriptParser.m_sm.PlaySe("se_select", 1f);
							// Opening a sub-screen sets selectState to the pending choice and
							// isScreenEnd, which disables mouse handlers until the result is
							// handled. The queued script opens the screen in slot 200, and its
							// second step finishes only once that screen reports it is done,
							// removing it at that point.
							this.selectState = 2;
							this.isScreenEnd = true;
							this.m_scriptParser.WaitSec(0.01f, false);
							this.m_scriptParser.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
							{
								this.m_scriptParser.SetScreen(setting.Setting.Screen.s_SexSelect, 200u, true, false, -1);
								return true;
							}, delegate(float e)
							{
								if (this.m_scriptParser.m_sb[200u].IsFinished())
								{
									this.m_scriptParser.RemoveScreen(200u);
									return true;
								}
								return false;
							}, true));
						}
						else if (this.selectTgt == 70)
						{
							this.m_scriptParser.m_sm.PlaySe("se_select", 1f);
							this.selectState = 3;
							this.isScreenEnd = true;
							this.m_scriptParser.WaitSec(0.01f, false);
							this.m_scriptParser.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
							{
								this.m_scriptParser.SetScreen(setting.Setting.Screen.s_ColorSelect, 200u, true, false, -1);
								return true;
							}, delegate(float e)
							{
								if (this.m_scriptParser.m_sb[200u].IsFinished())
								{
									this.m_scriptParser.RemoveScreen(200u);
									return true;
								}
								return false;
							}, true));
						}
						else if (this.selectTgt == 2 || (this.selectTgt >= 10 && this.selectTgt % 10 > 0))
						{
							this.m_scriptParser.m_sm.PlaySe("se_select", 1f);
							this.selectState = 4;
							this.isScreenEnd = true;
							this.m_scriptParser.WaitSec(0.01f, false);
							this.m_scriptParser.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
							{
								this.m_scriptParser.SetScreen(setting.Setting.Screen.s_Regist, 200u, true, false, -1);
								return true;
							}, delegate(float e)
							{
								if (this.m_scriptParser.m_sb[200u].IsFinished())
								{
									this.m_scriptParser.RemoveScreen(200u);
									return true;
								}
								return false;
							}, true));
						}
					}
					else if (this.inputFieldState != TakashiSetScreen.InputFieldState.active && (controllerContext.IsButtonPressed(global::sce.SampleUtil.Input.ControllerContext.kButtonStart) || this.isStart))
					{
						this.isStart = false;
						if (this.m_spriteMap[1u].GetVisible())
						{
							this.m_scriptParser.m_sm.PlaySe("se_select", 1f);
							this.m_spriteMap[500u].SetVisible(false);
							this.m_spriteMap[501u].SetVisible(false);
							this.m_spriteMap[510u].SetVisible(false);
							this.m_spriteMap[570u].SetVisible(false);
							this.m_spriteMap[580u].SetVisible(false);
							this.m_spriteMap[1900u].SetVisible(false);
							this.m_spriteMap[1901u].SetVisible(false);
							this.selectTgt = 71;
							this.selectState = 4;
							this.isScreenEnd = true;
							this.m_scriptParser.WaitSec(0.01f, false);
							this.m_scriptParser.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
							{
								this.m_scriptParser.SetScreen(setting.Setting.Screen.s_Regist, 200u, true, false, -1);
								return true;
							}, delegate(float e)
							{
								if (this.m_scriptParser.m_sb[200u].IsFinished())
								{
									this.m_scriptParser.RemoveScreen(200u);
									return true;
								}
								return false;
							}, true));
						}
					}
				}
				else
				{
					// For selectState 1 to 4, a negative GetSelect(0) means no result yet, so the
					// screen keeps waiting.
					int select = this.m_scriptParser.GetSelect(0);
					if (select >= 0)
					{
						if (this.selectState == 1)
						{
							// During name entry, cross cancels and hides the field without keeping
							// the typed text. An edit that ended closes the field and marks it
							// finished.
							if (controllerContext.IsButtonPressed(global::sce.SampleUtil.Input.ControllerContext.kButtonCross))
							{
								this.inputField.gameObject.SetActive(false);
								this.inputFieldState = TakashiSetScreen.InputFieldState.inactive;
								this.selectState = 0;
								this.isScreenEnd = false;
							}
							else if (this.inputFieldState == TakashiSetScreen.InputFieldState.editEnd)
							{
								this.inputFieldState = TakashiSetScreen.InputFieldState.finished;
								this.inputField.gameObject.SetActive(false);
								this.selectState = 0;
								this.isScreenEnd = false;
							}
						}
						else if (this.selectState == 2)
						{
							// A result of 1 or more becomes the stored sex (result − 1). A result
							// of 0 leaves the sex unchanged, and both cases return to the main
							// menu.
							if (select >= 1)
							{
								this.mydata.baseData.takashiSex = (byte)(select - 1);
								base.SetText("sex", setting.Setting.SexName[(int)this.mydata.baseData.takashiSex], true, true);
							}
							this.selectState = 0;
							this.isScreenEnd = false;
						}
						else if (this.selectState == 3)
						{
							// Same rule for colour: the result minus one is stored, and the
							// portrait is rebuilt as "c" plus the two-digit result, so result 3
							// loads "c03".
							if (select >= 1)
							{
								this.mydata.baseData.takashiColor = (byte)(select - 1);
								base.SetText("colorname", setting.Setting.ColorName[(int)this.mydata.baseData.takashiColor], false, true);
								string text2 = "c" + select.ToString("D2");
								base.RemoveTexture(9500u);
								base.SetPackedTexture(0, base.transform, "entry", text2, 9500u, 100u, new Vector2?(new Vector2(127f, 413f)), null, null, false);
								this.m_spriteMap[9500u].SetSize(0.67f);
								this.m_spriteMap[9500u].SetRaycastTarget(false);
								this.m_spriteMap[9500u].SetCenterPosition(new Vector2(158f, 448f));
								this.m_spriteMap[9500u].SetVisible(true);
							}
							this.selectState = 0;
							this.isScreenEnd = false;
						}
						else if (this.selectState == 4)
						{
							// A positive registration result commits the character; a result of 0
							// goes back to the menu. selectState 5 is never handled by the
							// branches above, so the screen stops reacting while the hand-off
							// runs.
							if (select >= 1)
							{
								this.selectState = 5;
								// The name is the first line of the "namae" text area. The loop
								// counter is set to 1, and the name, sex and abilities are copied
								// to character 0.
								this.mydata.takashiName = this.m_textAreaMap["namae"].strList[0];
								this.mydata.baseData.loop = 1;
								global::gnosia.Data.Chara[0].name = this.mydata.takashiName;
								global::gnosia.Data.Chara[0].sex = this.mydata.baseData.takashiSex;
								// Each ability becomes a fraction of 50. Character slots 2 and 3
								// are filled from takashiAbil[3] and takashiAbil[2] respectively;
								// the other slots keep their index.
								global::gnosia.Data.Chara[0].abil[0] = (float)this.mydata.baseData.takashiAbil[0] / 50f;
								global::gnosia.Data.Chara[0].abil[1] = (float)this.mydata.baseData.takashiAbil[1] / 50f;
								global::gnosia.Data.Chara[0].abil[2] = (float)this.mydata.baseData.takashiAbil[3] / 50f;
								global::gnosia.Data.Chara[0].abil[3] = (float)this.mydata.baseData.takashiAbil[2] / 50f;
								global::gnosia.Data.Chara[0].abil[4] = (float)this.mydata.baseData.takashiAbil[4] / 50f;
								global::gnosia.Data.Chara[0].abil[5] = (float)this.mydata.baseData.takashiAbil[5] / 50f;
								this.mydata.SetColorData(0, this.mydata.baseData.takashiColor);
								// Adjusts entries of the first love list by the chosen colour:
								// adds 3276 to a set of three or four entries and subtracts 2457
								// from others. Colours outside 0–11 leave the list unchanged.
								switch (this.mydata.baseData.takashiColor)
								{
								case 0:
									this.mydata.baseData.s_loveList[0].data[2] += 3276u;
									this.mydata.baseData.s_loveList[0].data[3] += 3276u;
									this.mydata.baseData.s_loveList[0].data[8] += 3276u;
									this.mydata.baseData.s_loveList[0].data[4] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[7] -= 2457u;
									break;
								case 1:
									this.mydata.baseData.s_loveList[0].data[5] += 3276u;
									this.mydata.baseData.s_loveList[0].data[6] += 3276u;
									this.mydata.baseData.s_loveList[0].data[10] += 3276u;
									this.mydata.baseData.s_loveList[0].data[13] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[1] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[12] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[7] -= 2457u;
									break;
								case 2:
									this.mydata.baseData.s_loveList[0].data[2] += 3276u;
									this.mydata.baseData.s_loveList[0].data[3] += 3276u;
									this.mydata.baseData.s_loveList[0].data[8] += 3276u;
									this.mydata.baseData.s_loveList[0].data[11] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[13] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[12] -= 2457u;
									break;
								case 3:
									this.mydata.baseData.s_loveList[0].data[5] += 3276u;
									this.mydata.baseData.s_loveList[0].data[6] += 3276u;
									this.mydata.baseData.s_loveList[0].data[10] += 3276u;
									this.mydata.baseData.s_loveList[0].data[1] -= 2457u;
									break;
								case 4:
									this.mydata.baseData.s_loveList[0].data[1] += 3276u;
									this.mydata.baseData.s_loveList[0].data[4] += 3276u;
									this.mydata.baseData.s_loveList[0].data[13] += 3276u;
									this.mydata.baseData.s_loveList[0].data[2] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[10] -= 2457u;
									break;
								case 5:
									this.mydata.baseData.s_loveList[0].data[11] += 3276u;
									this.mydata.baseData.s_loveList[0].data[12] += 3276u;
									this.mydata.baseData.s_loveList[0].data[7] += 3276u;
									this.mydata.baseData.s_loveList[0].data[10] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[8] -= 2457u;
									break;
								case 6:
									this.mydata.baseData.s_loveList[0].data[2] += 3276u;
									this.mydata.baseData.s_loveList[0].data[3] += 3276u;
									this.mydata.baseData.s_loveList[0].data[8] += 3276u;
									this.mydata.baseData.s_loveList[0].data[1] -= 2457u;
									break;
								case 7:
									this.mydata.baseData.s_loveList[0].data[1] += 3276u;
									this.mydata.baseData.s_loveList[0].data[4] += 3276u;
									this.mydata.baseData.s_loveList[0].data[13] += 3276u;
									this.mydata.baseData.s_loveList[0].data[5] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[6] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[7] -= 2457u;
									break;
								case 8:
									this.mydata.baseData.s_loveList[0].data[11] += 3276u;
									this.mydata.baseData.s_loveList[0].data[12] += 3276u;
									this.mydata.baseData.s_loveList[0].data[7] += 3276u;
									this.mydata.baseData.s_loveList[0].data[1] += 3276u;
									this.mydata.baseData.s_loveList[0].data[2] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[6] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[8] -= 2457u;
									break;
								case 9:
									this.mydata.baseData.s_loveList[0].data[5] += 3276u;
									this.mydata.baseData.s_loveList[0].data[6] += 3276u;
									this.mydata.baseData.s_loveList[0].data[10] += 3276u;
									this.mydata.baseData.s_loveList[0].data[11] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[7] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[4] -= 2457u;
									break;
								case 10:
									this.mydata.baseData.s_loveList[0].data[1] += 3276u;
									this.mydata.baseData.s_loveList[0].data[4] += 3276u;
									this.mydata.baseData.s_loveList[0].data[13] += 3276u;
									this.mydata.baseData.s_loveList[0].data[6] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[8] -= 2457u;
									break;
								case 11:
									this.mydata.baseData.s_loveList[0].data[11] += 3276u;
									this.mydata.baseData.s_loveList[0].data[12] += 3276u;
									this.mydata.baseData.s_loveList[0].data[7] += 3276u;
									this.mydata.baseData.s_loveList[0].data[1] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[6] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[2] -= 2457u;
									this.mydata.baseData.s_loveList[0].data[10] -= 2457u;
									break;
								}
								// A sex-dependent bonus is added afterwards: 6553 to entry 4 for
								// sex 0, to entry 13 for sex 1, and for any other value 6553 to
								// entry 3 plus 3276 to entry 13.
								if (global::gnosia.Data.Chara[0].sex == 0)
								{
									this.mydata.baseData.s_loveList[0].data[4] += 6553u;
								}
								else if (global::gnosia.Data.Chara[0].sex == 1)
								{
									this.mydata.baseData.s_loveList[0].data[13] += 6553u;
								}
								else
								{
									this.mydata.baseData.s_loveList[0].data[3] += 6553u;
									this.mydata.baseData.s_loveList[0].data[13] += 3276u;
								}
								// The hand-off runs in queue order: fade in a colour screen in
								// slot 50000 over 0.5 s, wait for that fade, autosave, then remove
								// screens 500 and 0, unload the "entry" textures and menu data,
								// and fade in the first-load screen in slot 50001.
								this.m_scriptParser.WaitSec(0.01f, false);
								this.m_scriptParser.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
								{
									this.m_scriptParser.SetColorScreen(255u, 50000u, -1);
									this.m_scriptParser.m_sb[50000u].SetFadeIn(0.5f, 0);
									return true;
								}, (float e) => true, false));
								this.m_scriptParser.WaitFade(new List<uint>
								{
									50000u
								}, false, true);
								this.m_scriptParser.AutoSave(60000u);
								this.m_scriptParser.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate(float e)
								{
									coreSystem.ScriptParser scriptParser = this.m_scriptParser;
									scriptParser.RemoveScreen(500u);
									scriptParser.RemoveScreen(0u);
									scriptParser.UnloadTexture("entry");
									this.m_resourceManager.UnloadMenuSceneData();
									scriptParser.SetScreen(setting.Setting.Screen.s_FirstLoad, 50001u, true, false, -1);
									scriptParser.m_sb[50001u].SetFadeIn(0.5f, 0);
									return true;
								}, (float e) => true, true));
							}
							else
							{
								this.selectState = 0;
								this.isScreenEnd = false;
							}
						}
					}
				}
				// The mouse handlers stay enabled while this screen is in control. While covered
				// or while scripts run, they are enabled only if no sub-screen or hand-off was
				// started from here.
				this.isMouseEnable = true;
			}
			else
			{
				this.isMouseEnable = !this.isScreenEnd;
			}
			return 1;
		}

		/// <summary>
		/// Reloads the textures of the action hints, the minus and plus buttons, the start cursor
		/// and the start prompt, and refreshes the three hint icons. This lets them follow a change
		/// of action-button style.
		/// </summary>
		public override int ChangeActionButton()
		{
			base.ChangeActionButton();
			for (uint num = 0u; num < 3u; num += 1u)
			{
				this.m_spriteMap[5000u + num].ChangeUITexture(this.m_resourceManager.GetTexture("interface"));
			}
			this.m_spriteMap[1900u].ChangeUITexture(this.m_resourceManager.GetTexture("interface"));
			this.m_spriteMap[1901u].ChangeUITexture(this.m_resourceManager.GetTexture("interface"));
			this.m_spriteMap[580u].ChangeUITexture(this.m_resourceManager.GetTexture("entry"));
			this.m_spriteMap[1u].ChangeUITexture(this.m_resourceManager.GetTexture("entry"));
			this.m_spriteMap[5000u].gameObject.GetComponent<UIButtonSetting>().ChangeButtonIcon();
			this.m_spriteMap[5001u].gameObject.GetComponent<UIButtonSetting>().ChangeButtonIcon();
			this.m_spriteMap[5002u].gameObject.GetComponent<UIButtonSetting>().ChangeButtonIcon();
			return 1;
		}

		public override int Render(coreSystem.GraphicsContext graphicsContext)
		{
			base.Render(graphicsContext);
			return 1;
		}

		/// <summary>
		/// Adds the hit-area events for the name, sex, colour and start slots: hovering selects the
		/// slot, pressing records a click, and leaving only clears the hover flag (PointerExit with
		/// −1 matches no case).
		/// </summary>
		private void SetEventTrigger(ref GameObject button, int select)
		{
			EventTrigger eventTrigger = button.AddComponent<EventTrigger>();
			eventTrigger.triggers = new List<EventTrigger.Entry>();
			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerEnter;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.SelectTarget(select);
			});
			eventTrigger.triggers.Add(entry);
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerDown;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.EnterSelect();
			});
			eventTrigger.triggers.Add(entry);
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerExit;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.PointerExit(-1);
			});
			eventTrigger.triggers.Add(entry);
		}

		/// <summary>
		/// Mouse hover selection. It is ignored while the mouse is disabled or the name is being
		/// typed. On a real change it plays the move sound, hides all cursors, and shows the one
		/// for the new slot. The window shown here lasts only until MyUpdate recomputes it next
		/// frame.
		/// </summary>
		private void SelectTarget(int _selectTgt)
		{
			if (!this.isMouseEnable)
			{
				return;
			}
			if (this.inputFieldState == TakashiSetScreen.InputFieldState.active)
			{
				return;
			}
			this.isOnPoint = true;
			if (this.selectTgt != _selectTgt)
			{
				this.selectTgt = _selectTgt;
				this.m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
				this.m_spriteMap[500u].SetVisible(false);
				this.m_spriteMap[501u].SetVisible(false);
				// If the row cursor was showing, the pointer came from a value row, so that row's
				// "please" window and minus and plus buttons are hidden too.
				if (this.m_spriteMap[510u].GetVisible())
				{
					this.m_spriteMap[1020u].SetVisible(false);
					this.m_spriteMap[1900u].SetVisible(false);
					this.m_spriteMap[1901u].SetVisible(false);
				}
				this.m_spriteMap[510u].SetVisible(false);
				this.m_spriteMap[570u].SetVisible(false);
				this.m_spriteMap[580u].SetVisible(false);
				int num = this.selectTgt;
				if (num != 0)
				{
					if (num != 1)
					{
						if (num == 2)
						{
							this.m_spriteMap[580u].SetVisible(true);
						}
						else if (num == 70)
						{
							this.m_spriteMap[570u].SetVisible(true);
						}
					}
					else
					{
						this.m_spriteMap[501u].SetVisible(true);
					}
				}
				else
				{
					this.m_spriteMap[500u].SetVisible(true);
				}
				if (this.m_spriteMap[1u].GetVisible())
				{
					this.m_spriteMap[1030u].SetVisible(true);
				}
				else
				{
					this.m_spriteMap[1010u].SetVisible(true);
				}
			}
		}

		/// <summary>
		/// Only a left-button press sets isEnter. MyUpdate consumes it as a confirm on the current
		/// slot during its next pass.
		/// </summary>
		private void EnterSelect()
		{
			if (!this.isMouseEnable)
			{
				return;
			}
			if (this.inputFieldState == TakashiSetScreen.InputFieldState.active)
			{
				return;
			}
			if (Input.GetMouseButtonDown(0))
			{
				this.isEnter = true;
			}
		}

		/// <summary>
		/// Colour-bar hit areas respond only to hover, which moves the cursor to that ability row.
		/// </summary>
		private void SetEventTriggerColorBar(ref GameObject button, int select)
		{
			EventTrigger eventTrigger = button.AddComponent<EventTrigger>();
			eventTrigger.triggers = new List<EventTrigger.Entry>();
			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerEnter;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.SelectTargetColorBar(select);
			});
			eventTrigger.triggers.Add(entry);
		}

		/// <summary>
		/// Maps bar index k to row value (k + 1) × 10, so bar 2 selects 30. The first hover after a
		/// keyboard move into a value row is consumed only to clear isDownUpDownKey, so the cursor
		/// stays where the keys put it.
		/// </summary>
		private void SelectTargetColorBar(int _selectTgt)
		{
			if (!this.isMouseEnable)
			{
				return;
			}
			if (this.inputFieldState == TakashiSetScreen.InputFieldState.active)
			{
				return;
			}
			if (this.isDownUpDownKey)
			{
				this.isDownUpDownKey = false;
				return;
			}
			int num = (_selectTgt + 1) * 10;
			if (this.selectTgt != num)
			{
				this.selectTgt = num;
				this.m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
				this.m_spriteMap[1010u].SetVisible(false);
				this.m_spriteMap[500u].SetVisible(false);
				this.m_spriteMap[501u].SetVisible(false);
				this.m_spriteMap[570u].SetVisible(false);
				this.m_spriteMap[580u].SetVisible(false);
				this.m_spriteMap[510u].SetVisible(true);
				// Places the row cursor and buttons with the same 194/202 + 28-per-row offsets
				// MyUpdate uses, and applies the same rules for showing minus and plus.
				this.m_spriteMap[510u].SetDisplayOffsetY(194f + 28f * (float)(this.selectTgt / 10 - 1));
				if (this.mydata.baseData.takashiAbil[this.selectTgt / 10 - 1] > 1)
				{
					this.m_spriteMap[1900u].SetVisible(true);
				}
				if (this.abilLeft > 0)
				{
					this.m_spriteMap[1901u].SetVisible(true);
				}
				this.m_spriteMap[1900u].SetDisplayOffsetY(202f + 28f * (float)(this.selectTgt / 10 - 1));
				this.m_spriteMap[1901u].SetDisplayOffsetY(202f + 28f * (float)(this.selectTgt / 10 - 1));
				if (this.m_spriteMap[1u].GetVisible())
				{
					this.m_spriteMap[1030u].SetVisible(true);
				}
				else
				{
					this.m_spriteMap[1020u].SetVisible(true);
				}
			}
		}

		/// <summary>
		/// Minus and plus react to a press. Hover and leave only set or clear isOnPoint, so a mouse
		/// enter press over them is not taken as a confirm in MyUpdate.
		/// </summary>
		private void SetEventTriggerColorTriangle(ref GameObject button, int select)
		{
			EventTrigger eventTrigger = button.AddComponent<EventTrigger>();
			eventTrigger.triggers = new List<EventTrigger.Entry>();
			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerDown;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.DownColorTriangle(select);
			});
			eventTrigger.triggers.Add(entry);
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerEnter;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.PointerEnter(-1);
			});
			eventTrigger.triggers.Add(entry);
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerExit;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.PointerExit(-1);
			});
			eventTrigger.triggers.Add(entry);
		}

		/// <summary>
		/// Changes the value of the row selectTgt points at, under the same rules as the keyboard:
		/// minus stops at 1 and returns a point, plus needs a point left. On a change it refreshes
		/// the text, the gauge and the two buttons' visibility.
		/// </summary>
		private void DownColorTriangle(int _setectTgt)
		{
			if (!this.isMouseEnable)
			{
				return;
			}
			if (this.inputFieldState == TakashiSetScreen.InputFieldState.active)
			{
				return;
			}
			if (Input.GetMouseButtonDown(0))
			{
				bool flag = false;
				if (_setectTgt == 0)
				{
					if (this.mydata.baseData.takashiAbil[this.selectTgt / 10 - 1] > 1)
					{
						this.mydata.baseData.takashiAbil[this.selectTgt / 10 - 1]--;
						this.abilLeft++;
						flag = true;
					}
				}
				else if (_setectTgt == 1 && this.abilLeft > 0)
				{
					this.mydata.baseData.takashiAbil[this.selectTgt / 10 - 1]++;
					this.abilLeft--;
					flag = true;
				}
				if (flag)
				{
					this.m_scriptParser.m_sm.PlaySe("se_cursormove", 1f);
					string text = string.Concat(new object[]
					{
						this.mydata.baseData.takashiAbil[0],
						"\n",
						this.mydata.baseData.takashiAbil[1],
						"\n",
						this.mydata.baseData.takashiAbil[2],
						"\n",
						this.mydata.baseData.takashiAbil[3],
						"\n",
						this.mydata.baseData.takashiAbil[4],
						"\n",
						this.mydata.baseData.takashiAbil[5]
					});
					base.SetText("abil", text, true, true);
					base.SetText("abilleft", this.abilLeft.ToString(), true, true);
					float num = (float)this.mydata.baseData.takashiAbil[this.selectTgt / 10 - 1] / 50f;
					this.m_spriteMap[1500u + (uint)(this.selectTgt / 10) - 1u].SetVisible(true);
					this.m_spriteMap[1500u + (uint)(this.selectTgt / 10) - 1u].SetImageGauge(num);
					this.m_spriteMap[1900u].SetVisible(false);
					this.m_spriteMap[1901u].SetVisible(false);
					if (this.mydata.baseData.takashiAbil[this.selectTgt / 10 - 1] > 1)
					{
						this.m_spriteMap[1900u].SetVisible(true);
					}
					if (this.abilLeft > 0)
					{
						this.m_spriteMap[1901u].SetVisible(true);
					}
				}
			}
		}

		/// <summary>
		/// Action hints 5000–5002 confirm on a press through EnterSelect and highlight their own
		/// cursor on hover.
		/// </summary>
		private void SetEventTriggerActon(ref GameObject button, int select)
		{
			EventTrigger eventTrigger = button.AddComponent<EventTrigger>();
			eventTrigger.triggers = new List<EventTrigger.Entry>();
			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerDown;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.EnterSelect();
			});
			eventTrigger.triggers.Add(entry);
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerEnter;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.PointerEnter(select);
			});
			eventTrigger.triggers.Add(entry);
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerExit;
			entry.callback.AddListener(delegate(BaseEventData x)
			{
				this.PointerExit(select);
			});
			eventTrigger.triggers.Add(entry);
		}

		/// <summary>
		/// Hover over an action hint shows its highlight cursor 5050–5052. For the third hint it
		/// also sets isEnterOnPointer, which keeps MyUpdate from drawing the start cursor under the
		/// pointer. Any other index only sets isOnPoint.
		/// </summary>
		private void PointerEnter(int _selectTgt)
		{
			if (!this.isMouseEnable)
			{
				return;
			}
			this.isOnPoint = true;
			switch (_selectTgt)
			{
			case 0:
				this.SetActionButtonVisible(5050u, true);
				break;
			case 1:
				this.SetActionButtonVisible(5051u, true);
				break;
			case 2:
				this.SetActionButtonVisible(5052u, true);
				this.isEnterOnPointer = true;
				break;
			}
		}

		/// <summary>
		/// Reverses PointerEnter: clears isOnPoint and hides the matching highlight. Leaving the
		/// third hint lets the start cursor show again.
		/// </summary>
		private void PointerExit(int _selectTgt)
		{
			if (!this.isMouseEnable)
			{
				return;
			}
			this.isOnPoint = false;
			switch (_selectTgt)
			{
			case 0:
				this.SetActionButtonVisible(5050u, false);
				break;
			case 1:
				this.SetActionButtonVisible(5051u, false);
				break;
			case 2:
				this.SetActionButtonVisible(5052u, false);
				this.isEnterOnPointer = false;
				break;
			}
		}

		/// <summary>
		/// Removes every backslash and every full-width yen sign from the typed name. Other
		/// characters pass through unchanged, and an empty input stays empty.
		/// </summary>
		private string ValidateString(string text)
		{
			text = text.Replace("\\", string.Empty);
			text = text.Replace("￥", string.Empty);
			return text;
		}

		public const int MAX_TEXT_LENGTH = 5;

		private systemService.saveData.SaveDataManager m_savedataManager;

		/// <summary>
		/// The live game data from the save-data manager. Ability, sex, colour and love-list
		/// changes are written straight into it.
		/// </summary>
		private gnosia.GameData mydata;

		/// <summary>
		/// 0 main menu, 1 name entry, 2 waiting for sex, 3 waiting for colour, 4 waiting for
		/// registration, 5 committed.
		/// </summary>
		private int selectState;

		/// <summary>
		/// Cursor code: 0 name, 1 sex, 2 start, 10–60 ability rows (tens digit is the row plus
		/// one), a ones digit of 1 for the start column of a row, 70 colour.
		/// </summary>
		private int selectTgt;

		/// <summary>
		/// Unspent points. Raising a value takes one and lowering one returns it, so the value
		/// total plus this stays constant.
		/// </summary>
		private int abilLeft;

		private TMP_Asset m_font;

		private TMP_InputField inputField;

		/// <summary>
		/// Set by a left click on a hit area, and cleared when MyUpdate acts on a confirm.
		/// </summary>
		private bool isEnter;

		/// <summary>
		/// Treated like the pad start button by MyUpdate and cleared when consumed.
		/// </summary>
		private bool isStart;

		/// <summary>
		/// True while the pointer is over a hit area. It keeps the generic mouse enter press from
		/// confirming twice.
		/// </summary>
		private bool isOnPoint;

		private bool isEnterOnPointer;

		/// <summary>
		/// Set when a key move lands on a value row, so the next colour-bar hover is ignored.
		/// </summary>
		private bool isDownUpDownKey;

		/// <summary>
		/// Gate for all pointer handlers. MyUpdate refreshes it each frame.
		/// </summary>
		private bool isMouseEnable;

		/// <summary>
		/// True while a sub-screen, name entry or the final hand-off started from this screen is in
		/// progress.
		/// </summary>
		private bool isScreenEnd;

		private TakashiSetScreen.InputFieldState inputFieldState;

		/// <summary>
		/// Name-field life cycle: inactive until opened, active while selected, editEnd after
		/// editing ends, finished once MyUpdate closes the field. The next confirm on the name slot
		/// returns it to inactive.
		/// </summary>
		private enum InputFieldState
		{
			inactive,
			active,
			editEnd,
			finished
		}
	}
}
