/*
 * Holds text data as a Unity ScriptableObject asset: named sheets, each a list of rows whose
 * single field is a string array.
 */
using System.Collections.Generic;
using UnityEngine;

public class Entity_ScenarioShaminText : ScriptableObject
{
	/// <summary>
	///【シート】
	/// </summary>
	[System.Serializable]
	public class Sheet
	{
		public string name = string.Empty;
		public List<Param> list = new List<Param>();
	}

	/// <summary>
	///【パラメーター】
	/// </summary>
	[System.Serializable]
	public class Param
	{
		public string[] text;
	}
	public List<Sheet> sheets = new List<Sheet>();
}
