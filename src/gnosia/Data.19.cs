using System.Collections.Generic;

namespace gnosia
{
	internal partial class Data
	{
		/// <summary>
		/// Fills slot 0 of Data.Chara, the player. The player's own values (name, sex, abilities
		/// and colour) come from the save: GetFromBaseData and the setup screen write them from
		/// baseData.takashiName/takashiSex/takashiAbil/takashiColor into the lists made here.
		/// Until then abil holds the setup's start values. No text table holds lines for the
		/// player, so no t_ list is set.
		/// </summary>
		public static void SetTakashi()
		{
			int num = 0;//主人公ID
			Data.Chara[num].id = (byte)num;
			// 性格：どれも中間。GetAttrが席のない時に返す値と同じ
			Data.Chara[num].attr = new List<float>
			{
				0.5f,
				0.5f,
				0.5f,
				0.5f,
				0.5f,
				0.5f
			};
			// 初期ステータス：設定画面の最小値1（takashiAbil / 50）
			Data.Chara[num].abil = new List<float>
			{
				0.02f,
				0.02f,
				0.02f,
				0.02f,
				0.02f,
				0.02f
			};
		}
	}
}
