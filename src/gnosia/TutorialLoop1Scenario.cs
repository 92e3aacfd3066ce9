/*
 * A tutorial scenario that opens only on loop 1. Opening it ORs extra bits into the shared
 * scenario flags. While bit 1 of the scenario's own flg is set, CalcBias marks people in two
 * peopleFlg masks and sets bias limits: those person 0 holds toward particular people, plus
 * day-specific limits between the main and target persons. Taste and rate are fixed at 1, and the
 * per-update and whole-game hooks do nothing.
 */
using UnityEngine;

namespace gnosia
{
	public partial class TutorialLoop1Scenario : ScenarioContents
	{
		public override bool CanOpen(ref GameData gd)
		{
			// Short-circuits, so the base check runs first and the loop test only applies when it
			// passes.
			return base.CanOpen(ref gd) && gd.baseData.loop == 1;
		}

		public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
		{
			return base.ShouldClose(ref gd, ref sd);
		}

		public override bool Open(ref GameData gd)
		{
			if (base.Open(ref gd))
			{
				// The bits are only added when the base open succeeds, and ORing keeps any flags
				// already set.
				gd.baseData.sce_flg |= 8UL;
				gd.baseData.sce_flg |= 12288UL;
				return true;
			}
			return false;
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
		}

		public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
		{
			if ((sd.flg & 1) > 0)
			{
				// Bit 0 is set on both masks on every call. On day 1 the main person's bit is
				// added too, so mainP 3 adds 1<<3 = 8.
				gd.peopleFlg[10] = (ushort)(gd.peopleFlg[10] | 1);
				gd.peopleFlg[11] = (ushort)(gd.peopleFlg[11] | 1);
				if (gd.baseData.day == 1)
				{
					gd.peopleFlg[10] = (ushort)(gd.peopleFlg[10] | 1 << sd.mainP);
					gd.peopleFlg[11] = (ushort)(gd.peopleFlg[11] | 1 << sd.mainP);
					// The id lookup reads the static Data.gd, not the gd parameter.
					gd.peopleFlg[11] = (ushort)(gd.peopleFlg[11] | 1 << Data.gd.personFromId[1]);
					gd.peopleFlg[11] = (ushort)(gd.peopleFlg[11] | 1 << Data.gd.personFromId[2]);
				}
				for (int i = 0; i < gd.baseData.totalNum; i++)
				{
					for (int j = 0; j < gd.baseData.totalNum; j++)
					{
						if (i != j)
						{
							// Person 0's entries toward the main, personFromId[3] or target
							// persons match first, so the day branches below never override them.
							if (j == 0 && i == sd.mainP)
							{
								gd.b_love_min[j][i] = 0.25f;
								gd.b_trust_min[j][i] = 0.75f;
							}
							else if (j == 0 && i == gd.personFromId[3])
							{
								gd.b_love_max[j][i] = -0.99f;
								gd.b_trust_max[j][i] = 0f;
							}
							else if (i == sd.targetP && j == 0)
							{
								gd.b_love_min[j][i] = 0.25f;
								gd.b_trust_min[j][i] = 0.75f;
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
								if (i == sd.targetP && j == sd.mainP)
								{
									// On day 2 the main and target persons get the same caps
									// toward each other.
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
		}

		public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
		{
			// Returns the same value whatever the pair.
			return 1f;
		}

		public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
		{
			return 1f;
		}
	}
}
