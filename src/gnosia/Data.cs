/*
 * Builds the profile kept in slot 6 of Data.Chara and, separately, that slot's love list. SetCipi
 * reads every display text through the shared static parser sp. It walks rows 0 to 179 of text
 * group 1 in one rising sequence with no gaps, and sets the personality, ability and hit-point
 * fields to fixed numbers. Each call builds fresh lists, so a repeated call replaces the profile's
 * lists rather than adding to them. SetCipiLove writes only the love field, which SetCipi never
 * assigns, so the two can run in either order.
 */
using coreSystem;
using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
	internal partial class Data
	{
		/// <summary>
		/// Fills slot 6 of Data.Chara with this character's profile. Every text comes from
		/// sp.m_rs.GetCharaText with first argument 1, rows 0 to 179 in the order of the fields
		/// below.
		/// </summary>
		public static void SetCipi()
		{
			// The slot index and the id are the same value, so the byte written to id is 6. Every
			// access goes through Data.Chara[6], which needs at least seven entries.
			int num = 6;//シピID
			Data.Chara[num].id = (byte)num;
			// Only the name and the d_tokki texts pass -1 as the third argument to GetCharaText;
			// every other text in this method passes 0.
			Data.Chara[num].name = sp.m_rs.GetCharaText(1, 0, -1);
			Data.Chara[num].sex = 0;//性別 0=男、1=女、2=中性
			// GetGnos reads event bits 0 to 5 of allFlg.
			Data.Chara[num].d_tokkiNum = 6;
			// Seven texts from rows 1 to 7. d_tokkiType below holds seven ints, all 0, so an index
			// into this list is also valid there.
			Data.Chara[num].d_tokki = new List<string>
			{
				sp.m_rs.GetCharaText(1, 1, -1),
				sp.m_rs.GetCharaText(1, 2, -1),
				sp.m_rs.GetCharaText(1, 3, -1),
				sp.m_rs.GetCharaText(1, 4, -1),
				sp.m_rs.GetCharaText(1, 5, -1),
				sp.m_rs.GetCharaText(1, 6, -1),
				sp.m_rs.GetCharaText(1, 7, -1)
			};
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
			// All six attr, abilMax and abil entries above are 0.5, so every starting ability
			// already equals its limit. The two hit-point fields are likewise equal, both at 100.
			Data.Chara[num].hpMin = 100f;
			Data.Chara[num].hpWithGnos = 100f;
			// t_keisho is the only text field set from a literal instead of a GetCharaText row, so
			// it uses no row in the 0 to 179 sequence.
			Data.Chara[num].t_keisho = "";
			// 疑う
			Data.Chara[num].t_suspect = new List<string>
			{
				sp.m_rs.GetCharaText(1, 8, 0),
				sp.m_rs.GetCharaText(1, 9, 0),
				sp.m_rs.GetCharaText(1, 10, 0),
				sp.m_rs.GetCharaText(1, 11, 0),
				sp.m_rs.GetCharaText(1, 12, 0),
				sp.m_rs.GetCharaText(1, 13, 0),
				sp.m_rs.GetCharaText(1, 14, 0),
				sp.m_rs.GetCharaText(1, 15, 0)
			};
			// t_suspect_add has a single entry, row 16, so its only valid index is 0.
			Data.Chara[num].t_suspect_add = new List<string>
			{
				sp.m_rs.GetCharaText(1, 16, 0)
			};
			// Six texts from rows 17 to 22, then two empty strings, keep this list at eight
			// entries, the same length as t_suspect. Any index valid there is valid here, and
			// indexes 6 and 7 give empty text.
			Data.Chara[num].t_suspect_r = new List<string>
			{
				sp.m_rs.GetCharaText(1, 17, 0),
				sp.m_rs.GetCharaText(1, 18, 0),
				sp.m_rs.GetCharaText(1, 19, 0),
				sp.m_rs.GetCharaText(1, 20, 0),
				sp.m_rs.GetCharaText(1, 21, 0),
				sp.m_rs.GetCharaText(1, 22, 0),
				"",
				""
			};
			Data.Chara[num].t_suspected0 = new List<string>
			{
				sp.m_rs.GetCharaText(1, 23, 0),
				sp.m_rs.GetCharaText(1, 24, 0)
			};
			// t_suspect_t0 has seven entries (rows 25 to 31) but t_suspect_t1 below has six (rows
			// 32 to 37). Index 6 is valid only in t_suspect_t0.
			Data.Chara[num].t_suspect_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(1, 25, 0),
				sp.m_rs.GetCharaText(1, 26, 0),
				sp.m_rs.GetCharaText(1, 27, 0),
				sp.m_rs.GetCharaText(1, 28, 0),
				sp.m_rs.GetCharaText(1, 29, 0),
				sp.m_rs.GetCharaText(1, 30, 0),
				sp.m_rs.GetCharaText(1, 31, 0)
			};
			Data.Chara[num].t_suspect_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(1, 32, 0),
				sp.m_rs.GetCharaText(1, 33, 0),
				sp.m_rs.GetCharaText(1, 34, 0),
				sp.m_rs.GetCharaText(1, 35, 0),
				sp.m_rs.GetCharaText(1, 36, 0),
				sp.m_rs.GetCharaText(1, 37, 0)
			};
			// 反論
			Data.Chara[num].t_hanron0 = new List<string>
			{
				sp.m_rs.GetCharaText(1, 38, 0),
				sp.m_rs.GetCharaText(1, 39, 0)
			};
			// t_hanron1, t_hanron_t0 and t_hanron_t1 each hold a single text, rows 40 to 42, so
			// index 0 is their only valid index.
			Data.Chara[num].t_hanron1 = new List<string>
			{
				sp.m_rs.GetCharaText(1, 40, 0)
			};
			Data.Chara[num].t_hanron_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(1, 41, 0)
			};
			Data.Chara[num].t_hanron_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(1, 42, 0)
			};
			// 信じる
			Data.Chara[num].t_trust = new List<string>
			{
				sp.m_rs.GetCharaText(1, 43, 0),
				sp.m_rs.GetCharaText(1, 44, 0),
				sp.m_rs.GetCharaText(1, 45, 0)
			};
			// t_trust_r has three entries like t_trust above, rows 46 to 48 after 43 to 45, so
			// both lists accept indexes 0 to 2.
			Data.Chara[num].t_trust_r = new List<string>
			{
				sp.m_rs.GetCharaText(1, 46, 0),
				sp.m_rs.GetCharaText(1, 47, 0),
				sp.m_rs.GetCharaText(1, 48, 0)
			};
			Data.Chara[num].t_trust_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(1, 49, 0)
			};
			Data.Chara[num].t_trust_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(1, 50, 0)
			};
			Data.Chara[num].t_trusted0 = new List<string>
			{
				sp.m_rs.GetCharaText(1, 51, 0)
			};
			// The four thanron lists hold one text each, rows 52 to 55 in declaration order.
			Data.Chara[num].t_thanron0 = new List<string>
			{
				sp.m_rs.GetCharaText(1, 52, 0)
			};
			Data.Chara[num].t_thanron1 = new List<string>
			{
				sp.m_rs.GetCharaText(1, 53, 0)
			};
			Data.Chara[num].t_thanron_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(1, 54, 0)
			};
			Data.Chara[num].t_thanron_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(1, 55, 0)
			};
			// 保証
			Data.Chara[num].t_hosho = new List<string>
			{
				sp.m_rs.GetCharaText(1, 56, 0),
				sp.m_rs.GetCharaText(1, 57, 0)
			};
			// t_hosho_enemy is the longest of the four hosho lists, with six entries from rows 58
			// to 63. The other three hold two entries each.
			Data.Chara[num].t_hosho_enemy = new List<string>
			{
				sp.m_rs.GetCharaText(1, 58, 0),
				sp.m_rs.GetCharaText(1, 59, 0),
				sp.m_rs.GetCharaText(1, 60, 0),
				sp.m_rs.GetCharaText(1, 61, 0),
				sp.m_rs.GetCharaText(1, 62, 0),
				sp.m_rs.GetCharaText(1, 63, 0)
			};
			Data.Chara[num].t_hosho_miss = new List<string>
			{
				sp.m_rs.GetCharaText(1, 64, 0),
				sp.m_rs.GetCharaText(1, 65, 0)
			};
			Data.Chara[num].t_hosho_get = new List<string>
			{
				sp.m_rs.GetCharaText(1, 66, 0),
				sp.m_rs.GetCharaText(1, 67, 0)
			};
			// 投票
			Data.Chara[num].t_wakare = new List<string>
			{
				sp.m_rs.GetCharaText(1, 68, 0)
			};
			Data.Chara[num].t_co_req = new List<string>
			{
				sp.m_rs.GetCharaText(1, 69, 0)
			};
			Data.Chara[num].t_tohyo_go = new List<string>
			{
				sp.m_rs.GetCharaText(1, 70, 0)
			};
			Data.Chara[num].t_tohyo_mae = new List<string>
			{
				sp.m_rs.GetCharaText(1, 71, 0)
			};
			Data.Chara[num].t_tohyo_sai = new List<string>
			{
				sp.m_rs.GetCharaText(1, 72, 0)
			};
			// t_shokei is the only two-entry list in the voting block, rows 73 and 74. Every other
			// list from t_wakare to t_tohyo_dame holds one row.
			Data.Chara[num].t_shokei = new List<string>
			{
				sp.m_rs.GetCharaText(1, 73, 0),
				sp.m_rs.GetCharaText(1, 74, 0)
			};
			Data.Chara[num].t_tohyo_kurikaeshi = new List<string>
			{
				sp.m_rs.GetCharaText(1, 75, 0)
			};
			Data.Chara[num].t_tohyo_jeno = new List<string>
			{
				sp.m_rs.GetCharaText(1, 76, 0)
			};
			Data.Chara[num].t_tohyo_alive = new List<string>
			{
				sp.m_rs.GetCharaText(1, 77, 0)
			};
			Data.Chara[num].t_tohyo_jeno_ok = new List<string>
			{
				sp.m_rs.GetCharaText(1, 78, 0)
			};
			Data.Chara[num].t_tohyo_jeno_ng = new List<string>
			{
				sp.m_rs.GetCharaText(1, 79, 0)
			};
			Data.Chara[num].t_tohyo_alive_ok = new List<string>
			{
				sp.m_rs.GetCharaText(1, 80, 0)
			};
			Data.Chara[num].t_tohyo_alive_ng = new List<string>
			{
				sp.m_rs.GetCharaText(1, 81, 0)
			};
			Data.Chara[num].t_tohyo_jeno_kettei = new List<string>
			{
				sp.m_rs.GetCharaText(1, 82, 0)
			};
			Data.Chara[num].t_tohyo_alive_kettei = new List<string>
			{
				sp.m_rs.GetCharaText(1, 83, 0)
			};
			Data.Chara[num].t_tohyo_hitei = new List<string>
			{
				sp.m_rs.GetCharaText(1, 84, 0)
			};
			Data.Chara[num].t_tohyo_dame = new List<string>
			{
				sp.m_rs.GetCharaText(1, 85, 0)
			};
			// CO（役職の並び）
			Data.Chara[num].t_co = new List<string>
			{
				sp.m_rs.GetCharaText(1, 86, 0),
				sp.m_rs.GetCharaText(1, 87, 0),
				sp.m_rs.GetCharaText(1, 88, 0),
				sp.m_rs.GetCharaText(1, 89, 0),
				sp.m_rs.GetCharaText(1, 90, 0),
				sp.m_rs.GetCharaText(1, 91, 0),
				sp.m_rs.GetCharaText(1, 92, 0),
				sp.m_rs.GetCharaText(1, 93, 0),
				sp.m_rs.GetCharaText(1, 94, 0)
			};
			// t_co, t_co_find and t_co_taiko each hold nine entries: rows 86 to 94, 95 to 103 and
			// 104 to 112. Any index from 0 to 8 is valid in all three.
			Data.Chara[num].t_co_find = new List<string>
			{
				sp.m_rs.GetCharaText(1, 95, 0),
				sp.m_rs.GetCharaText(1, 96, 0),
				sp.m_rs.GetCharaText(1, 97, 0),
				sp.m_rs.GetCharaText(1, 98, 0),
				sp.m_rs.GetCharaText(1, 99, 0),
				sp.m_rs.GetCharaText(1, 100, 0),
				sp.m_rs.GetCharaText(1, 101, 0),
				sp.m_rs.GetCharaText(1, 102, 0),
				sp.m_rs.GetCharaText(1, 103, 0)
			};
			Data.Chara[num].t_co_taiko = new List<string>
			{
				sp.m_rs.GetCharaText(1, 104, 0),
				sp.m_rs.GetCharaText(1, 105, 0),
				sp.m_rs.GetCharaText(1, 106, 0),
				sp.m_rs.GetCharaText(1, 107, 0),
				sp.m_rs.GetCharaText(1, 108, 0),
				sp.m_rs.GetCharaText(1, 109, 0),
				sp.m_rs.GetCharaText(1, 110, 0),
				sp.m_rs.GetCharaText(1, 111, 0),
				sp.m_rs.GetCharaText(1, 112, 0)
			};
			// スキル
			Data.Chara[num].t_skill_sayNingen = new List<string>
			{
				sp.m_rs.GetCharaText(1, 113, 0),
				sp.m_rs.GetCharaText(1, 114, 0),
				sp.m_rs.GetCharaText(1, 115, 0),
				sp.m_rs.GetCharaText(1, 116, 0),
				sp.m_rs.GetCharaText(1, 117, 0),
				sp.m_rs.GetCharaText(1, 118, 0),
				sp.m_rs.GetCharaText(1, 119, 0)
			};
			Data.Chara[num].t_skill_zatsudan = new List<string>
			{
				sp.m_rs.GetCharaText(1, 120, 0),
				sp.m_rs.GetCharaText(1, 121, 0),
				sp.m_rs.GetCharaText(1, 122, 0),
				sp.m_rs.GetCharaText(1, 123, 0),
				sp.m_rs.GetCharaText(1, 124, 0),
				sp.m_rs.GetCharaText(1, 125, 0),
				sp.m_rs.GetCharaText(1, 126, 0)
			};
			// t_skill_sayNingen, t_skill_zatsudan and t_skill_roller each hold seven entries, rows
			// 113 to 133 in blocks of seven.
			Data.Chara[num].t_skill_roller = new List<string>
			{
				sp.m_rs.GetCharaText(1, 127, 0),
				sp.m_rs.GetCharaText(1, 128, 0),
				sp.m_rs.GetCharaText(1, 129, 0),
				sp.m_rs.GetCharaText(1, 130, 0),
				sp.m_rs.GetCharaText(1, 131, 0),
				sp.m_rs.GetCharaText(1, 132, 0),
				sp.m_rs.GetCharaText(1, 133, 0)
			};
			Data.Chara[num].t_skill_doTohyo = new List<string>
			{
				sp.m_rs.GetCharaText(1, 134, 0),
				sp.m_rs.GetCharaText(1, 135, 0),
				sp.m_rs.GetCharaText(1, 136, 0),
				sp.m_rs.GetCharaText(1, 137, 0),
				sp.m_rs.GetCharaText(1, 138, 0),
				sp.m_rs.GetCharaText(1, 139, 0),
				sp.m_rs.GetCharaText(1, 140, 0),
				sp.m_rs.GetCharaText(1, 141, 0)
			};
			// t_skill_dontTohyo has four entries (rows 142 to 145) while t_skill_doTohyo above has
			// eight. An index chosen for one list is not always valid for the other.
			Data.Chara[num].t_skill_dontTohyo = new List<string>
			{
				sp.m_rs.GetCharaText(1, 142, 0),
				sp.m_rs.GetCharaText(1, 143, 0),
				sp.m_rs.GetCharaText(1, 144, 0),
				sp.m_rs.GetCharaText(1, 145, 0)
			};
			Data.Chara[num].t_skill_kyoryoku = new List<string>
			{
				sp.m_rs.GetCharaText(1, 146, 0),
				sp.m_rs.GetCharaText(1, 147, 0),
				sp.m_rs.GetCharaText(1, 148, 0)
			};
			Data.Chara[num].t_skill_t_doui = new List<string>
			{
				sp.m_rs.GetCharaText(1, 149, 0)
			};
			Data.Chara[num].t_skill_t_hanronKinshi = new List<string>
			{
				sp.m_rs.GetCharaText(1, 150, 0)
			};
			// t_skill_kyakushoku is the only four-entry list among the t_skill_t and t_skill_h
			// groups. Its neighbours hold one text each, except t_skill_h_help with two.
			Data.Chara[num].t_skill_t_kyakushoku = new List<string>
			{
				sp.m_rs.GetCharaText(1, 151, 0),
				sp.m_rs.GetCharaText(1, 152, 0),
				sp.m_rs.GetCharaText(1, 153, 0),
				sp.m_rs.GetCharaText(1, 154, 0)
			};
			Data.Chara[num].t_skill_h_uyamuya = new List<string>
			{
				sp.m_rs.GetCharaText(1, 155, 0)
			};
			Data.Chara[num].t_skill_h_hangeki = new List<string>
			{
				sp.m_rs.GetCharaText(1, 156, 0)
			};
			Data.Chara[num].t_skill_h_dojo = new List<string>
			{
				sp.m_rs.GetCharaText(1, 157, 0)
			};
			Data.Chara[num].t_skill_h_help = new List<string>
			{
				sp.m_rs.GetCharaText(1, 158, 0),
				sp.m_rs.GetCharaText(1, 159, 0)
			};
			Data.Chara[num].t_skill_h_careful = new List<string>
			{
				sp.m_rs.GetCharaText(1, 160, 0)
			};
			// t_skill_dogeza, rows 161 and 162, is the last skill list; the row count then
			// continues straight into t_personal.
			Data.Chara[num].t_skill_dogeza = new List<string>
			{
				sp.m_rs.GetCharaText(1, 161, 0),
				sp.m_rs.GetCharaText(1, 162, 0)
			};
			// 特に理由はない
			Data.Chara[num].t_personal = new List<List<string>>
			{
				new List<string>
				{
					// t_personal is a list holding a single inner list, so its only outer index is
					// 0. The inner list takes rows 163 to 179, seventeen texts, ending on the last
					// row this method reads.
					sp.m_rs.GetCharaText(1, 163, 0),
					sp.m_rs.GetCharaText(1, 164, 0),
					sp.m_rs.GetCharaText(1, 165, 0),
					sp.m_rs.GetCharaText(1, 166, 0),
					sp.m_rs.GetCharaText(1, 167, 0),
					sp.m_rs.GetCharaText(1, 168, 0),
					sp.m_rs.GetCharaText(1, 169, 0),
					sp.m_rs.GetCharaText(1, 170, 0),
					sp.m_rs.GetCharaText(1, 171, 0),
					sp.m_rs.GetCharaText(1, 172, 0),
					sp.m_rs.GetCharaText(1, 173, 0),
					sp.m_rs.GetCharaText(1, 174, 0),
					sp.m_rs.GetCharaText(1, 175, 0),
					sp.m_rs.GetCharaText(1, 176, 0),
					sp.m_rs.GetCharaText(1, 177, 0),
					sp.m_rs.GetCharaText(1, 178, 0),
					sp.m_rs.GetCharaText(1, 179, 0)
				}
			};
		}

		/// <summary>
		/// Replaces slot 6's love list with a fixed 24-entry list whose values run from 0.4 to
		/// 0.68; entries at indexes 15 to 23 are all 0.5. The ref local points at the stored array
		/// element, so the assignment reaches the profile held in Data.Chara rather than a copy.
		/// </summary>
		public static void SetCipiLove()
		{
			ref Data.CharaData ptr = ref Data.Chara[6];
			// A new list is built on each call, so calling again swaps in another 24 entries
			// instead of growing the old list to 48.
			List<float> list = new List<float>();
			list.Add(0.55f);
			list.Add(0.68f);
			list.Add(0.6f);
			list.Add(0.63f);
			list.Add(0.4f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.6f);
			list.Add(0.6f);
			list.Add(0.4f);
			list.Add(0.44f);
			list.Add(0.55f);
			list.Add(0.6f);
			list.Add(0.6f);
			list.Add(0.49f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			ptr.love = list;
		}

		/// <summary>
		/// Static and shared by every method of Data. It is null until assigned, and SetCipi reads
		/// sp.m_rs on its first text fetch, so it throws NullReferenceException if it runs before
		/// sp is set.
		/// </summary>
		public static ScriptParser sp;
	}
}
