/*
 * Shows a message one character at a time on a fixed set of TextMeshPro lines. SetParam must run
 * first, because it clones textBase once per line and builds the per-line lists. SetText clears
 * the area and splits the message on newlines. It wraps long lines, carrying yellow color tags
 * across each cut, drops lines past maxLine, and can record the kept lines to the message log.
 * Each MyUpdate call then advances a revealed-character count by elapsed time, spreads it across
 * the lines through strNowList and redraws the changed lines. Finished reports done once every
 * line is shown and a further wait has passed.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using resource;
using setting;
using application;
using UnityEngine.UI;
using System;

namespace coreSystem
{
    public class TextArea : MonoBehaviour
    {
        public TMP_Text textBase;

        // メンバへのアクセス
        public int maxLine = 3;

        /// <summary>
        /// Index of the last line being revealed; -1 means nothing is shown. After a full reveal,
        /// MyUpdate leaves it equal to the line count, which Finished checks.
        /// </summary>
        public int nowLine = -1;

        public float height = 36;

        public int maxLength = 20;

        public bool visible = true;

        // -- TMProのTextコンポーネント
        public List<TMP_Text> textSpriteList;

        // -- 表示する文字列のインデックス
        public List<int> strNowList;

        // -- １行ずつに分解された文字列
        public List<string> strList;

        // -- タイマーでskip、trueなら表示が終わっていたらreturn
        public bool skip;

        // -- 行に変更があったか
        public List<bool> changeArray;

        // -- 表示座標
        public Vector2 position;

        // -- フォント名
        public string textureName;

        /// <summary>
        /// Font asset given to every line clone and read by the width and height helpers.
        /// </summary>
        public TMP_FontAsset font;

        // -- 文字色
        public List<Vector4> color;

        // -- 奥行き
        public int depth;

        // -- 表示位置から文字を出す方向
        public TextAlign textAlign;

        // -- 文字の大きさ
        public float size;

        // -- ログです、ChangeTextの中で記録する
        public int logType;

        /// <summary>
        /// Milliseconds per revealed character; 0 shows the whole message at once. SetParam and
        /// ClearText overwrite it.
        /// </summary>
        private int showTime = 200; // 一文字を出すのにかかるミリ秒

        /// <summary>
        /// Milliseconds the fully shown text lingers before Finished turns true. It is always reset
        /// to four times showTime, so 200 gives 800.
        /// </summary>
        private int waitAfterHyoji = 300; // 表示が終わってからnotStrする前のウェイト

        /// <summary>
        /// Number of characters already revealed, counted across all lines in order. Reaching
        /// lastPos marks the message as fully shown.
        /// </summary>
        private int posOld;
        /// <summary>
        /// Target character count for this update; the gap between posOld and posNow is what gets
        /// revealed.
        /// </summary>
        private int posNow;

        // -- [ms]
        private float timer;

        /// <summary>
        /// Point size per language, indexed by Setting.language, so that value must be 0 to 2.
        /// </summary>
        private int[] fontSize = new int[3] { 47, 47, 47 };

        //改行禁止文字（行頭禁止文字）
        private const string kinsoku_first = ",）)]｝、〕〉》」』】〙〗〟’”｠»ゝゞーァィゥェォッャュョヮヵヶぁぃぅぇぉっゃゅょゎゕゖㇰㇱㇲㇳㇴㇵㇶㇷㇸㇹㇷ゚ㇺㇻㇼㇽㇾㇿ々〻‐゠–〜～?!‼⁇⁈⁉・…:;/。.";

        //改行禁止文字（行末禁止文字）
        private const string kinsoku_last = "";

        //改行禁止文字（句点）文章の途中に来たら行末禁止文字より優先
        private const string kinsoku_kuten = "。、.,";

        //ここはたぶん触らなくて良いです
        private const int lastPos = 10000;

        /// <summary>
        /// Set once through the static Initialize and shared by every TextArea.
        /// </summary>
        private static GraphicsContext m_graphicsContext;

        private static ResourceManager m_resourceManager;

        // スクリーンと一緒に破棄されたときにメインスレッドで後片付けする
        private void OnDestroy()
        {
            // Logs and clears the current message, then destroys the per-line clones.
            MyFinalize();
        }

        /// <summary>
        /// Must run before SetText or MyUpdate, since it builds the line clones and the per-line
        /// lists. Every line gets the same color and the point size from the language table.
        /// </summary>
        public void SetParam(int length, int line, float height, Vector2 position, int showtime, int depth, TMP_FontAsset font, TextAlign textAlign, Vector4 color)
        {
            maxLength = length;
            maxLine = line;
            this.height = height;
            this.position = position;
            this.showTime = showtime;
            this.depth = depth;
            this.font = font;
            this.color = new List<Vector4>();
            this.textAlign = textAlign;
            // The post-display wait is four times the per-character time; for example, a showtime
            // of 50 gives a 200 ms wait.
            waitAfterHyoji = showTime * 4;
            size = 1f;

            timer = 0.0f;

            changeArray = new List<bool>();
            // One changed flag per line, all false until MyUpdate reveals characters.
            for (int i = 0; i < maxLine; i++)
                changeArray.Add(false);

            strList = new List<string>();
            strList.Clear();

            // TMProのTextコンポーネントを複製しtextSpriteを次々追加
            textSpriteList = new List<TMP_Text>();
            textSpriteList.Clear();
            // Each clone is parented to this transform, made active and excluded from raycasts.
            // The color list gets one copy of the color per line.
            for (int i = 0; i < maxLine; i++)
            {
                TMP_Text newText = Instantiate(textBase,transform);
                newText.raycastTarget = false;
                newText.gameObject.SetActive(true);
                newText.fontSize = fontSize[Setting.language];
                textSpriteList.Add(newText);
                this.color.Add(color);
            }
            logType = 0;

            visible = true;

            for (int i = 0; i < maxLine; i++)
            {
                textSpriteList[i].font = this.font;
                textSpriteList[i].color = new Color(this.color[i].x, this.color[i].y, this.color[i].z, this.color[i].w);

                // --テキストボックスの中心を指定
                switch (this.textAlign)
                {
                    // All pivots sit on the top edge, so SetFromLeftUpper places a line's
                    // top-left, top-right or top-center point.
                    case TextAlign.k_text_Left:
                        textSpriteList[i].rectTransform.pivot = new Vector2(0, 1);
                        break;

                    case TextAlign.k_text_Right:
                        textSpriteList[i].rectTransform.pivot = new Vector2(1, 1);
                        break;

                    case TextAlign.k_text_Center:
                        textSpriteList[i].rectTransform.pivot = new Vector2(0.5f, 1);
                        break;
                }
            }
        }

        /// <summary>
        /// Stores the two references in static fields, so the last call applies to every instance.
        /// </summary>
        public static void Initialize(GraphicsContext graphicContext, ResourceManager resourceManager)
        {
            m_graphicsContext = graphicContext;
            m_resourceManager = resourceManager;
        }

        /// <summary>
        /// ClearText indexes the clones, so it runs before they are destroyed; the lists are
        /// emptied afterwards.
        /// </summary>
        public void MyFinalize()
        {
            ClearText(0, true);

            foreach (var text in textSpriteList)
            {
                Destroy(text.gameObject);
            }

            textSpriteList.Clear();
            changeArray.Clear();
        }

        /// <summary>
        /// Advances the reveal by Time.deltaTime converted to milliseconds, and always returns 1.
        /// Nothing happens while the area is hidden or has no text. Once posOld reaches lastPos,
        /// only the timer keeps running, and Finished waits on that timer.
        /// </summary>
        public int MyUpdate(float _ellapseSec)
        {
            float deltaTime = Time.deltaTime;

            if (visible && strList.Count > 0)
            {
                if (posOld < lastPos)
                {
                    // 先にskipとshowtimeは確認する。
                    if (showTime == 0 || skip)
                    {
                        // Jumping to lastPos reveals every remaining character in this call.
                        posNow = lastPos;

                        // A skip also adds the post-display wait at once, so Finished turns true
                        // in the same update that completes the text.
                        if (skip)
                        {
                            skip = false;
                            timer += waitAfterHyoji;
                        }
                    }
                    else
                    {
                        // for(時間は正確ではない)
                        timer += deltaTime * 1000;
                        // Whole characters that are due get added and the remainder is kept. For
                        // example, showTime 200 and a timer of 450 reveal 2 characters and leave
                        // 50 ms.
                        if (timer >= showTime)
                        {
                            posNow += (int)(timer / showTime);
                            timer = timer % showTime;
                        }
                    }

                    if (posNow > posOld)
                    {
                        int i = 0;
                        int add = 0;
                        // 表示するテキストを作成
                        for (; i < maxLine && i < strList.Count; i++)
                        {
                            // 過ぎている場合は次の行のチェックをしに行く
                            if (posOld - add > strList[i].Length)
                            {
                                // This line was fully shown before this update, so only its length
                                // is added.
                                add += strList[i].Length;
                            }
                            else
                            {
                                // Characters of this line already shown. A negative value means
                                // the reveal has not reached this line yet, so it starts at 0.
                                int offset = posOld - add;
                                if (offset < 0)
                                    offset = 0;
                                // The new position ends inside this line: add the new characters
                                // and stop, leaving later lines untouched.
                                if (posNow - add <= strList[i].Length)
                                {
                                    strNowList[i] += ((posNow - add) - offset);
                                    changeArray[i] = true;
                                    break;
                                }
                                else if (posOld - add <= strList[i].Length)
                                {
                                    // The new position runs past this line, so it is filled
                                    // completely and the scan moves on.
                                    strNowList[i] = strList[i].Length;
                                    changeArray[i] = true;
                                    add += strList[i].Length;
                                }
                            }
                        }
                        // 最大行数を超えたら次のメッセージへ
                        if (i == maxLine || i == strList.Count)
                            posNow = lastPos;

                        // If the loop ended without a break, every line is full. In that case
                        // posNow was set to lastPos and nowLine holds the line count, which
                        // Finished compares with strNowList.
                        nowLine = i;

                        // 表示の有無を設定
                        for (int j = 0; j < maxLine; j++)
                        {
                            // Lines up to nowLine are shown, and each is redrawn when GetChanged
                            // reports and clears its flag. Later lines stay hidden, and with
                            // nowLine at maxLine every line is shown.
                            if (j <= nowLine)
                            {
                                textSpriteList[j].gameObject.SetActive(true);
                                if (GetChanged(j))
                                    UpdateText(this, j);
                            }
                            else
                                textSpriteList[j].gameObject.SetActive(false);
                        }
                    }

                    // 処理が完了したのでposに記録
                    posOld = posNow;
                }
                else
                {
                    // 時間计算
                    timer += deltaTime * 1000;
                }
            }

            return 1;
        }

        /// <summary>
        /// Resets the reveal and empties every line; the clones from SetParam must exist. When
        /// shouldLog is set, MessageLog.RegistLog runs first with the current logType. A positive
        /// msgSpeed replaces the per-character time and the wait, so 50 gives a 200 ms wait; 0 or
        /// less keeps both.
        /// </summary>
        public void ClearText(int msgSpeed = 0, bool shouldLog = true)
        {
            if(shouldLog)
                MessageLog.RegistLog((messageLogType)logType);
            timer = 0.0f;
            posOld = 0;
            posNow = 0;
            for (int i = 0; i < maxLine; i++)
            {
                textSpriteList[i].text = "";
                textSpriteList[i].gameObject.SetActive(false);
                this.changeArray[i] = false;
            }
            strList.Clear();
            strNowList.Clear();
            nowLine = -1;
            skip = false;

            if (msgSpeed > 0)
            {
                showTime = msgSpeed;
                waitAfterHyoji = showTime * 4;
            }
        }

        /// <summary>
        /// Replaces the message and rewrites str in place with the wrapped, truncated lines, each
        /// ending in a newline. skipping makes the next MyUpdate show everything at once.
        /// </summary>
        public void SetText(ref string str, bool skipping = false, bool shouldLog = true)
        {
            ClearText(0, shouldLog);

            skip = skipping;
            // With logging on, ClearText has already called RegistLog; UnregistLog follows, both
            // before the new lines are recorded at the end.
            if(shouldLog)
                MessageLog.UnregistLog((messageLogType)logType);
            // タグで行ごとに分解
            string[] str1 = str.Split('\n');
            int i;
            // Split always yields at least one element, so the do-while loops below have a line to
            // start on; an empty message gives one empty line.
            for (i = 0; i < str1.Length; i++)
            {
                strList.Add(str1[i]);
            }

            // i walks strList while wrapping inserts new lines after it, so each inserted
            // remainder is checked and wrapped again on a later pass.
            i = 0;

            // 和文の場合
            if (Setting.language == (int)system.LanguageType.Japanese)
            {
                // Japanese text: the yellow tag pair is removed and its found indexes kept, so the
                // length check runs without the tags. The tags are put back after any cut.
                do
                {
                    int colorPos = strList[i].IndexOf("<color=\"yellow\">");
                    int colorEndPos = strList[i].IndexOf("</color>");
                    if (colorPos != -1)
                    {
                        this.strList[i] = strList[i].Replace("<color=\"yellow\">", "");
                    }
                    if (colorEndPos != -1)
                    {
                        this.strList[i] = strList[i].Replace("</color>", "");
                    }

                    // -- 強制改行
                    bool notYet = false;
                    // Cuts after the last space within the first maxLength characters, or hard at
                    // maxLength if there is no space. For example, with maxLength 20, a
                    // 30-character line with no space keeps 20 characters and inserts the other 10
                    // as the next line.
                    if (strList[i].Length > maxLength)
                    {
                        // -- バックして空白を探す
                        int j = maxLength - 1;
                        // Set when the backward search finds no space.
                        bool all = false;
                        while (strList[i][j] != ' ')
                        {
                            // -- 空白が行い場合はmaxLength単位で切っていく
                            j--;
                            // The search ran off the front of the line, so it falls back to a hard
                            // cut.
                            if (j < 0)
                            {
                                j = maxLength - 1;
                                all = true;
                                break;
                            }
                        }
                        if (all == false)
                        {
                            // The space stays at the end of this line, and the text after it
                            // becomes the next line.
                            string strNew = strList[i].Substring(j + 1);
                            //文字列の削除
                            strList[i] = strList[i].Remove(j + 1, strNew.Length);

                            // 終端に半角スペースを追加
                            strNew.Insert(strNew.Length, " ");
                            strList.Insert(i + 1, strNew);
                            notYet = true;
                        }
                        else
                        {
                            //文字列の切り取り
                            string strNew = strList[i].Substring(j + 1);
                            //文字列の削除
                            strList[i] = strList[i].Remove(j + 1, strNew.Length);
                            strList.Insert(i + 1, strNew);
                            notYet = true;
                        }


                        // -- カラータグを再度セット
                        if (colorPos != -1)
                        {
                            // The opening tag goes back at its original index in the shortened
                            // line.
                            strList[i] = strList[i].Insert(colorPos, "<color=\"yellow\">");
                            colorPos = -1;
                        }

                        if (colorEndPos != -1)
                        {
                            if (!notYet)
                            {
                                strList[i] = strList[i].Insert(colorEndPos, "</color>");

                            }
                            else
                            {
                                // After a cut, the closing tag is appended to the end of the new
                                // next line and an opening tag is prefixed to it, so the color
                                // continues across the break.
                                int size = strList[i + 1].Length;
                                strList[i + 1] = strList[i + 1].Insert(size, "</color>");
                                strList[i + 1] = "<color=\"yellow\">" + strList[i + 1];
                            }
                            colorEndPos = -1;
                        }
                    }

                    // -- タグの閉じ忘れをチェック
                    if (colorPos != -1)
                    {
                        // A line that was not cut gets back any tag removed above, at the index
                        // where it was found.
                        strList[i] = strList[i].Insert(colorPos, "<color=\"yellow\">");
                        colorPos = -1;
                    }
                    if (colorEndPos != -1)
                    {
                        strList[i] = strList[i].Insert(colorEndPos, "</color>");
                        colorEndPos = -1;
                    }

                } while (++i < strList.Count);
            }
            else
            {
                // Other languages: the same tag handling, but cuts follow the line-start and
                // punctuation rules in the kinsoku strings instead of spaces.
                do
                {
                    int colorPos = strList[i].IndexOf("<color=\"yellow\">");
                    int colorEndPos = strList[i].IndexOf("</color>");
                    if (colorPos != -1)
                    {
                        this.strList[i] = strList[i].Replace("<color=\"yellow\">", "");
                    }
                    if (colorEndPos != -1)
                    {
                        strList[i] = strList[i].Replace("</color>", "");
                    }

                    // -- 強制改行
                    bool notYet = false;
                    if (strList[i].Length > maxLength)
                    {
                        // -- バックして空白を探す
                        bool isAddMode = true; // 先頭に挿入ならfalse
                        // Set when the punctuation rule has already fixed the cut, which skips the
                        // backward scan.
                        bool isEnableMode = false;
                        // count is the cut index: characters before it stay on this line.
                        int count = maxLength;

                        // 句読点が最初の禁則文字になっていた場合一文字以下まで戻って再判定
                        if (kinsoku_kuten.Contains(strList[i][count].ToString()))
                        {
                            // 文字が最後の時はこの行は切らない
                            if (count + 1 >= strList[i].Length)
                            {
                                // The punctuation that would start the next line is the last
                                // character, so the line is left uncut and stays over maxLength.
                                isAddMode = false;
                            }
                            else if (kinsoku_first.Contains(strList[i][count + 1].ToString()))
                            {
                                // Punctuation at the cut is followed by another
                                // line-start-forbidden character, so the cut moves one forward and
                                // keeps the punctuation on this line.
                                count += 1;
                                isEnableMode = true;
                            }
                        }

                        // Otherwise the cut steps back while the character that would start the
                        // next line is line-start-forbidden, or the one ending this line is
                        // line-end-forbidden. Example: maxLength 5 and abcde)fg. The ')' at index
                        // 5 is forbidden at line start, so the cut moves to 4, giving abcd and
                        // e)fg.
                        if (!isEnableMode)
                        {
                            // -- 行頭禁止文字（行末禁止文字）にぶつかったら前の1文字にカーソルを戻す
                            while (kinsoku_last.Contains(strList[i][count - 1].ToString()) || kinsoku_first.Contains(strList[i][count].ToString()))
                            {
                                // -- カウントを -1
                                count -= 1;
                                // -- 戻りすぎるのを防ぐ
                                if (count <= 0)
                                {
                                    // Stepping back to 0 would leave an empty line, so the cut
                                    // returns to maxLength.
                                    count = maxLength;
                                    break;
                                }
                            }
                        }
                        if (isAddMode)
                        {
                            // The tail from the cut becomes the next line and is checked on a
                            // later pass. When isAddMode is false, the line is kept whole.
                            strList.Insert(i + 1, strList[i].Substring(count));
                            //文字列の削除
                            strList[i] = strList[i].Remove(count);
                            notYet = true;
                        }

                        // -- カラータグを再度セット
                        if (colorPos != -1)
                        {
                            strList[i] = strList[i].Insert(colorPos, "<color=\"yellow\">");
                            colorPos = -1;
                        }

                        if (colorEndPos != -1)
                        {
                            // 閉じタグが切った位置より前ならこの行に戻す
                            if (!notYet || colorEndPos <= strList[i].Length)
                            {
                                strList[i] = strList[i].Insert(colorEndPos, "</color>");
                            }
                            else
                            {
                                // A closing tag past the cut moves into the next line at its index
                                // minus this line's length, so length 20 and index 25 place it at
                                // 5. The next line also gets a leading opening tag.
                                int size = colorEndPos - strList[i].Length;
                                strList[i + 1] = strList[i + 1].Insert(size, "</color>");
                                strList[i + 1] = "<color=\"yellow\">" + strList[i + 1];
                            }
                            colorEndPos = -1;
                        }
                    }

                    // -- タグの閉じ忘れをチェック
                    if (colorPos != -1)
                    {
                        strList[i] = strList[i].Insert(colorPos, "<color=\"yellow\">");
                        colorPos = -1;
                    }
                    if (colorEndPos != -1)
                    {
                        strList[i] = strList[i].Insert(colorEndPos, "</color>");
                        colorEndPos = -1;
                    }

                } while (++i < strList.Count);
            }
            // -- 行数が超えていたら行数の範囲以内は切る
            if (strList.Count > maxLine)
                strList.RemoveRange(maxLine, strList.Count - maxLine);

            // 詰め込んだテキストを一つの文字列に戻して通常の処理へ
            str = "";
            // Lines past maxLine were dropped above, so only shown lines end up in str. Each kept
            // line gets a reveal counter of 0 and is recorded for the Name, Dialog and Text log
            // types when shouldLog is set.
            foreach (string s in strList)
            {
                str += s + "\n";
                strNowList.Add(0);
                if ((logType == (int)messageLogType.messageLogType_Name || logType == (int)messageLogType.messageLogType_Dialog || logType == (int)messageLogType.messageLogType_Text) && shouldLog)
                    MessageLog.RecordLog((messageLogType)logType, s);
            }
        }

        /// <summary>
        /// Hiding deactivates every line and the whole object. Showing reactivates only lines up to
        /// nowLine and redraws those flagged as changed, so partly revealed text reappears as it
        /// was.
        /// </summary>
        public void SetVisible(bool visible)
        {
            for (int i = 0; i < maxLine; i++)
            {
                if (i <= nowLine && visible)
                {
                    textSpriteList[i].gameObject.SetActive(true);
                    if (GetChanged(i))
                        UpdateText(this, i);
                }
                else
                    textSpriteList[i].gameObject.SetActive(false);
            }
            this.visible = visible;
            gameObject.SetActive(this.visible);
        }

        /// <summary>
        /// True when no message is set, or when MyUpdate has revealed every line and the timer has
        /// since passed waitAfterHyoji. For example, showTime 200 means 800 ms after the last
        /// character; a skip adds that wait at once.
        /// </summary>
        public bool Finished()
        {
            if (strList.Count == 0)
                return true;
            if (nowLine >= strNowList.Count && timer >= waitAfterHyoji)
                return true;
            return false;
        }

        /// <summary>
        /// Reads a line's changed flag and by default clears it, so each change triggers one
        /// redraw.
        /// </summary>
        public bool GetChanged(int line, bool falseAfterCheck = true)
        {
            bool changed = changeArray[line];

            if (falseAfterCheck && changed)
                changeArray[line] = false;

            return changed;
        }

        /// <summary>
        /// Every line's point size becomes the font's line height times the factor, so a height of
        /// 60 and a factor of 0.5 give 30. This replaces the sizes set in SetParam.
        /// </summary>
        public void SetSize(float size)
        {
            this.size = size;
            float fontSize = GetHeight(this.font) * this.size;

            for (int i = 0; i < textSpriteList.Count; i++)
                textSpriteList[i].fontSize = fontSize;
        }

        /// <summary>
        /// Gives the x coordinate after the first pos characters of the first line. Each glyph
        /// width is divided by the font's point size, summed, then scaled back by point size, size
        /// and the texture ratio. A pos past the line end counts the whole line, and with no text
        /// the result is position.x.
        /// </summary>
        public float GetPositionX(int pos)
        {
            float x = 0.0f;

            // 文頭設定
            int end = pos;

            // 0なら表示座標を直接使用する
            if (strList.Count == 0)
                return position.x;

            // 文字数チェック
            if (strList[0].Length < pos)
                end = strList[0].Length;

            for (int i = 0; i < end; i++)
            {
                // GetFontTableIndex returns 1 for any character, so every character is measured
                // with the same glyph entry; widths of 0 or less add nothing.
                float charWidth = GetCharWidth(this.font, GetFontTableIndex(this.font, strList[0][i]));
                float charWidths = GetDefaultCharWidths(this.font);
                if (charWidth > 0)
                    x += charWidth / charWidths;
            }

            // Example: glyph width 24, point size 48, pos 3, size 1 and ratio 1 give x = 1.5, so
            // the result is position.x + 72.
            return (position.x + x * GetDefaultCharWidths(this.font) * size * GraphicsContext.m_textureRatio);
        }

        /// <summary>
        /// Width of the whole first line in units of the font's point size, summed as in
        /// GetPositionX but without scaling; 0 with no text.
        /// </summary>
        public float GetSizeX()
        {
            float x = 0.0f;

            // 0なら表示座標を直接使用する
            if (strList.Count == 0)
                return 0.0f;

            for (int i = 0; i < strList[0].Length; i++)
            {
                float charWidth = GetCharWidth(this.font, GetFontTableIndex(this.font, strList[0][i]));
                float charWidths = GetDefaultCharWidths(this.font);
                if (charWidth > 0)
                    x += charWidth / charWidths;
            }
            return x;
        }

        /// <summary>
        /// The same measure for any string; an empty string gives 0.
        /// </summary>
        public float GetSizeX(string str)
        {
            float x = 0.0f;

            // 0なら表示座標を直接使用する
            if (str.Length == 0)
                return 0.0f;

            for (int i = 0; i < str.Length; i++)
            {
                float charWidth = GetCharWidth(this.font, GetFontTableIndex(this.font, str[i]));
                float charWidths = GetDefaultCharWidths(this.font);
                if (charWidth > 0)
                    x += charWidth / charWidths;
            }
            return x;
        }

        /// <summary>
        /// Rebuilds a line's text from its first strNowList[line] characters, appending one at a
        /// time. If that line has no counter yet, the line stays empty.
        /// </summary>
        private void UpdateText(TextArea textArea, int line)
        {
            // 現状の文字列で更新
            textArea.textSpriteList[line].text = "";
            for (int i = 0; i < textArea.strList[line].Length; i++)
            {
                if (textArea.strNowList.Count > line && i < textArea.strNowList[line])
                    textArea.textSpriteList[line].text += textArea.strList[line][i];
            }
        }
        public void SetTextarea(String text)
        {

        }

        public void SetSizeDelt(int line)
        {
            //幅と高さを設定
            var textmesh = textSpriteList[line].GetComponent<TextMeshProUGUI>();
            // Sizes the line's rect to the current text's preferred width and height; the line's
            // object must carry a TextMeshProUGUI.
            textSpriteList[line].rectTransform.sizeDelta = new Vector2(textmesh.preferredWidth, textmesh.preferredHeight);
        }
        public void SetFromLeftUpper(int line, float displayX, float displayY)
        {
            // Puts the line's pivot point, which SetParam set from the alignment, at the given
            // anchored position with z at 0.
            textSpriteList[line].rectTransform.anchoredPosition3D = new Vector2(displayX, displayY);
        }
        /// <summary>
        /// Stores the color for the line and applies it. The R, G and B setters below do the same
        /// for one channel, taking the other channels from the line's current color.
        /// </summary>
        public void SetTextSpriteColorCoeff(int i, Color color)
        {
            this.color[i] = color;
            textSpriteList[i].color = this.color[i];
        }
        public void SetTextSpriteColorCoeffR(int i, float r)
        {
            color[i] = new Color(r, textSpriteList[i].color.g, textSpriteList[i].color.b, textSpriteList[i].color.a);

            textSpriteList[i].color = color[i];
        }
        public void SetTextSpriteColorCoeffG(int i, float g)
        {
            color[i] = new Color(textSpriteList[i].color.r, g, textSpriteList[i].color.b, textSpriteList[i].color.a);

            textSpriteList[i].color = color[i];
        }
        public void SetTextSpriteColorCoeffB(int i, float b)
        {
            color[i] = new Color(textSpriteList[i].color.r, textSpriteList[i].color.g, b, textSpriteList[i].color.a);

            textSpriteList[i].color = color[i];
        }
        public void SetTextSpriteColorCoeffA(int i, float a)
        {
            // Alpha is applied to the line only; the stored color list is not updated here.
            textSpriteList[i].color = new Color(textSpriteList[i].color.r, textSpriteList[i].color.g, textSpriteList[i].color.b, a);
        }

        /// <summary>
        /// Line height from the font's face info, which SetSize multiplies by the size factor.
        /// </summary>
        public static float GetHeight(TMP_FontAsset _font)
        {
            return _font.faceInfo.lineHeight;
        }

        /// <summary>
        /// Width of the glyph-table entry at the given index; an index outside the table throws.
        /// </summary>
        public static float GetCharWidth(TMP_FontAsset _font, int _index)
        {
            return _font.glyphTable[_index].metrics.width;
        }

        /// <summary>
        /// The font's point size, used to turn glyph widths into units of the point size and back.
        /// </summary>
        public static int GetDefaultCharWidths(TMP_FontAsset _font)
        {
            return _font.faceInfo.pointSize;
        }

        private int GetFontTableIndex(TMP_FontAsset _font, char _str)
        {
            return 1;
        }
    }
}
