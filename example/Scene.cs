/*
 * Builds the running scene in one call. Build creates an event system, a camera and a canvas,
 * binds action names to keys, and adds the config, controller, sound and game log components. It
 * then fills a ResourceManager with prefabs, textures, materials, fonts and JSON text tables, and
 * injects all of these into application.Application. The Application object stays inactive while
 * its private fields are set by reflection, so its own startup runs only after every reference is
 * in place.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.Json;
using coreSystem;
using coreSystem.sound;
using config;
using resource;
using sce.SampleUtil.Input;
using systemService.saveData;
using systemService.trophy;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace example
{
    /// <summary>
    /// The scene the engine would load: the Application object with its serialized fields, the
    /// resource manager's prefabs, materials, fonts and text tables, the key bindings of the input map.
    /// </summary>
    public static class Scene
    {
        /// <summary>
        /// Returns the active Application GameObject. Program calls this once, before the frame
        /// loop, and discards the result.
        /// </summary>
        public static GameObject Build()
        {
            new GameObject("EventSystem").AddComponent<EventSystem>();
            Camera mainCamera = new GameObject("Main Camera").AddComponent<Camera>();
            GameObject canvas = new GameObject("Canvas");
            canvas.AddComponent<Canvas>();

            // Each pair binds an action name to one key. Cancel and Menu both map to Escape. The
            // names are the strings other code passes, such as the "StatusView" action that the
            // doctor page's LB frame uses.
            foreach (var key in new (string, KeyCode)[] {
                ("Submit", KeyCode.Return), ("Cancel", KeyCode.Escape), ("Data", KeyCode.D), ("Speak", KeyCode.S),
                ("StatusView", KeyCode.Q), ("SettingView", KeyCode.W), ("Menu", KeyCode.Escape),
                ("Up", KeyCode.UpArrow), ("Down", KeyCode.DownArrow), ("Left", KeyCode.LeftArrow), ("Right", KeyCode.RightArrow),
                ("BackLog", KeyCode.B) })
            {
                Rewired.ReInput.SetKeyBinding(key.Item1, key.Item2);
            }

            Config config = new GameObject("Config").AddComponent<Config>();
            ControllerContext controller = new GameObject("ControllerContext").AddComponent<ControllerContext>();
            SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
            GameObject log = new GameObject("GameLogManager");
            GameLogManager gameLog = log.AddComponent<GameLogManager>();
            // The save data manager is reached through the game log manager, which is how the
            // archive pages read gameLogManager.m_saveDataManager.m_gameData.
            gameLog.m_saveDataManager = new GameObject("SaveDataManager").AddComponent<SaveDataManager>();

            ResourceManager rm = new GameObject("ResourceManager").AddComponent<ResourceManager>();
            // The canvas is the only parent object given.
            rm.ParentObj = new GameObject[] { canvas };
            rm.mainCamera = mainCamera;
            rm.baseScreenPrefab = ScreenPrefab("BaseScreen");
            rm.charaScreenPrefab = ScreenPrefab("CharaScreen");
            rm.BGScreenPrefab = ScreenPrefab("BGScreen");
            // The copy screens, copy cameras, fade cameras and fade screens come in pairs, and
            // each array holds index 0 then index 1.
            rm.copyScreenScreenPrefab = new GameObject[] { ScreenPrefab("CopyScreen0"), ScreenPrefab("CopyScreen1") };
            rm.copyScreenScreenCamera = new GameObject[] { CameraPrefab("CopyCamera0"), CameraPrefab("CopyCamera1") };
            rm.effectFadeCamera = new GameObject[] { CameraPrefab("EffectFadeCamera0"), CameraPrefab("EffectFadeCamera1") };
            // Each fade screen is a screen prefab reduced to the Canvas component that
            // ScreenPrefab adds.
            rm.effectFadeScreen = new Canvas[] { ScreenPrefab("EffectFadeScreen0").GetComponent<Canvas>(), ScreenPrefab("EffectFadeScreen1").GetComponent<Canvas>() };
            rm.textAreaPrefab = TextAreaPrefab();
            // Eight blank 1280 by 720 RGB24 textures without mipmaps, named rule0 to rule7.
            rm.ruleTexture = new Texture2D[8];
            for (int i = 0; i < rm.ruleTexture.Length; i++)
            {
                rm.ruleTexture[i] = new Texture2D(1280, 720, TextureFormat.RGB24, false) { name = "rule" + i };
            }
            // Six materials on the UI/Fade shader, named fade0 to fade5. Shader.Find is called
            // again for each one.
            rm.fadeMaterial = new Material[6];
            for (int i = 0; i < rm.fadeMaterial.Length; i++)
            {
                rm.fadeMaterial[i] = new Material(Shader.Find("UI/Fade")) { name = "fade" + i };
            }
            rm.uiDefaultMat = new Material(Shader.Find("UI/Default")) { name = "uiDefault" };
            rm.uiCharaDefaultMat = new Material(Shader.Find("UI/Chara")) { name = "uiCharaDefault" };
            rm.colorScreenMat = new Material(Shader.Find("UI/ColorScreen")) { name = "colorScreen" };
            rm.resultBugFadeMat = new Material(Shader.Find("UI/ResultBugFade")) { name = "resultBugFade" };
            // Three fonts in the order JP, EN, ZH, each an empty font asset carrying only its
            // name.
            rm.m_font = new TMP_FontAsset[] { Font("font_JP"), Font("font_EN"), Font("font_ZH") };
            rm.m_helpKeyboardFont = Font("font_help");
            // An empty array, so no keyboard help icons are available.
            rm.m_helpKeybordIcon = new Sprite[0];
            // Text tables are loaded after every other resource field is set. A missing or
            // unreadable file throws and stops Build.
            LoadTextTables(rm);

            GameObject app = new GameObject("Application");
            // Unity defers Awake and OnEnable of components added to an inactive object until it
            // is activated, so the fields set below are present before the Application first runs.
            app.SetActive(false);
            application.Application application = app.AddComponent<application.Application>();
            SetField(application, "m_config", config);
            SetField(application, "m_controllerContext", controller);
            SetField(application, "m_resourceManager", rm);
            SetField(application, "m_soundManager", sound);
            SetField(application, "m_gameLogManager", gameLog);
            // Activation runs the Application's Awake and OnEnable with all five references
            // already assigned.
            app.SetActive(true);
            return app;
        }

        /// <summary>
        /// A prefab from EngineLoop.NewPrefab with a RectTransform and a Canvas, used for every
        /// screen-like slot of the resource manager.
        /// </summary>
        private static GameObject ScreenPrefab(string name)
        {
            GameObject go = EngineLoop.NewPrefab(name);
            go.AddComponent<RectTransform>();
            go.AddComponent<Canvas>();
            return go;
        }

        /// <summary>
        /// A prefab from EngineLoop.NewPrefab with only a Camera component.
        /// </summary>
        private static GameObject CameraPrefab(string name)
        {
            GameObject go = EngineLoop.NewPrefab(name);
            go.AddComponent<Camera>();
            return go;
        }

        /// <summary>
        /// The TextArea that the pages clone with Object.Instantiate. It has a RectTransform root
        /// and a child named Text whose TextMeshProUGUI becomes textBase, and strNowList starts as
        /// an empty list.
        /// </summary>
        private static TextArea TextAreaPrefab()
        {
            GameObject go = EngineLoop.NewPrefab("TextArea");
            go.AddComponent<RectTransform>();
            TextArea textArea = go.AddComponent<TextArea>();
            GameObject line = new GameObject("Text");
            line.transform.SetParent(go.transform);
            textArea.textBase = line.AddComponent<TextMeshProUGUI>();
            textArea.strNowList = new System.Collections.Generic.List<int>();
            return textArea;
        }

        /// <summary>
        /// A font asset with only its name set.
        /// </summary>
        private static TMP_FontAsset Font(string name)
        {
            TMP_FontAsset font = new TMP_FontAsset();
            font.name = name;
            return font;
        }

        /// <summary>
        /// Fills each Entity_*Text field of the resource manager from src/resource/text/Entity_*Text.json.
        /// </summary>
        private static void LoadTextTables(ResourceManager rm)
        {
            // Files are read from a text folder under the application's base directory and named
            // after the field's type, so a field of type Entity_XText reads Entity_XText.json.
            string dir = Path.Combine(AppContext.BaseDirectory, "text");
            // System.Text.Json skips public fields unless IncludeFields is set, so without it the
            // tables' public fields would stay empty.
            var options = new JsonSerializerOptions { IncludeFields = true };
            // GetFields with no flags lists public fields only. The match is on the field's type
            // name, so two fields of one type read the same file.
            foreach (FieldInfo field in typeof(ResourceManager).GetFields())
            {
                if (field.FieldType.Name.StartsWith("Entity_"))
                {
                    string json = File.ReadAllText(Path.Combine(dir, field.FieldType.Name + ".json"));
                    field.SetValue(rm, JsonSerializer.Deserialize(json, field.FieldType, options));
                }
            }
        }

        /// <summary>
        /// Sets a public or private instance field by name. GetField returns null for an unknown
        /// name, and the SetValue call then throws NullReferenceException, so a renamed field stops
        /// Build.
        /// </summary>
        private static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }
    }
}
