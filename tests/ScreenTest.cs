/*
 * Tests application.Screen behaviour inside a started game, where ScriptParser keeps screens in
 * m_sb keyed by layer. Bare screens made with NewScreen take fade and finish calls directly. Fades
 * are counted in engine frames, and the expected counts imply 0.5 s takes 30 frames and 0.25 s
 * takes 15. The title menu, packed event picture, localized title and yes/no dialog are checked
 * through sprite keys, text areas and sp.select.
 */
using application;
using coreSystem;
using setting;
using UnityEngine;
using Xunit;
using Screen = application.Screen;

namespace Tests
{
    public class ScreenTest
    {
        /// <summary>
        /// SetScreen with s_none puts an empty screen under the given layer, 700 by default. It is
        /// then read back from m_sb.
        /// </summary>
        private static Screen NewScreen(ScriptParser sp, uint layer = 700)
        {
            sp.SetScreen(Setting.Screen.s_none, layer);
            return sp.m_sb[layer];
        }

        [Fact]
        public void TitleLoadScreenShowsItsTitleInTheCurrentLanguage()
        {
            // The language is set before Game.Start(1), so the title load screen builds its text
            // in language 1.
            Setting.language = 1;
            try
            {
                ScriptParser sp = Game.Start(1);
                Screen screen = Assert.IsType<TitleLoadScreen>(sp.m_sb[100]);
                Assert.Equal(new[] { "ScreenText 27-0 EN" }, screen.m_textAreaMap["title"].strList);
            }
            finally
            {
                Setting.language = 0;
            }
        }

        // An event picture from a packed sheet is the picture at key 0 and its parts at 10, 20, …,
        // which an event's script shows one after the other.
        [Fact]
        public void PackedEventPictureLaysItsPartsOutForTheScriptToShow()
        {
            ScriptParser sp = Game.Start();
            Screen screen = NewScreen(sp);
            // The sheet is loaded and waited on, with 30 frames run, before SetPackedTexture
            // splits it into keys 0 to 60.
            sp.LoadTexture("ivep04_03_01p");
            sp.WaitLoad();
            EngineLoop.Run(30);
            screen.SetPackedTexture(0, screen.transform, "ivep04_03_01p", "ivep04_03_01");
            Assert.Equal(new uint[] { 0, 10, 20, 30, 40, 50, 60 }, screen.m_spriteMap.Keys);
            // SetVisible addresses one layer and key, so only part 30 shows and part 20 stays
            // hidden.
            sp.SetVisible(700, 30);
            EngineLoop.Step();
            Assert.True(screen.m_spriteMap[30].GetVisible());
            Assert.False(screen.m_spriteMap[20].GetVisible());
        }

        [Fact]
        public void TitleMenuWithoutASlotHidesContinueAndMovesTheRowsBelowUp()
        {
            ScriptParser sp = Game.Start();
            Screen title = Assert.IsType<TitleScreen>(sp.m_sb[0]);
            // Without a slot, continue at key 140 is hidden. Row 150 sits 44.5 above its 380
            // position.
            foreach (uint key in new uint[] { 100, 110, 130, 150, 160, 170, 180 })
            {
                Assert.True(title.m_spriteMap[key].GetVisible(), "sprite " + key);
            }
            Assert.False(title.m_spriteMap[140].GetVisible());
            Assert.Equal(380f - 44.5f, title.m_spriteMap[150].GetDisplayOffset().y, 3);
        }

        [Fact]
        public void FadeInOverHalfASecondReachesFullAlphaAfterThirtyFrames()
        {
            Screen screen = NewScreen(Game.Start());
            screen.SetFadeIn(0.5f);
            Assert.Equal(0f, screen.GetAlphaCoeff());

            EngineLoop.Run(16);
            Assert.Equal(0.5f, screen.GetAlphaCoeff(), 2);
            // After 30 frames the fade is still running just below 1. It only clears two frames
            // later, when CanvasGroup alpha reaches 1.
            EngineLoop.Run(14);
            Assert.True(screen.m_isFading);
            Assert.InRange(screen.GetAlphaCoeff(), 0.9f, 0.99999f);
            EngineLoop.Run(2);
            Assert.False(screen.m_isFading);
            Assert.Equal(1f, screen.GetAlphaCoeff());
            Assert.Equal(1f, screen.GetComponent<CanvasGroup>().alpha);
        }

