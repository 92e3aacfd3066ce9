/*
 * Keeps a scene's textures, sounds, fonts, fade screens and localized text in one component. Two
 * Addressables coroutines fill name-keyed dictionaries of audio clips and textures. A
 * reference-counted texture map and a voice map then hand those assets out by resource name.
 * FirstAssetLoader and SecondAssetLoader must finish before LoadTexture is used, because
 * LoadTexture resolves names only through those dictionaries and otherwise gets a blank
 * placeholder. The phase load and unload methods walk the texture and sound name lists of Config
 * load phases, while the remaining methods toggle fade and effect screens, return text cells
 * indexed by Setting.language, and name input buttons.
 */
using System;
using System.Collections.Generic;
using config;
using coreSystem;
using coreSystem.sound;
using Rewired;
using setting;
using UnityEngine;
using UnityEngine.AddressableAssets;
using TMPro;
using util;
using UnityEngine.SceneManagement;
 
namespace resource
{

    // リソース全体を管理するためのクラスです。
    public class ResourceManager : MonoBehaviour
    {

        // リソース管理のためのパスマップ情報が記述されているコンフィグです。
        public Config m_config;

        // sound managerです
        public SoundManager m_soundManager;
        // graphics contextです
        public GraphicsContext m_graphicsContext;
        // フォント
        public TMP_FontAsset[] m_font;
        /// <summary>
        /// Chosen from m_font by Setting.language in LoadFontFile and SetFontFile, so m_font needs
        /// one entry for every language index in use.
        /// </summary>
        public TMP_FontAsset m_defaultFont;

        // テクスチャのスロットインデックスです。
        public int slotIndexTexture;

        // 表示サイズです
        public Util.SizeInt2D m_displaySize;


        // 現在のロード状態を参照します。
        public bool isLoading;
        public bool isFinished;

        /// <summary>
        /// Assigned a fixed value in Initialize; no other method of this class reads it.
        /// </summary>
        public uint defColor_blueScr;

        // テクスチャマップです。
        [Header("-------- 以上、テキスト --------")]
        private Dictionary<string, ResTextureList> m_textureMap = new Dictionary<string, ResTextureList>();

        // ボイスデータマップです。
        private Dictionary<string, ResVoice> m_voiceDataMap = new Dictionary<string, ResVoice>();

        [SerializeField]
        public GameObject[] ParentObj;
        [SerializeField]
        public GameObject baseScreenPrefab;
        [SerializeField]
        public GameObject charaScreenPrefab;
        [SerializeField]
        public GameObject BGScreenPrefab;
        /// <summary>
        /// copyScreenScreenPrefab and copyScreenScreenCamera are paired by index:
        /// SetFadeScreenEnable and SetFadeScreenDisable switch the same index in both arrays.
        /// </summary>
        [SerializeField]
        public GameObject[] copyScreenScreenPrefab;
        [SerializeField]
        public GameObject[] copyScreenScreenCamera;
        [SerializeField]
        public TextArea textAreaPrefab;
        [SerializeField]
        public Texture2D[] ruleTexture;
        /// <summary>
        /// Effect screens read entries from index 3 onward (see GetEfffectScreenMaterial), so
        /// effect id 1 needs at least five materials here.
        /// </summary>
        [SerializeField]
        public Material[] fadeMaterial;
        /// <summary>
        /// effectFadeCamera and effectFadeScreen are paired by index in SetEffectScreenEnable,
        /// while GetEffectFadeScreenEnableId looks only at the screens.
        /// </summary>
        [SerializeField]
        public GameObject[] effectFadeCamera;
        [SerializeField]
        public Canvas[] effectFadeScreen;
        [SerializeField]
        public Material uiDefaultMat;
        [SerializeField]
        public Material uiCharaDefaultMat;
        [SerializeField]
        public Material colorScreenMat;
        [SerializeField]
        public Material resultBugFadeMat;
        [SerializeField]
        public Camera mainCamera;

        [Space(10f)]
        [Header("-------- 以下、テキスト --------")]
        [SerializeField]
        public Entity_ScreenText screenText;
        /// <summary>
        /// Each text asset below is read as sheets[file].list[row].text[language] by its matching
        /// getter further down, so every row needs an entry for each language index
        /// Setting.language can hold.
        /// </summary>
        public Entity_OthersText othersText;
        public Entity_CharaText charaText;
        public Entity_ScenarioBaseText scenarioBaseText;
        public Entity_ScenarioRERSText scenarioRERSText;
        public Entity_ScenarioTutorialText scenarioTutorialText;
        public Entity_ScenarioEndingText scenarioEndingText;
        public Entity_ScenarioWithoutText scenarioWithoutText;
        public Entity_ScenarioCipiText scenarioCipiText;
        public Entity_ScenarioCometText scenarioCometText;
        public Entity_ScenarioGinaText scenarioGinaText;
        public Entity_ScenarioJonasText scenarioJonasText;
        public Entity_ScenarioKukulText scenarioKukulText;
        public Entity_ScenarioOtomeText scenarioOtomeText;
        public Entity_ScenarioRakioText scenarioRakioText;
        public Entity_ScenarioRamnantText scenarioRemnantText;
        public Entity_ScenarioSetsuText scenarioSetsuText;
        public Entity_ScenarioShaminText scenarioShaminText;
        public Entity_ScenarioSigeText scenarioShigeText;
        public Entity_ScenarioSQText scenarioSQText;
        public Entity_ScenarioStellaText scenarioStellaText;
        public Entity_ScenarioYurikoText scenarioYurikoText;


        //----ヘルプ用

        [SerializeField]
        public TMP_FontAsset m_helpKeyboardFont;
        [SerializeField]
        public UnityEngine.Sprite[] m_helpKeybordIcon;

