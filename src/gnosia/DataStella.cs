/*
 * Builds one Data.Chara entry's full profile: name, sex and tokki texts plus a colour call first,
 * then neutral personality, ability cap and starting ability lists, the two hp values and every
 * dialogue list. All texts come from one gap-free run of rows on a single sheet, handed out list
 * by list in the order written. A list's length and position therefore fix its rows, and inserting
 * a row shifts every later list. Each field receives a new list, so a repeat call replaces rather
 * than appends. SetStellaLove sets the same entry's love list, a field SetStella does not assign.
 */
using System.Collections.Generic;

namespace gnosia
{
	internal partial class Data
	{
		/// <summary>
		/// Fills slot 4 of Data.Chara with this character's profile. Every text comes from
		/// sp.m_rs.GetCharaText with first argument 13, rows 0 to 179 in the order of the fields
		/// below.
		/// </summary>
		public static void SetStella()
		{
			// num drives only the table index. Sheet 13 is a literal in each GetCharaText call and
			// would not move with it, so the slot (4) and the sheet (13) must be changed together
			// by hand.
			int num = 4;//ステラID
			// id repeats the slot index, 4; the byte cast keeps it unchanged.
			Data.Chara[num].id = (byte)num;
			// Row 0 is the name. The name and tokki rows pass -1 as the last GetCharaText
			// argument, while every dialogue row from 8 on passes 0.
			Data.Chara[num].name = sp.m_rs.GetCharaText(13, 0, -1);
			Data.Chara[num].sex = 1;//性別 0=男、1=女、2=中性
			// GetGnos reads event bits 0 to 5 of allFlg.
			Data.Chara[num].d_tokkiNum = 6;
			// Seven texts, rows 1 to 7; d_tokkiType below has one entry for each.
			Data.Chara[num].d_tokki = new List<string>
			{
				sp.m_rs.GetCharaText(13, 1, -1),
				sp.m_rs.GetCharaText(13, 2, -1),
				sp.m_rs.GetCharaText(13, 3, -1),
				sp.m_rs.GetCharaText(13, 4, -1),
				sp.m_rs.GetCharaText(13, 5, -1),
				sp.m_rs.GetCharaText(13, 6, -1),
				sp.m_rs.GetCharaText(13, 7, -1)
			};
			// Seven zeros, matching d_tokki's seven entries by index.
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
			// Called after the text fields and before the numeric lists, with this slot's index
			// and 0; SetTakashi has no such call for slot 0.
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
			// hpMin and hpWithGnos get the same value, 100. abil already starts equal to abilMax,
			// at 0.5 in all six entries.
			Data.Chara[num].hpMin = 100f;
			Data.Chara[num].hpWithGnos = 100f;
			// The one text field set without reading the sheet; dialogue rows for this character
			// start at 8, right after the seven tokki rows.
			Data.Chara[num].t_keisho = "";
			// 疑う
			Data.Chara[num].t_suspect = new List<string>
			{
				sp.m_rs.GetCharaText(13, 8, 0),
				sp.m_rs.GetCharaText(13, 9, 0),
				sp.m_rs.GetCharaText(13, 10, 0),
				sp.m_rs.GetCharaText(13, 11, 0),
				sp.m_rs.GetCharaText(13, 12, 0),
				sp.m_rs.GetCharaText(13, 13, 0),
				sp.m_rs.GetCharaText(13, 14, 0),
				sp.m_rs.GetCharaText(13, 15, 0)
			};
			// Row 16 only. t_suspect ended at 15, so every list from here on moves if a row is
			// inserted earlier.
			Data.Chara[num].t_suspect_add = new List<string>
			{
				sp.m_rs.GetCharaText(13, 16, 0)
			};
			// Six sheet rows, 17 to 22, fill indexes 0 to 5, then two empty strings fill 6 and 7,
			// so this list is as long as t_suspect (eight).
			Data.Chara[num].t_suspect_r = new List<string>
			{
				sp.m_rs.GetCharaText(13, 17, 0),
				sp.m_rs.GetCharaText(13, 18, 0),
				sp.m_rs.GetCharaText(13, 19, 0),
				sp.m_rs.GetCharaText(13, 20, 0),
				sp.m_rs.GetCharaText(13, 21, 0),
				sp.m_rs.GetCharaText(13, 22, 0),
				"",
				""
			};
			// Rows 23 and 24; t_suspect_t0 picks up at 25.
			Data.Chara[num].t_suspected0 = new List<string>
			{
				sp.m_rs.GetCharaText(13, 23, 0),
				sp.m_rs.GetCharaText(13, 24, 0)
			};
			// Seven rows, 25 to 31; t_suspect_t1 then takes six, 32 to 37.
			Data.Chara[num].t_suspect_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(13, 25, 0),
				sp.m_rs.GetCharaText(13, 26, 0),
				sp.m_rs.GetCharaText(13, 27, 0),
				sp.m_rs.GetCharaText(13, 28, 0),
				sp.m_rs.GetCharaText(13, 29, 0),
				sp.m_rs.GetCharaText(13, 30, 0),
				sp.m_rs.GetCharaText(13, 31, 0)
			};
			Data.Chara[num].t_suspect_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(13, 32, 0),
				sp.m_rs.GetCharaText(13, 33, 0),
				sp.m_rs.GetCharaText(13, 34, 0),
				sp.m_rs.GetCharaText(13, 35, 0),
				sp.m_rs.GetCharaText(13, 36, 0),
				sp.m_rs.GetCharaText(13, 37, 0)
			};
			// 反論
			Data.Chara[num].t_hanron0 = new List<string>
			{
				sp.m_rs.GetCharaText(13, 38, 0),
				sp.m_rs.GetCharaText(13, 39, 0)
			};
			// t_hanron1, t_hanron_t0 and t_hanron_t1 hold one row each, 40, 41 and 42, after
			// t_hanron0's 38 and 39.
			Data.Chara[num].t_hanron1 = new List<string>
			{
				sp.m_rs.GetCharaText(13, 40, 0)
			};
			Data.Chara[num].t_hanron_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(13, 41, 0)
			};
			Data.Chara[num].t_hanron_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(13, 42, 0)
			};
			// 信じる
			Data.Chara[num].t_trust = new List<string>
			{
				sp.m_rs.GetCharaText(13, 43, 0),
				sp.m_rs.GetCharaText(13, 44, 0),
				sp.m_rs.GetCharaText(13, 45, 0)
			};
			// Three rows, 46 to 48, the same count as t_trust's 43 to 45.
			Data.Chara[num].t_trust_r = new List<string>
			{
				sp.m_rs.GetCharaText(13, 46, 0),
				sp.m_rs.GetCharaText(13, 47, 0),
				sp.m_rs.GetCharaText(13, 48, 0)
			};
			// The next seven lists, t_trust_t0 to t_thanron_t1, hold one row each, 49 to 55.
			Data.Chara[num].t_trust_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(13, 49, 0)
			};
			Data.Chara[num].t_trust_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(13, 50, 0)
			};
			Data.Chara[num].t_trusted0 = new List<string>
			{
				sp.m_rs.GetCharaText(13, 51, 0)
			};
			Data.Chara[num].t_thanron0 = new List<string>
			{
				sp.m_rs.GetCharaText(13, 52, 0)
			};
			Data.Chara[num].t_thanron1 = new List<string>
			{
				sp.m_rs.GetCharaText(13, 53, 0)
			};
			Data.Chara[num].t_thanron_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(13, 54, 0)
			};
			Data.Chara[num].t_thanron_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(13, 55, 0)
			};
			// 保証
			Data.Chara[num].t_hosho = new List<string>
			{
				sp.m_rs.GetCharaText(13, 56, 0),
				sp.m_rs.GetCharaText(13, 57, 0)
			};
			// Six rows, 58 to 63; the other t_hosho lists around it take two each: 56 to 57, 64 to
			// 65 and 66 to 67.
			Data.Chara[num].t_hosho_enemy = new List<string>
			{
				sp.m_rs.GetCharaText(13, 58, 0),
				sp.m_rs.GetCharaText(13, 59, 0),
				sp.m_rs.GetCharaText(13, 60, 0),
				sp.m_rs.GetCharaText(13, 61, 0),
				sp.m_rs.GetCharaText(13, 62, 0),
				sp.m_rs.GetCharaText(13, 63, 0)
			};
			Data.Chara[num].t_hosho_miss = new List<string>
			{
				sp.m_rs.GetCharaText(13, 64, 0),
				sp.m_rs.GetCharaText(13, 65, 0)
			};
			Data.Chara[num].t_hosho_get = new List<string>
			{
				sp.m_rs.GetCharaText(13, 66, 0),
				sp.m_rs.GetCharaText(13, 67, 0)
			};
			// 投票
			Data.Chara[num].t_wakare = new List<string>
			{
				sp.m_rs.GetCharaText(13, 68, 0)
			};
			// In the voting block, rows 68 to 85, every list holds one row except t_shokei, which
			// takes 73 and 74; t_co_req is row 69.
			Data.Chara[num].t_co_req = new List<string>
			{
				sp.m_rs.GetCharaText(13, 69, 0)
			};
			Data.Chara[num].t_tohyo_go = new List<string>
			{
				sp.m_rs.GetCharaText(13, 70, 0)
			};
			Data.Chara[num].t_tohyo_mae = new List<string>
			{
				sp.m_rs.GetCharaText(13, 71, 0)
			};
			Data.Chara[num].t_tohyo_sai = new List<string>
			{
				sp.m_rs.GetCharaText(13, 72, 0)
			};
			Data.Chara[num].t_shokei = new List<string>
			{
				sp.m_rs.GetCharaText(13, 73, 0),
				sp.m_rs.GetCharaText(13, 74, 0)
			};
			Data.Chara[num].t_tohyo_kurikaeshi = new List<string>
			{
				sp.m_rs.GetCharaText(13, 75, 0)
			};
			Data.Chara[num].t_tohyo_jeno = new List<string>
			{
				sp.m_rs.GetCharaText(13, 76, 0)
			};
			Data.Chara[num].t_tohyo_alive = new List<string>
			{
				sp.m_rs.GetCharaText(13, 77, 0)
			};
			Data.Chara[num].t_tohyo_jeno_ok = new List<string>
			{
				sp.m_rs.GetCharaText(13, 78, 0)
			};
			Data.Chara[num].t_tohyo_jeno_ng = new List<string>
			{
				sp.m_rs.GetCharaText(13, 79, 0)
			};
			Data.Chara[num].t_tohyo_alive_ok = new List<string>
			{
				sp.m_rs.GetCharaText(13, 80, 0)
			};
			Data.Chara[num].t_tohyo_alive_ng = new List<string>
			{
				sp.m_rs.GetCharaText(13, 81, 0)
			};
			Data.Chara[num].t_tohyo_jeno_kettei = new List<string>
			{
				sp.m_rs.GetCharaText(13, 82, 0)
			};
			Data.Chara[num].t_tohyo_alive_kettei = new List<string>
			{
				sp.m_rs.GetCharaText(13, 83, 0)
			};
			Data.Chara[num].t_tohyo_hitei = new List<string>
			{
				sp.m_rs.GetCharaText(13, 84, 0)
			};
			Data.Chara[num].t_tohyo_dame = new List<string>
			{
				sp.m_rs.GetCharaText(13, 85, 0)
			};
			// CO（役職の並び）
			Data.Chara[num].t_co = new List<string>
			{
				sp.m_rs.GetCharaText(13, 86, 0),
				sp.m_rs.GetCharaText(13, 87, 0),
				sp.m_rs.GetCharaText(13, 88, 0),
				sp.m_rs.GetCharaText(13, 89, 0),
				sp.m_rs.GetCharaText(13, 90, 0),
				sp.m_rs.GetCharaText(13, 91, 0),
				sp.m_rs.GetCharaText(13, 92, 0),
				sp.m_rs.GetCharaText(13, 93, 0),
				sp.m_rs.GetCharaText(13, 94, 0)
			};
			// t_co, t_co_find and t_co_taiko are nine rows each. Index k of them comes from rows
			// 86+k, 95+k and 104+k; for example, index 2 comes from 88, 97 and 106.
			Data.Chara[num].t_co_find = new List<string>
			{
				sp.m_rs.GetCharaText(13, 95, 0),
				sp.m_rs.GetCharaText(13, 96, 0),
				sp.m_rs.GetCharaText(13, 97, 0),
				sp.m_rs.GetCharaText(13, 98, 0),
				sp.m_rs.GetCharaText(13, 99, 0),
				sp.m_rs.GetCharaText(13, 100, 0),
				sp.m_rs.GetCharaText(13, 101, 0),
				sp.m_rs.GetCharaText(13, 102, 0),
				sp.m_rs.GetCharaText(13, 103, 0)
			};
			Data.Chara[num].t_co_taiko = new List<string>
			{
				sp.m_rs.GetCharaText(13, 104, 0),
				sp.m_rs.GetCharaText(13, 105, 0),
				sp.m_rs.GetCharaText(13, 106, 0),
				sp.m_rs.GetCharaText(13, 107, 0),
				sp.m_rs.GetCharaText(13, 108, 0),
				sp.m_rs.GetCharaText(13, 109, 0),
				sp.m_rs.GetCharaText(13, 110, 0),
				sp.m_rs.GetCharaText(13, 111, 0),
				sp.m_rs.GetCharaText(13, 112, 0)
			};
			// スキル
			Data.Chara[num].t_skill_sayNingen = new List<string>
			{
				sp.m_rs.GetCharaText(13, 113, 0),
				sp.m_rs.GetCharaText(13, 114, 0),
				sp.m_rs.GetCharaText(13, 115, 0),
				sp.m_rs.GetCharaText(13, 116, 0),
				sp.m_rs.GetCharaText(13, 117, 0),
				sp.m_rs.GetCharaText(13, 118, 0),
				sp.m_rs.GetCharaText(13, 119, 0)
			};
			// The first three skill lists take seven rows each: 113 to 119, 120 to 126 and 127 to
			// 133.
			Data.Chara[num].t_skill_zatsudan = new List<string>
			{
				sp.m_rs.GetCharaText(13, 120, 0),
				sp.m_rs.GetCharaText(13, 121, 0),
				sp.m_rs.GetCharaText(13, 122, 0),
				sp.m_rs.GetCharaText(13, 123, 0),
				sp.m_rs.GetCharaText(13, 124, 0),
				sp.m_rs.GetCharaText(13, 125, 0),
				sp.m_rs.GetCharaText(13, 126, 0)
			};
			Data.Chara[num].t_skill_roller = new List<string>
			{
				sp.m_rs.GetCharaText(13, 127, 0),
				sp.m_rs.GetCharaText(13, 128, 0),
				sp.m_rs.GetCharaText(13, 129, 0),
				sp.m_rs.GetCharaText(13, 130, 0),
				sp.m_rs.GetCharaText(13, 131, 0),
				sp.m_rs.GetCharaText(13, 132, 0),
				sp.m_rs.GetCharaText(13, 133, 0)
			};
			// Eight rows, 134 to 141, the longest skill list; t_skill_dontTohyo follows with 142
			// to 145.
			Data.Chara[num].t_skill_doTohyo = new List<string>
			{
				sp.m_rs.GetCharaText(13, 134, 0),
				sp.m_rs.GetCharaText(13, 135, 0),
				sp.m_rs.GetCharaText(13, 136, 0),
				sp.m_rs.GetCharaText(13, 137, 0),
				sp.m_rs.GetCharaText(13, 138, 0),
				sp.m_rs.GetCharaText(13, 139, 0),
				sp.m_rs.GetCharaText(13, 140, 0),
				sp.m_rs.GetCharaText(13, 141, 0)
			};
			Data.Chara[num].t_skill_dontTohyo = new List<string>
			{
				sp.m_rs.GetCharaText(13, 142, 0),
				sp.m_rs.GetCharaText(13, 143, 0),
				sp.m_rs.GetCharaText(13, 144, 0),
				sp.m_rs.GetCharaText(13, 145, 0)
			};
			Data.Chara[num].t_skill_kyoryoku = new List<string>
			{
				sp.m_rs.GetCharaText(13, 146, 0),
				sp.m_rs.GetCharaText(13, 147, 0),
				sp.m_rs.GetCharaText(13, 148, 0)
			};
			// One row each for t_skill_t_doui (149) and t_skill_t_hanronKinshi (150), then four
			// for t_skill_t_kyakushoku (151 to 154).
			Data.Chara[num].t_skill_t_doui = new List<string>
			{
				sp.m_rs.GetCharaText(13, 149, 0)
			};
			Data.Chara[num].t_skill_t_hanronKinshi = new List<string>
			{
				sp.m_rs.GetCharaText(13, 150, 0)
			};
			Data.Chara[num].t_skill_t_kyakushoku = new List<string>
			{
				sp.m_rs.GetCharaText(13, 151, 0),
				sp.m_rs.GetCharaText(13, 152, 0),
				sp.m_rs.GetCharaText(13, 153, 0),
				sp.m_rs.GetCharaText(13, 154, 0)
			};
			// Rows 155 to 160 go to the five t_skill_h_ lists, one each except t_skill_h_help,
			// which takes 158 and 159.
			Data.Chara[num].t_skill_h_uyamuya = new List<string>
			{
				sp.m_rs.GetCharaText(13, 155, 0)
			};
			Data.Chara[num].t_skill_h_hangeki = new List<string>
			{
				sp.m_rs.GetCharaText(13, 156, 0)
			};
			Data.Chara[num].t_skill_h_dojo = new List<string>
			{
				sp.m_rs.GetCharaText(13, 157, 0)
			};
			Data.Chara[num].t_skill_h_help = new List<string>
			{
				sp.m_rs.GetCharaText(13, 158, 0),
				sp.m_rs.GetCharaText(13, 159, 0)
			};
			Data.Chara[num].t_skill_h_careful = new List<string>
			{
				sp.m_rs.GetCharaText(13, 160, 0)
			};
			// Rows 161 and 162; t_personal takes the rest.
			Data.Chara[num].t_skill_dogeza = new List<string>
			{
				sp.m_rs.GetCharaText(13, 161, 0),
				sp.m_rs.GetCharaText(13, 162, 0)
			};
			// 特に理由はない
			Data.Chara[num].t_personal = new List<List<string>>
			{
				new List<string>
				{
					// A single inner list of seventeen rows, 163 to 179; t_personal has one
					// element, so only index 0 is valid.
					sp.m_rs.GetCharaText(13, 163, 0),
					sp.m_rs.GetCharaText(13, 164, 0),
					sp.m_rs.GetCharaText(13, 165, 0),
					sp.m_rs.GetCharaText(13, 166, 0),
					sp.m_rs.GetCharaText(13, 167, 0),
					sp.m_rs.GetCharaText(13, 168, 0),
					sp.m_rs.GetCharaText(13, 169, 0),
					sp.m_rs.GetCharaText(13, 170, 0),
					sp.m_rs.GetCharaText(13, 171, 0),
					sp.m_rs.GetCharaText(13, 172, 0),
					sp.m_rs.GetCharaText(13, 173, 0),
					sp.m_rs.GetCharaText(13, 174, 0),
					sp.m_rs.GetCharaText(13, 175, 0),
					sp.m_rs.GetCharaText(13, 176, 0),
					sp.m_rs.GetCharaText(13, 177, 0),
					sp.m_rs.GetCharaText(13, 178, 0),
					sp.m_rs.GetCharaText(13, 179, 0)
				}
			};
		}

		/// <summary>
		/// Sets the starting love list of the character at index 4: 24 entries, one per list
		/// position, all at the neutral 0.5.
		/// </summary>
		public static void SetStellaLove()
		{
			// The ref local aliases the stored Data.Chara[4] element, so assigning love below
			// changes the table entry itself.
			ref Data.CharaData charaData = ref Data.Chara[4];
			// A new list each call, so repeated calls replace love instead of extending it; its
			// final Count is 24.
			List<float> list = new List<float>();
			// Twenty-four Add calls follow, filling indexes 0 to 23; the Count of love is exactly
			// the number of these calls.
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
			// Replaces whatever love list the entry held; nothing else in the entry is touched.
			charaData.love = list;
		}
	}
}