        // A plain fade shows as the screen's alpha; a rule effect fade (1xx) only moves the value.
        [Theory]
        [InlineData(0.25f, 0, 0.4f)]
        [InlineData(0f, 0, 0.4f)]
        [InlineData(0.25f, 101, 1f)]
        public void SetFadeMovesFromTheCurrentValueToTheGivenOne(float time, int type, float canvasAlpha)
        {
            Screen screen = NewScreen(Game.Start());
            // One step first settles the screen. SetFade then starts from the current value 1, or
            // jumps straight to 0.4 with no fade when the time is 0.
            EngineLoop.Step();
            screen.SetFade(time, 0.4f, type);
            Assert.Equal(time > 0f, screen.m_isFading);
            Assert.Equal(time > 0f ? 1f : 0.4f, screen.GetAlphaCoeff());

            EngineLoop.Run(8);
            if (time > 0f)
            {
                // A 0.25 s fade is 15 frames from 1 to 0.4, so after 8 frames the value is 1 - 0.6
                // * 8 / 15 = 0.68.
                Assert.Equal(1f - 0.6f * 8f / 15f, screen.GetAlphaCoeff(), 2);
            }
            EngineLoop.Run(10);
            Assert.False(screen.m_isFading);
            Assert.Equal(0.4f, screen.GetAlphaCoeff());
            // Type 101 moves the value to 0.4 but leaves the CanvasGroup alpha at 1.
            Assert.Equal(canvasAlpha, screen.GetComponent<CanvasGroup>().alpha);
        }

        // The closing fade starts at once when nothing fades or when direct; otherwise it waits
        // for the running fade (here a fade-in begun 5 frames before) to end.
        [Theory]
        [InlineData(false, false, 14, 17)]
        [InlineData(true, false, 40, 43)]
        [InlineData(true, true, 14, 17)]
        public void NotifyFinishFadesOutThenFinishes(bool fading, bool direct, int shownAfter, int finishedAfter)
        {
            Screen screen = NewScreen(Game.Start());
            EngineLoop.Step();
            if (fading)
            {
                screen.SetFadeIn(0.5f);
                EngineLoop.Run(5);
            }
            // With nothing fading, or with direct, the screen is still shown after 14 frames and
            // finished by 17. Waiting for the fade-in pushes both marks to 40 and 43.
            screen.NotifyFinish(0.25f, 0, direct);
            EngineLoop.Run(shownAfter);
            Assert.False(screen.IsFinished());
            Assert.True(screen.GetAlphaCoeff() > 0f);
            EngineLoop.Run(finishedAfter - shownAfter);
            Assert.True(screen.IsFinished());
            Assert.Equal(0f, screen.GetAlphaCoeff());
        }

        [Theory]
        [InlineData(1, "Submit")]
        [InlineData(0, "Right", "Submit")]
        [InlineData(0, "Cancel")]
        public void YesNoDialogAnswersInSelectZero(int answer, params string[] keys)
        {
            ScriptParser sp = Game.Start();
            // Submit on the default choice writes 1 to select[0]. Right then Submit, or Cancel,
            // writes 0. The dialog leaves layer 600 either way.
            sp.SetDialogScreen(600, "question", 1, true);
            EngineLoop.Run(2);
            YesNoDialogScreen dialog = Assert.IsType<YesNoDialogScreen>(sp.m_sb[600]);
            Assert.True(dialog.m_spriteMap[150].GetVisible());
            foreach (string key in keys)
            {
                Game.Press(key, 2);
            }
            Assert.Equal(answer, sp.select[0]);
            Assert.False(sp.m_sb.ContainsKey(600));
        }
    }
}
