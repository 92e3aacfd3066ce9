/*
 * Builds the conversation, standing-picture, place and camera-framing steps of the script runner.
 * Most public methods do not act at once: they enqueue Script entries on scriptQueue, whose first
 * delegate performs the action and whose second returns true once nothing more needs waiting on.
 * The screens in m_sb are shared by layer key, and entries reach them only when the queue runs, so
 * call order equals run order. SetNormalSerifu composes these steps into one spoken line.
 * SetClipAnim starts a ClipAnim coroutine per layer, recording it in m_clipAnim, and WaitClipAnim
 * holds the queue until those entries are removed.
 */
using System.Collections;
using System.Collections.Generic;
using application;
using baseEffect.graphics;
using sce.SampleUtil.Input;
using setting;
using UnityEngine;
using Screen = application.Screen;

namespace coreSystem
{
    /// <summary>
    /// スクリプト管理（会話・立ち絵・場所・クリップ）
    /// 会話ウィンドウはレイヤー50、立ち絵はレイヤー20、背景はレイヤー0に置かれます。
    /// </summary>
    public partial class ScriptParser
    {
        // 会話ウィンドウのレイヤーと本文のテキストエリア
        private const uint kInterfaceLayer = 50;
        private const string kTextArea = "test";
        // 立ち絵のレイヤーと、立ち絵を入れ替えるときのフェード用レイヤー
        private const uint kCharaLayer = 20;
        /// <summary>
        /// Target layer of the speaker-change fade; WaitFade in SetNormalSerifu waits on this
        /// layer, not on the faded ones.
        /// </summary>
        private const uint kCharaFadeLayer = 30;
        // 議論で使うダイアログのレイヤー
        private const uint kDialogLayer = 50400;

        // 読み込んでいる場所の背景テクスチャ名
        private string m_placeTexture;

        // クリップアニメーション中のレイヤー（値はアニメーションの番号。新しいアニメーションが古いものを止める）
        private Dictionary<uint, int> m_clipAnim = new Dictionary<uint, int>();
        /// <summary>
        /// Raised once per layer on each SetClipAnim run, so every coroutine gets a unique id to
        /// compare against m_clipAnim.
        /// </summary>
        private int m_clipAnimCount;

        ////--------------------
        ////会話
        ////--------------------

        /// <summary>
        /// 1人分の台詞（スクリプト）。lines[0]が本文、lines[1]があれば表情番号
        /// main: 話者（0は主人公、-2はLeVi、-1は話者なし） tgt: 話しかける相手（-1はなし） pos: 立ち位置（0～2）
        /// b: 読み終わるまで待ってウィンドウを閉じる
        /// b2: 話者はそのまま（立ち絵を入れ替えるフェードをせず、表示中の立ち絵の表情だけを変える）
        /// b3: 今の画角のまま（話者の立ち位置へのクリップをしない）
        /// b4: 話者の立ち絵を出す（イベント絵の場面ではfalse）
        /// </summary>
        public void SetNormalSerifu(int main, int tgt, int pos, List<string> lines, bool b = false, bool b2 = false, bool b3 = false, bool b4 = true)
        {
            int face;
            // Face stays -1 unless there are exactly two lines and the second parses: ["hi","3"]
            // gives 3, while ["hi","x"] or three lines give -1, which leaves the face children
            // untouched.
            if (lines.Count != 2 || !int.TryParse(lines[1], out face))
            {
                face = -1;
            }
            // 主人公とLeViには立ち絵がない
            bool showChara = b4 && main > 0;

            // Without b2, the old picture is faded and every standing picture is hidden, so the
            // new speaker appears alone.
            if (!b2)
            {
                SetFadeScreen(new List<uint> { 0, kCharaLayer }, kCharaFadeLayer, 0.25f, 0, false, false, true);
                UnvisibleAllChara(kCharaLayer);
            }
            if (showChara)
            {
                // Queued rather than called directly so it runs after the hide above; with b2
                // ShowCharaNow skips a hidden picture, though a visible one is still moved to pos.
                scriptQueue.Enqueue(new Script(delegate (float e)
                {
                    ShowCharaNow(main, face, pos, kCharaLayer, b2);
                    return true;
                }, (float e) => true, true));
            }
            if (!b3)
            {
                // With no picture shown (protagonist, LeVi, no speaker, or b4 false), the framing
                // returns to the full screen instead of zooming on a position.
                SetNormalClipAnim(showChara ? pos : -1);
                WaitClipAnim(new List<uint> { 0, kCharaLayer }, true);
            }
            if (!b2)
            {
                WaitFade(new List<uint> { kCharaFadeLayer }, true, true);
            }
            // The window and name tags go up before the text, which is typed out character by
            // character because pop is false.
            SetInterface(kInterfaceLayer, main, tgt, true, true);
            SetText(lines[0], false, kInterfaceLayer, kTextArea);
            if (b)
            {
                // Only with b does the queue hold until the text is done and then close the
                // window; otherwise the window stays open for the next line.
                WaitText(kInterfaceLayer, kTextArea, true);
                HideInterface(kInterfaceLayer, true);
            }
        }

