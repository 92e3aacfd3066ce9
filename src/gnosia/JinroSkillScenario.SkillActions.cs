/*
 * Chooses and carries out two follow-up reactions to the action stored at
 * Data.gd.actionsDid[Data.gd.doFinishNum]. Kyakushoku piles onto that action and adds to its power
 * and power2 while draining power3. Doui backs its counter side and adds to cpower, cpower2 and
 * cpower3. Each Select method masks the eligible players, scores every candidate with the matching
 * rate function and draws one by weighted random into ad; Do then reads ad.mainP, ad.targetP (and
 * counterP for Doui), shifts trust and friendship, writes the record back and queues dialogue and
 * screen effects. Do adds the performer to peopleFlg[6], which every Select masks out, so nobody
 * reacts twice while that bit stays set.
 */
using System;
using System.Collections.Generic;

namespace gnosia
{
    public partial class JinroSkillScenario : ScenarioContents
    {
        private sealed partial class SkillActions
        {
            /// <summary>
            /// Does nothing unless actionFlg has bit 1, 11, 12, 15 or 16. With bit 11 but not bit
            /// 1, the target is the recorded action's own main player. Eligible players are
            /// peopleFlg[0] minus peopleFlg[6], peopleFlg[9] and the recorded target. Two early
            /// returns leave ad.power as it came in: bit 15 with type 3, and two or fewer people
            /// outside peopleFlg[6]. The loop starts at autoMode. On day 1 it skips candidates
            /// whose p_rate for the target lies strictly between 0 and 1.
            /// </summary>
            internal void SelectKyakushokuPlayer(ref GameData.scenarioData sd, ref GameData.actionData ad) { if ((Data.gd.actionFlg & (1ul << 1 | 1ul << 11 | 1ul << 12 | 1ul << 15 | 1ul << 16)) == 0) { return; } int mainp = Data.gd.actionsDid[Data.gd.doFinishNum].mainP; if ((Data.gd.actionFlg & (1ul << 11)) > 0 && (Data.gd.actionFlg & (1ul << 1)) == 0) { ad.targetP = mainp; } else { ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP; } ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP; ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9] & ~(1 << Data.gd.actionsDid[Data.gd.doFinishNum].targetP)); int skillType = Data.gd.actionsDid[Data.gd.doFinishNum].type; if ((Data.gd.actionFlg & (1ul << 15)) > 0 && skillType == 3) { return; } float pwr3 = Data.gd.actionsDid[Data.gd.doFinishNum].power3; if (pwr3 <= 0f) { if ((ad.canPlayUser & (1 << 0)) > 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, setting.Setting.SkillList.sk_Perform_Kyakushoku)) { ad.power = 0f; } else { ad.power = -1f; } return; } else if ((ad.canPlayUser & (1 << 0)) > 0 && Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, setting.Setting.SkillList.sk_Perform_Kyakushoku)) { ad.power = 0f; } else { ad.canPlayUser = (ushort)(ad.canPlayUser & ~(1 << 0)); } if ((Data.gd.baseData.totalNum - util.Util.Count16(Data.gd.peopleFlg[6])) <= 2) { return; } List<SelPlayerData> pd = new List<SelPlayerData>(); int sel = 0; float sum = 0f; for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++) { if (((ad.canPlayUser >> i) & 1) > 0 && Jinro.HaveSkill(i, setting.Setting.SkillList.sk_Perform_Kyakushoku)) { float r = -1f; if (Data.gd.baseData.day > 1 || !(Data.gd.chara[i].p_rate[(int)ad.targetP] > 0f && Data.gd.chara[i].p_rate[(int)ad.targetP] < 1f)) {
                            // The first set flag in the order 1, 12, 15, 16 picks the rate
                            // function. Bit 15 also skips candidates with p_rate of at least 1 or
                            // the target's bit in buf[3]. Bit 16 skips those with the bit in
                            // buf[1].
                            if ((Data.gd.actionFlg & (1ul << 1)) > 0) { r = Jinro.GetUtagaiTuizuiRate(i, mainp, (int)ad.targetP, skillType, pwr3); } else if ((Data.gd.actionFlg & (1ul << 12)) > 0) { r = Jinro.GetKabaiTuizuiRate(i, mainp, (int)ad.targetP, skillType, pwr3); } else if ((Data.gd.actionFlg & (1ul << 15)) > 0) { if (!(Data.gd.chara[i].p_rate[(int)ad.targetP] >= 1f || (Data.gd.chara[i].buf[3] & (1 << (int)ad.targetP)) > 0)) { r = Jinro.GetDotohyoTuizuiRate(i, mainp, (int)ad.targetP, skillType, pwr3); } } else if ((Data.gd.actionFlg & (1ul << 16)) > 0) { if ((Data.gd.chara[i].buf[1] & (1 << (int)ad.targetP)) == 0) { r = Jinro.GetDonttohyoTuizuiRate(i, mainp, (int)ad.targetP, skillType, pwr3); } }
                        }
                        // The rate is scaled by 0.75 + ab_Perform − GetYokushi(i, 0.15) and must
                        // stay positive. Example: r 0.8, perform 0.5, yokushi 0.1 gives 0.8 × 1.15
                        // = 0.92; with Social, Logic and Playful all at 0.5 the weight is 0.92 ×
                        // 50 × 0.5 = 23. With no candidate, power falls back to 0 (player 0 still
                        // masked, skilled, autoMode above 0) or −1.
                        if (r > 0f) { r *= 0.75f + Data.gd.GetAbil(i, setting.Setting.E_abil.ab_Perform) - Jinro.GetYokushi(i, 0.15f); if (r > 0f) { float p = r * 50f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Social) * 0.2f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Logic, true) * 0.3f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful) * 0.5f); SelPlayerData dt = new SelPlayerData(); dt.Initialize(i, ad.targetP, p, 0); pd.Add(dt); sum += p; } } } } if (pd.Count == 0) { if ((ad.canPlayUser & (1 << 0)) > 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, setting.Setting.SkillList.sk_Perform_Kyakushoku)) { ad.power = 0f; } else { ad.power = -1f; } return; }
                // Roulette pick: each weight is subtracted from rand × sum until the remainder
                // falls inside one. Weights 10 and 30 with fraction 0.5 give pick 20, then 10,
                // which is below 30, so index 1 wins. If every weight is passed, sel stays 0.
                // ad.power holds the total, not the winner's weight.
                float pick = util.Util.GetRandF() * sum; for (int n = 0; n < pd.Count; n++) { if (pick < pd[n].power) { sel = n; break; } else { pick -= pd[n].power; } } ad.power = sum;
                // These are the fields DoKyakushoku reads as performer and target.
                ad.mainP = pd[sel].main; ad.targetP = pd[sel].tgt; ad.type = pd[sel].type;
            }
            /// <summary>
            /// Setting the performer's bit in peopleFlg[6] drops them from every later Select mask.
            /// act is stored back into the same slot after the branches below.
            /// </summary>
            internal void DoKyakushoku(ref GameData.scenarioData sd, ref GameData.actionData ad) { Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP)); GameData.actionData act = Data.gd.actionsDid[Data.gd.doFinishNum]; act.tuizuiP = (ushort)(act.tuizuiP | (1 << ad.mainP));
                // Saved before any change so the closing trust and friendship gains go to the
                // player who made the original action.
                int befoMainp = act.mainP;
                // Select refuses once power3 is 0 or below. From 1.0 this allows at most four
                // follow-ups (1.0, 0.7, 0.4, 0.1) before −0.2 stops them.
                act.power3 -= 0.3f;
                Data.gd.GainHate(ad.mainP, 0.2f);
                // Same flag priority as the Select method. With none of these four bits, only the
                // common steps after the branches run.
                if ((Data.gd.actionFlg & (1ul << 1)) > 0)
                {
                    // The original main player's charisma rate toward the target deepens the
                    // performer's trust loss: a rate of 1 gives −0.1, a rate of 0 gives −0.025.
                    float charisma = Jinro.GetCharismaRate(act.mainP, (int)ad.targetP); Data.gd.ChangeInsideTrust(ad.mainP, (int)ad.targetP, -0.025f - charisma * 0.075f);
                    // The fourth argument is read from inside trust after the previous call
                    // lowered it, so the two calls must keep this order.
                    Data.gd.ChangePersonaTrust(ad.mainP, (int)ad.targetP, -0.05f - charisma * 0.15f, Data.gd.GetInsideTrust(ad.mainP, (int)ad.targetP) - 0.05f - charisma * 0.15f, 0.45f, true);
                    // Friendship drops only for recorded types 3 and below.
                    if (act.type <= 3) { Data.gd.ChangeFriend(ad.mainP, (int)ad.targetP, -0.1f - charisma * 0.3f); }
                    // The target's trust in the performer falls by 0.05 plus 0.2 times a 0.4 Neat
                    // / 0.6 Playful mix, both read with the true flag.
                    Data.gd.ChangeInsideTrust((int)ad.targetP, ad.mainP, -(0.05f + 0.2f * (Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Playful, true) * 0.6f)));
                    Data.gd.ChangeFriend((int)ad.targetP, ad.mainP, -(0.1f + 0.3f * (Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Desire) * 0.6f)));
                    // Both power additions multiply the score by 50 + 50 × ab_Perform; perform 0.6
                    // gives a factor of 80.
                    act.power += Jinro.GetAttackLogic(ad.mainP, (int)ad.targetP, 1.5f, 0.25f) * (50f + Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Perform) * 50f);
                    act.power2 += Jinro.GetAttackPerform(ad.mainP, (int)ad.targetP, 1.5f, 0.25f) * (50f + Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Perform) * 50f);
                }
                else if ((Data.gd.actionFlg & (1ul << 12)) > 0)
                {
                    Data.gd.chara[ad.mainP].buf[18] |= (ushort)(1 << (int)ad.targetP);
                    // A quarter of the target's Charm plus the original main player's Charisma,
                    // capped at 1. At the cap the gains below are 0.1 inside trust and 0.2 persona
                    // trust.
                    float trust = Data.gd.GetAbil((int)ad.targetP, setting.Setting.E_abil.ab_Charm) * 0.25f + Data.gd.GetAbil(act.mainP, setting.Setting.E_abil.ab_Charisma); if (trust > 1f) { trust = 1f; }
                    // The persona call reads inside trust after it was just raised, so this order
                    // matters here too.
                    Data.gd.ChangeInsideTrust(ad.mainP, (int)ad.targetP, 0.025f + trust * 0.075f); Data.gd.ChangePersonaTrust(ad.mainP, (int)ad.targetP, 0.05f + trust * 0.15f, 0.55f, Data.gd.GetInsideTrust(ad.mainP, (int)ad.targetP) + 0.05f + trust * 0.15f);
                    // Mixes the performer's Neat and the target's Social equally.
                    Data.gd.ChangeFriend(ad.mainP, (int)ad.targetP, 0.05f + 0.2f * (Data.gd.GetAttr(ad.mainP, setting.Setting.E_att.at_Neat) * 0.5f + Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Social) * 0.5f));
                    Data.gd.ChangeInsideTrust((int)ad.targetP, ad.mainP, 0.025f + 0.075f * (Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Desire) * 0.6f + Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Logic, true) * 0.4f));
                    Data.gd.ChangeFriend((int)ad.targetP, ad.mainP, 0.0375f + 0.1125f * (Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Neat) * 0.7f + Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Social) * 0.3f));
                    // Cover scores take the place of attack scores, with the same perform
                    // multiplier.
                    act.power += Jinro.GetCoverLogic(ad.mainP, (int)ad.targetP, 1.5f) * (50f + Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Perform) * 50f);
                    act.power2 += Jinro.GetCoverPerform(ad.mainP, (int)ad.targetP, 1.5f) * (50f + Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Perform) * 50f);
                }
                else if ((Data.gd.actionFlg & (1ul << 15)) > 0)
                {
                    // Only the target's view of the performer changes here, with smaller bases
                    // than under bit 1. The performer's view of the target is untouched.
                    Data.gd.ChangeInsideTrust((int)ad.targetP, ad.mainP, -(0.025f + 0.1f * (Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Playful, true) * 0.6f)));
                    Data.gd.ChangeFriend((int)ad.targetP, ad.mainP, -(0.05f + 0.15f * (Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Desire) * 0.6f)));
                    act.power += Jinro.GetAttackLogic(ad.mainP, (int)ad.targetP, 1.5f, 0.25f) * (50f + Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Perform) * 50f);
                    act.power2 += Jinro.GetAttackPerform(ad.mainP, (int)ad.targetP, 1.5f, 0.25f) * (50f + Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Perform) * 50f);
                }
                else if ((Data.gd.actionFlg & (1ul << 16)) > 0)
                {
                    // A target of −1 is passed and no trust changes occur under bit 16.
                    act.power += Jinro.GetCoverLogic(ad.mainP, -1, 1.5f) * (50f + Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Perform) * 50f);
                    act.power2 += Jinro.GetCoverPerform(ad.mainP, -1, 1.5f) * (50f + Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Perform) * 50f);
                }
                // Stores the tuizuiP, power3, power and power2 changes before the common updates
                // that follow.
                Data.gd.actionsDid[Data.gd.doFinishNum] = act;
                // This runs in every branch: the original main player warms to the performer, by
                // 0.025 plus 0.075 times a Neat/Playful mix.
                Data.gd.ChangeInsideTrust(befoMainp, ad.mainP, 0.025f + 0.075f * (Data.gd.GetAttr(befoMainp, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(befoMainp, setting.Setting.E_att.at_Playful, true) * 0.6f));
                Data.gd.ChangeFriend(befoMainp, ad.mainP, 0.05f + 0.15f * (Data.gd.GetAttr(befoMainp, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(befoMainp, setting.Setting.E_att.at_Desire) * 0.6f));
                // Text variant: 1 when bit 12 is set, else 3 when bit 16 is set, else 0. Bits 1
                // and 15 share variant 0.
                int type = 0; if ((Data.gd.actionFlg & (1ul << 12)) > 0) { type = 1; } else if ((Data.gd.actionFlg & (1ul << 16)) > 0) { type = 3; }
                // Only the first '|' segment gets {0} replaced by the original main player's name
                // and {1} by the target's. For player 0, pos is reset to 0 before GetNextPos, and
                // the flag passed to SetNormalSerifu is true only for player 0.
                List<string> list = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_t_kyakushoku[type], new char[] { '|' }); string str = list[0]; util.Util.Replace(ref str, "{0}", Data.Chara[(int)Data.gd.chara[befoMainp].id].name); list[0] = str; str = list[0]; util.Util.Replace(ref str, "{1}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name); list[0] = str; Data.sp.PlaySeInScript("se_jin_20"); if (ad.mainP == 0) { Data.gd.pos = 0; } Data.sp.SetNormalSerifu(ad.mainP, -1, Data.gd.GetNextPos(), list, false, false, (ad.mainP != 0) ? false : true, true);
            }
            /// <summary>
            /// Log code 11. The fourth byte packs p_yaku in the high nibble and the performer in
            /// the low nibble, so p_yaku 2 and player 5 give 0x25 = 37. The last byte is the
            /// original main player.
            /// </summary>
            internal void RegKyakushokuNissi(ref GameData.scenarioData sd, ref GameData.actionData ad) { Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 11, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), 255, (byte)Data.gd.actionsDid[Data.gd.doFinishNum].mainP); }
            /// <summary>
            /// Shared ending: only resets the clip animation.
            /// </summary>
            internal void EndKyakushoku(ref GameData.scenarioData sd, ref GameData.actionData ad) { Data.sp.SetNormalClipAnim(-1); }

            /// <summary>
            /// Same gate and target choice as SelectKyakushokuPlayer. It also copies counterP and
            /// ctuizuiP, which DoDoui uses.
            /// </summary>
            internal void SelectDouiPlayer(ref GameData.scenarioData sd, ref GameData.actionData ad) { if ((Data.gd.actionFlg & (1ul << 1 | 1ul << 11 | 1ul << 12 | 1ul << 15 | 1ul << 16)) == 0) { return; } int mainp = Data.gd.actionsDid[Data.gd.doFinishNum].mainP; if ((Data.gd.actionFlg & (1ul << 11)) > 0 && (Data.gd.actionFlg & (1ul << 1)) == 0) { ad.targetP = mainp; } else { ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP; } ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP; ad.counterP = Data.gd.actionsDid[Data.gd.doFinishNum].counterP; ad.ctuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP;
                // With three or fewer eligible players, only player 0's bit can remain. If player
                // 0 then fails the checks below, the bit is cleared, nobody is found, and power
                // ends at −1, unless the headcount return comes first.
                ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9] & ~(1 << Data.gd.actionsDid[Data.gd.doFinishNum].targetP)); if (util.Util.Count16(ad.canPlayUser) <= 3) { ad.canPlayUser &= (ushort)(1 << 0); }
                // The same 0/−1 fallback and headcount early return as Kyakushoku, keyed on
                // cpower3 and the Doui skill.
                int skillType = Data.gd.actionsDid[Data.gd.doFinishNum].type; float cpwr3 = Data.gd.actionsDid[Data.gd.doFinishNum].cpower3; if (cpwr3 <= 0f) { if ((ad.canPlayUser & (1 << 0)) > 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, setting.Setting.SkillList.sk_Charisma_Doui)) { ad.power = 0f; } else { ad.power = -1f; } return; } else if ((ad.canPlayUser & (1 << 0)) > 0 && Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, setting.Setting.SkillList.sk_Charisma_Doui)) { ad.power = 0f; } else { ad.canPlayUser = (ushort)(ad.canPlayUser & ~(1 << 0)); } if ((Data.gd.baseData.totalNum - util.Util.Count16(Data.gd.peopleFlg[6])) <= 2) { return; } List<SelPlayerData> pd = new List<SelPlayerData>();
                int sel = 0; float total = 0f; for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++) { if (((ad.canPlayUser >> i) & 1) > 0 && Jinro.HaveSkill(i, setting.Setting.SkillList.sk_Charisma_Doui)) { float r = -1f; if (Data.gd.baseData.day > 1 || !(Data.gd.chara[i].p_rate[(int)ad.targetP] > 0f && Data.gd.chara[i].p_rate[(int)ad.targetP] < 1f)) {
                            // The Hanron rate functions also take counterP and cpower3. Unlike
                            // Kyakushoku, bit 15 checks buf[1], bit 16 checks buf[3], and there is
                            // no p_rate test.
                            if ((Data.gd.actionFlg & (1ul << 1)) > 0) { r = Jinro.GetUtagaiHanronTuizuiRate(i, mainp, (int)ad.targetP, ad.counterP, skillType, cpwr3); } else if ((Data.gd.actionFlg & (1ul << 12)) > 0) { r = Jinro.GetKabaiHanronTuizuiRate(i, mainp, (int)ad.targetP, ad.counterP, skillType, cpwr3); } else if ((Data.gd.actionFlg & (1ul << 15)) > 0) { if ((Data.gd.chara[i].buf[1] & (1 << (int)ad.targetP)) == 0) { r = Jinro.GetDotohyoHanronTuizuiRate(i, mainp, (int)ad.targetP, ad.counterP, skillType, cpwr3); } } else if ((Data.gd.actionFlg & (1ul << 16)) > 0) { if ((Data.gd.chara[i].buf[3] & (1 << (int)ad.targetP)) == 0) { r = Jinro.GetDonttohyoHanronTuizuiRate(i, mainp, (int)ad.targetP, ad.counterP, skillType, cpwr3); } }
                        }
                        // Example: r 0.6, charisma 0.4 and yokushi 0.15 keep r at 0.6 × 1.0. With
                        // Social, Courage and Playful all at 0.5, the weight is 0.6 × 50 × 0.5 =
                        // 15.
                        if (r > 0f) { r *= 0.75f + Data.gd.GetAbil(i, setting.Setting.E_abil.ab_Charisma) - Jinro.GetYokushi(i, 0.2f); if (r > 0f) { float p = r * 50f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Social) * 0.5f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Courage) * 0.25f + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful) * 0.25f); SelPlayerData dt = new SelPlayerData(); dt.Initialize(i, ad.targetP, p, 0); pd.Add(dt); total += p; } } } }
                if (pd.Count == 0) { if ((ad.canPlayUser & (1 << 0)) > 0 && Data.gd.baseData.autoMode > 0 && Jinro.HaveSkill(0, setting.Setting.SkillList.sk_Charisma_Doui)) { ad.power = 0f; } else { ad.power = -1f; } return; }
                // Same roulette pick as in Kyakushoku; ad.power gets the total.
                float pick = util.Util.GetRandF() * total; for (int n = 0; n < pd.Count; n++) { if (pick < pd[n].power) { sel = n; break; } else { pick -= pd[n].power; } } ad.power = total;
                ad.mainP = pd[sel].main; ad.targetP = pd[sel].tgt; ad.type = pd[sel].type;
            }
            internal void DoDoui(ref GameData.scenarioData sd, ref GameData.actionData ad) { Data.gd.peopleFlg[6] |= (ushort)(1 << ad.mainP);
                // Where Kyakushoku drains power3, Doui raises cpower3 by 0.75 × GetCharismaPower.
                // Later Doui selections require that value to be positive.
                GameData.actionData act = Data.gd.actionsDid[Data.gd.doFinishNum]; act.ctuizuiP |= (ushort)(1 << ad.mainP); act.cpower3 += 0.75f * Jinro.GetCharismaPower(ad.mainP, Data.gd.GetAbil(ad.mainP, setting.Setting.E_abil.ab_Charisma));
                Data.gd.GainHate(ad.mainP, 0.3f);
                // Effects run opposite to Kyakushoku: under bit 1 the performer warms to the
                // target, under bit 12 turns against them.
                if ((Data.gd.actionFlg & (1ul << 1)) > 0)
                {
                    Data.gd.chara[ad.mainP].buf[18] |= (ushort)(1 << (int)ad.targetP);
                    // The charisma rate runs from counterP toward the recorded main player. The
                    // persona call reads inside trust after the raise.
                    float charisma = Jinro.GetHanronCharismaRate(act.counterP, act.mainP); Data.gd.ChangeInsideTrust(ad.mainP, (int)ad.targetP, 0.04f + charisma * 0.06f); Data.gd.ChangePersonaTrust(ad.mainP, (int)ad.targetP, 0.05f + charisma * 0.1f, 0.55f, Data.gd.GetInsideTrust(ad.mainP, (int)ad.targetP));
                    Data.gd.ChangeInsideTrust((int)ad.targetP, ad.mainP, 0.01f + 0.0375f * (Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Courage, true) * 0.4f + Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Logic) * 0.6f));
                    Data.gd.ChangeFriend((int)ad.targetP, ad.mainP, 0.025f + 0.05f * (Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Neat) * 0.4f + Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Desire) * 0.6f));
                    // The counter powers use cover scores × 25 and no perform multiplier.
                    act.cpower += Jinro.GetCoverLogic(ad.mainP, (int)ad.targetP, 1f) * 25f; act.cpower2 += Jinro.GetCoverPerform(ad.mainP, (int)ad.targetP, 1f) * 25f;
                }
                else if ((Data.gd.actionFlg & (1ul << 12)) > 0)
                {
                    float charisma = Jinro.GetHanronCharismaRate(act.counterP, act.mainP);
                    // The persona bound is computed from inside trust after it was lowered.
                    Data.gd.ChangeInsideTrust(ad.mainP, (int)ad.targetP, -0.025f - charisma * 0.075f); Data.gd.ChangePersonaTrust(ad.mainP, (int)ad.targetP, -0.05f - charisma * 0.15f, Data.gd.GetInsideTrust(ad.mainP, (int)ad.targetP) - 0.05f - charisma * 0.15f, 0.45f, true);
                    Data.gd.ChangeInsideTrust((int)ad.targetP, ad.mainP, -(0.0125f + 0.0375f * (Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Social) * 0.4f + Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Logic, true) * 0.6f)));
                    Data.gd.ChangeFriend((int)ad.targetP, ad.mainP, -(0.025f + 0.05f * (Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Neat, true) * 0.3f + Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Desire) * 0.7f)));
                    // Attack scores with 0.5 as the last argument, × 50.
                    act.cpower += Jinro.GetAttackLogic(ad.mainP, (int)ad.targetP, 1f, 0.5f) * 50f; act.cpower2 += Jinro.GetAttackPerform(ad.mainP, (int)ad.targetP, 1f, 0.5f) * 50f;
                }
                else if ((Data.gd.actionFlg & (1ul << 15)) > 0)
                {
                    // Only the target's view changes; it gains trust and friendship toward the
                    // performer.
                    Data.gd.ChangeInsideTrust((int)ad.targetP, ad.mainP, 0.015f + 0.05f * (Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Courage, true) * 0.4f + Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Logic) * 0.6f));
                    Data.gd.ChangeFriend((int)ad.targetP, ad.mainP, 0.03f + 0.07f * (Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Neat) * 0.4f + Data.gd.GetAttr((int)ad.targetP, setting.Setting.E_att.at_Desire) * 0.6f));
                    act.cpower += Jinro.GetCoverLogic(ad.mainP, (int)ad.targetP, 1f) * 50f; act.cpower2 += Jinro.GetCoverPerform(ad.mainP, (int)ad.targetP, 1f) * 50f;
                }
                else if ((Data.gd.actionFlg & (1ul << 16)) > 0)
                {
                    act.cpower += Jinro.GetAttackLogic(ad.mainP, -1, 1f, 0.5f) * 50f; act.cpower2 += Jinro.GetAttackPerform(ad.mainP, -1, 1f, 0.5f) * 50f;
                }
                // Stores ctuizuiP, cpower3, cpower and cpower2 before the counter-side update.
                Data.gd.actionsDid[Data.gd.doFinishNum] = act;
                // Mirrors Kyakushoku's closing step, but for counterP instead of the original main
                // player.
                Data.gd.ChangeInsideTrust(ad.counterP, ad.mainP, 0.025f + 0.075f * (Data.gd.GetAttr(ad.counterP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.counterP, setting.Setting.E_att.at_Playful, true) * 0.6f));
                Data.gd.ChangeFriend(ad.counterP, ad.mainP, 0.05f + 0.15f * (Data.gd.GetAttr(ad.counterP, setting.Setting.E_att.at_Neat, true) * 0.4f + Data.gd.GetAttr(ad.counterP, setting.Setting.E_att.at_Desire) * 0.6f));
                // Only doui variant 0 is used, with {0} set to counterP's name. When there are
                // exactly two segments, the second becomes the emotion for ShowChara; int.Parse
                // throws if it is not an integer.
                int emotion = 0; List<string> list = util.Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_t_doui[0], new char[] { '|' }); string str = list[0]; util.Util.Replace(ref str, "{0}", Data.Chara[(int)Data.gd.chara[ad.counterP].id].name); list[0] = str; if (list.Count == 2) { emotion = int.Parse(list[1]); }
                // BGM dips, a sound plays, a colour-screen step is queued and all characters are
                // hidden before one is shown.
                Data.sp.FadeBgmInScript(-1f, 0f, 0.05f); Data.sp.PlaySeInScript("se_jin_19"); Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate (float df) { Data.sp.SetColorScreen((uint)255, (uint)30); return true; }, delegate (float df) { return true; })); Data.sp.UnvisibleAllChara((uint)20);
                // For player 0, counterP is shown at position 1. Otherwise the performer is shown,
                // copied into slot 28 and clipped to 240×135. That clip's x moves from 240·pos+80
                // to 240·pos+160 (pos 1: 320 to 400), then it fades and is awaited.
                if (ad.mainP == 0) { Data.gd.pos = 1; Data.sp.ShowChara(ad.counterP, emotion, Data.gd.pos, (uint)20); Data.sp.SetClipAnim(new List<uint> { 0, 20 }, new UnityEngine.Vector4(0, 0, 960, 540)); Data.sp.SetFadeScreen(new List<uint> { 30 }, (uint)31, 0.4f); } else { Data.sp.ShowChara(ad.mainP, emotion, Data.gd.GetNextPos(), (uint)20); Data.sp.SetClipAnim(new List<uint> { 0, 20 }, new UnityEngine.Vector4(0, 0, 960, 540)); Data.sp.SetCopyScreen(new List<uint> { 0, 20 }, (uint)28); Data.sp.SetClipAnim(new List<uint> { 28 }, new UnityEngine.Vector4(240 * Data.gd.pos + 80, 130, 240, 135), 0.4f, 1f, false, new UnityEngine.Vector4(240 * Data.gd.pos + 160, 130, 240, 135)); Data.sp.SetClipAnim(new List<uint> { 0, 20 }, new UnityEngine.Vector4(240 * Data.gd.pos, 80, 480, 270)); Data.sp.SetFadeScreen(new List<uint> { 30 }, (uint)31, 0.2f); Data.sp.scriptQueue.Enqueue(new coreSystem.ScriptParser.Script(delegate (float df) { Data.sp.m_sb[28].SetFade(0.2f); return true; }, delegate (float df) { return true; }, false)); Data.sp.WaitFade(new List<uint> { 28 }); }
                // The BGM fades back in, then the first text segment is shown on interface 50.
                Data.sp.FadeBgmInScript(0f, 1f, 4f); Data.sp.SetInterface(50, ad.mainP, -1, true); Data.sp.SetText(list[0]); }
            /// <summary>
            /// Same packing as RegKyakushokuNissi, but the last byte is counterP.
            /// </summary>
            internal void RegDouiNissi(ref GameData.scenarioData sd, ref GameData.actionData ad) { Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 11, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), 255, (byte)ad.counterP); }
            internal void EndDoui(ref GameData.scenarioData sd, ref GameData.actionData ad) { Data.sp.SetNormalClipAnim(-1); }
        }
    }
}
