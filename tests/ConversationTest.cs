using System.Collections.Generic;
using System.Reflection;
using baseEffect.graphics;
using coreSystem;
using coreSystem.sound;
using gnosia;
using setting;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ConversationTest
    {
        private ScriptParser sp;
        private GameData gd;

        // A started program in the main game with a seated crew and the view the scenarios set up:
        // background 0, characters 20, interface 50.
        private void Seat()
        {
            sp = Game.Start();
            gd = Crew.Make(sp, "MJMMMM");
            gd.RemakePeopleFlg();
            sp.m_rs.LoadGameSceneData();
            sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
            {
                sp.SetScreen(Setting.Screen.s_BG, 0);
                sp.SetScreen(Setting.Screen.s_Chara, 20);
                sp.SetScreen(Setting.Screen.s_Interface, 50);
                return true;
            }, e => true));
        }

        private string Lines(string area)
        {
            return string.Join("", sp.m_sb[50].m_textAreaMap[area].textSpriteList.ConvertAll(t => t.text));
        }

        private Sprite2dEffectArg Body(int seat)
        {
            return sp.m_sb[20].m_spriteMap[100 * (uint)gd.chara[seat].id];
        }

        // The speaker's name and face come up with the line, which types out a few letters a frame;
        // Submit shows the rest and the next line follows at once.
        [Fact]
        public void LineTypesOutWithTheSpeakersNameAndFaceAndSubmitMovesOn()
        {
            Seat();
            sp.SetNormalSerifu(2, 0, 1, new List<string> { "Someone here is not what they seem.", "2" }, true);
            sp.SetNormalSerifu(3, 0, 1, new List<string> { "Then say who.", "5" }, true);

            EngineLoop.Run(60);
            string part = Lines("test");
            Assert.StartsWith("Some", part);
            Assert.True(part.Length < 30);
            string name = Lines("name");
            Assert.NotEmpty(name);
            Assert.True(Body(2).GetVisible());
            Assert.True(Body(2).children[2].GetVisible());
            Assert.False(Body(2).children[0].GetVisible());
            EngineLoop.Run(10);
            Assert.True(Lines("test").Length > part.Length);

            Game.Press("Submit", 45);
            Assert.StartsWith("Th", Lines("test"));
            Assert.NotEqual(name, Lines("name"));
            Assert.False(Body(2).GetVisible());
            Assert.True(Body(3).children[5].GetVisible());
        }

        // A line longer than the text box (30 letters in Japanese, 70 otherwise) goes on in the next
        // row: a Japanese line with no space is cut at the limit; a full stop that ends a line
        // may hang past the limit and the next line is still wrapped; a yellow line is yellow
        // in both rows, and a yellow name before the cut stays in the first.
        [Theory]
        [InlineData(0, "ああああああああああああああああああああああああああああああああああああああああ", new[] { "ああああああああああああああああああああああああああああああ", "ああああああああああ" })]
        [InlineData(1, "Then I will say it plainly: the one who lied to all of us is here, now.\nAnd if nobody speaks up now, we will have to pick someone at random tonight.", new[] { "Then I will say it plainly: the one who lied to all of us is here, now.", "And if nobody speaks up now, we will have to pick someone at random to", "night." })]
        [InlineData(1, "<color=\"yellow\">Then I will say it plainly: the one who lied to all of us is still here, now.</color>", new[] { "<color=\"yellow\">Then I will say it plainly: the one who lied to all of us is still her", "<color=\"yellow\">e, now.</color>" })]
        [InlineData(1, "<color=\"yellow\">Gina</color> says the one who lied to all of us is still here, and we must find them.", new[] { "<color=\"yellow\">Gina</color> says the one who lied to all of us is still here, and we must fin", "d them." })]
        public void LongLineIsWrappedIntoTheNextRows(int language, string text, string[] rows)
        {
            Setting.language = language;
            try
            {
                Seat();
                sp.SetText(text, true);
                EngineLoop.Run(5);
                Assert.Equal(rows, sp.m_sb[50].m_textAreaMap["test"].strList);
            }
            finally
            {
                Setting.language = 0;
            }
        }

        // A character shown at a slot stands on layer 20 until UnvisibleAllChara hides everyone.
        [Fact]
        public void ShownCharacterIsVisibleUntilAllAreHidden()
        {
            Seat();
            sp.ShowChara(4, 1, 0);
            EngineLoop.Run(5);
            Assert.True(Body(4).GetVisible());
            Assert.True(Body(4).children[1].GetVisible());
            Assert.False(Body(5).GetVisible());

            sp.UnvisibleAllChara();
            EngineLoop.Run(2);
            Assert.False(Body(4).GetVisible());
        }

        // LoadPlace picks the room the background screen shows and the crew's place.
        [Fact]
        public void LoadPlaceChangesTheBackground()
        {
            Seat();
            EngineLoop.Run(2);
            Assert.Equal(Setting.PlaceImg[gd.placeImgNum], sp.m_sb[0].m_spriteMap[0].gameObject.name);
            int place = (gd.placeImgNum + 3) % Setting.PlaceImg.Length;
            sp.LoadPlace(place);
            sp.scriptQueue.Enqueue(new ScriptParser.Script(e => { sp.SetScreen(Setting.Screen.s_BG, 0); return true; }, e => true));
            EngineLoop.Run(3);
            Assert.Equal(Setting.PlaceImg[place], sp.m_sb[0].m_spriteMap[0].gameObject.name);
            Assert.Equal(place, gd.baseData.place);
        }

        // The discussion music follows the crew's trust in the player: tense when it is low.
        [Fact]
        public void BgmFollowsTheCrewsTrustInThePlayer()
        {
            Seat();
            for (int i = 1; i < gd.baseData.totalNum; i++)
            {
                gd.chara[i].i_trust[0] = 1f;
            }
            sp.ChangeBgmWithTrust();
            EngineLoop.Run(2);
            Assert.Equal("bgm01", Bgm());

            for (int i = 1; i < gd.baseData.totalNum; i++)
            {
                gd.ChangeInsideTrust(i, 0, -1f);
            }
            sp.ChangeBgmWithTrust();
            EngineLoop.Run(2);
            Assert.Equal("bgm00", Bgm());
        }

        private string Bgm()
        {
            BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
            int target = (int)typeof(SoundManager).GetField("bgmTarget", f).GetValue(sp.m_sm);
            object player = ((System.Array)typeof(SoundManager).GetField("m_bgm", f).GetValue(sp.m_sm)).GetValue(target);
            return (string)player.GetType().GetField("name").GetValue(player);
        }
    }
}