        /// <summary>
        /// 会話ウィンドウに話者の名札と話しかける相手の札を出します（スクリプト）
        /// isPopup: ウィンドウをポップアップさせる isQuest: 読み終わったら次へ進む矢印を出す
        /// </summary>
        public void SetInterface(uint layer, int main, int tgt = -1, bool isPopup = true, bool isQuest = true)
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                InterfaceScreen screen = GetInterfaceScreen(layer);
                if (screen != null)
                {
                    // A missing or non-InterfaceScreen layer is skipped, and the entry still
                    // returns true so the queue does not stall.
                    screen.SetInterface(main, tgt, isPopup, isQuest);
                }
                return true;
            }, (float e) => true, true));
        }

        /// <summary>
        /// テキストエリアに文章を出します（スクリプト）。pop: 一文字ずつではなく一度に出す
        /// </summary>
        public void SetText(string text, bool pop = false, uint layer = kInterfaceLayer, string area = kTextArea)
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                // An unknown layer or area key makes this a no-op; the area is made visible before
                // the text is set.
                if (m_sb.ContainsKey(layer) && m_sb[layer].m_textAreaMap.ContainsKey(area))
                {
                    m_sb[layer].m_textAreaMap[area].SetVisible(true);
                    m_sb[layer].SetText(area, text, pop);
                }
                return true;
            }, (float e) => true, true));
        }

        /// <summary>
        /// テキストエリアの表示が終わるまで待ちます（スクリプト）。決定で残りを一度に表示します
        /// </summary>
        public void WaitText(uint layer = kInterfaceLayer, string area = kTextArea, bool b = false)
        {
            // Shared by both delegates of this one entry and reset when the entry starts, so a
            // press is only read from the second check onward.
            bool started = false;
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                started = false;
                return true;
            }, delegate (float e)
            {
                if (!m_sb.ContainsKey(layer) || !m_sb[layer].m_textAreaMap.ContainsKey(area))
                {
                    // A missing layer or area ends the wait at once rather than blocking the
                    // queue.
                    return true;
                }
                TextArea textArea = m_sb[layer].m_textAreaMap[area];
                // 待ち始めたフレームの決定は前の待ちで使われたもの
                if (started && (m_controllerContext.IsButtonPressed(ControllerContext.kButtonCircle) || m_controllerContext.IsMouseEnterPressed()))
                {
                    // Setting skip makes the area show the rest of its text at once; Finished then
                    // decides when the wait ends.
                    textArea.skip = true;
                }
                started = true;
                return textArea.Finished();
            }, b));
        }

        /// <summary>
        /// 会話ウィンドウを閉じます（スクリプト）。残っていた台詞はメッセージログに送られます
        /// </summary>
        public void HideInterface(uint layer = kInterfaceLayer, bool b = true)
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                InterfaceScreen screen = GetInterfaceScreen(layer);
                if (screen != null)
                {
                    screen.HideInterface();
                }
                return true;
            }, (float e) => true, b));
        }

        private InterfaceScreen GetInterfaceScreen(uint layer)
        {
            // The as-cast yields null when the layer holds a screen of another type, and callers
            // treat that as nothing to do.
            return m_sb.ContainsKey(layer) ? m_sb[layer] as InterfaceScreen : null;
        }

        /// <summary>
        /// 議論中のメッセージをダイアログで出し、決定で閉じます（スクリプト）
        /// </summary>
        public void ShowDiscussMes(string message, uint layer)
        {
            // The line count is newline count plus one, for example "a\nb" gives 2.
            SetDialogScreen(layer, message, message.Split('\n').Length, false);
        }

        /// <summary>
        /// コールドスリープのダイアログ（スクリプト）。今日コールドスリープした者の名前を出し、決定で閉じます
        /// </summary>
        public void ShowColdDialogue()
        {
            // The names are gathered when this method is called, not when the queue reaches the
            // dialog, so later changes to gd are not seen.
            gnosia.GameData gd = gnosia.Data.gd;
            List<string> names = new List<string>();
            for (int i = 0; i < gd.baseData.totalNum; i++)
            {
                // shokeiListには日付-1が入っている
                if (gd.chara[i].doa == Setting.Doa.doa_Shokei && gd.baseData.shokeiList[i] == gd.baseData.day - 1)
                {
                    names.Add(gnosia.Data.Chara[gd.chara[i].id].name);
                }
            }
            // With no match, no dialog is queued at all.
            if (names.Count > 0)
            {
                SetDialogScreen(kDialogLayer, string.Join("\n", names), names.Count, false);
            }
        }

        /// <summary>
        /// 解放し忘れのチェック（スクリプト）。ロードフェーズと場所の背景以外のテクスチャが残っていればログに出します
        /// </summary>
        public void CheckNoRelease()
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                // One texture is allowed for the loaded place: with 3 textures and a place loaded,
                // the warning reports 2.
                int textureNum = m_rs.GetTextureNum() - ((m_placeTexture != null) ? 1 : 0);
                if (textureNum > 0)
                {
                    Debug.LogWarning("CheckNoRelease: " + textureNum + " texture(s) not released");
                }
                return true;
            }, (float e) => true, true));
        }

        /// <summary>
        /// 信頼度でBGMを変えます（スクリプト）
        /// 投票前（状態9）か、生きている乗員から主人公への信頼の平均が0.4未満（疑われている）なら緊迫した曲bgm00、そうでなければ議論の曲bgm01
        /// </summary>
        public void ChangeBgmWithTrust()
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                gnosia.GameData gd = gnosia.Data.gd;
                float trust = 0.0f;
                int num = 0;
                // Index 0, the protagonist, is skipped; bit i of peopleFlg[0] selects who is
                // counted.
                for (int i = 1; i < gd.baseData.totalNum; i++)
                {
                    if ((gd.peopleFlg[0] >> i & 1) != 0)
                    {
                        trust += gd.GetInsideTrust(i, 0);
                        num++;
                    }
                }
                // The num check avoids dividing by zero; with nobody counted only state 9 picks
                // bgm00. Example: trust sum 1.0 over 3 people averages about 0.33, below 0.4, so
                // bgm00.
                bool tense = gd.baseData.state == 9 || (num > 0 && trust / num < 0.4f);
                m_sm.PlayBgm(tense ? "bgm00" : "bgm01", 2.0f, 1.0f);
                return true;
            }, (float e) => true, true));
        }

        ////--------------------
        ////立ち絵
        ////--------------------

        /// <summary>
        /// 立ち絵を表情つきで立ち位置（0～2）に出します（スクリプト）。useClip: 立ち位置へクリップする
        /// person: 乗員の番号（0の主人公は立ち絵なし）
        /// </summary>
        public void ShowChara(int person, int face, int pos, uint layer = kCharaLayer, bool useClip = false)
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                ShowCharaNow(person, face, pos, layer, false);
                return true;
            }, (float e) => true, true));
            if (useClip)
            {
                // The framing change is queued after the show entry, and this method queues no
                // wait for it to finish.
                SetNormalClipAnim(pos);
            }
        }

        /// <summary>
        /// 立ち絵をすべて隠します（スクリプト）。exceptP: 隠さない乗員
        /// </summary>
        public void UnvisibleAllChara(uint layer = kCharaLayer, int exceptP = -1)
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                if (m_sb.ContainsKey(layer))
                {
                    // With exceptP -1 or out of range this is null, so every sprite in the layer,
                    // not only character bodies, is hidden.
                    Sprite2dEffectArg except = GetCharaSprite(exceptP, layer);
                    foreach (Sprite2dEffectArg sprite in m_sb[layer].m_spriteMap.Values)
                    {
                        if (sprite != except)
                        {
                            sprite.SetVisible(false);
                        }
                    }
                }
                return true;
            }, (float e) => true, true));
        }

        /// <summary>
        /// キャラの立ち絵を別のシート（衣装違いなど）に差し替えます（即時）。b: シートに表情がある
        /// </summary>
        public void ChangeCharaTexture(uint chara, string textureName, uint depth = 10, uint layer = kCharaLayer, bool b = true)
        {
            Screen screen = m_sb[layer];
            // The sprite key is 100 times the value given; an existing sprite with that key is
            // removed so the new sheet replaces it.
            uint key = 100 * chara;
            if (screen.m_spriteMap.ContainsKey(key))
            {
                screen.RemoveTexture(key);
            }
            // CharaScreenと同じ並びと大きさで、下端を画面の下端にそろえる
            screen.SetPackedTexture(0, screen.transform, textureName, "body", key, depth, new Vector2(-200 + 50f * chara, 0f), null, m_rs.uiCharaDefaultMat, b);
            Sprite2dEffectArg body = screen.m_spriteMap[key];
            body.SetSize(0.7f);
            // The y offset is the display height minus the scaled picture height, which puts the
            // picture's bottom edge on the screen's bottom edge.
            body.SetDisplayOffsetY(m_rs.m_displaySize.height - body.GetSizeInDisplay().y * body.GetSize() * GraphicsContext.m_textureRatio);
        }

        /// <summary>
        /// 1枚絵を立ち位置（0～2）にxOffだけずらして出します（即時）
        /// </summary>
        public void SetCharaSingleTexture(int key, string textureName, uint pos, float xOff, uint layer = kCharaLayer)
        {
            Screen screen = m_sb[layer];
            screen.SetTexture(0, screen.transform, (uint)key, textureName);
            Sprite2dEffectArg sprite = screen.m_spriteMap[(uint)key];
            Vector2 size = sprite.GetSizeInDisplay() * GraphicsContext.m_textureRatio;
            // The picture is centred at a quarter of the display width times pos+1, shifted by
            // xOff, and bottom-aligned; unlike ShowCharaNow, the sprite's own size factor is not
            // applied.
            sprite.SetDisplayOffset(new Vector2(m_rs.m_displaySize.width / 4.0f * (pos + 1) - size.x / 2 + xOff, m_rs.m_displaySize.height - size.y));
            sprite.SetVisible(true);
        }

        // 乗員の立ち絵（キー100×キャラID）
        private Sprite2dEffectArg GetCharaSprite(int person, uint layer)
        {
            // Person 0, negative or out-of-range indices, and an unknown layer give null, which
            // callers treat as no picture.
            if (person <= 0 || person >= gnosia.Data.gd.chara.Count || !m_sb.ContainsKey(layer))
            {
                return null;
            }
            // The key uses the character's id, not the index: a person whose id is 5 uses key 500.
            uint key = 100 * (uint)gnosia.Data.gd.chara[person].id;
            return m_sb[layer].m_spriteMap.ContainsKey(key) ? m_sb[layer].m_spriteMap[key] : null;
        }

        // 立ち絵を出します（即時）。onlyVisible: 表示中の立ち絵の表情だけを変える
        private void ShowCharaNow(int person, int face, int pos, uint layer, bool onlyVisible)
        {
            Sprite2dEffectArg body = GetCharaSprite(person, layer);
            // With onlyVisible set, a hidden picture is left hidden and untouched.
            if (body == null || (onlyVisible && !body.GetVisible()))
            {
                return;
            }
            // A negative pos keeps the current x position.
            if (pos >= 0)
            {
                // 立ち位置0～2は画面幅の1/4、2/4、3/4が中心
                body.SetDisplayOffsetX(m_rs.m_displaySize.width / 4.0f * (pos + 1) - body.GetSizeInDisplay().x * body.GetSize() * GraphicsContext.m_textureRatio / 2);
            }
            if (face >= 0)
            {
                // 表情は体の子。100番台は下2桁の表情
                for (int i = 0; i < body.children.Count; i++)
                {
                    // Only the child at face % 100 is shown, so 105 shows child 5; a face at or
                    // beyond the child count hides every face.
                    body.children[i].SetVisible(i == face % 100);
                }
            }
            body.SetVisible(true);
        }

        ////--------------------
        ////場所
        ////--------------------

        /// <summary>
        /// 場所の背景を読み込みます（スクリプト）。背景画面（BgScreen）はplaceImgNumの背景を出します
        /// select: 乗員のいる場所（baseData.place）もその場所にする。falseはイベントで見せるだけ
        /// </summary>
        public void LoadPlace(int place, bool select = true)
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                // 読み込んでおく場所は1つ
                if (m_placeTexture != null)
                {
                    // The previous place is unloaded before the new one is loaded, keeping
                    // m_placeTexture as the single loaded place.
                    m_rs.UnloadTexture(m_placeTexture);
                }
                m_placeTexture = Setting.PlaceImg[place];
                m_rs.LoadTexture(m_placeTexture);
                // placeImgNum is set on every call; only with select is baseData.place changed,
                // cast to a byte.
                gnosia.Data.gd.placeImgNum = place;
                if (select)
                {
                    gnosia.Data.gd.baseData.place = (byte)place;
                }
                return true;
            }, (float e) => true, true));
        }

        /// <summary>
        /// 場所の背景を解放します（スクリプト）
        /// </summary>
        public void UnloadPlace()
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                if (m_placeTexture != null)
                {
                    m_rs.UnloadTexture(m_placeTexture);
                    // Clearing the name stops CheckNoRelease from discounting a texture that is
                    // gone, and makes a second call harmless.
                    m_placeTexture = null;
                }
                return true;
            }, (float e) => true, true));
        }

        ////--------------------
        ////クリップ（画角）
        ////--------------------

        /// <summary>
        /// 標準の画角（スクリプト）。pos（0～2）の話者に寄り、-1で画面全体に戻します
        /// </summary>
        public void SetNormalClipAnim(int pos = -1)
        {
            // Both rects are 600 by 337.5 at y 60; x runs 0, 180, 360 for the background and -60,
            // 180, 420 for pictures, over 0.4 seconds easing out.
            if (pos >= 0)
            {
                // 背景は180、立ち絵は240ずつ横にずらす
                SetClipAnim(new List<uint> { 0 }, new Vector4(180 * pos, 60, 600, 337.5f), 0.4f, -2.5f, true, null, true);
                SetClipAnim(new List<uint> { kCharaLayer }, new Vector4(-60 + 240 * pos, 60, 600, 337.5f), 0.4f, -2.5f, true, null, true);
            }
            else
            {
                // Any negative pos returns both layers to the full display rect.
                SetClipAnim(new List<uint> { 0, kCharaLayer }, FullClip(), 0.4f, -2.5f, true, null, true);
            }
        }

        /// <summary>
        /// レイヤーの画角を矩形（x, y, 幅, 高さ）へ動かします（スクリプト）
        /// centerX: かける秒数（0で即時） centerY: 動きの曲線（1で等速、1より大きいと加速、負なら減速）
        /// start: 開始の矩形（nullなら今の画角） saveClip: ゲームの画角（tClipPos）として記録する
        /// </summary>
        public void SetClipAnim(List<uint> layers, Vector4 rect, float centerX = 0.0f, float centerY = 1.0f, bool wait = false, Vector4? start = null, bool saveClip = true)
        {
            scriptQueue.Enqueue(new Script(delegate (float e)
            {
                foreach (uint layer in layers)
                {
                    // Overwriting the layer's id makes an older coroutine on that layer see a
                    // mismatch and stop on its next frame.
                    int id = ++m_clipAnimCount;
                    m_clipAnim[layer] = id;
                    // The start is the given rect, else the layer's current framing read back from
                    // its transform, else the full display.
                    Vector4 from = start ?? (m_sb.ContainsKey(layer) ? GetClip(m_sb[layer]) : FullClip());
                    StartCoroutine(ClipAnim(layer, id, from, rect, centerX, centerY));
                }
                if (saveClip)
                {
                    // The stored framing is the target rect, written before the animation gets
                    // there.
                    gnosia.Data.gd.tClipPos = rect;
                }
                return true;
            }, (float e) => true, wait));
        }

        /// <summary>
        /// クリップアニメーションが終わるまで待ちます（スクリプト）
        /// </summary>
        public void WaitClipAnim(List<uint> layers, bool wait = false)
        {
            scriptQueue.Enqueue(new Script((float e) => true, delegate (float e)
            {
                foreach (uint layer in layers)
                {
                    // A layer stays in m_clipAnim until its newest animation finishes, so a
                    // restarted animation extends this wait.
                    if (m_clipAnim.ContainsKey(layer))
                    {
                        return false;
                    }
                }
                return true;
            }, wait));
        }

        private IEnumerator ClipAnim(uint layer, int id, Vector4 from, Vector4 to, float sec, float curve)
        {
            float time = 0.0f;
            while (m_clipAnim.ContainsKey(layer) && m_clipAnim[layer] == id)
            {
                time += Time.deltaTime;
                // A duration of 0 gives t = 1 on the first frame, so the clip jumps to the target
                // and the entry is removed at once.
                float t = (sec > 0.0f) ? Mathf.Min(1.0f, time / sec) : 1.0f;
                // A positive curve gives t raised to that power; a negative one eases out: with
                // -2.5 and t = 0.5, r = 1 - 0.5^2.5 ≈ 0.82.
                float r = (curve >= 0.0f) ? Mathf.Pow(t, curve) : 1.0f - Mathf.Pow(1.0f - t, -curve);
                if (m_sb.ContainsKey(layer))
                {
                    SetClip(m_sb[layer], new Vector4(from.x + (to.x - from.x) * r, from.y + (to.y - from.y) * r, from.z + (to.z - from.z) * r, from.w + (to.w - from.w) * r));
                }
                // The entry is removed even if the layer has no screen, so WaitClipAnim cannot
                // hang on a missing layer.
                if (t >= 1.0f)
                {
                    m_clipAnim.Remove(layer);
                    yield break;
                }
                yield return null;
            }
        }

        private Vector4 FullClip()
        {
            return new Vector4(0, 0, m_rs.m_displaySize.width, m_rs.m_displaySize.height);
        }

        // 画角はスクリーンの拡大と位置で表します（表示座標→キャンバス座標は4/3倍、yは上向き）
        private Vector4 GetClip(Screen screen)
        {
            Vector3 scale = screen.transform.localScale;
            Vector3 position = screen.transform.localPosition;
            // Inverse of SetClip: scale 2 with position.x -480 gives back x = 480 / 2 * 3 / 4 =
            // 180.
            return new Vector4(-position.x / scale.x / 4 * 3, position.y / scale.y / 4 * 3, m_rs.m_displaySize.width / scale.x, m_rs.m_displaySize.height / scale.y);
        }

        private void SetClip(Screen screen, Vector4 rect)
        {
            float scaleX = m_rs.m_displaySize.width / rect.z;
            float scaleY = m_rs.m_displaySize.height / rect.w;
            screen.transform.localScale = new Vector3(scaleX, scaleY, 1.0f);
            // Scale is display size over rect size; with a display 1200 wide, a rect 600 wide at x
            // 180 gives scale 2 and position.x = -180 * 2 * 4 / 3 = -480, while a larger rect.y
            // moves the screen up.
            screen.transform.localPosition = new Vector3(-rect.x * scaleX / 3 * 4, rect.y * scaleY / 3 * 4, 0.0f);
        }
    }
}
