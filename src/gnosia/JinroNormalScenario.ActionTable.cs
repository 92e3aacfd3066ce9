/*
 * Fills the scenario-level settings, then appends 29 ActionContents entries to actions in a fixed
 * order. Each entry starts from default plus Initialize. It then gets state and action-flag masks,
 * a name and optional nissi lines from text group 4, and four delegates: SelectUser, DoIt, DoAfter
 * and FinAtHere. The delegates are either this instance's own methods or methods of the three
 * static helper objects, which every scenario instance shares. The bits that one action's
 * changedActionFlg sets are the bits that other actions' canPlayByActionFlg ask for, which groups
 * the actions into follow-ups such as 1 to 5, 6 to 10 and 18 to 25.
 */
using System.Collections.Generic;

namespace gnosia
{
	public partial class JinroNormalScenario : ScenarioContents
	{
		// One instance of each nested class that holds action bodies.
		private static readonly ActionHandlers actionHandlers = new ActionHandlers();
		/// <summary>
		/// These fields are static, so every JinroNormalScenario uses the same three helper
		/// objects. SetParam binds their methods into each action's delegates.
		/// </summary>
		private static readonly CoAndFollowUpActions coAndFollowUpActions = new CoAndFollowUpActions();
		private static readonly NissiActions nissiActions = new NissiActions();

