/*
 * Describes one scenario as a Unity component. Bit masks decide whether it may open or must close,
 * a weighted random draw picks a main and a target character, and each character's scenarioRes is
 * lowered when the scenario takes hold and partly restored if it closes early. A caller checks
 * CanOpen, then calls Open: Open runs SelectPeople to fill a scenarioData, passes openSceOnFlg to
 * ChangeSceOnFlg, and appends the record to Data.gd.sceOn. Later ShouldClose is tested against
 * that record and Close settles it. ActionContents carries each action's flag conditions and
 * delegate hooks, and ScenarioEngine is a static front that forwards every call to one
 * ScenarioEngineObj component.
 */
using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
    /// <summary>
    /// Subclasses set the protected masks and lists and override the virtual hooks (CalTaste,
    /// GetRate, Myupdate). The base bodies supply default behaviour.
    /// </summary>
    public class ScenarioContents : MonoBehaviour
    {
        public int id;

        //アクションリストのコンテンツ宣言
        public struct ActionContents
        {
            //アクションが出る条件
            public ulong canPlayByState;
            public ulong canPlayByActionFlg;
            public ulong canNotPlayByActionFlg;
            public ulong changedActionFlg;
            public ulong reduceActionFlg;
            public int priority;

            //アクションが可能かどうか
            public delegate bool _CanDo(ref GameData.scenarioData scenario);
            public _CanDo CanDo;

            //使う人を選ぶ
            public delegate void _SelectUser(ref GameData.scenarioData scenario, ref GameData.actionData action);
            public _SelectUser SelectUser;

            //アクションを行動に起こす
            public delegate void _DoIt(ref GameData.scenarioData scenario, ref GameData.actionData action);
            public _DoIt DoIt;

            //その時の左上にあるメッセージ
            public delegate void _DoAfter(ref GameData.scenarioData scenario, ref GameData.actionData action);
            public _DoAfter DoAfter;

            //行動が終わってからの追加イベント
            public delegate void _FinAtHere(ref GameData.scenarioData scenario, ref GameData.actionData action);
            public _FinAtHere FinAtHere;

            //アクションで入る場所 0が主人公、1が対象
            public delegate int _GetPlace(ref GameData.scenarioData scenario, ref GameData.actionData action);
            public _GetPlace GetPlace;

            //メッセージ前の処理の進行方法
            //0: 何もなし
            //1: 進行のみ
            //2: 画面効果のみ
            //3: 両方
            public int needSelect;

            //強制的に進行
            public bool forceForward;

            //コマンド名を見せるか否か
            public bool shoudShowCommandName;

            //日誌に書く内容
            public string name;

            public List<string> nissi;

            //trueなら初期化済みで作る
            public ActionContents(bool initialize) : this()
            {
                // Because of : this(), every field starts zeroed. With false, the delegates and
                // nissi stay null, so the caller must assign them before they are invoked.
                if (initialize)
                {
                    Initialize();
                }
            }

            //初期化して4つの処理を設定
            public ActionContents(_SelectUser selectUser, _DoIt doIt, _DoAfter doAfter, _FinAtHere finAtHere) : this()
            {
                // Initialize runs first so the fields these four handlers do not replace, such as
                // CanDo, GetPlace and the masks, keep their defaults.
                Initialize();
                SelectUser = selectUser;
                DoIt = doIt;
                DoAfter = doAfter;
                FinAtHere = finAtHere;
            }

            //初期化
            public void Initialize()
            {
                //アクションが出る条件
                canPlayByState = 0x1UL;
                // With canPlayByState and canPlayByActionFlg both 0x1, a default action needs bit
                // 0x1 set in both Data.gd.stateFlg and Data.gd.actionFlg.
                canPlayByActionFlg = 0x1UL;
                canNotPlayByActionFlg = 0x0UL;
                changedActionFlg = 0x2UL;
                reduceActionFlg = 0x1UL;
                priority = 0;

                //アクションが可能かどうか
                CanDo = (ref GameData.scenarioData scenario) =>
                {
                    return true;
                };
                SelectUser = (ref GameData.scenarioData scenario, ref GameData.actionData action) =>
                {
                };
                DoIt = (ref GameData.scenarioData scenario, ref GameData.actionData action) =>
                {
                };
                DoAfter = (ref GameData.scenarioData scenario, ref GameData.actionData action) =>
                {
                };
                FinAtHere = (ref GameData.scenarioData scenario, ref GameData.actionData action) =>
                {
                };
                GetPlace = (ref GameData.scenarioData scenario, ref GameData.actionData action) =>
                {
                    return 0;
                };

                //メッセージ前の処理の進行方法
                //0: 何もなし
                //1: 進行のみ
                //2: 画面効果のみ
                //3: 両方
                needSelect = 0;

                //強制的に進行
                forceForward = false;

                //コマンド名を見せるか否か
                shoudShowCommandName = false;

                //日誌に書く内容
                name = "なし";
                // A fresh empty list per action, so actions built from defaults do not share one
                // list instance.
                nissi = new List<string>();
            }

            /// <summary>
            /// Three conditions must all hold. The state mask needs any overlap, the blocking mask
            /// needs no overlap, and every bit of canPlayByActionFlg must be present. Example:
            /// canPlayByActionFlg 0x1 with actionFlg 0x3 gives 0x1 == 0x1, which passes, while
            /// actionFlg 0x2 gives 0 and fails.
            /// </summary>
            public bool CanPlay()
            {
                if ((canPlayByState & Data.gd.stateFlg) > 0
                    && (canNotPlayByActionFlg & Data.gd.actionFlg) == 0
                    && (canPlayByActionFlg & Data.gd.actionFlg) == canPlayByActionFlg)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Filled in by subclasses and emptied in OnDestroy.
        /// </summary>
        public List<ActionContents> actions;

        //開く優先度
        public int priority;
        //絶対開くかどうか
        public bool absolute;

        //空腹度
        public float reduceHarapeko;

        //開ける条件
        protected ulong canOpenByAllFlg;
        /// <summary>
        /// A zero value in these requirement masks means no requirement, because CanOpen tests them
        /// only when they are non-zero. canOpenByState is the exception: it is always tested, so a
        /// zero value there means the scenario never opens.
        /// </summary>
        protected ulong canOpenBySceFlg;
        protected ulong canOpenByIndFlg;
        protected ulong canOpenByState;

        //開いてはならなくなる条件
        protected ulong canNotOpenByAllFlg;
        /// <summary>
        /// Any single overlapping bit in these masks blocks opening.
        /// </summary>
        protected ulong canNotOpenBySceFlg;
        protected ulong canNotOpenByIndFlg;

        //閉じるべき(閉じなくてはいけない)条件
        protected ulong   shouldCloseByAllFlg;
        /// <summary>
        /// ShouldClose returns true as soon as any of these masks overlaps its flag source. The
        /// SceOn mask is tested against the open record's own flg.
        /// </summary>
        protected ulong   shouldCloseBySceFlg;
        protected ulong   shouldCloseByIndFlg;
        protected ulong shouldCloseByState;
        protected ulong   shouldCloseBySceOnFlg;

        //開いた際に立てるフラグ
        protected uint openSceOnFlg;

        //主人公target
        protected bool canSelMainWithSenyu;
        protected bool canSelTgtWithSenyu;
        /// <summary>
        /// Bitmasks over character ids. Bit n selects the character whose chara[].id is n, and 0
        /// means no main or no target is selected.
        /// </summary>
        public uint selMainFlg;
        public uint selTgtFlg;
        /// <summary>
        /// Indexes into gd.peopleFlg. The masks they name are OR'd into a pool of eligible
        /// character indexes.
        /// </summary>
        public List<int> peopleMainFlg;
        public List<int> peopleTgtFlg;
        /// <summary>
        /// The scenarioRes cost charged to the main and the target. It also sets the lowest
        /// scenarioRes SelectPeople will accept, since the ratio scenarioRes/eat must exceed 0.5.
        /// </summary>
        public float eatMain;
        public float eatTgt;

        /// <summary>
        /// Checks run in order and return at the first failure, so the cheap state test comes
        /// before the per-scenario flags.
        /// </summary>
        public virtual bool CanOpen(ref GameData gd)
        {
            if ((canOpenByState & gd.stateFlg) == 0)
                return false;
            // sce_ind_flg is indexed by id, so id must be a valid scenario index before this runs.
            if (canOpenByIndFlg > 0 && (canOpenByIndFlg & gd.baseData.sce_ind_flg[id]) == 0)
                return false;
            if (canOpenByAllFlg > 0 && (canOpenByAllFlg & gd.baseData.sce_all_flg) == 0)
                return false;
            if (canOpenBySceFlg > 0 && (canOpenBySceFlg & gd.baseData.sce_flg) == 0)
                return false;
            if ((canNotOpenByIndFlg & gd.baseData.sce_ind_flg[id]) > 0)
                return false;
            if ((canNotOpenByAllFlg & gd.baseData.sce_all_flg) > 0)
                return false;
            if ((canNotOpenBySceFlg & gd.baseData.sce_flg) > 0)
                return false;

            // From state 2 on, the scenario is also refused when none of its selected characters
            // is present, which stops SelectPeople from drawing on an empty set.
            if (gd.baseData.state >= 2)
            {
                //指定した主人公がいない場合
                {
                    // The existence loop runs only when GetZeroNum returns a value from 1 to 14.
                    // It then looks at bits 1 to 14 alone and passes if any selected id has
                    // personFromId above 0.
                    int temp = Data.gd.GetZeroNum(selMainFlg);
                    if (temp > 0 && temp <= 14)
                    {
                        bool isNotExist = true;
                        for (int i = 1; i < 15; i++)
                        {
                            if ((selMainFlg & (1 << i)) > 0
                                && gd.personFromId[i] > 0)
                            {
                                isNotExist = false;
                                break;
                            }
                        }
                        if (isNotExist)
                            return false;
                    }
                }
                //指定した対象がいない場合
                {
                    int temp = Data.gd.GetZeroNum(selTgtFlg);
                    if (temp > 0 && temp <= 14)
                    {
                        bool isNotExist = true;
                        for (int i = 1; i < 15; i++)
                        {
                            if ((selTgtFlg & (1 << i)) > 0
                                && gd.personFromId[i] > 0)
                            {
                                isNotExist = false;
                                break;
                            }
                        }
                        if (isNotExist)
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Any one matching mask closes the scenario. There are no requirement masks here, so a
        /// mask of 0 never triggers.
        /// </summary>
        public virtual bool ShouldClose(ref GameData gd, ref GameData.scenarioData sd)
        {
            if ((shouldCloseByState & gd.stateFlg) > 0)
                return true;
            // sd.flg collects every bit passed through ChangeSceOnFlg. With the constructor
            // default of 8, the scenario closes once bit 0x8 has been set on its record.
            if ((shouldCloseBySceOnFlg & sd.flg) > 0)
                return true;
            if ((shouldCloseByIndFlg & gd.baseData.sce_ind_flg[id]) > 0)
                return true;
            if ((shouldCloseByAllFlg & gd.baseData.sce_all_flg) > 0)
                return true;
            if ((shouldCloseBySceFlg & gd.baseData.sce_flg) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// One candidate pairing for the draw: main and target are indexes into gd.chara, or -1
        /// when none. power is its weight, and type stays -1 when left at its default.
        /// </summary>
        public struct SelPlayerData
        {
            public int main;
            public int tgt;
            public float power;
            public int type;
            public SelPlayerData(int mainP, int tgtP, float selPower, int selType) : this()
            {
                Initialize(mainP, tgtP, selPower, selType);
            }
            public void Initialize(int mainP, int tgtP, float selPower, int selType = -1)
            {
                main = mainP;
                tgt = tgtP;
                power = selPower;
                type = selType;
            }
        }

        /// <summary>
        /// Builds every allowed (main, target) pair with a weight, then makes a roulette draw. On
        /// success it writes mainP, targetP and power into sd and returns true. It returns false
        /// when there is no usable candidate or when the second, rate-scaled draw fails.
        /// </summary>
        public virtual bool SelectPeople(ref GameData gd, ref GameData.scenarioData sd)
        {
            float sumPower = 0.0f;
            List<SelPlayerData> list = new List<SelPlayerData>();

            List<int> mainList = new List<int>();
            if (selMainFlg > 0)
            {
                // データがまだ作られていない場合はスルー
                if (!gd.madeData)
                    return false;

                //指定した人から使える人を探す
                uint tempPeople = 0;
                foreach (var val in peopleMainFlg)
                    tempPeople |= gd.peopleFlg[val];
                // A candidate must match selMainFlg by character id and the pool by character
                // index. The two masks use different numbering.
                for (int i = 0; i < gd.baseData.totalNum; i++)
                {
                    if ((selMainFlg & (1 << gd.chara[i].id)) > 0
                        && (tempPeople & (1 << i)) > 0)
                    {
                        // Characters with scenarioFlg bit 0x1 set are skipped unless
                        // canSelMainWithSenyu allows them.
                        if ((gd.chara[i].scenarioFlg & 0x1) == 0 || canSelMainWithSenyu)
                        {
                            mainList.Add(i);
                        }
                    }
                }
                // If a main is required but nobody qualifies, the method fails here without
                // building any pairs.
                if (mainList.Count == 0)
                    return false;
            }
            else
                mainList.Add(-1);

            List<int> tgtList = new List<int>();
            if (selTgtFlg > 0)
            {
                // データがまだ作られていない場合はスルー
                if (!gd.madeData)
                    return false;

                uint tempPeople = 0;
                foreach (var val in peopleTgtFlg)
                    tempPeople |= gd.peopleFlg[val];
                for (int i = 0; i < gd.baseData.totalNum; i++)
                {
                    if ((selTgtFlg & (1 << gd.chara[i].id)) > 0
                        && (tempPeople & (1 << i)) > 0)
                    {
                        if ((gd.chara[i].scenarioFlg & 0x1) == 0 || canSelTgtWithSenyu)
                        {
                            tgtList.Add(i);
                        }
                    }
                }
                if (tgtList.Count == 0)
                    return false;
            }
            else
                tgtList.Add(-1);

            // With no selection mask, the list holds only -1, so the loops still run once for that
            // side.
            foreach (var mainP in mainList)
            {
                foreach (var tgtP in tgtList)
                {
                    // A character is never paired with itself. A -1/-1 pair is still allowed.
                    if (mainP == tgtP && mainP != -1)
                        continue;

                    //評価を計算
                    float harapekoRatio = 1.0f;
                    // Example: scenarioRes 0.3 with eatMain 0.5 gives 0.6 and is kept, while
                    // scenarioRes 0.2 gives 0.4 and the pair is skipped. A ratio is capped at 1.0,
                    // so a well-fed character never weighs more than 1.
                    if (eatMain > 0 && mainP >= 0)
                    {
                        harapekoRatio = Mathf.Min(gd.chara[mainP].scenarioRes / eatMain, 1.0f);
                    }
                    if (harapekoRatio <= 0.5f)
                        continue;

                    float harapekoRatio2 = 1.0f;
                    if (eatTgt > 0 && tgtP >= 0)
                    {
                        harapekoRatio2 = Mathf.Min(gd.chara[tgtP].scenarioRes / eatTgt, 1.0f);
                    }
                    if (harapekoRatio2 <= 0.5f)
                        continue;

                    // The final weight is the product of both ratios and the CalTaste factor. An
                    // override that returns 0 or less removes the pair.
                    harapekoRatio = harapekoRatio * harapekoRatio2
                            * CalTaste(ref gd, mainP, tgtP);
                    if (harapekoRatio <= 0)
                        continue;

                    sumPower += harapekoRatio;
                    SelPlayerData temp = new SelPlayerData();
                    temp.Initialize(mainP, tgtP, harapekoRatio);
                    list.Add(temp);
                }
            }

            if(list.Count == 0)
                return false;

            //対象のシナリオによっては必ず発生しなければならない
            bool isAbsolute = absolute;
            // The top 8 bits of sce_flg hold a scenario id. When they equal this id, the second
            // draw is skipped and the pick always succeeds.
            if(id == (int)(gd.baseData.sce_flg >> 56))
            {
                isAbsolute = true;
            }

            //人を選んでみる
            float temp2 = util.Util.GetRandF() * sumPower ;
            // Roulette walk. Example: weights 0.5, 1.0, 0.5 with sum 2.0, and a draw of 0.7. The
            // first check fails (0.7 < 0.5 is false), 0.7 - 0.5 leaves 0.2, and the second pair is
            // picked.
            for (int i = 0; i < list.Count; i++)
            {
                if (temp2 < list[i].power)
                {
                    // Once a pair is picked, the result is final. A failed second draw returns
                    // false rather than trying the next pair, and a larger GetRate makes success
                    // less likely.
                    if (isAbsolute || (util.Util.GetRandF() * GetRate(ref gd, ref sd)) < list[i].power)
                    {
                        sd.mainP = list[i].main;
                        sd.targetP = list[i].tgt;
                        sd.power = list[i].power;
                        return true;
                    }
                    return false;
                }
                temp2 -= list[i].power;
            }

            return false;
        }

        /// <summary>
        /// Hook for weighting one pair. The base value 1.0 leaves the weight unchanged.
        /// </summary>
        public virtual float CalTaste(ref GameData gd, int mainNum, int tgtNum)
        {
            return 1.0f;
        }

        /// <summary>
        /// Hook that scales the second draw in SelectPeople.
        /// </summary>
        public virtual float GetRate(ref GameData gd,ref GameData.scenarioData sd)
        {
            return 1.0f;
        }

        /// <summary>
        /// The costs come from Data.Scenario[sd.id], not from this instance, which is why the
        /// method can be static.
        /// </summary>
        private static void EatIt(ref GameData gd, GameData.scenarioData sd)
        {
            //満腹度を減らす
            if (sd.mainP >= 0)
            {
                // The entry is read into a local, lowered, floored at 0 and stored back to the
                // same index.
                GameData.character temp = gd.chara[sd.mainP];
                temp.scenarioRes -= Data.Scenario[sd.id].eatMain;
                if (temp.scenarioRes < 0)
                    temp.scenarioRes = 0;
                gd.chara[sd.mainP] = temp;
            }
            if (sd.targetP >= 0)
            {
                GameData.character temp = gd.chara[sd.targetP];
                temp.scenarioRes -= Data.Scenario[sd.id].eatTgt;
                if (temp.scenarioRes < 0)
                    temp.scenarioRes = 0;
                gd.chara[sd.targetP] = temp;
            }
            // sce_harapeko for the scenario grows by both costs and is capped at 1.0.
            gd.sce_harapeko[sd.id] = Mathf.Min(gd.sce_harapeko[sd.id] + Data.Scenario[sd.id].eatMain + Data.Scenario[sd.id].eatTgt, 1.0f);
        }

        /// <summary>
        /// Merges newFlg into sd.flg and mirrors selected bits into the per-scenario persistent
        /// flags. EatIt runs only on the call that first sets bit 0x2, because the final OR keeps
        /// the bit for later checks.
        /// </summary>
        public static void ChangeSceOnFlg(ref GameData gd, ref GameData.scenarioData sd, uint newFlg)
        {
            // 一度目の満腹度減少
            if ((sd.flg & 0x2) == 0x0 && (newFlg & 0x2) > 0x0)
            {
                EatIt(ref gd, sd);
            }

            // sce_ind_flgに情報を登録
            if ((newFlg & 0x2) > 0x0)
            {
                // newFlg 0x2 maps to bit 0x1 of sce_ind_flg, 0x8 maps to 0x4, and 0x10 maps to
                // 0x2. Each compare is true only when the bit is already set, so the write happens
                // once.
                if (!(gd.baseData.sce_ind_flg[sd.id] == (ushort)(gd.baseData.sce_ind_flg[sd.id] | 0x1)))
                {
                    gd.baseData.sce_ind_flg[sd.id] = (ushort)(gd.baseData.sce_ind_flg[sd.id] | 0x1);
                }
            }
            if ((newFlg & 0x8) > 0x0)
            {
                if (!(gd.baseData.sce_ind_flg[sd.id] == (ushort)(gd.baseData.sce_ind_flg[sd.id] | 0x4)))
                {
                    gd.baseData.sce_ind_flg[sd.id] = (ushort)(gd.baseData.sce_ind_flg[sd.id] | 0x4);
                }
            }
            if ((newFlg & 0x10) > 0x0)
            {
                if (!(gd.baseData.sce_ind_flg[sd.id] == (ushort)(gd.baseData.sce_ind_flg[sd.id] | 0x2)))
                {
                    gd.baseData.sce_ind_flg[sd.id] = (ushort)(gd.baseData.sce_ind_flg[sd.id] | 0x2);
                    if (sd.mainP >= 0)
                    {
                        // The main character's id bit is recorded only on the call that first sets
                        // bit 0x2 in sce_ind_flg.
                        gd.baseData.sce_ind_charaFlg[sd.id] = (ushort)(gd.baseData.sce_ind_charaFlg[sd.id] | (1 << gd.chara[sd.mainP].id));
                    }
                }
            }

            // Bits are only ever added. Nothing in this method clears a bit in sd.flg.
            sd.flg = (ushort)(sd.flg | newFlg);
        }

        /// <summary>
        /// sd is created here, so a failed SelectPeople leaves no record and no flag changes
        /// behind.
        /// </summary>
        public virtual bool Open(ref GameData gd)
        {
            GameData.scenarioData sd = new GameData.scenarioData();
            sd.Initialize();
            sd.id = this.id;
            if (SelectPeople(ref gd, ref sd))
            {
                // With the default openSceOnFlg of 3, opening sets bit 0x2, which triggers the
                // first EatIt.
                ChangeSceOnFlg(ref gd, ref sd, openSceOnFlg);
                // The record is added to Data.gd.sceOn, not to the gd argument.
                Data.gd.sceOn.Add(sd);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A record that was charged (bit 0x2) but never reached bit 0x8 gets half of each cost
        /// back, capped at 1.0. Example: scenarioRes 0.9 and eatMain 0.4 give 0.9 + 0.2 = 1.1,
        /// which is stored as 1.0.
        /// </summary>
        public virtual void Close(ref GameData gd, ref GameData.scenarioData sd)
        {
            //まだ食べられていないのなら満腹度を回復
            if ((sd.flg & 0x2) > 0 && (sd.flg & 0x8) == 0)
            {
                if (sd.mainP > 0 && sd.mainP < gd.baseData.totalNum && eatMain > 0)
                {
                    GameData.character temp = gd.chara[sd.mainP];
                    temp.scenarioRes += eatMain * 0.5f;
                    if (temp.scenarioRes > 1.0f)
                        temp.scenarioRes = 1.0f;
                    gd.chara[sd.mainP] = temp;
                }
                if (sd.targetP > 0 && sd.targetP < gd.baseData.totalNum && eatTgt > 0)
                {
                    GameData.character temp = gd.chara[sd.targetP];
                    temp.scenarioRes += eatTgt * 0.5f;
                    if (temp.scenarioRes > 1.0f)
                        temp.scenarioRes = 1.0f;
                    gd.chara[sd.targetP] = temp;
                }
            }

            // The bias flags are set on every close, refunded or not.
            gd.setBias = true;
            gd.setAllBias = true;
        }

        /// <summary>
        /// Per-frame hook for an open scenario. The base does nothing.
        /// </summary>
        public virtual void Myupdate(ref GameData gd, ref GameData.scenarioData sd)
        {
        }

        public virtual void CalcBiasAllGame(ref GameData gd)
        {
            if ((2 & gd.baseData.sce_ind_flg[id]) > 0)
            {
                for (int i = 0; i < gd.baseData.totalNum; i++)
                {
                    int splayer = 1 << gd.chara[i].id;

                    if ((splayer & gd.baseData.sce_ind_charaFlg[id]) > 0)
                    {
                    }
                }
            }
        }

        public virtual void CalcBias(ref GameData gd, ref GameData.scenarioData sd)
        {
            int flg = (sd.flg & 0x1);
        }

        /// <summary>
        /// id stays -1 until a subclass assigns a real index. CanOpen, ShouldClose and
        /// ChangeSceOnFlg all index arrays by id or sd.id.
        /// </summary>
        private void Awake()
        {
            id = -1;
        }

        private void OnDestroy()
        {
            // actions is created in the constructor, so it is present here.
            actions.Clear();
        }

        public virtual void SetParam(int _id)
        {
            id = -1;
        }

        /// <summary>
        /// Defaults: the scenario opens only when state bit 0x1 is set, closes once sd.flg gains
        /// 0x8, sets 0x1 and 0x2 on open, and takes its people pools from gd.peopleFlg[0].
        /// </summary>
        public ScenarioContents()
        {
            this.actions = new System.Collections.Generic.List<ScenarioContents.ActionContents>();
            this.canOpenByState = 1uL;
            this.shouldCloseBySceOnFlg = 8uL;
            this.openSceOnFlg = 3u;
            System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
            list.Add(0);
            this.peopleMainFlg = list;
            System.Collections.Generic.List<int> list2 = new System.Collections.Generic.List<int>();
            list2.Add(0);
            this.peopleTgtFlg = list2;
        }
    }

    /// <summary>
    /// Static front whose calls are all forwarded to one ScenarioEngineObj instance.
    /// </summary>
    public class ScenarioEngine
    {
        private static ScenarioEngineObj scenarioEngineObj;

        static ScenarioEngine()
        {
            // The static constructor runs on the first access to ScenarioEngine, so the GameObject
            // and its component exist before any forwarded call.
            GameObject temp = new GameObject("ScenarioEngine");
            scenarioEngineObj = temp.AddComponent<ScenarioEngineObj>();
        }

        public static void Initialize()
        {
            scenarioEngineObj.Initialize();
        }

        public static void CharaLoveInitialize()
        {
            scenarioEngineObj.CharaLoveInitialize();
        }

        public static void MyFinalize()
        {
            scenarioEngineObj.MyFinalize();
        }

        public static void MyStart()
        {
            scenarioEngineObj.MyStart();
        }

        public static void Stop()
        {
            scenarioEngineObj.Stop();
        }

        static public void MyUpdate()
        {
            scenarioEngineObj.MyUpdate();
        }
    }
}
