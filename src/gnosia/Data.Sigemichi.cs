/*
 * Fills entry 5 of the shared Chara table with one character's fixed profile: identity, trait
 * texts, attribute and ability lists, two place values, hit-point thresholds and a long series of
 * dialogue lists. Nearly all text comes from sp.m_rs.GetCharaText, always with 11 as the first
 * argument, a text index that rises from 0 to 216 down the method, and a third argument that
 * changes from line to line. The method only assigns fields and never creates the entry, so Chara
 * must already have an element at index 5, and sp.m_rs must be set before SetSigemichi runs.
 * Partway through, gd.SetColorData is called with the same index.
 */
using System.Collections.Generic;

namespace gnosia {

internal partial class Data {

// 5 忍者シゲミチ
public static void SetSigemichi() {
// The one local index drives every assignment below and is also stored as the id, so changing it
// moves the whole profile to another slot and renumbers the character together.
int i = 5;
// The cast to byte is lossless here because 5 lies within 0 to 255.
Chara[i].id = (byte)i;
// Text indexes are literals, not counters, so reordering these lines does not change which text a
// field gets; a new line needs its own index.
Chara[i].name = sp.m_rs.GetCharaText( 11, 0, -1 );
Chara[i].sex = 0;
Chara[i].age = 88;
Chara[i].d_place = sp.m_rs.GetCharaText( 11, 1, -1 ); 
// The count 7 equals the number of trait texts fetched on the next line (indexes 2 to 8) and the
// seven entries in d_tokkiType, so all three need to change together.
Chara[i].d_tokkiNum = 7;
Chara[i].d_tokki = new List<string>() { sp.m_rs.GetCharaText( 11, 2, -1 ), sp.m_rs.GetCharaText( 11, 3, -1 ), sp.m_rs.GetCharaText( 11, 4, -1 ), sp.m_rs.GetCharaText( 11, 5, -1 ), sp.m_rs.GetCharaText( 11, 6, -1 ), sp.m_rs.GetCharaText( 11, 7, -1 ), sp.m_rs.GetCharaText( 11, 8, -1 ) };
Chara[i].d_tokkiType = new List<int>() { 0, 0, 0, 0, 0, 0, 0 };
// Receives this character's index and the value 3, between the trait setup and the numeric lists.
gd.SetColorData( i, 3 );
// Six attribute values, and the two lists below also hold six entries each, so the three line up
// by position.
Chara[i].attr = new List<float>() { 0.43f, 0.62f, 0.27f, 0.93f, 0.40f, 0.84f };
Chara[i].abilMax = new List<float>() { 0.91f, 0.29f, 0.35f, 0.19f, 0.12f, 0.90f };
// Each starting ability here is lower than the abilMax value at the same position, for example
// 0.34 against 0.91 in the first slot and 0.32 against 0.90 in the last.
Chara[i].abil = new List<float>() { 0.34f, 0.07f, 0.01f, 0.04f, 0.01f, 0.32f };
Chara[i].likePlace = (uint)33152;
Chara[i].hatePlace = (uint)2125611103;
Chara[i].hpMin = 120;
Chara[i].hpWithGnos = 160;
Chara[i].t_keisho = "";
Chara[i].t_aisatu = new List<string>() { sp.m_rs.GetCharaText( 11, 9, -1 ) };
Chara[i].t_temp = new List<string>() { sp.m_rs.GetCharaText( 11, 10, -1 ) };
// Eight suspicion lines, fetched from indexes 11 to 18, each with its own third argument.
Chara[i].t_suspect = new List<string>() { sp.m_rs.GetCharaText( 11, 11, 2 ), sp.m_rs.GetCharaText( 11, 12, 2 ), sp.m_rs.GetCharaText( 11, 13, 5 ), sp.m_rs.GetCharaText( 11, 14, 2 ), sp.m_rs.GetCharaText( 11, 15, 0 ), sp.m_rs.GetCharaText( 11, 16, 5 ), sp.m_rs.GetCharaText( 11, 17, 3 ), sp.m_rs.GetCharaText( 11, 18, 2 ) };
Chara[i].t_suspect_add = new List<string>() { sp.m_rs.GetCharaText( 11, 19, 0 ) };
// Six fetched lines are followed by two empty strings, which brings the list to eight entries, the
// same count as t_suspect.
Chara[i].t_suspect_r = new List<string>() { sp.m_rs.GetCharaText( 11, 20, 5 ), sp.m_rs.GetCharaText( 11, 21, 0 ), sp.m_rs.GetCharaText( 11, 22, 0 ), sp.m_rs.GetCharaText( 11, 23, 2 ), sp.m_rs.GetCharaText( 11, 24, 5 ), sp.m_rs.GetCharaText( 11, 25, 0 ), "", "" };
Chara[i].t_suspected0 = new List<string>() { sp.m_rs.GetCharaText( 11, 26, 3 ), sp.m_rs.GetCharaText( 11, 27, 5 ) };
Chara[i].t_suspect_t0 = new List<string>() { sp.m_rs.GetCharaText( 11, 28, 1 ), sp.m_rs.GetCharaText( 11, 29, 0 ), sp.m_rs.GetCharaText( 11, 30, 5 ), sp.m_rs.GetCharaText( 11, 31, 1 ), sp.m_rs.GetCharaText( 11, 32, 5 ), sp.m_rs.GetCharaText( 11, 33, 0 ), sp.m_rs.GetCharaText( 11, 34, 3 ) };
Chara[i].t_suspect_t1 = new List<string>() { sp.m_rs.GetCharaText( 11, 35, 0 ), sp.m_rs.GetCharaText( 11, 36, 5 ), sp.m_rs.GetCharaText( 11, 37, 5 ), sp.m_rs.GetCharaText( 11, 38, 5 ), sp.m_rs.GetCharaText( 11, 39, 5 ), sp.m_rs.GetCharaText( 11, 40, 0 ) };
Chara[i].t_hanron0 = new List<string>() { sp.m_rs.GetCharaText( 11, 41, 2 ), sp.m_rs.GetCharaText( 11, 42, 1 ) };
Chara[i].t_hanron1 = new List<string>() { sp.m_rs.GetCharaText( 11, 43, 2 ) };
Chara[i].t_hanron_t0 = new List<string>() { sp.m_rs.GetCharaText( 11, 44, 6 ) };
Chara[i].t_hanron_t1 = new List<string>() { sp.m_rs.GetCharaText( 11, 45, 6 ) };
Chara[i].t_trust = new List<string>() { sp.m_rs.GetCharaText( 11, 46, 2 ), sp.m_rs.GetCharaText( 11, 47, 1 ), sp.m_rs.GetCharaText( 11, 48, 6 ) };
Chara[i].t_trust_r = new List<string>() { sp.m_rs.GetCharaText( 11, 49, 6 ), sp.m_rs.GetCharaText( 11, 50, 3 ), sp.m_rs.GetCharaText( 11, 51, 6 ) };
Chara[i].t_trust_t0 = new List<string>() { sp.m_rs.GetCharaText( 11, 52, 6 ) };
Chara[i].t_trust_t1 = new List<string>() { sp.m_rs.GetCharaText( 11, 53, 6 ) };
Chara[i].t_trusted0 = new List<string>() { sp.m_rs.GetCharaText( 11, 54, 3 ) };
Chara[i].t_thanron0 = new List<string>() { sp.m_rs.GetCharaText( 11, 55, 5 ) };
Chara[i].t_thanron1 = new List<string>() { sp.m_rs.GetCharaText( 11, 56, 0 ) };
Chara[i].t_thanron_t0 = new List<string>() { sp.m_rs.GetCharaText( 11, 57, 0 ) };
Chara[i].t_thanron_t1 = new List<string>() { sp.m_rs.GetCharaText( 11, 58, 5 ) };
Chara[i].t_hosho = new List<string>() { sp.m_rs.GetCharaText( 11, 59, 0 ), sp.m_rs.GetCharaText( 11, 60, 0 ) };
// Indexes 63 to 65 are fetched with -1 as the third argument, while the first two and the last use
// 0 or 5.
Chara[i].t_hosho_enemy = new List<string>() { sp.m_rs.GetCharaText( 11, 61, 0 ), sp.m_rs.GetCharaText( 11, 62, 5 ),sp.m_rs.GetCharaText( 11, 63, -1 ),sp.m_rs.GetCharaText( 11, 64, -1 ),sp.m_rs.GetCharaText( 11, 65, -1 ), sp.m_rs.GetCharaText( 11, 66, 0 )};
Chara[i].t_hosho_miss = new List<string>() { sp.m_rs.GetCharaText( 11, 67, 2 ), sp.m_rs.GetCharaText( 11, 68, 0 ) };
Chara[i].t_hosho_get = new List<string>() { sp.m_rs.GetCharaText( 11, 69, 6 ), sp.m_rs.GetCharaText( 11, 70, 3 ) };
Chara[i].t_wakare = new List<string>() { sp.m_rs.GetCharaText( 11, 71, 3 ) };
Chara[i].t_co_req = new List<string>() { sp.m_rs.GetCharaText( 11, 72, 0 ) };
Chara[i].t_tohyo_go = new List<string>() { sp.m_rs.GetCharaText( 11, 73, 5 ) };
Chara[i].t_tohyo_mae = new List<string>() { sp.m_rs.GetCharaText( 11, 74, 5 ) };
Chara[i].t_tohyo_sai = new List<string>() { sp.m_rs.GetCharaText( 11, 75, 0 ) };
Chara[i].t_shokei = new List<string>() { sp.m_rs.GetCharaText( 11, 76, 2 ), sp.m_rs.GetCharaText( 11, 77, 3 ) };
Chara[i].t_karare = new List<string>() { sp.m_rs.GetCharaText( 11, 78, 4 ) }; 
Chara[i].t_imjinro = new List<string>() { sp.m_rs.GetCharaText( 11, 79, 7 ) };
Chara[i].t_shori = new List<string>() { sp.m_rs.GetCharaText( 11, 80, 6 ) };
Chara[i].t_tohyo_kurikaeshi = new List<string>() { sp.m_rs.GetCharaText( 11, 81, 0 ) };
Chara[i].t_tohyo_jeno = new List<string>() { sp.m_rs.GetCharaText( 11, 82, 5 ) };
Chara[i].t_tohyo_alive = new List<string>() { sp.m_rs.GetCharaText( 11, 83, 1 ) };
Chara[i].t_tohyo_jeno_ok = new List<string>() { sp.m_rs.GetCharaText( 11, 84, 5 ) };
Chara[i].t_tohyo_jeno_ng = new List<string>() { sp.m_rs.GetCharaText( 11, 85, 0 ) };
Chara[i].t_tohyo_alive_ok = new List<string>() { sp.m_rs.GetCharaText( 11, 86, 6 ) };
Chara[i].t_tohyo_alive_ng = new List<string>() { sp.m_rs.GetCharaText( 11, 87, 5 ) };
Chara[i].t_tohyo_jeno_kettei = new List<string>() { sp.m_rs.GetCharaText( 11, 88, 4 ) };
Chara[i].t_tohyo_alive_kettei = new List<string>() { sp.m_rs.GetCharaText( 11, 89, 1 ) };
Chara[i].t_tohyo_hitei = new List<string>() { sp.m_rs.GetCharaText( 11, 90, 0 ) };
Chara[i].t_tohyo_dame = new List<string>() { sp.m_rs.GetCharaText( 11, 91, 5 ) };
// This list and the next two each hold nine entries, from indexes 92 to 100, 101 to 109 and 110 to
// 118, so positions in one line up with positions in the others.
Chara[i].t_co = new List<string>() { sp.m_rs.GetCharaText( 11, 92, -1 ), sp.m_rs.GetCharaText( 11, 93, 6 ), sp.m_rs.GetCharaText( 11, 94, 0 ), sp.m_rs.GetCharaText( 11, 95, 1 ), sp.m_rs.GetCharaText( 11, 96, 6 ), sp.m_rs.GetCharaText( 11, 97, -1 ), sp.m_rs.GetCharaText( 11, 98, -1 ), sp.m_rs.GetCharaText( 11, 99, -1 ), sp.m_rs.GetCharaText( 11, 100, -1 ) };
Chara[i].t_co_find = new List<string>() { sp.m_rs.GetCharaText( 11, 101, -1 ), sp.m_rs.GetCharaText( 11, 102, 0 ), sp.m_rs.GetCharaText( 11, 103, 0 ), sp.m_rs.GetCharaText( 11, 104, -1 ), sp.m_rs.GetCharaText( 11, 105, -1 ), sp.m_rs.GetCharaText( 11, 106, -1 ), sp.m_rs.GetCharaText( 11, 107, -1 ), sp.m_rs.GetCharaText( 11, 108, -1 ), sp.m_rs.GetCharaText( 11, 109, -1 ) };
Chara[i].t_co_taiko = new List<string>() { sp.m_rs.GetCharaText( 11, 110, -1 ), sp.m_rs.GetCharaText( 11, 111, 2 ), sp.m_rs.GetCharaText( 11, 112, 4 ), sp.m_rs.GetCharaText( 11, 113, -1 ), sp.m_rs.GetCharaText( 11, 114, 1 ), sp.m_rs.GetCharaText( 11, 115, -1 ), sp.m_rs.GetCharaText( 11, 116, -1 ), sp.m_rs.GetCharaText( 11, 117, -1 ), sp.m_rs.GetCharaText( 11, 118, -1 ) };
Chara[i].t_co_after = new List<string>() { sp.m_rs.GetCharaText( 11, 119, 6 ), sp.m_rs.GetCharaText( 11, 120, 5 ), sp.m_rs.GetCharaText( 11, 121, 4 ) };
Chara[i].t_uranai_o = new List<string>() { sp.m_rs.GetCharaText( 11, 122, 2 ) };
Chara[i].t_uranai_s = new List<string>() { sp.m_rs.GetCharaText( 11, 123, -1 ) };
Chara[i].t_uranai_b = new List<string>() { sp.m_rs.GetCharaText( 11, 124, -1 ) };
Chara[i].t_uranai_t = new List<string>() { sp.m_rs.GetCharaText( 11, 125, 5 ) };
Chara[i].t_uranai_f = new List<string>() { sp.m_rs.GetCharaText( 11, 126, 1 ) };
Chara[i].t_uranai_n = new List<string>() { sp.m_rs.GetCharaText( 11, 127, 3 ) };
Chara[i].t_reibai_s = new List<string>() { sp.m_rs.GetCharaText( 11, 128, -1 ) };
Chara[i].t_reibai_t = new List<string>() { sp.m_rs.GetCharaText( 11, 129, 6 ) };
Chara[i].t_reibai_f = new List<string>() { sp.m_rs.GetCharaText( 11, 130, 3 ) };
Chara[i].t_reibai_ft = new List<string>() { sp.m_rs.GetCharaText( 11, 131, 6 ) };
Chara[i].t_reibai_ff = new List<string>() { sp.m_rs.GetCharaText( 11, 132, 3 ) };
Chara[i].t_houkoku_s = new List<string>() { sp.m_rs.GetCharaText( 11, 133, 1 ) };
Chara[i].t_houkoku_w = new List<string>() { sp.m_rs.GetCharaText( 11, 134, 2 ) };
Chara[i].t_okuyami = new List<string>() { sp.m_rs.GetCharaText( 11, 135, 3 ) };
Chara[i].t_okuyami_n = new List<string>() { sp.m_rs.GetCharaText( 11, 136, 6 ) };
Chara[i].t_okuyami_f = new List<string>() { sp.m_rs.GetCharaText( 11, 137, 4 ) };
Chara[i].t_houkoku_req = new List<string>() { sp.m_rs.GetCharaText( 11, 138, 0 ) };
Chara[i].t_houkoku_not = new List<string>() { sp.m_rs.GetCharaText( 11, 139, 2 ) };
// The empty strings hold positions: the two fetched lines sit at indexes 1 and 2 of a seven-entry
// list, and removing any empty string would shift every later entry.
Chara[i].t_skill_sayNingen = new List<string>() { "", sp.m_rs.GetCharaText( 11, 140, 2 ), sp.m_rs.GetCharaText( 11, 141, 5 ), "", "", "", "" };
// Unlike the neighbouring skill lists, all seven entries here are fetched, with no empty
// placeholders.
Chara[i].t_skill_zatsudan = new List<string>() { sp.m_rs.GetCharaText( 11, 143, 5 ), sp.m_rs.GetCharaText( 11, 144, 0 ), sp.m_rs.GetCharaText( 11, 145, 5 ), sp.m_rs.GetCharaText( 11, 146, 6 ), sp.m_rs.GetCharaText( 11, 147, 3 ), sp.m_rs.GetCharaText( 11, 148, 5 ), sp.m_rs.GetCharaText( 11, 149, 2 ) };
// Fetched lines occupy positions 1 to 3 of six, with empty strings before and after.
Chara[i].t_skill_roller = new List<string>() { "", sp.m_rs.GetCharaText( 11, 150, 6 ), sp.m_rs.GetCharaText( 11, 151, 5 ), sp.m_rs.GetCharaText( 11, 152, 1 ), "", "" };
// The first three positions are empty, so the five fetched lines land at indexes 3 to 7 of an
// eight-entry list.
Chara[i].t_skill_doTohyo = new List<string>() { "", "", "", sp.m_rs.GetCharaText( 11, 153, 5 ), sp.m_rs.GetCharaText( 11, 154, 5 ), sp.m_rs.GetCharaText( 11, 155, 2 ), sp.m_rs.GetCharaText( 11, 156, 2 ), sp.m_rs.GetCharaText( 11, 157, 1 ) };
// Position 0 is empty, and the three fetched lines fill indexes 1 to 3.
Chara[i].t_skill_dontTohyo = new List<string>() { "", sp.m_rs.GetCharaText( 11, 158, 0 ), sp.m_rs.GetCharaText( 11, 159, 5 ), sp.m_rs.GetCharaText( 11, 160, 0 ) };
// Position 0 is empty, and the two fetched lines fill indexes 1 and 2.
Chara[i].t_skill_kyoryoku = new List<string>() { "", sp.m_rs.GetCharaText( 11, 161, 1 ), sp.m_rs.GetCharaText( 11, 162, 2 ) };
Chara[i].t_skill_t_doui = new List<string>() { sp.m_rs.GetCharaText( 11, 163, 6 ) };
Chara[i].t_skill_t_hanronKinshi = new List<string>() { sp.m_rs.GetCharaText( 11, 164, 2 ) };
Chara[i].t_skill_h_uyamuya = new List<string>() { sp.m_rs.GetCharaText( 11, 165, 5 ) };
// This list and the other one-entry lists below hold only an empty string and fetch no text.
Chara[i].t_skill_h_hangeki = new List<string>() { "" };
Chara[i].t_skill_h_dojo = new List<string>() { "" };
// Position 0 is empty, and the one fetched line sits at index 1.
Chara[i].t_skill_h_help = new List<string>() { "", sp.m_rs.GetCharaText( 11, 166, 4 ) };
Chara[i].t_skill_h_careful = new List<string>() { "" };
Chara[i].t_skill_dogeza = new List<string>() { sp.m_rs.GetCharaText( 11, 167, 3 ) };
// A list of twenty inner lists: the first holds seventeen lines from indexes 168 to 184, the
// second and third hold the literal "|0" rather than fetched text, and the rest hold one to three
// lines each from indexes 185 to 216. Third arguments of 100, 105, 106 and 107 appear only inside
// this nested list, at indexes 214, 212, 186 and 209.
Chara[i].t_personal = new List<List<string>>() { new List<string>() { sp.m_rs.GetCharaText( 11, 168, 3 ), sp.m_rs.GetCharaText( 11, 169, 5 ), sp.m_rs.GetCharaText( 11, 170, 2 ), sp.m_rs.GetCharaText( 11, 171, 6 ), sp.m_rs.GetCharaText( 11, 172, 0 ), sp.m_rs.GetCharaText( 11, 173, 6 ), sp.m_rs.GetCharaText( 11, 174, 1 ), sp.m_rs.GetCharaText( 11, 175, 6 ), sp.m_rs.GetCharaText( 11, 176, 0 ), sp.m_rs.GetCharaText( 11, 177, 6 ), sp.m_rs.GetCharaText( 11, 178, 1 ), sp.m_rs.GetCharaText( 11, 179, 2 ), sp.m_rs.GetCharaText( 11, 180, 2 ), sp.m_rs.GetCharaText( 11, 181, 3 ), sp.m_rs.GetCharaText( 11, 182, 5 ), sp.m_rs.GetCharaText( 11, 183, 2 ), sp.m_rs.GetCharaText( 11, 184, 0 ) },
	new List<string>() { "|0" },
	new List<string>() { "|0" },
new List<string>() { sp.m_rs.GetCharaText( 11, 185, 2 ), sp.m_rs.GetCharaText( 11, 186, 106 ), sp.m_rs.GetCharaText( 11, 187, 5 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 188, 4 ), sp.m_rs.GetCharaText( 11, 189, 6 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 190, 1 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 191, 2 ), sp.m_rs.GetCharaText( 11, 192, 6 ), sp.m_rs.GetCharaText( 11, 193, 0 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 194, 0 ), sp.m_rs.GetCharaText( 11, 195, 1 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 196, 1 ), sp.m_rs.GetCharaText( 11, 197, 0 ), sp.m_rs.GetCharaText( 11, 198, 6 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 199, 6 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 200, 0 ), sp.m_rs.GetCharaText( 11, 201, 5 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 202, 1 ), sp.m_rs.GetCharaText( 11, 203, 2 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 204, 1 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 205, 7 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 206, 2 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 207, 0 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 208, 6 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 209, 107 ), sp.m_rs.GetCharaText( 11, 210, 1 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 211, 0 ), sp.m_rs.GetCharaText( 11, 212, 105 ), sp.m_rs.GetCharaText( 11, 213, 3 ) },
new List<string>() { sp.m_rs.GetCharaText( 11, 214, 100 ), sp.m_rs.GetCharaText( 11, 215, 5 ), sp.m_rs.GetCharaText( 11, 216, 6 ) },
};
}
}
}
