/*
 * Builds the record for the character in slot 8 of Data.Chara from one text table. SetComet sets
 * the id and name, gives the six-value attr, abilMax and abil lists and the hit point figures
 * fixed numbers, and fills many dialogue lists. Each dialogue list is a new List filled by
 * sp.m_rs.GetCharaText calls whose row numbers climb by one through the method, so a line's place
 * in the source decides which row it shows. SetCometLove writes only the love list of the same
 * slot, through a ref local. Both methods build new lists rather than appending, so calling either
 * one again doesn't make the lists longer.
 */
using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
	internal partial class Data
	{
		/// <summary>
		/// Fills slot 8 of Data.Chara with this character's profile. Every text comes from
		/// sp.m_rs.GetCharaText with first argument 2, rows 0 to 179 in the order of the fields
		/// below.
		/// </summary>
		public static void SetComet()
		{
			// Every field write below, and the gd.SetColorData call, uses this index. SetCometLove
			// writes the number 8 on its own, so changing the slot means editing both methods.
			int num = 8;//コメットID
			// The byte cast keeps id equal to num for any slot from 0 to 255.
			Data.Chara[num].id = (byte)num;
			// Only this call passes -1 as the third argument; every dialogue row below passes 0.
			Data.Chara[num].name = sp.m_rs.GetCharaText(2, 0, -1);
			Data.Chara[num].sex = 1;//性別 0=男、1=女、2=中性
			// GetGnos reads event bits 0 to 5 of allFlg.
			Data.Chara[num].d_tokkiNum = 6;
			// Rows 1 to 7 give seven entries, and d_tokkiType below holds one value for each of
			// them, in the same order.
			Data.Chara[num].d_tokki = new List<string>
			{
				sp.m_rs.GetCharaText(2, 1, -1),
				sp.m_rs.GetCharaText(2, 2, -1),
				sp.m_rs.GetCharaText(2, 3, -1),
				sp.m_rs.GetCharaText(2, 4, -1),
				sp.m_rs.GetCharaText(2, 5, -1),
				sp.m_rs.GetCharaText(2, 6, -1),
				sp.m_rs.GetCharaText(2, 7, -1)
			};
			// These are seven zeros, one for each d_tokki entry, so a text added above needs a
			// value added here to keep the two lengths equal.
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
			// The three six-value lists above are all 0.5, so each starting abil value already
			// equals its abilMax value. hpMin and hpWithGnos both start at 100.
			Data.Chara[num].hpMin = 100f;
			Data.Chara[num].hpWithGnos = 100f;
			Data.Chara[num].t_keisho = "";
			// 疑う
			Data.Chara[num].t_suspect = new List<string>
			{
				sp.m_rs.GetCharaText(2, 8, 0),
				sp.m_rs.GetCharaText(2, 9, 0),
				sp.m_rs.GetCharaText(2, 10, 0),
				sp.m_rs.GetCharaText(2, 11, 0),
				sp.m_rs.GetCharaText(2, 12, 0),
				sp.m_rs.GetCharaText(2, 13, 0),
				sp.m_rs.GetCharaText(2, 14, 0),
				sp.m_rs.GetCharaText(2, 15, 0)
			};
			// This single row, 16, sits between t_suspect (rows 8 to 15) and t_suspect_r, so
			// inserting a text anywhere above shifts every later row number.
			Data.Chara[num].t_suspect_add = new List<string>
			{
				sp.m_rs.GetCharaText(2, 16, 0)
			};
			// Six texts from rows 17 to 22 plus two empty strings make eight entries, the same
			// count as t_suspect. The empty strings use no table row, so numbering continues at
			// 23.
			Data.Chara[num].t_suspect_r = new List<string>
			{
				sp.m_rs.GetCharaText(2, 17, 0),
				sp.m_rs.GetCharaText(2, 18, 0),
				sp.m_rs.GetCharaText(2, 19, 0),
				sp.m_rs.GetCharaText(2, 20, 0),
				sp.m_rs.GetCharaText(2, 21, 0),
				sp.m_rs.GetCharaText(2, 22, 0),
				"",
				""
			};
			// Rows 23 and 24; the rows from here on need no padding.
			Data.Chara[num].t_suspected0 = new List<string>
			{
				sp.m_rs.GetCharaText(2, 23, 0),
				sp.m_rs.GetCharaText(2, 24, 0)
			};
			// t_suspect_t0 takes seven rows (25 to 31) and t_suspect_t1 below takes six (32 to
			// 37), so the two lists have different lengths.
			Data.Chara[num].t_suspect_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(2, 25, 0),
				sp.m_rs.GetCharaText(2, 26, 0),
				sp.m_rs.GetCharaText(2, 27, 0),
				sp.m_rs.GetCharaText(2, 28, 0),
				sp.m_rs.GetCharaText(2, 29, 0),
				sp.m_rs.GetCharaText(2, 30, 0),
				sp.m_rs.GetCharaText(2, 31, 0)
			};
			Data.Chara[num].t_suspect_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(2, 32, 0),
				sp.m_rs.GetCharaText(2, 33, 0),
				sp.m_rs.GetCharaText(2, 34, 0),
				sp.m_rs.GetCharaText(2, 35, 0),
				sp.m_rs.GetCharaText(2, 36, 0),
				sp.m_rs.GetCharaText(2, 37, 0)
			};
			// 反論
			Data.Chara[num].t_hanron0 = new List<string>
			{
				sp.m_rs.GetCharaText(2, 38, 0),
				sp.m_rs.GetCharaText(2, 39, 0)
			};
			// Each of t_hanron1, t_hanron_t0 and t_hanron_t1 takes one row, 40, 41 and 42.
			Data.Chara[num].t_hanron1 = new List<string>
			{
				sp.m_rs.GetCharaText(2, 40, 0)
			};
			Data.Chara[num].t_hanron_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(2, 41, 0)
			};
			Data.Chara[num].t_hanron_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(2, 42, 0)
			};
			// 信じる
			Data.Chara[num].t_trust = new List<string>
			{
				sp.m_rs.GetCharaText(2, 43, 0),
				sp.m_rs.GetCharaText(2, 44, 0),
				sp.m_rs.GetCharaText(2, 45, 0)
			};
			// Rows 46 to 48 give three entries, the same count as t_trust.
			Data.Chara[num].t_trust_r = new List<string>
			{
				sp.m_rs.GetCharaText(2, 46, 0),
				sp.m_rs.GetCharaText(2, 47, 0),
				sp.m_rs.GetCharaText(2, 48, 0)
			};
			Data.Chara[num].t_trust_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(2, 49, 0)
			};
			Data.Chara[num].t_trust_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(2, 50, 0)
			};
			Data.Chara[num].t_trusted0 = new List<string>
			{
				sp.m_rs.GetCharaText(2, 51, 0)
			};
			// t_thanron0, t_thanron1, t_thanron_t0 and t_thanron_t1 take rows 52 to 55, one each,
			// in that order.
			Data.Chara[num].t_thanron0 = new List<string>
			{
				sp.m_rs.GetCharaText(2, 52, 0)
			};
			Data.Chara[num].t_thanron1 = new List<string>
			{
				sp.m_rs.GetCharaText(2, 53, 0)
			};
			Data.Chara[num].t_thanron_t0 = new List<string>
			{
				sp.m_rs.GetCharaText(2, 54, 0)
			};
			Data.Chara[num].t_thanron_t1 = new List<string>
			{
				sp.m_rs.GetCharaText(2, 55, 0)
			};
			// 保証
			Data.Chara[num].t_hosho = new List<string>
			{
				sp.m_rs.GetCharaText(2, 56, 0),
				sp.m_rs.GetCharaText(2, 57, 0)
			};
			// Rows 58 to 63 give six entries, while t_hosho, t_hosho_miss and t_hosho_get hold two
			// each.
			Data.Chara[num].t_hosho_enemy = new List<string>
			{
				sp.m_rs.GetCharaText(2, 58, 0),
				sp.m_rs.GetCharaText(2, 59, 0),
				sp.m_rs.GetCharaText(2, 60, 0),
				sp.m_rs.GetCharaText(2, 61, 0),
				sp.m_rs.GetCharaText(2, 62, 0),
				sp.m_rs.GetCharaText(2, 63, 0)
			};
			Data.Chara[num].t_hosho_miss = new List<string>
			{
				sp.m_rs.GetCharaText(2, 64, 0),
				sp.m_rs.GetCharaText(2, 65, 0)
			};
			Data.Chara[num].t_hosho_get = new List<string>
			{
				sp.m_rs.GetCharaText(2, 66, 0),
				sp.m_rs.GetCharaText(2, 67, 0)
			};
			// 投票
			Data.Chara[num].t_wakare = new List<string>
			{
				sp.m_rs.GetCharaText(2, 68, 0)
			};
			Data.Chara[num].t_co_req = new List<string>
			{
				sp.m_rs.GetCharaText(2, 69, 0)
			};
			Data.Chara[num].t_tohyo_go = new List<string>
			{
				sp.m_rs.GetCharaText(2, 70, 0)
			};
			Data.Chara[num].t_tohyo_mae = new List<string>
			{
				sp.m_rs.GetCharaText(2, 71, 0)
			};
			Data.Chara[num].t_tohyo_sai = new List<string>
			{
				sp.m_rs.GetCharaText(2, 72, 0)
			};
			// Rows 73 and 74 make this the only two-entry list among the voting texts, which
			// otherwise hold one row each.
			Data.Chara[num].t_shokei = new List<string>
			{
				sp.m_rs.GetCharaText(2, 73, 0),
				sp.m_rs.GetCharaText(2, 74, 0)
			};
			Data.Chara[num].t_tohyo_kurikaeshi = new List<string>
			{
				sp.m_rs.GetCharaText(2, 75, 0)
			};
			// The jeno and alive texts run in pairs over rows 76 to 83: the base pair (76, 77),
			// then jeno_ok and jeno_ng (78, 79), alive_ok and alive_ng (80, 81), then jeno_kettei
			// and alive_kettei (82, 83).
			Data.Chara[num].t_tohyo_jeno = new List<string>
			{
				sp.m_rs.GetCharaText(2, 76, 0)
			};
			Data.Chara[num].t_tohyo_alive = new List<string>
			{
				sp.m_rs.GetCharaText(2, 77, 0)
			};
			Data.Chara[num].t_tohyo_jeno_ok = new List<string>
			{
				sp.m_rs.GetCharaText(2, 78, 0)
			};
			Data.Chara[num].t_tohyo_jeno_ng = new List<string>
			{
				sp.m_rs.GetCharaText(2, 79, 0)
			};
			Data.Chara[num].t_tohyo_alive_ok = new List<string>
			{
				sp.m_rs.GetCharaText(2, 80, 0)
			};
			Data.Chara[num].t_tohyo_alive_ng = new List<string>
			{
				sp.m_rs.GetCharaText(2, 81, 0)
			};
			Data.Chara[num].t_tohyo_jeno_kettei = new List<string>
			{
				sp.m_rs.GetCharaText(2, 82, 0)
			};
			Data.Chara[num].t_tohyo_alive_kettei = new List<string>
			{
				sp.m_rs.GetCharaText(2, 83, 0)
			};
			Data.Chara[num].t_tohyo_hitei = new List<string>
			{
				sp.m_rs.GetCharaText(2, 84, 0)
			};
			Data.Chara[num].t_tohyo_dame = new List<string>
			{
				sp.m_rs.GetCharaText(2, 85, 0)
			};
			// CO（役職の並び）
			Data.Chara[num].t_co = new List<string>
			{
				sp.m_rs.GetCharaText(2, 86, 0),
				sp.m_rs.GetCharaText(2, 87, 0),
				sp.m_rs.GetCharaText(2, 88, 0),
				sp.m_rs.GetCharaText(2, 89, 0),
				sp.m_rs.GetCharaText(2, 90, 0),
				sp.m_rs.GetCharaText(2, 91, 0),
				sp.m_rs.GetCharaText(2, 92, 0),
				sp.m_rs.GetCharaText(2, 93, 0),
				sp.m_rs.GetCharaText(2, 94, 0)
			};
			// t_co, t_co_find and t_co_taiko each hold nine entries in back-to-back blocks (86 to
			// 94, 95 to 103, 104 to 112). Entry i of one lines up with entry i of the others only
			// by position, so keep the three lists in step when editing.
			Data.Chara[num].t_co_find = new List<string>
			{
				sp.m_rs.GetCharaText(2, 95, 0),
				sp.m_rs.GetCharaText(2, 96, 0),
				sp.m_rs.GetCharaText(2, 97, 0),
				sp.m_rs.GetCharaText(2, 98, 0),
				sp.m_rs.GetCharaText(2, 99, 0),
				sp.m_rs.GetCharaText(2, 100, 0),
				sp.m_rs.GetCharaText(2, 101, 0),
				sp.m_rs.GetCharaText(2, 102, 0),
				sp.m_rs.GetCharaText(2, 103, 0)
			};
			Data.Chara[num].t_co_taiko = new List<string>
			{
				sp.m_rs.GetCharaText(2, 104, 0),
				sp.m_rs.GetCharaText(2, 105, 0),
				sp.m_rs.GetCharaText(2, 106, 0),
				sp.m_rs.GetCharaText(2, 107, 0),
				sp.m_rs.GetCharaText(2, 108, 0),
				sp.m_rs.GetCharaText(2, 109, 0),
				sp.m_rs.GetCharaText(2, 110, 0),
				sp.m_rs.GetCharaText(2, 111, 0),
				sp.m_rs.GetCharaText(2, 112, 0)
			};
			// スキル
			Data.Chara[num].t_skill_sayNingen = new List<string>
			{
				sp.m_rs.GetCharaText(2, 113, 0),
				sp.m_rs.GetCharaText(2, 114, 0),
				sp.m_rs.GetCharaText(2, 115, 0),
				sp.m_rs.GetCharaText(2, 116, 0),
				sp.m_rs.GetCharaText(2, 117, 0),
				sp.m_rs.GetCharaText(2, 118, 0),
				sp.m_rs.GetCharaText(2, 119, 0)
			};
			// t_skill_sayNingen, this list and t_skill_roller each take seven rows: 113 to 119,
			// 120 to 126 and 127 to 133.
			Data.Chara[num].t_skill_zatsudan = new List<string>
			{
				sp.m_rs.GetCharaText(2, 120, 0),
				sp.m_rs.GetCharaText(2, 121, 0),
				sp.m_rs.GetCharaText(2, 122, 0),
				sp.m_rs.GetCharaText(2, 123, 0),
				sp.m_rs.GetCharaText(2, 124, 0),
				sp.m_rs.GetCharaText(2, 125, 0),
				sp.m_rs.GetCharaText(2, 126, 0)
			};
			Data.Chara[num].t_skill_roller = new List<string>
			{
				sp.m_rs.GetCharaText(2, 127, 0),
				sp.m_rs.GetCharaText(2, 128, 0),
				sp.m_rs.GetCharaText(2, 129, 0),
				sp.m_rs.GetCharaText(2, 130, 0),
				sp.m_rs.GetCharaText(2, 131, 0),
				sp.m_rs.GetCharaText(2, 132, 0),
				sp.m_rs.GetCharaText(2, 133, 0)
			};
			// Rows 134 to 141 give eight entries, the longest skill list. t_skill_dontTohyo below
			// takes four.
			Data.Chara[num].t_skill_doTohyo = new List<string>
			{
				sp.m_rs.GetCharaText(2, 134, 0),
				sp.m_rs.GetCharaText(2, 135, 0),
				sp.m_rs.GetCharaText(2, 136, 0),
				sp.m_rs.GetCharaText(2, 137, 0),
				sp.m_rs.GetCharaText(2, 138, 0),
				sp.m_rs.GetCharaText(2, 139, 0),
				sp.m_rs.GetCharaText(2, 140, 0),
				sp.m_rs.GetCharaText(2, 141, 0)
			};
			Data.Chara[num].t_skill_dontTohyo = new List<string>
			{
				sp.m_rs.GetCharaText(2, 142, 0),
				sp.m_rs.GetCharaText(2, 143, 0),
				sp.m_rs.GetCharaText(2, 144, 0),
				sp.m_rs.GetCharaText(2, 145, 0)
			};
			Data.Chara[num].t_skill_kyoryoku = new List<string>
			{
				sp.m_rs.GetCharaText(2, 146, 0),
				sp.m_rs.GetCharaText(2, 147, 0),
				sp.m_rs.GetCharaText(2, 148, 0)
			};
			Data.Chara[num].t_skill_t_doui = new List<string>
			{
				sp.m_rs.GetCharaText(2, 149, 0)
			};
			Data.Chara[num].t_skill_t_hanronKinshi = new List<string>
			{
				sp.m_rs.GetCharaText(2, 150, 0)
			};
			Data.Chara[num].t_skill_t_kyakushoku = new List<string>
			{
				sp.m_rs.GetCharaText(2, 151, 0),
				sp.m_rs.GetCharaText(2, 152, 0),
				sp.m_rs.GetCharaText(2, 153, 0),
				sp.m_rs.GetCharaText(2, 154, 0)
			};
			Data.Chara[num].t_skill_h_uyamuya = new List<string>
			{
				sp.m_rs.GetCharaText(2, 155, 0)
			};
			Data.Chara[num].t_skill_h_hangeki = new List<string>
			{
				sp.m_rs.GetCharaText(2, 156, 0)
			};
			Data.Chara[num].t_skill_h_dojo = new List<string>
			{
				sp.m_rs.GetCharaText(2, 157, 0)
			};
			Data.Chara[num].t_skill_h_help = new List<string>
			{
				sp.m_rs.GetCharaText(2, 158, 0),
				sp.m_rs.GetCharaText(2, 159, 0)
			};
			Data.Chara[num].t_skill_h_careful = new List<string>
			{
				sp.m_rs.GetCharaText(2, 160, 0)
			};
			// Rows 161 and 162 close the single-level lists. The remaining rows go into the nested
			// t_personal.
			Data.Chara[num].t_skill_dogeza = new List<string>
			{
				sp.m_rs.GetCharaText(2, 161, 0),
				sp.m_rs.GetCharaText(2, 162, 0)
			};
			// 特に理由はない
			Data.Chara[num].t_personal = new List<List<string>>
			{
				new List<string>
				{
					// The outer list holds one inner list of seventeen texts, rows 163 to 179.
					sp.m_rs.GetCharaText(2, 163, 0),
					sp.m_rs.GetCharaText(2, 164, 0),
					sp.m_rs.GetCharaText(2, 165, 0),
					sp.m_rs.GetCharaText(2, 166, 0),
					sp.m_rs.GetCharaText(2, 167, 0),
					sp.m_rs.GetCharaText(2, 168, 0),
					sp.m_rs.GetCharaText(2, 169, 0),
					sp.m_rs.GetCharaText(2, 170, 0),
					sp.m_rs.GetCharaText(2, 171, 0),
					sp.m_rs.GetCharaText(2, 172, 0),
					sp.m_rs.GetCharaText(2, 173, 0),
					sp.m_rs.GetCharaText(2, 174, 0),
					sp.m_rs.GetCharaText(2, 175, 0),
					sp.m_rs.GetCharaText(2, 176, 0),
					sp.m_rs.GetCharaText(2, 177, 0),
					sp.m_rs.GetCharaText(2, 178, 0),
					sp.m_rs.GetCharaText(2, 179, 0)
				}
			};
		}

		/// <summary>
		/// Gives slot 8 a new love list of 24 floats. SetComet never assigns love, so of the two
		/// methods here, only this one fills it.
		/// </summary>
		public static void SetCometLove()
		{
			// The ref local stands for the array element, so the assignment at the end writes into
			// Data.Chara[8] itself rather than into a copy.
			ref Data.CharaData comet = ref Data.Chara[8];
			// Values are added in index order, so each Add's place is its index: 24 calls fill
			// indices 0 to 23.
			List<float> love = new List<float>();
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.4f);
			love.Add(0.5f);
			// For example, love[4] is 0.6, the same as love[10] further down.
			love.Add(0.6f);
			love.Add(0.5f);
			love.Add(0.58f);
			love.Add(0.47f);
			// love[8], the index with the same number as the slot, is 0.5.
			love.Add(0.5f);
			love.Add(0.42f);
			love.Add(0.6f);
			love.Add(0.57f);
			love.Add(0.55f);
			love.Add(0.51f);
			// love[14] is 0.65, the highest value in the list; the lowest is love[2] at 0.4.
			love.Add(0.65f);
			// Indices 15 to 23 are all 0.5.
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.5f);
			// This replaces any earlier list instead of adding to it, so running the method twice
			// still leaves 24 entries.
			comet.love = love;
		}
	}
}
