// Stand-in for Unity's Input and Touch. The host presses: a Simulate* call made before Engine.Step() is seen
// ("Down"/"Up") during that next frame only; held state lasts until released.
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
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3], nextDown = new bool[3], nextUp = new bool[3];
		static readonly List<Touch> touchList = new List<Touch>(), nextTouches = new List<Touch>();

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetMouseButtonDown(int button) => button >= 0 && button < 3 && down[button];
		public static bool GetMouseButtonUp(int button) => button >= 0 && button < 3 && up[button];
		public static bool GetMouseButton(int button) => button >= 0 && button < 3 && held[button];
		public static int touchCount => touchList.Count;
		public static Touch GetTouch(int index) => touchList[index];
		public static Touch[] touches => touchList.ToArray();

		public static void SimulateKeyDown(KeyCode key) => nextKeysDown.Add(key);
		public static void SimulateMouseDown(int button) => nextDown[button] = true;
		public static void SimulateMouseUp(int button) => nextUp[button] = true;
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
				up[i] = nextUp[i];
				held[i] = (held[i] || down[i]) && !up[i];
				nextDown[i] = nextUp[i] = false;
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
				down[i] = up[i] = false;
		}

		internal static void Reset()
		{
			EndFrame();
			nextKeysDown.Clear();
			touchList.Clear();
			nextTouches.Clear();
			for (int i = 0; i < 3; i++)
				held[i] = nextDown[i] = nextUp[i] = false;
		}
	}
}
