using System.Collections.Generic;

using setting;

namespace gnosia
{
	/// <summary>
	/// Rules and judgement of the discussion: end check, role knowledge tables, skills, and the
	/// rates the scenarios use to choose speakers, followers and results.
	///
	/// Knowledge tables (GameData.knowTable, character.i_knowTable / p_knowTable) hold one entry
	/// per seat. Bit k of entry s set means "seat s does not hold the role that seat k truly
	/// holds". A seat that knows its own role has every bit but its own in its entry, and its
	/// bit in every other entry, which is how MakeLoop fills i_knowTable. An all-zero table
	/// knows nothing.
	/// </summary>
	public static class Jinro
	{
		private static GameData m_gameData;

		/// <summary>
		/// Registers the live GameData. Until one is registered, Data.gd is used.
		/// </summary>
		public static void SetData(GameData gd)
		{
			m_gameData = gd;
		}

		private static GameData GD
		{
			get { return m_gameData != null ? m_gameData : Data.gd; }
		}

		private static bool IsSeat(GameData gd, int cid)
		{
			return gd != null && cid >= 0 && cid < gd.baseData.totalNum && cid < gd.chara.Count;
		}

		private static bool IsAlive(GameData gd, int cid)
		{
			return IsSeat(gd, cid) && (int)gd.chara[cid].doa == 0;
		}

		private static float Clamp01(float v)
		{
			return v < 0.0f ? 0.0f : (v > 1.0f ? 1.0f : v);
		}

		//==============================================================
		// 勝敗判定
		//==============================================================

		/// <summary>
		/// -1 while the match goes on. Otherwise the winner, seen from the player (seat 0):
		/// 1 crew side wins and the player is not crew side, 2 crew side wins with the player,
		/// 3 gnosia side wins with the player (Jinro or Kyojin), 4 gnosia side wins against the
		/// player, 5 the bug wins and the player is the bug, 6 the bug wins against the player,
		/// 0 the player is out while neither side has won.
		/// The crew side wins once no Jinro is alive, the gnosia side once the living Jinro are at
		/// least as many as everyone else alive; a living Fox takes either win.
		/// </summary>
		public static int CheckEnd()
		{
			GameData gd = GD;
			if (gd == null || gd.baseData.totalNum <= 0 || gd.chara.Count < gd.baseData.totalNum)
			{
				return -1;
			}

			int jinro = 0;
			int others = 0;
			int fox = 0;
			for (int i = 0; i < gd.baseData.totalNum; i++)
			{
				if (!IsAlive(gd, i))
				{
					continue;
				}
				if (gd.chara[i].i_yaku == Setting.Yakuwari.y_Jinro)
				{
					jinro++;
				}
				else
				{
					others++;
					if (gd.chara[i].i_yaku == Setting.Yakuwari.y_Fox)
					{
						fox++;
					}
				}
			}

			Setting.Yakuwari player = gd.chara[0].i_yaku;
			if (jinro == 0 || jinro >= others)
			{
				if (fox > 0)
				{
					return player == Setting.Yakuwari.y_Fox ? 5 : 6;
				}
				if (jinro == 0)
				{
					return (int)player <= 5 ? 2 : 1;
				}
				return (player == Setting.Yakuwari.y_Jinro || player == Setting.Yakuwari.y_Kyojin) ? 3 : 4;
			}

			// 主人公が消えたらループ終了
			if (!IsAlive(gd, 0))
			{
				return 0;
			}
			return -1;
		}

		//==============================================================
		// 知識テーブル
		//==============================================================

		/// <summary>
		/// Forgets everything the table knew.
		/// </summary>
		public static void ClearTable(ref List<ushort> table)
		{
			for (int i = 0; i < table.Count; i++)
			{
				table[i] = 0;
			}
		}

		/// <summary>
		/// Merges another table into this one; what either knew is known afterwards.
		/// </summary>
		public static void PileTableOR(ref List<ushort> table, List<ushort> other)
		{
			for (int i = 0; i < table.Count && i < other.Count; i++)
			{
				table[i] = (ushort)(table[i] | other[i]);
			}
		}

		/// <summary>
		/// Records that seat cid holds role yaku.
		/// </summary>
		public static void IsY(Setting.Yakuwari yaku, int cid, ref List<ushort> table)
		{
			Exclude(cid, (ushort)~YakuSlots(yaku), table);
		}

		/// <summary>
		/// Records that seat cid does not hold role yaku.
		/// </summary>
		public static void IsNotY(Setting.Yakuwari yaku, int cid, ref List<ushort> table)
		{
			Exclude(cid, YakuSlots(yaku), table);
		}

		/// <summary>
		/// Records that seat cid is on the enemy side (a role above 5).
		/// </summary>
		public static void IsBlack(int cid, ref List<ushort> table)
		{
			ushort crew = 0;
			for (int y = 0; y <= 5; y++)
			{
				crew |= YakuSlots((Setting.Yakuwari)y);
			}
			Exclude(cid, crew, table);
		}

		/// <summary>
		/// Seats whose true role is yaku, as bits.
		/// </summary>
		private static ushort YakuSlots(Setting.Yakuwari yaku)
		{
			GameData gd = GD;
			ushort slots = 0;
			for (int k = 0; gd != null && k < gd.baseData.totalNum && k < gd.chara.Count; k++)
			{
				if (gd.chara[k].i_yaku == yaku)
				{
					slots |= (ushort)(1 << k);
				}
			}
			return slots;
		}

		/// <summary>
		/// Rules the given slots out for seat cid. When one slot is left for it, that slot is
		/// ruled out for every other seat.
		/// </summary>
		private static void Exclude(int cid, ushort slots, List<ushort> table)
		{
			if (cid < 0 || cid >= table.Count)
			{
				return;
			}
			ushort all = (ushort)((1 << table.Count) - 1);
			table[cid] = (ushort)((table[cid] | slots) & all);

			int left = all & ~table[cid];
			if (util.Util.Count16(left) == 1)
			{
				for (int i = 0; i < table.Count; i++)
				{
					if (i != cid)
					{
						table[i] = (ushort)(table[i] | left);
					}
				}
			}
		}