        // テクスチャの管理情報です。
        public class ResTextureList
        {
            /// <summary>
            /// Reference count: LoadTexture and SetTexture add one per request and UnloadTexture
            /// subtracts one; the entry itself stays in m_textureMap.
            /// </summary>
            public int count;
            public bool isFixed;
            /// <summary>
            /// Set to 0 by both LoadTexture and SetTexture.
            /// </summary>
            public int slot;
            /// <summary>
            /// Filled by LoadTexture with the texture's pixel size and isMadeInGame false;
            /// SetTexture leaves it at its default value.
            /// </summary>
            public GraphicsContext.TextureUserInfo userInfo;
            public Texture2D texture;
        }

        // ボイスの管理情報です。
        public struct ResVoice
        {
            /// <summary>
            /// ResVoice is a struct, so code that changes count must write the modified copy back
            /// into m_voiceDataMap, as LoadVoiceData and UnloadVoiceData do.
            /// </summary>
            public int count;
            public bool isFixed;
            /// <summary>
            /// Holds the value found for the resource name in m_config.m_soundPathMap.
            /// </summary>
            public string id;
        }

        ////----------------------
        ////アセットローディング
        ////----------------------
        
        private Dictionary<string, AudioClip> bgmDic = new Dictionary<string, AudioClip>();
        /// <summary>
        /// Filled from the "SE" label in SecondAssetLoader and read by GetVoiceData; keys are
        /// AudioClip names.
        /// </summary>
        private Dictionary<string, AudioClip> voiceDic = new Dictionary<string, AudioClip>();

        /// <summary>
        /// The texture dictionaries below are keyed by asset name and searched by
        /// GetResourceTexture in a fixed order: pre, title, help, system, background, chara,
        /// Event_C, Event_M. When a name exists in more than one, the earlier dictionary wins.
        /// </summary>
        private Dictionary<string, Texture2D> preTexDic = new Dictionary<string, Texture2D>();
        private Dictionary<string, Texture2D> titleTexDic = new Dictionary<string, Texture2D>();
        private Dictionary<string, Texture2D> helpTexDic = new Dictionary<string, Texture2D>();
        private Dictionary<string, Texture2D> systemTexDic = new Dictionary<string, Texture2D>();
        private Dictionary<string, Texture2D> charaTexDic = new Dictionary<string, Texture2D>();
        private Dictionary<string, Texture2D> bgTexDic = new Dictionary<string, Texture2D>();
        private Dictionary<string, Texture2D> eventCTexDic = new Dictionary<string, Texture2D>();
        private Dictionary<string, Texture2D> eventMTexDic = new Dictionary<string, Texture2D>();
        

        /// <summary>
        /// Coroutine, so it must be driven by StartCoroutine or another IEnumerator runner. It
        /// loads every AudioClip labelled "BGM" into bgmDic, then every Texture2D labelled
        /// "PreCommon" into preTexDic, the second load starting only after the first completes.
        /// </summary>
        public System.Collections.IEnumerator FirstAssetLoader()
        {
            Debug.Log("First Loader Start");

            // Addressable Assetsから非同期でロード
            var BGMHandles = Addressables.LoadAssetsAsync<AudioClip>("BGM", null);
            // Yielding null rechecks IsDone once per frame, so the wait does not block the main
            // thread.
            while (!BGMHandles.IsDone)
            {
                yield return null;
            }
            // ロードしたアセットを辞書化
            foreach (AudioClip loadObject in BGMHandles.Result)
            {
                // Indexer assignment rather than Add, so a duplicate clip name replaces the
                // earlier clip instead of throwing.
                bgmDic[loadObject.name] = loadObject;
            }


            // Addressable Assetsから非同期でロード
            var preCoHandles = Addressables.LoadAssetsAsync<Texture2D>("PreCommon", null);
            while (!preCoHandles.IsDone)
            {
                yield return null;
            }
            // ロードしたアセットを辞書化
            foreach (Texture2D loadObject in preCoHandles.Result)
            {
                preTexDic[loadObject.name] = loadObject;
            }

        }
        
