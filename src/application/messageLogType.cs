namespace application {
	/// <summary>
	/// Kind of a backlog entry; TextArea.logType holds it as an int, and 0 logs nothing.
	/// </summary>
	public enum messageLogType {
		messageLogType_None,
		messageLogType_Text,
		messageLogType_Name,
		messageLogType_Dialog,
	}
}