		/// <summary>
		/// Roles one table entry still allows, as bits by role value.
		/// </summary>
		private static int PossibleYaku(GameData gd, ushort entry)
		{
			int yaku = 0;
			for (int k = 0; k < gd.baseData.totalNum && k < gd.chara.Count; k++)
			{
				if (((entry >> k) & 1) == 0)
				{
					yaku |= 1 << (int)gd.chara[k].i_yaku;
				}
			}
			return yaku;
		}

		/// <summary>
		/// What the shared table proves about seat cid: 2 Jinro, 3 Kyojin, 4 Fox, 6 Kyojin or Fox,
		/// 1 enemy side but not which, 0 not proven to be on the enemy side.
		/// </summary>
		public static int CheckJinroOrElse(int cid)
		{
			GameData gd = GD;
			if (!IsSeat(gd, cid) || cid >= gd.knowTable.Count)
			{
				return 0;
			}
			int yaku = PossibleYaku(gd, gd.knowTable[cid]);
			int jinro = 1 << (int)Setting.Yakuwari.y_Jinro;
			int kyojin = 1 << (int)Setting.Yakuwari.y_Kyojin;
			int fox = 1 << (int)Setting.Yakuwari.y_Fox;
			if (yaku == 0 || (yaku & ~(jinro | kyojin | fox)) != 0)
			{
				return 0;
			}
			if (yaku == jinro)
			{
				return 2;
			}
			if (yaku == kyojin)
			{
				return 3;
			}
			if (yaku == fox)
			{
				return 4;
			}
			if ((yaku & jinro) == 0)
			{
				return 6;
			}
			return 1;
		}

