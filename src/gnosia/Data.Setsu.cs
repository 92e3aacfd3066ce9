/*
 * Fills entry 11 of the shared Data.Chara collection with one character's fixed profile: id, name
 * and place text, several numeric lists, two ulong values, two hp figures and dozens of text line
 * lists. SetSetsu runs straight through with no branches or loops. Each list is built in a local
 * and then assigned to its field, so every call replaces the entry's earlier lists with fresh
 * objects. All text is fetched through GetCharaText with a first argument of 9 and a second
 * argument that rises in order from 0 to 227 across the method.
 */
using System.Collections.Generic;

namespace gnosia
{
	internal partial class Data
	{
		/// <summary>
		/// Needs Data.Chara to exist and reach at least index 11, or the first indexing below
		/// throws. Fields are written one after another with no rollback, so if any GetCharaText
		/// call throws partway, the fields above it already hold new values and those below keep
		/// whatever they held before.
		/// </summary>
		public static void SetSetsu()
		{
			// The slot number is kept in a local so that every assignment below targets the same
			// entry, and the id can be set from it.
			int index = 11;
			// The cast to byte is lossless for 11. Setting id from the slot number makes the
			// entry's id equal its position in Data.Chara.
			Data.Chara[index].id = (byte)index;
			// The name and place below take keys 0 and 1, each with -1 as the third argument.
			// These are the first of the ascending keys used through the rest of the method.
			Data.Chara[index].name = sp.m_rs.GetCharaText(9, 0, -1);
			Data.Chara[index].sex = 2;
			Data.Chara[index].age = 18U;
			Data.Chara[index].d_place = sp.m_rs.GetCharaText(9, 1, -1);
			// This is a literal and is not computed from the tokki list built below, so adding or
			// removing entries there leaves this value unchanged.
			Data.Chara[index].d_tokkiNum = 6;
			// Seven lines are fetched here, keys 2 through 8, in order.
			List<string> tokki = new List<string>();
			tokki.Add(sp.m_rs.GetCharaText(9, 2, -1));
			tokki.Add(sp.m_rs.GetCharaText(9, 3, -1));
			tokki.Add(sp.m_rs.GetCharaText(9, 4, -1));
			tokki.Add(sp.m_rs.GetCharaText(9, 5, -1));
			tokki.Add(sp.m_rs.GetCharaText(9, 6, -1));
			tokki.Add(sp.m_rs.GetCharaText(9, 7, -1));
			tokki.Add(sp.m_rs.GetCharaText(9, 8, -1));
			Data.Chara[index].d_tokki = tokki;
			// Seven ints, the same count as tokki above, with the values 0, 0, 0, 1, 0, 1, 3 in
			// that order.
			List<int> tokkiType = new List<int>();
			tokkiType.Add(0);
			tokkiType.Add(0);
			tokkiType.Add(0);
			tokkiType.Add(1);
			tokkiType.Add(0);
			tokkiType.Add(1);
			tokkiType.Add(3);
			Data.Chara[index].d_tokkiType = tokkiType;
			gd.SetColorData(index, 5);
			// Six floats, all between 0.01 and 0.73.
			List<float> attr = new List<float>();
			attr.Add(0.33f);
			attr.Add(0.67f);
			attr.Add(0.69f);
			attr.Add(0.64f);
			attr.Add(0.01f);
			attr.Add(0.73f);
			Data.Chara[index].attr = attr;
			// Six floats, one for each position in abil below.
			List<float> abilMax = new List<float>();
			abilMax.Add(0.7f);
			abilMax.Add(0.57f);
			abilMax.Add(0.73f);
			abilMax.Add(0.77f);
			abilMax.Add(0.62f);
			abilMax.Add(0.35f);
			Data.Chara[index].abilMax = abilMax;
			// At every position this value is lower than the abilMax value at the same position.
			// For example, the first entry is 0.2 against 0.7, and the last is 0.07 against 0.35.
			List<float> abil = new List<float>();
			abil.Add(0.2f);
			abil.Add(0.16f);
			abil.Add(0.22f);
			abil.Add(0.24f);
			abil.Add(0.19f);
			abil.Add(0.07f);
			Data.Chara[index].abil = abil;
			// Both constants carry the UL suffix, so they are ulong literals. They are stored as
			// given, with no computation.
			Data.Chara[index].likePlace = 34848UL;
			Data.Chara[index].hatePlace = 1051803999UL;
			// hpWithGnos is set 20 higher than hpMin: 135 against 115.
			Data.Chara[index].hpMin = 115f;
			Data.Chara[index].hpWithGnos = 135f;
			// This is the only scalar text field here that gets a literal instead of a
			// GetCharaText lookup.
			Data.Chara[index].t_keisho = "";
			// From here on, each field follows the same pattern: a new list, one GetCharaText call
			// per line, then assignment. Keys continue in order from 9, and the third argument
			// changes from line to line.
			List<string> aisatu = new List<string>();
			aisatu.Add(sp.m_rs.GetCharaText(9, 9, 0));
			Data.Chara[index].t_aisatu = aisatu;
			List<string> temp = new List<string>();
			temp.Add(sp.m_rs.GetCharaText(9, 10, -1));
			Data.Chara[index].t_temp = temp;
			// Eight lines, keys 11 through 18.
			List<string> suspect = new List<string>();
			suspect.Add(sp.m_rs.GetCharaText(9, 11, 5));
			suspect.Add(sp.m_rs.GetCharaText(9, 12, 0));
			suspect.Add(sp.m_rs.GetCharaText(9, 13, 5));
			suspect.Add(sp.m_rs.GetCharaText(9, 14, 2));
			suspect.Add(sp.m_rs.GetCharaText(9, 15, 5));
			suspect.Add(sp.m_rs.GetCharaText(9, 16, 2));
			suspect.Add(sp.m_rs.GetCharaText(9, 17, 6));
			suspect.Add(sp.m_rs.GetCharaText(9, 18, 5));
			Data.Chara[index].t_suspect = suspect;
			List<string> suspectAdd = new List<string>();
			suspectAdd.Add(sp.m_rs.GetCharaText(9, 19, 0));
			Data.Chara[index].t_suspect_add = suspectAdd;
			// Eight lines, keys 20 through 27. The last one is the only line in this list fetched
			// with -1 as the third argument.
			List<string> suspectR = new List<string>();
			suspectR.Add(sp.m_rs.GetCharaText(9, 20, 0));
			suspectR.Add(sp.m_rs.GetCharaText(9, 21, 5));
			suspectR.Add(sp.m_rs.GetCharaText(9, 22, 0));
			suspectR.Add(sp.m_rs.GetCharaText(9, 23, 0));
			suspectR.Add(sp.m_rs.GetCharaText(9, 24, 5));
			suspectR.Add(sp.m_rs.GetCharaText(9, 25, 3));
			suspectR.Add(sp.m_rs.GetCharaText(9, 26, 6));
			suspectR.Add(sp.m_rs.GetCharaText(9, 27, -1));
			Data.Chara[index].t_suspect_r = suspectR;
			List<string> suspected0 = new List<string>();
			suspected0.Add(sp.m_rs.GetCharaText(9, 28, 5));
			suspected0.Add(sp.m_rs.GetCharaText(9, 29, 0));
			Data.Chara[index].t_suspected0 = suspected0;
			// Seven lines, keys 30 through 36. The next list holds six, keys 37 through 42.
			List<string> suspectT0 = new List<string>();
			suspectT0.Add(sp.m_rs.GetCharaText(9, 30, 2));
			suspectT0.Add(sp.m_rs.GetCharaText(9, 31, 5));
			suspectT0.Add(sp.m_rs.GetCharaText(9, 32, 5));
			suspectT0.Add(sp.m_rs.GetCharaText(9, 33, 0));
			suspectT0.Add(sp.m_rs.GetCharaText(9, 34, 0));
			suspectT0.Add(sp.m_rs.GetCharaText(9, 35, 0));
			suspectT0.Add(sp.m_rs.GetCharaText(9, 36, 0));
			Data.Chara[index].t_suspect_t0 = suspectT0;
			List<string> suspectT1 = new List<string>();
			suspectT1.Add(sp.m_rs.GetCharaText(9, 37, 5));
			suspectT1.Add(sp.m_rs.GetCharaText(9, 38, 0));
			suspectT1.Add(sp.m_rs.GetCharaText(9, 39, 4));
			suspectT1.Add(sp.m_rs.GetCharaText(9, 40, 0));
			suspectT1.Add(sp.m_rs.GetCharaText(9, 41, 5));
			suspectT1.Add(sp.m_rs.GetCharaText(9, 42, 5));
			Data.Chara[index].t_suspect_t1 = suspectT1;
			// The hanron lists that follow hold two, one, one and one lines, keys 43 through 47.
			List<string> hanron0 = new List<string>();
			hanron0.Add(sp.m_rs.GetCharaText(9, 43, 2));
			hanron0.Add(sp.m_rs.GetCharaText(9, 44, 2));
			Data.Chara[index].t_hanron0 = hanron0;
			List<string> hanron1 = new List<string>();
			hanron1.Add(sp.m_rs.GetCharaText(9, 45, 0));
			Data.Chara[index].t_hanron1 = hanron1;
			List<string> hanronT0 = new List<string>();
			hanronT0.Add(sp.m_rs.GetCharaText(9, 46, 5));
			Data.Chara[index].t_hanron_t0 = hanronT0;
			List<string> hanronT1 = new List<string>();
			hanronT1.Add(sp.m_rs.GetCharaText(9, 47, 5));
			Data.Chara[index].t_hanron_t1 = hanronT1;
			// trust and trustR hold three lines each, keys 48 through 50 and 51 through 53.
			// Single-line lists follow up to key 60.
			List<string> trust = new List<string>();
			trust.Add(sp.m_rs.GetCharaText(9, 48, 6));
			trust.Add(sp.m_rs.GetCharaText(9, 49, 5));
			trust.Add(sp.m_rs.GetCharaText(9, 50, 0));
			Data.Chara[index].t_trust = trust;
			List<string> trustR = new List<string>();
			trustR.Add(sp.m_rs.GetCharaText(9, 51, 6));
			trustR.Add(sp.m_rs.GetCharaText(9, 52, 0));
			trustR.Add(sp.m_rs.GetCharaText(9, 53, 0));
			Data.Chara[index].t_trust_r = trustR;
			List<string> trustT0 = new List<string>();
			trustT0.Add(sp.m_rs.GetCharaText(9, 54, 5));
			Data.Chara[index].t_trust_t0 = trustT0;
			List<string> trustT1 = new List<string>();
			trustT1.Add(sp.m_rs.GetCharaText(9, 55, 0));
			Data.Chara[index].t_trust_t1 = trustT1;
			List<string> trusted0 = new List<string>();
			trusted0.Add(sp.m_rs.GetCharaText(9, 56, 1));
			Data.Chara[index].t_trusted0 = trusted0;
			List<string> thanron0 = new List<string>();
			thanron0.Add(sp.m_rs.GetCharaText(9, 57, 2));
			Data.Chara[index].t_thanron0 = thanron0;
			List<string> thanron1 = new List<string>();
			thanron1.Add(sp.m_rs.GetCharaText(9, 58, 0));
			Data.Chara[index].t_thanron1 = thanron1;
			List<string> thanronT0 = new List<string>();
			thanronT0.Add(sp.m_rs.GetCharaText(9, 59, 3));
			Data.Chara[index].t_thanron_t0 = thanronT0;
			List<string> thanronT1 = new List<string>();
			thanronT1.Add(sp.m_rs.GetCharaText(9, 60, 3));
			Data.Chara[index].t_thanron_t1 = thanronT1;
			// Two lines, keys 61 and 62.
			List<string> hosho = new List<string>();
			hosho.Add(sp.m_rs.GetCharaText(9, 61, 0));
			hosho.Add(sp.m_rs.GetCharaText(9, 62, 0));
			Data.Chara[index].t_hosho = hosho;
			// Six lines, keys 63 through 68. The miss and get lists below take two lines each,
			// keys 69 through 72.
			List<string> hoshoEnemy = new List<string>();
			hoshoEnemy.Add(sp.m_rs.GetCharaText(9, 63, 2));
			hoshoEnemy.Add(sp.m_rs.GetCharaText(9, 64, 2));
			hoshoEnemy.Add(sp.m_rs.GetCharaText(9, 65, 3));
			hoshoEnemy.Add(sp.m_rs.GetCharaText(9, 66, 5));
			hoshoEnemy.Add(sp.m_rs.GetCharaText(9, 67, 5));
			hoshoEnemy.Add(sp.m_rs.GetCharaText(9, 68, 0));
			Data.Chara[index].t_hosho_enemy = hoshoEnemy;
			List<string> hoshoMiss = new List<string>();
			hoshoMiss.Add(sp.m_rs.GetCharaText(9, 69, 4));
			hoshoMiss.Add(sp.m_rs.GetCharaText(9, 70, 4));
			Data.Chara[index].t_hosho_miss = hoshoMiss;
			List<string> hoshoGet = new List<string>();
			hoshoGet.Add(sp.m_rs.GetCharaText(9, 71, 0));
			hoshoGet.Add(sp.m_rs.GetCharaText(9, 72, 6));
			Data.Chara[index].t_hosho_get = hoshoGet;
			// From here through key 93, most fields get a list with exactly one line. The only
			// exception is shokei, which holds two lines.
			List<string> wakare = new List<string>();
			wakare.Add(sp.m_rs.GetCharaText(9, 73, 1));
			Data.Chara[index].t_wakare = wakare;
			List<string> coReq = new List<string>();
			coReq.Add(sp.m_rs.GetCharaText(9, 74, 0));
			Data.Chara[index].t_co_req = coReq;
			// The tohyo group below takes one key per field, from 75 through 93, except for keys
			// 78 through 82. Those go to the shokei, karare, imjinro and shori fields placed
			// between them.
			List<string> tohyoGo = new List<string>();
			tohyoGo.Add(sp.m_rs.GetCharaText(9, 75, 0));
			Data.Chara[index].t_tohyo_go = tohyoGo;
			List<string> tohyoMae = new List<string>();
			tohyoMae.Add(sp.m_rs.GetCharaText(9, 76, 5));
			Data.Chara[index].t_tohyo_mae = tohyoMae;
			List<string> tohyoSai = new List<string>();
			tohyoSai.Add(sp.m_rs.GetCharaText(9, 77, 3));
			Data.Chara[index].t_tohyo_sai = tohyoSai;
			List<string> shokei = new List<string>();
			shokei.Add(sp.m_rs.GetCharaText(9, 78, 1));
			shokei.Add(sp.m_rs.GetCharaText(9, 79, 3));
			Data.Chara[index].t_shokei = shokei;
			List<string> karare = new List<string>();
			karare.Add(sp.m_rs.GetCharaText(9, 80, 4));
			Data.Chara[index].t_karare = karare;
			List<string> imjinro = new List<string>();
			imjinro.Add(sp.m_rs.GetCharaText(9, 81, 7));
			Data.Chara[index].t_imjinro = imjinro;
			List<string> shori = new List<string>();
			shori.Add(sp.m_rs.GetCharaText(9, 82, 5));
			Data.Chara[index].t_shori = shori;
			List<string> tohyoKurikaeshi = new List<string>();
			tohyoKurikaeshi.Add(sp.m_rs.GetCharaText(9, 83, 0));
			Data.Chara[index].t_tohyo_kurikaeshi = tohyoKurikaeshi;
			List<string> tohyoJeno = new List<string>();
			tohyoJeno.Add(sp.m_rs.GetCharaText(9, 84, 1));
			Data.Chara[index].t_tohyo_jeno = tohyoJeno;
			List<string> tohyoAlive = new List<string>();
			tohyoAlive.Add(sp.m_rs.GetCharaText(9, 85, 5));
			Data.Chara[index].t_tohyo_alive = tohyoAlive;
			List<string> tohyoJenoOk = new List<string>();
			tohyoJenoOk.Add(sp.m_rs.GetCharaText(9, 86, 0));
			Data.Chara[index].t_tohyo_jeno_ok = tohyoJenoOk;
			List<string> tohyoJenoNg = new List<string>();
			tohyoJenoNg.Add(sp.m_rs.GetCharaText(9, 87, 5));
			Data.Chara[index].t_tohyo_jeno_ng = tohyoJenoNg;
			List<string> tohyoAliveOk = new List<string>();
			tohyoAliveOk.Add(sp.m_rs.GetCharaText(9, 88, 0));
			Data.Chara[index].t_tohyo_alive_ok = tohyoAliveOk;
			List<string> tohyoAliveNg = new List<string>();
			tohyoAliveNg.Add(sp.m_rs.GetCharaText(9, 89, 5));
			Data.Chara[index].t_tohyo_alive_ng = tohyoAliveNg;
			List<string> tohyoJenoKettei = new List<string>();
			tohyoJenoKettei.Add(sp.m_rs.GetCharaText(9, 90, 1));
			Data.Chara[index].t_tohyo_jeno_kettei = tohyoJenoKettei;
			List<string> tohyoAliveKettei = new List<string>();
			tohyoAliveKettei.Add(sp.m_rs.GetCharaText(9, 91, 2));
			Data.Chara[index].t_tohyo_alive_kettei = tohyoAliveKettei;
			List<string> tohyoHitei = new List<string>();
			tohyoHitei.Add(sp.m_rs.GetCharaText(9, 92, 3));
			Data.Chara[index].t_tohyo_hitei = tohyoHitei;
			List<string> tohyoDame = new List<string>();
			tohyoDame.Add(sp.m_rs.GetCharaText(9, 93, 0));
			Data.Chara[index].t_tohyo_dame = tohyoDame;
			// co, coFind and coTaiko each hold nine lines, keys 94 through 102, 103 through 111
			// and 112 through 120. The three lists therefore share the same length and positions 0
			// through 8.
			List<string> co = new List<string>();
			co.Add(sp.m_rs.GetCharaText(9, 94, -1));
			co.Add(sp.m_rs.GetCharaText(9, 95, 0));
			co.Add(sp.m_rs.GetCharaText(9, 96, 0));
			co.Add(sp.m_rs.GetCharaText(9, 97, 5));
			co.Add(sp.m_rs.GetCharaText(9, 98, 0));
			co.Add(sp.m_rs.GetCharaText(9, 99, -1));
			co.Add(sp.m_rs.GetCharaText(9, 100, -1));
			co.Add(sp.m_rs.GetCharaText(9, 101, -1));
			co.Add(sp.m_rs.GetCharaText(9, 102, -1));
			Data.Chara[index].t_co = co;
			List<string> coFind = new List<string>();
			coFind.Add(sp.m_rs.GetCharaText(9, 103, -1));
			coFind.Add(sp.m_rs.GetCharaText(9, 104, 2));
			coFind.Add(sp.m_rs.GetCharaText(9, 105, 0));
			coFind.Add(sp.m_rs.GetCharaText(9, 106, -1));
			coFind.Add(sp.m_rs.GetCharaText(9, 107, -1));
			coFind.Add(sp.m_rs.GetCharaText(9, 108, -1));
			coFind.Add(sp.m_rs.GetCharaText(9, 109, -1));
			coFind.Add(sp.m_rs.GetCharaText(9, 110, -1));
			coFind.Add(sp.m_rs.GetCharaText(9, 111, -1));
			Data.Chara[index].t_co_find = coFind;
			List<string> coTaiko = new List<string>();
			coTaiko.Add(sp.m_rs.GetCharaText(9, 112, -1));
			coTaiko.Add(sp.m_rs.GetCharaText(9, 113, 2));
			coTaiko.Add(sp.m_rs.GetCharaText(9, 114, 2));
			coTaiko.Add(sp.m_rs.GetCharaText(9, 115, -1));
			coTaiko.Add(sp.m_rs.GetCharaText(9, 116, 0));
			coTaiko.Add(sp.m_rs.GetCharaText(9, 117, -1));
			coTaiko.Add(sp.m_rs.GetCharaText(9, 118, -1));
			coTaiko.Add(sp.m_rs.GetCharaText(9, 119, -1));
			coTaiko.Add(sp.m_rs.GetCharaText(9, 120, -1));
			Data.Chara[index].t_co_taiko = coTaiko;
			// Three lines, keys 121 through 123.
			List<string> coAfter = new List<string>();
			coAfter.Add(sp.m_rs.GetCharaText(9, 121, 0));
			coAfter.Add(sp.m_rs.GetCharaText(9, 122, 5));
			coAfter.Add(sp.m_rs.GetCharaText(9, 123, 5));
			Data.Chara[index].t_co_after = coAfter;
			// The six uranai fields below each hold one line, keys 124 through 129. The five
			// reibai fields that follow hold one line each, keys 130 through 134.
			List<string> uranaiO = new List<string>();
			uranaiO.Add(sp.m_rs.GetCharaText(9, 124, 3));
			Data.Chara[index].t_uranai_o = uranaiO;
			List<string> uranaiS = new List<string>();
			uranaiS.Add(sp.m_rs.GetCharaText(9, 125, -1));
			Data.Chara[index].t_uranai_s = uranaiS;
			List<string> uranaiB = new List<string>();
			uranaiB.Add(sp.m_rs.GetCharaText(9, 126, -1));
			Data.Chara[index].t_uranai_b = uranaiB;
			List<string> uranaiT = new List<string>();
			uranaiT.Add(sp.m_rs.GetCharaText(9, 127, 2));
			Data.Chara[index].t_uranai_t = uranaiT;
			List<string> uranaiF = new List<string>();
			uranaiF.Add(sp.m_rs.GetCharaText(9, 128, 5));
			Data.Chara[index].t_uranai_f = uranaiF;
			List<string> uranaiN = new List<string>();
			uranaiN.Add(sp.m_rs.GetCharaText(9, 129, 3));
			Data.Chara[index].t_uranai_n = uranaiN;
			List<string> reibaiS = new List<string>();
			reibaiS.Add(sp.m_rs.GetCharaText(9, 130, -1));
			Data.Chara[index].t_reibai_s = reibaiS;
			List<string> reibaiT = new List<string>();
			reibaiT.Add(sp.m_rs.GetCharaText(9, 131, 5));
			Data.Chara[index].t_reibai_t = reibaiT;
			List<string> reibaiF = new List<string>();
			reibaiF.Add(sp.m_rs.GetCharaText(9, 132, 0));
			Data.Chara[index].t_reibai_f = reibaiF;
			List<string> reibaiFt = new List<string>();
			reibaiFt.Add(sp.m_rs.GetCharaText(9, 133, 5));
			Data.Chara[index].t_reibai_ft = reibaiFt;
			List<string> reibaiFf = new List<string>();
			reibaiFf.Add(sp.m_rs.GetCharaText(9, 134, 5));
			Data.Chara[index].t_reibai_ff = reibaiFf;
			// The houkoku and okuyami fields below are single-line lists, keys 135 through 141,
			// with each field taking the next key.
			List<string> houkokuS = new List<string>();
			houkokuS.Add(sp.m_rs.GetCharaText(9, 135, 0));
			Data.Chara[index].t_houkoku_s = houkokuS;
			List<string> houkokuW = new List<string>();
			houkokuW.Add(sp.m_rs.GetCharaText(9, 136, 2));
			Data.Chara[index].t_houkoku_w = houkokuW;
			List<string> okuyami = new List<string>();
			okuyami.Add(sp.m_rs.GetCharaText(9, 137, 3));
			Data.Chara[index].t_okuyami = okuyami;
			List<string> okuyamiN = new List<string>();
			okuyamiN.Add(sp.m_rs.GetCharaText(9, 138, 1));
			Data.Chara[index].t_okuyami_n = okuyamiN;
			List<string> okuyamiF = new List<string>();
			okuyamiF.Add(sp.m_rs.GetCharaText(9, 139, 5));
			Data.Chara[index].t_okuyami_f = okuyamiF;
			List<string> houkokuReq = new List<string>();
			houkokuReq.Add(sp.m_rs.GetCharaText(9, 140, 0));
			Data.Chara[index].t_houkoku_req = houkokuReq;
			List<string> houkokuNot = new List<string>();
			houkokuNot.Add(sp.m_rs.GetCharaText(9, 141, 0));
			Data.Chara[index].t_houkoku_not = houkokuNot;
			// Seven lines, keys 142 through 148.
			List<string> sayNingen = new List<string>();
			sayNingen.Add(sp.m_rs.GetCharaText(9, 142, 0));
			sayNingen.Add(sp.m_rs.GetCharaText(9, 143, 0));
			sayNingen.Add(sp.m_rs.GetCharaText(9, 144, 5));
			sayNingen.Add(sp.m_rs.GetCharaText(9, 145, 3));
			sayNingen.Add(sp.m_rs.GetCharaText(9, 146, 5));
			sayNingen.Add(sp.m_rs.GetCharaText(9, 147, 5));
			sayNingen.Add(sp.m_rs.GetCharaText(9, 148, 2));
			Data.Chara[index].t_skill_sayNingen = sayNingen;
			// The first three entries are literal empty strings, so the four fetched lines, keys
			// 149 through 152, sit at positions 3 through 6. Code that reads this list by position
			// gets an empty string at positions 0 through 2.
			List<string> zatsudan = new List<string>();
			zatsudan.Add("");
			zatsudan.Add("");
			zatsudan.Add("");
			zatsudan.Add(sp.m_rs.GetCharaText(9, 149, 0));
			zatsudan.Add(sp.m_rs.GetCharaText(9, 150, 6));
			zatsudan.Add(sp.m_rs.GetCharaText(9, 151, 6));
			zatsudan.Add(sp.m_rs.GetCharaText(9, 152, 3));
			Data.Chara[index].t_skill_zatsudan = zatsudan;
			// Seven lines, keys 153 through 159.
			List<string> roller = new List<string>();
			roller.Add(sp.m_rs.GetCharaText(9, 153, 5));
			roller.Add(sp.m_rs.GetCharaText(9, 154, 0));
			roller.Add(sp.m_rs.GetCharaText(9, 155, 0));
			roller.Add(sp.m_rs.GetCharaText(9, 156, 5));
			roller.Add(sp.m_rs.GetCharaText(9, 157, 5));
			roller.Add(sp.m_rs.GetCharaText(9, 158, 3));
			roller.Add(sp.m_rs.GetCharaText(9, 159, 5));
			Data.Chara[index].t_skill_roller = roller;
			// This list holds eight lines. dontTohyo below holds four, keys 169 through 172.
			List<string> doTohyo = new List<string>();
			doTohyo.Add(sp.m_rs.GetCharaText(9, 160, 0));
			doTohyo.Add(sp.m_rs.GetCharaText(9, 161, 5));
			doTohyo.Add(sp.m_rs.GetCharaText(9, 162, -1));
			doTohyo.Add(sp.m_rs.GetCharaText(9, 163, 3));
			doTohyo.Add(sp.m_rs.GetCharaText(9, 164, 0));
			doTohyo.Add(sp.m_rs.GetCharaText(9, 165, 2));
			doTohyo.Add(sp.m_rs.GetCharaText(9, 166, 3));
			doTohyo.Add(sp.m_rs.GetCharaText(9, 168, 5));
			Data.Chara[index].t_skill_doTohyo = doTohyo;
			List<string> dontTohyo = new List<string>();
			dontTohyo.Add(sp.m_rs.GetCharaText(9, 169, 0));
			dontTohyo.Add(sp.m_rs.GetCharaText(9, 170, 5));
			dontTohyo.Add(sp.m_rs.GetCharaText(9, 171, 0));
			dontTohyo.Add(sp.m_rs.GetCharaText(9, 172, 5));
			Data.Chara[index].t_skill_dontTohyo = dontTohyo;
			// Position 0 is a literal empty string, and the fetched lines, keys 173 and 174, sit
			// at positions 1 and 2.
			List<string> kyoryoku = new List<string>();
			kyoryoku.Add("");
			kyoryoku.Add(sp.m_rs.GetCharaText(9, 173, 0));
			kyoryoku.Add(sp.m_rs.GetCharaText(9, 174, 5));
			Data.Chara[index].t_skill_kyoryoku = kyoryoku;
			List<string> tDoui = new List<string>();
			tDoui.Add(sp.m_rs.GetCharaText(9, 175, 0));
			Data.Chara[index].t_skill_t_doui = tDoui;
			// hUyamuya, hDojo and hCareful each get a one-element list holding an empty string,
			// not an empty list, so their Count is 1.
			List<string> hUyamuya = new List<string>();
			hUyamuya.Add("");
			Data.Chara[index].t_skill_h_uyamuya = hUyamuya;
			List<string> hHangeki = new List<string>();
			hHangeki.Add(sp.m_rs.GetCharaText(9, 176, 2));
			Data.Chara[index].t_skill_h_hangeki = hHangeki;
			List<string> hDojo = new List<string>();
			hDojo.Add("");
			Data.Chara[index].t_skill_h_dojo = hDojo;
			// Position 0 is empty and key 177 sits at position 1, the same layout as kyoryoku
			// above.
			List<string> hHelp = new List<string>();
			hHelp.Add("");
			hHelp.Add(sp.m_rs.GetCharaText(9, 177, 0));
			Data.Chara[index].t_skill_h_help = hHelp;
			List<string> hCareful = new List<string>();
			hCareful.Add("");
			Data.Chara[index].t_skill_h_careful = hCareful;
			// Key 178 is the last one assigned to a single field. Keys 179 through 227 all go into
			// the nested personal list below.
			List<string> dogeza = new List<string>();
			dogeza.Add(sp.m_rs.GetCharaText(9, 178, 3));
			Data.Chara[index].t_skill_dogeza = dogeza;
			// This is a list of lists. Twenty inner lists are added in order, so positions 0
			// through 19 are filled.
			List<List<string>> personal = new List<List<string>>();
			// Inner list 0 holds seventeen lines, keys 179 through 195. It is the longest inner
			// list.
			List<string> lines = new List<string>();
			lines.Add(sp.m_rs.GetCharaText(9, 179, 6));
			lines.Add(sp.m_rs.GetCharaText(9, 180, 6));
			lines.Add(sp.m_rs.GetCharaText(9, 181, 1));
			lines.Add(sp.m_rs.GetCharaText(9, 182, 5));
			lines.Add(sp.m_rs.GetCharaText(9, 183, 0));
			lines.Add(sp.m_rs.GetCharaText(9, 184, 6));
			lines.Add(sp.m_rs.GetCharaText(9, 185, 1));
			lines.Add(sp.m_rs.GetCharaText(9, 186, 0));
			lines.Add(sp.m_rs.GetCharaText(9, 187, 1));
			lines.Add(sp.m_rs.GetCharaText(9, 188, 0));
			lines.Add(sp.m_rs.GetCharaText(9, 189, 1));
			lines.Add(sp.m_rs.GetCharaText(9, 190, 5));
			lines.Add(sp.m_rs.GetCharaText(9, 191, 6));
			lines.Add(sp.m_rs.GetCharaText(9, 192, 1));
			lines.Add(sp.m_rs.GetCharaText(9, 193, 5));
			lines.Add(sp.m_rs.GetCharaText(9, 194, 6));
			lines.Add(sp.m_rs.GetCharaText(9, 195, 0));
			personal.Add(lines);
			// A new list is created before each group. Reusing one instance with Clear would make
			// every entry in personal point to the same object, so all of them would end up
			// holding only the last group.
			lines = new List<string>();
			// Inner lists 1 through 5 each hold only the literal "|0" and make no GetCharaText
			// call.
			lines.Add("|0");
			personal.Add(lines);
			lines = new List<string>();
			lines.Add("|0");
			personal.Add(lines);
			lines = new List<string>();
			lines.Add("|0");
			personal.Add(lines);
			lines = new List<string>();
			lines.Add("|0");
			personal.Add(lines);
			lines = new List<string>();
			lines.Add("|0");
			personal.Add(lines);
			lines = new List<string>();
			// From position 6 through 19, each inner list is fetched again, taking one to four
			// lines per list and keys 196 through 227 in order.
			lines.Add(sp.m_rs.GetCharaText(9, 196, 5));
			lines.Add(sp.m_rs.GetCharaText(9, 197, 3));
			lines.Add(sp.m_rs.GetCharaText(9, 198, 0));
			personal.Add(lines);
			lines = new List<string>();
			lines.Add(sp.m_rs.GetCharaText(9, 199, 0));
			lines.Add(sp.m_rs.GetCharaText(9, 200, 6));
			personal.Add(lines);
			lines = new List<string>();
			lines.Add(sp.m_rs.GetCharaText(9, 201, 7));
			lines.Add(sp.m_rs.GetCharaText(9, 202, 6));
			lines.Add(sp.m_rs.GetCharaText(9, 203, 1));
			personal.Add(lines);
			lines = new List<string>();
			lines.Add(sp.m_rs.GetCharaText(9, 204, 0));
			personal.Add(lines);
			lines = new List<string>();
			lines.Add(sp.m_rs.GetCharaText(9, 205, 2));
			lines.Add(sp.m_rs.GetCharaText(9, 206, 5));
			personal.Add(lines);
			lines = new List<string>();
			lines.Add(sp.m_rs.GetCharaText(9, 207, 7));
			lines.Add(sp.m_rs.GetCharaText(9, 208, 4));
			lines.Add(sp.m_rs.GetCharaText(9, 209, 5));
			personal.Add(lines);
			lines = new List<string>();
			lines.Add(sp.m_rs.GetCharaText(9, 210, 7));
			lines.Add(sp.m_rs.GetCharaText(9, 211, 6));
			personal.Add(lines);
			lines = new List<string>();
			lines.Add(sp.m_rs.GetCharaText(9, 212, 0));
			personal.Add(lines);
			lines = new List<string>();
			lines.Add(sp.m_rs.GetCharaText(9, 213, 1));
			personal.Add(lines);
			lines = new List<string>();
			lines.Add(sp.m_rs.GetCharaText(9, 214, 5));
			lines.Add(sp.m_rs.GetCharaText(9, 215, 6));
			personal.Add(lines);
			lines = new List<string>();
			lines.Add(sp.m_rs.GetCharaText(9, 216, 5));
			lines.Add(sp.m_rs.GetCharaText(9, 217, 4));
			personal.Add(lines);
			lines = new List<string>();
			// The third argument 106 here, 105 at key 224 and 101 at key 225 are the only values
			// above 7 in the method. They are passed through unchanged.
			lines.Add(sp.m_rs.GetCharaText(9, 218, 106));
			lines.Add(sp.m_rs.GetCharaText(9, 219, 0));
			lines.Add(sp.m_rs.GetCharaText(9, 220, 3));
			lines.Add(sp.m_rs.GetCharaText(9, 221, 7));
			personal.Add(lines);
			lines = new List<string>();
			lines.Add(sp.m_rs.GetCharaText(9, 222, 5));
			lines.Add(sp.m_rs.GetCharaText(9, 223, 3));
			lines.Add(sp.m_rs.GetCharaText(9, 224, 105));
			personal.Add(lines);
			lines = new List<string>();
			lines.Add(sp.m_rs.GetCharaText(9, 225, 101));
			lines.Add(sp.m_rs.GetCharaText(9, 226, 3));
			lines.Add(sp.m_rs.GetCharaText(9, 227, 1));
			personal.Add(lines);
			// This is assigned last. If any fetch above throws, t_personal keeps its earlier value
			// while the fields before it already hold the new lists.
			Data.Chara[index].t_personal = personal;
		}
	}
}
