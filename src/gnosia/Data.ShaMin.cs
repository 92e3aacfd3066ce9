/*
 * Fills the character slot at index 13 of the shared Chara collection with fixed profile numbers
 * and with its lines of text, in one static method that writes fields and returns nothing. Every
 * piece of text comes from sp.m_rs.GetCharaText with 10 as the first argument and a text id as the
 * second. The ids climb from 0 up to 227 as the method works down the fields. Some calls pass a
 * third value and some do not. Besides the field writes there is a single call to gd.SetColorData.
 * Each list field gets a new list, so running the method again rebuilds the slot and re-reads the
 * text instead of adding to what was there.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Resources;
using gnosia;
using ICSharpCode.SharpZipLib.GZip;

namespace gnosia
{
    internal partial class Data
    {
        #region MIN
        /// <summary>
        /// Chara must already reach index 13, and hold an object there if its elements are
        /// references, because every statement writes through Chara[i] instead of creating the
        /// entry.
        /// </summary>
        public static void SetShaMin()
        {
            // i serves both as the slot index and, cast to byte, as the stored id, so the id
            // equals the slot it sits in (13). Changing i moves both together.
            int i = 13;
            Chara[i].id = (byte)i;

            // Text id 0 supplies the name and id 1 the place below. Both use the two-argument form
            // of GetCharaText, with no third value.
            Chara[i].name = sp.m_rs.GetCharaText(10, 0);

            Chara[i].sex = 0;
            Chara[i].age = 21;
            Chara[i].d_place = sp.m_rs.GetCharaText(10, 1);
            Chara[i].d_tokkiNum = 4;
            // d_tokki takes text ids 2 through 7 in order, six strings fetched when this method
            // runs.
            Chara[i].d_tokki = new List<string> { sp.m_rs.GetCharaText(10, 2), sp.m_rs.GetCharaText(10, 3), sp.m_rs.GetCharaText(10, 4), sp.m_rs.GetCharaText(10, 5), sp.m_rs.GetCharaText(10, 6), sp.m_rs.GetCharaText(10, 7) };
            Chara[i].d_tokkiType = new List<int> { 0, 0, 2, 0, 3, 3, 3 };

            // gd.SetColorData receives the slot index 13 and 10, the same group number that every
            // GetCharaText call in this method passes first.
            gd.SetColorData(i, 10);

            // attr, abilMax and abil are parallel six-entry lists, so index k in one lines up with
            // index k in the others. In this data each abil value is no larger than its abilMax.
            // For example, abil[0] is 0.29 against a cap of 0.58, and abil[3] sits exactly at its
            // cap of 0.13.
            Chara[i].attr = new List<float> { 0.87f, 0.86f, 0.46f, 0.18f, 0.77f, 0.01f };
            Chara[i].abilMax = new List<float> { 0.58f, 0.13f, 0.69f, 0.13f, 0.81f, 0.99f };
            Chara[i].abil = new List<float> { 0.29f, 0.11f, 0.33f, 0.13f, 0.41f, 0.50f };
            // likePlace and hatePlace are 64-bit hexadecimal literals with an underscore between
            // the high and low 32 bits. They are written as fixed values and not built from other
            // data here.
            Chara[i].likePlace = 0x00000000_00010100;
            Chara[i].hatePlace = 0x00000000_7EBA6E5F;
            // hpWithGnos is set 30 below hpMin (135 − 30 = 105). Both are plain constants, not
            // computed.
            Chara[i].hpMin = 135;
            Chara[i].hpWithGnos = 105;
            Chara[i].t_keisho = "";

            // From here down, the t_ fields hold lists of text drawn from group 10. Calls such as
            // (10, 8, 0) hand their third value straight to GetCharaText, and this method never
            // reads it itself.
            Chara[i].t_aisatu = new List<string> {
                sp.m_rs.GetCharaText(10, 8, 0),
            };

            // t_temp is filled with id 9 through the two-argument form, while t_aisatu just above
            // passes 0 as a third value.
            Chara[i].t_temp = new List<string> {
                sp.m_rs.GetCharaText(10, 9)
            };
            // t_suspect gets eight entries, ids 10 to 17, each with a third value drawn from 0, 2,
            // 4, 5 and 6.
            Chara[i].t_suspect = new List<string> {
                sp.m_rs.GetCharaText(10, 10, 4),
                sp.m_rs.GetCharaText(10, 11, 4),
                sp.m_rs.GetCharaText(10, 12, 6),
                sp.m_rs.GetCharaText(10, 13, 0),
                sp.m_rs.GetCharaText(10, 14, 5),
                sp.m_rs.GetCharaText(10, 15, 6),
                sp.m_rs.GetCharaText(10, 16, 2),
                sp.m_rs.GetCharaText(10, 17, 6),
            };
            Chara[i].t_suspect_add = new List<string> {
                sp.m_rs.GetCharaText(10, 18, 0),
            };
            // t_suspect_r has eight slots, the same count as t_suspect, but only the first six are
            // fetched, ids 19 to 24. The two empty strings fill indexes 6 and 7, so an index up to
            // 7 still finds an element.
            Chara[i].t_suspect_r = new List<string> {
                sp.m_rs.GetCharaText(10, 19, 6),
                sp.m_rs.GetCharaText(10, 20, 4),
                sp.m_rs.GetCharaText(10, 21, 5),
                sp.m_rs.GetCharaText(10, 22, 0),
                sp.m_rs.GetCharaText(10, 23, 1),
                sp.m_rs.GetCharaText(10, 24, 6),
                "",
                "",
            };
            // t_suspected0 and the t_suspect_t0 and t_suspect_t1 lists that follow take ids 25–26,
            // 27–33 and 34–39, so they hold two, seven and six entries.
            Chara[i].t_suspected0 = new List<string> {
                sp.m_rs.GetCharaText(10, 25, 5),
                sp.m_rs.GetCharaText(10, 26, 2),
            };
            Chara[i].t_suspect_t0 = new List<string> {
                sp.m_rs.GetCharaText(10, 27, 0),
                sp.m_rs.GetCharaText(10, 28, 0),
                sp.m_rs.GetCharaText(10, 29, 1),
                sp.m_rs.GetCharaText(10, 30, 6),
                sp.m_rs.GetCharaText(10, 31, 5),
                sp.m_rs.GetCharaText(10, 32, 4),
                sp.m_rs.GetCharaText(10, 33, 1),
            };
            Chara[i].t_suspect_t1 = new List<string> {
                sp.m_rs.GetCharaText(10, 34, 1),
                sp.m_rs.GetCharaText(10, 35, 5),
                sp.m_rs.GetCharaText(10, 36, 6),
                sp.m_rs.GetCharaText(10, 37, 5),
                sp.m_rs.GetCharaText(10, 38, 5),
                sp.m_rs.GetCharaText(10, 39, 5),
            };
            // The hanron lists are short: t_hanron0 holds two entries and each of the other three
            // holds one.
            Chara[i].t_hanron0 = new List<string> {
                sp.m_rs.GetCharaText(10, 40, 2),
                sp.m_rs.GetCharaText(10, 41, 5),
            };
            Chara[i].t_hanron1 = new List<string> {
                sp.m_rs.GetCharaText(10, 43, 5),
            };
            Chara[i].t_hanron_t0 = new List<string> {
                sp.m_rs.GetCharaText(10, 44, 0),
            };
            Chara[i].t_hanron_t1 = new List<string> {
                sp.m_rs.GetCharaText(10, 45, 0),
            };
            // t_trust and t_trust_r take three ids each (46–48 and 49–51). The trust and thanron
            // variants after them take one id each, running up to 58.
            Chara[i].t_trust = new List<string> {
                sp.m_rs.GetCharaText(10, 46, 0),
                sp.m_rs.GetCharaText(10, 47, 1),
                sp.m_rs.GetCharaText(10, 48, 5),
            };
            Chara[i].t_trust_r = new List<string> {
                sp.m_rs.GetCharaText(10, 49, 3),
                sp.m_rs.GetCharaText(10, 50, 0),
                sp.m_rs.GetCharaText(10, 51, 0),
            };
            Chara[i].t_trust_t0 = new List<string> {
                sp.m_rs.GetCharaText(10, 52, 6),
            };
            Chara[i].t_trust_t1 = new List<string> {
                sp.m_rs.GetCharaText(10, 53, 5),
            };
            Chara[i].t_trusted0 = new List<string> {
                sp.m_rs.GetCharaText(10, 54, 1),
            };
            Chara[i].t_thanron0 = new List<string> {
                sp.m_rs.GetCharaText(10, 55, 3),
            };
            Chara[i].t_thanron1 = new List<string> {
                sp.m_rs.GetCharaText(10, 56, 1),
            };
            Chara[i].t_thanron_t0 = new List<string> {
                sp.m_rs.GetCharaText(10, 57, 5),
            };
            Chara[i].t_thanron_t1 = new List<string> {
                sp.m_rs.GetCharaText(10, 58, 1),
            };

            // t_hosho through t_hosho_get use ids 59 to 70 in field order, two per list except
            // t_hosho_enemy, which takes six.
            Chara[i].t_hosho = new List<string> {
                sp.m_rs.GetCharaText(10, 59, 0),
                sp.m_rs.GetCharaText(10, 60, 0),
            };
            // t_hosho_enemy mixes call forms: ids 63, 64 and 65 are fetched with only two
            // arguments, while the other three carry a third value.
            Chara[i].t_hosho_enemy = new List<string> {
                sp.m_rs.GetCharaText(10, 61, 0),
                sp.m_rs.GetCharaText(10, 62, 5),
                sp.m_rs.GetCharaText(10, 63),
                sp.m_rs.GetCharaText(10, 64),
                sp.m_rs.GetCharaText(10, 65),
                sp.m_rs.GetCharaText(10, 66, 0),
            };
            Chara[i].t_hosho_miss = new List<string> {
                sp.m_rs.GetCharaText(10, 67, 2),
                sp.m_rs.GetCharaText(10, 68, 6),
            };
            Chara[i].t_hosho_get = new List<string> {
                sp.m_rs.GetCharaText(10, 69, 1),
                sp.m_rs.GetCharaText(10, 70, 3),
            };
            // From t_wakare down to t_tohyo_dame each list holds a single entry, ids 71 to 91 in
            // field order, except t_shokei, which takes two (76 and 77).
            Chara[i].t_wakare = new List<string> {
                sp.m_rs.GetCharaText(10, 71, 3),
            };
            Chara[i].t_co_req = new List<string> {
                sp.m_rs.GetCharaText(10, 72, 5),
            };
            Chara[i].t_tohyo_go = new List<string> {
                sp.m_rs.GetCharaText(10, 73, 3),
            };
            Chara[i].t_tohyo_mae = new List<string> {
                sp.m_rs.GetCharaText(10, 74, 3),
            };
            Chara[i].t_tohyo_sai = new List<string> {
                sp.m_rs.GetCharaText(10, 75, 4),
            };
            Chara[i].t_shokei = new List<string> {
                sp.m_rs.GetCharaText(10, 76, 3),
                sp.m_rs.GetCharaText(10, 77, 4),
            };
            Chara[i].t_karare = new List<string> {
                sp.m_rs.GetCharaText(10, 78, 4),
            };
            // t_imjinro passes 7 as its third value, the largest third value outside t_personal. 7
            // appears twice more, inside t_personal.
            Chara[i].t_imjinro = new List<string> {
                sp.m_rs.GetCharaText(10, 79, 7),
            };
            Chara[i].t_shori = new List<string> {
                sp.m_rs.GetCharaText(10, 80, 1),
            };
            Chara[i].t_tohyo_kurikaeshi = new List<string> {
                sp.m_rs.GetCharaText(10, 81, 4),
            };
            Chara[i].t_tohyo_jeno = new List<string> {
                sp.m_rs.GetCharaText(10, 82, 0),
            };
            Chara[i].t_tohyo_alive = new List<string> {
                sp.m_rs.GetCharaText(10, 83, 0),
            };
            Chara[i].t_tohyo_jeno_ok = new List<string> {
                sp.m_rs.GetCharaText(10, 84, 0),
            };
            Chara[i].t_tohyo_jeno_ng = new List<string> {
                sp.m_rs.GetCharaText(10, 85, 3),
            };
            Chara[i].t_tohyo_alive_ok = new List<string> {
                sp.m_rs.GetCharaText(10, 86, 0),
            };
            Chara[i].t_tohyo_alive_ng = new List<string> {
                sp.m_rs.GetCharaText(10, 87, 2),
            };
            Chara[i].t_tohyo_jeno_kettei = new List<string> {
                sp.m_rs.GetCharaText(10, 88, 1),
            };
            Chara[i].t_tohyo_alive_kettei = new List<string> {
                sp.m_rs.GetCharaText(10, 89, 5),
            };
            Chara[i].t_tohyo_hitei = new List<string> {
                sp.m_rs.GetCharaText(10, 90, 3),
            };
            Chara[i].t_tohyo_dame = new List<string> {
                sp.m_rs.GetCharaText(10, 91, 5),
            };
            // t_co, t_co_find and t_co_taiko each hold nine entries (ids 92–100, 101–109 and
            // 110–118), so any index from 0 to 8 is valid in all three. Many of their entries use
            // the two-argument form.
            Chara[i].t_co = new List<string> {
                sp.m_rs.GetCharaText(10, 92),
                sp.m_rs.GetCharaText(10, 93, 6),
                sp.m_rs.GetCharaText(10, 94, 0),
                sp.m_rs.GetCharaText(10, 95, 6),
                sp.m_rs.GetCharaText(10, 96, 5),
                sp.m_rs.GetCharaText(10, 97),
                sp.m_rs.GetCharaText(10, 98),
                sp.m_rs.GetCharaText(10, 99),
                sp.m_rs.GetCharaText(10, 100),
            };
            Chara[i].t_co_find = new List<string> {
                sp.m_rs.GetCharaText(10, 101),
                sp.m_rs.GetCharaText(10, 102, 6),
                sp.m_rs.GetCharaText(10, 103, 5),
                sp.m_rs.GetCharaText(10, 104),
                sp.m_rs.GetCharaText(10, 105),
                sp.m_rs.GetCharaText(10, 106),
                sp.m_rs.GetCharaText(10, 107),
                sp.m_rs.GetCharaText(10, 108),
                sp.m_rs.GetCharaText(10, 109),
            };
            Chara[i].t_co_taiko = new List<string> {
                sp.m_rs.GetCharaText(10, 110),
                sp.m_rs.GetCharaText(10, 111, 4),
                sp.m_rs.GetCharaText(10, 112, 2),
                sp.m_rs.GetCharaText(10, 113),
                sp.m_rs.GetCharaText(10, 114, 5),
                sp.m_rs.GetCharaText(10, 115),
                sp.m_rs.GetCharaText(10, 116),
                sp.m_rs.GetCharaText(10, 117),
                sp.m_rs.GetCharaText(10, 118),
            };
            // t_co_after takes ids 119 to 121. The uranai, reibai, houkoku and okuyami lists after
            // it take one id each, running from 122 to 139.
            Chara[i].t_co_after = new List<string> {
                sp.m_rs.GetCharaText(10, 119, 1),
                sp.m_rs.GetCharaText(10, 120, 5),
                sp.m_rs.GetCharaText(10, 121, 1),
            };
            Chara[i].t_uranai_o = new List<string> {
                sp.m_rs.GetCharaText(10, 122, 3),
            };
            Chara[i].t_uranai_s = new List<string> {
                sp.m_rs.GetCharaText(10, 123),
            };
            Chara[i].t_uranai_b = new List<string> {
                sp.m_rs.GetCharaText(10, 124)
            };
            Chara[i].t_uranai_t = new List<string> {
                sp.m_rs.GetCharaText(10, 125, 6),
            };
            Chara[i].t_uranai_f = new List<string> {
                sp.m_rs.GetCharaText(10, 126, 0),
            };
            Chara[i].t_uranai_n = new List<string> {
                sp.m_rs.GetCharaText(10, 127, 0),
            };
            Chara[i].t_reibai_s = new List<string> {
                sp.m_rs.GetCharaText(10, 128),
            };
            Chara[i].t_reibai_t = new List<string> {
                sp.m_rs.GetCharaText(10, 129, 1),
            };
            Chara[i].t_reibai_f = new List<string> {
                sp.m_rs.GetCharaText(10, 130, 5),
            };
            Chara[i].t_reibai_ft = new List<string> {
                sp.m_rs.GetCharaText(10, 131, 1),
            };
            Chara[i].t_reibai_ff = new List<string> {
                sp.m_rs.GetCharaText(10, 132, 3),
            };
            Chara[i].t_houkoku_s = new List<string> {
                sp.m_rs.GetCharaText(10, 133, 6),
            };
            Chara[i].t_houkoku_w = new List<string> {
                sp.m_rs.GetCharaText(10, 134, 6),
            };
            Chara[i].t_okuyami = new List<string> {
                sp.m_rs.GetCharaText(10, 135, 2),
            };
            Chara[i].t_okuyami_n = new List<string> {
                sp.m_rs.GetCharaText(10, 136, 1),
            };
            Chara[i].t_okuyami_f = new List<string> {
                sp.m_rs.GetCharaText(10, 137, 4),
            };
            Chara[i].t_houkoku_req = new List<string> {
                sp.m_rs.GetCharaText(10, 138, 0),
            };
            Chara[i].t_houkoku_not = new List<string> {
                sp.m_rs.GetCharaText(10, 139, 0),
            };
            // The skill lists are read by position: empty strings keep the fetched entries at
            // fixed indexes. Here only indexes 1 and 2 of seven hold text (ids 140 and 141).
            // Removing the leading empty string would move them to 0 and 1.
            Chara[i].t_skill_sayNingen = new List<string> {
                "",
                sp.m_rs.GetCharaText(10, 140, 5),
                sp.m_rs.GetCharaText(10, 141, 6),
                "",
                "",
                "",
                "",
            };
            // t_skill_zatsudan has no gaps: all seven entries are fetched, ids 142 to 148. That is
            // the same count as t_skill_sayNingen above.
            Chara[i].t_skill_zatsudan = new List<string> {
                sp.m_rs.GetCharaText(10, 142, 1),
                sp.m_rs.GetCharaText(10, 143, 0),
                sp.m_rs.GetCharaText(10, 144, 5),
                sp.m_rs.GetCharaText(10, 145, 3),
                sp.m_rs.GetCharaText(10, 146, 1),
                sp.m_rs.GetCharaText(10, 147, 0),
                sp.m_rs.GetCharaText(10, 148, 6),
            };
            // In t_skill_roller, indexes 1 to 3 hold ids 149–151, and indexes 0, 4 and 5 are empty
            // strings.
            Chara[i].t_skill_roller = new List<string> {
                "",
                sp.m_rs.GetCharaText(10, 149, 6),
                sp.m_rs.GetCharaText(10, 150, 0),
                sp.m_rs.GetCharaText(10, 151, 1),
                "",
                "",
            };
            // t_skill_doTohyo leaves indexes 0 to 2 empty and fills indexes 3 to 7 with ids
            // 152–156. t_skill_dontTohyo below leaves only index 0 empty and fills 1 to 3 with ids
            // 157–159.
            Chara[i].t_skill_doTohyo = new List<string> {
                "",
                "",
                "",
                sp.m_rs.GetCharaText(10, 152, 6),
                sp.m_rs.GetCharaText(10, 153, 5),
                sp.m_rs.GetCharaText(10, 154, 4),
                sp.m_rs.GetCharaText(10, 155, 0),
                sp.m_rs.GetCharaText(10, 156, 5),
            };
            Chara[i].t_skill_dontTohyo = new List<string> {
                "",
                sp.m_rs.GetCharaText(10, 157, 0),
                sp.m_rs.GetCharaText(10, 158, 5),
                sp.m_rs.GetCharaText(10, 159, 1),
            };
            // t_skill_kyoryoku takes ids 160–162. The next lists through t_skill_h_hangeki take
            // one id each, except t_skill_t_kyakushoku, which takes four (164–167).
            Chara[i].t_skill_kyoryoku = new List<string> {
                sp.m_rs.GetCharaText(10, 160, 0),
                sp.m_rs.GetCharaText(10, 161, 1),
                sp.m_rs.GetCharaText(10, 162, 3),
            };
            Chara[i].t_skill_t_doui = new List<string> {
                sp.m_rs.GetCharaText(10, 163, 1),
            };
            Chara[i].t_skill_t_kyakushoku = new List<string> {
                sp.m_rs.GetCharaText(10, 164, 1),
                sp.m_rs.GetCharaText(10, 165, 5),
                sp.m_rs.GetCharaText(10, 166, 0),
                sp.m_rs.GetCharaText(10, 167, 6),
            };
            Chara[i].t_skill_h_uyamuya = new List<string> {
                sp.m_rs.GetCharaText(10, 168, 6),
            };
            Chara[i].t_skill_h_hangeki = new List<string> {
                sp.m_rs.GetCharaText(10, 169, 0),
            };
            // t_skill_h_dojo holds a fixed literal instead of fetched text, so it does not depend
            // on what GetCharaText returns. It uses no id, and t_skill_h_help continues at 170.
            Chara[i].t_skill_h_dojo = new List<string> {
                "^$^^co_after",
            };
            Chara[i].t_skill_h_help = new List<string> {
                sp.m_rs.GetCharaText(10, 170, 1),
                sp.m_rs.GetCharaText(10, 171, 2),
            };
            // t_skill_h_careful is a one-element list, not an empty list, so reading its index 0
            // finds an element.
            Chara[i].t_skill_h_careful = new List<string> {
                "",
            };
            // t_skill_dogeza takes ids 172 and 173, the last ids used before t_personal.
            Chara[i].t_skill_dogeza = new List<string> {
                sp.m_rs.GetCharaText(10, 172, 4),
                sp.m_rs.GetCharaText(10, 173, 5),
            };
            // t_personal is a list of twenty inner lists read by position. Indexes 3, 4 and 5 each
            // hold the single literal "|0" instead of fetched text. The other seventeen inner
            // lists take ids 174 to 227 in order, so inserting or dropping an inner list shifts
            // every later index.
            Chara[i].t_personal = new List<List<string>>() {
                new List<string> {
                    // The first inner list is the longest, with seventeen entries from ids 174 to
                    // 190. Within t_personal, some calls pass third values of 101, 103 or 105 (ids
                    // 193, 219, 223 and 226). That range is not used anywhere above, and the
                    // values go to GetCharaText as written.
                    sp.m_rs.GetCharaText(10, 174, 2),
                    sp.m_rs.GetCharaText(10, 175, 0),
                    sp.m_rs.GetCharaText(10, 176, 4),
                    sp.m_rs.GetCharaText(10, 177, 3),
                    sp.m_rs.GetCharaText(10, 178, 0),
                    sp.m_rs.GetCharaText(10, 179, 5),
                    sp.m_rs.GetCharaText(10, 180, 2),
                    sp.m_rs.GetCharaText(10, 181, 0),
                    sp.m_rs.GetCharaText(10, 182, 1),
                    sp.m_rs.GetCharaText(10, 183, 1),
                    sp.m_rs.GetCharaText(10, 184, 0),
                    sp.m_rs.GetCharaText(10, 185, 1),
                    sp.m_rs.GetCharaText(10, 186, 0),
                    sp.m_rs.GetCharaText(10, 187, 5),
                    sp.m_rs.GetCharaText(10, 188, 4),
                    sp.m_rs.GetCharaText(10, 189, 5),
                    sp.m_rs.GetCharaText(10, 190, 5),
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 191, 0),
                    sp.m_rs.GetCharaText(10, 192, 2),
                    sp.m_rs.GetCharaText(10, 193, 105),
                    sp.m_rs.GetCharaText(10, 194, 6),
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 195, 1),
                    sp.m_rs.GetCharaText(10, 196, 6),
                },
                new List<string> {
                    "|0",
                },
                new List<string> {
                    "|0",
                },
                new List<string> {
                    "|0",
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 197, 1),
                    sp.m_rs.GetCharaText(10, 198, 7),
                    sp.m_rs.GetCharaText(10, 199, 0),
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 200, 5),
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 201, 4),
                    sp.m_rs.GetCharaText(10, 202, 1),
                    sp.m_rs.GetCharaText(10, 203, 5),
                    sp.m_rs.GetCharaText(10, 204, 6),
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 205, 4),
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 206, 0),
                    sp.m_rs.GetCharaText(10, 207, 3),
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 208, 1),
                    sp.m_rs.GetCharaText(10, 209, 6),
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 210, 5),
                    sp.m_rs.GetCharaText(10, 211, 6),
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 212, 5),
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 213, 1),
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 214, 6),
                    sp.m_rs.GetCharaText(10, 215, 1),
                    sp.m_rs.GetCharaText(10, 216, 7),
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 217, 0),
                    sp.m_rs.GetCharaText(10, 218, 5),
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 219, 101),
                    sp.m_rs.GetCharaText(10, 220, 0),
                    sp.m_rs.GetCharaText(10, 221, 3),
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 222, 2),
                    sp.m_rs.GetCharaText(10, 223, 103),
                    sp.m_rs.GetCharaText(10, 224, 2),
                },
                new List<string> {
                    sp.m_rs.GetCharaText(10, 225, 4),
                    sp.m_rs.GetCharaText(10, 226, 105),
                    sp.m_rs.GetCharaText(10, 227, 6),
                },
            };
        }
        #endregion
    }
}