        /// <summary>
        /// Loads SE clips and then title, help, system, language-specific pre, character,
        /// background and two event texture groups, one label after another, each waiting for the
        /// previous one. When run after FirstAssetLoader, the language-specific pre textures
        /// replace PreCommon textures of the same name in preTexDic.
        /// </summary>
        public System.Collections.IEnumerator SecondAssetLoader()
        {
            Debug.Log("Second Loader Start");
            // Addressable Assetsから非同期でロード
            string[] suffix = {"_JP","_EN","_ZH"};
            
            // Setting.language indexes suffix, so it must be 0, 1 or 2; for example language 1
            // gives "Pre_EN", "Title_EN", "System_EN" and "Help_EN", and any other value throws
            // IndexOutOfRangeException.
            string pre = "Pre" + suffix[Setting.language];
            string title = "Title" + suffix[Setting.language];
            string system = "System" + suffix[Setting.language];
            string help = "Help" + suffix[Setting.language];
            

            // Clips from the "SE" label go into voiceDic, the dictionary GetVoiceData serves.
            var VoiceHandles = Addressables.LoadAssetsAsync<AudioClip>("SE", null);
            while (!VoiceHandles.IsDone)
            {
                yield return null;
            }
            // ロードしたアセットを辞書化
            foreach (AudioClip loadObject in VoiceHandles.Result)
            {
                voiceDic[loadObject.name] = loadObject;
            }

            // Addressable Assetsから非同期でロード
            var titleHandles = Addressables.LoadAssetsAsync<Texture2D>(title, null);
            while (!titleHandles.IsDone)
            {
                yield return null;
            }
            // ロードしたアセットを辞書化
            foreach (Texture2D loadObject in titleHandles.Result)
            {
                titleTexDic[loadObject.name] = loadObject;
            }


            // Addressable Assetsから非同期でロード
            var helpHandles = Addressables.LoadAssetsAsync<Texture2D>(help, null);
            while (!helpHandles.IsDone)
            {
                yield return null;
            }
            // ロードしたアセットを辞書化
            foreach (Texture2D loadObject in helpHandles.Result)
            {
                helpTexDic[loadObject.name] = loadObject;
            }


            // Addressable Assetsから非同期でロード
            var systemHandles = Addressables.LoadAssetsAsync<Texture2D>(system, null);
            while (!systemHandles.IsDone)
            {
                yield return null;
            }
            // ロードしたアセットを辞書化
            foreach (Texture2D loadObject in systemHandles.Result)
            {
                systemTexDic[loadObject.name] = loadObject;
            }


            // Addressable Assetsから非同期でロード
            var preHandles = Addressables.LoadAssetsAsync<Texture2D>(pre, null);
            while (!preHandles.IsDone)
            {
                yield return null;
            }
            // ロードしたアセットを辞書化
            foreach (Texture2D loadObject in preHandles.Result)
            {
                // Same dictionary as the PreCommon textures from FirstAssetLoader; entries with
                // the same name are overwritten here.
                preTexDic[loadObject.name] = loadObject;
            }


            // Addressable Assetsから非同期でロード
            var charaHandles = Addressables.LoadAssetsAsync<Texture2D>("Chara", null);
            while (!charaHandles.IsDone)
            {
                yield return null;
            }
            // ロードしたアセットを辞書化
            foreach (Texture2D loadObject in charaHandles.Result)
            {
                charaTexDic[loadObject.name] = loadObject;
            }

            
            // Addressable Assetsから非同期でロード
            var bgHandles = Addressables.LoadAssetsAsync<Texture2D>("BackGround", null);
            while (!bgHandles.IsDone)
            {
                yield return null;
            }
            // ロードしたアセットを辞書化
            foreach (Texture2D loadObject in bgHandles.Result)
            {
                bgTexDic[loadObject.name] = loadObject;
            }


             // Addressable Assetsから非同期でロード
            var eventCHandles = Addressables.LoadAssetsAsync<Texture2D>("Event_C", null);
            while (!eventCHandles.IsDone)
            {
                yield return null;
            }
            // ロードしたアセットを辞書化
            foreach (Texture2D loadObject in eventCHandles.Result)
            {
                eventCTexDic[loadObject.name] = loadObject;
            }
            
            
            // Addressable Assetsから非同期でロード
            var eventMHandles = Addressables.LoadAssetsAsync<Texture2D>("Event_M", null);
            while (!eventMHandles.IsDone)
            {
                yield return null;
            }
            // ロードしたアセットを辞書化
            foreach (Texture2D loadObject in eventMHandles.Result)
            {
                eventMTexDic[loadObject.name] = loadObject;
            }

        }

        /// <summary>
        ///  リソースを初期化します。
        /// </summary>
        /// <param name="config">コンフィグ</param>
        public int Initialize(Config config, SoundManager soundManager, GraphicsContext graphicsContext, Util.SizeInt2D displaySize)
        {
            // Stores the collaborators before anything else, because LoadFontFile and later
            // texture work depend on them.
            m_config = config;
            m_soundManager = soundManager;
            m_graphicsContext = graphicsContext;
            m_displaySize = displaySize;
            // Back-reference from the graphics context to this manager; a null graphicsContext
            // throws NullReferenceException here.
            m_graphicsContext.m_resourceManager = this;
            
            defColor_blueScr = 6849279;

            // The font follows Setting.language, so the language must be set before Initialize
            // runs; the method reports 1 in every case.
            LoadFontFile();

            return 1;
        }

        /// <summary>
        ///  リソースの終了処理を行います。
        /// </summary>
        public int MyFinalize()
        {

            // Nothing is released; the method only returns 1.
            return 1;
        }

        /// <summary>
        ///  メインゲームに必要なリソースを読み込みます。
        /// </summary>
        public int LoadGameSceneData()
        {
            // Adds references for every texture and sound listed in load phase 2;
            // UnloadGameSceneData walks the same phase through UnloadPhase.
            LoadPhase(m_config.m_loadPhase2);
            return 1;
        }

        /// <summary>
        ///  メインゲームに必要なリソースを破棄します。
        /// </summary>
        public int UnloadGameSceneData()
        {
            UnloadPhase(m_config.m_loadPhase2);
            return 1;
        }

        /// <summary>
        ///  メニューゲームに必要なリソースを読み込みます。
        /// </summary>
        public int LoadMenuSceneData(int type)
        {
            // Phase 1 is loaded first, then the two title textures picked by type.
            LoadPhase(m_config.m_loadPhase1);

            // For example type 2 gives "title2" and "title_exit2", while type 1 gives "title1" and
            // plain "title_exit". Both names must exist in m_config.m_texturePathMap, or
            // LoadTexture throws.
            string resourceName = "title";
            resourceName += type;
            LoadTexture(resourceName);
            string resourceName2 = "title_exit";
            if (type >= 2)
            {
                resourceName2 += "2";
            }
            LoadTexture(resourceName2);

            return 1;
        }

        /// <summary>
        ///  メニューゲームに必要なリソースを破棄します。
        /// </summary>
        public int UnloadMenuSceneData()
        {
            UnloadPhase(m_config.m_loadPhase1);
            // Every title variant is released because the type given to LoadMenuSceneData is not
            // kept; UnloadTexture returns early for names not in the map, so releasing ones never
            // loaded changes nothing.
            UnloadTexture("title0");
            UnloadTexture("title1");
            UnloadTexture("title2");
            UnloadTexture("title3");
            UnloadTexture("title_exit");
            UnloadTexture("title_exit2");

            return 1;
        }