		/// <summary>
		/// Builds this scenario's settings and its ordered action list. The masks below are only
		/// ever assigned, never computed, so the bit layouts described in these comments are the
		/// whole of their meaning here.
		/// </summary>
		public override void SetParam(int sid)
		{
			// The sid argument is stored as this scenario's id, and nothing else in SetParam reads
			// it.
			id = sid;
			// This is the scenario's own priority. Action 14 sets a separate per-action priority
			// of 10 on its entry.
			priority = 0;
			absolute = true;
			// The three eating and hunger values are zero, and so are the three canOpenBy flag
			// masks that follow.
			reduceHarapeko = 0f;
			eatMain = 0f;
			eatTgt = 0f;
			canOpenByAllFlg = 0uL;
			canOpenBySceFlg = 0uL;
			canOpenByIndFlg = 0uL;
			// 16 is bit 4 alone, and 1048576 is bit 20 alone.
			canOpenByState = 16uL;
			// None of the canNotOpen or shouldClose flag masks in this block names a bit. Only
			// shouldCloseByState and shouldCloseBySceOnFlg carry values.
			canNotOpenByAllFlg = 0uL;
			canNotOpenBySceFlg = 0uL;
			canNotOpenByIndFlg = 0uL;
			shouldCloseByAllFlg = 0uL;
			shouldCloseBySceFlg = 0uL;
			shouldCloseByIndFlg = 0uL;
			shouldCloseByState = 1048576uL;
			// 8 is bit 3 and 3 is bits 0 and 1, so the open flags and the close flag share no bit.
			shouldCloseBySceOnFlg = 8uL;
			openSceOnFlg = 3u;
			selMainFlg = 0u;
			selTgtFlg = 0u;
			// Each list starts with a single 0 entry and is not left empty.
			peopleMainFlg = new List<int> { 0 };
			peopleTgtFlg = new List<int> { 0 };
			// ActionContents is assigned with default and then Initialize, so each action starts
			// from a fresh value. Only the fields set after Initialize differ between actions.
			ActionContents item = default(ActionContents);
			item.Initialize();
			// 768 is bits 8 and 9 (256 + 512). Every action except 15, 16, 17 and 29 uses this
			// state mask.
			item.canPlayByState = 768uL;
			item.canPlayByActionFlg = 1uL;
			// This is every bit except bit 0 (2^64 - 2). Together with canPlayByActionFlg = 1, it
			// makes bit 0 the only wanted flag. Actions 6, 13, 15, 18 and 19 repeat this pair.
			item.canNotPlayByActionFlg = 18446744073709551614uL;
			// Action 1 sets bit 1, which actions 2, 3 and 5 ask for. It reduces bit 0, the bit it
			// asked for itself. Actions 6, 13 and 15 pair the same reduce value of 1 with the same
			// wanted bit 0.
			item.changedActionFlg = 2uL;
			item.reduceActionFlg = 1uL;
			item.forceForward = false;
			// Names and log lines come from text group 4. Their indices must stay in step with the
			// entries of that group.
			item.name = Data.sp.m_rs.GetScenarioBaseText(4, 0);
			item.shoudShowCommandName = true;
			// needSelect 1 is shared by actions 1, 6, 18 and 19. Action 13 uses 2 and action 15
			// uses 3. Actions 17, 25, 26, 28 and 29 use -1, and all others use 0.
			item.needSelect = 1;
			// SelectUserAction1 is this instance's method. The other three delegates come from the
			// shared actionHandlers object.
			item.SelectUser = SelectUserAction1;
			item.DoIt = actionHandlers.SuspectStart;
			item.DoAfter = actionHandlers.SuspectResult;
			item.FinAtHere = actionHandlers.SuspectEnd;
			// This is the longest nissi list here, eight lines from text indices 1 to 8. Names
			// resume at index 9 for action 2.
			item.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 1),
				Data.sp.m_rs.GetScenarioBaseText(4, 2),
				Data.sp.m_rs.GetScenarioBaseText(4, 3),
				Data.sp.m_rs.GetScenarioBaseText(4, 4),
				Data.sp.m_rs.GetScenarioBaseText(4, 5),
				Data.sp.m_rs.GetScenarioBaseText(4, 6),
				Data.sp.m_rs.GetScenarioBaseText(4, 7),
				Data.sp.m_rs.GetScenarioBaseText(4, 8)
			};
			// The actions are added in a fixed order, so reordering the Add calls changes their
			// positions in the list.
			actions.Add(item);
			ActionContents item2 = default(ActionContents);
			item2.Initialize();
			item2.canPlayByState = 768uL;
			item2.canPlayByActionFlg = 2uL;
			// This mask leaves bit 1 clear, and bit 1 is the wanted flag here. The other actions
			// use the same pattern: their exclusion mask never covers their own wanted bit.
			item2.canNotPlayByActionFlg = 17365880163140632573uL;
			// Besides bit 1, the exclusion mask above also leaves bits 56 to 59 clear. Action 2
			// itself sets and reduces no action bit.
			item2.changedActionFlg = 0uL;
			item2.reduceActionFlg = 0uL;
			item2.forceForward = false;
			item2.name = Data.sp.m_rs.GetScenarioBaseText(4, 9);
			item2.needSelect = 0;
			item2.SelectUser = actionHandlers.FollowSuspectSelect;
			item2.DoIt = actionHandlers.FollowSuspectStart;
			item2.DoAfter = actionHandlers.FollowSuspectResult;
			item2.FinAtHere = actionHandlers.FollowSuspectEnd;
			actions.Add(item2);
			ActionContents item3 = default(ActionContents);
			item3.Initialize();
			item3.canPlayByState = 768uL;
			item3.canPlayByActionFlg = 2uL;
			// This leaves bits 1, 2, 56, 57, 58 and 63 clear, so neither the wanted bit 1 nor the
			// bit 2 this action sets is excluded.
			item3.canNotPlayByActionFlg = 8718968878589280249uL;
			// 12 is bits 2 and 3 (4 + 8). Action 4 then asks for 14, which is bits 1, 2 and 3.
			item3.changedActionFlg = 12uL;
			item3.reduceActionFlg = 0uL;
			item3.forceForward = false;
			item3.name = Data.sp.m_rs.GetScenarioBaseText(4, 10);
			item3.shoudShowCommandName = true;
			item3.needSelect = 0;
			item3.SelectUser = actionHandlers.HanronSelect;
			item3.DoIt = actionHandlers.HanronExecute;
			item3.DoAfter = actionHandlers.HanronRegisterLog;
			item3.FinAtHere = actionHandlers.HanronEnd;
			// Action 3's two nissi lines use text indices 11 and 12, right after its name at 10.
			item3.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 11),
				Data.sp.m_rs.GetScenarioBaseText(4, 12)
			};
			actions.Add(item3);
			ActionContents item4 = default(ActionContents);
			item4.Initialize();
			item4.canPlayByState = 768uL;
			item4.canPlayByActionFlg = 14uL;
			// The clear bits are 1, 2, 3, 56 to 59 and 63, so every bit of the wanted value 14
			// lies outside the exclusion set.
			item4.canNotPlayByActionFlg = 8142508126285856753uL;
			item4.changedActionFlg = 0uL;
			item4.reduceActionFlg = 0uL;
			item4.forceForward = false;
			item4.name = Data.sp.m_rs.GetScenarioBaseText(4, 13);
			item4.needSelect = 0;
			item4.SelectUser = actionHandlers.HanronTuizuiSelect;
			item4.DoIt = actionHandlers.HanronTuizuiExecute;
			item4.DoAfter = actionHandlers.HanronTuizuiRegisterLog;
			item4.FinAtHere = actionHandlers.HanronTuizuiEnd;
			actions.Add(item4);
			ActionContents item5 = default(ActionContents);
			item5.Initialize();
			item5.canPlayByState = 768uL;
			item5.canPlayByActionFlg = 2uL;
			// Bits 1, 2, 56 to 59 and 63 are clear here. Bit 3, which action 3 sets, stays in the
			// exclusion set for action 5.
			item5.canNotPlayByActionFlg = 8142508126285856761uL;
			item5.changedActionFlg = 4uL;
			item5.reduceActionFlg = 0uL;
			item5.forceForward = false;
			item5.name = Data.sp.m_rs.GetScenarioBaseText(4, 14);
			item5.shoudShowCommandName = true;
			item5.needSelect = 0;
			item5.SelectUser = actionHandlers.SuspectedSelect;
			item5.DoIt = actionHandlers.SuspectedExecute;
			item5.DoAfter = actionHandlers.SuspectedRegisterLog;
			item5.FinAtHere = actionHandlers.SuspectedEnd;
			actions.Add(item5);
			ActionContents item6 = default(ActionContents);
			item6.Initialize();
			item6.canPlayByState = 768uL;
			item6.canPlayByActionFlg = 1uL;
			item6.canNotPlayByActionFlg = 18446744073709551614uL;
			// 4096 is bit 12. Actions 7 to 10 want bit 12, so they mirror actions 2 to 5 on bit 12
			// in place of bit 1.
			item6.changedActionFlg = 4096uL;
			// Like action 1, action 6 reduces bit 0, the only bit it asks for, but it sets bit 12
			// instead of bit 1.
			item6.reduceActionFlg = 1uL;
			item6.forceForward = false;
			item6.name = Data.sp.m_rs.GetScenarioBaseText(4, 15);
			item6.shoudShowCommandName = true;
			item6.needSelect = 1;
			item6.SelectUser = actionHandlers.DefendSelect;
			// DefendSelect comes from actionHandlers, while DoIt, DoAfter and FinAtHere are this
			// instance's own Action6 methods.
			item6.DoIt = DoItAction6;
			item6.DoAfter = DoAfterAction6;
			item6.FinAtHere = FinAtHereAction6;
			item6.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 16),
				Data.sp.m_rs.GetScenarioBaseText(4, 17),
				Data.sp.m_rs.GetScenarioBaseText(4, 18)
			};
			actions.Add(item6);
			ActionContents item7 = default(ActionContents);
			item7.Initialize();
			item7.canPlayByState = 768uL;
			item7.canPlayByActionFlg = 4096uL;
			// The clear bits are 12 and 56 to 59, which is action 2's layout with bit 12 in place
			// of bit 1.
			item7.canNotPlayByActionFlg = 17365880163140628479uL;
			item7.changedActionFlg = 0uL;
			item7.reduceActionFlg = 0uL;
			item7.forceForward = false;
			item7.name = Data.sp.m_rs.GetScenarioBaseText(4, 19);
			item7.needSelect = 0;
			item7.SelectUser = SelectUserAction7;
			item7.DoIt = DoItAction7;
			item7.DoAfter = DoAfterAction7;
			item7.FinAtHere = FinAtHereAction7;
			actions.Add(item7);
			ActionContents item8 = default(ActionContents);
			item8.Initialize();
			item8.canPlayByState = 768uL;
			item8.canPlayByActionFlg = 4096uL;
			// Bits 2, 12, 56, 57, 58 and 63 are clear, matching action 3's mask with bit 12 in
			// place of bit 1.
			item8.canNotPlayByActionFlg = 8718968878589276155uL;
			// Like action 3, action 8 sets bits 2 and 3. Action 9 asks for these two bits together
			// with bit 12.
			item8.changedActionFlg = 12uL;
			item8.reduceActionFlg = 0uL;
			item8.forceForward = false;
			item8.name = Data.sp.m_rs.GetScenarioBaseText(4, 20);
			item8.shoudShowCommandName = true;
			item8.needSelect = 0;
			item8.SelectUser = SelectUserAction8;
			item8.DoIt = DoItAction8;
			item8.DoAfter = DoAfterAction8;
			item8.FinAtHere = FinAtHereAction8;
			item8.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 21)
			};
			actions.Add(item8);
			ActionContents item9 = default(ActionContents);
			item9.Initialize();
			item9.canPlayByState = 768uL;
			// 4108 is 4096 + 8 + 4, which means bits 12, 3 and 2. It matches action 4's 14 with
			// bit 12 in place of bit 1.
			item9.canPlayByActionFlg = 4108uL;
			// The clear bits are 2, 3, 12, 56 to 59 and 63, which covers all three wanted bits.
			item9.canNotPlayByActionFlg = 8142508126285852659uL;
			item9.changedActionFlg = 0uL;
			item9.reduceActionFlg = 0uL;
			item9.forceForward = false;
			item9.name = Data.sp.m_rs.GetScenarioBaseText(4, 22);
			item9.needSelect = 0;
			item9.SelectUser = SelectUserAction9;
			// Action 9 keeps its own SelectUserAction9 but takes the other three delegates from
			// coAndFollowUpActions.
			item9.DoIt = coAndFollowUpActions.DoKabaiHanronTuizui;
			item9.DoAfter = coAndFollowUpActions.FinishKabaiHanronTuizui;
			item9.FinAtHere = coAndFollowUpActions.EndKabaiHanronTuizui;
			actions.Add(item9);
			ActionContents item10 = default(ActionContents);
			item10.Initialize();
			item10.canPlayByState = 768uL;
			item10.canPlayByActionFlg = 4096uL;
			// Among the low bits, only bit 12 is clear here, plus bits 56 to 59 and 63. Action 5's
			// mask also left bit 2 clear, so the two masks differ there.
			item10.canNotPlayByActionFlg = 8142508126285852671uL;
			// Sets bit 2, the same change that action 5 makes.
			item10.changedActionFlg = 4uL;
			item10.reduceActionFlg = 0uL;
			item10.forceForward = false;
			item10.name = Data.sp.m_rs.GetScenarioBaseText(4, 23);
			item10.shoudShowCommandName = true;
			item10.needSelect = 0;
			item10.SelectUser = coAndFollowUpActions.SelectDefendedReply;
			item10.DoIt = coAndFollowUpActions.DoDefendedReply;
			item10.DoAfter = coAndFollowUpActions.FinishDefendedReply;
			item10.FinAtHere = coAndFollowUpActions.EndDefendedReply;
			actions.Add(item10);
			ActionContents item11 = default(ActionContents);
			item11.Initialize();
			item11.canPlayByState = 768uL;
			// Action 11 names no wanted bit. Its exclusion mask leaves bits 1, 12 and 56 to 58
			// clear.
			item11.canPlayByActionFlg = 0uL;
			item11.canNotPlayByActionFlg = 17942340915444051965uL;
			// 576460752303423490 is 2^59 + 2, so bits 59 and 1.
			item11.changedActionFlg = 576460752303423490uL;
			// 72057594037927932 is 2^56 - 4, which covers bits 2 through 55.
			item11.reduceActionFlg = 72057594037927932uL;
			item11.forceForward = false;
			item11.name = Data.sp.m_rs.GetScenarioBaseText(4, 24);
			item11.shoudShowCommandName = true;
			item11.needSelect = 0;
			// All four delegates come from the shared coAndFollowUpActions object, from its
			// SuspectSpeaker group.
			item11.SelectUser = coAndFollowUpActions.SelectSuspectSpeaker;
			item11.DoIt = coAndFollowUpActions.DoSuspectSpeaker;
			item11.DoAfter = coAndFollowUpActions.FinishSuspectSpeaker;
			item11.FinAtHere = coAndFollowUpActions.EndSuspectSpeaker;
			item11.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 25)
			};
			actions.Add(item11);
			ActionContents item12 = default(ActionContents);
			item12.Initialize();
			item12.canPlayByState = 768uL;
			// 4611686018427387905 is 2^62 + 1, so bits 62 and 0.
			item12.canPlayByActionFlg = 4611686018427387905uL;
			// This is every bit except bits 0 and 62, the same two bits that canPlayByActionFlg
			// names.
			item12.canNotPlayByActionFlg = 13835058055282163710uL;
			// Action 12 sets bit 1, the same bit that action 1 sets.
			item12.changedActionFlg = 2uL;
			item12.reduceActionFlg = 0uL;
			item12.forceForward = false;
			item12.name = Data.sp.m_rs.GetScenarioBaseText(4, 26);
			item12.needSelect = 0;
			// All four delegates come from coAndFollowUpActions. Action 27 reuses FinishTohyo and
			// EndTohyo from this group.
			item12.SelectUser = coAndFollowUpActions.SelectTohyo;
			item12.DoIt = coAndFollowUpActions.DoTohyo;
			item12.DoAfter = coAndFollowUpActions.FinishTohyo;
			item12.FinAtHere = coAndFollowUpActions.EndTohyo;
			actions.Add(item12);
			ActionContents item13 = default(ActionContents);
			item13.Initialize();
			item13.canPlayByState = 768uL;
			item13.canPlayByActionFlg = 1uL;
			item13.canNotPlayByActionFlg = 18446744073709551614uL;
			// Bit 4 set here is the bit that action 14 asks for. Action 16 sets the same bit.
			item13.changedActionFlg = 16uL;
			item13.reduceActionFlg = 1uL;
			item13.forceForward = false;
			item13.name = Data.sp.m_rs.GetScenarioBaseText(4, 27);
			item13.shoudShowCommandName = true;
			item13.needSelect = 2;
			// Action 13 pairs its own three methods with the shared ResetClipAnim. Actions 16, 26
			// and 29 also use ResetClipAnim as FinAtHere.
			item13.SelectUser = SelectUserAction13;
			item13.DoIt = DoItAction13;
			item13.DoAfter = DoAfterAction13;
			item13.FinAtHere = ResetClipAnim;
			item13.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 28)
			};
			actions.Add(item13);
			ActionContents item14 = default(ActionContents);
			item14.Initialize();
			item14.canPlayByState = 768uL;
			item14.canPlayByActionFlg = 16uL;
			// Bits 4, 5, 56 to 59 and 63 are clear. This keeps the wanted bit 4 and the bit 5 that
			// action 15 sets out of the exclusion set.
			item14.canNotPlayByActionFlg = 8142508126285856719uL;
			item14.changedActionFlg = 0uL;
			item14.reduceActionFlg = 0uL;
			item14.forceForward = false;
			// priority is also assigned again below with the same value 10. Both assignments must
			// be changed together.
			item14.priority = 10;
			item14.name = Data.sp.m_rs.GetScenarioBaseText(4, 29);
			item14.shoudShowCommandName = true;
			item14.needSelect = 0;
			item14.priority = 10;
			item14.SelectUser = SelectUserAction14;
			// The counter-claim body comes from coAndFollowUpActions, while candidate selection
			// stays in this instance's SelectUserAction14.
			item14.DoIt = coAndFollowUpActions.DoCounterCo;
			item14.DoAfter = coAndFollowUpActions.FinishCounterCo;
			item14.FinAtHere = coAndFollowUpActions.EndCounterCo;
			item14.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 30)
			};
			actions.Add(item14);
			ActionContents item15 = default(ActionContents);
			item15.Initialize();
			// 256 is bit 8 alone. Actions 15 to 17 use this narrower state mask instead of 768.
			item15.canPlayByState = 256uL;
			item15.canPlayByActionFlg = 1uL;
			item15.canNotPlayByActionFlg = 18446744073709551614uL;
			// 32 is bit 5, and it is the bit that actions 16 and 17 want.
			item15.changedActionFlg = 32uL;
			item15.reduceActionFlg = 1uL;
			item15.forceForward = false;
			item15.name = Data.sp.m_rs.GetScenarioBaseText(4, 31);
			item15.shoudShowCommandName = true;
			item15.needSelect = 3;
			// All four delegates of action 15 are the CoRequest methods of coAndFollowUpActions.
			item15.SelectUser = coAndFollowUpActions.SelectCoRequest;
			item15.DoIt = coAndFollowUpActions.DoCoRequest;
			item15.DoAfter = coAndFollowUpActions.FinishCoRequest;
			item15.FinAtHere = coAndFollowUpActions.EndCoRequest;
			item15.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 32)
			};
			actions.Add(item15);
			ActionContents item16 = default(ActionContents);
			item16.Initialize();
			item16.canPlayByState = 256uL;
			item16.canPlayByActionFlg = 32uL;
			// This is every bit except bit 5 (2^64 - 33).
			item16.canNotPlayByActionFlg = 18446744073709551583uL;
			// Action 16 sets bit 4, the bit action 14 wants, just as action 13 does.
			item16.changedActionFlg = 16uL;
			item16.reduceActionFlg = 0uL;
			item16.forceForward = false;
			item16.name = Data.sp.m_rs.GetScenarioBaseText(4, 33);
			item16.shoudShowCommandName = true;
			item16.needSelect = 0;
			item16.SelectUser = coAndFollowUpActions.SelectCo;
			item16.DoIt = coAndFollowUpActions.DoCo;
			// DoAfterAction16 is this instance's method, while selection and the claim itself come
			// from the shared helper.
			item16.DoAfter = DoAfterAction16;
			item16.FinAtHere = ResetClipAnim;
			item16.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 34)
			};
			actions.Add(item16);
			ActionContents item17 = default(ActionContents);
			item17.Initialize();
			item17.canPlayByState = 256uL;
			item17.canPlayByActionFlg = 32uL;
			item17.canNotPlayByActionFlg = 18446744073709551583uL;
			// 72057594037927920 is 2^56 - 16, which covers bits 4 through 55.
			item17.changedActionFlg = 72057594037927920uL;
			item17.reduceActionFlg = 0uL;
			item17.forceForward = false;
			item17.name = Data.sp.m_rs.GetScenarioBaseText(4, 35);
			item17.needSelect = -1;
			item17.SelectUser = SelectUserAction17;
			item17.DoIt = DoItAction17;
			// DoAfterNone and FinAtHereNone fill the last two delegates. Action 25 also uses
			// DoAfterNone, and action 28 also uses FinAtHereNone.
			item17.DoAfter = DoAfterNone;
			item17.FinAtHere = FinAtHereNone;
			actions.Add(item17);
			ActionContents item18 = default(ActionContents);
			item18.Initialize();
			item18.canPlayByState = 768uL;
			item18.canPlayByActionFlg = 1uL;
			item18.canNotPlayByActionFlg = 18446744073709551614uL;
			// 256 is bit 8 and 512 on action 19 is bit 9. Actions 20 to 23 want one of these bits.
			item18.changedActionFlg = 256uL;
			item18.reduceActionFlg = 0uL;
			item18.forceForward = false;
			// The name index here is 37, which skips 36. The nissi lines below use 39 and 40,
			// which skips 38.
			item18.name = Data.sp.m_rs.GetScenarioBaseText(4, 37);
			item18.shoudShowCommandName = true;
			item18.needSelect = 1;
			item18.SelectUser = SelectUserAction18;
			item18.DoIt = DoItAction18;
			item18.DoAfter = DoAfterAction18;
			item18.FinAtHere = FinAtHereAction18;
			item18.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 39),
				Data.sp.m_rs.GetScenarioBaseText(4, 40)
			};
			actions.Add(item18);
			ActionContents item19 = default(ActionContents);
			item19.Initialize();
			item19.canPlayByState = 768uL;
			item19.canPlayByActionFlg = 1uL;
			item19.canNotPlayByActionFlg = 18446744073709551614uL;
			item19.changedActionFlg = 512uL;
			item19.reduceActionFlg = 0uL;
			item19.forceForward = false;
			// The name is at index 41 and the nissi lines run from 43 to 49, which skips 42.
			item19.name = Data.sp.m_rs.GetScenarioBaseText(4, 41);
			item19.shoudShowCommandName = true;
			item19.needSelect = 1;
			item19.SelectUser = SelectUserAction19;
			item19.DoIt = DoItAction19;
			// NissiSecretDo and NissiSecretSet end this action, and action 20 then selects with
			// NissiSecretMove. Each of actions 20 to 23 likewise pairs one stage's Move and Scene
			// with the next stage's Do and Set.
			item19.DoAfter = nissiActions.NissiSecretDo;
			item19.FinAtHere = nissiActions.NissiSecretSet;
			item19.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 43),
				Data.sp.m_rs.GetScenarioBaseText(4, 44),
				Data.sp.m_rs.GetScenarioBaseText(4, 45),
				Data.sp.m_rs.GetScenarioBaseText(4, 46),
				Data.sp.m_rs.GetScenarioBaseText(4, 47),
				Data.sp.m_rs.GetScenarioBaseText(4, 48),
				Data.sp.m_rs.GetScenarioBaseText(4, 49)
			};
			actions.Add(item19);
			ActionContents item20 = default(ActionContents);
			item20.Initialize();
			item20.canPlayByState = 768uL;
			item20.canPlayByActionFlg = 256uL;
			// This is every bit except bits 1, 8 and 9 (2^64 - 770, where 770 = 512 + 256 + 2).
			item20.canNotPlayByActionFlg = 18446744073709550846uL;
			// 281474976710655 is 2^48 - 1, which covers bits 0 through 47. Actions 20 to 25 all
			// use this change mask.
			item20.changedActionFlg = 281474976710655uL;
			// reduceActionFlg 1 is used by actions 20 to 26 and 28. Action 27 uses 0.
			item20.reduceActionFlg = 1uL;
			item20.forceForward = false;
			item20.name = Data.sp.m_rs.GetScenarioBaseText(4, 50);
			item20.shoudShowCommandName = true;
			item20.needSelect = 0;
			item20.SelectUser = nissiActions.NissiSecretMove;
			item20.DoIt = nissiActions.NissiSecretScene;
			item20.DoAfter = nissiActions.NissiPollutionDo;
			item20.FinAtHere = nissiActions.NissiPollutionSet;
			item20.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 51)
			};
			actions.Add(item20);
			ActionContents item21 = default(ActionContents);
			item21.Initialize();
			item21.canPlayByState = 768uL;
			item21.canPlayByActionFlg = 256uL;
			// Action 21 repeats action 20's masks exactly. Only its text indices and its Nissi
			// delegates differ.
			item21.canNotPlayByActionFlg = 18446744073709550846uL;
			item21.changedActionFlg = 281474976710655uL;
			item21.reduceActionFlg = 1uL;
			item21.forceForward = false;
			item21.name = Data.sp.m_rs.GetScenarioBaseText(4, 52);
			item21.shoudShowCommandName = true;
			item21.needSelect = 0;
			item21.SelectUser = nissiActions.NissiPollutionMove;
			item21.DoIt = nissiActions.NissiPollutionScene;
			item21.DoAfter = nissiActions.NissiSuspiciousDo;
			item21.FinAtHere = nissiActions.NissiSuspiciousSet;
			item21.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 53)
			};
			actions.Add(item21);
			ActionContents item22 = default(ActionContents);
			item22.Initialize();
			item22.canPlayByState = 768uL;
			// Actions 22 and 23 ask for bit 9, which action 19 sets. Actions 20 and 21 ask for bit
			// 8, which action 18 sets.
			item22.canPlayByActionFlg = 512uL;
			item22.canNotPlayByActionFlg = 18446744073709550846uL;
			item22.changedActionFlg = 281474976710655uL;
			item22.reduceActionFlg = 1uL;
			item22.forceForward = false;
			item22.name = Data.sp.m_rs.GetScenarioBaseText(4, 54);
			item22.shoudShowCommandName = true;
			item22.needSelect = 0;
			item22.SelectUser = nissiActions.NissiSuspiciousMove;
			item22.DoIt = nissiActions.NissiSuspiciousScene;
			item22.DoAfter = nissiActions.NissiExposedDo;
			item22.FinAtHere = nissiActions.NissiExposedSet;
			item22.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 55)
			};
			actions.Add(item22);
			ActionContents item23 = default(ActionContents);
			item23.Initialize();
			item23.canPlayByState = 768uL;
			item23.canPlayByActionFlg = 512uL;
			item23.canNotPlayByActionFlg = 18446744073709550846uL;
			item23.changedActionFlg = 281474976710655uL;
			item23.reduceActionFlg = 1uL;
			item23.forceForward = false;
			item23.name = Data.sp.m_rs.GetScenarioBaseText(4, 56);
			item23.shoudShowCommandName = true;
			item23.needSelect = 0;
			item23.SelectUser = nissiActions.NissiExposedMove;
			item23.DoIt = nissiActions.NissiExposedScene;
			item23.DoAfter = nissiActions.NissiSuspiciousReplyDo;
			item23.FinAtHere = nissiActions.NissiSuspiciousReplySet;
			item23.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 57)
			};
			actions.Add(item23);
			ActionContents item24 = default(ActionContents);
			item24.Initialize();
			item24.canPlayByState = 768uL;
			// 9223372036854776064 is 2^63 + 256, so bits 63 and 8.
			item24.canPlayByActionFlg = 9223372036854776064uL;
			// 9223372036854775038 is 2^63 - 770, which covers bits 0 through 62 except bits 1, 8
			// and 9.
			item24.canNotPlayByActionFlg = 9223372036854775038uL;
			item24.changedActionFlg = 281474976710655uL;
			item24.reduceActionFlg = 1uL;
			item24.forceForward = false;
			item24.name = Data.sp.m_rs.GetScenarioBaseText(4, 58);
			item24.needSelect = 0;
			item24.SelectUser = nissiActions.NissiSuspiciousReplyMove;
			// Action 24 uses its own DoIt and DoAfter. It shares NissiSuspiciousReplySet as
			// FinAtHere with actions 23 and 25.
			item24.DoIt = DoItAction24;
			item24.DoAfter = DoAfterAction24;
			item24.FinAtHere = nissiActions.NissiSuspiciousReplySet;
			actions.Add(item24);
			ActionContents item25 = default(ActionContents);
			item25.Initialize();
			item25.canPlayByState = 768uL;
			// 9223372036854776320 is 2^63 + 512, so bits 63 and 9.
			item25.canPlayByActionFlg = 9223372036854776320uL;
			// This is the same exclusion mask as action 24. Only the second wanted bit differs, 9
			// here instead of 8.
			item25.canNotPlayByActionFlg = 9223372036854775038uL;
			item25.changedActionFlg = 281474976710655uL;
			item25.reduceActionFlg = 1uL;
			item25.forceForward = false;
			item25.name = Data.sp.m_rs.GetScenarioBaseText(4, 59);
			item25.needSelect = -1;
			item25.SelectUser = SelectUserAction25;
			item25.DoIt = DoItAction25;
			item25.DoAfter = DoAfterNone;
			item25.FinAtHere = nissiActions.NissiSuspiciousReplySet;
			actions.Add(item25);
			ActionContents item26 = default(ActionContents);
			item26.Initialize();
			item26.canPlayByState = 768uL;
			// 9223372036854775809 is 2^63 + 1, so bits 63 and 0.
			item26.canPlayByActionFlg = 9223372036854775809uL;
			// 9223372036854775806 is 2^63 - 2, which covers bits 1 through 62.
			item26.canNotPlayByActionFlg = 9223372036854775806uL;
			// 262144 is bit 18, and it is the bit that action 27 wants.
			item26.changedActionFlg = 262144uL;
			item26.reduceActionFlg = 1uL;
			item26.forceForward = false;
			item26.name = Data.sp.m_rs.GetScenarioBaseText(4, 61);
			item26.needSelect = -1;
			item26.SelectUser = SelectUserAction26;
			item26.DoIt = DoItAction26;
			// Action 26 uses its own SelectUser, DoIt and DoAfter together with the shared
			// ResetClipAnim.
			item26.DoAfter = DoAfterAction26;
			item26.FinAtHere = ResetClipAnim;
			actions.Add(item26);
			ActionContents item27 = default(ActionContents);
			item27.Initialize();
			item27.canPlayByState = 768uL;
			item27.canPlayByActionFlg = 262144uL;
			// 9223372036854513663 is 2^63 - 1 - 262144, which covers bits 0 through 62 except bit
			// 18.
			item27.canNotPlayByActionFlg = 9223372036854513663uL;
			// 72057594037927935 is 2^56 - 1, which covers bits 0 through 55.
			item27.changedActionFlg = 72057594037927935uL;
			item27.reduceActionFlg = 0uL;
			item27.forceForward = false;
			item27.name = Data.sp.m_rs.GetScenarioBaseText(4, 62);
			item27.needSelect = 0;
			item27.SelectUser = SelectUserAction27;
			item27.DoIt = DoItAction27;
			// After its own DoItAction27, action 27 reuses action 12's FinishTohyo and EndTohyo.
			item27.DoAfter = coAndFollowUpActions.FinishTohyo;
			item27.FinAtHere = coAndFollowUpActions.EndTohyo;
			actions.Add(item27);
			ActionContents item28 = default(ActionContents);
			item28.Initialize();
			item28.canPlayByState = 768uL;
			// Action 28 repeats action 26's wanted and excluded masks but sets no bit.
			item28.canPlayByActionFlg = 9223372036854775809uL;
			item28.canNotPlayByActionFlg = 9223372036854775806uL;
			item28.changedActionFlg = 0uL;
			item28.reduceActionFlg = 1uL;
			item28.forceForward = false;
			item28.name = Data.sp.m_rs.GetScenarioBaseText(4, 64);
			item28.needSelect = -1;
			item28.SelectUser = SelectUserAction28;
			item28.DoIt = DoItAction28;
			item28.DoAfter = DoAfterAction28;
			item28.FinAtHere = FinAtHereNone;
			actions.Add(item28);
			ActionContents item29 = default(ActionContents);
			item29.Initialize();
			// 896 is bits 7, 8 and 9 (128 + 256 + 512). This is the only state mask here that
			// includes bit 7.
			item29.canPlayByState = 896uL;
			// Besides action 11, this is the only action whose canPlayByActionFlg is 0.
			item29.canPlayByActionFlg = 0uL;
			// 4611686018427387905 is bits 62 and 0, the same value as action 12's
			// canPlayByActionFlg.
			item29.canNotPlayByActionFlg = 4611686018427387905uL;
			// 72057594037927936 is 2^56, so bit 56 alone.
			item29.changedActionFlg = 72057594037927936uL;
			item29.reduceActionFlg = 0uL;
			// This is the only action here with forceForward set to true.
			item29.forceForward = true;
			item29.name = Data.sp.m_rs.GetScenarioBaseText(4, 65);
			item29.needSelect = -1;
			item29.SelectUser = SelectUserAction29;
			item29.DoIt = DoItAction29;
			item29.DoAfter = DoAfterAction29;
			item29.FinAtHere = ResetClipAnim;
			item29.nissi = new List<string>
			{
				Data.sp.m_rs.GetScenarioBaseText(4, 67)
			};
			// This Add appends action 29 as the last of the 29 entries this call adds.
			actions.Add(item29);
		}
	}
}
