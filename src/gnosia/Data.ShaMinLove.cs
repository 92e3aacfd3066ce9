/*
 * Replaces the love list of the character at index 13 in Data.Chara with 24 fixed float values.
 */
using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
	internal partial class Data
	{
		public static void SetShaMinLove()
		{
			// Taking the element by ref makes the final assignment land in Data.Chara itself, even
			// if CharaData is a value type.
			ref Data.CharaData ptr = ref Data.Chara[13];
			List<float> list = new List<float>();
			list.Add(0.4f);
			list.Add(0.64f);
			list.Add(0.67f);
			list.Add(0.45f);
			list.Add(0.61f);
			list.Add(0.43f);
			list.Add(0.43f);
			list.Add(0.45f);
			list.Add(0.62f);
			list.Add(0.69f);
			list.Add(0.4f);
			list.Add(0.6f);
			list.Add(0.55f);
			list.Add(0.5f);
			list.Add(0.65f);
			// From here the last nine entries are all 0.5.
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.5f);
			ptr.love = list;
		}
	}
}
