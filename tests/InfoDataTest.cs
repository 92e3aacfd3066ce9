using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using application;
using coreSystem;
using gnosia;
using resource;
using setting;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The views the interface (layer 50) opens over a loop: the crew status and the role setup
    /// while StatusView / SettingView is held, the data archive on Data, and an event's banner.
    /// </summary>
    public class InfoDataTest
    {
        private ScriptParser sp;
        private GameData gd;

        // Seed 7, crew 5 with the player the engineer: on day 1 seat 2 goes to cold sleep, seat 3
        // is erased that night and the player checks seat 4, the gnosia. Plays on to the player's
        // choice on that day, where the driver waits with an empty script queue.
        private void Turn(int day)
        {
            sp = DayLoopTest.Continue(128);
            DayLoopTest.Gd(sp).charaYakuList[0] = Setting.Yakuwari.y_Uranai;
            gd = DayLoopTest.Setup(sp, "Down", "Down", "Right");
            DayLoopTest.Play(sp, g => g.baseData.day == day && g.seState == GameData.ScenarioState.ss_select && g.actionsCanSelect.Count > 0 && sp.scriptQueue.Count == 0);
            Assert.IsType<InterfaceScreen>(sp.m_sb[50]);
        }

        // The screen on the layer, by its class name (the archive's screens are internal).
        private application.Screen At(uint layer, string type)
        {
            Assert.True(sp.m_sb.ContainsKey(layer), "nothing on " + layer);
            Assert.Equal(type, sp.m_sb[layer].GetType().Name);
            return sp.m_sb[layer];
        }

        private string Name(int seat)
        {
            return DayLoopTest.Name(gd.chara[seat].id);
        }

        private List<string> Lines(uint layer, string area)
        {
            return sp.m_sb[layer].m_textAreaMap[area].strList.Where(s => s != "").ToList();
        }

        private int TextureCount(string name)
        {
            var map = (Dictionary<string, ResourceManager.ResTextureList>)typeof(ResourceManager).GetField("m_textureMap", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sp.m_rs);
            return map.TryGetValue(name, out ResourceManager.ResTextureList t) ? t.count : 0;
        }

        private void Hold(string action, bool down)
        {
            if (down)
            {
                Rewired.ReInput.Press(action);
            }
            else
            {
                Rewired.ReInput.Release(action);
            }
            EngineLoop.Run(5);
        }

        // The grid lists the player, those aboard, then the cold-slept (blue) and the erased (red);
        // the script waits under it and goes on once the button is let go.
        [Fact]
        public void HoldingStatusViewShowsTheCrewGridAndHoldsTheScript()
        {
            Turn(2);
            Hold("StatusView", true);
            Assert.IsType<ColorScreen>(sp.m_sb[45000]);
            application.Screen info = At(45001, "InfoScreen");
            int[] order = { 0, 1, 4, 2, 3 };
            Assert.Equal(order.Select(Name), Enumerable.Range(0, 5).Select(n => string.Join("", Lines(45001, "name" + n))));
            Assert.Equal("charaTelling_blue", info.m_spriteMap[3003].gameObject.name);
            Assert.Equal("charaTelling_red", info.m_spriteMap[3004].gameObject.name);
            Assert.False(info.m_spriteMap.ContainsKey(3001));

            bool ran = false;
            sp.scriptQueue.Enqueue(new ScriptParser.Script(e => ran = true, e => true));
            EngineLoop.Run(10);
            Assert.True(sp.waitNext);
            Assert.False(ran);

            Hold("StatusView", false);
            Assert.False(sp.m_sb.ContainsKey(45000));
            Assert.False(sp.m_sb.ContainsKey(45001));
            Assert.True(ran);
            Assert.Equal(0, TextureCount("info"));
        }

        // The roles unlocked (engineer, bug) with the engineer on and the bug off, the crew count
        // and the gnosia count.
        [Fact]
        public void HoldingSettingViewShowsTheRolesInPlay()
        {
            Turn(1);
            Hold("SettingView", true);
            application.Screen info = At(45001, "InfoRScreen");
            Assert.Equal(Setting.YakushokuName[1] + Setting.YakushokuName[8], string.Concat(Lines(45001, "yaku2")));
            Assert.Equal(510f, info.m_spriteMap[1100].GetDisplayOffset().x);
            Assert.Equal(566f, info.m_spriteMap[1110].GetDisplayOffset().x);
            Assert.Equal(new[] { "5", "1" }, Lines(45001, "ninzu"));
            Assert.True(sp.waitNext);

            Hold("SettingView", false);
            Assert.False(sp.m_sb.ContainsKey(45001));
            Assert.False(sp.waitNext);
        }

        // Data opens the archive at the player's choice; its crew list leads to a member's page,
        // and Data closes it all and lets go of every texture it took.
        [Fact]
        public void DataOpensTheArchiveAndACrewMembersPageAndCloses()
        {
            Turn(1);
            Game.Press("Data", 5);
            Assert.IsType<ColorScreen>(sp.m_sb[45000]);
            At(45001, "DataScreen");
            Assert.Equal(new[] { "Yuki" }, Lines(45001, "name"));

            Game.Press("Submit", 30);
            At(45001, "DataJoinSelScreen");
            List<int> listed = Setting.charaIdList.Take(14).Where(id => gd.personFromId[id] > 0).ToList();
            Assert.Equal(listed.Select(DayLoopTest.Name), Lines(45001, "namelist0"));

            Game.Press("Submit", 30);
            application.Screen page = At(45001, "DataJoinScreen");
            Assert.Equal(new[] { DayLoopTest.Name(listed[0]) }, Lines(45001, "name"));
            Assert.Equal(1, TextureCount("data_chara_" + listed[0]));
            Assert.Equal("data_chara_" + listed[0], page.m_spriteMap[100].gameObject.name);

            Game.Press("Data", 30);
            Assert.False(sp.m_sb.ContainsKey(45000));
            Assert.False(sp.m_sb.ContainsKey(45001));
            Assert.All(new[] { "data_all", "data", "data_join", "cIndex", "data_chara_" + listed[0], "data_talent_" + listed[0] }, t => Assert.Equal(0, TextureCount(t)));
        }

        // An entry kept from a longer crew list points past this loop's list (crew 8: seven
        // listed, in columns of five): the list puts the cursor on a listed member, the last.
        [Fact]
        public void CrewListKeptPastItsEndOpensOnAListedMember()
        {
            sp = DayLoopTest.Continue(128);
            gd = DayLoopTest.Setup(sp, "Right", "Right", "Right");
            DayLoopTest.Play(sp, g => g.seState == GameData.ScenarioState.ss_select && g.actionsCanSelect.Count > 0 && sp.scriptQueue.Count == 0);
            sp.select[7] = 9;
            Game.Press("Data", 5);
            var open = new System.Threading.Thread(() => Game.Press("Submit", 30)) { IsBackground = true };
            open.Start();
            Assert.True(open.Join(20000), "the crew list never ends its update");
            At(45001, "DataJoinSelScreen");

            Game.Press("Submit", 30);
            At(45001, "DataJoinScreen");
            List<int> listed = Setting.charaIdList.Take(14).Where(id => gd.personFromId[id] > 0).ToList();
            Assert.Equal(new[] { DayLoopTest.Name(listed[6]) }, Lines(45001, "name"));
        }

        // On day 2 the player comes out as the engineer (night 1: seat 4 is gnosia) and seat 4 as
        // a doctor; the archive's engineer page marks the player's result red, and its next page
        // lists the doctor's result on seat 2, the one put to cold sleep.
        [Fact]
        public void DataShowsTheEngineerAndDoctorResults()
        {
            Turn(2);
            Claim(0, Setting.Yakuwari.y_Uranai);
            Claim(4, Setting.Yakuwari.y_Reibai);
            bool black = (gd.chara[4].yaku_rireki[0][0] & 0x10) > 0;
            Game.Press("Data", 5);
            Game.Press("Down", 5);
            Game.Press("Submit", 30);
            application.Screen engineer = At(45001, "DataEngineerScreen");
            Assert.Equal(new[] { "Yuki" }, Lines(45001, "engnamelist"));
            Assert.Equal(new[] { Name(4) }, Lines(45001, "namelist0"));
            Assert.Equal("data_engineer_S1_r", engineer.m_spriteMap[8000].gameObject.name);

            Game.Press("Right", 30);
            application.Screen doctor = At(45001, "DataDoctorScreen");
            Assert.Equal(new[] { Name(4) }, Lines(45001, "docnamelist"));
            Assert.Equal(new[] { Name(2) }, Lines(45001, "namelist0"));
            Assert.Equal("data_doctor_S1" + (black ? "_r" : "_g"), doctor.m_spriteMap[8000].gameObject.name);
        }

        // A claim as the discussion makes it (JinroNormalScenario DoCo): the public role, then
        // the results made public.
        private void Claim(int seat, Setting.Yakuwari role)
        {
            GameData.character c = gd.chara[seat];
            c.p_yaku = role;
            gd.chara[seat] = c;
            Jinro.MakeFakeRireki(seat, role, ref gd);
        }

        // An event's banner on 45002, called as the events call it, until Submit.
        [Fact]
        public void EventBannerShowsItsTextUntilSubmit()
        {
            Turn(1);
            string text = "Shamin: data updated";
            sp.ShowInfoUpdateMes(text, 45002U, 0, true);
            EngineLoop.Run(5);
            InfoUpdateMesScreen banner = Assert.IsType<InfoUpdateMesScreen>(sp.m_sb[45002]);
            Assert.Equal(text, string.Join("", Lines(45002, "mes")));
            Assert.True(banner.m_textAreaMap["mes"].visible);

            Game.Press("Submit", 5);
            Assert.False(sp.m_sb.ContainsKey(45002));
            Assert.Equal(0, TextureCount("update"));
        }
    }
}
