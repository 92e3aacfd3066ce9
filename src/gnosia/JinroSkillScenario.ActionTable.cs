/*
 * Sets this scenario's fixed opening and closing flag masks and builds its table of 39
 * ActionContents entries, appended to actions in one pass through SetParam. Each entry pairs bit
 * masks on state and action flags with four callbacks: SelectUser, DoIt, DoAfter and FinAtHere.
 * The callbacks come from this class and from three static helper objects. Entries are linked only
 * through bit values: a starter entry writes a bit in changedActionFlg, and follow-up entries list
 * that same bit in canPlayByActionFlg, as entry 1's 64 is listed by entries 2 to 4. Command names
 * and nissi texts come from text group 16, selected by index.
 */
using System.Collections.Generic;

namespace gnosia
{
    public partial class JinroSkillScenario : ScenarioContents
    {
        // One instance of each nested class that holds action bodies.
        private static readonly SkillHandlers skillHandlers = new SkillHandlers();
        /// <summary>
        /// This field and the two beside it are static, so every JinroSkillScenario instance binds
        /// its table entries to the same three helper objects. Any state those objects keep is
        /// shared by all instances rather than owned by one scenario.
        /// </summary>
        private static readonly SkillSteps skillSteps = new SkillSteps();
        private static readonly SkillActions skillActions = new SkillActions();

