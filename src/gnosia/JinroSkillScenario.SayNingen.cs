/*
 * Runs a three-step exchange in the discussion: one character asks everyone alive to state they
 * are human, the others answer one by one, and the request is then closed. SkillSelect picks the
 * asker by a weighted random draw, and SkillDoitFirst stores in ctuizuiP every alive person except
 * the asker. ShieldUseSelect and FindWerewolfSelect both read that recorded action back from
 * actionsDid at doFinishNum. Each answer sets the answerer's bit in tuizuiP there, and the closing
 * step wins outright once no alive person who was asked is left unanswered.
 */
using System.Collections.Generic;
using setting;
using util;
using static setting.Setting;

namespace gnosia
{
    public partial class JinroSkillScenario : ScenarioContents
    {
        /// <summary>
        /// Action 1, "say you're human": picks who asks everyone, once per discussion (sd.flg
        /// 8192). Only a character who carries the request line (t_skill_sayNingen[0]) asks; the
        /// player may ask in auto mode under the same condition.
        /// </summary>
        public void SkillSelect(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Bit 8192 is set by SkillDoitLast, so no second request is chosen after one has been
            // made.
            if ((sd.flg & 8192) > 0)
            {
                return;
            }
            // Alive people without a bit in peopleFlg[6] or peopleFlg[9]; askers and answerers
            // both set peopleFlg[6], so anyone who already spoke in this exchange is left out.
            ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6] & ~Data.gd.peopleFlg[9]);
            // Bit 0 is the player, and 65534 clears only that bit unless chara[0].id is 0, auto
            // mode is on and that character has a request line.
            if ((ad.canPlayUser & 1) == 0 || Data.gd.chara[0].id != 0 || Data.gd.baseData.autoMode <= 0 || !HasSayNingenRequest(0))
            {
                ad.canPlayUser &= 65534;
            }
            List<ScenarioContents.SelPlayerData> candidates = new List<ScenarioContents.SelPlayerData>();
            int selected = 0;
            float totalPower = 0f;
            // Starting at autoMode skips index 0 whenever auto mode is on, and with it off bit 0
            // was cleared above, so the player is never scored here.
            for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
            {
                if ((ad.canPlayUser >> i & 1) > 0 && HasSayNingenRequest(i))
                {
                    // Example: yokushi 0.1, average trust 0.6, random 0.5 gives -0.1 + 0.3 + 0.15
                    // - 0.3 = 0.05, so the character is kept; with random 0 the score is -0.1 and
                    // they are skipped.
                    float score = -Jinro.GetYokushi(i, 0.2f) + Jinro.GetAverageTrust(i, i, true, false) * 0.5f + Util.GetRandF() * 0.3f - 0.3f;
                    if (score > 0f)
                    {
                        // Continuing the example with an attribute blend of 0.5: 0.05 * 75 * 0.5 =
                        // 1.875.
                        score = score * 75f * (Data.gd.GetAttr(i, E_att.at_Logic, false) * 0.4f + Data.gd.GetAttr(i, E_att.at_Courage, false) * 0.3f + Data.gd.GetAttr(i, E_att.at_Social, false) * 0.3f);
                        ScenarioContents.SelPlayerData item = default(ScenarioContents.SelPlayerData);
                        item.Initialize(i, -1, score, 0);
                        candidates.Add(item);
                        totalPower += score;
                    }
                }
            }
            // With no scored candidate, power 0 keeps the action open for an eligible player in
            // auto mode; otherwise -1 rules it out.
            if (candidates.Count == 0)
            {
                if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
                {
                    ad.power = 0f;
                    return;
                }
                ad.power = -1f;
                return;
            }
            // Roulette draw. Example: weights 2 and 3 and pick 2.5: 2.5 is not below 2, so 2 is
            // subtracted, and 0.5 is below 3, so the second candidate is chosen. If no break
            // happens, selected stays 0.
            float pick = Util.GetRandF() * totalPower;
            for (int j = 0; j < candidates.Count; j++)
            {
                if (pick < candidates[j].power)
                {
                    selected = j;
                    break;
                }
                pick -= candidates[j].power;
            }
            // The returned power is the sum of all weights, not the winner's.
            ad.power = totalPower;
            ad.mainP = candidates[selected].main;
        }

        /// <summary>
        /// The request. Everyone else alive is asked (ctuizuiP); each answer adds the answerer
        /// to tuizuiP of this recorded action.
        /// </summary>
        public void SkillDoitFirst(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
            // The player's bit is included when the player is alive, so the player may be among
            // those who answer.
            ad.ctuizuiP = (ushort)(Data.gd.peopleFlg[0] & ~(1 << ad.mainP));
            ad.tuizuiP = 0;
            Data.gd.GainHate(ad.mainP, 0.1f);
            List<string> lines = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_sayNingen[0], '|');
            Data.sp.SetNormalSerifu(ad.mainP, -1, Data.gd.GetNextPos(), lines, false, false, false, true);
        }

        public void SkillDoitLast(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            sd.flg |= 8192;
            // The packed byte holds p_yaku in the high four bits and mainP in the low four; p_yaku
            // 2 and mainP 5 give 0x25, which is 37.
            Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 11, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), byte.MaxValue, 0);
        }

        /// <summary>
        /// Action 2: closes the request. Once everyone asked has answered it wins outright;
        /// before that it has only a small weight.
        /// </summary>
        public void FindWerewolfSelect(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Only the asker of the recorded request may close it.
            ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
            ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
            ad.ctuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP;
            ad.canPlayUser = (ushort)(1 << ad.mainP);
            // Example: ctuizuiP 1110, tuizuiP 0110 and alive 1011 leave 1000, one unanswered, so
            // the weight stays at 0.1. Dead people who never answered do not hold up the close.
            if ((ad.ctuizuiP & ~ad.tuizuiP & Data.gd.peopleFlg[0]) == 0)
            {
                ad.power = 10000f;
                return;
            }
            ad.power = 0.1f;
        }

        /// <summary>
        /// Base text 3 when everyone asked answered, 4 when some did not.
        /// </summary>
        public void FindWerewolfDoitFirst(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // The same unanswered test as FindWerewolfSelect, checked again when the line is
            // spoken.
            int row = (ad.ctuizuiP & ~ad.tuizuiP & Data.gd.peopleFlg[0]) == 0 ? 3 : 4;
            List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioBaseText(16, row, -1), '|');
            Data.sp.SetNormalSerifu(0, -1, -1, lines, false, false, false, true);
        }

        public void FindWerewolfDoitLast(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // The same packing as in SkillDoitLast.
            Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, 11, (byte)((int)Data.gd.chara[ad.mainP].p_yaku << 4 | ad.mainP), byte.MaxValue, 0);
        }

        /// <summary>
        /// Action 3: one of those asked who has not answered yet says they are human.
        /// </summary>
        public void ShieldUseSelect(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // The asker becomes the target, so each answer is addressed to them.
            ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
            ad.tuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].tuizuiP;
            ad.ctuizuiP = Data.gd.actionsDid[Data.gd.doFinishNum].ctuizuiP;
            // Only people who were asked, have not answered yet and are alive may answer.
            ad.canPlayUser = (ushort)(ad.ctuizuiP & ~ad.tuizuiP & Data.gd.peopleFlg[0]);
            List<ScenarioContents.SelPlayerData> candidates = new List<ScenarioContents.SelPlayerData>();
            int selected = 0;
            float totalPower = 0f;
            for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
            {
                if ((ad.canPlayUser >> i & 1) > 0)
                {
                    // Example: yokushi 0.5 gives 0.51, while 1.2 gives -0.19, which is raised to
                    // 0.1, so every eligible person keeps a positive weight.
                    float score = 1.01f - Jinro.GetYokushi(i, 0.1f);
                    if (score < 0.1f)
                    {
                        score = 0.1f;
                    }
                    score = score * 100f * (Data.gd.GetAttr(i, E_att.at_Social, false) * 0.4f + Data.gd.GetAttr(i, E_att.at_Neat, false) * 0.3f + Data.gd.GetAttr(i, E_att.at_Courage, false) * 0.3f);
                    ScenarioContents.SelPlayerData item = default(ScenarioContents.SelPlayerData);
                    item.Initialize(i, ad.targetP, score, 1);
                    candidates.Add(item);
                    totalPower += score;
                }
            }
            if (candidates.Count == 0)
            {
                if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
                {
                    ad.power = 0f;
                    return;
                }
                ad.power = -1f;
                return;
            }
            float pick = Util.GetRandF() * totalPower;
            for (int j = 0; j < candidates.Count; j++)
            {
                if (pick < candidates[j].power)
                {
                    selected = j;
                    break;
                }
                pick -= candidates[j].power;
            }
            ad.power = totalPower;
            ad.mainP = candidates[selected].main;
        }

        public void ShieldUseDoitFirst(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | 1 << ad.mainP);
            // The answer bit is set on a local and written back, so later reads of actionsDid at
            // doFinishNum by FindWerewolfSelect and ShieldUseSelect see it.
            GameData.actionData actionData = Data.gd.actionsDid[Data.gd.doFinishNum];
            actionData.tuizuiP = (ushort)(actionData.tuizuiP | 1 << ad.mainP);
            Data.gd.actionsDid[Data.gd.doFinishNum] = actionData;
            List<string> lines = Util.Split(Data.Chara[(int)Data.gd.chara[ad.mainP].id].t_skill_sayNingen[1], '|');
            string line = lines[0];
            // Only the first segment of the answer line gets the asker's name in place of {0}.
            Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[ad.targetP].id].name);
            lines[0] = line;
            Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, Data.gd.GetNextPos(), lines, false, false, false, true);
        }

        // Only the characters who can ask carry the request line.
        private static bool HasSayNingenRequest(int cid)
        {
            // A missing list, an empty list or an empty first line all count as having no request
            // line.
            List<string> lines = Data.Chara[(int)Data.gd.chara[cid].id].t_skill_sayNingen;
            return lines != null && lines.Count > 0 && lines[0] != "";
        }
    }
}
