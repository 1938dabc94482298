// Stand-in for Unity's Input: answers from the keys, mouse, touches and text the host gives for the next frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, KeypadEnter, Keypad1, Keypad2, Keypad3, UpArrow, DownArrow, RightArrow, LeftArrow,
		RightShift, LeftShift, A, D, E, P, Q, S, W, Mouse0, Mouse1, Mouse2
	}
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>(), taps = new HashSet<string>(), tapped = new HashSet<string>();
		static readonly Dictionary<string, bool> holdNext = new Dictionary<string, bool>();
		static Vector3 lastMouse;
		internal static Vector3? mousePositionNext;
		internal static Touch[] touchesNext;
		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration;
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static string inputString { get; private set; } = "";
		/// <summary>
		/// Always empty in this stub, unlike Unity, which gives the text an input method is still
		/// composing.
		/// </summary>
		public static string compositionString { get { return ""; } }
		public static Vector2 compositionCursorPos;
		public static bool anyKey { get { return held.Count > 0; } }
		public static bool anyKeyDown { get { return held.Except(heldBefore).Any(); } }

		internal static void Press(string key) { taps.Add(Name(key)); }
		internal static void Hold(string key, bool down) { holdNext[Name(key)] = down; }
		internal static void BeginFrame(string typed)
		{
			heldBefore = new HashSet<string>(held);
			foreach (string k in tapped) held.Remove(k);
			foreach (KeyValuePair<string, bool> k in holdNext) if (k.Value) held.Add(k.Key); else held.Remove(k.Key);
			holdNext.Clear();
			heldBefore.ExceptWith(taps);
			held.UnionWith(taps);
			tapped = taps; taps = new HashSet<string>();
			lastMouse = mousePosition;
			if (mousePositionNext.HasValue) { mousePosition = mousePositionNext.Value; mousePositionNext = null; }
			touches = touchesNext ?? new Touch[0]; touchesNext = null;
			inputString = typed ?? "";
		}
		internal static void Reset()
		{
			held.Clear(); heldBefore.Clear(); taps.Clear(); tapped.Clear(); holdNext.Clear();
			mousePosition = lastMouse = Vector3.zero; mousePositionNext = null; touchesNext = null; touches = new Touch[0];
			acceleration = Vector3.zero; inputString = "";
		}

		static string Name(string key) { return key.ToLowerInvariant(); }
		static string Name(KeyCode key)
		{
			switch (key)
			{
				case KeyCode.UpArrow: return "up";
				case KeyCode.DownArrow: return "down";
				case KeyCode.LeftArrow: return "left";
				case KeyCode.RightArrow: return "right";
				case KeyCode.LeftShift: return "left shift";
				case KeyCode.RightShift: return "right shift";
				case KeyCode.KeypadEnter: return "enter";
				case KeyCode.Keypad1: return "[1]";
				case KeyCode.Keypad2: return "[2]";
				case KeyCode.Keypad3: return "[3]";
				case KeyCode.Mouse0: return "mouse 0";
				case KeyCode.Mouse1: return "mouse 1";
				case KeyCode.Mouse2: return "mouse 2";
				default: return key.ToString().ToLowerInvariant();
			}
		}
		public static bool GetKey(string name) { return held.Contains(Name(name)); }
		public static bool GetKey(KeyCode key) { return held.Contains(Name(key)); }
		public static bool GetKeyDown(string name) { return held.Contains(Name(name)) && !heldBefore.Contains(Name(name)); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		public static bool GetKeyUp(string name) { return !held.Contains(Name(name)) && heldBefore.Contains(Name(name)); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }
		public static bool GetMouseButton(int button) { return GetKey("mouse " + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse " + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp("mouse " + button); }
		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>
		/// Only these six buttons exist here, with fixed keys, where Unity reads buttons from the
		/// project's input settings; any other name makes Keys throw.
		/// </summary>
		static readonly Dictionary<string, string[]> buttons = new Dictionary<string, string[]>
		{
			{ "Fire1", new[] { "left ctrl", "mouse 0" } }, { "Fire2", new[] { "left alt", "mouse 1" } }, { "Jump", new[] { "space" } },
			{ "Enter", new[] { "return", "enter" } }, { "Submit", new[] { "return", "enter" } }, { "Cancel", new[] { "escape" } }
		};
		static string[] Keys(string button)
		{
			if (!buttons.TryGetValue(button, out string[] keys)) throw new ArgumentException("Input Button " + button + " is not setup.");
			return keys;
		}
		public static bool GetButton(string name) { return Keys(name).Any(GetKey); }
		public static bool GetButtonDown(string name) { return Keys(name).Any(GetKeyDown); }
		public static bool GetButtonUp(string name) { return Keys(name).Any(GetKeyUp); }
		public static float GetAxis(string name)
		{
			switch (name)
			{
				// Keys give -1, 0 or 1 at once here, unlike Unity, whose GetAxis eases toward
				// those values over several frames; GetAxisRaw below returns these same values.
				case "Horizontal": return (GetKey("right") || GetKey("d") ? 1f : 0f) - (GetKey("left") || GetKey("a") ? 1f : 0f);
				case "Vertical": return (GetKey("up") || GetKey("w") ? 1f : 0f) - (GetKey("down") || GetKey("s") ? 1f : 0f);
				case "Mouse X": return (mousePosition.x - lastMouse.x) * 0.1f;
				case "Mouse Y": return (mousePosition.y - lastMouse.y) * 0.1f;
				default: return GetButton(name) ? 1f : 0f;
			}
		}
		public static float GetAxisRaw(string name) { return GetAxis(name); }
		public static void ResetInputAxes() { held.Clear(); heldBefore.Clear(); }
	}
}
