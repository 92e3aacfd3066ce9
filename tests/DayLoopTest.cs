using System;
using System.Collections.Generic;
using System.Linq;
using application;
using coreSystem;
using gnosia;
using setting;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A normal loop, continued from a run saved past the tutorials, played through the scenario
    /// driver: the player's commands are chosen from the list the interface shows (Down to the
    /// entry of actionsCanSelect, then Submit), everything else goes through Submit.
    /// </summary>
    public class DayLoopTest
    {
        // The intro and tutorial-end flags, and the engineer (bit 1) and bug (bit 8) unlocked.
        private const ulong AfterTutorials = 0x100000UL | 0x800000UL | 2UL | 256UL;

        internal static GameData Gd(ScriptParser sp)
        {
            return sp.m_glm.m_saveDataManager.m_gameData;
        }

        /// <summary>
        /// Saves a run at loop 4, state 0, starts again and continues it from the title: the loop
        /// setup opens. The random draws are seeded from here on.
        /// </summary>
        internal static ScriptParser Continue(int seed, ulong allFlg = AfterTutorials)
        {
            ScriptParser sp = Game.Start();
            string dir = UnityEngine.Application.persistentDataPath;
            Gd(sp).takashiName = "Yuki";
            Gd(sp).baseData.loop = 4;
            Gd(sp).baseData.sce_all_flg = allFlg;
            Assert.True(sp.m_glm.m_saveDataManager.SaveData(0));
            sp = Game.Start(600, dir);
            Game.Press("Submit", 60);
            Game.Press("Submit", 300);
            Assert.IsType<MakeLoopScreen>(sp.m_sb[100]);
            UnityEngine.Random.InitState(seed);
            return sp;
        }

        /// <summary>
        /// Loop setup with the presses given (crew 5 and one gnosia by default), then decide.
        /// </summary>
        internal static GameData Setup(ScriptParser sp, params string[] keys)
        {
            foreach (string key in keys)
            {
                Game.Press(key, 2);
            }
            Game.Press("Submit", 2);
            return Gd(sp);
        }

        /// <summary>
        /// Plays on until done: Submit every tenth frame but on the player's turn, where, once the
        /// interface lists the choices, the entry choose names (an index into actionsCanSelect), or
        /// else a pass, or else the first entry is picked with Down and Submit. Each
        /// new state is added to states.
        /// </summary>
        internal static void Play(ScriptParser sp, Func<GameData, bool> done, Func<GameData, int> choose = null, List<int> states = null)
        {
            GameData gd = Gd(sp);
            for (int f = 0; f < 30000 && !done(gd); f++)
            {
                bool turn = gd.seState == GameData.ScenarioState.ss_select && gd.actionsCanSelect.Count > 0 && sp.select[0] < 0;
                if (turn && Listed(sp))
                {
                    int k = choose == null ? -1 : choose(gd);
                    Choose(sp, k >= 0 ? k : Math.Max(0, gd.actionsCanSelect.IndexOf(-1)));
                    continue;
                }
                if (f % 10 == 0 && !turn)
                {
                    Rewired.ReInput.Press("Submit");
                }
                EngineLoop.Step();
                Rewired.ReInput.Release("Submit");
                if (states != null && (states.Count == 0 || states[states.Count - 1] != gd.baseData.state))
                {
                    states.Add(gd.baseData.state);
                }
            }
            Assert.True(done(gd), "stuck in state " + gd.baseData.state);
        }

        // The interface lists the player's choices.
        private static bool Listed(ScriptParser sp)
        {
            return sp.m_sb.ContainsKey(50) && sp.m_sb[50] is InterfaceScreen && sp.m_sb[50].m_textAreaMap["acList"].visible;
        }

        // Waits for the interface's list of choices, presses Down to the entry and decides; the
        // frame of the decision is the last one stepped.
        internal static void Choose(ScriptParser sp, int entry)
        {
            for (int f = 0; f < 600 && !Listed(sp); f++)
            {
                EngineLoop.Step();
            }
            Assert.True(Listed(sp));
            for (int i = 0; i < entry; i++)
            {
                Game.Press("Down", 1);
            }
            Game.Press("Submit", 1);
        }

        // The entry of the player's command scenario:action among the choices, -1 if not offered.
        private static int Command(GameData gd, int scenario, int action)
        {
            return gd.actionDoIt.id >= 0 ? -1 : gd.actionsCanSelect.FindIndex(k => k >= 0 && gd.actions[k].scenarioNum == scenario && gd.actions[k].id == action);
        }

        // Data.Chara[id].name (Data is internal).
        internal static string Name(int id)
        {
            object chara = ((Array)typeof(GameData).Assembly.GetType("gnosia.Data").GetField("Chara").GetValue(null)).GetValue(id);
            return (string)chara.GetType().GetField("name").GetValue(chara);
        }

        private static string Text(ScriptParser sp)
        {
            return string.Join("", ((InterfaceScreen)sp.m_sb[50]).m_textAreaMap["test"].strList);
        }

        [Fact]
        public void LoopSetupSeatsTheChosenCrewAndTheMorningBegins()
        {
            ScriptParser sp = Continue(1);
            // Crew 8, two gnosia, the engineer on.
            GameData gd = Setup(sp, "Right", "Right", "Right", "Down", "Right", "Down", "Right");
            Assert.Equal(8, gd.baseData.totalNum);
            Assert.Equal(new byte[] { 0, 11 }, gd.chara.Take(2).Select(c => c.id));
            Assert.Equal(8, gd.chara.Select(c => c.id).Distinct().Count());
            Assert.All(Enumerable.Range(0, 8), i => Assert.Equal(i, gd.personFromId[gd.chara[i].id]));
            Assert.Equal(2, gd.chara.Count(c => c.i_yaku == Setting.Yakuwari.y_Jinro));
            Assert.Equal(1, gd.chara.Count(c => c.i_yaku == Setting.Yakuwari.y_Uranai));

            // After the setup (state 1) the morning opens its scenarios, with everyone a candidate.
            Play(sp, g => g.baseData.state == 4 && g.sceOn.Any(s => s.id == 2));
            Assert.Equal(gd.peopleFlg[0], gd.peopleFlg[1]);
            Assert.Equal(255, gd.peopleFlg[1]);
            Assert.Equal(2, gd.yakuAliveNum[(int)Setting.Yakuwari.y_Jinro]);
            Assert.Equal(1, gd.yakuAliveNum[(int)Setting.Yakuwari.y_Uranai]);
        }

        [Fact]
        public void ADayGoesFromMorningThroughTheVoteAndTheNightToTheNextMorning()
        {
            ScriptParser sp = Continue(3);
            GameData gd = Setup(sp);
            List<int> states = new List<int>();
            Play(sp, g => g.baseData.day == 2 && g.baseData.state == 4, null, states);
            Assert.Equal(new[] { 0, 1, 4, 5, 8, 16, 20, 28, 30, 4 }, states);
            int frozen = Array.IndexOf(gd.baseData.shokeiList, (byte)0);
            int erased = Array.IndexOf(gd.baseData.deadList, (byte)0);
            Assert.Equal(Setting.Doa.doa_Shokei, gd.chara[frozen].doa);
            Assert.Equal(Setting.Doa.doa_Kamare, gd.chara[erased].doa);
            Assert.NotEqual(Setting.Yakuwari.y_Jinro, gd.chara[erased].i_yaku);

            // The morning of day 2 opens on the discussion (7 then 8).
            Play(sp, g => g.baseData.state == 8, null, states);
            Assert.Equal(new[] { 4, 7, 8 }, states.Skip(9));
        }

        [Fact]
        public void PlayersAccusationIsSpokenAndTheOthersTakeSides()
        {
            ScriptParser sp = Continue(9);
            GameData gd = Setup(sp);
            Play(sp, g => Command(g, 4, 0) >= 0);
            float before = gd.GetInsideTrust(2, 0);
            // Doubt, then the target: seat 2.
            Choose(sp, Command(gd, 4, 0));
            Play(sp, g => g.actionDoIt.id >= 0 && g.actionsCanSelect.Count > 0);
            Play(sp, g => g.actionsDid.Count > 0, g => g.actionsCanSelect.IndexOf(2));
            Assert.Equal((4, 0, 0, 2), (gd.actionsDid[0].scenarioNum, gd.actionsDid[0].id, gd.actionsDid[0].mainP, gd.actionsDid[0].targetP));
            Play(sp, g => Text(sp).StartsWith("CharaText 0-"));
            Assert.InRange(int.Parse(Text(sp).Substring(12, 2)), 8, 15);
            Assert.True(gd.GetInsideTrust(2, 0) < before);

            // Someone else follows the doubt, and the one doubted answers it.
            Play(sp, g => g.actionsDid.Count > 2);
            Assert.Contains(gd.actionsDid, a => (a.scenarioNum, a.id, a.targetP) == (4, 1, 2) && a.mainP != 0 && a.mainP != 2);
            Assert.Contains(gd.actionsDid, a => (a.scenarioNum, a.id, a.mainP) == (4, 4, 2));
        }

        [Fact]
        public void PlayerAsksEveryoneToSayTheyAreHuman()
        {
            ScriptParser sp = Continue(7);
            GameData gd = Setup(sp);
            Play(sp, g => Command(g, 16, 0) >= 0);
            Choose(sp, Command(gd, 16, 0));
            Play(sp, g => Text(sp) == "CharaText 0-113 JP");
            Assert.Equal((16, 0, 0), (gd.actionsDid[0].scenarioNum, gd.actionsDid[0].id, gd.actionsDid[0].mainP));

            // Those asked answer one by one.
            Play(sp, g => g.actionsDid.Count > 1 && g.actionsDid[1].scenarioNum == 16);
            Assert.Equal(2, gd.actionsDid[1].id);
            Assert.True((gd.actionsDid[0].tuizuiP & (1 << gd.actionsDid[1].mainP)) > 0);
        }

        [Fact]
        public void VotePutsTheMostVotedToColdSleep()
        {
            ScriptParser sp = Continue(2);
            GameData gd = Setup(sp);
            Play(sp, g => sp.m_sb.ContainsKey(40) && sp.scriptQueue.Count == 0);
            Assert.IsType<VoteScreen>(sp.m_sb[40]);
            // The cursor starts on the first one but the player.
            Game.Press("Submit", 2);
            Assert.Equal(1, gd.chara[0].tohyo_rireki[0].Single());
            Game.Press("Submit", 2);
            Assert.Equal(16, gd.baseData.state);
            int top = Enumerable.Range(0, 5).Single(i => (gd.peopleFlg[1] >> i & 1) > 0);
            Dictionary<int, int> votes = gd.chara.Where(c => c.tohyo_rireki[0].Count > 0).GroupBy(c => (int)c.tohyo_rireki[0][0]).ToDictionary(g => g.Key, g => g.Count());
            Assert.Equal(votes.Values.Max(), votes[top]);

            Play(sp, g => g.baseData.state == 20);
            Assert.Equal(Setting.Doa.doa_Shokei, gd.chara[top].doa);
            Assert.Equal(0, gd.baseData.shokeiList[top]);
            Assert.Equal(1, gd.chara.Count(c => c.doa != Setting.Doa.doa_Seizon));
            // The living are recounted as the driver takes the cold sleep in.
            EngineLoop.Run(2);
            Assert.Equal(4, gd.aliveNum);
            Assert.Equal(4, gd.yakuAliveNum.Sum(n => n));
        }

        [Fact]
        public void MorningReportsTheNightToTheEngineer()
        {
            ScriptParser sp = Continue(2);
            Gd(sp).charaYakuList[0] = Setting.Yakuwari.y_Uranai;
            GameData gd = Setup(sp, "Down", "Down", "Right");
            Assert.Equal(Setting.Yakuwari.y_Uranai, gd.chara[0].i_yaku);
            Play(sp, g => sp.m_sb.ContainsKey(100) && sp.m_sb[100] is YakukekkaScreen);
            Assert.Equal(2, gd.baseData.day);
            byte found = gd.chara[0].yaku_rireki[0].Single();
            int checkedSeat = found & 0xF;
            Assert.Equal(gd.chara[checkedSeat].i_yaku == Setting.Yakuwari.y_Jinro, (found & 0x10) > 0);
            int erased = Array.IndexOf(gd.baseData.deadList, (byte)0);
            YakukekkaScreen report = (YakukekkaScreen)sp.m_sb[100];
            Assert.Equal(new[] { Name(gd.chara[erased].id), Name(gd.chara[checkedSeat].id) }, report.m_textAreaMap["name"].strList);
        }

        [Fact]
        public void MorningReportHoldsTheDayUntilItIsClosed()
        {
            ScriptParser sp = Continue(3);
            GameData gd = Setup(sp);
            Play(sp, g => sp.m_sb.ContainsKey(100) && sp.m_sb[100] is YakukekkaScreen);
            for (int f = 0; f < 600; f++)
            {
                EngineLoop.Step();
            }
            Assert.IsType<YakukekkaScreen>(sp.m_sb[100]);
            Assert.Equal(4, gd.baseData.state);
            Play(sp, g => g.baseData.state == 8);
        }

        [Fact]
        public void FreeTimeTakesThePlayerToTheRoomChosen()
        {
            // The bug player with Yuriko aboard: her free-time event puts her in room 12.
            ScriptParser sp = Continue(2);
            Gd(sp).charaYakuList[0] = Setting.Yakuwari.y_Fox;
            Gd(sp).charaUseList.Add(9);
            GameData gd = Setup(sp, "Down", "Down", "Down", "Right");
            Play(sp, g => sp.m_sb.ContainsKey(100) && sp.m_sb[100] is MoveScreen && sp.scriptQueue.Count == 0);
            Assert.Equal(12, gd.chara[gd.personFromId[9]].place);
            Game.Press("Submit", 2);
            Assert.Equal(12, gd.baseData.place);
            Play(sp, g => g.baseData.state != 28);
            Assert.Equal(30, gd.baseData.state);
        }

        // The end check after the vote (33) and in the morning (32), with CheckEnd's winner; then
        // the next loop's setup waits for the player.
        [Theory]
        [InlineData(4, new string[0], 33, 2)]
        [InlineData(3, new[] { "Right", "Down", "Right" }, 32, 4)]
        public void GameEndsWhenASideHasWon(int seed, string[] keys, int state, int winner)
        {
            ScriptParser sp = Continue(seed);
            GameData gd = Setup(sp, keys);
            Play(sp, g => g.baseData.state == 32 || g.baseData.state == 33);
            Assert.Equal(state, gd.baseData.state);
            Assert.Equal(winner, Jinro.CheckEnd());
            Play(sp, g => g.baseData.loop == 5 && sp.m_sb.TryGetValue(100, out application.Screen s) && s is MakeLoopScreen);
            EngineLoop.Run(300);
            Assert.IsType<MakeLoopScreen>(sp.m_sb[100]);
            Assert.Equal(0, gd.baseData.state);
        }

        // The day-1 intro (OPScenario) needs sce_all_flg 0x100000; without it it never opens and
        // the morning step leads to the discussion itself.
        [Theory]
        [InlineData(AfterTutorials, true)]
        [InlineData(AfterTutorials & ~0x100000UL, false)]
        public void IntroOpensOnlyWhenItsFlagIsSet(ulong allFlg, bool opens)
        {
            ScriptParser sp = Continue(1, allFlg);
            Setup(sp);
            List<int> states = new List<int>();
            bool opened = false;
            Play(sp, g =>
            {
                opened |= g.sceOn.Any(s => s.id == 0);
                return g.baseData.state == 8;
            }, null, states);
            Assert.Equal(opens, opened);
            Assert.Equal(opens, states.Contains(5));
        }
    }
}
