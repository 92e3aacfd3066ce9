/*
 * Drives the title menu with Game.Press and checks where its cursor sits, what each row opens, and
 * what is kept across restarts on a shared save folder. A new game played on a first start leaves
 * a save, so a second start shows Continue; quitting is checked by what it empties.
 */
using System.IO;
using application;
using coreSystem;
using gnosia;
using systemService.saveData;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class TitleMenuTest
    {
        /// <summary>
        /// This is the cursor's y at row 0; row n sits at SELECT_Y + LINE_HEIGHT × n, so row 3 is
        /// at 431.5.
        /// </summary>
        private const float SELECT_Y = 298f;
        private const float LINE_HEIGHT = 44.5f;

        private static float CursorY(ScriptParser sp)
        {
            return sp.m_sb[0].m_spriteMap[120].GetDisplayOffset().y;
        }

        /// <summary>
        /// Starts, plays a new game up to the first loop (which autosaves), and starts again on
        /// the same save folder.
        /// </summary>
        private static ScriptParser StartWithASave(string name)
        {
            NewGame.Play(Game.Start(), name);
            return Game.Start(600, UnityEngine.Application.persistentDataPath);
        }

        [Fact]
        public void QuitFinalizesScreensManagersAndConfig()
        {
            ScriptParser sp = Game.Start();
            config.Config cfg = sp.m_rs.m_config;
            SaveDataManager sdm = sp.m_glm.m_saveDataManager;
            // A pending wait is left in the queue, so the test can show that quitting clears it.
            sp.WaitSec(5f);

            UnityEngine.Application.Quit();
            // One frame after Quit is enough for the screens, the queue, the config maps and the
            // save data to be released.
            EngineLoop.Step();

            Assert.True(EngineLoop.HasQuit);
            Assert.Empty(sp.m_sb);
            Assert.Empty(sp.scriptQueue);
            Assert.Empty(cfg.m_texturePathMap);
            Assert.Empty(cfg.m_soundPathMap);
            Assert.Empty(cfg.m_textTable);
            Assert.Empty(cfg.m_packedMap);
            Assert.True(sdm.m_gameData == null);
        }

        // The cursor wraps over the rows (Continue only with a slot, where it starts), and the
        // last row, Exit, ends the program.
        [Theory]
        [InlineData(false, 0, 4)]
        [InlineData(true, 1, 5)]
        public void CursorWrapsOverTheRowsAndExitEndsTheProgram(bool slot, int first, int rows)
        {
            ScriptParser sp = slot ? StartWithASave("Aki") : Game.Start();
            // Without a slot the cursor starts at row 0 (y 298) of four rows, and with a slot it
            // starts at row 1 (y 342.5) of five.
            Assert.Equal(SELECT_Y + LINE_HEIGHT * first, CursorY(sp));
            // Pressing Up first + 1 times wraps past row 0 to the last row: 431.5 without a slot
            // and 476 with one.
            for (int i = 0; i <= first; i++)
            {
                Game.Press("Up", 2);
            }
            Assert.Equal(SELECT_Y + LINE_HEIGHT * (rows - 1), CursorY(sp));
            Game.Press("Down", 2);
            Assert.Equal(SELECT_Y, CursorY(sp));
            // Down has wrapped to row 0, so one Up returns to the last row, Exit.
            Game.Press("Up", 2);

            Game.Press("Submit", 2);
            Assert.True(EngineLoop.HasQuit);
        }

        [Fact]
        public void ContinueResumesTheSavedRun()
        {
            ScriptParser sp = StartWithASave("Aki");
            // The cursor starts on Continue, so Submit opens the load slot list on layer 200.
            Game.Press("Submit", 60);
            LoadSlotScreen slot = Assert.IsType<LoadSlotScreen>(sp.m_sb[200]);
            Assert.Equal(new[] { "Aki", "LOOP 1" }, slot.m_textAreaMap["slot"].strList);

            Game.Press("Submit", 300);
            GameData gd = sp.m_glm.m_saveDataManager.m_gameData;
            Assert.DoesNotContain(sp.m_sb.Values, s => s is TitleScreen || s is SlotScreen);
            Assert.Equal("BgScreen", sp.m_sb[0].GetType().Name);
            Assert.Equal(("Aki", 1), (gd.takashiName, gd.baseData.loop));
            Assert.Contains(gd.sceOn, s => s.id == 21);
        }

        [Fact]
        public void OptionVolumeIsSavedAndReadBackAtTheNextStart()
        {
            ScriptParser sp = StartWithASave("Aki");
            // One Down from Continue reaches the option row.
            Game.Press("Down", 2);
            Game.Press("Submit", 60);
            Assert.IsType<GameMenuOptionScreen>(sp.m_sb[400]);
            Assert.Equal(1f, sp.m_glm.m_saveDataManager.m_gameData.pf_bgmVolume);
            // Left lowers the music volume one step, from 1 to 0.9; Cancel closes the options and
            // keeps the value, which the next start reads back.
            Game.Press("Left", 2);
            Game.Press("Cancel", 60);
            Assert.False(sp.m_sb.ContainsKey(400));
            Assert.False(sp.m_sb.ContainsKey(100));

            sp = Game.Start(600, UnityEngine.Application.persistentDataPath);
            Assert.Equal(0.9f, sp.m_glm.m_saveDataManager.m_gameData.pf_bgmVolume);
        }

        [Fact]
        public void CreditOpensOverTheTitleAndReturnsToIt()
        {
            ScriptParser sp = Game.Start();
            Game.Press("Down", 2);
            // Without a slot, two Downs from row 0 reach Credit.
            Game.Press("Down", 2);
            Game.Press("Submit", 60);
            Assert.IsType<CreditScreen>(sp.m_sb[200]);
            // The credit texture is held once while the screen is open and is released when it
            // closes.
            Assert.Equal(1, sp.m_rs.GetTexture("credit").count);

            Game.Press("Submit", 60);
            Assert.False(sp.m_sb.ContainsKey(200));
            Assert.Equal(0, sp.m_rs.GetTexture("credit").count);
            // The title takes input again.
            Game.Press("Down", 2);
            Assert.Equal(SELECT_Y + LINE_HEIGHT * 3, CursorY(sp));
        }

        // A slot that cannot be decoded, with no backup: the title starts with the notice, and
        // answering it removes it and gives the menu back.
        [Fact]
        public void StartUpNoticeIsAnsweredAndRemoved()
        {
            // A fresh folder means no earlier save is found, and three bytes are not a readable
            // save.
            string dir = Path.Combine(Path.GetTempPath(), "game-tests", System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "savedata.dat"), new byte[] { 1, 2, 3 });
            ScriptParser sp = Game.Start(600, dir);
            Assert.IsType<YesNoDialogScreen>(sp.m_sb[60400]);

            Game.Press("Submit", 2);
            Assert.False(sp.m_sb.ContainsKey(60400));
            Assert.Equal(1, sp.m_glm.m_saveDataManager.initialState);
            Game.Press("Down", 2);
            // With no usable slot the cursor starts on row 0, so one Down reaches row 1.
            Assert.Equal(SELECT_Y + LINE_HEIGHT, CursorY(sp));
        }
    }
}
