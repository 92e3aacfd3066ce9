/*
 * Handles the replies that follow the finished action at Data.gd.actionsDid[Data.gd.doFinishNum]:
 * a Hanron reply, follow-up HanronTuizui replies, the accused character's Suspected reply, and a
 * Defend choice. Each Select method fills ad with an actor, a type and a power. The power is -1
 * when nobody qualifies, and 0 when bit 0 is in canPlayUser while autoMode is above 0. Execute
 * methods apply hate, trust and friendship changes, write the changed action back into actionsDid,
 * then stage the fade, portrait, animation waits and dialogue line. End methods reset the clip
 * animation. Execute sets the actor's bit in peopleFlg[6], which every Select masks out, and the
 * cpower3 that HanronExecute writes gates and is drained by the HanronTuizui pair.
 */
namespace gnosia
{
    public partial class JinroNormalScenario : ScenarioContents
    {
        private sealed partial class ActionHandlers
        {
            /// <summary>
            /// Runs the Hanron reply by ad.mainP against the finished action that accused
            /// ad.targetP. Every change to that action is made on a local copy and stored back into
            /// actionsDid before the staging calls start.
            /// </summary>
            internal void HanronExecute(ref gnosia.GameData.scenarioData sd, ref gnosia.GameData.actionData ad)
            {
                // Records the target in bit targetP of the actor's buf[18]. The actor's bit in
                // peopleFlg[6] then keeps the Select methods below from offering this character
                // again while that bit stays set.
                Data.gd.chara[ad.mainP].buf[18] |= (ushort)(1 << ad.targetP);
                Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
                // When autoMode is above 0 and character 0 is the actor, the type is recomputed
                // here rather than taken from selection. It becomes 0 when the finished action's
                // type is at most 1 or when character 0's p_rate for the target is not positive;
                // otherwise it becomes 1.
                if (Data.gd.baseData.autoMode > 0 && ad.mainP == 0)
                {
                    if (Data.gd.actionsDid[Data.gd.doFinishNum].type <= 1 || Data.gd.chara[0].p_rate[ad.targetP] <= 0f) ad.type = 0;
                    else ad.type = 1;
                }
                // isLie is set to 0.1 only when three things hold: type is at least 2, the actor's
                // i_yaku is above 5, and the actor either has low inside trust and rate for the
                // target or has a rate for the target of at most 0. The 0.35 trust limit applies
                // only together with an i_rate below 1.
                if (ad.type >= 2)
                {
                    if (Data.gd.chara[ad.mainP].i_trust[ad.targetP] <= 0.35f && Data.gd.chara[ad.mainP].i_rate[ad.targetP] < 1f || Data.gd.chara[ad.mainP].i_rate[ad.targetP] <= 0f)
                    {
                        if ((int)Data.gd.chara[ad.mainP].i_yaku > 5) Data.gd.isLie = 0.1f;
                    }
                }
                int faceIndex = 0;
                // This is the actor's inside trust toward the accuser (the finished action's
                // mainP). It decides which dialogue pool is used.
                float accuserTrust = Data.gd.GetInsideTrust(ad.mainP, Data.gd.actionsDid[Data.gd.doFinishNum].mainP, false);
                System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
                // Three dialogue pools are possible. t_hanron1 is used when the actor's id is
                // above 0 and its persona trust in the target is at most 0.45. t_hanron0[1] is
                // used when the actor trusts the accuser at most 0.45 and more than 0.1 below the
                // target. Otherwise t_hanron0[0] is used. For example, trust of 0.3 toward the
                // accuser and 0.5 toward the target picks t_hanron0[1].
                if (Data.gd.chara[ad.mainP].id > 0 && Data.gd.chara[ad.mainP].p_trust[ad.targetP] <= 0.45f)
                {
                    lines = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_hanron1[0], new char[] { '|' });
                }
                else if (accuserTrust <= 0.45f && accuserTrust < Data.gd.GetInsideTrust(ad.mainP, ad.targetP, false) - 0.1f)
                {
                    lines = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_hanron0[1], new char[] { '|' });
                }
                else lines = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_hanron0[0], new char[] { '|' });
                // Each entry has the form "text|face". {0} is replaced with the target's name and
                // {1} with the accuser's name. The face index is taken only when exactly two
                // segments exist, so with no face segment faceIndex stays at 0.
                string text = lines[0];
                util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
                util.Util.Replace(ref text, "{1}", Data.Chara[(int)Data.gd.chara[Data.gd.actionsDid[Data.gd.doFinishNum].mainP].id].name);
                lines[0] = text;
                if (lines.Count == 2)
                {
                    faceIndex = int.Parse(lines[1]);
                }
                // The accuser's power3 is clamped to 0 when it is negative or when the highest bit
                // of actionFlg is set. It then raises the hate gain: with a pressure of 2 the
                // actor gains 0.15 + 0.05 * 2 = 0.25.
                float pressure = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
                if ((Data.gd.actionFlg & 9223372036854775808UL) > 0UL || pressure < 0f) pressure = 0f;
                if (pressure > 0f) Data.gd.GainHate(ad.mainP, 0.15f + 0.05f * pressure);
                else Data.gd.GainHate(ad.mainP, 0.15f);
                GameData.actionData action = Data.gd.actionsDid[Data.gd.doFinishNum];
                // cpower3 starts over from 0 unless bit 58 of actionFlg is set, in which case
                // replies keep adding to it. The actor's charisma power minus the pressure is then
                // added. HanronTuizuiSelect offers follow-ups only while the result stays above 0.
                if ((Data.gd.actionFlg & 288230376151711744UL) == 0UL) action.cpower3 = 0f;
                action.cpower3 += Jinro.GetCharismaPower(ad.mainP, Jinro.GetHanronCharismaRate(ad.mainP, action.mainP)) - pressure;
                // The actor's persona trust in the target is raised. The target's inside trust and
                // friendship toward the actor also rise. For example, with Courage and Logic both
                // at 0.5, the trust step is 0.02 + 0.075 * 0.5 = 0.0575.
                Data.gd.ChangePersonaTrust(ad.mainP, ad.targetP, 0.2f, 0.55f, Data.gd.GetInsideTrust(ad.mainP, ad.targetP, false), false);
                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, 0.02f + 0.075f * (Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Courage, true) * 0.4f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Logic, false) * 0.6f));
                Data.gd.ChangeFriend(ad.targetP, ad.mainP, 0.05f + 0.1f * (Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Neat, false) * 0.4f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Desire, false) * 0.6f), false);
                // The cover bonus is doubled to 100 when this same actor was already the action's
                // counterP. The actor is then recorded as counterP, so a later reply by the same
                // character also uses the 100 scale.
                float coverScale = 50f;
                if (action.counterP == ad.mainP) coverScale = 100f;
                action.cpower += Jinro.GetCoverLogic(ad.mainP, ad.targetP, 1f) * coverScale;
                action.cpower2 += Jinro.GetCoverPerform(ad.mainP, ad.targetP, 1f) * coverScale;
                action.counterP = ad.mainP;
                Data.gd.actionsDid[Data.gd.doFinishNum] = action;
                // The staging order matters. Layers 0 and 20 fade, then all portraits on layer 20
                // are hidden, then one portrait is shown. The text is set only after both the clip
                // animation and the fade have been waited on.
                Data.sp.SetFadeScreen(new System.Collections.Generic.List<uint> { 0u, 20u }, 30u, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20u, -1);
                // When character 0 is the actor, its own portrait is not shown. Instead the target
                // is placed at position 1. Any other actor is shown at the next free position, and
                // the clip animation uses that position.
                if (ad.mainP == 0)
                {
                    Data.gd.pos = 1;
                    Data.sp.ShowChara(ad.targetP, faceIndex, Data.gd.pos, 20u, false);
                    Data.sp.SetNormalClipAnim(-1);
                }
                else
                {
                    Data.sp.ShowChara(ad.mainP, faceIndex, Data.gd.GetNextPos(), 20u, false);
                    Data.sp.SetNormalClipAnim(Data.gd.pos);
                }
                Data.sp.WaitClipAnim(new System.Collections.Generic.List<uint> { 0u, 20u }, true);
                Data.sp.WaitFade(new System.Collections.Generic.List<uint> { 30u }, true, true);
                Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
                Data.sp.SetText(lines[0], false, 50u, "test");
            }

            /// <summary>
            /// The log entry packs two values into each byte: p_yaku and the actor in one, type and
            /// target in another. Each value must fit in four bits for this to work. For example,
            /// p_yaku 3 and actor 5 give 3 &lt;&lt; 4 | 5 = 53.
            /// </summary>
            internal void HanronRegisterLog(ref gnosia.GameData.scenarioData sd, ref gnosia.GameData.actionData ad)
            {
                Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 11, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), byte.MaxValue, (byte)(ad.type << 4 | ad.targetP));
            }

            internal void HanronEnd(ref gnosia.GameData.scenarioData sd, ref gnosia.GameData.actionData ad)
            {
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Picks a character to back up the Hanron reply. It copies the finished action's
            /// target and its tuizuiP, counterP and ctuizuiP fields into ad, and leaves the chosen
            /// actor in ad.mainP.
            /// </summary>
            internal void HanronTuizuiSelect(ref gnosia.GameData.scenarioData sd, ref gnosia.GameData.actionData ad)
            {
                int mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
                ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
                ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
                ad.counterP = Data.gd.actionsDid[Data.gd.doFinishNum].counterP;
                ad.ctuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP;
                // A candidate must be in peopleFlg[0] and must not be in peopleFlg[6] or
                // peopleFlg[9], and the accused is removed. When peopleFlg[1] has two or fewer
                // members, those members are removed as well.
                ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9] & (uint)(~(1 << Data.gd.actionsDid[Data.gd.doFinishNum].targetP)));
                if (util.Util.Count16(Data.gd.peopleFlg[1]) <= 2) ad.canPlayUser &= (ushort)~Data.gd.peopleFlg[1];
                int type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
                float cpower = Data.gd.actionsDid[Data.gd.doFinishNum].cpower3;
                // A cpower3 of zero or below ends selection here, so each HanronTuizuiExecute step
                // of -0.3 eventually stops the chain. For example, 0.7 allows two follow-ups: 0.4
                // after the first, 0.1 after the second, and -0.2 after a third.
                if (cpower <= 0f)
                {
                    if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0) ad.power = 0f;
                    else ad.power = -1f;
                    return;
                }
                System.Collections.Generic.List<ScenarioContents.SelPlayerData> candidates = new System.Collections.Generic.List<ScenarioContents.SelPlayerData>();
                int index = 0;
                float totalPower = 0f;
                // Starting at autoMode leaves character 0 out of the scoring whenever autoMode is
                // at least 1.
                for (int player = Data.gd.baseData.autoMode; player < Data.gd.baseData.totalNum; player++)
                {
                    if ((ad.canPlayUser >> player & 1) > 0)
                    {
                        float hanronTuizuiRate = Jinro.GetUtagaiHanronTuizuiRate(player, mainP, ad.targetP, ad.counterP, type, cpower);
                        if (hanronTuizuiRate > 0.0075f)
                        {
                            // Rates at or below 0.0075 are dropped. Type 0 needs the finished
                            // action's type to be at most 1 and positive persona trust and rate
                            // for the target; its weight blends Courage, Logic and Neat. Every
                            // other case becomes type 1, which uses Social in place of Logic.
                            if (type <= 1 && Data.gd.chara[player].p_trust[ad.targetP] > 0f && Data.gd.chara[player].p_rate[ad.targetP] > 0f)
                            {
                                hanronTuizuiRate *= 100f * (Data.gd.GetAttr(player, setting.Setting.E_att.at_Courage, true) * 0.3f + Data.gd.GetAttr(player, setting.Setting.E_att.at_Logic, true) * 0.3f + Data.gd.GetAttr(player, setting.Setting.E_att.at_Neat, false) * 0.4f);
                                ScenarioContents.SelPlayerData item = default(ScenarioContents.SelPlayerData);
                                item.Initialize(player, ad.targetP, hanronTuizuiRate, 0);
                                candidates.Add(item);
                                totalPower += hanronTuizuiRate;
                            }
                            else
                            {
                                hanronTuizuiRate *= 100f * (Data.gd.GetAttr(player, setting.Setting.E_att.at_Courage, true) * 0.3f + Data.gd.GetAttr(player, setting.Setting.E_att.at_Social, false) * 0.3f + Data.gd.GetAttr(player, setting.Setting.E_att.at_Neat, false) * 0.4f);
                                ScenarioContents.SelPlayerData item = default(ScenarioContents.SelPlayerData);
                                item.Initialize(player, ad.targetP, hanronTuizuiRate, 1);
                                candidates.Add(item);
                                totalPower += hanronTuizuiRate;
                            }
                        }
                    }
                }
                if (candidates.Count == 0)
                {
                    if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0) ad.power = 0f;
                    else ad.power = -1f;
                    return;
                }
                // This is a roulette pick. For weights 2, 3 and 5 (total 10) and a random fraction
                // of 0.45, pick is 4.5. It is not below 2, so it becomes 2.5, which is below 3, so
                // index 1 is chosen. If no weight catches the pick, index stays 0.
                float pick = util.Util.GetRandF() * totalPower;
                for (int i = 0; i < candidates.Count; i++)
                {
                    if (pick < candidates[i].power)
                    {
                        index = i;
                        break;
                    }
                    pick -= candidates[i].power;
                }
                // The power reported is the sum of all weights, not the weight of the chosen
                // candidate.
                ad.power = totalPower;
                ad.mainP = candidates[index].main;
                ad.type = candidates[index].type;
            }

            /// <summary>
            /// Runs a HanronTuizui reply. The actor is added to ctuizuiP, and the finished action's
            /// cpower3 drops by a fixed 0.3.
            /// </summary>
            internal void HanronTuizuiExecute(ref gnosia.GameData.scenarioData sd, ref gnosia.GameData.actionData ad)
            {
                Data.gd.chara[ad.mainP].buf[18] |= (ushort)(1 << ad.targetP);
                Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
                GameData.actionData action = Data.gd.actionsDid[Data.gd.doFinishNum];
                action.ctuizuiP |= (ushort)(1 << ad.mainP);
                // In autoMode, character 0's type is recomputed the same way as in HanronExecute.
                // The isLie value here is 0.025, and the check starts at type 1 rather than 2.
                if (Data.gd.baseData.autoMode > 0 && ad.mainP == 0)
                {
                    if (action.type <= 1 || Data.gd.chara[0].p_rate[ad.targetP] <= 0f) ad.type = 0;
                    else ad.type = 1;
                }
                if (ad.type >= 1)
                {
                    if (Data.gd.chara[ad.mainP].i_trust[ad.targetP] <= 0.35f && Data.gd.chara[ad.mainP].i_rate[ad.targetP] < 1f || Data.gd.chara[ad.mainP].i_rate[ad.targetP] <= 0f)
                    {
                        if ((int)Data.gd.chara[ad.mainP].i_yaku > 5) Data.gd.isLie = 0.025f;
                    }
                }
                int faceIndex = 0;
                System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
                // The line pool is t_hanron_t1 when the actor's id is above 0 and its persona
                // trust in the target is at most 0.45; otherwise it is t_hanron_t0. {2} is filled
                // with the name of the action's counterP, who gave the first Hanron reply.
                if (Data.gd.chara[ad.mainP].id > 0 && Data.gd.chara[ad.mainP].p_trust[ad.targetP] <= 0.45f) lines = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_hanron_t1[0], new char[] { '|' });
                else lines = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_hanron_t0[0], new char[] { '|' });
                string text = lines[0];
                util.Util.Replace(ref text, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
                util.Util.Replace(ref text, "{1}", Data.Chara[(int)Data.gd.chara[action.mainP].id].name);
                util.Util.Replace(ref text, "{2}", Data.Chara[(int)Data.gd.chara[action.counterP].id].name);
                lines[0] = text;
                if (lines.Count == 2)
                {
                    faceIndex = int.Parse(lines[1]);
                }
                Data.gd.GainHate(ad.mainP, 0.05f);
                // The charisma rate of the first Hanron replier against the accuser scales how
                // much the actor's own trust in the target grows. For example, a rate of 0.5 gives
                // 0.04 + 0.03 = 0.07 of inside trust.
                float hanronCharismaRate = Jinro.GetHanronCharismaRate(action.counterP, action.mainP);
                action.cpower3 -= 0.3f;
                Data.gd.ChangeInsideTrust(ad.mainP, ad.targetP, 0.04f + hanronCharismaRate * 0.06f);
                Data.gd.ChangePersonaTrust(ad.mainP, ad.targetP, 0.05f + hanronCharismaRate * 0.1f, 0.55f, Data.gd.GetInsideTrust(ad.mainP, ad.targetP, false), false);
                // These use the same attribute blends as HanronExecute at half the amounts. The
                // cover bonus uses a fixed scale of 25 and leaves counterP unchanged.
                Data.gd.ChangeInsideTrust(ad.targetP, ad.mainP, 0.01f + 0.0375f * (Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Courage, true) * 0.4f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Logic, false) * 0.6f));
                Data.gd.ChangeFriend(ad.targetP, ad.mainP, 0.025f + 0.05f * (Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Neat, false) * 0.4f + Data.gd.GetAttr(ad.targetP, setting.Setting.E_att.at_Desire, false) * 0.6f), false);
                action.cpower += Jinro.GetCoverLogic(ad.mainP, ad.targetP, 1f) * 25f;
                action.cpower2 += Jinro.GetCoverPerform(ad.mainP, ad.targetP, 1f) * 25f;
                Data.gd.actionsDid[Data.gd.doFinishNum] = action;
                Data.sp.SetFadeScreen(new System.Collections.Generic.List<uint> { 0u, 20u }, 30u, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20u, -1);
                if (ad.mainP == 0)
                {
                    Data.gd.pos = 1;
                    Data.sp.ShowChara(ad.targetP, faceIndex, Data.gd.pos, 20u, false);
                    Data.sp.SetNormalClipAnim(-1);
                }
                else
                {
                    Data.sp.ShowChara(ad.mainP, faceIndex, Data.gd.GetNextPos(), 20u, false);
                    // For actors other than character 0, the two layers are moved by explicit
                    // rectangles that depend on Data.gd.pos, which GetNextPos has just updated.
                    // For example, pos 1 puts layer 0 at x 180 and layer 20 at x 180.
                    Data.sp.SetClipAnim(new System.Collections.Generic.List<uint> { 0u }, new UnityEngine.Vector4((float)(180 * Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
                    Data.sp.SetClipAnim(new System.Collections.Generic.List<uint> { 20u }, new UnityEngine.Vector4((float)(-60 + 240 * Data.gd.pos), 60f, 600f, 337.5f), 0.4f, -2.5f, false, null, true);
                }
                Data.sp.WaitClipAnim(new System.Collections.Generic.List<uint> { 0u, 20u }, true);
                Data.sp.WaitFade(new System.Collections.Generic.List<uint> { 30u }, true, true);
                Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
                Data.sp.SetText(lines[0], false, 50u, "test");
            }

            internal void HanronTuizuiRegisterLog(ref gnosia.GameData.scenarioData sd, ref gnosia.GameData.actionData ad)
            {
            }

            internal void HanronTuizuiEnd(ref gnosia.GameData.scenarioData sd, ref gnosia.GameData.actionData ad)
            {
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Offers the accused character (the finished action's targetP) a chance to reply. The
            /// mask keeps only that character's bit, and only if the character is in peopleFlg[0]
            /// and not in peopleFlg[6] or peopleFlg[9].
            /// </summary>
            internal void SuspectedSelect(ref gnosia.GameData.scenarioData sd, ref gnosia.GameData.actionData ad)
            {
                int mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
                ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
                ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
                ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & (uint)(1 << Data.gd.actionsDid[Data.gd.doFinishNum].targetP));
                ad.canPlayUser &= (ushort)~Data.gd.peopleFlg[9];
                int type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
                float pressure = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
                if (pressure < 0f)
                {
                    pressure = 0f;
                }
                if ((Data.gd.actionFlg & 9223372036854775808UL) > 0UL) pressure = 0f;
                // When the accused is character 0 and autoMode is above 0, the original type is
                // passed through with power 0 and no scoring is done.
                if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
                {
                    ad.type = type;
                    ad.power = 0f;
                    return;
                }
                if ((ad.canPlayUser >> ad.mainP & 1) > 0)
                {
                    // The desire is the accuser's average trust in the accused, minus the
                    // accused's Yokushi, minus half the pressure. For example, 0.6 - 0.1 - 0.5 *
                    // 0.2 = 0.4, which becomes 40 times the Desire, Playful and Social blend.
                    float desire = Jinro.GetAverageTrust(mainP, ad.mainP, false, false) - Jinro.GetYokushi(ad.mainP, 0f) - pressure * 0.5f;
                    if (desire > 0f)
                    {
                        ad.power = desire * 100f * (Data.gd.GetAttr(ad.mainP, setting.Setting.E_att.at_Desire, false) * 0.4f + Data.gd.GetAttr(ad.mainP, setting.Setting.E_att.at_Playful, true) * 0.3f + Data.gd.GetAttr(ad.mainP, setting.Setting.E_att.at_Social, false) * 0.3f);
                        ad.type = type;
                        return;
                    }
                }
                ad.power = -1f;
            }

            /// <summary>
            /// Plays the accused's reply. A non-zero type picks t_suspected0[0] and type 0 picks
            /// t_suspected0[1]. Unlike the Hanron replies, no name placeholders are replaced.
            /// </summary>
            internal void SuspectedExecute(ref gnosia.GameData.scenarioData sd, ref gnosia.GameData.actionData ad)
            {
                Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
                int faceIndex = 0;
                System.Collections.Generic.List<string> suspectedLines = Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_suspected0;
                int lineIndex;

                if (ad.type != 0)
                    lineIndex = 0;
                else
                    lineIndex = 1;
                System.Collections.Generic.List<string> lines = util.Util.Split(suspectedLines[lineIndex], new char[] { '|' });
                if (lines.Count == 2)
                {
                    faceIndex = int.Parse(lines[1]);
                }
                // Pressure is clamped as in HanronExecute. Hate grows by 0.1 + 0.05 * pressure, so
                // a pressure of 2 gives 0.2. The cover bonus is computed with -1 as its second
                // argument and a scale of 30.
                float pressure = Data.gd.actionsDid[Data.gd.doFinishNum].power3;
                if (pressure < 0f)
                {
                    pressure = 0f;
                }
                if ((Data.gd.actionFlg & 9223372036854775808UL) > 0UL) pressure = 0f;
                Data.gd.GainHate(ad.mainP, 0.1f + 0.05f * pressure);
                GameData.actionData action = Data.gd.actionsDid[Data.gd.doFinishNum];
                action.cpower += Jinro.GetCoverLogic(ad.mainP, -1, 1f) * 30f;
                action.cpower2 += Jinro.GetCoverPerform(ad.mainP, -1, 1f) * 30f;
                Data.gd.actionsDid[Data.gd.doFinishNum] = action;
                Data.sp.SetFadeScreen(new System.Collections.Generic.List<uint> { 0u, 20u }, 30u, 0.25f, 0, false, false, true);
                // When character 0 replies, the portraits already on screen are kept and only the
                // clip animation is reset. Other characters replace all layer-20 portraits with
                // their own.
                if (ad.mainP == 0)
                {
                    Data.sp.SetNormalClipAnim(-1);
                }
                else
                {
                    Data.sp.UnvisibleAllChara(20u, -1);
                    Data.sp.ShowChara(ad.mainP, faceIndex, Data.gd.GetNextPos(), 20u, false);
                    Data.sp.SetNormalClipAnim(Data.gd.pos);
                }
                Data.sp.WaitClipAnim(new System.Collections.Generic.List<uint> { 0u, 20u }, true);
                Data.sp.WaitFade(new System.Collections.Generic.List<uint> { 30u }, true, true);
                Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
                Data.sp.SetText(lines[0], false, 50u, "test");
            }

            internal void SuspectedRegisterLog(ref gnosia.GameData.scenarioData sd, ref gnosia.GameData.actionData ad)
            {
            }

            internal void SuspectedEnd(ref gnosia.GameData.scenarioData sd, ref gnosia.GameData.actionData ad)
            {
                Data.sp.SetNormalClipAnim(-1);
            }

            /// <summary>
            /// Chooses a defender i and a defended character j from peopleFlg[1]. Data.gd.mainP is
            /// skipped as a defender. Each pair can yield up to three weighted candidates, of types
            /// 0, 1 and 2.
            /// </summary>
            internal void DefendSelect(ref gnosia.GameData.scenarioData sd, ref gnosia.GameData.actionData ad)
            {
                ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9]);
                if (util.Util.Count16(Data.gd.peopleFlg[1]) <= 2) ad.canPlayUser &= (ushort)~Data.gd.peopleFlg[1];
                System.Collections.Generic.List<ScenarioContents.SelPlayerData> candidates = new System.Collections.Generic.List<ScenarioContents.SelPlayerData>();
                int index = 0;
                float totalPower = 0f;
                for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
                {
                    if ((ad.canPlayUser >> i & 1) > 0 && i != Data.gd.mainP)
                    {
                        float restraint = Jinro.GetYokushi(i, 0f);
                        for (int j = 0; j < Data.gd.baseData.totalNum; j++)
                        {
                            if (i != j && (Data.gd.peopleFlg[1] >> j & 1) > 0)
                            {
                                float weight = 0f;
                                float score = 0f;
                                float insideTrust = Data.gd.GetInsideTrust(i, j, false);
                                float averageTrust = Jinro.GetAverageTrust(i, j, true, false);
                                // All three candidate types sit inside this check, so none is
                                // produced unless i's average trust in j is below 0.45, j is not
                                // in peopleFlg[9], and i's p_rate for j is positive.
                                if (averageTrust < 0.45f && (Data.gd.peopleFlg[9] >> j & 1) <= 0 && !(Data.gd.chara[i].p_rate[j] <= 0f))
                                {
                                    // For type 0, friendship minus half of Logic must be positive.
                                    // It is then rescaled by j's hate and the trust gap. For
                                    // example, a score of 0.2, insideTrust 0.6, averageTrust 0.4,
                                    // hate 1 and restraint 0.05 give 0.2 + 0.27 - 0.4 - 0.05 =
                                    // 0.02.
                                    score = Data.gd.GetFriend(i, j) - Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, false) * 0.5f;
                                    if (score > 0f) score = Data.gd.chara[j].hate * (score + insideTrust * 0.45f - averageTrust) - restraint;
                                    if (score > 0.0075f)
                                    {
                                        weight = score * 75f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, true) * 0.3f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Social, false) * 0.4f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful, false) * 0.3f);
                                        ScenarioContents.SelPlayerData item = default(ScenarioContents.SelPlayerData);
                                        item.Initialize(i, j, weight, 0);
                                        candidates.Add(item);
                                        totalPower += weight;
                                    }
                                    // Type 1 needs several conditions: a Logic ability of at least
                                    // 0.2, j not in peopleFlg[7], j being the highest-rated person
                                    // for its p_yaku, j's rate not above i's own i_rate or p_rate
                                    // for j (chosen by whether i_yaku is above 5), and a positive
                                    // persona trust.
                                    if (Data.gd.GetAbil(i, setting.Setting.E_abil.ab_Logic, false) >= 0.2f && (Data.gd.peopleFlg[7] >> j & 1) == 0 && Data.gd.yakuHighRatePerson[(int)Data.gd.chara[j].p_yaku] == j)
                                    {
                                        if (Data.gd.rate[j] <= Data.gd.chara[i].i_rate[j] && (int)Data.gd.chara[i].i_yaku <= 5 || Data.gd.rate[j] <= Data.gd.chara[i].p_rate[j] && (int)Data.gd.chara[i].i_yaku > 5)
                                        {
                                            if (Data.gd.chara[i].p_trust[j] > 0f)
                                            {
                                                // With insideTrust 0.7, averageTrust 0.4 and
                                                // restraint 0.05, the base is 0.1. A rate of 0.5
                                                // against a yaku average of 0.3 adds 0.1, giving
                                                // 0.2. At or below the average, the gap between rate
                                                // and lowrate is subtracted instead. Negative
                                                // friendship lowers the score further.
                                                score = insideTrust - averageTrust - 0.15f - restraint;
                                                if (Data.gd.rate[j] > Data.gd.yakuAverageRate[(int)Data.gd.chara[i].p_yaku]) score += Data.gd.rate[j] - Data.gd.yakuAverageRate[(int)Data.gd.chara[i].p_yaku] - 0.1f;
                                                else score -= Data.gd.rate[j] - Data.gd.lowrate[j];
                                                if (Data.gd.GetFriend(i, j) < 0f) score -= (0.25f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Social, true) * 0.75f) * -Data.gd.GetFriend(i, j) * 0.5f;
                                                if (score > 0f)
                                                {
                                                    weight = score * 150f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful, true) * 0.15f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, false) * 0.5f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Social, false) * 0.35f);
                                                    ScenarioContents.SelPlayerData item = default(ScenarioContents.SelPlayerData);
                                                    item.Initialize(i, j, weight, 1);
                                                    candidates.Add(item);
                                                    totalPower += weight;
                                                }
                                            }
                                        }
                                    }
                                    // Type 2 needs inside trust above 0.55 even though average
                                    // trust is below 0.45. Its score grows with how far inside
                                    // trust exceeds persona trust. For y_Jinro or y_Kyojin
                                    // defenders, it adds a share of j's y_Jinro rate from
                                    // i_rateTbl.
                                    if (insideTrust > 0.55f)
                                    {
                                        score = Data.gd.chara[j].hate * ((insideTrust - Data.gd.chara[i].p_trust[j]) * 2f + Data.gd.GetFriend(i, j) * 0.5f) - restraint;
                                        if (Data.gd.chara[i].i_yaku == setting.Setting.Yakuwari.y_Jinro || Data.gd.chara[i].i_yaku == setting.Setting.Yakuwari.y_Kyojin)
                                        {
                                            float? rateCache = null;
                                            score += Jinro.GetRate(j, Data.gd.chara[i].i_rateTbl, setting.Setting.Yakuwari.y_Jinro, ref rateCache) * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Courage, false) * 0.3f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Neat, false) * 0.4f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Desire, true) * 0.3f) * 0.5f;
                                        }
                                        if (score > 0.0075f)
                                        {
                                            weight = score * 150f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Neat, false) * 0.35f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Social, false) * 0.4f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, true) * 0.25f);
                                            ScenarioContents.SelPlayerData item = default(ScenarioContents.SelPlayerData);
                                            item.Initialize(i, j, weight, 2);
                                            candidates.Add(item);
                                            totalPower += weight;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // With no candidates, power is 0 and type is 0 when bit 0 is in canPlayUser while
                // autoMode is above 0; otherwise power is -1.
                if (candidates.Count == 0)
                {
                    if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
                    {
                        ad.power = 0f;
                        ad.type = 0;
                        return;
                    }
                    ad.power = -1f;
                    return;
                }
                // This uses the same roulette pick as HanronTuizuiSelect. It reports the total
                // weight as power and sets the chosen defender, defended character and type.
                float pick = util.Util.GetRandF() * totalPower;
                for (int k = 0; k < candidates.Count; k++)
                {
                    if (pick < candidates[k].power)
                    {
                        index = k;
                        break;
                    }
                    pick -= candidates[k].power;
                }
                ad.power = totalPower;
                ad.mainP = candidates[index].main;
                ad.targetP = candidates[index].tgt;
                ad.type = candidates[index].type;
            }
        }
    }
}
