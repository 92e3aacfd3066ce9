using coreSystem;
using gnosia;
using setting;
using Xunit;

namespace Tests
{
    public class JinroTest
    {
        // Seat 0 is the player. -1 going on, 0 player out, 1/2 crew wins against/with the player,
        // 3/4 gnosia win with/against the player, 5/6 the bug wins as/against the player.
        [Theory]
        [InlineData("MJMMMM", "", -1)]
        [InlineData("MJMMMM", "1", 2)]
        [InlineData("JJMMMM", "23", 3)]
        [InlineData("KJMMMM", "2345", 3)]
        [InlineData("MJMMMM", "234", -1)]
        [InlineData("MJMMMM", "2345", 4)]
        [InlineData("MJFMMM", "1", 6)]
        [InlineData("FJMMMM", "2345", 5)]
        [InlineData("MJFMMM", "12", 2)]
        [InlineData("MJMMMM", "0", 0)]
        public void CheckEndNamesTheWinnerFromThePlayersSide(string roles, string dead, int end)
        {
            Crew.Make(Game.Start(), roles, dead);
            Assert.Equal(end, Jinro.CheckEnd());
        }

        // The player's abilities come from the saved points (/50, points 2 and 3 swapped into
        // logic and charm); a skill is had from its ability's level on.
        [Theory]
        [InlineData(0, 20, Setting.SkillList.sk_Charisma_Nanoridero, true)]
        [InlineData(0, 19, Setting.SkillList.sk_Charisma_Nanoridero, false)]
        [InlineData(2, 15, Setting.SkillList.sk_Logic_SayBlackWhite, true)]
        [InlineData(3, 25, Setting.SkillList.sk_Charm_Dojo, true)]
        public void PlayerHasASkillOnceItsAbilityReachesTheLevel(int point, int value, Setting.SkillList skill, bool has)
        {
            GameData gd = Crew.Make(Game.Start(), "MJMMMM");
            gd.baseData.takashiAbil[point] = value;
            gd.SetToBaseData();
            Reload(gd);
            Assert.Equal(has, Jinro.HaveSkill(0, skill));
            Assert.False(Jinro.HaveSkill(6, Setting.SkillList.sk_Stealth_Zatsudan));
        }

        // A skill is had only with the lines its scenes read: at full ability the member with id 5
        // agrees, while the one with id 1, whose character has no agreeing lines and only three of
        // the seven rolling ones, neither agrees nor rolls though its charisma and logic would do.
        [Fact]
        public void SkillIsHadOnlyWithTheLinesItsScenesRead()
        {
            GameData gd = Crew.Make(Game.Start(), "MJMMMM");
            foreach (int seat in new[] { 2, 5 })
            {
                GameData.character c = gd.chara[seat];
                c.tgnos = 1;
                gd.chara[seat] = c;
            }
            Assert.True(Jinro.HaveSkill(5, Setting.SkillList.sk_Charisma_Doui));
            Assert.False(Jinro.HaveSkill(2, Setting.SkillList.sk_Charisma_Doui));
            Assert.False(Jinro.HaveSkill(2, Setting.SkillList.sk_Logic_Roller));
            Assert.True(gd.GetAbil(2, Setting.E_abil.ab_Logic) >= 0.45f);
        }

        // A seat the engineer's own night check proved gnosia is the one it risks nothing to
        // freeze, even when that seat claims a role.
        [Fact]
        public void EngineerVotesForTheSeatItsCheckFoundGnosia()
        {
            GameData gd = Crew.Make(Game.Start(), "MUJMMM");
            GameData.character e = gd.chara[1];
            Jinro.IsY(Setting.Yakuwari.y_Jinro, 2, ref e.i_knowTable);
            GameData.character c = gd.chara[2];
            c.p_yaku = Setting.Yakuwari.y_Uranai;
            gd.chara[2] = c;
            Jinro.MakeRate(gd);
            Assert.Equal(0.0f, Jinro.GetTohyoRisk(1, 2));
        }

        // The figures the discussion weighs claimants by: per claimed role, the living claimants'
        // average public rate and the most and least suspected of them; a dead claimant is left out.
        [Fact]
        public void RatesGiveEachClaimedRoleItsAverageAndItsMostAndLeastSuspected()
        {
            GameData gd = Crew.Make(Game.Start(), "MUJMMM", "4");
            foreach (int seat in new[] { 1, 2, 4 })
            {
                GameData.character c = gd.chara[seat];
                c.p_yaku = Setting.Yakuwari.y_Uranai;
                gd.chara[seat] = c;
            }
            Jinro.IsY(Setting.Yakuwari.y_Uranai, 1, ref gd.knowTable);
            Jinro.MakeRate(gd);

            int engineer = (int)Setting.Yakuwari.y_Uranai;
            Assert.Equal(0.0f, gd.rate[1]);
            Assert.True(gd.rate[2] > 0.0f);
            Assert.Equal(2, gd.yakuHighRatePerson[engineer]);
            Assert.Equal(1, gd.yakuLowRatePerson[engineer]);
            Assert.Equal(gd.rate[2] / 2, gd.yakuAverageRate[engineer], 5);
            Assert.Equal(-1, gd.yakuHighRatePerson[(int)Setting.Yakuwari.y_Reibai]);
        }

        // As the night ends, the day moves on and the scene each open scenario held that day
        // (sd.flg 0x8000) is over, so its next meeting can come; its other bits stay.
        [Fact]
        public void NightEndsTheScenesTheScenariosHeldThatDay()
        {
            GameData gd = Crew.Make(Game.Start(), "MJMMMM");
            GameData.scenarioData sd = new GameData.scenarioData(0);
            sd.id = 31;
            sd.flg = 0x8000 | 0x2000 | 3;
            gd.sceOn.Add(sd);
            gd.SetState(20);
            gd.SetState(4);

            Assert.Equal(2, gd.baseData.day);
            Assert.Equal(0x2000 | 3, gd.sceOn[0].flg);
        }

        private static void Reload(GameData gd)
        {
            systemService.saveData.SaveDataManager.SaveDataFileImage image = gd.baseData;
            gd.GetFromBaseData(ref image);
        }

        // Logistic of the weighted role counts (only counts above 0): the enemy side gets it, the
        // crew side its complement.
        [Theory]
        [InlineData(Setting.Yakuwari.y_Uranai, new[] { 0, 0, 0, 0, 0, 0, 0, 2, 0 }, 0.119203f)]
        [InlineData(Setting.Yakuwari.y_Fox, new[] { 0, -3, 0, 0, 0, 4, 0, 2, 1 }, 0.710950f)]
        public void WinRateIsTheLogisticOfTheRoleWeights(Setting.Yakuwari role, int[] counts, float rate)
        {
            GameData gd = Game.Start().m_glm.m_saveDataManager.m_gameData;
            Assert.Equal(rate, gd.GetWLrate(role, counts), 3);
        }
    }
}
