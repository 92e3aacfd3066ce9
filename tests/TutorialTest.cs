using System;
using System.Collections.Generic;
using System.Linq;
using application;
using coreSystem;
using gnosia;
using setting;
using Steamworks;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class TutorialTest
    {
        private static GameData Gd(ScriptParser sp)
        {
            return sp.m_glm.m_saveDataManager.m_gameData;
        }

        /// <summary>
        /// Plays on as a player would until done holds: on the vote screen the player votes for the
        /// first loop's day-1 suspect (Raqio) or else for a living gnosia; a choice of command goes to
        /// a scripted scenario's own command (tutorials, endings, the loop intro), else to doing
        /// nothing, else to the first; otherwise Submit
        /// moves the lines and dialogs on. Each (loop, day, state) and each line shown is recorded.
        /// </summary>
        private static void PlayUntil(ScriptParser sp, Func<GameData, bool> done, HashSet<(int, int, int)> states, List<string> lines, int steps = 3000)
        {
            GameData gd = Gd(sp);
            for (int i = 0; i < steps && !done(gd); i++)
            {
                states.Add((gd.baseData.loop, gd.baseData.day, gd.baseData.state));
                if (sp.m_sb.ContainsKey(50) && sp.m_sb[50].m_textAreaMap.ContainsKey("test"))
                {
                    lines.Add(string.Join("", sp.m_sb[50].m_textAreaMap["test"].strList));
                }
                if (sp.m_sb.TryGetValue(40, out application.Screen vote) && vote is VoteScreen && sp.scriptQueue.Count == 0)
                {
                    int tgt = gd.baseData.loop == 1 && gd.baseData.day == 1 ? gd.personFromId[3] : gd.chara.FindIndex(c => c.i_yaku == Setting.Yakuwari.y_Jinro && c.doa == Setting.Doa.doa_Seizon);
                    // The cursor starts on the first plate after the player's.
                    for (int k = 1; k < tgt; k++)
                    {
                        if (gd.chara[k].doa == Setting.Doa.doa_Seizon)
                        {
                            Game.Press("Right", 2);
                        }
                    }
                    Game.Press("Submit", 10);
                    Game.Press("Submit", 30);
                }
                else if (gd.seState == GameData.ScenarioState.ss_select && gd.actionsCanSelect.Count > 0)
                {
                    int pick = gd.actionDoIt.id < 0 ? gd.actionsCanSelect.FindIndex(k => k >= 0 && gd.actions[k].scenarioNum >= 20 && gd.actions[k].scenarioNum <= 27) : -1;
                    pick = pick >= 0 ? pick : Math.Max(gd.actionsCanSelect.IndexOf(-1), 0);
                    DayLoopTest.Choose(sp, pick);
                    EngineLoop.Run(30);
                }
                else
                {
                    Game.Press("Submit", 30);
                }
            }
            Assert.True(done(gd));
        }

        /// <summary>
        /// Starts the program on a run saved as setup leaves it and continues that run from the
        /// title. A run saved at state 0 is one at the start of a loop, as the end of the previous
        /// loop saves it.
        /// </summary>
        private static ScriptParser Continue(Action<ScriptParser, GameData> setup)
        {
            ScriptParser sp = Game.Start();
            GameData gd = Gd(sp);
            gd.takashiName = "Yuki";
            setup(sp, gd);
            Assert.True(sp.m_glm.m_saveDataManager.SaveData(0));
            sp = Game.Start(600, UnityEngine.Application.persistentDataPath);
            // The program seeds its draws from the clock; a fixed seed makes the run repeat.
            UnityEngine.Random.InitState(1);
            Game.Press("Submit", 60);
            Game.Press("Submit", 300);
            return sp;
        }

        private static bool LoopBanner(ScriptParser sp, int loop)
        {
            return Gd(sp).baseData.loop == loop && sp.m_sb.TryGetValue(0, out application.Screen s) && s is LoopScreen;
        }

        // From New game: the fixed cast of five, Raqio put to cold sleep on day 1, the second day's
        // discussion and a later cold sleep, the loop's end, and the LOOP banner of loop 2.
        [Fact]
        public void FirstLoopPlaysItsCastThroughTheColdSleepsToItsEndAndTheSecondLoopBegins()
        {
            ScriptParser sp = Game.Start();
            UnityEngine.Random.InitState(1);
            NewGame.Play(sp, "Yuki");
            GameData gd = Gd(sp);
            Assert.Equal(new[] { 0, 11, 1, 2, 3 }, gd.chara.Select(c => (int)c.id));
            var states = new HashSet<(int, int, int)>();
            var lines = new List<string>();
            bool raqioFrozen = false;
            PlayUntil(sp, g => (raqioFrozen |= g.chara.Count == 5 && g.chara[4].doa == Setting.Doa.doa_Shokei && g.baseData.day == 1) && LoopBanner(sp, 2), states, lines);

            Assert.True(raqioFrozen);
            Assert.Contains((1, 1, 16), states);
            Assert.Contains((1, 2, 8), states);
            // A tie that holds through the second vote freezes no one; a later day's vote ends it.
            Assert.Contains(states, s => s.Item1 == 1 && s.Item2 >= 2 && s.Item3 == 16);
            Assert.Contains("ScenarioTutorialText 1-3 JP", lines);
            Assert.Equal(1, gd.baseData.day);
        }

        // Loop 2 from its start: its lessons, the discussion, a cold sleep, and at its end the banner
        // of loop 3.
        [Fact]
        public void SecondLoopRunsFromItsStartToItsEnd()
        {
            ScriptParser sp = Continue((p, g) => g.baseData.loop = 2);
            var states = new HashSet<(int, int, int)>();
            var lines = new List<string>();
            // The engineer's claim is counted with the claims as it is made.
            PlayUntil(sp, g => g.chara.Any(c => c.p_yaku == Setting.Yakuwari.y_Uranai), states, lines);
            Assert.Equal(1, Gd(sp).yakuCONum[(int)Setting.Yakuwari.y_Uranai]);
            PlayUntil(sp, g => LoopBanner(sp, 3), states, lines);

            Assert.Contains((2, 1, 8), states);
            Assert.Contains(states, s => s.Item1 == 2 && s.Item3 == 16);
            Assert.Contains("ScenarioTutorialText 2-5 JP", lines);
        }

        // Loop 2's lesson keeps the player, the engineer and the gnosia from the first day's vote
        // (peopleFlg[11]), so the others vote elsewhere; from the next day only the player is kept.
        [Fact]
        public void SecondLoopsFirstVoteSparesThoseTheLessonKeeps()
        {
            ScriptParser sp = Continue((p, g) => g.baseData.loop = 2);
            GameData gd = Gd(sp);
            PlayUntil(sp, g => sp.m_sb.TryGetValue(40, out application.Screen s) && s is VoteScreen && sp.scriptQueue.Count == 0, new HashSet<(int, int, int)>(), new List<string>());
            int kept = 1 | 1 << gd.personFromId[1];
            Assert.Equal(kept, gd.peopleFlg[11] & kept);
            Game.Press("Submit", 10);
            for (int i = 1; i < 5; i++)
            {
                Assert.Equal(0, gd.peopleFlg[11] >> gd.chara[i].tohyo_rireki[0].Single() & 1);
            }
            PlayUntil(sp, g => g.baseData.day == 2 && g.baseData.state == 8, new HashSet<(int, int, int)>(), new List<string>());
            Assert.Equal(1, gd.peopleFlg[11]);
        }

        // Loop 3 from its start (its lesson, then the discussion) to its end, when loop 4 begins.
        [Fact]
        public void ThirdLoopRunsFromItsStartToItsEnd()
        {
            ScriptParser sp = Continue((p, g) => g.baseData.loop = 3);
            var states = new HashSet<(int, int, int)>();
            var lines = new List<string>();
            PlayUntil(sp, g => g.baseData.loop == 4, states, lines);

            Assert.Contains((3, 1, 8), states);
            Assert.Contains("ScenarioTutorialText 3-8 JP", lines);
        }

        // Loop 9's lesson seats its fixed cast of nine, and on the first day the member with id 4
        // accuses the one with id 6, which marks sce_all_flg bit 6.
        [Fact]
        public void NinthLoopSeatsItsCastAndPlaysItsAccusation()
        {
            ScriptParser sp = Continue((p, g) => { g.baseData.loop = 9; g.baseData.sce_all_flg = 0x100000UL | 0x800000UL | 2UL | 256UL; });
            PlayUntil(sp, g => (g.baseData.sce_all_flg & 64UL) > 0, new HashSet<(int, int, int)>(), new List<string>(), 600);

            GameData gd = Gd(sp);
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 8, 11 }, gd.chara.Select(c => (int)c.id).OrderBy(i => i));
            Assert.Equal(gd.personFromId[6], gd.actionsDid.Last().targetP);
        }

        // The forced loop intro (sce_all_flg 0x40000000) takes the first morning over: its talk
        // plays at day 0 with the player's choices, it records its memories and closes, and the
        // loop is set up again from its start.
        [Fact]
        public void ForcedLoopIntroPlaysItsTalkAndTheLoopIsSetUpAgain()
        {
            ScriptParser sp = Continue((p, g) => { g.baseData.loop = 20; g.baseData.sce_all_flg = 0x100000UL | 0x800000UL | 2UL | 256UL | 0x40000000UL; });
            var states = new HashSet<(int, int, int)>();
            var lines = new List<string>();
            PlayUntil(sp, g => (g.baseData.memEventList[20].sceneList & (1u << 14)) > 0, states, lines);

            Assert.Contains((20, 0, 5), states);
            Assert.Contains("ScenarioWithoutText 1-12 JP", lines);
            PlayUntil(sp, g => sp.m_sb.TryGetValue(100, out application.Screen s) && s is MakeLoopScreen, states, lines, 300);
            GameData gd = Gd(sp);
            Assert.Equal(1, gd.baseData.day);
            Assert.DoesNotContain(gd.sceOn, s => s.id == 27);
        }

        // A loop that opens after the bug has been seen (sce_all_flg 256) plays the after-bug lesson,
        // which records the tutorial-end achievement with the store.
        [Fact]
        public void AfterBugLessonRecordsTheTutorialEndAchievement()
        {
            ScriptParser sp = Continue((p, g) => { g.baseData.loop = 5; g.baseData.sce_all_flg = 256UL; });
            SteamUserStats.GetAchievement("ACHI_TUTOLIALEND", out bool achieved);
            Assert.False(achieved);
            PlayUntil(sp, g => SteamUserStats.GetAchievement("ACHI_TUTOLIALEND", out bool a) && a, new HashSet<(int, int, int)>(), new List<string>(), 300);

            Assert.Equal(15, Gd(sp).baseData.totalNum);
        }

        // Shigemichi ending: he and the player on the crew side, the gnosia frozen, and the run saved
        // at that night. The crew's win opens the ending, which plays its text; the next loop follows.
        [Fact]
        public void ShigemichiEndingShowsItsTextWhenTheCrewWinsWithHimAboard()
        {
            ScriptParser sp = Continue((p, g) =>
            {
                Crew.Make(p, "MMJMMM", "2");
                // Shigemichi (seat 5) has his full share of events left.
                GameData.character sige = g.chara[5];
                sige.scenarioRes = 1f;
                g.chara[5] = sige;
                g.baseData.loop = 7;
                g.baseData.sce_all_flg = 0x100000UL;
                g.SetState(20);
            });
            var lines = new List<string>();
            PlayUntil(sp, g => g.baseData.loop == 8, new HashSet<(int, int, int)>(), lines, 600);

            Assert.Contains("ScenarioEndingText 20-3 JP", lines);
            Assert.Contains("ScenarioEndingText 20-4 JP", lines);
        }
    }
}
