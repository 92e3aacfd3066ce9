/*
 * Drives the running game through simulated input and checks the effects. Game.Start or
 * EngineLoop.Reset prepares the engine, ReInput and Game.Press feed actions, and EngineLoop.Step
 * or Run advances frames before state is read. The tests cover the UI mode and interface sheet
 * switch, key labels per language, window size and full-screen toggling, icon rotation, and the
 * option screen's language row. Setting.language is static and shared between tests, so every test
 * that changes it puts it back to 0 in a finally block.
 */
using System.Collections.Generic;
using System.Reflection;
using application;
using coreSystem;
using resource;
using Rewired;
using sce.SampleUtil.Input;
using setting;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class InputTest
    {
        [Fact]
        public void GamepadAfterKeyboardSwitchesUiModeAndTexturesAndBack()
        {
            ScriptParser sp = Game.Start();
            // No art ships; the keyboard and gamepad sheets stand where the loader puts them.
            var preTex = (Dictionary<string, Texture2D>)typeof(ResourceManager).GetField("preTexDic", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sp.m_rs);
            // The name on each texture is what the asserts read back through
            // GetTexture("interface"), so it shows which sheet is selected.
            preTex["interface_KB"] = new Texture2D(8, 8, TextureFormat.RGB24, false) { name = "interface_KB" };
            preTex["interface_GP"] = new Texture2D(8, 8, TextureFormat.RGB24, false) { name = "interface_GP" };
            // The game starts in mode 0. The joystick press below must move it to 1.
            Assert.Equal(0, sp.m_glm.m_saveDataManager.m_gameData.pf_uiMode);

            // Pressing and releasing on separate steps gives the engine one frame with the button
            // down and one with it up.
            ReInput.Press("Speak", ControllerType.Joystick);
            EngineLoop.Step();
            ReInput.Release("Speak");
            EngineLoop.Step();
            Assert.Equal(1, sp.m_glm.m_saveDataManager.m_gameData.pf_uiMode);
            Assert.Equal("interface_GP", sp.m_rs.GetTexture("interface").texture.name);
            Assert.False(Cursor.visible);

            Game.Press("Speak", 1);
            Assert.Equal(0, sp.m_glm.m_saveDataManager.m_gameData.pf_uiMode);
            Assert.Equal("interface_KB", sp.m_rs.GetTexture("interface").texture.name);
            Assert.True(Cursor.visible);
        }

        [Fact]
        public void KeyLabelReadsTheBoundKeyWithTheLanguageSuffix()
        {
            ScriptParser sp = Game.Start();
            // The finally block restores the static language even when an assert fails.
            try
            {
                // New game opens the protagonist setup, whose buttons carry key labels.
                Game.Press("Submit", 120);
                Game.Press("Submit", 120);
                // Layer 0 now holds the setup screen. Sprite 5000 is a button whose child text
                // carries the label of its bound key in language 0.
                TakashiSetScreen setup = Assert.IsType<TakashiSetScreen>(sp.m_sb[0]);
                Assert.Equal("Enter", setup.m_spriteMap[5000u].gameObject.GetComponentInChildren<TMPro.TextMeshProUGUI>().text);

                // GetButtonName reads the static language when it is called, so the new suffix
                // shows without reopening anything. Index 0 gives Enter and 2 gives Escape.
                Setting.language = 1;
                Assert.Equal("Enter key", sp.m_rs.GetButtonName(0));
                Assert.Equal("Escape key", sp.m_rs.GetButtonName(2));
            }
            finally
            {
                Setting.language = 0;
            }
        }

        [Fact]
        public void TMProTestStepsTheWindowSizeAndTogglesFullScreen()
        {
            EngineLoop.Reset();
            GameObject go = new GameObject("TMProTest");
            // The object stays inactive while the components are added, so the private
            // controllerContext is set by reflection before Unity runs their Awake and OnEnable on
            // activation.
            go.SetActive(false);
            ControllerContext controller = go.AddComponent<ControllerContext>();
            TMProTest test = go.AddComponent<TMProTest>();
            typeof(TMProTest).GetField("controllerContext", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(test, controller);
            go.SetActive(true);
            Assert.Equal((960, 540, false), (UnityEngine.Screen.width, UnityEngine.Screen.height, UnityEngine.Screen.fullScreen));

            var sizes = new List<(int, int)>();
            // Each StatusView press steps the size: 960x540 goes to 1280x720, then 1920x1080, then
            // back to 960x540.
            for (int i = 0; i < 3; i++)
            {
                Press("StatusView");
                sizes.Add((UnityEngine.Screen.width, UnityEngine.Screen.height));
            }
            Assert.Equal(new List<(int, int)> { (1280, 720), (1920, 1080), (960, 540) }, sizes);

            Press("SettingView");
            Assert.True(UnityEngine.Screen.fullScreen);
            // A second SettingView press leaves full screen, and the windowed size is still
            // 960x540.
            Press("SettingView");
            Assert.False(UnityEngine.Screen.fullScreen);
            Assert.Equal((960, 540), (UnityEngine.Screen.width, UnityEngine.Screen.height));
        }

        [Fact]
        public void RotationTurns30DegreesInOneSecond()
        {
            EngineLoop.Reset();
            GameObject icon = new GameObject("loading");
            icon.AddComponent<rotation>();
            // Sixty steps make the one second of the name. The z angle is compared to 3 decimal
            // places.
            EngineLoop.Run(60);
            Assert.Equal(30f, icon.transform.localEulerAngles.z, 3);
        }

        [Fact]
        public void LanguageChangeInTheOptionScreenReadsThatLanguagesColumn()
        {
            ScriptParser sp = Game.Start();
            try
            {
                // Title rows without a slot: New game, Option, Credit, Exit.
                Game.Press("Down");
                // With no slot, one Down from New game reaches Option, which opens at layer 400.
                Game.Press("Submit", 60);
                GameMenuOptionScreen option = Assert.IsType<GameMenuOptionScreen>(sp.m_sb[400]);
                // Three Downs reach the language row, and Right steps the language from 0 to 1.
                for (int i = 0; i < 3; i++)
                {
                    Game.Press("Down", 1);
                }
                Game.Press("Right", 1);

                Assert.Equal(1, Setting.language);
                // Changing the language refreshes the shared tables. SexName reads the language 1
                // column, and font 1 becomes the default.
                Assert.Equal("OthersText 1-0 EN", Setting.SexName[0]);
                Assert.Same(sp.m_rs.m_font[1], sp.m_rs.m_defaultFont);
                Assert.EndsWith("English", option.m_textAreaMap["value"].strList[^1]);
            }
            finally
            {
                Setting.language = 0;
            }
        }

        /// <summary>
        /// Same down-step, up-step pattern as the first test, always on the joystick.
        /// </summary>
        private static void Press(string action)
        {
            ReInput.Press(action, ControllerType.Joystick);
            EngineLoop.Step();
            ReInput.Release(action);
            EngineLoop.Step();
        }
    }
}