		/// <summary>
		/// True when seat cid's claim has broken down in the shared table: the claimed role, or
		/// every role, is ruled out for it. With results, a reported engineer or doctor result
		/// that the table contradicts (black on someone who cannot be Jinro, white on someone who
		/// can only be Jinro) also counts.
		/// </summary>
		public static bool CheckHatan(int cid, bool results)
		{
			GameData gd = GD;
			if (!IsSeat(gd, cid) || cid >= gd.knowTable.Count)
			{
				return false;
			}
			int yaku = PossibleYaku(gd, gd.knowTable[cid]);
			Setting.Yakuwari claim = gd.chara[cid].p_yaku;
			if (yaku == 0)
			{
				return true;
			}
			if (claim != Setting.Yakuwari.y_Murabito && claim != Setting.Yakuwari.y_Unknown && (yaku & (1 << (int)claim)) == 0)
			{
				return true;
			}
			if (!results || (claim != Setting.Yakuwari.y_Uranai && claim != Setting.Yakuwari.y_Reibai))
			{
				return false;
			}

			int jinro = 1 << (int)Setting.Yakuwari.y_Jinro;
			for (int d = 0; d < gd.baseData.day && d < gd.chara[cid].yaku_rireki.Count; d++)
			{
				foreach (byte r in gd.chara[cid].yaku_rireki[d])
				{
					int tgt = r & 0xF;
					if ((r & 0x80) == 0 || tgt >= gd.knowTable.Count || tgt >= gd.baseData.totalNum)
					{
						continue;
					}
					int tgtYaku = PossibleYaku(gd, gd.knowTable[tgt]);
					if ((r & 0x10) > 0 ? (tgtYaku & jinro) == 0 : tgtYaku == jinro)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Chance that seat cid holds role yaku according to a rate table, whose row cid holds the
		/// weight of cid sitting in each seat's true role. total caches the row sum, so it can be
		/// passed again for the same seat.
		/// </summary>
		public static float GetRate(int cid, List<List<float>> rateTbl, Setting.Yakuwari yaku, ref float? total)
		{
			GameData gd = GD;
			if (!IsSeat(gd, cid) || rateTbl == null || cid >= rateTbl.Count)
			{
				return 0.0f;
			}
			List<float> row = rateTbl[cid];
			if (total == null)
			{
				float sum = 0.0f;
				for (int k = 0; k < row.Count; k++)
				{
					sum += row[k];
				}
				total = sum;
			}
			if (total.Value <= 0.0f)
			{
				return 0.0f;
			}

			float rate = 0.0f;
			for (int k = 0; k < row.Count && k < gd.chara.Count; k++)
			{
				if (gd.chara[k].i_yaku == yaku)
				{
					rate += row[k];
				}
			}
			return rate / total.Value;
		}

		/// <summary>
		/// Rates from the knowledge tables (what makeRate asks for): row j of a rate table weighs
		/// 1 for each seat whose true role seat j may still hold, so GetRate gives the share of
		/// those roles. rate is the public chance of each seat being gnosia; each seat also gets
		/// its own (i_) and its shown (p_) chances of every seat being gnosia (rate, jinroRate),
		/// on the enemy side, or the bug. For each claimed role, the living claimants' average rate
		/// and the seats of the highest and the lowest (-1 when none) are kept.
		/// </summary>
		public static void MakeRate(GameData gd)
		{
			List<float> enemy = new List<float>(gd.rate);
			List<float> fox = new List<float>(gd.rate);
			Rates(gd.knowTable, gd.rateTbl, gd.rate, gd.rate, enemy, fox);
			for (int y = 0; y < 9; y++)
			{
				gd.yakuHighRatePerson[y] = gd.yakuLowRatePerson[y] = -1;
				gd.yakuAverageRate[y] = 0.0f;
			}
			int[] claims = new int[9];
			for (int i = 0; i < gd.baseData.totalNum && i < gd.chara.Count; i++)
			{
				GameData.character c = gd.chara[i];
				Rates(c.i_knowTable, c.i_rateTbl, c.i_rate, c.i_jinroRate, c.i_enemyRate, c.i_foxRate);
				Rates(c.p_knowTable, c.p_rateTbl, c.p_rate, c.p_jinroRate, c.p_enemyRate, c.p_foxRate);
				int y = (int)c.p_yaku;
				if (!IsAlive(gd, i) || i >= gd.rate.Count)
				{
					continue;
				}
				gd.yakuAverageRate[y] += gd.rate[i];
				claims[y]++;
				if (gd.yakuHighRatePerson[y] < 0 || gd.rate[i] > gd.rate[gd.yakuHighRatePerson[y]])
				{
					gd.yakuHighRatePerson[y] = i;
				}
				if (gd.yakuLowRatePerson[y] < 0 || gd.rate[i] < gd.rate[gd.yakuLowRatePerson[y]])
				{
					gd.yakuLowRatePerson[y] = i;
				}
			}
			for (int y = 0; y < 9; y++)
			{
				gd.yakuAverageRate[y] = claims[y] > 0 ? gd.yakuAverageRate[y] / claims[y] : 0.0f;
			}
		}

		private static void Rates(List<ushort> table, List<List<float>> rateTbl, List<float> rate, List<float> jinro, List<float> enemy, List<float> fox)
		{
			for (int j = 0; j < table.Count && j < rateTbl.Count && j < rate.Count; j++)
			{
				for (int k = 0; k < rateTbl[j].Count; k++)
				{
					rateTbl[j][k] = ((table[j] >> k) & 1) == 0 ? 1.0f : 0.0f;
				}
				float? total = null;
				rate[j] = jinro[j] = GetRate(j, rateTbl, Setting.Yakuwari.y_Jinro, ref total);
				fox[j] = GetRate(j, rateTbl, Setting.Yakuwari.y_Fox, ref total);
				enemy[j] = rate[j] + fox[j] + GetRate(j, rateTbl, Setting.Yakuwari.y_Kyojin, ref total);
			}
		}

		//==============================================================
		// 役職・履歴
		//==============================================================

		/// <summary>
		/// Recounts the role numbers: living holders per true role, claims per claimed role (all
		/// and living), and how many of each role may still be alive as far as the shared table
		/// tells (holders not proven dead, and no more than the living seats it allows).
		/// </summary>
		public static void MakeYakuAliveNum(ref GameData gd)
		{
			int[] knownDead = new int[9];
			int[] canBe = new int[9];
			for (int y = 0; y < 9; y++)
			{
				gd.yakuAliveNum[y] = 0;
				gd.yakuCONum[y] = 0;
				gd.yakuCOAliveNum[y] = 0;
			}

			for (int i = 0; i < gd.baseData.totalNum && i < gd.chara.Count; i++)
			{
				bool alive = (int)gd.chara[i].doa == 0;
				int claim = (int)gd.chara[i].p_yaku;
				int yaku = i < gd.knowTable.Count ? PossibleYaku(gd, gd.knowTable[i]) : 0x1FF;
				if (alive)
				{
					gd.yakuAliveNum[(int)gd.chara[i].i_yaku]++;
				}
				if (gd.chara[i].p_yaku != Setting.Yakuwari.y_Murabito && gd.chara[i].p_yaku != Setting.Yakuwari.y_Unknown)
				{
					gd.yakuCONum[claim]++;
					if (alive)
					{
						gd.yakuCOAliveNum[claim]++;
					}
				}
				for (int y = 0; y < 9; y++)
				{
					if (alive && (yaku & (1 << y)) > 0)
					{
						canBe[y]++;
					}
					else if (!alive && yaku == 1 << y)
					{
						knownDead[y]++;
					}
				}
			}

			for (int y = 0; y < 9; y++)
			{
				int n = gd.baseData.yakuNum[y] - knownDead[y];
				if (n > canBe[y])
				{
					n = canBe[y];
				}
				gd.yakuAlivableNum[y] = (ushort)(n > 0 ? n : 0);
			}
		}

		/// <summary>
		/// Makes the result history of seat cid's claim of yaku (engineer or doctor) public for
		/// the nights so far: a real holder's results are marked reported (bit 0x80), anyone else
		/// makes one up for each night without one. The claimer's public table learns the named
		/// results. Returns the seats named as gnosia (bit 0x10).
		/// </summary>
		public static ushort MakeFakeRireki(int cid, Setting.Yakuwari yaku, ref GameData gd)
		{
			if (!IsSeat(gd, cid) || (yaku != Setting.Yakuwari.y_Uranai && yaku != Setting.Yakuwari.y_Reibai))
			{
				return 0;
			}
			GameData.character c = gd.chara[cid];
			bool real = c.i_yaku == yaku;
			ushort named = 0;
			ushort black = 0;

			for (int d = 0; d < gd.baseData.day - 1 && d < c.yaku_rireki.Count; d++)
			{
				List<byte> rireki = c.yaku_rireki[d];
				if (real)
				{
					for (int e = 0; e < rireki.Count; e++)
					{
						rireki[e] = (byte)(rireki[e] | 0x80);
					}
				}
				else if (rireki.Count == 0)
				{
					int tgt = FakeTarget(gd, cid, yaku, d, named);
					if (tgt >= 0)
					{
						// 仲間はかばい、それ以外は度胸しだいで黒出し
						bool b = c.knowledge[tgt] != Setting.Yakuwari.y_Jinro
							&& util.Util.GetRandF() < 0.25f + gd.GetAttr(cid, Setting.E_att.at_Courage) * 0.5f;
						rireki.Add((byte)(0x80 | (b ? 0x10 : 0) | tgt));
					}
				}

				foreach (byte r in rireki)
				{
					int tgt = r & 0xF;
					if ((r & 0x80) == 0 || tgt >= c.p_knowTable.Count)
					{
						continue;
					}
					named |= (ushort)(1 << tgt);
					if ((r & 0x10) > 0)
					{
						black |= (ushort)(1 << tgt);
						IsY(Setting.Yakuwari.y_Jinro, tgt, ref c.p_knowTable);
					}
					else
					{
						IsNotY(Setting.Yakuwari.y_Jinro, tgt, ref c.p_knowTable);
					}
				}
			}
			return black;
		}

		/// <summary>
		/// Seat a made-up result of night d names: for a doctor the seat put to cold sleep that
		/// day, for an engineer a random seat still aboard that night and not named yet.
		/// </summary>
		private static int FakeTarget(GameData gd, int cid, Setting.Yakuwari yaku, int d, ushort named)
		{
			List<int> list = new List<int>();
			for (int k = 0; k < gd.baseData.totalNum && k < gd.chara.Count; k++)
			{
				if (k == cid || ((named >> k) & 1) > 0)
				{
					continue;
				}
				byte shokei = gd.baseData.shokeiList[k];
				byte dead = gd.baseData.deadList[k];
				if (yaku == Setting.Yakuwari.y_Reibai)
				{
					if (shokei == d)
					{
						return k;
					}
				}
				else if ((shokei == 255 || shokei > d) && (dead == 255 || dead >= d))
				{
					list.Add(k);
				}
			}
			return list.Count > 0 ? list[util.Util.GetRand(list.Count)] : -1;
		}

		//==============================================================
		// 夜
		//==============================================================

		/// <summary>
		/// The night, run as the morning comes. Each living engineer checks a seat drawn by its
		/// yakuBias (a checked bug is erased), each living doctor the seats put to cold sleep that
		/// day; a result goes to the checker's yaku_rireki[day - 1] (the seat, 0x10 for gnosia) and
		/// its own table. The gnosia erase one of the other living seats that no scenario spares
		/// (peopleFlg[10]) at random, unless the guardian angel guards it (drawn the same way), it
		/// is the bug, or the loop is a scripted one (sce_flg 8, set by the tutorials, whose steps
		/// play their nights). The erased go to deadList as day - 1, and the day moves on; the
		/// scenarios' scenes of the day end and their biases, which hang on the day, are made again.
		/// </summary>
		public static void Night(GameData gd)
		{
			int night = gd.baseData.day - 1;
			List<int> prey = new List<int>();
			List<int> erased = new List<int>();
			int guard = -1;
			bool gnosia = false;
			for (int i = 0; i < gd.baseData.totalNum; i++)
			{
				if (!IsAlive(gd, i) || gd.chara[i].i_yaku == Setting.Yakuwari.y_Jinro)
				{
					gnosia |= IsAlive(gd, i);
					continue;
				}
				if ((gd.peopleFlg[10] >> i & 1) == 0)
				{
					prey.Add(i);
				}
				if (gd.chara[i].i_yaku == Setting.Yakuwari.y_Kari)
				{
					guard = BiasTarget(gd, i);
				}
				int tgt = gd.chara[i].i_yaku == Setting.Yakuwari.y_Uranai ? BiasTarget(gd, i) : -1;
				if (tgt >= 0)
				{
					Check(gd, i, tgt, night);
					if (gd.chara[tgt].i_yaku == Setting.Yakuwari.y_Fox)
					{
						erased.Add(tgt);
					}
				}
				for (int k = 0; k < gd.baseData.totalNum; k++)
				{
					if (gd.chara[i].i_yaku == Setting.Yakuwari.y_Reibai && gd.baseData.shokeiList[k] == night)
					{
						Check(gd, i, k, night);
					}
				}
			}
			int victim = prey.Count > 0 ? prey[util.Util.GetRand(prey.Count)] : -1;
			if (gnosia && victim >= 0 && victim != guard && gd.chara[victim].i_yaku != Setting.Yakuwari.y_Fox && (gd.baseData.sce_flg & 8) == 0)
			{
				erased.Add(victim);
			}
			foreach (int e in erased)
			{
				GameData.character c = gd.chara[e];
				c.doa = Setting.Doa.doa_Kamare;
				gd.chara[e] = c;
				gd.baseData.deadList[e] = (byte)night;
			}
			gd.baseData.day++;
			// その日のシナリオの場面（sd.flg 0x8000）は終わる
			for (int i = 0; i < gd.sceOn.Count; i++)
			{
				GameData.scenarioData sd = gd.sceOn[i];
				sd.flg = (ushort)(sd.flg & ~0x8000);
				gd.sceOn[i] = sd;
			}
			gd.setBias = true;
			gd.makeRate = true;
			gd.recalHY = true;
		}

		/// <summary>
		/// Seat cid's night target: a living seat other than cid, drawn by cid's yakuBias; -1 when
		/// the bias leaves none.
		/// </summary>
		private static int BiasTarget(GameData gd, int cid)
		{
			float sum = 0.0f;
			for (int k = 0; k < gd.baseData.totalNum; k++)
			{
				sum += (k != cid && IsAlive(gd, k)) ? gd.chara[cid].yakuBias[k] : 0.0f;
			}
			float r = util.Util.GetRandF() * sum;
			int tgt = -1;
			for (int k = 0; k < gd.baseData.totalNum && r >= 0.0f; k++)
			{
				if (k != cid && IsAlive(gd, k) && gd.chara[cid].yakuBias[k] > 0.0f)
				{
					tgt = k;
					r -= gd.chara[cid].yakuBias[k];
				}
			}
			return tgt;
		}

		/// <summary>
		/// Seat cid learns at night whether seat tgt is gnosia.
		/// </summary>
		private static void Check(GameData gd, int cid, int tgt, int night)
		{
			GameData.character c = gd.chara[cid];
			bool black = gd.chara[tgt].i_yaku == Setting.Yakuwari.y_Jinro;
			c.yaku_rireki[night].Add((byte)(tgt | (black ? 0x10 : 0)));
			if (black)
			{
				IsY(Setting.Yakuwari.y_Jinro, tgt, ref c.i_knowTable);
			}
			else
			{
				IsNotY(Setting.Yakuwari.y_Jinro, tgt, ref c.i_knowTable);
			}
		}

		//==============================================================
		// スキル・抑止
		//==============================================================

		/// <summary>
		/// A skill is had once the ability it belongs to reaches the skill's level, by those whose
		/// character holds the lines its scenes read (not every crew member has them all).
		/// </summary>
		public static bool HaveSkill(int cid, Setting.SkillList skill)
		{
			GameData gd = GD;
			if (!IsSeat(gd, cid))
			{
				return false;
			}
			Setting.E_abil abil;
			float need;
			Data.CharaData c = Data.Chara[(int)gd.chara[cid].id];
			List<string> lines = null;
			int count = 0;
			switch (skill)
			{
				case Setting.SkillList.sk_Charisma_Nanoridero: abil = Setting.E_abil.ab_Charisma; need = 0.4f; break;
				case Setting.SkillList.sk_Charisma_Doui: abil = Setting.E_abil.ab_Charisma; need = 0.2f; lines = c.t_skill_t_doui; count = 1; break;
				case Setting.SkillList.sk_Charisma_DontHanron: abil = Setting.E_abil.ab_Charisma; need = 0.5f; lines = c.t_skill_t_hanronKinshi; count = 1; break;
				case Setting.SkillList.sk_Sence_Careful: abil = Setting.E_abil.ab_Sence; need = 0.4f; break;
				case Setting.SkillList.sk_Charm_Dojo: abil = Setting.E_abil.ab_Charm; need = 0.5f; break;
				case Setting.SkillList.sk_Logic_SayBlackWhite: abil = Setting.E_abil.ab_Logic; need = 0.3f; break;
				case Setting.SkillList.sk_Logic_SayAC: abil = Setting.E_abil.ab_Logic; need = 0.55f; break;
				case Setting.SkillList.sk_Logic_SayBug: abil = Setting.E_abil.ab_Logic; need = 0.65f; break;
				case Setting.SkillList.sk_Logic_DoTohyo: abil = Setting.E_abil.ab_Logic; need = 0.2f; break;
				case Setting.SkillList.sk_Logic_DontTohyo: abil = Setting.E_abil.ab_Logic; need = 0.25f; break;
				case Setting.SkillList.sk_Logic_Roller: abil = Setting.E_abil.ab_Logic; need = 0.45f; lines = c.t_skill_roller; count = 7; break;
				case Setting.SkillList.sk_Perform_Kyoryoku: abil = Setting.E_abil.ab_Perform; need = 0.2f; break;
				case Setting.SkillList.sk_Perform_Kyakushoku: abil = Setting.E_abil.ab_Perform; need = 0.3f; lines = c.t_skill_t_kyakushoku; count = 4; break;
				case Setting.SkillList.sk_Perform_Hangeki: abil = Setting.E_abil.ab_Perform; need = 0.5f; break;
				case Setting.SkillList.sk_Perform_Help: abil = Setting.E_abil.ab_Perform; need = 0.6f; break;
				case Setting.SkillList.sk_Stealth_Uyamuya: abil = Setting.E_abil.ab_Stealth; need = 0.4f; break;
				case Setting.SkillList.sk_Stealth_Dogeza: abil = Setting.E_abil.ab_Stealth; need = 0.6f; lines = c.t_skill_dogeza; count = 2; break;
				case Setting.SkillList.sk_Stealth_Zatsudan: abil = Setting.E_abil.ab_Stealth; need = 0.15f; break;
				default: return false;
			}
			return gd.GetAbil(cid, abil) >= need && (lines == null ? count == 0 : lines.Count >= count);
		}

		/// <summary>
		/// True when the seat has every skill in the list.
		/// </summary>
		public static bool HaveSkill(int cid, Setting.SkillList[] skills)
		{
			foreach (Setting.SkillList skill in skills)
			{
				if (!HaveSkill(cid, skill))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Restraint against acting again: base plus a share for each action the seat already
		/// took (actionsDid), larger for the unsociable, shifted by low or high desire.
		/// </summary>
		public static float GetYokushi(int cid, float baseVal)
		{
			GameData gd = GD;
			if (!IsSeat(gd, cid))
			{
				return baseVal;
			}
			int num = 0;
			foreach (GameData.actionData a in gd.actionsDid)
			{
				if (a.mainP == cid)
				{
					num++;
				}
			}
			return baseVal
				+ num * (0.05f + gd.GetAttr(cid, Setting.E_att.at_Social, true) * 0.1f)
				+ (gd.GetAttr(cid, Setting.E_att.at_Desire, true) - 0.5f) * 0.1f;
		}

		//==============================================================
		// 信用
		//==============================================================

		/// <summary>
		/// Mean trust of the living seats toward tgt, leaving out tgt and, unless withSelf, cid.
		/// persona averages the trust they show (p_trust) instead of their inside trust.
		/// </summary>
		public static float GetAverageTrust(int cid, int tgt, bool withSelf, bool persona = false)
		{
			GameData gd = GD;
			if (!IsSeat(gd, tgt))
			{
				return 0.5f;
			}
			float sum = 0.0f;
			int num = 0;
			for (int i = 0; i < gd.baseData.totalNum; i++)
			{
				if (i == tgt || (i == cid && !withSelf) || !IsAlive(gd, i))
				{
					continue;
				}
				sum += persona ? gd.chara[i].p_trust[tgt] : gd.GetInsideTrust(i, tgt);
				num++;
			}
			return num > 0 ? sum / num : 0.5f;
		}

		/// <summary>
		/// How much cid suspects tgt, 0 to 1: distrust, overridden by a role cid knows or by its own
		/// table proving tgt gnosia.
		/// </summary>
		private static float Suspicion(GameData gd, int cid, int tgt)
		{
			Setting.Yakuwari known = gd.chara[cid].knowledge[tgt];
			Setting.Yakuwari own = gd.chara[cid].i_yaku;
			if (known != Setting.Yakuwari.y_Unknown)
			{
				// グノーシアとAC主義者は仲間を守る
				if (own == Setting.Yakuwari.y_Jinro || own == Setting.Yakuwari.y_Kyojin)
				{
					return known == Setting.Yakuwari.y_Jinro ? 0.0f : 1.0f;
				}
				return (int)known > 5 ? 1.0f : 0.0f;
			}
			// 自分の知識テーブル（夜の調査結果）でグノーシアと確定した者
			if (gd.chara[cid].i_rate[tgt] >= 1.0f)
			{
				return 1.0f;
			}
			return 1.0f - gd.GetInsideTrust(cid, tgt);
		}

		/// <summary>
		/// Leaning of cid toward acting against tgt, about -1 to 1.
		/// </summary>
		private static float Stance(GameData gd, int cid, int tgt)
		{
			return Suspicion(gd, cid, tgt) - 0.5f - gd.GetFriend(cid, tgt) * 0.25f + (gd.chara[tgt].hate - 0.5f) * 0.25f;
		}

		/// <summary>
		/// Leaning of cid toward siding with speaker, about -0.25 to 0.25; 0 without a speaker.
		/// </summary>
		private static float Support(GameData gd, int cid, int speaker)
		{
			if (!IsSeat(gd, speaker) || speaker == cid)
			{
				return 0.0f;
			}
			return (gd.GetInsideTrust(cid, speaker) - 0.5f) * 0.3f + gd.GetFriend(cid, speaker) * 0.1f;
		}

		/// <summary>
		/// Rate of cid joining a side: its stance, siding with backed and against opposed, the
		/// momentum left, less restraint. Logical tones (type 0 and 1) move the logical more, the
		/// others the rest; type -1 has no tone.
		/// </summary>
		private static float Join(int cid, float stance, int backed, int opposed, float power, int type)
		{
			GameData gd = GD;
			float rate = stance + Support(gd, cid, backed) - Support(gd, cid, opposed) + Clamp01(power) * 0.25f;
			if (rate > 0.0f && type >= 0)
			{
				rate *= 0.75f + gd.GetAttr(cid, Setting.E_att.at_Logic, type > 1) * 0.5f;
			}
			return rate - GetYokushi(cid, 0.0f);
		}

		private static bool CanJoin(int cid, int mainP, int tgt)
		{
			GameData gd = GD;
			return IsSeat(gd, cid) && IsSeat(gd, tgt) && cid != tgt && cid != mainP;
		}

		//疑い(Utagai)・かばい(Kabai)・投票しろ(Dotohyo)・投票するな(Donttohyo)への追随

		public static float GetUtagaiTuizuiRate(int cid, int mainP, int tgt, int type, float power)
		{
			return CanJoin(cid, mainP, tgt) ? Join(cid, Stance(GD, cid, tgt), mainP, -1, power, type) : -1.0f;
		}

		public static float GetKabaiTuizuiRate(int cid, int mainP, int tgt, int type, float power)
		{
			return CanJoin(cid, mainP, tgt) ? Join(cid, -Stance(GD, cid, tgt), mainP, -1, power, type) : -1.0f;
		}

		public static float GetDotohyoTuizuiRate(int cid, int mainP, int tgt, int type, float power)
		{
			return CanJoin(cid, mainP, tgt) ? Join(cid, Stance(GD, cid, tgt) - 0.1f, mainP, -1, power, type) : -1.0f;
		}

		public static float GetDonttohyoTuizuiRate(int cid, int mainP, int tgt, int type, float power)
		{
			return CanJoin(cid, mainP, tgt) ? Join(cid, -Stance(GD, cid, tgt) - 0.1f, mainP, -1, power, type) : -1.0f;
		}

		/// <summary>
		/// Joining a role roller on role type proposed by tgt.
		/// </summary>
		public static float GetRollerTuizuiRate(int cid, int mainP, int tgt, int type, float power)
		{
			return CanJoin(cid, mainP, tgt) ? Join(cid, GetRollerRate(cid, (Setting.Yakuwari)type), tgt, -1, power, -1) : -1.0f;
		}

		//反論(counterP が mainP の発言に反論)への追随

		public static float GetUtagaiHanronTuizuiRate(int cid, int mainP, int tgt, int counterP, int type, float power)
		{
			return CanJoin(cid, mainP, tgt) && cid != counterP ? Join(cid, -Stance(GD, cid, tgt), counterP, mainP, power, type) : -1.0f;
		}

		public static float GetKabaiHanronTuizuiRate(int cid, int mainP, int tgt, int counterP, int type, float power)
		{
			return CanJoin(cid, mainP, tgt) && cid != counterP ? Join(cid, Stance(GD, cid, tgt), counterP, mainP, power, type) : -1.0f;
		}

		public static float GetDotohyoHanronTuizuiRate(int cid, int mainP, int tgt, int counterP, int type, float power)
		{
			return CanJoin(cid, mainP, tgt) && cid != counterP ? Join(cid, -Stance(GD, cid, tgt) + 0.1f, counterP, mainP, power, type) : -1.0f;
		}

		public static float GetDonttohyoHanronTuizuiRate(int cid, int mainP, int tgt, int counterP, int type, float power)
		{
			return CanJoin(cid, mainP, tgt) && cid != counterP ? Join(cid, Stance(GD, cid, tgt) + 0.1f, counterP, mainP, power, type) : -1.0f;
		}

		public static float GetRollerHanronTuizuiRate(int cid, int mainP, int tgt, int counterP, int type, float power)
		{
			return CanJoin(cid, mainP, tgt) && cid != counterP ? Join(cid, -GetRollerRate(cid, (Setting.Yakuwari)type), counterP, tgt, power, -1) : -1.0f;
		}

		/// <summary>
		/// Worth to cid of putting every living claimer of role yaku to cold sleep, about -1 to
		/// 1: the share of claimers who must be lying and how much cid suspects them, less the
		/// cost of the seats it takes. Under two claimers it is -0.5.
		/// </summary>
		public static float GetRollerRate(int cid, Setting.Yakuwari yaku)
		{
			GameData gd = GD;
			if (!IsSeat(gd, cid))
			{
				return -0.5f;
			}
			int num = 0;
			int alive = 0;
			float suspicion = 0.0f;
			for (int i = 0; i < gd.baseData.totalNum; i++)
			{
				if (!IsAlive(gd, i))
				{
					continue;
				}
				alive++;
				if (i != cid && gd.chara[i].p_yaku == yaku)
				{
					num++;
					suspicion += Suspicion(gd, cid, i);
				}
			}
			if (num < 2)
			{
				return -0.5f;
			}
			float liar = (float)(num - gd.baseData.yakuNum[(int)yaku]) / num;
			return (liar > 0.0f ? liar : 0.0f) * 0.4f + (suspicion / num - 0.35f) - (float)num / alive * 0.5f;
		}

		/// <summary>
		/// Risk to cid's side of putting tgt to cold sleep, 0 to 1.
		/// </summary>
		public static float GetTohyoRisk(int cid, int tgt)
		{
			GameData gd = GD;
			if (!IsSeat(gd, cid) || !IsSeat(gd, tgt))
			{
				return 0.0f;
			}
			Setting.Yakuwari own = gd.chara[cid].i_yaku;
			if (own == Setting.Yakuwari.y_Jinro || own == Setting.Yakuwari.y_Kyojin)
			{
				// 仲間を失う危険と、信用されている者を切って目立つ危険
				if (gd.chara[cid].knowledge[tgt] == Setting.Yakuwari.y_Jinro)
				{
					return 1.0f;
				}
				return GetAverageTrust(cid, tgt, false, false) * 0.5f;
			}
			if (((gd.peopleFlg[7] >> tgt) & 1) > 0)
			{
				return 1.0f;
			}
			if (((gd.peopleFlg[9] >> tgt) & 1) > 0)
			{
				return 0.0f;
			}
			float risk = 1.0f - Suspicion(gd, cid, tgt);
			if (risk > 0.0f && gd.chara[tgt].p_yaku != Setting.Yakuwari.y_Murabito && gd.chara[tgt].p_yaku != Setting.Yakuwari.y_Unknown)
			{
				risk += 0.2f;
			}
			return Clamp01(risk);
		}

		//==============================================================
		// カリスマ
		//==============================================================

		/// <summary>
		/// Pull of an action by cid: rate scaled by how trusted and how little hated cid is.
		/// </summary>
		public static float GetCharismaPower(int cid, float rate)
		{
			GameData gd = GD;
			if (!IsSeat(gd, cid))
			{
				return 0.0f;
			}
			return rate * (0.5f + GetAverageTrust(cid, cid, false, false)) * (1.25f - gd.chara[cid].hate * 0.5f);
		}

		/// <summary>
		/// Charisma of mainP acting on tgt, 0 to 1; a charming target resists.
		/// </summary>
		public static float GetCharismaRate(int mainP, int tgt)
		{
			GameData gd = GD;
			return gd.GetAbil(mainP, Setting.E_abil.ab_Charisma) * 0.75f + gd.GetAbil(tgt, Setting.E_abil.ab_Charm, true) * 0.25f;
		}

		/// <summary>
		/// Charisma of counterP arguing against mainP, 0 to 1; a charismatic mainP resists.
		/// </summary>
		public static float GetHanronCharismaRate(int counterP, int mainP)
		{
			GameData gd = GD;
			return gd.GetAbil(counterP, Setting.E_abil.ab_Charisma) * 0.75f + gd.GetAbil(mainP, Setting.E_abil.ab_Charisma, true) * 0.25f;
		}

		/// <summary>
		/// How much a counter by counterP and its backers (bits of ctuizuiP) falls short of the
		/// charisma of the speaker it answers; 0 when it does not.
		/// </summary>
		public static float GetCharismaRateReduce(int counterP, int mainP, ushort ctuizuiP)
		{
			GameData gd = GD;
			float side = gd.GetAbil(counterP, Setting.E_abil.ab_Charisma);
			for (int i = 0; i < gd.baseData.totalNum; i++)
			{
				if (i != counterP && ((ctuizuiP >> i) & 1) > 0)
				{
					side += gd.GetAbil(i, Setting.E_abil.ab_Charisma) * 0.25f;
				}
			}
			float reduce = (gd.GetAbil(mainP, Setting.E_abil.ab_Charisma) - side) * 0.5f;
			return reduce > 0.0f ? reduce : 0.0f;
		}

		//==============================================================
		// 感覚・ステルス
		//==============================================================

		/// <summary>
		/// How well tgt slips past cid's notice: tgt's stealth against cid's intuition. 1 or more
		/// means unnoticed.
		/// </summary>
		public static float GetStealthRate(int cid, int tgt)
		{
			GameData gd = GD;
			return gd.GetAbil(tgt, Setting.E_abil.ab_Stealth) * (1.25f - gd.GetAbil(cid, Setting.E_abil.ab_Sence));
		}

		/// <summary>
		/// Chance factor of cid seeing through a lie of tgt: cid's intuition against tgt's acting.
		/// </summary>
		public static float GetLieSenceRate(int cid, int tgt)
		{
			GameData gd = GD;
			return gd.GetAbil(cid, Setting.E_abil.ab_Sence) * (1.0f - gd.GetAbil(tgt, Setting.E_abil.ab_Perform) * 0.5f);
		}

		//==============================================================
		// 攻撃・擁護の強さと結果
		//==============================================================

		/// <summary>
		/// 1 ± spread at random.
		/// </summary>
		private static float Spread(float spread)
		{
			return 1.0f + (util.Util.GetRandF() * 2.0f - 1.0f) * spread;
		}

		/// <summary>
		/// Logical weight of cid attacking tgt (-1 for none): logic × rate, varied by ± spread,
		/// stronger on a target others already doubt.
		/// </summary>
		public static float GetAttackLogic(int cid, int tgt, float rate, float spread)
		{
			GameData gd = GD;
			if (!IsSeat(gd, cid))
			{
				return 0.0f;
			}
			float v = gd.GetAbil(cid, Setting.E_abil.ab_Logic) * rate * Spread(spread);
			if (IsSeat(gd, tgt))
			{
				v *= 0.75f + (0.5f - GetAverageTrust(cid, tgt, true, false)) * 0.5f;
			}
			return v;
		}

		/// <summary>
		/// Emotional weight of cid attacking tgt: performance × rate, varied by ± spread, stronger
		/// on a hated target.
		/// </summary>
		public static float GetAttackPerform(int cid, int tgt, float rate, float spread)
		{
			GameData gd = GD;
			if (!IsSeat(gd, cid))
			{
				return 0.0f;
			}
			float v = gd.GetAbil(cid, Setting.E_abil.ab_Perform) * rate * Spread(spread);
			if (IsSeat(gd, tgt))
			{
				v *= 0.75f + gd.chara[tgt].hate * 0.5f;
			}
			return v;
		}

		/// <summary>
		/// Intuitive weight of cid attacking tgt: intuition × rate, varied by ± spread, weaker on
		/// a stealthy target.
		/// </summary>
		public static float GetAttackSence(int cid, int tgt, float rate, float spread)
		{
			GameData gd = GD;
			if (!IsSeat(gd, cid))
			{
				return 0.0f;
			}
			float v = gd.GetAbil(cid, Setting.E_abil.ab_Sence) * rate * Spread(spread);
			if (IsSeat(gd, tgt))
			{
				v *= Clamp01(1.0f - GetStealthRate(cid, tgt) * 0.5f);
			}
			return v;
		}

		/// <summary>
		/// Logical weight of cid defending tgt (-1 for none): logic × rate, stronger for a target
		/// others already trust.
		/// </summary>
		public static float GetCoverLogic(int cid, int tgt = -1, float rate = 1.0f)
		{
			GameData gd = GD;
			if (!IsSeat(gd, cid))
			{
				return 0.0f;
			}
			float v = gd.GetAbil(cid, Setting.E_abil.ab_Logic) * rate;
			if (IsSeat(gd, tgt))
			{
				v *= 0.75f + GetAverageTrust(cid, tgt, true, false) * 0.5f;
			}
			return v;
		}

		/// <summary>
		/// Emotional weight of cid defending tgt: performance × rate, stronger for a charming
		/// target.
		/// </summary>
		public static float GetCoverPerform(int cid, int tgt = -1, float rate = 1.0f)
		{
			GameData gd = GD;
			if (!IsSeat(gd, cid))
			{
				return 0.0f;
			}
			float v = gd.GetAbil(cid, Setting.E_abil.ab_Perform) * rate;
			if (IsSeat(gd, tgt))
			{
				v *= 0.75f + gd.GetAbil(tgt, Setting.E_abil.ab_Charm) * 0.5f;
			}
			return v;
		}

		/// <summary>
		/// Settles an attack of ad.mainP on ad.targetP: the attack (power logic, power2
		/// performance) less the defence (cpower, cpower2), each onlooker weighing logic by its
		/// own logic attribute. A win lowers the onlookers' trust toward the target, a loss their
		/// trust toward the attacker at half the rate. Those who took a side (tuizuiP, ctuizuiP)
		/// are left as they are.
		/// </summary>
		public static void CalAttackResult(ref GameData.actionData ad)
		{
			Settle(ref ad, -1.0f);
		}

		/// <summary>
		/// Settles a defence of ad.targetP by ad.mainP the same way: a win raises the onlookers'
		/// trust toward the target, a loss lowers it toward both at half the rate.
		/// </summary>
		public static void CalCoverResult(ref GameData.actionData ad)
		{
			Settle(ref ad, 1.0f);
		}

		private static void Settle(ref GameData.actionData ad, float sign)
		{
			GameData gd = GD;
			if (!IsSeat(gd, ad.mainP) || !IsSeat(gd, ad.targetP))
			{
				return;
			}
			int sided = ad.tuizuiP | ad.ctuizuiP | (1 << ad.mainP) | (1 << ad.targetP);
			for (int i = 0; i < gd.baseData.totalNum; i++)
			{
				if (((sided >> i) & 1) > 0 || !IsAlive(gd, i))
				{
					continue;
				}
				float logic = 0.25f + gd.GetAttr(i, Setting.E_att.at_Logic) * 0.5f;
				float d = ((ad.power - ad.cpower) * logic + (ad.power2 - ad.cpower2) * (1.0f - logic)) / 100.0f;
				d = d < -3.0f ? -3.0f : (d > 3.0f ? 3.0f : d);

				if (d > 0.0f)
				{
					ChangeTrust(gd, i, ad.targetP, sign * d * 0.1f);
				}
				else if (d < 0.0f)
				{
					ChangeTrust(gd, i, ad.mainP, d * 0.05f);
					if (sign > 0.0f)
					{
						ChangeTrust(gd, i, ad.targetP, d * 0.05f);
					}
				}
			}
		}

		/// <summary>
		/// Moves the shown trust, and the inside trust unless cid knows tgt's role.
		/// </summary>
		private static void ChangeTrust(GameData gd, int cid, int tgt, float val)
		{
			if (gd.chara[cid].knowledge[tgt] == Setting.Yakuwari.y_Unknown)
			{
				gd.ChangeInsideTrust(cid, tgt, val);
			}
			gd.ChangePersonaTrust(cid, tgt, val);
		}
	}
}
