/*
 * Defines one scripted scenario for the ScenarioContents framework. SetParam fills the base
 * class's gating masks and builds an ordered list of ActionContents. The override hooks add extra
 * checks tied to the character at gd.personFromId[2], called the participant in these comments.
 * Each action has four parts: a SelectUser candidate test, a DoIt that queues dialogue, screen and
 * sound commands on Data.sp, a DoAfter for memory, relationship and flag updates, and a FinAtHere
 * hook. Actions are linked by action-flag bits, where one action's changedActionFlg equals a later
 * one's canPlayByActionFlg, and by shared bits: sd.flg 0x8000, 0x4000, 0x0400 and 0x0020,
 * sce_ind_flg[id] 0x0100 and 0x0200, and sce_flg 0x4000.
 */
using System.Collections.Generic;
using UnityEngine;
using setting;
using util;
using coreSystem;

namespace gnosia
{
    public class SQ1Scenario : ScenarioContents
    {

        //特殊開始条件の確認
        public override bool CanOpen(ref GameData gd)
        {
            // The base mask checks run first, and the extra rules below apply only when they pass.
            // Every path that fails, whether at the base call, the eligibility test or the random
            // roll, returns false.
            if (base.CanOpen(ref gd))
            {
                // Eligibility requires day 1 and a non-negative personFromId[2], which is checked
                // before it is used as an index. The player's i_yaku must be at or below 5 as an
                // int. The participant needs the sk_Perform_Kyoryoku skill and any role other than
                // y_Lover, y_Fox or y_Kyojin.
                if ((gd.baseData.day == 1) && (gd.personFromId[2] >= 0) &&
                    ((int)gd.chara[0].i_yaku <= 5) &&
                    Jinro.HaveSkill(gd.personFromId[2], Setting.SkillList.sk_Perform_Kyoryoku) && 
                    (gd.chara[gd.personFromId[2]].i_yaku != Setting.Yakuwari.y_Lover) &&
                    (gd.chara[gd.personFromId[2]].i_yaku != Setting.Yakuwari.y_Fox) &&
                    (gd.chara[gd.personFromId[2]].i_yaku != Setting.Yakuwari.y_Kyojin))
                {
                    //もしまだこのシナリオを見ていない場合
                    if ((gd.baseData.sce_ind_flg[id] & 0x0100) == 0)
                    {
                        //参加者が人狼でない場合は0.1の確率で処理
                        if ((gd.chara[gd.personFromId[2]].i_yaku != Setting.Yakuwari.y_Jinro) &&  (Util.GetRandF() < 0.9f))
                            return false;
                    }
                    //もし一度このシナリオを見ている場合
                    else
                    {
                        // On a repeat viewing, the 90% block applies only when the participant is
                        // y_Jinro and sce_ind_flg[id] bit 0x0200 is set, the bit act14's DoAfter
                        // sets. A non-y_Jinro participant, or a y_Jinro one without 0x0200,
                        // reaches return true with no roll at all.
                        if ((gd.chara[gd.personFromId[2]].i_yaku == Setting.Yakuwari.y_Jinro) && ((gd.baseData.sce_ind_flg[id] & 0x0200) > 0x0000) && Util.GetRandF() < 0.9f)
                            return false;
                    }

                    // Worked cases: a first viewing with a y_Jinro participant always gets here. A
                    // first viewing with any other role gets here only when GetRandF() returns 0.9
                    // or more, so 0.95 opens the scenario while 0.3 returns false one branch
                    // earlier.
                    return true;
                }
                // Reached when the day, presence, player role, skill or participant role condition
                // fails, even though the base checks passed.
                return false;
            }
            return false;
        }

        //特殊終了条件の確認
        public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
        {
            // Any base close condition wins. The checks below only add reasons to close and never
            // keep open a scenario the base wants closed.
            if(base.ShouldClose(ref gd, ref sd))
                return true;

            // 参加者不在終了
            if (((gd.peopleFlg[0] >> sd.mainP) & 1) == 0)
                return true;

            // This check runs in any state. Once sce_flg bit 0x4000 is set (act2's DoIt), the
            // scenario closes as soon as GetZeroNum of the player's buf[7] stops equalling the
            // participant's index. act1 and act9 test the same equality before selecting. This and
            // the following checks read the global Data.gd, while the presence check above reads
            // the gd argument.
            if ((Data.gd.GetZeroNum(Data.gd.chara[0].buf[7]) != gd.personFromId[2]) && ((gd.baseData.sce_flg & 0x4000ul) > 0))
            {
                return true;
            }

            // Only states 32 and 33 examine the completion bit sd.flg 0x4000, which act8's DoAfter
            // sets. In every other state, or before that bit is set, the method falls through to
            // return false.
            if ((gd.baseData.state == 32) || (gd.baseData.state == 33) )
            {
                if ( ((sd.flg & 0x4000) > 0 ) )
                {
                    // Closes when sd.flg 0x4000 is present but sce_ind_flg[sd.id] lacks 0x0100.
                    // act8's DoAfter sets both bits in the same call.
                    if ((Data.gd.baseData.sce_ind_flg[sd.id] & 0x0100) == 0)
                    {
                        return true;
                    }

                    // GetZeroNum of the player's buf[7] must still equal the participant's index
                    // for the scenario to stay open.
                    if (Data.gd.GetZeroNum(Data.gd.chara[0].buf[7]) != Data.gd.personFromId[2])
                    {
                        return true;
                    }

                    //主人公と参加者が生存している場合
                    if (((Data.gd.peopleFlg[0] & 1) > 0) && ((Data.gd.peopleFlg[0] & (1 << sd.mainP)) > 0))
                    {
                        // Stays open for exactly the two outcomes for which act9's SelectUser sets
                        // power: endState 2 with the participant's i_yaku at or below 5, or
                        // endState 4 with a y_Jinro participant. For example, endState 4 with a
                        // non-y_Jinro participant matches neither and closes.
                        int endState = Jinro.CheckEnd();
                        if ((endState == 2) && ((int)Data.gd.chara[sd.mainP].i_yaku <= 5))
                            return false;
                        if ((endState == 4) && (Data.gd.chara[sd.mainP].i_yaku == Setting.Yakuwari.y_Jinro))
                            return false;
                    }

                    // Any other end state, or the player (bit 0) or participant missing from
                    // peopleFlg[0], closes the scenario.
                    return true;
                }
            }
            // No close reason applied, so the scenario stays open.
            return false;
        }

        //特殊開始効果
        public override bool Open(ref GameData gd)
        {
            // The relationship changes apply only after base.Open succeeds. A failed base open
            // returns false and changes nothing here.
            if(base.Open(ref gd))
            {

                // Both calls pass the participant's index first and the player's index 0 second.
                // They shift inside trust by 0.2 and friendship by 0.5.
                Data.gd.ChangeInsideTrust(Data.gd.personFromId[2], 0, 0.2f);
                Data.gd.ChangeFriend(Data.gd.personFromId[2], 0, 0.5f, false);
                // The loop starts at 1, so index 0, the player, is excluded. The chara id check
                // skips the participant, whose id is 2. Every other character gets ChangeFriend
                // 0.25 and ChangeInsideTrust 0.125, called with that character first and the
                // participant second.
                for (int i = 1; i < gd.baseData.totalNum; i++)
                {
                    if (gd.chara[i].id != 2)
                    {
                        Data.gd.ChangeFriend(i, Data.gd.personFromId[2], 0.25f, false);
                        Data.gd.ChangeInsideTrust(i, Data.gd.personFromId[2], 0.125f);
                    }
                }

                return true;
            }

            return false;
        }

        //特殊終了効果
        public override void Close( ref GameData gd, ref  GameData.scenarioData sd) 
        {
            // Flips sce_flg bit 0x4000 with XOR, the bit act2's DoIt sets with |= and
            // canNotOpenBySceFlg names. The guard covers runs that reached act8 (sd.flg 0x4000),
            // and runs where act1 set sd.flg 0x8000 and act2 set the participant's scenarioFlg bit
            // 1.
            if (((sd.flg & 0x4000) > 0) || (((sd.flg & 0x8000) > 0) && ((gd.chara[gd.personFromId[2]].scenarioFlg & 1) > 0)))
                gd.baseData.sce_flg ^= 0x4000ul; //セリフ発生フラグ削除

            //最初にこのシナリオを見ていた場合
            if ((gd.baseData.sce_ind_flg[id] & 0x0100) > 0)
            {
                // A first viewing completed by act8 (sce_ind_flg[id] bit 0x0100) also sets a
                // game-wide bit in sce_all_flg when the scenario closes.
                gd.baseData.sce_all_flg |= 0x4000000000000ul;
            }

            {
                // Clears bit 0 of the participant's buf[13], the bit CalcBias sets while sd.flg
                // 0x0002 is on. The entry is copied to a local, edited and written back, the
                // pattern this file uses for chara entries.
                GameData.character c = gd.chara[sd.mainP];
                c.buf[13] &= 0xFFFE;
                gd.chara[sd.mainP] = c;
            }

            // base.Close runs last, after the scenario-specific cleanup above.
            base.Close(ref gd, ref sd);

        }

