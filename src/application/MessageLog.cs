/*
 * Keeps a scrolling message log as static state. RecordLog stages names, text lines and dialog
 * lines in the _now lists, RegistLog moves a staged group into mesLogText, and UnregistLog drops a
 * group without committing it. Each call does nothing while logging is disabled, and separators
 * come from three-entry arrays indexed by Setting.language.
 */
using System.Collections.Generic;

namespace application {
	public static class MessageLog {
		static bool                    canLogMessage = false;
		static messageLogType          lastLogType   = messageLogType.messageLogType_None;
		public static List<string>     mesLogText        = new(); // //!< ログテキスト
		public static List<string>     mesLogText_now    = new(); // //!< ログテキスト
		public static List<string>     mesLogName_now    = new(); // //!< ログテキスト
		public static List<string>     mesLogDialog_now  = new(); // //!< ログテキスト
		public static int              maxLogSize = 1000;

		public static void ClearLog() {
			// Turns logging on, then seeds the emptied log with one separator entry; since no name
			// is staged, that entry is stored inside the yellow color tag.
			SetLogEnable(true);
			mesLogText.Clear();
			mesLogName_now.Clear();
			mesLogText_now.Clear();
			mesLogDialog_now.Clear();
			lastLogType = messageLogType.messageLogType_None;

			string[] separator = { "（）", "()", "（）" };
			RecordLog(messageLogType.messageLogType_Text, separator[setting.Setting.language]);
			RegistLog(messageLogType.messageLogType_Text);
		}

		public static void SetLogEnable(bool canLog) {
			canLogMessage = canLog;
		}


		public static void RecordLog(messageLogType logtype, string text) {
			if (canLogMessage) {
				if (logtype == messageLogType.messageLogType_Name) {
					mesLogName_now.Add(text);
				}
				else if (logtype == messageLogType.messageLogType_Text) {
					// Text with no staged name is wrapped in a rich-text yellow tag and stored
					// without the indent that named lines get.
					if (mesLogName_now.Count == 0) {
						string name = "<color=\"yellow\">" + text + "</color>";
						mesLogText_now.Add(name);
						return;
					}
					string[] separator = { "　", "  ", "　" };
					string strText = separator[setting.Setting.language] + text;
					mesLogText_now.Add(strText);
				}
				else if (logtype == messageLogType.messageLogType_Dialog) {
					string[] separator = { "　　　　　", "          ", "　　　　　" };
					string strText = separator[setting.Setting.language] + text;
					mesLogDialog_now.Add(strText);
				}
			}
		}

		public static void RegistLog(messageLogType logtype) {
			if (canLogMessage) {
				if (logtype != messageLogType.messageLogType_None) {
					// After a dialog group, a separator line is added first. Only the first staged
					// name is written, followed by every staged line. Staged names are not cleared
					// here and remain until a Name regist or unregist.
					if ((logtype == messageLogType.messageLogType_Text) && (mesLogText_now.Count > 0)) {
						if (lastLogType == messageLogType.messageLogType_Dialog) {
							string[] separator = { "　", "  ", "　" };
							mesLogText.Add(separator[setting.Setting.language]);
						}
						if (mesLogName_now.Count > 0) {
							mesLogText.Add(mesLogName_now[0]);
						}
						for (int i = 0; i < mesLogText_now.Count; i++) {
							mesLogText.Add(mesLogText_now[i]);
						}
						mesLogText_now.Clear();
						lastLogType = logtype;
					}
					else if ((logtype == messageLogType.messageLogType_Dialog) && (mesLogDialog_now.Count > 0)) {
						string[] separator = { "　", "  ", "　" };
						mesLogText.Add(separator[setting.Setting.language]);
						for (int i = 0; i < mesLogDialog_now.Count; i++) {
							mesLogText.Add(mesLogDialog_now[i]);
						}
						mesLogDialog_now.Clear();
						lastLogType = logtype;
					}
					else if (logtype == messageLogType.messageLogType_Name) {
						mesLogName_now.Clear();
					}
					// Removes the oldest entries down to the cap, e.g. 1003 entries with
					// maxLogSize 1000 drop the first 3.
					if (mesLogText.Count > maxLogSize) {
						while (mesLogText.Count > maxLogSize) {
							mesLogText.RemoveAt(0);
						}
					}
				}
			}
		}

		public static void UnregistLog(messageLogType logtype) {
			if (canLogMessage) {
				if (logtype == messageLogType.messageLogType_Dialog) {
					mesLogDialog_now.Clear();
				}
				else if (logtype == messageLogType.messageLogType_Text) {
					mesLogText_now.Clear();
				}
				else if (logtype == messageLogType.messageLogType_Name) {
					mesLogName_now.Clear();
				}
			}
		}
	}
}
