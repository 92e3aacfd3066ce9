/*
 * Builds the player's personality, starting ability and dialogue lists in the shared Data.Chara
 * table from consecutive text rows. The rows are handed out list by list in the order written, so
 * a list's length and place in the sequence decide which rows it receives. Every field gets a
 * newly built list, so a second call replaces the old lists instead of appending to them. Unlike
 * SetStella and SetYuriko, it sets no name, sex, tokki, abilMax, hp or colour field, so those keep
 * whatever the slot already held.
 */
using System.Collections.Generic;

namespace gnosia
{
	internal partial class Data
	{
		/// <summary>
		/// Fills slot 0 of Data.Chara, the player. The player's own values (name, sex, abilities
		/// and colour) come from the save: GetFromBaseData and the setup screen write them from
		/// baseData.takashiName/takashiSex/takashiAbil/takashiColor into the lists made here.
		/// Until then abil holds the setup's start values. The player speaks through the same t_
		/// lists as the others (the discussion reads Data.Chara[0].t_suspect and the like when
		/// the player acts): rows 8 to 179 of GetCharaText sheet 0, in the order of Data.SetCipi.
		/// </summary>
		public static void SetTakashi()
		{
			// Only the Data.Chara index follows num. The sheet number 0 is written literally in
			// every GetCharaText call, so pointing num at another slot would still load sheet 0's
			// lines.
			int num = 0;//主人公ID
			// id copies the slot index, 0 here; the byte cast keeps any index from 0 to 255
			// unchanged.
			Data.Chara[num].id = (byte)num;
			// 性格：どれも中間。GetAttrが席のない時に返す値と同じ
			Data.Chara[num].attr = new List<float>
			{
				0.5f,
				0.5f,
				0.5f,
				0.5f,
				0.5f,
				0.5f
			};
			// 初期ステータス：設定画面の最小値1（takashiAbil / 50）
			Data.Chara[num].abil = new List<float>
			{
				0.02f,
				0.02f,
				0.02f,
				0.02f,
				0.02f,
				0.02f
			};
			// 疑う
			Data.Chara[num].t_suspect = new List<string>
			{
				sp.m_rs.GetCharaText(0, 8, 0),
				sp.m_rs.GetCharaText(0, 9, 0),
				sp.m_rs.GetCharaText(0, 10, 0),
				sp.m_rs.GetCharaText(0, 11, 0),
				sp.m_rs.GetCharaText(0, 12, 0),
				sp.m_rs.GetCharaText(0, 13, 0),
				sp.m_rs.GetCharaText(0, 14, 0),
				sp.m_rs.GetCharaText(0, 15, 0)
			};
			// Takes row 16 alone. The t_suspect rows end at 15, so this list and every later one
			// shift if a row is added above.
			Data.Chara[num].t_suspect_add = new List<string>
			{
				sp.m_rs.GetCharaText(0, 16, 0)
			};
			// Eight entries from six sheet rows: rows 17 to 22 fill indexes 0 to 5, and the two
			// empty strings fill 6 and 7, giving the same length as t_suspect's eight.
			Data.Chara[num].t_suspect_r = new List<string>
			{
				sp.m_rs.GetCharaText(0, 17, 0),
				sp.m_rs.GetCharaText(0, 18, 0),
				sp.m_rs.GetCharaText(0, 19, 0),
				sp.m_rs.GetCharaText(0, 20, 0),
				sp.m_rs.GetCharaText(0, 21, 0),
				sp.m_rs.GetCharaText(0, 22, 0),
				"",
				""
			};
			// Two entries from rows 23 and 24; t_suspect_t0 then continues at 25, so the row
			// blocks stay contiguous.
			Data.Chara[num].t_suspected0 = new List<string>
			{
				sp.m_rs.GetCharaText(0, 23, 0),
				sp.m_rs.GetCharaText(0, 24, 0)
			};
			// Seven entries, rows 25 to 31, one more than t_suspect_t1's six.
			Data.Chara[num].t_suspect_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(0, 25, 0),
				sp.m_rs.GetCharaText(0, 26, 0),
				sp.m_rs.GetCharaText(0, 27, 0),
				sp.m_rs.GetCharaText(0, 28, 0),
				sp.m_rs.GetCharaText(0, 29, 0),
				sp.m_rs.GetCharaText(0, 30, 0),
				sp.m_rs.GetCharaText(0, 31, 0)
			};
			// Six rows, 32 to 37; the 反論 block then begins at 38.
			Data.Chara[num].t_suspect_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(0, 32, 0),
				sp.m_rs.GetCharaText(0, 33, 0),
				sp.m_rs.GetCharaText(0, 34, 0),
				sp.m_rs.GetCharaText(0, 35, 0),
				sp.m_rs.GetCharaText(0, 36, 0),
				sp.m_rs.GetCharaText(0, 37, 0)
			};
			// 反論
			Data.Chara[num].t_hanron0 = new List<string>
			{
				sp.m_rs.GetCharaText(0, 38, 0),
				sp.m_rs.GetCharaText(0, 39, 0)
			};
			// t_hanron1, t_hanron_t0 and t_hanron_t1 each hold one row, 40, 41 and 42 in turn,
			// after t_hanron0 took 38 and 39.
			Data.Chara[num].t_hanron1 = new List<string>
			{
				sp.m_rs.GetCharaText(0, 40, 0)
			};
			Data.Chara[num].t_hanron_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(0, 41, 0)
			};
			Data.Chara[num].t_hanron_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(0, 42, 0)
			};
			// 信じる
			Data.Chara[num].t_trust = new List<string>
			{
				sp.m_rs.GetCharaText(0, 43, 0),
				sp.m_rs.GetCharaText(0, 44, 0),
				sp.m_rs.GetCharaText(0, 45, 0)
			};
			// Three entries, rows 46 to 48, matching t_trust's three (43 to 45).
			Data.Chara[num].t_trust_r = new List<string>
			{
				sp.m_rs.GetCharaText(0, 46, 0),
				sp.m_rs.GetCharaText(0, 47, 0),
				sp.m_rs.GetCharaText(0, 48, 0)
			};
			// From here to t_thanron_t1 each list has one row, 49 through 55, so seven lists
			// consume seven rows.
			Data.Chara[num].t_trust_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(0, 49, 0)
			};
			Data.Chara[num].t_trust_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(0, 50, 0)
			};
			Data.Chara[num].t_trusted0 = new List<string>
			{
				sp.m_rs.GetCharaText(0, 51, 0)
			};
			Data.Chara[num].t_thanron0 = new List<string>
			{
				sp.m_rs.GetCharaText(0, 52, 0)
			};
			Data.Chara[num].t_thanron1 = new List<string>
			{
				sp.m_rs.GetCharaText(0, 53, 0)
			};
			Data.Chara[num].t_thanron_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(0, 54, 0)
			};
			Data.Chara[num].t_thanron_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(0, 55, 0)
			};
			// 保証
			Data.Chara[num].t_hosho = new List<string>
			{
				sp.m_rs.GetCharaText(0, 56, 0),
				sp.m_rs.GetCharaText(0, 57, 0)
			};
			// Six entries, rows 58 to 63. It sits between the two-row t_hosho (56, 57) and the
			// two-row t_hosho_miss and t_hosho_get (64 to 67).
			Data.Chara[num].t_hosho_enemy = new List<string>
			{
				sp.m_rs.GetCharaText(0, 58, 0),
				sp.m_rs.GetCharaText(0, 59, 0),
				sp.m_rs.GetCharaText(0, 60, 0),
				sp.m_rs.GetCharaText(0, 61, 0),
				sp.m_rs.GetCharaText(0, 62, 0),
				sp.m_rs.GetCharaText(0, 63, 0)
			};
			Data.Chara[num].t_hosho_miss = new List<string>
			{
				sp.m_rs.GetCharaText(0, 64, 0),
				sp.m_rs.GetCharaText(0, 65, 0)
			};
			Data.Chara[num].t_hosho_get = new List<string>
			{
				sp.m_rs.GetCharaText(0, 66, 0),
				sp.m_rs.GetCharaText(0, 67, 0)
			};
			// 投票
			Data.Chara[num].t_wakare = new List<string>
			{
				sp.m_rs.GetCharaText(0, 68, 0)
			};
			// From t_wakare at 68 through t_tohyo_dame at 85, every list holds a single row except
			// t_shokei, which takes 73 and 74; this one is row 69.
			Data.Chara[num].t_co_req = new List<string>
			{
				sp.m_rs.GetCharaText(0, 69, 0)
			};
			Data.Chara[num].t_tohyo_go = new List<string>
			{
				sp.m_rs.GetCharaText(0, 70, 0)
			};
			Data.Chara[num].t_tohyo_mae = new List<string>
			{
				sp.m_rs.GetCharaText(0, 71, 0)
			};
			Data.Chara[num].t_tohyo_sai = new List<string>
			{
				sp.m_rs.GetCharaText(0, 72, 0)
			};
			Data.Chara[num].t_shokei = new List<string>
			{
				sp.m_rs.GetCharaText(0, 73, 0),
				sp.m_rs.GetCharaText(0, 74, 0)
			};
			Data.Chara[num].t_tohyo_kurikaeshi = new List<string>
			{
				sp.m_rs.GetCharaText(0, 75, 0)
			};
			Data.Chara[num].t_tohyo_jeno = new List<string>
			{
				sp.m_rs.GetCharaText(0, 76, 0)
			};
			Data.Chara[num].t_tohyo_alive = new List<string>
			{
				sp.m_rs.GetCharaText(0, 77, 0)
			};
			Data.Chara[num].t_tohyo_jeno_ok = new List<string>
			{
				sp.m_rs.GetCharaText(0, 78, 0)
			};
			Data.Chara[num].t_tohyo_jeno_ng = new List<string>
			{
				sp.m_rs.GetCharaText(0, 79, 0)
			};
			Data.Chara[num].t_tohyo_alive_ok = new List<string>
			{
				sp.m_rs.GetCharaText(0, 80, 0)
			};
			Data.Chara[num].t_tohyo_alive_ng = new List<string>
			{
				sp.m_rs.GetCharaText(0, 81, 0)
			};
			Data.Chara[num].t_tohyo_jeno_kettei = new List<string>
			{
				sp.m_rs.GetCharaText(0, 82, 0)
			};
			Data.Chara[num].t_tohyo_alive_kettei = new List<string>
			{
				sp.m_rs.GetCharaText(0, 83, 0)
			};
			Data.Chara[num].t_tohyo_hitei = new List<string>
			{
				sp.m_rs.GetCharaText(0, 84, 0)
			};
			Data.Chara[num].t_tohyo_dame = new List<string>
			{
				sp.m_rs.GetCharaText(0, 85, 0)
			};
			// CO（役職の並び）
			Data.Chara[num].t_co = new List<string>
			{
				sp.m_rs.GetCharaText(0, 86, 0),
				sp.m_rs.GetCharaText(0, 87, 0),
				sp.m_rs.GetCharaText(0, 88, 0),
				sp.m_rs.GetCharaText(0, 89, 0),
				sp.m_rs.GetCharaText(0, 90, 0),
				sp.m_rs.GetCharaText(0, 91, 0),
				sp.m_rs.GetCharaText(0, 92, 0),
				sp.m_rs.GetCharaText(0, 93, 0),
				sp.m_rs.GetCharaText(0, 94, 0)
			};
			// t_co, t_co_find and t_co_taiko each hold nine rows (86 to 94, 95 to 103 and 104 to
			// 112), so the three lists have equal length. Index k sits nine rows further in each
			// next list: index 0 comes from 86, 95 and 104.
			Data.Chara[num].t_co_find = new List<string>
			{
				sp.m_rs.GetCharaText(0, 95, 0),
				sp.m_rs.GetCharaText(0, 96, 0),
				sp.m_rs.GetCharaText(0, 97, 0),
				sp.m_rs.GetCharaText(0, 98, 0),
				sp.m_rs.GetCharaText(0, 99, 0),
				sp.m_rs.GetCharaText(0, 100, 0),
				sp.m_rs.GetCharaText(0, 101, 0),
				sp.m_rs.GetCharaText(0, 102, 0),
				sp.m_rs.GetCharaText(0, 103, 0)
			};
			Data.Chara[num].t_co_taiko = new List<string>
			{
				sp.m_rs.GetCharaText(0, 104, 0),
				sp.m_rs.GetCharaText(0, 105, 0),
				sp.m_rs.GetCharaText(0, 106, 0),
				sp.m_rs.GetCharaText(0, 107, 0),
				sp.m_rs.GetCharaText(0, 108, 0),
				sp.m_rs.GetCharaText(0, 109, 0),
				sp.m_rs.GetCharaText(0, 110, 0),
				sp.m_rs.GetCharaText(0, 111, 0),
				sp.m_rs.GetCharaText(0, 112, 0)
			};
			// スキル
			Data.Chara[num].t_skill_sayNingen = new List<string>
			{
				sp.m_rs.GetCharaText(0, 113, 0),
				sp.m_rs.GetCharaText(0, 114, 0),
				sp.m_rs.GetCharaText(0, 115, 0),
				sp.m_rs.GetCharaText(0, 116, 0),
				sp.m_rs.GetCharaText(0, 117, 0),
				sp.m_rs.GetCharaText(0, 118, 0),
				sp.m_rs.GetCharaText(0, 119, 0)
			};
			// t_skill_sayNingen, t_skill_zatsudan and t_skill_roller take seven rows each, 21 rows
			// in all from 113 to 133.
			Data.Chara[num].t_skill_zatsudan = new List<string>
			{
				sp.m_rs.GetCharaText(0, 120, 0),
				sp.m_rs.GetCharaText(0, 121, 0),
				sp.m_rs.GetCharaText(0, 122, 0),
				sp.m_rs.GetCharaText(0, 123, 0),
				sp.m_rs.GetCharaText(0, 124, 0),
				sp.m_rs.GetCharaText(0, 125, 0),
				sp.m_rs.GetCharaText(0, 126, 0)
			};
			Data.Chara[num].t_skill_roller = new List<string>
			{
				sp.m_rs.GetCharaText(0, 127, 0),
				sp.m_rs.GetCharaText(0, 128, 0),
				sp.m_rs.GetCharaText(0, 129, 0),
				sp.m_rs.GetCharaText(0, 130, 0),
				sp.m_rs.GetCharaText(0, 131, 0),
				sp.m_rs.GetCharaText(0, 132, 0),
				sp.m_rs.GetCharaText(0, 133, 0)
			};
			// Eight rows, 134 to 141, the longest of the skill lists; t_skill_dontTohyo follows
			// with four rows, 142 to 145.
			Data.Chara[num].t_skill_doTohyo = new List<string>
			{
				sp.m_rs.GetCharaText(0, 134, 0),
				sp.m_rs.GetCharaText(0, 135, 0),
				sp.m_rs.GetCharaText(0, 136, 0),
				sp.m_rs.GetCharaText(0, 137, 0),
				sp.m_rs.GetCharaText(0, 138, 0),
				sp.m_rs.GetCharaText(0, 139, 0),
				sp.m_rs.GetCharaText(0, 140, 0),
				sp.m_rs.GetCharaText(0, 141, 0)
			};
			Data.Chara[num].t_skill_dontTohyo = new List<string>
			{
				sp.m_rs.GetCharaText(0, 142, 0),
				sp.m_rs.GetCharaText(0, 143, 0),
				sp.m_rs.GetCharaText(0, 144, 0),
				sp.m_rs.GetCharaText(0, 145, 0)
			};
			Data.Chara[num].t_skill_kyoryoku = new List<string>
			{
				sp.m_rs.GetCharaText(0, 146, 0),
				sp.m_rs.GetCharaText(0, 147, 0),
				sp.m_rs.GetCharaText(0, 148, 0)
			};
			// t_skill_t_doui and t_skill_t_hanronKinshi take one row each, 149 and 150;
			// t_skill_t_kyakushoku then takes four, 151 to 154.
			Data.Chara[num].t_skill_t_doui = new List<string>
			{
				sp.m_rs.GetCharaText(0, 149, 0)
			};
			Data.Chara[num].t_skill_t_hanronKinshi = new List<string>
			{
				sp.m_rs.GetCharaText(0, 150, 0)
			};
			Data.Chara[num].t_skill_t_kyakushoku = new List<string>
			{
				sp.m_rs.GetCharaText(0, 151, 0),
				sp.m_rs.GetCharaText(0, 152, 0),
				sp.m_rs.GetCharaText(0, 153, 0),
				sp.m_rs.GetCharaText(0, 154, 0)
			};
			// The five t_skill_h_ lists share rows 155 to 160: one row each, except
			// t_skill_h_help, which takes 158 and 159.
			Data.Chara[num].t_skill_h_uyamuya = new List<string>
			{
				sp.m_rs.GetCharaText(0, 155, 0)
			};
			Data.Chara[num].t_skill_h_hangeki = new List<string>
			{
				sp.m_rs.GetCharaText(0, 156, 0)
			};
			Data.Chara[num].t_skill_h_dojo = new List<string>
			{
				sp.m_rs.GetCharaText(0, 157, 0)
			};
			Data.Chara[num].t_skill_h_help = new List<string>
			{
				sp.m_rs.GetCharaText(0, 158, 0),
				sp.m_rs.GetCharaText(0, 159, 0)
			};
			Data.Chara[num].t_skill_h_careful = new List<string>
			{
				sp.m_rs.GetCharaText(0, 160, 0)
			};
			// Rows 161 and 162, the last two before t_personal.
			Data.Chara[num].t_skill_dogeza = new List<string>
			{
				sp.m_rs.GetCharaText(0, 161, 0),
				sp.m_rs.GetCharaText(0, 162, 0)
			};
			// 特に理由はない
			Data.Chara[num].t_personal = new List<List<string>>
			{
				new List<string>
				{
					// One inner list of seventeen rows, 163 to 179, so t_personal[0] exists and
					// t_personal[1] does not; row 179 is the last row this method reads.
					sp.m_rs.GetCharaText(0, 163, 0),
					sp.m_rs.GetCharaText(0, 164, 0),
					sp.m_rs.GetCharaText(0, 165, 0),
					sp.m_rs.GetCharaText(0, 166, 0),
					sp.m_rs.GetCharaText(0, 167, 0),
					sp.m_rs.GetCharaText(0, 168, 0),
					sp.m_rs.GetCharaText(0, 169, 0),
					sp.m_rs.GetCharaText(0, 170, 0),
					sp.m_rs.GetCharaText(0, 171, 0),
					sp.m_rs.GetCharaText(0, 172, 0),
					sp.m_rs.GetCharaText(0, 173, 0),
					sp.m_rs.GetCharaText(0, 174, 0),
					sp.m_rs.GetCharaText(0, 175, 0),
					sp.m_rs.GetCharaText(0, 176, 0),
					sp.m_rs.GetCharaText(0, 177, 0),
					sp.m_rs.GetCharaText(0, 178, 0),
					sp.m_rs.GetCharaText(0, 179, 0)
				}
			};
		}
	}
}
