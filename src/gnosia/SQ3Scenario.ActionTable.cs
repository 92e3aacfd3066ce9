/*
 * Configures one scenario. SetParam stores the id, a priority and three float weights, fills the
 * scenario's open and close bit masks, and then appends 32 ActionContents entries to this.actions.
 * Each entry is reset by Initialize and then given a state mask, action-flag masks, a priority, a
 * display name from GetScenarioSQText, and four callbacks. The callbacks come from Handlers,
 * ScenarioSteps, MeetingSteps, EventHandlers or this class. Many entries share identical masks,
 * forming groups of alternatives at the same point of the bit chain. SetParam only stores these
 * masks; nothing in it evaluates them.
 */
using System.Collections.Generic;

namespace gnosia
{
	/// <summary>
	/// One scenario whose action table is built in SetParam; each action's four steps live in the
	/// nested step classes. Its actions form a chain through action-flag bits.
	/// Each action names the bits it needs, the bits that block it, and the bits it sets or clears.
	/// </summary>
	public partial class SQ3Scenario : ScenarioContents
	{
		/// <summary>
		/// Only the id comes from the caller; every other value is a literal. Nothing here clears
		/// this.actions, so the entries are appended after whatever the list already holds, and a
		/// second call appends all 32 again.
		/// </summary>
		public override void SetParam(int sid)
		{
			this.id = sid;
			this.priority = -5000;
			this.reduceHarapeko = 0.1f;
			this.eatMain = 0.3f;
			this.eatTgt = 0f;
			// 8388608 is 1UL << 23, a single bit.
			this.canOpenByAllFlg = 8388608UL;
			this.canOpenBySceFlg = 0UL;
			this.canOpenByIndFlg = 0UL;
			// 16 is bit 4 alone.
			this.canOpenByState = 16UL;
			this.canNotOpenByAllFlg = 0UL;
			// 16384 is bit 14 alone, and canNotOpenByIndFlg below is bit 1 alone (value 2).
			this.canNotOpenBySceFlg = 16384UL;
			this.canNotOpenByIndFlg = 2UL;
			this.shouldCloseByAllFlg = 0UL;
			this.shouldCloseBySceFlg = 0UL;
			this.shouldCloseByIndFlg = 0UL;
			// 18446744039349813248 is 2^64 − 2^35, that is ~((1UL << 35) − 1). Bits 35 through 63
			// are all set and bits 0 to 34 are clear, unlike the single-bit open masks above.
			this.shouldCloseByState = 18446744039349813248UL;
			// 8 is bit 3.
			this.shouldCloseBySceOnFlg = 8UL;
			// From here on the flag literals are uint (U suffix) rather than ulong. 1 is bit 0,
			// selMainFlg 4 is bit 2, and selTgtFlg stays 0.
			this.openSceOnFlg = 1U;
			this.selMainFlg = 4U;
			this.selTgtFlg = 0U;
			// Both people lists start with exactly one element.
			this.peopleMainFlg = new List<int>
			{
				0
			};
			this.peopleTgtFlg = new List<int>
			{
				0
			};
			// Initialize is called before any field is assigned. Every field a block leaves unset,
			// such as priority on the entries that skip it, therefore keeps the value Initialize
			// gives it.
			ScenarioContents.ActionContents item = default(ScenarioContents.ActionContents);
			item.Initialize();
			// 896 is 512 + 256 + 128, bits 7, 8 and 9. Apart from entry 26 (bits 32 and 33), this
			// is the only state mask with more than one bit.
			item.canPlayByState = 896UL;
			// This is the only entry here whose canPlayByActionFlg is 0; every other entry
			// requires at least one action bit.
			item.canPlayByActionFlg = 0UL;
			// 4611686018427387905 is (1UL << 62) | 1, bits 62 and 0. Bit 0 is also the bit
			// required by entries 2, 3, 18, 19, 26 and 27.
			item.canNotPlayByActionFlg = 4611686018427387905UL;
			// 72057594037927936 is 1UL << 56. No other entry requires or names bit 56, though
			// complement masks such as ~1UL in later entries include it.
			item.changedActionFlg = 72057594037927936UL;
			item.reduceActionFlg = 0UL;
			// forceForward is true on five entries only: this one, the next, and entries 18, 26
			// and 27.
			item.forceForward = true;
			// Every name is read with first argument 2 and last argument -1. Only the middle index
			// changes, and it rises strictly from entry to entry, from 0 here to 150 in the last
			// entry.
			item.name = Data.sp.m_rs.GetScenarioSQText(2, 0, -1);
			item.priority = 10;
			// needSelect is either -1 or 0 across all entries.
			item.needSelect = -1;
			// These are method groups, so each delegate binds the object Handlers.Instance returns
			// at this moment.
			item.SelectUser = Handlers.Instance.SelectUser0;
			item.DoIt = Handlers.Instance.DoIt0;
			item.DoAfter = Handlers.Instance.DoAfter0;
			item.FinAtHere = Handlers.Instance.FinAtHere0;
			// Only this first entry gets a nissi list. It holds one text read at index 1, right
			// after this entry's name index 0.
			List<string> nissi = new List<string>();
			nissi.Add(Data.sp.m_rs.GetScenarioSQText(2, 1, -1));
			item.nissi = nissi;
			// Entries are appended in the order written, so their positions in this.actions follow
			// this sequence.
			this.actions.Add(item);
			ScenarioContents.ActionContents item2 = default(ScenarioContents.ActionContents);
			item2.Initialize();
			// 268435456 is bit 28, a state mask shared only with entry 18.
			item2.canPlayByState = 268435456UL;
			item2.canPlayByActionFlg = 1UL;
			// 18446744073709551614 is 2^64 − 2, that is ~1UL: every bit except bit 0, the one this
			// entry requires.
			item2.canNotPlayByActionFlg = 18446744073709551614UL;
			item2.changedActionFlg = 0UL;
			// It names no bit in changedActionFlg, and its reduceActionFlg is bit 0, the same bit
			// it requires.
			item2.reduceActionFlg = 1UL;
			item2.forceForward = true;
			item2.name = Data.sp.m_rs.GetScenarioSQText(2, 2, -1);
			item2.needSelect = -1;
			item2.priority = 10;
			item2.SelectUser = Handlers.Instance.SelectUser1;
			item2.DoIt = Handlers.Instance.DoIt1;
			item2.DoAfter = Handlers.Instance.DoAfter1;
			item2.FinAtHere = Handlers.Instance.FinAtHere1;
			this.actions.Add(item2);
			ScenarioContents.ActionContents item3 = default(ScenarioContents.ActionContents);
			item3.Initialize();
			// 1073741824 is bit 30, the state mask of every entry from 3 to 24 except entry 18.
			item3.canPlayByState = 1073741824UL;
			item3.canPlayByActionFlg = 1UL;
			item3.canNotPlayByActionFlg = 18446744073709551614UL;
			// This entry requires bit 0, names bit 1 as changed and bit 0 as reduced. Entries 26
			// and 27 repeat this bit-0-to-bit-1 pattern under other state masks, while entry 19
			// pairs bit 0 with bit 12 instead.
			item3.changedActionFlg = 2UL;
			item3.reduceActionFlg = 1UL;
			item3.forceForward = false;
			item3.name = Data.sp.m_rs.GetScenarioSQText(2, 3, -1);
			item3.needSelect = -1;
			item3.SelectUser = Handlers.Instance.SelectUser2;
			item3.DoIt = Handlers.Instance.DoIt2;
			item3.DoAfter = Handlers.Instance.DoAfter2;
			item3.FinAtHere = Handlers.Instance.FinAtHere2;
			this.actions.Add(item3);
			ScenarioContents.ActionContents item4 = default(ScenarioContents.ActionContents);
			item4.Initialize();
			item4.canPlayByState = 1073741824UL;
			item4.canPlayByActionFlg = 2UL;
			// 18446744073709551613 is ~2UL. Entries 4, 5 and 6 share state bit 30, required bit 1
			// and this block mask. They differ only in changedActionFlg (4, 65535, 0), needSelect
			// (0, 0, -1), name and callbacks.
			item4.canNotPlayByActionFlg = 18446744073709551613UL;
			item4.changedActionFlg = 4UL;
			item4.reduceActionFlg = 0UL;
			item4.forceForward = false;
			item4.name = Data.sp.m_rs.GetScenarioSQText(2, 6, -1);
			item4.needSelect = 0;
			item4.SelectUser = Handlers.Instance.SelectUser3;
			item4.DoIt = Handlers.Instance.DoIt3;
			item4.DoAfter = Handlers.Instance.DoAfter3;
			item4.FinAtHere = Handlers.Instance.FinAtHere3;
			this.actions.Add(item4);
			ScenarioContents.ActionContents item5 = default(ScenarioContents.ActionContents);
			item5.Initialize();
			item5.canPlayByState = 1073741824UL;
			item5.canPlayByActionFlg = 2UL;
			item5.canNotPlayByActionFlg = 18446744073709551613UL;
			// 65535 covers bits 0 to 15 at once, which includes bit 0 and every single chain bit
			// used here (1 to 7 and 12 to 14). Entries 17 and 29 use the same value.
			item5.changedActionFlg = 65535UL;
			item5.reduceActionFlg = 0UL;
			item5.forceForward = false;
			item5.name = Data.sp.m_rs.GetScenarioSQText(2, 11, -1);
			item5.needSelect = 0;
			item5.SelectUser = Handlers.Instance.SelectUser4;
			item5.DoIt = Handlers.Instance.DoIt4;
			item5.DoAfter = Handlers.Instance.DoAfter4;
			item5.FinAtHere = Handlers.Instance.FinAtHere4;
			this.actions.Add(item5);
			ScenarioContents.ActionContents item6 = default(ScenarioContents.ActionContents);
			item6.Initialize();
			item6.canPlayByState = 1073741824UL;
			item6.canPlayByActionFlg = 2UL;
			item6.canNotPlayByActionFlg = 18446744073709551613UL;
			item6.changedActionFlg = 0UL;
			item6.reduceActionFlg = 0UL;
			item6.forceForward = false;
			item6.name = Data.sp.m_rs.GetScenarioSQText(2, 15, -1);
			item6.needSelect = -1;
			item6.SelectUser = Handlers.Instance.SelectUser5;
			item6.DoIt = Handlers.Instance.DoIt5;
			item6.DoAfter = Handlers.Instance.DoAfter5;
			item6.FinAtHere = Handlers.Instance.FinAtHere5;
			this.actions.Add(item6);
			ScenarioContents.ActionContents item7 = default(ScenarioContents.ActionContents);
			item7.Initialize();
			item7.canPlayByState = 1073741824UL;
			item7.canPlayByActionFlg = 4UL;
			// 18446744073709551609 is 2^64 − 7 = ~6UL. Bits 1 and 2 are the only bits absent from
			// it: the required bit, and the bit required one step earlier by entries 4 to 6.
			item7.canNotPlayByActionFlg = 18446744073709551609UL;
			item7.changedActionFlg = 8UL;
			item7.reduceActionFlg = 0UL;
			item7.forceForward = false;
			item7.name = Data.sp.m_rs.GetScenarioSQText(2, 17, -1);
			item7.needSelect = 0;
			item7.SelectUser = Handlers.Instance.SelectUser6;
			// Entry 7 still takes SelectUser from Handlers.Instance like entries 1 to 6, but its
			// other three callbacks come from ScenarioSteps.Instance.
			item7.DoIt = ScenarioSteps.Instance.RoomGreetColdScene;
			item7.DoAfter = ScenarioSteps.Instance.RoomGreetColdFinish;
			item7.FinAtHere = ScenarioSteps.Instance.RoomGreetColdNone;
			this.actions.Add(item7);
			ScenarioContents.ActionContents item8 = default(ScenarioContents.ActionContents);
			item8.Initialize();
			item8.canPlayByState = 1073741824UL;
			item8.canPlayByActionFlg = 4UL;
			item8.canNotPlayByActionFlg = 18446744073709551609UL;
			// Like entry 7, this entry names bit 3. Entries 7, 8 and 9 have identical state and
			// action-flag masks; only name, callbacks and needSelect (0, 0, -1) tell them apart.
			item8.changedActionFlg = 8UL;
			item8.reduceActionFlg = 0UL;
			item8.forceForward = false;
			item8.name = Data.sp.m_rs.GetScenarioSQText(2, 21, -1);
			item8.needSelect = 0;
			item8.SelectUser = ScenarioSteps.Instance.RoomGreetWarmCheck;
			item8.DoIt = ScenarioSteps.Instance.RoomGreetWarmScene;
			item8.DoAfter = ScenarioSteps.Instance.RoomGreetWarmFinish;
			item8.FinAtHere = ScenarioSteps.Instance.RoomGreetWarmNone;
			this.actions.Add(item8);
			ScenarioContents.ActionContents item9 = default(ScenarioContents.ActionContents);
			item9.Initialize();
			item9.canPlayByState = 1073741824UL;
			item9.canPlayByActionFlg = 4UL;
			item9.canNotPlayByActionFlg = 18446744073709551609UL;
			item9.changedActionFlg = 8UL;
			item9.reduceActionFlg = 0UL;
			item9.forceForward = false;
			item9.name = Data.sp.m_rs.GetScenarioSQText(2, 24, -1);
			item9.needSelect = -1;
			item9.SelectUser = ScenarioSteps.Instance.RoomGreetHarshCheck;
			item9.DoIt = ScenarioSteps.Instance.RoomGreetHarshSpeak;
			item9.DoAfter = ScenarioSteps.Instance.RoomGreetHarshFinish;
			item9.FinAtHere = ScenarioSteps.Instance.RoomGreetHarshNone;
			this.actions.Add(item9);
			ScenarioContents.ActionContents item10 = default(ScenarioContents.ActionContents);
			item10.Initialize();
			item10.canPlayByState = 1073741824UL;
			item10.canPlayByActionFlg = 8UL;
			// 18446744073709551601 is 2^64 − 15 = ~14UL, leaving bits 1, 2 and 3 out. Along this
			// chain the block mask drops one more low bit per step: ~6, ~14, ~30, ~62, ~126.
			item10.canNotPlayByActionFlg = 18446744073709551601UL;
			item10.changedActionFlg = 16UL;
			item10.reduceActionFlg = 0UL;
			item10.forceForward = false;
			item10.name = Data.sp.m_rs.GetScenarioSQText(2, 26, -1);
			item10.needSelect = -1;
			item10.SelectUser = ScenarioSteps.Instance.RoomFollowUpCheck;
			item10.DoIt = ScenarioSteps.Instance.RoomFollowUpScene;
			item10.DoAfter = ScenarioSteps.Instance.RoomFollowUpNoneA;
			item10.FinAtHere = ScenarioSteps.Instance.RoomFollowUpNoneB;
			this.actions.Add(item10);
			ScenarioContents.ActionContents item11 = default(ScenarioContents.ActionContents);
			item11.Initialize();
			item11.canPlayByState = 1073741824UL;
			item11.canPlayByActionFlg = 16UL;
			// 18446744073709551585 is ~30UL, so bits 1 to 4 are absent. Entries 11, 12 and 13
			// share it; entry 11 names no changed bit, while entries 12 and 13 name bit 5 (32).
			item11.canNotPlayByActionFlg = 18446744073709551585UL;
			item11.changedActionFlg = 0UL;
			item11.reduceActionFlg = 0UL;
			item11.forceForward = false;
			item11.name = Data.sp.m_rs.GetScenarioSQText(2, 29, -1);
			item11.needSelect = -1;
			item11.SelectUser = ScenarioSteps.Instance.RoomIdleTalkCheck;
			item11.DoIt = ScenarioSteps.Instance.RoomIdleTalkSpeak;
			item11.DoAfter = ScenarioSteps.Instance.RoomIdleTalkNoneA;
			item11.FinAtHere = ScenarioSteps.Instance.RoomIdleTalkNoneB;
			this.actions.Add(item11);
			ScenarioContents.ActionContents item12 = default(ScenarioContents.ActionContents);
			item12.Initialize();
			item12.canPlayByState = 1073741824UL;
			item12.canPlayByActionFlg = 16UL;
			item12.canNotPlayByActionFlg = 18446744073709551585UL;
			item12.changedActionFlg = 32UL;
			item12.reduceActionFlg = 0UL;
			item12.forceForward = false;
			item12.name = Data.sp.m_rs.GetScenarioSQText(2, 31, -1);
			item12.needSelect = 0;
			item12.SelectUser = ScenarioSteps.Instance.RoomKyojinFoxCheck;
			item12.DoIt = ScenarioSteps.Instance.RoomKyojinFoxScene;
			item12.DoAfter = ScenarioSteps.Instance.RoomKyojinFoxNoneA;
			item12.FinAtHere = ScenarioSteps.Instance.RoomKyojinFoxNoneB;
			this.actions.Add(item12);
			ScenarioContents.ActionContents item13 = default(ScenarioContents.ActionContents);
			item13.Initialize();
			item13.canPlayByState = 1073741824UL;
			item13.canPlayByActionFlg = 16UL;
			item13.canNotPlayByActionFlg = 18446744073709551585UL;
			item13.changedActionFlg = 32UL;
			item13.reduceActionFlg = 0UL;
			item13.forceForward = false;
			item13.name = Data.sp.m_rs.GetScenarioSQText(2, 38, -1);
			item13.needSelect = 0;
			item13.SelectUser = ScenarioSteps.Instance.RoomHeartToHeartCheck;
			item13.DoIt = ScenarioSteps.Instance.RoomHeartToHeartScene;
			item13.DoAfter = ScenarioSteps.Instance.RoomHeartToHeartFinish;
			item13.FinAtHere = ScenarioSteps.Instance.RoomHeartToHeartNone;
			this.actions.Add(item13);
			ScenarioContents.ActionContents item14 = default(ScenarioContents.ActionContents);
			item14.Initialize();
			item14.canPlayByState = 1073741824UL;
			item14.canPlayByActionFlg = 32UL;
			// 18446744073709551553 is ~62UL, so bits 1 to 5 are absent. Bit 5 is required, and bit
			// 6 is named next.
			item14.canNotPlayByActionFlg = 18446744073709551553UL;
			item14.changedActionFlg = 64UL;
			item14.reduceActionFlg = 0UL;
			item14.forceForward = false;
			item14.name = Data.sp.m_rs.GetScenarioSQText(2, 43, -1);
			item14.needSelect = -1;
			item14.SelectUser = ScenarioSteps.Instance.RoomLookBackCheck;
			item14.DoIt = ScenarioSteps.Instance.RoomLookBackScene;
			item14.DoAfter = ScenarioSteps.Instance.RoomLookBackNoneA;
			item14.FinAtHere = ScenarioSteps.Instance.RoomLookBackNoneB;
			this.actions.Add(item14);
			ScenarioContents.ActionContents item15 = default(ScenarioContents.ActionContents);
			item15.Initialize();
			item15.canPlayByState = 1073741824UL;
			item15.canPlayByActionFlg = 64UL;
			// 18446744073709551489 is ~126UL, so bits 1 to 6 are absent. Entries 15 and 16 share
			// it with required bit 6, and both name bit 7 (128).
			item15.canNotPlayByActionFlg = 18446744073709551489UL;
			item15.changedActionFlg = 128UL;
			item15.reduceActionFlg = 0UL;
			item15.forceForward = false;
			item15.name = Data.sp.m_rs.GetScenarioSQText(2, 52, -1);
			item15.needSelect = 0;
			item15.SelectUser = ScenarioSteps.Instance.RoomSilentACheck;
			item15.DoIt = ScenarioSteps.Instance.RoomSilentASkipScene;
			item15.DoAfter = ScenarioSteps.Instance.RoomSilentANone;
			item15.FinAtHere = ScenarioSteps.Instance.RoomSilentAForward;
			this.actions.Add(item15);
			ScenarioContents.ActionContents item16 = default(ScenarioContents.ActionContents);
			item16.Initialize();
			item16.canPlayByState = 1073741824UL;
			item16.canPlayByActionFlg = 64UL;
			item16.canNotPlayByActionFlg = 18446744073709551489UL;
			item16.changedActionFlg = 128UL;
			item16.reduceActionFlg = 0UL;
			item16.forceForward = false;
			item16.name = Data.sp.m_rs.GetScenarioSQText(2, 53, -1);
			item16.needSelect = 0;
			item16.SelectUser = ScenarioSteps.Instance.RoomSilentBCheck;
			item16.DoIt = ScenarioSteps.Instance.RoomSilentBSkipScene;
			item16.DoAfter = ScenarioSteps.Instance.RoomSilentBNone;
			item16.FinAtHere = ScenarioSteps.Instance.RoomSilentBForward;
			this.actions.Add(item16);
			ScenarioContents.ActionContents item17 = default(ScenarioContents.ActionContents);
			item17.Initialize();
			item17.canPlayByState = 1073741824UL;
			item17.canPlayByActionFlg = 64UL;
			// 18446744073709551361 is ~254UL, so bits 1 to 7 are absent. That is one bit more than
			// entries 15 and 16, so bit 7, which they name, lies outside this entry's block mask.
			item17.canNotPlayByActionFlg = 18446744073709551361UL;
			item17.changedActionFlg = 65535UL;
			item17.reduceActionFlg = 0UL;
			item17.forceForward = false;
			item17.name = Data.sp.m_rs.GetScenarioSQText(2, 54, -1);
			item17.needSelect = -1;
			item17.SelectUser = ScenarioSteps.Instance.RoomPartingCheck;
			item17.DoIt = ScenarioSteps.Instance.RoomPartingScene;
			item17.DoAfter = ScenarioSteps.Instance.RoomPartingSetFlag;
			item17.FinAtHere = ScenarioSteps.Instance.RoomPartingSetState;
			this.actions.Add(item17);
			ScenarioContents.ActionContents item18 = default(ScenarioContents.ActionContents);
			item18.Initialize();
			// Entry 18 repeats entry 2's masks exactly: state bit 28, required bit 0, block mask
			// ~1UL, no changed bit, reduced bit 0, forceForward and priority 10. Only the name and
			// callbacks differ.
			item18.canPlayByState = 268435456UL;
			item18.canPlayByActionFlg = 1UL;
			item18.canNotPlayByActionFlg = 18446744073709551614UL;
			item18.changedActionFlg = 0UL;
			item18.reduceActionFlg = 1UL;
			item18.forceForward = true;
			item18.name = Data.sp.m_rs.GetScenarioSQText(2, 57, -1);
			item18.needSelect = -1;
			item18.priority = 10;
			item18.SelectUser = ScenarioSteps.Instance.WithdrawAgainCheck;
			item18.DoIt = ScenarioSteps.Instance.WithdrawAgainEnterRoom;
			item18.DoAfter = ScenarioSteps.Instance.WithdrawAgainNone;
			item18.FinAtHere = ScenarioSteps.Instance.WithdrawAgainForward;
			this.actions.Add(item18);
			ScenarioContents.ActionContents item19 = default(ScenarioContents.ActionContents);
			item19.Initialize();
			item19.canPlayByState = 1073741824UL;
			item19.canPlayByActionFlg = 1UL;
			item19.canNotPlayByActionFlg = 18446744073709551614UL;
			// 4096 is bit 12. It starts a second run of bits (12, 13, 14) that only entries 19 to
			// 22 require or name individually, separate from the run of bits 0 to 7.
			item19.changedActionFlg = 4096UL;
			item19.reduceActionFlg = 1UL;
			item19.forceForward = false;
			item19.name = Data.sp.m_rs.GetScenarioSQText(2, 58, -1);
			item19.needSelect = -1;
			item19.SelectUser = ScenarioSteps.Instance.MeetingCheck;
			// SelectUser comes from ScenarioSteps, while the other three callbacks come from
			// MeetingSteps, as do all four callbacks of entries 20 to 22.
			item19.DoIt = MeetingSteps.Instance.MeetingScene;
			item19.DoAfter = MeetingSteps.Instance.MeetingRegisterMemories;
			item19.FinAtHere = MeetingSteps.Instance.MeetingNone;
			this.actions.Add(item19);
			ScenarioContents.ActionContents item20 = default(ScenarioContents.ActionContents);
			item20.Initialize();
			item20.canPlayByState = 1073741824UL;
			item20.canPlayByActionFlg = 4096UL;
			// 18446744073709547519 is 2^64 − 4097 = ~4096UL: every bit except the required bit 12.
			item20.canNotPlayByActionFlg = 18446744073709547519UL;
			item20.changedActionFlg = 8192UL;
			item20.reduceActionFlg = 0UL;
			item20.forceForward = false;
			item20.name = Data.sp.m_rs.GetScenarioSQText(2, 67, -1);
			item20.needSelect = 0;
			item20.SelectUser = MeetingSteps.Instance.MeetingReplyCheck;
			item20.DoIt = MeetingSteps.Instance.MeetingReplyScene;
			item20.DoAfter = MeetingSteps.Instance.MeetingReplyFinish;
			item20.FinAtHere = MeetingSteps.Instance.MeetingReplyNone;
			this.actions.Add(item20);
			ScenarioContents.ActionContents item21 = default(ScenarioContents.ActionContents);
			item21.Initialize();
			item21.canPlayByState = 1073741824UL;
			item21.canPlayByActionFlg = 4096UL;
			// 18446744073709539327 is 2^64 − 12289 = ~12288UL, with bits 12 and 13 both absent.
			// Bit 13, which entry 20 names, therefore lies outside this mask. Entry 22 uses the
			// same value while requiring bit 13.
			item21.canNotPlayByActionFlg = 18446744073709539327UL;
			item21.changedActionFlg = 16384UL;
			item21.reduceActionFlg = 0UL;
			item21.forceForward = false;
			item21.name = Data.sp.m_rs.GetScenarioSQText(2, 71, -1);
			item21.needSelect = -1;
			item21.SelectUser = MeetingSteps.Instance.MeetingLeaveCheck;
			item21.DoIt = MeetingSteps.Instance.MeetingLeaveScene;
			item21.DoAfter = MeetingSteps.Instance.MeetingLeaveSetFlag;
			item21.FinAtHere = MeetingSteps.Instance.MeetingLeaveSetState;
			this.actions.Add(item21);
			ScenarioContents.ActionContents item22 = default(ScenarioContents.ActionContents);
			item22.Initialize();
			item22.canPlayByState = 1073741824UL;
			item22.canPlayByActionFlg = 8192UL;
			item22.canNotPlayByActionFlg = 18446744073709539327UL;
			// Entries 21 and 22 both name bit 14 (16384).
			item22.changedActionFlg = 16384UL;
			item22.reduceActionFlg = 0UL;
			item22.forceForward = false;
			item22.name = Data.sp.m_rs.GetScenarioSQText(2, 74, -1);
			item22.needSelect = -1;
			item22.SelectUser = MeetingSteps.Instance.MeetingBondCheck;
			item22.DoIt = MeetingSteps.Instance.MeetingBondScene;
			item22.DoAfter = MeetingSteps.Instance.MeetingBondFinish;
			item22.FinAtHere = MeetingSteps.Instance.MeetingBondSetState;
			this.actions.Add(item22);
			ScenarioContents.ActionContents item23 = default(ScenarioContents.ActionContents);
			item23.Initialize();
			item23.canPlayByState = 1073741824UL;
			// Entries 23 and 24 repeat entry 4's masks (state bit 30, required bit 1, block mask
			// ~2UL, changed bit 2) but add priority 10.
			item23.canPlayByActionFlg = 2UL;
			item23.canNotPlayByActionFlg = 18446744073709551613UL;
			item23.changedActionFlg = 4UL;
			item23.reduceActionFlg = 0UL;
			item23.forceForward = false;
			item23.name = Data.sp.m_rs.GetScenarioSQText(2, 78, -1);
			item23.needSelect = -1;
			item23.priority = 10;
			// Entry 23 mixes MeetingSteps and ScenarioSteps callbacks, while entry 24 takes all
			// four from ScenarioSteps.
			item23.SelectUser = MeetingSteps.Instance.BondBrokenCheck;
			item23.DoIt = MeetingSteps.Instance.BondBrokenSpeak;
			item23.DoAfter = ScenarioSteps.Instance.BondBrokenGainResolve;
			item23.FinAtHere = ScenarioSteps.Instance.BondBrokenFadeOut;
			this.actions.Add(item23);
			ScenarioContents.ActionContents item24 = default(ScenarioContents.ActionContents);
			item24.Initialize();
			item24.canPlayByState = 1073741824UL;
			item24.canPlayByActionFlg = 2UL;
			item24.canNotPlayByActionFlg = 18446744073709551613UL;
			item24.changedActionFlg = 4UL;
			item24.reduceActionFlg = 0UL;
			item24.forceForward = false;
			item24.name = Data.sp.m_rs.GetScenarioSQText(2, 80, -1);
			item24.needSelect = -1;
			item24.priority = 10;
			item24.SelectUser = ScenarioSteps.Instance.AgreeCheck;
			item24.DoIt = ScenarioSteps.Instance.AgreeSpeak;
			item24.DoAfter = ScenarioSteps.Instance.AgreeGainResolve;
			item24.FinAtHere = ScenarioSteps.Instance.AgreeFadeOut;
			this.actions.Add(item24);
			ScenarioContents.ActionContents item25 = default(ScenarioContents.ActionContents);
			item25.Initialize();
			// 65536 is bit 16, a state bit no other entry uses.
			item25.canPlayByState = 65536UL;
			item25.canPlayByActionFlg = 2UL;
			// 18446744073709551612 is 2^64 − 4 = ~3UL, so bits 0 and 1 are both absent.
			item25.canNotPlayByActionFlg = 18446744073709551612UL;
			item25.changedActionFlg = 0UL;
			// reduceActionFlg equals the required bit 1 here, and no changed bit is named. This is
			// the only entry whose reduceActionFlg is neither 0 nor 1.
			item25.reduceActionFlg = 2UL;
			item25.forceForward = false;
			item25.name = Data.sp.m_rs.GetScenarioSQText(2, 82, -1);
			// Priority 100 sits between the 10 of entries 1, 2, 18, 23 and 24 and the 9500 and
			// 10000 of entries 26 to 32.
			item25.priority = 100;
			item25.needSelect = -1;
			item25.SelectUser = ScenarioSteps.Instance.DefendCheck;
			item25.DoIt = ScenarioSteps.Instance.DefendSpeak;
			item25.DoAfter = ScenarioSteps.Instance.DefendSetFlag;
			item25.FinAtHere = ScenarioSteps.Instance.ResetClipAnim;
			this.actions.Add(item25);
			ScenarioContents.ActionContents item26 = default(ScenarioContents.ActionContents);
			item26.Initialize();
			// 12884901888 is 3 × 2^32, bits 32 and 33.
			item26.canPlayByState = 12884901888UL;
			item26.canPlayByActionFlg = 1UL;
			item26.canNotPlayByActionFlg = 18446744073709551614UL;
			// It requires bit 0 with block mask ~1UL, names bit 1 and reduces bit 0, the same
			// action-flag pattern as entries 3 and 27.
			item26.changedActionFlg = 2UL;
			item26.reduceActionFlg = 1UL;
			item26.forceForward = true;
			item26.name = Data.sp.m_rs.GetScenarioSQText(2, 86, -1);
			item26.needSelect = -1;
			item26.priority = 9500;
			item26.SelectUser = ScenarioSteps.Instance.EndCheck;
			item26.DoIt = ScenarioSteps.Instance.EndForward;
			item26.DoAfter = ScenarioSteps.Instance.EndNone;
			item26.FinAtHere = ScenarioSteps.Instance.EndSetState;
			this.actions.Add(item26);
			ScenarioContents.ActionContents item27 = default(ScenarioContents.ActionContents);
			item27.Initialize();
			// 67108864 is bit 26, the state mask shared by every entry from 27 to 32, all at
			// priority 10000.
			item27.canPlayByState = 67108864UL;
			item27.canPlayByActionFlg = 1UL;
			item27.canNotPlayByActionFlg = 18446744073709551614UL;
			item27.changedActionFlg = 2UL;
			item27.reduceActionFlg = 1UL;
			item27.forceForward = true;
			item27.name = Data.sp.m_rs.GetScenarioSQText(2, 87, -1);
			item27.needSelect = -1;
			item27.priority = 10000;
			item27.SelectUser = ScenarioSteps.Instance.ResultCheck;
			item27.DoIt = ScenarioSteps.Instance.ResultScene;
			item27.DoAfter = ScenarioSteps.Instance.ResultNoneA;
			item27.FinAtHere = ScenarioSteps.Instance.ResultNoneB;
			this.actions.Add(item27);
			ScenarioContents.ActionContents item28 = default(ScenarioContents.ActionContents);
			item28.Initialize();
			item28.canPlayByState = 67108864UL;
			// Entries 28, 29 and 30 require bit 1 with block mask ~2UL and reduce bit 0. They
			// differ in changedActionFlg: 0, 65535 (bits 0 to 15) and 4 (bit 2).
			item28.canPlayByActionFlg = 2UL;
			item28.canNotPlayByActionFlg = 18446744073709551613UL;
			item28.changedActionFlg = 0UL;
			item28.reduceActionFlg = 1UL;
			item28.forceForward = false;
			item28.name = Data.sp.m_rs.GetScenarioSQText(2, 93, -1);
			item28.needSelect = -1;
			item28.priority = 10000;
			item28.SelectUser = ScenarioSteps.Instance.TalkCheck;
			item28.DoIt = ScenarioSteps.Instance.TalkSpeak;
			item28.DoAfter = ScenarioSteps.Instance.TalkNoneA;
			item28.FinAtHere = ScenarioSteps.Instance.TalkNoneB;
			this.actions.Add(item28);
			ScenarioContents.ActionContents item29 = default(ScenarioContents.ActionContents);
			item29.Initialize();
			item29.canPlayByState = 67108864UL;
			item29.canPlayByActionFlg = 2UL;
			item29.canNotPlayByActionFlg = 18446744073709551613UL;
			item29.changedActionFlg = 65535UL;
			item29.reduceActionFlg = 1UL;
			item29.forceForward = false;
			item29.name = Data.sp.m_rs.GetScenarioSQText(2, 95, -1);
			item29.needSelect = 0;
			item29.priority = 10000;
			item29.SelectUser = ScenarioSteps.Instance.ConfessCheck;
			item29.DoIt = ScenarioSteps.Instance.ConfessScene;
			item29.DoAfter = ScenarioSteps.Instance.ConfessFinish;
			item29.FinAtHere = ScenarioSteps.Instance.ConfessSetState;
			this.actions.Add(item29);
			ScenarioContents.ActionContents item30 = default(ScenarioContents.ActionContents);
			item30.Initialize();
			item30.canPlayByState = 67108864UL;
			item30.canPlayByActionFlg = 2UL;
			item30.canNotPlayByActionFlg = 18446744073709551613UL;
			item30.changedActionFlg = 4UL;
			item30.reduceActionFlg = 1UL;
			item30.forceForward = false;
			item30.name = Data.sp.m_rs.GetScenarioSQText(2, 115, -1);
			item30.needSelect = 0;
			item30.priority = 10000;
			item30.SelectUser = ScenarioSteps.Instance.ConfessRetryCheck;
			// Entry 30's SelectUser comes from ScenarioSteps, but its other three callbacks are
			// bound to this scenario instance.
			item30.DoIt = this.ConfessRetryScene;
			item30.DoAfter = this.ConfessRetryRegisterMemory;
			item30.FinAtHere = this.ConfessRetryNone;
			this.actions.Add(item30);
			ScenarioContents.ActionContents item31 = default(ScenarioContents.ActionContents);
			item31.Initialize();
			item31.canPlayByState = 67108864UL;
			// Entries 31 and 32 repeat the bit-2 step of entries 7 to 9 under state bit 26: they
			// require bit 2, use block mask ~6UL and name bit 3.
			item31.canPlayByActionFlg = 4UL;
			item31.canNotPlayByActionFlg = 18446744073709551609UL;
			item31.changedActionFlg = 8UL;
			item31.reduceActionFlg = 0UL;
			item31.forceForward = false;
			item31.name = Data.sp.m_rs.GetScenarioSQText(2, 143, -1);
			item31.needSelect = 0;
			item31.priority = 10000;
			// All four callbacks of entry 31 are bound to this scenario instance.
			item31.SelectUser = this.AftermathCheck;
			item31.DoIt = this.AftermathScene;
			item31.DoAfter = this.AftermathFinish;
			item31.FinAtHere = this.AftermathSetState;
			this.actions.Add(item31);
			ScenarioContents.ActionContents item32 = default(ScenarioContents.ActionContents);
			item32.Initialize();
			item32.canPlayByState = 67108864UL;
			item32.canPlayByActionFlg = 4UL;
			item32.canNotPlayByActionFlg = 18446744073709551609UL;
			item32.changedActionFlg = 8UL;
			item32.reduceActionFlg = 0UL;
			item32.forceForward = false;
			item32.name = Data.sp.m_rs.GetScenarioSQText(2, 150, -1);
			item32.needSelect = 0;
			item32.priority = 10000;
			// Entry 32 mixes three sources: SelectUser from this instance, DoIt from MeetingSteps,
			// and DoAfter and FinAtHere from EventHandlers.
			item32.SelectUser = this.BondAftermathCheck;
			item32.DoIt = MeetingSteps.Instance.BondAftermathScene;
			item32.DoAfter = EventHandlers.Instance.RegisterSelectionMemories;
			item32.FinAtHere = EventHandlers.Instance.EnterSelectedState;
			// This is the last Add; the list now holds 32 more entries than before SetParam ran.
			this.actions.Add(item32);
		}
	}
}
