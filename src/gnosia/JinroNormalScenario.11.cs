using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using gnosia;
using coreSystem;
using Script = coreSystem.ScriptParser.Script;

namespace gnosia
{
    public partial class JinroNormalScenario : ScenarioContents
    {
        /// <summary>
        /// Registers four action groups for the discussion phase: picking the vote proposer,
        /// jumping to the end of the phase, cornering a liar, and the voucher's reply followed by
        /// the move to the voting screen. Each group's funcPoint sets ad.power to rate how strongly
        /// it competes to run; funcDo runs once the group is chosen.
        /// </summary>
        public JinroNormalScenario()
        {
            // The vote-proposer group. It applies only before any action has been taken this round
            // and only until flag 1024 is set on the scenario data.
            action_groups.Add(new Action
            {
                classId = scenario.ClassId.touhyo_start,
                point = new Action.PointDesc
                {
                    funcPoint = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                    {
                        // Flag 1024 is set in this group's own funcFinish and cleared at the end
                        // of the voting transition. It keeps the proposer event to once per vote
                        // cycle.
                        if ((sd.flg & 1024) > 0) return;
                        // The proposer speaks first, so the group steps aside once any action is
                        // recorded in actionsDid.
                        if (Data.gd.actionsDid.Count > 0) return;
                        // Candidates are the people in peopleFlg[0] minus those already flagged in
                        // peopleFlg[6]. Each person is one bit, with bit i for person i.
                        ad.canPlayUser = (ushort)(Data.gd.peopleFlg[0] & ~Data.gd.peopleFlg[6]);

                        List<ScenarioContents.SelPlayerData> selList = new List<ScenarioContents.SelPlayerData>();
                        int selected = 0;
                        float total = 0f;
                        // The loop starts at autoMode rather than 0. A nonzero autoMode therefore
                        // drops person 0 from the draw.
                        for (int i = Data.gd.baseData.autoMode; i < Data.gd.baseData.totalNum; i++)
                        {
                            if ((ad.canPlayUser >> i & 1) <= 0) continue;

                            // The weight falls as yokushi rises. With yokushi 0.1 the factor is
                            // 0.91; the extra 0.01 keeps a weight above zero when yokushi reaches
                            // 1.
                            float yokushi = Jinro.GetYokushi(i, 0.1f);
                            float power = 1.01f - yokushi;
                            // Weighted mix of three attributes, with 45% from Social, 25% from
                            // Neat and 30% from Playful. For example, attributes 0.5, 0.4 and 0.6
                            // with factor 0.91 give 91 × (0.225 + 0.1 + 0.18) = 45.955.
                            power = power * 100f * (Data.gd.GetAttr(i, setting.Setting.E_att.at_Social, true) * 0.45f
                                + Data.gd.GetAttr(i, setting.Setting.E_att.at_Neat, false) * 0.25f
                                + Data.gd.GetAttr(i, setting.Setting.E_att.at_Playful, true) * 0.3f);
                            ScenarioContents.SelPlayerData data = default(ScenarioContents.SelPlayerData);
                            data.Initialize(i, -1, power, 0);
                            selList.Add(data);
                            total += power;
                        }
                        // Roulette-wheel pick. A uniform draw in [0, total) is walked down the
                        // cumulative weights, so each candidate's chance is power / total.
                        float rand = util.Util.GetRandF() * total;
                        for (int i = 0; i < selList.Count; i++)
                        {
                            // The comparison is strict. If float rounding leaves rand at or above
                            // the last weight, no break fires and selected stays 0, the first
                            // candidate.
                            if (rand < selList[i].power)
                            {
                                selected = i;
                                break;
                            }
                            rand -= selList[i].power;
                        }
                        // The group's priority is the sum of all candidate weights, so more and
                        // livelier candidates make the proposal more likely to win.
                        ad.power = total;
                        // If no candidate passed the bitmask, selList is empty and indexing it
                        // throws.
                        ad.mainP = selList[selected].main;
                    },
                    funcDo = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                    {
                    },
                },
                actions = new List<Action.Desc>
                {
                    new Action.Desc
                    {
                        type = AvType.NONE,
                        funcSetup = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            Data.sp.SetNormalClipAnim(-1);
                        },
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcProcess = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            // Marks the proposer in peopleFlg[6] so later selections in the same
                            // round exclude them.
                            Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));
                            int costumeNum = 0;
                            // A line entry has the form "text" or "text|costume". A negative
                            // ad.type falls back to variant 0.
                            List<string> list = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_tohyo_go[ad.type >= 0 ? ad.type : 0], new char[] { '|' });

                            if (list.Count == 2)
                            {
                                // int.Parse throws if the second field is not an integer.
                                costumeNum = int.Parse(list[1]);
                            }
                            // Speaking up draws a little hostility toward the speaker.
                            Data.gd.GainHate(ad.mainP, 0.1f);

                            Data.sp.SetFadeScreen(new List<uint>
                            {
                                0u,
                                20u
                            }, 30u, 0.25f, 0, false, false, true);
                            Data.sp.UnvisibleAllChara(20u);
                            // Person 0 is not drawn on screen. Position 1 is set so the layout
                            // uses the player's slot, and the clip animation is reset.
                            if (ad.mainP == 0)
                            {
                                Data.gd.pos = 1;
                                Data.sp.SetNormalClipAnim(-1);
                            }
                            else
                            {
                                // GetNextPos advances gd.pos as it returns. SetNormalClipAnim must
                                // read gd.pos after ShowChara so both use the same slot.
                                Data.sp.ShowChara(ad.mainP, costumeNum, Data.gd.GetNextPos(), 20u, false);
                                Data.sp.SetNormalClipAnim(Data.gd.pos);
                            }
                            // Waits for the clip and the screen fade before the dialogue box
                            // opens, so the text does not appear over a moving frame.
                            Data.sp.WaitClipAnim(new List<uint>
                            {
                                0,
                                20u
                            }, true);
                            Data.sp.WaitFade(new List<uint>
                            {
                                30,
                            }, true, true);
                            Data.sp.SetInterface(50u, ad.mainP, -1, true, true);
                            Data.sp.SetText(list[0], false, 50u, "test");
                        },
                        funcFinish = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            // Set on finish rather than in funcPoint, so a cancelled or aborted
                            // proposal does not lock the group out.
                            sd.flg = (ushort)(sd.flg | 1024);
                        },
                    },
                    new Action.Desc
                    {
                        type = AvType.NONE,
                        funcSetup = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            // The second step resets the action to a player-only, zero-priority
                            // stub.
                            ad.canPlayUser = 1;
                            ad.mainP = 0;
                            ad.power = 0;
                        },
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcProcess = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcFinish = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                    },
                },
            });
            // After a proposal (flag 1024), this group moves the phase to its end. It bids only
            // when nothing has been done yet, which is the cancelled-vote case in the comment
            // below.
            action_groups.Add(new Action
            {
                classId = scenario.ClassId.tuizui,
                point = new Action.PointDesc
                {
                    funcPoint = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                    {
                        if ((sd.flg & 1024) == 0) return;
                        // 投票がキャンセルされた場合、繰り上げイベント発生からやり直す。
                        if (Data.gd.actionsDid.Count == 0) ad.power = 1;
                    },
                    funcDo = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                    {
                        // Both funcDo and the action's setup set forwardNext, so the scenario
                        // advances immediately.
                        Data.gd.forwardNext = true;
                    }
                },
                actions = new List<Action.Desc>
                {
                    new Action.Desc
                    {
                        type = AvType.NONE,
                        funcSetup = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            // Jumping to phaseMax ends the discussion phase.
                            Data.gd.baseData.phase = Data.gd.baseData.phaseMax;
                            Data.gd.forwardNext = true;
                        },
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcProcess = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcFinish = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                    },
                },
            });
            // The cornering group. Once the last speaker is known to have lied, each eligible
            // character may independently call out the lie.
            action_groups.Add(new Action
            {
                classId = scenario.ClassId.tuizui,
                point = new Action.PointDesc
                {
                    funcPoint = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                    {
                        // This applies only from loop 3 onward and only while a lie is in play
                        // (isLie > 0). It needs at least one recorded action, because the target
                        // is the most recent speaker.
                        if (Data.gd.baseData.loop <= 2) return;
                        if (Data.gd.isLie <= 0) return;
                        if (Data.gd.actionsDid.Count == 0) return;
                        ad.canPlayUser = Data.gd.peopleFlg[0];

                        int num = Data.gd.actionsDid.Count - 1;

                        ad.targetP = Data.gd.actionsDid[num].mainP;
                        ad.tuizuiP = 0;
                        // Scans everyone in peopleFlg[0] except the target. It skips anyone with
                        // zero or negative i_rate toward the target and anyone who already
                        // cornered this target (buf[11]).
                        for (int i = 0; i < Data.gd.baseData.totalNum; i++)
                        {
                            if ((ad.canPlayUser >> i & 1) <= 0) continue;

                            if (i == ad.targetP) continue;
                            if (Data.gd.chara[i].i_rate[ad.targetP] <= 0) continue;
                            if ((Data.gd.chara[i].buf[11] & (1 << ad.targetP)) != 0) continue;
                            // 追いつめの可能性
                            float n = Jinro.GetLieSenceRate(i, ad.targetP);
                            // If the target has a partner recorded in buf[10], that partner's
                            // lie-sense is also used when it is higher. GetZeroNum turns the
                            // bitmask into an index.
                            if (Data.gd.chara[ad.targetP].buf[10] > 0)
                            {
                                float n2 = Jinro.GetLieSenceRate(Data.gd.GetZeroNum(Data.gd.chara[ad.targetP].buf[10]), ad.targetP);
                                if (n2 > n) n = n2;
                            }
                            // The chance is a 0.1% base plus lie-sense × isLie. For example, a
                            // sense of 0.3 with isLie 2 gives 0.601.
                            float num2 = 0.001f + n * Data.gd.isLie;
                            // For character id 12 under scenario flag 536870912, the chance is cut
                            // to a tenth.
                            if (Data.gd.chara[ad.targetP].id == 12 && (Data.gd.baseData.sce_flg & 536870912ul) > 0)
                            {
                                num2 *= 0.1f;
                            }
                            if (util.Util.GetRandF() < num2)
                            {
                                // With sce_flg bit 128 set, the player (index 0) cannot be
                                // cornered. mainP ends up as the last successful cornerer.
                                if ((Data.gd.baseData.sce_flg & 128ul) == 0 || ad.targetP != 0)
                                {
                                    ad.mainP = i;
                                    ad.tuizuiP = (ushort)(ad.tuizuiP | (1 << i));
                                }
                            }
                        }
                        if (ad.tuizuiP == 0)
                        {
                            ad.power = 0;
                            return;
                        }
                        // Any cornerer gives a priority of 10000, which is meant to win over
                        // normal actions.
                        ad.power = 10000;
                    },
                    funcDo = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                    {
                        // Apply the effects for every cornerer bit in tuizuiP.
                        for (int i = 0; i < Data.gd.baseData.totalNum; i++)
                        {
                            if ((ad.tuizuiP & (1 << i)) <= 0)
                                continue;
                        
                            // Each cornerer loses some inner trust in the target.
                            Data.gd.ChangeInsideTrust(i, ad.targetP, -1);
                            // 間柄信頼度を減らし、村人陣営なら好感度も減少させる。
                            if (Data.gd.chara[i].i_yaku <= GameData.E_yaku.y_shinseisha)
                            {
                                // Only villager-side roles, up to y_shinseisha, also lose
                                // friendship with the target.
                                Data.gd.ChangeFriend(i, ad.targetP, -1.5f, false);
                            }


                            // chara is copied into a local, passed by ref, then written back. This
                            // pattern is what updating a struct element of an indexed collection
                            // needs. Without the write-back the knowTable change would be lost.
                            GameData.character chara2 = Data.gd.chara[i];
                            Jinro.IsBlack(ad.targetP, ref chara2.i_knowTable);
                            Data.gd.chara[i] = chara2;

                            // 誤爆フラグが立っていたら、役職狂を表現
                            if ((Data.gd.chara[i].buf[7] & (1 << ad.targetP)) > 0)
                            {
                                // With the mistaken-accusation bit in buf[7] set, villager-side
                                // cornerers gain 100 in buf[8].
                                if (Data.gd.chara[i].i_yaku <= GameData.E_yaku.y_shinseisha)
                                {
                                    Data.gd.chara[i].buf[8] += 100;
                                }
                            }
                            // 追いつめた人を覚える
                            Data.gd.chara[i].buf[11] |= (ushort)(1 << ad.targetP);
                        }

                        // プレイヤーが追い詰めた場合
                        if ((ad.tuizuiP & 1) > 0)
                        {
                            // 追い詰めた選択時は効果音を止める
                            Data.sp.StopAllSeInScript();

                            // When the player is among the cornerers, the player is the one shown
                            // speaking.
                            ad.mainP = 0;

                            // Dims both layers and ducks the BGM to 0.15 for the accusation sting.
                            Data.sp.scriptQueue.Enqueue(new Script((float step) =>
                            {
                                Data.sp.m_sb[0u].SetFade(0.8f, 1, 5, 0, 0, false);
                                Data.sp.m_sb[20].SetFade(0.8f, 1, 100, 0, 1, false);
                                Data.sp.m_sm.FadeBgm(-1f, 0.15f, 0.05f, false, -1);
                                return true;
                            }, (float step) =>
                            {
                                return true;
                            }));
                            Data.sp.PlaySeInScript("se_uso", 1f);
                            Data.sp.WaitFade(new List<uint>
                            {
                                0u,
                                20
                            }, false, false);

                            // Lets the proposer's line finish before the accusation box replaces
                            // it.
                            Data.sp.WaitText(50u, "test", true);
                            Data.sp.HideInterface(50u, true);



                            Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
                            Data.sp.SetText(Data.sp.m_rs.GetScenarioRERSText(7, 2) + Data.Chara[Data.gd.chara[ad.targetP].id].name + Data.sp.m_rs.GetScenarioRERSText(7, 3), false, 50u, "test");

                            // A one-time tutorial dialog. The flag is saved in sce_all_flg once an
                            // option is picked, so it shows only the first time.
                            if ((Data.gd.baseData.sce_all_flg & 2048ul) == 0)
                            {
                                Data.sp.WaitText(50u, "test", true);
                                Data.sp.PlaySeInScript("se_square", 1f);
                                Data.sp.SetDialogScreen(50400u, Data.sp.m_rs.GetScenarioBaseText(4, 66), 3, false);
                                
                                Data.sp.scriptQueue.Enqueue(new Script((float step) => {
                                    Data.gd.baseData.sce_all_flg = Data.gd.baseData.sce_all_flg | 2048ul;
                                    return true;
                                }, delegate (float step){
                                    // Blocks the script until the dialog returns a selection of 0
                                    // or higher.
                                    if (Data.sp.GetSelect(0) >= 0)
                                    {
                                        return true;
                                    }
                                    return false;
                                }));
                                Data.sp.HideInterface(50u, true);

                                Data.gd.forwardNext = true;
                            }



                            // Restores the BGM to full volume after the ducked sting.
                            Data.sp.scriptQueue.Enqueue(new Script((float step) =>
                            {
                                Data.sp.m_sm.FadeBgm(-1f, 1, 0.6f, false, -1);
                                return true;
                            }, (float step) =>
                            {
                                return true;
                            }));
                        }
                    },
                    funcFinish = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                    {
                        // Cornerers shift their trust in every other person by how much the target
                        // trusted them, and in the opposite direction. The scale is random in
                        // [0.3, 0.7). For example, target trust 0.9 times -0.5 gives -0.2.
                        for (int i = 0; i < Data.gd.baseData.totalNum; i++)
                        {
                            if ((ad.tuizuiP & (1 << i)) <= 0)
                                continue;
                
                            for (int j = 0; j < Data.gd.baseData.totalNum; j++)
                            {
                                if (i == j) continue;
                                if (ad.targetP == j) continue;

                                Data.gd.ChangeInsideTrust(i, j, (Data.gd.chara[ad.targetP].p_trust[j] - 0.5f) * 
                                    -(0.3f + util.Util.GetRandF() * 0.4f));
                            }
                        }
                        for (int i = 0; i < Data.gd.baseData.totalNum; i++)
                        {
                            if ((ad.tuizuiP & (1 << i)) <= 0)
                                continue;

                            // Writes a log entry for each cornerer. The flags byte is 1, with bit
                            // 128 set for anyone other than the player. The role sits in the high
                            // nibble and the index in the low nibble.
                            Data.gd.RegNissiData((ushort)sd.id, (byte)ad.id, (byte)((i == 0 ? 0 : 128) | 1), (byte)(System.Convert.ToInt32(Data.gd.chara[i].p_yaku) << 4 | i), 255, (byte)ad.targetP);
                        }
                        // Requests that the rates be recomputed after the trust changes.
                        Data.gd.makeRate = true;
                    },
                },
                actions = new List<Action.Desc>
                {
                    new Action.Desc
                    {
                        type = AvType.NONE,
                        funcSetup = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            Data.sp.SetNormalClipAnim(-1);
                        },
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcProcess = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcFinish = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                    },
                },
            });
            // The vouch response and vote transition. funcPoint is empty, so selection of this
            // group comes from elsewhere.
            action_groups.Add(new Action
            {
                classId = scenario.ClassId.daini_start,
                point = new Action.PointDesc
                {
                    funcPoint = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                    {
                    },
                    funcDo = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                    {
                    },
                },
                actions = new List<Action.Desc>
                {
                    new Action.Desc
                    {
                        type = AvType.NONE,
                        funcSetup = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            Data.sp.SetNormalClipAnim(-1);
                        },
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcProcess = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcFinish = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                    },
                    new Action.Desc
                    {
                        type = AvType.NONE,
                        funcSetup = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            // The roles are swapped against the finished action: the person who
                            // was vouched for becomes mainP and replies to the voucher.
                            ad.mainP = Data.gd.actionsDid[Data.gd.doFinishNum].targetP;
                            ad.targetP = Data.gd.actionsDid[Data.gd.doFinishNum].mainP;
                            ad.type = Data.gd.actionsDid[Data.gd.doFinishNum].type;
                            ad.canPlayUser = (ushort)(1 << ad.mainP);
                            // 自殺を防いで手動で自滅するのを封じたいので、
                            // ここでプレイヤーシナリオへ差し替えないようにしておく
                            if ((ad.canPlayUser & 1) > 0 && Data.gd.chara[0].id == 0 && Data.gd.baseData.autoMode > 0)
                            {
                                // -2 clears bit 0, which removes the player from canPlayUser.
                                ad.canPlayUser = (ushort)(ad.canPlayUser & -2);
                                ad.power = -1;
                                return;
                            }
                            ad.power = 1;
                        },
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {

                        },
                        funcProcess = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));
                            int costumeNum = 0;

                            List<string> list = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_hosho_get[0], new char[] { '|' });
                            string text = list[0];

                            util.Util.Replace(ref text, "{0}",
                                Data.Chara[Data.gd.chara[ad.targetP].id].name);
                            // {1} takes the speaker's own role name when ad.type is 0, and a fixed
                            // text otherwise.
                            util.Util.Replace(ref text, "{1}", 
                                ad.type == 0 ? setting.Setting.YakushokuName[(int)Data.gd.chara[ad.mainP].p_yaku] : Data.sp.m_rs.GetScenarioBaseText(4, 68));
                            list[0] = text;

                            if (list.Count == 2)
                            {
                                costumeNum = int.Parse(list[1]);
                            }

                            Data.gd.GainHate(ad.mainP, 0.1f);

                            Data.sp.FadeBgmInScript(0.2f, 1f, 2f, false, -1);
                            Data.sp.PlaySeInScript("se_jin_09", 1f);
                            Data.sp.scriptQueue.Enqueue(new Script((float step) =>
                            {
                                // A tinted flash layer is faded in on 25 to emphasise the vouch.
                                Data.sp.SetColorScreen(0xFDFCE73Fu, 25u, -1);
                                Data.sp.m_sb[25u].SetFade(0.1f, 1f, 0, 0f, -1, false);
                                return true;
                            }, (float step) =>
                            {
                                return true;
                            }));

                            if (ad.mainP == 0)
                            {
                                Data.sp.SetFadeScreen(new List<uint>
                                {
                                    0u,
                                    20u
                                }, 30u, 0.15f, 0, false, false, true);
                                Data.sp.UnvisibleAllChara(20u);
                                Data.sp.ShowChara(ad.targetP, costumeNum, Data.gd.pos, 20u, false);
                                Data.sp.SetNormalClipAnim(-1);
                            }
                            else
                            {
                                // The current screen is copied to 29 so the new shot can
                                // cross-fade over it.
                                Data.sp.SetCopyScreen(new List<uint>
                                {
                                    0u,
                                    20u
                                }, 29u, false);
                                Data.sp.UnvisibleAllChara(20u);
                                // Only advance the slot when the target is an on-screen character;
                                // the player has no slot.
                                if (ad.targetP != 0)
                                {
                                    Data.gd.GetNextPos();
                                }
                                Data.sp.ShowChara(ad.mainP, costumeNum, Data.gd.pos, 20u, false);
                                // Layer 0 zooms into a 480x270 window at the speaker's slot, and
                                // layer 20 into a 600x337.5 window 60 pixels to the left. Both are
                                // 16:9, so the frame keeps its aspect ratio. For example, pos 1
                                // gives x = 240 and 180.
                                Data.sp.SetClipAnim(new System.Collections.Generic.List<uint>
                                {
                                    0
                                }, new Vector4((float)(240 * Data.gd.pos), 80f, (float)480, (float)270), 0f, 1f, false, default(Vector4?), true);
                                Data.sp.SetClipAnim(new System.Collections.Generic.List<uint>
                                {
                                    20u
                                }, new Vector4((float)(240 * Data.gd.pos - 60), 60f, (float)600, 337.5f), 0f, 1f, false, default(Vector4?), true);
                                // Fade direction mode 2 is used for the left slot and mode 4 for
                                // the others.
                                Data.sp.SetFadeScreen(new List<uint>
                                {
                                    29u
                                }, 30u, 0.15f, Data.gd.pos == 0 ? 2 : 4, false, true, true);
                            }
                            Data.sp.WaitFade(new List<uint>
                            {
                                25
                            }, false, true);
                            Data.sp.WaitSec(0.15f, true);
                            Data.sp.SetFadeScreen(new List<uint>
                            {
                                25u
                            }, 26u, 0.15f, 3, false, true, true);
                            Data.sp.WaitClipAnim(new List<uint>
                            {
                                0,
                                20u
                            }, true);
                            Data.sp.WaitFade(new List<uint>
                            {
                                30u,
                                26u
                            }, true, true);
                            Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
                            Data.sp.SetText(list[0], false, 50u, "test");
                        },
                        funcFinish = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            // Stops the automatic advance so the reply can be read.
                            Data.gd.forwardNext = false;
                        },
                    },
                    new Action.Desc
                    {
                        type = AvType.NONE,
                        funcSetup = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            Data.sp.SetNormalClipAnim(-1);
                        },
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {

                        },
                        funcProcess = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));
                            int costumeNum = 0;
                            // The second line variant is the reply from the one who was vouched
                            // for.
                            List<string> list = util.Util.Split(Data.Chara[Data.gd.chara[ad.mainP].id].t_hosho_get[1], new char[]
                            {
                            '|'
                            });
                            string text = list[0];

                            util.Util.Replace(ref text, "{0}", 
                                Data.Chara[Data.gd.chara[ad.targetP].id].name);
                            list[0] = text;

                            if (list.Count == 2)
                            {
                                costumeNum = int.Parse(list[1]);
                            }
                            Data.gd.GainHate(ad.mainP, 0.1f);

                            if (ad.mainP == 0)
                            {
                                Data.sp.SetFadeScreen(new List<uint>
                                {
                                    0u,
                                    20u
                                }, 30u, 0.15f, 0, false, false, true);
                                Data.sp.UnvisibleAllChara(20u);
                                Data.sp.ShowChara(ad.targetP, costumeNum, Data.gd.pos, 20u, false);
                                Data.sp.SetNormalClipAnim(-1);
                                Data.sp.WaitClipAnim(new List<uint>
                                {
                                    0,
                                    20u
                                }, true);
                                Data.sp.WaitFade(new List<uint>
                                {
                                    30,
                                }, true, true);
                            }
                            else
                            {
                                Data.sp.SetCopyScreen(new List<uint>
                                {
                                    0u,
                                    20u
                                }, 31u, false);
                                Data.sp.UnvisibleAllChara(20u);
                                // Mutes the BGM during the silhouette beat, then brings it back at
                                // line 626.
                                Data.sp.FadeBgmInScript(-1f, 0f, 0.05f, false, -1);
                                if (ad.targetP != 0)
                                {
                                    Data.gd.GetNextPos();
                                }
                                Data.sp.ShowChara(ad.mainP, costumeNum, Data.gd.pos, 20u, false);
                                Data.sp.scriptQueue.Enqueue(new Script((float step) =>
                                {
                                    // Layer 20 is blacked out into a silhouette, then restored to
                                    // full colour after the copy to 28.
                                    Data.sp.m_sb[20].SetColorCoeff(new Vector4(0f, 0f, 0f, 1f));
                                    return true;
                                }, (float step) =>
                                {
                                    return true;
                                }));
                                Data.sp.SetClipAnim(new System.Collections.Generic.List<uint>
                                {
                                    0
                                }, new Vector4((float)(240 * Data.gd.pos), 80f, (float)480, (float)270), 0f, 1f, false, default(Vector4?), true);
                                Data.sp.SetClipAnim(new System.Collections.Generic.List<uint>
                                {
                                    20u
                                }, new Vector4((float)(240 * Data.gd.pos - 60), 60f, (float)600, 337.5f), 0f, 1f, false, default(Vector4?), true);
                                Data.sp.SetFadeScreen(new List<uint>
                                {
                                    31u
                                }, 30u, 0.1f, Data.gd.pos == 0 ? 2 : 4, false, true, true);
                                Data.sp.WaitSec(0.3f, true);
                                Data.sp.SetCopyScreen(new System.Collections.Generic.List<uint>
                                {
                                    0u,
                                    20u
                                }, 28u, false);
                                Data.sp.scriptQueue.Enqueue(new Script((float step) =>
                                {
                                    Data.sp.m_sb[20].SetColorCoeff(new Vector4(1f, 1f, 1f, 1f));
                                    return true;
                                }, (float step) =>
                                {
                                    return true;
                                }));
                                Data.sp.FadeBgmInScript(-1f, 1f, 2f, false, -1);
                                Data.sp.SetFadeScreen(new List<uint>
                                {
                                    28u
                                }, 29u, 0.1f, 5, false, true, true);
                                Data.sp.WaitFade(new List<uint>
                                {
                                    29,
                                    30
                                }, true, true);
                            }
                            Data.sp.SetInterface(50u, ad.mainP, ad.targetP, true, true);
                            Data.sp.SetText(list[0], false, 50u, "test");
                            // A one-time tutorial dialog, stored in bit 8192 and independent of
                            // the cornering dialog's bit 2048.
                            if ((Data.gd.baseData.sce_all_flg & 8192ul) == 0)
                            {
                                Data.sp.WaitText(50u, "test", true);
                                Data.sp.PlaySeInScript("se_square", 1f);
                                Data.sp.SetDialogScreen(50400u, Data.sp.m_rs.GetScenarioBaseText(4, 60), 2, false);
                                Data.sp.scriptQueue.Enqueue(new Script((float step) => {
                                    Data.gd.baseData.sce_all_flg = Data.gd.baseData.sce_all_flg | 8192ul;
                                    return true;
                                }, delegate (float step) {
                                    if (Data.sp.GetSelect(0) >= 0) {
                                        return true;
                                    }
                                    return false;
                                }));
                                Data.sp.HideInterface(50u, true);

                                Data.gd.forwardNext = true;
                            }
                        },
                        funcFinish = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                    },
                    new Action.Desc
                    {
                        type = AvType.NONE,
                        funcSetup = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                            // The final step shows the closing line from a shared text entry, then
                            // transitions to voting.
                            Data.gd.peopleFlg[6] = (ushort)(Data.gd.peopleFlg[6] | (1 << ad.mainP));
                            int costumeNum = 0;
                            List<string> list = util.Util.Split(Data.sp.m_rs.GetScenarioBaseText(4, 63), new char[]{
                            '|'
                            });

                            if (list.Count == 2)
                            {
                                costumeNum = int.Parse(list[1]);
                            }
                            Data.gd.GainHate(ad.mainP, 0.1f);

                            Data.sp.SetFadeScreen(new List<uint>
                            {
                                0u,
                                20u
                            }, 30u, 0.25f, 0, false, false, true);
                            Data.sp.UnvisibleAllChara(20u);
                            if (ad.mainP == 0)
                            {
                                Data.gd.pos = 1;
                                Data.sp.SetNormalClipAnim(-1);
                            }
                            else
                            {
                                Data.sp.ShowChara(ad.mainP, costumeNum, Data.gd.GetNextPos(), 20u, false);
                                Data.sp.SetNormalClipAnim(Data.gd.pos);
                            }
                            Data.sp.WaitClipAnim(new List<uint>
                            {
                                0,
                                20u
                            }, true);
                            Data.sp.WaitFade(new List<uint>
                            {
                                30,
                            }, true, true);
                            Data.sp.SetInterface(50u, ad.mainP, -1, true, true);
                            Data.sp.SetText(list[0], false, 50u, "test");

                            Data.sp.scriptQueue.Enqueue(new Script((float step) =>
                            {
                                Data.sp.m_sm.PlayBgm("bgm00", 2.5f, 0.2f, -1, true);
                                return true;
                            }, (float step) =>
                            {
                                return true;
                            }));

                            Data.sp.WaitText(50u, "test", true);
                            Data.sp.scriptQueue.Enqueue(new Script((float step) =>
                            {
                                Data.sp.m_sm.FadeBgm(-1f, 1, 1f, false, -1);
                                // Covers the screen with a solid white layer (50000) before the
                                // fade on 50001.
                                Data.sp.SetColorScreen(uint.MaxValue, 50000u);
                                return true;
                            }, (float step) =>
                            {
                                return true;
                            }));
                            Data.sp.SetFadeScreen(new List<uint>
                            {
                                0u,
                                20u,
                                50u
                            }, 50001u, 0.25f, 0, false, true, true);
                            Data.sp.WaitFade(new List<uint>
                            {
                                50001u
                            }, true, false);

                            // The vote texture must be loaded before the screen swap is queued.
                            Data.sp.LoadTexture("vote");
                            Data.sp.WaitLoad();
                            Data.sp.scriptQueue.Enqueue(new Script((float step) =>
                            {
                                Data.sp.SetScreen(setting.Setting.Screen.s_Vote, 40u, true, false, -1);
                                return true;
                            }, (float step) =>
                            {
                                return true;
                            }));
                            Data.sp.SetFadeScreen(new List<uint>
                            {
                                50000u
                            }, 50001u, 0.25f, 0, true, true, true);
                            // Clears flag 1024 so the proposer group can run again in the next
                            // cycle.
                            sd.flg = (ushort)(sd.flg & ~1024);
                        },
                        funcCheck = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {

                        },
                        funcProcess = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                        funcFinish = delegate (ref GameData.scenarioData sd, ref GameData.actionData ad)
                        {
                        },
                    },
                },
            });
        }
    }
}
