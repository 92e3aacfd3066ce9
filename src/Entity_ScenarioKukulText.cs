/*
 * Holds text data as a Unity ScriptableObject asset: named sheets, each a list of rows of string
 * arrays.
 */
using System.Collections.Generic;
using UnityEngine;

public class Entity_ScenarioKukulText : ScriptableObject
{
	[System.Serializable]
	public class Sheet
	{
		public string name = string.Empty;
		public List<Param> list = new List<Param>();
	}

	[System.Serializable]
	public class Param
	{
		public string[] text;
	}
	public List<Sheet> sheets = new List<Sheet>();
}
