/*
 * Fills slot 14 of the shared Data.Chara table with one character's fixed profile: identity,
 * numeric stats, place and HP values, and every dialogue line list, then separately sets that
 * slot's starting love list. SetKukulsika gets each non-empty text through sp.m_rs.GetCharaText,
 * passing 5 as the first argument in every call and a row number that climbs through the fields in
 * order. Both methods reach the slot through a literal 14, so they must agree on the index.
 * SetKukulsikaLove writes only the love field, which SetKukulsika does not set. Each call builds
 * new lists and replaces whatever the slot held.
 */
using UnityEngine;
using TMPro;
using Rewired;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine.UI;

namespace gnosia
{
    internal partial class Data
    {
        /// <summary>
        /// Every list here is created fresh, so calling this again replaces all of slot 14's lists
        /// with these values rather than adding to them. The second GetCharaText argument runs from
        /// row 0 for the name up to row 221 for the last personal line, in the same order as the
        /// fields are assigned.
        /// </summary>
        public static void SetKukulsika()
        {
            // SetKukulsikaLove uses its own literal 14 rather than this variable, so moving the
            // character to another slot means changing both places.
            int charaIndex = 14; //決められたCharacterのindex

            // The cast to byte keeps only the low eight bits, so the index has to stay within 0 to
            // 255 for id to equal the slot it sits in.
            Chara[charaIndex].id = (byte)charaIndex;
            Chara[charaIndex].name = sp.m_rs.GetCharaText(5, 0, -1);
            Chara[charaIndex].sex = 1;
            Chara[charaIndex].age = 15;
            Chara[charaIndex].d_place = sp.m_rs.GetCharaText(5, 1, -1);
            Chara[charaIndex].d_tokkiNum = 6;
            // Seven profile lines from rows 2 to 8, in the order that d_tokkiType below follows
            // position by position.
            Chara[charaIndex].d_tokki = new List<string>() { sp.m_rs.GetCharaText(5, 2, -1), sp.m_rs.GetCharaText(5, 3, -1), sp.m_rs.GetCharaText(5, 4, -1), sp.m_rs.GetCharaText(5, 5, -1), sp.m_rs.GetCharaText(5, 6, -1), sp.m_rs.GetCharaText(5, 7, -1), sp.m_rs.GetCharaText(5, 8, -1) };
            // Each entry goes with the d_tokki line at the same position: rows 2 to 5 and row 7
            // get 0, row 6 gets 1 and row 8 gets 3. Both lists hold seven entries, so they line up
            // one to one.
            Chara[charaIndex].d_tokkiType = new List<int>() { 0, 0, 0, 0, 1, 0, 3 };
            gd.SetColorData(charaIndex, 0);

            // attr, abilMax and abil each hold six entries, aligned by position across the three
            // lists.
            Chara[charaIndex].attr = new List<float>() { 0.33f, 0.24f, 0.25f, 0.73f, 0.65f, 0.86f }; //初期値
            Chara[charaIndex].abilMax = new List<float>() { 0.28f, 0.71f, 0.99f, 0.07f, 0.90f, 0.81f }; //能力限界値
            // Every starting abil value is below the abilMax at the same position, for example
            // 0.45 against 0.99 at position 2 and 0.01 against 0.07 at position 3.
            Chara[charaIndex].abil = new List<float>() { 0.09f, 0.32f, 0.45f, 0.01f, 0.41f, 0.35f };//能力値

            Chara[charaIndex].likePlace = 0;    //好きな場所
            Chara[charaIndex].hatePlace = 11550815; //嫌いな場所
            Chara[charaIndex].hpMin = 125.0f;
            Chara[charaIndex].hpWithGnos = 110.0f;
            Chara[charaIndex].t_keisho = "";

            // From here each dialogue field is a list, even where it holds only a single line.
            Chara[charaIndex].t_aisatu = new List<string>() { sp.m_rs.GetCharaText(5, 9, 0) };
            Chara[charaIndex].t_temp = new List<string>() { sp.m_rs.GetCharaText(5, 10, -1) };

            Chara[charaIndex].t_suspect = new List<string>() { sp.m_rs.GetCharaText(5, 11, 6), sp.m_rs.GetCharaText(5, 12, 5), sp.m_rs.GetCharaText(5, 13, 4), sp.m_rs.GetCharaText(5, 14, 2), sp.m_rs.GetCharaText(5, 15, 2), sp.m_rs.GetCharaText(5, 16, 2), sp.m_rs.GetCharaText(5, 17, 3), sp.m_rs.GetCharaText(5, 18, 2) };
            Chara[charaIndex].t_suspect_add = new List<string>() { sp.m_rs.GetCharaText(5, 19, 4) };
            // Two trailing empty strings pad this list to eight positions, the same count as
            // t_suspect above. Only the first six positions, rows 20 to 25, carry text.
            Chara[charaIndex].t_suspect_r = new List<string>() { sp.m_rs.GetCharaText(5, 20, 5), sp.m_rs.GetCharaText(5, 21, 0), sp.m_rs.GetCharaText(5, 22, 2), sp.m_rs.GetCharaText(5, 23, 0), sp.m_rs.GetCharaText(5, 24, 3), sp.m_rs.GetCharaText(5, 25, 2), "", "" };
            Chara[charaIndex].t_suspected0 = new List<string>() { sp.m_rs.GetCharaText(5, 26, 3), sp.m_rs.GetCharaText(5, 27, 3) };
            Chara[charaIndex].t_suspect_t0 = new List<string>() { sp.m_rs.GetCharaText(5, 28, 2), sp.m_rs.GetCharaText(5, 29, 5), sp.m_rs.GetCharaText(5, 30, 6), sp.m_rs.GetCharaText(5, 31, 4), sp.m_rs.GetCharaText(5, 32, 0), sp.m_rs.GetCharaText(5, 33, 2), sp.m_rs.GetCharaText(5, 34, 2) };
            Chara[charaIndex].t_suspect_t1 = new List<string>() { sp.m_rs.GetCharaText(5, 35, 6), sp.m_rs.GetCharaText(5, 36, 0), sp.m_rs.GetCharaText(5, 37, 4), sp.m_rs.GetCharaText(5, 38, 4), sp.m_rs.GetCharaText(5, 39, 3), sp.m_rs.GetCharaText(5, 40, 3) };

            Chara[charaIndex].t_hanron0 = new List<string>() { sp.m_rs.GetCharaText(5, 41, 1), sp.m_rs.GetCharaText(5, 42, 2) };
            Chara[charaIndex].t_hanron1 = new List<string>() { sp.m_rs.GetCharaText(5, 43, 1) };
            Chara[charaIndex].t_hanron_t0 = new List<string>() { sp.m_rs.GetCharaText(5, 44, 1) };
            Chara[charaIndex].t_hanron_t1 = new List<string>() { sp.m_rs.GetCharaText(5, 45, 0) };

            // t_trust and t_trust_r both hold three lines, rows 46 to 48 and 49 to 51.
            Chara[charaIndex].t_trust = new List<string>() { sp.m_rs.GetCharaText(5, 46, 1), sp.m_rs.GetCharaText(5, 47, 0), sp.m_rs.GetCharaText(5, 48, 1) };
            Chara[charaIndex].t_trust_r = new List<string>() { sp.m_rs.GetCharaText(5, 49, 1), sp.m_rs.GetCharaText(5, 50, 3), sp.m_rs.GetCharaText(5, 51, 0) };
            Chara[charaIndex].t_trust_t0 = new List<string>() { sp.m_rs.GetCharaText(5, 52, 0) };
            Chara[charaIndex].t_trust_t1 = new List<string>() { sp.m_rs.GetCharaText(5, 53, 1) };
            Chara[charaIndex].t_trusted0 = new List<string>() { sp.m_rs.GetCharaText(5, 54, 1) };

            Chara[charaIndex].t_thanron0 = new List<string>() { sp.m_rs.GetCharaText(5, 55, 3) };
            Chara[charaIndex].t_thanron1 = new List<string>() { sp.m_rs.GetCharaText(5, 56, 2) };
            Chara[charaIndex].t_thanron_t0 = new List<string>() { sp.m_rs.GetCharaText(5, 57, 6) };
            Chara[charaIndex].t_thanron_t1 = new List<string>() { sp.m_rs.GetCharaText(5, 58, 0) };

            Chara[charaIndex].t_hosho = new List<string>() { sp.m_rs.GetCharaText(5, 59, 0), sp.m_rs.GetCharaText(5, 60, 0) };
            Chara[charaIndex].t_hosho_enemy = new List<string>() { sp.m_rs.GetCharaText(5, 61, 0), sp.m_rs.GetCharaText(5, 62, 5), sp.m_rs.GetCharaText(5, 63, -1), sp.m_rs.GetCharaText(5, 64, -1), sp.m_rs.GetCharaText(5, 65, -1), sp.m_rs.GetCharaText(5, 66, 0) };
            Chara[charaIndex].t_hosho_miss = new List<string>() { sp.m_rs.GetCharaText(5, 67, 3), sp.m_rs.GetCharaText(5, 68, 5) };
            Chara[charaIndex].t_hosho_get = new List<string>() { sp.m_rs.GetCharaText(5, 69, 1), sp.m_rs.GetCharaText(5, 70, 2) };

            // Each of the following fields gets one or two lines, taken in order from rows 71 to
            // 91.
            Chara[charaIndex].t_wakare = new List<string>() { sp.m_rs.GetCharaText(5, 71, 3) };
            Chara[charaIndex].t_co_req = new List<string>() { sp.m_rs.GetCharaText(5, 72, 4) };
            Chara[charaIndex].t_tohyo_go = new List<string>() { sp.m_rs.GetCharaText(5, 73, 5) };
            Chara[charaIndex].t_tohyo_mae = new List<string>() { sp.m_rs.GetCharaText(5, 74, 2) };
            Chara[charaIndex].t_tohyo_sai = new List<string>() { sp.m_rs.GetCharaText(5, 75, 4) };
            Chara[charaIndex].t_shokei = new List<string>() { sp.m_rs.GetCharaText(5, 76, 6), sp.m_rs.GetCharaText(5, 77, 3) };

            Chara[charaIndex].t_karare = new List<string>() { sp.m_rs.GetCharaText(5, 78, 6) };
            Chara[charaIndex].t_imjinro = new List<string>() { sp.m_rs.GetCharaText(5, 79, 7) };

            Chara[charaIndex].t_shori = new List<string>() { sp.m_rs.GetCharaText(5, 80, 1) };
            Chara[charaIndex].t_tohyo_kurikaeshi = new List<string>() { sp.m_rs.GetCharaText(5, 81, 3) };
            Chara[charaIndex].t_tohyo_jeno = new List<string>() { sp.m_rs.GetCharaText(5, 82, 0) };
            Chara[charaIndex].t_tohyo_alive = new List<string>() { sp.m_rs.GetCharaText(5, 83, 6) };
            Chara[charaIndex].t_tohyo_jeno_ok = new List<string>() { sp.m_rs.GetCharaText(5, 84, 3) };
            Chara[charaIndex].t_tohyo_jeno_ng = new List<string>() { sp.m_rs.GetCharaText(5, 85, 2) };
            Chara[charaIndex].t_tohyo_alive_ok = new List<string>() { sp.m_rs.GetCharaText(5, 86, 1) };
            Chara[charaIndex].t_tohyo_alive_ng = new List<string>() { sp.m_rs.GetCharaText(5, 87, 3) };
            Chara[charaIndex].t_tohyo_jeno_kettei = new List<string>() { sp.m_rs.GetCharaText(5, 88, 0) };
            Chara[charaIndex].t_tohyo_alive_kettei = new List<string>() { sp.m_rs.GetCharaText(5, 89, 1) };
            Chara[charaIndex].t_tohyo_hitei = new List<string>() { sp.m_rs.GetCharaText(5, 90, 3) };
            Chara[charaIndex].t_tohyo_dame = new List<string>() { sp.m_rs.GetCharaText(5, 91, 5) };

            // t_co, t_co_find and t_co_taiko each hold nine entries, starting at rows 92, 101 and
            // 110, so they have the same length position for position. Many entries pass -1 as the
            // third argument and a few pass a number.
            Chara[charaIndex].t_co = new List<string>() { sp.m_rs.GetCharaText(5, 92, -1), sp.m_rs.GetCharaText(5, 93, 0), sp.m_rs.GetCharaText(5, 94, 0), sp.m_rs.GetCharaText(5, 95, 6), sp.m_rs.GetCharaText(5, 96, 0), sp.m_rs.GetCharaText(5, 97, -1), sp.m_rs.GetCharaText(5, 98, -1), sp.m_rs.GetCharaText(5, 99, -1), sp.m_rs.GetCharaText(5, 100, -1) };
            Chara[charaIndex].t_co_find = new List<string>() { sp.m_rs.GetCharaText(5, 101, -1), sp.m_rs.GetCharaText(5, 102, 2), sp.m_rs.GetCharaText(5, 103, 0), sp.m_rs.GetCharaText(5, 104, -1), sp.m_rs.GetCharaText(5, 105, -1), sp.m_rs.GetCharaText(5, 106, -1), sp.m_rs.GetCharaText(5, 107, -1), sp.m_rs.GetCharaText(5, 108, -1), sp.m_rs.GetCharaText(5, 109, -1) };
            Chara[charaIndex].t_co_taiko = new List<string>() { sp.m_rs.GetCharaText(5, 110, -1), sp.m_rs.GetCharaText(5, 111, 2), sp.m_rs.GetCharaText(5, 112, 2), sp.m_rs.GetCharaText(5, 113, -1), sp.m_rs.GetCharaText(5, 114, 1), sp.m_rs.GetCharaText(5, 115, -1), sp.m_rs.GetCharaText(5, 116, -1), sp.m_rs.GetCharaText(5, 117, -1), sp.m_rs.GetCharaText(5, 118, -1) };
            Chara[charaIndex].t_co_after = new List<string>() { sp.m_rs.GetCharaText(5, 119, 1), sp.m_rs.GetCharaText(5, 120, 2), sp.m_rs.GetCharaText(5, 121, 3) };
            //能力
            Chara[charaIndex].t_uranai_o = new List<string>() { sp.m_rs.GetCharaText(5, 122, 3) };
            Chara[charaIndex].t_uranai_s = new List<string>() { sp.m_rs.GetCharaText(5, 123, -1) };
            Chara[charaIndex].t_uranai_b = new List<string>() { sp.m_rs.GetCharaText(5, 124, -1) };
            // The trailing comma is allowed in a collection initializer and adds nothing, so this
            // list still holds one line.
            Chara[charaIndex].t_uranai_t = new List<string>() { sp.m_rs.GetCharaText(5, 125, 4) ,};
            Chara[charaIndex].t_uranai_f = new List<string>() { sp.m_rs.GetCharaText(5, 126, 1) };
            Chara[charaIndex].t_uranai_n = new List<string>() { sp.m_rs.GetCharaText(5, 127, 5) };
            // The reibai lists take one line each from rows 128 to 132, continuing straight on
            // from the uranai rows.
            Chara[charaIndex].t_reibai_s = new List<string>() { sp.m_rs.GetCharaText(5, 128, -1) };
            Chara[charaIndex].t_reibai_t = new List<string>() { sp.m_rs.GetCharaText(5, 129, 2) };
            Chara[charaIndex].t_reibai_f = new List<string>() { sp.m_rs.GetCharaText(5, 130, 3) };
            Chara[charaIndex].t_reibai_ft = new List<string>() { sp.m_rs.GetCharaText(5, 131, 1) };
            Chara[charaIndex].t_reibai_ff = new List<string>() { sp.m_rs.GetCharaText(5, 132, 3) };
            Chara[charaIndex].t_houkoku_s = new List<string>() { sp.m_rs.GetCharaText(5, 133, 6) };
            Chara[charaIndex].t_houkoku_w = new List<string>() { sp.m_rs.GetCharaText(5, 134, 2) };
            Chara[charaIndex].t_okuyami = new List<string>() { sp.m_rs.GetCharaText(5, 135, 3) };
            Chara[charaIndex].t_okuyami_n = new List<string>() { sp.m_rs.GetCharaText(5, 136, 1) };
            Chara[charaIndex].t_okuyami_f = new List<string>() { sp.m_rs.GetCharaText(5, 137, 4) };
            Chara[charaIndex].t_houkoku_req = new List<string>() { sp.m_rs.GetCharaText(5, 138, 0) };//報告要請
            Chara[charaIndex].t_houkoku_not = new List<string>() { sp.m_rs.GetCharaText(5, 139, 4) };//報告拒否
            //スキル
            Chara[charaIndex].t_skill_sayNingen = new List<string>() { "", sp.m_rs.GetCharaText(5, 140, 1), sp.m_rs.GetCharaText(5, 141, 3), "", "", "", "" };
            Chara[charaIndex].t_skill_zatsudan = new List<string>() { "", "", "", sp.m_rs.GetCharaText(5, 142, 1), sp.m_rs.GetCharaText(5, 143, 0), sp.m_rs.GetCharaText(5, 144, 3), sp.m_rs.GetCharaText(5, 145, 2) };
            //ローラー発言
            Chara[charaIndex].t_skill_roller = new List<string>() { "", sp.m_rs.GetCharaText(5, 146, 5), sp.m_rs.GetCharaText(5, 147, 2), sp.m_rs.GetCharaText(5, 148, 3), "", "" };
            // Eight slots, with text at positions 3 to 7, rows 149 to 153.
            Chara[charaIndex].t_skill_doTohyo = new List<string>() { "", "", "", sp.m_rs.GetCharaText(5, 149, 3) ,sp.m_rs.GetCharaText(5, 150, 0), sp.m_rs.GetCharaText(5, 151, 2) , sp.m_rs.GetCharaText(5, 152, 2) , sp.m_rs.GetCharaText(5, 153, 1) };
            // Four slots: position 0 is empty and positions 1 to 3 take rows 154 to 156.
            Chara[charaIndex].t_skill_dontTohyo = new List<string>() { "", sp.m_rs.GetCharaText(5, 154, 0), sp.m_rs.GetCharaText(5, 155, 5), sp.m_rs.GetCharaText(5, 156, 2) };
            //協力発言
            Chara[charaIndex].t_skill_kyoryoku = new List<string>() { sp.m_rs.GetCharaText(5, 157, 0), sp.m_rs.GetCharaText(5, 158, 1), sp.m_rs.GetCharaText(5, 159, 6) };
            // Four lines, taken from rows 160, 162, 163 and 164.
            Chara[charaIndex].t_skill_t_kyakushoku = new List<string>() { sp.m_rs.GetCharaText(5, 160 , 3) , sp.m_rs.GetCharaText(5, 162 , 1) , sp.m_rs.GetCharaText(5, 163 , 0) , sp.m_rs.GetCharaText(5, 164 , 2) };
            // This is a one-element list holding an empty string, not an empty list, so its Count
            // is 1. The same holds for hangeki and careful below.
            Chara[charaIndex].t_skill_h_uyamuya = new List<string>() { "" };
            Chara[charaIndex].t_skill_h_hangeki = new List<string>() { "" };
            Chara[charaIndex].t_skill_h_dojo = new List<string>() { sp.m_rs.GetCharaText(5, 165, 3) };
            Chara[charaIndex].t_skill_h_help = new List<string>() { sp.m_rs.GetCharaText(5, 166, 0), sp.m_rs.GetCharaText(5, 167, 5) };
            Chara[charaIndex].t_skill_h_careful = new List<string>() { "" };
            // Row 168 is the last skill line, and the personal lines continue from row 169.
            Chara[charaIndex].t_skill_dogeza = new List<string>() { sp.m_rs.GetCharaText(5, 168, 3) };

            // Twenty inner lists, filled from consecutive rows after the skill lines. The first
            // holds seventeen lines, rows 169 to 185, and the rest hold one to three each, ending
            // at row 221. Third arguments of 100, 101, 102 and 106 appear only in this block.
            Chara[charaIndex].t_personal = new List<List<string>>()
            {
                (new List<string>() { sp.m_rs.GetCharaText(5, 169, 5), sp.m_rs.GetCharaText(5, 170, 5), sp.m_rs.GetCharaText(5, 171, 2), sp.m_rs.GetCharaText(5, 172, 1), sp.m_rs.GetCharaText(5, 173, 1), sp.m_rs.GetCharaText(5, 174, 1), sp.m_rs.GetCharaText(5, 175, 0), sp.m_rs.GetCharaText(5, 176, 1), sp.m_rs.GetCharaText(5, 177, 2) , sp.m_rs.GetCharaText(5, 178, 6) , sp.m_rs.GetCharaText(5, 179, 0) , sp.m_rs.GetCharaText(5, 180, 1) , sp.m_rs.GetCharaText(5, 181, 5) , sp.m_rs.GetCharaText(5, 182, 0) , sp.m_rs.GetCharaText(5, 183, 3) , sp.m_rs.GetCharaText(5, 184, 6) , sp.m_rs.GetCharaText(5, 185, 1)}),

                (new List<string>() { sp.m_rs.GetCharaText(5, 186, 3), sp.m_rs.GetCharaText(5, 187, 102), sp.m_rs.GetCharaText(5, 188, 0)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 189, 1), sp.m_rs.GetCharaText(5, 190, 0)}),

                (new List<string>() { sp.m_rs.GetCharaText(5, 191, 0), sp.m_rs.GetCharaText(5, 192, 106)}),

                (new List<string>() { sp.m_rs.GetCharaText(5, 193, 1), sp.m_rs.GetCharaText(5, 194, 0)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 195, 3), sp.m_rs.GetCharaText(5, 196, 1)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 197, 3), sp.m_rs.GetCharaText(5, 198, 2), sp.m_rs.GetCharaText(5, 199, 3)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 200, 1), sp.m_rs.GetCharaText(5, 201, 6)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 202, 1), sp.m_rs.GetCharaText(5, 203, 0)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 204, 6)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 205, 3), sp.m_rs.GetCharaText(5, 206, 3)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 207, 1)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 208, 5), sp.m_rs.GetCharaText(5, 209, 0)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 210, 1)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 211, 1)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 212, 0)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 213, 6)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 214, 1),sp.m_rs.GetCharaText(5, 215, 7)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 216, 1), sp.m_rs.GetCharaText(5, 217, 100), sp.m_rs.GetCharaText(5, 218, 1)}),
                (new List<string>() { sp.m_rs.GetCharaText(5, 219, 0), sp.m_rs.GetCharaText(5, 220, 101), sp.m_rs.GetCharaText(5, 221, 6)}),
            };

        }

        /// <summary>
        /// Sets the starting love list of the character at index 14: 24 entries, one per list
        /// position, all at the neutral 0.5.
        /// </summary>
        public static void SetKukulsikaLove()
        {
            // The ref local refers to the array element itself, so the assignment at the end
            // updates Data.Chara[14] in place whether CharaData is a struct or a class.
            ref Data.CharaData charaData = ref Data.Chara[14];
            // A new list is built on each call and is not shared with any earlier one.
            List<float> list = new List<float>();
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            // The previous love list for the slot is replaced rather than appended to, so repeated
            // calls never make it grow.
            charaData.love = list;
        }
    }
}
