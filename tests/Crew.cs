using coreSystem;
using gnosia;
using setting;

namespace Tests
{
    /// <summary>
    /// Builds a loop on the started program's GameData through ClearLoop and MakeLoop, with every
    /// seat's role preset: roles has one letter per seat (M crew, J gnosia, K AC follower, F bug,
    /// U engineer), dead the seats that are out.
    /// </summary>
    public static class Crew
    {
        // Ids in MakeLoop's seat order, so seat n holds Ids[n].
        private static readonly int[] Ids = { 0, 11, 1, 2, 3, 5 };

        public static GameData Make(ScriptParser sp, string roles, string dead = "")
        {
            GameData gd = sp.m_glm.m_saveDataManager.m_gameData;
            gd.baseData.totalNum = roles.Length;
            for (int y = 0; y < 9; y++)
            {
                gd.baseData.yakuNum[y] = 0;
            }
            gd.ClearLoop();
            for (int s = 0; s < roles.Length; s++)
            {
                Setting.Yakuwari role = Role(roles[s]);
                if (s >= 2)
                {
                    gd.charaUseList.Add(Ids[s]);
                }
                gd.charaYakuList[Ids[s]] = role;
                if (role != Setting.Yakuwari.y_Murabito)
                {
                    gd.baseData.yakuNum[(int)role]++;
                }
            }
            gd.MakeLoop();
            foreach (char c in dead)
            {
                GameData.character ch = gd.chara[c - '0'];
                ch.doa = Setting.Doa.doa_Kamare;
                gd.chara[c - '0'] = ch;
            }
            return gd;
        }

        public static Setting.Yakuwari Role(char c)
        {
            switch (c)
            {
                case 'J': return Setting.Yakuwari.y_Jinro;
                case 'K': return Setting.Yakuwari.y_Kyojin;
                case 'F': return Setting.Yakuwari.y_Fox;
                case 'U': return Setting.Yakuwari.y_Uranai;
                default: return Setting.Yakuwari.y_Murabito;
            }
        }
    }
}