        /// <summary>
        ///  全体で共通するリソースを読み込みます。
        /// </summary>
        public int LoadAllSceneData()
        {
            // This phase is shared by all scenes; GetTextureNum and GetVoiceNum subtract its list
            // sizes.
            LoadPhase(m_config.m_loadPhaseAll);
            return 1;
        }

        /// <summary>
        ///  全体で共通するリソースを破棄します。
        /// </summary>
        public int UnloadAllSceneData()
        {
            UnloadPhase(m_config.m_loadPhaseAll);
            return 1;
        }

        /// <summary>
        ///  すべてのテクスチャを破棄します。再起動時にforceで呼び出します。
        /// </summary>
        public int UnloadAllData(bool force = false, bool unloadTexFiles = false)
        {
            // Iterates a copy so that UnloadTexture's write-backs into m_textureMap do not touch
            // the dictionary being enumerated.
            Dictionary<string, ResTextureList> ref_m_textureMap = new Dictionary<string, ResTextureList>(m_textureMap);
            foreach (string key in ref_m_textureMap.Keys)
            {
                UnloadTexture(key, force);
            }

            // The copy holds the same ResTextureList objects, since that type is a class, so the
            // lowered counts stay visible after the swap.
            m_textureMap = ref_m_textureMap;

            // Same snapshot pattern for the voice entries, each passed to UnloadVoiceData.
            Dictionary<string, ResVoice> ref_m_voiceDataMap = new Dictionary<string, ResVoice>(m_voiceDataMap);
            foreach (string key in ref_m_voiceDataMap.Keys)
            {
                UnloadVoiceData(key, force);
            }

            m_voiceDataMap = ref_m_voiceDataMap;

            return 1;
        }

        /// <summary>
        /// 使っているリソースの収集とキャッシュの格納します。
        /// </summary>
        public void SetAndClearCache()
        {

            // Has no effect; returns immediately.
            return;
        }



        /// <summary>
        /// リソース名からテクスチャを取得します。
        /// </summary>
        /// <param name="resourceName">リソース名</param>
        public ResTextureList GetTexture(string resourceName)
        {

            // Returns the bookkeeping entry, not the Texture2D itself, and null when the name was
            // never loaded or set. Entries whose count has fallen to zero are still returned,
            // because UnloadTexture does not remove them.
            if (!m_textureMap.ContainsKey(resourceName))
            {
                return null;
            }

            return m_textureMap[resourceName];
        }

        /// <summary>
        ///  フォントのロードを行います。
        /// </summary>
        public int LoadFontFile()
        {
            // ロード中にします。
            isLoading = true;

            // ロード
            m_defaultFont = m_font[Setting.language];

            // 完了扱いにします。
            isLoading = false;

            // The font switch is synchronous, so isLoading is back to false before the call
            // returns; the result is 1.
            return 1;
        }

        /// <summary>
        ///  フォントのロードを行います。
        /// </summary>
        public void SetFontFile()
        {
            // Same selection as LoadFontFile without touching isLoading; call it after
            // Setting.language changes so m_defaultFont follows the new language.
            m_defaultFont = m_font[Setting.language];
        }

        /// <summary>
        /// Empty body; calls have no effect.
        /// </summary>
        public void UpdateDP()
        {
        }

        /// <summary>
        /// リソース名に対応するテクスチャを取得します。
        /// </summary>
        /// <param name="resourceName">リソース名</param>
        public int LoadTexture(string resourceName, bool isFixed = false)
        {

            // A name already present only gains a reference and its texture is not fetched again,
            // so a later UI mode change reaches loaded entries only through ChangeUITexture.
            if (m_textureMap.ContainsKey(resourceName))
            {
                ResTextureList lm_texture = m_textureMap[resourceName];

                lm_texture.count++;
                m_textureMap[resourceName] = lm_texture;

                return 1;
            }

            // The config path is split on '/', and the second piece is used as the asset name, so
            // the path must yield at least two pieces. A name missing from m_texturePathMap throws
            // KeyNotFoundException before any entry is made.
            string realPath = m_config.m_texturePathMap[resourceName];
            List<string> split = Util.Split(realPath, new char[] { '/' });

            ResTextureList texture = new ResTextureList();
            texture.count = 1;
            texture.isFixed = isFixed;
            // GetResourceTexture adds any keyboard, gamepad or language suffix and falls back to a
            // new blank texture, so the width and height below are read from an actual object.
            texture.texture = GetResourceTexture(split[1]);
            GraphicsContext.TextureUserInfo uinfo = default;
            // The size comes from the resolved texture; for the fallback that is 1280 by 720.
            uinfo.size = new Vector2(texture.texture.width, texture.texture.height);
            uinfo.isMadeInGame = false;
            texture.userInfo = uinfo;
            texture.slot = 0;
            m_textureMap[resourceName] = texture;

            return 1;
        }
        
