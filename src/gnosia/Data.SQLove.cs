/*
 * Fills the love list of one entry in the shared Data.Chara array with fixed values.
 */
using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
	internal partial class Data
	{
		public static void SetSQLove()
		{
			Data.CharaData[] chara = Data.Chara;
			int num = 2;
			// Assigns a new 24-value list and replaces any earlier one, so Chara must hold at
			// least three entries.
			chara[num].love = new List<float>
			{
				0.55f,
				0.6f,
				0.5f,
				0.45f,
				0.6f,
				0.5f,
				0.48f,
				0.72f,
				0.45f,
				0.55f,
				0.61f,
				0.57f,
				0.48f,
				0.6f,
				0.59f,
				0.5f,
				0.5f,
				0.5f,
				0.5f,
				0.5f,
				0.5f,
				0.5f,
				0.5f,
				0.5f
			};
		}
	}
}
