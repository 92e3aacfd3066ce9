using System;
using System.Collections.Generic;
using application;
using coreSystem;
using gnosia;
using setting;
using UnityEngine;
using Xunit;
using Screen = application.Screen;

namespace Tests
{
    /// <summary>
    /// Character events played by the scenario driver of a started program, from a loop seated
    /// through GameData's own methods so that the event's open conditions hold.
    /// </summary>
    public class CharacterEventTest
    {
        private ScriptParser sp;
        private GameData gd;

        // Seats a six-person crew with Yuriko (id 9) aboard; roles are preset per character id.
        private void Seat(int jinro, int fox, params (int id, Setting.Yakuwari role)[] roles)
        {
            sp = Game.Start();
            gd = sp.m_glm.m_saveDataManager.m_gameData;
            sp.m_rs.LoadGameSceneData();
            gd.baseData.totalNum = 6;
            Array.Clear(gd.baseData.yakuNum, 0, gd.baseData.yakuNum.Length);
            gd.baseData.yakuNum[(int)Setting.Yakuwari.y_Jinro] = (byte)jinro;
            gd.baseData.yakuNum[(int)Setting.Yakuwari.y_Fox] = (byte)fox;
            gd.ClearLoop();
            gd.charaUseList.Add(9);
            foreach ((int id, Setting.Yakuwari role) in roles)
            {
                gd.charaYakuList[id] = role;
            }
        }

        private void Begin(byte state)
        {
            gd.RemakePeopleFlg();
            gd.SetState(state);
            ScenarioEngine.MyStart();
        }

        private int Id<T>() where T : ScenarioContents
        {
            // The registry (Data.Scenario) is internal to the game's assembly.
            ScenarioContents[] registry = (ScenarioContents[])typeof(GameData).Assembly.GetType("gnosia.Data").GetField("Scenario").GetValue(null);
            return Array.FindIndex(registry, s => s is T);
        }

        private string Line()
        {
            return sp.m_sb.ContainsKey(50) && sp.m_sb[50] is InterfaceScreen ? string.Join("", sp.m_sb[50].m_textAreaMap["test"].textSpriteList.ConvertAll(t => t.text)) : "";
        }

        // Steps frames until done holds, pressing Submit whenever a line waits for it (the
        // interface shows its arrow) or a dialog asks; the texts the interface showed are collected.
        private void PlayUntil(Func<bool> done, HashSet<string> lines = null)
        {
            for (int f = 0; f < 20000 && !done(); f++)
            {
                lines?.Add(Line());
                bool arrow = sp.m_sb.ContainsKey(50) && sp.m_sb[50] is InterfaceScreen && sp.m_sb[50].m_spriteMap[30].GetVisible();
                if (f % 10 == 9 && (arrow || sp.m_sb.ContainsKey(50400)))
                {
                    Rewired.ReInput.Press("Submit");
                    EngineLoop.Step();
                    Rewired.ReInput.Release("Submit");
                }
                else
                {
                    EngineLoop.Step();
                }
            }
            Assert.True(done());
        }

        // Yuriko's third event opens on the first morning of a late loop where she is one of two
        // gnosia, takes over the day's opening and, after its first talk and the player's reply,
        // records memory 40.
        [Fact]
        public void Yuriko3OpensOnTheFirstMorningPlaysItsTalkAndRecordsItsMemory()
        {
            Seat(2, 0, (9, Setting.Yakuwari.y_Jinro), (0, Setting.Yakuwari.y_Murabito), (11, Setting.Yakuwari.y_Murabito));
            gd.baseData.loop = 40;
            gd.baseData.s_chara_all_flg[9] |= 2;
            gd.baseData.s_chara_resource[9] = 200;
            gd.baseData.s_chara_resource[11] = 200;
            gd.MakeLoop();
            gd.baseData.sce_all_flg |= 1UL << 23 | 1UL << 28;
            int id = Id<Yuriko3Scenario>();
            Begin(4);

            HashSet<string> lines = new HashSet<string>();
            PlayUntil(() => gd.baseData.memEventRedistedList[40] != 255, lines);
            Assert.True(gd.sceOn.Exists(s => s.id == id));
            // The first-visit reply, offered while bit 8 is still clear, is played and moves on to 8.
            Assert.Contains(sp.m_rs.GetScenarioYurikoText(2, 36), lines);
            Assert.Equal(8, gd.baseData.state);
            Assert.Contains(sp.m_rs.GetScenarioYurikoText(2, 3), lines);
            Assert.Contains(sp.m_rs.GetScenarioYurikoText(2, 25), lines);
            Assert.Equal(0x100UL, gd.baseData.sce_ind_flg[id] & 0x100);
            Assert.Equal(1UL << 30 | 1UL << 14 | 1UL << 4, gd.baseData.sce_flg & (1UL << 30 | 1UL << 14 | 1UL << 4));
            Assert.Equal(40, gd.memEventRedistedOrder[0]);
            Assert.Equal(3U, gd.baseData.memEventList[40].sceneList);
            Assert.Equal(7U, gd.baseData.memEventList[40].childImg[0]);
        }