        /// <summary>
        /// Re-resolves textures that depend on pf_uiMode, so already loaded entries switch between
        /// their _KB and _GP variants after the UI mode changes. Each key is used directly as the
        /// asset name. Names not in m_textureMap are skipped rather than loaded, and counts and
        /// userInfo are left as they were.
        /// </summary>
        public void ChangeUITexture()
        {
            string[] targetTexture = 
                {
                    "titleAll",
                    "vote",
                    "setup",
                    "paramChange",
                    "gallery",
                    "interface",
                    "help",
                    "data_all",
                    "menu_keyconfig",
                    "entry",

                    "help_cont01_05",
                    "help_cont01_09",
                    "help_cont02_01",
                    "help_cont02_02",
                    "help_cont02_03",
                    "help_cont02_04",
                    "help_cont02_05",
                    "help_cont02_06",
                    "help_cont02_07",
                    "help_cont02_08",
                    "help_cont02_09",
                    "help_cont02_10",
                    "help_cont02_11",
                    "help_cont02_12",
                    "help_cont03_01",
                    "help_cont03_02",
                    "help_cont04_08",
                    "help_cont05_07",
                    "help_cont05_08"
                };

            foreach(var tt in targetTexture)
            {
                if(m_textureMap.ContainsKey(tt))
                {
                    // ResTextureList is a class, so assigning through the indexer updates the
                    // shared entry in place and any caller holding it from GetTexture sees the new
                    // texture.
                    m_textureMap[tt].texture = GetResourceTexture(tt);
                }
            }
            
        }

        /// <summary>
        /// リソース名に対応するテクスチャを取得します。
        /// </summary>
        /// <param name="resourceName">リソース名</param>
        /// <param name="texture">テクスチャ</param>
        public int SetTexture(string resourceName, Texture2D texture, bool isFixed = false)
        {
            // Same counting as LoadTexture: an existing name only gains a reference, and the
            // texture passed in is ignored.
            if (m_textureMap.ContainsKey(resourceName))
            {
                ResTextureList lm_texture = m_textureMap[resourceName];

                lm_texture.count++;
                m_textureMap[resourceName] = lm_texture;

                return 1;
            }

            // The texture comes from the caller rather than the asset dictionaries, so no name
            // mapping or fallback applies and userInfo keeps its default.
            ResTextureList lod_tmptexture = new ResTextureList();

            lod_tmptexture.count = 1;
            lod_tmptexture.isFixed = isFixed;
            lod_tmptexture.texture = texture;
            lod_tmptexture.slot = 0;

            m_textureMap[resourceName] = lod_tmptexture;

            return 1;
        }

        /// <summary>
        /// リソース名に対応するテクスチャを破棄して開放します。
        /// </summary>
        /// <param name="resourceName">リソース名</param>
        /// <param name="force">アプリ終了時など強制的に削除するには、trueに設定</param>
        public int UnloadTexture(string resourceName, bool force = false)
        {

            // Unknown names are accepted without change and still report 1.
            if (!m_textureMap.ContainsKey(resourceName))
            {
                return 1;
            }

            ResTextureList texture = m_textureMap[resourceName];

            // Only the count changes; the entry and its texture stay in the map.
            texture.count -= 1;

            m_textureMap[resourceName] = texture;

            return 1;
        }

        ////--------------------
        ////ローディング時代は上に
        ////--------------------

        /// <summary>
        /// リソース名に対応するテクスチャを取得します。
        /// </summary>
        /// <param name="_resourceName">リソース名</param>
        private Texture2D GetResourceTexture(string _resourceName)
        {

            // The name is first mapped to its UI-mode or language variant, for example "vote" to
            // "vote_KB" or "vote_GP", and the dictionaries are searched with the mapped name. When
            // none has it, a new 1280x720 RGB24 texture without mipmaps is created on every miss
            // and stored nowhere.
            string resourceName = GetResourceTextureName(_resourceName);            

            // 前処理で取得しているテクスチャ
            if (preTexDic.ContainsKey(resourceName))
            {
                return preTexDic[resourceName];
            }

            // タイトル画面
            if (titleTexDic.ContainsKey(resourceName))
            {
                return titleTexDic[resourceName];
            }

            // ヘルプ画面
            if (helpTexDic.ContainsKey(resourceName))
            {
                return helpTexDic[resourceName];
            }

            // システム画面
            if (systemTexDic.ContainsKey(resourceName))
            {
                return systemTexDic[resourceName];
            }

            // 背景
            if (bgTexDic.ContainsKey(resourceName))
            {
                return bgTexDic[resourceName];
            }

            // キャラクタ
            if (charaTexDic.ContainsKey(resourceName))
            {
                return charaTexDic[resourceName];
            }

            // イベント
            if (eventCTexDic.ContainsKey(resourceName))
            {
                return eventCTexDic[resourceName];
            }

            // イベント
            if (eventMTexDic.ContainsKey(resourceName))
            {
                return eventMTexDic[resourceName];
            }

            // 最後にフェイルセーフ
            return new Texture2D(1280,720,TextureFormat.RGB24,false);
        }



