/*
 * Runs a defense exchange in which one character publicly backs another, then others may join in
 * support, rebut it, or support the rebuttal. Each SelectUserAction method picks the actor for the
 * next step by a weighted random draw over eligible characters. Each DoItAction method then
 * applies trust, friendship and suspicion changes, picks a dialogue line and stages the portraits.
 * The follow-up steps share the record at Data.gd.actionsDid[Data.gd.doFinishNum]: they read its
 * actor, target and type, add to its power, power2, cpower and cpower2 scores, spend or set its
 * power3 and cpower3 budgets, and write the changed record back. The DoAfterAction methods log to
 * the journal through RegNissiData, and DoAfterAction6 also resolves the scores through
 * Jinro.CalCoverResult.
 */
using System.Collections.Generic;
using setting;
using UnityEngine;
using util;

namespace gnosia
{
    public partial class JinroNormalScenario : ScenarioContents
    {
        #region Action

        #region Aya

        // 告発 アヤ(宣言)で使用
        public void DoItAction6(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // あやがタゲった人
            Data.gd.peopleFlg[ 6 ] |= (ushort)(1 << ad.mainP);
            // Bit targetP in the actor's buf[18] records whom this actor has acted on, and
            // peopleFlg[6] marks the actor as used. Both SelectUserAction7 and SelectUserAction8
            // mask out peopleFlg[6] when choosing later participants.
            Data.gd.chara[ ad.mainP ].buf[ 18 ] |= (ushort)(1 << ad.targetP);

            // The actor's inside trust in the target is read before any of the changes below. The
            // same snapshot feeds the weights and the later ChangePersonaTrust call, so later
            // trust changes do not affect this action's choices.
            var tTrust = Data.gd.GetInsideTrust( ad.mainP, ad.targetP );

            #region 主人公以外の嘘判定

            // Only when the acting character is index 0 and autoMode is nonzero is ad.type chosen
            // here. In every other case the incoming ad.type is kept.
            if (Data.gd.baseData.autoMode > 0 && ad.mainP == 0)
            {
                // sel holds exactly three weights, and the index drawn from it becomes ad.type (0,
                // 1 or 2).
                var sel = new List<float>();

                var power = 0f;
                // tFriend is the average trust toward the target from Jinro.GetAverageTrust. Each
                // weight below subtracts it, so a target others already trust gives a smaller
                // weight.
                var tFriend = Jinro.GetAverageTrust( 0, ad.targetP, true, false );

                // 友情遡及
                power = Data.gd.GetFriend( 0, ad.targetP ) - Data.gd.GetAttr( 0, Setting.E_att.at_Logic ) * 0.5f;
                if (power > 0)
                {
                    power = Data.gd.chara[ ad.targetP ].hate * ( power + ( tTrust * 0.45f ) - tFriend );
                }
                // Any weight at or below 0.0075 is stored as 0, and a 0 entry can never win the
                // draw.
                if (power > 0.0075f)
                {
                    sel.Add( power * 75 );
                }
                else
                {
                    sel.Add( 0 );
                }

                // 対象者に私気付いてます
                power = 0;
                // The second weight needs Logic ability of at least 0.2 and requires that the
                // target's bit is not set in peopleFlg[7].
                if (Data.gd.GetAbil( 0, Setting.E_abil.ab_Logic ) >= 0.2f && ((Data.gd.peopleFlg[ 7 ] & ( 1 << ad.targetP )) == 0))
                {
                    // The target must be the top-rated person for its own p_yaku in
                    // yakuHighRatePerson. Its rate must also be no higher than what character 0
                    // holds for it: i_rate when character 0's i_yaku is 5 or below, p_rate
                    // otherwise.
                    if (Data.gd.yakuHighRatePerson[ (int)Data.gd.chara[ ad.targetP ].p_yaku ] == ad.targetP)
                    {
                        if (( Data.gd.rate[ ad.targetP ] <= Data.gd.chara[ 0 ].i_rate[ ad.targetP ] &&
                              (int)Data.gd.chara[ 0 ].i_yaku <= 5 ) ||
                            ( Data.gd.rate[ ad.targetP ] <= Data.gd.chara[ 0 ].p_rate[ ad.targetP ] &&
                              (int)Data.gd.chara[ 0 ].i_yaku > 5 ))
                        {
                            if (Data.gd.chara[ 0 ].p_trust[ ad.targetP ] > 0)
                            {
                                // The base value is the actor's trust minus the group average
                                // minus 0.15. It grows by how far the target's rate exceeds the
                                // average for character 0's p_yaku beyond a 0.1 margin.
                                power = tTrust - tFriend - 0.15f;

                                if (Data.gd.rate[ ad.targetP ] >
                                    Data.gd.yakuAverageRate[ (int)Data.gd.chara[ 0 ].p_yaku ])
                                {
                                    power += Data.gd.rate[ ad.targetP ] -
                                             Data.gd.yakuAverageRate[ (int)Data.gd.chara[ 0 ].p_yaku ] - 0.1f;
                                }

                                // A negative friendship lowers this weight in proportion to its
                                // size, and a higher Social attribute lowers it more.
                                if (Data.gd.GetFriend( 0, ad.targetP ) < 0)
                                {
                                    power -= ( 0.25f + ( Data.gd.GetAttr( 0, Setting.E_att.at_Social, true ) * 0.75f ) ) *
                                            -Data.gd.GetFriend( 0, ad.targetP ) * 0.5f;
                                }
                            }
                        }
                    }
                }

                if (power > 0.0075f)
                {
                    // The second and third weights are multiplied by 150, and the first by 75. At
                    // equal raw power, these two are therefore twice as likely to be drawn.
                    sel.Add( power * 150 );
                }
                else
                {
                    sel.Add( 0 );
                }

                // 対象者の言う事が嘘だと気付いてます
                power = 0;
                if (tTrust > 0.55f)
                {
                    // The third weight scales with the target's hate and with how far inside trust
                    // exceeds persona trust. It is computed only when inside trust is above 0.55.
                    power = Data.gd.chara[ ad.targetP ].hate *
                            ( ( tTrust - Data.gd.chara[ 0 ].p_trust[ ad.targetP ] ) * 2f + ( Data.gd.GetFriend( 0, ad.targetP ) * 0.5f ) );

                    // If character 0's i_yaku is y_Jinro or y_Kyojin, a bonus is added: the
                    // target's y_Jinro rate from Jinro.GetRate, weighted by Courage, Neat and
                    // Desire and then halved.
                    if (Data.gd.chara[ 0 ].i_yaku == Setting.Yakuwari.y_Jinro ||
                        Data.gd.chara[ 0 ].i_yaku == Setting.Yakuwari.y_Kyojin)
                    {
                        float? rateOut = null;
                        power += Jinro.GetRate( ad.targetP, Data.gd.chara[ 0 ].i_rateTbl, Setting.Yakuwari.y_Jinro, ref rateOut ) *
                                 ( ( Data.gd.GetAttr( 0, Setting.E_att.at_Courage ) * 0.3f ) +
                                   ( Data.gd.GetAttr( 0, Setting.E_att.at_Neat ) * 0.4f ) +
                                   ( Data.gd.GetAttr( 0, Setting.E_att.at_Desire, true ) * 0.3f ) ) * 0.5f;
                    }
                }

                // Any positive trust keeps a small floor here. A zero third weight becomes 0.1,
                // which gives weight 15 after scaling. A negative power is not lifted by this
                // floor.
                if (tTrust > 0 && power == 0)
                {
                    power = 0.1f;
                }
                if (power > 0.0075f)
                {
                    sel.Add( power * 150 );
                }
                else
                {
                    sel.Add( 0 );
                }

                // 判定
                var tAllPower = 0f;
                for (var i = 0; i < sel.Count; i++)
                {
                    tAllPower += sel[ i ];
                }

                // If all three weights are zero, the type falls back to 0.
                if (tAllPower <= 0f)
                {
                    ad.type = 0;
                }
                else
                {
                    // Roulette draw: a point is scaled into [0, total], and the weights are
                    // walked, subtracting each one that is passed. With weights [30, 0, 70] and a
                    // random value of 0.45, the point is 45. It is not below 30, so it drops to
                    // 15, skips the 0 entry, and is below 70, so the type is 2.
                    var rndPower = Util.GetRandF() * tAllPower;
                    for (var i = 0; i < sel.Count; i++)
                    {
                        if (rndPower < sel[ i ])
                        {
                            ad.type = i;
                            break;
                        }
                        rndPower -= sel[ i ];
                    }
                }
            }

            #endregion

            // 嘘かホントかのみこの時点で決定
            // あやの役職に依存
            if (ad.type >= 1 && ( Data.gd.chara[ ad.mainP ].i_trust[ ad.targetP ] <= 0.35f &&
                Data.gd.chara[ ad.mainP ].i_rate[ ad.targetP ] < 1 ||
                Data.gd.chara[ ad.mainP ].i_rate[ ad.targetP ] <= 0 ))
            {
                // The rules around this line set isLie only when the type is at least 1, the
                // actor's own trust and rate for the target are low (trust at most 0.35 with rate
                // below 1, or rate at most 0), and the actor's i_yaku is above 5. The value 0.1 is
                // higher than the 0.025 used in DoItAction7.
                if ((int)Data.gd.chara[ ad.mainP ].i_yaku > 5)
                {
                    Data.gd.isLie = 0.1f;
                }
            }

            // あやの発言決定
            var expNum = 0;

            var tStr = new List<string>();
            // A non-player actor (id above 0) whose persona trust in the target is 0.45 or less
            // speaks from t_trust_r. Everyone else speaks from t_trust. A negative type reads
            // entry 2 of either table.
            if (Data.gd.chara[ ad.mainP ].id > 0 && Data.gd.chara[ ad.mainP ].p_trust[ ad.targetP ] <= 0.45f)
            {
                tStr = Util.Split( Data
                    .Chara[ (int)Data.gd.chara[ ad.mainP ].id ]
                    .t_trust_r[ ( ad.type >= 0 ? ad.type : 2 ) ], '|' );
            }
            else
            {
                tStr = Util.Split( Data
                    .Chara[ (int)Data.gd.chara[ ad.mainP ].id ]
                    .t_trust[ ( ad.type >= 0 ? ad.type : 2 ) ], '|' );
            }

            // Each entry has the form "line" or "line|expression". "{0}" in the line becomes the
            // target's name. An entry such as "text|3" shows expression 3, and with no second part
            // the expression stays 0.
            var tTalk = tStr[ 0 ];
            Util.Replace( ref tTalk, "{0}", Data.Chara[ (int)Data.gd.chara[ ad.targetP ].id ].name );
            tStr[ 0 ] = tTalk;

            if (tStr.Count == 2)
            {
                expNum = int.Parse( tStr[ 1 ] );
            }

            // power3 is the charisma strength of the accusation. Later steps read it as a budget:
            // SelectUserAction7 aborts at 0 or below, and DoItAction7 spends 0.3 of it per rebuttal.
            ad.power3 = Jinro.GetCharismaPower( ad.mainP, Data.gd.GetAbil( ad.mainP, Setting.E_abil.ab_Charisma ) +
                                                          ( Data.gd.GetAbil( ad.targetP, Setting.E_abil.ab_Charm ) *
                                                            0.5f ) );

            // 怪しい度のせり上げ
            Data.gd.GainHate( ad.mainP, 0.2f );

            // 決定に応じて絆・信頼度変更
            if (ad.type == 1)
            {
                Data.gd.ChangeInsideTrust( ad.mainP, ad.targetP, 0.2f );
            }

            Data.gd.ChangePersonaTrust( ad.mainP, ad.targetP, 0.2f, 0.55f, tTrust );

            if (ad.type <= 0)
            {
                Data.gd.ChangeFriend( ad.mainP, ad.targetP, 0.25f );
            }

            Data.gd.ChangeInsideTrust( ad.targetP, ad.mainP,
                                       0.0375f + 0.1125f * ( ( Data.gd.GetAttr( ad.targetP, Setting.E_att.at_Desire ) * 0.6f ) +
                                                             ( Data.gd.GetAttr( ad.targetP, Setting.E_att.at_Logic, true ) * 0.4f ) ) );
            Data.gd.ChangeFriend( ad.targetP, ad.mainP,
                                  0.075f + 0.225f * ( ( Data.gd.GetAttr( ad.targetP, Setting.E_att.at_Neat ) * 0.7f ) +
                                                      ( Data.gd.GetAttr( ad.targetP, Setting.E_att.at_Social ) * 0.3f ) ) );
            // power and power2 hold the logic-side and performance-side cover scores, scaled by
            // 100. DoItAction7 later adds half-size amounts to them, and DoAfterAction6 weights
            // them by type.
            ad.power = Jinro.GetCoverLogic( ad.mainP, ad.targetP ) * 100;
            ad.power2 = Jinro.GetCoverPerform( ad.mainP, ad.targetP ) * 100;

            // The fade, the hiding of the characters on layer 20, and the portrait and clip setup
            // are queued first. The two waits follow, so the interface and text appear only after
            // the clip animation and the fade finish.
            Data.sp.SetFadeScreen( new List<uint> { 0, 20 }, 30, 0.25f, 0, false, false, true );

            Data.sp.UnvisibleAllChara( 20 );
            // When character 0 is the actor, the target is shown at the current position.
            // Otherwise the actor is shown at the next position from GetNextPos, and the clip
            // animation is centred on pos.
            if (ad.mainP == 0)
            {
                Data.sp.ShowChara( ad.targetP, expNum, Data.gd.pos, 20 );
                Data.sp.SetNormalClipAnim();
            }
            else
            {
                Data.sp.ShowChara( ad.mainP, expNum, Data.gd.GetNextPos(), 20 );
                Data.sp.SetNormalClipAnim( Data.gd.pos );
            }

            Data.sp.WaitClipAnim( new List<uint> { 0, 20 } );
            Data.sp.WaitFade( new List<uint> { 30 } );

            Data.sp.SetInterface( 50, ad.mainP, ad.targetP );
            Data.sp.SetText( tStr[ 0 ] );
        }

