using System.IO;
using System.Linq;
using application;
using coreSystem;
using gnosia;
using setting;
using TMPro;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Steps of the new game through the title and the protagonist setup.
    /// </summary>
    public static class NewGame
    {
        /// <summary>
        /// From the title: New game, the slot, then the protagonist setup with its focus on the name.
        /// </summary>
        public static TakashiSetScreen OpenSetup(ScriptParser sp)
        {
            Game.Press("Submit", 120);
            Assert.IsType<CreateSlotScreen>(sp.m_sb[200]);
            Game.Press("Submit", 120);
            return Assert.IsType<TakashiSetScreen>(sp.m_sb[0]);
        }

        /// <summary>
        /// With the focus on the name: opens the field, types and ends the edit.
        /// </summary>
        public static void TypeName(TakashiSetScreen setup, string name)
        {
            Game.Press("Submit", 2);
            setup.gameObject.GetComponentInChildren<TMP_InputField>().SimulateEndEdit(name);
            EngineLoop.Run(2);
            // The Enter that ended the edit.
            Game.Press("Submit", 2);
        }

        /// <summary>
        /// A whole new game with the defaults and the 5 spare points on the last ability, up to
        /// the first loop's start (saved on the way).
        /// </summary>
        public static void Play(ScriptParser sp, string name)
        {
            TakashiSetScreen setup = OpenSetup(sp);
            TypeName(setup, name);
            Game.Press("Up", 2);
            Game.Press("Up", 2);
            for (int i = 0; i < 5; i++)
            {
                Game.Press("Right", 2);
            }
            Game.Press("Right", 2);
            Game.Press("Submit", 10);
            Game.Press("Submit", 10);
            EngineLoop.Run(200);
        }
    }

    public class NewGameTest
    {
        [Fact]
        public void SetupIsConfirmedSavedAndTheFirstLoopBegins()
        {
            ScriptParser sp = Game.Start();
            string dir = UnityEngine.Application.persistentDataPath;
            TakashiSetScreen setup = NewGame.OpenSetup(sp);
            // The backslash is taken out of the name.
            NewGame.TypeName(setup, "Yuki\\");
            Assert.Equal(new[] { "Yuki" }, setup.m_textAreaMap["namae"].strList);
            // Sex: the second entry.
            Game.Press("Right", 2);
            Game.Press("Submit", 10);
            Assert.IsType<SexSelWindow>(sp.m_sb[200]);
            Game.Press("Right", 2);
            Game.Press("Submit", 10);
            // Colour (up from the top row wraps to it): row 1, column 1, index 5.
            Game.Press("Up", 2);
            Game.Press("Submit", 10);
            Assert.IsType<ColorSelWindow>(sp.m_sb[200]);
            Game.Press("Down", 2);
            Game.Press("Right", 2);
            Game.Press("Submit", 10);
            // Abilities: two spare points on the first and third, one on the sixth.
            foreach (string key in new[] { "Down", "Down", "Right", "Right", "Down", "Down", "Right", "Right", "Down", "Down", "Down", "Right" })
            {
                Game.Press(key, 2);
            }
            Assert.Equal(new[] { "0" }, setup.m_textAreaMap["abilleft"].strList);
            // Start, beside the bar, and yes in the confirm window.
            Game.Press("Right", 2);
            Game.Press("Submit", 10);
            Assert.IsType<RegistWindow>(sp.m_sb[200]);
            Game.Press("Submit", 2);
            int frames = 0;
            while (!sp.m_sb.ContainsKey(50001) && frames++ < 300)
            {
                EngineLoop.Step();
            }
            Assert.IsType<FirstLoadScreen>(sp.m_sb[50001]);
            // Saved before the loading screen, ahead of any save of the loop.
            Assert.True(File.Exists(Path.Combine(dir, "savedata.dat")));
            EngineLoop.Run(200);

            GameData gd = sp.m_glm.m_saveDataManager.m_gameData;
            Assert.Equal("Yuki", gd.takashiName);
            Assert.Equal(1, gd.baseData.loop);
            Assert.Contains(gd.sceOn, s => s.id == 21);
            Assert.NotEqual(0, gd.baseData.state);
            // Data.Chara[0], the player's record (Data is internal); abilities 2 and 3 swap there.
            object player = ((System.Array)typeof(GameData).Assembly.GetType("gnosia.Data").GetField("Chara").GetValue(null)).GetValue(0);
            Assert.Equal("Yuki", player.GetType().GetField("name").GetValue(player));
            Assert.Equal((byte)1, player.GetType().GetField("sex").GetValue(player));
            Assert.Equal(new[] { 3f, 1f, 1f, 3f, 1f, 2f }.Select(v => v / 50f), (System.Collections.Generic.List<float>)player.GetType().GetField("abil").GetValue(player));

            sp = Game.Start(600, dir);
            gd = sp.m_glm.m_saveDataManager.m_gameData;
            Assert.Equal("Yuki", gd.takashiName);
            Assert.Equal((1, 5), (gd.baseData.takashiSex, gd.baseData.takashiColor));
            Assert.Equal(new[] { 3, 1, 3, 1, 1, 2 }, gd.baseData.takashiAbil);
            // The player's liking: colour 5 raises id 11, the second sex id 13.
            Assert.Equal((32767u + 3276u, 32767u + 6553u), (gd.baseData.s_loveList[0].data[11], gd.baseData.s_loveList[0].data[13]));
        }

        // The name field takes 5 characters, 8 in English.
        [Theory]
        [InlineData(0, "ABCDE")]
        [InlineData(1, "ABCDEFGH")]
        public void NameIsCutToTheLanguagesLimit(int language, string kept)
        {
            Setting.language = language;
            try
            {
                TakashiSetScreen setup = NewGame.OpenSetup(Game.Start());
                NewGame.TypeName(setup, "ABCDEFGHIJ");
                Assert.Equal(new[] { kept }, setup.m_textAreaMap["namae"].strList);
            }
            finally
            {
                Setting.language = 0;
            }
        }

        // Every ability stays at 1 or more, and only the 5 spare points can be added.
        [Fact]
        public void AbilitiesStayAtLeastOneAndTakeOnlyTheFiveSparePoints()
        {
            ScriptParser sp = Game.Start();
            TakashiSetScreen setup = NewGame.OpenSetup(sp);
            int[] abil = sp.m_glm.m_saveDataManager.m_gameData.baseData.takashiAbil;
            Game.Press("Down", 2);
            Game.Press("Left", 2);
            Assert.Equal(1, abil[0]);
            Assert.Equal(new[] { "5" }, setup.m_textAreaMap["abilleft"].strList);

            for (int i = 0; i < 7; i++)
            {
                Game.Press("Right", 2);
            }
            Game.Press("Down", 2);
            Game.Press("Right", 2);
            Assert.Equal(new[] { 6, 1, 1, 1, 1, 1 }, abil);
            Assert.Equal(new[] { "0" }, setup.m_textAreaMap["abilleft"].strList);

            Game.Press("Up", 2);
            Game.Press("Left", 2);
            Assert.Equal(5, abil[0]);
            Assert.Equal(new[] { "1" }, setup.m_textAreaMap["abilleft"].strList);
            Assert.Equal(new[] { "5", "1", "1", "1", "1", "1" }, setup.m_textAreaMap["abil"].strList);
        }

        // The sex window, the colour window and the confirm window (reached once named and with
        // the points spent), each moved and then cancelled: nothing is written and the setup
        // opens the same window again.
        [Theory]
        [InlineData(false, "Right")]
        [InlineData(false, "Up")]
        [InlineData(true, "Down", "Right", "Right", "Right", "Right", "Right", "Right")]
        public void CancelledWindowLeavesTheSetupUnchanged(bool named, params string[] keys)
        {
            ScriptParser sp = Game.Start();
            TakashiSetScreen setup = NewGame.OpenSetup(sp);
            if (named)
            {
                NewGame.TypeName(setup, "Aki");
            }
            foreach (string key in keys)
            {
                Game.Press(key, 2);
            }
            string[] shown = { setup.m_textAreaMap["sex"].strList[0], setup.m_textAreaMap["colorname"].strList[0] };
            Game.Press("Submit", 10);
            System.Type window = sp.m_sb[200].GetType();
            Game.Press("Right", 2);
            Game.Press("Cancel", 10);

            GameData gd = sp.m_glm.m_saveDataManager.m_gameData;
            Assert.False(sp.m_sb.ContainsKey(200));
            Assert.Equal((0, 0, 0), (gd.baseData.takashiSex, gd.baseData.takashiColor, gd.baseData.loop));
            Assert.Equal(shown, new[] { setup.m_textAreaMap["sex"].strList[0], setup.m_textAreaMap["colorname"].strList[0] });
            Assert.True(string.IsNullOrEmpty(gd.takashiName));
            Assert.Equal(32767u, gd.baseData.s_loveList[0].data[4]);
            Assert.False(sp.m_glm.m_saveDataManager.HaveSlot());

            Game.Press("Submit", 10);
            Assert.Same(setup, sp.m_sb[0]);
            Assert.IsType(window, sp.m_sb[200]);
        }
    }
}
