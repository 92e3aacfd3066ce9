/*
 * Builds one SQ3 event in which the character in slot 0 talks with a target, plus the hooks around
 * it. Two methods fill the action data, and only when bits of sd.flg and the ACTIONSELECT phase
 * allow. The scene methods queue dialogue, fades, music and closures onto Data.sp's script queue
 * in playback order. ConfessRetryScene loads ivep02_03_0 and ivep02_03_1 and leaves sprite 10000
 * on screen 20, and AftermathScene hides that sprite and unloads both textures, so the scenes run
 * in that order. Memory event 56 is registered with 0 by ConfessRetryRegisterMemory and with 1 by
 * AftermathFinish.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using util;
using coreSystem;
using setting;

namespace gnosia
{
    public partial class SQ3Scenario : ScenarioContents
    {
        #region [MA0]ゲーム開始から3日目1時限3区画(2F)・MC→誰か
        //-------------------------------------------------------------------------------------
        // [MA0]ゲーム開始から3日目1時限3区画(2F)・MC→誰か 
        //[Meet]7102
        //-------------------------------------------------------------------------------------
        #region [Call]ゲーム開始から3日目1時限3区画(2F)・MC→誰か(1)
        /// <summary>
        /// メインキャラがターゲット一人に声かけるイベントが発生する時の処理.
        /// 他人が喋っていたり、準備中アイコンが出ている時には通らない.
        /// 0: ゲーム開始から3日目1時限3区画(2F)・MC→誰か
        /// </summary>
        /// <param name="sd">シナリオデータ</param>
        /// <param name="ad">アクションデータ。どの選択肢を選んだか等の情報も格納されている</param>
        private void ConfessRetryScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Each dialogue block fetches a scenario text by three indices, splits it on "|" into
            // one list entry per piece, and passes the list to SetNormalSerifu; the first two int
            // arguments switch between (0, ad.targetP) and (ad.targetP, 0) from block to block.
            List<string> target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 116, 0), "|"));
            Data.sp.SetNormalSerifu(0, ad.targetP, 1, target0Serifu, true, false);

            Data.sp.FadeBgmInScript(-1f, 0.4f, 0.8f);

            // Only the first split entry has {0} replaced with the name of the slot 0 character,
            // looked up in Data.Chara through its id; a {0} in any later entry is left as is, and
            // an empty split result would make mainSerifu[0] throw.
            List<string> mainSerifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 117, 4), "|"));
            string tmpStr = mainSerifu[0];
            Util.Replace(ref tmpStr, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
            mainSerifu[0] = tmpStr;

            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mainSerifu, true, false, false);

            //フェードイン処理(主人公以外)
            Data.sp.SetFadeScreen(new List<uint>() { 0u, 20u }, 30u, 0.4f, 0);

            target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 118, 0), "|"));
            Data.sp.SetNormalSerifu(0, ad.targetP, 1, target0Serifu, true);

            Data.sp.WaitSec(0.2f);
            // The screen switch is enqueued rather than called, so it takes effect in sequence
            // after the dialogue and wait above. It sets screen 0 to the background and screen 20
            // to the character layer, then fills screen 30 with 0xff; the second delegate always
            // returns true.
            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float i) =>
            {
                Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0, true, false);
                Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20, true, false);

                Data.sp.SetColorScreen(0xff, 30);
                return true;
            }, (float i) =>
            {
                return true;
            }));
            // Shows the target on screen 20 with argument 6 and runs a clip animation over screens
            // 0 and 20 with the rectangle (240, 80, 480, 270) and centerX 0, centerY 1, then fades
            // screen 30 to 31 over 0.7.
            Data.sp.ShowChara(ad.targetP, 6, 1, 20, false);
            Data.sp.SetClipAnim(new List<uint>() { 0u, 20u }, new Vector4(240f, 80f, 480f, 270f), centerX: 0f, centerY: 1f, true);
            Data.sp.SetFadeScreen(new List<uint>() { 30u }, 31u, 0.7f);

            Data.sp.FadeBgmInScript(-1f, 0.85f, 1f);

            target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 119, 6), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, target0Serifu, true);

            mainSerifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 120, 2), "|"));
            tmpStr = mainSerifu[0];
            Util.Replace(ref tmpStr, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
            mainSerifu[0] = tmpStr;
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mainSerifu, true, true, false);

            target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 121, 0), "|"));
            Data.sp.SetNormalSerifu(0, ad.targetP, 1, target0Serifu, true, false);

            mainSerifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 122, 4), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mainSerifu, true, false, false);

            target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 123, 0), "|"));
            Data.sp.SetNormalSerifu(0, ad.targetP, 1, target0Serifu, true, false);

            mainSerifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 124, 5), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mainSerifu, true, false, false);

            Data.sp.WaitSec(0.4f);

            Data.sp.FadeBgmInScript(-1f, 0f, 1.2f, true);

            target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 125, 4), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, target0Serifu, true, true, false);

            mainSerifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 126, 2), "|"));
            tmpStr = mainSerifu[0];
            Util.Replace(ref tmpStr, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
            mainSerifu[0] = tmpStr;
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mainSerifu, false, true, false);

            // bgm21 is started only after the fade to 0 above; bgm14 further down follows the same
            // fade-then-play order.
            Data.sp.PlayBgmInScript("bgm21", 2, 0.75f);

            // Each SetNormalSerifu call in this method that passes false as its fifth argument is
            // followed by this WaitText and HideInterface pair on screen 50, except the final
            // block.
            Data.sp.WaitText(50, "test");
            Data.sp.HideInterface(50);

            mainSerifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 127, 0), "|"));
            tmpStr = mainSerifu[0];
            Util.Replace(ref tmpStr, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
            mainSerifu[0] = tmpStr;
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mainSerifu, true, true, false);

            mainSerifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 128, 3), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mainSerifu, true, true, false);

            //フェードイン処理(主人公以外)
            Data.sp.SetFadeScreen(new List<uint>() { 0u, 20u }, 30u, 0.6f);

            Data.sp.FadeBgmInScript(-1f, 0.6f, 1f);
            Data.sp.WaitSec(0.4f);

            target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 129, 6), "|"));
            // These five blocks pass -1 as the second int argument and an eighth argument of
            // false, with a WaitSec of 0.2 to 0.5 between them.
            Data.sp.SetNormalSerifu(ad.targetP, -1, 1, target0Serifu, true, true, true, false);
            Data.sp.WaitSec(0.2f);

            target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 130, 6), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, -1, 1, target0Serifu, true, true, true, false);
            Data.sp.WaitSec(0.4f);

            target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 131, 6), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, -1, 1, target0Serifu, true, true, true, false);
            Data.sp.WaitSec(0.5f);

            target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 132, 6), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, -1, 1, target0Serifu, true, true, true, false);
            Data.sp.WaitSec(0.4f);

            target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 133, 6), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, -1, 1, target0Serifu, true, true, true, false);

            // Repeats the screen setup and clip animation from earlier with the same rectangle,
            // this time showing the target with argument 0 instead of 6.
            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float i) =>
            {
                Data.sp.SetScreen(setting.Setting.Screen.s_BG, 0, true, false);
                Data.sp.SetScreen(setting.Setting.Screen.s_Chara, 20, true, false);
                Data.sp.SetColorScreen(0xff, 30);
                return true;
            }, (float i) =>
            {
                return true;
            }));
            Data.sp.ShowChara(ad.targetP, 0, 1, 20, false);
            Data.sp.SetClipAnim(new List<uint>() { 0u, 20u }, new Vector4(240f, 80f, 480f, 270f), centerX: 0f, centerY: 1f, true);

            Data.sp.FadeBgmInScript(-1f, 0.8f, 1f);
            Data.sp.SetFadeScreen(new List<uint>() { 30u }, 31u, 0.7f);

            target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 134, 0), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, target0Serifu, true);

            mainSerifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 135, 2), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mainSerifu, true, true, false);

            mainSerifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 136, 3), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mainSerifu, true, true, false);

            Data.sp.FadeBgmInScript(-1f, 0f, 2f, true);

            target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 137, 6), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, target0Serifu, true, true, false);

            Data.sp.WaitSec(0.05f, false);

            // ad is a ref parameter, and C# does not allow a ref parameter inside a lambda, so
            // targetP is copied to a local for the closure below.
            int tmpTP = ad.targetP;

            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float i) =>
            {
                // Reads the target's entry, sets bit 0x10 of allFlg, and stores the entry back
                // into Data.gd.chara before calling CalGnos for the same index; all of this
                // happens when the queue reaches the closure.
                GameData.character dummyChara = Data.gd.chara[tmpTP];
                dummyChara.allFlg |= 0x10;
                Data.gd.chara[tmpTP] = dummyChara;
                Data.gd.CalGnos(tmpTP);

                return true;
            }, (float i) =>
            {
                return true;
            }, false));
            Data.sp.ShowInfoUpdateMes(Data.sp.m_rs.GetScenarioSQText(2, 138, -1), 45002, 0, true);
            // gainExp is raised directly, outside any queued closure, so the 50 is added when this
            // method runs rather than when the flag closure above is reached.
            Data.gd.baseData.gainExp += 50;
            Data.sp.WaitSec(0.8f);

            mainSerifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 139, 0), "|"));
            tmpStr = mainSerifu[0];
            Util.Replace(ref tmpStr, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
            mainSerifu[0] = tmpStr;
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mainSerifu, false, true, false);

            Data.sp.PlayBgmInScript("bgm14", 1.2f, 0.75f);

            Data.sp.WaitText(50, "test");
            Data.sp.HideInterface(50);

            mainSerifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 140, 2), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mainSerifu, true, true, false);

            mainSerifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 141, 3), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mainSerifu, false, true, false);

            // ivep02_03_0 stays loaded until AftermathScene draws it as sprite 0 and then unloads
            // it; ivep02_03_1 is loaded after the text wait and is used just below.
            Data.sp.LoadTexture("ivep02_03_0");
            Data.sp.WaitLoad();
            Data.sp.WaitText(50, "test");
            Data.sp.HideInterface(50);
            Data.sp.LoadTexture("ivep02_03_1");
            Data.sp.WaitLoad();

            //落ちた時の画面
            Data.sp.SetFadeScreen(new List<uint>() { 0u, 20u }, 30u, 0.25f, 0, false, false);

            // All characters are hidden and the closure sets ivep02_03_1 on screen 20 as sprite
            // 10000 while the fade to screen 30 runs; WaitFade on screen 30 comes after.
            Data.sp.UnvisibleAllChara();
            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float i) =>
            {
                Data.sp.SetCharaSingleTexture(10000, "ivep02_03_1", 1, 33, 20u);
                return true;
            }, (float i) =>
            {
                return true;
            }, false));

            Data.sp.WaitFade(new List<uint>() { 30u });

            target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 142, 0), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, target0Serifu, false);
        }
        #endregion //[Call]ゲーム開始から3日目1時限3区画(2F)・MC→誰か(1)
        #region [Cast]ゲーム開始から3日目1時限3区画(2F)・MC→誰か(1)
        /// <summary>
        /// Registers memory event 56 with 0; AftermathFinish registers the same event with 1.
        /// </summary>
        private void ConfessRetryRegisterMemory(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            Data.gd.RegMemEvent(56, 0);
        }
        #endregion //[Cast]ゲーム開始から3日目1時限3区画(2F)・MC→誰か(1)
        #region [Chk]ゲーム開始から3日目1時限3区画(2F)・MC→誰か(1)
        /// <summary>
        /// Has no body, so calling it changes neither sd nor ad.
        /// </summary>
        private void ConfessRetryNone(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
        }
        #endregion //[Chk]ゲーム開始から3日目1時限3区画(2F)・MC→誰か(1)
        #region [OMG]ゲーム開始から3日目1時限3区画(2F)・MC→誰か(1) OnMessage Get
        /// <summary>
        /// SQ3S02_02 MCから声掛けるやつ
        /// </summary>
        /// <param name="sd"></param>
        /// <param name="ad"></param>
        private void AftermathCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Leaves ad untouched unless bit 0x20 of sd.flg is set and the phase is ACTIONSELECT.
            // For example flg 0x24 gives 0x24 & 0x20 = 0x20 and goes on, while flg 0x04 gives 0
            // and returns.
            if ((sd.flg & 0x20) == 0)
                return;
            if (Data.gd.baseData.phase != GameData.Phase.ACTIONSELECT)
                return;

            ad.canPlayUser = 1;
            // mainP and targetP both become sd.mainP, so the acting slot and the target slot are
            // the same.
            ad.mainP = sd.mainP;
            ad.targetP = sd.mainP;//誰かを指定
            ad.power = 1;//発動率
        }
        #endregion
        #region [Pla]ゲーム開始から3日目1時限3区画(2F)・MC→誰か(1)
        /// <summary>
        /// MCから全体に声掛ける
        /// </summary>
        /// <param name="sd"></param>
        /// <param name="ad"></param>
        private void AftermathScene(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            List<string> target0Serifu;
            List<string> mainSerifu;
            string tmpStr;

            // This block runs only when ad.mainP is 0; since AftermathCheck copies sd.mainP into
            // ad.mainP, it depends on the scenario's mainP. The part after the block runs for
            // every caller.
            if (ad.mainP == 0)//MC側だったとき.
            {
                // Affection goes up by 0.15 here and again in AftermathFinish, so the main-character
                // path adds 0.3 in all.
                Data.gd.ChangeLove(ad.targetP, 0, 0.15f);

                target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 144, 1), "|"));
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, target0Serifu, true, false);

                //黒バックに
                Data.sp.SetFadeScreen(new List<uint>() { 0u, 20u }, 30u, 0.25f, 0, false, false);
                // Hides sprite 10000 on screen 20, the single texture set in ConfessRetryScene, before
                // the close-up is shown.
                Data.sp.SetVisible(20, 10000, false);   //10000を非表示にする
                // Shows the target with argument 5 on screen 20, starts normal clip animation 1,
                // then waits for the clip animation on screens 0 and 20 and for the fade on screen
                // 30.
                Data.sp.ShowChara(ad.targetP, 5, 1, 20, false);
                Data.sp.SetNormalClipAnim(1);
                Data.sp.WaitClipAnim(new List<uint> { 0u, 20u }, true);
                Data.sp.WaitFade(new List<uint>() { 30u });

                mainSerifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 145, 5), "|"));
                Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mainSerifu, false);

                // The second delegate returns true only once text area "test" on screen 50 reports
                // nowLine of at least 1 (false at 0, true at 1), so the fade and the swap to
                // argument 1 below are queued after that condition.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float i) =>
                {
                    return true;
                }, (float i) =>
                {
                    if (Data.sp.m_sb[50].m_textAreaMap["test"].nowLine >= 1)
                    {
                        return true;
                    }
                    return false;
                }, false));

                Data.sp.SetFadeScreen(new List<uint>() { 0u, 20u }, 30u, 0.25f, 0, false, false);
                Data.sp.UnvisibleAllChara();
                Data.sp.ShowChara(ad.targetP, 1, 1, 20, false);
                Data.sp.WaitFade(new List<uint>() { 30u });

                Data.sp.WaitText(50, "test");
                Data.sp.HideInterface(50);
            }

            // Runs for both paths: sprite 10000 is hidden again and all characters are cleared,
            // then the target is shown with argument 0 once the fade to screen 30 is queued.
            Data.sp.SetFadeScreen(new List<uint>() { 0u, 20u }, 30u, 0.25f, 0, false, false);
            Data.sp.SetVisible(20, 10000, false);   //10000を非表示にする
            Data.sp.UnvisibleAllChara();
            Data.sp.ShowChara(ad.targetP, 0, 1, 20, false);
            Data.sp.WaitFade(new List<uint>() { 30u });

            target0Serifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 146, 0), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, target0Serifu, true);

            //落ちた時の画面
            Data.sp.FadeBgmInScript(-1f, 1f, 1.2f);
            Data.sp.SetFadeScreen(new List<uint>() { 0u, 20u }, 30u, 0.4f);
            // ivep02_03_1 was loaded in ConfessRetryScene for the fall screen; it is released here
            // once the fade over it has started.
            Data.sp.UnloadTexture("ivep02_03_1");
            Data.sp.WaitSec(0.4f);

            // Sets no screen, then draws ivep02_03_0 directly into m_sb[0] as sprite 0 and makes
            // it visible before filling screen 30; ivep02_03_0 is unloaded only further down,
            // after this closure is queued.
            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float i) =>
            {
                Data.sp.SetScreen(setting.Setting.Screen.s_none, 0, false, false);
                Data.sp.m_sb[0].SetTexture(0, Data.sp.m_sb[0].transform, 0u, "ivep02_03_0");
                Data.sp.m_sb[0].m_spriteMap[0u].SetVisible(true);
                Data.sp.SetColorScreen(0xff, 30);
                return true;
            }, (float i) =>
            {
                return true;
            }));
            // Fades screen 30 to 31 over 0.6, the same step used after the earlier screen setups.
            Data.sp.SetFadeScreen(new List<uint>() { 30u }, 31u, 0.6f);

            mainSerifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 147, 0), "|"));
            tmpStr = mainSerifu[0];
            Util.Replace(ref tmpStr, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
            mainSerifu[0] = tmpStr;
            // Only the first entry gets the slot 0 name, as in the other blocks; the eighth
            // argument false matches the -1 blocks.
            Data.sp.SetNormalSerifu(ad.targetP, 0, 1, mainSerifu, true, true, true, false);
            Data.sp.WaitSec(0.05f, false);
            Data.sp.WaitSec(0.35f);

            Data.sp.FadeBgmInScript(-1f, 0f, 4.5f, true);
            // Music fades to 0 over 4.5 while screens 0 and 50 fade into 40002 over 1; the place
            // and ivep02_03_0 are unloaded after that fade is set up.
            Data.sp.SetFadeScreen(new List<uint>() { 0u, 50u }, 40002u, 1f);
            Data.sp.UnloadPlace();
            Data.sp.UnloadTexture("ivep02_03_0");
            Data.sp.WaitSec(0.4f);

            Data.sp.PlaySeInScript("se_square");
            // Shows dialog 50400 with text 148 after the se_square sound. The next closure's
            // second delegate returns true only when GetSelect() is 0 or more, so a negative value
            // keeps it unmet.
            Data.sp.SetDialogScreen(50400u, Data.sp.m_rs.GetScenarioSQText(2, 148, -1));

            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float i) =>
            {
                return true;
            }, (float i) =>
            {
                if (Data.sp.GetSelect() >= 0)
                {
                    return true;
                }
                return false;
            }, false));
            Data.sp.WaitSec(1.5f);

            // Screen 50 is set back up as the interface so the closing text can be shown, and
            // RemoveScreenInScript(50) removes it again afterward.
            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((float i) =>
            {
                Data.sp.SetScreen(setting.Setting.Screen.s_Interface, 50, true, false);
                return true;
            }, (float i) =>
            {
                return true;
            }, false));

            mainSerifu = new List<string>(Util.Split(Data.sp.m_rs.GetScenarioSQText(2, 149, 0), "|"));
            Data.sp.SetNormalSerifu(ad.targetP, -1, 1, mainSerifu, true, true, true, false);
            Data.sp.RemoveScreenInScript(50);

            Data.sp.WaitSec(0.5f);

            // forwardNext is set directly rather than in a closure, the same flag
            // AftermathSetState sets.
            Data.gd.forwardNext = true;
        }
        #endregion //[Pla]ゲーム開始から3日目1時限3区画(2F)・MC→誰か(1)
        #region [Out]ゲーム開始から3日目1時限3区画(2F)・MC→誰か(1)
        private void AftermathFinish(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            Data.gd.RegMemEvent(56, 1);

            // Gives the target a friendship change of 0.5 and an affection change of 0.15, each
            // passed with slot 0 as the second argument.
            Data.gd.ChangeFriend(ad.targetP, 0, 0.5f);
            Data.gd.ChangeLove(ad.targetP, 0, 0.15f);

            // Passes Data.gd and sd by reference to ChangeSceOnFlg with 24.
            ChangeSceOnFlg(ref Data.gd, ref sd, 24);
        }
        #endregion //[Out]ゲーム開始から3日目1時限3区画(2F)・MC→誰か(1)
        #region [Ret]ゲーム開始から3日目1時限3区画(2F)・MC→誰か(1)
        private void AftermathSetState(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Sets game state 35 and then forwardNext.
            Data.gd.SetState(35);
            Data.gd.forwardNext = true;
        }
        #endregion //[Ret]ゲーム開始から3日目1時限3区画(2F)・MC→誰か(1)
        #region [ROM]ゲーム開始から3日目1時限3区画(2F)・MC→誰か(1)
        /// <summary>
        /// SQ3S02_02 MCから声掛けるやつ
        /// </summary>
        /// <param name="sd"></param>
        /// <param name="ad"></param>
        private void BondAftermathCheck(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            if ((sd.flg & 0x20) == 0)
                return;
            if (Data.gd.baseData.phase != GameData.Phase.ACTIONSELECT)
                return;

            // Besides the two checks shared with AftermathCheck, it goes on only when aliveNum is
            // 2 or less and bit 0x100 of sd.flg is set. For example aliveNum 3 returns, while
            // aliveNum 2 with flg 0x120 fills ad.
            if (Data.gd.aliveNum > 2 || (sd.flg & 0x100) == 0)
                return;

            ad.canPlayUser = 1;
            // Unlike AftermathCheck, ad.mainP is left unchanged, and power is 0 instead of 1.
            ad.targetP = sd.mainP;//誰かを指定
            ad.power = 0;           //必ず失敗
        }
        #endregion //[ROM]ゲーム開始から3日目1時限3区画(2F)・MC→誰か(1)
        #endregion //[MA0]ゲーム開始から3日目1時限3区画(2F)・MC→誰か
    }
}
