using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
	public partial class TutorialLoop1Scenario : ScenarioContents
	{
		/// <summary>
		/// Fills the scenario's open and close gates, sets id from sid, then appends the steps to
		/// actions in play order. actions is only appended to here and never cleared, so each call
		/// adds all 66 entries.
		/// </summary>
		public override void SetParam(int sid)
		{
			// One ActionContents variable is reused for all 66 steps. Each block first resets it
			// with default and Initialize. Only some steps set priority and nissi, and the reset
			// keeps those values from carrying into the next step.
			ScenarioContents.ActionContents actionContents;
			actionContents = default(ScenarioContents.ActionContents);
			this.id = sid;
			// This is the scenario's own priority. Step priorities are set separately on
			// actionContents.priority, and the values used there are 10000 and 50000.
			this.priority = -10000;
			this.absolute = true;
			this.reduceHarapeko = 0f;
			this.eatMain = 0f;
			this.eatTgt = 0f;
			// Opening is gated only by canOpenByState. All flag-based open and block masks, and
			// the All, Sce and Ind close masks, are zero.
			this.canOpenByAllFlg = 0UL;
			this.canOpenBySceFlg = 0UL;
			this.canOpenByIndFlg = 0UL;
			// 1 is state bit 0, the same single bit step 1 plays in.
			this.canOpenByState = 1UL;
			this.canNotOpenByAllFlg = 0UL;
			this.canNotOpenBySceFlg = 0UL;
			this.canNotOpenByIndFlg = 0UL;
			this.shouldCloseByAllFlg = 0UL;
			this.shouldCloseBySceFlg = 0UL;
			this.shouldCloseByIndFlg = 0UL;
			// 18446744069414584320 is 2^64 − 2^32 (0xFFFFFFFF00000000), so every state bit from 32
			// to 63 is in the close mask. The highest canPlayByState used below is 2147483648
			// (2^31), so no step's state overlaps it. Keep any new step state under bit 32.
			this.shouldCloseByState = 18446744069414584320UL;
			// 8 is bit 3, which shares no bit with openSceOnFlg 3 (bits 0 and 1).
			this.shouldCloseBySceOnFlg = 8UL;
			this.openSceOnFlg = 3U;
			this.selMainFlg = 0U;
			this.selTgtFlg = 0U;
			// Both people lists hold a single 0 entry.
			this.peopleMainFlg = new List<int>
			{
				0
			};
			this.peopleTgtFlg = new List<int>
			{
				0
			};
			// Initialize runs before any field write, so every value set below overrides whatever
			// Initialize assigns.
			actionContents.Initialize();
			actionContents.canPlayByState = 1UL;
			actionContents.canPlayByActionFlg = 1UL;
			// canNotPlayByActionFlg is written as the bitwise complement of the action bits a step
			// tolerates. 18446744073709551614 is 2^64 − 2 (~1UL): every bit except value 1 is in
			// the mask, so with canPlayByActionFlg 1 the mask admits value 1 alone.
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			// The chain hands on through this field. changedActionFlg 2 here equals
			// canPlayByActionFlg of the next step. A changed value that no later step plays on
			// ends its chain.
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			// The second argument is the text index. It rises with list order but is not
			// contiguous, and a step's nissi lines use indices just after its name index.
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 0, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser01;
			actionContents.DoIt = DoIt01;
			actionContents.DoAfter = DoAfter01;
			actionContents.FinAtHere = FinAtHere01;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// Step 2 plays in state 16. Step 3 then restarts at action value 1 in state 32.
			actionContents.canPlayByState = 16UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 1UL;
			// This is the only forceForward step that plays on 2. Every other forceForward step
			// plays on 1.
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 1, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser02;
			actionContents.DoIt = DoIt02;
			actionContents.DoAfter = DoAfter02;
			actionContents.FinAtHere = FinAtHere02;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// Step 3 sets 2, which hands on to steps 4 to 7. All four play on 2 in state 32.
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 2, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser03;
			actionContents.DoIt = DoIt03;
			actionContents.DoAfter = DoAfter03;
			actionContents.FinAtHere = FinAtHere03;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 6, -1);
			// Steps 4 and 5 have needSelect 0, while steps 6 and 7 have −1.
			actionContents.needSelect = 0;
			actionContents.SelectUser = SelectUser04;
			actionContents.DoIt = DoIt04;
			actionContents.DoAfter = DoAfter04;
			actionContents.FinAtHere = FinAtHere04;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 10, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = SelectUser05;
			actionContents.DoIt = DoIt05;
			actionContents.DoAfter = DoAfter05;
			actionContents.FinAtHere = FinAtHere05;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			// changedActionFlg 0 sets no chain bit. Of steps 4 to 7, this one alone does not lead
			// on to 4.
			actionContents.changedActionFlg = 0UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 14, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser06;
			actionContents.DoIt = DoIt06;
			actionContents.DoAfter = DoAfter06;
			actionContents.FinAtHere = FinAtHere06;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 17, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser07;
			actionContents.DoIt = DoIt07;
			actionContents.DoAfter = DoAfter07;
			actionContents.FinAtHere = FinAtHere07;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 4UL;
			// 18446744073709551609 is 2^64 − 7 (~6UL). Values 2 and 4 are left out, so 2 set by
			// the preceding steps does not block this step, which plays on 4.
			actionContents.canNotPlayByActionFlg = 18446744073709551609UL;
			actionContents.changedActionFlg = 8UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 22, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser08;
			actionContents.DoIt = DoIt08;
			actionContents.DoAfter = DoAfter08;
			actionContents.FinAtHere = FinAtHere08;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 1UL;
			// This step opens a second run of the same shape as steps 3 to 8: step 9 sets 2, steps
			// 10 to 13 set 4 (except 12), and step 14 plays on 4.
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 25, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser09;
			actionContents.DoIt = DoIt09;
			actionContents.DoAfter = DoAfter09;
			actionContents.FinAtHere = FinAtHere09;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 28, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = SelectUser10;
			actionContents.DoIt = DoIt10;
			actionContents.DoAfter = DoAfter10;
			actionContents.FinAtHere = FinAtHere10;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 32, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = SelectUser11;
			actionContents.DoIt = DoIt11;
			actionContents.DoAfter = DoAfter11;
			actionContents.FinAtHere = FinAtHere11;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			// As at step 6, this step sets no chain bit.
			actionContents.changedActionFlg = 0UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 38, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser12;
			actionContents.DoIt = DoIt12;
			actionContents.DoAfter = DoAfter12;
			actionContents.FinAtHere = FinAtHere12;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			// Uses the same text index 38 as the previous step. The two differ only in
			// changedActionFlg, 0 there and 4 here.
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 38, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser13;
			actionContents.DoIt = DoIt13;
			actionContents.DoAfter = DoAfter13;
			actionContents.FinAtHere = FinAtHere13;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 4UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551609UL;
			actionContents.changedActionFlg = 8UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 41, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser14;
			actionContents.DoIt = DoIt14;
			actionContents.DoAfter = DoAfter14;
			actionContents.FinAtHere = FinAtHere14;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 1UL;
			// A third restart at action value 1 in state 32.
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 44, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser15;
			actionContents.DoIt = DoIt15;
			actionContents.DoAfter = DoAfter15;
			actionContents.FinAtHere = FinAtHere15;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			// 18446744073709551612 is 2^64 − 4 (~3UL). Both 1 and 2 are left out of the mask, so
			// unlike every other step that plays on 2, value 1 may remain set here.
			actionContents.canNotPlayByActionFlg = 18446744073709551612UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 56, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser16;
			actionContents.DoIt = DoIt16;
			actionContents.DoAfter = DoAfter16;
			actionContents.FinAtHere = FinAtHere16;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// 65536 is 2^16. changedActionFlg jumps from 1 straight to 8, skipping 2 and 4.
			actionContents.canPlayByState = 65536UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 8UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 58, -1);
			actionContents.needSelect = -1;
			// Only some steps set priority. The others keep what Initialize gives after the
			// default reset.
			actionContents.priority = 10000;
			actionContents.SelectUser = SelectUser17;
			actionContents.DoIt = DoIt17;
			actionContents.DoAfter = DoAfter17;
			actionContents.FinAtHere = FinAtHere17;
			// nissi holds the step's diary lines. Index 63 follows this step's name index 58.
			actionContents.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioTutorialText(1, 63, -1)
			};
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// 32768 is 2^15.
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 64, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser18;
			actionContents.DoIt = DoIt18;
			actionContents.DoAfter = DoAfter18;
			actionContents.FinAtHere = FinAtHere18;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// 268435456 is 2^28.
			actionContents.canPlayByState = 268435456UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 73, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 10000;
			actionContents.SelectUser = SelectUser19;
			actionContents.DoIt = DoIt19;
			actionContents.DoAfter = DoAfter19;
			actionContents.FinAtHere = FinAtHere19;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// 2147483648 is 2^31, the highest state bit used. Steps 20 to 29 all play in it, on a
			// chain 1, 2, 4, 8, 16, 32, 64.
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 74, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 10000;
			actionContents.SelectUser = SelectUser20;
			actionContents.DoIt = DoIt20;
			actionContents.DoAfter = DoAfter20;
			actionContents.FinAtHere = FinAtHere20;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 84, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = SelectUser21;
			actionContents.DoIt = DoIt21;
			actionContents.DoAfter = DoAfter21;
			actionContents.FinAtHere = FinAtHere21;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 87, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = SelectUser22;
			actionContents.DoIt = DoIt22;
			actionContents.DoAfter = DoAfter22;
			actionContents.FinAtHere = FinAtHere22;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 90, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser23;
			actionContents.DoIt = DoIt23;
			actionContents.DoAfter = DoAfter23;
			actionContents.FinAtHere = FinAtHere23;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 4UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551609UL;
			actionContents.changedActionFlg = 8UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 92, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser24;
			actionContents.DoIt = DoIt24;
			actionContents.DoAfter = DoAfter24;
			actionContents.FinAtHere = FinAtHere24;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 8UL;
			// 18446744073709551601 is 2^64 − 15 (~14UL). Values 2, 4 and 8 from the earlier steps
			// of this state's chain stay outside the mask.
			actionContents.canNotPlayByActionFlg = 18446744073709551601UL;
			actionContents.changedActionFlg = 16UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 95, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = SelectUser25;
			actionContents.DoIt = DoIt25;
			actionContents.DoAfter = DoAfter25;
			actionContents.FinAtHere = FinAtHere25;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 2147483648UL;
			// Steps 25, 26 and 27 all play on 8 and all set 16. Only needSelect and the text index
			// tell them apart.
			actionContents.canPlayByActionFlg = 8UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551601UL;
			actionContents.changedActionFlg = 16UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 98, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = SelectUser26;
			actionContents.DoIt = DoIt26;
			actionContents.DoAfter = DoAfter26;
			actionContents.FinAtHere = FinAtHere26;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 8UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551601UL;
			actionContents.changedActionFlg = 16UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 101, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser27;
			actionContents.DoIt = DoIt27;
			actionContents.DoAfter = DoAfter27;
			actionContents.FinAtHere = FinAtHere27;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 16UL;
			// 18446744073709551585 is 2^64 − 31 (~30UL), which leaves out 2, 4, 8 and 16.
			actionContents.canNotPlayByActionFlg = 18446744073709551585UL;
			actionContents.changedActionFlg = 32UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 104, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser28;
			actionContents.DoIt = DoIt28;
			actionContents.DoAfter = DoAfter28;
			actionContents.FinAtHere = FinAtHere28;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 32UL;
			// 18446744073709551553 is 2^64 − 63 (~62UL), which leaves out 2 through 32.
			actionContents.canNotPlayByActionFlg = 18446744073709551553UL;
			// No step in this list plays on 64, so the state-2147483648 chain stops here.
			actionContents.changedActionFlg = 64UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 109, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser29;
			actionContents.DoIt = DoIt29;
			actionContents.DoAfter = DoAfter29;
			actionContents.FinAtHere = FinAtHere29;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// Back to state 16, with priority 10000 and two diary lines.
			actionContents.canPlayByState = 16UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 118, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 10000;
			actionContents.SelectUser = SelectUser30;
			actionContents.DoIt = DoIt30;
			actionContents.DoAfter = DoAfter30;
			actionContents.FinAtHere = FinAtHere30;
			actionContents.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioTutorialText(1, 119, -1),
				Data.sp.m_rs.GetScenarioTutorialText(1, 120, -1)
			};
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 121, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser31;
			actionContents.DoIt = DoIt31;
			actionContents.DoAfter = DoAfter31;
			actionContents.FinAtHere = FinAtHere31;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 131, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser32;
			actionContents.DoIt = DoIt32;
			actionContents.DoAfter = DoAfter32;
			actionContents.FinAtHere = FinAtHere32;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 137, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser33;
			actionContents.DoIt = DoIt33;
			actionContents.DoAfter = DoAfter33;
			actionContents.FinAtHere = FinAtHere33;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// 256 is 2^8. This step carries eight diary lines, indices 150 to 157.
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 147, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser34;
			actionContents.DoIt = DoIt34;
			actionContents.DoAfter = DoAfter34;
			actionContents.FinAtHere = FinAtHere34;
			actionContents.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioTutorialText(1, 150, -1),
				Data.sp.m_rs.GetScenarioTutorialText(1, 151, -1),
				Data.sp.m_rs.GetScenarioTutorialText(1, 152, -1),
				Data.sp.m_rs.GetScenarioTutorialText(1, 153, -1),
				Data.sp.m_rs.GetScenarioTutorialText(1, 154, -1),
				Data.sp.m_rs.GetScenarioTutorialText(1, 155, -1),
				Data.sp.m_rs.GetScenarioTutorialText(1, 156, -1),
				Data.sp.m_rs.GetScenarioTutorialText(1, 157, -1)
			};
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// Same shape as step 17: state 65536, value 1 leading to 8, priority 10000 and one
			// diary line. Step 38 repeats it.
			actionContents.canPlayByState = 65536UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 8UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 158, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 10000;
			actionContents.SelectUser = SelectUser35;
			actionContents.DoIt = DoIt35;
			actionContents.DoAfter = DoAfter35;
			actionContents.FinAtHere = FinAtHere35;
			actionContents.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioTutorialText(1, 163, -1)
			};
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 164, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser36;
			actionContents.DoIt = DoIt36;
			actionContents.DoAfter = DoAfter36;
			actionContents.FinAtHere = FinAtHere36;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 169, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser37;
			actionContents.DoIt = DoIt37;
			actionContents.DoAfter = DoAfter37;
			actionContents.FinAtHere = FinAtHere37;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 65536UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 8UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 180, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 10000;
			actionContents.SelectUser = SelectUser38;
			actionContents.DoIt = DoIt38;
			actionContents.DoAfter = DoAfter38;
			actionContents.FinAtHere = FinAtHere38;
			actionContents.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioTutorialText(1, 182, -1)
			};
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 183, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser39;
			actionContents.DoIt = DoIt39;
			actionContents.DoAfter = DoAfter39;
			actionContents.FinAtHere = FinAtHere39;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 190, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser40;
			actionContents.DoIt = DoIt40;
			actionContents.DoAfter = DoAfter40;
			actionContents.FinAtHere = FinAtHere40;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			// Steps 41 and 42 both jump straight to 65536 (2^16). Their reduceActionFlg is 2, the
			// same bit they play on.
			actionContents.changedActionFlg = 65536UL;
			actionContents.reduceActionFlg = 2UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 205, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = SelectUser41;
			actionContents.DoIt = DoIt41;
			actionContents.DoAfter = DoAfter41;
			actionContents.FinAtHere = FinAtHere41;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 65536UL;
			actionContents.reduceActionFlg = 2UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 207, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = SelectUser42;
			actionContents.DoIt = DoIt42;
			actionContents.DoAfter = DoAfter42;
			actionContents.FinAtHere = FinAtHere42;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 65536UL;
			// 18446744073709486079 is 2^64 − 1 − 65536 (~65536UL). Value 2 falls inside this mask,
			// unlike in the bit-2 steps above, so 65536 is expected without 2 beside it.
			actionContents.canNotPlayByActionFlg = 18446744073709486079UL;
			actionContents.changedActionFlg = 131072UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 209, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser43;
			actionContents.DoIt = DoIt43;
			actionContents.DoAfter = DoAfter43;
			actionContents.FinAtHere = FinAtHere43;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 131072UL;
			// 18446744073709355007 is 2^64 − 1 − 196608, that is ~(65536 | 131072).
			actionContents.canNotPlayByActionFlg = 18446744073709355007UL;
			actionContents.changedActionFlg = 262144UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 217, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = SelectUser44;
			actionContents.DoIt = DoIt44;
			actionContents.DoAfter = DoAfter44;
			actionContents.FinAtHere = FinAtHere44;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 131072UL;
			actionContents.canNotPlayByActionFlg = 18446744073709355007UL;
			actionContents.changedActionFlg = 262144UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 219, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = SelectUser45;
			actionContents.DoIt = DoIt45;
			actionContents.DoAfter = DoAfter45;
			actionContents.FinAtHere = FinAtHere45;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 131072UL;
			// 18446744073709092863 is 2^64 − 1 − 458752, that is ~(65536 | 131072 | 262144).
			// Unlike steps 44 and 45, this mask also leaves out 262144, the bit those two set. So
			// this step can still play on the same 131072 trigger after either of them has run.
			actionContents.canNotPlayByActionFlg = 18446744073709092863UL;
			actionContents.changedActionFlg = 524288UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 221, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser46;
			actionContents.DoIt = DoIt46;
			actionContents.DoAfter = DoAfter46;
			actionContents.FinAtHere = FinAtHere46;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 524288UL;
			// 18446744073708568575 is ~983040, which leaves out 65536, 131072, 262144 and 524288.
			actionContents.canNotPlayByActionFlg = 18446744073708568575UL;
			actionContents.changedActionFlg = 1048576UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 228, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = SelectUser47;
			actionContents.DoIt = DoIt47;
			actionContents.DoAfter = DoAfter47;
			actionContents.FinAtHere = FinAtHere47;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 1048576UL;
			// 18446744073707519999 is ~2031616, the previous mask plus 1048576.
			actionContents.canNotPlayByActionFlg = 18446744073707519999UL;
			// No step in this list plays on 2097152 (2^21).
			actionContents.changedActionFlg = 2097152UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 236, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = SelectUser48;
			actionContents.DoIt = DoIt48;
			actionContents.DoAfter = DoAfter48;
			actionContents.FinAtHere = FinAtHere48;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// Steps 49, 50, 54, 57 and 59 share state 256, action value 1 and priority 50000.
			// These fields alone do not tell them apart.
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			// 281474976710655 is 2^48 − 1, so bits 0 to 47 are all set by this one step.
			actionContents.changedActionFlg = 281474976710655UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 246, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser49;
			actionContents.DoIt = DoIt49;
			actionContents.DoAfter = DoAfter49;
			actionContents.FinAtHere = FinAtHere49;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			// 4503599627370496 is 2^52. It opens a sub-chain in the high bits for state 256: 2^52,
			// then 2^53, then 2^54, then 2^55.
			actionContents.changedActionFlg = 4503599627370496UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 266, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser50;
			actionContents.DoIt = DoIt50;
			actionContents.DoAfter = DoAfter50;
			actionContents.FinAtHere = FinAtHere50;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 4503599627370496UL;
			// 18442240474082181119 is 2^64 − 1 − 2^52 (~(1UL << 52)). Only 2^52 is left out of the
			// blocking mask.
			actionContents.canNotPlayByActionFlg = 18442240474082181119UL;
			actionContents.changedActionFlg = 9007199254740992UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 269, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser51;
			actionContents.DoIt = DoIt51;
			actionContents.DoAfter = DoAfter51;
			actionContents.FinAtHere = FinAtHere51;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 9007199254740992UL;
			// 18433233274827440127 is ~(2^52 | 2^53).
			actionContents.canNotPlayByActionFlg = 18433233274827440127UL;
			actionContents.changedActionFlg = 18014398509481984UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 276, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser52;
			actionContents.DoIt = DoIt52;
			actionContents.DoAfter = DoAfter52;
			actionContents.FinAtHere = FinAtHere52;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 18014398509481984UL;
			// 18415218876317958143 is ~(2^52 | 2^53 | 2^54).
			actionContents.canNotPlayByActionFlg = 18415218876317958143UL;
			// 36028797018963968 is 2^55. No step in this list plays on it.
			actionContents.changedActionFlg = 36028797018963968UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 298, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser53;
			actionContents.DoIt = DoIt53;
			actionContents.DoAfter = DoAfter53;
			actionContents.FinAtHere = FinAtHere53;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 4503599627370496UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 301, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser54;
			actionContents.DoIt = DoIt54;
			actionContents.DoAfter = DoAfter54;
			actionContents.FinAtHere = FinAtHere54;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 4503599627370496UL;
			actionContents.canNotPlayByActionFlg = 18442240474082181119UL;
			actionContents.changedActionFlg = 9007199254740992UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 306, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser55;
			actionContents.DoIt = DoIt55;
			actionContents.DoAfter = DoAfter55;
			actionContents.FinAtHere = FinAtHere55;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 9007199254740992UL;
			actionContents.canNotPlayByActionFlg = 18433233274827440127UL;
			// 72057594037927935 is 2^56 − 1, which sets bits 0 to 55. That includes the whole 2^52
			// to 2^55 range used by this sub-chain.
			actionContents.changedActionFlg = 72057594037927935UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 313, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser56;
			actionContents.DoIt = DoIt56;
			actionContents.DoAfter = DoAfter56;
			actionContents.FinAtHere = FinAtHere56;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 4503599627370496UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 329, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser57;
			actionContents.DoIt = DoIt57;
			actionContents.DoAfter = DoAfter57;
			actionContents.FinAtHere = FinAtHere57;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 4503599627370496UL;
			actionContents.canNotPlayByActionFlg = 18442240474082181119UL;
			// This step ends its pair the same way step 49 does, with 2^48 − 1.
			actionContents.changedActionFlg = 281474976710655UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 356, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser58;
			actionContents.DoIt = DoIt58;
			actionContents.DoAfter = DoAfter58;
			actionContents.FinAtHere = FinAtHere58;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// Steps 59 and 60 repeat the masks of steps 57 and 58 exactly. Only the text indices
			// differ.
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 4503599627370496UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 360, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser59;
			actionContents.DoIt = DoIt59;
			actionContents.DoAfter = DoAfter59;
			actionContents.FinAtHere = FinAtHere59;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 4503599627370496UL;
			actionContents.canNotPlayByActionFlg = 18442240474082181119UL;
			actionContents.changedActionFlg = 281474976710655UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 363, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser60;
			actionContents.DoIt = DoIt60;
			actionContents.DoAfter = DoAfter60;
			actionContents.FinAtHere = FinAtHere60;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// Steps 61 to 66 repeat the shape of steps 3 to 8 in state 32768 at priority 50000.
			// Step 62 sets no chain bit, steps 63 to 65 set 4, and step 66 plays on 4.
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 388, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser61;
			actionContents.DoIt = DoIt61;
			actionContents.DoAfter = DoAfter61;
			actionContents.FinAtHere = FinAtHere61;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 0UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 393, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser62;
			actionContents.DoIt = DoIt62;
			actionContents.DoAfter = DoAfter62;
			actionContents.FinAtHere = FinAtHere62;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 395, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser63;
			actionContents.DoIt = DoIt63;
			actionContents.DoAfter = DoAfter63;
			actionContents.FinAtHere = FinAtHere63;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 398, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser64;
			actionContents.DoIt = DoIt64;
			actionContents.DoAfter = DoAfter64;
			actionContents.FinAtHere = FinAtHere64;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 401, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser65;
			actionContents.DoIt = DoIt65;
			actionContents.DoAfter = DoAfter65;
			actionContents.FinAtHere = FinAtHere65;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 4UL;
			// ~6UL, as at step 8, so 2 left from steps 61 to 65 does not block this step.
			actionContents.canNotPlayByActionFlg = 18446744073709551609UL;
			actionContents.changedActionFlg = 8UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 404, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 50000;
			actionContents.SelectUser = SelectUser66;
			actionContents.DoIt = DoIt66;
			actionContents.DoAfter = DoAfter66;
			actionContents.FinAtHere = FinAtHere66;
			this.actions.Add(actionContents);
		}
	}
}
