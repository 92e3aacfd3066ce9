using System.IO;
using System.Linq;
using application;
using coreSystem;
using gnosia;
using setting;
using Steamworks;
using systemService.saveData;
using systemService.trophy;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SaveDataTest
    {
        private static SaveDataManager Manager(ScriptParser sp)
        {
            return sp.m_glm.m_saveDataManager;
        }

        /// <summary>
        /// The path is built when called, so after a restart on a new folder it points there.
        /// Without an argument it names the slot; "savedata.bak" names the backup.
        /// </summary>
        private static string SlotFile(string name = "savedata.dat")
        {
            return Path.Combine(UnityEngine.Application.persistentDataPath, name);
        }

        [Fact]
        public void SavedRunAndSettingsComeBackOnTheNextStart()
        {
            ScriptParser sp = Game.Start();
            // Seat 2 is marked dead here, which is why it reads back as doa_Kamare below.
            GameData gd = Crew.Make(sp, "KJMUMM", "2");
            gd.baseData.day = 3;
            gd.baseData.loop = 7;
            gd.baseData.sce_all_flg = 0x123456789UL;
            gd.pf_bgmVolume = 0.3f;
            gd.pf_seVolume = 0.6f;
            gd.pf_msgSpeed = 80;
            gd.pf_cleared = true;
            // A fresh temp folder holds no slot, so HaveSlot is false until the first SaveData(0).
            Assert.False(Manager(sp).HaveSlot());
            Assert.True(Manager(sp).SaveData(0));
            Assert.True(Manager(sp).HaveSlot());

            // Reusing the folder makes this start read the file just written. initialState 1 is
            // what a readable slot gives.
            sp = Game.Start(600, UnityEngine.Application.persistentDataPath);
            SaveDataManager sdm = Manager(sp);
            gd = sdm.m_gameData;
            Assert.Equal(1, sdm.initialState);
            Assert.True(sdm.HaveSlot());
            Assert.Equal(3, gd.baseData.day);
            Assert.Equal(7, gd.baseData.loop);
            Assert.Equal(0x123456789UL, gd.baseData.sce_all_flg);
            // The seat ids and roles come back in the order Crew.Make placed them.
            Assert.Equal(new byte[] { 0, 11, 1, 2, 3, 5 }, gd.chara.Select(c => c.id));
            Assert.Equal("KJMUMM".Select(Crew.Role), gd.chara.Select(c => c.i_yaku));
            Assert.Equal(Setting.Doa.doa_Kamare, gd.chara[2].doa);
            Assert.Equal(0.3f, gd.pf_bgmVolume);
            Assert.Equal(0.6f, gd.pf_seVolume);
            Assert.Equal(80u, gd.pf_msgSpeed);
            Assert.True(gd.pf_cleared);
            // The title shows continue for a slot, and the cleared game's wide background.
            TitleScreen title = Assert.IsType<TitleScreen>(sp.m_sb[0]);
            Assert.True(title.m_spriteMap[140].GetVisible());
            Assert.Equal(-340f, title.m_spriteMap[100].GetDisplayOffset().x);
        }

        // Start-up with a damaged slot: with no good backup the run starts empty (state 2), with
        // one the backup is loaded (state 3), and a slot that cannot be read at all is state 4.
        // The title tells each with its own notice, which an answer removes.
        [Theory]
        [InlineData("garbage", false, "ScreenText 26-0 JP", 0)]
        [InlineData("garbage", true, "ScreenText 26-1 JP", 2)]
        [InlineData("locked", true, "ScreenText 26-2 JP", 0)]
        public void DamagedSlotIsReportedAndTheBackupUsed(string damage, bool backup, string notice, int day)
        {
            ScriptParser sp = Game.Start();
            string dir = UnityEngine.Application.persistentDataPath;
            // Two saves, on day 2 and then day 3. The backup keeps the earlier one, so a start
            // that loads it shows day 2.
            Manager(sp).m_gameData.baseData.day = 2;
            Manager(sp).SaveData(0);
            Manager(sp).m_gameData.baseData.day = 3;
            Manager(sp).SaveData(0);
            // With the backup gone, only the damaged slot is left, and the run starts empty on day
            // 0.
            if (!backup)
            {
                File.Delete(SlotFile("savedata.bak"));
            }

            // Three bytes overwrite the slot, so it no longer holds a readable save.
            File.WriteAllBytes(SlotFile(), new byte[] { 1, 2, 3 });
            // For "locked", the slot stays open with FileShare.None during the start, so it cannot
            // be opened at all. A null using resource is allowed and disposes nothing.
            using (damage == "locked" ? new FileStream(SlotFile(), FileMode.Open, FileAccess.ReadWrite, FileShare.None) : null)
            {
                sp = Game.Start(600, dir);
            }
            // A slot exists only when the backup was loaded, the day 2 case.
            Assert.Equal(day == 2, Manager(sp).HaveSlot());
            Assert.Equal(day, Manager(sp).m_gameData.baseData.day);
            Assert.Equal(new[] { notice }, sp.m_sb[60400].m_textAreaMap["mes"].strList);
            Game.Press("Submit", 30);
            Assert.False(sp.m_sb.ContainsKey(60400));
        }

        [Fact]
        public void BackupLoadedAtStartIsSavedBackOnceTheNoticeIsAnswered()
        {
            ScriptParser sp = Game.Start();
            string dir = UnityEngine.Application.persistentDataPath;
            Manager(sp).m_gameData.baseData.day = 2;
            Manager(sp).SaveData(0);
            // The second save, with nothing changed, leaves the backup holding the same day 2
            // data.
            Manager(sp).SaveData(0);
            File.WriteAllBytes(SlotFile(), new byte[] { 1, 2, 3 });

            sp = Game.Start(600, dir);
            Assert.Equal(3, Manager(sp).initialState);
            Game.Press("Submit", 30);
            // Answering the notice writes the backup back into the slot, byte for byte.
            Assert.Equal(File.ReadAllBytes(SlotFile("savedata.bak")), File.ReadAllBytes(SlotFile()));

            // The repaired slot now loads normally: state 1, day 2, and no notice on 60400.
            sp = Game.Start(600, dir);
            Assert.Equal(1, Manager(sp).initialState);
            Assert.Equal(2, Manager(sp).m_gameData.baseData.day);
            Assert.False(sp.m_sb.ContainsKey(60400));
        }

        // A saveType 2 save writes the backup with the same data; others only keep the previous
        // slot there, and a first save has none.
        [Theory]
        [InlineData(0, false)]
        [InlineData(2, true)]
        public void AutoSaveWritesTheSlotAndClosesItsScreen(int saveType, bool backup)
        {
            ScriptParser sp = Game.Start();
            Manager(sp).m_gameData.saveType = saveType;
            sp.AutoSave(60000);
            // One step opens the save screen, and five more frames finish the save and remove it.
            EngineLoop.Step();
            Assert.IsType<AutoSaveScreen>(sp.m_sb[60000]);

            EngineLoop.Run(5);
            Assert.False(sp.m_sb.ContainsKey(60000));
            Assert.Empty(sp.scriptQueue);
            Assert.True(Manager(sp).HaveSlot());
            Assert.Equal(0, Manager(sp).m_gameData.saveType);
            Assert.True(File.Exists(SlotFile()));
            Assert.Equal(backup, File.Exists(SlotFile("savedata.bak")));
            if (backup)
            {
                Assert.Equal(File.ReadAllBytes(SlotFile()), File.ReadAllBytes(SlotFile("savedata.bak")));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void UnlockedAchievementIsRecordedByTheStoreOnlyWhenOwned(bool owned)
        {
            ScriptParser sp = Game.Start();
            // Only ownership at the time of the unlock differs; it is restored before the query.
            SteamManager.SetOwnedForTest(owned);
            sp.m_glm.CheckTrophy(GameLogManager.TROPHY_ID_NOMALEND);

            SteamManager.SetOwnedForTest(true);
            SteamUserStats.GetAchievement("ACHI_NOMALEND", out bool achieved);
            Assert.Equal(owned, achieved);
            // An achievement that was not unlocked stays unset in both cases.
            SteamUserStats.GetAchievement("ACHI_TRUEEND", out achieved);
            Assert.False(achieved);
        }
    }
}
