/*
 * Loads the character held at index 7 of Data.Chara. SetRemnant writes its id, name, sex, trait
 * texts, colour setup, personality and ability figures, hit points and dialogue lists, and
 * SetRemnantLove writes only its love list. Every text comes from sp.m_rs.GetCharaText with first
 * argument 8. Row numbers run without gaps from one field to the next, so each list begins right
 * after the previous list's last row, and inserting a row shifts every later one. SetRemnant never
 * touches love, so the two methods write separate fields and can run in either order. Both index
 * Data.Chara[7] directly, so that collection must already hold at least eight entries.
 */
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace gnosia
{
	internal partial class Data
	{
        /// <summary>
        /// Fills slot 7 of Data.Chara with this character's profile. Every text comes from
        /// sp.m_rs.GetCharaText with first argument 8, rows 0 to 179 in the order of the fields
        /// below.
        /// </summary>
        public static void SetRemnant()
        {
            // Every write below goes through this one index, so moving the character to another
            // slot means changing only this value. The (byte) cast on the next line keeps id equal
            // to the slot as long as the value stays below 256.
            int num = 7;//レムナンID
            Data.Chara[num].id = (byte)num;
            // The name is row 0 and, like the trait texts, is fetched with -1 as the last
            // argument. From the suspicion lists onward, every call passes 0 there instead.
            Data.Chara[num].name = sp.m_rs.GetCharaText(8, 0, -1);
            Data.Chara[num].sex = 0;//性別 0=男、1=女、2=中性
            // GetGnos reads event bits 0 to 5 of allFlg.
            Data.Chara[num].d_tokkiNum = 6;
            // Seven texts, rows 1 through 7, so the first dialogue row used later is 8.
            Data.Chara[num].d_tokki = new List<string>
            {
                sp.m_rs.GetCharaText(8, 1, -1),
                sp.m_rs.GetCharaText(8, 2, -1),
                sp.m_rs.GetCharaText(8, 3, -1),
                sp.m_rs.GetCharaText(8, 4, -1),
                sp.m_rs.GetCharaText(8, 5, -1),
                sp.m_rs.GetCharaText(8, 6, -1),
                sp.m_rs.GetCharaText(8, 7, -1)
            };
            // Holds one 0 for each of the seven d_tokki texts, so the two lists have equal length.
            // Adding a trait text means extending this list to match.
            Data.Chara[num].d_tokkiType = new List<int>
            {
                0,
                0,
                0,
                0,
                0,
                0,
                0
            };
            // Takes the same slot index as every other write here, with 0 as the second argument.
            gd.SetColorData(num, 0);
            // 性格：どれも中間
            Data.Chara[num].attr = new List<float>
            {
                0.5f,
                0.5f,
                0.5f,
                0.5f,
                0.5f,
                0.5f
            };
            // 能力限界
            Data.Chara[num].abilMax = new List<float>
            {
                0.5f,
                0.5f,
                0.5f,
                0.5f,
                0.5f,
                0.5f
            };
            // 初期ステータス
            Data.Chara[num].abil = new List<float>
            {
                0.5f,
                0.5f,
                0.5f,
                0.5f,
                0.5f,
                0.5f
            };
            // Both hit point figures start at 100, so hpMin and hpWithGnos are equal for this
            // character. Like attr, abilMax and abil above, which are all six entries of 0.5, abil
            // starts exactly at its limit.
            Data.Chara[num].hpMin = 100f;
            Data.Chara[num].hpWithGnos = 100f;
            Data.Chara[num].t_keisho = "";
            // 疑う
            Data.Chara[num].t_suspect = new List<string>
            {
                sp.m_rs.GetCharaText(8, 8, 0),
                sp.m_rs.GetCharaText(8, 9, 0),
                sp.m_rs.GetCharaText(8, 10, 0),
                sp.m_rs.GetCharaText(8, 11, 0),
                sp.m_rs.GetCharaText(8, 12, 0),
                sp.m_rs.GetCharaText(8, 13, 0),
                sp.m_rs.GetCharaText(8, 14, 0),
                sp.m_rs.GetCharaText(8, 15, 0)
            };
            // A single extra text at row 16, directly after the eight suspicion rows 8 to 15.
            Data.Chara[num].t_suspect_add = new List<string>
            {
                sp.m_rs.GetCharaText(8, 16, 0)
            };
            // Only six rows exist here, 17 to 22, so two empty strings pad the list to eight
            // entries, the same length as t_suspect. Code that reads index 6 or 7 of this list
            // gets back an empty text.
            Data.Chara[num].t_suspect_r = new List<string>
            {
                sp.m_rs.GetCharaText(8, 17, 0),
                sp.m_rs.GetCharaText(8, 18, 0),
                sp.m_rs.GetCharaText(8, 19, 0),
                sp.m_rs.GetCharaText(8, 20, 0),
                sp.m_rs.GetCharaText(8, 21, 0),
                sp.m_rs.GetCharaText(8, 22, 0),
                "",
                ""
            };
            // Two rows, 23 and 24. The t0 and t1 lists that follow take seven rows (25 to 31) and
            // six rows (32 to 37).
            Data.Chara[num].t_suspected0 = new List<string>
            {
                sp.m_rs.GetCharaText(8, 23, 0),
                sp.m_rs.GetCharaText(8, 24, 0)
            };
            Data.Chara[num].t_suspect_t0 = new List<string>
            {
                sp.m_rs.GetCharaText(8, 25, 0),
                sp.m_rs.GetCharaText(8, 26, 0),
                sp.m_rs.GetCharaText(8, 27, 0),
                sp.m_rs.GetCharaText(8, 28, 0),
                sp.m_rs.GetCharaText(8, 29, 0),
                sp.m_rs.GetCharaText(8, 30, 0),
                sp.m_rs.GetCharaText(8, 31, 0)
            };
            Data.Chara[num].t_suspect_t1 = new List<string>
            {
                sp.m_rs.GetCharaText(8, 32, 0),
                sp.m_rs.GetCharaText(8, 33, 0),
                sp.m_rs.GetCharaText(8, 34, 0),
                sp.m_rs.GetCharaText(8, 35, 0),
                sp.m_rs.GetCharaText(8, 36, 0),
                sp.m_rs.GetCharaText(8, 37, 0)
            };
            // 反論
            Data.Chara[num].t_hanron0 = new List<string>
            {
                sp.m_rs.GetCharaText(8, 38, 0),
                sp.m_rs.GetCharaText(8, 39, 0)
            };
            // This and the two rebuttal lists after it hold one row each, 40, 41 and 42 in turn,
            // following rows 38 and 39 of t_hanron0.
            Data.Chara[num].t_hanron1 = new List<string>
            {
                sp.m_rs.GetCharaText(8, 40, 0)
            };
            Data.Chara[num].t_hanron_t0 = new List<string>
            {
                sp.m_rs.GetCharaText(8, 41, 0)
            };
            Data.Chara[num].t_hanron_t1 = new List<string>
            {
                sp.m_rs.GetCharaText(8, 42, 0)
            };
            // 信じる
            Data.Chara[num].t_trust = new List<string>
            {
                sp.m_rs.GetCharaText(8, 43, 0),
                sp.m_rs.GetCharaText(8, 44, 0),
                sp.m_rs.GetCharaText(8, 45, 0)
            };
            // Three rows, 46 to 48, the same count as t_trust's rows 43 to 45.
            Data.Chara[num].t_trust_r = new List<string>
            {
                sp.m_rs.GetCharaText(8, 46, 0),
                sp.m_rs.GetCharaText(8, 47, 0),
                sp.m_rs.GetCharaText(8, 48, 0)
            };
            // From here to t_thanron_t1 each list holds a single row, running 49 through 55 in
            // field order.
            Data.Chara[num].t_trust_t0 = new List<string>
            {
                sp.m_rs.GetCharaText(8, 49, 0)
            };
            Data.Chara[num].t_trust_t1 = new List<string>
            {
                sp.m_rs.GetCharaText(8, 50, 0)
            };
            Data.Chara[num].t_trusted0 = new List<string>
            {
                sp.m_rs.GetCharaText(8, 51, 0)
            };
            Data.Chara[num].t_thanron0 = new List<string>
            {
                sp.m_rs.GetCharaText(8, 52, 0)
            };
            Data.Chara[num].t_thanron1 = new List<string>
            {
                sp.m_rs.GetCharaText(8, 53, 0)
            };
            Data.Chara[num].t_thanron_t0 = new List<string>
            {
                sp.m_rs.GetCharaText(8, 54, 0)
            };
            Data.Chara[num].t_thanron_t1 = new List<string>
            {
                sp.m_rs.GetCharaText(8, 55, 0)
            };
            // 保証
            Data.Chara[num].t_hosho = new List<string>
            {
                sp.m_rs.GetCharaText(8, 56, 0),
                sp.m_rs.GetCharaText(8, 57, 0)
            };
            // Six rows, 58 to 63, between the two rows of t_hosho (56, 57) and those of
            // t_hosho_miss (64, 65).
            Data.Chara[num].t_hosho_enemy = new List<string>
            {
                sp.m_rs.GetCharaText(8, 58, 0),
                sp.m_rs.GetCharaText(8, 59, 0),
                sp.m_rs.GetCharaText(8, 60, 0),
                sp.m_rs.GetCharaText(8, 61, 0),
                sp.m_rs.GetCharaText(8, 62, 0),
                sp.m_rs.GetCharaText(8, 63, 0)
            };
            Data.Chara[num].t_hosho_miss = new List<string>
            {
                sp.m_rs.GetCharaText(8, 64, 0),
                sp.m_rs.GetCharaText(8, 65, 0)
            };
            // Rows 66 and 67 close this group. The voting group starts at row 68 with t_wakare,
            // and each of its lists holds one row except t_shokei.
            Data.Chara[num].t_hosho_get = new List<string>
            {
                sp.m_rs.GetCharaText(8, 66, 0),
                sp.m_rs.GetCharaText(8, 67, 0)
            };
            // 投票
            Data.Chara[num].t_wakare = new List<string>
            {
                sp.m_rs.GetCharaText(8, 68, 0)
            };
            Data.Chara[num].t_co_req = new List<string>
            {
                sp.m_rs.GetCharaText(8, 69, 0)
            };
            Data.Chara[num].t_tohyo_go = new List<string>
            {
                sp.m_rs.GetCharaText(8, 70, 0)
            };
            Data.Chara[num].t_tohyo_mae = new List<string>
            {
                sp.m_rs.GetCharaText(8, 71, 0)
            };
            Data.Chara[num].t_tohyo_sai = new List<string>
            {
                sp.m_rs.GetCharaText(8, 72, 0)
            };
            // The only voting list with two rows, 73 and 74, so t_tohyo_kurikaeshi starts at 75
            // and every later row is one higher than its list's position in the group.
            Data.Chara[num].t_shokei = new List<string>
            {
                sp.m_rs.GetCharaText(8, 73, 0),
                sp.m_rs.GetCharaText(8, 74, 0)
            };
            Data.Chara[num].t_tohyo_kurikaeshi = new List<string>
            {
                sp.m_rs.GetCharaText(8, 75, 0)
            };
            Data.Chara[num].t_tohyo_jeno = new List<string>
            {
                sp.m_rs.GetCharaText(8, 76, 0)
            };
            Data.Chara[num].t_tohyo_alive = new List<string>
            {
                sp.m_rs.GetCharaText(8, 77, 0)
            };
            Data.Chara[num].t_tohyo_jeno_ok = new List<string>
            {
                sp.m_rs.GetCharaText(8, 78, 0)
            };
            Data.Chara[num].t_tohyo_jeno_ng = new List<string>
            {
                sp.m_rs.GetCharaText(8, 79, 0)
            };
            Data.Chara[num].t_tohyo_alive_ok = new List<string>
            {
                sp.m_rs.GetCharaText(8, 80, 0)
            };
            Data.Chara[num].t_tohyo_alive_ng = new List<string>
            {
                sp.m_rs.GetCharaText(8, 81, 0)
            };
            Data.Chara[num].t_tohyo_jeno_kettei = new List<string>
            {
                sp.m_rs.GetCharaText(8, 82, 0)
            };
            Data.Chara[num].t_tohyo_alive_kettei = new List<string>
            {
                sp.m_rs.GetCharaText(8, 83, 0)
            };
            Data.Chara[num].t_tohyo_hitei = new List<string>
            {
                sp.m_rs.GetCharaText(8, 84, 0)
            };
            // Row 85 ends the voting group. The three CO lists below take nine rows each, 86 to
            // 112.
            Data.Chara[num].t_tohyo_dame = new List<string>
            {
                sp.m_rs.GetCharaText(8, 85, 0)
            };
            // CO（役職の並び）
            Data.Chara[num].t_co = new List<string>
            {
                sp.m_rs.GetCharaText(8, 86, 0),
                sp.m_rs.GetCharaText(8, 87, 0),
                sp.m_rs.GetCharaText(8, 88, 0),
                sp.m_rs.GetCharaText(8, 89, 0),
                sp.m_rs.GetCharaText(8, 90, 0),
                sp.m_rs.GetCharaText(8, 91, 0),
                sp.m_rs.GetCharaText(8, 92, 0),
                sp.m_rs.GetCharaText(8, 93, 0),
                sp.m_rs.GetCharaText(8, 94, 0)
            };
            // Rows 95 to 103. Like t_co and t_co_taiko it has nine entries, so the three lists
            // keep equal length.
            Data.Chara[num].t_co_find = new List<string>
            {
                sp.m_rs.GetCharaText(8, 95, 0),
                sp.m_rs.GetCharaText(8, 96, 0),
                sp.m_rs.GetCharaText(8, 97, 0),
                sp.m_rs.GetCharaText(8, 98, 0),
                sp.m_rs.GetCharaText(8, 99, 0),
                sp.m_rs.GetCharaText(8, 100, 0),
                sp.m_rs.GetCharaText(8, 101, 0),
                sp.m_rs.GetCharaText(8, 102, 0),
                sp.m_rs.GetCharaText(8, 103, 0)
            };
            Data.Chara[num].t_co_taiko = new List<string>
            {
                sp.m_rs.GetCharaText(8, 104, 0),
                sp.m_rs.GetCharaText(8, 105, 0),
                sp.m_rs.GetCharaText(8, 106, 0),
                sp.m_rs.GetCharaText(8, 107, 0),
                sp.m_rs.GetCharaText(8, 108, 0),
                sp.m_rs.GetCharaText(8, 109, 0),
                sp.m_rs.GetCharaText(8, 110, 0),
                sp.m_rs.GetCharaText(8, 111, 0),
                sp.m_rs.GetCharaText(8, 112, 0)
            };
            // スキル
            Data.Chara[num].t_skill_sayNingen = new List<string>
            {
                sp.m_rs.GetCharaText(8, 113, 0),
                sp.m_rs.GetCharaText(8, 114, 0),
                sp.m_rs.GetCharaText(8, 115, 0),
                sp.m_rs.GetCharaText(8, 116, 0),
                sp.m_rs.GetCharaText(8, 117, 0),
                sp.m_rs.GetCharaText(8, 118, 0),
                sp.m_rs.GetCharaText(8, 119, 0)
            };
            // Seven rows, 120 to 126, the same count as t_skill_sayNingen (113 to 119) and
            // t_skill_roller (127 to 133).
            Data.Chara[num].t_skill_zatsudan = new List<string>
            {
                sp.m_rs.GetCharaText(8, 120, 0),
                sp.m_rs.GetCharaText(8, 121, 0),
                sp.m_rs.GetCharaText(8, 122, 0),
                sp.m_rs.GetCharaText(8, 123, 0),
                sp.m_rs.GetCharaText(8, 124, 0),
                sp.m_rs.GetCharaText(8, 125, 0),
                sp.m_rs.GetCharaText(8, 126, 0)
            };
            Data.Chara[num].t_skill_roller = new List<string>
            {
                sp.m_rs.GetCharaText(8, 127, 0),
                sp.m_rs.GetCharaText(8, 128, 0),
                sp.m_rs.GetCharaText(8, 129, 0),
                sp.m_rs.GetCharaText(8, 130, 0),
                sp.m_rs.GetCharaText(8, 131, 0),
                sp.m_rs.GetCharaText(8, 132, 0),
                sp.m_rs.GetCharaText(8, 133, 0)
            };
            // Eight rows, 134 to 141, one more than each of the three skill lists before it.
            Data.Chara[num].t_skill_doTohyo = new List<string>
            {
                sp.m_rs.GetCharaText(8, 134, 0),
                sp.m_rs.GetCharaText(8, 135, 0),
                sp.m_rs.GetCharaText(8, 136, 0),
                sp.m_rs.GetCharaText(8, 137, 0),
                sp.m_rs.GetCharaText(8, 138, 0),
                sp.m_rs.GetCharaText(8, 139, 0),
                sp.m_rs.GetCharaText(8, 140, 0),
                sp.m_rs.GetCharaText(8, 141, 0)
            };
            // Four rows, 142 to 145, followed by three for t_skill_kyoryoku (146 to 148).
            Data.Chara[num].t_skill_dontTohyo = new List<string>
            {
                sp.m_rs.GetCharaText(8, 142, 0),
                sp.m_rs.GetCharaText(8, 143, 0),
                sp.m_rs.GetCharaText(8, 144, 0),
                sp.m_rs.GetCharaText(8, 145, 0)
            };
            Data.Chara[num].t_skill_kyoryoku = new List<string>
            {
                sp.m_rs.GetCharaText(8, 146, 0),
                sp.m_rs.GetCharaText(8, 147, 0),
                sp.m_rs.GetCharaText(8, 148, 0)
            };
            Data.Chara[num].t_skill_t_doui = new List<string>
            {
                sp.m_rs.GetCharaText(8, 149, 0)
            };
            Data.Chara[num].t_skill_t_hanronKinshi = new List<string>
            {
                sp.m_rs.GetCharaText(8, 150, 0)
            };
            // Four rows, 151 to 154, after the single rows 149 and 150 of the two lists above.
            Data.Chara[num].t_skill_t_kyakushoku = new List<string>
            {
                sp.m_rs.GetCharaText(8, 151, 0),
                sp.m_rs.GetCharaText(8, 152, 0),
                sp.m_rs.GetCharaText(8, 153, 0),
                sp.m_rs.GetCharaText(8, 154, 0)
            };
            Data.Chara[num].t_skill_h_uyamuya = new List<string>
            {
                sp.m_rs.GetCharaText(8, 155, 0)
            };
            Data.Chara[num].t_skill_h_hangeki = new List<string>
            {
                sp.m_rs.GetCharaText(8, 156, 0)
            };
            Data.Chara[num].t_skill_h_dojo = new List<string>
            {
                sp.m_rs.GetCharaText(8, 157, 0)
            };
            // Rows 158 and 159. The h_ lists around it hold one row each: 155, 156, 157 and 160.
            Data.Chara[num].t_skill_h_help = new List<string>
            {
                sp.m_rs.GetCharaText(8, 158, 0),
                sp.m_rs.GetCharaText(8, 159, 0)
            };
            Data.Chara[num].t_skill_h_careful = new List<string>
            {
                sp.m_rs.GetCharaText(8, 160, 0)
            };
            // Rows 161 and 162 are the last skill rows, leaving 163 to 179 for t_personal.
            Data.Chara[num].t_skill_dogeza = new List<string>
            {
                sp.m_rs.GetCharaText(8, 161, 0),
                sp.m_rs.GetCharaText(8, 162, 0)
            };
            // 特に理由はない
            Data.Chara[num].t_personal = new List<List<string>>
            {
                new List<string>
                {
                    // The outer list has exactly one inner list, so only index 0 of t_personal
                    // exists for this character. That inner list holds seventeen rows, 163 to 179,
                    // the last row fetched here.
                    sp.m_rs.GetCharaText(8, 163, 0),
                    sp.m_rs.GetCharaText(8, 164, 0),
                    sp.m_rs.GetCharaText(8, 165, 0),
                    sp.m_rs.GetCharaText(8, 166, 0),
                    sp.m_rs.GetCharaText(8, 167, 0),
                    sp.m_rs.GetCharaText(8, 168, 0),
                    sp.m_rs.GetCharaText(8, 169, 0),
                    sp.m_rs.GetCharaText(8, 170, 0),
                    sp.m_rs.GetCharaText(8, 171, 0),
                    sp.m_rs.GetCharaText(8, 172, 0),
                    sp.m_rs.GetCharaText(8, 173, 0),
                    sp.m_rs.GetCharaText(8, 174, 0),
                    sp.m_rs.GetCharaText(8, 175, 0),
                    sp.m_rs.GetCharaText(8, 176, 0),
                    sp.m_rs.GetCharaText(8, 177, 0),
                    sp.m_rs.GetCharaText(8, 178, 0),
                    sp.m_rs.GetCharaText(8, 179, 0)
                }
            };
        }

        /// <summary>
        /// Builds a fresh 24-entry list on each call and assigns it whole, so a second call
        /// discards any changes made to the previous list.
        /// </summary>
        public static void SetRemnantLove()
        {
            // A ref local aliases the element stored in Data.Chara rather than copying it, so the
            // assignment at the end reaches the stored data even if CharaData is a struct. Without
            // ref, a struct copy would be changed and then lost.
            ref Data.CharaData charaData = ref Data.Chara[7];
            // Entries are added in index order, so each Add position sets the index: 0.38 lands at
            // index 0 and 0.77 at index 8, the lowest and highest values in the list.
            List<float> list = new List<float>();
            list.Add(0.38f);
            list.Add(0.5f);
            list.Add(0.4f);
            list.Add(0.7f);
            list.Add(0.6f);
            list.Add(0.61f);
            list.Add(0.51f);
            list.Add(0.5f);
            list.Add(0.77f);
            list.Add(0.65f);
            list.Add(0.6f);
            list.Add(0.55f);
            list.Add(0.52f);
            list.Add(0.48f);
            list.Add(0.59f);
            // From here to the end, indexes 15 through 23, every entry is 0.5.
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            // Assigned only after all 24 values are in, so the field never holds a partly filled
            // list.
            charaData.love = list;
        }
	}
}
