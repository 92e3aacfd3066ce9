/*
 * A scenario that opens only on loop 2 and sets scenario flag bits when it opens. While its own
 * flag bit 1 is set, each bias pass marks people flags and sets per-pair love and trust bounds.
 * These differ for first index 0, mainP, targetP, and by day 1 or 2. Taste and rate stay fixed at
 * 1.
 */
using UnityEngine;
namespace gnosia
{
	public partial class TutorialLoop2Scenario : ScenarioContents
	{
		public override bool CanOpen(ref GameData gd)
		{
			// Both the base checks and a loop count of exactly 2 must hold.
			return base.CanOpen(ref gd) && gd.baseData.loop == 2;
		}

		public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
		{
			return base.ShouldClose(ref gd, ref sd);
		}

		public override bool Open(ref GameData gd)
		{
			if (!base.Open(ref gd))
			{
				return false;
			}
			// Bitwise OR keeps any bits already set in sce_flg.
			gd.baseData.sce_flg |= 8UL;
			gd.baseData.sce_flg |= 12288UL;
			return true;
		}

		public override void Close(ref GameData gd, ref GameData.scenarioData sd)
		{
			base.Close(ref gd, ref sd);
		}

		public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
		{
		}

		public override void CalcBiasAllGame(ref GameData gd)
		{
			if ((2 & (int)gd.baseData.sce_ind_flg[this.id]) <= 0)
			{
				return;
			}
			for (int i = 0; i < gd.baseData.totalNum; i++)
			{
				_ = (uint)gd.baseData.sce_ind_charaFlg[this.id] & (uint)(1 << (int)gd.chara[i].id);
			}
		}

		public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
		{
			// The scenario's own bit 1 gates all bias changes.
			if ((sd.flg & 1) <= 0)
			{
				return;
			}
			ushort[] array = gd.peopleFlg;
			array[10] |= 1;
			ushort[] array2 = gd.peopleFlg;
			array2[11] |= 1;
			// On day 1, entries 10 and 11 gain mainP's bit, and 11 also gains targetP's; for
			// example, mainP 3 adds 1<<3 = 8.
			if (gd.baseData.day == 1)
			{
				ushort[] array3 = gd.peopleFlg;
				int num = 10;
				array3[num] |= (ushort)(1 << sd.mainP);
				ushort[] array4 = gd.peopleFlg;
				int num2 = 11;
				array4[num2] |= (ushort)(1 << sd.mainP);
				ushort[] array5 = gd.peopleFlg;
				int num3 = 11;
				array5[num3] |= (ushort)(1 << sd.targetP);
			}
			for (int i = 0; i < gd.baseData.totalNum; i++)
			{
				for (int j = 0; j < gd.baseData.totalNum; j++)
				{
					if (i != j)
					{
						// The j 0 branches come first, so day rules apply to j 0 only when i is
						// personFromId[3].
						if (j == 0 && i == sd.mainP)
						{
							gd.b_love_min[j][i] = 0.15f;
							gd.b_trust_min[j][i] = 0.56f;
						}
						else if (j == 0 && i != (int)gd.personFromId[3])
						{
							gd.b_love_min[j][i] = 0.05f;
							gd.b_trust_min[j][i] = 0.56f;
						}
						else if (gd.baseData.day == 1)
						{
							if (j == sd.mainP)
							{
								gd.b_love_min[j][i] = 0f;
								gd.b_trust_min[j][i] = 0.5f;
							}
							else if (j == sd.targetP)
							{
								gd.b_love_min[j][i] = 0f;
								gd.b_trust_min[j][i] = 0.5f;
							}
						}
						else if (gd.baseData.day == 2)
						{
							// Sets maxima in both directions between mainP and targetP.
							if (i == sd.targetP && j == sd.mainP)
							{
								gd.b_love_max[j][i] = -0.4f;
								gd.b_trust_max[j][i] = 0.2f;
							}
							else if (i == sd.mainP && j == sd.targetP)
							{
								gd.b_love_max[j][i] = -0.4f;
								gd.b_trust_max[j][i] = 0.2f;
							}
						}
					}
				}
			}
		}

		public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
		{
			// Returns a neutral factor for every pair.
			return 1f;
		}

		public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
		{
			return 1f;
		}
	}
}
