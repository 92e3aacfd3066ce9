/*
 * Fills the shared m_packedMap with hand-measured sprite rectangles. The map has two levels: a
 * sheet key such as "backlog" or "interface" leads to a dictionary from sprite name to
 * PackedTexture. Each PackedTexture gets two Vector2 values, a dictionary of named child offsets
 * and a trailing 0f. Read as an offset and a size, the numbers leave a one-pixel gap between
 * neighbours: backlog_bg covers x 0 to 1279 and backlog_down starts at 1281. The static import
 * supplies the `language` value, and only the "entry" sheet reads it. The portrait sheets and the
 * event sheet at the end are built in loops rather than written out. Every sheet is inserted with
 * Dictionary.Add, so the method can run only once against a map that does not yet hold these keys.
 */
using static setting.Setting;
namespace config {
	/// <summary>
	/// 出力座標定義クラス
	/// </summary>
	public partial class Config : UnityEngine.MonoBehaviour {
        /// <summary>
        /// 出力座標定義（StreamingAssets以下のPNGファイル）
        /// </summary>
        public void SetTexturePackData () {
			// This is the first insertion, so m_packedMap must already be constructed, or this
			// line throws NullReferenceException. Dictionary.Add throws ArgumentException when a
			// key is already present. A second call on the same map therefore fails here on
			// "effect" before anything else changes, unless the map was cleared first. The same
			// rule applies inside each collection initializer. Within one sheet a sprite name may
			// appear only once. The same name may still be reused across sheets, as charaIndex_1
			// and icon_1 are, and inside a child-offset dictionary.
			m_packedMap.Add ("effect", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{ "hikari",   new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2 (32, 32), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
			});

			//Backlog.png
			m_packedMap.Add ("backlog", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				//バックログ画像
				{"backlog_bg",   new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2 (1280, 669), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				//バックログ入口ボタン ▽
				{"backlog_down", new PackedTexture(
					new UnityEngine.Vector2 (1281, 0),
					new UnityEngine.Vector2 (26, 25), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				//バックログ出口ボタン △
				{"backlog_up",   new PackedTexture(
					new UnityEngine.Vector2 (1281, 26),
					new UnityEngine.Vector2 (26, 24), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)}
			});

			//TitleAll.png
			m_packedMap.Add ("titleAll", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"start_window",   							new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(452,623),
					new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> () {
						{"start_slot01",   			new UnityEngine.Vector2 (26.67f, 88f)},
						{"start_slot02",   			new UnityEngine.Vector2 (26.67f, 264f)},
						{"start_slot03",   			new UnityEngine.Vector2 (26.67f, 440f)}}, 0f) },
				{"start_slot02",   					new PackedTexture(
					new UnityEngine.Vector2 (0, 624),
					new UnityEngine.Vector2(397,145), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"start_slot03",   					new PackedTexture(
					new UnityEngine.Vector2 (0, 770),
					new UnityEngine.Vector2(397,145), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"start_slot01",   					new PackedTexture(
					new UnityEngine.Vector2 (398, 624),
					new UnityEngine.Vector2(397,145), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"start_cursor",   					new PackedTexture(
					new UnityEngine.Vector2 (398, 770),
					new UnityEngine.Vector2(397,142), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"start_title_newgame",   			new PackedTexture(
					new UnityEngine.Vector2 (453, 0),
					new UnityEngine.Vector2(298,95), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"start_title_continue",   			new PackedTexture(
					new UnityEngine.Vector2 (453, 96),
					new UnityEngine.Vector2(298,95), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"action_restart",   					new PackedTexture(
					new UnityEngine.Vector2 (453, 192),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//Title0.png
			m_packedMap.Add ("title0", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"title00_bg",   							new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(1280,720), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title01_logo",   							 	new PackedTexture(
					new UnityEngine.Vector2 (0, 721),
					new UnityEngine.Vector2(1040,65), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title02_active",   							 	new PackedTexture(
					new UnityEngine.Vector2 (1041, 721),
					new UnityEngine.Vector2(319,71), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title05_option",   							 	new PackedTexture(
					new UnityEngine.Vector2 (0, 787),
					new UnityEngine.Vector2(154,48), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title06_credit",   							 	new PackedTexture(
					new UnityEngine.Vector2 (155, 787),
					new UnityEngine.Vector2(154,48), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title03_newgame",   							new PackedTexture(
					new UnityEngine.Vector2 (310, 787),
					new UnityEngine.Vector2(154,48), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title04_continue",   						 	new PackedTexture(
					new UnityEngine.Vector2 (465, 787),
					new UnityEngine.Vector2(154,48), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title07_credit",   							 	new PackedTexture(
					new UnityEngine.Vector2 (743, 818),
					new UnityEngine.Vector2(618,18), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//Title1.png
			m_packedMap.Add ("title1", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"title00_bg",   							new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(1280,720), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title01_logo",   							 	new PackedTexture(
					new UnityEngine.Vector2 (0, 721),
					new UnityEngine.Vector2(786,69), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title02_active",   							 	new PackedTexture(
					new UnityEngine.Vector2 (787, 721),
					new UnityEngine.Vector2(319,71), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title05_option",   							 	new PackedTexture(
					new UnityEngine.Vector2 (1107, 721),
					new UnityEngine.Vector2(154,48), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title06_credit",   							 	new PackedTexture(
					new UnityEngine.Vector2 (1107, 770),
					new UnityEngine.Vector2(154,48), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title03_newgame",   							new PackedTexture(
					new UnityEngine.Vector2 (0, 791),
					new UnityEngine.Vector2(154,48), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title04_continue",   						 	 new PackedTexture(
					new UnityEngine.Vector2 (155, 791),
					new UnityEngine.Vector2(154,48), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title07_credit",   							 	new PackedTexture(
					new UnityEngine.Vector2 (310, 791),
					new UnityEngine.Vector2(299,22), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//Title2.png
			m_packedMap.Add ("title2", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"title00_bg",   							new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(1919,720), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title01_logo",   							 	new PackedTexture(
					new UnityEngine.Vector2 (0, 721),
					new UnityEngine.Vector2(1045,92), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title02_active",   							 	new PackedTexture(
					new UnityEngine.Vector2 (1046, 721),
					new UnityEngine.Vector2(319,71), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title05_option",   							 	new PackedTexture(
					new UnityEngine.Vector2 (1366, 721),
					new UnityEngine.Vector2(162,56), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title06_credit",   							 	new PackedTexture(
					new UnityEngine.Vector2 (1529, 721),
					new UnityEngine.Vector2(162,56), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title03_newgame",   							new PackedTexture(
					new UnityEngine.Vector2 (1692, 721),
					new UnityEngine.Vector2(162,56), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title04_continue",   							 new PackedTexture(
					new UnityEngine.Vector2 (1366, 778),
					new UnityEngine.Vector2(162,56), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title07_credit",   							 	new PackedTexture(
					new UnityEngine.Vector2 (0, 808),
					new UnityEngine.Vector2(627,27), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//Title3.png
			m_packedMap.Add ("title3", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"title00_bg",   							new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(1919,720), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title01_logo",   							 	new PackedTexture(
					new UnityEngine.Vector2 (0, 721),
					new UnityEngine.Vector2(1045,92), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title02_active",   							 	new PackedTexture(
					new UnityEngine.Vector2 (1046, 721),
					new UnityEngine.Vector2(319,71), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title05_option",   							 	new PackedTexture(
					new UnityEngine.Vector2 (1366, 721),
					new UnityEngine.Vector2(162,56), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title06_credit",   							 	new PackedTexture(
					new UnityEngine.Vector2 (1529, 721),
					new UnityEngine.Vector2(162,56), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title03_newgame",   							new PackedTexture(
					new UnityEngine.Vector2 (1692, 721),
					new UnityEngine.Vector2(162,56), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title04_continue",   							 new PackedTexture(
					new UnityEngine.Vector2 (1366, 778),
					new UnityEngine.Vector2(162,56), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"title07_credit",   							 	new PackedTexture(
					new UnityEngine.Vector2 (0, 808),
					new UnityEngine.Vector2(627,27), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//Entry.png
			{
			// Holds the x offset of the "c06" entry in this sheet, one value per `language` index.
			// Index 1 gives 1868, and indices 0 and 2 give 1867. Because the array has three
			// elements, `language` must be 0, 1 or 2 when this method runs. Any other value throws
			// IndexOutOfRangeException in the middle of the "entry" initializer, and then the
			// "entry" sheet and every sheet after it are never added.
			float[] lX = {1867, 1868, 1867};
			// Holds the first component of the size vector for "cursor_sex2", indexed by the same
			// `language` value as the array above. Index 1 gives 145, and indices 0 and 2 give 96.
			// The other component stays fixed at 81 and the offset stays at (891, 1286), so only
			// the width of that rectangle changes with the index. Example: with language = 1,
			// cursor_sex2 becomes offset (891, 1286) and size (145, 81).
			float[] rX = {96, 145, 96};
			// The surrounding braces limit lX and rX to this block, so those names cannot clash
			// with locals further down. Both array lookups run once, while this initializer is
			// evaluated, and the result is stored in UnityEngine.Vector2, which is a struct. If
			// `language` changes later, this sheet keeps the values from the time of this call.
			// Rebuilding the map to pick up the new value would also re-add every key and throw,
			// unless the map is emptied first.
			m_packedMap.Add ("entry", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"bg", new PackedTexture(new UnityEngine.Vector2 (0, 0), new UnityEngine.Vector2 (1280, 720), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"caret", new PackedTexture(new UnityEngine.Vector2 (1312, 631), new UnityEngine.Vector2 (4, 30), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"window_color", new PackedTexture(new UnityEngine.Vector2 (0, 721), new UnityEngine.Vector2 (890, 538), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"window_parameter", new PackedTexture(new UnityEngine.Vector2 (891, 721), new UnityEngine.Vector2 (585, 564), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"entry_window_start", new PackedTexture(new UnityEngine.Vector2 (1281, 0), new UnityEngine.Vector2 (533, 322), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"window_sex", new PackedTexture(new UnityEngine.Vector2 (1281, 323), new UnityEngine.Vector2 (585, 282), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"entry_window_please", new PackedTexture(new UnityEngine.Vector2 (1477, 721), new UnityEngine.Vector2 (533, 242), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"window_small", new PackedTexture(new UnityEngine.Vector2 (1477, 964), new UnityEngine.Vector2 (514, 132), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"cursor_color", new PackedTexture(new UnityEngine.Vector2 (1477, 1097), new UnityEngine.Vector2 (255, 159), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"cursor_name", new PackedTexture(new UnityEngine.Vector2 (1281, 606), new UnityEngine.Vector2 (346, 91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"cursor_parameter", new PackedTexture(new UnityEngine.Vector2 (0, 1260), new UnityEngine.Vector2 (561, 42), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"cursor_start", new PackedTexture(new UnityEngine.Vector2 (1628, 606), new UnityEngine.Vector2 (222, 93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"start", new PackedTexture(new UnityEngine.Vector2 (1733, 1097), new UnityEngine.Vector2 (197, 97), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"cursor_sex", new PackedTexture(new UnityEngine.Vector2 (1733, 1195), new UnityEngine.Vector2 (209, 91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"cursor_color2", new PackedTexture(new UnityEngine.Vector2 (1815, 0), new UnityEngine.Vector2 (120, 132), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"c10",  new PackedTexture(new UnityEngine.Vector2 (1815, 133), new UnityEngine.Vector2 (114, 114), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"c06",  new PackedTexture(new UnityEngine.Vector2 (lX[language], 323), new UnityEngine.Vector2 (126, 103), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"c09", new PackedTexture(new UnityEngine.Vector2 (1867, 427), new UnityEngine.Vector2 (103, 120), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"c04", new PackedTexture(new UnityEngine.Vector2 (1867, 548), new UnityEngine.Vector2 (108, 113), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"c03",  new PackedTexture(new UnityEngine.Vector2 (1930, 133), new UnityEngine.Vector2 (98, 117), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"c07",  new PackedTexture(new UnityEngine.Vector2 (1936, 0), new UnityEngine.Vector2 (107, 105), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"c08",  new PackedTexture(new UnityEngine.Vector2 (1943, 1195), new UnityEngine.Vector2 (95, 117), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"c05", new PackedTexture(new UnityEngine.Vector2 (1477, 1257), new UnityEngine.Vector2 (107, 102), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"c12", new PackedTexture(new UnityEngine.Vector2 (1585, 1257), new UnityEngine.Vector2 (97, 111), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"c02",  new PackedTexture(new UnityEngine.Vector2 (562, 1260), new UnityEngine.Vector2 (111, 92), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"c11", new PackedTexture(new UnityEngine.Vector2 (674, 1260), new UnityEngine.Vector2 (83, 119), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"c01",  new PackedTexture(new UnityEngine.Vector2 (756, 1260), new UnityEngine.Vector2 (84, 96), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"cursor_sex2", new PackedTexture(new UnityEngine.Vector2 (891, 1286), new UnityEngine.Vector2 (rX[language], 81), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
			});
			}
			//Interface.png
			m_packedMap.Add ("interface", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"window_messege",   new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2 (1242, 189), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"yajirushi",   new PackedTexture(
					new UnityEngine.Vector2 (187, 675),
					new UnityEngine.Vector2 (21, 28), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"yajirushi_KB",   new PackedTexture(
					new UnityEngine.Vector2 (201, 675),
					new UnityEngine.Vector2 (21, 28), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"line",   new PackedTexture(
					new UnityEngine.Vector2 (1627, 58),
					new UnityEngine.Vector2 (367, 2), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"actionWindow01",   new PackedTexture(
					new UnityEngine.Vector2 (1243, 0),
					new UnityEngine.Vector2 (373, 420), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"actionWindow02_big",   new PackedTexture(
					new UnityEngine.Vector2 (1617, 0),
					new UnityEngine.Vector2 (387, 367), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"actionWindow02_small",   new PackedTexture(
					new UnityEngine.Vector2 (0, 190),
					new UnityEngine.Vector2 (234, 367), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"name_gnosia",   new PackedTexture(
					new UnityEngine.Vector2 (235, 190),
					new UnityEngine.Vector2 (367, 123), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"name_human",   new PackedTexture(
					new UnityEngine.Vector2 (235, 314),
					new UnityEngine.Vector2 (367, 123), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"name_levi",   new PackedTexture(
					new UnityEngine.Vector2 (603, 190),
					new UnityEngine.Vector2 (367, 123), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"role_engineer",   new PackedTexture(
					new UnityEngine.Vector2 (603, 314),
					new UnityEngine.Vector2 (310, 123), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"role_docter",   new PackedTexture(
					new UnityEngine.Vector2 (914, 314),
					new UnityEngine.Vector2 (310, 123), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"role_athome",   new PackedTexture(
					new UnityEngine.Vector2 (1243, 421),
					new UnityEngine.Vector2 (310, 123), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"round",   new PackedTexture(
					new UnityEngine.Vector2 (235, 438),
					new UnityEngine.Vector2 (493, 71), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_11",   new PackedTexture(
					new UnityEngine.Vector2 (729, 438),
					new UnityEngine.Vector2 (340, 93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_12",   new PackedTexture(
					new UnityEngine.Vector2 (1554, 421),
					new UnityEngine.Vector2 (340, 93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_1",   new PackedTexture(
					new UnityEngine.Vector2 (235, 510),
					new UnityEngine.Vector2 (340, 93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_10",   new PackedTexture(
					new UnityEngine.Vector2 (1554, 515),
					new UnityEngine.Vector2 (340, 93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_6",   new PackedTexture(
					new UnityEngine.Vector2 (729, 532),
					new UnityEngine.Vector2 (340, 93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_5",   new PackedTexture(
					new UnityEngine.Vector2 (235, 604),
					new UnityEngine.Vector2 (340, 93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_7",   new PackedTexture(
					new UnityEngine.Vector2 (1554, 609),
					new UnityEngine.Vector2 (340, 93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_9",   new PackedTexture(
					new UnityEngine.Vector2 (729, 626),
					new UnityEngine.Vector2 (340, 93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_8",   new PackedTexture(
					new UnityEngine.Vector2 (1070, 626),
					new UnityEngine.Vector2 (340, 93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_2",   new PackedTexture(
					new UnityEngine.Vector2 (235, 698),
					new UnityEngine.Vector2 (340, 93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_14",   new PackedTexture(
					new UnityEngine.Vector2 (1554, 703),
					new UnityEngine.Vector2 (340, 93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_13",   new PackedTexture(
					new UnityEngine.Vector2 (729, 720),
					new UnityEngine.Vector2 (340, 93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_4",   new PackedTexture(
					new UnityEngine.Vector2 (1070, 720),
					new UnityEngine.Vector2 (340, 93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_3",   new PackedTexture(
					new UnityEngine.Vector2 (235, 792),
					new UnityEngine.Vector2 (340, 93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"window_skill",   new PackedTexture(
					new UnityEngine.Vector2 (729, 814),
					new UnityEngine.Vector2 (502, 46), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"nowLoading",   new PackedTexture(
					new UnityEngine.Vector2 (0, 558),
					new UnityEngine.Vector2 (151, 152), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_back",   new PackedTexture(
					new UnityEngine.Vector2 (0, 711),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_speak",   new PackedTexture(
					new UnityEngine.Vector2 (576, 510),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_wait",   new PackedTexture(
					new UnityEngine.Vector2 (971, 190),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_dataClose",   new PackedTexture(
					new UnityEngine.Vector2 (576, 623),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_yes",   new PackedTexture(
					new UnityEngine.Vector2 (576, 736),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_start",   new PackedTexture(
					new UnityEngine.Vector2 (1070, 438),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_back_one",   new PackedTexture(
					new UnityEngine.Vector2 (1895, 421),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_change",   new PackedTexture(
					new UnityEngine.Vector2 (1895, 534),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_data",   new PackedTexture(
					new UnityEngine.Vector2 (1895, 647),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_menu",   new PackedTexture(
					new UnityEngine.Vector2 (1895, 760),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_input",  new PackedTexture(
					new UnityEngine.Vector2 (1554, 797),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_delete",  new PackedTexture(
					new UnityEngine.Vector2 (1707, 797),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_no",   new PackedTexture(
					new UnityEngine.Vector2 (1232, 814),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_next",   new PackedTexture(
					new UnityEngine.Vector2 (1385, 814),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_menu_close",   new PackedTexture(
					new UnityEngine.Vector2 (0, 824),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_dicision",   new PackedTexture(
					new UnityEngine.Vector2 (576, 849),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"window_date",   new PackedTexture(
					new UnityEngine.Vector2 (235, 886),
					new UnityEngine.Vector2 (229, 73), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_0_9",   new PackedTexture(
					new UnityEngine.Vector2 (729, 861),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_7",   new PackedTexture(
					new UnityEngine.Vector2 (859, 861),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_1",   new PackedTexture(
					new UnityEngine.Vector2 (1243, 545),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_0_8",   new PackedTexture(
					new UnityEngine.Vector2 (989, 861),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_0_5",   new PackedTexture(
					new UnityEngine.Vector2 (1373, 545),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_0_4",   new PackedTexture(
					new UnityEngine.Vector2 (1411, 626),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_0_7",   new PackedTexture(
					new UnityEngine.Vector2 (1411, 706),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_0_6",   new PackedTexture(
					new UnityEngine.Vector2 (1895, 873),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_6",   new PackedTexture(
					new UnityEngine.Vector2 (1554, 910),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_14",   new PackedTexture(
					new UnityEngine.Vector2 (1684, 910),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_10",   new PackedTexture(
					new UnityEngine.Vector2 (1232, 927),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_12",   new PackedTexture(
					new UnityEngine.Vector2 (1362, 927),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_13",   new PackedTexture(
					new UnityEngine.Vector2 (0, 937),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_2",   new PackedTexture(
					new UnityEngine.Vector2 (729, 941),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_5",   new PackedTexture(
					new UnityEngine.Vector2 (859, 941),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_11",   new PackedTexture(
					new UnityEngine.Vector2 (989, 941),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_3",   new PackedTexture(
					new UnityEngine.Vector2 (1895, 953),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_4",   new PackedTexture(
					new UnityEngine.Vector2 (235, 960),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_0_0",   new PackedTexture(
					new UnityEngine.Vector2 (365, 960),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_0_1",   new PackedTexture(
					new UnityEngine.Vector2 (576, 962),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_9",   new PackedTexture(
					new UnityEngine.Vector2 (1554, 990),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_0_3",   new PackedTexture(
					new UnityEngine.Vector2 (1684, 990),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_0_2",   new PackedTexture(
					new UnityEngine.Vector2 (1232, 1007),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_8",   new PackedTexture(
					new UnityEngine.Vector2 (1362, 1007),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_0_10",   new PackedTexture(
					new UnityEngine.Vector2 (0, 1017),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_0_11",   new PackedTexture(
					new UnityEngine.Vector2 (729, 1021),
					new UnityEngine.Vector2 (129, 79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_p_3",   new PackedTexture(
					new UnityEngine.Vector2 (130, 937),
					new UnityEngine.Vector2 (95, 91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_p_4",   new PackedTexture(
					new UnityEngine.Vector2 (1124, 190),
					new UnityEngine.Vector2 (95, 91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_p_1",   new PackedTexture(
					new UnityEngine.Vector2 (1119, 861),
					new UnityEngine.Vector2 (95, 91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_p_2",   new PackedTexture(
					new UnityEngine.Vector2 (1119, 953),
					new UnityEngine.Vector2 (95, 91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_p_7",   new PackedTexture(
					new UnityEngine.Vector2 (859, 1021),
					new UnityEngine.Vector2 (95, 91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_p_8",   new PackedTexture(
					new UnityEngine.Vector2 (955, 1021),
					new UnityEngine.Vector2 (95, 91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_p_5",   new PackedTexture(
					new UnityEngine.Vector2 (130, 1029),
					new UnityEngine.Vector2 (95, 91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_p_6",   new PackedTexture(
					new UnityEngine.Vector2 (1895, 1033),
					new UnityEngine.Vector2 (95, 91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"autoSave",            		  new PackedTexture(
					new UnityEngine.Vector2 (235, 1040),
					new UnityEngine.Vector2 (179, 40), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"colorbar",				 		 new PackedTexture(
					new UnityEngine.Vector2 (235, 1081),
					new UnityEngine.Vector2 (303, 18), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_buddy",				 		 new PackedTexture(
					new UnityEngine.Vector2 (152, 558),
					new UnityEngine.Vector2 (68, 52), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"round_2",				 		 new PackedTexture(
					new UnityEngine.Vector2 (152, 611),
					new UnityEngine.Vector2 (43, 60), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"round_1",				 		 new PackedTexture(
					new UnityEngine.Vector2 (153, 711),
					new UnityEngine.Vector2 (43, 60), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"round_3",				 		 new PackedTexture(
					new UnityEngine.Vector2 (153, 772),
					new UnityEngine.Vector2 (43, 60), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"round_5",				 		 new PackedTexture(
					new UnityEngine.Vector2 (153, 833),
					new UnityEngine.Vector2 (43, 60), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"round_4",				 		 new PackedTexture(
					new UnityEngine.Vector2 (465, 886),
					new UnityEngine.Vector2 (43, 60), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"action_s_next",				 		 new PackedTexture(
					new UnityEngine.Vector2 (152, 672),
					new UnityEngine.Vector2 (72, 34), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"button_crosskey",				 		 new PackedTexture(
					new UnityEngine.Vector2 (153, 894),
					new UnityEngine.Vector2 (41, 41), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"cursor_yellow",				 		 new PackedTexture(
					new UnityEngine.Vector2 (197, 611),
					new UnityEngine.Vector2 (27, 43), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"cursor_red",				 		 new PackedTexture(
					new UnityEngine.Vector2 (197, 711),
					new UnityEngine.Vector2 (27, 42), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"button_plus",				 		 new PackedTexture(
					new UnityEngine.Vector2 (197, 754),
					new UnityEngine.Vector2 (30, 22), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"button_minus",				 		 new PackedTexture(
					new UnityEngine.Vector2 (197, 777),
					new UnityEngine.Vector2 (30, 22), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"actionWindow02_line", new PackedTexture(
					new UnityEngine.Vector2 (0, 1097),
					new UnityEngine.Vector2 (108, 3), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
			});
			//Loop.png
			m_packedMap.Add ("loop", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"loop_loop",   new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(182,58), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"loop_0",   							new PackedTexture(
					new UnityEngine.Vector2 (49, 125),
					new UnityEngine.Vector2(48,65),
					new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> () {
						{"loop_1",   			new UnityEngine.Vector2 (0, 0)},
						{"loop_2",   			new UnityEngine.Vector2 (0, 0)},
						{"loop_3",   			new UnityEngine.Vector2 (0, 0)},
						{"loop_4",   			new UnityEngine.Vector2 (0, 0)},
						{"loop_5",   			new UnityEngine.Vector2 (0, 0)},
						{"loop_6",   			new UnityEngine.Vector2 (0, 0)},
						{"loop_7",   			new UnityEngine.Vector2 (0, 0)},
						{"loop_8",   			new UnityEngine.Vector2 (0, 0)},
						{"loop_9",   			new UnityEngine.Vector2 (0, 0)}}, 0f) },
				{"loop_6",   					new PackedTexture(
					new UnityEngine.Vector2 (183, 0),
					new UnityEngine.Vector2(48,65), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"loop_5",   					new PackedTexture(
					new UnityEngine.Vector2 (0, 59),
					new UnityEngine.Vector2(48,65), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"loop_7",   					new PackedTexture(
					new UnityEngine.Vector2 (49, 59),
					new UnityEngine.Vector2(48,65), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"loop_9",   					new PackedTexture(
					new UnityEngine.Vector2 (98, 59),
					new UnityEngine.Vector2(48,65), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"loop_8",   					new PackedTexture(
					new UnityEngine.Vector2 (183, 66),
					new UnityEngine.Vector2(48,65), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"loop_1",   					new PackedTexture(
					new UnityEngine.Vector2 (0, 125),
					new UnityEngine.Vector2(48,65), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"loop_2",   					new PackedTexture(
					new UnityEngine.Vector2 (98, 125),
					new UnityEngine.Vector2(48,65), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"loop_4",   					new PackedTexture(
					new UnityEngine.Vector2 (183, 132),
					new UnityEngine.Vector2(48,65), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"loop_3",   					new PackedTexture(
					new UnityEngine.Vector2 (232, 0),
					new UnityEngine.Vector2(48,65), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
			});

			//Vote.png
			m_packedMap.Add ("vote", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"vote_bg",   							new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(640,360), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_title_vote",   							 	new PackedTexture(
					new UnityEngine.Vector2 (0, 361),
					new UnityEngine.Vector2(368,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_title_voted",   							 	new PackedTexture(
					new UnityEngine.Vector2 (369, 361),
					new UnityEngine.Vector2(368,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_title_nowVoting",   							 	new PackedTexture(
					new UnityEngine.Vector2 (641, 0),
					new UnityEngine.Vector2(368,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_blue",			 	new PackedTexture(
					new UnityEngine.Vector2 (641, 87),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_red",			 	new PackedTexture(
					new UnityEngine.Vector2 (641, 181),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_8",			 	new PackedTexture(
					new UnityEngine.Vector2 (0, 448),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_9",			 	new PackedTexture(
					new UnityEngine.Vector2 (341, 448),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_gnosia",			 	new PackedTexture(
					new UnityEngine.Vector2 (682, 448),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_1",			 	new PackedTexture(
					new UnityEngine.Vector2 (0, 542),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_gray",			 	new PackedTexture(
					new UnityEngine.Vector2 (341, 542),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_human",			 	new PackedTexture(
					new UnityEngine.Vector2 (682, 542),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_13",			 	new PackedTexture(
					new UnityEngine.Vector2 (0, 636),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_14",			 	new PackedTexture(
					new UnityEngine.Vector2 (341, 636),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_12",			 	new PackedTexture(
					new UnityEngine.Vector2 (682, 636),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_10",			 	new PackedTexture(
					new UnityEngine.Vector2 (0, 730),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_11",			 	new PackedTexture(
					new UnityEngine.Vector2 (341, 730),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_2",			 	new PackedTexture(
					new UnityEngine.Vector2 (682, 730),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_6",			 	new PackedTexture(
					new UnityEngine.Vector2 (0, 824),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_7",			 	new PackedTexture(
					new UnityEngine.Vector2 (341, 824),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_5",			 	new PackedTexture(
					new UnityEngine.Vector2 (682, 824),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_3",			 	new PackedTexture(
					new UnityEngine.Vector2 (0, 918),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_4",			 	new PackedTexture(
					new UnityEngine.Vector2 (341, 918),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_cold",			 	new PackedTexture(
					new UnityEngine.Vector2 (682, 918),
					new UnityEngine.Vector2(337,92), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_revote",			 	new PackedTexture(
					new UnityEngine.Vector2 (982, 87),
					new UnityEngine.Vector2(337,92), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_cursor",			 	new PackedTexture(
					new UnityEngine.Vector2 (982, 180),
					new UnityEngine.Vector2(336,90), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_3",			 	new PackedTexture(
					new UnityEngine.Vector2 (982, 271),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_2",			 	new PackedTexture(
					new UnityEngine.Vector2 (1080, 271),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_5",			 	new PackedTexture(
					new UnityEngine.Vector2 (1178, 271),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_4",			 	new PackedTexture(
					new UnityEngine.Vector2 (1080, 370),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_1",			 	new PackedTexture(
					new UnityEngine.Vector2 (1178, 370),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_7",			 	new PackedTexture(
					new UnityEngine.Vector2 (1080, 469),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_8",			 	new PackedTexture(
					new UnityEngine.Vector2 (1178, 469),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_0",			 	new PackedTexture(
					new UnityEngine.Vector2 (1080, 568),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_6",			 	new PackedTexture(
					new UnityEngine.Vector2 (1178, 568),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_xbutton",			 	new PackedTexture(
					new UnityEngine.Vector2 (641, 275),
					new UnityEngine.Vector2(152,48), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number12",			 	new PackedTexture(
					new UnityEngine.Vector2 (1010, 0),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number13",			 	new PackedTexture(
					new UnityEngine.Vector2 (794, 275),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number14",			 	new PackedTexture(
					new UnityEngine.Vector2 (1099, 0),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number11",			 	new PackedTexture(
					new UnityEngine.Vector2 (738, 361),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number4",			 	new PackedTexture(
					new UnityEngine.Vector2 (883, 275),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number1",			 	new PackedTexture(
					new UnityEngine.Vector2 (827, 361),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number10",			 	new PackedTexture(
					new UnityEngine.Vector2 (1188, 0),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number5",			 	new PackedTexture(
					new UnityEngine.Vector2 (1080, 667),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number2",			 	new PackedTexture(
					new UnityEngine.Vector2 (1080, 746),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number3",			 	new PackedTexture(
					new UnityEngine.Vector2 (1169, 667),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number6",			 	new PackedTexture(
					new UnityEngine.Vector2 (1080, 825),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number9",			 	new PackedTexture(
					new UnityEngine.Vector2 (1169, 746),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number8",			 	new PackedTexture(
					new UnityEngine.Vector2 (1020, 918),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number7",			 	new PackedTexture(
					new UnityEngine.Vector2 (1169, 825),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
			});

			//select_tgt.png
			m_packedMap.Add ("select_tgt", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"choise_redFrame",   new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(281,206), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"choise_title_gnosia",   							 	new PackedTexture(
					new UnityEngine.Vector2 (0, 207),
					new UnityEngine.Vector2(368,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"choise_title_engineer",   							 	new PackedTexture(
					new UnityEngine.Vector2 (0, 294),
					new UnityEngine.Vector2(368,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"choise_title_angel",   							 	new PackedTexture(
					new UnityEngine.Vector2 (0, 381),
					new UnityEngine.Vector2(368,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"choise_title_liar",   							 	new PackedTexture(
					new UnityEngine.Vector2 (282, 0),
					new UnityEngine.Vector2(368,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_9",			 	new PackedTexture(
					new UnityEngine.Vector2 (282, 87),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_8",			 	new PackedTexture(
					new UnityEngine.Vector2 (369, 207),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_7",			 	new PackedTexture(
					new UnityEngine.Vector2 (369, 301),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_blue",			 	new PackedTexture(
					new UnityEngine.Vector2 (369, 395),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_gnosia",			 	new PackedTexture(
					new UnityEngine.Vector2 (623, 87),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_human",			 	new PackedTexture(
					new UnityEngine.Vector2 (0, 468),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_red",			 	new PackedTexture(
					new UnityEngine.Vector2 (369, 489),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_12",			 	new PackedTexture(
					new UnityEngine.Vector2 (0, 562),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_gray",			 	new PackedTexture(
					new UnityEngine.Vector2 (369, 583),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_13",			 	new PackedTexture(
					new UnityEngine.Vector2 (0, 656),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_1",			 	new PackedTexture(
					new UnityEngine.Vector2 (369, 677),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_10",			 	new PackedTexture(
					new UnityEngine.Vector2 (0, 750),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_11",			 	new PackedTexture(
					new UnityEngine.Vector2 (369, 771),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_4",			 	new PackedTexture(
					new UnityEngine.Vector2 (0, 844),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_5",			 	new PackedTexture(
					new UnityEngine.Vector2 (369, 865),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_6",			 	new PackedTexture(
					new UnityEngine.Vector2 (710, 207),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_14",			 	new PackedTexture(
					new UnityEngine.Vector2 (710, 301),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_2",			 	new PackedTexture(
					new UnityEngine.Vector2 (710, 395),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_3",			 	new PackedTexture(
					new UnityEngine.Vector2 (710, 489),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"choise_blueCursor",			 	new PackedTexture(
					new UnityEngine.Vector2 (710, 583),
					new UnityEngine.Vector2(335,90), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"choise_redCursor",			 	new PackedTexture(
					new UnityEngine.Vector2 (710, 674),
					new UnityEngine.Vector2(335,90), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"choise_redLine",			 	new PackedTexture(
					new UnityEngine.Vector2 (651, 0),
					new UnityEngine.Vector2(131,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_8",			 	new PackedTexture(
					new UnityEngine.Vector2 (710, 765),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_1",			 	new PackedTexture(
					new UnityEngine.Vector2 (808, 765),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_0",			 	new PackedTexture(
					new UnityEngine.Vector2 (906, 765),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_7",			 	new PackedTexture(
					new UnityEngine.Vector2 (710, 864),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_3",			 	new PackedTexture(
					new UnityEngine.Vector2 (808, 864),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_2",			 	new PackedTexture(
					new UnityEngine.Vector2 (906, 864),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_4",			 	new PackedTexture(
					new UnityEngine.Vector2 (964, 87),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_6",			 	new PackedTexture(
					new UnityEngine.Vector2 (1004, 765),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_5",			 	new PackedTexture(
					new UnityEngine.Vector2 (1004, 864),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
			});

			//menu.png
			m_packedMap.Add ("menu", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"menu_window",   							new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(1061,650),
					new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> () {
						{"menu_item01",   			new UnityEngine.Vector2 (685, 85)},
						{"menu_item01_on",   		new UnityEngine.Vector2 (685, 85)},
						{"menu_item02",   			new UnityEngine.Vector2 (685, 193)},
						{"menu_item02_on",   		new UnityEngine.Vector2 (685, 193)},
						{"menu_item03",   			new UnityEngine.Vector2 (685, 301)},
						{"menu_item03_on",   		new UnityEngine.Vector2 (685, 301)},
						{"menu_item04",   			new UnityEngine.Vector2 (685, 409)},
						{"menu_item04_on",   		new UnityEngine.Vector2 (685, 409)},
						{"menu_item05",   			new UnityEngine.Vector2 (685, 517)},
						{"menu_item05_on",   		new UnityEngine.Vector2 (685, 517)},
						{"menu_startMenu",   			new UnityEngine.Vector2 (763, 17)},
						{"menu_parameter",   			new UnityEngine.Vector2 (41, 221)},
						{"menu_statusLine",   			new UnityEngine.Vector2 (71, 72)}}, 0f) },
				{"menu_parameter",   					new PackedTexture(
						new UnityEngine.Vector2 (1062, 0),
						new UnityEngine.Vector2(552,401), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_statusLine",   					new PackedTexture(
						new UnityEngine.Vector2 (1062, 402),
						new UnityEngine.Vector2(498,119), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_item02_on",   					new PackedTexture(
						new UnityEngine.Vector2 (1062, 522),
						new UnityEngine.Vector2(301,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_item03",   					new PackedTexture(
						new UnityEngine.Vector2 (1364, 522),
						new UnityEngine.Vector2(301,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_item02",   					new PackedTexture(
						new UnityEngine.Vector2 (1062, 609),
						new UnityEngine.Vector2(301,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_item07",   					new PackedTexture(
						new UnityEngine.Vector2 (1364, 609),
						new UnityEngine.Vector2(301,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_item01_on",   					new PackedTexture(
						new UnityEngine.Vector2 (0, 651),
						new UnityEngine.Vector2(301,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_item05",   					new PackedTexture(
						new UnityEngine.Vector2 (302, 651),
						new UnityEngine.Vector2(301,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_item05_on",   					new PackedTexture(
						new UnityEngine.Vector2 (604, 651),
						new UnityEngine.Vector2(301,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_item07_on",   					new PackedTexture(
						new UnityEngine.Vector2 (1062, 696),
						new UnityEngine.Vector2(301,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_item03_on",   					new PackedTexture(
						new UnityEngine.Vector2 (1364, 696),
						new UnityEngine.Vector2(301,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_item04",   					new PackedTexture(
						new UnityEngine.Vector2 (0, 738),
						new UnityEngine.Vector2(301,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_item04_on",   					new PackedTexture(
						new UnityEngine.Vector2 (302, 738),
						new UnityEngine.Vector2(301,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_item01",   					new PackedTexture(
						new UnityEngine.Vector2 (604, 738),
						new UnityEngine.Vector2(301,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_cursor",   					new PackedTexture(
						new UnityEngine.Vector2 (1062, 783),
						new UnityEngine.Vector2(300,84), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c10",   					new PackedTexture(
						new UnityEngine.Vector2 (906, 651),
						new UnityEngine.Vector2(114,114), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c06",   					new PackedTexture(
						new UnityEngine.Vector2 (906, 766),
						new UnityEngine.Vector2(126,103), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c09",   					new PackedTexture(
						new UnityEngine.Vector2 (1615, 0),
						new UnityEngine.Vector2(103,120), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c04",   					new PackedTexture(
						new UnityEngine.Vector2 (1561, 402),
						new UnityEngine.Vector2(108,113), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c03",   					new PackedTexture(
						new UnityEngine.Vector2 (1615, 121),
						new UnityEngine.Vector2(98,117), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c07",   					new PackedTexture(
						new UnityEngine.Vector2 (1615, 239),
						new UnityEngine.Vector2(107,105), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c08",   					new PackedTexture(
						new UnityEngine.Vector2 (1666, 522),
						new UnityEngine.Vector2(95,117), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c05",   					new PackedTexture(
						new UnityEngine.Vector2 (1666, 640),
						new UnityEngine.Vector2(107,102), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c12",   					new PackedTexture(
						new UnityEngine.Vector2 (1670, 402),
						new UnityEngine.Vector2(97,111), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_startMenu",   					new PackedTexture(
						new UnityEngine.Vector2 (0, 825),
						new UnityEngine.Vector2(275,38), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c02",   					new PackedTexture(
						new UnityEngine.Vector2 (1666, 743),
						new UnityEngine.Vector2(111,92), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c11",   					new PackedTexture(
						new UnityEngine.Vector2 (1719, 0),
						new UnityEngine.Vector2(83,119), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c01",   					new PackedTexture(
						new UnityEngine.Vector2 (1714, 121),
						new UnityEngine.Vector2(84,96), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_LvUP",   					new PackedTexture(
						new UnityEngine.Vector2 (276, 825),
						new UnityEngine.Vector2(30,23), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
			});

			//menu_load.png
			m_packedMap.Add ("menu_load", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"load_window",   new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(1104, 664), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"start_slot01",   							 	new PackedTexture(
					new UnityEngine.Vector2 (0, 665),
					new UnityEngine.Vector2(397,145), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"start_slot02",   							 	new PackedTexture(
					new UnityEngine.Vector2 (398, 665),
					new UnityEngine.Vector2(397,145), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"start_slot03",   							 	new PackedTexture(
					new UnityEngine.Vector2 (796, 665),
					new UnityEngine.Vector2(397,145), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"load_cursor",   	new PackedTexture(
					new UnityEngine.Vector2 (0, 811),
					new UnityEngine.Vector2(488, 62), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"load_frame_now",   	new PackedTexture(
					new UnityEngine.Vector2 (489, 811),
					new UnityEngine.Vector2(470, 60), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"load_frame",   	new PackedTexture(
					new UnityEngine.Vector2 (489, 872),
					new UnityEngine.Vector2(470, 60), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//menu_acList.png
			m_packedMap.Add ("menu_acList", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"menu_acList_window",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(1080,650), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_acList_line1",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 651),
					new UnityEngine.Vector2(462,39), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_acList_cursor",   				 	new PackedTexture(
					new UnityEngine.Vector2 (463, 651),
					new UnityEngine.Vector2(247,54), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_acList_line2",   				 	new PackedTexture(
					new UnityEngine.Vector2 (711, 651),
					new UnityEngine.Vector2(199,43), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//menu_option.png
			m_packedMap.Add ("menu_option", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"option_bg",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(1080,650), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"option_scrollBar",   					new PackedTexture(
					new UnityEngine.Vector2 (1081, 0),
					new UnityEngine.Vector2(21,38), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"option_onButton",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1081, 39),
					new UnityEngine.Vector2(18,18), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//Cursor.png
			m_packedMap.Add ("help", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"help_title01",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(567,67), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"help_title02",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 68),
					new UnityEngine.Vector2(567,67), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"help_title04",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 136),
					new UnityEngine.Vector2(567,67), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"help_title03",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 204),
					new UnityEngine.Vector2(567,67), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"help_titleline01",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 272),
					new UnityEngine.Vector2(566,67), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"help_bg",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 340),
					new UnityEngine.Vector2(1280,23), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_item04_on",   				 	new PackedTexture(
					new UnityEngine.Vector2 (568, 0),
					new UnityEngine.Vector2(301,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"help_cursor01",   				 	new PackedTexture(
					new UnityEngine.Vector2 (568, 87),
					new UnityEngine.Vector2(382,56), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"help_titleline02",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 364),
					new UnityEngine.Vector2(1016,13), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"help_button_down",   				 	new PackedTexture(
					new UnityEngine.Vector2 (568, 143),
					new UnityEngine.Vector2(157,28), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"help_button_back",   				 	new PackedTexture(
					new UnityEngine.Vector2 (568, 172),
					new UnityEngine.Vector2(114,28), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"help_button_up",   				 	new PackedTexture(
					new UnityEngine.Vector2 (568, 202),
					new UnityEngine.Vector2(107,20), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"help_cursor02",   				 	new PackedTexture(
					new UnityEngine.Vector2 (568, 223),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"help_deco01",   				 	new PackedTexture(
					new UnityEngine.Vector2 (601, 223),
					new UnityEngine.Vector2(29,29), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"help_deco02",   				 	new PackedTexture(
					new UnityEngine.Vector2 (568, 257),
					new UnityEngine.Vector2(12,12), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"help_line",   				 	new PackedTexture(
					new UnityEngine.Vector2 (568, 316),
					new UnityEngine.Vector2(3,23), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//setup.png
			m_packedMap.Add ("setup", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"setup_window",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(726,661), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_help_window",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 662),
					new UnityEngine.Vector2(406,347), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_help_6",   						 	new PackedTexture(
					new UnityEngine.Vector2 (407, 662),
					new UnityEngine.Vector2(354,266), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_help_0",   						 	new PackedTexture(
					new UnityEngine.Vector2 (727, 0),
					new UnityEngine.Vector2(351,226), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_help_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (727, 227),
					new UnityEngine.Vector2(351,186), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_help_5",   						 	new PackedTexture(
					new UnityEngine.Vector2 (727, 414),
					new UnityEngine.Vector2(354,146), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_help_1",   						 	new PackedTexture(
					new UnityEngine.Vector2 (762, 662),
					new UnityEngine.Vector2(354,106), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_help_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (762, 769),
					new UnityEngine.Vector2(352,106), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_help_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (762, 876),
					new UnityEngine.Vector2(352,105), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_cursor",   						 	new PackedTexture(
					new UnityEngine.Vector2 (727, 561),
					new UnityEngine.Vector2(386,62), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_line_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1079, 0),
					new UnityEngine.Vector2(179,103), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"action_balanced",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1079, 104),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"action_search",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1079, 217),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_line_0",   						 	new PackedTexture(
					new UnityEngine.Vector2 (407, 929),
					new UnityEngine.Vector2(179,45), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"button_minus",   						 	new PackedTexture(
					new UnityEngine.Vector2 (727, 624),
					new UnityEngine.Vector2(34,22), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"button_plus",   						 	new PackedTexture(
					new UnityEngine.Vector2 (761, 624),
					new UnityEngine.Vector2(34,22), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_key_l",   						 	new PackedTexture(
					new UnityEngine.Vector2 (407, 975),
					new UnityEngine.Vector2(34,22), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_key_r",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1079, 330),
					new UnityEngine.Vector2(34,22), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_itemOn",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1232,104),
					new UnityEngine.Vector2(23,23), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_itemOff",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1232, 128),
					new UnityEngine.Vector2(23,23), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_line_1",   						 	new PackedTexture(
					new UnityEngine.Vector2 (727, 647),
					new UnityEngine.Vector2(53,3), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//result.png
			m_packedMap.Add ("result", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"result_back",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(1280,720), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"result_human",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1281, 0),
					new UnityEngine.Vector2(256,155), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"result_gnosia",   					new PackedTexture(
					new UnityEngine.Vector2 (1281, 156),
					new UnityEngine.Vector2(256,155), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"result_cold",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1281, 312),
					new UnityEngine.Vector2(256,155), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"result_terrorist",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1281, 468),
					new UnityEngine.Vector2(256,155), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"result_killed",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1281, 624),
					new UnityEngine.Vector2(256,155), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"result_title",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 721),
					new UnityEngine.Vector2(250,56), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_6_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (251, 721),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_6_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (381, 721),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_7_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (511, 721),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_7_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (641, 721),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_6_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (771, 721),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_5_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (901, 721),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_4_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1031, 721),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_5_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 778),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_5_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1281, 780),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_7_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1411, 780),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_blue",   						 	new PackedTexture(
					new UnityEngine.Vector2 (251, 801),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_9_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (381, 801),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_10_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (511, 801),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_red",   						 	new PackedTexture(
					new UnityEngine.Vector2 (641, 801),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_9_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (771, 801),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_8_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (901, 801),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_8_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1031, 801),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_9_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 858),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_8_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1281, 860),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_13_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1411, 860),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_12_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (251, 881),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_10_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (381, 881),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_14_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (511, 881),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_13_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (641, 881),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_13_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (771, 881),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_11_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (901, 881),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_11_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1031, 881),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_10_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 938),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_12_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1281, 940),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_12_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1411, 940),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_11_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1538, 0),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_14_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1538, 80),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_3_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1538, 160),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_4_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1538, 240),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_2_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1538, 320),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_2_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1538, 400),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_3_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1538, 480),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_3_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1538, 560),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_1_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1538, 640),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_1_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1541, 780),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_14_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1541, 860),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_4_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1541, 940),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_2_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1668, 0),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaTelling_1_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1668, 80),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (130, 778),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_5",   						 	new PackedTexture(
					new UnityEngine.Vector2 (130, 877),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1668, 160),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_7",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1161, 721),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_6",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1668, 259),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_8",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1161, 820),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_1",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1668, 358),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1161, 919),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_p_1",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1668, 457),
					new UnityEngine.Vector2(95,91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_p_4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1668, 549),
					new UnityEngine.Vector2(95,91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_p_3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1668, 641),
					new UnityEngine.Vector2(95,91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_p_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1671, 780),
					new UnityEngine.Vector2(95,91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_p_8",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1671, 872),
					new UnityEngine.Vector2(95,91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_p_7",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1764, 457),
					new UnityEngine.Vector2(95,91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_p_6",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1764, 549),
					new UnityEngine.Vector2(95,91), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)}
			});

			//data(files)
			//data_(files).png --------------|
			//data_engineer.png				 |
			//-------------------------------|
			//|
			//SharedPart
			m_packedMap.Add ("data_all", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"data_window",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(1214,674), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"data_subFrame03",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 675),
					new UnityEngine.Vector2(1154,579), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_subFrame02",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 1255),
					new UnityEngine.Vector2(750,579), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_subFrame01",   			 	new PackedTexture(
					new UnityEngine.Vector2 (751, 1255),
					new UnityEngine.Vector2(387,579), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaTelling_blue",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 1835),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaTelling_red",   					 	new PackedTexture(
					new UnityEngine.Vector2 (130, 1835),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_5",   							 	new PackedTexture(
					new UnityEngine.Vector2 (260, 1835),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_4",   								new PackedTexture(
					new UnityEngine.Vector2 (358, 1835),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_6",  							 	new PackedTexture(
					new UnityEngine.Vector2 (456, 1835),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_7",   							 	new PackedTexture(
					new UnityEngine.Vector2 (554, 1835),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_8",  							 	new PackedTexture(
					new UnityEngine.Vector2 (652, 1835),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_3",   							 	new PackedTexture(
					new UnityEngine.Vector2 (750, 1835),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_1",   							 	new PackedTexture(
					new UnityEngine.Vector2 (848, 1835),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_2",   						 		new PackedTexture(
					new UnityEngine.Vector2 (946, 1835),
					new UnityEngine.Vector2(97,98), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_RB",   				 		new PackedTexture(
					new UnityEngine.Vector2 (1139, 1255),
					new UnityEngine.Vector2(60,34), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_LB",   				 		new PackedTexture(
					new UnityEngine.Vector2 (1139, 1290),
					new UnityEngine.Vector2(60,34), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)}
			});
			//data_(files)
			m_packedMap.Add ("data", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"data_group_gnosia",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(461,145), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_main_co",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 146),
					new UnityEngine.Vector2(235,228), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_main_role",   						 	new PackedTexture(
					new UnityEngine.Vector2 (236, 146),
					new UnityEngine.Vector2(228,194), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_group_home",   			 	new PackedTexture(
					new UnityEngine.Vector2 (236, 341),
					new UnityEngine.Vector2(301,145), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_cursor",   				 	new PackedTexture(
					new UnityEngine.Vector2 (462, 0),
					new UnityEngine.Vector2(303,129), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_item04_on",   				 	new PackedTexture(
					new UnityEngine.Vector2 (465, 146),
					new UnityEngine.Vector2(291,131), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_item05",   					 	new PackedTexture(
					new UnityEngine.Vector2 (538, 341),
					new UnityEngine.Vector2(291,131), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_item05_on",   								new PackedTexture(
					new UnityEngine.Vector2 (538, 473),
					new UnityEngine.Vector2(291,131), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_item02",  							 	new PackedTexture(
					new UnityEngine.Vector2 (236, 487),
					new UnityEngine.Vector2(291,131), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_item01_on",   							new PackedTexture(
					new UnityEngine.Vector2 (538, 605),
					new UnityEngine.Vector2(291,131), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_item02_on",  							 	new PackedTexture(
					new UnityEngine.Vector2 (236, 619),
					new UnityEngine.Vector2(291,131), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_item04",   							 	new PackedTexture(
					new UnityEngine.Vector2 (538, 737),
					new UnityEngine.Vector2(291,131), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_item03_on",   							 	new PackedTexture(
					new UnityEngine.Vector2 (236, 751),
					new UnityEngine.Vector2(291,131), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_main_buddy",  								new PackedTexture(
					new UnityEngine.Vector2 (0, 375),
					new UnityEngine.Vector2(228,158), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_title",   							 	new PackedTexture(
					new UnityEngine.Vector2 (236, 883),
					new UnityEngine.Vector2(368,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_main_name",  							 	new PackedTexture(
					new UnityEngine.Vector2 (605, 883),
					new UnityEngine.Vector2(288,73), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_main_dislike",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 534),
					new UnityEngine.Vector2(186,35), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_main_like",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 570),
					new UnityEngine.Vector2(186,35), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)}
			});

			//data_engineer.png
			m_packedMap.Add ("data_engineer", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"data_engineer_subFrame",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(243,579), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_engineer_description",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 580),
					new UnityEngine.Vector2(296,218), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_engineer_title",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 799),
					new UnityEngine.Vector2(368,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_B2",   			 	new PackedTexture(
					new UnityEngine.Vector2 (244, 0),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_B1",   				 	new PackedTexture(
					new UnityEngine.Vector2 (277, 0),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_engineer_B3",   				 	new PackedTexture(
					new UnityEngine.Vector2 (244, 34),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f )},
				{"data_doctor_B1",   				 	new PackedTexture(
					new UnityEngine.Vector2 (310, 0),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_engineer_B4",   					 	new PackedTexture(
					new UnityEngine.Vector2 (277, 34),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_doctor_B3",   								new PackedTexture(
					new UnityEngine.Vector2 (244, 68),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_doctor_B4",  							 	new PackedTexture(
					new UnityEngine.Vector2 (310, 34),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_B2",   							new PackedTexture(
					new UnityEngine.Vector2 (277, 68),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S2_r",  							 	new PackedTexture(
					new UnityEngine.Vector2 (343, 0),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S3",   							 	new PackedTexture(
					new UnityEngine.Vector2 (244, 102),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S2_g",  							 	new PackedTexture(
					new UnityEngine.Vector2 (343, 20),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_engineer_S1_r",   						 	new PackedTexture(
					new UnityEngine.Vector2 (244, 122),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (265, 102),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S4_g",   						 	new PackedTexture(
					new UnityEngine.Vector2 (310, 68),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S4_r",  								new PackedTexture(
					new UnityEngine.Vector2 (343, 40),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S2_g",   							new PackedTexture(
					new UnityEngine.Vector2 (244, 142),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S3_g",  							 	new PackedTexture(
					new UnityEngine.Vector2 (265, 122),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_engineer_S3_r",   						 	new PackedTexture(
					new UnityEngine.Vector2 (286, 102),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S4",   						 	new PackedTexture(
					new UnityEngine.Vector2 (310, 88),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S1_g",   						 	new PackedTexture(
					new UnityEngine.Vector2 (331, 68),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S3_r",   						 	new PackedTexture(
					new UnityEngine.Vector2 (244, 162),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S4",  							 	new PackedTexture(
					new UnityEngine.Vector2 (265, 142),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_doctor_S4_g",   							new PackedTexture(
					new UnityEngine.Vector2 (286, 122),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S2_r",   						 	new PackedTexture(
					new UnityEngine.Vector2 (310, 108),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S3",  							 	new PackedTexture(
					new UnityEngine.Vector2 (331, 88),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S3_g",   						 	new PackedTexture(
					new UnityEngine.Vector2 (244, 182),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S1_g",   						 	new PackedTexture(
					new UnityEngine.Vector2 (265, 162),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S1",  							 	new PackedTexture(
					new UnityEngine.Vector2 (286, 142),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S1",   						 	new PackedTexture(
					new UnityEngine.Vector2 (310, 128),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S4_r",   						 	new PackedTexture(
					new UnityEngine.Vector2 (331, 108),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S2",  							 	new PackedTexture(
					new UnityEngine.Vector2 (244, 202),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_doctor_S1_r",   						 	new PackedTexture(
					new UnityEngine.Vector2 (265, 182),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)}
			});

			//data_doctor.png
			m_packedMap.Add ("data_doctor", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"data_doctor_subFrame",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(243,579), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_doctor_description",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 580),
					new UnityEngine.Vector2(296,218), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_doctor_title",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 799),
					new UnityEngine.Vector2(368,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_B1",   			 	new PackedTexture(
					new UnityEngine.Vector2 (244, 0),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_B1",   				 	new PackedTexture(
					new UnityEngine.Vector2 (277, 0),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_engineer_B4",   				 	new PackedTexture(
					new UnityEngine.Vector2 (244, 34),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f )},
				{"data_engineer_B3",   				 	new PackedTexture(
					new UnityEngine.Vector2 (310, 0),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_engineer_B2",   					 	new PackedTexture(
					new UnityEngine.Vector2 (277, 34),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_doctor_B2",   								new PackedTexture(
					new UnityEngine.Vector2 (244, 68),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_doctor_B4",  							 	new PackedTexture(
					new UnityEngine.Vector2 (310, 34),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_B3",   							new PackedTexture(
					new UnityEngine.Vector2 (277, 68),
					new UnityEngine.Vector2(32,33), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S1_r",  							 	new PackedTexture(
					new UnityEngine.Vector2 (343, 0),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S2",   							 	new PackedTexture(
					new UnityEngine.Vector2 (244, 102),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S1_g",  							 	new PackedTexture(
					new UnityEngine.Vector2 (343, 20),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_engineer_S1",   						 	new PackedTexture(
					new UnityEngine.Vector2 (244, 122),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S2_r",   						 	new PackedTexture(
					new UnityEngine.Vector2 (265, 102),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S2_g",   						 	new PackedTexture(
					new UnityEngine.Vector2 (310, 68),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S3_r",  								new PackedTexture(
					new UnityEngine.Vector2 (343, 40),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S4",   							new PackedTexture(
					new UnityEngine.Vector2 (244, 142),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S4_g",  							 	new PackedTexture(
					new UnityEngine.Vector2 (265, 122),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_engineer_S4_r",   						 	new PackedTexture(
					new UnityEngine.Vector2 (286, 102),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (310, 88),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_engineer_S3_g",   						 	new PackedTexture(
					new UnityEngine.Vector2 (331, 68),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S3_g",   						 	new PackedTexture(
					new UnityEngine.Vector2 (244, 162),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S3_r",  							 	new PackedTexture(
					new UnityEngine.Vector2 (265, 142),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_doctor_S4",   							new PackedTexture(
					new UnityEngine.Vector2 (286, 122),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S2_g",   						 	new PackedTexture(
					new UnityEngine.Vector2 (310, 108),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S2_r",  							 	new PackedTexture(
					new UnityEngine.Vector2 (331, 88),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (244, 182),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S1_g",   						 	new PackedTexture(
					new UnityEngine.Vector2 (265, 162),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S1",  							 	new PackedTexture(
					new UnityEngine.Vector2 (286, 142),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (310, 128),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S4_g",   						 	new PackedTexture(
					new UnityEngine.Vector2 (331, 108),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_doctor_S4_r",  							 	new PackedTexture(
					new UnityEngine.Vector2 (244, 202),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_doctor_S1_r",   						 	new PackedTexture(
					new UnityEngine.Vector2 (265, 182),
					new UnityEngine.Vector2(20,19), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)}
			});

			//data_vote.png
			m_packedMap.Add ("data_vote", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"data_votes_title",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(368,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_8",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 87),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_9",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 181),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"charaIndex_6",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 275),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_7",   			 	new PackedTexture(
					new UnityEngine.Vector2 (0, 369),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_blue",   				 	new PackedTexture(
					new UnityEngine.Vector2 (341, 87),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_human",   				 	new PackedTexture(
					new UnityEngine.Vector2 (341, 181),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_red",   						 	new PackedTexture(
					new UnityEngine.Vector2 (341, 275),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_gnosia",   				 	new PackedTexture(
					new UnityEngine.Vector2 (341, 369),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_gray",   				 	new PackedTexture(
					new UnityEngine.Vector2 (682, 87),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_12",   				 	new PackedTexture(
					new UnityEngine.Vector2 (682, 181),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_13",   					 	new PackedTexture(
					new UnityEngine.Vector2 (682, 275),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_11",   				 	new PackedTexture(
					new UnityEngine.Vector2 (682, 369),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_1",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 463),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_10",   						 	new PackedTexture(
					new UnityEngine.Vector2 (341, 463),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"charaIndex_4",   				 	new PackedTexture(
					new UnityEngine.Vector2 (682, 463),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_5",   			 	new PackedTexture(
					new UnityEngine.Vector2 (0, 557),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_3",   				 	new PackedTexture(
					new UnityEngine.Vector2 (341, 557),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_14",   				 	new PackedTexture(
					new UnityEngine.Vector2 (682, 557),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_2",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 651),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_votes_revote",   				 	new PackedTexture(
					new UnityEngine.Vector2 (341, 651),
					new UnityEngine.Vector2(337,92), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"data_votes_cold",   				 	new PackedTexture(
					new UnityEngine.Vector2 (679, 651),
					new UnityEngine.Vector2(337,92), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_votes_dateFrame",   			 	new PackedTexture(
					new UnityEngine.Vector2 (369, 0),
					new UnityEngine.Vector2(365,70), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"vote_number5",   						 	new PackedTexture(
					new UnityEngine.Vector2 (735, 0),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number4",   				 	new PackedTexture(
					new UnityEngine.Vector2 (824, 0),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number3",   						 	new PackedTexture(
					new UnityEngine.Vector2 (913, 0),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"vote_number6",   				 	new PackedTexture(
					new UnityEngine.Vector2 (341, 744),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number9",   			 	new PackedTexture(
					new UnityEngine.Vector2 (430, 744),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"vote_number8",   				 	new PackedTexture(
					new UnityEngine.Vector2 (519, 744),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number7",   				 	new PackedTexture(
					new UnityEngine.Vector2 (608, 744),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"vote_number11",   				 	new PackedTexture(
					new UnityEngine.Vector2 (697, 744),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number10",   						 	new PackedTexture(
					new UnityEngine.Vector2 (786, 744),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number1",   				 	new PackedTexture(
					new UnityEngine.Vector2 (875, 744),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number12",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 745),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number2",   			 	new PackedTexture(
					new UnityEngine.Vector2 (89, 745),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"vote_number14",   				 	new PackedTexture(
					new UnityEngine.Vector2 (178, 745),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"vote_number13",   				 	new PackedTexture(
					new UnityEngine.Vector2 (341, 823),
					new UnityEngine.Vector2(88,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});
			//data_join.png
			m_packedMap.Add ("data_join", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"data_chara_notes_bar01",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(661,64), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_chara_notes_bar02",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 65),
					new UnityEngine.Vector2(661,64), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_chara_title",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 130),
					new UnityEngine.Vector2(368,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_chara_name",   			 	new PackedTexture(
					new UnityEngine.Vector2 (369, 130),
					new UnityEngine.Vector2(288,72), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_chara_notes",   				 	new PackedTexture(
					new UnityEngine.Vector2 (369, 203),
					new UnityEngine.Vector2(288,72), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_chara_notes_bar_og",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 217),
					new UnityEngine.Vector2(236,58), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_chara_notes_bar_oh",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 276),
					new UnityEngine.Vector2(236,58), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_chara_age",   				 	new PackedTexture(
					new UnityEngine.Vector2 (237, 276),
					new UnityEngine.Vector2(143,35), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"data_chara_home",   				 	new PackedTexture(
					new UnityEngine.Vector2 (381, 276),
					new UnityEngine.Vector2(143,35), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_chara_sex",   			 	new PackedTexture(
					new UnityEngine.Vector2 (525, 276),
					new UnityEngine.Vector2(143,35), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)}
			});

			//data_log.png
			m_packedMap.Add ("data_log", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"data_log_event",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(739,65), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_log_telling",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 66),
					new UnityEngine.Vector2(646,65), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_reports_title",   						 	new PackedTexture(
					new UnityEngine.Vector2 (647, 66),
					new UnityEngine.Vector2(368,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_log_date",   			 	new PackedTexture(
					new UnityEngine.Vector2 (740, 0),
					new UnityEngine.Vector2(736,41), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_log_event_cold",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1016, 66),
					new UnityEngine.Vector2(75,64), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_log_event_gnosia",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1092, 66),
					new UnityEngine.Vector2(75,64), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//cIndex.png
			m_packedMap.Add ("cIndex", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"charaIndex_7",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_8",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 94),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"charaIndex_5",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 188),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_6",   			 	new PackedTexture(
					new UnityEngine.Vector2 (0, 282),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_gray",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 376),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_red",   				 	new PackedTexture(
					new UnityEngine.Vector2 (341, 0),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_9",   						 	new PackedTexture(
					new UnityEngine.Vector2 (341, 94),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_blue",   				 	new PackedTexture(
					new UnityEngine.Vector2 (341, 188),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_4",   				 	new PackedTexture(
					new UnityEngine.Vector2 (341, 282),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_11",   				 	new PackedTexture(
					new UnityEngine.Vector2 (341, 376),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_12",   				 	new PackedTexture(
					new UnityEngine.Vector2 (682, 0),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_1",   				 	new PackedTexture(
					new UnityEngine.Vector2 (682, 94),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_10",   					 	new PackedTexture(
					new UnityEngine.Vector2 (682, 188),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_2",   				 	new PackedTexture(
					new UnityEngine.Vector2 (682, 282),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_3",   			 	new PackedTexture(
					new UnityEngine.Vector2 (682, 376),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"charaIndex_13",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 470),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaIndex_14",   						 	new PackedTexture(
					new UnityEngine.Vector2 (341, 470),
					new UnityEngine.Vector2(340,93), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"cursor",   				 	new PackedTexture(
					new UnityEngine.Vector2 (682, 470),
					new UnityEngine.Vector2(335,90), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//move.png
			m_packedMap.Add ("move", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"move_map",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(832,659), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_locationFrame",   				 	new PackedTexture(
					new UnityEngine.Vector2 (833, 0),
					new UnityEngine.Vector2(599,411), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_charaFrame7",   						 	new PackedTexture(
					new UnityEngine.Vector2 (833, 412),
					new UnityEngine.Vector2(276,161), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"move_charaFrame6",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1110, 412),
					new UnityEngine.Vector2(276,161), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_charaFrame5",   			 	new PackedTexture(
					new UnityEngine.Vector2 (833, 574),
					new UnityEngine.Vector2(276,161), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"move_charaFrame12",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1110, 574),
					new UnityEngine.Vector2(276,161), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_charaFrame11",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 660),
					new UnityEngine.Vector2(276,161), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_charaFrame10",   				 	new PackedTexture(
					new UnityEngine.Vector2 (277, 660),
					new UnityEngine.Vector2(276,161), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_charaFrame9",   						 	new PackedTexture(
					new UnityEngine.Vector2 (554, 660),
					new UnityEngine.Vector2(276,161), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"move_charaFrame4",   				 	new PackedTexture(
					new UnityEngine.Vector2 (833, 736),
					new UnityEngine.Vector2(276,161), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_charaFrame13",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1110, 736),
					new UnityEngine.Vector2(276,161), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"move_charaFrame14",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 822),
					new UnityEngine.Vector2(276,161), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_charaFrame8",   						 	new PackedTexture(
					new UnityEngine.Vector2 (277, 822),
					new UnityEngine.Vector2(276,161), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_charaFrame",   						 	new PackedTexture(
					new UnityEngine.Vector2 (554, 822),
					new UnityEngine.Vector2(276,161), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_charaFrame3",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1387, 412),
					new UnityEngine.Vector2(276,161), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_charaFrame2",   			 	new PackedTexture(
					new UnityEngine.Vector2 (1387, 574),
					new UnityEngine.Vector2(276,161), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"move_charaFrame1",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1387, 736),
					new UnityEngine.Vector2(276,161), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_locationFrame_ivent",   				 	new PackedTexture(
					new UnityEngine.Vector2 (833, 898),
					new UnityEngine.Vector2(462,81), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"move_locationFrame_bed",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1296, 898),
					new UnityEngine.Vector2(462,81), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_title",   							 	new PackedTexture(
					new UnityEngine.Vector2 (1433, 0),
					new UnityEngine.Vector2(431,86), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"move_cursor",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1433, 87),
					new UnityEngine.Vector2(89,90), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_arrowDown",   			 	new PackedTexture(
					new UnityEngine.Vector2 (1523, 87),
					new UnityEngine.Vector2(51,23), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"move_LvUP",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1433, 178),
					new UnityEngine.Vector2(46,23), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_icon_ivent",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1523, 111),
					new UnityEngine.Vector2(32,31), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"move_icon_bed",   							 	new PackedTexture(
					new UnityEngine.Vector2 (1433, 202),
					new UnityEngine.Vector2(29,29), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_arrow",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1480, 178),
					new UnityEngine.Vector2(24,31), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"move_icon_chara",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1575, 87),
					new UnityEngine.Vector2(14,47), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"move_arrowUp",   			 	new PackedTexture(
					new UnityEngine.Vector2 (1433, 232),
					new UnityEngine.Vector2(27,23), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)}
			});

			//info.png
			m_packedMap.Add ("info", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"L_title",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(250,57), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaTelling_blue",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 58),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"charaTelling_red",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 138),
					new UnityEngine.Vector2(129,79), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"icon_6",   				 	new PackedTexture(
					new UnityEngine.Vector2 (130, 58),
					new UnityEngine.Vector2(49,49), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_5",   			 	new PackedTexture(
					new UnityEngine.Vector2 (180, 58),
					new UnityEngine.Vector2(49,49), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_8",   				 	new PackedTexture(
					new UnityEngine.Vector2 (130, 108),
					new UnityEngine.Vector2(49,49), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_7",   			 	new PackedTexture(
					new UnityEngine.Vector2 (180, 108),
					new UnityEngine.Vector2(49,49), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"icon_4",   				 	new PackedTexture(
					new UnityEngine.Vector2 (130, 158),
					new UnityEngine.Vector2(49,49), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_1",   				 	new PackedTexture(
					new UnityEngine.Vector2 (180, 158),
					new UnityEngine.Vector2(49,49), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_2",   				 	new PackedTexture(
					new UnityEngine.Vector2 (230, 58),
					new UnityEngine.Vector2(49,49), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"icon_3",   				 	new PackedTexture(
					new UnityEngine.Vector2 (230, 108),
					new UnityEngine.Vector2(49,49), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"L_line",   				 	new PackedTexture(
					new UnityEngine.Vector2 (130, 208),
					new UnityEngine.Vector2(127,3), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//infoR.png
			m_packedMap.Add ("infoR", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"R_title",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(250,57), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_itemOn",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 58),
					new UnityEngine.Vector2(24,23), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"setup_itemOff",   						 	new PackedTexture(
					new UnityEngine.Vector2 (25, 58),
					new UnityEngine.Vector2(23,23), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"L_line",   							 	new PackedTexture(
					new UnityEngine.Vector2 (49, 58),
					new UnityEngine.Vector2(127,3), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//myroom.png
			m_packedMap.Add ("myroom", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"menu_window",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(1061,650), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_room_description",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1062, 0),
					new UnityEngine.Vector2(436,565), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_room_title",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1062, 566),
					new UnityEngine.Vector2(410,95), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_room_levelUpCursor",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 651),
					new UnityEngine.Vector2(583,64), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"menu_room_item3",   				 	new PackedTexture(
					new UnityEngine.Vector2 (584, 651),
					new UnityEngine.Vector2(302,87), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_room_item1_off",   			 	new PackedTexture(
					new UnityEngine.Vector2 (1062, 662),
					new UnityEngine.Vector2(302,87), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"menu_room_item1",   						 	new PackedTexture(
					new UnityEngine.Vector2 (0, 716),
					new UnityEngine.Vector2(302,87), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_room_item0",   			 	new PackedTexture(
					new UnityEngine.Vector2 (584, 739),
					new UnityEngine.Vector2(302,87), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"menu_room_item2",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1062, 750),
					new UnityEngine.Vector2(302,87), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_cursor",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 804),
					new UnityEngine.Vector2(300,85), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c10",   				 	new PackedTexture(
					new UnityEngine.Vector2 (303,716),
					new UnityEngine.Vector2(114,114), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c06",   						 	new PackedTexture(
					new UnityEngine.Vector2 (418, 716),
					new UnityEngine.Vector2(126,103), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"c09",   				 	new PackedTexture(
					new UnityEngine.Vector2 (887, 651),
					new UnityEngine.Vector2(103,120), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c04",   			 	new PackedTexture(
					new UnityEngine.Vector2 (887, 772),
					new UnityEngine.Vector2(108,113), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"c03",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1365, 662),
					new UnityEngine.Vector2(98,117), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c07",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1365, 780),
					new UnityEngine.Vector2(107,105), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c08",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1464, 662),
					new UnityEngine.Vector2(95,117), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c05",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1473, 780),
					new UnityEngine.Vector2(107,102), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"c12",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1499, 0),
					new UnityEngine.Vector2(97,111), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c02",   			 	new PackedTexture(
					new UnityEngine.Vector2 (1473, 566),
					new UnityEngine.Vector2(111,92), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f ) },
				{"c11",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1499, 112),
					new UnityEngine.Vector2(83,119), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c01",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1499, 232),
					new UnityEngine.Vector2(84,96), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_statusLine2",   				 	new PackedTexture(
					new UnityEngine.Vector2 (303, 831),
					new UnityEngine.Vector2(131, 46), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"menu_LvUP",   				 	new PackedTexture(
					new UnityEngine.Vector2 (545, 716),
					new UnityEngine.Vector2(30,23), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//paramChange.png
			m_packedMap.Add ("paramChange", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"menu_window",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(1061,650), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"change_help",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1062, 0),
					new UnityEngine.Vector2(436,565), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"change_levelUpCursor",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1062, 566),
					new UnityEngine.Vector2(583,64), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"change_title",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1499, 0),
					new UnityEngine.Vector2(301,87), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"action_actionlist",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1499, 88),
					new UnityEngine.Vector2(152,112), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"c10",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1499, 201),
					new UnityEngine.Vector2(114,114), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c06",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1652, 88),
					new UnityEngine.Vector2(126,103), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"c09",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1614, 201),
					new UnityEngine.Vector2(103,120), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c04",   			 	new PackedTexture(
					new UnityEngine.Vector2 (1499, 316),
					new UnityEngine.Vector2(108,113), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"c03",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1499, 430),
					new UnityEngine.Vector2(98,117), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c07",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1614, 322),
					new UnityEngine.Vector2(107,105), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c08",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1598, 430),
					new UnityEngine.Vector2(95,117), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c05",   						 	new PackedTexture(
					new UnityEngine.Vector2 (1694, 430),
					new UnityEngine.Vector2(107,102), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)  },
				{"c12",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1694, 533),
					new UnityEngine.Vector2(97,111), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c02",   			 	new PackedTexture(
					new UnityEngine.Vector2 (1718, 201),
					new UnityEngine.Vector2(111,92), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f ) },
				{"c11",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1792, 533),
					new UnityEngine.Vector2(83,119), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"c01",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1779, 88),
					new UnityEngine.Vector2(84,96), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"change_statusLine2",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1722, 322),
					new UnityEngine.Vector2(131, 46), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//gallery.png
			m_packedMap.Add ("gallery", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"gallery_bg",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(1280,720), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_wakuue",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 721),
					new UnityEngine.Vector2(1280,73), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_wakushita",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 795),
					new UnityEngine.Vector2(1280,61), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_cursor",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1281, 0),
					new UnityEngine.Vector2(127,503), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s37",  					 	new PackedTexture(
					new UnityEngine.Vector2 (1409, 0),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"gallery_s36",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1503, 0),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s35",  					 	new PackedTexture(
					new UnityEngine.Vector2 (1597, 0),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s38",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1691, 0),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s40",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1785, 0),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s41",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1879, 0),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s39",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1409, 468),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s30",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1503, 468),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s28",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1597, 468),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s27",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1691, 468),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s31",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1785, 468),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s34",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1879, 468),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s33",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1281, 504),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s32",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 857),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s52",   				 	new PackedTexture(
					new UnityEngine.Vector2 (94, 857),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s51",   				 	new PackedTexture(
					new UnityEngine.Vector2 (188, 857),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s50",   				 	new PackedTexture(
					new UnityEngine.Vector2 (282, 857),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s53",   				 	new PackedTexture(
					new UnityEngine.Vector2 (376, 857),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s56",   				 	new PackedTexture(
					new UnityEngine.Vector2 (470, 857),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s55",   				 	new PackedTexture(
					new UnityEngine.Vector2 (564, 857),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s54",   				 	new PackedTexture(
					new UnityEngine.Vector2 (658, 857),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s49",   				 	new PackedTexture(
					new UnityEngine.Vector2 (752, 857),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s44",   				 	new PackedTexture(
					new UnityEngine.Vector2 (846, 857),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s43",   				 	new PackedTexture(
					new UnityEngine.Vector2 (940, 857),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s42",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1034, 857),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s45",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1128, 857),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s48",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1409, 936),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s47",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1503, 936),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s46",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1597, 936),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s08",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1691, 936),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s07",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1785, 936),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s06",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1879, 936),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s09",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1281, 972),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s12",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 1325),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s11",   				 	new PackedTexture(
					new UnityEngine.Vector2 (94, 1325),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s10",   				 	new PackedTexture(
					new UnityEngine.Vector2 (188, 1325),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s01",   				 	new PackedTexture(
					new UnityEngine.Vector2 (282, 1325),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s00",   				 	new PackedTexture(
					new UnityEngine.Vector2 (376, 1325),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s29",   				 	new PackedTexture(
					new UnityEngine.Vector2 (470, 1325),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s02",   				 	new PackedTexture(
					new UnityEngine.Vector2 (564, 1325),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s05",   				 	new PackedTexture(
					new UnityEngine.Vector2 (658, 1325),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s04",   				 	new PackedTexture(
					new UnityEngine.Vector2 (752, 1325),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s03",   				 	new PackedTexture(
					new UnityEngine.Vector2 (846, 1325),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s22",   				 	new PackedTexture(
					new UnityEngine.Vector2 (940, 1325),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s21",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1034, 1325),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s20",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1128, 1325),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s23",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1409, 1404),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s26",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1503, 1404),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s25",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1597, 1404),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s24",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1691, 1404),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s15",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1785, 1404),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s14",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1879, 1404),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s13",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1281, 1440),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s16",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1973, 0),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s19",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1973, 468),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s18",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1973, 936),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_s17",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1973, 1404),
					new UnityEngine.Vector2(93,467), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_scllor",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 1793),
					new UnityEngine.Vector2(1188,16), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_Lstisayuu",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 1810),
					new UnityEngine.Vector2(51,45), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"data_LB",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 1856),
					new UnityEngine.Vector2(60,34), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"data_RB",   				 	new PackedTexture(
					new UnityEngine.Vector2 (52, 1810),
					new UnityEngine.Vector2(60,34), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_Lstijouge",  					 	new PackedTexture(
					new UnityEngine.Vector2 (61, 1856),
					new UnityEngine.Vector2(46,41), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f)},
				{"gallery_Y",   				 	new PackedTexture(
					new UnityEngine.Vector2 (113, 1810),
					new UnityEngine.Vector2(34,34), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_B",   				 	new PackedTexture(
					new UnityEngine.Vector2 (148, 1810),
					new UnityEngine.Vector2(34,34), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_X",   				 	new PackedTexture(
					new UnityEngine.Vector2 (113, 1845),
					new UnityEngine.Vector2(34,34), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_A",   				 	new PackedTexture(
					new UnityEngine.Vector2 (148, 1845),
					new UnityEngine.Vector2(34,34), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_Y_KB",   				 	new PackedTexture(
					new UnityEngine.Vector2 (113, 1810),
					new UnityEngine.Vector2(59,36), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_B_KB",   				 	new PackedTexture(
					new UnityEngine.Vector2 (172, 1810),
					new UnityEngine.Vector2(59,36), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_X_KB",   				 	new PackedTexture(
					new UnityEngine.Vector2 (113, 1846),
					new UnityEngine.Vector2(59,36), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_A_KB",   				 	new PackedTexture(
					new UnityEngine.Vector2 (172, 1846),
					new UnityEngine.Vector2(59,36), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
				{"gallery_scllorcursor",   				 	new PackedTexture(
					new UnityEngine.Vector2 (1375, 504),
					new UnityEngine.Vector2(17,16), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) },
			});

			//menu_option_keycon.png
			m_packedMap.Add ("menu_option_keycon", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"keycon_bg",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(1280,720), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//menu_option_keycon_cursor_1.png
			m_packedMap.Add ("menu_option_keycon_cursor_1", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"keycon_cursor_1",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(432,78), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//menu_option_keycon_cursor_2.png
			m_packedMap.Add ("menu_option_keycon_cursor_2", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"keycon_cursor_2",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(292,62), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//title_exit.png
			m_packedMap.Add ("title_exit", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"title08_exit",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(154,48), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//title_exit2.png
			m_packedMap.Add ("title_exit2", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"title08_exit",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(162,56), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//action_cursor.png
			m_packedMap.Add ("action_cursor", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"action_cursor",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(148,107), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//menu_keyconfig.png
			m_packedMap.Add ("menu_keyconfig", new System.Collections.Generic.Dictionary<string, PackedTexture> {
				{"action_keyconfig",   				 	new PackedTexture(
					new UnityEngine.Vector2 (0, 0),
					new UnityEngine.Vector2(151,111), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f) }
			});

			//p01.png～p14.png、衣装違いのp02a.pngなど（立ち絵：シート全体の体と、その子の表情face0～face7）
			foreach (string sheet in new string[] { "p01", "p02", "p03", "p04", "p05", "p06", "p07", "p08", "p09", "p10", "p11", "p12", "p13", "p14", "p02a", "p02b", "p02c", "p04a", "p05a", "p11a" }) {
				// A fresh faces dictionary is created on each pass. This gives each of the 20
				// listed sheets (p01 to p14 plus the six lettered variants) its own child-offset
				// table for its "body" entry, so the sheets do not share one mutable instance. The
				// dictionary is filled by the inner loop and only then handed to the body entry.
				// As a result, each body always ends up with exactly eight children.
				System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> faces = new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> ();
				// The empty inner dictionary is added before the loop so that the
				// `m_packedMap[sheet]` indexer in the loop finds it. Without this line the indexer
				// would throw KeyNotFoundException. Add also throws if a sheet name repeats one
				// used earlier in this method, so any new name added to the array must differ from
				// every sheet key above and from the rest of the array.
				m_packedMap.Add (sheet, new System.Collections.Generic.Dictionary<string, PackedTexture> ());
				// Runs with face = 0 through 7, which produces the eight names face0 to face7.
				// Changing the bound changes both the number of child offsets on the body and the
				// number of sibling entries in the sheet, and the two always stay equal. A sheet
				// ends up with nine entries in total: eight faces plus "body".
				for (int face = 0; face < 8; face++) {
					// Each face is recorded as a child of the body at offset (0, 0). Combined with
					// the full-size rectangle below, this means every face entry sits exactly over
					// the body rather than at a measured position. The key string is built by
					// concatenation, for example "face" + 3 gives "face3". The same string is used
					// on the next line, so the child name and the sibling entry name always match.
					faces.Add ("face" + face, new UnityEngine.Vector2 (0, 0));
					// Each face gets its own entry in the sheet with offset (0, 0) and size (1280,
					// 720), the same rectangle as the body. Unlike the atlas sheets above, these
					// sheets are not cut into measured regions. Every name refers to the whole
					// 1280 by 720 area, and the faces are told apart only by their key.
					m_packedMap[sheet].Add ("face" + face, new PackedTexture(new UnityEngine.Vector2 (0, 0), new UnityEngine.Vector2 (1280, 720), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f));
				}
				// "body" is added after the loop, so it receives the faces dictionary once all
				// eight children are present. The entry keeps a reference to that same dictionary
				// object. Nothing here touches faces again, because the next pass creates a new
				// one. It still has the same full-size rectangle as its faces.
				m_packedMap[sheet].Add ("body", new PackedTexture(new UnityEngine.Vector2 (0, 0), new UnityEngine.Vector2 (1280, 720), faces, 0f));
			}

			//ivep04_03_01p.png（イベント絵：全体と、順に見せる部分ivep04_03_01_1～6）
			System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> parts = new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> ();
			// The event-picture sheet follows the same layout as the portrait sheets but is
			// written out once, not in a loop over names. Its key, "ivep04_03_01p", ends in "p".
			// That distinguishes it from the parent entry "ivep04_03_01" that is stored inside it
			// further down. The empty inner dictionary must exist before the loop indexes it.
			m_packedMap.Add ("ivep04_03_01p", new System.Collections.Generic.Dictionary<string, PackedTexture> ());
			// Counts from 1 to 6 inclusive, unlike the face loop, which starts at 0. The generated
			// names are therefore ivep04_03_01_1 to ivep04_03_01_6, and no part carries the suffix
			// _0. Together with the parent entry, the sheet ends up with seven entries.
			for (int part = 1; part <= 6; part++) {
				// Each part is listed as a child of the parent entry at offset (0, 0). The same
				// concatenated key, for example "ivep04_03_01_" + 2 giving "ivep04_03_01_2", is
				// also used on the next line. That keeps the child list and the sibling entries in
				// step.
				parts.Add ("ivep04_03_01_" + part, new UnityEngine.Vector2 (0, 0));
				// Each part is also a full 1280 by 720 entry at the origin of the sheet, so the
				// parts overlap completely and differ only by key, as the portrait faces do.
				m_packedMap["ivep04_03_01p"].Add ("ivep04_03_01_" + part, new PackedTexture(new UnityEngine.Vector2 (0, 0), new UnityEngine.Vector2 (1280, 720), new System.Collections.Generic.Dictionary<string, UnityEngine.Vector2> (), 0f));
			}
			// The parent entry is added last. This way the parts dictionary already holds all six
			// children when it is passed in, and the name "ivep04_03_01" cannot clash with the
			// numbered part keys added before it. After this line the method ends with no further
			// insertions, so everything in m_packedMap has been placed by this single pass.
			m_packedMap["ivep04_03_01p"].Add ("ivep04_03_01", new PackedTexture(new UnityEngine.Vector2 (0, 0), new UnityEngine.Vector2 (1280, 720), parts, 0f));
		}
	}
}
