// Stand-in for Unity's Input and Touch. The host presses: a Simulate* call made before Engine.Step() is seen during
// that next frame only.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), nextKeysDown = new HashSet<KeyCode>();
		static readonly bool[] down = new bool[3], nextDown = new bool[3];
		static readonly List<Touch> touchList = new List<Touch>(), nextTouches = new List<Touch>();

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetMouseButtonDown(int button) => button >= 0 && button < 3 && down[button];
		public static int touchCount => touchList.Count;
		public static Touch GetTouch(int index) => touchList[index];

		public static void SimulateKeyDown(KeyCode key) => nextKeysDown.Add(key);
		public static void SimulateMouseDown(int button) => nextDown[button] = true;
		// A touch reported during the next frame only (send one per phase: Began, Moved, Ended...).
		public static void SimulateTouch(Vector2 position, TouchPhase phase, int fingerId = 0)
			=> nextTouches.Add(new Touch { fingerId = fingerId, position = position, phase = phase });

		internal static void BeginFrame()
		{
			keysDown.Clear();
			keysDown.UnionWith(nextKeysDown);
			nextKeysDown.Clear();
			for (int i = 0; i < 3; i++)
			{
				down[i] = nextDown[i];
				nextDown[i] = false;
			}
			touchList.Clear();
			touchList.AddRange(nextTouches);
			nextTouches.Clear();
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			touchList.Clear();
			for (int i = 0; i < 3; i++)
				down[i] = false;
		}

		internal static void Reset()
		{
			EndFrame();
			nextKeysDown.Clear();
			touchList.Clear();
			nextTouches.Clear();
			for (int i = 0; i < 3; i++)
				nextDown[i] = false;
		}
	}
}
