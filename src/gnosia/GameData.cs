/*
 * Holds the full state of one round (a "loop") of a hidden-role voting game on a Unity
 * MonoBehaviour. That state covers the seats in play, each seat's inside and shown role, its
 * trust, friendship, love, hate and gnos values, the seat bit masks, the scenario queue and the
 * log. MakeLoop builds a fresh loop from the counts in baseData, GetFromBaseData rebuilds the same
 * state from a save image, and SetToBaseData writes it back as fixed-point integers. Initialize
 * and ClearLoop reset things before a build. The Change*, Gain*, Recal* and Get* methods then
 * adjust and read the per-seat values, clamping them to fixed ranges. Seats are indexed
 * 0..totalNum-1, while the static data in Data.Chara is indexed by the absolute id in
 * character.id, and personFromId maps back from id to seat.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

using gnosia;

using systemService.saveData;


namespace gnosia
{
	public class GameData : MonoBehaviour
	{
		/// <summary>
		/// A float list whose read indexer returns element 0 for any index outside 0..Count-1
		/// instead of throwing. The indexer hides List's, so it applies only when the value is
		/// typed as f_vector; writes still use the checked base indexer.
		/// </summary>
		public class f_vector : List<float>
		{
			public new float this[int n]
			{
				get {
					if (n < 0 || n >= this.Count) {
						return this[0];
					}
					return base[n];
				}
				set {
					base[n] = value;
				}
			}
		}

		/// <summary>
		/// Same out-of-range read rule as f_vector, for a list of character structs.
		/// </summary>
		public class my_vector : List<character>
		{
			public new character this[int n]
			{
				get {
					if (n < 0 || n >= this.Count) {
						return this[0];
					}
					return base[n];
				}
				set {
					base[n] = value;
				}
			}
		}




		// プレイヤー設定
		public float pf_bgmVolume;
		public float pf_seVolume;
		public uint pf_msgSpeed;
		public bool pf_skipStopAtEvent;
		public bool pf_skipStopAtJinro = false;
		public bool pf_cleared = false;
		public bool pf_clearType = false;
		public bool pf_clearGnos0 = false;
		public bool pf_clearNormal = false;
		public string clearName;
		public int pf_windowSize = 0;
		public int pf_windowMode = 0;
		public int pf_uiMode = 0;
		public bool pf_loadDialogChecked = false;

		// プレイヤー設定 end;

		//セーブデータ
		[SerializeField]
		public SaveDataManager.SaveDataFileImage baseData;
		public bool loadFlg;

		/// <summary>
		/// Inside role of seat 0, copied after roles are dealt in MakeLoop and after a load with at
		/// least one seat.
		/// </summary>
		public setting.Setting.Yakuwari shujinkoYaku;

		//プレイヤー情報
		public string takashiName;

		//ステート
		public ulong stateFlg = 0;

		/// <summary>
		/// Mask with one bit per seat, used as "everyone" in the know tables.
		/// </summary>
		public ushort kt_allNo = 0;
		public ScenarioState seState = 0;

		/// <summary>
		/// One entry per seat in seat order. After MakeLoop, seat 0 holds absolute id 0.
		/// </summary>
		public List<character> chara = new List<character>();
		public List<actionData> actions = new List<actionData>();
		public List<int> actionsCanSelect = new List<int>();
		public List<actionData> actionsDid = new List<actionData>();
		public actionData actionDoIt;
		public ulong actionFlg = 0;
		//actionFlgのビット: 疑う、庇う、投票しろ、投票するな。最上位ビットは反論の強さを無効にする
		public const ulong ACTION_FLAG_UTAGAI = 1ul << 1;
		public const ulong ACTION_FLAG_KABAI = 1ul << 12;
		public const ulong ACTION_FLAG_DOTOHYO = 1ul << 15;
		public const ulong ACTION_FLAG_DONTTOHYO = 1ul << 16;
		public const ulong ACTION_FLAG_NO_ALL = 1ul << 63;
		/// <summary>
		/// Active scenario entries. SetToBaseData saves them into fixed 128-slot arrays, with id
		/// 65535 marking the end.
		/// </summary>
		public List<scenarioData> sceOn = new List<scenarioData>();

		/// <summary>
		/// Log entries. RegNissiData keeps this at 1024 or fewer, the same count SetToBaseData
		/// saves.
		/// </summary>
		public List<nissiData> nissiList = new List<nissiData>();

		/// <summary>
		/// Set to totalNum by MakeLoop. GetInsideTrust divides by aliveNum - 2 only when aliveNum
		/// is above 2.
		/// </summary>
		public int aliveNum;
		public int deadNum;
		public int coldNum;
		public int otherNum;
		public int doFinishNum;
		/// <summary>
		/// Saved as value × 65535 and read back divided by 65535, so entries are expected to stay
		/// within 0..1.
		/// </summary>
		public float[] sce_harapeko = new float[200];

		public List<float> rate = new List<float>();
		public List<float> lowrate = new List<float>();
		public bool madeData = false;
		public bool madeRateOnce = false;
		public List<List<float>> rateTbl = new List<List<float>>();
		public int makeRateTime = 0;
		public ushort madedPerson = 0;
		/// <summary>
		/// Per-seat value saved into s_knowTable, and snapshotted with t_knowTable by
		/// CopyToTempRate.
		/// </summary>
		public List<ushort> knowTable = new List<ushort>();

		/// <summary>
		/// Maps an absolute character id 0..14 to its seat, or -1 when that character is not in
		/// this loop. MakeLoop and GetFromBaseData fill it.
		/// </summary>
		public int[] personFromId = new int[15];
		/// <summary>
		/// Per-pair offsets added to trust, indexed [target][viewer] as GetInsideTrust reads them.
		/// b_trust_min and b_trust_max bound the sum (defaults 0 and 1), and ba_trust is a second
		/// offset. SetToBaseData does not save them, so a load resets them to defaults.
		/// </summary>
		public List<List<float>> b_trust = new List<List<float>>();
		public List<List<float>> b_trust_max = new List<List<float>>();
		public List<List<float>> b_trust_min = new List<List<float>>();
		public List<float> b_hate = new List<float>();
		/// <summary>
		/// Same layout for GetFriend, with default bounds -1 and 1.
		/// </summary>
		public List<List<float>> b_love = new List<List<float>>();
		public List<List<float>> b_love_max = new List<List<float>>();
		public List<List<float>> b_love_min = new List<List<float>>();
		public List<List<float>> ba_trust = new List<List<float>>();
		public List<float> ba_hate = new List<float>();
		public List<List<float>> ba_love = new List<List<float>>();


		/// <summary>
		/// Reset to (0, 0, 960, 540) by both ClearLoop and MakeLoop.
		/// </summary>
		public Vector4 tClipPos;

		public bool rateError;
		public int placeImgNum = 0;

		public List<List<int>> charaKakuList = new List<List<int>>();
		/// <summary>
		/// Seat bit masks, with bit i for seat i. RemakePeopleFlg rebuilds slots 0, 2, 3 and 4 from
		/// each seat's doa, and slots 5, 7, 8 and 9 are the ones that round-trip through the save.
		/// </summary>
		public ushort[] peopleFlg = new ushort[15];
		//peopleFlgの添字: 生存、候補(投票・容疑の対象になる人)、人間と判明した人
		public const int PEOPLE_STATUS = 0;
		public const int PEOPLE_VICTOM = 1;
		public const int PEOPLE_REVEAL = 8;
		//peopleFlgの添字: 生存、グノーシアと判明した人
		public enum People
		{
			PEOPLE_ENABLE = 0,
			PEOPLE_DEAD = 9,
		}

		/// <summary>
		/// Per-role arrays indexed by the Yakuwari value 0..8. MakeLoop resets them all.
		/// </summary>
		public ushort[] yakuAliveNum = new ushort[9];
		public ushort[] yakuAlivableNum = new ushort[9];
		public ushort[] yakuCONum = new ushort[9];
		public ushort[] yakuCOAliveNum = new ushort[9];
		public ushort[] yakuLieNum = new ushort[9];
		public int[] yakuLowRatePerson = new int[9];
		public int[] yakuHighRatePerson = new int[9];
		public float[] yakuAverageRate = new float[9];
		public bool[] canCoByYaku = new bool[9];
		public bool[] canRollerYaku = new bool[9];

		public int saveType = 0;
		public List<ushort> gTable = new List<ushort>();
		/// <summary>
		/// Set to 255 in every slot when state 20 is entered.
		/// </summary>
		public byte[] placeUsed = new byte[32];

		/// <summary>
		/// Snapshot slots filled by CopyToTempRate and read back by CopyFromTempRate, along with
		/// t_charaKakuList, t_knowTable and each character's t_i_knowTable and t_p_knowTable.
		/// </summary>
		public ushort t_madedPerson = 0;
		public bool remadeData;
		/// <summary>
		/// Number of events already given an order slot, which is also the next free slot. It is
		/// rebuilt on load and advanced by RegMemEvent.
		/// </summary>
		public int memEventRedistedNum = 0;

		/// <summary>
		/// Absolute ids forced into the next loop; charaYakuList, indexed by absolute id, holds
		/// roles forced on characters. ClearLoop empties the first and resets all 15 entries of the
		/// second to y_Unknown, and MakeLoop reads both. Forced picks must therefore be set between
		/// those two calls.
		/// </summary>
		public List<int> charaUseList = new List<int>();
		public List<setting.Setting.Yakuwari> charaYakuList = new List<setting.Setting.Yakuwari>();

		public List<List<int>> t_charaKakuList = new List<List<int>>();
		public List<ushort> t_knowTable = new List<ushort>();

		public string commandName = "";
		/// <summary>
		/// Cycled through 0, 1, 2 by GetNextPos.
		/// </summary>
		public int pos = 0;
		public int targetP_old = 0;
		public int targetP = 0;
		public int mainP = 0;
		public int counterP = 0;
		public uint tuizuiP = 0;
		public uint ctuizuiP = 0;
		public float mainPower;
		public float counterPower;
		/// <summary>
		/// Set to -1 by Initialize.
		/// </summary>
		public int osou;
		public int mamoru;
		public int uranau;
		public bool forward = false;
		public bool forwardNext = false;
		public bool selScenario;
		public bool setBias;
		public bool setAllBias;

		public bool makeRate;
		public bool clearKouho;
		public bool recalHY = false;
		public bool flushDoFinish = false;

		public bool stateChanged = false;
		public bool stopScenario = false;
		public float isLie;
		public int selectFrame;
		public int endFrame;
		public int timer;
		/// <summary>
		/// Maps an order slot to an event id, with 255 for an unused slot. It is the inverse of
		/// baseData.memEventRedistedList.
		/// </summary>
		public byte[] memEventRedistedOrder = new byte[90];


		/// <summary>
		/// Binds the save image, resets state and player settings to defaults, and fills
		/// bitNumTable for GetZeroNum. It always returns 1.
		/// </summary>
		public int Initialize(SaveDataManager.SaveDataFileImage image)
		{
			this.baseData = image;
			//ステート
			seState = ScenarioState.ss_none;

			//セーブデータ
			pos = 0;
			loadFlg = false;
			osou = -1;
			mamoru = -1;
			uranau = -1;

			// プレイヤー設定
			saveType = 0;
			pf_bgmVolume = 1.0f;
			pf_seVolume = 1.0f;
			pf_msgSpeed = 50;
			pf_skipStopAtEvent = true;
			pf_skipStopAtJinro = false;
			pf_cleared = false;
			pf_clearType = false;
			pf_clearGnos0 = false;
			pf_clearNormal = false;
			clearName = "";
			// プレイヤー設定 end;
			ulong bit = 0x03F566ED27179461UL;

			// 64bitの立っているビット位置をテーブルに格納しておく
			for (int i = 0; i < 64; i++)
			{
				// Each pass stores i under the top six bits of the constant shifted left i places.
				// GetZeroNum multiplies the lowest set bit 2^i by the same constant, which yields
				// that shifted value, so the lookup gives back i.
				this.bitNumTable[bit >> 58] = i;
				bit = bit << 1;
			}
			return 1;
		}

		/// <summary>
		/// Resets per-loop state before a new loop is built. In baseData it sets day 1, place 0 and
		/// no scenario flags, and sets all 16 kami_rireki slots to 255; every peopleFlg mask
		/// becomes zero. chara is left empty and madeData false, so MakeLoop or GetFromBaseData
		/// must run before any seat is read.
		/// </summary>
		public void ClearLoop()
		{
			baseData.autoMode = 1;
			baseData.day = 1;
			baseData.place = 0;
			baseData.gainExp = 0;
			sceOn.Clear();
			baseData.sce_flg = 0;
			for (int i = 0; i < 15; i++)
			{
				peopleFlg[i] = 0;
			}
			chara.Clear();
			rate.Clear();
			lowrate.Clear();
			for (int i = 0; i < rateTbl.Count; i++)
			{
				rateTbl[i].Clear();
			}
			rateTbl.Clear();
			knowTable.Clear();
			gTable.Clear();
			nissiList.Clear();

			for (int i = 0; i < charaKakuList.Count; i++)
			{
				charaKakuList[i].Clear();
			}
			charaKakuList.Clear();

			t_knowTable.Clear();
			for (int i = 0; i < t_charaKakuList.Count; i++)
			{
				t_charaKakuList[i].Clear();
			}
			t_charaKakuList.Clear();

			remadeData = false;
			for (int i = 0; i < 16; i++)
			{
				baseData.kami_rireki[i] = 255;
			}

			charaUseList.Clear();
			charaYakuList.Clear();

			// Refilling 15 entries keeps charaYakuList indexable by every absolute id 0..14, which
			// MakeLoop relies on when it reads charaYakuList[chara[j].id].
			for (int i = 0; i < 15; i++)
			{
				charaYakuList.Add(setting.Setting.Yakuwari.y_Unknown);
			}

			madeData = false;
			tClipPos = new Vector4(0.0f, 0.0f, 960.0f, 540.0f);
		}


		//実行時にオリジナルループを作成
		public void MakeLoop()
		{
			// Builds a new loop from baseData.totalNum and baseData.yakuNum. It sizes every
			// per-seat table, picks which characters sit, deals roles, and shares role knowledge
			// between holders of the same role. It then seeds hate, gnos, friendship, love and
			// trust, and ends with madeData true, which RecalAllYakuBias checks.
			Debug.Log("make Loop");
			byte death;

			// yakuStart 255 means no seat holds that role yet. It is filled below with the lowest
			// seat holding each role.
			for (int i = 0; i < 9; i++)
			{
				baseData.yakuStart[i] = 255;
				yakuLieNum[i] = 0;
				yakuAliveNum[i] = 0;
				yakuAlivableNum[i] = 0;
				yakuCONum[i] = 0;
				yakuCOAliveNum[i] = 0;
				yakuLowRatePerson[i] = -1;
				yakuHighRatePerson[i] = -1;
				yakuAverageRate[i] = 0.0f;

				canCoByYaku[i] = false;
				canRollerYaku[i] = false;
			}

			for (int i = 0; i < 15; i++)
			{
				personFromId[i] = -1;
			}

			aliveNum = baseData.totalNum;
			deadNum = 0;
			coldNum = 0;
			otherNum = 0;

			// 2^totalNum - 1: for 5 seats this is 31, binary 11111.
			kt_allNo = (ushort)(Mathf.Pow(2, (float)baseData.totalNum) - 1);

			chara.Clear();
			rate.Clear();
			lowrate.Clear();
			rateTbl.Clear();
			knowTable.Clear();
			gTable.Clear();
			t_knowTable.Clear();

			b_trust.Clear();
			b_trust_max.Clear();
			b_trust_min.Clear();
			b_hate.Clear();
			b_love.Clear();
			b_love_max.Clear();
			b_love_min.Clear();
			ba_trust.Clear();
			ba_hate.Clear();
			ba_love.Clear();

			// The outer lists first get one entry per seat. The next loop then fills each inner
			// list to totalNum entries, giving square tables indexed [row][column].
			for (int j = 0; j < baseData.totalNum; j++)
			{
				chara.Add(default(character));
				rate.Add(0.0f);
				lowrate.Add(0.0f);
				rateTbl.Add(new List<float>(0));
				knowTable.Add(0);

				gTable.Add(0);
				t_knowTable.Add(0);

				b_trust.Add(new List<float>(0));
				b_trust_max.Add(new List<float>(0));
				b_trust_min.Add(new List<float>(0));
				b_hate.Add(0.0f);
				b_love.Add(new List<float>(0));
				b_love_max.Add(new List<float>(0));
				b_love_min.Add(new List<float>(0));
				ba_trust.Add(new List<float>(0));
				ba_hate.Add(0.0f);
				ba_love.Add(new List<float>(0));
			}

			for (int j = 0; j < baseData.totalNum; j++)
			{
				// character is a struct, so it is copied out, initialized and written back.
				// Initialize allocates all of its lists.
				character cj = chara[j];
				cj.Initialize(baseData.totalNum);
				chara[j] = cj;

				rateTbl[j].Clear();
				// 255 marks a seat that has not died or been executed. GetDeadNum, GetShokeiNum
				// and the matching flag methods skip it.
				baseData.deadList[j] = 255;
				baseData.shokeiList[j] = 255;

				b_trust[j].Clear();
				b_trust_max[j].Clear();
				b_trust_min[j].Clear();
				b_love[j].Clear();
				b_love_max[j].Clear();
				b_love_min[j].Clear();
				ba_trust[j].Clear();
				ba_love[j].Clear();

				for (int k = 0; k < baseData.totalNum; k++)
				{
					rateTbl[j].Add(0.0f);
					b_trust[j].Add(0.0f);
					b_trust_max[j].Add(1.0f);
					b_trust_min[j].Add(0.0f);
					b_love[j].Add(0.0f);
					b_love_max[j].Add(1.0f);
					b_love_min[j].Add(-1.0f);
					ba_trust[j].Add(0.0f);
					ba_love[j].Add(0.0f);
				}
			}

			//人狼が不自然でない数になるように調整
			death = (byte)(baseData.totalNum - (baseData.yakuNum[1] + baseData.yakuNum[2] + baseData.yakuNum[3] + baseData.yakuNum[4] + baseData.yakuNum[6] + baseData.yakuNum[7] + baseData.yakuNum[8]));
			// yakuNum[5] is forced to whatever the other role counts leave. With totalNum 9 and
			// slots 1-4 and 6-8 summing to 3, it becomes 6. Role 5 is skipped by the dealing loop
			// below, and seats still y_Unknown after dealing become y_Murabito.
			if (baseData.yakuNum[5] != death)
			{
				baseData.yakuNum[5] = death;
			}

			List<int> widthSexList;
			// Chooses the pool of absolute ids to draw from. When the size and sce_all_flg bit
			// test passes, the pool leaves out id 9. Id 0 is never in either pool.
			if (baseData.totalNum <= 12 && ((baseData.sce_all_flg & 0x800000000UL) == 0 || (baseData.sce_all_flg & 0x40000000UL) > 0))
			{
				widthSexList = new List<int> { 1, 2, 3, 4, 5, 11, 6, 8, 10, 14, 7, 12, 13 };
			}
			else
			{
				widthSexList = new List<int> { 1, 2, 3, 4, 5, 11, 6, 8, 10, 14, 7, 9, 12, 13 };
			}
			List<int> widthList = new List<int>();
			int width;
			List<int> nyuke = new List<int>();

			// With no forced picks, the first pick is id 0, the second id 11, and the rest are
			// drawn at random from the pool. Each pick is removed from the pool, so the retry loop
			// only guards against a repeat.
			if (charaUseList.Count == 0)
			{
				for (int j = 0; j < baseData.totalNum; j++)
				{
					if (j == 0)
					{
						width = 0;
					}
					else if (j == 1)
					{
						width = 11;
					}
					else
					{
						do
						{
							int num = util.Util.GetRand(widthSexList.Count);
							width = widthSexList[num];
						} while (widthList.IndexOf(width) != -1);
					}
					widthList.Add(width);
					widthSexList.Remove(width);
				}
			}
			else
			{
				// With forced picks, ids 0 and 11 go in first. charaUseList entries follow in
				// order, skipping duplicates and stopping at totalNum. Random pool ids then fill
				// any remaining places.
				widthList.Add(0);
				widthList.Add(11);
				widthSexList.Remove(11);

				for (int j = 0; j < charaUseList.Count; j++)
				{
					if (widthList.Count >= baseData.totalNum)
					{
						break;
					}
					if (widthList.IndexOf(charaUseList[j]) == -1)
					{
						widthList.Add(charaUseList[j]);
						widthSexList.Remove(charaUseList[j]);
					}
				}

				if (widthList.Count < baseData.totalNum)
				{
					int num2 = widthList.Count;
					while (num2 < baseData.totalNum)
					{
						do
						{
							width = widthSexList[util.Util.GetRand(widthSexList.Count)];
						} while (widthList.IndexOf(width) != -1);
						widthList.Add(width);
						widthSexList.Remove(width);
						num2++;
					}
				}
			}

			// Chosen ids are seated in this fixed order, not in pick order. Seat 0 gets id 0, seat
			// 1 gets id 11 when it was picked, and the other chosen ids follow as they appear in
			// this list. personFromId records the reverse mapping.
			List<byte> nyukemainWidthList = new List<byte> { 0, 11, 1, 2, 3, 4, 5, 6, 8, 10, 14, 12, 13, 7, 9 };
			nyuke.Clear();
			int idx = 0;
			for (int j = 0; j < nyukemainWidthList.Count; j++)
			{
				if (widthList.IndexOf(nyukemainWidthList[j]) != -1)
				{
					nyuke.Add(nyukemainWidthList[j]);
					character ch4 = chara[idx];
					ch4.id = nyukemainWidthList[j];
					chara[idx] = ch4;
					personFromId[nyukemainWidthList[j]] = idx;
					idx++;
				}
			}

			// Every seat starts as y_Unknown inside and y_Murabito shown, and knows itself as
			// y_Murabito. In i_knowTable, a seat's own entry holds all seats except itself, and
			// every other entry gets just its own bit. With 4 seats, seat 1's own entry is 15 - 2
			// = 13.
			for (int j = 0; j < baseData.totalNum; j++)
			{
				character value = chara[j];
				value.i_yaku = setting.Setting.Yakuwari.y_Unknown;
				value.p_yaku = setting.Setting.Yakuwari.y_Murabito;
				value.knowledge[j] = setting.Setting.Yakuwari.y_Murabito;
				for (int l = 0; l < baseData.totalNum; l++)
				{
					if (j == l)
					{
						value.i_knowTable[l] = (ushort)(kt_allNo - (1 << j));
					}
					else
					{
						value.i_knowTable[l] = (ushort)(chara[j].i_knowTable[l] | (1 << j));
					}
				}
				chara[j] = value;
			}

			//以下の配列に役持ちに絡む変動キャラクターのIndex番号を格納
			List<List<int>> changingIndexesByYaku = new List<List<int>>();
			for (int j = 0; j < 9; j++)
			{
				changingIndexesByYaku.Add(new List<int>(0));
			}
			// Groups seat indexes by the role that charaYakuList forces on their absolute id.
			for (int j = 0; j < baseData.totalNum; j++)
			{
				changingIndexesByYaku[(int)charaYakuList[(int)chara[j].id]].Add(j);
			}

			// Deals every role 1..8 except 5. Seats forced to role j take it first. Random seats
			// that are still y_Unknown and have no forced role then take it until yakuNum[j]
			// holders exist. widthList is reused here to hold the seats with role j.
			for (int j = 1; j < 9; j++)
			{
				if (j != 5 && baseData.yakuNum[j] > 0)
				{
					widthList.Clear();
					int l = 0;
					if (changingIndexesByYaku[j].Count > 0)
					{
						while (l < changingIndexesByYaku[j].Count)
						{
							widthList.Add(changingIndexesByYaku[j][l]);
							character value2 = chara[changingIndexesByYaku[j][l]];
							value2.i_yaku = (setting.Setting.Yakuwari)j;
							chara[changingIndexesByYaku[j][l]] = value2;
							l++;
						}
					}
					List<int> list = new List<int>();
					for (int k = 0; k <= baseData.totalNum; k++)
					{
						if (!widthList.Contains(k))
						{
							list.Add(k);
						}
					}
					int num;
					while (l < baseData.yakuNum[j])
					{
						num = util.Util.GetRand(baseData.totalNum);
						if (!widthList.Contains(num) && chara[num].i_yaku == setting.Setting.Yakuwari.y_Unknown && charaYakuList[(int)chara[num].id] == setting.Setting.Yakuwari.y_Unknown)
						{
							character value3 = chara[num];
							value3.i_yaku = (setting.Setting.Yakuwari)j;
							chara[num] = value3;
							widthList.Add(num);
							list.Remove(num);
							l++;
						}
					}
					// Holders of the same role record each other's role in knowledge and merge
					// each other's i_knowTable through Jinro.PileTableOR. With a single holder,
					// nothing is shared.
					for (int w = 0; w < widthList.Count; w++)
					{
						for (int p = 0; p < widthList.Count; p++)
						{
							if (w != p)
							{
								character value4 = chara[widthList[w]];
								value4.knowledge[widthList[p]] = (setting.Setting.Yakuwari)j;
								Jinro.PileTableOR(ref value4.i_knowTable, chara[widthList[p]].i_knowTable);
								chara[widthList[w]] = value4;
							}
						}
					}
				}
			}

			// Seats that were not dealt a role become y_Murabito.
			for (int j = 0; j < baseData.totalNum; j++)
			{
				if (chara[j].i_yaku == setting.Setting.Yakuwari.y_Unknown)
				{
					character value5 = chara[j];
					value5.i_yaku = setting.Setting.Yakuwari.y_Murabito;
					chara[j] = value5;
				}
			}

			shujinkoYaku = chara[0].i_yaku;

			// yakuStart gets the lowest seat holding each role. Seat j also gets its own bit set
			// in its p_knowTable entry for every seat whose inside role value is above 5. This
			// works through the chara[j] copy because the list is shared.
			for (int j = 0; j < baseData.totalNum; j++)
			{
				if (baseData.yakuStart[(int)chara[j].i_yaku] == 255)
				{
					baseData.yakuStart[(int)chara[j].i_yaku] = (byte)j;
				}
				for (int p = 0; p < baseData.totalNum; p++)
				{
					if ((int)chara[p].i_yaku > 5)
					{
						chara[j].p_knowTable[p] = (ushort)(chara[j].p_knowTable[p] | (1 << j));
					}
				}
			}

			//キャラの好感度
			int[] indexOfOriginal = new int[] { 2, 6, 8, 5, 4, 11, 3, 1, 12, 10, 13, 7 };
			// Each chosen character's s_chara_resource byte grows by 12 plus util.Util.GetRand(12)
			// and is capped at 255. For example, 250 + 12 + 5 = 267 is stored as 255.
			for (int j = 0; j < (int)baseData.totalNum; j++)
			{
				uint resultValue = (uint)baseData.s_chara_resource[(int)chara[j].id] + (uint)12 + (uint)util.Util.GetRand(12);
				if (resultValue > 255) { resultValue = (uint)255; }
				baseData.s_chara_resource[(int)chara[j].id] = (byte)resultValue;

			}
			// For each seat this sets yaku bias through InitYakuBias, zeroes all 32 buf slots and
			// sets hate to 0.5. gnos is decoded as the value / 65535 and scenarioRes as the
			// resource byte / 255, and allFlg is copied. The struct is written back before CalGnos
			// because CalGnos reads chara[j], then it is copied out again.
			for (int j = 0; j < baseData.totalNum; j++)
			{
				InitYakuBias(j);

				character value6 = chara[j];
				for (int k = 0; k < 32; k++)
				{
					value6.buf[k] = 0;
				}
				value6.hate = 0.5f;
				value6.gnos = (float)baseData.s_gnosList[(int)value6.id] / 65535f;
				value6.scenarioRes = (float)baseData.s_chara_resource[(int)value6.id] / 255.0f;
				value6.allFlg = baseData.s_chara_all_flg[(int)value6.id];

				chara[j] = value6;

				CalGnos(j);

				value6 = chara[j];
				for (int p = 0; p < baseData.totalNum; p++)
				{
					// Love toward seat p is read from s_loveList by both absolute ids and mapped
					// from 0..65535 to -1..1, so 49151 gives about 0.5.
					value6.love[p] = ((float)baseData.s_loveList[(int)chara[p].id].data[(int)value6.id] / 65535f - 0.5f) * 2f;
					// Seat 0 takes friendship straight from love. Other seats start from a random
					// value and are nudged by ChangeFriend, which writes into the same friendship
					// list that value6 holds.
					if (j == 0)
					{
						value6.friendship[p] = value6.love[p];
					}
					else
					{
						value6.friendship[p] = util.Util.GetRandF() * 1f - 0.5f;

						ChangeFriend(j, p, value6.love[p] * 0.5f, true);

						if (value6.i_yaku != setting.Setting.Yakuwari.y_Jinro)
						{
							// Seats that are not inside y_Jinro get extra friendship with chance
							// (yakuNum[7] - 1) / (totalNum - 1). With one holder of role 7 the
							// chance is 0.
							if (util.Util.GetRandF() < (float)(baseData.yakuNum[7] - 1) / (float)(baseData.totalNum - 1))
							{
								ChangeFriend(j, p, 0.3f + util.Util.GetRandF() * 0.5f, true);
							}
						}
						if (p == 0)
						{
							// Only toward seat 0, this adds a bonus when indexOfOriginal maps
							// baseData.takashiColor to this seat's absolute id.
							if (indexOfOriginal[(int)baseData.takashiColor] == value6.id)
							{
								ChangeFriend(j, p, 0.1f + util.Util.GetRandF() * 0.2f, true);
							}
						}
					}

					// Starting inside trust depends on what j knows of p. A known y_Jinro gets 0
					// and a known y_Lover gets 1. Seat 0 trusts everyone at 0.4, and seats that
					// are inside y_Jinro get a wider random term than the rest. The result is
					// clamped to 0..1, and shown trust starts at 0.5.
					if (value6.knowledge[p] == setting.Setting.Yakuwari.y_Jinro)
					{
						value6.i_trust[p] = 0;
						ChangeFriend(j, p, util.Util.GetRandF() * 0.4f + GetAttr(j, setting.Setting.E_att.at_Neat) * 0.2f + GetAttr(j, setting.Setting.E_att.at_Courage) * 0.2f, true);
					}
					else if (value6.knowledge[p] == setting.Setting.Yakuwari.y_Lover)
					{
						value6.i_trust[p] = 1.0f;
						ChangeFriend(j, p, GetAttr(j, setting.Setting.E_att.at_Neat) * 0.25f + GetAttr(j, setting.Setting.E_att.at_Desire, true) * 0.25f, true);
					}
					else if (j == 0)
					{
						value6.i_trust[p] = 0.4f;
					}
					else if (value6.i_yaku == setting.Setting.Yakuwari.y_Jinro)
					{
						value6.i_trust[p] = 0.3f + (value6.friendship[p] * 0.3f) + util.Util.GetRandF() * 0.5f;
					}
					else
					{
						value6.i_trust[p] = 0.3f + (value6.friendship[p] * 0.3f) + util.Util.GetRandF() * 0.3f;
					}

					if (value6.i_trust[p] < 0.0f)
					{
						value6.i_trust[p] = 0;
					}
					else if (value6.i_trust[p] > 1.0f)
					{
						value6.i_trust[p] = 1;
					}
					value6.p_trust[p] = 0.5f;

					// When one combination of sce_all_flg bits is present, every seat gains
					// friendship and inside trust toward absolute id 3 if that character is inside
					// y_Fox.
					if ((baseData.sce_all_flg & 0x200000000UL) > 0 && chara[p].id == 3 && chara[p].i_yaku == setting.Setting.Yakuwari.y_Fox && (baseData.sce_all_flg & 0x400000000UL) == 0)
					{
						ChangeFriend(j, p, 0.15f + util.Util.GetRandF() * 0.35f, true);
						ChangeInsideTrust(j, p, 0.05f + util.Util.GetRandF() * 0.15f);
					}
				}
				chara[j] = value6;
			}

			madeData = true;
			madeRateOnce = false;
			tClipPos = new Vector4(0.0f, 0.0f, 960.0f, 540.0f);

		}

		/// <summary>
		/// Writes the live state into baseData for saving, with some values keyed by seat and some
		/// by absolute id. Floats in 0..1 are stored as value × 65535. Friendship and love, which
		/// run -1..1, are stored as (value + 1) / 2 × 65535, so 0 stores as 32767. GetFromBaseData
		/// applies the inverse, so the two methods must change together.
		/// </summary>
		public void SetToBaseData()
		{
			baseData.takashiName = takashiName;

			for (int i = 0; i < baseData.totalNum; i++)
			{
				baseData.s_knowTable[i] = knowTable[i];
				baseData.s_id[i] = chara[i].id;
				baseData.s_doa[i] = (byte)chara[i].doa;
				baseData.s_place[i] = chara[i].place;
				baseData.s_inside_yaku[i] = (byte)chara[i].i_yaku;
				baseData.s_persona_yaku[i] = (byte)chara[i].p_yaku;
				baseData.s_chara_scenario_flg[i] = chara[i].scenarioFlg;
				baseData.s_chara_resource[(int)chara[i].id] = (byte)(chara[i].scenarioRes * 255.0f);
				baseData.s_hate[i] = (ushort)(chara[i].hate * 65535f);
				baseData.s_gnosList[(int)chara[i].id] = (ushort)(chara[i].gnos * 65535f);
				baseData.s_nerau[i] = chara[i].nerau;
				baseData.s_chara_all_flg[(int)chara[i].id] = chara[i].allFlg;

				for (int j = 0; j < baseData.totalNum; j++)
				{
					baseData.s_knowledge[j].data[i] = (int)chara[i].knowledge[j];
					baseData.s_inside_trust[j].data[i] = (uint)(chara[i].i_trust[j] * 65535f);
					baseData.s_inside_knowTable[j].data[i] = chara[i].i_knowTable[j];
					baseData.s_inside_rate[j].data[i] = (uint)(chara[i].i_rate[j] * 65535f);
					baseData.s_persona_trust[j].data[i] = (uint)(chara[i].p_trust[j] * 65535f);
					baseData.s_persona_knowTable[j].data[i] = chara[i].p_knowTable[j];
					baseData.s_persona_rate[j].data[i] = (uint)(chara[i].p_rate[j] * 65535f);
					baseData.s_friend[j].data[i] = (uint)(((chara[i].friendship[j] + 1f) / 2f) * 65535f);
					baseData.s_yaku_bias[j].data[i] = (uint)(chara[i].yakuBias[j] * 65535f);

					// Love is keyed by the pair of absolute ids rather than seats, matching how
					// MakeLoop and GetFromBaseData read it.
					baseData.s_loveList[(int)chara[j].id].data[(int)chara[i].id] = (uint)(((chara[i].love[j] + 1f) / 2f) * 65535f);
				}

				for (int j = 0; j < 32; j++)
				{
					baseData.s_buf[j].data[i] = chara[i].buf[j];
				}

				// All 16 days × 10 entries are reset to 255 first, so entries from an earlier
				// state cannot linger. Days before baseData.day are then copied in. On load, the
				// first 255 in a day ends that day's list.
				for (int j = 0; j < 16; j++)
				{
					for (int k = 0; k < 10; k++)
					{
						baseData.s_yaku_rireki[k].array[i].data[j] = 255;
						baseData.s_tohyo_rireki[k].array[i].data[j] = 255;
					}
				}

				for (int j = 0; j < baseData.day; j++)
				{
					for (int k = 0; k < chara[i].yaku_rireki[j].Count; k++)
					{
						baseData.s_yaku_rireki[k].array[i].data[j] = chara[i].yaku_rireki[j][k];
					}
					for (int k = 0; k < chara[i].tohyo_rireki[j].Count; k++)
					{
						baseData.s_tohyo_rireki[k].array[i].data[j] = chara[i].tohyo_rireki[j][k];
					}
				}
			}

			int index = 0;

			// Negative targetP, mainP and counterP are stored as 255. GetFromBaseData skips 255,
			// so the Initialize defaults remain after a load.
			foreach (gnosia.GameData.scenarioData sce in sceOn)
			{
				baseData.s_sceon_id[index] = (ushort)sce.id;
				baseData.s_sceon_flg[index] = sce.flg;
				baseData.s_sceon_Ptgt[index] = (byte)(sce.targetP >= 0 ? sce.targetP : 255);
				baseData.s_sceon_Pmain[index] = (byte)(sce.mainP >= 0 ? sce.mainP : 255);
				baseData.s_sceon_Pcounter[index] = (byte)(sce.counterP >= 0 ? sce.counterP : 255);
				baseData.s_sceon_Ptuizui[index] = sce.tuizuiP;
				baseData.s_sceon_Pctuizui[index] = sce.ctuizuiP;
				baseData.s_sceon_power[index] = (ushort)(65535f * sce.power);

				index++;
			}

			// Unused scenario slots up to 128 get id 65535, the end marker GetFromBaseData stops
			// at.
			for (; index < 128; index++)
			{
				baseData.s_sceon_id[index] = 65535;
			}

			index = 0;

			for (; index < 200; index++)
			{
				baseData.sce_ind_harapeko[index] = (ushort)(65535f * sce_harapeko[index]);
			}

			// These four peopleFlg slots are the only masks the save keeps.
			baseData.houkokuID = peopleFlg[5];
			baseData.whiteID = peopleFlg[7];
			baseData.humanID = peopleFlg[8];
			baseData.blackID = peopleFlg[9];

			// Slots past nissiList are blanked only up to the first slot that is already 65535.
			// GetFromBaseData stops reading at that marker, so later slots are never read.
			for (int i = 0; i < 1024; i++)
			{
				if (i < nissiList.Count)
				{
					baseData.s_koukai_scenario_id[i] = nissiList[i].sid;
					baseData.s_koukai_nissi_id[i] = nissiList[i].aid;
					baseData.s_koukai_date[i] = nissiList[i].kakushi;
					baseData.s_koukai_Ptalk[i] = nissiList[i].talkerP;
					baseData.s_koukai_Pmain[i] = nissiList[i].mainP;
					baseData.s_koukai_Ptgt[i] = nissiList[i].tgtP;
				}
				else
				{
					if (baseData.s_koukai_scenario_id[i] == 65535) { break; }
					baseData.s_koukai_scenario_id[i] = 65535;
					baseData.s_koukai_nissi_id[i] = 0;
					baseData.s_koukai_date[i] = 0;
					baseData.s_koukai_Ptalk[i] = 255;
					baseData.s_koukai_Pmain[i] = 255;
					baseData.s_koukai_Ptgt[i] = 255;
				}
			}
		}

		/// <summary>
		/// Loads a save image. It rebuilds every per-seat table with defaults, then decodes each
		/// seat, the scenario list, the log, the memory events and the player's profile. The state
		/// is applied last through SetState.
		/// </summary>
		public void GetFromBaseData(ref SaveDataManager.SaveDataFileImage image)
		{
			// Registered before anything else so that code reading Data.gd, such as SetState and
			// InitYakuBias, sees this instance.
			Jinro.SetData(this);
			Data.gd = this;

			this.baseData = image;

			takashiName = baseData.takashiName;

			chara.Clear();
			rate.Clear();
			lowrate.Clear();
			for (int i = 0; i < rateTbl.Count; i++)
			{
				rateTbl[i].Clear();
			}
			rateTbl.Clear();
			knowTable.Clear();

			chara.Clear();
			rate.Clear();
			lowrate.Clear();
			rateTbl.Clear();
			knowTable.Clear();

			b_trust.Clear();
			b_trust_max.Clear();
			b_trust_min.Clear();
			b_hate.Clear();
			b_love.Clear();
			b_love_max.Clear();
			b_love_min.Clear();
			ba_trust.Clear();
			ba_hate.Clear();
			ba_love.Clear();

			for (int j = 0; j < baseData.totalNum; j++)
			{
				chara.Add(default(character));
				rate.Add(0.0f);
				lowrate.Add(0.0f);
				rateTbl.Add(new List<float>(0));
				knowTable.Add(0);

				b_trust.Add(new List<float>(0));
				b_trust_max.Add(new List<float>(0));
				b_trust_min.Add(new List<float>(0));
				b_hate.Add(0.0f);
				b_love.Add(new List<float>(0));
				b_love_max.Add(new List<float>(0));
				b_love_min.Add(new List<float>(0));
				ba_trust.Add(new List<float>(0));
				ba_hate.Add(0.0f);
				ba_love.Add(new List<float>(0));
			}

			// Actions and seState are not part of the save and start empty.
			actions.Clear();
			actionsCanSelect.Clear();
			actionsDid.Clear();
			seState = ScenarioState.ss_none;

			for (int i = 0; i < 15; i++)
			{
				personFromId[i] = -1;
			}

			for (int j = 0; j < baseData.totalNum; j++)
			{
				b_trust[j].Clear();
				b_trust_max[j].Clear();
				b_trust_min[j].Clear();
				b_love[j].Clear();
				b_love_max[j].Clear();
				b_love_min[j].Clear();
				ba_trust[j].Clear();
				ba_love[j].Clear();
				rateTbl[j].Clear();
				for (int k = 0; k < baseData.totalNum; k++)
				{
					b_trust[j].Add(0.0f);
					b_trust_max[j].Add(1.0f);
					b_trust_min[j].Add(0.0f);
					b_love[j].Add(0.0f);
					b_love_max[j].Add(1.0f);
					b_love_min[j].Add(-1.0f);
					ba_trust[j].Add(0.0f);
					ba_love[j].Add(0.0f);
					rateTbl[j].Add(0.0f);
				}
				knowTable[j] = baseData.s_knowTable[j];

				character value = chara[j];
				value.Initialize(baseData.totalNum);
				value.id = baseData.s_id[j];
				value.doa = (setting.Setting.Doa)baseData.s_doa[j];
				value.place = baseData.s_place[j];
				value.i_yaku = (setting.Setting.Yakuwari)baseData.s_inside_yaku[j];
				value.p_yaku = (setting.Setting.Yakuwari)baseData.s_persona_yaku[j];
				value.scenarioFlg = baseData.s_chara_scenario_flg[j];
				value.scenarioRes = (float)baseData.s_chara_resource[(int)baseData.s_id[j]] / 255.0f;
				value.hate = (float)baseData.s_hate[j] / 65535.0f;
				value.gnos = (float)baseData.s_gnosList[(int)baseData.s_id[j]] / 65535.0f;
				value.allFlg = baseData.s_chara_all_flg[(int)baseData.s_id[j]];
				value.nerau = baseData.s_nerau[j];

				for (int k = 0; k < baseData.totalNum; k++)
				{
					value.knowledge[k] = (setting.Setting.Yakuwari)baseData.s_knowledge[k].data[j];
					value.i_trust[k] = (float)baseData.s_inside_trust[k].data[j] / 65535f;
					value.i_knowTable[k] = (ushort)baseData.s_inside_knowTable[k].data[j];
					value.i_rate[k] = (float)baseData.s_inside_rate[k].data[j] / 65535.0f;
					value.p_trust[k] = (float)baseData.s_persona_trust[k].data[j] / 65535.0f;
					value.p_knowTable[k] = (ushort)baseData.s_persona_knowTable[k].data[j];
					value.p_rate[k] = (float)baseData.s_persona_rate[k].data[j] / 65535.0f;
					value.friendship[k] = (((float)baseData.s_friend[k].data[j] / 65535.0f) - 0.5f) * 2.0f;
					value.yakuBias[k] = (float)baseData.s_yaku_bias[k].data[j] / 65535.0f;

					value.love[k] = (((float)baseData.s_loveList[(int)baseData.s_id[k]].data[(int)baseData.s_id[j]] / 65535.0f) - 0.5f) * 2.0f;
				}
				for (int k = 0; k < 32; k++)
				{
					value.buf[k] = (ushort)baseData.s_buf[k].data[j];
				}
				// History is read only for days before baseData.day. A 255 entry ends that day's
				// list by jumping l to 10.
				for (int k = 0; k < baseData.day; k++)
				{
					for (int l = 0; l < 10; l++)
					{
						if (baseData.s_yaku_rireki[l].array[j].data[k] == 255)
						{
							l = 10;
						}
						else
						{
							value.yaku_rireki[k].Add((byte)baseData.s_yaku_rireki[l].array[j].data[k]);
						}
					}
					for (int l = 0; l < 10; l++)
					{
						if (baseData.s_tohyo_rireki[l].array[j].data[k] == 255)
						{
							l = 10;
						}
						else
						{
							value.tohyo_rireki[k].Add((byte)baseData.s_tohyo_rireki[l].array[j].data[k]);
						}
					}
				}
				personFromId[(int)value.id] = j;

				chara[j] = value;

				// CalGnos runs after the write-back because it reads chara[j] to cache tgnos.
				CalGnos(j);
			}

			sceOn.Clear();
			int index = 0;

			// Reads entries up to the 65535 end marker. Fields stored as 255 or 0 keep the
			// Initialize defaults: targetP and mainP -1, counterP 0 and power 1.
			while (baseData.s_sceon_id[index] != 65535)
			{
				gnosia.GameData.scenarioData sceon;
				sceon = new GameData.scenarioData();
				sceon.Initialize();
				sceon.id = baseData.s_sceon_id[index];

				sceon.flg = baseData.s_sceon_flg[index];

				if (baseData.s_sceon_Ptgt[index] != 255)
				{
					sceon.targetP = baseData.s_sceon_Ptgt[index];
				}

				if (baseData.s_sceon_Pmain[index] != 255)
				{
					sceon.mainP = baseData.s_sceon_Pmain[index];
				}

				if (baseData.s_sceon_Pcounter[index] != 255)
				{
					sceon.counterP = baseData.s_sceon_Pcounter[index];
				}

				if (baseData.s_sceon_Ptuizui[index] > 0)
				{
					sceon.tuizuiP = baseData.s_sceon_Ptuizui[index];
				}

				if (baseData.s_sceon_Pctuizui[index] > 0)
				{
					sceon.ctuizuiP = baseData.s_sceon_Pctuizui[index];
				}

				if (baseData.s_sceon_power[index] > 0)
				{
					sceon.power = (float)baseData.s_sceon_power[index] / 65535.0f;
				}

				sceOn.Add(sceon);

				index++;
			}

			index = 0;

			for (; index < 200; index++)
			{
				sce_harapeko[index] = (float)baseData.sce_ind_harapeko[index] / 65535.0f;
			}

			peopleFlg[5] = baseData.houkokuID;
			peopleFlg[7] = baseData.whiteID;
			peopleFlg[8] = baseData.humanID;
			peopleFlg[9] = baseData.blackID;

			index = 0;
			nissiList.Clear();

			// Log entries are read until the 65535 marker or 1024 entries.
			for (index = 0; index < 1024; index++)
			{
				if (baseData.s_koukai_scenario_id[index] == 65535) { break; }

				nissiData nd;
				nd = default(gnosia.GameData.nissiData);
				nd.Initialize(baseData.s_koukai_scenario_id[index],
						baseData.s_koukai_nissi_id[index],
						baseData.s_koukai_date[index],
						baseData.s_koukai_Ptalk[index],
						baseData.s_koukai_Pmain[index],
						baseData.s_koukai_Ptgt[index]);

				nissiList.Add(nd);
			}

			for (int j = 0; j < charaKakuList.Count; j++)
			{
				charaKakuList[j].Clear();
			}
			charaKakuList.Clear();

			// baseData.state already equals the saved value here, so the night step inside
			// SetState does not fire. For saved states 5, 15, 26, 27 and 31, bit 0x20 of sce_flg
			// ends up set.
			SetState(baseData.state);
			Data.Chara[0].name = takashiName;
			Data.Chara[0].sex = baseData.takashiSex;
			// Each stored ability is divided by 50, so 25 gives 0.5. Saved slots 2 and 3 go into
			// abil[3] and abil[2], in swapped order.
			Data.Chara[0].abil[0] = baseData.takashiAbil[0] / 50.0f;
			Data.Chara[0].abil[1] = baseData.takashiAbil[1] / 50.0f;
			Data.Chara[0].abil[2] = baseData.takashiAbil[3] / 50.0f;
			Data.Chara[0].abil[3] = baseData.takashiAbil[2] / 50.0f;
			Data.Chara[0].abil[4] = baseData.takashiAbil[4] / 50.0f;
			Data.Chara[0].abil[5] = baseData.takashiAbil[5] / 50.0f;

			if (baseData.totalNum > 0)
			{
				shujinkoYaku = chara[0].i_yaku;
			}
			// The player's color entry is rebuilt from the saved takashiColor.
			SetColorData(0, (int)baseData.takashiColor);

			placeImgNum = baseData.place;
			kt_allNo = (ushort)(Mathf.Pow(2, (float)baseData.totalNum) - 1);
			madeRateOnce = false;

			memEventRedistedNum = 0;
			// memEventRedistedOrder is rebuilt as the inverse of memEventRedistedList. For
			// example, event 7 saved with slot 0 gives memEventRedistedOrder[0] = 7. The number of
			// assigned events becomes the next free slot.
			for (int j = 0; j < 90; j++)
			{
				memEventRedistedOrder[j] = 255;
			}

			for (int j = 0; j < 90; j++)
			{
				if (baseData.memEventRedistedList[j] < 255)
				{
					memEventRedistedOrder[(int)baseData.memEventRedistedList[j]] = (byte)j;
					memEventRedistedNum++;
				}
			}

			// Bit 0x2000000000000 of sce_all_flg and pf_loadDialogChecked are synced both ways. A
			// set bit turns the setting on, and a setting that is already on writes the bit into
			// this image.
			if ((baseData.sce_all_flg & 0x2000000000000UL) > 0)
			{
				pf_loadDialogChecked = true;
			}
			else if (pf_loadDialogChecked)
			{
				baseData.sce_all_flg |= 0x2000000000000UL;
			}

			// For state 0, madeData is left as it was.
			if (baseData.state > 0)
			{
				madeData = true;
			}
		}

		/// <summary>
		/// Changes state without a scenario entry. The placeholder's nullFlag makes the
		/// two-argument overload skip every edit to sd and to sceOn.
		/// </summary>
		public void SetState(byte num)
		{
			scenarioData temp;
			temp = new scenarioData();
			temp.Initialize();
			temp.nullFlag = true;
			SetState(num, ref temp);
		}

		/// <summary>
		/// Moves baseData.state to num. Leaving any of states 5, 15, 26, 27 or 31 clears bit 0x20
		/// in sd.flg and sce_flg. Entering one clears that bit on every sceOn entry and sets it on
		/// sd and sce_flg. The clear runs before the set, so a move within that group ends with the
		/// bit set.
		/// </summary>
		public void SetState(byte num, ref scenarioData sd)
		{
			if (baseData.state == 5 || baseData.state == 15 || baseData.state == 26 || baseData.state == 27 || baseData.state == 31)
			{
				if (!sd.nullFlag)
				{
					sd.flg = (ushort)(sd.flg & (~0x0020));
				}
				baseData.sce_flg = baseData.sce_flg & unchecked(~0x0020ul);
			}
			if ((num == 5
						|| num == 15
						|| num == 26
						|| num == 27
						|| num == 31))
			{
				if (!sd.nullFlag)
				{
					for (int i = 0; i < sceOn.Count; i++)
					{
						scenarioData c_sd = sceOn[i];
						c_sd.flg = (ushort)(c_sd.flg & ~0x0020);
						sceOn[i] = c_sd;
					}
					sd.flg = (ushort)(sd.flg | 0x0020);
				}
				baseData.sce_flg = baseData.sce_flg | 0x0020ul;
			}

			// 夜（ステート20以降）から朝へ移るとき、夜が明ける
			if (num == 4 && baseData.state >= 20)
			{
				// Runs before baseData.state is overwritten, so Jinro.Night can still read the
				// previous state.
				Jinro.Night(this);
			}
			baseData.state = num;
			// Only bit num is set: state 4 gives 16.
			stateFlg = (ulong)1 << (int)num;
			baseData.phase = 0;
			// Each new state restarts at phase 0, with its limit taken from
			// setting.Setting.FinishPhaseList.
			baseData.phaseMax = (byte)setting.Setting.FinishPhaseList[num];

			if ((num == 0
						|| num == 1
						|| num == 4
						|| num == 20
						|| num == 32
						|| num == 33
						|| num == 35))
			{
				// This method sets selScenario for these states but never clears it.
				selScenario = true;
			}

			// Entering state 20 sets every seat's place and all 32 placeUsed slots to 255, and
			// empties peopleFlg[5].
			if (num == 20)
			{
				for (int i = 0; i < Data.gd.baseData.totalNum; i++)
				{
					character c_gd_chara = chara[i];
					c_gd_chara.place = 255;
					chara[i] = c_gd_chara;
				}
				for (int i = 0; i < 32; i++)
				{
					placeUsed[i] = 255;
				}
				peopleFlg[5] = 0;
			}
			stateChanged = true;
		}

		/// <summary>
		/// Rebuilds the doa masks. doa 0 sets bit i in slot 0, doa_Kamare in slot 2, doa_Shokei in
		/// slot 3 and doa_Fumei in slot 4; any other doa sets no bit. Slot 6 is zeroed here but not
		/// refilled. The hate methods read slot 0, so this must run after doa changes.
		/// </summary>
		public void RemakePeopleFlg()
		{
			peopleFlg[0] = 0;
			peopleFlg[2] = 0;
			peopleFlg[3] = 0;
			peopleFlg[4] = 0;
			peopleFlg[6] = 0;
			for (int i = 0; i < baseData.totalNum; i++)
			{
				if ((int)chara[i].doa == 0)
				{
					peopleFlg[0] = (ushort)(peopleFlg[0] | (1 << i));
				}
				else if (chara[i].doa == setting.Setting.Doa.doa_Kamare)
				{
					peopleFlg[2] = (ushort)(peopleFlg[2] | (1 << i));
				}
				else if (chara[i].doa == setting.Setting.Doa.doa_Shokei)
				{
					peopleFlg[3] = (ushort)(peopleFlg[3] | (1 << i));
				}
				else if (chara[i].doa == setting.Setting.Doa.doa_Fumei)
				{
					peopleFlg[4] = (ushort)(peopleFlg[4] | (1 << i));
				}
			}
		}

		//キャラ属性を取得（逆だと1から引く）
		public float GetAttr(int cid, setting.Setting.E_att attr, bool reverse = false)
		{
			// Attributes come from the static Data.Chara entry for the seat's absolute id. An
			// out-of-range seat gets a neutral 0.5, and with reverse set, 0.8 is returned as 0.2.
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return 0.5f;
			}

			if (reverse)
			{
				return 1.0f - Data.Chara[chara[cid].id].attr[(int)attr];
			}

			return Data.Chara[chara[cid].id].attr[(int)attr];
		}

		/// <summary>
		/// Returns an ability clamped to 0..1. An out-of-range seat gives 0.01, and reverse returns
		/// 1 minus the value.
		/// </summary>
		public float GetAbil(int cid, setting.Setting.E_abil abil, bool reverse = false)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return 0.01f;
			}
			float a;

			// The player's ability is just its stored value. Other characters move from abil
			// toward abilMax by their cached tgnos, so abil 0.4, abilMax 0.9 and tgnos 0.5 give
			// 0.65.
			if (chara[cid].id == 0)
			{
				a = Data.Chara[chara[cid].id].abil[(int)abil];
			}
			else
			{
				a = Data.Chara[chara[cid].id].abil[(int)abil] + (Data.Chara[chara[cid].id].abilMax[(int)abil] - Data.Chara[chara[cid].id].abil[(int)abil]) * (float)(chara[cid].tgnos);
			}

			if (a > 1.0f)
			{
				a = 1.0f;
			}
			else if (a < 0.0f)
			{
				a = 0.0f;
			}

			// Stealth is halved while buf[10] is non-zero, after the clamp.
			if (abil == setting.Setting.E_abil.ab_Stealth)
			{
				if (chara[cid].buf[10] > 0)
				{
					a *= 0.5f;
				}
			}

			if (reverse)
			{
				return 1.0f - a;
			}
			return a;
		}

		/// <summary>
		/// Player HP grows with takashiLv / 266, so level 133 adds half of hpWithGnos. Other
		/// characters grow with their cached tgnos. An out-of-range seat gives 0.01.
		/// </summary>
		public float GetHp(int cid)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return 0.01f;
			}
			if (chara[cid].id == 0)
			{
				return Data.Chara[chara[cid].id].hpMin + Data.Chara[chara[cid].id].hpWithGnos * ((float)baseData.takashiLv / 266f);
			}

			return Data.Chara[chara[cid].id].hpMin + Data.Chara[chara[cid].id].hpWithGnos * (float)chara[cid].tgnos;
		}

		/// <summary>
		/// Raises one seat's hate, lowers every other alive seat by an equal share, then has
		/// RecalHate renormalize. Stealth damps the gain at high hate: at hate 0.6 with stealth
		/// 0.5, power is divided by 2.5. Between 0.35 and 0.55 the damping ramps in, so at 0.45 the
		/// divisor is 1.75. Below 0.5 the gain is then boosted, by 1.1 at hate 0.45.
		/// </summary>
		public void GainHate(int cid, float power)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return;
			}

			float p = power;
			if (chara[cid].hate >= 0.55f)
			{
				p = power / (1.0f + 3.0f * GetAbil(cid, setting.Setting.E_abil.ab_Stealth));
			}
			else if (chara[cid].hate > 0.35f)
			{
				p = power / (1.0f + 3.0f * GetAbil(cid, setting.Setting.E_abil.ab_Stealth) * (chara[cid].hate - 0.35f) * 5.0f);
			}

			if (chara[cid].hate < 0.5f)
			{
				p *= (1.0f + (0.5f - chara[cid].hate) * 2.0f);
			}

			// The share is p divided by Count16 of the alive mask minus one. Alive status comes
			// from peopleFlg[0], so that mask must be current.
			float otherPower = p / (util.Util.Count16(peopleFlg[0]) - 1);
			for (int i = 0; i < baseData.totalNum; i++)
			{
				character c_chara_ef = chara[i];
				if (i == cid)
				{
					c_chara_ef.hate += p;
				}
				else if (((peopleFlg[0] >> i) & 1) > 0)
				{
					c_chara_ef.hate -= otherPower;
				}
				chara[i] = c_chara_ef;
			}
			RecalHate();
		}

		/// <summary>
		/// Mirror of GainHate. High hate enlarges the reduction, so hate 0.8 multiplies power by
		/// 1.6, and the other alive seats rise by an equal share.
		/// </summary>
		public void ReduceHate(int cid, float power)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return;
			}

			float p = power;
			if (chara[cid].hate > 0.5f)
			{
				p *= (1.0f + (chara[cid].hate - 0.5f) * 2.0f);
			}

			float otherPower = p / (util.Util.Count16(peopleFlg[0]) - 1);
			for (int i = 0; i < baseData.totalNum; i++)
			{
				character c_chara_eR = chara[i];
				if (i == cid)
				{
					c_chara_eR.hate -= p;
				}
				else if (((peopleFlg[0] >> i) & 1) > 0)
				{
					c_chara_eR.hate += otherPower;
				}
				chara[i] = c_chara_eR;
			}
			RecalHate();
		}

		/// <summary>
		/// Clamps each alive seat's hate to 0..1 and sums it. It then scales every alive value by
		/// 0.5 × Count16(alive mask) / sum and clamps to 0.01..1. With 4 in the mask and a sum of
		/// 2.4, each value is multiplied by 2 / 2.4. Seats outside the mask keep their values.
		/// </summary>
		public void RecalHate()
		{
			float max = 1.0f;
			float ainokori = 0.0f;
			for (int i = 0; i < baseData.totalNum; i++)
			{
				if (((peopleFlg[0] >> i) & 1) > 0)
				{
					character c_chara_RH = chara[i];
					if (c_chara_RH.hate < 0.0f)
					{
						c_chara_RH.hate = 0.0f;
					}
					else if (c_chara_RH.hate > max)
					{
						c_chara_RH.hate = max;
					}
					chara[i] = c_chara_RH;
					ainokori += chara[i].hate;
				}
			}

			for (int i = 0; i < baseData.totalNum; i++)
			{
				if (((peopleFlg[0] >> i) & 1) > 0)
				{
					character c_chara_RH = chara[i];
					c_chara_RH.hate *= 0.5f * util.Util.Count16(peopleFlg[0]) / ainokori;

					if (chara[i].hate < 0.01f)
					{
						c_chara_RH.hate = 0.01f;
					}
					else if (c_chara_RH.hate > max)
					{
						c_chara_RH.hate = max;
					}
					chara[i] = c_chara_RH;
				}
			}
		}

		/// <summary>
		/// Clamps stored gnos to 0..0.7. tgnos is not updated, so CalGnos must follow for GetAbil
		/// and GetHp to see the change.
		/// </summary>
		public void GainGnos(int cid, float power)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return;
			}

			character c_chara_GG = chara[cid];
			c_chara_GG.gnos += power;
			if (c_chara_GG.gnos < 0.0f)
			{
				c_chara_GG.gnos = 0.0f;
			}
			else if (c_chara_GG.gnos > 0.7f)
			{
				c_chara_GG.gnos = 0.7f;
			}
			chara[cid] = c_chara_GG;
		}

		/// <summary>
		/// Adds 0.5 / d_tokkiNum for each of the first d_tokkiNum bits set in allFlg, so all bits
		/// set add 0.5. With d_tokkiNum 4 and two bits set, the event part is 0.25. eventOnly
		/// returns just that part; otherwise gnos is added and the sum capped at 1, so 0.25 + 0.7
		/// gives 0.95.
		/// </summary>
		public float GetGnos(int cid, bool eventOnly = false)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return 0.0f;
			}
			float eventGnos = 0.0f;

			for (int i = 0; i < Data.Chara[chara[cid].id].d_tokkiNum; i++)
			{
				if ((chara[cid].allFlg & (1UL << i)) > 0)
				{
					eventGnos += 0.5f / Data.Chara[chara[cid].id].d_tokkiNum;
				}
			}

			if (eventOnly)
			{
				if (eventGnos > 1.0f)
				{
					eventGnos = 1.0f;
				}
				return eventGnos;
			}

			eventGnos += chara[cid].gnos;
			if (eventGnos > 1.0f)
			{
				eventGnos = 1.0f;
			}

			return eventGnos;
		}

		/// <summary>
		/// Caches GetGnos in tgnos, which GetAbil and GetHp read, so it must be re-run after gnos
		/// or allFlg change.
		/// </summary>
		public void CalGnos(int cid)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return;
			}
			character c_chara_CG = chara[cid];
			c_chara_CG.tgnos = GetGnos(cid);
			chara[cid] = c_chara_CG;
		}

		/// <summary>
		/// Spreads cid's bias evenly over the seats it can still consider. Excluded are itself,
		/// seats whose doa is not 0, and, when it is y_Uranai inside or shown, each past day's last
		/// target. With 8 seats, 2 dead and 1 past target, 4 seats remain at 0.25 each and the rest
		/// are 0. If none remain, every entry is 0.
		/// </summary>
		public void InitYakuBias(int cid)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return;
			}
			ushort exception = 0;
			exception = (ushort)(exception | (1 << cid));

			for (int i = 0; i < baseData.totalNum; i++)
			{
				if ((int)chara[i].doa != 0)
				{
					exception = (ushort)(exception | (1 << i));
				}
			}

			if (Data.gd.chara[cid].i_yaku == setting.Setting.Yakuwari.y_Uranai || Data.gd.chara[cid].p_yaku == setting.Setting.Yakuwari.y_Uranai)
			{
				for (int j = 0; j < Data.gd.baseData.day; j++)
				{
					if (Data.gd.chara[cid].yaku_rireki[j].Count > 0)
					{
						// The low four bits of a day's last yaku_rireki entry give a seat, and
						// that seat is excluded.
						exception = (ushort)(exception | (1 << (Data.gd.chara[cid].yaku_rireki[j].Last() & 0xF)));
					}
				}
			}

			int char_size = Data.gd.baseData.totalNum - util.Util.Count16(exception);
			float width = 0.0f;

			if (char_size >= 1)
			{
				width = 1.0f / char_size;
			}

			for (int i = 0; i < baseData.totalNum; i++)
			{
				if (((exception >> i) & 1) == 0)
				{
					chara[cid].yakuBias[i] = width;
				}
				else
				{
					chara[cid].yakuBias[i] = 0.0f;
				}
			}

		}

		/// <summary>
		/// Does nothing until madeData is set. It then re-spreads bias for seats with doa 0 whose
		/// inside or shown role is y_Uranai or y_Kari.
		/// </summary>
		public void RecalAllYakuBias()
		{
			for (int j = 0; j < baseData.totalNum; j++)
			{
				if (Data.gd.madeData)
				{
					if ((int)chara[j].doa == 0)
					{
						if (chara[j].i_yaku == setting.Setting.Yakuwari.y_Uranai || chara[j].i_yaku == setting.Setting.Yakuwari.y_Kari || chara[j].p_yaku == setting.Setting.Yakuwari.y_Uranai || chara[j].p_yaku == setting.Setting.Yakuwari.y_Kari)
						{
							RecalYakuBias(j);
						}
					}
				}
			}
		}

		/// <summary>
		/// Collects the bias on excluded seats and spreads it evenly over the rest. Excluded are
		/// seats outside the alive mask, cid itself, and, for y_Uranai, past targets. With 0.2
		/// freed and 4 seats left, each gains 0.05. If a share would push a seat past 1, that seat
		/// is set to 1 and the method returns at once, leaving later seats unchanged.
		/// </summary>
		public void RecalYakuBias(int cid)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return;
			}
			if ((int)Data.gd.chara[cid].doa != 0)
			{
				return;
			}

			ushort exception = (ushort)(~Data.gd.peopleFlg[0]);
			exception = (ushort)(exception | (1 << cid));

			if (Data.gd.chara[cid].i_yaku == setting.Setting.Yakuwari.y_Uranai || Data.gd.chara[cid].p_yaku == setting.Setting.Yakuwari.y_Uranai)
			{
				for (int j = 0; j < Data.gd.baseData.day; j++)
				{
					if (Data.gd.chara[cid].yaku_rireki[j].Count > 0)
					{
						exception = (ushort)(exception | (1 << (Data.gd.chara[cid].yaku_rireki[j].Last() & 0xF)));
					}
				}
			}

			int char_size = Data.gd.baseData.totalNum - util.Util.Count16(exception);
			float plusPoint = 0.0f;

			for (int j = 0; j < baseData.totalNum; j++)
			{
				if (((exception >> j) & 1) > 0)
				{
					plusPoint += chara[cid].yakuBias[j];
					chara[cid].yakuBias[j] = 0.0f;
				}
			}

			if (char_size >= 1)
			{
				float plusBias = plusPoint / char_size;
				for (int j = 0; j < baseData.totalNum; j++)
				{
					if (((exception >> j) & 1) == 0)
					{
						if (chara[cid].yakuBias[j] + plusBias > 1f)
						{
							chara[cid].yakuBias[j] = 1f;
							return;
						}
						else
						{
							chara[cid].yakuBias[j] += plusBias;
						}

					}
				}
			}
		}

		/// <summary>
		/// Shifts cid's bias toward tgt by power while the open seats keep their total. Nothing
		/// happens if tgt is excluded by the same rules as RecalYakuBias.
		/// </summary>
		public void ChangeYakuBias(int cid, int tgt, float power)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return;
			}
			if (tgt < 0 || tgt >= baseData.totalNum)
			{
				return;
			}
			if ((int)Data.gd.chara[cid].doa != 0)
			{
				return;
			}

			ushort exception = (ushort)(~Data.gd.peopleFlg[0]);
			exception = (ushort)(exception | (1 << cid));

			if (Data.gd.chara[cid].i_yaku == setting.Setting.Yakuwari.y_Uranai || Data.gd.chara[cid].p_yaku == setting.Setting.Yakuwari.y_Uranai)
			{
				for (int j = 0; j < Data.gd.baseData.day; j++)
				{
					if (Data.gd.chara[cid].yaku_rireki[j].Count > 0)
					{
						exception = (ushort)(exception | (1 << (Data.gd.chara[cid].yaku_rireki[j].Last() & 0xF)));
					}
				}
			}

			if (((exception >> tgt) & 1) > 0)
			{
				return;
			}

			// An overflow past 1 makes tgt certain: it gets 1 and every other seat gets 0.
			if ((chara[cid].yakuBias[tgt] + power) > 1.0f)
			{
				for (int i = 0; i < baseData.totalNum; i++)
				{
					if (i == tgt)
					{
						chara[cid].yakuBias[i] = 1.0f;
					}
					else
					{
						chara[cid].yakuBias[i] = 0.0f;
					}
				}
				return;
			}

			// Bias on excluded seats is pooled in plusPoint. power is then applied to tgt and
			// subtracted from the pool, so the other open seats absorb the opposite change. A tgt
			// that would drop below 0 is zeroed instead, and its bias joins the pool.
			float plusPoint = 0.0f;
			for (int j = 0; j < baseData.totalNum; j++)
			{
				if (((exception >> j) & 1) > 0)
				{
					plusPoint += chara[cid].yakuBias[j];
					chara[cid].yakuBias[j] = 0.0f;
				}
			}

			if ((chara[cid].yakuBias[tgt] + power) < 0.0f)
			{
				plusPoint += chara[cid].yakuBias[tgt];
				chara[cid].yakuBias[tgt] = 0.0f;
			}
			else
			{
				chara[cid].yakuBias[tgt] += power;
				plusPoint -= power;
			}

			exception = (ushort)(exception | (1 << tgt));
			int char_size = Data.gd.baseData.totalNum - util.Util.Count16(exception);

			if (char_size >= 1)
			{
				bool flag2 = false;
				float plusBias;

				// Spreads the pool evenly over the open seats. A seat that would go below 0 is
				// zeroed, its bias joins the pool, and it is excluded before the share is
				// recomputed. A seat that would go over 1 gets 1 and all others 0. Example: four
				// open seats at 0.25 and power 0.15 leave tgt at 0.4, and -0.15 split over three
				// seats drops each of them to 0.2.
				do
				{
					flag2 = false;
					char_size = Data.gd.baseData.totalNum - util.Util.Count16(exception);
					plusBias = plusPoint / char_size;

					for (int j = 0; j < baseData.totalNum; j++)
					{
						if (((exception >> j) & 1) == 0)
						{
							if ((chara[cid].yakuBias[j] + plusBias) > 1f)
							{
								for (int i = 0; i < baseData.totalNum; i++)
								{
									if (j == i)
									{
										chara[cid].yakuBias[i] = 1f;
									}
									else
									{
										chara[cid].yakuBias[i] = 0f;
									}
								}
								return;
							}
							else if ((chara[cid].yakuBias[j] + plusBias) < 0f)
							{
								plusPoint += chara[cid].yakuBias[j];
								chara[cid].yakuBias[j] = 0f;
								exception = (ushort)(exception | (1 << j));
								flag2 = true;
								break;
							}
						}
					}
				} while (flag2);

				for (int j = 0; j < baseData.totalNum; j++)
				{
					if (((exception >> j) & 1) == 0)
					{
						chara[cid].yakuBias[j] += plusBias;
					}
				}
			}
		}

		/// <summary>
		/// b (absolute) adds val directly. Otherwise the target's charm scales it by 0.3..1.0, and
		/// for seats in buf[7] the buf[8] counter drops on gains (not below 0) and rises on losses.
		/// </summary>
		public void ChangeFriend(int cid, int tgt, float val, bool b = false)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return;
			}
			if (tgt < 0 || tgt >= baseData.totalNum)
			{
				return;
			}
			if (b)
			{
				// friendship is a list referenced from the struct, so this writes to the stored
				// character without copying it back.
				chara[cid].friendship[tgt] += val;
			}
			else
			{
				if (val > 0)
				{
					// Example: val 0.2 with charm 0.5 adds 0.2 × 0.65 = 0.13. Losses use reversed
					// charm.
					chara[cid].friendship[tgt] += val * (0.3f + GetAbil(tgt, setting.Setting.E_abil.ab_Charm) * 0.7f);

					if ((uint)(chara[cid].buf[7] & (1 << tgt)) > 0)
					{
						int c = chara[cid].buf[8];
						c--;
						if (c < 0)
						{
							c = 0;
						}
						chara[cid].buf[8] = (ushort)c;
					}
				}
				else if (val < 0)
				{
					chara[cid].friendship[tgt] += val * (0.3f + GetAbil(tgt, setting.Setting.E_abil.ab_Charm, true) * 0.7f);

					if ((uint)(chara[cid].buf[7] & (1 << tgt)) > 0)
					{
						chara[cid].buf[8]++;
					}
				}
			}
			if (chara[cid].friendship[tgt] > 1.0f)
			{
				chara[cid].friendship[tgt] = 1.0f;
			}
			else if (chara[cid].friendship[tgt] < -1.0f)
			{
				chara[cid].friendship[tgt] = -1.0f;
			}
		}

		/// <summary>
		/// Adds val to love unscaled and clamps it to -1..1. Out-of-range seats are ignored.
		/// </summary>
		public void ChangeLove(int cid, int tgt, float val)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return;
			}
			if (tgt < 0 || tgt >= baseData.totalNum)
			{
				return;
			}

			chara[cid].love[tgt] += val;
			if (chara[cid].love[tgt] > 1.0f)
			{
				chara[cid].love[tgt] = 1.0f;
			}
			else if (chara[cid].love[tgt] < -1.0f)
			{
				chara[cid].love[tgt] = -1.0f;
			}
		}


		/// <summary>
		/// Steps through 0, 1, 2 and wraps, so from 2 it returns 0.
		/// </summary>
		public int GetNextPos()
		{
			pos = (pos + 1) % 3;
			return pos;
		}

		/// <summary>
		/// Trust of cid toward tgt, starting from stored i_trust plus the [tgt][cid] offsets in
		/// b_trust and ba_trust. With trueVal, only the bound clamp and the buf[7] floor apply.
		/// Otherwise, for seats whose inside role value is above 5, the value is rebuilt from
		/// p_rate, i_rate, rate and tgt's shown trust in cid. Out-of-range seats give 0.
		/// </summary>
		public float GetInsideTrust(int cid, int tgt, bool trueVal = false)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return 0.0f;
			}
			if (tgt < 0 || tgt >= baseData.totalNum)
			{
				return 0.0f;
			}
			float result = chara[cid].i_trust[tgt] + b_trust[tgt][cid] + ba_trust[tgt][cid];

			if (trueVal)
			{
				if (result < b_trust_min[tgt][cid])
				{
					result = b_trust_min[tgt][cid];
				}
				else if (result > b_trust_max[tgt][cid])
				{
					result = b_trust_max[tgt][cid];
				}
				if ((chara[cid].buf[7] >> tgt & 1) > 0)
				{
					float t = GetMinTrustWithKyoryoku(cid);
					if (result < t)
					{
						result = t;
					}
				}
				return result;
			}

			if ((int)chara[cid].i_yaku > 5)
			{
				// A shown rate of 0 or less, or 1 or more, pins the result to 0 or 1.
				if (chara[cid].p_rate[tgt] <= 0)
				{
					result = 0.0f;
				}
				else if (chara[cid].p_rate[tgt] >= 1.0f)
				{
					result = 1.0f;
				}
				else
				{
					// This branch covers targets cid knows as y_Jinro, and cases where cid's
					// inside rate sits at 0 or 1 while the public rate does not. It starts from
					// Jinro.GetAverageTrust instead of i_trust.
					if (chara[cid].knowledge[tgt] == setting.Setting.Yakuwari.y_Jinro || (chara[cid].i_rate[tgt] <= 0.0f && rate[tgt] > 0.0f) || (chara[cid].i_rate[tgt] >= 1.0f && rate[tgt] < 1.0f))
					{
						result = Jinro.GetAverageTrust(cid, tgt, false, true) + b_trust[tgt][cid] + ba_trust[tgt][cid];

						// Below a threshold of 0.45 minus Neat × reversed Desire × 0.5, the value
						// falls another 0.3. With Neat 0.6 and reversed Desire 0.5, the threshold
						// is 0.3.
						if (result < 0.45f - GetAttr(cid, setting.Setting.E_att.at_Neat) * GetAttr(cid, setting.Setting.E_att.at_Desire, true) * 0.5f)
						{
							result -= 0.3f;
						}
						else if (chara[cid].knowledge[tgt] == setting.Setting.Yakuwari.y_Fox)
						{
							result -= 0.2f;
						}
						else
						{
							result -= (chara[cid].i_rate[tgt] - rate[tgt]) * 0.2f;
							// nerau starts at 255, which fails this range check. When it holds a
							// seat, every other target gains 0.5 / (aliveNum - 2), so 7 alive
							// gives 0.1.
							if (chara[cid].nerau <= baseData.totalNum && chara[cid].nerau != tgt && aliveNum > 2)
							{
								result += (0.5f / (aliveNum - 2));
							}
						}

						// If tgt shows more than 0.5 trust toward cid and more than the result,
						// the result moves halfway up to it, so 0.7 against 0.4 gives 0.55.
						if (chara[tgt].p_trust[cid] > 0.5f && chara[tgt].p_trust[cid] > result)
						{
							result += (chara[tgt].p_trust[cid] - result) * 0.5f;
						}

						// The nerau target is capped at 0.3 - Courage × 0.45. Courage 1 caps it at
						// -0.15 before the final clamp.
						if (chara[cid].nerau == tgt)
						{
							float val = 0.3f - GetAttr(cid, setting.Setting.E_att.at_Courage) * 0.45f;
							if (val < result)
							{
								result = val;
							}
						}
					}
					else
					{
						// Targets not in peopleFlg[8] shift by the gap between cid's inside rate
						// and the public rate, weighted by Courage.
						if ((peopleFlg[8] & (1 << tgt)) == 0)
						{
							result -= (chara[cid].i_rate[tgt] - rate[tgt]) * 0.3f * GetAttr(cid, setting.Setting.E_att.at_Courage);

							if (chara[cid].nerau <= baseData.totalNum && chara[cid].nerau != tgt && aliveNum > 2)
							{
								result += (0.5f / (aliveNum - 2));
							}
						}

						if (chara[tgt].p_trust[cid] > 0.5f && chara[tgt].p_trust[cid] > result)
						{
							result += (chara[tgt].p_trust[cid] - result) * 0.5f;
						}

						if (chara[cid].nerau == tgt)
						{
							float val = 0.3f - GetAttr(cid, setting.Setting.E_att.at_Courage) * 0.45f;
							if (val < result)
							{
								result = val;
							}
						}
					}

					// fudoTrust, the trend that ChangePersonaTrust keeps, is added last.
					result += chara[cid].fudoTrust[tgt];
				}
			}

			// The [tgt][cid] bounds apply on every path. Then, if tgt is in cid's buf[7] mask,
			// GetMinTrustWithKyoryoku sets a floor.
			if (result < b_trust_min[tgt][cid])
			{
				result = b_trust_min[tgt][cid];
			}
			else if (result > b_trust_max[tgt][cid])
			{
				result = b_trust_max[tgt][cid];
			}

			if ((chara[cid].buf[7] >> tgt & 1) > 0)
			{
				float t = GetMinTrustWithKyoryoku(cid);
				if (result < t)
				{
					result = t;
				}
			}

			return result;
		}

		/// <summary>
		/// Floor for seats in buf[7]: (denom - buf[8]) / denom, where denom = 5 + 20 × reversed
		/// Neat + 15 × reversed Playful. Reversed Neat 0.5 and reversed Playful 0.4 give 21, and
		/// buf[8] 3 gives 18/21 ≈ 0.86. ChangeFriend moves buf[8] down on gains and up on losses,
		/// and ChangePersonaTrust adds 100 when val is -1 or less, which drives the floor far below
		/// 0.
		/// </summary>
		public float GetMinTrustWithKyoryoku(int cid)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return 1.0f;
			}
			float denom = 5.0f + GetAttr(cid, setting.Setting.E_att.at_Neat, true) * 20f + GetAttr(cid, setting.Setting.E_att.at_Playful, true) * 15f;

			return (denom - chara[cid].buf[8]) / denom;
		}

		/// <summary>
		/// Friendship plus the [tgt][cid] b_love and ba_love offsets, clamped to that pair's bounds
		/// (default -1..1). Out-of-range seats give -1.
		/// </summary>
		public float GetFriend(int cid, int tgt)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return -1.0f;
			}
			if (tgt < 0 || tgt >= baseData.totalNum)
			{
				return -1.0f;
			}
			float result = chara[cid].friendship[tgt] + b_love[tgt][cid] + ba_love[tgt][cid];

			if (result < b_love_min[tgt][cid])
			{
				result = b_love_min[tgt][cid];
			}
			else if (result > b_love_max[tgt][cid])
			{
				result = b_love_max[tgt][cid];
			}
			return result;
		}


		/// <summary>
		/// A val of -1 or less sets trust to 0. If trust was above 0, 0.75 is shared among other
		/// seats with doa 0 that cid's i_rate puts above 0; three such seats get 0.25 each through
		/// recursive calls, which take the normal path because the share is positive. Otherwise val
		/// applies only in a direction i_rate allows, up when i_rate &gt; 0 and down when i_rate
		/// &lt; 1, and the result is clamped to 0..1.
		/// </summary>
		public void ChangeInsideTrust(int cid, int tgt, float val)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return;
			}
			if (tgt < 0 || tgt >= baseData.totalNum)
			{
				return;
			}

			if (val <= -1.0f)
			{
				if (chara[cid].i_trust[tgt] > 0.0f)
				{
					float plus = 0.75f;
					int aliveCount = 0;
					for (int i = 0; i < baseData.totalNum; i++)
					{
						if ((i != cid) && (i != tgt) && (chara[cid].i_rate[i] > 0.0f) && (int)chara[i].doa == 0)
						{
							aliveCount++;
						}
					}

					if (aliveCount > 0 && plus > 0.0f)
					{
						plus /= aliveCount;

						for (int i = 0; i < baseData.totalNum; i++)
						{
							if ((i != cid) && (i != tgt) && (chara[cid].i_rate[i] > 0.0f) && (int)chara[i].doa == 0)
							{
								ChangeInsideTrust(cid, i, plus);
							}
						}
					}
				}
				chara[cid].i_trust[tgt] = 0.0f;
				return;
			}

			if ((chara[cid].i_rate[tgt] > 0.0f && val > 0.0f) || (chara[cid].i_rate[tgt] < 1.0f && val < 0.0f))
			{
				chara[cid].i_trust[tgt] += val;
			}

			if (chara[cid].i_trust[tgt] > 1.0f)
			{
				chara[cid].i_trust[tgt] = 1.0f;
			}
			else if (chara[cid].i_trust[tgt] < 0.0f)
			{
				chara[cid].i_trust[tgt] = 0.0f;
			}
		}

		/// <summary>
		/// Adjusts cid's shown trust toward tgt within min..max, which are first narrowed into
		/// 0..1. As with inside trust, val moves p_trust up only when p_rate &gt; 0 and down only
		/// when p_rate &lt; 1. fudoTrust resets to 0 when val's sign opposes it, then decays by
		/// 0.75 and adds val, so 0.2 followed by 0.1 gives 0.25.
		/// </summary>
		public void ChangePersonaTrust(int cid, int tgt, float val, float min = 0.0f, float max = 1.0f, bool maxYusen = true)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return;
			}
			if (tgt < 0 || tgt >= baseData.totalNum)
			{
				return;
			}

			if (min < 0.0f)
			{
				min = 0.0f;
			}
			if (max > 1.0f)
			{
				max = 1.0f;
			}

			if (val <= -1.0f)
			{
				if ((uint)(chara[cid].buf[7] & (1 << tgt)) > 0)
				{
					chara[cid].buf[8] += 100;
				}
			}

			if ((chara[cid].p_rate[tgt] > 0.0f && val > 0.0f) || (chara[cid].p_rate[tgt] < 1.0f && val < 0.0f))
			{
				chara[cid].p_trust[tgt] += val;
				if ((chara[cid].fudoTrust[tgt] > 0.0f && val < 0.0f) || (chara[cid].fudoTrust[tgt] < 0.0f && val > 0.0f))
				{
					chara[cid].fudoTrust[tgt] = 0.0f;
				}
				chara[cid].fudoTrust[tgt] = chara[cid].fudoTrust[tgt] * 0.75f + val;
			}

			// max is applied before min, so min wins when the bounds cross unless maxYusen
			// restores max. With min 0.6, max 0.4 and maxYusen, the result is 0.4.
			if (chara[cid].p_trust[tgt] > max)
			{
				chara[cid].p_trust[tgt] = max;
			}
			if (chara[cid].p_trust[tgt] < min)
			{
				chara[cid].p_trust[tgt] = min;
			}

			if (min > max && maxYusen)
			{
				chara[cid].p_trust[tgt] = max;
			}
		}

		/// <summary>
		/// Joins the names of seats whose bit is set in personFlg, each followed by cid's t_keisho.
		/// Language 1 gives "A, B and C", or " or " when tunagiStr is exactly " or ". Language 2
		/// uses the full-width comma and 和 before the last name. Any other language joins every
		/// name with tunagiStr. An out-of-range cid or an empty mask returns an empty string.
		/// </summary>
		public string GetNameList(int cid, uint personFlg, string tunagiStr)
		{
			string _s = "";
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return _s;
			}
			int i = 0;

			if (setting.Setting.language == 1)
			{
				int c = 0;
				string reformo = " and ";
				if (tunagiStr == " or ")
				{
					reformo = " or ";
				}
				for (int j = 0; j < baseData.totalNum; j++)
				{
					if ((personFlg & (1 << j)) > 0)
					{
						c++;
					}
				}
				for (int j = 0; j < baseData.totalNum; j++)
				{
					if ((personFlg & (1 << j)) > 0)
					{
						if (i == 0)
						{
							_s += Data.Chara[chara[j].id].name;
							_s += Data.Chara[chara[cid].id].t_keisho;
						}
						else if (i == c - 1)
						{
							_s += reformo;
							_s += Data.Chara[chara[j].id].name;
							_s += Data.Chara[chara[cid].id].t_keisho;
						}
						else
						{
							_s += ", ";
							_s += Data.Chara[chara[j].id].name;
							_s += Data.Chara[chara[cid].id].t_keisho;
						}
						i++;
					}
				}
			}
			else if (setting.Setting.language == 2)
			{
				int c = 0;
				string reformo = "和";
				for (int j = 0; j < baseData.totalNum; j++)
				{
					if ((personFlg & (1 << j)) > 0)
					{
						c++;
					}
				}
				for (int j = 0; j < baseData.totalNum; j++)
				{
					if ((personFlg & (1 << j)) > 0)
					{
						if (i == 0)
						{
							_s += Data.Chara[chara[j].id].name;
							_s += Data.Chara[chara[cid].id].t_keisho;
						}
						else if (i == c - 1)
						{
							_s += reformo;
							_s += Data.Chara[chara[j].id].name;
							_s += Data.Chara[chara[cid].id].t_keisho;
						}
						else
						{
							_s += "，";
							_s += Data.Chara[chara[j].id].name;
							_s += Data.Chara[chara[cid].id].t_keisho;
						}
						i++;
					}
				}
			}
			else
			{
				for (int j = 0; j < baseData.totalNum; j++)
				{
					if ((personFlg & (1 << j)) > 0)
					{
						if (i == 0)
						{
							_s += Data.Chara[chara[j].id].name;
							_s += Data.Chara[chara[cid].id].t_keisho;
						}
						else
						{
							_s += tunagiStr;
							_s += Data.Chara[chara[j].id].name;
							_s += Data.Chara[chara[cid].id].t_keisho;
						}
						i++;
					}
				}
			}
			return _s;
		}

		/// <summary>
		/// deadList holds a 0-based day per seat, or 255 for none, while day is 1-based: day 3
		/// counts seats holding 2. -1 counts every entry.
		/// </summary>
		public int GetDeadNum(int day = -1)
		{
			int result = 0;

			for (int i = 0; i < baseData.totalNum; i++)
			{
				if (baseData.deadList[i] < 255)
				{
					if (day == -1) { result++; }
					else if (day - 1 == baseData.deadList[i])
					{
						result++;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Same counting as GetDeadNum, over shokeiList.
		/// </summary>
		public int GetShokeiNum(int day = -1)
		{
			int result = 0;

			for (int i = 0; i < baseData.totalNum; i++)
			{
				if (baseData.shokeiList[i] < 255)
				{
					if (day == -1) { result++; }
					else if (day - 1 == baseData.shokeiList[i])
					{
						result++;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Bit mask version of GetDeadNum. Pass -1 for every entry; the default 0 matches no stored
		/// day and gives 0.
		/// </summary>
		public uint GetDeadFlg(int day = 0)
		{
			uint result = 0;

			for (int i = 0; i < baseData.totalNum; i++)
			{
				if (baseData.deadList[i] < 255)
				{
					if (day == -1)
					{
						result = result | (1u << i);
					}
					else if (day - 1 == baseData.deadList[i])
					{
						result = result | (1u << i);
					}
				}
			}

			return result;
		}

		public uint GetShokeiFlg(int day = -1)
		{
			uint result = 0;

			for (int i = 0; i < baseData.totalNum; i++)
			{
				if (baseData.shokeiList[i] < 255)
				{
					if (day == -1)
					{
						result = result | (1u << i);
					}
					else if (day - 1 == baseData.shokeiList[i])
					{
						result = result | (1u << i);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Rebuilds each seat's reported list from the history of seats whose shown role value is
		/// 0..2. Each yaku_rireki entry with bit 0x80 set adds a byte to the seat in its low four
		/// bits. That byte holds the reporter seat, the entry's 0x10 bit, and 0x20 when the
		/// reporter shows y_Uranai. Seat 3 with entry 0x95 adds 0x13 to seat 5, or 0x33 if it shows
		/// y_Uranai.
		/// </summary>
		public void MakeReportedList()
		{
			int i, j, s;
			i = j = s = 0;
			for (i = 0; i < baseData.totalNum; i++)
			{
				chara[i].reported.Clear();
			}

			for (i = 0; i < baseData.totalNum; i++)
			{
				if ((int)chara[i].p_yaku <= 2)
				{
					for (j = 0; j < baseData.day; j++)
					{
						int res_count = chara[i].yaku_rireki[j].Count;
						if (res_count > 0)
						{
							for (s = 0; s < res_count; s++)
							{
								if ((chara[i].yaku_rireki[j][s] & 0x80) > 0)
								{
									byte val = (byte)(i | (chara[i].yaku_rireki[j][s] & 0x10));
									if (chara[i].p_yaku == setting.Setting.Yakuwari.y_Uranai)
									{
										val = (byte)((int)val | 0x20);
									}
									chara[chara[i].yaku_rireki[j][s] & 0xF].reported.Add(val);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends a log entry, first dropping the oldest entries while 1024 or more are held. The
		/// list therefore never outgrows the 1024 slots SetToBaseData saves.
		/// </summary>
		public void RegNissiData(ushort scenarioId, byte actionId, byte notOpen, byte talker, byte main, byte target)
		{
			while (nissiList.Count >= 1024)
			{
				nissiList.RemoveAt(0);
			}

			nissiData nd;
			nd = default(gnosia.GameData.nissiData);
			nd.Initialize(scenarioId, actionId, notOpen, talker, main, target);

			nissiList.Add(nd);
		}

		/// <summary>
		/// True only for an absolute id 0..14 that is seated in this loop, has doa 0, and is not in
		/// the peopleFlg[6] mask.
		/// </summary>
		public bool CanTalkFromId(int absoluteId)
		{
			if (absoluteId < 0 || absoluteId >= 15)
			{
				return false;
			}
			if (personFromId[absoluteId] < 0)
			{
				return false;
			}
			if ((int)chara[personFromId[absoluteId]].doa != 0)
			{
				return false;
			}
			if ((peopleFlg[6] & (1 << personFromId[absoluteId])) > 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Per-seat state as a struct whose list fields are references. Copying chara[i] shares the
		/// lists, so list elements can be edited through chara[i].list[k], but scalar fields such
		/// as hate must be copied out, changed and written back. default(character) has null lists
		/// until Initialize runs.
		/// </summary>
		public struct character
		{
			public byte id;
			public setting.Setting.Doa doa;
			public byte place;
			public List<setting.Setting.Yakuwari> knowledge;
			public List<List<byte>> yaku_rireki;
			public List<List<byte>> tohyo_rireki;

			/// <summary>
			/// i_ fields are saved into the s_inside_* arrays and p_ fields into s_persona_*.
			/// </summary>
			public setting.Setting.Yakuwari i_yaku;
			public List<float> i_trust;
			public List<ushort> i_knowTable;
			public List<float> i_rate;
			public List<List<float>> i_rateTbl;

			public setting.Setting.Yakuwari p_yaku;
			public List<float> p_trust;
			public List<ushort> p_knowTable;
			public List<float> p_rate;
			public List<List<float>> p_rateTbl;

			// 自分の反感度
			public float hate;
			public List<float> i_enemyRate;
			public List<float> i_jinroRate;
			public List<float> i_foxRate;
			public List<float> p_enemyRate;
			public List<float> p_jinroRate;
			public List<float> p_foxRate;

			public List<float> love;
			public List<float> friendship;
			public List<float> yakuBias;

			public List<ushort> buf;
			public List<float> fudoTrust;

			public float gnos;
			public float tgnos;
			public byte scenarioFlg;
			public ulong allFlg;
			public float scenarioRes;

			public List<byte> reported;
			public byte nerau;

			public List<ushort> t_i_knowTable;
			public List<ushort> t_p_knowTable;

			/// <summary>
			/// Allocates every list. yaku_rireki and tohyo_rireki get 16 empty day slots, each
			/// per-seat list gets peopleNum entries, the rate tables are peopleNum × peopleNum, and
			/// buf has 32 entries. All values start at zero except knowledge, which starts at
			/// y_Unknown. Both roles start as y_Murabito, doa as doa_Seizon, id as 0, and place and
			/// nerau as 255.
			/// </summary>
			public void Initialize(int peopleNum)
			{
				id = new byte();
				doa = setting.Setting.Doa.doa_Seizon;
				place = 255;
				knowledge = new List<setting.Setting.Yakuwari>();
				knowledge.Clear();

				scenarioFlg = 0;
				scenarioRes = 0.0f;
				hate = 0.0f;
				gnos = 0.0f;
				tgnos = 0.0f;
				i_yaku = setting.Setting.Yakuwari.y_Murabito;
				yaku_rireki = new List<List<byte>>();
				yaku_rireki.Clear();
				tohyo_rireki = new List<List<byte>>();
				tohyo_rireki.Clear();

				for (int i = 0; i < 16; i++)
				{
					yaku_rireki.Add(new List<byte>(0));
					tohyo_rireki.Add(new List<byte>(0));
					yaku_rireki[i] = new List<byte>();
					tohyo_rireki[i] = new List<byte>();
					yaku_rireki[i].Clear();
					tohyo_rireki[i].Clear();
				}

				i_trust = new List<float>();
				i_trust.Clear();
				i_knowTable = new List<ushort>();
				i_knowTable.Clear();
				i_rate = new List<float>();
				i_rate.Clear();
				i_rateTbl = new List<List<float>>();
				i_rateTbl.Clear();
				i_enemyRate = new List<float>();
				i_enemyRate.Clear();
				i_jinroRate = new List<float>();
				i_jinroRate.Clear();
				i_foxRate = new List<float>();
				i_foxRate.Clear();
				p_yaku = setting.Setting.Yakuwari.y_Murabito;
				p_trust = new List<float>();
				p_trust.Clear();
				p_knowTable = new List<ushort>();
				p_knowTable.Clear();
				p_rate = new List<float>();
				p_rate.Clear();
				p_rateTbl = new List<List<float>>();
				p_rateTbl.Clear();
				p_enemyRate = new List<float>();
				p_enemyRate.Clear();
				p_jinroRate = new List<float>();
				p_jinroRate.Clear();
				p_foxRate = new List<float>();
				p_foxRate.Clear();

				fudoTrust = new List<float>();
				fudoTrust.Clear();
				love = new List<float>();
				love.Clear();
				friendship = new List<float>();
				friendship.Clear();
				yakuBias = new List<float>();
				yakuBias.Clear();

				t_i_knowTable = new List<ushort>();
				t_p_knowTable = new List<ushort>();
				t_i_knowTable.Clear();
				t_p_knowTable.Clear();

				for (int i = 0; i < peopleNum; i++)
				{
					i_rateTbl.Add(new List<float>());
					p_rateTbl.Add(new List<float>());
					i_rateTbl[i].Clear();
					p_rateTbl[i].Clear();

					for (int j = 0; j < peopleNum; j++)
					{
						i_rateTbl[i].Add(0.0f);
						p_rateTbl[i].Add(0.0f);
					}
					knowledge.Add(setting.Setting.Yakuwari.y_Unknown);
					i_trust.Add(0.0f);
					i_knowTable.Add(0);
					i_rate.Add(0.0f);
					i_enemyRate.Add(0.0f);
					i_jinroRate.Add(0.0f);
					i_foxRate.Add(0.0f);

					p_trust.Add(0.0f);
					p_knowTable.Add(0);
					p_rate.Add(0.0f);
					p_enemyRate.Add(0.0f);
					p_jinroRate.Add(0.0f);
					p_foxRate.Add(0.0f);

					fudoTrust.Add(0.0f);
					love.Add(0.0f);
					friendship.Add(0.0f);
					yakuBias.Add(0.0f);

					t_i_knowTable.Add(new ushort());
					t_p_knowTable.Add(new ushort());
				}

				buf = new List<ushort>();
				buf.Clear();
				for (int i = 0; i < 32; i++)
				{
					buf.Add((byte)0);
				}

				nerau = 255;

				reported = new List<byte>();
			}
		}

		/// <summary>
		/// A scenario entry in sceOn, saved field by field into the s_sceon_* arrays.
		/// </summary>
		public struct scenarioData
		{
			public int id;
			public ushort flg;
			public int targetP;
			public int mainP;
			public int counterP;
			public ushort tuizuiP;
			public ushort ctuizuiP;
			public float power;
			/// <summary>
			/// Set only on the placeholder built by SetState(byte), so the two-argument overload
			/// leaves it and sceOn alone.
			/// </summary>
			public bool nullFlag;

			/// <summary>
			/// Sets the same defaults as Initialize: id, targetP and mainP -1, counterP 0, power 1.
			/// </summary>
			public scenarioData(int _arg = 0)
			{
				id = -1;
				flg = 0;
				targetP = -1;
				mainP = -1;
				counterP = 0;
				tuizuiP = 0;
				ctuizuiP = 0;
				power = 1.0f;
				nullFlag = false;
			}

			public void Initialize()
			{
				id = -1;
				flg = 0;
				targetP = -1;
				mainP = -1;
				counterP = 0;
				tuizuiP = 0;
				ctuizuiP = 0;
				power = 1.0f;
				nullFlag = false;
			}
		}

		//画面のレイヤー番号 (キャラ、コピー、フェード)
		public enum E_GraphDrawPriority
		{
			drawp_hidewin = 20,
			drawp_fade2 = 28,
			drawp_fade = 30,
		}

		//character.bufの添字: 投票しろと言った相手、投票するなと言った相手、疑った相手
		public enum CBufKind
		{
			buf_dotohyo = 1,
			buf_donttohyo = 3,
			buf_utagai = 16,
		}

		//日誌の種類 (RegNissiDataのnotOpen)。スキルの記録は11
		public enum NississiKind
		{
			Yakusyo = 11,
			My = 11,
		}

		//baseData.stateの値 (ループ開始、朝、ループ導入、議論)
		public enum gameState_
		{
			startScenario = 0,
			enter = 4,
			roular = 5,
			start = 8,
		}

		//baseData.phaseの値
		public static class Phase
		{
			public const int ACTIONSELECT = 0;
		}

		public enum ScenarioState
		{
			ss_none,
			ss_init,
			ss_finished,
			ss_select,
			ss_wait,
			ss_dowait,
			ss_doing,
			ss_dofinish,
			ss_doflush,
			ss_opening,
		};

		/// <summary>
		/// Action entry with the same defaults pattern as scenarioData, except that counterP, power
		/// and type start at -1.
		/// </summary>
		public struct actionData
		{
			public int scenarioNum;
			public int id;
			public ushort canPlayUser;
			//P値
			public int targetP;
			public int mainP;
			public int counterP;
			public ushort tuizuiP;
			public ushort ctuizuiP;
			//パラメータ
			public float power;
			public float power2;
			public float power3;

			public float cpower;
			public float cpower2;
			public float cpower3;

			public int type;

			//日誌の種類 (RegNissiDataのnotOpen)
			public enum Xtype
			{
				NissiJinroSk = 11,
			}

			public actionData(int _arg = 0)
			{
				scenarioNum = -1;
				id = -1;
				canPlayUser = 0;
				targetP = -1;
				mainP = -1;
				counterP = -1;
				tuizuiP = 0;
				ctuizuiP = 0;
				power = -1.0f;
				power2 = 0.0f;
				power3 = 0.0f;
				cpower = 0.0f;
				cpower2 = 0.0f;
				cpower3 = 0.0f;
				type = -1;
			}

			public void Initialize()
			{
				scenarioNum = -1;
				id = -1;
				canPlayUser = 0;
				targetP = -1;
				mainP = -1;
				counterP = -1;
				tuizuiP = 0;
				ctuizuiP = 0;
				power = -1.0f;
				power2 = 0.0f;
				power3 = 0.0f;
				cpower = 0.0f;
				cpower2 = 0.0f;
				cpower3 = 0.0f;
				type = -1;
			}
		}

		/// <summary>
		/// One log entry. SetToBaseData stores its fields one-for-one into the s_koukai_* arrays,
		/// with kakushi going into s_koukai_date.
		/// </summary>
		public struct nissiData
		{
			public ushort sid;
			public byte aid;
			public byte kakushi;
			public byte talkerP;
			public byte mainP;
			public byte tgtP;
			public void Initialize(ushort scenarioId,
				byte actionId,
				byte notOpen,
				byte talker,
				byte main,
				byte target)
			{
				sid = scenarioId;
				aid = actionId;
				kakushi = notOpen;
				talkerP = talker;
				mainP = main;
				tgtP = target;
			}
		}

		/// <summary>
		/// Reads entry type of the triple that SetColorData stored for the seat's absolute id. An
		/// out-of-range seat gives 0.
		/// </summary>
		public float GetColorData(int cid, int type)
		{
			if (cid < 0 || cid >= baseData.totalNum)
			{
				return 0.0f;
			}

			return Data.Chara[chara[cid].id].d_colorData[type];
		}

		/// <summary>
		/// Replaces the absolute id's d_colorData with a fresh three-entry list, so a list held
		/// elsewhere is not changed. It then fills the fixed triple for color 0..11; any other
		/// color, negative included, gets the default triple. Ids outside 0..14 are ignored.
		/// </summary>
		public void SetColorData(int absoluteId, int color)
		{
			if (absoluteId < 0 || absoluteId >= 15)
			{
				return;
			}
			ref Data.CharaData dt = ref Data.Chara[absoluteId];
			List<float> sti = new List<float>();
			sti.Add(0.0f);
			sti.Add(0.0f);
			sti.Add(0.0f);
			dt.d_colorData = sti;
			switch (color)
			{
				case 0:
					Data.Chara[absoluteId].d_colorData[0] = 0.83448917f;
					Data.Chara[absoluteId].d_colorData[1] = 0.006731004f;
					Data.Chara[absoluteId].d_colorData[2] = 0.083879225f;
					break;
				case 1:
					Data.Chara[absoluteId].d_colorData[0] = 0.8328155f;
					Data.Chara[absoluteId].d_colorData[1] = 0.17333674f;
					Data.Chara[absoluteId].d_colorData[2] = 0.65552807f;
					break;
				case 2:
					Data.Chara[absoluteId].d_colorData[0] = 0.024990877f;
					Data.Chara[absoluteId].d_colorData[1] = 0.8738383f;
					Data.Chara[absoluteId].d_colorData[2] = 0.36629012f;
					break;
				case 3:
					Data.Chara[absoluteId].d_colorData[0] = 0.9834618f;
					Data.Chara[absoluteId].d_colorData[1] = 0.298539f;
					Data.Chara[absoluteId].d_colorData[2] = 0.5954292f;
					break;
				case 4:
					Data.Chara[absoluteId].d_colorData[0] = 0.16864058f;
					Data.Chara[absoluteId].d_colorData[1] = 0.85930395f;
					Data.Chara[absoluteId].d_colorData[2] = 0.76553684f;
					break;
				case 5:
					Data.Chara[absoluteId].d_colorData[0] = 0.79656094f;
					Data.Chara[absoluteId].d_colorData[1] = 0.37158418f;
					Data.Chara[absoluteId].d_colorData[2] = 0.30876413f;
					break;
				case 6:
					Data.Chara[absoluteId].d_colorData[0] = 0.68348265f;
					Data.Chara[absoluteId].d_colorData[1] = 0.8738064f;
					Data.Chara[absoluteId].d_colorData[2] = 0.5197319f;
					break;
				case 7:
					Data.Chara[absoluteId].d_colorData[0] = 0.34251565f;
					Data.Chara[absoluteId].d_colorData[1] = 0.25530195f;
					Data.Chara[absoluteId].d_colorData[2] = 0.33736035f;
					break;
				case 8:
					Data.Chara[absoluteId].d_colorData[0] = 0.7802091f;
					Data.Chara[absoluteId].d_colorData[1] = 0.9954348f;
					Data.Chara[absoluteId].d_colorData[2] = 0.7999495f;
					break;
				case 9:
					Data.Chara[absoluteId].d_colorData[0] = 0.04627839f;
					Data.Chara[absoluteId].d_colorData[1] = 0.739439f;
					Data.Chara[absoluteId].d_colorData[2] = 0.18916838f;
					break;
				case 10:
					Data.Chara[absoluteId].d_colorData[0] = 0.44510302f;
					Data.Chara[absoluteId].d_colorData[1] = 0.9073776f;
					Data.Chara[absoluteId].d_colorData[2] = 0.7321639f;
					break;
				case 11:
					Data.Chara[absoluteId].d_colorData[0] = 0.6011729f;
					Data.Chara[absoluteId].d_colorData[1] = 0.18791957f;
					Data.Chara[absoluteId].d_colorData[2] = 0.58487105f;
					break;
				default:
					Data.Chara[absoluteId].d_colorData[0] = 0.14015162f;
					Data.Chara[absoluteId].d_colorData[1] = 0.188007f;
					Data.Chara[absoluteId].d_colorData[2] = 0.26015028f;
					break;
			}
		}

		/// <summary>
		/// Filled by Initialize. Until then every entry is 0, and GetZeroNum returns 0 for any
		/// non-zero input.
		/// </summary>
		public int[] bitNumTable = new int[64];
		/// <summary>
		/// Counts trailing zero bits. x &amp; -x keeps only the lowest set bit 2^i, and multiplying
		/// by the constant shifts it left i places, whose top six bits index the table built in
		/// Initialize. x = 12 keeps 4 = 2^2 and returns 2; x = 0 returns 64.
		/// </summary>
		public int GetZeroNum(long x)
		{
			if (x == 0)
			{
				return 64;
			}
			int num = (int)((ulong)((x & -x) * 0x03F566ED27179461L) >> 58);
			return bitNumTable[num];
		}

		/// <summary>
		/// Logistic over a weighted role count. weiTotal is yakuWLKeisu[0] plus count ×
		/// yakuWLKeisu[i] for each role 1..8 with a positive count, and winRate = 1 / (1 +
		/// e^-weiTotal), so a total of 0 gives 0.5. Roles 0..5 get 1 - winRate and the others get
		/// winRate. yakuNumList needs at least 9 entries.
		/// </summary>
		public float GetWLrate(setting.Setting.Yakuwari tyaku, int[] yakuNumList)
		{
			float weiTotal = setting.Setting.yakuWLKeisu[0];
			for (int i = 1; i < 9; i++)
			{
				if (yakuNumList[i] > 0)
				{
					weiTotal += (yakuNumList[i] * setting.Setting.yakuWLKeisu[i]);
				}
			}

			float winRate = 1.0f / (1.0f + Mathf.Exp(-weiTotal));
			float loseRate = 1.0f - winRate;
			if ((int)tyaku <= 5)
			{
				return loseRate;
			}
			return winRate;
		}

		/// <summary>
		/// Marks a scene image as seen. Unless b (sabun only), it also marks the scene and gives the
		/// event the next order slot the first time.
		/// </summary>
		public void RegMemEvent(int eventId, int sceneId, int childId = 0, bool b = false)
		{
			//イベント回想の中のイメージ画像をセット
			if (eventId < 0 || eventId >= 90
			|| sceneId < 0 || sceneId >= 16
			|| childId < 0 || childId >= 16)
			{
				return;
			}

			// Runs when the child image bit is new, or, unless b is set, when the scene bit is
			// new. Otherwise nothing changes.
			if (((int)baseData.memEventList[eventId].childImg[sceneId] & (1 << childId)) == 0
			|| (((int)baseData.memEventList[eventId].sceneList & (1 << sceneId)) == 0 && !b))
			{
				baseData.memEventList[eventId].childImg[sceneId] |= (uint)(1 << childId);
				if (!b)
				{
					baseData.memEventList[eventId].sceneList |= (uint)(1 << sceneId);

					// 255 means no slot yet. The event takes slot memEventRedistedNum, so the
					// fourth event registered takes slot 3, and memEventRedistedOrder is kept in
					// step as its inverse.
					if (baseData.memEventRedistedList[eventId] == 255)
					{
						baseData.memEventRedistedList[eventId] = (byte)(memEventRedistedNum);
						memEventRedistedOrder[memEventRedistedNum] = (byte)eventId;
						memEventRedistedNum++;
					}
				}
			}

		}

		/// <summary>
		/// Restores from the temp copy; the inner kaku lists are copied, not shared.
		/// </summary>
		public void CopyFromTempRate()
		{
			// Must follow CopyToTempRate. It restores madedPerson, knowTable and every seat's
			// i_knowTable and p_knowTable from the t_ copies, replacing their current contents.
			madedPerson = t_madedPerson;

			foreach (List<int> val in charaKakuList)
			{
				val.Clear();
			}
			charaKakuList.Clear();

			foreach (List<int> val in t_charaKakuList)
			{
				charaKakuList.Add(new List<int>(val));
			}
			knowTable.Clear();

			for (int i = 0; i < t_knowTable.Count; i++)
			{
				knowTable.Add(t_knowTable[i]);
			}

			// Per-seat tables are refilled in place, so other copies of the character struct,
			// which share these lists, see the restored values.
			for (int i = 0; i < baseData.totalNum; i++)
			{
				chara[i].i_knowTable.Clear();
				for (int j = 0; j < chara[i].t_i_knowTable.Count; j++)
				{
					chara[i].i_knowTable.Add(chara[i].t_i_knowTable[j]);
				}
				chara[i].p_knowTable.Clear();
				for (int j = 0; j < chara[i].t_p_knowTable.Count; j++)
				{
					chara[i].p_knowTable.Add(chara[i].t_p_knowTable[j]);
				}
			}
		}

		/// <summary>
		/// Snapshot for CopyFromTempRate. Each kaku list is copied into a new list, so later edits
		/// to charaKakuList leave the snapshot unchanged.
		/// </summary>
		public void CopyToTempRate()
		{
			t_madedPerson = madedPerson;

			foreach (List<int> val in t_charaKakuList)
			{
				val.Clear();
			}
			t_charaKakuList.Clear();

			foreach (List<int> val in charaKakuList)
			{
				t_charaKakuList.Add(new List<int>(val));
			}
			t_knowTable.Clear();

			for (int i = 0; i < knowTable.Count; i++)
			{
				t_knowTable.Add(knowTable[i]);
			}

			for (int i = 0; i < baseData.totalNum; i++)
			{
				chara[i].t_i_knowTable.Clear();
				for (int j = 0; j < chara[i].i_knowTable.Count; j++)
				{
					chara[i].t_i_knowTable.Add(chara[i].i_knowTable[j]);
				}
				chara[i].t_p_knowTable.Clear();
				for (int j = 0; j < chara[i].p_knowTable.Count; j++)
				{
					chara[i].t_p_knowTable.Add(chara[i].p_knowTable[j]);
				}
			}
		}

	}
}