        //シナリオスクリプトを更新
        //ゲーム中で変更しない場合は更新しないでください
        //再計算用
        public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
        {

        }

        //汎用
        public override void CalcBiasAllGame(ref GameData gd)
        {
        }

        //参加者バイアス計算
        public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
        {
            //対象者バイアスで問題になる場合は別関数を作ってください
            if ((sd.flg & 0x0001) > 0)
            {
                // Bit 0 of the participant's buf[12] is set on day 2 or later, or on any day once
                // the scenario has been completed before. For example, day 1 on a first viewing
                // leaves buf[12] unchanged even while sd.flg 0x0001, the value of openSceOnFlg, is
                // set.
                if ((gd.baseData.day >= 2) || ((gd.baseData.sce_ind_flg[sd.id] & 0x0100) > 0))
                {
                    GameData.character c = gd.chara[sd.mainP];
                    c.buf[12] |= (byte)0x01;
                    gd.chara[sd.mainP] = c;
                }
            }
            // sd.flg bit 0x0002 has the same value as the 2u that act2's DoIt passes to
            // ChangeSceOnFlg. While it is set, bit 0 of the participant's buf[13] is forced on
            // each time this runs, and Close clears it again.
            if ((sd.flg & 0x0002) > 0)
            {
                GameData.character c = gd.chara[sd.mainP];
                c.buf[13] |= (byte)0x01;
                gd.chara[sd.mainP] = c;
            }
        }

        //重要度計算
        public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
        {
            // Importance is GetFriend(mainNum, 0) plus 1, doubled if sce_ind_flg[id] bit 0x0200 is
            // set (act14's DoAfter) or mainNum is y_Jinro. Because of the else-if, both together
            // still double it only once. Example: friendship 0.5 gives 1.5, or 3.0 when doubled,
            // and friendship -1 gives 0 whatever the doubling.
            float taste = gd.GetFriend(mainNum, 0) + 1.0f;

            //人狼なら更に「大好き」
            if ((gd.baseData.sce_ind_flg[id] & 0x0200) > 0)
            {
                taste*=2;
            }else if (gd.chara[mainNum].i_yaku == Setting.Yakuwari.y_Jinro)
            {
                taste*=2;
            }

            return taste;
        }

        //発生率
        public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
        {
            // The base rate is 2.5. sce_ind_flg[id] bit 0x0001 lowers it by one to 1.5, and
            // nothing else in this method changes it.
            float rate = 2.5f;

            if ((gd.baseData.sce_ind_flg[id] & 0x0001) > 0)
            {
                rate--;
            }

            return rate;
        }

        //シナリオテキストを分割して取得
        private static List<string> GetSerifu(int textNo, int face)
        {
            // Fetches text block textNo from set 0 with the given face argument and splits it on
            // '|' into the list that SetNormalSerifu receives. Callers pass -1 as face in the
            // first action's DoIt.
            return Util.Split(Data.sp.m_rs.GetScenarioSQText(0, textNo, face), '|');
        }

        //先頭のセリフに主人公の名前を入れる
        private static void SetPlayerName(List<string> serifu)
        {
            // Only element 0 gets the player's name, so a {0} in any later segment stays literal.
            // The list must hold at least one element or the index throws.
            string line = serifu[0];
            // The name comes from Data.Chara, indexed by the player's chara id rather than by the
            // player's position 0.
            Util.Replace(ref line, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
            // Util.Replace edits the local string through ref, so the result has to be stored back
            // into the list to reach SetNormalSerifu.
            serifu[0] = line;
        }

        private static void EnqueueScript(ScriptParser.Script._MainFunc main, bool flag)
        {
            // The end check returns true at once, so these entries do not wait on any condition.
            // main runs the deferred work, and flag is passed to the Script constructor unchanged.
            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(main,
                new ScriptParser.Script._EndFunc((float e) => true), flag));
        }

        //ダイアログを表示して選択を待つ
        private static void ShowDialog(int textNo, int type)
        {
            Data.sp.PlaySeInScript("se_square", 1.0f);
            // Uses the two-argument GetScenarioSQText, so the dialog text is not split on '|' the
            // way GetSerifu's output is. type goes straight to SetDialogScreen.
            Data.sp.SetDialogScreen(50400u, Data.sp.m_rs.GetScenarioSQText(0, textNo), type, false);
            // The queued entry's end check stays false until GetSelect(0) becomes non-negative, so
            // the entry does not finish until a dialog choice is made.
            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(
                new ScriptParser.Script._MainFunc((float e) => true),
                new ScriptParser.Script._EndFunc((float e) => Data.sp.GetSelect(0) >= 0), false));
        }

