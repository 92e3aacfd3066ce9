using UnityEngine;

using sce.SampleUtil.Input;
using coreSystem;

namespace application
{
	/// <summary>
	/// The light ball ("hikari" on the "effect" sheet) shown on layer 500 while the menu data
	/// loads. It stays there, pulsing, until the start of play removes layer 500.
	/// </summary>
	public class LightBallScreen : Screen
	{
		private float totalTime;

		public override int Initialize(resource.ResourceManager resourceManager, ScriptParser scriptParser, bool screenActive = true)
		{
			base.Initialize(resourceManager, scriptParser);
			gameObject.SetActive(true);

			SetPackedTexture(0, transform, "effect", "hikari", 0, 100, new Vector2(880.0f, 470.0f), null, null, false);
			m_spriteMap[0].SetRaycastTarget(false);
			m_spriteMap[0].SetVisible(true);
			totalTime = 0f;
			return 1;
		}

		public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered)
		{
			base.MyUpdate(ellapseSec, controllerContext, covered);

			// The alpha swings between 0.2 and 1.0, as the title's underline does.
			totalTime += Time.deltaTime * 2f;
			if (totalTime > 10000f)
			{
				totalTime -= 10000f;
			}
			m_spriteMap[0].SetColorCoeffA(0.6f + Mathf.Sin(totalTime) * 0.4f);
			return 1;
		}

		public override int MyFinalize()
		{
			gameObject.SetActive(false);
			base.MyFinalize();
			Destroy(this.gameObject);
			return 1;
		}
	}
}
