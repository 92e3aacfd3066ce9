/*
 * A scenario that opens on day one under a fixed set of role and flag conditions. While it is
 * active, CalcBias sets the trust and love bounds between its main person and character 0.
 * ShouldClose ends it on flag, day, head-count or game-end checks. Close undoes bit 0 of buf[13],
 * which CalcBias can set.
 */
using System;
using UnityEngine;

namespace gnosia
{
	[Serializable]
	public partial class SQ3Scenario : ScenarioContents
	{
		public override bool CanOpen(ref GameData gd)
		{
			// Requires day 1, persons 2 and 7 present, character 0 in the Jinro role, at least
			// nine total, all of the low four bits in person 2's allFlg, and bit 3 in person 7's.
			return base.CanOpen(ref gd) && gd.baseData.day == 1 && gd.personFromId[2] >= 0 && gd.personFromId[7] >= 0 && gd.chara[0].i_yaku == setting.Setting.Yakuwari.y_Jinro && (int)gd.chara[gd.personFromId[2]].i_yaku <= 5 && gd.baseData.totalNum >= 9 && gd.baseData.yakuNum[7] >= 2 && (gd.chara[gd.personFromId[2]].allFlg & 15UL) == 15UL && (gd.chara[gd.personFromId[7]].allFlg & 8UL) > 0UL && (gd.baseData.sce_all_flg & 8589934592UL) > 0UL;
		}

		public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
		{
			if (base.ShouldClose(ref gd, ref sd))
			{
				return true;
			}
			if ((gd.peopleFlg[0] >> (int)sd.mainP & 1L) == 0L)
			{
				return true;
			}
			// Without bit 0 of buf[11], the global sce_flg bit, day four or later, or four or
			// fewer total ends it.
			if ((gd.chara[(int)sd.mainP].buf[11] & 1) == 0)
			{
				if ((Data.gd.baseData.sce_flg & 16384UL) > 0UL)
				{
					return true;
				}
				if (gd.baseData.day >= 4 || gd.baseData.totalNum <= 4)
				{
					return true;
				}
			}
			// In states 32 or 33 it stays open only when both scenario bits are set, character 0
			// and the main person are in peopleFlg[0], and CheckEnd returns 3.
			if (gd.baseData.state == 32 || gd.baseData.state == 33)
			{
				if ((int)(sd.flg & 16384) > 0)
				{
					if ((sd.flg & 8192) == 0)
					{
						return true;
					}
					if ((uint)(Data.gd.peopleFlg[0] & 1L) > 0U && (uint)(Data.gd.peopleFlg[0] & 1L << (int)(sd.mainP & 31)) > 0U && Jinro.CheckEnd() == 3)
					{
						return false;
					}
					return true;
				}
			}
			return false;
		}

		public override bool Open(ref GameData gd)
		{
			return base.Open(ref gd);
		}

		public override void Close(ref GameData gd, ref GameData.scenarioData sd)
		{
			if ((int)(sd.flg & 16384) > 0)
			{
				gd.baseData.sce_flg ^= 16384UL;
			}
			GameData.character ptr = gd.chara[(int)sd.mainP];
			ptr.buf[13] = (ushort)(ptr.buf[13] & -2);
			// Ending before state 32 with buf[11] bit 0 set lowers inside trust by 1 and
			// friendship by 1.5 between the main person and character 0.
			if (gd.baseData.state < 32 && (uint)(gd.chara[(int)sd.mainP].buf[11] & 1) > 0U)
			{
				Data.gd.ChangeInsideTrust((int)sd.mainP, 0, -1f);
				Data.gd.ChangeFriend((int)sd.mainP, 0, -1.5f, false);
			}
			base.Close(ref gd, ref sd);
		}

		public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
		{
		}

		public override void CalcBiasAllGame(ref GameData gd)
		{
		}

		public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
		{
			if ((sd.flg & 1) > 0 && (uint)(gd.chara[(int)sd.mainP].buf[11] & 1) > 0U)
			{
				if ((int)(sd.flg & 16384) > 0)
				{
					// Four or fewer alive with bit 256 clear caps trust at 0.01 and love at -0.99.
					// Otherwise both are floored at 0.55.
					if (gd.aliveNum <= 4 && (sd.flg & 256) == 0)
					{
						gd.b_trust_max[0][(int)sd.mainP] = 0.01f;
						gd.b_love_max[0][(int)sd.mainP] = -0.99f;
						GameData.character ptr = gd.chara[(int)sd.mainP];
						ptr.buf[13] = (ushort)(ptr.buf[13] & -2);
						return;
					}
					gd.b_trust_min[0][(int)sd.mainP] = 0.55f;
					gd.b_love_min[0][(int)sd.mainP] = 0.55f;
					GameData.character ptr2 = gd.chara[(int)sd.mainP];
					ptr2.buf[13] |= 1;
					return;
				}
				else
				{
					// Without bit 16384, only the floors apply and buf[13] is left unchanged.
					gd.b_trust_min[0][(int)sd.mainP] = 0.55f;
					gd.b_love_min[0][(int)sd.mainP] = 0.55f;
				}
			}
		}

		public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
		{
			return 1f;
		}

		public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
		{
			return 1f;
		}
	}
}
