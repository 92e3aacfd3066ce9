/*
 * Builds this scenario's configuration: SetParam stores the id, fixes the scenario-wide hunger,
 * eat and open/close masks, then appends sixty-six action entries to the inherited actions list.
 * Each entry pairs a display name from Data.sp.m_rs.GetScenarioTutorialText with bit masks over
 * state and action flags and four callbacks, SelectUser, DoIt, DoAfter and FinAtHere. The
 * callbacks are taken from the singletons Handlers, StepHandlers, ScenarioSteps, TutorialHandlers,
 * EventFuncs, AlternateRouteHandlers and ScenarioHandlers, plus two members of this partial class.
 * Values that entries put in changedActionFlg reappear as canPlayByActionFlg of later entries with
 * the same canPlayByState, so the table reads as chains of single-bit steps grouped by state bit.
 * Nothing here clears actions first, so entries accumulate across calls.
 */
using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
	public partial class TutorialLoop1Scenario : ScenarioContents
	{
		/// <summary>
		/// sid is used only for this.id. Every other value assigned here is a constant, so two
		/// calls with different sid values build the same masks and entries apart from the id.
		/// Because actions is only appended to, a second call on the same object leaves the list
		/// holding two copies of every entry.
		/// </summary>
		public override void SetParam(int sid)
		{
			// One local is reused for every entry. Each entry starts from
			// default(ScenarioContents.ActionContents) followed by Initialize(), so a field an
			// entry does not assign, such as priority or nissi, comes from that reset and
			// Initialize rather than from the entry built just before it.
			ScenarioContents.ActionContents actionContents;
			actionContents = default(ScenarioContents.ActionContents);
			this.id = sid;
			// This scenario-wide priority of -10000 is a separate field from the per-entry
			// actionContents.priority values of 10000 and 50000 that some entries set further
			// down.
			this.priority = -10000;
			this.absolute = true;
			this.reduceHarapeko = 0f;
			this.eatMain = 0f;
			this.eatTgt = 0f;
			// Among the canOpen, canNotOpen and shouldClose fields, only canOpenByState and
			// shouldCloseByState are nonzero. Every AllFlg, SceFlg and IndFlg variant is 0UL.
			this.canOpenByAllFlg = 0UL;
			this.canOpenBySceFlg = 0UL;
			this.canOpenByIndFlg = 0UL;
			// canOpenByState is bit 0 (value 1), the same single bit the first action entry uses
			// for canPlayByState.
			this.canOpenByState = 1UL;
			this.canNotOpenByAllFlg = 0UL;
			this.canNotOpenBySceFlg = 0UL;
			this.canNotOpenByIndFlg = 0UL;
			this.shouldCloseByAllFlg = 0UL;
			this.shouldCloseBySceFlg = 0UL;
			this.shouldCloseByIndFlg = 0UL;
			// 18446744069414584320 is 2^64 − 2^32, that is 0xFFFFFFFF00000000, covering state bits
			// 32 through 63 and none of bits 0 to 31. Every canPlayByState in this method is a
			// single bit no higher than bit 31 (2147483648), so this mask shares no bit with any
			// entry's state mask or with canOpenByState.
			this.shouldCloseByState = 18446744069414584320UL;
			// shouldCloseBySceOnFlg 8 is bit 3, while openSceOnFlg 3 is bits 0 and 1, so the two
			// values have no bit in common.
			this.shouldCloseBySceOnFlg = 8UL;
			this.openSceOnFlg = 3U;
			this.selMainFlg = 0U;
			this.selTgtFlg = 0U;
			// peopleMainFlg and peopleTgtFlg each receive a new one-element list holding 0, so a
			// call replaces any lists left by an earlier call instead of adding to them.
			// selMainFlg and selTgtFlg above are both 0U.
			this.peopleMainFlg = new List<int>
			{
				0
			};
			this.peopleTgtFlg = new List<int>
			{
				0
			};
			// Initialize runs before any field of the entry is assigned, so each assignment that
			// follows overrides whatever Initialize leaves in that field.
			actionContents.Initialize();
			// First entry: state value 1 and action value 1. Its canPlayByState matches the
			// scenario's canOpenByState.
			actionContents.canPlayByState = 1UL;
			actionContents.canPlayByActionFlg = 1UL;
			// 18446744073709551614 is 2^64 − 2, which is ~1UL: every action-flag bit except bit 0,
			// the bit held in canPlayByActionFlg. The same complement pattern recurs throughout
			// the table. For example, 18446744073709551613 is 2^64 − 3 = ~2UL and is used wherever
			// canPlayByActionFlg is 2.
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			// changedActionFlg 2 is the value the next entry places in canPlayByActionFlg, so
			// these two entries form a one-step chain from action value 1 to action value 2.
			actionContents.changedActionFlg = 2UL;
			// Every entry in this method whose canPlayByActionFlg is 1 also sets reduceActionFlg
			// to 1. Some entries with other action values set it to 1 as well.
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			// Every name comes from GetScenarioTutorialText with 1 as the first argument and -1 as
			// the third. Only the middle index differs, and down the method it never decreases
			// from one entry's name to the next.
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 0, -1);
			actionContents.needSelect = -1;
			// The four callbacks are only stored here, not run; building the entry just reads
			// Handlers.Instance to bind each method group. Most entries take all four from one
			// singleton, but a few mix two or three sources where the table moves from one handler
			// class to the next.
			actionContents.SelectUser = Handlers.Instance.InitCondition;
			actionContents.DoIt = Handlers.Instance.InitLoop;
			actionContents.DoAfter = Handlers.Instance.InitEnd;
			actionContents.FinAtHere = Handlers.Instance.BeginDay;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// Second entry: canPlayByState 16 (bit 4), unlike the 1 of the first entry and the 32
			// (bit 5) of the run that follows. Its action value 2 continues the chain started by
			// the first entry.
			actionContents.canPlayByState = 16UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			// No state-16 entry lists canPlayByActionFlg 4. The entries that list 4 use state 32,
			// 2147483648 or 32768.
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 1, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = Handlers.Instance.DayOneCondition;
			actionContents.DoIt = Handlers.Instance.DayOneForward;
			actionContents.DoAfter = Handlers.Instance.DayOneEnd;
			actionContents.FinAtHere = Handlers.Instance.PlayIntro;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// A run of entries with canPlayByState 32 (bit 5) starts here and restarts the action
			// chain at value 1. This entry lists 1 and changes to 2, several entries list 2 and
			// change to 4, and the LeaveRoom entry lists 4 and changes to 8.
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 2, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = Handlers.Instance.WakeUpCondition;
			actionContents.DoIt = Handlers.Instance.WakeUpScene;
			actionContents.DoAfter = Handlers.Instance.WakeUpMemory;
			actionContents.FinAtHere = Handlers.Instance.WakeUpEnd;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			// The value-2 entries of this run set reduceActionFlg 0 and forceForward false. The
			// value-1 entries around them set 1 and true.
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 6, -1);
			// needSelect takes only the values -1 and 0 in this method, and this is the first
			// entry to use 0.
			actionContents.needSelect = 0;
			// The FirstTalk entry and the SecondTalk entry after it carry identical masks, flags
			// and needSelect. They differ only in name index and callbacks.
			actionContents.SelectUser = Handlers.Instance.FirstTalkCondition;
			actionContents.DoIt = Handlers.Instance.FirstTalkScene;
			actionContents.DoAfter = Handlers.Instance.FirstTalkMemory;
			actionContents.FinAtHere = Handlers.Instance.FirstTalkEnd;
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
			actionContents.SelectUser = Handlers.Instance.SecondTalkCondition;
			actionContents.DoIt = Handlers.Instance.SecondTalkScene;
			actionContents.DoAfter = Handlers.Instance.SecondTalkMemory;
			actionContents.FinAtHere = Handlers.Instance.SecondTalkEnd;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			// With changedActionFlg 0, ThirdTalk is the only entry of this state-32 run that names
			// no follow-on action value. It also sets needSelect -1 where the two talks before it
			// use 0.
			actionContents.changedActionFlg = 0UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 14, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = Handlers.Instance.ThirdTalkCondition;
			actionContents.DoIt = Handlers.Instance.ThirdTalkScene;
			actionContents.DoAfter = Handlers.Instance.ThirdTalkMemory;
			actionContents.FinAtHere = Handlers.Instance.ThirdTalkEnd;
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
			actionContents.SelectUser = Handlers.Instance.ArgumentCondition;
			actionContents.DoIt = Handlers.Instance.ArgumentScene;
			actionContents.DoAfter = Handlers.Instance.ArgumentMemory;
			actionContents.FinAtHere = Handlers.Instance.ArgumentEnd;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			// canPlayByActionFlg 4 is paired with 18446744073709551609, which is 2^64 − 7 = ~6UL.
			// Both bit 1 (value 2) and bit 2 (value 4) are left out of the not-play mask, not only
			// bit 2 as the plain complement would give.
			actionContents.canPlayByActionFlg = 4UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551609UL;
			// changedActionFlg 8 is listed as canPlayByActionFlg only by the Talk96, Talk99 and
			// Talk102 entries, and those use state 2147483648, not 32.
			actionContents.changedActionFlg = 8UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 22, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = Handlers.Instance.LeaveRoomCondition;
			actionContents.DoIt = Handlers.Instance.LeaveRoomScene;
			actionContents.DoAfter = Handlers.Instance.LeaveRoomEnd;
			actionContents.FinAtHere = Handlers.Instance.LeaveRoomForward;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// This entry has exactly the masks of the WakeUp entry that opened this run: state 32,
			// action value 1, ~1UL, changed 2, reduce 1, forceForward true.
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 25, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = Handlers.Instance.EveningCondition;
			actionContents.DoIt = Handlers.Instance.EveningScene;
			actionContents.DoAfter = Handlers.Instance.EveningEnd;
			actionContents.FinAtHere = Handlers.Instance.EveningAfter;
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
			// SelectUser still comes from Handlers, while DoIt, DoAfter and FinAtHere switch to
			// StepHandlers. From the next entry on, each SelectUser is the previous step's Check
			// method: Step1Check pairs with Step2Action, and so on up to Step8Check, which pairs
			// with the ScenarioSteps arrival scene.
			actionContents.SelectUser = Handlers.Instance.EveningTalkCondition;
			actionContents.DoIt = StepHandlers.Instance.Step1Action;
			actionContents.DoAfter = StepHandlers.Instance.Step1Effect;
			actionContents.FinAtHere = StepHandlers.Instance.Step1End;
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
			actionContents.SelectUser = StepHandlers.Instance.Step1Check;
			actionContents.DoIt = StepHandlers.Instance.Step2Action;
			actionContents.DoAfter = StepHandlers.Instance.Step2Effect;
			actionContents.FinAtHere = StepHandlers.Instance.Step2End;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			// Like ThirdTalk above, this Step3 entry lists changedActionFlg 0 while keeping
			// canPlayByActionFlg 2.
			actionContents.changedActionFlg = 0UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 38, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = StepHandlers.Instance.Step2Check;
			actionContents.DoIt = StepHandlers.Instance.Step3Action;
			actionContents.DoAfter = StepHandlers.Instance.Step3Effect;
			actionContents.FinAtHere = StepHandlers.Instance.Step3End;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 38, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = StepHandlers.Instance.Step3Check;
			actionContents.DoIt = StepHandlers.Instance.Step4Action;
			actionContents.DoAfter = StepHandlers.Instance.Step4Effect;
			actionContents.FinAtHere = StepHandlers.Instance.Step4End;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 4UL;
			// This entry uses the same masks as the LeaveRoom entry above: state 32, action value
			// 4 with ~6UL, changed 8, reduce 1, forceForward false.
			actionContents.canNotPlayByActionFlg = 18446744073709551609UL;
			actionContents.changedActionFlg = 8UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 41, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = StepHandlers.Instance.Step4Check;
			actionContents.DoIt = StepHandlers.Instance.Step5Action;
			actionContents.DoAfter = StepHandlers.Instance.Step5Effect;
			actionContents.FinAtHere = StepHandlers.Instance.Step5End;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// Step6 repeats the WakeUp and Evening masks exactly: state 32, action value 1, ~1UL,
			// changed 2, reduce 1, forceForward true.
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 44, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = StepHandlers.Instance.Step5Check;
			actionContents.DoIt = StepHandlers.Instance.Step6Action;
			actionContents.DoAfter = StepHandlers.Instance.Step6Effect;
			actionContents.FinAtHere = StepHandlers.Instance.Step6End;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			// Here canNotPlayByActionFlg is 18446744073709551612 = 2^64 − 4 = ~3UL, which leaves
			// both bit 0 and bit 1 out of the mask. The other value-2 entries use ~2UL and leave
			// out bit 1 only.
			actionContents.canNotPlayByActionFlg = 18446744073709551612UL;
			actionContents.changedActionFlg = 4UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 56, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = StepHandlers.Instance.Step6Check;
			actionContents.DoIt = StepHandlers.Instance.Step7Action;
			actionContents.DoAfter = StepHandlers.Instance.Step7Effect;
			actionContents.FinAtHere = StepHandlers.Instance.Step7End;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// canPlayByState 65536 is bit 16. This is the first entry to assign its own priority
			// (10000) and the first with a nissi list; earlier entries keep whatever priority
			// Initialize gives.
			actionContents.canPlayByState = 65536UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			// changedActionFlg 8 with canPlayByActionFlg 1 skips values 2 and 4 of the chain. The
			// same 65536 / 1 / 8 combination recurs in the two other state-65536 entries below,
			// each also with priority 10000 and a one-item nissi.
			actionContents.changedActionFlg = 8UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 58, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 10000;
			actionContents.SelectUser = StepHandlers.Instance.Step7Check;
			actionContents.DoIt = StepHandlers.Instance.Step8Action;
			actionContents.DoAfter = StepHandlers.Instance.Step8Effect;
			actionContents.FinAtHere = StepHandlers.Instance.Step8End;
			// nissi holds one string, text index 63, which falls between this entry's name index
			// 58 and the next entry's 64.
			actionContents.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioTutorialText(1, 63, -1)
			};
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// canPlayByState 32768 is bit 15. Step8Check selects the user, and ScenarioSteps
			// supplies the other three callbacks for this and the following entries.
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 64, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = StepHandlers.Instance.Step8Check;
			actionContents.DoIt = ScenarioSteps.Instance.PlayArrivalScene;
			actionContents.DoAfter = ScenarioSteps.Instance.ArrivalSceneIdle;
			actionContents.FinAtHere = ScenarioSteps.Instance.FinishArrivalScene;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// 268435456 is bit 28, and no other entry in this method uses it. Like the entry after
			// it, this one sets priority 10000.
			actionContents.canPlayByState = 268435456UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 73, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 10000;
			actionContents.SelectUser = ScenarioSteps.Instance.SetupRequestAction;
			actionContents.DoIt = ScenarioSteps.Instance.RequestForward;
			actionContents.DoAfter = ScenarioSteps.Instance.RequestForwardIdle;
			actionContents.FinAtHere = ScenarioSteps.Instance.EnterStateAndForward;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// 2147483648 is bit 31, the highest state bit any entry uses. The entries with this
			// state run from here to the SetupFinalTalk entry, and their changedActionFlg values
			// step the chain 1 → 2 → 4 → 8 → 16 → 32 → 64.
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 74, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 10000;
			actionContents.SelectUser = ScenarioSteps.Instance.SetupPhaseZeroRequest;
			actionContents.DoIt = ScenarioSteps.Instance.PlayPersonalRoomScene;
			actionContents.DoAfter = ScenarioSteps.Instance.PersonalRoomSceneIdle;
			actionContents.FinAtHere = ScenarioSteps.Instance.PersonalRoomSceneExtra;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 4UL;
			// These three value-2 entries set reduceActionFlg 1, where the value-2 entries of the
			// state-32 runs above set 0.
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 84, -1);
			actionContents.needSelect = 0;
			// Talk85 and Talk88 use needSelect 0. Talk91 shares their masks but uses -1.
			actionContents.SelectUser = ScenarioSteps.Instance.SetupTalk85;
			actionContents.DoIt = ScenarioSteps.Instance.PlayTalk85;
			actionContents.DoAfter = ScenarioSteps.Instance.ApplyTalk85;
			actionContents.FinAtHere = ScenarioSteps.Instance.Talk85Extra;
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
			actionContents.SelectUser = ScenarioSteps.Instance.SetupTalk88;
			actionContents.DoIt = ScenarioSteps.Instance.PlayTalk88;
			actionContents.DoAfter = ScenarioSteps.Instance.ApplyTalk88;
			actionContents.FinAtHere = ScenarioSteps.Instance.Talk88Extra;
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
			actionContents.SelectUser = ScenarioSteps.Instance.SetupTalk91;
			actionContents.DoIt = ScenarioSteps.Instance.PlayTalk91;
			actionContents.DoAfter = ScenarioSteps.Instance.Talk91After;
			actionContents.FinAtHere = ScenarioSteps.Instance.Talk91Extra;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 4UL;
			// ~6UL again (2^64 − 7), the same pairing with canPlayByActionFlg 4 as in the state-32
			// runs.
			actionContents.canNotPlayByActionFlg = 18446744073709551609UL;
			actionContents.changedActionFlg = 8UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 92, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = ScenarioSteps.Instance.SetupTalk93;
			actionContents.DoIt = ScenarioSteps.Instance.PlayTalk93;
			actionContents.DoAfter = ScenarioSteps.Instance.Talk93After;
			actionContents.FinAtHere = ScenarioSteps.Instance.Talk93Extra;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 8UL;
			// 18446744073709551601 is 2^64 − 15 = ~14UL, so bits 1, 2 and 3 stay outside the
			// not-play mask while canPlayByActionFlg is 8 (bit 3). Each later step of this chain
			// widens the gap by one bit.
			actionContents.canNotPlayByActionFlg = 18446744073709551601UL;
			actionContents.changedActionFlg = 16UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 95, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = ScenarioSteps.Instance.SetupTalk96;
			actionContents.DoIt = ScenarioSteps.Instance.PlayTalk96;
			actionContents.DoAfter = ScenarioSteps.Instance.Talk96After;
			actionContents.FinAtHere = ScenarioSteps.Instance.Talk96Extra;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 8UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551601UL;
			actionContents.changedActionFlg = 16UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 98, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = ScenarioSteps.Instance.SetupTalk99;
			actionContents.DoIt = ScenarioSteps.Instance.PlayTalk99;
			actionContents.DoAfter = ScenarioSteps.Instance.ApplyTalk99;
			actionContents.FinAtHere = ScenarioSteps.Instance.Talk99Extra;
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
			actionContents.SelectUser = ScenarioSteps.Instance.SetupTalk102;
			actionContents.DoIt = ScenarioSteps.Instance.PlayTalk102;
			actionContents.DoAfter = ScenarioSteps.Instance.Talk102After;
			actionContents.FinAtHere = ScenarioSteps.Instance.Talk102Extra;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 16UL;
			// 18446744073709551585 = 2^64 − 31 = ~30UL, which leaves bits 1 through 4 out of the
			// mask for canPlayByActionFlg 16.
			actionContents.canNotPlayByActionFlg = 18446744073709551585UL;
			actionContents.changedActionFlg = 32UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 104, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = ScenarioSteps.Instance.SetupTalk105;
			actionContents.DoIt = ScenarioSteps.Instance.PlayTalk105;
			actionContents.DoAfter = ScenarioSteps.Instance.Talk105After;
			actionContents.FinAtHere = ScenarioSteps.Instance.Talk105Extra;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 2147483648UL;
			actionContents.canPlayByActionFlg = 32UL;
			// 18446744073709551553 = 2^64 − 63 = ~62UL, which leaves bits 1 through 5 out. No
			// entry in this method lists changedActionFlg 64 as its canPlayByActionFlg.
			actionContents.canNotPlayByActionFlg = 18446744073709551553UL;
			actionContents.changedActionFlg = 64UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 109, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = ScenarioSteps.Instance.SetupFinalTalk;
			// SelectUser still comes from ScenarioSteps, while the other three callbacks move to
			// TutorialHandlers.
			actionContents.DoIt = TutorialHandlers.Instance.PlayWakeUpScene;
			actionContents.DoAfter = TutorialHandlers.Instance.NoAction;
			actionContents.FinAtHere = TutorialHandlers.Instance.EndScenario;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// canPlayByState 16 returns here, the state of the DayOne entry near the top. This
			// time it comes with priority 10000 and a two-text nissi list (indices 119 and 120).
			actionContents.canPlayByState = 16UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 118, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 10000;
			actionContents.SelectUser = TutorialHandlers.Instance.EnableOnSecondDay;
			actionContents.DoIt = TutorialHandlers.Instance.AutoSaveAndForward;
			actionContents.DoAfter = TutorialHandlers.Instance.RegisterDailyLog;
			actionContents.FinAtHere = TutorialHandlers.Instance.SetStateFive;
			actionContents.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioTutorialText(1, 119, -1),
				Data.sp.m_rs.GetScenarioTutorialText(1, 120, -1)
			};
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// Two state-32 entries at action value 1 follow, each with forceForward true and
			// changedActionFlg 2. They are followed by one at value 2 that changes to 4.
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 121, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = TutorialHandlers.Instance.SelectPlayerOnSecondDayMorning;
			actionContents.DoIt = TutorialHandlers.Instance.PlayKnockScene;
			actionContents.DoAfter = TutorialHandlers.Instance.NoActionFirst;
			actionContents.FinAtHere = TutorialHandlers.Instance.NoActionSecond;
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
			actionContents.SelectUser = TutorialHandlers.Instance.SelectCompanionOnSecondDay;
			actionContents.DoIt = TutorialHandlers.Instance.PlayMeetingScene;
			actionContents.DoAfter = TutorialHandlers.Instance.NoActionDiscussionFirst;
			actionContents.FinAtHere = TutorialHandlers.Instance.NoActionDiscussionSecond;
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
			actionContents.SelectUser = TutorialHandlers.Instance.SelectCompanionForTalk;
			actionContents.DoIt = TutorialHandlers.Instance.PlayMemoryScene;
			actionContents.DoAfter = TutorialHandlers.Instance.NoActionBeforeVote;
			actionContents.FinAtHere = TutorialHandlers.Instance.SetStateEight;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// canPlayByState 256 is bit 8. SelectUser is TutorialHandlers.SetUpMainActors and the
			// other callbacks come from EventFuncs. Its nissi list carries eight texts, indices
			// 150 through 157 in order.
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 147, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = TutorialHandlers.Instance.SetUpMainActors;
			actionContents.DoIt = EventFuncs.Instance.CalValue;
			actionContents.DoAfter = EventFuncs.Instance.CalResult;
			actionContents.FinAtHere = EventFuncs.Instance.ShowSerifuResetClip;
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
			// This entry has the same 65536 / 1 / 8 masks, priority 10000 and single-item nissi as
			// the first state-65536 entry. Only the text indices (158 and 163) and the EventFuncs
			// callbacks differ.
			actionContents.canPlayByState = 65536UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 8UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 158, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 10000;
			actionContents.SelectUser = EventFuncs.Instance.CheckCalEventConfront;
			actionContents.DoIt = EventFuncs.Instance.ShowSerifuConfront;
			actionContents.DoAfter = EventFuncs.Instance.ShowSerifuFreezeMain;
			actionContents.FinAtHere = EventFuncs.Instance.ShowSerifuColdDialogue;
			actionContents.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioTutorialText(1, 163, -1)
			};
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// A state-32768 pair follows: CheckEventNight lists action value 1 and changes to 2,
			// and CheckEventLoopEnd lists 2 and changes to 4.
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 164, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = EventFuncs.Instance.CheckEventNight;
			actionContents.DoIt = EventFuncs.Instance.ShowSerifuNight;
			actionContents.DoAfter = EventFuncs.Instance.SaveResultNight;
			actionContents.FinAtHere = EventFuncs.Instance.ShowSerifuNightNone;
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
			actionContents.SelectUser = EventFuncs.Instance.CheckEventLoopEnd;
			actionContents.DoIt = EventFuncs.Instance.ShowSerifuLoopEnd;
			actionContents.DoAfter = EventFuncs.Instance.ShowSerifuLoopEndNone;
			actionContents.FinAtHere = EventFuncs.Instance.ShowSerifuLoopEndState;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// This is the third entry with the 65536 / 1 / 8 mask set, priority 10000 and one
			// nissi text (index 182).
			actionContents.canPlayByState = 65536UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 8UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 180, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 10000;
			actionContents.SelectUser = EventFuncs.Instance.CheckCalEventPlayer;
			actionContents.DoIt = EventFuncs.Instance.ShowSerifuPlayer;
			actionContents.DoAfter = EventFuncs.Instance.ShowSerifuFreezePlayer;
			actionContents.FinAtHere = EventFuncs.Instance.ShowSerifuPlayerState;
			actionContents.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioTutorialText(1, 182, -1)
			};
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// Another state-32768 pair has the same 1 → 2 and 2 → 4 masks as the CheckEventNight
			// and CheckEventLoopEnd pair. From DoIt on, its callbacks come from
			// AlternateRouteHandlers.
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 183, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = EventFuncs.Instance.CheckEventAfterFlag;
			actionContents.DoIt = AlternateRouteHandlers.Instance.AfterFlagNightAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.AfterFlagNightMemory;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.AfterFlagNightFinish;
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
			actionContents.SelectUser = AlternateRouteHandlers.Instance.AfterFlagLoopEndCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.AfterFlagLoopEndAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.AfterFlagLoopEndMemory;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.AfterFlagLoopEndFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			// changedActionFlg 65536 is action bit 16, and reduceActionFlg 2 appears only on this
			// entry and the next. The number equals the state value 65536 used earlier, but it
			// sits in an action-flag field, not a state field.
			actionContents.changedActionFlg = 65536UL;
			actionContents.reduceActionFlg = 2UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 205, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.QuestWithClearTypeCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.QuestWithClearTypeAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.QuestWithClearTypeAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.QuestWithClearTypeFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 2UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551613UL;
			actionContents.changedActionFlg = 65536UL;
			// This entry's masks are identical to those of the QuestWithClearType entry; only the
			// name index and callbacks differ.
			actionContents.reduceActionFlg = 2UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 207, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.QuestWithoutClearTypeCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.QuestWithoutClearTypeAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.QuestWithoutClearTypeAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.QuestWithoutClearTypeFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			// canPlayByActionFlg 65536 (bit 16) is paired with 18446744073709486079 = 2^64 − 65537
			// = ~65536UL, the plain complement. changedActionFlg 131072 is bit 17.
			actionContents.canPlayByActionFlg = 65536UL;
			actionContents.canNotPlayByActionFlg = 18446744073709486079UL;
			actionContents.changedActionFlg = 131072UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 209, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.AfterClearWakeUpCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.AfterClearWakeUpAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.AfterClearWakeUpAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.AfterClearWakeUpFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 131072UL;
			// 18446744073709355007 = 2^64 − 196609 = ~196608UL. Since 196608 = 65536 + 131072,
			// bits 16 and 17 are both outside the not-play mask.
			actionContents.canNotPlayByActionFlg = 18446744073709355007UL;
			actionContents.changedActionFlg = 262144UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 217, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.AfterClearFirstTalkCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.AfterClearFirstTalkAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.AfterClearFirstTalkAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.AfterClearFirstTalkFinish;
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
			actionContents.SelectUser = AlternateRouteHandlers.Instance.AfterClearSecondTalkCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.AfterClearSecondTalkAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.AfterClearSecondTalkAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.AfterClearSecondTalkFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 131072UL;
			// canPlayByActionFlg stays at 131072. The not-play mask is 2^64 − 458753 = ~458752UL,
			// where 458752 = 65536 + 131072 + 262144 (bits 16 to 18). changedActionFlg is 524288
			// (bit 19), not the 262144 set by the two talk entries before it.
			actionContents.canNotPlayByActionFlg = 18446744073709092863UL;
			actionContents.changedActionFlg = 524288UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 221, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.AfterClearLeaveRoomCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.AfterClearLeaveRoomAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.AfterClearLeaveRoomAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.AfterClearLeaveRoomFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 524288UL;
			// 524288 is bit 19. 18446744073708568575 = 2^64 − 983041 = ~983040UL, and 983040 =
			// 0xF0000 covers bits 16 through 19. The changed value 1048576 is bit 20.
			actionContents.canNotPlayByActionFlg = 18446744073708568575UL;
			actionContents.changedActionFlg = 1048576UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 228, -1);
			actionContents.needSelect = -1;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.AfterClearEncounterCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.AfterClearEncounterAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.AfterClearEncounterAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.AfterClearEncounterFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32UL;
			actionContents.canPlayByActionFlg = 1048576UL;
			// 1048576 is bit 20. 18446744073707519999 = 2^64 − 2031617 = ~2031616UL, and 2031616 =
			// 0x1F0000 covers bits 16 through 20. No entry here lists changedActionFlg 2097152
			// (bit 21) as its canPlayByActionFlg.
			actionContents.canNotPlayByActionFlg = 18446744073707519999UL;
			actionContents.changedActionFlg = 2097152UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 236, -1);
			actionContents.needSelect = 0;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.AfterClearGatheringCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.AfterClearGatheringAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.AfterClearGatheringAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.AfterClearGatheringFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// Every entry from here to the end of the method sets priority 50000, the highest
			// value in the table. This one uses state 256 (bit 8) and action value 1.
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			// 281474976710655 is 2^48 − 1, so this single changedActionFlg sets bits 0 through 47
			// at once, unlike the single-bit values above.
			actionContents.changedActionFlg = 281474976710655UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 246, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.DiscussionOpeningCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.DiscussionOpeningAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.DiscussionOpeningAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.DiscussionOpeningFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			// 4503599627370496 is 2^52 (bit 52), and the next entry lists it as
			// canPlayByActionFlg.
			actionContents.changedActionFlg = 4503599627370496UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 266, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.PhaseOneFollowUpCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.PhaseOneFollowUpAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.PhaseOneFollowUpAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.PhaseOneFollowUpFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 4503599627370496UL;
			// 18442240474082181119 = 2^64 − (2^52 + 1), so bits 0 and 52 are outside the not-play
			// mask. The next entry lists changedActionFlg 2^53 as its canPlayByActionFlg.
			actionContents.canNotPlayByActionFlg = 18442240474082181119UL;
			actionContents.changedActionFlg = 9007199254740992UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 269, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.PhaseOneTargetAnswerCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.PhaseOneTargetAnswerAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.PhaseOneTargetAnswerAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.PhaseOneTargetAnswerFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 9007199254740992UL;
			// 18433233274827440127 = 2^64 − (2^53 + 2^52 + 1), so bits 0, 52 and 53 are outside
			// the mask. canPlayByActionFlg is 2^53 and changedActionFlg is 2^54.
			actionContents.canNotPlayByActionFlg = 18433233274827440127UL;
			actionContents.changedActionFlg = 18014398509481984UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 276, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.PhaseOneJinroRevealCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.PhaseOneJinroRevealAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.PhaseOneJinroRevealAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.PhaseOneJinroRevealFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 18014398509481984UL;
			// 18415218876317958143 = 2^64 − (2^54 + 2^53 + 2^52 + 1), so bit 0 and bits 52 through
			// 54 are outside the mask. No entry here lists changedActionFlg 36028797018963968 =
			// 2^55 as its canPlayByActionFlg.
			actionContents.canNotPlayByActionFlg = 18415218876317958143UL;
			actionContents.changedActionFlg = 36028797018963968UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 298, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.PhaseOneRevealPictureCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.PhaseOneRevealPictureAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.PhaseOneRevealPictureAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.PhaseOneRevealPictureFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// PhaseTwo restarts at action value 1 with the same masks as the PhaseOneFollowUp
			// entry: 1 with ~1UL and changed 2^52.
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 4503599627370496UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 301, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.PhaseTwoCounterReturnCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.PhaseTwoCounterReturnAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.PhaseTwoCounterReturnAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.PhaseTwoCounterReturnFinish;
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
			actionContents.SelectUser = AlternateRouteHandlers.Instance.PhaseTwoMainAloneCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.PhaseTwoMainAloneAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.PhaseTwoMainAloneAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.PhaseTwoMainAloneFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 9007199254740992UL;
			actionContents.canNotPlayByActionFlg = 18433233274827440127UL;
			// 72057594037927935 is 2^56 − 1, which sets bits 0 through 55 at once and is the
			// widest changedActionFlg in the table.
			actionContents.changedActionFlg = 72057594037927935UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 313, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.PhaseTwoLeviMessageCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.PhaseTwoLeviMessageAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.PhaseTwoLeviMessageAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.PhaseTwoLeviMessageFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// Phase three and phase four each form a two-step chain. An entry at action value 1
			// changes to 2^52, then an entry at 2^52 sets changedActionFlg 2^48 − 1, the same
			// value the DiscussionOpening entry uses.
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 4503599627370496UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 329, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.PhaseThreeEventPicturesCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.PhaseThreeEventPicturesAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.PhaseThreeEventPicturesAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.PhaseThreeEventPicturesFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 4503599627370496UL;
			actionContents.canNotPlayByActionFlg = 18442240474082181119UL;
			actionContents.changedActionFlg = 281474976710655UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 356, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.PhaseThreeShortExchangeCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.PhaseThreeShortExchangeAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.PhaseThreeShortExchangeAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.PhaseThreeShortExchangeFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 256UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 4503599627370496UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 360, -1);
			actionContents.needSelect = 0;
			actionContents.priority = 50000;
			actionContents.SelectUser = AlternateRouteHandlers.Instance.PhaseFourTargetExchangeCondition;
			actionContents.DoIt = AlternateRouteHandlers.Instance.PhaseFourTargetExchangeAction;
			actionContents.DoAfter = AlternateRouteHandlers.Instance.PhaseFourTargetExchangeAfter;
			actionContents.FinAtHere = AlternateRouteHandlers.Instance.PhaseFourTargetExchangeFinish;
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
			actionContents.SelectUser = AlternateRouteHandlers.Instance.MeetingEndCondition;
			// MeetingEnd takes SelectUser from AlternateRouteHandlers and its other three
			// callbacks from ScenarioHandlers.
			actionContents.DoIt = ScenarioHandlers.Instance.MeetingEndAction;
			actionContents.DoAfter = ScenarioHandlers.Instance.MeetingEndAfter;
			actionContents.FinAtHere = ScenarioHandlers.Instance.MeetingEndFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			// The last run uses state 32768 and repeats the shape of the first state-32 run. It
			// goes from action value 1 to 2, then ClearName at 2 with changedActionFlg 0, three
			// talks at 2 changing to 4, and Introduction at 4 with ~6UL changing to 8.
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 1UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551614UL;
			actionContents.changedActionFlg = 2UL;
			actionContents.reduceActionFlg = 1UL;
			actionContents.forceForward = true;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 388, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 50000;
			actionContents.SelectUser = ScenarioHandlers.Instance.WakeUpCondition;
			actionContents.DoIt = ScenarioHandlers.Instance.WakeUpAction;
			actionContents.DoAfter = ScenarioHandlers.Instance.WakeUpAfter;
			actionContents.FinAtHere = ScenarioHandlers.Instance.WakeUpFinish;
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
			actionContents.SelectUser = ScenarioHandlers.Instance.ClearNameCondition;
			actionContents.DoIt = ScenarioHandlers.Instance.ClearNameAction;
			actionContents.DoAfter = ScenarioHandlers.Instance.ClearNameAfter;
			actionContents.FinAtHere = ScenarioHandlers.Instance.ClearNameFinish;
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
			actionContents.SelectUser = ScenarioHandlers.Instance.FirstTalkCondition;
			actionContents.DoIt = ScenarioHandlers.Instance.FirstTalkAction;
			actionContents.DoAfter = ScenarioHandlers.Instance.FirstTalkAfter;
			actionContents.FinAtHere = ScenarioHandlers.Instance.FirstTalkFinish;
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
			actionContents.SelectUser = ScenarioHandlers.Instance.SecondTalkCondition;
			actionContents.DoIt = ScenarioHandlers.Instance.SecondTalkAction;
			actionContents.DoAfter = ScenarioHandlers.Instance.SecondTalkAfter;
			actionContents.FinAtHere = ScenarioHandlers.Instance.SecondTalkFinish;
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
			actionContents.SelectUser = ScenarioHandlers.Instance.ThirdTalkCondition;
			actionContents.DoIt = ScenarioHandlers.Instance.ThirdTalkAction;
			actionContents.DoAfter = ScenarioHandlers.Instance.ThirdTalkAfter;
			actionContents.FinAtHere = ScenarioHandlers.Instance.ThirdTalkFinish;
			this.actions.Add(actionContents);
			actionContents = default(ScenarioContents.ActionContents);
			actionContents.Initialize();
			actionContents.canPlayByState = 32768UL;
			actionContents.canPlayByActionFlg = 4UL;
			actionContents.canNotPlayByActionFlg = 18446744073709551609UL;
			actionContents.changedActionFlg = 8UL;
			actionContents.reduceActionFlg = 0UL;
			actionContents.forceForward = false;
			actionContents.name = Data.sp.m_rs.GetScenarioTutorialText(1, 404, -1);
			actionContents.needSelect = -1;
			actionContents.priority = 50000;
			actionContents.SelectUser = ScenarioHandlers.Instance.IntroductionCondition;
			// The closing scene comes from ScenarioSteps, while DoAfter66 and FinAtHere66 are
			// members of this partial class. This entry's callbacks therefore come from three
			// places.
			actionContents.DoIt = ScenarioSteps.Instance.PlayClosingScene;
			actionContents.DoAfter = DoAfter66;
			actionContents.FinAtHere = FinAtHere66;
			// After this last Add, actions holds sixty-six more entries than before the call.
			this.actions.Add(actionContents);
		}
	}
}
