/*
 * Holds the game's static save data: one shared GameData, a fixed table of 15 character records
 * and 200 scenario slots. Each CharaData record pairs a character's fixed profile and numeric
 * parameter lists with many lists of dialogue lines, one list per situation in which the character
 * speaks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace gnosia
{
		internal partial class Data
		{
				/* セーブデータ群 */
				public static GameData gd = new GameData();
				/// <summary>
				/// CharaData is a struct, so each of the 15 slots starts as a default value with
				/// every list null. Reading a slot into a local makes a copy, so changes must be
				/// written back to Chara[i] to persist.
				/// </summary>
				public static CharaData[] Chara = new CharaData[15];
				/// <summary>
				/// Fixed at 200 slots, so valid indexes run from 0 to 199.
				/// </summary>
				public static ScenarioContents[] Scenario = new ScenarioContents[200];

				/*======================================
				 * キャラデータの構造体表現
				=======================================*/
				public struct CharaData
				{
						//静的なデータ
						public byte id;
						public string name;
						public byte sex;
						public uint age;//年齢
						/// <summary>
						/// Float parameter lists such as this one are null until assigned, and
						/// nothing here fixes their length.
						/// </summary>
						public List<float> attr;//好感度系パラメーター
						public List<float> abil;//基本能力
						public List<float> abilMax;//能力限界
						public List<float> love;//好き嫌い：食べ物

						//共通
						public float hpMin,hpWithGnos;
						public ulong likePlace, hatePlace;//好き、嫌いな場所
						public string d_place;
						/// <summary>
						/// This is a separate byte count (0 to 255) and is not derived from
						/// d_tokki.Count here.
						/// </summary>
						public byte d_tokkiNum;
						public List<string> d_tokki;//特徴の文字列
						public List<int> d_tokkiType;//特徴の種類
						public List<float> d_colorData;
						public string t_keisho;//敬称 - トゥース
						public List<string> t_aisatu;//挨拶

						//ニンゲンターン
						public List<string> t_suspect0,t_suspect,t_suspect_r,t_suspect_add;//容疑通達用
						public List<string> t_suspect_t0,t_suspect_t1;
						public List<string> t_suspected0;//容疑された
						public List<string> t_hanron0,t_hanron1;//容疑への反論
						public List<string> t_hanron_t0, t_hanron_t1;
						public List<string> t_trust, t_trust_r;//絆通達用
						public List<string> t_trust_t0, t_trust_t1;
						public List<string> t_trusted0;//絆された
						public List<string> t_thanron0, t_thanron1;//絆への反論
						public List<string> t_thanron_t0, t_thanron_t1;
						public List<string> t_hosho, t_hosho_enemy, t_hosho_miss, t_hosho_get;//安価で保証するついで容疑表明
						public List<string> t_tohyo_go,t_tohyo_mae,t_tohyo_sai;//投票しろよ
						public List<string> t_shokei;//処刑怖いよ
						public List<string> t_wakare;//別れの挨拶
						public List<string> t_karare;//別れの挨拶：知られている人型
						public List<string> t_imjinro;//知らない人型の台詞
						public List<string> t_shori;//処理進行中（相変わらずだね）
						public List<string> t_tohyo_kurikaeshi;//投票繰り返し指定
						public List<string> t_tohyo_jeno,t_tohyo_alive;//誰に投票するか知りたい
						public List<string> t_tohyo_jeno_ok,t_tohyo_jeno_ng;//ジェノ制限の返答
						public List<string> t_tohyo_alive_ok, t_tohyo_alive_ng;
						public List<string> t_tohyo_jeno_kettei,t_tohyo_alive_kettei;//投票先指定時
						public List<string> t_tohyo_hitei,t_tohyo_dame;//君に投票なんてしないよ/子弟に投票なんてダメだよ

						//個別
						public List<string> t_co, t_co_find, t_co_taiko, t_co_req,t_co_after;
						public List<string> t_uranai_o, t_uranai_s, t_uranai_b, t_uranai_t, t_uranai_f, t_uranai_n,t_uranai_change;
						public List<string> t_reibai_s, t_reibai_t, t_reibai_f,t_reibai_ft,t_reibai_ff;
						public List<string> t_houkoku_s, t_houkoku_w,t_okuyami,t_okuyami_n,t_okuyami_f;
						public List<string> t_houkoku_req, t_houkoku_not;

						public List<string> t_skill_sayNingen, t_skill_zatsudan;
						public List<string> t_skill_roller, t_skill_doTohyo, t_skill_dontTohyo;
						public List<string> t_skill_kyoryoku;
						public List<string> t_skill_t_doui, t_skill_t_hanronKinshi, t_skill_t_kyakushoku;
						public List<string> t_skill_h_uyamuya, t_skill_h_hangeki, t_skill_h_dojo, t_skill_h_help, t_skill_h_careful;
						public List<string> t_skill_dogeza;

						//単発挿入
						public List<string> t_imkyojin, t_imfox;
						//自発
						public List<List<string>> t_personal;
						//一時
						public List<string> t_temp;
						//安価
						public List<string> t_kari;

						/// <summary>
						/// Sets only t_skill_h_careful and leaves every other list null, so callers
						/// must fill the rest before use.
						/// </summary>
						public CharaData(List<string> t_skill_h_careful)
						{
								// Zeroing the whole struct first gives every field a definite
								// value before the one field is set.
								this = default(CharaData);
								this.t_skill_h_careful = t_skill_h_careful;
						}
				}
		}
}
