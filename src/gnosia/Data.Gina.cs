/*
 * Fills the fixed profile of the character kept at slot 1 of Data.Chara. It sets identity fields,
 * a colour through gd.SetColorData, trait texts with type codes, three six-value number lists, two
 * 64-bit place values, two HP thresholds and a long run of dialogue lists. Apart from a few
 * literal strings, all text comes from sp.m_rs.GetCharaText with 3 as its first argument. The
 * second argument climbs by one from 0 to 223 in the order the fields appear. Each field receives
 * a new list, so calling SetGina again replaces what was there instead of adding to it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Assertions;
namespace gnosia
{
	internal partial class Data
	{
		/// <summary>
		/// SetGina takes no input and returns nothing; it works only by writing fields of
		/// Data.Chara[1] and calling gd.SetColorData, so Data.Chara must already hold an entry at
		/// position 1 before it runs.
		/// </summary>
		public static void SetGina()
		{
			// The slot is kept in num so every later write targets the same entry; changing this
			// value moves all field writes and the id, but not the text lookups, which keep 3 as
			// their first argument.
			int num = 1;
			// id is the slot number cast to byte, so here it is 1; in the default unchecked
			// context the cast would wrap for a slot above 255.
			Data.Chara[num].id = (byte)num;
			// The name and d_place use text indices 0 and 1, and the trait lines below continue
			// the numbering from 2.
			Data.Chara[num].name = sp.m_rs.GetCharaText(3, 0, -1);
			Data.Chara[num].sex = 1;
			Data.Chara[num].age = 21U;
			Data.Chara[num].d_place = sp.m_rs.GetCharaText(3, 1, -1);
			// Colour is the one value not written to a field here; it is passed to gd.SetColorData
			// together with the slot number and 7.
			gd.SetColorData(num, 7);
			Data.Chara[num].d_tokkiNum = 6;
			// Seven trait lines use indices 2 to 8; d_tokkiType below also has seven entries, so
			// the two lists line up by position and should be edited in step.
			Data.Chara[num].d_tokki = new List<string>
			{
				sp.m_rs.GetCharaText(3, 2, -1),
				sp.m_rs.GetCharaText(3, 3, -1),
				sp.m_rs.GetCharaText(3, 4, -1),
				sp.m_rs.GetCharaText(3, 5, -1),
				sp.m_rs.GetCharaText(3, 6, -1),
				sp.m_rs.GetCharaText(3, 7, -1),
				sp.m_rs.GetCharaText(3, 8, -1)
			};
			// Type codes for the traits above, one per position: 0 appears three times, 1 three
			// times, and 3 once, for the last trait (index 8).
			Data.Chara[num].d_tokkiType = new List<int>
			{
				0,
				1,
				1,
				0,
				1,
				0,
				3
			};
			// attr, abilMax and abil each have six entries, and every value in this profile lies
			// between 0 and 1.
			Data.Chara[num].attr = new List<float>
			{
				0.32f,
				0.4f,
				0.6f,
				0.46f,
				0.47f,
				0.82f
			};
			Data.Chara[num].abilMax = new List<float>
			{
				0.35f,
				0.91f,
				0.48f,
				0.63f,
				0.26f,
				0.63f
			};
			// Each starting value here is lower than the abilMax value at the same position, for
			// example 0.07 against 0.35 at position 0 and 0.08 against 0.91 at position 1.
			Data.Chara[num].abil = new List<float>
			{
				0.07f,
				0.08f,
				0.15f,
				0.2f,
				0.04f,
				0.18f
			};
			// likePlace and hatePlace are the only ulong fields set here, given as decimal
			// literals.
			Data.Chara[num].likePlace = 83886080UL;
			Data.Chara[num].hatePlace = 2058436959UL;
			// hpWithGnos is set 50 above hpMin, 160 against 110.
			Data.Chara[num].hpMin = 110f;
			Data.Chara[num].hpWithGnos = 160f;
			// t_keisho is a single string rather than a list and is set directly, with no text
			// lookup.
			Data.Chara[num].t_keisho = "";
			// From here on the dialogue fields are lists. The third GetCharaText argument varies
			// per line (0, 1, 3, 4, 5, 6, 7, -1, and 105 or 107 in t_personal) and is passed
			// through unchanged, so an edited line must keep both its index and that argument.
			Data.Chara[num].t_aisatu = new List<string>
			{
				sp.m_rs.GetCharaText(3, 9, -1)
			};
			Data.Chara[num].t_temp = new List<string>
			{
				sp.m_rs.GetCharaText(3, 10, -1),
				sp.m_rs.GetCharaText(3, 11, -1)
			};
			// t_suspect and t_suspect_r both have eight entries; t_suspect_r fills its last two
			// with empty strings, so its length matches t_suspect.
			Data.Chara[num].t_suspect = new List<string>
			{
				sp.m_rs.GetCharaText(3, 12, 5),
				sp.m_rs.GetCharaText(3, 13, 0),
				sp.m_rs.GetCharaText(3, 14, 3),
				sp.m_rs.GetCharaText(3, 15, 0),
				sp.m_rs.GetCharaText(3, 16, 0),
				sp.m_rs.GetCharaText(3, 17, 0),
				sp.m_rs.GetCharaText(3, 18, 3),
				sp.m_rs.GetCharaText(3, 19, 3)
			};
			// t_suspect_add holds one line, index 20, between t_suspect (12 to 19) and t_suspect_r
			// (21 to 26), so the numbering follows field order.
			Data.Chara[num].t_suspect_add = new List<string>
			{
				sp.m_rs.GetCharaText(3, 20, 5)
			};
			Data.Chara[num].t_suspect_r = new List<string>
			{
				sp.m_rs.GetCharaText(3, 21, 5),
				sp.m_rs.GetCharaText(3, 22, 0),
				sp.m_rs.GetCharaText(3, 23, 3),
				sp.m_rs.GetCharaText(3, 24, 3),
				sp.m_rs.GetCharaText(3, 25, 5),
				sp.m_rs.GetCharaText(3, 26, 0),
				"",
				""
			};
			// t_suspected0, t_suspect_t0 and t_suspect_t1 continue the run with indices 27 to 28,
			// 29 to 35 and 36 to 41.
			Data.Chara[num].t_suspected0 = new List<string>
			{
				sp.m_rs.GetCharaText(3, 27, 0),
				sp.m_rs.GetCharaText(3, 28, 0)
			};
			Data.Chara[num].t_suspect_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(3, 29, 0),
				sp.m_rs.GetCharaText(3, 30, 0),
				sp.m_rs.GetCharaText(3, 31, 0),
				sp.m_rs.GetCharaText(3, 32, 5),
				sp.m_rs.GetCharaText(3, 33, 0),
				sp.m_rs.GetCharaText(3, 34, 5),
				sp.m_rs.GetCharaText(3, 35, 5)
			};
			Data.Chara[num].t_suspect_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(3, 36, 6),
				sp.m_rs.GetCharaText(3, 37, 0),
				sp.m_rs.GetCharaText(3, 38, 4),
				sp.m_rs.GetCharaText(3, 39, 3),
				sp.m_rs.GetCharaText(3, 40, 3),
				sp.m_rs.GetCharaText(3, 41, 5)
			};
			// The four t_hanron lists use indices 42 to 46, and t_hanron0 is the only one of them
			// holding two lines.
			Data.Chara[num].t_hanron0 = new List<string>
			{
				sp.m_rs.GetCharaText(3, 42, 3),
				sp.m_rs.GetCharaText(3, 43, 0)
			};
			Data.Chara[num].t_hanron1 = new List<string>
			{
				sp.m_rs.GetCharaText(3, 44, 5)
			};
			Data.Chara[num].t_hanron_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(3, 45, 0)
			};
			Data.Chara[num].t_hanron_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(3, 46, 0)
			};
			// t_trust and t_trust_r hold three lines each (47 to 49 and 50 to 52); the t_trust_t,
			// t_trusted0 and t_thanron lists that follow hold one line each, 53 to 59.
			Data.Chara[num].t_trust = new List<string>
			{
				sp.m_rs.GetCharaText(3, 47, 1),
				sp.m_rs.GetCharaText(3, 48, 0),
				sp.m_rs.GetCharaText(3, 49, 0)
			};
			Data.Chara[num].t_trust_r = new List<string>
			{
				sp.m_rs.GetCharaText(3, 50, 6),
				sp.m_rs.GetCharaText(3, 51, 0),
				sp.m_rs.GetCharaText(3, 52, 1)
			};
			Data.Chara[num].t_trust_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(3, 53, 0)
			};
			Data.Chara[num].t_trust_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(3, 54, 0)
			};
			Data.Chara[num].t_trusted0 = new List<string>
			{
				sp.m_rs.GetCharaText(3, 55, 1)
			};
			Data.Chara[num].t_thanron0 = new List<string>
			{
				sp.m_rs.GetCharaText(3, 56, 0)
			};
			Data.Chara[num].t_thanron1 = new List<string>
			{
				sp.m_rs.GetCharaText(3, 57, 0)
			};
			Data.Chara[num].t_thanron_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(3, 58, 0)
			};
			Data.Chara[num].t_thanron_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(3, 59, 5)
			};
			// The t_hosho group spans indices 60 to 71: two general lines, six for t_hosho_enemy,
			// then two each for t_hosho_miss and t_hosho_get.
			Data.Chara[num].t_hosho = new List<string>
			{
				sp.m_rs.GetCharaText(3, 60, 0),
				sp.m_rs.GetCharaText(3, 61, 0)
			};
			Data.Chara[num].t_hosho_enemy = new List<string>
			{
				sp.m_rs.GetCharaText(3, 62, 0),
				sp.m_rs.GetCharaText(3, 63, 3),
				sp.m_rs.GetCharaText(3, 64, 0),
				sp.m_rs.GetCharaText(3, 65, 4),
				sp.m_rs.GetCharaText(3, 66, 5),
				sp.m_rs.GetCharaText(3, 67, 0)
			};
			Data.Chara[num].t_hosho_miss = new List<string>
			{
				sp.m_rs.GetCharaText(3, 68, 3),
				sp.m_rs.GetCharaText(3, 69, 3)
			};
			Data.Chara[num].t_hosho_get = new List<string>
			{
				sp.m_rs.GetCharaText(3, 70, 0),
				sp.m_rs.GetCharaText(3, 71, 1)
			};
			// From t_wakare through t_tohyo_dame every list holds exactly one loaded line, indices
			// 72 to 92, except t_shokei, which holds two (77 and 78).
			Data.Chara[num].t_wakare = new List<string>
			{
				sp.m_rs.GetCharaText(3, 72, 1)
			};
			Data.Chara[num].t_co_req = new List<string>
			{
				sp.m_rs.GetCharaText(3, 73, 0)
			};
			Data.Chara[num].t_tohyo_go = new List<string>
			{
				sp.m_rs.GetCharaText(3, 74, 0)
			};
			Data.Chara[num].t_tohyo_mae = new List<string>
			{
				sp.m_rs.GetCharaText(3, 75, 0)
			};
			Data.Chara[num].t_tohyo_sai = new List<string>
			{
				sp.m_rs.GetCharaText(3, 76, 0)
			};
			Data.Chara[num].t_shokei = new List<string>
			{
				sp.m_rs.GetCharaText(3, 77, 1),
				sp.m_rs.GetCharaText(3, 78, 3)
			};
			Data.Chara[num].t_karare = new List<string>
			{
				sp.m_rs.GetCharaText(3, 79, 4)
			};
			Data.Chara[num].t_imjinro = new List<string>
			{
				sp.m_rs.GetCharaText(3, 80, 7)
			};
			Data.Chara[num].t_shori = new List<string>
			{
				sp.m_rs.GetCharaText(3, 81, 6)
			};
			Data.Chara[num].t_tohyo_kurikaeshi = new List<string>
			{
				sp.m_rs.GetCharaText(3, 82, 3)
			};
			Data.Chara[num].t_tohyo_jeno = new List<string>
			{
				sp.m_rs.GetCharaText(3, 83, 1)
			};
			Data.Chara[num].t_tohyo_alive = new List<string>
			{
				sp.m_rs.GetCharaText(3, 84, 0)
			};
			Data.Chara[num].t_tohyo_jeno_ok = new List<string>
			{
				sp.m_rs.GetCharaText(3, 85, 1)
			};
			Data.Chara[num].t_tohyo_jeno_ng = new List<string>
			{
				sp.m_rs.GetCharaText(3, 86, 0)
			};
			Data.Chara[num].t_tohyo_alive_ok = new List<string>
			{
				sp.m_rs.GetCharaText(3, 87, 0)
			};
			Data.Chara[num].t_tohyo_alive_ng = new List<string>
			{
				sp.m_rs.GetCharaText(3, 88, 5)
			};
			Data.Chara[num].t_tohyo_jeno_kettei = new List<string>
			{
				sp.m_rs.GetCharaText(3, 89, 1)
			};
			Data.Chara[num].t_tohyo_alive_kettei = new List<string>
			{
				sp.m_rs.GetCharaText(3, 90, 0)
			};
			Data.Chara[num].t_tohyo_hitei = new List<string>
			{
				sp.m_rs.GetCharaText(3, 91, 0)
			};
			Data.Chara[num].t_tohyo_dame = new List<string>
			{
				sp.m_rs.GetCharaText(3, 92, 0)
			};
			// t_co, t_co_find and t_co_taiko have nine entries each (93 to 101, 102 to 110, 111 to
			// 119); in all three, position 0 and most other positions pass -1 as the third
			// argument.
			Data.Chara[num].t_co = new List<string>
			{
				sp.m_rs.GetCharaText(3, 93, -1),
				sp.m_rs.GetCharaText(3, 94, 0),
				sp.m_rs.GetCharaText(3, 95, 5),
				sp.m_rs.GetCharaText(3, 96, 0),
				sp.m_rs.GetCharaText(3, 97, 1),
				sp.m_rs.GetCharaText(3, 98, -1),
				sp.m_rs.GetCharaText(3, 99, -1),
				sp.m_rs.GetCharaText(3, 100, -1),
				sp.m_rs.GetCharaText(3, 101, -1)
			};
			Data.Chara[num].t_co_find = new List<string>
			{
				sp.m_rs.GetCharaText(3, 102, -1),
				sp.m_rs.GetCharaText(3, 103, 0),
				sp.m_rs.GetCharaText(3, 104, 5),
				sp.m_rs.GetCharaText(3, 105, -1),
				sp.m_rs.GetCharaText(3, 106, -1),
				sp.m_rs.GetCharaText(3, 107, -1),
				sp.m_rs.GetCharaText(3, 108, -1),
				sp.m_rs.GetCharaText(3, 109, -1),
				sp.m_rs.GetCharaText(3, 110, -1)
			};
			Data.Chara[num].t_co_taiko = new List<string>
			{
				sp.m_rs.GetCharaText(3, 111, -1),
				sp.m_rs.GetCharaText(3, 112, 3),
				sp.m_rs.GetCharaText(3, 113, 3),
				sp.m_rs.GetCharaText(3, 114, -1),
				sp.m_rs.GetCharaText(3, 115, 0),
				sp.m_rs.GetCharaText(3, 116, -1),
				sp.m_rs.GetCharaText(3, 117, -1),
				sp.m_rs.GetCharaText(3, 118, -1),
				sp.m_rs.GetCharaText(3, 119, -1)
			};
			// t_co_after holds three lines, 120 to 122.
			Data.Chara[num].t_co_after = new List<string>
			{
				sp.m_rs.GetCharaText(3, 120, 0),
				sp.m_rs.GetCharaText(3, 121, 5),
				sp.m_rs.GetCharaText(3, 122, 5)
			};
			// The six t_uranai lists take one line each, 123 to 128; t_uranai_s and t_uranai_b
			// pass -1.
			Data.Chara[num].t_uranai_o = new List<string>
			{
				sp.m_rs.GetCharaText(3, 123, 3)
			};
			Data.Chara[num].t_uranai_s = new List<string>
			{
				sp.m_rs.GetCharaText(3, 124, -1)
			};
			Data.Chara[num].t_uranai_b = new List<string>
			{
				sp.m_rs.GetCharaText(3, 125, -1)
			};
			Data.Chara[num].t_uranai_t = new List<string>
			{
				sp.m_rs.GetCharaText(3, 126, 0)
			};
			Data.Chara[num].t_uranai_f = new List<string>
			{
				sp.m_rs.GetCharaText(3, 127, 5)
			};
			Data.Chara[num].t_uranai_n = new List<string>
			{
				sp.m_rs.GetCharaText(3, 128, 3)
			};
			// t_reibai_s adds an empty string after its one loaded line, index 129, so it has two
			// entries while the other t_reibai lists have one.
			Data.Chara[num].t_reibai_s = new List<string>
			{
				sp.m_rs.GetCharaText(3, 129, -1),
				""
			};
			Data.Chara[num].t_reibai_t = new List<string>
			{
				sp.m_rs.GetCharaText(3, 130, 0)
			};
			Data.Chara[num].t_reibai_f = new List<string>
			{
				sp.m_rs.GetCharaText(3, 131, 3)
			};
			Data.Chara[num].t_reibai_ft = new List<string>
			{
				sp.m_rs.GetCharaText(3, 132, 0)
			};
			Data.Chara[num].t_reibai_ff = new List<string>
			{
				sp.m_rs.GetCharaText(3, 133, 6)
			};
			// t_houkoku_s, t_houkoku_w, the three t_okuyami lists, t_houkoku_req and t_houkoku_not
			// hold one line each, 134 to 140.
			Data.Chara[num].t_houkoku_s = new List<string>
			{
				sp.m_rs.GetCharaText(3, 134, 0)
			};
			Data.Chara[num].t_houkoku_w = new List<string>
			{
				sp.m_rs.GetCharaText(3, 135, 5)
			};
			Data.Chara[num].t_okuyami = new List<string>
			{
				sp.m_rs.GetCharaText(3, 136, 3)
			};
			Data.Chara[num].t_okuyami_n = new List<string>
			{
				sp.m_rs.GetCharaText(3, 137, 1)
			};
			Data.Chara[num].t_okuyami_f = new List<string>
			{
				sp.m_rs.GetCharaText(3, 138, 4)
			};
			Data.Chara[num].t_houkoku_req = new List<string>
			{
				sp.m_rs.GetCharaText(3, 139, 0)
			};
			Data.Chara[num].t_houkoku_not = new List<string>
			{
				sp.m_rs.GetCharaText(3, 140, 3)
			};
			// t_skill_sayNingen loads seven lines, 141 to 147, with no empty slots.
			Data.Chara[num].t_skill_sayNingen = new List<string>
			{
				sp.m_rs.GetCharaText(3, 141, 3),
				sp.m_rs.GetCharaText(3, 142, 0),
				sp.m_rs.GetCharaText(3, 143, 0),
				sp.m_rs.GetCharaText(3, 144, 0),
				sp.m_rs.GetCharaText(3, 145, 1),
				sp.m_rs.GetCharaText(3, 146, 3),
				sp.m_rs.GetCharaText(3, 147, 5)
			};
			Data.Chara[num].t_skill_zatsudan = new List<string>
			{
				"",
				"",
				"",
				sp.m_rs.GetCharaText(3, 148, 4),
				sp.m_rs.GetCharaText(3, 149, 5),
				sp.m_rs.GetCharaText(3, 150, 1),
				sp.m_rs.GetCharaText(3, 151, 0)
			};
			// t_skill_roller has six positions, with loaded text only at positions 1 to 3 (indices
			// 152 to 154); positions 0, 4 and 5 are empty.
			Data.Chara[num].t_skill_roller = new List<string>
			{
				"",
				sp.m_rs.GetCharaText(3, 152, 0),
				sp.m_rs.GetCharaText(3, 153, 3),
				sp.m_rs.GetCharaText(3, 154, 0),
				"",
				""
			};
			Data.Chara[num].t_skill_doTohyo = new List<string>
			{
				"",
				"",
				"",
				sp.m_rs.GetCharaText(3, 155, 3),
				sp.m_rs.GetCharaText(3, 156, 0),
				sp.m_rs.GetCharaText(3, 157, 1),
				sp.m_rs.GetCharaText(3, 158, 5),
				sp.m_rs.GetCharaText(3, 159, 1)
			};
			// t_skill_dontTohyo has no empty slots and holds four lines, 160 to 163.
			Data.Chara[num].t_skill_dontTohyo = new List<string>
			{
				sp.m_rs.GetCharaText(3, 160, 0),
				sp.m_rs.GetCharaText(3, 161, 0),
				sp.m_rs.GetCharaText(3, 162, 5),
				sp.m_rs.GetCharaText(3, 163, 0)
			};
			Data.Chara[num].t_skill_kyoryoku = new List<string>
			{
				"",
				sp.m_rs.GetCharaText(3, 164, 1),
				sp.m_rs.GetCharaText(3, 165, 1)
			};
			// t_skill_h_uyamuya, t_skill_h_hangeki and t_skill_h_dojo each hold only one empty
			// string and load no text, so the numbering goes straight from 165 to 166.
			Data.Chara[num].t_skill_h_uyamuya = new List<string>
			{
				""
			};
			Data.Chara[num].t_skill_h_hangeki = new List<string>
			{
				""
			};
			Data.Chara[num].t_skill_h_dojo = new List<string>
			{
				""
			};
			Data.Chara[num].t_skill_h_help = new List<string>
			{
				"",
				sp.m_rs.GetCharaText(3, 166, 5)
			};
			Data.Chara[num].t_skill_h_careful = new List<string>
			{
				sp.m_rs.GetCharaText(3, 167, 0)
			};
			Data.Chara[num].t_skill_dogeza = new List<string>
			{
				sp.m_rs.GetCharaText(3, 168, 3)
			};
			// t_personal is a list of twenty inner lists, with lengths 17, 4, 2, 1, 1, 1, 4, 2, 3,
			// 2, 2, 1, 1, 1, 2, 2, 3, 3, 3, 3. Inner lists 3 to 5 (counting from 0) hold only the
			// literal "|0" with no lookup, and the loaded text uses indices 169 to 223.
			Data.Chara[num].t_personal = new List<List<string>>
			{
				new List<string>
				{
					// The first inner list alone holds seventeen lines, 169 to 185; a few inner
					// lists after it pass 105 or 107 as the third argument, values used nowhere
					// else in the method.
					sp.m_rs.GetCharaText(3, 169, 3),
					sp.m_rs.GetCharaText(3, 170, 0),
					sp.m_rs.GetCharaText(3, 171, 5),
					sp.m_rs.GetCharaText(3, 172, 0),
					sp.m_rs.GetCharaText(3, 173, 0),
					sp.m_rs.GetCharaText(3, 174, 1),
					sp.m_rs.GetCharaText(3, 175, 3),
					sp.m_rs.GetCharaText(3, 176, 0),
					sp.m_rs.GetCharaText(3, 177, 5),
					sp.m_rs.GetCharaText(3, 178, 5),
					sp.m_rs.GetCharaText(3, 179, 1),
					sp.m_rs.GetCharaText(3, 180, 3),
					sp.m_rs.GetCharaText(3, 181, 1),
					sp.m_rs.GetCharaText(3, 182, 1),
					sp.m_rs.GetCharaText(3, 183, 3),
					sp.m_rs.GetCharaText(3, 184, 0),
					sp.m_rs.GetCharaText(3, 185, 5)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(3, 186, 0),
					sp.m_rs.GetCharaText(3, 187, 105),
					sp.m_rs.GetCharaText(3, 188, 5),
					sp.m_rs.GetCharaText(3, 189, 0)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(3, 190, 0),
					sp.m_rs.GetCharaText(3, 191, 1)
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
					sp.m_rs.GetCharaText(3, 192, 3),
					sp.m_rs.GetCharaText(3, 193, 5),
					sp.m_rs.GetCharaText(3, 194, 3),
					sp.m_rs.GetCharaText(3, 195, 5)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(3, 196, 5),
					sp.m_rs.GetCharaText(3, 197, 6)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(3, 198, 1),
					sp.m_rs.GetCharaText(3, 199, 6),
					sp.m_rs.GetCharaText(3, 200, 1)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(3, 201, 5),
					sp.m_rs.GetCharaText(3, 202, 0)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(3, 203, 5),
					sp.m_rs.GetCharaText(3, 204, 3)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(3, 205, 1)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(3, 206, 5)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(3, 207, 0)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(3, 208, 5),
					sp.m_rs.GetCharaText(3, 209, 1)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(3, 210, 5),
					sp.m_rs.GetCharaText(3, 211, 1)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(3, 212, 3),
					sp.m_rs.GetCharaText(3, 213, 5),
					sp.m_rs.GetCharaText(3, 214, 1)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(3, 215, 5),
					sp.m_rs.GetCharaText(3, 216, 6),
					sp.m_rs.GetCharaText(3, 217, 107)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(3, 218, 0),
					sp.m_rs.GetCharaText(3, 219, 105),
					sp.m_rs.GetCharaText(3, 220, 3)
				},
				new List<string>
				{
					sp.m_rs.GetCharaText(3, 221, 105),
					sp.m_rs.GetCharaText(3, 222, 0),
					sp.m_rs.GetCharaText(3, 223, 1)
				}
			};
		}
	}
}
