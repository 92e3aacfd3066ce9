/*
 * Builds a fresh list of 24 float values and stores it as the love field of entry 11 in
 * Data.Chara.
 */
using System.Collections.Generic;

namespace gnosia
{
	internal partial class Data
	{
		public static void SetSetsuLove()
		{
			// The ref local makes the assignment at the end write into the stored entry itself,
			// not a copy.
			ref Data.CharaData setsu = ref Data.Chara[11];
			List<float> list = new List<float>();
			list.Add(0.65f);
			list.Add(0.52f);
			list.Add(0.48f);
			list.Add(0.48f);
			list.Add(0.54f);
			list.Add(0.6f);
			list.Add(0.5f);
			list.Add(0.47f);
			list.Add(0.5f);
			list.Add(0.46f);
			list.Add(0.45f);
			list.Add(0.5f);
			list.Add(0.57f);
			list.Add(0.38f);
			list.Add(0.6f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			// Replaces any earlier list, so repeated calls do not add up values.
			setsu.love = list;
		}
	}
}
