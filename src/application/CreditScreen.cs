/*
 * Shows the credit texture as a covering screen and closes it on the first accepted Circle, Cross
 * or mouse-enter press. That press plays the cancel sound, queues a 0.5-second fade from layer 200
 * to 400, unloads the texture and queues a wait for the fade.
 */
using UnityEngine;
using System.Collections.Generic;

using sce.SampleUtil.Input;
using coreSystem;

namespace application
{
	/// <summary>
	/// The credit picture ("credit" texture) over the title. Submit or Cancel fades it away and
	/// releases the texture.
	/// </summary>
	public class CreditScreen : Screen
	{
		/// <summary>
		/// Set on the accepted press so that later frames cannot queue the close sequence a second
		/// time.
		/// </summary>
		private bool isScreenEnd;

		public override int Initialize(resource.ResourceManager resourceManager, ScriptParser scriptParser, bool screenActive = true)
		{
			base.Initialize(resourceManager, scriptParser);
			gameObject.SetActive(true);
			coverOther = true;

			SetTexture(0, transform, 0, "credit", new Vector2(0, 0));
			m_spriteMap[0].SetVisible(true);
			isScreenEnd = false;
			return 1;
		}

		public override int MyUpdate(float ellapseSec, ControllerContext controllerContext, bool covered)
		{
			base.MyUpdate(ellapseSec, controllerContext, covered);
			// Input counts only while no other screen covers this one and the script queue is
			// empty.
			if (!covered && !isScreenEnd && m_scriptParser.scriptQueue.Count == 0)
			{
				if (controllerContext.IsButtonPressed(ControllerContext.kButtonCircle) || controllerContext.IsButtonPressed(ControllerContext.kButtonCross) || controllerContext.IsMouseEnterPressed())
				{
					m_scriptParser.m_sm.PlaySe("se_cancel", 1f);
					isScreenEnd = true;
					m_scriptParser.SetFadeScreen(new List<uint> { 200 }, 400, 0.5f, 0, false, true, true);
					m_scriptParser.UnloadTexture("credit");
					m_scriptParser.WaitFade(new List<uint> { 400 }, true, true);
				}
			}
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
