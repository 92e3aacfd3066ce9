/*
 * Fills in the character record at index 3 of the shared Chara table and sets that character's
 * starting love list. SetRakio writes profile values, stat lists and every dialogue list. It pulls
 * each line of text through sp.m_rs.GetCharaText, always with first argument 7 and a second
 * argument that climbs from 0 to 226, each value used exactly once. SetRakioLove writes only the
 * love field of the same element, through a ref local, and SetRakio never touches love, so the two
 * can run in either order. Both need Chara to already hold an element at index 3.
 */
using gnosia;
using System.Collections.Generic;
using UnityEngine;

namespace gnosia
{
    partial class Data
    {
        //--------------------------------------------------------------
        public static void SetRakio()
        {
            // Every Chara access in this method goes through id, so the whole record lands in one
            // element. SetRakioLove uses the literal 3 instead, so a change to this id has to be
            // made there too.
            int id = 3;//ラキオID
            // Stores the slot's own index inside the record. The byte cast is harmless for 3, but
            // any id above 255 would not survive the conversion unchanged.
            Chara[id].id = (byte)id;
            // Text is fetched as GetCharaText(7, n). The 7 stays fixed for this character, and n
            // advances by one per fetched line in source order, starting here at 0. Editing n
            // changes which text a slot shows.
            Chara[id].name = sp.m_rs.GetCharaText(7, 0);                                        // 名前
            Chara[id].sex = 2;                                     // 性別　有効値:0,1,2 0=男、1=女、2=中性
            Chara[id].age = 18;                                     // 年齢
            Chara[id].d_place = sp.m_rs.GetCharaText(7, 1);                                   // 出身地
            Chara[id].d_tokkiNum = 6;
            // Seven entries taken from text indices 2 to 8. d_tokkiType below supplies one code
            // per entry, matched by position.
            Chara[id].d_tokki = new List<string>() { sp.m_rs.GetCharaText(7, 2),
                                                     sp.m_rs.GetCharaText(7, 3),
                                                     sp.m_rs.GetCharaText(7, 4),
                                                     sp.m_rs.GetCharaText(7, 5),
                                                     sp.m_rs.GetCharaText(7, 6),
                                                     sp.m_rs.GetCharaText(7, 7),
                                                     sp.m_rs.GetCharaText(7, 8)};
            // Seven codes, one for each d_tokki entry in the same order. For example, the second
            // entry (text index 3) is tagged 1 and the seventh (text index 8) is tagged 3. Adding
            // or removing a d_tokki line means editing this list at the same position.
            Chara[id].d_tokkiType = new List<int>() { 0, 1, 0, 0, 0, 1, 3 };   // 0理系,1文系,2芸術系,3その他
            // Receives the same id as every other write in this method, so whatever it sets
            // belongs to this character.
            gd.SetColorData(id, 6);
            // Six values, one per stat in the order the comment gives, all within 0.01 to 0.99.
            // Here intellect sits at the top of that span at 0.99, and spirit sits at the bottom
            // at 0.01.
            Chara[id].attr = new List<float>() { 0.75f, 0.77f, 0.99f, 0.01f, 0.33f, 0.93f };    // 力、体力、知力、気力（精神力）、すばやさ、運の強さ
            // The growth limits run almost opposite to attr. Intellect is 0.99 in attr but only
            // 0.15 here, while spirit goes from 0.01 to 0.99. The two lists are independent
            // inputs, not derived from each other.
            Chara[id].abilMax = new List<float>() { 0.33f, 0.01f, 0.15f, 0.99f, 0.71f, 0.41f }; // 成長限界　力、体力、知力、気力（精神力）、すばやさ、運の強さ
            // Each starting value is at or below its matching limit above. Strength is 0.06
            // against 0.33, spirit 0.41 against 0.99, and luck 0.09 against 0.41. Stamina is 0.01
            // in both lists, so its gap is exactly zero.
            Chara[id].abil = new List<float>() { 0.06f, 0.01f, 0.04f, 0.41f, 0.22f, 0.09f };    // 初期ステータス　力、体力、知力、気力（精神力）、すばやさ、運の強さ
            // The two hex literals share no set bit: 0x20080000 AND 0x5FF341DF is 0. No bit
            // position therefore appears in both likePlace and hatePlace. Any edit to either
            // literal should keep that true, so that no place is both liked and disliked.
            Chara[id].likePlace = 0x20080000;                                                   // 興味をひかれる場所
            Chara[id].hatePlace = 0x5FF341DF;                                                   // 好きじゃない場所
            // Both HP fields get the same 100.0 starting value.
            Chara[id].hpMin = 100.0f;
            Chara[id].hpWithGnos = 100.0f;
            // Explicitly set to an empty string, so the field holds no text rather than staying at
            // its default.
            Chara[id].t_keisho = "";

            // From here on every dialogue field gets a freshly built List<string>. Running
            // SetRakio a second time replaces the earlier lists instead of appending to them, so
            // repeated calls leave no duplicate lines behind.
            Chara[id].t_aisatu = new List<string>() { sp.m_rs.GetCharaText(7, 9) };// 挨拶
            Chara[id].t_temp = new List<string>() { sp.m_rs.GetCharaText(7, 10) };// 単発用
            // Eight lines from text indices 11 to 18. Unlike the profile calls above, these pass a
            // third argument, which varies per line. The same three-argument form is used for
            // nearly all dialogue below.
            Chara[id].t_suspect = new List<string>() { sp.m_rs.GetCharaText(7, 11, 0) ,
                                                          sp.m_rs.GetCharaText(7, 12, 2) ,
                                                          sp.m_rs.GetCharaText(7, 13, 5) ,
                                                          sp.m_rs.GetCharaText(7, 14, 4) ,
                                                          sp.m_rs.GetCharaText(7, 15, 0) ,
                                                          sp.m_rs.GetCharaText(7, 16, 1) ,
                                                          sp.m_rs.GetCharaText(7, 17, 1) ,
                                                          sp.m_rs.GetCharaText(7, 18, 4)
            };// 疑う
            // A single extra line, text index 19.
            Chara[id].t_suspect_add = new List<string>() { sp.m_rs.GetCharaText(7, 19, 1) };// 疑う追加句
            // Six fetched lines (indices 20 to 25) plus two empty strings make eight entries, the
            // same count as t_suspect above. Removing the trailing empties would leave this list
            // two shorter than t_suspect.
            Chara[id].t_suspect_r = new List<string>() { sp.m_rs.GetCharaText(7, 20, 1),
                                                           sp.m_rs.GetCharaText(7, 21, 5),
                                                           sp.m_rs.GetCharaText(7, 22, 0),
                                                           sp.m_rs.GetCharaText(7, 23, 4),
                                                           sp.m_rs.GetCharaText(7, 24, 1),
                                                           sp.m_rs.GetCharaText(7, 25, 1),
                                                           "", ""// とくになし
            };

            // 疑った理由台詞
            Chara[id].t_suspected0 = new List<string>() { sp.m_rs.GetCharaText(7, 26, 0),
                                                             sp.m_rs.GetCharaText(7, 27, 2)
            };
            // Seven lines from indices 28 to 34. The t1 list that follows takes the next six, 35
            // to 40, so the two lists split one continuous run.
            Chara[id].t_suspect_t0 = new List<string>() { sp.m_rs.GetCharaText(7, 28, 1),
                                                              sp.m_rs.GetCharaText(7, 29, 6),
                                                              sp.m_rs.GetCharaText(7, 30, 4),
                                                              sp.m_rs.GetCharaText(7, 31, 1),
                                                              sp.m_rs.GetCharaText(7, 32, 1),
                                                              sp.m_rs.GetCharaText(7, 33, 4),
                                                              sp.m_rs.GetCharaText(7, 34, 2) };
            Chara[id].t_suspect_t1 = new List<string>() { sp.m_rs.GetCharaText(7, 35, 1),
                                                              sp.m_rs.GetCharaText(7, 36, 2),
                                                              sp.m_rs.GetCharaText(7, 37, 4),
                                                              sp.m_rs.GetCharaText(7, 38, 1),
                                                              sp.m_rs.GetCharaText(7, 39, 4),
                                                              sp.m_rs.GetCharaText(7, 40, 6) };
            // 反論
            Chara[id].t_hanron0 = new List<string>() { sp.m_rs.GetCharaText(7, 41, 5),
                                                           sp.m_rs.GetCharaText(7, 42, 3) };
            // Three single-line lists from indices 43, 44 and 45. Each keeps the List<string> type
            // even with one entry, like the longer lists around them.
            Chara[id].t_hanron1 = new List<string>() { sp.m_rs.GetCharaText(7, 43, 6) };
            Chara[id].t_hanron_t0 = new List<string>() { sp.m_rs.GetCharaText(7, 44, 6) };
            Chara[id].t_hanron_t1 = new List<string>() { sp.m_rs.GetCharaText(7, 45, 4) };

            // Three lines, indices 46 to 48. The reason list right after it also has three (49 to
            // 51), followed by two single-line talk lists at 52 and 53.
            Chara[id].t_trust = new List<string>() {    sp.m_rs.GetCharaText(7, 46, 1),
                                                          sp.m_rs.GetCharaText(7, 47, 0),
                                                          sp.m_rs.GetCharaText(7, 48, 2)};//信じる
            Chara[id].t_trust_r = new List<string>() {  sp.m_rs.GetCharaText(7, 49, 1),
                                                           sp.m_rs.GetCharaText(7, 50, 5),
                                                           sp.m_rs.GetCharaText(7, 51, 1)};//信じた理由
            Chara[id].t_trust_t0 = new List<string>() { sp.m_rs.GetCharaText(7, 52, 0)};//信じた理由会話
            Chara[id].t_trust_t1 = new List<string>() { sp.m_rs.GetCharaText(7, 53, 0)};//信じた理由会話

            // Five consecutive single-line lists take indices 54 to 58, one each, in the order
            // they are assigned.
            Chara[id].t_trusted0 = new List<string>() { sp.m_rs.GetCharaText(7, 54, 6)};//信じた返事
            Chara[id].t_thanron0 = new List<string>() { sp.m_rs.GetCharaText(7, 55, 4)};//信じられた返事
            Chara[id].t_thanron1 = new List<string>() { sp.m_rs.GetCharaText(7, 56, 2)};//信じられたい旨の会話
            Chara[id].t_thanron_t0 = new List<string>() { sp.m_rs.GetCharaText(7, 57, 0)};//信じられたい旨の会話
            Chara[id].t_thanron_t1 = new List<string>() { sp.m_rs.GetCharaText(7, 58, 0)};//信じられたい旨の会話

            // Two lines, indices 59 and 60, both fetched with 0 as the third argument.
            Chara[id].t_hosho = new List<string>() { sp.m_rs.GetCharaText(7, 59, 0),
                                                          sp.m_rs.GetCharaText(7, 60, 0) };//保証してみせる発言
            // Six lines from indices 61 to 66. The miss and get lists below take two each, 67 to
            // 68 and 69 to 70, before the run of single-line lists begins.
            Chara[id].t_hosho_enemy = new List<string>() { sp.m_rs.GetCharaText(7, 61, 4),
                                                               sp.m_rs.GetCharaText(7, 62, 2),
                                                               sp.m_rs.GetCharaText(7, 63, 4),
                                                               sp.m_rs.GetCharaText(7, 64, 5),
                                                               sp.m_rs.GetCharaText(7, 65, 6),
                                                               sp.m_rs.GetCharaText(7, 66, 1)};//保証してみせた際の発言(殺された相手が宇宙人だった場合）
            Chara[id].t_hosho_miss = new List<string>() { sp.m_rs.GetCharaText(7, 67, 4),
                                                              sp.m_rs.GetCharaText(7, 68, 5) };//保証してみせた際の発言（皆殺されちゃった）
            Chara[id].t_hosho_get = new List<string>() { sp.m_rs.GetCharaText(7, 69, 4),
                                                             sp.m_rs.GetCharaText(7, 70, 2) };//保証してみせた際の発言（また同じ人が殺された時）
            // Starts a run of one-line lists that takes indices 71 to 90 in order, one index per
            // field. Only t_shokei breaks the run with two lines, at 76 and 77.
            Chara[id].t_wakare = new List<string>() { sp.m_rs.GetCharaText(7, 71, 3) };//わかれる時
            Chara[id].t_co_req = new List<string>() { sp.m_rs.GetCharaText(7, 72, 0) };//CO確認
            Chara[id].t_tohyo_go = new List<string>() { sp.m_rs.GetCharaText(7, 73, 0) };//投票する番が来た発言(重複)
            Chara[id].t_tohyo_mae = new List<string>() { sp.m_rs.GetCharaText(7, 74, 1) };//投票する番が来た発言(早い時)
            Chara[id].t_tohyo_sai = new List<string>() { sp.m_rs.GetCharaText(7, 75, 0) };//投票する番が来た発言
            // Two lines, indices 76 and 77. Each field in the run around it has one line.
            Chara[id].t_shokei = new List<string>() { sp.m_rs.GetCharaText(7, 76, 2),
                                                           sp.m_rs.GetCharaText(7, 77, 5)};//食い殺される時発言
            Chara[id].t_karare = new List<string>() { sp.m_rs.GetCharaText(7, 78, 4) };//食い殺した後発言
            Chara[id].t_imjinro = new List<string>() { sp.m_rs.GetCharaText(7, 79, 7) };//人狼になった時初めて喋った時
            Chara[id].t_shori = new List<string>() { sp.m_rs.GetCharaText(7, 80, 1) };//夜に勝利条件満たした時言う
            Chara[id].t_tohyo_kurikaeshi = new List<string>() { sp.m_rs.GetCharaText(7, 81, 2) };//投票結果指摘用
            // The vote comment lists come in pairs split by the conditions in the comments. This
            // pair takes indices 82 and 83.
            Chara[id].t_tohyo_jeno = new List<string>() { sp.m_rs.GetCharaText(7, 82, 6) };//<=1専用
            Chara[id].t_tohyo_alive = new List<string>() { sp.m_rs.GetCharaText(7, 83, 5) };//>=2専用

            // Agree and disagree lines for each condition, indices 84 to 87, followed by the
            // after-vote lines at 88 to 90.
            Chara[id].t_tohyo_jeno_ok = new List<string>() { sp.m_rs.GetCharaText(7, 84, 4) };//同意<=1専用
            Chara[id].t_tohyo_jeno_ng = new List<string>() { sp.m_rs.GetCharaText(7, 85, 1) };//非同意<=1専用
            Chara[id].t_tohyo_alive_ok = new List<string>() { sp.m_rs.GetCharaText(7, 86, 0) };//同意>=2専用
            Chara[id].t_tohyo_alive_ng = new List<string>() { sp.m_rs.GetCharaText(7, 87, 1) };//非同意>=2専用
            Chara[id].t_tohyo_jeno_kettei = new List<string>() { sp.m_rs.GetCharaText(7, 88, 6) };//投票が終わった直後用、<=1専用
            Chara[id].t_tohyo_alive_kettei = new List<string>() { sp.m_rs.GetCharaText(7, 89, 1) };//同上、>=2専用
            Chara[id].t_tohyo_hitei = new List<string>() { sp.m_rs.GetCharaText(7, 90, 2) };//同上、追放しない場合全部共通
            // Two lines, indices 91 and 92, which close the vote-related text before the claim
            // lists.
            Chara[id].t_tohyo_dame = new List<string>() { sp.m_rs.GetCharaText(7, 91, 3),
                                                              sp.m_rs.GetCharaText(7, 92, 5) };//投票拒否用


            // Nine lines from indices 93 to 101. Several pass -1 as the third argument where
            // earlier calls pass small non-negative values. t_co_find and t_co_taiko below also
            // have nine entries each, matching this count.
            Chara[id].t_co = new List<string>() { sp.m_rs.GetCharaText(7, 93, -1),
                                                     sp.m_rs.GetCharaText(7, 94, 1),
                                                     sp.m_rs.GetCharaText(7, 95, 1),
                                                     sp.m_rs.GetCharaText(7, 96, 0),
                                                     sp.m_rs.GetCharaText(7, 97, 6),
                                                     sp.m_rs.GetCharaText(7, 98, -1),
                                                     sp.m_rs.GetCharaText(7, 99, -1),
                                                     sp.m_rs.GetCharaText(7, 100, -1),
                                                     sp.m_rs.GetCharaText(7, 101, -1)};//CO

            // Nine lines, indices 102 to 110. Only the second and third use a third argument other
            // than -1.
            Chara[id].t_co_find = new List<string>() { sp.m_rs.GetCharaText(7, 102, -1),
                                                          sp.m_rs.GetCharaText(7, 103, 2),
                                                          sp.m_rs.GetCharaText(7, 104, 1),
                                                          sp.m_rs.GetCharaText(7, 105, -1),
                                                          sp.m_rs.GetCharaText(7, 106, -1),
                                                          sp.m_rs.GetCharaText(7, 107, -1),
                                                          sp.m_rs.GetCharaText(7, 108, -1),
                                                          sp.m_rs.GetCharaText(7, 109, -1),
                                                          sp.m_rs.GetCharaText(7, 110, -1)};//対抗CO

            // Nine lines, indices 111 to 119, again with -1 in most of the third arguments.
            Chara[id].t_co_taiko = new List<string>() { sp.m_rs.GetCharaText(7, 111, -1),
                                                           sp.m_rs.GetCharaText(7, 112, 4),
                                                           sp.m_rs.GetCharaText(7, 113, 5),
                                                           sp.m_rs.GetCharaText(7, 114, -1),
                                                           sp.m_rs.GetCharaText(7, 115, 6),
                                                           sp.m_rs.GetCharaText(7, 116, -1),
                                                           sp.m_rs.GetCharaText(7, 117, -1),
                                                           sp.m_rs.GetCharaText(7, 118, -1),
                                                           sp.m_rs.GetCharaText(7, 119, -1)};//対抗CO時に相手をほのめかす発言

            // Three lines, indices 120 to 122.
            Chara[id].t_co_after = new List<string>() { sp.m_rs.GetCharaText(7, 120, 1),
                                                           sp.m_rs.GetCharaText(7, 121, 0),
                                                           sp.m_rs.GetCharaText(7, 122, 6)};//対抗COを聞いた後の発言

            // Six single-line lists, indices 123 to 128. The s and b lists in the middle pass -1
            // as the third argument.
            Chara[id].t_uranai_o = new List<string>() { sp.m_rs.GetCharaText(7, 123, 5)};//占いリード発言
            Chara[id].t_uranai_s = new List<string>() { sp.m_rs.GetCharaText(7, 124, -1)};//占いリード発言用(村が対象になった)
            Chara[id].t_uranai_b = new List<string>() { sp.m_rs.GetCharaText(7, 125, -1)};//占いリード発言用(人狼が対象になった)
            Chara[id].t_uranai_t = new List<string>() { sp.m_rs.GetCharaText(7, 126, 6)};//占い結果報告成功時発言
            Chara[id].t_uranai_f = new List<string>() { sp.m_rs.GetCharaText(7, 127, 0)};//占い結果報告失敗時発言
            // The only one of the six with no comment of its own; it takes index 128.
            Chara[id].t_uranai_n = new List<string>() { sp.m_rs.GetCharaText(7, 128, 0)};
            // Five single-line lists, indices 129 to 133. The last two carry no comment but
            // continue the same index run.
            Chara[id].t_reibai_s = new List<string>() { sp.m_rs.GetCharaText(7, 129, -1)};// 霊媒
            Chara[id].t_reibai_t = new List<string>() { sp.m_rs.GetCharaText(7, 130, 1)};// 霊媒時の真の時の発言
            Chara[id].t_reibai_f = new List<string>() { sp.m_rs.GetCharaText(7, 131, 0)};// 霊媒時の偽の時の発言
            Chara[id].t_reibai_ft = new List<string>() { sp.m_rs.GetCharaText(7, 132, 1)};
            Chara[id].t_reibai_ff = new List<string>() { sp.m_rs.GetCharaText(7, 133, 0)};

            // Seven single-line lists, indices 134 to 140. This is the last run before the skill
            // lists.
            Chara[id].t_houkoku_s = new List<string>() { sp.m_rs.GetCharaText(7, 134, 1)};//結果報告
            Chara[id].t_houkoku_w = new List<string>() { sp.m_rs.GetCharaText(7, 135, 2)};//結果報告
            Chara[id].t_okuyami = new List<string>() { sp.m_rs.GetCharaText(7, 136, 0)};//追放された
            Chara[id].t_okuyami_n = new List<string>() { sp.m_rs.GetCharaText(7, 137, 6)};
            Chara[id].t_okuyami_f = new List<string>() { sp.m_rs.GetCharaText(7, 138, 4)};
            // Two more single-line lists at indices 139 and 140.
            Chara[id].t_houkoku_req = new List<string>() { sp.m_rs.GetCharaText(7, 139, 0)};
            Chara[id].t_houkoku_not = new List<string>() { sp.m_rs.GetCharaText(7, 140, 0)};

            // Seven slots, with text only at positions 1 and 2 (indices 141 and 142). The empty
            // strings keep those two lines at their positions and fill the list to seven.
            Chara[id].t_skill_sayNingen = new List<string>() { ""// スキル「自分を人間だと言ってみる」
                                                                ,sp.m_rs.GetCharaText(7, 141, 4)
                                                                ,sp.m_rs.GetCharaText(7, 142, 5)
                                                                ,""
                                                                ,""
                                                                ,""
                                                                ,""        };
            // Seven slots, mirror of the one above. Positions 0 to 2 are empty and positions 3 to
            // 6 hold indices 143 to 146.
            Chara[id].t_skill_zatsudan = new List<string>() { ""// スキル「雑談しよう」
                                                                ,""
                                                                ,""
                                                                ,sp.m_rs.GetCharaText(7, 143, 1)
                                                                ,sp.m_rs.GetCharaText(7, 144, 4)
                                                                ,sp.m_rs.GetCharaText(7, 145, 3)
                                                                ,sp.m_rs.GetCharaText(7, 146, 0)        };
            // All seven positions are fetched, indices 147 to 153, so no slot here is empty.
            Chara[id].t_skill_roller = new List<string>() { sp.m_rs.GetCharaText(7, 147, 1)// スキル「ローラー作戦スタート」
                                                                ,sp.m_rs.GetCharaText(7, 148, 4)
                                                                ,sp.m_rs.GetCharaText(7, 149, 3)
                                                                ,sp.m_rs.GetCharaText(7, 150, 0)
                                                                ,sp.m_rs.GetCharaText(7, 151, 6)
                                                                ,sp.m_rs.GetCharaText(7, 152, 5)
                                                                ,sp.m_rs.GetCharaText(7, 153, 1)        };

            // Eight lines, indices 154 to 161. This is the longest skill list in this method.
            Chara[id].t_skill_doTohyo = new List<string>() { sp.m_rs.GetCharaText(7, 154, 4)// スキル「投票する」
                                                                ,sp.m_rs.GetCharaText(7, 155, 0)
                                                                ,sp.m_rs.GetCharaText(7, 156, 1)
                                                                ,sp.m_rs.GetCharaText(7, 157, 5)
                                                                ,sp.m_rs.GetCharaText(7, 158, 0)
                                                                ,sp.m_rs.GetCharaText(7, 159, 6)
                                                                ,sp.m_rs.GetCharaText(7, 160, 0)
                                                                ,sp.m_rs.GetCharaText(7, 161, 1)        };
            // Four lines, indices 162 to 165.
            Chara[id].t_skill_dontTohyo = new List<string>() { sp.m_rs.GetCharaText(7, 162, 1)// スキル「投票しない」
                                                                ,sp.m_rs.GetCharaText(7, 163, 0)
                                                                ,sp.m_rs.GetCharaText(7, 164, 1)
                                                                ,sp.m_rs.GetCharaText(7, 165, 2)        };

            // Three slots: the first is empty, and the next two take indices 166 and 167.
            Chara[id].t_skill_kyoryoku = new List<string>() { ""// スキル「共同で追放にあたる」
                                                                ,sp.m_rs.GetCharaText(7, 166, 6)
                                                                ,sp.m_rs.GetCharaText(7, 167, 0)        };

            // Four lines, indices 168 to 171.
            Chara[id].t_skill_t_kyakushoku = new List<string>() { sp.m_rs.GetCharaText(7, 168, 4)// スキル「客観的に考えてみる」
                                                                ,sp.m_rs.GetCharaText(7, 169, 1)
                                                                ,sp.m_rs.GetCharaText(7, 170, 2)
                                                                ,sp.m_rs.GetCharaText(7, 171, 2)        };

            // This list and the dojo and careful lists below each hold a single empty string, so
            // none of the three is empty as a list. The hangeki list between them holds one
            // fetched line, index 172.
            Chara[id].t_skill_h_uyamuya = new List<string>() { ""// スキル「うやむやに対応する」
                                                                        };
            Chara[id].t_skill_h_hangeki = new List<string>() { sp.m_rs.GetCharaText(7, 172, 2)// スキル「反撃する」
                                                                        };
            Chara[id].t_skill_h_dojo = new List<string>() { ""// スキル「同情を誘う」
                                                                        };
            // Two slots: an empty first position, then index 173.
            Chara[id].t_skill_h_help = new List<string>() { ""// スキル「助けを求める」
                                                                ,sp.m_rs.GetCharaText(7, 173, 6)
                                                                        };
            Chara[id].t_skill_h_careful = new List<string>() { ""// スキル「ちょっと慎重になっておこう」
                                                                        };

            // One line at index 174, the last skill text before the personal lists.
            Chara[id].t_skill_dogeza = new List<string>() { sp.m_rs.GetCharaText(7, 174, 2) // スキル「土下座する」
                                                                        };
            // A list of 20 sub-lists, read by position. Slot 0 holds 17 lines (indices 175 to
            // 191). Slots 1 and 2 hold the fixed literal shown instead of fetched text. Slots 3 to
            // 19 hold one to three fetched lines each, running from 192 to the final index, 226.
            // Inserting a sub-list shifts the positions of every one after it.
            Chara[id].t_personal = new List<List<string>>(){ // 特に理由はない
                                                            new List<string>(){ sp.m_rs.GetCharaText(7, 175, 5)
                                                                                ,sp.m_rs.GetCharaText(7, 176, 6)
                                                                                ,sp.m_rs.GetCharaText(7, 177, 1)
                                                                                ,sp.m_rs.GetCharaText(7, 178, 0)
                                                                                ,sp.m_rs.GetCharaText(7, 179, 0)
                                                                                ,sp.m_rs.GetCharaText(7, 180, 0)
                                                                                ,sp.m_rs.GetCharaText(7, 181, 4)
                                                                                ,sp.m_rs.GetCharaText(7, 182, 1)
                                                                                ,sp.m_rs.GetCharaText(7, 183, 0)
                                                                                ,sp.m_rs.GetCharaText(7, 184, 4)
                                                                                ,sp.m_rs.GetCharaText(7, 185, 0)
                                                                                ,sp.m_rs.GetCharaText(7, 186, 2)
                                                                                ,sp.m_rs.GetCharaText(7, 187, 4)
                                                                                ,sp.m_rs.GetCharaText(7, 188, 0)
                                                                                ,sp.m_rs.GetCharaText(7, 189, 2)
                                                                                ,sp.m_rs.GetCharaText(7, 190, 5)
                                                                                ,sp.m_rs.GetCharaText(7, 191, 1)
                                                            },
                                                            new List<string>(){"|0"},// 好き
                                                            new List<string>(){"|0"},// 嫌い
                                                            new List<string>(){ sp.m_rs.GetCharaText(7, 192, 5)// 超好き
                                                                                ,sp.m_rs.GetCharaText(7, 193, 0)
                                                                                ,sp.m_rs.GetCharaText(7, 194, 101)},

                                                            new List<string>(){ sp.m_rs.GetCharaText(7, 195, 3)// 超嫌い
                                                                                ,sp.m_rs.GetCharaText(7, 196, 1)},

                                                            new List<string>(){ sp.m_rs.GetCharaText(7, 197, 5)// 大好き
                                                                                ,sp.m_rs.GetCharaText(7, 198, 0)
                                                                                ,sp.m_rs.GetCharaText(7, 199, 2)},
                                                            new List<string>(){ sp.m_rs.GetCharaText(7, 200, 4)// 大嫌い
                                                                                ,sp.m_rs.GetCharaText(7, 201, 1)
                                                                                ,sp.m_rs.GetCharaText(7, 202, 0)},

                                                            new List<string>(){sp.m_rs.GetCharaText(7, 203, 0)// とても好き
                                                                                ,sp.m_rs.GetCharaText(7, 204, 1)},

                                                            new List<string>(){ sp.m_rs.GetCharaText(7, 205, 0)// とても嫌い
                                                                                ,sp.m_rs.GetCharaText(7, 206, 1)
                                                                                ,sp.m_rs.GetCharaText(7, 207, 6)},

                                                            new List<string>(){sp.m_rs.GetCharaText(7, 208, 1)},// 好き

                                                            new List<string>(){sp.m_rs.GetCharaText(7, 209, 0)// 嫌い
                                                                                ,sp.m_rs.GetCharaText(7, 210, 6)},

                                                            new List<string>(){sp.m_rs.GetCharaText(7, 211, 0)},// 超・好き

                                                            new List<string>(){sp.m_rs.GetCharaText(7, 212, 1)// 超・嫌い
                                                                                ,sp.m_rs.GetCharaText(7, 213, 4)},

                                                            new List<string>(){sp.m_rs.GetCharaText(7, 214, 0)},// 大・好き

                                                            new List<string>(){sp.m_rs.GetCharaText(7, 215, 6)// 大・嫌い
                                                                                ,sp.m_rs.GetCharaText(7, 216, 4)},

                                                            new List<string>(){sp.m_rs.GetCharaText(7, 217, 1)// 友人
                                                                                ,sp.m_rs.GetCharaText(7, 218, 7)},

                                                            new List<string>(){sp.m_rs.GetCharaText(7, 219, 1)// 頼れる人
                                                                                ,sp.m_rs.GetCharaText(7, 220, 3)},

                                                            new List<string>(){sp.m_rs.GetCharaText(7, 221, 1)// 役に立つ人
                                                                                ,sp.m_rs.GetCharaText(7, 222, 107)},

                                                            new List<string>(){sp.m_rs.GetCharaText(7, 223, 1)// 頼られてる人
                                                                                ,sp.m_rs.GetCharaText(7, 224, 106)},

                                                            new List<string>(){sp.m_rs.GetCharaText(7, 225, 1)// 評価している人
                                                                                ,sp.m_rs.GetCharaText(7, 226, 106)},
                                                              };


        }

        /// <summary>
        /// Sets the starting love list of the character at index 3: 24 entries, one per list
        /// position, all at the neutral 0.5.
        /// </summary>
        public static void SetRakioLove()
        {
            // The ref local aliases the stored element, so the assignment at the end changes
            // Chara[3] itself even if CharaData is a value type. A plain local copy would be
            // changed and then thrown away.
            ref Data.CharaData charaData = ref Data.Chara[3];
            // A new list is built on each call, so love values from an earlier call are replaced,
            // not merged or appended to.
            List<float> list = new List<float>();
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            // Only the love field is written, so this method leaves everything SetRakio stored
            // untouched.
            charaData.love = list;
        }
    }
}
