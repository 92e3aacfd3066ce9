/*
 * Fills slot 10 of the shared static table Data.Chara with one character's full profile. SetJonas
 * writes the identity, trait lists, stat lists and every dialogue list, and SetJonasLove writes
 * only the love list of that same slot. Neither method touches the fields the other one sets, so
 * they can run in either order without undoing each other's work. Almost every text comes from
 * sp.m_rs.GetCharaText with a hand-written row number that rises by one per call, so each list's
 * position in the method decides which rows it gets. The slot number appears once as a local in
 * SetJonas and once as a literal in SetJonasLove, and the two must be kept equal.
 */
namespace gnosia
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    internal partial class Data
    {
        /// <summary>
        /// Fills slot 10 of Data.Chara with this character's profile. Every text comes from
        /// sp.m_rs.GetCharaText with first argument 4, rows 0 to 179 in the order of the fields
        /// below.
        /// </summary>
        public static void SetJonas()
        {
            // num is both the index into Data.Chara and the value stored as id. SetJonasLove
            // hard-codes the same 10 instead of sharing this local, so change the slot in both
            // methods together.
            int num = 10;//ジョナスID
            // The byte cast keeps the value unchanged for any slot from 0 to 255, so 10 is stored
            // as 10.
            Data.Chara[num].id = (byte)num;
            // The name and the d_tokki texts pass -1 as the third argument, while every dialogue
            // list from t_suspect onward passes 0.
            Data.Chara[num].name = sp.m_rs.GetCharaText(4, 0, -1);
            Data.Chara[num].sex = 0;//性別 0=男、1=女、2=中性
            // GetGnos reads event bits 0 to 5 of allFlg.
            Data.Chara[num].d_tokkiNum = 6;
            // Seven entries are read in order from rows 1 through 7. Row 0 is already used by the
            // name, so the trait texts begin at 1.
            Data.Chara[num].d_tokki = new List<string>
            {
                sp.m_rs.GetCharaText(4, 1, -1),
                sp.m_rs.GetCharaText(4, 2, -1),
                sp.m_rs.GetCharaText(4, 3, -1),
                sp.m_rs.GetCharaText(4, 4, -1),
                sp.m_rs.GetCharaText(4, 5, -1),
                sp.m_rs.GetCharaText(4, 6, -1),
                sp.m_rs.GetCharaText(4, 7, -1)
            };
            // Holds seven zeros, one for each d_tokki entry, so the two lists have the same length
            // and index.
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
            // Receives only the slot number and 0, and reads none of the lists built here. It
            // therefore does not depend on where it sits among these assignments.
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
            // Both hpMin and hpWithGnos are set to the same value of 100.
            Data.Chara[num].hpMin = 100f;
            Data.Chara[num].hpWithGnos = 100f;
            // t_keisho is an empty literal and reads no row, so the row numbering carries on at 8
            // with t_suspect.
            Data.Chara[num].t_keisho = "";
            // 疑う
            Data.Chara[num].t_suspect = new List<string>
            {
                sp.m_rs.GetCharaText(4, 8, 0),
                sp.m_rs.GetCharaText(4, 9, 0),
                sp.m_rs.GetCharaText(4, 10, 0),
                sp.m_rs.GetCharaText(4, 11, 0),
                sp.m_rs.GetCharaText(4, 12, 0),
                sp.m_rs.GetCharaText(4, 13, 0),
                sp.m_rs.GetCharaText(4, 14, 0),
                sp.m_rs.GetCharaText(4, 15, 0)
            };
            // Takes the single row 16, right after the eight rows (8 to 15) that t_suspect uses.
            Data.Chara[num].t_suspect_add = new List<string>
            {
                sp.m_rs.GetCharaText(4, 16, 0)
            };
            // Reads the six rows 17 to 22, then adds two empty literals to reach eight entries,
            // the same length as t_suspect. The empty entries read no rows, so t_suspected0 picks
            // up at row 23.
            Data.Chara[num].t_suspect_r = new List<string>
            {
                sp.m_rs.GetCharaText(4, 17, 0),
                sp.m_rs.GetCharaText(4, 18, 0),
                sp.m_rs.GetCharaText(4, 19, 0),
                sp.m_rs.GetCharaText(4, 20, 0),
                sp.m_rs.GetCharaText(4, 21, 0),
                sp.m_rs.GetCharaText(4, 22, 0),
                "",
                ""
            };
            // Takes two rows, 23 and 24.
            Data.Chara[num].t_suspected0 = new List<string>
            {
                sp.m_rs.GetCharaText(4, 23, 0),
                sp.m_rs.GetCharaText(4, 24, 0)
            };
            // Takes seven rows, 25 to 31. t_suspect_t1 then takes the next six, 32 to 37, which
            // ends the suspect group.
            Data.Chara[num].t_suspect_t0 = new List<string>
            {
                sp.m_rs.GetCharaText(4, 25, 0),
                sp.m_rs.GetCharaText(4, 26, 0),
                sp.m_rs.GetCharaText(4, 27, 0),
                sp.m_rs.GetCharaText(4, 28, 0),
                sp.m_rs.GetCharaText(4, 29, 0),
                sp.m_rs.GetCharaText(4, 30, 0),
                sp.m_rs.GetCharaText(4, 31, 0)
            };
            Data.Chara[num].t_suspect_t1 = new List<string>
            {
                sp.m_rs.GetCharaText(4, 32, 0),
                sp.m_rs.GetCharaText(4, 33, 0),
                sp.m_rs.GetCharaText(4, 34, 0),
                sp.m_rs.GetCharaText(4, 35, 0),
                sp.m_rs.GetCharaText(4, 36, 0),
                sp.m_rs.GetCharaText(4, 37, 0)
            };
            // 反論
            Data.Chara[num].t_hanron0 = new List<string>
            {
                sp.m_rs.GetCharaText(4, 38, 0),
                sp.m_rs.GetCharaText(4, 39, 0)
            };
            // t_hanron1, t_hanron_t0 and t_hanron_t1 each hold one entry, taken from rows 40, 41
            // and 42 in turn. t_hanron0 takes the two rows before them.
            Data.Chara[num].t_hanron1 = new List<string>
            {
                sp.m_rs.GetCharaText(4, 40, 0)
            };
            Data.Chara[num].t_hanron_t0 = new List<string>
            {
                sp.m_rs.GetCharaText(4, 41, 0)
            };
            Data.Chara[num].t_hanron_t1 = new List<string>
            {
                sp.m_rs.GetCharaText(4, 42, 0)
            };
            // 信じる
            Data.Chara[num].t_trust = new List<string>
            {
                sp.m_rs.GetCharaText(4, 43, 0),
                sp.m_rs.GetCharaText(4, 44, 0),
                sp.m_rs.GetCharaText(4, 45, 0)
            };
            // Takes three rows, 46 to 48, so it matches t_trust entry for entry.
            Data.Chara[num].t_trust_r = new List<string>
            {
                sp.m_rs.GetCharaText(4, 46, 0),
                sp.m_rs.GetCharaText(4, 47, 0),
                sp.m_rs.GetCharaText(4, 48, 0)
            };
            Data.Chara[num].t_trust_t0 = new List<string>
            {
                sp.m_rs.GetCharaText(4, 49, 0)
            };
            Data.Chara[num].t_trust_t1 = new List<string>
            {
                sp.m_rs.GetCharaText(4, 50, 0)
            };
            // t_trust_t0, t_trust_t1, t_trusted0 and the four t_thanron lists each take one row,
            // 49 to 55 in order, with none skipped.
            Data.Chara[num].t_trusted0 = new List<string>
            {
                sp.m_rs.GetCharaText(4, 51, 0)
            };
            Data.Chara[num].t_thanron0 = new List<string>
            {
                sp.m_rs.GetCharaText(4, 52, 0)
            };
            Data.Chara[num].t_thanron1 = new List<string>
            {
                sp.m_rs.GetCharaText(4, 53, 0)
            };
            Data.Chara[num].t_thanron_t0 = new List<string>
            {
                sp.m_rs.GetCharaText(4, 54, 0)
            };
            Data.Chara[num].t_thanron_t1 = new List<string>
            {
                sp.m_rs.GetCharaText(4, 55, 0)
            };
            // 保証
            Data.Chara[num].t_hosho = new List<string>
            {
                sp.m_rs.GetCharaText(4, 56, 0),
                sp.m_rs.GetCharaText(4, 57, 0)
            };
            // Takes six rows, 58 to 63. This is the longest list in the 保証 group, which covers
            // rows 56 to 67.
            Data.Chara[num].t_hosho_enemy = new List<string>
            {
                sp.m_rs.GetCharaText(4, 58, 0),
                sp.m_rs.GetCharaText(4, 59, 0),
                sp.m_rs.GetCharaText(4, 60, 0),
                sp.m_rs.GetCharaText(4, 61, 0),
                sp.m_rs.GetCharaText(4, 62, 0),
                sp.m_rs.GetCharaText(4, 63, 0)
            };
            // t_hosho_miss and t_hosho_get each take two rows, 64–65 and 66–67.
            Data.Chara[num].t_hosho_miss = new List<string>
            {
                sp.m_rs.GetCharaText(4, 64, 0),
                sp.m_rs.GetCharaText(4, 65, 0)
            };
            Data.Chara[num].t_hosho_get = new List<string>
            {
                sp.m_rs.GetCharaText(4, 66, 0),
                sp.m_rs.GetCharaText(4, 67, 0)
            };
            // 投票
            Data.Chara[num].t_wakare = new List<string>
            {
                sp.m_rs.GetCharaText(4, 68, 0)
            };
            // Every list in the 投票 group holds one row except t_shokei. The group runs from row 68
            // to row 85.
            Data.Chara[num].t_co_req = new List<string>
            {
                sp.m_rs.GetCharaText(4, 69, 0)
            };
            Data.Chara[num].t_tohyo_go = new List<string>
            {
                sp.m_rs.GetCharaText(4, 70, 0)
            };
            Data.Chara[num].t_tohyo_mae = new List<string>
            {
                sp.m_rs.GetCharaText(4, 71, 0)
            };
            Data.Chara[num].t_tohyo_sai = new List<string>
            {
                sp.m_rs.GetCharaText(4, 72, 0)
            };
            // t_shokei takes two rows, 73 and 74, so each list after it is one row further along
            // than its place in the group. For example, t_tohyo_kurikaeshi gets row 75.
            Data.Chara[num].t_shokei = new List<string>
            {
                sp.m_rs.GetCharaText(4, 73, 0),
                sp.m_rs.GetCharaText(4, 74, 0)
            };
            Data.Chara[num].t_tohyo_kurikaeshi = new List<string>
            {
                sp.m_rs.GetCharaText(4, 75, 0)
            };
            Data.Chara[num].t_tohyo_jeno = new List<string>
            {
                sp.m_rs.GetCharaText(4, 76, 0)
            };
            Data.Chara[num].t_tohyo_alive = new List<string>
            {
                sp.m_rs.GetCharaText(4, 77, 0)
            };
            Data.Chara[num].t_tohyo_jeno_ok = new List<string>
            {
                sp.m_rs.GetCharaText(4, 78, 0)
            };
            Data.Chara[num].t_tohyo_jeno_ng = new List<string>
            {
                sp.m_rs.GetCharaText(4, 79, 0)
            };
            Data.Chara[num].t_tohyo_alive_ok = new List<string>
            {
                sp.m_rs.GetCharaText(4, 80, 0)
            };
            Data.Chara[num].t_tohyo_alive_ng = new List<string>
            {
                sp.m_rs.GetCharaText(4, 81, 0)
            };
            Data.Chara[num].t_tohyo_jeno_kettei = new List<string>
            {
                sp.m_rs.GetCharaText(4, 82, 0)
            };
            Data.Chara[num].t_tohyo_alive_kettei = new List<string>
            {
                sp.m_rs.GetCharaText(4, 83, 0)
            };
            Data.Chara[num].t_tohyo_hitei = new List<string>
            {
                sp.m_rs.GetCharaText(4, 84, 0)
            };
            Data.Chara[num].t_tohyo_dame = new List<string>
            {
                sp.m_rs.GetCharaText(4, 85, 0)
            };
            // CO（役職の並び）
            Data.Chara[num].t_co = new List<string>
            {
                sp.m_rs.GetCharaText(4, 86, 0),
                sp.m_rs.GetCharaText(4, 87, 0),
                sp.m_rs.GetCharaText(4, 88, 0),
                sp.m_rs.GetCharaText(4, 89, 0),
                sp.m_rs.GetCharaText(4, 90, 0),
                sp.m_rs.GetCharaText(4, 91, 0),
                sp.m_rs.GetCharaText(4, 92, 0),
                sp.m_rs.GetCharaText(4, 93, 0),
                sp.m_rs.GetCharaText(4, 94, 0)
            };
            // t_co, t_co_find and t_co_taiko each hold nine entries from back-to-back rows: 86–94,
            // 95–103 and 104–112. This keeps all three lists the same length.
            Data.Chara[num].t_co_find = new List<string>
            {
                sp.m_rs.GetCharaText(4, 95, 0),
                sp.m_rs.GetCharaText(4, 96, 0),
                sp.m_rs.GetCharaText(4, 97, 0),
                sp.m_rs.GetCharaText(4, 98, 0),
                sp.m_rs.GetCharaText(4, 99, 0),
                sp.m_rs.GetCharaText(4, 100, 0),
                sp.m_rs.GetCharaText(4, 101, 0),
                sp.m_rs.GetCharaText(4, 102, 0),
                sp.m_rs.GetCharaText(4, 103, 0)
            };
            Data.Chara[num].t_co_taiko = new List<string>
            {
                sp.m_rs.GetCharaText(4, 104, 0),
                sp.m_rs.GetCharaText(4, 105, 0),
                sp.m_rs.GetCharaText(4, 106, 0),
                sp.m_rs.GetCharaText(4, 107, 0),
                sp.m_rs.GetCharaText(4, 108, 0),
                sp.m_rs.GetCharaText(4, 109, 0),
                sp.m_rs.GetCharaText(4, 110, 0),
                sp.m_rs.GetCharaText(4, 111, 0),
                sp.m_rs.GetCharaText(4, 112, 0)
            };
            // スキル
            Data.Chara[num].t_skill_sayNingen = new List<string>
            {
                sp.m_rs.GetCharaText(4, 113, 0),
                sp.m_rs.GetCharaText(4, 114, 0),
                sp.m_rs.GetCharaText(4, 115, 0),
                sp.m_rs.GetCharaText(4, 116, 0),
                sp.m_rs.GetCharaText(4, 117, 0),
                sp.m_rs.GetCharaText(4, 118, 0),
                sp.m_rs.GetCharaText(4, 119, 0)
            };
            // t_skill_zatsudan and t_skill_roller each take seven rows, 120–126 and 127–133,
            // following the seven rows of t_skill_sayNingen.
            Data.Chara[num].t_skill_zatsudan = new List<string>
            {
                sp.m_rs.GetCharaText(4, 120, 0),
                sp.m_rs.GetCharaText(4, 121, 0),
                sp.m_rs.GetCharaText(4, 122, 0),
                sp.m_rs.GetCharaText(4, 123, 0),
                sp.m_rs.GetCharaText(4, 124, 0),
                sp.m_rs.GetCharaText(4, 125, 0),
                sp.m_rs.GetCharaText(4, 126, 0)
            };
            Data.Chara[num].t_skill_roller = new List<string>
            {
                sp.m_rs.GetCharaText(4, 127, 0),
                sp.m_rs.GetCharaText(4, 128, 0),
                sp.m_rs.GetCharaText(4, 129, 0),
                sp.m_rs.GetCharaText(4, 130, 0),
                sp.m_rs.GetCharaText(4, 131, 0),
                sp.m_rs.GetCharaText(4, 132, 0),
                sp.m_rs.GetCharaText(4, 133, 0)
            };
            // Takes eight rows, 134 to 141, which makes it the longest skill list.
            // t_skill_dontTohyo then continues at 142.
            Data.Chara[num].t_skill_doTohyo = new List<string>
            {
                sp.m_rs.GetCharaText(4, 134, 0),
                sp.m_rs.GetCharaText(4, 135, 0),
                sp.m_rs.GetCharaText(4, 136, 0),
                sp.m_rs.GetCharaText(4, 137, 0),
                sp.m_rs.GetCharaText(4, 138, 0),
                sp.m_rs.GetCharaText(4, 139, 0),
                sp.m_rs.GetCharaText(4, 140, 0),
                sp.m_rs.GetCharaText(4, 141, 0)
            };
            Data.Chara[num].t_skill_dontTohyo = new List<string>
            {
                sp.m_rs.GetCharaText(4, 142, 0),
                sp.m_rs.GetCharaText(4, 143, 0),
                sp.m_rs.GetCharaText(4, 144, 0),
                sp.m_rs.GetCharaText(4, 145, 0)
            };
            Data.Chara[num].t_skill_kyoryoku = new List<string>
            {
                sp.m_rs.GetCharaText(4, 146, 0),
                sp.m_rs.GetCharaText(4, 147, 0),
                sp.m_rs.GetCharaText(4, 148, 0)
            };
            Data.Chara[num].t_skill_t_doui = new List<string>
            {
                sp.m_rs.GetCharaText(4, 149, 0)
            };
            Data.Chara[num].t_skill_t_hanronKinshi = new List<string>
            {
                sp.m_rs.GetCharaText(4, 150, 0)
            };
            // Takes four rows, 151 to 154, between two lists of one row each.
            Data.Chara[num].t_skill_t_kyakushoku = new List<string>
            {
                sp.m_rs.GetCharaText(4, 151, 0),
                sp.m_rs.GetCharaText(4, 152, 0),
                sp.m_rs.GetCharaText(4, 153, 0),
                sp.m_rs.GetCharaText(4, 154, 0)
            };
            Data.Chara[num].t_skill_h_uyamuya = new List<string>
            {
                sp.m_rs.GetCharaText(4, 155, 0)
            };
            Data.Chara[num].t_skill_h_hangeki = new List<string>
            {
                sp.m_rs.GetCharaText(4, 156, 0)
            };
            Data.Chara[num].t_skill_h_dojo = new List<string>
            {
                sp.m_rs.GetCharaText(4, 157, 0)
            };
            Data.Chara[num].t_skill_h_help = new List<string>
            {
                sp.m_rs.GetCharaText(4, 158, 0),
                sp.m_rs.GetCharaText(4, 159, 0)
            };
            Data.Chara[num].t_skill_h_careful = new List<string>
            {
                sp.m_rs.GetCharaText(4, 160, 0)
            };
            // Rows 161 and 162 are the last skill rows, so t_personal starts at 163.
            Data.Chara[num].t_skill_dogeza = new List<string>
            {
                sp.m_rs.GetCharaText(4, 161, 0),
                sp.m_rs.GetCharaText(4, 162, 0)
            };
            // 特に理由はない
            Data.Chara[num].t_personal = new List<List<string>>
            {
                new List<string>
                {
                    // The one inner list takes seventeen rows, 163 to 179. Row 179 is the highest
                    // row this method reads. Any further rows would go into a new inner list or be
                    // added to this one.
                    sp.m_rs.GetCharaText(4, 163, 0),
                    sp.m_rs.GetCharaText(4, 164, 0),
                    sp.m_rs.GetCharaText(4, 165, 0),
                    sp.m_rs.GetCharaText(4, 166, 0),
                    sp.m_rs.GetCharaText(4, 167, 0),
                    sp.m_rs.GetCharaText(4, 168, 0),
                    sp.m_rs.GetCharaText(4, 169, 0),
                    sp.m_rs.GetCharaText(4, 170, 0),
                    sp.m_rs.GetCharaText(4, 171, 0),
                    sp.m_rs.GetCharaText(4, 172, 0),
                    sp.m_rs.GetCharaText(4, 173, 0),
                    sp.m_rs.GetCharaText(4, 174, 0),
                    sp.m_rs.GetCharaText(4, 175, 0),
                    sp.m_rs.GetCharaText(4, 176, 0),
                    sp.m_rs.GetCharaText(4, 177, 0),
                    sp.m_rs.GetCharaText(4, 178, 0),
                    sp.m_rs.GetCharaText(4, 179, 0)
                }
            };
        }

        /// <summary>
        /// Sets only the love field of slot 10 to a fresh list of 24 fixed floats. It reads no text
        /// and does not depend on whether SetJonas has run.
        /// </summary>
        public static void SetJonasLove()
        {
            // The ref local points straight at the stored table element. If Chara holds value
            // types, assigning through a plain copy would leave the table unchanged.
            ref var c = ref Chara[10];
            // Each entry's index is the order of its Add call. The first Add is index 0 and the
            // last is index 23.
            var list = new List<float>();
            list.Add(0.55f);
            list.Add(0.5f);
            // Index 2 is 0.68, the second-highest value after index 14.
            list.Add(0.68f);
            list.Add(0.5f);
            list.Add(0.48f);
            list.Add(0.5f);
            // Index 6 is 0.45, the lowest value in the list.
            list.Add(0.45f);
            list.Add(0.65f);
            list.Add(0.6f);
            list.Add(0.53f);
            // Index 10, the same number as this character's slot, is 0.5.
            list.Add(0.5f);
            list.Add(0.51f);
            list.Add(0.54f);
            list.Add(0.52f);
            // Index 14 is 0.8, the highest value in the list.
            list.Add(0.8f);
            // Indices 15 through 23 are all 0.5, nine entries in a row.
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            // Replaces the whole love list with a new object built here, so no other slot shares
            // this list.
            c.love = list;
        }
    }
}