        #endregion

        #region Zentei

        // 告発 全肯定で使用。条件が被ってるので先に処理する
        public void DoAfterAction6(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Journal entry with code 1. The byte p_yaku << 4 | mainP packs the role into the high
            // nibble and the actor into the low one, so role 3 with actor 5 gives 0x35. The last
            // byte packs the type and the target the same way.
            Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, (byte)1, (byte)((int)Data.gd.chara[ ad.mainP ].p_yaku << 4 | ad.mainP ),
                (byte)byte.MaxValue, (byte)( ad.type << 4 | ad.targetP ));

            // 同意／反論で挙動を変化
            if (ad.type == 0)
            {
                // Type 0 halves the logic-side scores and raises the performance-side scores by
                // half. Type 1 does the reverse, and other types are left unchanged. For example,
                // power 40 and power2 20 become 20 and 30 under type 0.
                ad.power *= 0.5f;
                ad.power2 *= 1.5f;
                ad.cpower *= 0.5f;
                ad.cpower2 *= 1.5f;
            }
            else if (ad.type == 1)
            {
                ad.power *= 1.5f;
                ad.power2 *= 0.5f;
                ad.cpower *= 1.5f;
                ad.cpower2 *= 0.5f;
            }

            // CalCoverResult runs after the scaling, so it sees the type-weighted scores.
            Jinro.CalCoverResult( ref ad );
            Data.sp.ChangeBgmWithTrust();
        }

