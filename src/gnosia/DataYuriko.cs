/*
 * Builds one Data.Chara entry's complete profile from text sheet 14: identity and tokki texts, a
 * colour call, neutral personality, cap and starting ability lists, two hp values, then every
 * dialogue list. Rows are consumed in one unbroken run in the order the fields appear. A list's
 * length and place therefore decide its rows, and inserting a row shifts all later lists. Each
 * field receives a new list, so calling again replaces rather than appends. SetYurikoLove sets the
 * same entry's love list, a field SetYuriko does not assign.
 */
using System.Collections.Generic;

namespace gnosia
{
	internal partial class Data
	{
		/// <summary>
		/// Fills slot 9 of Data.Chara with this character's profile. Every text comes from
		/// sp.m_rs.GetCharaText with first argument 14, rows 0 to 179 in the order of the fields
		/// below.
		/// </summary>
		public static void SetYuriko()
		{
			// The slot number lives only in num. Sheet 14 is repeated literally in every call, so
			// retargeting this profile means editing both numbers (slot 9, sheet 14).
			int num = 9;//ユリコID
			// id equals the slot index, 9; the byte cast leaves it unchanged.
			Data.Chara[num].id = (byte)num;
			// Name from row 0. Rows 0 to 7 pass -1 as the final GetCharaText argument, and the
			// dialogue rows from 8 on pass 0.
			Data.Chara[num].name = sp.m_rs.GetCharaText(14, 0, -1);
			Data.Chara[num].sex = 1;//性別 0=男、1=女、2=中性
			// GetGnos reads event bits 0 to 5 of allFlg.
			Data.Chara[num].d_tokkiNum = 6;
			// Rows 1 to 7, seven texts, one for each entry of d_tokkiType.
			Data.Chara[num].d_tokki = new List<string>
			{
				sp.m_rs.GetCharaText(14, 1, -1),
				sp.m_rs.GetCharaText(14, 2, -1),
				sp.m_rs.GetCharaText(14, 3, -1),
				sp.m_rs.GetCharaText(14, 4, -1),
				sp.m_rs.GetCharaText(14, 5, -1),
				sp.m_rs.GetCharaText(14, 6, -1),
				sp.m_rs.GetCharaText(14, 7, -1)
			};
			// Seven zeros, the same length as d_tokki.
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
			// Receives this slot's index, 9, and 0; it runs after name, sex and the tokki lists
			// are set.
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
			// Both hp fields start at 100. The six abil entries start at 0.5, level with their
			// abilMax entries.
			Data.Chara[num].hpMin = 100f;
			Data.Chara[num].hpWithGnos = 100f;
			// An empty string, not a sheet row; sheet reading resumes at row 8 with t_suspect.
			Data.Chara[num].t_keisho = "";
			// 疑う
			Data.Chara[num].t_suspect = new List<string>
			{
				sp.m_rs.GetCharaText(14, 8, 0),
				sp.m_rs.GetCharaText(14, 9, 0),
				sp.m_rs.GetCharaText(14, 10, 0),
				sp.m_rs.GetCharaText(14, 11, 0),
				sp.m_rs.GetCharaText(14, 12, 0),
				sp.m_rs.GetCharaText(14, 13, 0),
				sp.m_rs.GetCharaText(14, 14, 0),
				sp.m_rs.GetCharaText(14, 15, 0)
			};
			// One row, 16. Since t_suspect ended at 15, adding a row anywhere above renumbers
			// every list from here down.
			Data.Chara[num].t_suspect_add = new List<string>
			{
				sp.m_rs.GetCharaText(14, 16, 0)
			};
			// Rows 17 to 22 fill indexes 0 to 5, and two empty strings fill 6 and 7, keeping eight
			// entries like t_suspect.
			Data.Chara[num].t_suspect_r = new List<string>
			{
				sp.m_rs.GetCharaText(14, 17, 0),
				sp.m_rs.GetCharaText(14, 18, 0),
				sp.m_rs.GetCharaText(14, 19, 0),
				sp.m_rs.GetCharaText(14, 20, 0),
				sp.m_rs.GetCharaText(14, 21, 0),
				sp.m_rs.GetCharaText(14, 22, 0),
				"",
				""
			};
			// Rows 23 and 24; the next list starts at 25.
			Data.Chara[num].t_suspected0 = new List<string>
			{
				sp.m_rs.GetCharaText(14, 23, 0),
				sp.m_rs.GetCharaText(14, 24, 0)
			};
			// Seven rows, 25 to 31; t_suspect_t1 below has six, 32 to 37.
			Data.Chara[num].t_suspect_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(14, 25, 0),
				sp.m_rs.GetCharaText(14, 26, 0),
				sp.m_rs.GetCharaText(14, 27, 0),
				sp.m_rs.GetCharaText(14, 28, 0),
				sp.m_rs.GetCharaText(14, 29, 0),
				sp.m_rs.GetCharaText(14, 30, 0),
				sp.m_rs.GetCharaText(14, 31, 0)
			};
			Data.Chara[num].t_suspect_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(14, 32, 0),
				sp.m_rs.GetCharaText(14, 33, 0),
				sp.m_rs.GetCharaText(14, 34, 0),
				sp.m_rs.GetCharaText(14, 35, 0),
				sp.m_rs.GetCharaText(14, 36, 0),
				sp.m_rs.GetCharaText(14, 37, 0)
			};
			// 反論
			Data.Chara[num].t_hanron0 = new List<string>
			{
				sp.m_rs.GetCharaText(14, 38, 0),
				sp.m_rs.GetCharaText(14, 39, 0)
			};
			// Single rows 40, 41 and 42 for t_hanron1, t_hanron_t0 and t_hanron_t1, after
			// t_hanron0's two rows, 38 and 39.
			Data.Chara[num].t_hanron1 = new List<string>
			{
				sp.m_rs.GetCharaText(14, 40, 0)
			};
			Data.Chara[num].t_hanron_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(14, 41, 0)
			};
			Data.Chara[num].t_hanron_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(14, 42, 0)
			};
			// 信じる
			Data.Chara[num].t_trust = new List<string>
			{
				sp.m_rs.GetCharaText(14, 43, 0),
				sp.m_rs.GetCharaText(14, 44, 0),
				sp.m_rs.GetCharaText(14, 45, 0)
			};
			// Rows 46 to 48, three entries like t_trust (43 to 45).
			Data.Chara[num].t_trust_r = new List<string>
			{
				sp.m_rs.GetCharaText(14, 46, 0),
				sp.m_rs.GetCharaText(14, 47, 0),
				sp.m_rs.GetCharaText(14, 48, 0)
			};
			// Seven one-row lists follow, t_trust_t0 through t_thanron_t1, using rows 49 to 55 in
			// order.
			Data.Chara[num].t_trust_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(14, 49, 0)
			};
			Data.Chara[num].t_trust_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(14, 50, 0)
			};
			Data.Chara[num].t_trusted0 = new List<string>
			{
				sp.m_rs.GetCharaText(14, 51, 0)
			};
			Data.Chara[num].t_thanron0 = new List<string>
			{
				sp.m_rs.GetCharaText(14, 52, 0)
			};
			Data.Chara[num].t_thanron1 = new List<string>
			{
				sp.m_rs.GetCharaText(14, 53, 0)
			};
			Data.Chara[num].t_thanron_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(14, 54, 0)
			};
			Data.Chara[num].t_thanron_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(14, 55, 0)
			};
			// 保証
			Data.Chara[num].t_hosho = new List<string>
			{
				sp.m_rs.GetCharaText(14, 56, 0),
				sp.m_rs.GetCharaText(14, 57, 0)
			};
			// Six rows, 58 to 63, flanked by the two-row t_hosho (56, 57), t_hosho_miss (64, 65)
			// and t_hosho_get (66, 67).
			Data.Chara[num].t_hosho_enemy = new List<string>
			{
				sp.m_rs.GetCharaText(14, 58, 0),
				sp.m_rs.GetCharaText(14, 59, 0),
				sp.m_rs.GetCharaText(14, 60, 0),
				sp.m_rs.GetCharaText(14, 61, 0),
				sp.m_rs.GetCharaText(14, 62, 0),
				sp.m_rs.GetCharaText(14, 63, 0)
			};
			Data.Chara[num].t_hosho_miss = new List<string>
			{
				sp.m_rs.GetCharaText(14, 64, 0),
				sp.m_rs.GetCharaText(14, 65, 0)
			};
			Data.Chara[num].t_hosho_get = new List<string>
			{
				sp.m_rs.GetCharaText(14, 66, 0),
				sp.m_rs.GetCharaText(14, 67, 0)
			};
			// 投票
			Data.Chara[num].t_wakare = new List<string>
			{
				sp.m_rs.GetCharaText(14, 68, 0)
			};
			// Rows 68 to 85 cover the voting lists, one row apiece except t_shokei, which takes 73
			// and 74; this is row 69.
			Data.Chara[num].t_co_req = new List<string>
			{
				sp.m_rs.GetCharaText(14, 69, 0)
			};
			Data.Chara[num].t_tohyo_go = new List<string>
			{
				sp.m_rs.GetCharaText(14, 70, 0)
			};
			Data.Chara[num].t_tohyo_mae = new List<string>
			{
				sp.m_rs.GetCharaText(14, 71, 0)
			};
			Data.Chara[num].t_tohyo_sai = new List<string>
			{
				sp.m_rs.GetCharaText(14, 72, 0)
			};
			Data.Chara[num].t_shokei = new List<string>
			{
				sp.m_rs.GetCharaText(14, 73, 0),
				sp.m_rs.GetCharaText(14, 74, 0)
			};
			Data.Chara[num].t_tohyo_kurikaeshi = new List<string>
			{
				sp.m_rs.GetCharaText(14, 75, 0)
			};
			Data.Chara[num].t_tohyo_jeno = new List<string>
			{
				sp.m_rs.GetCharaText(14, 76, 0)
			};
			Data.Chara[num].t_tohyo_alive = new List<string>
			{
				sp.m_rs.GetCharaText(14, 77, 0)
			};
			Data.Chara[num].t_tohyo_jeno_ok = new List<string>
			{
				sp.m_rs.GetCharaText(14, 78, 0)
			};
			Data.Chara[num].t_tohyo_jeno_ng = new List<string>
			{
				sp.m_rs.GetCharaText(14, 79, 0)
			};
			Data.Chara[num].t_tohyo_alive_ok = new List<string>
			{
				sp.m_rs.GetCharaText(14, 80, 0)
			};
			Data.Chara[num].t_tohyo_alive_ng = new List<string>
			{
				sp.m_rs.GetCharaText(14, 81, 0)
			};
			Data.Chara[num].t_tohyo_jeno_kettei = new List<string>
			{
				sp.m_rs.GetCharaText(14, 82, 0)
			};
			Data.Chara[num].t_tohyo_alive_kettei = new List<string>
			{
				sp.m_rs.GetCharaText(14, 83, 0)
			};
			Data.Chara[num].t_tohyo_hitei = new List<string>
			{
				sp.m_rs.GetCharaText(14, 84, 0)
			};
			Data.Chara[num].t_tohyo_dame = new List<string>
			{
				sp.m_rs.GetCharaText(14, 85, 0)
			};
			// CO（役職の並び）
			Data.Chara[num].t_co = new List<string>
			{
				sp.m_rs.GetCharaText(14, 86, 0),
				sp.m_rs.GetCharaText(14, 87, 0),
				sp.m_rs.GetCharaText(14, 88, 0),
				sp.m_rs.GetCharaText(14, 89, 0),
				sp.m_rs.GetCharaText(14, 90, 0),
				sp.m_rs.GetCharaText(14, 91, 0),
				sp.m_rs.GetCharaText(14, 92, 0),
				sp.m_rs.GetCharaText(14, 93, 0),
				sp.m_rs.GetCharaText(14, 94, 0)
			};
			// Each of t_co, t_co_find and t_co_taiko has nine rows, so for index k the rows are
			// 86+k, 95+k and 104+k; index 8 reads 94, 103 and 112.
			Data.Chara[num].t_co_find = new List<string>
			{
				sp.m_rs.GetCharaText(14, 95, 0),
				sp.m_rs.GetCharaText(14, 96, 0),
				sp.m_rs.GetCharaText(14, 97, 0),
				sp.m_rs.GetCharaText(14, 98, 0),
				sp.m_rs.GetCharaText(14, 99, 0),
				sp.m_rs.GetCharaText(14, 100, 0),
				sp.m_rs.GetCharaText(14, 101, 0),
				sp.m_rs.GetCharaText(14, 102, 0),
				sp.m_rs.GetCharaText(14, 103, 0)
			};
			Data.Chara[num].t_co_taiko = new List<string>
			{
				sp.m_rs.GetCharaText(14, 104, 0),
				sp.m_rs.GetCharaText(14, 105, 0),
				sp.m_rs.GetCharaText(14, 106, 0),
				sp.m_rs.GetCharaText(14, 107, 0),
				sp.m_rs.GetCharaText(14, 108, 0),
				sp.m_rs.GetCharaText(14, 109, 0),
				sp.m_rs.GetCharaText(14, 110, 0),
				sp.m_rs.GetCharaText(14, 111, 0),
				sp.m_rs.GetCharaText(14, 112, 0)
			};
			// スキル
			Data.Chara[num].t_skill_sayNingen = new List<string>
			{
				sp.m_rs.GetCharaText(14, 113, 0),
				sp.m_rs.GetCharaText(14, 114, 0),
				sp.m_rs.GetCharaText(14, 115, 0),
				sp.m_rs.GetCharaText(14, 116, 0),
				sp.m_rs.GetCharaText(14, 117, 0),
				sp.m_rs.GetCharaText(14, 118, 0),
				sp.m_rs.GetCharaText(14, 119, 0)
			};
			// t_skill_sayNingen, t_skill_zatsudan and t_skill_roller take seven rows each, 21 in
			// all from 113 to 133.
			Data.Chara[num].t_skill_zatsudan = new List<string>
			{
				sp.m_rs.GetCharaText(14, 120, 0),
				sp.m_rs.GetCharaText(14, 121, 0),
				sp.m_rs.GetCharaText(14, 122, 0),
				sp.m_rs.GetCharaText(14, 123, 0),
				sp.m_rs.GetCharaText(14, 124, 0),
				sp.m_rs.GetCharaText(14, 125, 0),
				sp.m_rs.GetCharaText(14, 126, 0)
			};
			Data.Chara[num].t_skill_roller = new List<string>
			{
				sp.m_rs.GetCharaText(14, 127, 0),
				sp.m_rs.GetCharaText(14, 128, 0),
				sp.m_rs.GetCharaText(14, 129, 0),
				sp.m_rs.GetCharaText(14, 130, 0),
				sp.m_rs.GetCharaText(14, 131, 0),
				sp.m_rs.GetCharaText(14, 132, 0),
				sp.m_rs.GetCharaText(14, 133, 0)
			};
			// Eight rows, 134 to 141, more than any other skill list. t_skill_dontTohyo then takes
			// four, 142 to 145, and t_skill_kyoryoku three, 146 to 148.
			Data.Chara[num].t_skill_doTohyo = new List<string>
			{
				sp.m_rs.GetCharaText(14, 134, 0),
				sp.m_rs.GetCharaText(14, 135, 0),
				sp.m_rs.GetCharaText(14, 136, 0),
				sp.m_rs.GetCharaText(14, 137, 0),
				sp.m_rs.GetCharaText(14, 138, 0),
				sp.m_rs.GetCharaText(14, 139, 0),
				sp.m_rs.GetCharaText(14, 140, 0),
				sp.m_rs.GetCharaText(14, 141, 0)
			};
			Data.Chara[num].t_skill_dontTohyo = new List<string>
			{
				sp.m_rs.GetCharaText(14, 142, 0),
				sp.m_rs.GetCharaText(14, 143, 0),
				sp.m_rs.GetCharaText(14, 144, 0),
				sp.m_rs.GetCharaText(14, 145, 0)
			};
			Data.Chara[num].t_skill_kyoryoku = new List<string>
			{
				sp.m_rs.GetCharaText(14, 146, 0),
				sp.m_rs.GetCharaText(14, 147, 0),
				sp.m_rs.GetCharaText(14, 148, 0)
			};
			// Rows 149 and 150 go one each to t_skill_t_doui and t_skill_t_hanronKinshi;
			// t_skill_t_kyakushoku follows with 151 to 154.
			Data.Chara[num].t_skill_t_doui = new List<string>
			{
				sp.m_rs.GetCharaText(14, 149, 0)
			};
			Data.Chara[num].t_skill_t_hanronKinshi = new List<string>
			{
				sp.m_rs.GetCharaText(14, 150, 0)
			};
			Data.Chara[num].t_skill_t_kyakushoku = new List<string>
			{
				sp.m_rs.GetCharaText(14, 151, 0),
				sp.m_rs.GetCharaText(14, 152, 0),
				sp.m_rs.GetCharaText(14, 153, 0),
				sp.m_rs.GetCharaText(14, 154, 0)
			};
			// The five t_skill_h_ lists use rows 155 to 160, one row each except t_skill_h_help
			// (158, 159).
			Data.Chara[num].t_skill_h_uyamuya = new List<string>
			{
				sp.m_rs.GetCharaText(14, 155, 0)
			};
			Data.Chara[num].t_skill_h_hangeki = new List<string>
			{
				sp.m_rs.GetCharaText(14, 156, 0)
			};
			Data.Chara[num].t_skill_h_dojo = new List<string>
			{
				sp.m_rs.GetCharaText(14, 157, 0)
			};
			Data.Chara[num].t_skill_h_help = new List<string>
			{
				sp.m_rs.GetCharaText(14, 158, 0),
				sp.m_rs.GetCharaText(14, 159, 0)
			};
			Data.Chara[num].t_skill_h_careful = new List<string>
			{
				sp.m_rs.GetCharaText(14, 160, 0)
			};
			// Rows 161 and 162, the last before the seventeen rows of t_personal.
			Data.Chara[num].t_skill_dogeza = new List<string>
			{
				sp.m_rs.GetCharaText(14, 161, 0),
				sp.m_rs.GetCharaText(14, 162, 0)
			};
			// 特に理由はない
			Data.Chara[num].t_personal = new List<List<string>>
			{
				new List<string>
				{
					// The only inner list, rows 163 to 179; row 179 is the last this method reads,
					// and t_personal[0] is its sole element.
					sp.m_rs.GetCharaText(14, 163, 0),
					sp.m_rs.GetCharaText(14, 164, 0),
					sp.m_rs.GetCharaText(14, 165, 0),
					sp.m_rs.GetCharaText(14, 166, 0),
					sp.m_rs.GetCharaText(14, 167, 0),
					sp.m_rs.GetCharaText(14, 168, 0),
					sp.m_rs.GetCharaText(14, 169, 0),
					sp.m_rs.GetCharaText(14, 170, 0),
					sp.m_rs.GetCharaText(14, 171, 0),
					sp.m_rs.GetCharaText(14, 172, 0),
					sp.m_rs.GetCharaText(14, 173, 0),
					sp.m_rs.GetCharaText(14, 174, 0),
					sp.m_rs.GetCharaText(14, 175, 0),
					sp.m_rs.GetCharaText(14, 176, 0),
					sp.m_rs.GetCharaText(14, 177, 0),
					sp.m_rs.GetCharaText(14, 178, 0),
					sp.m_rs.GetCharaText(14, 179, 0)
				}
			};
		}

		/// <summary>
		/// Sets the starting love list of the character at index 9: 24 entries, one per list
		/// position, all at the neutral 0.5.
		/// </summary>
		public static void SetYurikoLove()
		{
			// Binding by ref makes the love assignment at the end land in the Data.Chara[9]
			// element held by the table.
			ref Data.CharaData charaData = ref Data.Chara[9];
			// Built fresh on each call, so calling twice leaves 24 entries, not 48.
			List<float> list = new List<float>();
			// Indexes 0 to 23 in order; the list's Count equals the number of Add calls, so
			// removing one shortens love to 23.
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
			// Replaces the whole love list of this entry; no other field is changed here.
			charaData.love = list;
		}
	}
}