        private string GetResourceTextureName(string resourceName)
        {
            string targetName = resourceName;
            // Reads the UI mode from the save data, so save data must be loaded before textures
            // are resolved; mode 0 selects keyboard variants.
            int ui_Mode = gnosia.Data.sp.m_glm.m_saveDataManager.m_gameData.pf_uiMode;

            // キーボードかゲームパッドか
            if (targetName.Equals("titleAll")     ||
                targetName.Equals("entry")        ||
                targetName.Equals("vote")         ||
                targetName.Equals("setup")        ||
                targetName.Equals("paramChange")  ||
                targetName.Equals("gallery")      ||
                targetName.Equals("data_all")     ||
                targetName.Equals("menu_keyconfig")
                ||
                targetName.Equals("interface")    ||
                targetName.Equals("help_cont01_05") ||
                targetName.Equals("help_cont01_09") ||
                targetName.Equals("help_cont02_01") ||
                targetName.Equals("help_cont02_02") ||
                targetName.Equals("help_cont02_03") ||
                targetName.Equals("help_cont02_04") ||
                targetName.Equals("help_cont02_05") ||
                targetName.Equals("help_cont02_06") ||
                targetName.Equals("help_cont02_07") ||
                targetName.Equals("help_cont02_08") ||
                targetName.Equals("help_cont02_09") ||
                targetName.Equals("help_cont02_10") ||
                targetName.Equals("help_cont02_11") || 
                targetName.Equals("help_cont02_12") ||
                targetName.Equals("help_cont03_01") ||
                targetName.Equals("help_cont03_02") ||
                targetName.Equals("help_cont04_08") ||
                targetName.Equals("help_cont05_07") ||
                targetName.Equals("help_cont05_08") ||
                targetName.Equals("help")           
            )
            {
                // Any non-zero mode selects the gamepad variant, for example "help_cont02_03"
                // becomes "help_cont02_03_GP".
                if(ui_Mode == 0)    targetName += "_KB";
                else                targetName += "_GP";
            }
            // 日本語か英語か
            else if(targetName.Equals("data_chara_1")  ||
                targetName.Equals("data_chara_2")  ||
                targetName.Equals("data_chara_3")  ||
                targetName.Equals("data_chara_4")  ||
                targetName.Equals("data_chara_5")  ||
                targetName.Equals("data_chara_6")  ||
                targetName.Equals("data_chara_7")  ||
                targetName.Equals("data_chara_8")  ||
                targetName.Equals("data_chara_9")  ||
                targetName.Equals("data_chara_10") ||
                targetName.Equals("data_chara_11") ||
                targetName.Equals("data_chara_12") ||
                targetName.Equals("data_chara_13") ||
                targetName.Equals("data_chara_14")
            )
            {
                // Only the Japanese language index gets "_JP"; every other index gets "_EN", so
                // "data_chara_7" becomes "data_chara_7_EN" in that case.
                if(Setting.language == (int)system.LanguageType.Japanese)    targetName += "_JP";
                else                targetName += "_EN";
            }

            // Names in neither list come back unchanged.
            return targetName;
        }
        ////----------------------
        ////アセットローディング
        ////--------------------


        /// <summary>
        /// ボイスが今登録されているかどうかチェックします。
        /// </summary>
        /// <param name="resourceName">リソース名</param>
        public bool CheckVoiceData(string resourceName)
        {
            // Returns true when the name is not yet registered in m_voiceDataMap and false when it
            // is.
            return !m_voiceDataMap.ContainsKey(resourceName);
        }

        /// <summary>
        /// リソース名に対応する読み込むボイスの情報を登録します。
        /// </summary>
        /// <param name="resourceName">リソース名</param>
        public int LoadVoiceData(string resourceName, bool isFixed = false)
        {

            // A repeated registration only raises the count; the stored id stays as set by the
            // first call.
            if (m_voiceDataMap.ContainsKey(resourceName))
            {


                ResVoice voice = m_voiceDataMap[resourceName];

                voice.count += 1;

                m_voiceDataMap[resourceName] = voice;

                return 1;
            }

            ResVoice tmpVoice = new ResVoice();

            tmpVoice.count = 1;
            tmpVoice.isFixed = isFixed;
            // The name must be a key of m_config.m_soundPathMap, or the indexer throws
            // KeyNotFoundException before anything is added.
            tmpVoice.id = m_config.m_soundPathMap[resourceName];
            // Add cannot meet a duplicate key here, because existing names returned above.
            m_voiceDataMap.Add(resourceName, tmpVoice);

            return 1;
        }

        /// <summary>
        /// 名前からBGMを取得する
        /// </summary>
        /// <param name="resourceName">リソース名</param>
        public AudioClip GetBGMData(string resourceName)
        {

            // Looks up clips loaded by FirstAssetLoader; null when the name is absent, which
            // includes any call before that coroutine has finished.
            if (!bgmDic.ContainsKey(resourceName))
            {
                return null;
            }
            return bgmDic[resourceName];
        }

        /// <summary>
        /// 名前からソースボイスを取得する
        /// </summary>
        /// <param name="resourceName">リソース名</param>
        public AudioClip GetVoiceData(string resourceName)
        {
            // Serves clips from the "SE" label loaded by SecondAssetLoader, returning null for
            // unknown names or before loading completes; m_voiceDataMap is not consulted.
            if (!voiceDic.ContainsKey(resourceName))
            {
                return null;
            }
            return voiceDic[resourceName];
        }

        /// <summary>
        /// リソース名に対応する読み込むボイスの情報を破棄します。
        /// </summary>
        /// <param name="resourceName">リソース名</param>
        public int UnloadVoiceData(string resourceName, bool force = false)
        {
            // Unknown names return 1 without changes.
            if (!m_voiceDataMap.ContainsKey(resourceName))
            {
                return 1;
            }

            ResVoice voice = m_voiceDataMap[resourceName];

            voice.count += 1;

            // The struct copy is written back so that the change reaches the map.
            m_voiceDataMap[resourceName] = voice;

            return 1;
        }

        /// <summary>
        /// テクスチャの読み込み状態を取得します。
        /// </summary>
        public int GetTextureNum()
        {

            // ロードフェーズの読み込み数を除いてロードされているとみなします。
            return m_textureMap.Count - m_config.m_loadPhaseAll.textures.Count - m_config.m_loadPhase2.textures.Count;
        }

        /// <summary>
        /// ボイスの読み込み状態を取得します。
        /// </summary>
        public int GetVoiceNum()
        {

            // ロードフェーズの読み込み数を除いてロードされているとみなします。
            return m_voiceDataMap.Count - m_config.m_loadPhaseAll.sounds.Count;
        }

