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
		Escape = 27
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static Touch[] current = new Touch[0];
		static bool mouseDown, mouseUp, mouseHeld;
		static Vector3 mousePos;
		public static bool multiTouchEnabled { get; set; } = true;
		internal static void ResetAll() { keysDown.Clear(); current = new Touch[0]; mouseDown = mouseUp = mouseHeld = false; mousePos = Vector3.zero; multiTouchEnabled = true; }
		internal static void SetTouch(TouchPhase ph, Vector2 pos, Vector2 delta) { current = new[] { new Touch { fingerId = 0, position = pos, rawPosition = pos, deltaPosition = delta, deltaTime = Engine.FrameTime, tapCount = 1, phase = ph } }; }
		internal static void SetMouse(bool down, bool up, Vector2 pos) { mouseDown = down; mouseUp = up; mouseHeld = !up; mousePos = pos; }
		internal static void EndFrame() { keysDown.Clear(); current = new Touch[0]; mouseDown = mouseUp = false; }
		public static int touchCount => current.Length;
		public static Touch[] touches => (Touch[])current.Clone();
		public static Touch GetTouch(int i) => current[i];
		public static Vector3 mousePosition => mousePos;
		/// <summary>
		/// Only button 0 ever reports a press here, whereas Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int b) => b == 0 && mouseDown;
		public static bool GetMouseButton(int b) => b == 0 && mouseHeld;
		public static bool GetKeyDown(KeyCode k) => keysDown.Contains(k);
	}
}
