using UnityEngine;
using coreSystem;
using gnosia;
using resource;
using systemService.trophy;

namespace application
{
	/// <summary>
	/// The loop banner (layer 0, "base_bg" and the "loop" sheet): "LOOP" and the loop number
	/// (baseData.loop) in digits over the base background. It takes no input; the scenario that
	/// set it fades it away or puts another screen on its layer.
	/// </summary>
	public class LoopScreen : Screen
	{
		private const float DIGIT_WIDTH = 48f;

		public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
		{
			base.Initialize(resourceManager, scriptParser, true);
			base.gameObject.SetActive(true);
			GameData mydata = gameLogManager.m_saveDataManager.m_gameData;

			SetTexture(0, base.transform, 0U, "base_bg", new Vector2(0f, 0f));
			m_spriteMap[0U].SetVisible(true);

			// The label and the digits are centred as one line.
			string loop = mydata.baseData.loop.ToString();
			float x = (1280f - 182f - 10f - DIGIT_WIDTH * loop.Length) / 2f;
			SetPackedTexture(0, base.transform, "loop", "loop_loop", 10U, 100U, new Vector2(x, 331f));
			m_spriteMap[10U].SetVisible(true);
			x += 182f + 10f;
			for (int i = 0; i < loop.Length; i++)
			{
				SetPackedTexture(0, base.transform, "loop", "loop_" + loop[i], 20U + (uint)i, 100U, new Vector2(x + DIGIT_WIDTH * i, 327f));
				m_spriteMap[20U + (uint)i].SetVisible(true);
			}
			return 1;
		}
	}
}