        /// <summary>
        /// フェーズのロード処理を行います。
        /// </summary>
        private void LoadPhase(LoadPhase phase)
        {
            // テクスチャの読み込み要求です。

            foreach (string texture in phase.textures)
            {
                // Each texture gains one reference; a name missing from m_texturePathMap throws
                // and stops the rest of the phase.
                LoadTexture(texture);
            }

            // In every branch below, each name in phase.sounds is passed to LoadVoiceData once.
            if (phase.soundMemory > 0)
            {

                // ボイスメモリが足りないかどうかチェックします。

                bool isMemoryFull = false;
                foreach (string sound in phase.sounds)
                {
                    // CheckVoiceData is true for a name not yet in m_voiceDataMap, so isMemoryFull
                    // becomes true as soon as one sound of the phase is new.
                    if (CheckVoiceData(sound))
                    {
                        isMemoryFull = true;
                        break;
                    }
                }

                if (isMemoryFull)
                {
                    foreach (string sound in phase.sounds)
                    {
                        LoadVoiceData(sound);
                    }
                }
                else
                {
                    // ボイスを再生キューに入れます。
                    foreach (string sound in phase.sounds)
                    {
                        LoadVoiceData(sound);
                    }
                }

            }
            else
            {
                // ボイスを再生キューに入れます。
                foreach (string sound in phase.sounds)
                {
                    LoadVoiceData(sound);
                }

            }
        }

        /// <summary>
        /// フェーズのアンロード処理を行います。
        /// </summary>
        private void UnloadPhase(LoadPhase phase)
        {

            // Sounds are handled before textures, each call with force set to true.
            foreach (string sound in phase.sounds)
            {
                UnloadVoiceData(sound, true);
            }

            foreach (string texture in phase.textures)
            {
                UnloadTexture(texture, true);
            }
        }

        /// <summary>
        /// 現在可能であるエフェクトフェードスクリーンのインデックスを返します。
        /// </summary>
        public int GetEffectFadeScreenEnableId()
        {
            // Returns the first inactive effect screen among indexes 0 and 1, and 2 when both are
            // active.
            if (!effectFadeScreen[0].gameObject.activeSelf)
            {
                return 0;
            }
            else if (!effectFadeScreen[1].gameObject.activeSelf)
            {
                return 1;
            }
            else
            {
                // 足りなくなったら増やして。
                return 2;
            }
        }

        public void SetEffectScreenEnable(int _id, bool _enable, int _sortingOrder = -1)
        {
            // Camera and screen share the index; the sorting order is written even when disabling,
            // and is -1 when the caller gives none.
            effectFadeCamera[_id].SetActive(_enable);
            effectFadeScreen[_id].sortingOrder = _sortingOrder;
            effectFadeScreen[_id].gameObject.SetActive(_enable);
        }

        public Material GetEfffectScreenMaterial(int _id)
        {
            // Effect materials start at index 3 of fadeMaterial: id 0 reads element 3 and id 1
            // reads element 4.
            return fadeMaterial[3 + _id];
        }

        /// <summary>
        /// 現在可能であるフェードスクリーンのインデックスを返します。
        /// </summary>
        public int GetFadeScreenEnableId()
        {
            // Only camera 0 is tested: an inactive camera 0 yields 0, and otherwise 1 is returned
            // whatever the state of camera 1.
            if (!copyScreenScreenCamera[0].activeSelf)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        public void SetFadeScreenEnable(int _id, int _depth)
        {
            // The object needs Canvas and CanvasGroup components; alpha is reset to 1 so the
            // screen starts fully opaque whatever value it held before.
            copyScreenScreenPrefab[_id].GetComponent<Canvas>().sortingOrder = _depth;
            copyScreenScreenPrefab[_id].GetComponent<CanvasGroup>().alpha = 1.0f;
            copyScreenScreenPrefab[_id].SetActive(true);
            copyScreenScreenCamera[_id].SetActive(true);
        }

        public void SetFadeScreenDisable(int _id)
        {
            // Turns off both objects of the pair without touching sorting order or alpha, which
            // SetFadeScreenEnable sets again.
            copyScreenScreenPrefab[_id].SetActive(false);
            copyScreenScreenCamera[_id].SetActive(false);
        }

        private string RemoveMetaString(string str)
        {
            // Turns escape sequences stored in the text cells into real characters: a backslash
            // followed by n becomes a newline, and a backslash followed by a double quote becomes
            // a double quote. For example a cell reading First\nSecond, with a literal backslash,
            // comes back on two lines.
            string str2 = str;
            // メタ文字を処理して除去していきます。現在は`\n`と`\"`のみです。

            if (str2.Contains("\\n"))
            {
                // The Contains test only skips work; Replace alone would give the same string.
                str2 = str2.Replace("\\n", "\n");
            }
            if (str2.Contains("\\\""))
            {
                str2 = str2.Replace("\\\"", "\"");
            }

            return str2;
        }

        /// <summary>
        /// The index chain is sheet, then row, then language column, and any index out of range
        /// throws; the cell passes through RemoveMetaString.
        /// </summary>
        public string GetScreenText(int screenId, int listId)
        {
            int setting_language = setting.Setting.language;
            return RemoveMetaString(screenText.sheets[screenId].list[listId].text[setting_language]);
        }

        public string GetOthersText(int fileId, int listId)
        {
            // Same lookup on othersText, with no face suffix.
            return RemoveMetaString(othersText.sheets[fileId].list[listId].text[Setting.language]);
        }

        /// <summary>
        /// A faceId of 0 or more is appended to the cleaned text after a '|' separator, so faceId 3
        /// gives "...|3"; the default -1 appends nothing.
        /// </summary>
        public string GetCharaText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(charaText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(charaText.sheets[fileId].list[listId].text[Setting.language]);
        }

        /// <summary>
        /// Same face-suffix rule as GetCharaText, reading scenarioBaseText.
        /// </summary>
        public string GetScenarioBaseText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioBaseText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioBaseText.sheets[fileId].list[listId].text[Setting.language]);
        }

