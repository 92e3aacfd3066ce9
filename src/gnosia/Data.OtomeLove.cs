/*
 * Replaces the love list of Data.Chara[12] with 24 fixed values; Data.Chara must hold at least 13
 * entries, or the indexing throws.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace gnosia
{
	// Token: 0x02000141 RID: 321
	internal partial class Data
	{
		// Token: 0x06000A05 RID: 2565 RVA: 0x0009B65C File Offset: 0x0009985C
		public static void SetOtomeLove()
		{
			// A ref local, so the assignment below writes into the array element itself.
			ref Data.CharaData charaData = ref Data.Chara[12];
			List<float> list = new List<float>();
			list.Add(0.58f);
			list.Add(0.6f);
			list.Add(0.53f);
			list.Add(0.620f);
			list.Add(0.6f);
			list.Add(0.55f);
			list.Add(0.630f);
			list.Add(0.65f);
			list.Add(0.580f);
			list.Add(0.65f);
			list.Add(0.58f);
			list.Add(0.6f);
			list.Add(0.5f);
			list.Add(0.55f);
			list.Add(0.6f);
			// From this sixteenth value on, every entry is 0.5.
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			charaData.love = list;
		}
	}
}
