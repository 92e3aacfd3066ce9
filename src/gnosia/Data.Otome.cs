/*
 * Fills slot 12 of Data.Chara with one fixed character profile: its name, place and note text,
 * stat lists, two place values, two HP thresholds and many lists of dialogue lines. All text comes
 * from sp.m_rs.GetCharaText with 6 as the first argument. The second argument rises through the
 * method from 0 to 225, so each field's position in the code decides which line of that group it
 * receives. Numbers are written inline, and one call to gd.SetColorData sits between the note
 * lists and the stats. SetOtome keeps no state of its own; everything it builds is stored on
 * Data.Chara[12].
 */
using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
	internal partial class Data
	{
		/// <summary>
		/// Every assignment overwrites the field with a new value or list, so calling this again
		/// rebuilds the profile rather than appending to it. Data.Chara must already have an entry
		/// at index 12, and sp.m_rs must be set, or the first lines will throw.
		/// </summary>
		public static void SetOtome()
		{
			// num is the slot this profile occupies. It is used as the array index, as the stored
			// id and as the first argument to gd.SetColorData, so changing it moves all three
			// together.
			int num = 12;
			// The cast to byte keeps id equal to the array index. This holds only while num stays
			// within 0 to 255.
			Data.Chara[num].id = (byte)num;
			// The third argument of GetCharaText is -1 for plain fields like the name and place.
			// It takes other small values on most dialogue lines.
			Data.Chara[num].name = sp.m_rs.GetCharaText(6, 0, -1);
			Data.Chara[num].sex = 1;
			Data.Chara[num].age = 7U;
			Data.Chara[num].d_place = sp.m_rs.GetCharaText(6, 1, -1);
			Data.Chara[num].d_tokkiNum = 6;
			Data.Chara[num].d_tokki = new List<string>
			{
				sp.m_rs.GetCharaText(6, 2, -1),
				sp.m_rs.GetCharaText(6, 3, -1),
				sp.m_rs.GetCharaText(6, 4, -1),
				sp.m_rs.GetCharaText(6, 5, -1),
				sp.m_rs.GetCharaText(6, 6, -1),
				sp.m_rs.GetCharaText(6, 7, -1),
				sp.m_rs.GetCharaText(6, 8, -1)
			};
			// Reading the values by position, entries 1 and 6 are nonzero (1 and 3) and the other
			// five are 0.
			Data.Chara[num].d_tokkiType = new List<int>
			{
				0,
				1,
				0,
				0,
				0,
				0,
				3
			};
			// Passes this profile's slot, 12, with the value 8.
			gd.SetColorData(num, 8);
			// attr, abilMax and abil are each six floats, and the same position in each list
			// refers to the same stat.
			Data.Chara[num].attr = new List<float> { 0.64f, 0.4f, 0.73f, 0.99f, 0.17f, 0.56f };
			Data.Chara[num].abilMax = new List<float> { 0.32f, 0.64f, 0.84f, 0.93f, 0.46f, 0.53f };
			// At every position the starting abil value is below abilMax. For example, position 3
			// starts at 0.48 against a cap of 0.93, and position 0 starts at 0.15 against 0.32.
			Data.Chara[num].abil = new List<float> { 0.15f, 0.33f, 0.41f, 0.48f, 0.22f, 0.27f };
			// 4194304 is 1 << 22, a single set bit.
			Data.Chara[num].likePlace = 4194304UL;
			// Bit 22 is clear in this value, so likePlace and hatePlace share no set bit.
			Data.Chara[num].hatePlace = 2125939039UL;
			// hpMin (120) is set higher than hpWithGnos (105), so the two thresholds differ by 15.
			Data.Chara[num].hpMin = 120f;
			Data.Chara[num].hpWithGnos = 105f;
			// t_keisho is a single string. Every field from here on, except t_personal, is a
			// List<string>, even when it holds only one line.
			Data.Chara[num].t_keisho = sp.m_rs.GetCharaText(6, 9, -1);
			Data.Chara[num].t_aisatu = new List<string>
			{
				sp.m_rs.GetCharaText(6, 10, 6)
			};
			Data.Chara[num].t_temp = new List<string>
			{
				sp.m_rs.GetCharaText(6, 11, -1)
			};
			// Eight lines, text 12 through 19. The third arguments vary per line (5, 3, 2, 5, 5,
			// 0, 3, 2), so each line carries its own value rather than one shared for the list.
			Data.Chara[num].t_suspect = new List<string>
			{
				sp.m_rs.GetCharaText(6, 12, 5),
				sp.m_rs.GetCharaText(6, 13, 3),
				sp.m_rs.GetCharaText(6, 14, 2),
				sp.m_rs.GetCharaText(6, 15, 5),
				sp.m_rs.GetCharaText(6, 16, 5),
				sp.m_rs.GetCharaText(6, 17, 0),
				sp.m_rs.GetCharaText(6, 18, 3),
				sp.m_rs.GetCharaText(6, 19, 2)
			};
			Data.Chara[num].t_suspect_add = new List<string>
			{
				sp.m_rs.GetCharaText(6, 20, 3)
			};
			// Eight entries like t_suspect, but only the first six come from the text group. The
			// last two are empty strings, which keep the list at eight positions.
			Data.Chara[num].t_suspect_r = new List<string>
			{
				sp.m_rs.GetCharaText(6, 21, 2),
				sp.m_rs.GetCharaText(6, 22, 0),
				sp.m_rs.GetCharaText(6, 23, 2),
				sp.m_rs.GetCharaText(6, 24, 1),
				sp.m_rs.GetCharaText(6, 25, 3),
				sp.m_rs.GetCharaText(6, 26, 5),
				"",
				""
			};
			// Lists ending in 0 or 1 (t_suspected0, t_hanron0/1, t_trust_t0/t_trust_t1 and so on)
			// are separate fields. Each is filled with its own consecutive run of text indices.
			Data.Chara[num].t_suspected0 = new List<string>
			{
				sp.m_rs.GetCharaText(6, 27, 5),
				sp.m_rs.GetCharaText(6, 28, 3)
			};
			Data.Chara[num].t_suspect_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(6, 29, 3),
				sp.m_rs.GetCharaText(6, 30, 5),
				sp.m_rs.GetCharaText(6, 31, 2),
				sp.m_rs.GetCharaText(6, 32, 3),
				sp.m_rs.GetCharaText(6, 33, 5),
				sp.m_rs.GetCharaText(6, 34, 1),
				sp.m_rs.GetCharaText(6, 35, 5)
			};
			Data.Chara[num].t_suspect_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(6, 36, 3),
				sp.m_rs.GetCharaText(6, 37, 1),
				sp.m_rs.GetCharaText(6, 38, 2),
				sp.m_rs.GetCharaText(6, 39, 6),
				sp.m_rs.GetCharaText(6, 40, 5),
				sp.m_rs.GetCharaText(6, 41, 5)
			};
			// t_hanron0 takes two lines (42, 43), and each of the three hanron lists after it
			// takes one.
			Data.Chara[num].t_hanron0 = new List<string>
			{
				sp.m_rs.GetCharaText(6, 42, 1),
				sp.m_rs.GetCharaText(6, 43, 2)
			};
			Data.Chara[num].t_hanron1 = new List<string>
			{
				sp.m_rs.GetCharaText(6, 44, 0)
			};
			Data.Chara[num].t_hanron_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(6, 45, 0)
			};
			Data.Chara[num].t_hanron_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(6, 46, 6)
			};
			// Three trust lines (47 to 49) are followed by three t_trust_r lines (50 to 52), all
			// with 1 as the third argument.
			Data.Chara[num].t_trust = new List<string>
			{
				sp.m_rs.GetCharaText(6, 47, 6),
				sp.m_rs.GetCharaText(6, 48, 1),
				sp.m_rs.GetCharaText(6, 49, 0)
			};
			Data.Chara[num].t_trust_r = new List<string>
			{
				sp.m_rs.GetCharaText(6, 50, 1),
				sp.m_rs.GetCharaText(6, 51, 1),
				sp.m_rs.GetCharaText(6, 52, 1)
			};
			Data.Chara[num].t_trust_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(6, 53, 6)
			};
			Data.Chara[num].t_trust_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(6, 54, 1)
			};
			Data.Chara[num].t_trusted0 = new List<string>
			{
				sp.m_rs.GetCharaText(6, 55, 6)
			};
			Data.Chara[num].t_thanron0 = new List<string>
			{
				sp.m_rs.GetCharaText(6, 56, 3)
			};
			Data.Chara[num].t_thanron1 = new List<string>
			{
				sp.m_rs.GetCharaText(6, 57, 5)
			};
			Data.Chara[num].t_thanron_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(6, 58, 3)
			};
			Data.Chara[num].t_thanron_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(6, 59, 5)
			};
			// The t_hosho group runs through four lists totalling twelve lines, text 60 through
			// 71. The enemy variant is the largest at six.
			Data.Chara[num].t_hosho = new List<string>
			{
				sp.m_rs.GetCharaText(6, 60, 6),
				sp.m_rs.GetCharaText(6, 61, 6)
			};
			Data.Chara[num].t_hosho_enemy = new List<string>
			{
				sp.m_rs.GetCharaText(6, 62, 5),
				sp.m_rs.GetCharaText(6, 63, 2),
				sp.m_rs.GetCharaText(6, 64, 0),
				sp.m_rs.GetCharaText(6, 65, 2),
				sp.m_rs.GetCharaText(6, 66, 5),
				sp.m_rs.GetCharaText(6, 67, 3)
			};
			Data.Chara[num].t_hosho_miss = new List<string>
			{
				sp.m_rs.GetCharaText(6, 68, 3),
				sp.m_rs.GetCharaText(6, 69, 5)
			};
			Data.Chara[num].t_hosho_get = new List<string>
			{
				sp.m_rs.GetCharaText(6, 70, 1),
				sp.m_rs.GetCharaText(6, 71, 5)
			};
			Data.Chara[num].t_wakare = new List<string>
			{
				sp.m_rs.GetCharaText(6, 72, 2)
			};
			Data.Chara[num].t_co_req = new List<string>
			{
				sp.m_rs.GetCharaText(6, 73, 6)
			};
			Data.Chara[num].t_tohyo_go = new List<string>
			{
				sp.m_rs.GetCharaText(6, 74, 5)
			};
			Data.Chara[num].t_tohyo_mae = new List<string>
			{
				sp.m_rs.GetCharaText(6, 75, 5)
			};
			Data.Chara[num].t_tohyo_sai = new List<string>
			{
				sp.m_rs.GetCharaText(6, 76, 1)
			};
			// t_shokei is one of the few vote-and-result lists here with two lines (77, 78).
			Data.Chara[num].t_shokei = new List<string>
			{
				sp.m_rs.GetCharaText(6, 77, 6),
				sp.m_rs.GetCharaText(6, 78, 1)
			};
			Data.Chara[num].t_karare = new List<string>
			{
				sp.m_rs.GetCharaText(6, 79, 1)
			};
			// The only call in the method whose third argument is 7.
			Data.Chara[num].t_imjinro = new List<string>
			{
				sp.m_rs.GetCharaText(6, 80, 7)
			};
			Data.Chara[num].t_shori = new List<string>
			{
				sp.m_rs.GetCharaText(6, 81, 3)
			};
			Data.Chara[num].t_tohyo_kurikaeshi = new List<string>
			{
				sp.m_rs.GetCharaText(6, 82, 5)
			};
			Data.Chara[num].t_tohyo_jeno = new List<string>
			{
				sp.m_rs.GetCharaText(6, 83, 0)
			};
			Data.Chara[num].t_tohyo_alive = new List<string>
			{
				sp.m_rs.GetCharaText(6, 84, 0)
			};
			Data.Chara[num].t_tohyo_jeno_ok = new List<string>
			{
				sp.m_rs.GetCharaText(6, 85, 6)
			};
			Data.Chara[num].t_tohyo_jeno_ng = new List<string>
			{
				sp.m_rs.GetCharaText(6, 86, 3)
			};
			Data.Chara[num].t_tohyo_alive_ok = new List<string>
			{
				sp.m_rs.GetCharaText(6, 87, 6)
			};
			Data.Chara[num].t_tohyo_alive_ng = new List<string>
			{
				sp.m_rs.GetCharaText(6, 88, 3)
			};
			Data.Chara[num].t_tohyo_jeno_kettei = new List<string>
			{
				sp.m_rs.GetCharaText(6, 89, 1)
			};
			Data.Chara[num].t_tohyo_alive_kettei = new List<string>
			{
				sp.m_rs.GetCharaText(6, 90, 1)
			};
			Data.Chara[num].t_tohyo_hitei = new List<string>
			{
				sp.m_rs.GetCharaText(6, 91, 5)
			};
			Data.Chara[num].t_tohyo_dame = new List<string>
			{
				sp.m_rs.GetCharaText(6, 92, 3)
			};
			// Nine entries, text 93 to 101. Positions 0 and 5 to 8 pass -1 as the third argument
			// and positions 1 to 4 pass values. t_co_find and t_co_taiko below also hold nine
			// entries each.
			Data.Chara[num].t_co = new List<string>
			{
				sp.m_rs.GetCharaText(6, 93, -1),
				sp.m_rs.GetCharaText(6, 94, 1),
				sp.m_rs.GetCharaText(6, 95, 0),
				sp.m_rs.GetCharaText(6, 96, 1),
				sp.m_rs.GetCharaText(6, 97, 1),
				sp.m_rs.GetCharaText(6, 98, -1),
				sp.m_rs.GetCharaText(6, 99, -1),
				sp.m_rs.GetCharaText(6, 100, -1),
				sp.m_rs.GetCharaText(6, 101, -1)
			};
			// Only positions 1 and 2 (text 103, 104) pass a value other than -1.
			Data.Chara[num].t_co_find = new List<string>
			{
				sp.m_rs.GetCharaText(6, 102, -1),
				sp.m_rs.GetCharaText(6, 103, 3),
				sp.m_rs.GetCharaText(6, 104, 0),
				sp.m_rs.GetCharaText(6, 105, -1),
				sp.m_rs.GetCharaText(6, 106, -1),
				sp.m_rs.GetCharaText(6, 107, -1),
				sp.m_rs.GetCharaText(6, 108, -1),
				sp.m_rs.GetCharaText(6, 109, -1),
				sp.m_rs.GetCharaText(6, 110, -1)
			};
			// Here the positions that pass a value are 1, 2 and 4 (text 112, 113, 115). The rest
			// pass -1.
			Data.Chara[num].t_co_taiko = new List<string>
			{
				sp.m_rs.GetCharaText(6, 111, -1),
				sp.m_rs.GetCharaText(6, 112, 2),
				sp.m_rs.GetCharaText(6, 113, 3),
				sp.m_rs.GetCharaText(6, 114, -1),
				sp.m_rs.GetCharaText(6, 115, 0),
				sp.m_rs.GetCharaText(6, 116, -1),
				sp.m_rs.GetCharaText(6, 117, -1),
				sp.m_rs.GetCharaText(6, 118, -1),
				sp.m_rs.GetCharaText(6, 119, -1)
			};
			Data.Chara[num].t_co_after = new List<string>
			{
				sp.m_rs.GetCharaText(6, 120, 6),
				sp.m_rs.GetCharaText(6, 121, 5),
				sp.m_rs.GetCharaText(6, 122, 2)
			};
			Data.Chara[num].t_uranai_o = new List<string>
			{
				sp.m_rs.GetCharaText(6, 123, 3)
			};
			Data.Chara[num].t_uranai_s = new List<string>
			{
				sp.m_rs.GetCharaText(6, 124, -1)
			};
			Data.Chara[num].t_uranai_b = new List<string>
			{
				sp.m_rs.GetCharaText(6, 125, -1)
			};
			Data.Chara[num].t_uranai_t = new List<string>
			{
				sp.m_rs.GetCharaText(6, 126, 5)
			};
			Data.Chara[num].t_uranai_f = new List<string>
			{
				sp.m_rs.GetCharaText(6, 127, 6)
			};
			Data.Chara[num].t_uranai_n = new List<string>
			{
				sp.m_rs.GetCharaText(6, 128, 3)
			};
			Data.Chara[num].t_reibai_s = new List<string>
			{
				sp.m_rs.GetCharaText(6, 129, -1)
			};
			Data.Chara[num].t_reibai_t = new List<string>
			{
				sp.m_rs.GetCharaText(6, 130, 5)
			};
			Data.Chara[num].t_reibai_f = new List<string>
			{
				sp.m_rs.GetCharaText(6, 131, 3)
			};
			Data.Chara[num].t_reibai_ft = new List<string>
			{
				sp.m_rs.GetCharaText(6, 132, 5)
			};
			Data.Chara[num].t_reibai_ff = new List<string>
			{
				sp.m_rs.GetCharaText(6, 133, 3)
			};
			Data.Chara[num].t_houkoku_s = new List<string>
			{
				sp.m_rs.GetCharaText(6, 134, 0)
			};
			Data.Chara[num].t_houkoku_w = new List<string>
			{
				sp.m_rs.GetCharaText(6, 135, 5)
			};
			Data.Chara[num].t_okuyami = new List<string>
			{
				sp.m_rs.GetCharaText(6, 136, 3)
			};
			Data.Chara[num].t_okuyami_n = new List<string>
			{
				sp.m_rs.GetCharaText(6, 137, 1)
			};
			Data.Chara[num].t_okuyami_f = new List<string>
			{
				sp.m_rs.GetCharaText(6, 138, 3)
			};
			Data.Chara[num].t_houkoku_req = new List<string>
			{
				sp.m_rs.GetCharaText(6, 139, 1)
			};
			Data.Chara[num].t_houkoku_not = new List<string>
			{
				sp.m_rs.GetCharaText(6, 140, 2)
			};
			// Seven slots with text only at positions 1 and 2 (141, 142). The empty strings before
			// and after keep those two lines at their index positions.
			Data.Chara[num].t_skill_sayNingen = new List<string>
			{
				"",
				sp.m_rs.GetCharaText(6, 141, 5),
				sp.m_rs.GetCharaText(6, 142, 2),
				"",
				"",
				"",
				""
			};
			// Also seven slots, this time with the first three empty and text 143 to 146 in
			// positions 3 to 6.
			Data.Chara[num].t_skill_zatsudan = new List<string>
			{
				"",
				"",
				"",
				sp.m_rs.GetCharaText(6, 143, 5),
				sp.m_rs.GetCharaText(6, 144, 1),
				sp.m_rs.GetCharaText(6, 145, 3),
				sp.m_rs.GetCharaText(6, 146, 3)
			};
			// Unlike the neighbouring skill lists, all seven slots are filled, text 147 to 153.
			Data.Chara[num].t_skill_roller = new List<string>
			{
				sp.m_rs.GetCharaText(6, 147, 5),
				sp.m_rs.GetCharaText(6, 148, 5),
				sp.m_rs.GetCharaText(6, 149, 2),
				sp.m_rs.GetCharaText(6, 150, 3),
				sp.m_rs.GetCharaText(6, 151, 1),
				sp.m_rs.GetCharaText(6, 152, 5),
				sp.m_rs.GetCharaText(6, 153, 5)
			};
			// Eight slots: three empty ones, then text 154 to 158 in positions 3 to 7.
			Data.Chara[num].t_skill_doTohyo = new List<string>
			{
				"",
				"",
				"",
				sp.m_rs.GetCharaText(6, 154, 3),
				sp.m_rs.GetCharaText(6, 155, 0),
				sp.m_rs.GetCharaText(6, 156, 5),
				sp.m_rs.GetCharaText(6, 157, 3),
				sp.m_rs.GetCharaText(6, 158, 2)
			};
			Data.Chara[num].t_skill_dontTohyo = new List<string>
			{
				sp.m_rs.GetCharaText(6, 159, 0),
				sp.m_rs.GetCharaText(6, 160, 1),
				sp.m_rs.GetCharaText(6, 161, 3),
				sp.m_rs.GetCharaText(6, 162, 5)
			};
			// Position 0 is empty and positions 1 and 2 use text 164 and 165. The index moves from
			// 162 in the previous list straight to 164.
			Data.Chara[num].t_skill_kyoryoku = new List<string>
			{
				"",
				sp.m_rs.GetCharaText(6, 164, 6),
				sp.m_rs.GetCharaText(6, 165, 1)
			};
			// These one-element lists hold only an empty string, so they have a count of 1 rather
			// than 0.
			Data.Chara[num].t_skill_h_uyamuya = new List<string> { "" };
			Data.Chara[num].t_skill_h_hangeki = new List<string> { "" };
			Data.Chara[num].t_skill_h_dojo = new List<string>
			{
				sp.m_rs.GetCharaText(6, 166, 5)
			};
			// Two slots, the first empty and the second holding text 167.
			Data.Chara[num].t_skill_h_help = new List<string>
			{
				"",
				sp.m_rs.GetCharaText(6, 167, 3)
			};
			Data.Chara[num].t_skill_h_careful = new List<string> { "" };
			Data.Chara[num].t_skill_dogeza = new List<string>
			{
				sp.m_rs.GetCharaText(6, 168, 3)
			};
			// A list of 20 inner lists, with lengths from one to seventeen. Together they use text
			// 169 through 225, the last lines of the group.
			Data.Chara[num].t_personal = new List<List<string>>
			{
				new List<string>
				{
					// The first inner list is the longest, seventeen lines from 169 to 185. In the
					// later inner lists, a few lines pass third arguments above 100 (103, 106, 107
					// and 101), the only such values in the method.
					sp.m_rs.GetCharaText(6, 169, 3),
					sp.m_rs.GetCharaText(6, 170, 2),
					sp.m_rs.GetCharaText(6, 171, 1),
					sp.m_rs.GetCharaText(6, 172, 6),
					sp.m_rs.GetCharaText(6, 173, 1),
					sp.m_rs.GetCharaText(6, 174, 1),
					sp.m_rs.GetCharaText(6, 175, 1),
					sp.m_rs.GetCharaText(6, 176, 1),
					sp.m_rs.GetCharaText(6, 177, 5),
					sp.m_rs.GetCharaText(6, 178, 6),
					sp.m_rs.GetCharaText(6, 179, 6),
					sp.m_rs.GetCharaText(6, 180, 6),
					sp.m_rs.GetCharaText(6, 181, 2),
					sp.m_rs.GetCharaText(6, 182, 6),
					sp.m_rs.GetCharaText(6, 183, 3),
					sp.m_rs.GetCharaText(6, 184, 5),
					sp.m_rs.GetCharaText(6, 185, 0)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 186, 5),
					sp.m_rs.GetCharaText(6, 187, 103),
					sp.m_rs.GetCharaText(6, 188, 2)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 189, 5),
					sp.m_rs.GetCharaText(6, 190, 1)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 191, 1),
					sp.m_rs.GetCharaText(6, 192, 0),
					sp.m_rs.GetCharaText(6, 193, 106)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 194, 0),
					sp.m_rs.GetCharaText(6, 195, 6)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 196, 3),
					sp.m_rs.GetCharaText(6, 197, 1)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 198, 0),
					sp.m_rs.GetCharaText(6, 199, 5),
					sp.m_rs.GetCharaText(6, 200, 1)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 201, 0)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 202, 0),
					sp.m_rs.GetCharaText(6, 203, 6),
					sp.m_rs.GetCharaText(6, 204, 1)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 205, 6),
					sp.m_rs.GetCharaText(6, 206, 1)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 207, 5),
					sp.m_rs.GetCharaText(6, 208, 1)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 209, 0)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 210, 5)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 211, 1)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 212, 1)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 213, 5),
					sp.m_rs.GetCharaText(6, 214, 6)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 215, 0),
					sp.m_rs.GetCharaText(6, 216, 6)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 217, 1),
					sp.m_rs.GetCharaText(6, 218, 5),
					sp.m_rs.GetCharaText(6, 219, 107)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 220, 2),
					sp.m_rs.GetCharaText(6, 221, 3),
					sp.m_rs.GetCharaText(6, 222, 5)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(6, 223, 5),
					sp.m_rs.GetCharaText(6, 224, 101),
					sp.m_rs.GetCharaText(6, 225, 6)
				}
			};
		}
	}
}
