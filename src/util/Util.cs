/*
 * Static helpers for a Unity project: component-wise Vector4 products, list-returning string
 * splits, random numbers through UnityEngine.Random, bit counting, and menu navigation read from a
 * ControllerContext. The two menu readers combine d-pad presses, held-direction repeats and
 * left-stick threshold crossings into one step value per call. No helper keeps state of its own;
 * SetRand reseeds Unity's shared generator, which GetRand and GetRandF draw from.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using sce.SampleUtil;
using sce.SampleUtil.Input;

namespace util
{
	public class Util : MonoBehaviour
	{
		private struct Size
		{
			public float width;
			public float height;
			public Size(float w, float h) { width = w; height = h; }
		}

		public struct SizeInt2D
		{
			public SizeInt2D(int w, int h) { width = w; height = h; }
			public int width;
			public int height;
		}

		private struct PixCoord
		{
			private int x;
			private int y;

			private PixCoord(int arag = 0) { x = 0; y = 0; }
			private PixCoord(int _x, int _y) { x = _x; y = _y; }
		}

		private struct PixSize
		{
			private int width;
			private int height;

			private PixSize(int arg = 0) { width = 0; height = 0; }
			private PixSize(int w, int h) { width = w; height = h; }
		}

		private struct PixRect
		{
			private PixCoord coord;
			private PixSize size;
			private PixRect(PixCoord c, PixSize s) { coord = c; size = s; }
		}

		private struct DisplayRect
		{
			private Vector2 position;
			private Size size;
		}

		/// <summary>
		/// Multiplies component by component; e.g. (1, 2, 3, 4) times (2, 2, 0.5, 1) gives (2, 4,
		/// 1.5, 4).
		/// </summary>
		public static Vector4 Vector4x4(Vector4 v1, Vector4 v2)
		{
			Vector4 v3;
			v3.x = v1.x * v2.x;
			v3.y = v1.y * v2.y;
			v3.z = v1.z * v2.z;
			v3.w = v1.w * v2.w;
			return v3;
		}

		/// <summary>
		/// Copies string.Split's result into a list; empty fields are kept, so "a,,b" split on ','
		/// gives "a", "" and "b".
		/// </summary>
		public static List<string> Split(String str, Char[] delim)
		{
			List<string> result = new List<string>();
			result.Clear();
			foreach (var s in str.Split(delim))
			{
				result.Add(s);
			}
			return result;
		}

		public static List<string> Split(String str, Char delim)
		{
			return Split(str, new Char[] { delim });
		}

		/// <summary>
		/// Each character of delim is a separate delimiter, not one separator string; ", " splits
		/// at every comma and at every space.
		/// </summary>
		public static List<string> Split(String str, String delim)
		{
			return Split(str, delim.ToCharArray());
		}

		public static void Replace(ref String str, String tgtstr, String aftstr)
		{
			// Strings are immutable, so the result is written back through ref.
			str = str.Replace(tgtstr, aftstr);
		}

		private static bool GetCurrentTime(ref int pYear, ref int pMonth, ref int pDay,
												 ref int pHour, ref int pMinute, ref int pSecond)
		{
			System.DateTime t = System.DateTime.Now;
			pYear = t.Year;
			pMonth = t.Month;
			pDay = t.Day;
			pHour = t.Hour;
			pMinute = t.Minute;
			pSecond = t.Second;
			return true;
		}

		public static int SetRand()
		{
			// DateTime.Now.Millisecond ranges from 0 to 999, so only a thousand different seeds
			// can result.
			UnityEngine.Random.InitState(DateTime.Now.Millisecond);
			return 1;
		}

		public static int GetRand(int max)
		{
			// The upper bound is exclusive: GetRand(6) returns 0 to 5.
			return UnityEngine.Random.Range(0, max);
		}

		public static float GetRandF()
		{
			// Unity's float Range includes both ends, so 1.0 can be returned.
			return UnityEngine.Random.Range(0.0f, 1.0f);
		}

		public static int Count16(int v)
		{
			// Counts set bits in the low 16 bits by summing adjacent 1-, 2-, 4- and 8-bit fields
			// in parallel; e.g. 11 (binary 1011) gives pair counts 01 and 10, then 3.
			uint t = (uint)v;
			t = ((t & 0xAAAAu) >> 1) + (t & 0x5555u);
			t = ((t & 0xCCCCu) >> 2) + (t & 0x3333u);
			t = ((t & 0xF0F0) >> 4) + (t & 0x0F0Fu);
			return (int)(((t & 0xFF00u) >> 8) + (t & 0xFFu));
		}

		public static int Count32(uint v)
		{
			// The same field-summing count over all 32 bits, with one more step that adds the
			// 16-bit halves.
			uint t = v;
			t = ((t & 0xAAAAAAAAu) >> 1) + (t & 0X55555555u);
			t = ((t & 0xCCCCCCCCu) >> 2) + (t & 0X33333333u);
			t = ((t & 0xF0F0F0F0u) >> 4) + (t & 0X0F0F0F0Fu);
			t = ((t & 0xFF00FF00u) >> 8) + (t & 0X00FF00FFu);
			return (int)(((t & 0xFFFF0000u) >> 16) + (t & 0x0000FFFFu));
		}

		public static int Count64(uint v)
		{
			// Widens the value to ulong and applies the same scheme over 64 bits in six steps.
			ulong t = v;
			t = ((t & 0xAAAAAAAAAAAAAAAAu) >> 1) + (t & 0x5555555555555555u);
			t = ((t & 0xCCCCCCCCCCCCCCCCu) >> 2) + (t & 0x3333333333333333u);
			t = ((t & 0xF0F0F0F0F0F0F0F0u) >> 4) + (t & 0x0F0F0F0F0F0F0F0Fu);
			t = ((t & 0xFF00FF00FF00FF00u) >> 8) + (t & 0x00FF00FF00FF00FFu);
			t = ((t & 0xFFFF0000FFFF0000u) >> 16) + (t & 0x0000FFFF0000FFFFu);
			return (int)(((t & 0xFFFFFFFF00000000u) >> 32) + (t & 0x00000000FFFFFFFFu));
		}

		//! メニュー操作の上下判定
		/*!
			\param	controllerContext	コントローラコンテキスト
			\param	firstBeat	方向キー押し開始から次の方向キーの入力を有効とするまでのフレーム数
			\param	contBeat	firstBeat後の周期
			\return	項目移動量(上方向:-1、下方向:+1、なし:0）
		*/
		public static int IsMenuUpDown(ControllerContext controllerContext, int firstBeat = 30, int contBeat = 8)
		{
			int delta = 0;
	
			// 方向キーの上下押下
			if (controllerContext.IsButtonPressed(ControllerContext.EButton.Up))
			{
				delta--;
			}
			if (controllerContext.IsButtonPressed(ControllerContext.EButton.Down))
			{
				delta++;
			}

			// The held-key repeat is checked only when no fresh press was seen, so a press is not
			// counted twice; a contBeat of 0 turns repeating off.
			if (delta == 0 && contBeat > 0)
			{
				// 押しっぱなし
				if (controllerContext.IsDirPressing(ControllerContext.Direction.Down, firstBeat, contBeat))
				{
					delta++;
				}
				if (controllerContext.IsDirPressing(ControllerContext.Direction.Up, firstBeat, contBeat))
				{
					delta--;
				}
			}

			// 左スティックの上下
			if (controllerContext.GetLeftStick().y <= -0.75f && controllerContext.GetOldLeftStick().y > -0.75f)
			{
				delta++;
			}
			if (controllerContext.GetLeftStick().y >= 0.75f && controllerContext.GetOldLeftStick().y < 0.75f)
			{
				delta--;
			}

			return delta;
		}

		//! メニュー操作の左右判定
		/*!
			\param	controllerContext	コントローラコンテキスト
			\param	firstBeat	方向キー押し開始から次の方向キーの入力を有効とするまでのフレーム数
			\param	contBeat	firstBeat後の周期
			\return	項目移動量(右方向:+1、左方向:-1、なし:0）
		*/
		public static int IsMenuLeftRight(ControllerContext controllerContext, int firstBeat = 30, int contBeat = 8)
		{
			int delta = 0;
	
			// 方向キーの左右押下
			if (controllerContext.IsButtonPressed(ControllerContext.EButton.Left))
			{
				delta--;
			}
			if (controllerContext.IsButtonPressed(ControllerContext.EButton.Right))
			{
				delta++;
			}

			if (delta == 0 && contBeat > 0)
			{
				// 押しっぱなし
				if (controllerContext.IsDirPressing(ControllerContext.Direction.Left, firstBeat, contBeat))
				{
					delta--;
				}
				if (controllerContext.IsDirPressing(ControllerContext.Direction.Right, firstBeat, contBeat))
				{
					delta++;
				}
			}

			// 左スティックの左右
			if (controllerContext.GetLeftStick().x <= -0.75f && controllerContext.GetOldLeftStick().x > -0.75f)
			{
				delta--;
			}
			if (controllerContext.GetLeftStick().x >= 0.75f && controllerContext.GetOldLeftStick().x < 0.75f)
			{
				delta++;
			}

			return delta;
		}

		//! Unity標準の機能を有効にする.
		public static void Test()
		{
			// Needs a current EventSystem in the scene; with none, EventSystem.current is null.
			EventSystem.current.enabled = true;
			Cursor.visible = true;
		}
	}
}