        /// <summary>
        /// Reads scenarioEndingText with the same face-suffix rule.
        /// </summary>
        public string GetScenarioEndingText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioEndingText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioEndingText.sheets[fileId].list[listId].text[Setting.language]);
        }

        /// <summary>
        /// Reads scenarioRERSText with the same face-suffix rule.
        /// </summary>
        public string GetScenarioRERSText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioRERSText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioRERSText.sheets[fileId].list[listId].text[Setting.language]);
        }

        /// <summary>
        /// Reads scenarioWithoutText with the same face-suffix rule.
        /// </summary>
        public string GetScenarioWithoutText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioWithoutText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioWithoutText.sheets[fileId].list[listId].text[Setting.language]);
        }

        /// <summary>
        /// Reads scenarioTutorialText; the uint overload below forwards here.
        /// </summary>
        public string GetScenarioTutorialText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioTutorialText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioTutorialText.sheets[fileId].list[listId].text[Setting.language]);
        }

        public string GetScenarioTutorialText(uint fileId, uint listId, uint faceId)
        {
            // The casts are unchecked by default, so a uint above int.MaxValue turns negative;
            // uint.MaxValue becomes -1, which leaves the face suffix off. This overload has no
            // default, so callers always pass a face value.
            return GetScenarioTutorialText((int)fileId, (int)listId, (int)faceId);
        }

        public string GetScenarioCipiText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioCipiText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioCipiText.sheets[fileId].list[listId].text[Setting.language]);
        }

        /// <summary>
        /// Reads scenarioCometText with the same face-suffix rule.
        /// </summary>
        public string GetScenarioCommetText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioCometText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioCometText.sheets[fileId].list[listId].text[Setting.language]);
        }

        public string GetScenarioGinaText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioGinaText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioGinaText.sheets[fileId].list[listId].text[Setting.language]);
        }

        public string GetScenarioJonasText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioJonasText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioJonasText.sheets[fileId].list[listId].text[Setting.language]);
        }

        public string GetScenarioKukulText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioKukulText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioKukulText.sheets[fileId].list[listId].text[Setting.language]);
        }

        public string GetScenarioOtomeText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioOtomeText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioOtomeText.sheets[fileId].list[listId].text[Setting.language]);
        }

        public string GetScenarioRakioText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioRakioText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioRakioText.sheets[fileId].list[listId].text[Setting.language]);
        }

        /// <summary>
        /// Reads the scenarioRemnantText field with the same face-suffix rule.
        /// </summary>
        public string GetScenarioRemnantText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioRemnantText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioRemnantText.sheets[fileId].list[listId].text[Setting.language]);
        }

        public string GetScenarioSetsuText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioSetsuText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioSetsuText.sheets[fileId].list[listId].text[Setting.language]);
        }

        public string GetScenarioShaminText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioShaminText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioShaminText.sheets[fileId].list[listId].text[Setting.language]);
        }

        public string GetScenarioShigeText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioShigeText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioShigeText.sheets[fileId].list[listId].text[Setting.language]);
        }

        public string GetScenarioSQText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioSQText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioSQText.sheets[fileId].list[listId].text[Setting.language]);
        }

        public string GetScenarioStellaText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioStellaText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioStellaText.sheets[fileId].list[listId].text[Setting.language]);
        }

        public string GetScenarioYurikoText(int fileId, int listId, int faceId = -1)
        {
            if (faceId > -1)
            {
                string lod_str = "|" + faceId.ToString();
                return RemoveMetaString(scenarioYurikoText.sheets[fileId].list[listId].text[Setting.language]) + lod_str;
            }
            return RemoveMetaString(scenarioYurikoText.sheets[fileId].list[listId].text[Setting.language]);
        }


        public string GetButtonName(int button)
        {

            // The button argument indexes this array, so 0 is Submit through 7 for Menu; the same
            // index picks the gamepad row in sheet 18.
            string[] scenarioid = {
                "Submit",
                "Speak",
                "Cancel",
                "Data",
                "StatusView",
                "SettingView",
                "BackLog",
                "Menu"
            };

            // One suffix per language index, in the same 0, 1, 2 order that Setting.language uses
            // elsewhere in this class.
            string[] key = { "キー"," key","键"};

            if(gnosia.Data.sp.m_glm.m_saveDataManager.m_gameData.pf_uiMode == (int)system.UIType.Keyboard)
            {
                // Keyboard map of Rewired player 0, controller id 0, with category and layout both
                // "Default".
                Rewired.ControllerMap controllerMap = ReInput.players.GetPlayer(0).controllers.maps.GetMap
                (
                        ControllerType.Keyboard,
                        0,
                        "Default",
                        "Default"
                );
                // Starts as "None" so an action with no keyboard binding still yields a name; when
                // several bindings match, the last one wins.
                string keyName = KeyCode.None.ToString();
                foreach(ActionElementMap elementMap in controllerMap.ButtonMaps)
                {
                    if(elementMap.actionDescriptiveName == scenarioid[button])
                    {
                        keyName = elementMap.keyCode.ToString();
                    }
                }

                // For example Submit bound to Return with language 1 gives "Enter key", and with
                // language 0 gives "Enterキー".
                if(keyName == "Return")   keyName = "Enter";
                return keyName + key[Setting.language];
            }
            // ゲームパッド
            else
            {
                // Gamepad labels are taken straight from row button of sheet 18 in
                // scenarioBaseText, without RemoveMetaString.
                return scenarioBaseText.sheets[18].list[button].text[Setting.language];
            }
        }
    }
}
