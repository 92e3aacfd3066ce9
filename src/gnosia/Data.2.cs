using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
	internal partial class Data
	{
		/// <summary>
		/// Fills the affinity list of the character at Chara slot 8 with 24 entries, one per list
		/// position; most start at the neutral 0.5.
		/// </summary>
		public static void SetCometLove()
		{
			// By ref, so the assignment below reaches the array element itself, not a struct copy.
			ref Data.CharaData comet = ref Data.Chara[8];
			List<float> love = new List<float>();
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.4f);
			love.Add(0.5f);
			love.Add(0.6f);
			love.Add(0.5f);
			love.Add(0.58f);
			love.Add(0.47f);
			love.Add(0.5f);
			love.Add(0.42f);
			love.Add(0.6f);
			love.Add(0.57f);
			love.Add(0.55f);
			love.Add(0.51f);
			love.Add(0.65f);
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.5f);
			love.Add(0.5f);
			comet.love = love;
		}
	}
}
