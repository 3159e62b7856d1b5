// Stand-in for the game engine (no rendering, no sound device, no network): input from the player's typed commands (mouse, one-finger touches, keys).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 rawPosition { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static Touch[] current = new Touch[0];
		static bool mouseDown, mouseUp, mouseHeld;
		static Vector3 mousePos;
		public static bool multiTouchEnabled { get; set; } = true;
		public static bool simulateMouseWithTouches { get; set; } = true;
		internal static void ResetAll() { keysDown.Clear(); current = new Touch[0]; mouseDown = mouseUp = mouseHeld = false; mousePos = Vector3.zero; multiTouchEnabled = true; }
		internal static void SetTouch(TouchPhase ph, Vector2 pos, Vector2 delta) { current = new[] { new Touch { fingerId = 0, position = pos, rawPosition = pos, deltaPosition = delta, deltaTime = Engine.FrameTime, tapCount = 1, phase = ph } }; }
		internal static void SetMouse(bool down, bool up, Vector2 pos) { mouseDown = down; mouseUp = up; mouseHeld = !up; mousePos = pos; }
		internal static void EndFrame() { keysDown.Clear(); current = new Touch[0]; mouseDown = mouseUp = false; }
		public static int touchCount => current.Length;
		public static Touch[] touches => (Touch[])current.Clone();
		public static Touch GetTouch(int i) => current[i];
		public static bool touchSupported => true;
		public static Vector3 mousePosition => mousePos;
		public static bool GetMouseButtonDown(int b) => b == 0 && mouseDown;
		public static bool GetMouseButtonUp(int b) => b == 0 && mouseUp;
		public static bool GetMouseButton(int b) => b == 0 && mouseHeld;
		public static bool GetKeyDown(KeyCode k) => keysDown.Contains(k);
		public static bool GetKeyDown(string k) => System.Enum.TryParse<KeyCode>(k, true, out var c) && keysDown.Contains(c);
		public static bool GetKey(KeyCode k) => keysDown.Contains(k);
		public static bool GetKeyUp(KeyCode k) => false;
		public static bool GetButtonDown(string b) => false;
		public static bool GetButton(string b) => false;
		public static float GetAxis(string a) => 0;
		public static bool anyKeyDown => keysDown.Count > 0 || mouseDown;
		public static bool anyKey => keysDown.Count > 0 || mouseHeld;
		public static Vector3 acceleration => new Vector3(0, 0, -1);
	}
}
