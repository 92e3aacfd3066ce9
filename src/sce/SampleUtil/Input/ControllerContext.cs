/*
 * Polls a Rewired player once per frame and answers input queries from the cached results.
 * Initialize binds player 0 and builds the button tables. MyUpdate must then run every frame
 * before any query, because the query methods only read what that call stored. MyUpdate also keeps
 * the current and previous left stick values and counts how many consecutive frames each direction
 * has been held. It also switches between gamepad and keyboard/mouse mode, hiding or showing the
 * cursor and disabling or enabling the EventSystem.
 */
using System.Collections.Generic;
using Rewired;
using UnityEngine;
using UnityEngine.EventSystems;

namespace sce.SampleUtil.Input {
	public class ControllerContext : MonoBehaviour {
		// Button再定義
		public const int kButtonCircle = 0;
		public const int kButtonCross = 1;
		public const int kButtonSquare = 2;
		public const int kButtonTriangle = 3;
		public const int kButtonL = 4;
		public const int kButtonR = 5;
		public const int kButtonStart = 6;
		public const int kButtonUp = 7;
		public const int kButtonDown = 8;
		public const int kButtonLeft = 9;
		public const int kButtonRight = 10;
		public const int kButtonStickL = 11;

		// button の数
		public const int kButtonMAX = 12;

		// 方向ボタン (IsButtonPressed等に渡すID)
		public static class EButton {
			public const int Up = kButtonUp;
			public const int Down = kButtonDown;
			public const int Left = kButtonLeft;
			public const int Right = kButtonRight;
		}

		// 押しっぱなしの方向 (IsDirPressingに渡すpressingDirの添字)
		public static class Direction {
			public const int Down = 0;
			public const int Right = 1;
			public const int Up = 2;
			public const int Left = 3;
		}

		// 各ボタンごとのaction番号
		private Dictionary<int, string> actionIdDic = new Dictionary<int, string>();
		/// <summary>
		/// Keyed by action name, these hold the went-down, held and released states from the last
		/// MyUpdate.
		/// </summary>
		private Dictionary<string, bool> buttonDownDic = new Dictionary<string, bool>();
		private Dictionary<string, bool> buttonPressDic = new Dictionary<string, bool>();
		private Dictionary<string, bool> buttonUpDic = new Dictionary<string, bool>();

		private Player player;

		/// <summary>
		/// Order matters: position i is the action for button constant i, so kButtonCircle maps to
		/// "Submit" and kButtonStickL (11) maps to "BackLog". Initialize reads the first kButtonMAX
		/// entries.
		/// </summary>
		private string[] InputKey = new string[] {
			// ゲーム用
			"Submit",
			"Cancel",
			"Data",
			"Speak",
			"StatusView",
			"SettingView",
			"Menu",
			"Up",
			"Down",
			"Left",
			"Right",
			"BackLog",
			};

		private string[] StickKey = new string[] {
			"Move Horizon",
			"Move Vertical",
			};

		private float oldLeftX = 0f;
		private float oldLeftY = 0f;
		private float newLeftX = 0f;
		private float newLeftY = 0f;
		/// <summary>
		/// Counts consecutive frames each direction has been held, indexed by the Direction
		/// constants, and goes back to 0 on the first frame the direction is not held.
		/// </summary>
		private int[] pressingDir = new int[4];

		/// <summary>
		/// Set whenever MyUpdate switches mode, and stays set until ResetUseContorollerChange
		/// clears it.
		/// </summary>
		private bool useContorollerChange = false;

		private enum ContorollMode {
			GamePad,
			Keyboard,
		}
		private ContorollMode mode;

		private EventSystem eventSystem;

		// 初期化
		public void Initialize() {
			// Each table is cleared before it is refilled, so calling Initialize again does not
			// throw on duplicate keys.
			player = ReInput.players.GetPlayer(0);
			buttonDownDic.Clear();
			buttonPressDic.Clear();
			buttonUpDic.Clear();
			actionIdDic.Clear();
			
			for(int i = 0; i < kButtonMAX; i++) {
				actionIdDic.Add(i, InputKey[i]);	//	actionIdDic[kButtonCircle] = "Submit"
													//	actionIdDic[kButtonCross] = "Cancel"
													//	.
													//	.
													//	.
				buttonDownDic.Add(InputKey[i], false);
				buttonPressDic.Add(InputKey[i], false);
				buttonUpDic.Add(InputKey[i], false);
			}

			eventSystem = EventSystem.current;
		}

		public void ModeInitialize(int _mode) {
			// Any nonzero value selects GamePad. Only the mode changes; the cursor and EventSystem
			// are left as they are.
			mode = _mode != 0 ? ContorollMode.GamePad : ContorollMode.Keyboard;
		}

