// Stand-in for UnityEngine.Input, Touch, TouchPhase and KeyCode: input state the host scripts (see HostInput.cs).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Home = 278, End = 279, Menu = 319,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
	}

	public static class Input
	{
		internal static readonly List<Touch> s_Touches = new List<Touch>();
		internal static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
		internal static readonly bool[] s_MouseDown = new bool[3];
		internal static readonly bool[] s_MouseUp = new bool[3];
		internal static readonly bool[] s_MouseHeld = new bool[3];
		internal static Vector3 s_MousePosition;

		/// <summary>
		/// Setting this changes nothing here: every touch in the list is still reported, whereas
		/// Unity with multi-touch off reports only one.
		/// </summary>
		public static bool multiTouchEnabled { get; set; } = true;
		public static int touchCount => s_Touches.Count;
		public static Touch GetTouch(int index) => s_Touches[index];
		public static Vector3 mousePosition => s_MousePosition;
		public static bool GetMouseButtonDown(int button) => button >= 0 && button < 3 && s_MouseDown[button];
		public static bool GetKey(KeyCode key) => s_Held.Contains(key) || s_Down.Contains(key);
		public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);
	}
}
