/*
 * Fills the character record at slot 2 of Data.Chara with a fixed profile. The profile covers
 * identity fields, six-value attribute and ability lists, place values, hit points, and several
 * dozen dialogue lists. Every dialogue string is fetched at call time through
 * sp.m_rs.GetCharaText, always with 12 as the first argument and a second argument that climbs
 * through this character's entries. The text source must therefore be ready before SetSQ runs, and
 * the record at index 2 must already exist. Each field gets a newly built list, so calling the
 * method again replaces the contents instead of appending to them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;


namespace gnosia
{
    internal partial class Data
    {
        /// <summary>
        /// Static and argument-free: it reads only sp.m_rs and gd and writes only the fields of
        /// Data.Chara[2]. It returns nothing and keeps no state of its own between calls.
        /// </summary>
        public static void SetSQ()
        {
            // num is used both as the array slot and as the stored id. Changing this one value
            // moves the whole record to another slot and updates its id to match.
            int num = 2;
            // The byte cast keeps the id equal to the slot for slots 0 to 255. With num at 2 the
            // id is 2.
            Data.Chara[num].id = (byte)num;
            // Text entry 0 of group 12 is the name, and the entries after it feed the fields below
            // in the order they are assigned. The second arguments are hard-coded, so they must
            // stay in step with the order of the text source.
            Data.Chara[num].name = sp.m_rs.GetCharaText(12, 0, -1);
            Data.Chara[num].sex = 1;
            Data.Chara[num].age = 24U;
            // Entry 1 follows the name directly. Like the name, it is fetched with -1 as the third
            // argument.
            Data.Chara[num].d_place = sp.m_rs.GetCharaText(12, 1, -1);
            // The count is a plain literal, not taken from the lists below. Here it is 5, while
            // d_tokki and d_tokkiType each hold seven entries, so editing either list leaves this
            // value unchanged.
            Data.Chara[num].d_tokkiNum = 5;
            // Seven strings from entries 2 through 8, each fetched with -1 as the third argument.
            Data.Chara[num].d_tokki = new List<string>
            {
                sp.m_rs.GetCharaText(12, 2, -1),
                sp.m_rs.GetCharaText(12, 3, -1),
                sp.m_rs.GetCharaText(12, 4, -1),
                sp.m_rs.GetCharaText(12, 5, -1),
                sp.m_rs.GetCharaText(12, 6, -1),
                sp.m_rs.GetCharaText(12, 7, -1),
                sp.m_rs.GetCharaText(12, 8, -1)
            };
            // Holds seven values, the same length as d_tokki, so the two lists line up by
            // position. For example, the fourth text (entry 5) sits beside type 1, and the last
            // two texts (entries 7 and 8) both sit beside type 3.
            Data.Chara[num].d_tokkiType = new List<int>
            {
                0,
                0,
                0,
                1,
                2,
                3,
                3
            };
            // Called with the same slot as the record and a second argument of 0. It runs after
            // the name and profile text are in place and before the numeric lists are assigned.
            gd.SetColorData(num, 0);
            // Six values, each between 0 and 1. attr, abilMax and abil all have six entries, so a
            // given position means the same column in each list.
            Data.Chara[num].attr = new List<float>
            {
                0.94f,
                0.72f,
                0.23f,
                0.11f,
                0.88f,
                0.22f
            };
            // Each value here is above the matching abil value. For example, the third position is
            // 0.92 against 0.31, and the fifth is 0.95 against 0.29.
            Data.Chara[num].abilMax = new List<float>
            {
                0.44f,
                0.43f,
                0.92f,
                0.24f,
                0.95f,
                0.77f
            };
            // Every value is below its abilMax counterpart. The closest pair is the first
            // position, 0.11 against 0.44, and the smallest is the fourth, 0.05 against 0.24.
            Data.Chara[num].abil = new List<float>
            {
                0.11f,
                0.22f,
                0.31f,
                0.05f,
                0.29f,
                0.06f
            };
            // Stored as raw 64-bit literals. Neither this value nor hatePlace is built from named
            // parts in this method.
            Data.Chara[num].likePlace = 1074003968UL;
            Data.Chara[num].hatePlace = 1072850783UL;
            // hpMin and hpWithGnos are both 125f, so the record starts with the two values equal.
            Data.Chara[num].hpMin = 125f;
            Data.Chara[num].hpWithGnos = 125f;
            // The only text field set to a literal empty string rather than fetched. No
            // GetCharaText entry is used for it.
            Data.Chara[num].t_keisho = "";
            // From here on, each dialogue field is a list, even when it holds a single line. This
            // keeps all of them the same type. Entry 9 starts the dialogue range.
            Data.Chara[num].t_aisatu = new List<string>
            {
                sp.m_rs.GetCharaText(12, 9, -1)
            };
            Data.Chara[num].t_temp = new List<string>
            {
                sp.m_rs.GetCharaText(12, 10, -1)
            };
            // Eight lines from entries 11 to 18. The third argument differs from line to line, 1
            // to 6 here, and is passed exactly as written.
            Data.Chara[num].t_suspect = new List<string>
            {
                sp.m_rs.GetCharaText(12, 11, 3),
                sp.m_rs.GetCharaText(12, 12, 4),
                sp.m_rs.GetCharaText(12, 13, 2),
                sp.m_rs.GetCharaText(12, 14, 1),
                sp.m_rs.GetCharaText(12, 15, 2),
                sp.m_rs.GetCharaText(12, 16, 2),
                sp.m_rs.GetCharaText(12, 17, 6),
                sp.m_rs.GetCharaText(12, 18, 2)
            };
            // A single line, entry 19, fetched with third argument 1.
            Data.Chara[num].t_suspect_add = new List<string>
            {
                sp.m_rs.GetCharaText(12, 19, 1)
            };
            // Holds eight slots to match t_suspect, but only six are fetched (entries 20 to 25).
            // The last two are empty literals that keep the list length at eight.
            Data.Chara[num].t_suspect_r = new List<string>
            {
                sp.m_rs.GetCharaText(12, 20, 3),
                sp.m_rs.GetCharaText(12, 21, 6),
                sp.m_rs.GetCharaText(12, 22, 2),
                sp.m_rs.GetCharaText(12, 23, 2),
                sp.m_rs.GetCharaText(12, 24, 6),
                sp.m_rs.GetCharaText(12, 25, 4),
                "",
                ""
            };
            // Two lines, entries 26 and 27. This and the t_suspect_t lists use the same lookup
            // pattern with different third arguments.
            Data.Chara[num].t_suspected0 = new List<string>
            {
                sp.m_rs.GetCharaText(12, 26, 5),
                sp.m_rs.GetCharaText(12, 27, 3)
            };
            // Seven lines from entries 28 to 34. The third argument here includes 0, as in the
            // fifth line (entry 32).
            Data.Chara[num].t_suspect_t0 = new List<string>
            {
                sp.m_rs.GetCharaText(12, 28, 1),
                sp.m_rs.GetCharaText(12, 29, 1),
                sp.m_rs.GetCharaText(12, 30, 4),
                sp.m_rs.GetCharaText(12, 31, 2),
                sp.m_rs.GetCharaText(12, 32, 0),
                sp.m_rs.GetCharaText(12, 33, 1),
                sp.m_rs.GetCharaText(12, 34, 2)
            };
            // Six lines from entries 35 to 40. The fourth and sixth both use third argument 6.
            Data.Chara[num].t_suspect_t1 = new List<string>
            {
                sp.m_rs.GetCharaText(12, 35, 3),
                sp.m_rs.GetCharaText(12, 36, 2),
                sp.m_rs.GetCharaText(12, 37, 0),
                sp.m_rs.GetCharaText(12, 38, 6),
                sp.m_rs.GetCharaText(12, 39, 0),
                sp.m_rs.GetCharaText(12, 40, 6)
            };
            // The t_hanron lists take entries 41 to 45: two lines here, then one line each in the
            // next three lists.
            Data.Chara[num].t_hanron0 = new List<string>
            {
                sp.m_rs.GetCharaText(12, 41, 4),
                sp.m_rs.GetCharaText(12, 42, 1)
            };
            Data.Chara[num].t_hanron1 = new List<string>
            {
                sp.m_rs.GetCharaText(12, 43, 3)
            };
            Data.Chara[num].t_hanron_t0 = new List<string>
            {
                sp.m_rs.GetCharaText(12, 44, 1)
            };
            Data.Chara[num].t_hanron_t1 = new List<string>
            {
                sp.m_rs.GetCharaText(12, 45, 0)
            };
            // Three lines, entries 46 to 48. t_trust_r below mirrors this length with entries 49
            // to 51.
            Data.Chara[num].t_trust = new List<string>
            {
                sp.m_rs.GetCharaText(12, 46, 6),
                sp.m_rs.GetCharaText(12, 47, 5),
                sp.m_rs.GetCharaText(12, 48, 0)
            };
            Data.Chara[num].t_trust_r = new List<string>
            {
                sp.m_rs.GetCharaText(12, 49, 1),
                sp.m_rs.GetCharaText(12, 50, 4),
                sp.m_rs.GetCharaText(12, 51, 0)
            };
            // t_trust_t0, t_trust_t1 and t_trusted0 each hold one line, taken from entries 52, 53
            // and 54 in turn.
            Data.Chara[num].t_trust_t0 = new List<string>
            {
                sp.m_rs.GetCharaText(12, 52, 4)
            };
            Data.Chara[num].t_trust_t1 = new List<string>
            {
                sp.m_rs.GetCharaText(12, 53, 4)
            };
            Data.Chara[num].t_trusted0 = new List<string>
            {
                sp.m_rs.GetCharaText(12, 54, 1)
            };
            // The four t_thanron lists take one line each from entries 55 to 58, in assignment
            // order.
            Data.Chara[num].t_thanron0 = new List<string>
            {
                sp.m_rs.GetCharaText(12, 55, 5)
            };
            Data.Chara[num].t_thanron1 = new List<string>
            {
                sp.m_rs.GetCharaText(12, 56, 0)
            };
            Data.Chara[num].t_thanron_t0 = new List<string>
            {
                sp.m_rs.GetCharaText(12, 57, 0)
            };
            Data.Chara[num].t_thanron_t1 = new List<string>
            {
                sp.m_rs.GetCharaText(12, 58, 5)
            };
            // Two lines, entries 59 and 60, both with third argument 0.
            Data.Chara[num].t_hosho = new List<string>
            {
                sp.m_rs.GetCharaText(12, 59, 0),
                sp.m_rs.GetCharaText(12, 60, 0)
            };
            // Six lines from entries 61 to 66. The middle three (63 to 65) use -1 as the third
            // argument, while the first and last use 0.
            Data.Chara[num].t_hosho_enemy = new List<string>
            {
                sp.m_rs.GetCharaText(12, 61, 0),
                sp.m_rs.GetCharaText(12, 62, 5),
                sp.m_rs.GetCharaText(12, 63, -1),
                sp.m_rs.GetCharaText(12, 64, -1),
                sp.m_rs.GetCharaText(12, 65, -1),
                sp.m_rs.GetCharaText(12, 66, 0)
            };
            // t_hosho_miss and t_hosho_get each hold two lines, taken from entries 67 to 70.
            Data.Chara[num].t_hosho_miss = new List<string>
            {
                sp.m_rs.GetCharaText(12, 67, 5),
                sp.m_rs.GetCharaText(12, 68, 4)
            };
            Data.Chara[num].t_hosho_get = new List<string>
            {
                sp.m_rs.GetCharaText(12, 69, 1),
                sp.m_rs.GetCharaText(12, 70, 6)
            };
            // Each single-line list from here through t_tohyo_dame takes the next entry in
            // sequence, from 71 up to 91.
            Data.Chara[num].t_wakare = new List<string>
            {
                sp.m_rs.GetCharaText(12, 71, 0)
            };
            Data.Chara[num].t_co_req = new List<string>
            {
                sp.m_rs.GetCharaText(12, 72, 4)
            };
            Data.Chara[num].t_tohyo_go = new List<string>
            {
                sp.m_rs.GetCharaText(12, 73, 4)
            };
            Data.Chara[num].t_tohyo_mae = new List<string>
            {
                sp.m_rs.GetCharaText(12, 74, 0)
            };
            Data.Chara[num].t_tohyo_sai = new List<string>
            {
                sp.m_rs.GetCharaText(12, 75, 2)
            };
            Data.Chara[num].t_shokei = new List<string>
            {
                sp.m_rs.GetCharaText(12, 76, 5),
                sp.m_rs.GetCharaText(12, 77, 6)
            };
            Data.Chara[num].t_karare = new List<string>
            {
                sp.m_rs.GetCharaText(12, 78, 4)
            };
            Data.Chara[num].t_imjinro = new List<string>
            {
                sp.m_rs.GetCharaText(12, 79, 7)
            };
            Data.Chara[num].t_shori = new List<string>
            {
                sp.m_rs.GetCharaText(12, 80, 0)
            };
            // t_tohyo_kurikaeshi begins the voting group. Each of its lists holds one line, from
            // entries 81 to 91.
            Data.Chara[num].t_tohyo_kurikaeshi = new List<string>
            {
                sp.m_rs.GetCharaText(12, 81, 3)
            };
            Data.Chara[num].t_tohyo_jeno = new List<string>
            {
                sp.m_rs.GetCharaText(12, 82, 6)
            };
            Data.Chara[num].t_tohyo_alive = new List<string>
            {
                sp.m_rs.GetCharaText(12, 83, 1)
            };
            Data.Chara[num].t_tohyo_jeno_ok = new List<string>
            {
                sp.m_rs.GetCharaText(12, 84, 0)
            };
            Data.Chara[num].t_tohyo_jeno_ng = new List<string>
            {
                sp.m_rs.GetCharaText(12, 85, 5)
            };
            Data.Chara[num].t_tohyo_alive_ok = new List<string>
            {
                sp.m_rs.GetCharaText(12, 86, 0)
            };
            Data.Chara[num].t_tohyo_alive_ng = new List<string>
            {
                sp.m_rs.GetCharaText(12, 87, 3)
            };
            Data.Chara[num].t_tohyo_jeno_kettei = new List<string>
            {
                sp.m_rs.GetCharaText(12, 88, 0)
            };
            Data.Chara[num].t_tohyo_alive_kettei = new List<string>
            {
                sp.m_rs.GetCharaText(12, 89, 1)
            };
            Data.Chara[num].t_tohyo_hitei = new List<string>
            {
                sp.m_rs.GetCharaText(12, 90, 3)
            };
            Data.Chara[num].t_tohyo_dame = new List<string>
            {
                sp.m_rs.GetCharaText(12, 91, 2)
            };
            // Nine lines, entries 92 to 100. t_co, t_co_find and t_co_taiko all hold nine entries,
            // so a given position holds the matching line in each of the three lists.
            Data.Chara[num].t_co = new List<string>
            {
                sp.m_rs.GetCharaText(12, 92, -1),
                sp.m_rs.GetCharaText(12, 93, 1),
                sp.m_rs.GetCharaText(12, 94, 1),
                sp.m_rs.GetCharaText(12, 95, 2),
                sp.m_rs.GetCharaText(12, 96, 0),
                sp.m_rs.GetCharaText(12, 97, -1),
                sp.m_rs.GetCharaText(12, 98, -1),
                sp.m_rs.GetCharaText(12, 99, -1),
                sp.m_rs.GetCharaText(12, 100, -1)
            };
            // Nine lines, entries 101 to 109. Only the second and third use a third argument other
            // than -1 (0 and 1).
            Data.Chara[num].t_co_find = new List<string>
            {
                sp.m_rs.GetCharaText(12, 101, -1),
                sp.m_rs.GetCharaText(12, 102, 0),
                sp.m_rs.GetCharaText(12, 103, 1),
                sp.m_rs.GetCharaText(12, 104, -1),
                sp.m_rs.GetCharaText(12, 105, -1),
                sp.m_rs.GetCharaText(12, 106, -1),
                sp.m_rs.GetCharaText(12, 107, -1),
                sp.m_rs.GetCharaText(12, 108, -1),
                sp.m_rs.GetCharaText(12, 109, -1)
            };
            // Nine lines, entries 110 to 118. The second, third and fifth use 4, 1 and 0; the rest
            // use -1.
            Data.Chara[num].t_co_taiko = new List<string>
            {
                sp.m_rs.GetCharaText(12, 110, -1),
                sp.m_rs.GetCharaText(12, 111, 4),
                sp.m_rs.GetCharaText(12, 112, 1),
                sp.m_rs.GetCharaText(12, 113, -1),
                sp.m_rs.GetCharaText(12, 114, 0),
                sp.m_rs.GetCharaText(12, 115, -1),
                sp.m_rs.GetCharaText(12, 116, -1),
                sp.m_rs.GetCharaText(12, 117, -1),
                sp.m_rs.GetCharaText(12, 118, -1)
            };
            // Three lines, entries 119 to 121.
            Data.Chara[num].t_co_after = new List<string>
            {
                sp.m_rs.GetCharaText(12, 119, 4),
                sp.m_rs.GetCharaText(12, 120, 2),
                sp.m_rs.GetCharaText(12, 121, 1)
            };
            // The t_uranai lists take entries 122 to 127, one each. The _s and _b variants are the
            // two that use -1.
            Data.Chara[num].t_uranai_o = new List<string>
            {
                sp.m_rs.GetCharaText(12, 122, 2)
            };
            Data.Chara[num].t_uranai_s = new List<string>
            {
                sp.m_rs.GetCharaText(12, 123, -1)
            };
            Data.Chara[num].t_uranai_b = new List<string>
            {
                sp.m_rs.GetCharaText(12, 124, -1)
            };
            Data.Chara[num].t_uranai_t = new List<string>
            {
                sp.m_rs.GetCharaText(12, 125, 2)
            };
            Data.Chara[num].t_uranai_f = new List<string>
            {
                sp.m_rs.GetCharaText(12, 126, 2)
            };
            Data.Chara[num].t_uranai_n = new List<string>
            {
                sp.m_rs.GetCharaText(12, 127, 3)
            };
            // The t_reibai lists take entries 128 to 132, one each. Only t_reibai_s uses -1.
            Data.Chara[num].t_reibai_s = new List<string>
            {
                sp.m_rs.GetCharaText(12, 128, -1)
            };
            Data.Chara[num].t_reibai_t = new List<string>
            {
                sp.m_rs.GetCharaText(12, 129, 1)
            };
            Data.Chara[num].t_reibai_f = new List<string>
            {
                sp.m_rs.GetCharaText(12, 130, 6)
            };
            Data.Chara[num].t_reibai_ft = new List<string>
            {
                sp.m_rs.GetCharaText(12, 131, 0)
            };
            Data.Chara[num].t_reibai_ff = new List<string>
            {
                sp.m_rs.GetCharaText(12, 132, 3)
            };
            // From here through t_houkoku_not, each list holds one line from entries 133 to 139,
            // in assignment order.
            Data.Chara[num].t_houkoku_s = new List<string>
            {
                sp.m_rs.GetCharaText(12, 133, 0)
            };
            Data.Chara[num].t_houkoku_w = new List<string>
            {
                sp.m_rs.GetCharaText(12, 134, 2)
            };
            Data.Chara[num].t_okuyami = new List<string>
            {
                sp.m_rs.GetCharaText(12, 135, 3)
            };
            Data.Chara[num].t_okuyami_n = new List<string>
            {
                sp.m_rs.GetCharaText(12, 136, 0)
            };
            Data.Chara[num].t_okuyami_f = new List<string>
            {
                sp.m_rs.GetCharaText(12, 137, 4)
            };
            Data.Chara[num].t_houkoku_req = new List<string>
            {
                sp.m_rs.GetCharaText(12, 138, 0)
            };
            Data.Chara[num].t_houkoku_not = new List<string>
            {
                sp.m_rs.GetCharaText(12, 139, 2)
            };
            // Seven slots, with only positions 1 and 2 fetched (entries 140 and 141). The empty
            // strings hold positions 0 and 3 to 6, so the fetched lines stay at indices 1 and 2.
            Data.Chara[num].t_skill_sayNingen = new List<string>
            {
                "",
                sp.m_rs.GetCharaText(12, 140, 0),
                sp.m_rs.GetCharaText(12, 141, 3),
                "",
                "",
                "",
                ""
            };
            // Seven lines. They read entries 142 to 146, then 148 and 149.
            Data.Chara[num].t_skill_zatsudan = new List<string>
            {
                sp.m_rs.GetCharaText(12, 142, 0),
                sp.m_rs.GetCharaText(12, 143, 6),
                sp.m_rs.GetCharaText(12, 144, 3),
                sp.m_rs.GetCharaText(12, 145, 5),
                sp.m_rs.GetCharaText(12, 146, 0),
                sp.m_rs.GetCharaText(12, 148, 2),
                sp.m_rs.GetCharaText(12, 149, 3)
            };
            // Six slots, with positions 1 to 3 fetched (entries 150 to 152). Positions 0, 4 and 5
            // are empty.
            Data.Chara[num].t_skill_roller = new List<string>
            {
                "",
                sp.m_rs.GetCharaText(12, 150, 0),
                sp.m_rs.GetCharaText(12, 151, 5),
                sp.m_rs.GetCharaText(12, 152, 6),
                "",
                ""
            };
            // Eight slots. The first three are empty, and positions 3 to 7 hold entries 153 to
            // 157.
            Data.Chara[num].t_skill_doTohyo = new List<string>
            {
                "",
                "",
                "",
                sp.m_rs.GetCharaText(12, 153, 4),
                sp.m_rs.GetCharaText(12, 154, 2),
                sp.m_rs.GetCharaText(12, 155, 3),
                sp.m_rs.GetCharaText(12, 156, 1),
                sp.m_rs.GetCharaText(12, 157, 0)
            };
            // Four slots. Position 0 is empty, and positions 1 to 3 hold entries 158 to 160.
            Data.Chara[num].t_skill_dontTohyo = new List<string>
            {
                "",
                sp.m_rs.GetCharaText(12, 158, 0),
                sp.m_rs.GetCharaText(12, 159, 6),
                sp.m_rs.GetCharaText(12, 160, 2)
            };
            // Three lines, entries 161 to 163.
            Data.Chara[num].t_skill_kyoryoku = new List<string>
            {
                sp.m_rs.GetCharaText(12, 161, 0),
                sp.m_rs.GetCharaText(12, 162, 1),
                sp.m_rs.GetCharaText(12, 163, 3)
            };
            // Four lines, entries 164 to 167. The first and last both use third argument 6.
            Data.Chara[num].t_skill_t_kyakushoku = new List<string>
            {
                sp.m_rs.GetCharaText(12, 164, 6),
                sp.m_rs.GetCharaText(12, 165, 0),
                sp.m_rs.GetCharaText(12, 166, 1),
                sp.m_rs.GetCharaText(12, 167, 6)
            };
            // One line, entry 168.
            Data.Chara[num].t_skill_h_uyamuya = new List<string>
            {
                sp.m_rs.GetCharaText(12, 168, 6)
            };
            // Holds one empty string rather than no entries, so its count is 1, not 0.
            // t_skill_h_careful is set the same way.
            Data.Chara[num].t_skill_h_hangeki = new List<string>
            {
                ""
            };
            // One line, entry 169.
            Data.Chara[num].t_skill_h_dojo = new List<string>
            {
                sp.m_rs.GetCharaText(12, 169, 3)
            };
            // Two lines, entries 170 and 171, both with third argument 0.
            Data.Chara[num].t_skill_h_help = new List<string>
            {
                sp.m_rs.GetCharaText(12, 170, 0),
                sp.m_rs.GetCharaText(12, 171, 0)
            };
            // Like t_skill_h_hangeki, this is a one-element list containing an empty string.
            Data.Chara[num].t_skill_h_careful = new List<string>
            {
                ""
            };
            // One line, entry 172.
            Data.Chara[num].t_skill_dogeza = new List<string>
            {
                sp.m_rs.GetCharaText(12, 172, 4)
            };
            // A list of 20 inner lists whose lengths range from 1 to 17 lines. The fourth, fifth
            // and sixth inner lists hold the literal "|0" instead of a lookup. This list is also
            // the only place where third arguments above 99 appear (100, 101, 102, 105 and 107).
            // It ends at entry 223, the last entry this method reads.
            Data.Chara[num].t_personal = new List<List<string>>
            {
                new List<string>
                {
                    // The first inner list is the longest, with 17 lines from entries 173 to 189.
                    // The next inner lists continue the sequence at entry 190.
                    sp.m_rs.GetCharaText(12, 173, 1),
                    sp.m_rs.GetCharaText(12, 174, 0),
                    sp.m_rs.GetCharaText(12, 175, 3),
                    sp.m_rs.GetCharaText(12, 176, 0),
                    sp.m_rs.GetCharaText(12, 177, 1),
                    sp.m_rs.GetCharaText(12, 178, 6),
                    sp.m_rs.GetCharaText(12, 179, 0),
                    sp.m_rs.GetCharaText(12, 180, 0),
                    sp.m_rs.GetCharaText(12, 181, 2),
                    sp.m_rs.GetCharaText(12, 182, 1),
                    sp.m_rs.GetCharaText(12, 183, 1),
                    sp.m_rs.GetCharaText(12, 184, 0),
                    sp.m_rs.GetCharaText(12, 185, 6),
                    sp.m_rs.GetCharaText(12, 186, 1),
                    sp.m_rs.GetCharaText(12, 187, 2),
                    sp.m_rs.GetCharaText(12, 188, 6),
                    sp.m_rs.GetCharaText(12, 189, 2)
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 190, 0),
                    sp.m_rs.GetCharaText(12, 191, 102),
                    sp.m_rs.GetCharaText(12, 192, 3),
                    sp.m_rs.GetCharaText(12, 193, 6)
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 194, 2),
                    sp.m_rs.GetCharaText(12, 195, 101)
                },
                new List<string>
                {
                    "|0"
                },
                new List<string>
                {
                    "|0"
                },
                new List<string>
                {
                    "|0"
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 196, 2),
                    sp.m_rs.GetCharaText(12, 197, 4),
                    sp.m_rs.GetCharaText(12, 198, 1)
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 199, 0),
                    sp.m_rs.GetCharaText(12, 200, 1)
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 201, 4),
                    sp.m_rs.GetCharaText(12, 202, 1),
                    sp.m_rs.GetCharaText(12, 203, 5),
                    sp.m_rs.GetCharaText(12, 204, 0)
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 205, 0),
                    sp.m_rs.GetCharaText(12, 206, 2)
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 207, 0),
                    sp.m_rs.GetCharaText(12, 208, 6)
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 209, 1)
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 210, 1)
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 211, 3)
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 212, 4)
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 213, 7)
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 214, 1)
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 215, 0),
                    sp.m_rs.GetCharaText(12, 216, 6),
                    sp.m_rs.GetCharaText(12, 217, 107)
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 218, 3),
                    sp.m_rs.GetCharaText(12, 219, 105),
                    sp.m_rs.GetCharaText(12, 220, 0)
                },
                new List<string>
                {
                    sp.m_rs.GetCharaText(12, 221, 2),
                    sp.m_rs.GetCharaText(12, 222, 100),
                    sp.m_rs.GetCharaText(12, 223, 7)
                }
            };
        }

    }
}
