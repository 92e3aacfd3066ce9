/*
 * Runs a scripted scenario that opens only on day 1 when bit 30 of sce_all_flg is set. It rewinds
 * the day to 0 and plays a talk scene between the character in slot 0 and the person for character
 * id 11, then puts the day back to 1 and restarts the scenario engine. SetParam builds an ordered
 * list of actions. Each action is gated by a scenario state (Default, then LoopIntro, then Talk)
 * and by ActionStep bits, and non-selectable lines alternate with groups of player choices. Each
 * action's DoIt queues text, texture loads, picture swaps and fades on Data.sp through the small
 * static helpers. A texture loaded in one action is often unloaded by a later one, so the actions
 * depend on running in step order.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using util;
using coreSystem;

namespace gnosia
{
    //==============================================================================
    /**
	 * 初日に一度だけ発生するループ導入シナリオ
	 */
    public class MainWithoutGafterScenario : ScenarioContents
    {
        //--------------------------------------------------------------------------
        //フラグ
        private const ulong AllFlgForceEvent = 1073741824ul;
        /// <summary>
        /// Bit 20. SetParam puts it in canOpenByAllFlg, while CanOpen separately requires bit 30
        /// (AllFlgForceEvent) in sce_all_flg; the two bits are checked in different places.
        /// </summary>
        private const ulong AllFlgOpen = 1048576ul;
        /// <summary>
        /// Bit 4 of sce_flg. Open sets it, and SetParam lists the same bit in canNotOpenBySceFlg,
        /// so the mark left by opening is also the bit named to block another opening.
        /// </summary>
        private const ulong SceFlgEventOpen = 16ul;
        private const ulong SceFlgNextDayAnnouncement = 16384ul;
        /// <summary>
        /// Bit 26 of sce_flg, set by the LoopIntro action's DoIt at the same moment the day is
        /// rewound to 0.
        /// </summary>
        private const ulong SceFlgScenarioCheck = 67108864ul;
        /// <summary>
        /// Bit 1 of this scenario's entry in sce_ind_flg, indexed by id. CalcBiasAllGame tests it,
        /// and SetParam lists it in canNotOpenByIndFlg.
        /// </summary>
        private const ulong IndFlgBiasOverride = 2ul;

        /// <summary>
        /// Open and EnableSave combine into openSceOnFlg (1 | 2 = 3). MainSave and Release are
        /// turned on together by the final action's DoAfter. MainSave is also the bit in
        /// shouldCloseBySceOnFlg.
        /// </summary>
        private const uint SceOnFlgOpen = 1u;
        private const uint SceOnFlgEnableSave = 2u;
        private const uint SceOnFlgMainSave = 8u;
        private const uint SceOnFlgRelease = 16u;

        /// <summary>
        /// Bits of the per-scenario sd.flg. Every Talk-state SelectUser returns early unless bit 5
        /// (Active) is set. Only the first action checks bit 11 (End).
        /// </summary>
        private const int ScenarioFlgActive = 32;
        private const int ScenarioFlgEnd = 2048;

        private const sbyte ActionTypeNormal = 0;

        //アクションの進行段階
        private const ulong ActionStep0 = 1ul;
        /// <summary>
        /// Each step is one bit, 0 through 7, of the action flag word. From the third action on, no
        /// action sets a reduce flag, so bits for earlier steps stay set. The later block masks are
        /// widened to tolerate those bits, for example ~(ActionStep1 | ActionStep2) for the Step2
        /// action.
        /// </summary>
        private const ulong ActionStep1 = 2ul;
        private const ulong ActionStep2 = 4ul;
        private const ulong ActionStep3 = 8ul;
        private const ulong ActionStep4 = 16ul;
        private const ulong ActionStep5 = 32ul;
        private const ulong ActionStep6 = 64ul;
        private const ulong ActionStep7 = 128ul;

        //シナリオの状態
        private const int StateDefault = 0;
        /// <summary>
        /// Each state is used as a bit position, 1ul &lt;&lt; state, in canPlayByState. Default
        /// (bit 0) runs the setup action, LoopIntro (bit 4) the transition, and Talk (bit 5) every
        /// dialogue action. The final action returns to Default.
        /// </summary>
        private const int StateLoopIntro = 4;
        private const int StateTalk = 5;

        //画面
        private const uint ScreenMain = 0u;
        /// <summary>
        /// Layer ids indexing Data.sp.m_sb. ScreenMain holds the picture placed by SetPicture,
        /// ScreenCopy receives the snapshot made by CopyMainScreen, and ScreenText carries the
        /// "test" text area that WaitAndHideText and the final action wait on.
        /// </summary>
        private const uint ScreenCopy = 30u;
        private const uint ScreenCopyFade = 31u;
        private const uint ScreenFlash = 40u;
        private const uint ScreenText = 50u;
        private const uint ScreenColor = 50000u;
        private const uint ScreenFade = 50001u;
        private const uint ScreenDialog = 50400u;
        private const uint ScreenAutoSave = 55000u;

        private const uint ColorBlack = 255u;
        private const uint ColorWhite = uint.MaxValue;

        //フェード
        private const int FadeNone = 0;
        private const int FadeFlash = 7;
        private const int FadeSmooth = 101;
        private const int FadeSmoothReset = 102;
        private const int FadeSlowOut = 201;
        private const int FadeReset = 202;

        /// <summary>
        /// First argument of every RegMemEvent call here. The second argument runs from 0 to 14
        /// across the Talk actions, and some choices share an entry number.
        /// </summary>
        private const int MemEventScenario = 20;

        /// <summary>
        /// Put in charaUseList next to slot 0, and its person, looked up via personFromId, becomes
        /// sd.mainP, the speaker of the non-selectable lines.
        /// </summary>
        private const int NarratorCharaId = 11;
        private const int ExtraYakuIndex = 7;

        //--------------------------------------------------------------------------
        //キャンセルするならfalse
        public override bool CanOpen(ref GameData gd)
        {
            // Checks run in order: base conditions first, then the day must be exactly 1, then bit
            // 30 of sce_all_flg. For example, day 1 with sce_all_flg = 1ul << 30 passes, while day
            // 0, day 2, or a value missing bit 30 returns false.
            if (!base.CanOpen(ref gd))
                return false;

            // Only day 1. The LoopIntro action later sets day to 0 for the talk, and the final
            // action sets it back to 1.
            if (gd.baseData.day != 1)
                return false;

            //強制追加イベントのフラグ
            if ((gd.baseData.sce_all_flg & AllFlgForceEvent) == 0)
                return false;

            return true;
        }
        //キャンセルするならfalse
        public override bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
        {
            if (base.ShouldClose(ref gd, ref sd))
                return true;

            return false;
        }

        //キャンセルするならfalse
        public override bool Open(ref GameData gd)
        {
            // The flags are set only when the base Open succeeds. On failure, sce_flg is left
            // untouched and false is returned.
            if (!base.Open(ref gd))
                return false;

            gd.baseData.sce_flg |= SceFlgEventOpen;
            gd.baseData.sce_flg |= SceFlgNextDayAnnouncement;

            return true;
        }

        //--------------------------------------------------------------------------
        //キャンセル不可
        public override void Close(ref GameData gd, ref GameData.scenarioData sd)
        {
            base.Close(ref gd, ref sd);
        }

        //シナリオ固有の更新処理
        public override void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
        {
        }

        //全身共通固有イベントのバイアス計算
        public override void CalcBiasAllGame(ref GameData gd)
        {
            if ((IndFlgBiasOverride & gd.baseData.sce_ind_flg[id]) > 0)
            {
                for (int index = 0; index < gd.baseData.totalNum; ++index)
                {
                    if ((1 << gd.chara[index].id & gd.baseData.sce_ind_charaFlg[id]) > 0)
                    {
                    }
                }
            }
        }

        //バイアス計算
        public override void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
        {
        }

        //内思バイアス用：初日にマスターとどれだけ親しくなるか
        public override float CalTaste(ref GameData gd, int mainNum, int tgtNum)
        {
            return 1.0f;
        }
        //内思バイアス用：提出物を受けて、SPをもらう時、親密度を上昇させるレート
        public override float GetRate(ref GameData gd, ref GameData.scenarioData sd)
        {
            return 1.0f;
        }

        //--------------------------------------------------------------------------
        //台詞を取得する。必要なら{0}を主人公の名前に置き換える
        private static List<string> GetSerifu(int index, bool replaceName)
        {
            // Fetches entry index of text group 1 (third argument 0) and splits it on '|' into the
            // lines of one speech. The result must have at least one element, because lines[0] is
            // read when replaceName is true.
            List<string> lines = Util.Split(Data.sp.m_rs.GetScenarioWithoutText(1, index, 0), '|');
            if (replaceName)
            {
                // Only the first segment gets the name. For "A {0}|B {0}", the result is "A
                // <name>" and "B {0}", with the second placeholder left as it is.
                string cnv = lines[0];
                // The name comes from Data.Chara, indexed by the id of the character in slot 0 of
                // Data.gd.chara.
                Util.Replace(ref cnv, "{0}", Data.Chara[(int)Data.gd.chara[0].id].name);
                lines[0] = cnv;
            }
            return lines;
        }

        private static void LoadAndWait(string texture)
        {
            // WaitLoad is queued right after the load, so later steps that set this texture on a
            // screen find it loaded.
            Data.sp.LoadTexture(texture);
            Data.sp.WaitLoad();
        }

        //テキストを待ってから一時しまってもらう
        private static void WaitAndHideText()
        {
            // Waits for the "test" text area on ScreenText to finish, then hides that interface so
            // the picture change that follows is not covered by the text box.
            Data.sp.WaitText(ScreenText, "test", true);
            Data.sp.HideInterface(ScreenText, true);
        }

        private static void FadeScreen(uint source, uint dest, float sec, int mode)
        {
            // Wraps a single source screen in a list. Where two screens must fade together, the
            // code calls SetFadeScreen directly instead, as in the final action.
            Data.sp.SetFadeScreen(new List<uint>() { source }, dest, sec, mode, true, true, true);
        }

        private static void CopyMainScreen()
        {
            // Snapshots ScreenMain onto ScreenCopy. Callers then unload the old texture and fade
            // ScreenCopy out over the new picture, so the old image stays on screen until the
            // fade.
            Data.sp.SetCopyScreen(new List<uint>() { ScreenMain }, ScreenCopy, true);
        }

        private static void Enqueue(ScriptParser.Script._MainFunc main, bool flag)
        {
            // The second delegate returns true at once, so nothing holds the queue after main
            // runs. The hand-built scripts in the final action return false until their condition
            // holds.
            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(main, (e) =>
            {
                return true;
            }, flag));
        }

        //タイニング用
        private static void SetPicture(string texture)
        {
            // Called only from inside queued script bodies. It resets ScreenMain to the empty
            // screen setting and then puts the texture on sprite 0 and shows it, so the texture
            // must already be loaded when the step runs.
            Data.sp.SetScreen(setting.Setting.Screen.s_none, 0, true, false, -1);
            Data.sp.m_sb[ScreenMain].SetTexture(0, Data.sp.m_sb[ScreenMain].transform, 0, texture);
            Data.sp.m_sb[ScreenMain].m_spriteMap[0].SetVisible(true);
        }

        private static void EnqueuePicture(string texture)
        {
            // Defers the picture swap until the queue reaches it, so it happens after the text
            // wait, copy and unload steps queued before it, not when the DoIt body runs.
            Enqueue((e) =>
            {
                SetPicture(texture);
                return true;
            }, true);
        }

        //対象をフェードしちゃえ
        private static void EnqueuePicture(string texture, uint color, uint colorScreen)
        {
            // Like the one-argument form, but in the same queued step it also paints a colour
            // screen of the given colour on colorScreen. The caller then fades that screen.
            Enqueue((e) =>
            {
                SetPicture(texture);
                Data.sp.SetColorScreen(color, colorScreen, -1);
                return true;
            }, true);
        }

        //ループから戻ってきた時の会話
        private static void PlayComebackTalk(int targetP, int firstIndex, bool replaceFirstName)
        {
            Data.sp.WaitSec(0.2f, true);
            // The first line passes 0 first and targetP second with mode 1. Every later line
            // passes targetP first and 0 second with mode 2.
            Data.sp.SetNormalSerifu(0, targetP, 1, GetSerifu(firstIndex, replaceFirstName), false, true, true, true);

            LoadAndWait("ivep00_01_06");
            WaitAndHideText();

            CopyMainScreen();
            // Unloads ivep00_01_07, which the first Talk action leaves as its last picture. This
            // is only valid when the call follows that action.
            Data.sp.UnloadTexture("ivep00_01_07");
            EnqueuePicture("ivep00_01_06");
            FadeScreen(ScreenCopy, ScreenCopyFade, 0.6f, FadeNone);

            //２枚目
            Data.sp.SetNormalSerifu(targetP, 0, 2, GetSerifu(firstIndex + 1, false), false, true, true, true);

            LoadAndWait("ivep00_01_03");
            WaitAndHideText();

            // A black transition instead of a snapshot: ScreenMain is faded first, then the old
            // texture is unloaded and the new picture is set together with a black ScreenCopy,
            // which is faded out.
            FadeScreen(ScreenMain, ScreenCopyFade, 0.2f, FadeNone);
            Data.sp.WaitSec(0.2f, true);
            Data.sp.UnloadTexture("ivep00_01_06");
            EnqueuePicture("ivep00_01_03", ColorBlack, ScreenCopy);
            FadeScreen(ScreenCopy, ScreenCopyFade, 0.4f, FadeNone);

            //３枚目
            Data.sp.SetNormalSerifu(targetP, 0, 2, GetSerifu(firstIndex + 2, false), false, true, true, true);

            LoadAndWait("ivep00_01_01");
            WaitAndHideText();

            // A noise cut: ScreenMain is removed outright, and the new picture arrives behind a
            // black colour screen that is flashed away in 0.1 s.
            Data.sp.PlaySeInScript("se_noiseA", 0.6f);
            Data.sp.RemoveScreenInScript(ScreenMain);
            Data.sp.UnloadTexture("ivep00_01_03");
            EnqueuePicture("ivep00_01_01", ColorBlack, ScreenColor);
            FadeScreen(ScreenColor, ScreenFade, 0.1f, FadeFlash);
            Data.sp.WaitSec(0.2f, true);

            //４枚目
            Data.sp.SetNormalSerifu(targetP, 0, 2, GetSerifu(firstIndex + 3, true), false, true, true, true);

            LoadAndWait("ivep00_01_02");
            WaitAndHideText();

            CopyMainScreen();
            Data.sp.UnloadTexture("ivep00_01_01");
            EnqueuePicture("ivep00_01_02");
            FadeScreen(ScreenCopy, ScreenCopyFade, 0.6f, FadeNone);

            //５枚目
            Data.sp.SetNormalSerifu(targetP, 0, 2, GetSerifu(firstIndex + 4, true), true, true, true, true);

            FadeScreen(ScreenMain, ScreenCopyFade, 0.2f, FadeNone);
            Data.sp.UnloadTexture("ivep00_01_02");

            Data.gd.forwardNext = true;
        }

        //--------------------------------------------------------------------------
        //初期化・起動
        public override void SetParam(int sid)
        {
            // Builds the whole scenario: open and close masks first, then each action in step
            // order, appended to actions. The index used by ac.name and GetSerifu refers to
            // entries of text group 1, and each action's lines follow its name entry, so inserting
            // an entry shifts every later index.
            id = sid;
            priority = -20000;
            reduceHarapeko = 0.0f;
            eatMain = 0.0f;
            eatTgt = 0.0f;

            absolute = true;

            canOpenByAllFlg = AllFlgOpen;
            canOpenBySceFlg = 0ul;
            canOpenByIndFlg = 0ul;
            // 1ul << 0 gives 1, so only state 0 allows opening.
            canOpenByState = 1ul << StateDefault;//最初にしか呼ばれない

            canNotOpenByAllFlg = 0ul;
            canNotOpenBySceFlg = SceFlgEventOpen;
            canNotOpenByIndFlg = IndFlgBiasOverride;

            shouldCloseByAllFlg = 0ul;
            shouldCloseBySceFlg = 0ul;
            shouldCloseByIndFlg = 0ul;
            // (1ul << 35) - 1 has bits 0 to 34 set, so its complement has bits 35 to 63 set. The
            // states used here (bits 0, 4 and 5) are all outside this mask.
            shouldCloseByState = ~((1ul << 35) - 1ul);
            // The final action's DoAfter turns this bit on through ChangeSceOnFlg.
            shouldCloseBySceOnFlg = SceOnFlgMainSave;
            openSceOnFlg = SceOnFlgOpen | SceOnFlgEnableSave;

            selMainFlg = 0;
            selTgtFlg = 0;

            peopleMainFlg = new List<int>() { 0 };
            peopleTgtFlg = new List<int>() { 0 };

            // Setup action, playable in the Default state with only ActionStep0 set. It rebuilds
            // the cast and hands over to LoopIntro.
            ActionContents ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateDefault);
            ac.canPlayByActionFlg = ActionStep0;
            // With the complement of ActionStep0 as the block mask, any other step bit set
            // alongside it keeps this action from playing. The same pairing pattern is used by the
            // actions below.
            ac.canNotPlayByActionFlg = ~ActionStep0;
            ac.changedActionFlg = ActionStep1;
            ac.reduceActionFlg = ActionStep0;
            ac.forceForward = true;
            // Action names come from group 1 with a third argument of -1, while spoken lines use 0
            // through GetSerifu. Index 0 here is the name entry only.
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 0, -1);
            ac.needSelect = -1;
            ac.priority = 100;
            // Does nothing once bit 11 of sd.flg is set. Otherwise it sets a normal type and a
            // power of 1.
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                //終わっている
                if ((sd.flg & ScenarioFlgEnd) > 0)
                    return;
                ad.type = ActionTypeNormal;
                ad.power = 1.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // These values are set before MakeLoop: 15 people, yakuNum[7] = 3, and only slot 0
                // and character 11 in charaUseList.
                Data.gd.baseData.totalNum = 15;
                Data.gd.baseData.yakuNum[ExtraYakuIndex] = 3;
                Data.gd.charaUseList = new List<int>() { 0, NarratorCharaId };
            
                // MakeLoop runs after those three settings and before the personFromId lookup, so
                // it works from the new cast, and the lookup sees whatever MakeLoop leaves in
                // personFromId.
                Data.gd.MakeLoop();
            
                //語り手を明示する
                sd.mainP = Data.gd.personFromId[NarratorCharaId];
            
                // The same three request flags are set again in the final action's restart script
                // after ClearLoop.
                Data.gd.setAllBias = true;
                Data.gd.makeRate = true;
                Data.gd.clearKouho = true;
                
                Data.gd.forwardNext = true;
            };
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Switching to LoopIntro is what makes the next action playable. No other code
                // here sets that state.
                Data.gd.SetState((byte)StateLoopIntro, ref sd);
                Data.gd.forwardNext = true;
            };
            actions.Add(ac);
            
            // Transition action: it rewinds the day and plays the loop effect, then enters the
            // Talk state.
            ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateLoopIntro);
            ac.canPlayByActionFlg = ActionStep1;
            ac.canNotPlayByActionFlg = ~ActionStep1;
            // It changes the flags to ActionStep0 and reduces ActionStep1, so the Talk state
            // starts with ActionStep0 alone, which is what the first Talk action requires.
            ac.changedActionFlg = ActionStep0;
            ac.reduceActionFlg = ActionStep1;
            ac.forceForward = true;
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 1, -1);
            ac.needSelect = -1;
            ac.priority = 10000;
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Power is set only on day 1, which CanOpen has already required and the setup
                // action does not change.
                if (Data.gd.baseData.day == 1)
                    ad.power = 1.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Day 0 is what every Talk-state SelectUser checks for, since each returns early
                // when day is above 0.
                Data.gd.baseData.sce_flg |= SceFlgScenarioCheck;
                Data.gd.baseData.day = 0;

                Data.gd.forwardNext = true;
            };
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // The state changes to Talk first, then both textures are loaded and waited for
                // before the queued screen switch uses them.
                Data.gd.SetState((byte)StateTalk, ref sd);
                LoadAndWait("ive006_0");
                LoadAndWait("loop");

                Data.sp.PlaySeInScript("se_noiseA", 1.0f);
                // In one queued step it paints black on ScreenColor, switches ScreenMain to the
                // loop screen setting, and starts a 2.5-second fade on it.
                Enqueue((e) =>
                {
                    Data.sp.SetColorScreen(ColorBlack, ScreenColor, -1);

                    Data.sp.SetScreen(setting.Setting.Screen.s_Loop, 0, true, false, -1);
                    Data.sp.m_sb[ScreenMain].SetFade(2.5f, 0.0f, FadeSmooth, 1.0f, -1, true);

                    return true;
                }, true);

                // The black ScreenColor is flashed away over 0.1 s, revealing the loop screen, and
                // is held for 2 seconds before the second noise.
                FadeScreen(ScreenColor, ScreenFade, 0.1f, FadeFlash);
                Data.sp.WaitSec(2.0f, true);

                Data.sp.PlaySeInScript("se_noiseB", 1.0f);

                FadeScreen(ScreenMain, ScreenFade, 0.2f, FadeFlash);
                
                // Both textures are unloaded only after the closing flash on ScreenMain has been
                // queued.
                Data.sp.UnloadTexture("ive006_0");
                Data.sp.UnloadTexture("loop");

                Data.sp.WaitSec(1.0f, true);
            };
            actions.Add(ac);
            
            ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateTalk);
            ac.canPlayByActionFlg = ActionStep0;
            ac.canNotPlayByActionFlg = ~ActionStep0;
            ac.changedActionFlg = ActionStep1;
            ac.reduceActionFlg = ActionStep0;
            ac.forceForward = true;
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 2, -1);
            ac.needSelect = -1;
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // The guards repeated by every Talk action: bit 5 of sd.flg must be set, day must
                // be 0 or less, and phase must be 0 or less. After the final action sets day to 1,
                // these all return before setting power.
                if ((sd.flg & ScenarioFlgActive) == 0)
                    return;
                //0日目ではないので無理
                if (Data.gd.baseData.day > 0)
                    return;
                if (Data.gd.baseData.phase > 0)
                    return;

                // The non-selectable actions speak as the narrator person chosen in the setup
                // action.
                ad.mainP = sd.mainP;
                ad.power = 1.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Enqueue((e) =>
                {
                    Data.sp.SetScreen(setting.Setting.Screen.s_Interface, ScreenText, true, false, -1);
                    return true;
                }, false);

                //！また同じ始まりか
                Data.sp.SetNormalSerifu(0, -1, 1, GetSerifu(3, false), false, true, true, true);

                // Each picture change follows one pattern: queue the next texture's load behind
                // the current line, wait for and hide the text, swap the picture, then fade. The
                // old texture is unloaded before the new picture is set.
                LoadAndWait("ivep00_01_01");
                WaitAndHideText();

                Data.sp.WaitSec(0.2f, true);
                Data.sp.PlaySeInScript("se_noiseA", 0.6f);
                EnqueuePicture("ivep00_01_01", ColorBlack, ScreenColor);
                FadeScreen(ScreenColor, ScreenFade, 0.1f, FadeFlash);

                //２枚目
                Data.sp.SetNormalSerifu(ad.mainP, 0, 2, GetSerifu(4, false), false, true, true, true);

                LoadAndWait("ive00_2");
                WaitAndHideText();

                // The snapshot keeps ivep00_01_01 visible on ScreenCopy while its texture is
                // unloaded.
                CopyMainScreen();
                Data.sp.UnloadTexture("ivep00_01_01");

                // Sets the new picture and, in the same step, resets the fade on ScreenMain before
                // ScreenCopy is faded out.
                Enqueue((e) =>
                {
                    SetPicture("ive00_2");
                    Data.sp.m_sb[ScreenMain].SetFade(0.0f, 0.0f, FadeReset, -1.0f, -1, true);
                    return true;
                }, true);

                FadeScreen(ScreenCopy, ScreenCopyFade, 0.4f, FadeSmooth);
                Data.sp.WaitSec(0.2f, true);

                //３枚目
                Data.sp.SetNormalSerifu(ad.mainP, 0, 2, GetSerifu(5, false), false, true, true, true);

                LoadAndWait("ivep00_01_03");
                WaitAndHideText();

                FadeScreen(ScreenMain, ScreenCopyFade, 0.2f, FadeNone);
                Data.sp.WaitSec(0.2f, true);
                Data.sp.UnloadTexture("ive00_2");

                EnqueuePicture("ivep00_01_03", ColorBlack, ScreenCopy);
                FadeScreen(ScreenCopy, ScreenCopyFade, 0.4f, FadeNone);
                Data.sp.WaitSec(0.2f, true);

                //４枚目
                Data.sp.SetNormalSerifu(ad.mainP, 0, 2, GetSerifu(6, false), false, true, true, true);

                LoadAndWait("ivep00_01_00");
                WaitAndHideText();

                CopyMainScreen();
                Data.sp.UnloadTexture("ivep00_01_03");
                EnqueuePicture("ivep00_01_00");
                FadeScreen(ScreenCopy, ScreenCopyFade, 0.6f, FadeNone);

                //５枚目
                Data.sp.SetNormalSerifu(ad.mainP, 0, 2, GetSerifu(7, false), false, true, true, true);

                // ivep00_01_07 is the last picture here and stays loaded. Whichever Step1 choice
                // runs next unloads it: either the first choice directly or PlayComebackTalk.
                LoadAndWait("ivep00_01_07");
                WaitAndHideText();

                CopyMainScreen();
                Data.sp.UnloadTexture("ivep00_01_00");
                EnqueuePicture("ivep00_01_07");
                FadeScreen(ScreenCopy, ScreenCopyFade, 0.6f, FadeNone);

                Data.sp.SetNormalSerifu(ad.mainP, 0, 2, GetSerifu(8, true), false, true, true, true);
            };
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Registers entries 0 to 4 in DoAfter, once the DoIt sequence has been queued.
                Data.gd.RegMemEvent(MemEventScenario, 0, 0, false);
                Data.gd.RegMemEvent(MemEventScenario, 1, 0, false);
                Data.gd.RegMemEvent(MemEventScenario, 2, 0, false);
                Data.gd.RegMemEvent(MemEventScenario, 3, 0, false);
                Data.gd.RegMemEvent(MemEventScenario, 4, 0, false);
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            actions.Add(ac);
            
            // Non-selectable aside at Step1. With changed and reduce flags both 0 it leaves the
            // step bits as they are, and forceForward is false.
            ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateTalk);
            ac.canPlayByActionFlg = ActionStep1;
            ac.canNotPlayByActionFlg = ~ActionStep1;
            ac.changedActionFlg = 0ul;
            ac.reduceActionFlg = 0ul;
            ac.forceForward = false;
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 9, -1);
            ac.needSelect = -1;
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & ScenarioFlgActive) == 0)
                    return;
                //0日目ではないので無理
                if (Data.gd.baseData.day > 0)
                    return;
                if (Data.gd.baseData.phase > 0)
                    return;

                ad.mainP = sd.mainP;
                ad.power = 1.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                //ムーブホローなし
                if (Data.gd.actionsDid.Count > 3)
                {
                    // Removes only the newest entry, once per run. With 5 entries one is dropped,
                    // leaving 4.
                    Data.gd.actionsDid.RemoveAt(Data.gd.actionsDid.Count - 1);
                }
                Data.sp.WaitSec(0.2f, true);

                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, GetSerifu(10, true), false, true, true, true);
            };
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            actions.Add(ac);
            
            // First of three player choices at Step1. Each moves the flags on to ActionStep2, and
            // with no reduce flag ActionStep1 stays set.
            ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateTalk);
            ac.canPlayByActionFlg = ActionStep1;
            ac.canNotPlayByActionFlg = ~ActionStep1;
            ac.changedActionFlg = ActionStep2;
            ac.reduceActionFlg = 0ul;
            ac.forceForward = false;
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 11, -1);
            // needSelect is 0 for the player choices and -1 for the non-selectable lines.
            ac.needSelect = 0;
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & ScenarioFlgActive) == 0)
                    return;
                //0日目ではないので無理
                if (Data.gd.baseData.day > 0)
                    return;
                if (Data.gd.baseData.phase > 0)
                    return;

                // Choices get canPlayUser 1, sd.mainP as the target and power 0, unlike the
                // non-selectable lines, which get power 1.
                ad.canPlayUser = 1;
                ad.targetP = sd.mainP;

                ad.power = 0.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.sp.WaitSec(0.2f, true);
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, GetSerifu(12, false), false, true, true, true);
            
                LoadAndWait("ivep00_01_01");
                WaitAndHideText();
            
                Data.sp.PlaySeInScript("se_noiseA", 0.6f);
                Data.sp.RemoveScreenInScript(ScreenMain);
                // Unloads the picture left by the first Talk action, as PlayComebackTalk does for
                // the other two choices.
                Data.sp.UnloadTexture("ivep00_01_07");

                EnqueuePicture("ivep00_01_01", ColorBlack, ScreenColor);
                FadeScreen(ScreenColor, ScreenFade, 0.1f, FadeFlash);
                Data.sp.WaitSec(0.2f, true);

                //２枚目
                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(13, true), false, true, true, true);

                LoadAndWait("ivep00_01_02");
                WaitAndHideText();

                CopyMainScreen();
                Data.sp.UnloadTexture("ivep00_01_01");
                EnqueuePicture("ivep00_01_02");
                FadeScreen(ScreenCopy, ScreenCopyFade, 0.6f, FadeNone);

                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(14, false), true, true, true, true);

                FadeScreen(ScreenMain, ScreenCopyFade, 0.2f, FadeNone);
                Data.sp.UnloadTexture("ivep00_01_02");

                Data.gd.forwardNext = true;
            };
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.RegMemEvent(MemEventScenario, 5, 0, false);
                // Of each group of choices, only the first calls ChangeLove, passing 0.05.
                Data.gd.ChangeLove(ad.targetP, 0, 0.05f);
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            actions.Add(ac);

            ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateTalk);
            ac.canPlayByActionFlg = ActionStep1;
            ac.canNotPlayByActionFlg = ~ActionStep1;
            ac.changedActionFlg = ActionStep2;
            ac.reduceActionFlg = 0ul;
            ac.forceForward = false;
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 15, -1);
            ac.needSelect = 0;
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & ScenarioFlgActive) == 0)
                    return;
                //0日目ではないので無理
                if (Data.gd.baseData.day > 0)
                    return;
                if (Data.gd.baseData.phase > 0)
                    return;

                ad.canPlayUser = 1;
                ad.targetP = sd.mainP;

                ad.power = 0.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                PlayComebackTalk(ad.targetP, 16, false);
            };
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Entry 5 is shared with the first choice, and entry 6 with the third.
                Data.gd.RegMemEvent(MemEventScenario, 6, 0, false);
                Data.gd.RegMemEvent(MemEventScenario, 5, 0, false);
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            actions.Add(ac);

            ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateTalk);
            ac.canPlayByActionFlg = ActionStep1;
            ac.canNotPlayByActionFlg = ~ActionStep1;
            ac.changedActionFlg = ActionStep2;
            ac.reduceActionFlg = 0ul;
            ac.forceForward = false;
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 21, -1);
            ac.needSelect = 0;
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & ScenarioFlgActive) == 0)
                    return;
                //0日目ではないので無理
                if (Data.gd.baseData.day > 0)
                    return;
                if (Data.gd.baseData.phase > 0)
                    return;

                ad.canPlayUser = 1;
                ad.targetP = sd.mainP;

                ad.power = 0.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                PlayComebackTalk(ad.targetP, 22, true);
            };
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.RegMemEvent(MemEventScenario, 6, 0, false);
                Data.gd.RegMemEvent(MemEventScenario, 5, 0, false);
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            actions.Add(ac);

            // Step2 non-selectable line. It tolerates ActionStep1 still being set and moves on to
            // ActionStep3.
            ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateTalk);
            ac.canPlayByActionFlg = ActionStep2;
            ac.canNotPlayByActionFlg = ~(ActionStep1 | ActionStep2);
            ac.changedActionFlg = ActionStep3;
            ac.reduceActionFlg = 0ul;
            ac.forceForward = false;
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 27, -1);
            ac.needSelect = -1;
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & ScenarioFlgActive) == 0)
                    return;
                //0日目ではないので無理
                if (Data.gd.baseData.day > 0)
                    return;
                if (Data.gd.baseData.phase > 0)
                    return;

                ad.mainP = sd.mainP;
                ad.power = 1.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Unlike LoadAndWait, this queues a 0.2-second pause between the load and the load
                // wait.
                Data.sp.LoadTexture("ive008_1_99");
                Data.sp.WaitSec(0.2f, true);
                Data.sp.WaitLoad();

                Enqueue((e) =>
                {
                    SetPicture("ive008_1_99");
                    // Places sprite 0 with its offset at 960, 540 and sets its size to 1280 by 720
                    // in display units.
                    Data.sp.m_sb[ScreenMain].m_spriteMap[0].SetDisplayOffset(new Vector2(960, 540));
                    Data.sp.m_sb[ScreenMain].m_spriteMap[0].SetSizeInDisplay(new Vector2(1280, 720));
                    
                    // A scale of -1 on both x and y mirrors the image on both axes, which turns it
                    // by 180 degrees.
                    Data.sp.m_sb[ScreenMain].m_spriteMap[0].GetImage().rectTransform.localScale = new Vector3(-1, -1, 1);
                    //対象をフェードしちゃえ
                    Data.sp.SetColorScreen(ColorBlack, ScreenCopy, -1);
                    
                    return true;
                }, true);

                FadeScreen(ScreenCopy, ScreenCopyFade, 0.4f, FadeNone);

                // ive008_1_99 stays loaded after this action. Both Step3 choices unload it.
                Data.sp.WaitSec(0.2f, true);
                
                //２枚目
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, GetSerifu(28, true), false, true, true, true);
            };
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            actions.Add(ac);

            // Step3 non-selectable aside, with no flag change.
            ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateTalk);
            ac.canPlayByActionFlg = ActionStep3;
            ac.canNotPlayByActionFlg = ~(ActionStep1 | ActionStep2 | ActionStep3);
            ac.changedActionFlg = 0ul;
            ac.reduceActionFlg = 0ul;
            ac.forceForward = false;
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 29, -1);
            ac.needSelect = -1;
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & ScenarioFlgActive) == 0)
                    return;
                //0日目ではないので無理
                if (Data.gd.baseData.day > 0)
                    return;
                if (Data.gd.baseData.phase > 0)
                    return;

                ad.mainP = sd.mainP;
                ad.power = 1.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                //ムーブホローなし
                if (Data.gd.actionsDid.Count > 6)
                {
                    // Same trimming as the Step1 aside, but above 6 entries. With 8 entries one is
                    // dropped, leaving 7.
                    Data.gd.actionsDid.RemoveAt(Data.gd.actionsDid.Count - 1);
                }
                Data.sp.WaitSec(0.2f, true);

                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, GetSerifu(30, true), false, true, true, true);
            };
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            actions.Add(ac);

            // First Step3 choice, moving on to ActionStep4.
            ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateTalk);
            ac.canPlayByActionFlg = ActionStep3;
            ac.canNotPlayByActionFlg = ~(ActionStep1 | ActionStep2 | ActionStep3);
            ac.changedActionFlg = ActionStep4;
            ac.reduceActionFlg = 0ul;
            ac.forceForward = false;
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 31, -1);
            ac.needSelect = 0;
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & ScenarioFlgActive) == 0)
                    return;
                //0日目ではないので無理
                if (Data.gd.baseData.day > 0)
                    return;
                if (Data.gd.baseData.phase > 0)
                    return;

                ad.canPlayUser = 1;
                ad.targetP = sd.mainP;

                ad.power = 0.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.sp.WaitSec(0.2f, true);

                //１枚目
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, GetSerifu(32, false), false, true, true, true);

                LoadAndWait("ivep00_01_04");
                WaitAndHideText();

                // A black transition from the flipped picture. Unloading ive008_1_99 assumes the
                // Step2 action has run.
                FadeScreen(ScreenMain, ScreenCopyFade, 0.2f, FadeNone);
                Data.sp.WaitSec(0.2f, true);
                Data.sp.UnloadTexture("ive008_1_99");

                EnqueuePicture("ivep00_01_04", ColorBlack, ScreenCopy);
                FadeScreen(ScreenCopy, ScreenCopyFade, 0.4f, FadeNone);

                //２枚目
                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(33, true), true, true, true, true);

                FadeScreen(ScreenMain, ScreenCopyFade, 0.2f, FadeNone);
                Data.sp.UnloadTexture("ivep00_01_04");

                Data.gd.forwardNext = true;
            };
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.RegMemEvent(MemEventScenario, 8, 0, false);
                Data.gd.ChangeLove(ad.targetP, 0, 0.05f);
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            actions.Add(ac);

            // Second Step3 choice. It also moves on to ActionStep4 and does not call ChangeLove.
            ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateTalk);
            ac.canPlayByActionFlg = ActionStep3;
            ac.canNotPlayByActionFlg = ~(ActionStep1 | ActionStep2 | ActionStep3);
            ac.changedActionFlg = ActionStep4;
            ac.reduceActionFlg = 0ul;
            ac.forceForward = false;
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 34, -1);
            ac.needSelect = 0;
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & ScenarioFlgActive) == 0)
                    return;
                //0日目ではないので無理
                if (Data.gd.baseData.day > 0)
                    return;
                if (Data.gd.baseData.phase > 0)
                    return;

                ad.canPlayUser = 1;
                ad.targetP = sd.mainP;

                ad.power = 0.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.sp.WaitSec(0.2f, true);

                //１枚目
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, GetSerifu(35, false), false, true, true, true);

                LoadAndWait("ivep00_01_05");
                WaitAndHideText();

                CopyMainScreen();
                // The snapshot keeps the Step2 picture visible while ive008_1_99 is unloaded.
                Data.sp.UnloadTexture("ive008_1_99");

                Enqueue((e) =>
                {
                    SetPicture("ivep00_01_05");
                    Data.sp.m_sb[ScreenMain].SetFade(0.0f, 0.0f, FadeSmoothReset, -1.0f, -1, false);
                    return true;
                }, true);

                FadeScreen(ScreenCopy, ScreenCopyFade, 0.4f, FadeSmooth);
                Data.sp.WaitSec(0.2f, true);

                //２枚目
                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(36, true), false, true, true, true);

                LoadAndWait("ivep00_01_04");
                WaitAndHideText();

                CopyMainScreen();
                Data.sp.UnloadTexture("ivep00_01_05");
                EnqueuePicture("ivep00_01_04");
                FadeScreen(ScreenCopy, ScreenCopyFade, 0.6f, FadeNone);

                //３枚目
                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(37, true), true, true, true, true);

                FadeScreen(ScreenMain, ScreenCopyFade, 0.2f, FadeNone);
                Data.sp.UnloadTexture("ivep00_01_04");

                Data.gd.forwardNext = true;
            };
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Entry 8 is shared with the first Step3 choice, and entry 7 is registered only
                // here.
                Data.gd.RegMemEvent(MemEventScenario, 7, 0, false);
                Data.gd.RegMemEvent(MemEventScenario, 8, 0, false);
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            actions.Add(ac);

            // Step4 non-selectable line, moving on to ActionStep5.
            ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateTalk);
            ac.canPlayByActionFlg = ActionStep4;
            ac.canNotPlayByActionFlg = ~(ActionStep1 | ActionStep2 | ActionStep3 | ActionStep4);
            ac.changedActionFlg = ActionStep5;
            ac.reduceActionFlg = 0ul;
            ac.forceForward = false;
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 38, -1);
            ac.needSelect = -1;
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & ScenarioFlgActive) == 0)
                    return;
                //0日目ではないので無理
                if (Data.gd.baseData.day > 0)
                    return;
                if (Data.gd.baseData.phase > 0)
                    return;
                ad.mainP = sd.mainP;
                ad.power = 1.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Shows ivep00_01_07 behind a black ScreenCopy fade. The texture stays loaded for
                // the Step5 choices to unload.
                Data.sp.LoadTexture("ivep00_01_07");
                Data.sp.WaitSec(0.2f, true);
                Data.sp.WaitLoad();

                EnqueuePicture("ivep00_01_07", ColorBlack, ScreenCopy);
                FadeScreen(ScreenCopy, ScreenCopyFade, 0.4f, FadeNone);

                // Preloads ivep00_01_08 for both Step5 choices, which set it without loading it
                // themselves.
                Data.sp.LoadTexture("ivep00_01_08");
                Data.sp.WaitSec(0.2f, true);
                Data.sp.WaitLoad();

                //１枚目
                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, GetSerifu(39, true), false, true, true, true);
            };
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            actions.Add(ac);

            // First Step5 choice, moving on to ActionStep6.
            ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateTalk);
            ac.canPlayByActionFlg = ActionStep5;
            ac.canNotPlayByActionFlg = ~(ActionStep1 | ActionStep2 | ActionStep3 | ActionStep4 | ActionStep5);
            ac.changedActionFlg = ActionStep6;
            ac.reduceActionFlg = 0ul;
            ac.forceForward = false;
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 40, -1);
            ac.needSelect = 0;
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & ScenarioFlgActive) == 0)
                    return;
                //0日目ではないので無理
                if (Data.gd.baseData.day > 0)
                    return;
                if (Data.gd.baseData.phase > 0)
                    return;

                ad.canPlayUser = 1;
                ad.targetP = sd.mainP;

                ad.power = 0.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.sp.WaitSec(0.2f, true);
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, GetSerifu(41, false), false, true, true, true);

                // No LoadAndWait before this wait, because the Step4 action already loaded
                // ivep00_01_08.
                WaitAndHideText();

                CopyMainScreen();
                // Unloads the picture the Step4 action showed.
                Data.sp.UnloadTexture("ivep00_01_07");
                EnqueuePicture("ivep00_01_08");
                FadeScreen(ScreenCopy, ScreenCopyFade, 0.6f, FadeNone);

                //２枚目
                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(42, false), false, true, true, true);

                LoadAndWait("ivep00_01_09");
                WaitAndHideText();

                FadeScreen(ScreenMain, ScreenCopyFade, 0.2f, FadeNone);
                Data.sp.WaitSec(0.2f, true);
                Data.sp.UnloadTexture("ivep00_01_08");

                EnqueuePicture("ivep00_01_09", ColorBlack, ScreenCopy);
                FadeScreen(ScreenCopy, ScreenCopyFade, 0.4f, FadeNone);
                Data.sp.WaitSec(0.2f, true);

                //３枚目
                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(43, true), false, true, true, true);
            };
            // Both Step5 choices register entries 9 and 10. Only this one also calls ChangeLove.
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.RegMemEvent(MemEventScenario, 9, 0, false);
                Data.gd.RegMemEvent(MemEventScenario, 10, 0, false);
                Data.gd.ChangeLove(ad.targetP, 0, 0.05f);
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            actions.Add(ac);

            // Second Step5 choice. Unlike the other choices, its SelectUser also sets mainP and a
            // power of 1.
            ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateTalk);
            ac.canPlayByActionFlg = ActionStep5;
            ac.canNotPlayByActionFlg = ~(ActionStep1 | ActionStep2 | ActionStep3 | ActionStep4 | ActionStep5);
            ac.changedActionFlg = ActionStep6;
            ac.reduceActionFlg = 0ul;
            ac.forceForward = false;
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 44, -1);
            ac.needSelect = 0;
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & ScenarioFlgActive) == 0)
                    return;
                //0日目ではないので無理
                if (Data.gd.baseData.day > 0)
                    return;
                if (Data.gd.baseData.phase > 0)
                    return;

                ad.canPlayUser = 1;
                ad.mainP = sd.mainP;
                ad.targetP = sd.mainP;
                ad.power = 1.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // The opening line from slot 0 is played only when ad.mainP is 0. Otherwise the
                // picture change starts at once, with no text wait before the snapshot.
                if (ad.mainP == 0)
                {
                    Data.sp.WaitSec(0.2f, true);
                    Data.sp.SetNormalSerifu(0, ad.targetP, 1, GetSerifu(45, false), true, true, true, true);
                }

                // Same picture change as the first Step5 choice, from ivep00_01_07 to
                // ivep00_01_08.
                CopyMainScreen();
                Data.sp.UnloadTexture("ivep00_01_07");
                EnqueuePicture("ivep00_01_08");
                FadeScreen(ScreenCopy, ScreenCopyFade, 0.6f, FadeNone);

                //２枚目
                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(46, true), false, true, true, true);

                LoadAndWait("ivep00_01_09");
                WaitAndHideText();

                FadeScreen(ScreenMain, ScreenCopyFade, 0.2f, FadeNone);
                Data.sp.WaitSec(0.2f, true);
                Data.sp.UnloadTexture("ivep00_01_08");

                EnqueuePicture("ivep00_01_09", ColorBlack, ScreenCopy);
                FadeScreen(ScreenCopy, ScreenCopyFade, 0.4f, FadeNone);
                Data.sp.WaitSec(0.2f, true);

                //３枚目
                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(47, true), false, true, true, true);
            };
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.gd.RegMemEvent(MemEventScenario, 9, 0, false);
                Data.gd.RegMemEvent(MemEventScenario, 10, 0, false);
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            actions.Add(ac);

            // Step6 non-selectable aside, with no flag change and trimming above 10 entries.
            ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateTalk);
            ac.canPlayByActionFlg = ActionStep6;
            ac.canNotPlayByActionFlg = ~(ActionStep1 | ActionStep2 | ActionStep3 | ActionStep4 | ActionStep5 | ActionStep6);
            ac.changedActionFlg = 0ul;
            ac.reduceActionFlg = 0ul;
            ac.forceForward = false;
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 48, -1);
            ac.needSelect = -1;
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & ScenarioFlgActive) == 0)
                    return;
                //0日目ではないので無理
                if (Data.gd.baseData.day > 0)
                    return;
                if (Data.gd.baseData.phase > 0)
                    return;

                ad.mainP = sd.mainP;
                ad.power = 1.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                //ムーブホローなし
                if (Data.gd.actionsDid.Count > 10)
                {
                    // With 12 entries one is dropped, leaving 11. Only one entry is removed per
                    // run.
                    Data.gd.actionsDid.RemoveAt(Data.gd.actionsDid.Count - 1);
                }
                Data.sp.WaitSec(0.2f, true);

                Data.sp.SetNormalSerifu(ad.mainP, 0, 1, GetSerifu(49, true), false, true, true, true);
            };
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
            };
            actions.Add(ac);

            // Last choice, at Step6. It runs the closing sequence, marks the scenario for saving
            // and closing, and restarts the scenario engine on day 1.
            ac = new ActionContents();
            ac.Initialize();
            ac.canPlayByState = (1ul << StateTalk);
            ac.canPlayByActionFlg = ActionStep6;
            ac.canNotPlayByActionFlg = ~(ActionStep1 | ActionStep2 | ActionStep3 | ActionStep4 | ActionStep5 | ActionStep6);
            ac.changedActionFlg = ActionStep7;
            ac.reduceActionFlg = 0ul;
            ac.forceForward = false;
            ac.name = Data.sp.m_rs.GetScenarioWithoutText(1, 50, -1);
            ac.needSelect = 0;
            ac.SelectUser = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                if ((sd.flg & ScenarioFlgActive) == 0)
                    return;
                //0日目ではないので無理
                if (Data.gd.baseData.day > 0)
                    return;
                if (Data.gd.baseData.phase > 0)
                    return;

                ad.canPlayUser = 1;
                ad.targetP = sd.mainP;

                ad.power = 0.0f;
            };
            ac.DoIt = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                Data.sp.WaitSec(0.2f, true);
                Data.sp.SetNormalSerifu(0, ad.targetP, 1, GetSerifu(51, false), false, true, true, true);

                LoadAndWait("ivep00_01_10");
                WaitAndHideText();

                FadeScreen(ScreenMain, ScreenCopyFade, 0.2f, FadeNone);
                Data.sp.WaitSec(0.2f, true);
                // Unloads ivep00_01_09, which both Step5 choices leave loaded.
                Data.sp.UnloadTexture("ivep00_01_09");

                EnqueuePicture("ivep00_01_10", ColorBlack, ScreenCopy);
                FadeScreen(ScreenCopy, ScreenCopyFade, 0.4f, FadeNone);

                // Two lines queued back to back, each passing true as the fifth argument, with no
                // text wait between them.
                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(52, true), true, true, true, true);
                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(53, true), true, true, true, true);

                // This fade targets ScreenCopy instead of ScreenCopyFade, and ivep00_01_10 is
                // unloaded right after it is queued.
                FadeScreen(ScreenMain, ScreenCopy, 0.4f, FadeSmooth);
                Data.sp.UnloadTexture("ivep00_01_10");

                // These lines pass -1 as the second speaker argument, as the first Talk action
                // does with -1 in its own first line.
                Data.sp.SetNormalSerifu(ad.targetP, -1, 2, GetSerifu(54, false), true, true, true, true);
                Data.sp.WaitSec(0.2f, true);

                Data.sp.SetNormalSerifu(ad.targetP, -1, 2, GetSerifu(55, false), true, true, true, true);
                Data.sp.WaitSec(0.6f, true);

                Data.sp.SetNormalSerifu(ad.targetP, -1, 2, GetSerifu(57, false), false, true, true, true);

                LoadAndWait("ivep00_01_02");
                WaitAndHideText();

                EnqueuePicture("ivep00_01_02", ColorBlack, ScreenCopy);
                FadeScreen(ScreenCopy, ScreenCopyFade, 0.6f, FadeNone);
                Data.sp.WaitSec(0.4f, true);

                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(58, true), false, true, true, true);
                WaitAndHideText();

                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(59, false), false, true, true, true);

                LoadAndWait("ivep00_01_01");
                WaitAndHideText();

                CopyMainScreen();
                Data.sp.UnloadTexture("ivep00_01_02");
                EnqueuePicture("ivep00_01_01");
                FadeScreen(ScreenCopy, ScreenCopyFade, 0.6f, FadeNone);

                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(60, false), false, true, true, true);

                LoadAndWait("ivep00_01_11");
                WaitAndHideText();

                // Plays noise B ahead of the flash pair queued next. StopAllSeInScript later stops
                // it along with any other effect still playing.
                Data.sp.PlaySeInScript("se_noiseB_03", 0.6f);

                // Black on ScreenColor and white on ScreenFlash are painted in one queued step,
                // before the combined flash fade.
                Enqueue((e) =>
                {
                    Data.sp.SetColorScreen(ColorBlack, ScreenColor, -1);
                    Data.sp.SetColorScreen(ColorWhite, ScreenFlash, -1);
                    return true;
                }, true);

                // Fades ScreenMain and ScreenColor together, which the one-source FadeScreen
                // helper cannot do.
                Data.sp.SetFadeScreen(new List<uint>() { ScreenMain, ScreenColor }, ScreenFade, 0.1f, FadeFlash, true, true, true);

                Data.sp.UnloadTexture("ivep00_01_01");
                Data.sp.WaitSec(0.6f, true);

                // Shows ivep00_01_11 and fades ScreenMain and the white ScreenFlash in the same
                // step.
                Enqueue((e) =>
                {
                    SetPicture("ivep00_01_11");
                    Data.sp.m_sb[ScreenMain].SetFade(0.8f, 1.0f, FadeSmooth, 0.0f, -1, true);
                    Data.sp.m_sb[ScreenFlash].SetFade(0.6f, 0.0f, FadeNone, 1.0f, -1, false);
                    return true;
                }, true);

                // Waits on the ScreenMain fade before ScreenFlash is removed, so the flash layer
                // stays present for the whole fade.
                Data.sp.WaitFade(new List<uint>() { ScreenMain }, false, true);

                Data.sp.RemoveScreenInScript(ScreenFlash);

                Data.sp.StopAllSeInScript();

                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(61, true), false, true, true, true);

                LoadAndWait("ivep00_01_12");
                WaitAndHideText();

                CopyMainScreen();
                Data.sp.UnloadTexture("ivep00_01_11");
                EnqueuePicture("ivep00_01_12");
                FadeScreen(ScreenCopy, ScreenCopyFade, 0.6f, FadeNone);

                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(62, false), false, true, true, true);

                LoadAndWait("ivep00_01_13");
                WaitAndHideText();

                Data.sp.PlaySeInScript("se_noiseA", 0.6f);
                Data.sp.RemoveScreenInScript(ScreenMain);
                Data.sp.UnloadTexture("ivep00_01_12");

                // A white colour screen this time, where the earlier noise cuts use black.
                EnqueuePicture("ivep00_01_13", ColorWhite, ScreenColor);
                FadeScreen(ScreenColor, ScreenFade, 0.1f, FadeFlash);

                Data.sp.SetNormalSerifu(ad.targetP, 0, 2, GetSerifu(63, true), false, true, true, true);

                // Holds the queue until the "test" text area's nowLine reaches 1. At 0 it returns
                // false and keeps waiting, and at 1 or more it lets the slow fade below start
                // while the text is still running.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((e) =>
                {
                    return true;
                }, (e) =>
                {
                    if (Data.sp.m_sb[ScreenText].m_textAreaMap["test"].nowLine >= 1)
                    {
                        return true;
                    }
                    return false;
                }, false));

                // A 4-second slow fade-out of ScreenMain, started mid-text and waited on only
                // after the text box is removed.
                Enqueue((e) =>
                {
                    Data.sp.m_sb[ScreenMain].SetFade(4.0f, 0.0f, FadeSlowOut, 1.0f, -1, true);
                    return true;
                }, true);

                // The text screen is removed before waiting on the fade, so the picture fades out
                // with no text over it.
                WaitAndHideText();
                Data.sp.RemoveScreenInScript(ScreenText);

                Data.sp.WaitFade(new List<uint>() { ScreenMain }, true, true);
                Data.sp.UnloadTexture("ivep00_01_13");
                Data.sp.WaitSec(1.0f, true);

                // Shows a dialog on ScreenDialog built from entry 64 of group 1, the next entry
                // after the last spoken line.
                Data.sp.SetDialogScreen(ScreenDialog, Data.sp.m_rs.GetScenarioWithoutText(1, 64, -1), 1, false);

                // GetSelect(0) stays below 0 until a choice is made, so the queue waits here until
                // the dialog is answered.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script((e) =>
                {
                    return true;
                }, (e) =>
                {
                    if (Data.sp.GetSelect(0) >= 0)
                    {
                        return true;
                    }
                    return false;
                }, false));

                Data.sp.WaitSec(1.5f, true);

                Data.gd.forwardNext = true;
            };
            ac.DoAfter = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Entries 11 to 14 are registered before the save flags change, within the same
                // DoAfter.
                Data.gd.RegMemEvent(MemEventScenario, 11, 0, false);
                Data.gd.RegMemEvent(MemEventScenario, 12, 0, false);
                Data.gd.RegMemEvent(MemEventScenario, 13, 0, false);
                Data.gd.RegMemEvent(MemEventScenario, 14, 0, false);

                // Turning on MainSave matches shouldCloseBySceOnFlg, and Release is set in the
                // same call.
                ChangeSceOnFlg(ref Data.gd, ref sd, SceOnFlgMainSave | SceOnFlgRelease);
            };
            ac.FinAtHere = (ref GameData.scenarioData sd, ref GameData.actionData ad) =>
            {
                // Order matters: the scenario is stopped, the day is set back to 1 and the state
                // to Default before the autosave step and the restart are queued.
                Data.sp.CheckNoRelease();
               
                Data.gd.stopScenario = true;
                Data.gd.baseData.day = 1;
                Data.gd.SetState((byte)StateDefault);

                //オートセーブ表示
                Data.sp.AutoSave(ScreenAutoSave);


                // The body runs when dequeued, after the autosave step. It calls ClearLoop, clears
                // loadFlg, sets the same three request flags as the setup action and calls
                // ScenarioEngine.MyStart.
                Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(
                    (e) =>
                    {
                        Data.gd.ClearLoop();
                        Data.gd.loadFlg = false;

                        Data.gd.setAllBias = true;
                        Data.gd.makeRate = true;
                        Data.gd.clearKouho = true;

                        ScenarioEngine.MyStart();

                        return true;
                    }
                    ,
                    (e) =>
                    {
                        // The queue is held until the restarted engine reports ss_wait or
                        // ss_dowait.
                        return (Data.gd.seState == GameData.ScenarioState.ss_wait || Data.gd.seState == GameData.ScenarioState.ss_dowait);
                    }
                , false));


                // This last pause passes false as its second argument, unlike every other WaitSec
                // call in this class.
                Data.sp.WaitSec(1.0f, false);
            };
            actions.Add(ac);
        }
    }
}
