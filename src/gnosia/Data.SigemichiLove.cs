/*
 * Fills the love list of the character at index 5 of Chara with 24 fixed float values, replacing
 * whatever list it held before.
 */
using System.Collections.Generic;

namespace gnosia{
    partial class Data
    {
		public static void SetSigemichiLove()
		{
			// Taking a ref writes straight into the array slot, so the assignment at the end
			// changes Chara[5] itself.
			ref CharaData temp = ref Chara[5];
			List<float> templist = new List<float>();
			templist.Add(0.6f);
			templist.Add(0.6f);
			templist.Add(0.6f);
			templist.Add(0.6f);
			templist.Add(0.6f);
			templist.Add(0.5f);
			templist.Add(0.6f);
			templist.Add(0.6f);
			templist.Add(0.6f);
			templist.Add(0.65f);
			templist.Add(0.6f);
			templist.Add(0.6f);
			templist.Add(0.65f);
			templist.Add(0.6f);
			templist.Add(0.6f);
			templist.Add(0.5f);
			templist.Add(0.5f);
			templist.Add(0.5f);
			templist.Add(0.5f);
			templist.Add(0.5f);
			templist.Add(0.5f);
			templist.Add(0.5f);
			templist.Add(0.5f);
			templist.Add(0.5f);
			temp.love = templist;
		}
	}
}
