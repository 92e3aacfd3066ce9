/*
 * Empties the two-level m_packedMap, including each entry's m_child collection, then calls
 * SetTexturePackData once everything is cleared.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace config
{
	public partial class Config : MonoBehaviour
	{
		public void ResetTexturePackData()
		{
			foreach (string str in m_packedMap.Keys)
			{
				foreach (string str2 in m_packedMap[str].Keys)
				{
					// Each entry's m_child is cleared before its inner map is cleared.
					m_packedMap[str][str2].m_child.Clear();
				}
				m_packedMap[str].Clear();
			}
			m_packedMap.Clear();
			SetTexturePackData();
		}
	}
}
