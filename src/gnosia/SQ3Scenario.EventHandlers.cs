/*
 * Holds two scenario callbacks that share one calling shape: scenario data and action data, both
 * by reference. One registers a batch of memory events, adjusts two values toward the action's
 * target and changes a scenario flag. The other switches the game state and requests advancing to
 * the next step.
 */
using System;
using UnityEngine;

namespace gnosia
{
	// Token: 0x0200056E RID: 1390
	public partial class SQ3Scenario : ScenarioContents
	{
		// Token: 0x020009FA RID: 2554
		[Serializable]
		private sealed partial class EventHandlers
		{
			/// <summary>
			/// Single shared instance through which callers reach these handlers.
			/// </summary>
			public static readonly SQ3Scenario.EventHandlers Instance = new SQ3Scenario.EventHandlers();

			// Token: 0x06002DCE RID: 11726 RVA: 0x0010D4BC File Offset: 0x0010B6BC
			internal void RegisterSelectionMemories(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				// Every call uses 56; only entries whose third argument is 0 pass false.
				Data.gd.RegMemEvent(56, 2, 0, false);
				Data.gd.RegMemEvent(56, 2, 1, true);
				Data.gd.RegMemEvent(56, 2, 2, true);
				Data.gd.RegMemEvent(56, 2, 3, true);
				Data.gd.RegMemEvent(56, 3, 0, false);
				Data.gd.RegMemEvent(56, 3, 1, true);
				Data.gd.RegMemEvent(56, 3, 2, true);
				Data.gd.RegMemEvent(56, 3, 3, true);
				Data.gd.RegMemEvent(56, 4, 0, false);
				Data.gd.RegMemEvent(56, 5, 0, false);
				Data.gd.RegMemEvent(56, 5, 1, true);
				Data.gd.RegMemEvent(56, 6, 0, false);
				Data.gd.RegMemEvent(56, 7, 0, false);
				Data.gd.RegMemEvent(56, 8, 0, false);
				Data.gd.ChangeFriend(ad.targetP, 0, 1.5f, false);
				Data.gd.ChangeLove(ad.targetP, 0, 0.75f);
				// Takes sd by reference, so the flag change lands in the caller's scenario data.
				ScenarioContents.ChangeSceOnFlg(ref Data.gd, ref sd, 24U);
			}

			// Token: 0x06002DCF RID: 11727 RVA: 0x0010D604 File Offset: 0x0010B804
			internal void EnterSelectedState(ref GameData.scenarioData sd, ref GameData.actionData ad)
			{
				Data.gd.SetState(35);
				// Set after the state change so the advance applies to state 35.
				Data.gd.forwardNext = true;
			}
		}
	}
}