        private static void SetEventTexture(string texture)
        {
            // Called only from inside deferred EnqueueScript lambdas, so the texture switch
            // happens when the queue reaches that entry. It sets the texture on m_sb[0] and makes
            // its first sprite visible.
            Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform, 0u, texture, null, null);
            Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
        }

        private static void LoadEventAssets(string texture, string sound)
        {
            // Each load is followed by WaitLoad, and the text wait and interface hide end the
            // dialogue shown before. act12 through act16 call this right after a player line,
            // before the reveal or pose change that uses the loaded texture and sound.
            Data.sp.LoadTexture(texture);
            Data.sp.WaitLoad();
            Data.sp.LoadSound(sound);
            Data.sp.WaitLoad();
            Data.sp.WaitText(50u, "test", true);
            Data.sp.HideInterface(50u, true);
        }

        private static void EnqueueCharaTexture(string texture, bool fadeIn)
        {
            // Resets layer 0 to the background and clears layer 20 before swapping the character
            // texture. All of this runs inside the deferred lambda.
            EnqueueScript((float e) =>
            {
                Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
                Data.sp.SetScreen(Setting.Screen.s_none, 20u, false, false, -1);
                Data.sp.ChangeCharaTexture(2u, texture, 10u, 20u, true);
                // With fadeIn, layer 30 gets a color screen and the entry's flag is false. Without
                // it the flag is true. act16, act18 and ChangeCharaPose use fadeIn false after
                // first copying layers 0 and 20 to layer 29.
                if (fadeIn)
                    Data.sp.SetColorScreen(255u, 30u, -1);
                return true;
            }, !fadeIn);
        }

        //立ち絵を切り替える
        private static void ChangeCharaPose(string texture, int chara, int face, float fadeTime)
        {
            // Copies layers 0 and 20 into layer 29 before the texture change. After the new pose
            // is set, layer 29 is faded into 30 over fadeTime and waited on.
            Data.sp.SetCopyScreen(new List<uint>() { 0, 20 }, 29u, true);
            EnqueueCharaTexture(texture, false);
            Data.sp.ShowChara(chara, face, 1, 20u, false);
            Data.sp.SetClipAnim(new List<uint>() { 0, 20 }, new Vector4(240f, 80f, 480f, 270f), 0f, 1.0f, true, null, true);
            Data.sp.SetFadeScreen(new List<uint>() { 29 }, 30u, fadeTime, 0, false, true, true);
            Data.sp.WaitFade(new List<uint>() { 30 }, true, true);
        }

        //人狼の正体が明らかになる演出
        private static void RevealJinro(int targetP, int textNo)
        {
            // Expects se_fuku_05 to be loaded already, which act12 and act13 do with
            // LoadEventAssets just before calling this. It also unloads ivep02_00_3, the last
            // event texture act10's DoIt loads.
            Data.sp.StopBgmInScript(-1, false);
            Data.sp.PlaySeInScript("se_fuku_05", 0.6f);
            Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30u, 0.15f, 4, false, true, true);
            Data.sp.UnloadTexture("ivep02_00_3");
            Data.sp.WaitFade(new List<uint>() { 30 }, true, true);
            EnqueueScript((float e) =>
            {
                Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
                Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
                Data.sp.SetColorScreen(255u, 30u, -1);
                // The player's knowledge entry for targetP becomes y_Jinro inside the deferred
                // lambda, so the change happens when the queue reaches this entry, not when
                // RevealJinro is called. targetP is a plain int parameter, so the lambda can
                // capture it.
                Data.gd.chara[0].knowledge[targetP] = Setting.Yakuwari.y_Jinro;
                return true;
            }, false);
            Data.sp.ShowChara(targetP, 7, 1, 20u, false);
            Data.sp.SetClipAnim(new List<uint>() { 0, 20 }, new Vector4(240f, 80f, 480f, 270f), 0f, 1.0f, true, null, true);
            Data.sp.SetFadeScreen(new List<uint>() { 30 }, 31u, 0.15f, 4, true, true, true);
            // All sound effects are stopped before se_fuku_05 is unloaded, so the sound is no
            // longer playing when its asset goes away.
            Data.sp.StopAllSeInScript();
            Data.sp.UnloadSound("se_fuku_05");
            // Face 7 is used both for ShowChara above and for fetching the reveal text.
            List<string> serifu = GetSerifu(textNo, 7);
            Data.sp.SetNormalSerifu(targetP, 0, 1, serifu, false, true, true, true);
            Data.sp.PlayBgmInScript("bgm19", 1.0f, 0.7f, -1, true);
        }

        public override void SetParam(int sid)
        {
            // id indexes sce_ind_flg in CanOpen, Close, CalTaste and GetRate, so SetParam must run
            // before any of those hooks.
            id = sid;
            priority = -5000;
            reduceHarapeko = 0.1f;
            eatMain = 0.25f;
            eatTgt = 0.0f;

            // These masks are read by the base class. Several match bits this file sets:
            // canNotOpenBySceFlg 0x4000 is the sce_flg bit act2 sets, and shouldCloseBySceOnFlg
            // 0x08 matches the 8u act14 passes to ChangeSceOnFlg.
            canOpenByAllFlg = 0x800000;
            canOpenBySceFlg = 0;
            canOpenByIndFlg = 0x00;
            canOpenByState = 0x10;
            canNotOpenByAllFlg = 0;
            canNotOpenBySceFlg = 0x4000;
            canNotOpenByIndFlg = 0x02;
            shouldCloseByAllFlg = 0;
            shouldCloseBySceFlg = 0;
            shouldCloseByIndFlg = 0;
            shouldCloseByState = 0xFFFFFFF800000000;
            shouldCloseBySceOnFlg = 0x08;


            // openSceOnFlg 0x01 has the same value as the first sd.flg bit CalcBias tests.
            openSceOnFlg = 0x01;
            selMainFlg = 0x04;
            selTgtFlg = 0;
            peopleMainFlg = new List<int>() { 0 };
            peopleTgtFlg = new List<int>() { 0 };

            // Every action block has the same shape: Initialize, state and action-flag masks, a
            // name from scenario text, priority and needSelect, the four delegates, then
            // actions.Add.
            ActionContents act = new ActionContents();
            //以下コピペだけすればORを大量に作成できます。
            act.Initialize();
            act.canPlayByState = 0x300;
            act.canPlayByActionFlg = 0x20000;
            // The mask is the complement of 0x0F00000000020000, so the bits inside that value,
            // including this action's own 0x20000, are the only ones left out of
            // canNotPlayByActionFlg.
            act.canNotPlayByActionFlg = ~0x0F00000000020000ul;
            act.changedActionFlg = 0;
            act.reduceActionFlg = 0;
            act.forceForward = false;
            act.name = Data.sp.m_rs.GetScenarioSQText(0, 0);
            act.priority = 100;
            act.needSelect = -1;
            act.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Selects nothing until all of these hold: the scenario has been completed once
                // (0x0100), a game-wide sce_all_flg bit is set, loop is at least 50, and this
                // instance has not yet run the action (sd.flg 0x0400, set by DoIt).
                if ((Data.gd.baseData.sce_ind_flg[sd.id] & 0x0100) == 0 ||
                    (Data.gd.baseData.sce_all_flg & 0x8000000000000ul) == 0 ||
                    Data.gd.baseData.loop < 50 ||
                    (sd.flg & 0x0400) > 0)
                    return;
                ad.mainP = 0;
                // The target is the main actor of actionsDid[doFinishNum]. power becomes 1.0 only
                // when that action targeted the player and its actor is the participant; otherwise
                // power is left unchanged.
                ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
                if ((Data.gd.actionsDid[Data.gd.doFinishNum].targetP == 0) && (ad.targetP == sd.mainP))
                    ad.power = 1.0f;
            });
            act.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Setting 0x0400 first makes SelectUser reject this action for the rest of this
                // scenario instance.
                sd.flg |= 0x0400;
                Data.sp.SetNormalClipAnim(-1);
                Data.sp.WaitClipAnim(new List<uint>() { 0, 20 }, true);
                // The BGM drops to 0.4 around the player's line and is brought back to 1.0 before
                // the reply.
                Data.sp.FadeBgmInScript(-1f, 0.4f, 0.8f, false, -1);
                List<string> serifu = GetSerifu(1, -1);
                Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, -1, serifu, true, true, true, true);
                Data.sp.FadeBgmInScript(-1f, 1.0f, 0.8f, false, -1);
                serifu = GetSerifu(2, 6);
                // The reply is spoken by ad.targetP, the actor SelectUser found, toward the player
                // at Data.gd.pos.
                Data.sp.SetNormalSerifu(ad.targetP, 0, Data.gd.pos, serifu, false, false, false, true);
            });

            act.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });
            act.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });


            actions.Add(act);


            ActionContents act1 = new ActionContents();
            act1.Initialize();
            // act1 is the entry step. It needs action flag 0x01, removes it through
            // reduceActionFlg, and sets no new action flag. Instead, its DoIt sets sd.flg 0x8000,
            // which act2 to act8 all require.
            act1.canPlayByState = 0x10000000;
            act1.canPlayByActionFlg = 0x01;
            act1.canNotPlayByActionFlg = ~0x01ul;
            act1.changedActionFlg = 0;
            act1.reduceActionFlg = 0x01;
            act1.forceForward = true;
            act1.name = Data.sp.m_rs.GetScenarioSQText(0, 3);
            act1.needSelect = -1;
            act1.priority = 10;
            act1.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Bails out in any of these cases: the scenario was completed before, this
                // instance already ran act1 (0x8000) or finished (0x4000), the player's buf[7]
                // index is not the participant, or an earlier act2 already set the participant's
                // scenarioFlg bit 1 or sce_flg 0x4000.
                if ((Data.gd.baseData.sce_ind_flg[sd.id] & 0x0100) > 0)
                    return;
                if ((sd.flg & 0x8000) > 0)
                    return;
                if ((sd.flg & 0x4000) > 0)
                    return;
                if (Data.gd.GetZeroNum(Data.gd.chara[0].buf[7]) != Data.gd.personFromId[2])
                    return;
                if ((Data.gd.chara[Data.gd.personFromId[2]].scenarioFlg & 1) > 0)
                    return;
                if ((Data.gd.baseData.sce_flg & 0x4000ul) > 0)
                    return;
                // Only a present participant can be picked, at power 100. The participant's place
                // must be 255 or more and place slot 30 must read 255 or more. For example, a
                // participant already placed at 12 is skipped.
                if (((Data.gd.peopleFlg[0] >> sd.mainP) & 1) > 0)
                {
                    if (Data.gd.chara[sd.mainP].place < 255)
                        return;
                    if (Data.gd.placeUsed[30] < 255)
                        return;
                    ad.mainP = sd.mainP;
                    ad.power = 100.0f;
                }
            });
            act1.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Marks this instance as started. Every SelectUser from act2 to act8 requires this
                // bit.
                sd.flg |= 0x8000;
                // Adds the participant to peopleFlg[5]. The result is cast back to ushort, so only
                // mainP values below 16 keep their bit.
                Data.gd.peopleFlg[5] = (ushort)(Data.gd.peopleFlg[5] | (1 << sd.mainP));
                GameData.character c = Data.gd.chara[sd.mainP];
                c.place = 30;
                Data.gd.chara[sd.mainP] = c;
                Data.gd.placeUsed[(int)Data.gd.chara[sd.mainP].place] = (byte)(sd.mainP | 0x80);
                Data.gd.forwardNext = true;
            });
            act1.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });
            act1.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Asks the game to advance after this action ends, as DoIt also does.
                Data.gd.forwardNext = true;
            });

            actions.Add(act1);

            ActionContents act2 = new ActionContents();
            act2.Initialize();
            act2.canPlayByState = 0x40000000;
            act2.canPlayByActionFlg = 0x01;
            act2.canNotPlayByActionFlg = ~0x01ul;
            act2.changedActionFlg = 0x02;
            act2.reduceActionFlg = 0x01;
            act2.forceForward = false;
            act2.name = Data.sp.m_rs.GetScenarioSQText(0, 4);
            act2.needSelect = -1;
            act2.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Requires act1 to have run and the participant's place to equal baseData.place.
                // targetP 0 points the participant's lines at the player, and power is 100.
                if ((sd.flg & 0x8000) == 0)
                    return;
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.mainP = sd.mainP;
                    ad.targetP = 0;
                    ad.power = 100.0f;
                }
            });
            act2.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Before any dialogue, this sets the participant's scenarioFlg bit 1 and sce_flg
                // 0x4000, the bits act1's SelectUser and canNotOpenBySceFlg check. The 2u passed
                // to ChangeSceOnFlg has the value of the sd.flg bit CalcBias tests second.
                GameData.character c = Data.gd.chara[Data.gd.personFromId[2]];
                c.scenarioFlg |= 1;
                Data.gd.chara[Data.gd.personFromId[2]] = c;
                Data.gd.baseData.sce_flg |= 0x4000ul;
                ChangeSceOnFlg(ref Data.gd, ref sd, 2u);
                // p02a is loaded and waited on before the deferred lambda puts it on layer 20.
                // act8's DoIt unloads it.
                Data.sp.LoadTexture("p02a");
                Data.sp.WaitSec(0.45f, true);
                Data.sp.WaitLoad();
                Data.sp.PlaySeInScript("se_jidoudoa", 1.0f);
                EnqueueScript((float e) =>
                {
                    Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
                    Data.sp.SetScreen(Setting.Screen.s_none, 20u, false, false, -1);
                    Data.sp.ChangeCharaTexture(2u, "p02a", 10u, 20u, true);
                    Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
                    return true;
                }, true);
                // The participant appears with face 6 if y_Jinro and face 0 otherwise.
                Data.sp.ShowChara(ad.mainP, (Data.gd.chara[ad.mainP].i_yaku == Setting.Yakuwari.y_Jinro) ? 6 : 0, 1, 20u, false);
                Data.sp.SetFadeScreen(new List<uint>() { 50001, 50002 }, 50003u, 0.3f, 0, true, true, true);
                Data.sp.WaitSec(0.25f, true);
                List<string> serifu = GetSerifu(5, 1);
                SetPlayerName(serifu);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, false, false, false, true);
                Data.sp.PlayBgmInScript("bgm02", 0f, 1.0f, -1, true);
                Data.sp.WaitText(50u, "test", true);
                Data.sp.HideInterface(50u, true);
                serifu = GetSerifu(6, 6);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, false, true, false, true);
            });
            act2.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // The first memory event depends on the participant's role (6 for y_Jinro, 0
                // otherwise) and is registered with false. The next two always follow with true.
                if (Data.gd.chara[ad.mainP].i_yaku == Setting.Yakuwari.y_Jinro)
                    Data.gd.RegMemEvent(25, 0, 6, false);
                else
                    Data.gd.RegMemEvent(25, 0, 0, false);
                Data.gd.RegMemEvent(25, 0, 1, true);
                Data.gd.RegMemEvent(25, 0, 6, true);
            });
            act2.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });

            actions.Add(act2);

            ActionContents act3 = new ActionContents();
            act3.Initialize();
            act3.canPlayByState = 0x40000000;
            act3.canPlayByActionFlg = 0x02;
            act3.canNotPlayByActionFlg = ~0x02ul;
            act3.changedActionFlg = 0x04;
            act3.reduceActionFlg = 0;
            act3.forceForward = false;
            act3.name = Data.sp.m_rs.GetScenarioSQText(0, 7);
            // act3 and act4 both need action flag 0x02 and set 0x04, so they are alternatives for
            // one step. Both have reduceActionFlg 0, which leaves 0x02 set beside 0x04.
            act3.needSelect = 0;
            act3.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & 0x8000) == 0)
                    return;
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    // act3 sets canPlayUser with power 0 and the participant as target, while act4
                    // also makes the participant the actor at power 1.0.
                    ad.canPlayUser = 1;
                    ad.targetP = sd.mainP;
                    ad.power = 0.0f;
                }
            });
            act3.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                List<string> serifu = GetSerifu(8, 1);
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, serifu, true, false, true, true);
                serifu = GetSerifu(9, 4);
                SetPlayerName(serifu);
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, true, false, false, true);
                serifu = GetSerifu(10, 3);
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, false, true, false, true);
            });
            act3.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.RegMemEvent(25, 0, 4, true);
                Data.gd.RegMemEvent(25, 0, 3, true);
                // Friendship drops by 0.1 on every run. The 0.15 love drop applies only before the
                // first completion.
                Data.gd.ChangeFriend(ad.targetP, 0, -0.1f, false);
                if ((Data.gd.baseData.sce_ind_flg[sd.id] & 0x0100) == 0)
                {
                    Data.gd.ChangeLove(ad.targetP, 0, -0.15f);
                }

            });
            act3.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });

            actions.Add(act3);


            ActionContents act4 = new ActionContents();
            act4.Initialize();
            act4.canPlayByState = 0x40000000;
            act4.canPlayByActionFlg = 0x02;
            act4.canNotPlayByActionFlg = ~0x02ul;
            act4.changedActionFlg = 0x04;
            act4.reduceActionFlg = 0;
            act4.forceForward = false;
            act4.name = Data.sp.m_rs.GetScenarioSQText(0, 11);
            act4.needSelect = 0;
            act4.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & 0x8000) == 0)
                    return;
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.canPlayUser = 1;
                    ad.mainP = sd.mainP;
                    ad.targetP = sd.mainP;
                    ad.power = 1.0f;
                }
            });
            act4.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                List<string> serifu;
                // SelectUser sets the participant as actor, so mainP is 0 only when the player was
                // assigned instead. The player branch plays two lines; the other branch plays one
                // participant line.
                if (ad.mainP == 0)
                {
                    serifu = GetSerifu(12, 1);
                    Data.sp.SetNormalSerifu(0, ad.targetP, 1, serifu, true, false, true, true);
                    serifu = GetSerifu(13, 5);
                    Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, false, false, false, true);
                }
                else
                {
                    serifu = GetSerifu(14, 0);
                    Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, false, true, false, true);
                }
            });
            act4.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.RegMemEvent(25, 0, 5, true);
                Data.gd.RegMemEvent(25, 0, 0, true);
            });
            act4.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });

            actions.Add(act4);

            ActionContents act5 = new ActionContents();
            act5.Initialize();
            act5.canPlayByState = 0x40000000;
            act5.canPlayByActionFlg = 0x04;
            // The mask ~0x06 leaves both 0x02 and 0x04 allowed, since act3 and act4 keep 0x02 in
            // place.
            act5.canNotPlayByActionFlg = ~0x06ul;
            act5.changedActionFlg = 0x08;
            act5.reduceActionFlg = 0;
            act5.forceForward = false;
            act5.name = Data.sp.m_rs.GetScenarioSQText(0, 15);
            act5.needSelect = -1;
            act5.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & 0x8000) == 0)
                    return;
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    // The participant acts alone at power 1.0, with no target set.
                    ad.mainP = sd.mainP;
                    ad.power = 1.0f;
                }
            });
            act5.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                List<string> serifu = GetSerifu(16, 1);
                SetPlayerName(serifu);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, true, true, false, true);
                serifu = GetSerifu(17, 0);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, false, true, false, true);
            });
            act5.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.RegMemEvent(25, 0, 1, true);
                Data.gd.RegMemEvent(25, 0, 0, true);
            });
            act5.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });

            actions.Add(act5);

            ActionContents act6 = new ActionContents();
            act6.Initialize();
            act6.canPlayByState = 0x40000000;
            act6.canPlayByActionFlg = 0x08;
            // act6 and act7 are alternatives at action flag 0x08. The mask ~0x0E leaves 0x02, 0x04
            // and 0x08 allowed.
            act6.canNotPlayByActionFlg = ~0x0Eul;
            act6.changedActionFlg = 0x10;
            act6.reduceActionFlg = 0;
            act6.forceForward = false;
            act6.name = Data.sp.m_rs.GetScenarioSQText(0, 18);
            act6.needSelect = 0;
            act6.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & 0x8000) == 0)
                    return;
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.canPlayUser = 1;
                    ad.targetP = sd.mainP;
                    ad.power = 0.0f;
                }
            });
            act6.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                List<string> serifu = GetSerifu(19, 1);
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, serifu, true, false, true, true);
                // The reply depends on the participant's role: texts 20 and 21 for y_Jinro, 22 and
                // 23 otherwise. The player's name is filled in where SetPlayerName is called.
                if (Data.gd.chara[ad.targetP].i_yaku == Setting.Yakuwari.y_Jinro)
                {
                    serifu = GetSerifu(20, 1);
                    SetPlayerName(serifu);
                    Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, true, false, false, true);
                    serifu = GetSerifu(21, 0);
                    SetPlayerName(serifu);
                    Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, false, true, false, true);
                }
                else
                {
                    serifu = GetSerifu(22, 5);
                    Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, true, false, false, true);
                    serifu = GetSerifu(23, 0);
                    SetPlayerName(serifu);
                    Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, false, true, false, true);
                }
            });
            act6.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if (Data.gd.chara[ad.targetP].i_yaku == Setting.Yakuwari.y_Jinro)
                {
                    Data.gd.RegMemEvent(25, 0, 1, true);
                    Data.gd.RegMemEvent(25, 0, 0, true);
                }
                else
                {
                    Data.gd.RegMemEvent(25, 0, 5, true);
                    Data.gd.RegMemEvent(25, 0, 0, true);
                }


                // Friendship rises by 0.25 on every run. Love rises by 0.125 only before the first
                // completion.
                Data.gd.ChangeFriend(ad.targetP, 0, 0.25f, false);

                if ((Data.gd.baseData.sce_ind_flg[sd.id] & 0x0100) == 0)
                {
                    Data.gd.ChangeLove(ad.targetP, 0, 0.125f);
                }

            });
            act6.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });

            actions.Add(act6);

            ActionContents act7 = new ActionContents();
            act7.Initialize();
            act7.canPlayByState = 0x40000000;
            act7.canPlayByActionFlg = 0x08;
            act7.canNotPlayByActionFlg = ~0x0Eul;
            act7.changedActionFlg = 0x10;
            act7.reduceActionFlg = 0;
            act7.forceForward = false;
            act7.name = Data.sp.m_rs.GetScenarioSQText(0, 24);
            act7.needSelect = 0;
            act7.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & 0x8000) == 0)
                    return;
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.canPlayUser = 1;
                    ad.mainP = sd.mainP;
                    ad.targetP = sd.mainP;
                    ad.power = 1.0f;
                }
            });
            act7.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                List<string> serifu;
                if (ad.mainP == 0)
                {
                    serifu = GetSerifu(25, 1);
                    Data.sp.SetNormalSerifu(0, ad.targetP, 1, serifu, true, false, true, true);
                    serifu = GetSerifu(26, 6);
                    Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, true, false, false, true);
                }
                else
                {
                    serifu = GetSerifu(27, 5);
                    Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, true, true, false, true);
                }
                // Text 28, with the player's name, closes both branches.
                serifu = GetSerifu(28, 0);
                SetPlayerName(serifu);
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, false, true, false, true);
            });
            act7.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if (ad.mainP == 0)
                    Data.gd.RegMemEvent(25, 0, 6, true);
                else
                    Data.gd.RegMemEvent(25, 0, 5, true);
                Data.gd.RegMemEvent(25, 0, 0, true);
                // The 0.05 love drop applies only before the first completion.
                if ((Data.gd.baseData.sce_ind_flg[sd.id] & 0x0100) == 0)
                {
                    Data.gd.ChangeLove(ad.targetP, 0, -0.05f);
                }

            });
            act7.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });

            actions.Add(act7);

            ActionContents act8 = new ActionContents();
            act8.Initialize();
            act8.canPlayByState = 0x40000000;
            act8.canPlayByActionFlg = 0x10;
            // act8 is the last step of this chain. The mask ~0x1E leaves every flag from 0x02 to
            // 0x10 allowed.
            act8.canNotPlayByActionFlg = ~0x1Eul;
            act8.changedActionFlg = 0x20;
            act8.reduceActionFlg = 0;
            act8.forceForward = false;
            act8.name = Data.sp.m_rs.GetScenarioSQText(0, 29);
            act8.needSelect = -1;
            act8.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & 0x8000) == 0)
                    return;
                if (Data.gd.chara[sd.mainP].place == Data.gd.baseData.place)
                {
                    ad.mainP = sd.mainP;
                    ad.power = 1.0f;
                }
            });
            act8.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                List<string> serifu = GetSerifu(30, 1);
                SetPlayerName(serifu);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, true, true, false, true);
                serifu = GetSerifu(31, 0);
                SetPlayerName(serifu);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, true, true, false, true);
                // After the last lines, the BGM fades to 0 and layers 0, 20 and 50 fade into
                // 40002. The place and p02a are unloaded during that fade.
                Data.sp.WaitSec(0.05f, false);
                Data.sp.FadeBgmInScript(-1f, 0f, 1.5f, true, -1);
                Data.sp.SetFadeScreen(new List<uint>() { 0, 20, 50 }, 40002u, 1.0f, 0, false, true, true);
                Data.sp.UnloadPlace();
                Data.sp.UnloadTexture("p02a");
                Data.sp.WaitSec(0.7f, true);
                // sce_ind_flg bit 0x0100 is still clear at this point on a first completion,
                // because DoAfter sets it later. So the player's allFlg 0x10000 (deferred), info
                // message 32, 50 experience and dialog 33 happen on the first completion only.
                if ((Data.gd.baseData.sce_ind_flg[sd.id] & 0x0100) == 0)
                {
                    EnqueueScript((float e) =>
                    {
                        GameData.character player = Data.gd.chara[0];
                        player.allFlg |= 0x10000ul;
                        Data.gd.chara[0] = player;
                        return true;
                    }, false);
                    Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioSQText(0, 32), 45002u, 1, true);
                }
                Data.sp.WaitFade(new List<uint>() { 40002 }, true, true);
                if ((Data.gd.baseData.sce_ind_flg[sd.id] & 0x0100) == 0)
                {
                    Data.gd.baseData.gainExp += 50u;
                    ShowDialog(33, 3);
                }
                Data.sp.WaitSec(0.4f, true);
                Data.gd.forwardNext = true;
            });
            act8.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.RegMemEvent(25, 0, 1, true);
                Data.gd.RegMemEvent(25, 0, 0, true);
                // Marks completion both persistently (sce_ind_flg 0x0100) and for this instance
                // (sd.flg 0x4000). CanOpen, ShouldClose, act9 and the first action read these
                // bits.
                Data.gd.baseData.sce_ind_flg[sd.id] |= 0x0100;
                sd.flg |= 0x4000;
            });
            act8.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.forwardNext = true;
                // Sets state 21 and asks the game to advance after this action.
                Data.gd.SetState((byte)21);
            });

            actions.Add(act8);

            ActionContents act9 = new ActionContents();
            act9.Initialize();
            // act9 runs in states within the 0x300000000 mask, at priority 9500. SelectUser
            // returns early outside phase 0, before any completion, when the participant is no
            // longer buf[7]'s index, or when sce_flg 0x4000 is set but this instance lacks sd.flg
            // 0x4000.
            act9.canPlayByState = 0x300000000;
            act9.canPlayByActionFlg = 0x01;
            act9.canNotPlayByActionFlg = ~0x01ul;
            act9.changedActionFlg = 0x02;
            act9.reduceActionFlg = 0x01;
            act9.forceForward = true;
            act9.name = Data.sp.m_rs.GetScenarioSQText(0, 34);
            act9.needSelect = -1;
            act9.priority = 9500;
            act9.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if (Data.gd.baseData.phase > 0)
                    return;
                if ((Data.gd.baseData.sce_ind_flg[sd.id] & 0x0100) == 0)
                    return;
                if (Data.gd.GetZeroNum(Data.gd.chara[0].buf[7]) != Data.gd.personFromId[2])
                    return;
                if (((sd.flg & 0x4000) == 0) && ((Data.gd.baseData.sce_flg & 0x4000ul) > 0))
                    return;
                // Jinro.CheckEnd is consulted only with no actions done yet and both the player
                // and the participant present. The two cases that set power match the ones that
                // keep ShouldClose from closing in states 32 and 33.
                if ((Data.gd.actionsDid.Count == 0) && ((Data.gd.peopleFlg[0] & 1) > 0) && ((Data.gd.peopleFlg[0] & (1 << sd.mainP)) > 0))
                {
                    int endState = Jinro.CheckEnd();
                    if ((endState == 2) && ((int)Data.gd.chara[sd.mainP].i_yaku <= 5))
                        ad.power = 1.0f;
                    if ((endState == 4) && (Data.gd.chara[sd.mainP].i_yaku == Setting.Yakuwari.y_Jinro))
                        ad.power = 1.0f;
                }
            });
            act9.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.forwardNext = true;
            });
            act9.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });
            act9.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Passes sd to SetState 26, unlike act8, act14 and act18, which call the overload
                // without it.
                Data.gd.SetState((byte)26, ref sd);
                Data.gd.forwardNext = true;
            });

            actions.Add(act9);

            ActionContents act10 = new ActionContents();
            act10.Initialize();
            act10.canPlayByState = 0x4000000;
            act10.canPlayByActionFlg = 0x01;
            act10.canNotPlayByActionFlg = ~0x01ul;
            act10.changedActionFlg = 0x02;
            act10.reduceActionFlg = 0x01;
            act10.forceForward = true;
            act10.name = Data.sp.m_rs.GetScenarioSQText(0, 35);
            act10.needSelect = -1;
            // act10 to act18 share state mask 0x4000000 and the sd.flg 0x0020 gate in SelectUser,
            // and all but act17 and act18 also set priority 10000. act10 is the entry at action
            // flag 0x01 and moves the chain to 0x02.
            act10.priority = 10000;
            act10.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & 0x0020) == 0)
                    return;
                if (Data.gd.baseData.phase != 0)
                    return;
                ad.mainP = sd.mainP;
                ad.power = 1.0f;
            });
            act10.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // The dialog 36 entry holds until a choice is made. Then place 12 and the first
                // event texture are loaded and waited on.
                ShowDialog(36, 1);
                Data.sp.LoadPlace(12, true);
                Data.sp.WaitLoad();
                Data.sp.LoadTexture("ivep02_00_0");
                Data.sp.WaitSec(0.7f, true);
                Data.sp.WaitLoad();
                Data.sp.PlayBgmInScript("bgm07", 0f, 0.4f, -1, true);
                EnqueueScript((float e) =>
                {
                    Data.sp.SetScreen(Setting.Screen.s_none, 0u, true, false, -1);
                    SetEventTexture("ivep02_00_0");
                    Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
                    Data.sp.SetColorScreen(255u, 50000u, -1);
                    return true;
                }, false);
                Data.sp.SetFadeScreen(new List<uint>() { 50000 }, 50001u, 1.2f, 0, true, true, true);
                Data.sp.WaitSec(0.4f, true);
                List<string> serifu = GetSerifu(37, 2);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, false, true, true, false);
                // The next event texture is loaded while the current line is still showing. The
                // previous one is unloaded only after layer 0 has faded into 30. ivep02_00_3 stays
                // loaded, and RevealJinro, act15 or act16 unloads it later.
                Data.sp.LoadTexture("ivep02_00_1");
                Data.sp.WaitLoad();
                Data.sp.WaitText(50u, "test", true);
                Data.sp.HideInterface(50u, true);
                Data.sp.SetFadeScreen(new List<uint>() { 0 }, 30u, 0.2f, 0, false, true, true);
                Data.sp.UnloadTexture("ivep02_00_0");
                Data.sp.WaitFade(new List<uint>() { 30 }, true, true);
                Data.sp.WaitSec(0.2f, true);
                Data.sp.FadeBgmInScript(-1f, 0.6f, 0.5f, false, -1);
                EnqueueScript((float e) =>
                {
                    Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
                    SetEventTexture("ivep02_00_1");
                    Data.sp.SetColorScreen(255u, 30u, -1);
                    return true;
                }, false);
                Data.sp.SetFadeScreen(new List<uint>() { 30 }, 31u, 0.4f, 0, true, true, true);
                Data.sp.WaitSec(0.2f, true);
                serifu = GetSerifu(38, 7);
                SetPlayerName(serifu);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, false, true, true, false);
                Data.sp.LoadTexture("ivep02_00_3");
                Data.sp.WaitLoad();
                Data.sp.WaitText(50u, "test", true);
                Data.sp.HideInterface(50u, true);
                Data.sp.SetFadeScreen(new List<uint>() { 0 }, 30u, 0.2f, 0, false, true, true);
                Data.sp.UnloadTexture("ivep02_00_1");
                Data.sp.WaitFade(new List<uint>() { 30 }, true, true);
                Data.sp.WaitSec(0.2f, true);
                Data.sp.FadeBgmInScript(-1f, 0.6f, 0.6f, false, -1);
                EnqueueScript((float e) =>
                {
                    Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
                    Data.sp.SetScreen(Setting.Screen.s_none, 20u, false, false, -1);
                    Data.sp.SetCharaSingleTexture(10000, "ivep02_00_3", 1u, 0f, 20u);
                    Data.sp.SetColorScreen(255u, 30u, -1);
                    return true;
                }, false);
                Data.sp.SetClipAnim(new List<uint>() { 0, 20 }, new Vector4(180f, 60f, 600f, 337.5f), 0f, 1.0f, true, null, true);
                Data.sp.SetFadeScreen(new List<uint>() { 30 }, 31u, 0.4f, 0, true, true, true);
                Data.sp.WaitSec(0.2f, true);
                // Text 39 is used for a y_Jinro participant and text 40 otherwise. Both get the
                // player's name.
                if (Data.gd.chara[ad.mainP].i_yaku == Setting.Yakuwari.y_Jinro)
                    serifu = GetSerifu(39, 7);
                else
                    serifu = GetSerifu(40, 7);
                SetPlayerName(serifu);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, false, true, true, false);
            });
            act10.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Registers three memory events with fixed arguments, all with false, whichever
                // role the participant has.
                Data.gd.RegMemEvent(25, 1, 0, false);
                Data.gd.RegMemEvent(25, 2, 0, false);
                Data.gd.RegMemEvent(25, 3, 0, false);
            });
            act10.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });

            actions.Add(act10);

            ActionContents act11 = new ActionContents();
            act11.Initialize();
            act11.canPlayByState = 0x4000000;
            // act11 shares action flag 0x02 with act12, act13, act15 and act16. Its
            // changedActionFlg is 0, so it sets no new flag.
            act11.canPlayByActionFlg = 0x02;
            act11.canNotPlayByActionFlg = ~0x02ul;
            act11.changedActionFlg = 0;
            act11.reduceActionFlg = 0x01;
            act11.forceForward = false;
            act11.name = Data.sp.m_rs.GetScenarioSQText(0, 41);
            act11.needSelect = -1;
            act11.priority = 10000;
            act11.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & 0x0020) == 0)
                    return;
                if (Data.gd.baseData.phase != 0)
                    return;
                ad.mainP = sd.mainP;
                ad.power = 1.0f;
            });
            act11.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // When actionsDid holds more than three entries, its last entry is removed before
                // the line plays.
                if (Data.gd.actionsDid.Count > 3)
                    Data.gd.actionsDid.RemoveAt(Data.gd.actionsDid.Count - 1);
                Data.sp.WaitSec(0.2f, true);
                List<string> serifu;
                // Texts 42 and 43 split on the participant's role, as act10's final line does.
                if (Data.gd.chara[ad.mainP].i_yaku == Setting.Yakuwari.y_Jinro)
                    serifu = GetSerifu(42, 7);
                else
                    serifu = GetSerifu(43, 7);
                SetPlayerName(serifu);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, false, true, true, false);
            });
            act11.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });
            act11.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });

            actions.Add(act11);

            ActionContents act12 = new ActionContents();
            act12.Initialize();
            act12.canPlayByState = 0x4000000;
            act12.canPlayByActionFlg = 0x02;
            act12.canNotPlayByActionFlg = ~0x02ul;
            act12.changedActionFlg = 0x04;
            act12.reduceActionFlg = 0x01;
            act12.forceForward = false;
            act12.name = Data.sp.m_rs.GetScenarioSQText(0, 44);
            act12.needSelect = 0;
            act12.priority = 10000;
            act12.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & 0x0020) == 0)
                    return;
                if (Data.gd.baseData.phase != 0)
                    return;
                // act12 and act13 are offered only for a y_Jinro participant, and act15 and act16
                // only for any other role. The participant's role therefore decides which branch
                // follows act10.
                if (Data.gd.chara[sd.mainP].i_yaku != Setting.Yakuwari.y_Jinro)
                    return;
                ad.canPlayUser = 1;
                ad.targetP = sd.mainP;
                ad.power = 0.0f;
            });
            act12.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                List<string> serifu = GetSerifu(45, 0);
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, serifu, false, false, true, false);
                // Loads ivep02_00_4 and se_fuku_05 before RevealJinro, which plays that sound and
                // later unloads it. ivep02_00_4 stays loaded for act14.
                LoadEventAssets("ivep02_00_4", "se_fuku_05");
                RevealJinro(ad.targetP, 46);
            });
            act12.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // act12 raises love by 0.05, while act13 lowers it by the same amount.
                Data.gd.ChangeLove(ad.targetP, 0, 0.05f);
            });
            act12.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });

            actions.Add(act12);

            ActionContents act13 = new ActionContents();
            act13.Initialize();
            act13.canPlayByState = 0x4000000;
            act13.canPlayByActionFlg = 0x02;
            act13.canNotPlayByActionFlg = ~0x02ul;
            act13.changedActionFlg = 0x04;
            act13.reduceActionFlg = 0x01;
            act13.forceForward = false;
            act13.name = Data.sp.m_rs.GetScenarioSQText(0, 47);
            act13.needSelect = 0;
            act13.priority = 10000;
            act13.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & 0x0020) == 0)
                    return;
                if (Data.gd.baseData.phase != 0)
                    return;
                if (Data.gd.chara[sd.mainP].i_yaku != Setting.Yakuwari.y_Jinro)
                    return;
                ad.canPlayUser = 1;
                ad.targetP = sd.mainP;
                ad.power = 0.0f;
            });
            act13.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                List<string> serifu = GetSerifu(48, 0);
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, serifu, false, false, true, false);
                LoadEventAssets("ivep02_00_4", "se_fuku_05");
                // act13 adds a participant line, text 49, between the asset load and the reveal.
                serifu = GetSerifu(49, 1);
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, true, false, true, false);
                RevealJinro(ad.targetP, 50);
            });
            act13.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.ChangeLove(ad.targetP, 0, -0.05f);
            });
            act13.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });

            actions.Add(act13);

            ActionContents act14 = new ActionContents();
            act14.Initialize();
            act14.canPlayByState = 0x4000000;
            act14.canPlayByActionFlg = 0x04;
            // The mask ~0x06 leaves 0x02 and 0x04 allowed, since act12 and act13 keep 0x02 set.
            act14.canNotPlayByActionFlg = ~0x06ul;
            act14.changedActionFlg = 0x08;
            act14.reduceActionFlg = 0;
            act14.forceForward = false;
            act14.name = Data.sp.m_rs.GetScenarioSQText(0, 51);
            act14.needSelect = -1;
            act14.priority = 10000;
            act14.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & 0x0020) == 0)
                    return;
                if (Data.gd.baseData.phase != 0)
                    return;
                if (Data.gd.chara[sd.mainP].i_yaku != Setting.Yakuwari.y_Jinro)
                    return;
                ad.mainP = sd.mainP;
                ad.power = 1.0f;
            });
            act14.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Fades layers 0 and 20 out, hides all characters, and in a deferred entry shows
                // ivep02_00_4, loaded by act12 or act13, as a single texture.
                Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30u, 0.25f, 0, false, false, true);
                Data.sp.UnvisibleAllChara(20u, -1);
                EnqueueScript((float e) =>
                {
                    Data.sp.SetCharaSingleTexture(10000, "ivep02_00_4", 1u, 33f, 20u);
                    return true;
                }, false);
                Data.sp.WaitFade(new List<uint>() { 30 }, true, true);
                List<string> serifu = GetSerifu(52, 1);
                SetPlayerName(serifu);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, false, true, true, true);
                // Loads ivep02_00_5 and se_kusari_01, then unloads ivep02_00_4 once the fade back
                // in has been set up.
                LoadEventAssets("ivep02_00_5", "se_kusari_01");
                Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30u, 0.15f, 0, true, true, true);
                Data.sp.UnloadTexture("ivep02_00_4");
                Data.sp.FadeBgmInScript(0f, 1.0f, 1.0f, false, -1);
                Data.sp.PlaySeInScript("se_kusari_01", 1.0f);
                EnqueueScript((float e) =>
                {
                    Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
                    SetEventTexture("ivep02_00_5");
                    Data.sp.SetColorScreen(255u, 30u, -1);
                    return true;
                }, false);
                Data.sp.SetFadeScreen(new List<uint>() { 30 }, 31u, 0.25f, 6, true, true, true);
                Data.sp.WaitSec(0.2f, true);
                serifu = GetSerifu(53, 2);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, true, true, true, false);
                Data.sp.WaitSec(0.01f, false);
                // Layer 40 gets a color screen that fades in over 1.5 seconds and is waited on
                // before the BGM stops.
                EnqueueScript((float e) =>
                {
                    Data.sp.SetColorScreen(175u, 40u, -1);
                    Data.sp.m_sb[40u].SetFadeIn(1.5f, 5);
                    return true;
                }, false);
                Data.sp.WaitFade(new List<uint>() { 40 }, true, true);
                Data.sp.FadeBgmInScript(-1f, 0f, 0.1f, true, -1);
                Data.sp.PlaySeInScript("se_noiseB", 1.0f);
                EnqueueScript((float e) =>
                {
                    Data.sp.SetColorScreen(0xFFFFFF7Fu, 40u, -1);
                    return true;
                }, false);
                // Layers 0, 40 and 50 fade into 50000 while the last event texture and the place
                // are unloaded.
                Data.sp.SetFadeScreen(new List<uint>() { 0, 40, 50 }, 50000u, 0.2f, 7, true, true, true);
                Data.sp.UnloadTexture("ivep02_00_5");
                Data.sp.UnloadPlace();
                Data.sp.WaitSec(1.5f, true);
                Data.sp.StopAllSeInScript();
                Data.sp.UnloadSound("se_kusari_01");
                // Dialog 54 holds the queue until a choice is made, and the game then advances.
                ShowDialog(54, 2);
                Data.gd.forwardNext = true;
            });
            act14.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.RegMemEvent(25, 4, 0, false);
                Data.gd.RegMemEvent(25, 5, 0, false);
                // Sets bit 0x100000000 in the participant's allFlg, sets the persistent
                // sce_ind_flg 0x0200, and passes 8u to ChangeSceOnFlg, matching
                // shouldCloseBySceOnFlg 0x08. CalTaste doubles whenever 0x0200 is set. CanOpen
                // reads 0x0200 only once 0x0100 is also set, which this path does not set.
                GameData.character c = Data.gd.chara[ad.mainP];
                c.allFlg |= 0x100000000ul;
                Data.gd.chara[ad.mainP] = c;
                Data.gd.baseData.sce_ind_flg[sd.id] |= 0x0200;
                ChangeSceOnFlg(ref Data.gd, ref sd, 8u);
            });
            act14.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Sets state 35 and asks the game to advance, the same ending act18 uses.
                Data.gd.SetState((byte)35);
                Data.gd.forwardNext = true;
            });

            actions.Add(act14);

            ActionContents act15 = new ActionContents();
            act15.Initialize();
            act15.canPlayByState = 0x4000000;
            act15.canPlayByActionFlg = 0x02;
            act15.canNotPlayByActionFlg = ~0x02ul;
            // act15 and act16 skip 0x04 and 0x08, the y_Jinro steps, and set 0x10 directly, so
            // act17 can follow.
            act15.changedActionFlg = 0x10;
            act15.reduceActionFlg = 0x01;
            act15.forceForward = false;
            act15.name = Data.sp.m_rs.GetScenarioSQText(0, 55);
            act15.needSelect = 0;
            act15.priority = 10000;
            act15.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & 0x0020) == 0)
                    return;
                if (Data.gd.baseData.phase != 0)
                    return;
                if (Data.gd.chara[sd.mainP].i_yaku == Setting.Yakuwari.y_Jinro)
                    return;
                ad.canPlayUser = 1;
                ad.targetP = sd.mainP;
                ad.power = 0.0f;
            });
            act15.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                List<string> serifu = GetSerifu(56, 0);
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, serifu, false, false, true, false);
                LoadEventAssets("p02b", "se_fuku_05");
                // Plays se_fuku_05 from LoadEventAssets, fades out, and unloads ivep02_00_3 from
                // act10 before the p02b pose fades in. The sound is stopped and unloaded after the
                // fade.
                Data.sp.PlaySeInScript("se_fuku_05", 0.6f);
                Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30u, 0.2f, 0, false, true, true);
                Data.sp.UnloadTexture("ivep02_00_3");
                Data.sp.WaitFade(new List<uint>() { 30 }, true, true);
                EnqueueCharaTexture("p02b", true);
                Data.sp.ShowChara(ad.targetP, 2, 1, 20u, false);
                Data.sp.SetClipAnim(new List<uint>() { 0, 20 }, new Vector4(180f, 60f, 600f, 337.5f), 0f, 1.0f, true, null, true);
                Data.sp.SetFadeScreen(new List<uint>() { 30 }, 31u, 0.4f, 0, true, true, true);
                Data.sp.WaitSec(0.2f, true);
                Data.sp.StopAllSeInScript();
                Data.sp.UnloadSound("se_fuku_05");
                serifu = GetSerifu(57, 1);
                SetPlayerName(serifu);
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, true, true, true, true);
                serifu = GetSerifu(58, 3);
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, true, true, false, true);
                serifu = GetSerifu(59, 1);
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, false, true, false, true);
            });
            act15.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.RegMemEvent(55, 0, 2, false);
                Data.gd.RegMemEvent(55, 0, 3, true);
                Data.gd.RegMemEvent(55, 0, 1, true);
                // Love rises by 0.1 on every run of act15, while act16 lowers it by 0.05.
                Data.gd.ChangeLove(ad.targetP, 0, 0.1f);
            });
            act15.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });

            actions.Add(act15);

            ActionContents act16 = new ActionContents();
            act16.Initialize();
            act16.canPlayByState = 0x4000000;
            act16.canPlayByActionFlg = 0x02;
            act16.canNotPlayByActionFlg = ~0x02ul;
            act16.changedActionFlg = 0x10;
            act16.reduceActionFlg = 0x01;
            act16.forceForward = false;
            act16.name = Data.sp.m_rs.GetScenarioSQText(0, 60);
            act16.needSelect = 0;
            act16.priority = 10000;
            act16.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & 0x0020) == 0)
                    return;
                if (Data.gd.baseData.phase != 0)
                    return;
                if (Data.gd.chara[sd.mainP].i_yaku == Setting.Yakuwari.y_Jinro)
                    return;
                ad.canPlayUser = 1;
                ad.targetP = sd.mainP;
                ad.power = 0.0f;
            });
            act16.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                List<string> serifu = GetSerifu(61, 0);
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, serifu, false, true, true, false);
                LoadEventAssets("p02b", "se_fuku_05");
                // Instead of fading to a color, act16 copies layers 0 and 20 to layer 29 and fades
                // that copy into 30 while the p02b pose is set up.
                Data.sp.SetCopyScreen(new List<uint>() { 0, 20 }, 29u, true);
                Data.sp.UnloadTexture("ivep02_00_3");
                EnqueueCharaTexture("p02b", false);
                Data.sp.SetFadeScreen(new List<uint>() { 29 }, 30u, 0.6f, 0, false, true, true);
                Data.sp.ShowChara(ad.targetP, 0, 1, 20u, false);
                Data.sp.SetClipAnim(new List<uint>() { 0, 20 }, new Vector4(180f, 60f, 600f, 337.5f), 0f, 1.0f, true, null, true);
                Data.sp.WaitFade(new List<uint>() { 30 }, true, true);
                Data.sp.WaitSec(0.2f, true);
                serifu = GetSerifu(62, 1);
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, true, true, true, true);
                Data.sp.StopAllSeInScript();
                Data.sp.UnloadSound("se_fuku_05");
                serifu = GetSerifu(63, 1);
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, false, true, false, true);
            });
            act16.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.RegMemEvent(55, 0, 0, false);
                Data.gd.RegMemEvent(55, 0, 1, true);
                Data.gd.ChangeLove(ad.targetP, 0, -0.05f);
            });
            act16.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });

            actions.Add(act16);

            ActionContents act17 = new ActionContents();
            act17.Initialize();
            act17.canPlayByState = 0x4000000;
            act17.canPlayByActionFlg = 0x10;
            // The mask ~0x12 leaves 0x02 and 0x10 allowed, since act15 and act16 keep 0x02 set.
            act17.canNotPlayByActionFlg = ~0x12ul;
            act17.changedActionFlg = 0x20;
            act17.reduceActionFlg = 0;
            act17.forceForward = false;
            act17.name = Data.sp.m_rs.GetScenarioSQText(0, 64);
            act17.needSelect = -1;
            act17.priority = 10000;
            act17.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & 0x0020) == 0)
                    return;
                if (Data.gd.baseData.phase != 0)
                    return;
                ad.mainP = sd.mainP;
                ad.power = 1.0f;
            });
            act17.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.sp.SetFadeScreen(new List<uint>() { 0, 20 }, 30u, 0.2f, 0, false, true, true);
                // p02c is loaded during the fade out and waited on before the deferred lambda
                // shows it.
                Data.sp.LoadTexture("p02c");
                Data.sp.WaitLoad();
                Data.sp.WaitFade(new List<uint>() { 30 }, true, true);
                Data.sp.WaitSec(0.2f, true);
                EnqueueCharaTexture("p02c", true);
                Data.sp.ShowChara(ad.mainP, 0, 1, 20u, false);
                Data.sp.SetClipAnim(new List<uint>() { 0, 20 }, new Vector4(240f, 80f, 480f, 270f), 0f, 1.0f, true, null, true);
                Data.sp.SetFadeScreen(new List<uint>() { 30 }, 31u, 0.4f, 0, true, true, true);
                Data.sp.WaitSec(0.2f, true);
                List<string> serifu = GetSerifu(65, 1);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, true, true, true, true);
                serifu = GetSerifu(66, 1);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, false, true, false, true);
                // Fades layers 0 and 20 and lowers the BGM directly through m_sb and m_sm inside a
                // deferred entry. The se_uso sound and the wait on those layers follow.
                EnqueueScript((float e) =>
                {
                    Data.sp.m_sb[0u].SetFade(0.8f, 1.0f, 5, 0f, 0, false);
                    Data.sp.m_sb[20u].SetFade(0.8f, 1.0f, 100, 0f, -1, true);
                    Data.sp.m_sm.FadeBgm(-1f, 0.15f, 0.05f, false, -1);
                    return true;
                }, false);
                Data.sp.PlaySeInScript("se_uso", 1.0f);
                Data.sp.WaitFade(new List<uint>() { 0, 20 }, false, false);
                Data.sp.WaitText(50u, "test", true);
                Data.sp.HideInterface(50u, true);
                Data.sp.FadeBgmInScript(-1f, 0.6f, 1.2f, false, -1);
                // Switches to the p02b pose with face 4, using ChangeCharaPose over 0.25 seconds.
                ChangeCharaPose("p02b", ad.mainP, 4, 0.25f);
                serifu = GetSerifu(67, 4);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, true, true, true, true);
                serifu = GetSerifu(68, 5);
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, serifu, false, true, false, true);
            });
            act17.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.RegMemEvent(55, 1, 0, false);
                Data.gd.RegMemEvent(55, 1, 1, true);
                Data.gd.RegMemEvent(55, 0, 4, false);
                Data.gd.RegMemEvent(55, 0, 5, true);
            });
            act17.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            });

            actions.Add(act17);

            ActionContents act18 = new ActionContents();
            act18.Initialize();
            act18.canPlayByState = 0x4000000;
            act18.canPlayByActionFlg = 0x20;
            // The mask ~0x32 leaves 0x02, 0x10 and 0x20 allowed.
            act18.canNotPlayByActionFlg = ~0x32ul;
            act18.changedActionFlg = 0x40;
            act18.reduceActionFlg = 0;
            act18.forceForward = false;
            act18.name = Data.sp.m_rs.GetScenarioSQText(0, 69);
            act18.needSelect = 0;
            act18.priority = 10000;
            act18.SelectUser = new ActionContents._SelectUser((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & 0x0020) == 0)
                    return;
                if (Data.gd.baseData.phase != 0)
                    return;
                ad.canPlayUser = 1;
                ad.mainP = sd.mainP;
                ad.targetP = sd.mainP;
                ad.power = 1.0f;
            });
            act18.DoIt = new ActionContents._DoIt((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                List<string> serifu;
                if (ad.mainP == 0)
                {
                    // Only when the player is the actor does love drop by 0.2. This happens in
                    // DoIt before the lines, not in DoAfter.
                    Data.gd.ChangeLove(ad.targetP, 0, -0.2f);
                    serifu = GetSerifu(70, 1);
                    Data.sp.SetNormalSerifu(0, ad.targetP, 1, serifu, true, false, true, true);
                    serifu = GetSerifu(71, 6);
                    Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, true, false, false, true);
                }
                Data.sp.SetCopyScreen(new List<uint>() { 0, 20 }, 29u, true);
                EnqueueCharaTexture("p02c", false);
                Data.sp.SetFadeScreen(new List<uint>() { 29 }, 30u, 0.4f, 0, false, true, true);
                Data.sp.ShowChara(ad.targetP, 0, 1, 20u, false);
                Data.sp.SetClipAnim(new List<uint>() { 0, 20 }, new Vector4(240f, 80f, 480f, 270f), 0f, 1.0f, true, null, true);
                Data.sp.WaitFade(new List<uint>() { 30 }, true, true);
                serifu = GetSerifu(72, 3);
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, true, true, true, true);
                Data.sp.WaitSec(0.2f, true);
                Data.sp.FadeBgmInScript(-1f, 1.0f, 0.85f, false, -1);
                // The poses alternate between p02b and p02c through ChangeCharaPose, and both
                // textures are unloaded during the final fade.
                ChangeCharaPose("p02b", ad.targetP, 5, 0.25f);
                serifu = GetSerifu(73, 1);
                SetPlayerName(serifu);
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, true, true, true, true);
                Data.sp.WaitSec(0.2f, true);
                serifu = GetSerifu(74, 2);
                SetPlayerName(serifu);
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, true, true, false, true);
                ChangeCharaPose("p02c", ad.targetP, 2, 0.4f);
                Data.sp.WaitSec(0.2f, true);
                serifu = GetSerifu(75, 6);
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, serifu, true, true, true, true);
                Data.sp.WaitSec(0.05f, false);
                Data.sp.WaitSec(0.2f, true);
                Data.sp.FadeBgmInScript(-1f, 0.45f, 2.0f, false, -1);
                Data.sp.SetFadeScreen(new List<uint>() { 0, 20, 50 }, 40002u, 1.5f, 0, false, true, true);
                Data.sp.UnloadPlace();
                Data.sp.UnloadTexture("p02b");
                Data.sp.UnloadTexture("p02c");
                Data.sp.WaitSec(1.2f, true);
                // ad is a ref parameter, which a C# lambda cannot capture. The target index is
                // therefore copied to a local before the deferred lambda that sets allFlg bit 0x08
                // and calls CalGnos.
                int targetP = ad.targetP;
                EnqueueScript((float e) =>
                {
                    GameData.character tgt = Data.gd.chara[targetP];
                    tgt.allFlg |= 0x08ul;
                    Data.gd.chara[targetP] = tgt;
                    Data.gd.CalGnos(targetP);
                    return true;
                }, false);
                Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioSQText(0, 76), 45002u, 0, true);
                // 250 experience is added on every run of act18. Unlike act8's reward, there is no
                // first-completion check.
                Data.gd.baseData.gainExp += 250u;
                Data.sp.WaitSec(1.0f, true);
                Data.sp.WaitFade(new List<uint>() { 40002 }, true, true);
                // Dialog 77 holds the queue until a choice is made, then the BGM fades out over
                // 3.5 seconds.
                ShowDialog(77, 2);
                Data.sp.FadeBgmInScript(-1f, 0f, 3.5f, true, -1);
                Data.sp.WaitSec(0.4f, true);
                Data.gd.forwardNext = true;
            });
            act18.DoAfter = new ActionContents._DoAfter((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // An extra memory event is registered only when the player was the actor, matching
                // the branch in DoIt.
                if (ad.mainP == 0)
                    Data.gd.RegMemEvent(55, 0, 6, true);
                Data.gd.RegMemEvent(55, 1, 0, true);
                Data.gd.RegMemEvent(55, 0, 5, true);
                Data.gd.RegMemEvent(55, 0, 2, true);
                Data.gd.RegMemEvent(55, 1, 2, true);
                // Friendship rises by 1.05 and love by 0.25 on every run. ChangeSceOnFlg gets 24u,
                // which is 0x18, the bits 0x10 and 0x08; 0x08 matches shouldCloseBySceOnFlg.
                Data.gd.ChangeFriend(ad.targetP, 0, 1.05f, false);
                Data.gd.ChangeLove(ad.targetP, 0, 0.25f);
                ChangeSceOnFlg(ref Data.gd, ref sd, 24u);
            });
            act18.FinAtHere = new ActionContents._FinAtHere((ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Ends in state 35, the same as act14, and asks the game to advance.
                Data.gd.SetState((byte)35);
                Data.gd.forwardNext = true;
            });

            actions.Add(act18);

        }
    }
}