        // On a third viewing (memory bits 0x100 and 0x200) the player may ask after her; that reply
        // changes its pictures as its lines are typed out and leads on to the discussion.
        [Fact]
        public void Yuriko3ThirdViewingReplyPlaysItsPicturesOnToTheDiscussion()
        {
            Seat(2, 0, (9, Setting.Yakuwari.y_Jinro), (0, Setting.Yakuwari.y_Murabito), (11, Setting.Yakuwari.y_Murabito));
            UnityEngine.Random.InitState(2);
            gd.baseData.loop = 40;
            gd.baseData.s_chara_all_flg[9] |= 2;
            gd.baseData.s_chara_resource[9] = 200;
            gd.baseData.s_chara_resource[11] = 200;
            gd.MakeLoop();
            gd.baseData.sce_all_flg |= 1UL << 23 | 1UL << 28;
            int id = Id<Yuriko3Scenario>();
            gd.baseData.sce_ind_flg[id] |= 0x300;
            Begin(4);

            Predicate<int> reply = k => k >= 0 && gd.actions[k].scenarioNum == id && gd.actions[k].id == 8;
            PlayUntil(() => gd.actionsCanSelect.Exists(reply));
            DayLoopTest.Choose(sp, gd.actionsCanSelect.FindIndex(reply));
            PlayUntil(() => gd.baseData.state == 8);
            Assert.Equal(8, gd.actionDoIt.id);
        }

        // Otome's first event opens on a morning and stays through the day although it closes as
        // the mornings come (state 4): its confrontation is played in that day's discussion.
        [Fact]
        public void Otome1OpensOnAMorningAndPlaysItsConfrontationThatDay()
        {
            Seat(1, 1, (9, Setting.Yakuwari.y_Fox), (12, Setting.Yakuwari.y_Murabito), (3, Setting.Yakuwari.y_Murabito));
            UnityEngine.Random.InitState(1);
            gd.charaUseList.AddRange(new[] { 12, 3 });
            gd.baseData.loop = 20;
            gd.baseData.s_chara_resource[12] = 200;
            gd.baseData.s_chara_resource[3] = 200;
            gd.MakeLoop();
            gd.baseData.sce_all_flg |= 1UL << 23;
            // As the previous day's discussion left them.
            Jinro.MakeRate(gd);
            Jinro.MakeYakuAliveNum(ref gd);
            int id = Id<Otome1Scenario>();
            // The title's screens would take the presses of the day's play.
            sp.RemoveScreen(0);
            sp.RemoveScreen(500);
            Begin(4);

            DayLoopTest.Play(sp, g => g.actionDoIt.scenarioNum == id);
            Assert.Equal(1, gd.baseData.day);
            Assert.Contains(gd.sceOn, s => s.id == id);
        }

        // Yuriko's sixth event, with the player as the bug: she waits in her room at free time; the
        // player goes there, hears her out and picks one of her offers.
        private void Yuriko6ToTheOffer(int offer)
        {
            Seat(1, 1, (0, Setting.Yakuwari.y_Fox));
            gd.MakeLoop();
            gd.baseData.sce_all_flg |= 1UL << 23;
            gd.pf_clearNormal = true;
            gd.RegMemEvent(40, 0);
            Begin(20);

            PlayUntil(() => sp.m_sb.ContainsKey(100) && sp.m_sb[100] is MoveScreen);
            Assert.Equal(12, gd.chara[gd.personFromId[9]].place);
            Game.Press("Submit");
            Assert.Equal(12, gd.baseData.place);
            PlayUntil(() => gd.actionsCanSelect.Count > 0);
            Assert.Equal(30, gd.baseData.state);
            DayLoopTest.Choose(sp, gd.actionsCanSelect.FindIndex(k => gd.actions[k].id == offer));
        }

        // The offer to share out the abilities again opens the parameter change; a point moved
        // from sense to charisma is the player's from then on.
        [Fact]
        public void Yuriko6ParameterChangeIsAppliedToThePlayer()
        {
            Yuriko6ToTheOffer(2);
            int id = Id<Yuriko6Scenario>();
            for (int i = 0; i < 6; i++)
            {
                gd.baseData.takashiAbil[i] = 10;
            }
            PlayUntil(() => sp.m_sb.ContainsKey(50) && sp.m_sb[50] is ParamChangeScreen);
            Game.Press("Down");
            Game.Press("Left");
            Game.Press("Up");
            Game.Press("Right");
            Game.Press("Submit");

            Assert.Equal(new int[] { 11, 9, 10, 10, 10, 10 }, gd.baseData.takashiAbil);
            Assert.Equal(11 / 50f, gd.GetAbil(0, Setting.E_abil.ab_Charisma));
            Assert.Equal(9 / 50f, gd.GetAbil(0, Setting.E_abil.ab_Sence));
            PlayUntil(() => gd.baseData.state == 21);
            Assert.Equal(128UL, gd.baseData.sce_ind_flg[id] & 128);
            Assert.NotEqual(0UL, gd.baseData.sce_flg & 1UL << 27);
        }

        // The gallery offer lists the memories registered so far; decide shows a memory's image.
        [Fact]
        public void Yuriko6GalleryListsARegisteredMemory()
        {
            Yuriko6ToTheOffer(3);
            PlayUntil(() => sp.m_sb.ContainsKey(50) && sp.m_sb[50] is GalleryScreen);
            EngineLoop.Run(30);
            Screen gallery = sp.m_sb[50];
            Assert.Equal("gallery_s40", gallery.m_spriteMap[1000].gameObject.name);
            Assert.True(gallery.m_spriteMap[1000].GetVisible());
            Assert.False(gallery.m_spriteMap.ContainsKey(1001));

            Game.Press("Submit");
            Assert.Equal("mem40_00_00", gallery.m_spriteMap[2000].gameObject.name);
            Game.Press("Cancel");
            Game.Press("Cancel");
            PlayUntil(() => gd.baseData.state == 21);
            Assert.NotEqual(0UL, gd.baseData.sce_flg & 1UL << 27);
        }
    }
}
