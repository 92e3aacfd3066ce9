/*
 * Checks that Setting's role, sex and colour name tables are filled from the OthersText rows of
 * the current language. It also checks that a role's win rate follows its side, and that
 * Util.Split's overloads split like string.Split, empty pieces included.
 */
using System.Collections.Generic;
using coreSystem;
using gnosia;
using setting;
using util;
using Xunit;

namespace Tests
{
    public class SettingTest
    {
        [Fact]
        public void StartedProgramNamesRolesSexesAndColoursInTheCurrentLanguage()
        {
            // language is static, so the finally block sets it back to 0 for the tests that
            // follow.
            Setting.language = 1;
            try
            {
                ScriptParser sp = Game.Start(1);
                Assert.Equal("OthersText 0-0 EN", Setting.YakushokuName[0]);
                Assert.Equal("OthersText 0-8 EN", Setting.YakushokuName[(int)Setting.Yakuwari.y_Fox]);
                Assert.Equal("OthersText 1-2 EN", Setting.SexName[2]);
                Assert.Equal("OthersText 2-11 EN", Setting.ColorName[11]);

                Setting.language = 2;
                // Changing language alone does not refill the tables; SetLanguageData rebuilds
                // them from the resources.
                Setting.SetLanguageData(sp.m_rs);
                Assert.Equal("OthersText 0-7 ZH", Setting.YakushokuName[(int)Setting.Yakuwari.y_Jinro]);
                Assert.Equal("OthersText 2-0 ZH", Setting.ColorName[0]);
            }
            finally
            {
                Setting.language = 0;
            }
        }

        // The crew wins with nobody of the gnosia left: a player whose role is at most
        // y_SinnyuuKonnpa wins with it, a player above it loses, and the win rate takes the
        // same side.
        [Theory]
        [InlineData('M', 2)]
        [InlineData('K', 1)]
        public void RolesUpToSinnyuuKonnpaAreTheCrewSide(char player, int end)
        {
            ScriptParser sp = Game.Start();
            GameData gd = Crew.Make(sp, player + "JMMMM", "1");
            Assert.Equal(end, Jinro.CheckEnd());

            int[] oneGnosia = { 0, 0, 0, 0, 0, 0, 0, 1, 0 };
            float enemyWin = gd.GetWLrate(Setting.Yakuwari.y_Jinro, oneGnosia);
            bool crew = Crew.Role(player) <= Setting.Yakuwari.y_SinnyuuKonnpa;
            // The crew side's rate is one minus the gnosia's rate, compared to five decimal
            // places.
            Assert.Equal(crew ? 1f - enemyWin : enemyWin, gd.GetWLrate(Crew.Role(player), oneGnosia), 5);
        }

        [Theory]
        [InlineData("a|b||c|", "|")]
        [InlineData("", "|")]
        [InlineData("a,b;c", ",;")]
        public void SplitOverloadsAgreeWithTheCharArraySplit(string text, string delims)
        {
            List<string> original = Util.Split(text, delims.ToCharArray());
            Assert.Equal(original, Util.Split(text, delims));
            if (delims.Length == 1)
            {
                Assert.Equal(original, Util.Split(text, delims[0]));
            }
            // Empty pieces are kept: "a|b||c|" gives a, b, an empty piece, c and another empty
            // piece, and "" gives one empty string.
            Assert.Equal(text.Split(delims.ToCharArray()), original);
        }
    }
}