        /// <summary>
        /// Stores sid as id, resets every scenario-level field to a fixed constant and then appends
        /// 39 entries. The entries are added to actions and the list is not cleared first, so they
        /// land after whatever actions already holds. Every name and nissi text is fetched from
        /// Data.sp.m_rs during this call, so SetParam depends on that text source at call time.
        /// Apart from sid, no input changes the result.
        /// </summary>
        public override void SetParam(int sid)
        {
            this.id = sid;
            this.priority = 0;
            this.absolute = true;
            // Both lists are built new on each call, each holding the single value 0, so no two
            // instances share a list object.
            this.peopleMainFlg = new List<int>{0};
            this.peopleTgtFlg = new List<int>{0};
            // All three float rates start at zero for this scenario.
            this.reduceHarapeko = 0.0f;
            this.eatMain = 0.0f;
            this.eatTgt = 0.0f;
            // The three canOpenBy flag masks and the three canNotOpenBy masks are all zero, so
            // only canOpenByState carries a value among the opening conditions.
            this.canOpenByAllFlg = 0UL;
            this.canOpenBySceFlg = 0UL;
            this.canOpenByIndFlg = 0UL;
            // The value 16 is bit 4 alone.
            this.canOpenByState = 16UL;
            this.canNotOpenByAllFlg = 0UL;
            this.canNotOpenBySceFlg = 0UL;
            this.canNotOpenByIndFlg = 0UL;
            // The three shouldCloseBy flag masks are zero, so closing here is driven only by the
            // state mask and by shouldCloseBySceOnFlg below.
            this.shouldCloseByAllFlg = 0UL;
            this.shouldCloseBySceFlg = 0UL;
            this.shouldCloseByIndFlg = 0UL;
            // The value 1048576 is 2^20, bit 20 alone.
            this.shouldCloseByState = 1048576UL;
            this.shouldCloseBySceOnFlg = 8UL;
            // The 8 on the line above is bit 3 alone, and 3 here is bits 0 and 1 together.
            this.openSceOnFlg = 3U;
            this.selMainFlg = 0U;
            this.selTgtFlg = 0U;
            // Every entry follows the same pattern: default value, then Initialize, then field
            // assignments, then Add. Any field an entry does not assign keeps whatever Initialize
            // leaves. This applies to shoudShowCommandName and nissi on the entries that skip
            // them. Entries are numbered in these comments by the order they are added, matching
            // item, item2 up to item39.
            ActionContents item = default(ActionContents);
            item.Initialize();
            // The value 256 is bit 8. Entries 1 to 14 and entry 25 use it. Entries 15 to 24 and 26
            // to 39 use 768, which is bits 8 and 9.
            item.canPlayByState = 256UL;
            item.canPlayByActionFlg = 1UL;
            // The value 18446744073709551614 equals ~1UL: every bit set except bit 0, the one bit
            // canPlayByActionFlg lists. Entries 6, 10, 15, 21 and 25 use the same 1 and ~1 pair
            // and also set reduceActionFlg to 1, so they form the group of starter entries.
            item.canNotPlayByActionFlg = 18446744073709551614UL;
            // The value 64 is bit 6, the exact value entries 2, 3 and 4 list in
            // canPlayByActionFlg. Entry 5 lists 192, which is 64 plus 128.
            item.changedActionFlg = 64UL;
            item.reduceActionFlg = 1UL;
            item.forceForward = false;
            // Both texts come from group 16. The name uses index 0 and the single nissi line uses
            // index 1. The other entries continue through higher indexes of the same group.
            item.name = Data.sp.m_rs.GetScenarioBaseText(16, 0);
            item.shoudShowCommandName = true;
            // The needSelect values across the table are 0, -1, 1, 4 and 5, and each is stored
            // unchanged. Entry 10 alone uses 4, and entry 38 alone uses 5.
            item.needSelect = 0;
            // The four delegates are bound to methods of this class or of its nested step
            // classes. Renaming or removing any of them breaks this table at compile time.
            item.SelectUser = new ActionContents._SelectUser(this.SkillSelect);
            item.DoIt = new ActionContents._DoIt(this.SkillDoitFirst);
            item.DoAfter = new ActionContents._DoAfter(this.SkillDoitLast);
            // AfterSayNingenOrZatsudan is also entry 6's FinAtHere, so a change to it affects both
            // entries.
            item.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterSayNingenOrZatsudan);
            item.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 1)};
            this.actions.Add(item);
            ActionContents item2 = default(ActionContents);
            item2.Initialize();
            item2.canPlayByState = 256UL;
            item2.canPlayByActionFlg = 64UL;
            // The value 17365880163140632511 is the complement of 1080863910568919104. That number
            // is 15×2^56 + 64, so the mask has every bit set except bit 6 and bits 56 to 59.
            // Entries 5, 7 to 9, 11, 16, 17, 22 and 26 to 28 build their masks the same way, using
            // their own canPlay bits in place of 64.
            item2.canNotPlayByActionFlg = 17365880163140632511UL;
            // The value 281474976710655 is 2^48 - 1, which sets all 48 low bits. Entry 5 uses the
            // same value.
            item2.changedActionFlg = 281474976710655UL;
            item2.reduceActionFlg = 0UL;
            item2.forceForward = false;
            item2.name = Data.sp.m_rs.GetScenarioBaseText(16, 2);
            item2.needSelect = -1;
            item2.SelectUser = new ActionContents._SelectUser(this.FindWerewolfSelect);
            item2.DoIt = new ActionContents._DoIt(this.FindWerewolfDoitFirst);
            item2.DoAfter = new ActionContents._DoAfter(this.FindWerewolfDoitLast);
            // AfterFindWerewolfOrZatsudanResult is also entry 9's FinAtHere.
            item2.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterFindWerewolfOrZatsudanResult);
            item2.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 5)};
            this.actions.Add(item2);
            ActionContents item3 = default(ActionContents);
            item3.Initialize();
            item3.canPlayByState = 256UL;
            item3.canPlayByActionFlg = 64UL;
            item3.canNotPlayByActionFlg = 17365880163140632511UL;
            // Entry 3 writes no action bits and sets no nissi text. Its masks match entry 2's, so
            // it is available under the same conditions.
            item3.changedActionFlg = 0UL;
            item3.reduceActionFlg = 0UL;
            item3.forceForward = false;
            item3.name = Data.sp.m_rs.GetScenarioBaseText(16, 6);
            item3.needSelect = 0;
            item3.SelectUser = new ActionContents._SelectUser(this.ShieldUseSelect);
            item3.DoIt = new ActionContents._DoIt(this.ShieldUseDoitFirst);
            // EndShieldUseOrZatsudanJoin also serves as entry 7's DoAfter.
            item3.DoAfter = new ActionContents._DoAfter(skillHandlers.EndShieldUseOrZatsudanJoin);
            item3.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterShieldUse);
            this.actions.Add(item3);
            ActionContents item4 = default(ActionContents);
            item4.Initialize();
            item4.canPlayByState = 256UL;
            item4.canPlayByActionFlg = 64UL;
            item4.canNotPlayByActionFlg = 17365880163140632511UL;
            // The value 128 is bit 7. Entry 5's canPlay value of 192 contains it together with
            // entry 1's bit 6.
            item4.changedActionFlg = 128UL;
            item4.reduceActionFlg = 0UL;
            item4.forceForward = false;
            item4.shoudShowCommandName = true;
            item4.name = Data.sp.m_rs.GetScenarioBaseText(16, 7);
            item4.needSelect = 0;
            // All four callbacks of entry 4 are bound to the shared skillHandlers object, unlike
            // entries 1 to 3, which use methods of this instance.
            item4.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckSayNingenCounter);
            item4.DoIt = new ActionContents._DoIt(skillHandlers.RunSayNingenCounter);
            item4.DoAfter = new ActionContents._DoAfter(skillHandlers.EndSayNingenCounter);
            item4.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterSayNingenCounter);
            item4.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 8)};
            this.actions.Add(item4);
            ActionContents item5 = default(ActionContents);
            item5.Initialize();
            item5.canPlayByState = 256UL;
            item5.canPlayByActionFlg = 192UL;
            // The complement of 17365880163140632383 is 15×2^56 + 192. The mask therefore leaves
            // both bit 6 and bit 7 clear, and those are the two bits canPlayByActionFlg lists
            // here.
            item5.canNotPlayByActionFlg = 17365880163140632383UL;
            item5.changedActionFlg = 281474976710655UL;
            item5.reduceActionFlg = 0UL;
            item5.forceForward = false;
            item5.name = Data.sp.m_rs.GetScenarioBaseText(16, 9);
            item5.needSelect = -1;
            item5.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckSayNingenRetort);
            item5.DoIt = new ActionContents._DoIt(skillHandlers.RunSayNingenRetort);
            item5.DoAfter = new ActionContents._DoAfter(skillHandlers.EndSayNingenRetort);
            item5.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterSayNingenRetort);
            this.actions.Add(item5);
            ActionContents item6 = default(ActionContents);
            item6.Initialize();
            item6.canPlayByState = 256UL;
            item6.canPlayByActionFlg = 1UL;
            item6.canNotPlayByActionFlg = 18446744073709551614UL;
            // The value 1024 is bit 10, the bit entries 7, 8 and 9 list in canPlayByActionFlg.
            item6.changedActionFlg = 1024UL;
            item6.reduceActionFlg = 1UL;
            item6.forceForward = false;
            item6.name = Data.sp.m_rs.GetScenarioBaseText(16, 10);
            item6.shoudShowCommandName = true;
            item6.needSelect = 0;
            item6.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckZatsudan);
            item6.DoIt = new ActionContents._DoIt(skillHandlers.RunZatsudan);
            item6.DoAfter = new ActionContents._DoAfter(skillHandlers.EndZatsudan);
            item6.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterSayNingenOrZatsudan);
            // This is the only entry whose nissi holds more than one line. It uses indexes 11, 12
            // and 13 of group 16, in that order.
            item6.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 11), Data.sp.m_rs.GetScenarioBaseText(16, 12), Data.sp.m_rs.GetScenarioBaseText(16, 13)};
            this.actions.Add(item6);
            ActionContents item7 = default(ActionContents);
            item7.Initialize();
            item7.canPlayByState = 256UL;
            item7.canPlayByActionFlg = 1024UL;
            // The complement of 17365880163140631551 is 15×2^56 + 1024, so the mask clears only
            // bit 10 and bits 56 to 59. Entries 8 and 9 reuse this mask.
            item7.canNotPlayByActionFlg = 17365880163140631551UL;
            item7.changedActionFlg = 0UL;
            item7.reduceActionFlg = 0UL;
            item7.forceForward = false;
            item7.name = Data.sp.m_rs.GetScenarioBaseText(16, 14);
            item7.needSelect = 0;
            item7.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckZatsudanJoin);
            item7.DoIt = new ActionContents._DoIt(skillHandlers.RunZatsudanJoin);
            item7.DoAfter = new ActionContents._DoAfter(skillHandlers.EndShieldUseOrZatsudanJoin);
            item7.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterZatsudanJoin);
            this.actions.Add(item7);
            ActionContents item8 = default(ActionContents);
            item8.Initialize();
            item8.canPlayByState = 256UL;
            item8.canPlayByActionFlg = 1024UL;
            item8.canNotPlayByActionFlg = 17365880163140631551UL;
            // The value 72057594037927935 is 2^56 - 1, which sets every bit below bit 56. Entries
            // 9, 14, 16, 34 and 39 write the same value.
            item8.changedActionFlg = 72057594037927935UL;
            item8.reduceActionFlg = 0UL;
            item8.forceForward = false;
            item8.shoudShowCommandName = true;
            item8.name = Data.sp.m_rs.GetScenarioBaseText(16, 15);
            item8.needSelect = 0;
            item8.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckZatsudanBreakUp);
            item8.DoIt = new ActionContents._DoIt(skillHandlers.RunZatsudanBreakUp);
            item8.DoAfter = new ActionContents._DoAfter(skillHandlers.EndZatsudanBreakUp);
            item8.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterZatsudanBreakUp);
            this.actions.Add(item8);
            ActionContents item9 = default(ActionContents);
            item9.Initialize();
            item9.canPlayByState = 256UL;
            item9.canPlayByActionFlg = 1024UL;
            item9.canNotPlayByActionFlg = 17365880163140631551UL;
            item9.changedActionFlg = 72057594037927935UL;
            item9.reduceActionFlg = 0UL;
            item9.forceForward = false;
            item9.name = Data.sp.m_rs.GetScenarioBaseText(16, 16);
            item9.needSelect = -1;
            item9.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckZatsudanResult);
            item9.DoIt = new ActionContents._DoIt(skillHandlers.RunZatsudanResult);
            item9.DoAfter = new ActionContents._DoAfter(skillHandlers.EndZatsudanResult);
            item9.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterFindWerewolfOrZatsudanResult);
            this.actions.Add(item9);
            ActionContents item10 = default(ActionContents);
            item10.Initialize();
            item10.canPlayByState = 256UL;
            item10.canPlayByActionFlg = 1UL;
            item10.canNotPlayByActionFlg = 18446744073709551614UL;
            // The value 2048 is bit 11. Entries 11, 12 and 14 list it as canPlayByActionFlg, and
            // entry 13 lists 2060, which contains it.
            item10.changedActionFlg = 2048UL;
            item10.reduceActionFlg = 1UL;
            item10.forceForward = false;
            item10.name = Data.sp.m_rs.GetScenarioBaseText(16, 20);
            item10.shoudShowCommandName = true;
            item10.needSelect = 4;
            item10.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckRoller);
            item10.DoIt = new ActionContents._DoIt(skillHandlers.RunRoller);
            item10.DoAfter = new ActionContents._DoAfter(skillHandlers.EndRoller);
            item10.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterRoller);
            item10.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 21)};
            this.actions.Add(item10);
            ActionContents item11 = default(ActionContents);
            item11.Initialize();
            item11.canPlayByState = 256UL;
            item11.canPlayByActionFlg = 2048UL;
            item11.canNotPlayByActionFlg = 17365880163140630527UL;
            item11.changedActionFlg = 0UL;
            item11.reduceActionFlg = 0UL;
            item11.forceForward = false;
            item11.name = Data.sp.m_rs.GetScenarioBaseText(16, 22);
            item11.needSelect = 0;
            item11.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckRollerFollowUp);
            item11.DoIt = new ActionContents._DoIt(skillHandlers.RunRollerFollowUp);
            item11.DoAfter = new ActionContents._DoAfter(skillHandlers.EndRollerFollowUp);
            item11.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterRollerFollowUp);
            this.actions.Add(item11);
            ActionContents item12 = default(ActionContents);
            item12.Initialize();
            item12.canPlayByState = 256UL;
            item12.canPlayByActionFlg = 2048UL;
            // The complement of 8718968878589278203 is 2^63 + 7×2^56 + 2048 + 4. Compared with
            // entry 11's mask, this one also clears bits 63 and 2 but keeps bit 59 set. Entries 19
            // and 23 follow the same shape with their own starter bits.
            item12.canNotPlayByActionFlg = 8718968878589278203UL;
            // The value 12 is bits 2 and 3. Entry 13's canPlay value of 2060 is 2048 + 12, and
            // entries 19 and 23 write the same 12 for entries 20 and 24.
            item12.changedActionFlg = 12UL;
            item12.reduceActionFlg = 0UL;
            item12.forceForward = false;
            item12.shoudShowCommandName = true;
            item12.name = Data.sp.m_rs.GetScenarioBaseText(16, 23);
            item12.needSelect = 0;
            item12.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckRollerCounter);
            item12.DoIt = new ActionContents._DoIt(skillHandlers.RunRollerCounter);
            item12.DoAfter = new ActionContents._DoAfter(skillHandlers.EndRollerCounter);
            item12.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterRollerCounter);
            item12.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 24)};
            this.actions.Add(item12);
            ActionContents item13 = default(ActionContents);
            item13.Initialize();
            item13.canPlayByState = 256UL;
            item13.canPlayByActionFlg = 2060UL;
            // The complement of 8142508126285854707 is 2^63 + 15×2^56 + 2060. The mask therefore
            // clears bit 11, bits 2 and 3, bits 56 to 59 and bit 63.
            item13.canNotPlayByActionFlg = 8142508126285854707UL;
            item13.changedActionFlg = 0UL;
            item13.reduceActionFlg = 0UL;
            item13.forceForward = false;
            item13.name = Data.sp.m_rs.GetScenarioBaseText(16, 25);
            item13.needSelect = 0;
            item13.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckRollerCompromise);
            // The check callback comes from skillHandlers, while the other three steps of entry 13
            // are methods of this instance. Entry 14 uses methods of this instance for all four
            // steps.
            item13.DoIt = new ActionContents._DoIt(this.Roller_Compromise);
            item13.DoAfter = new ActionContents._DoAfter(this.Roller_CompromiseWait);
            item13.FinAtHere = new ActionContents._FinAtHere(this.Roller_CompromiseEnd);
            this.actions.Add(item13);
            ActionContents item14 = default(ActionContents);
            item14.Initialize();
            item14.canPlayByState = 256UL;
            item14.canPlayByActionFlg = 2048UL;
            // Entry 14 reuses entry 13's mask while listing only 2048, so bits 2 and 3 stay clear
            // in this mask as well.
            item14.canNotPlayByActionFlg = 8142508126285854707UL;
            item14.changedActionFlg = 72057594037927935UL;
            item14.reduceActionFlg = 0UL;
            item14.forceForward = false;
            item14.name = Data.sp.m_rs.GetScenarioBaseText(16, 26);
            item14.needSelect = -1;
            item14.SelectUser = new ActionContents._SelectUser(this.Roller_ResultPrepare);
            item14.DoIt = new ActionContents._DoIt(this.Roller_Result);
            item14.DoAfter = new ActionContents._DoAfter(this.Roller_ResultWait);
            item14.FinAtHere = new ActionContents._FinAtHere(this.Roller_ResultEnd);
            this.actions.Add(item14);
            ActionContents item15 = default(ActionContents);
            item15.Initialize();
            item15.canPlayByState = 768UL;
            item15.canPlayByActionFlg = 1UL;
            item15.canNotPlayByActionFlg = 18446744073709551614UL;
            // The value 32768 is bit 15. Entries 16 to 19 list it, and entry 20 lists 32780, which
            // contains it.
            item15.changedActionFlg = 32768UL;
            item15.reduceActionFlg = 1UL;
            item15.forceForward = false;
            item15.name = Data.sp.m_rs.GetScenarioBaseText(16, 27);
            item15.shoudShowCommandName = true;
            // Entries 21 and 25 also use needSelect 1.
            item15.needSelect = 1;
            item15.SelectUser = new ActionContents._SelectUser(this.DoTohyo_Check);
            item15.DoIt = new ActionContents._DoIt(this.DoTohyo_Play);
            item15.DoAfter = new ActionContents._DoAfter(this.DoTohyo_Record);
            item15.FinAtHere = new ActionContents._FinAtHere(this.DoTohyo_End);
            item15.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 28)};
            this.actions.Add(item15);
            ActionContents item16 = default(ActionContents);
            item16.Initialize();
            item16.canPlayByState = 768UL;
            item16.canPlayByActionFlg = 32768UL;
            // The complement of 17365880163140599807 is 15×2^56 + 32768. Entry 17 shares this
            // mask.
            item16.canNotPlayByActionFlg = 17365880163140599807UL;
            item16.changedActionFlg = 72057594037927935UL;
            item16.reduceActionFlg = 0UL;
            item16.forceForward = false;
            item16.name = Data.sp.m_rs.GetScenarioBaseText(16, 29);
            item16.shoudShowCommandName = true;
            item16.needSelect = -1;
            item16.SelectUser = new ActionContents._SelectUser(this.DoTohyoConfess_Check);
            item16.DoIt = new ActionContents._DoIt(this.DoTohyoConfess_Play);
            item16.DoAfter = new ActionContents._DoAfter(this.DoTohyoConfess_Result);
            item16.FinAtHere = new ActionContents._FinAtHere(this.DoTohyoConfess_End);
            this.actions.Add(item16);
            ActionContents item17 = default(ActionContents);
            item17.Initialize();
            item17.canPlayByState = 768UL;
            item17.canPlayByActionFlg = 32768UL;
            item17.canNotPlayByActionFlg = 17365880163140599807UL;
            item17.changedActionFlg = 0UL;
            item17.reduceActionFlg = 0UL;
            item17.forceForward = false;
            item17.name = Data.sp.m_rs.GetScenarioBaseText(16, 30);
            item17.needSelect = 0;
            item17.SelectUser = new ActionContents._SelectUser(this.DoTohyoFollow_Check);
            // Entry 17 takes its check from this instance, while its other three steps come from
            // skillSteps.
            item17.DoIt = new ActionContents._DoIt(skillSteps.RunVoteFollowUp);
            item17.DoAfter = new ActionContents._DoAfter(skillSteps.EndVoteFollowUp);
            item17.FinAtHere = new ActionContents._FinAtHere(skillSteps.AfterVoteFollowUp);
            this.actions.Add(item17);
            ActionContents item18 = default(ActionContents);
            item18.Initialize();
            item18.canPlayByState = 768UL;
            item18.canPlayByActionFlg = 32768UL;
            // The complement of 8142508126285823987 is 2^63 + 15×2^56 + 32768 + 12. Entry 20
            // reuses this mask with canPlay 32780, which is exactly the 32768 + 12 part.
            item18.canNotPlayByActionFlg = 8142508126285823987UL;
            item18.changedActionFlg = 4UL;
            item18.reduceActionFlg = 0UL;
            item18.forceForward = false;
            item18.name = Data.sp.m_rs.GetScenarioBaseText(16, 31);
            item18.shoudShowCommandName = true;
            item18.needSelect = 0;
            item18.SelectUser = new ActionContents._SelectUser(skillSteps.CheckVoteDefense);
            item18.DoIt = new ActionContents._DoIt(skillSteps.RunVoteDefense);
            item18.DoAfter = new ActionContents._DoAfter(skillSteps.EndVoteDefense);
            item18.FinAtHere = new ActionContents._FinAtHere(skillSteps.AfterVoteDefense);
            this.actions.Add(item18);
            ActionContents item19 = default(ActionContents);
            item19.Initialize();
            item19.canPlayByState = 768UL;
            item19.canPlayByActionFlg = 32768UL;
            // The complement of 8718968878589247483 is 2^63 + 7×2^56 + 32768 + 4. As with entry
            // 12, bit 59 and bit 3 stay set in the mask.
            item19.canNotPlayByActionFlg = 8718968878589247483UL;
            item19.changedActionFlg = 12UL;
            item19.reduceActionFlg = 0UL;
            item19.forceForward = false;
            item19.name = Data.sp.m_rs.GetScenarioBaseText(16, 32);
            item19.shoudShowCommandName = true;
            item19.needSelect = 0;
            item19.SelectUser = new ActionContents._SelectUser(skillSteps.CheckVoteCounter);
            item19.DoIt = new ActionContents._DoIt(skillSteps.RunVoteCounter);
            item19.DoAfter = new ActionContents._DoAfter(skillSteps.EndVoteCounter);
            item19.FinAtHere = new ActionContents._FinAtHere(skillSteps.AfterVoteCounter);
            item19.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 33)};
            this.actions.Add(item19);
            ActionContents item20 = default(ActionContents);
            item20.Initialize();
            item20.canPlayByState = 768UL;
            // The value 32780 is 32768 + 12: entry 15's bit 15 together with the bits 2 and 3 that
            // entry 19 writes.
            item20.canPlayByActionFlg = 32780UL;
            item20.canNotPlayByActionFlg = 8142508126285823987UL;
            item20.changedActionFlg = 0UL;
            item20.reduceActionFlg = 0UL;
            item20.forceForward = false;
            item20.name = Data.sp.m_rs.GetScenarioBaseText(16, 34);
            item20.needSelect = 0;
            item20.SelectUser = new ActionContents._SelectUser(skillSteps.CheckCounterFollowUp);
            item20.DoIt = new ActionContents._DoIt(skillSteps.RunCounterFollowUp);
            item20.DoAfter = new ActionContents._DoAfter(skillSteps.EndCounterFollowUp);
            item20.FinAtHere = new ActionContents._FinAtHere(skillSteps.AfterCounterFollowUp);
            this.actions.Add(item20);
            ActionContents item21 = default(ActionContents);
            item21.Initialize();
            item21.canPlayByState = 768UL;
            item21.canPlayByActionFlg = 1UL;
            item21.canNotPlayByActionFlg = 18446744073709551614UL;
            // The value 65536 is bit 16. Entries 22 and 23 list it, and entry 24 lists 65548.
            item21.changedActionFlg = 65536UL;
            item21.reduceActionFlg = 1UL;
            item21.forceForward = false;
            item21.name = Data.sp.m_rs.GetScenarioBaseText(16, 35);
            item21.shoudShowCommandName = true;
            item21.needSelect = 1;
            // The check callback comes from skillSteps, while the run, end and after steps come
            // from skillHandlers.
            item21.SelectUser = new ActionContents._SelectUser(skillSteps.CheckDontVote);
            item21.DoIt = new ActionContents._DoIt(skillHandlers.RunDontVote);
            item21.DoAfter = new ActionContents._DoAfter(skillHandlers.EndDontVote);
            item21.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterDontVote);
            item21.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 36)};
            this.actions.Add(item21);
            ActionContents item22 = default(ActionContents);
            item22.Initialize();
            item22.canPlayByState = 768UL;
            item22.canPlayByActionFlg = 65536UL;
            // The complement of 17365880163140567039 is 15×2^56 + 65536.
            item22.canNotPlayByActionFlg = 17365880163140567039UL;
            item22.changedActionFlg = 0UL;
            item22.reduceActionFlg = 0UL;
            item22.forceForward = false;
            item22.name = Data.sp.m_rs.GetScenarioBaseText(16, 37);
            item22.needSelect = 0;
            item22.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckDontVoteFollowUp);
            item22.DoIt = new ActionContents._DoIt(skillHandlers.RunDontVoteFollowUp);
            item22.DoAfter = new ActionContents._DoAfter(skillHandlers.EndDontVoteFollowUp);
            item22.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterDontVoteFollowUp);
            this.actions.Add(item22);
            ActionContents item23 = default(ActionContents);
            item23.Initialize();
            item23.canPlayByState = 768UL;
            item23.canPlayByActionFlg = 65536UL;
            // The complement of 8718968878589214715 is 2^63 + 7×2^56 + 65536 + 4, the same shape
            // as entries 12 and 19.
            item23.canNotPlayByActionFlg = 8718968878589214715UL;
            item23.changedActionFlg = 12UL;
            item23.reduceActionFlg = 0UL;
            item23.forceForward = false;
            item23.name = Data.sp.m_rs.GetScenarioBaseText(16, 38);
            item23.shoudShowCommandName = true;
            item23.needSelect = 0;
            item23.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckDontVoteCounter);
            item23.DoIt = new ActionContents._DoIt(skillHandlers.RunDontVoteCounter);
            item23.DoAfter = new ActionContents._DoAfter(skillHandlers.EndDontVoteCounter);
            item23.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterDontVoteCounter);
            item23.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 39)};
            this.actions.Add(item23);
            ActionContents item24 = default(ActionContents);
            item24.Initialize();
            item24.canPlayByState = 768UL;
            item24.canPlayByActionFlg = 65548UL;
            // The value 65548 is 65536 + 12. The complement of the mask is 2^63 + 15×2^56 + 65548.
            item24.canNotPlayByActionFlg = 8142508126285791219UL;
            item24.changedActionFlg = 0UL;
            item24.reduceActionFlg = 0UL;
            item24.forceForward = false;
            item24.name = Data.sp.m_rs.GetScenarioBaseText(16, 40);
            item24.needSelect = 0;
            item24.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckDontVoteCounterFollowUp);
            item24.DoIt = new ActionContents._DoIt(skillHandlers.RunDontVoteCounterFollowUp);
            item24.DoAfter = new ActionContents._DoAfter(skillHandlers.EndDontVoteCounterFollowUp);
            item24.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterDontVoteCounterFollowUp);
            this.actions.Add(item24);
            ActionContents item25 = default(ActionContents);
            item25.Initialize();
            // Entry 25 uses state mask 256, while its follow-up entries 26 to 28 use 768.
            item25.canPlayByState = 256UL;
            item25.canPlayByActionFlg = 1UL;
            item25.canNotPlayByActionFlg = 18446744073709551614UL;
            // The value 131072 is bit 17, the bit entries 26, 27 and 28 list in
            // canPlayByActionFlg.
            item25.changedActionFlg = 131072UL;
            item25.reduceActionFlg = 1UL;
            item25.forceForward = false;
            item25.name = Data.sp.m_rs.GetScenarioBaseText(16, 41);
            item25.shoudShowCommandName = true;
            item25.needSelect = 1;
            item25.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckKyoryoku);
            item25.DoIt = new ActionContents._DoIt(skillHandlers.RunKyoryoku);
            item25.DoAfter = new ActionContents._DoAfter(skillHandlers.EndKyoryoku);
            item25.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterKyoryoku);
            item25.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 42)};
            this.actions.Add(item25);
            ActionContents item26 = default(ActionContents);
            item26.Initialize();
            item26.canPlayByState = 768UL;
            item26.canPlayByActionFlg = 131072UL;
            // The complement of 17365880163140501503 is 15×2^56 + 131072. Entries 27 and 28 reuse
            // this mask.
            item26.canNotPlayByActionFlg = 17365880163140501503UL;
            // The value 2 is bit 1, the bit entry 35 lists in canPlayByActionFlg.
            item26.changedActionFlg = 2UL;
            item26.reduceActionFlg = 0UL;
            item26.forceForward = false;
            item26.name = Data.sp.m_rs.GetScenarioBaseText(16, 43);
            item26.shoudShowCommandName = true;
            item26.needSelect = 0;
            item26.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckKyoryokuAccept);
            item26.DoIt = new ActionContents._DoIt(skillHandlers.RunKyoryokuAccept);
            item26.DoAfter = new ActionContents._DoAfter(skillHandlers.EndKyoryokuAccept);
            item26.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterKyoryokuAccept);
            item26.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 44)};
            this.actions.Add(item26);
            ActionContents item27 = default(ActionContents);
            item27.Initialize();
            item27.canPlayByState = 768UL;
            item27.canPlayByActionFlg = 131072UL;
            item27.canNotPlayByActionFlg = 17365880163140501503UL;
            // Entries 27 and 28 both write 4, which is bit 2 and the bit entry 39 lists. Entries
            // 36, 37 and 38 also write bit 2.
            item27.changedActionFlg = 4UL;
            item27.reduceActionFlg = 0UL;
            item27.forceForward = false;
            item27.name = Data.sp.m_rs.GetScenarioBaseText(16, 45);
            item27.shoudShowCommandName = true;
            item27.needSelect = 0;
            item27.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckKyoryokuRefuse);
            item27.DoIt = new ActionContents._DoIt(skillHandlers.RunKyoryokuRefuse);
            item27.DoAfter = new ActionContents._DoAfter(skillHandlers.EndKyoryokuRefuse);
            item27.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterKyoryokuRefuse);
            item27.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 46)};
            this.actions.Add(item27);
            ActionContents item28 = default(ActionContents);
            item28.Initialize();
            item28.canPlayByState = 768UL;
            item28.canPlayByActionFlg = 131072UL;
            item28.canNotPlayByActionFlg = 17365880163140501503UL;
            item28.changedActionFlg = 4UL;
            item28.reduceActionFlg = 0UL;
            item28.forceForward = false;
            item28.name = Data.sp.m_rs.GetScenarioBaseText(16, 47);
            item28.needSelect = -1;
            item28.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckKyoryokuNoReply);
            item28.DoIt = new ActionContents._DoIt(skillHandlers.RunKyoryokuNoReply);
            item28.DoAfter = new ActionContents._DoAfter(skillHandlers.EndKyoryokuNoReply);
            item28.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterKyoryokuNoReply);
            this.actions.Add(item28);
            ActionContents item29 = default(ActionContents);
            item29.Initialize();
            item29.canPlayByState = 768UL;
            // This is the first entry whose canPlayByActionFlg is 0. Entries 30, 31, 34 and 36 to
            // 38 do the same.
            item29.canPlayByActionFlg = 0UL;
            // The complement of 17365880163140530173 is 15×2^56 + 102402. The value 102402 is
            // 65536 + 32768 + 4096 + 2, so bits 16, 15, 12 and 1 are clear in the mask along with
            // bits 56 to 59. Entry 31 uses the same mask.
            item29.canNotPlayByActionFlg = 17365880163140530173UL;
            item29.changedActionFlg = 0UL;
            item29.reduceActionFlg = 0UL;
            item29.forceForward = false;
            item29.name = Data.sp.m_rs.GetScenarioBaseText(16, 49);
            item29.shoudShowCommandName = true;
            item29.needSelect = 0;
            item29.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckDoui);
            // The check callback comes from skillHandlers, and the remaining three steps are
            // methods of this instance.
            item29.DoIt = new ActionContents._DoIt(this.Doui_Play);
            item29.DoAfter = new ActionContents._DoAfter(this.Doui_Record);
            item29.FinAtHere = new ActionContents._FinAtHere(this.Doui_End);
            item29.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 50)};
            this.actions.Add(item29);
            ActionContents item30 = default(ActionContents);
            item30.Initialize();
            item30.canPlayByState = 768UL;
            item30.canPlayByActionFlg = 0UL;
            // The complement of 17942340915443953661 is 7×2^56 + 102402. Unlike entry 29's mask,
            // bit 59 stays set here.
            item30.canNotPlayByActionFlg = 17942340915443953661UL;
            // The value 576460752303423488 is 2^59, bit 59 alone. That is the same bit this
            // entry's own canNotPlayByActionFlg keeps set, and it is also part of entry 35's
            // changedActionFlg and entry 38's reduceActionFlg.
            item30.changedActionFlg = 576460752303423488UL;
            item30.reduceActionFlg = 0UL;
            item30.forceForward = false;
            item30.name = Data.sp.m_rs.GetScenarioBaseText(16, 51);
            item30.shoudShowCommandName = true;
            item30.needSelect = 0;
            item30.SelectUser = new ActionContents._SelectUser(this.DontHanron_Check);
            item30.DoIt = new ActionContents._DoIt(this.DontHanron_Play);
            item30.DoAfter = new ActionContents._DoAfter(this.DontHanron_Record);
            item30.FinAtHere = new ActionContents._FinAtHere(this.DontHanron_End);
            item30.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 52)};
            this.actions.Add(item30);
            ActionContents item31 = default(ActionContents);
            item31.Initialize();
            item31.canPlayByState = 768UL;
            item31.canPlayByActionFlg = 0UL;
            item31.canNotPlayByActionFlg = 17365880163140530173UL;
            item31.changedActionFlg = 0UL;
            item31.reduceActionFlg = 0UL;
            item31.forceForward = false;
            item31.name = Data.sp.m_rs.GetScenarioBaseText(16, 53);
            item31.shoudShowCommandName = true;
            item31.needSelect = 0;
            // Entry 31 and entry 32 take all four of their callbacks from the static skillActions
            // object.
            item31.SelectUser = new ActionContents._SelectUser(skillActions.SelectKyakushokuPlayer);
            item31.DoIt = new ActionContents._DoIt(skillActions.DoKyakushoku);
            item31.DoAfter = new ActionContents._DoAfter(skillActions.RegKyakushokuNissi);
            item31.FinAtHere = new ActionContents._FinAtHere(skillActions.EndKyakushoku);
            item31.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 54)};
            this.actions.Add(item31);
            ActionContents item32 = default(ActionContents);
            item32.Initialize();
            item32.canPlayByState = 768UL;
            // The value 12 is bits 2 and 3. Entry 33 uses the same masks.
            item32.canPlayByActionFlg = 12UL;
            // The complement of 8142508126285754353 is 2^63 + 15×2^56 + 102414, where 102414 is
            // 102402 + 12. The mask therefore clears entry 29's bits plus bits 2 and 3.
            item32.canNotPlayByActionFlg = 8142508126285754353UL;
            item32.changedActionFlg = 0UL;
            item32.reduceActionFlg = 0UL;
            item32.forceForward = false;
            item32.name = Data.sp.m_rs.GetScenarioBaseText(16, 55);
            item32.shoudShowCommandName = true;
            item32.needSelect = 0;
            item32.SelectUser = new ActionContents._SelectUser(skillActions.SelectDouiPlayer);
            item32.DoIt = new ActionContents._DoIt(skillActions.DoDoui);
            item32.DoAfter = new ActionContents._DoAfter(skillActions.RegDouiNissi);
            item32.FinAtHere = new ActionContents._FinAtHere(skillActions.EndDoui);
            item32.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 56)};
            this.actions.Add(item32);
            ActionContents item33 = default(ActionContents);
            item33.Initialize();
            item33.canPlayByState = 768UL;
            item33.canPlayByActionFlg = 12UL;
            item33.canNotPlayByActionFlg = 8142508126285754353UL;
            item33.changedActionFlg = 0UL;
            item33.reduceActionFlg = 0UL;
            item33.forceForward = false;
            item33.name = Data.sp.m_rs.GetScenarioBaseText(16, 57);
            item33.shoudShowCommandName = true;
            item33.needSelect = 0;
            // Entry 33 matches entry 32 in every mask, so the two differ only in their callbacks
            // and texts.
            item33.SelectUser = new ActionContents._SelectUser(check_Kyakushoku);
            item33.DoIt = new ActionContents._DoIt(doResult_Kyakushoku);
            item33.DoAfter = new ActionContents._DoAfter(doResult_1_Ketsui);
            item33.FinAtHere = new ActionContents._FinAtHere(doResult_2_Ketsui);
            item33.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 58)};
            this.actions.Add(item33);
            ActionContents item34 = default(ActionContents);
            item34.Initialize();
            item34.canPlayByState = 768UL;
            item34.canPlayByActionFlg = 0UL;
            // The complement of 8142508126285823997 is 2^63 + 15×2^56 + 32770, where 32770 is bits
            // 15 and 1. Entries 37 and 38 share this mask.
            item34.canNotPlayByActionFlg = 8142508126285823997UL;
            item34.changedActionFlg = 72057594037927935UL;
            item34.reduceActionFlg = 0UL;
            item34.forceForward = false;
            item34.name = Data.sp.m_rs.GetScenarioBaseText(16, 59);
            item34.shoudShowCommandName = true;
            item34.needSelect = 0;
            item34.SelectUser = new ActionContents._SelectUser(check_Skill_Uyamuya);
            item34.DoIt = new ActionContents._DoIt(doResult_Skill_Uyamuya);
            item34.DoAfter = new ActionContents._DoAfter(doResult_2_Skill_Uyamuya);
            item34.FinAtHere = new ActionContents._FinAtHere(doResult_3_Skill_Uyamuya);
            item34.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 60)};
            this.actions.Add(item34);
            ActionContents item35 = default(ActionContents);
            item35.Initialize();
            item35.canPlayByState = 768UL;
            item35.canPlayByActionFlg = 2UL;
            // The complement of 8718968878589280253 is 2^63 + 7×2^56 + 2. The mask clears bit 1,
            // which is the bit canPlayByActionFlg lists, along with bits 56 to 58 and bit 63.
            item35.canNotPlayByActionFlg = 8718968878589280253UL;
            // The value 576460752303423490 is 2^59 + 2, so it writes bit 59 together with bit 1.
            item35.changedActionFlg = 576460752303423490UL;
            // The value 9223372036854808576 is 2^63 + 32768, which is bit 63 and bit 15. Apart
            // from the starter entries, only entries 35 and 38 set a nonzero reduceActionFlg.
            item35.reduceActionFlg = 9223372036854808576UL;
            item35.forceForward = false;
            item35.name = Data.sp.m_rs.GetScenarioBaseText(16, 61);
            item35.shoudShowCommandName = true;
            item35.needSelect = 0;
            item35.SelectUser = new ActionContents._SelectUser(check_Skill_Hangeki);
            item35.DoIt = new ActionContents._DoIt(doResult_Skill_Hangeki);
            item35.DoAfter = new ActionContents._DoAfter(doResult_F_Skill_Hangeki);
            // Here FinAtHere comes from skillHandlers, while the check, run and follow-up steps
            // are bound without a helper object.
            item35.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterHangeki);
            item35.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 62)};
            this.actions.Add(item35);
            ActionContents item36 = default(ActionContents);
            item36.Initialize();
            item36.canPlayByState = 768UL;
            item36.canPlayByActionFlg = 0UL;
            // The complement of 8718968878589247485 is 2^63 + 7×2^56 + 32770.
            item36.canNotPlayByActionFlg = 8718968878589247485UL;
            // The value 288230376151711748 is 2^58 + 4, which is bit 58 and bit 2.
            item36.changedActionFlg = 288230376151711748UL;
            item36.reduceActionFlg = 0UL;
            item36.forceForward = false;
            item36.name = Data.sp.m_rs.GetScenarioBaseText(16, 63);
            item36.shoudShowCommandName = true;
            item36.needSelect = 0;
            item36.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckDojo);
            item36.DoIt = new ActionContents._DoIt(skillHandlers.RunDojo);
            item36.DoAfter = new ActionContents._DoAfter(skillHandlers.EndDojo);
            item36.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterDojo);
            item36.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 64)};
            this.actions.Add(item36);
            ActionContents item37 = default(ActionContents);
            item37.Initialize();
            item37.canPlayByState = 768UL;
            item37.canPlayByActionFlg = 0UL;
            item37.canNotPlayByActionFlg = 8142508126285823997UL;
            item37.changedActionFlg = 4UL;
            item37.reduceActionFlg = 0UL;
            item37.forceForward = false;
            item37.name = Data.sp.m_rs.GetScenarioBaseText(16, 65);
            item37.shoudShowCommandName = true;
            item37.needSelect = 0;
            item37.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckCareful);
            item37.DoIt = new ActionContents._DoIt(skillHandlers.RunCareful);
            item37.DoAfter = new ActionContents._DoAfter(skillHandlers.EndCareful);
            item37.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterCareful);
            item37.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 66)};
            this.actions.Add(item37);
            ActionContents item38 = default(ActionContents);
            item38.Initialize();
            item38.canPlayByState = 768UL;
            item38.canPlayByActionFlg = 0UL;
            item38.canNotPlayByActionFlg = 8142508126285823997UL;
            // The value 9223372036854775812 is 2^63 + 4. The next line's 576460752303423488 is bit
            // 59 alone, the bit that entry 30 writes.
            item38.changedActionFlg = 9223372036854775812UL;
            item38.reduceActionFlg = 576460752303423488UL;
            item38.forceForward = false;
            item38.name = Data.sp.m_rs.GetScenarioBaseText(16, 67);
            item38.shoudShowCommandName = true;
            // Entry 38 is the only entry with needSelect 5.
            item38.needSelect = 5;
            item38.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckAskForHelp);
            item38.DoIt = new ActionContents._DoIt(skillHandlers.RunAskForHelp);
            item38.DoAfter = new ActionContents._DoAfter(skillHandlers.EndAskForHelp);
            item38.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterAskForHelp);
            item38.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 68)};
            this.actions.Add(item38);
            ActionContents item39 = default(ActionContents);
            item39.Initialize();
            item39.canPlayByState = 768UL;
            item39.canPlayByActionFlg = 4UL;
            // The complement of 8718968878589247481 is 2^63 + 7×2^56 + 32774, where 32774 is bits
            // 15, 2 and 1. The mask leaves clear bit 2, the bit canPlayByActionFlg lists, which
            // entries 27, 28 and 36 to 38 write.
            item39.canNotPlayByActionFlg = 8718968878589247481UL;
            // Entry 39 is the last entry added. It writes 2^56 - 1, the same full low-bit value as
            // entries 8, 9, 14, 16 and 34.
            item39.changedActionFlg = 72057594037927935UL;
            item39.reduceActionFlg = 0UL;
            item39.forceForward = false;
            item39.name = Data.sp.m_rs.GetScenarioBaseText(16, 69);
            item39.shoudShowCommandName = true;
            item39.needSelect = 0;
            item39.SelectUser = new ActionContents._SelectUser(skillHandlers.CheckHelpAnswer);
            item39.DoIt = new ActionContents._DoIt(skillHandlers.RunHelpAnswer);
            item39.DoAfter = new ActionContents._DoAfter(skillHandlers.EndHelpAnswer);
            item39.FinAtHere = new ActionContents._FinAtHere(skillHandlers.AfterHelpAnswer);
            item39.nissi = new List<string>{Data.sp.m_rs.GetScenarioBaseText(16, 70)};
            this.actions.Add(item39);
        }
    }
}