		public void MyUpdate() {
			// キー入力監視
			oldLeftX = newLeftX;
			// The previous frame's stick values move into the old fields before new ones are read,
			// so GetOldLeftStick lags GetLeftStick by exactly one MyUpdate.
			oldLeftY = newLeftY;
			newLeftX = 0f;
			newLeftY = 0f;
			
			foreach(string input in InputKey) {
				buttonDownDic[input] = player.GetButtonDown(input);
				buttonUpDic[input] = player.GetButtonUp(input);
				buttonPressDic[input] = player.GetButton(input);
			}


			newLeftX = player.GetAxis(StickKey[0]);
			newLeftY = player.GetAxis(StickKey[1]);

			//방향키 입력받기

			for(int i = 0; i < 4; i++) {
				// A direction counts as held if its button is held (IsButtonDown reads the held
				// table) or the stick is past 0.75 on that axis. Negative Y is down and negative X
				// is left.
				bool addPress = false;
				switch(i) {
					case 0:
						if(IsButtonDown(kButtonDown) || newLeftY < -0.75f) {
							addPress = true;
						}
						break;

					case 1:
						if(IsButtonDown(kButtonRight) || newLeftX > 0.75f) {
							addPress = true;
						}
						break;

					case 2:
						if(IsButtonDown(kButtonUp) || newLeftY > 0.75f) {
							addPress = true;
						}
						break;

					case 3:
						if(IsButtonDown(kButtonLeft) || newLeftX < -0.75f) {
							addPress = true;
						}
						break;

					default:
						break;
				}

				if(addPress) {
					pressingDir[i]++;
					// Caps the counter: a count of 100001 drops to 94001. Because exactly 6000 is
					// subtracted, any contBeat that divides 6000, such as 6, keeps the same repeat
					// phase in IsDirPressing across the drop.
					if(pressingDir[i] > 100000) {
						pressingDir[i] -= 6000;
					}
				}
				else {
					pressingDir[i] = 0;
				}

			}

			


			//ジョイスティックの入力を監視
			foreach(var con in player.controllers.Joysticks) {
				// Any joystick button, or a stick reading beyond 0.75, switches to GamePad. The
				// keyboard check runs afterwards, so if both kinds of input occur in one frame,
				// Keyboard wins.
				if(con.GetAnyButton() || CheckJoystickAxis()) {
					if(mode != ContorollMode.GamePad) {
						mode = ContorollMode.GamePad;
						Cursor.visible = false;
						eventSystem.enabled = false;
						useContorollerChange = true;
					}
				}
			}

			//キーボード、マウスの入力を監視
			if(player.controllers.Keyboard.GetAnyButton() || player.controllers.Mouse.GetAnyButton() || player.controllers.Mouse.screenPosition != player.controllers.Mouse.screenPositionPrev ||
				IsMouseWheelUPDown() || IsMouseWheelDownDown()) {
				// Keyboard keys, mouse buttons, mouse movement or a wheel step beyond 0.75 select
				// Keyboard mode, show the cursor and re-enable the EventSystem.
				if(mode != ContorollMode.Keyboard) {
					mode = ContorollMode.Keyboard;
					Cursor.visible = true;
					eventSystem.enabled = true;
					useContorollerChange = true;
				}
			}

		}

		private bool CheckJoystickAxis() {
			if(newLeftY < -0.75f || newLeftY > 0.75f ||	//ジョイスティックの検出距離
				newLeftX > 0.75f || newLeftX < -0.75f) {
				return true;
			}

			return false;
		}

		public void ResetUseContorollerChange() {
			useContorollerChange = false;
		}

		public bool GetUseContorollerChange() {
			return useContorollerChange;
		}

		/// <summary>
		/// Returns true in Keyboard mode and false in GamePad mode.
		/// </summary>
		public bool GetUsedController() {
			return mode == ContorollMode.Keyboard;
		}

		/// <summary>
		/// Reads the table filled from GetButtonDown, so it is true only on the frame the action
		/// went down.
		/// </summary>
		public bool IsButtonPressed(int key) {
			return buttonDownDic[actionIdDic[key]];
		}

		/// <summary>
		/// Reads the table filled from GetButton, so it is true on every frame the action is held.
		/// </summary>
		public bool IsButtonDown(int key) {
			return buttonPressDic[actionIdDic[key]];
		}

		public bool IsButtonUp(int key) {
			return buttonUpDic[actionIdDic[key]];
		}

		public bool IsMouseEnterPressed() {
			return player.GetButtonDown("SubmitMouse");
		}

		public bool IsMouseEnterDown() {
			return player.GetButton("SubmitMouse");
		}

		public bool IsMouseEnterUp() {
			return player.GetButtonUp("SubmitMouse");
		}

		public bool IsMouseWheelUPPressed() {
			return player.GetButtonDown("BackLogWheel");
		}
		/// <summary>
		/// Reads Unity's input directly rather than the Rewired player, so the value is live
		/// instead of cached by MyUpdate.
		/// </summary>
		public bool IsMouseWheelUPDown() {
			return UnityEngine.Input.mouseScrollDelta.y > 0.75f;
		}

		public bool IsMouseWheelDownPressed() {
			return player.GetNegativeButtonDown("BackLogWheel");
		}
		public bool IsMouseWheelDownDown() {
			return UnityEngine.Input.mouseScrollDelta.y < -0.75f;
		}

		public float GetMouseWheelAxis() {
			return player.GetAxis("BackLogWheel");

		}

		public Vector2 GetLeftStick() {
			return new Vector2(newLeftX, newLeftY);
		}

		public Vector2 GetOldLeftStick() {
			return new Vector2(oldLeftX, oldLeftY);
		}

		/// <summary>
		/// True on the frame the hold count reaches firstBeat and then every contBeat frames after
		/// it. With firstBeat 20 and contBeat 6, it fires at counts 20, 26 and 32. contBeat must be
		/// nonzero because it is the modulus.
		/// </summary>
		public bool IsDirPressing(int dir, int firstBeat, int contBeat) {
			if(pressingDir[dir] >= firstBeat && (pressingDir[dir] - firstBeat) % contBeat == 0) {
				return true;
			}
			return false;
		}

		public Player GetPlayer() {
			return player;
		}

	}
}
