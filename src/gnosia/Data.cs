using coreSystem;
using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
	internal partial class Data
	{
		/// <summary>
		/// Requires Chara to be allocated with at least seven entries, or indexing throws.
		/// </summary>
		public static void SetCipiLove()
		{
			// ref binds the array slot itself, so if CharaData is a struct the love assignment
			// lands in the table, not in a copy.
			ref Data.CharaData ptr = ref Data.Chara[6];
			// Entry i is this character's affinity for character i; the list holds 24 entries.
			List<float> list = new List<float>();
			list.Add(0.55f);
			list.Add(0.68f);
			list.Add(0.6f);
			list.Add(0.63f);
			list.Add(0.4f);
			list.Add(0.5f);
			list.Add(0.5f);
			list.Add(0.6f);
			list.Add(0.6f);
			list.Add(0.4f);
			list.Add(0.44f);
			list.Add(0.55f);
			list.Add(0.6f);
			list.Add(0.6f);
			list.Add(0.49f);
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

		public static ScriptParser sp;
	}
}