        #endregion

        #region Test1

        // Test1終了
        public void FinAtHereAction6(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Resets the clip animation to the normal framing once this step ends.
            Data.sp.SetNormalClipAnim();
        }

        #endregion

        #region TestZentei2

        // なし 告解テスト全肯定
        public void SelectUserAction7(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // The stored record supplies the original actor, target and followers. ad.targetP is
            // overwritten here, so each candidate is judged against the original target.
            var tMain = Data.gd.actionsDid[ Data.gd.doFinishNum ].mainP;
            ad.targetP = Data.gd.actionsDid[ Data.gd.doFinishNum ].targetP;
            ad.tuizuiP = Data.gd.actionsDid[ Data.gd.doFinishNum ].tuizuiP;

            // Eligible characters are those in peopleFlg[0] that have not yet acted
            // (peopleFlg[6]), are not flagged in peopleFlg[9], and are not the target. For
            // example, 0b11111 & ~0b00010 with target 3 gives 0b10101.
            ad.canPlayUser = (ushort)( Data.gd.peopleFlg[ 0 ] & ~Data.gd.peopleFlg[ 6 ] & ~Data.gd.peopleFlg[ 9 ] & ~( 1 << Data.gd.actionsDid[ Data.gd.doFinishNum ].targetP ) );
            // When peopleFlg[1] has two or fewer bits set, those characters are also removed from
            // the eligible set.
            if (Util.Count16( Data.gd.peopleFlg[ 1 ] ) <= 2)
            {
                ad.canPlayUser &= (ushort)~Data.gd.peopleFlg[ 1 ];
            }

            // 判定に役に立ちそうなローカル変数
            var mType = Data.gd.actionsDid[ Data.gd.doFinishNum ].type;
            // power3 is the budget that DoItAction6 set and each DoItAction7 reduces by 0.3. Once
            // it reaches 0 or below, no follower is picked.
            var mPower3 = Data.gd.actionsDid[ Data.gd.doFinishNum ].power3;
            if (mPower3 <= 0)
            {
                // Both exits signal that no one was chosen. ad.power is 0 when character 0 is
                // eligible and autoMode is nonzero, and -1 otherwise.
                if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
                {
                    ad.power = 0;
                    return;
                }
                // 力が足りてない
                ad.power = -1;
                return;
            }
            var selAddR = new List<SelPlayerData>();
            var ansNum = 0;
            var allPower = 0f;

            // 候補者を検出
            for (var i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
            {
                // 俺が指定できる人なら
                if (( ad.canPlayUser >> i & 1 ) > 0)
                {
                    // The loop starts at the value of autoMode, so a nonzero autoMode skips index
                    // 0. The raw rate comes from Jinro.GetKabaiTuizuiRate, using the original
                    // actor, target, type and the remaining budget.
                    var power = Jinro.GetKabaiTuizuiRate( i, tMain, ad.targetP, mType, mPower3 );

                    // 指定確率がある程度あれば
                    if (power > 0.0075f)
                    {
                        // 強そうな奴かどうか補正を掛ける
                        if (mType == 0 && Data.gd.chara[ i ].p_rate[ ad.targetP ] > 0)
                        {
                            // When the type is 0 and the candidate already rates the target above
                            // 0, the weight uses Logic. Otherwise it uses Playful, and both
                            // branches also use Courage and Neat. The scale is 100 times the
                            // attribute mix.
                            power = power * 100 *
                                    ( ( Data.gd.GetAttr( i, Setting.E_att.at_Courage, true ) * 0.3f ) +
                                      ( Data.gd.GetAttr( i, Setting.E_att.at_Logic, true ) * 0.4f ) +
                                      ( Data.gd.GetAttr( i, Setting.E_att.at_Neat ) * 0.3f ) );
                            var selAdd = new SelPlayerData();
                            selAdd.Initialize( i, ad.targetP, power, 0 );
                            selAddR.Add( selAdd );
                            allPower += power;
                        }
                        else
                        {
                            power = power * 100 *
                                    ( ( Data.gd.GetAttr( i, Setting.E_att.at_Courage, true ) * 0.3f ) +
                                      ( Data.gd.GetAttr( i, Setting.E_att.at_Playful, true ) * 0.4f ) +
                                      ( Data.gd.GetAttr( i, Setting.E_att.at_Neat ) * 0.3f ) );
                            var selAdd = new SelPlayerData();
                            selAdd.Initialize( i, ad.targetP, power, mType );
                            selAddR.Add( selAdd );
                            allPower += power;
                        }
                    }
                }
            }

            // 指定する人確定
            if (selAddR.Count == 0)
            {
                if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
                {
                    ad.power = 0;
                    return;
                }
                // 力が足りてない
                ad.power = -1;
                return;
            }
            else
            {
                // Same roulette draw as in DoItAction6. If the walk finds no entry, ansNum stays
                // 0, so the first candidate is chosen.
                var rndPower = Util.GetRandF() * allPower;
                for (var i = 0; i < selAddR.Count; i++)
                {
                    if (rndPower < selAddR[ i ].power)
                    {
                        ansNum = i;
                        break;
                    }
                    rndPower -= selAddR[ i ].power;
                }

                // ad.power is set to the sum of all candidate weights, not the chosen one. A
                // positive value marks success, as opposed to the 0 and -1 exits.
                ad.power = allPower;
                ad.mainP = selAddR[ ansNum ].main;
                ad.targetP = selAddR[ ansNum ].tgt;
                ad.type = selAddR[ ansNum ].type;
            }
        }

        #endregion

        #region TestHantei
       
        // 告発 判定
        public void DoItAction7(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // あやがタゲった人
            Data.gd.chara[ ad.mainP ].buf[18] |= (ushort)(1 << ad.targetP);
            Data.gd.peopleFlg[ 6 ] |= (ushort)(1 << ad.mainP);

            // あややってるし
            var aya = Data.gd.actionsDid[Data.gd.doFinishNum];
            aya.tuizuiP |= (ushort)(1 << ad.mainP);

            #region 主人公以外の嘘判定

            if (Data.gd.baseData.autoMode > 0 && ad.mainP == 0)
            {
                // In auto mode, character 0 as a follower copies the original action's type
                // instead of choosing its own.
                ad.type = aya.type;
            }

            #endregion

            // 嘘かホントかのみこの時点で決定
            // あやの役職に依存
            if (ad.type >= 1 && ( Data.gd.chara[ ad.mainP ].i_trust[ ad.targetP ] <= 0.35f &&
                Data.gd.chara[ ad.mainP ].i_rate[ ad.targetP ] < 1
                || Data.gd.chara[ ad.mainP ].i_rate[ ad.targetP ] <= 0 ))
            {
                // Same lie rule as DoItAction6, but a follower sets isLie to 0.025.
                if ((int)Data.gd.chara[ ad.mainP ].i_yaku > 5)
                {
                    Data.gd.isLie = 0.025f;
                }
            }

            // 反論者の発言決定
            var expNum = 0;

            List<string> tStr = new List<string>();
            if (Data.gd.chara[ ad.mainP ].id > 0 && Data.gd.chara[ ad.mainP ].p_trust[ ad.targetP ] <= 0.45f)
            {
                // Followers speak from t_trust_t1 when persona trust in the target is 0.45 or
                // less, and from t_trust_t0 otherwise, always using entry 0. "{1}" is filled with
                // the original actor's name.
                tStr = Util.Split( Data.Chara[ (int)Data.gd.chara[ ad.mainP ].id ].t_trust_t1[ 0 ], '|' );
            }
            else
            {
                tStr = Util.Split( Data.Chara[ (int)Data.gd.chara[ ad.mainP ].id ].t_trust_t0[ 0 ], '|' );
            }

            var tTalk = tStr[ 0 ];
            Util.Replace( ref tTalk, "{0}", Data.Chara[ (int)Data.gd.chara[ ad.targetP ].id ].name );
            Util.Replace( ref tTalk, "{1}", Data.Chara[ (int)Data.gd.chara[ aya.mainP ].id ].name );
            tStr[ 0 ] = tTalk;

            if (tStr.Count == 2)
            {
                expNum = int.Parse( tStr[ 1 ] );
            }

            // 怪しい度のせり上げ
            Data.gd.GainHate( ad.mainP, 0.05f );

            // The bonus is a quarter of the target's Charm plus the original actor's full
            // Charisma, capped at 1. For example, Charm 0.8 and Charisma 0.9 give 0.2 + 0.9 = 1.1,
            // which is capped to 1.
            var powerBonus = Data.gd.GetAbil( ad.targetP, Setting.E_abil.ab_Charm ) * 0.25f +
                             Data.gd.GetAbil( aya.mainP, Setting.E_abil.ab_Charisma );

            if (powerBonus > 1f)
            {
                powerBonus = 1f;
            }
            
            // 攻勢防御減算
            aya.power3 -= 0.3f;
            
            // パワーと同じく、絆＝Ａへの不信は地味にＢも下げる
            Data.gd.ChangeInsideTrust( ad.mainP, ad.targetP, 0.025f + powerBonus * 0.075f );
            // The persona-trust change uses the inside trust just raised on the previous line,
            // plus the same bonus term. The trust gains run from 0.025 to 0.1 for inside trust and
            // from 0.05 to 0.2 for persona trust as the bonus goes from 0 to 1.
            Data.gd.ChangePersonaTrust( ad.mainP, ad.targetP, 0.05f + powerBonus * 0.15f, 0.55f,
                Data.gd.GetInsideTrust( ad.mainP, ad.targetP ) + 0.05f + powerBonus * 0.15f );
            
            // 判定の場合ＢがＡへ嫌い度を下げる 
            if(aya.type == 0)
            {
                // The follower's friendship with the target rises only when the original action
                // was type 0.
                Data.gd.ChangeFriend( ad.mainP, ad.targetP, 0.1f + powerBonus * 0.3f );
            }

            // The target's trust and friendship toward the follower rise by half of the amounts
            // DoItAction6 gives the original actor.
            Data.gd.ChangeInsideTrust( ad.targetP, ad.mainP,
                                       0.025f + ( 0.075f * ( ( Data.gd.GetAttr( ad.targetP, Setting.E_att.at_Desire ) * 0.6f ) +
                                                             ( Data.gd.GetAttr( ad.targetP, Setting.E_att.at_Logic, true ) * 0.4f ) ) ) );
            Data.gd.ChangeFriend( ad.targetP, ad.mainP,
                                  0.0375f + 0.1125f * ( Data.gd.GetAttr( ad.targetP, Setting.E_att.at_Neat ) * 0.7f +
                                                        Data.gd.GetAttr( ad.targetP, Setting.E_att.at_Social ) * 0.3f ) );

            // 反論者のあや執行者への指定率を強制上昇させる
            aya.power += Jinro.GetCoverLogic( ad.mainP, ad.targetP ) * 50;
            // A follower adds half of its own cover scores (×50 rather than ×100) to the original
            // action's totals.
            aya.power2 += Jinro.GetCoverPerform( ad.mainP, ad.targetP ) * 50;

            // 元のアクションを更新
            Data.gd.actionsDid[ Data.gd.doFinishNum ] = aya;

            Data.sp.SetFadeScreen( new List<uint> { 0, 20 }, 30, 0.25f, 0, false, false, true );

            Data.sp.UnvisibleAllChara( 20 );
            if (ad.mainP == 0)
            {
                // When character 0 follows, pos is reset to 1 before the target is shown.
                // Otherwise the follower appears at the next position, and layers 0 and 20 get
                // clip rectangles offset by pos × 180 and pos × 240.
                Data.gd.pos = 1;
                Data.sp.ShowChara( ad.targetP, expNum, Data.gd.pos, 20 );
                Data.sp.SetNormalClipAnim();
            }
            else
            {
                Data.sp.ShowChara( ad.mainP, expNum, Data.gd.GetNextPos(), 20 );
                Data.sp.SetClipAnim( new List<uint> { 0 },
                                     new Vector4( Data.gd.pos * 180, 60, 600,
                                                  337.5f ), 0.4f, -2.5f );
                Data.sp.SetClipAnim( new List<uint> { 20 },
                                     new Vector4( -60 + Data.gd.pos * 240, 60, 600,
                                                  337.5f ), 0.4f, -2.5f );
            }

            Data.sp.WaitClipAnim( new List<uint> { 0, 20 } );
            Data.sp.WaitFade( new List<uint> { 30 } );

            Data.sp.SetInterface( 50, ad.mainP, ad.targetP );
            Data.sp.SetText( tStr[ 0 ] );
        }

        #endregion

        #region TestThanronZentei

        // 反論ならず 処理無し
        public void DoAfterAction7(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
        }

        #endregion
        #region TestThanronZentei2

        // 反論ならず テスト2終了
        public void FinAtHereAction7(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Resets the clip animation to the normal framing once this step ends.
            Data.sp.SetNormalClipAnim();
        }
        
        #endregion

        #region TestThanronZentei3

        // 反論ならず テスト3標的指定
        public void SelectUserAction8(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            var tMain = Data.gd.actionsDid[ Data.gd.doFinishNum ].mainP;
            ad.targetP = Data.gd.actionsDid[ Data.gd.doFinishNum ].targetP;
            ad.tuizuiP = Data.gd.actionsDid[ Data.gd.doFinishNum ].tuizuiP;

            // Same eligibility mask as SelectUserAction7, but without the peopleFlg[1] exclusion.
            ad.canPlayUser = (ushort)( Data.gd.peopleFlg[ 0 ] & ~Data.gd.peopleFlg[ 6 ] & ~Data.gd.peopleFlg[ 9 ] & ~( 1 << Data.gd.actionsDid[ Data.gd.doFinishNum ].targetP ) );

            // 判定に役に立ちそうなローカル変数
            var mType = Data.gd.actionsDid[ Data.gd.doFinishNum ].type;
            var mPower3 = Data.gd.actionsDid[ Data.gd.doFinishNum ].power3;

            if (mPower3 < 0)
            {
                // A spent (negative) budget is treated as 0 here, so rebuttals stay possible after
                // supporters have used it up.
                mPower3 = 0;
            }

            // When the top bit of actionFlg is set, the original action's strength is ignored
            // entirely.
            if ((Data.gd.actionFlg & (ulong)0x8000000000000000) > 0)
            {
                mPower3 = 0;
            }

            var selAddR = new List<SelPlayerData>();
            var ansNum = 0;
            var allPower = 0f;

            // 候補者を検出
            for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
            {
                // 俺が指定できる人なら
                if (( ad.canPlayUser >> i & 1 ) > 0)
                {
                    // power acts as a resistance: GetYokushi plus half the remaining budget, kept
                    // at 0 or above. It is subtracted from the urge below, so a stronger original
                    // action makes a rebuttal less likely.
                    var power = Jinro.GetYokushi( i, 0 );
                    power += mPower3 * 0.5f;
                    if (power < 0)
                    {
                        power = 0;
                    }

                    var tPower = 0f; // 主張力
                    var tPowerT = 0f; // 標的指しに対する優先度追う

                    var tTrust = Data.gd.GetInsideTrust( i, ad.targetP );
                    var tTrustT = Data.gd.GetInsideTrust( i, tMain );

                    // 疑惑指定だったら絶対に言わない人選ぶっけど
                    // 狙ってる役職だったら絶対に言わないんだから多少は我慢して言うんじゃないわよという事にしましょ
                    if (mType <= 0 ||
                        !(Data.gd.chara[ i ].p_rate[ ad.targetP ] >= 1f) &&
                        ( (int)Data.gd.chara[ i ].i_yaku > 5 ||
                          !(Data.gd.chara[ i ].i_rate[ ad.targetP ] >= 1f) && !(Data.gd.chara[ i ].i_enemyRate[ ad.targetP ] <= 0f) ) &&
                        ( (int)Data.gd.chara[ i ].i_yaku <= 5 || !(Data.gd.chara[ i ].p_enemyRate[ ad.targetP ] <= 0f) ))
                    {
                        if (Data.gd.chara[ i ].p_trust[ ad.targetP ] < 1)
                        {
                            // The urge grows with dislike of both the target and the original
                            // actor, and with low trust in them. For example, with friendships at
                            // 0, tTrust 0.2, p_trust 0.4, tTrustT 0.3, p_trust toward the actor
                            // 0.2 and resistance 0.1: 1 - 0.2 + 0.3 - 0.3 - 0.1 - 0.1 = 0.6.
                            tPowerT = -Data.gd.GetFriend( i, ad.targetP ) - Data.gd.GetFriend( i, tMain ) * 0.5f;
                            
                            tPowerT *= 0.5f;

                            tPowerT += 1 - tTrust + ( 1 - Data.gd.chara[ i ].p_trust[ ad.targetP ] ) * 0.5f
                                       - tTrustT - Data.gd.chara[ i ].p_trust[ tMain ] * 0.5f;

                            tPowerT -= power;

                            if (tPowerT > 0.0075f)
                            {
                                // The weight is the urge times 100 times a Courage, Social and
                                // Neat mix, so the 0.6 example gives 60 × the mix.
                                tPower = tPowerT * 100 *
                                         ( ( Data.gd.GetAttr( i, Setting.E_att.at_Courage ) * 0.3f ) +
                                           ( Data.gd.GetAttr( i, Setting.E_att.at_Social ) * 0.25f ) +
                                           ( Data.gd.GetAttr( i, Setting.E_att.at_Neat, true ) * 0.45f ) );

                                var selAdd = new SelPlayerData();
                                selAdd.Initialize( i, ad.targetP, tPower, mType );
                                selAddR.Add( selAdd );
                                allPower += tPower;
                            }
                        }
                    }
                }
            }

            // 指定する人確定
            if (selAddR.Count == 0)
            {
                if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
                {
                    ad.power = 0;
                    return;
                }

                // 力が足りてない
                ad.power = -1;
                return;
            }
            else
            {
                // Same roulette draw and 0 / -1 exits as SelectUserAction7. The chosen candidate's
                // type is taken from the original action.
                var rndPower = Util.GetRandF() * allPower;
                for (var i = 0; i < selAddR.Count; i++)
                {
                    if (rndPower < selAddR[ i ].power)
                    {
                        ansNum = i;
                        break;
                    }
                    rndPower -= selAddR[ i ].power;
                }

                ad.power = allPower;
                ad.mainP = selAddR[ ansNum ].main;
                ad.targetP = selAddR[ ansNum ].tgt;
                ad.type = selAddR[ ansNum ].type;
            }
        }

        #endregion

        #region TestThanron

        // 反論ならず 判定
        public void DoItAction8(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // あやがタゲった人
            Data.gd.peopleFlg[ 6 ] |= (ushort)(1 << ad.mainP);

            // あややってるし
            GameData.actionData aya = Data.gd.actionsDid[ Data.gd.doFinishNum ];
            // counterP records the rebutter on the shared record. SelectUserAction9 reads it back
            // as the counter-speaker.
            aya.counterP = ad.mainP;

            #region 主人公以外の嘘判定

            if (Data.gd.baseData.autoMode > 0 && ad.mainP == 0)
            {
                // In auto mode, character 0 as a rebutter copies the original action's type.
                ad.type = aya.type;
            }

            #endregion

            // 嘘かホントかのみこの時点で決定
            // あやの役職に依存
            if (ad.type >= 1 && ( Data.gd.chara[ ad.mainP ].i_trust[ ad.targetP ] >= 0.65f &&
                Data.gd.chara[ ad.mainP ].i_rate[ ad.targetP ] > 0
                || Data.gd.chara[ ad.mainP ].i_rate[ ad.targetP ] >= 1 ))
            {
                // The lie rule is the reverse of the supporting steps. It applies when the
                // rebutter's own trust and rate for the target are high: trust at least 0.65 with
                // rate above 0, or rate at least 1. It also needs i_yaku above 5.
                if ((int)Data.gd.chara[ ad.mainP ].i_yaku > 5)
                {
                    Data.gd.isLie = 0.1f;
                }
            }

            // 反論者の発言決定
            var expNum = 0;

            List<string> tStr = new List<string>();
            if (Data.gd.chara[ ad.mainP ].id > 0 && Data.gd.chara[ ad.mainP ].p_trust[ ad.targetP ] >= 0.55f)
            {
                // Rebutters speak from t_thanron1 when persona trust in the target is at least
                // 0.55, and from t_thanron0 otherwise. "{0}" is the target and "{1}" is the
                // original actor.
                tStr = Util.Split( Data.Chara[ (int)Data.gd.chara[ ad.mainP ].id ].t_thanron1[ 0 ], '|' );
            }
            else
            {
                tStr = Util.Split( Data.Chara[ (int)Data.gd.chara[ ad.mainP ].id ].t_thanron0[ 0 ], '|' );
            }

            var tTalk = tStr[ 0 ];
            Util.Replace( ref tTalk, "{0}", Data.Chara[ (int)Data.gd.chara[ ad.targetP ].id ].name );
            Util.Replace( ref tTalk, "{1}", Data.Chara[ (int)Data.gd.chara[ aya.mainP ].id ].name );
            tStr[ 0 ] = tTalk;

            if (tStr.Count == 2)
            {
                expNum = int.Parse( tStr[ 1 ] );
            }

            // The original action's remaining strength is clamped to 0 or above. It is zeroed on
            // the same top-bit condition used in SelectUserAction8.
            var tAyaPower = aya.power3;

            if (tAyaPower < 0)
            {
                tAyaPower = 0;
            }

            // This is the same top-bit check as in SelectUserAction8, written in decimal.
            if ((Data.gd.actionFlg & (ulong)9223372036854775808) > 0)
            {
                tAyaPower = 0;
            }

            // 怪しい度のせり上げ
            if (tAyaPower <= 0)
            {
                Data.gd.GainHate( ad.mainP, 0.15f + ( 0.05f * tAyaPower ) );
            }
            else
            {
                Data.gd.GainHate( ad.mainP, 0.15f );
            }

            // The rebuttal's budget is the rebutter's charisma power minus the original action's
            // remaining strength. For example, 0.8 - 0.5 gives 0.3. SelectUserAction9 finds no
            // supporters when this is 0 or below.
            aya.cpower3 = Jinro.GetCharismaPower( ad.mainP, Jinro.GetHanronCharismaRate( ad.mainP, aya.mainP ) ) - tAyaPower;

            Data.gd.ChangePersonaTrust( ad.mainP, ad.targetP, -0.2f, Data.gd.GetInsideTrust( ad.mainP, ad.targetP ), 0.45f, true );

            Data.gd.ChangeInsideTrust( ad.targetP, ad.mainP,
                -( 0.025f + ( 0.075f * ( Data.gd.GetAttr( ad.targetP, Setting.E_att.at_Social ) * 0.4f +
                                        Data.gd.GetAttr( ad.targetP, Setting.E_att.at_Logic, true ) * 0.6f ) ) ) );
            
            Data.gd.ChangeFriend( ad.targetP, ad.mainP,
                -( 0.05f + ( 0.1f * ( Data.gd.GetAttr( ad.targetP, Setting.E_att.at_Neat, true ) * 0.3f +
                                      Data.gd.GetAttr( ad.targetP, Setting.E_att.at_Desire ) * 0.7f ) ) ) );

            // The rebutter's attack scores go into cpower and cpower2 on the original record.
            // DoAfterAction6 scales these alongside power and power2 by type.
            aya.cpower += Jinro.GetAttackLogic( ad.mainP, ad.targetP, 1f, 0.5f ) * 100;
            aya.cpower2 += Jinro.GetAttackPerform( ad.mainP, ad.targetP, 1f, 0.5f ) * 100;

            // Saves counterP, cpower3, cpower and cpower2 back into the shared record so the later
            // steps see them.
            Data.gd.actionsDid[ Data.gd.doFinishNum ] = aya;

            Data.sp.SetFadeScreen( new List<uint> { 0, 20 }, 30, 0.25f, 0, false, false, true );

            Data.sp.UnvisibleAllChara( 20 );
            if (ad.mainP == 0)
            {
                // Staging matches DoItAction6, except that pos is reset to 1 when character 0 is
                // the rebutter.
                Data.gd.pos = 1;
                Data.sp.ShowChara( ad.targetP, expNum, Data.gd.pos, 20 );
                Data.sp.SetNormalClipAnim();
            }
            else
            {
                Data.sp.ShowChara( ad.mainP, expNum, Data.gd.GetNextPos(), 20 );
                Data.sp.SetNormalClipAnim( Data.gd.pos );
            }

            Data.sp.WaitClipAnim( new List<uint> { 0, 20 } );
            Data.sp.WaitFade( new List<uint> { 30 } );

            Data.sp.SetInterface( 50, ad.mainP, ad.targetP );
            Data.sp.SetText( tStr[ 0 ] );
        }

        #endregion

        #region TestThanronZentei4

        // 反論ならず テスト4終了
        public void DoAfterAction8(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Action code 11 is logged with the target byte unpacked, unlike DoAfterAction6.
            Data.gd.RegNissiData( (ushort)sd.id, (byte)ad.id, (byte)11, (byte)((int)Data.gd.chara[ ad.mainP ].p_yaku << 4 | ad.mainP ),
                (byte)byte.MaxValue, (byte)ad.targetP );
        }

        #endregion

        #region TestThanronZentei5

        // 反論ならず テスト5終了
        public void FinAtHereAction8(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            // Resets the clip animation to the normal framing once this step ends.
            Data.sp.SetNormalClipAnim();
        }

        #endregion

        #region TestThanronZentei6

        // 反論ならず 標的推定
        public void SelectUserAction9(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            int tMain = Data.gd.actionsDid[ Data.gd.doFinishNum ].mainP;
            ad.targetP = Data.gd.actionsDid[ Data.gd.doFinishNum ].targetP;
            ad.tuizuiP = Data.gd.actionsDid[ Data.gd.doFinishNum ].tuizuiP;
            // Besides the target and followers, this step copies the rebutter and its followers,
            // because candidates are judged against both sides.
            ad.counterP = Data.gd.actionsDid[ Data.gd.doFinishNum ].counterP;
            ad.ctuizuiP = Data.gd.actionsDid[ Data.gd.doFinishNum ].ctuizuiP;

            ad.canPlayUser = (ushort)( Data.gd.peopleFlg[ 0 ] & ~Data.gd.peopleFlg[ 6 ] & ~Data.gd.peopleFlg[ 9 ] & ~( 1 << Data.gd.actionsDid[ Data.gd.doFinishNum ].targetP ) );

            // 判定に役に立ちそうなローカル変数
            int mType = Data.gd.actionsDid[ Data.gd.doFinishNum ].type;
            // The budget here is cpower3 from DoItAction8, not power3.
            float mPower3 = Data.gd.actionsDid[ Data.gd.doFinishNum ].cpower3;

            if (mPower3 <= 0)
            {
                if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
                {
                    ad.power = 0;
                    return;
                }

                // 力が足りてない
                ad.power = -1;
                return;
            }

            var selAddR = new List<SelPlayerData>();
            int ansNum = 0;
            float allPower = 0;

            // 候補者を検出
            for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
            {
                // 俺が指定できる人なら
                if (( ad.canPlayUser >> i & 1 ) > 0)
                {
                    // The raw rate comes from Jinro.GetKabaiHanronTuizuiRate, which takes both the
                    // original actor and the rebutter. The weight then uses Courage, Desire and
                    // Neat.
                    var power = Jinro.GetKabaiHanronTuizuiRate( i, tMain, ad.targetP, ad.counterP, mType, mPower3 );

                    // 指定確率がある程度あれば
                    if (power > 0.0075f)
                    {
                        // 強そうな奴かどうか補正を掛ける
                        power = power * 100 *
                                ( ( Data.gd.GetAttr( i, Setting.E_att.at_Courage, true ) * 0.3f ) +
                                  ( Data.gd.GetAttr( i, Setting.E_att.at_Desire ) * 0.4f ) +
                                  ( Data.gd.GetAttr( i, Setting.E_att.at_Neat ) * 0.3f ) );
                        var selAdd = new SelPlayerData();
                        selAdd.Initialize( i, ad.targetP, power, mType );
                        selAddR.Add( selAdd );
                        allPower += power;
                    }
                }
            }

            // 指定する人確定
            if (selAddR.Count == 0)
            {
                if ((ad.canPlayUser & 1) > 0 && Data.gd.baseData.autoMode > 0)
                {
                    ad.power = 0;
                    return;
                }

                // 力が足りてない
                ad.power = -1;
                return;
            }
            else
            {
                // Same roulette draw as the other selectors. ad.targetP is not reassigned here,
                // because every entry was built with the target already held in ad.targetP.
                var rndPower = Util.GetRandF() * allPower;
                for (int i = 0; i < selAddR.Count; i++)
                {
                    if (rndPower < selAddR[ i ].power)
                    {
                        ansNum = i;
                        break;
                    }
                    rndPower -= selAddR[ i ].power;
                }

                ad.power = allPower;
                ad.mainP = selAddR[ ansNum ].main;
                ad.type = selAddR[ ansNum ].type;
            }
        }

        #endregion

        #endregion
    }
}
