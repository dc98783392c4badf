// Stands in for the Unity engine: Input (mouse button 0 and touch fingerId 0 both follow the
// host's pointer, seen frame by frame) and Screen (540 x 960).
namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		static bool s_held, s_downPending, s_upPending, s_movePending;
		static bool s_down, s_up, s_moved;
		static Vector2 s_pos;

		public static Vector3 mousePosition { get { return s_pos; } }
		public static int touchCount { get { return s_held || s_down || s_up ? 1 : 0; } }

		/// <summary>
		/// Only button 0 is tracked, so other buttons always read false, where Unity reports the
		/// right and middle buttons too.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && s_held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_down; }

		public static Touch GetTouch(int index)
		{
			if (index >= touchCount) throw new System.ArgumentException("Index out of bounds.");
			TouchPhase phase = s_down ? TouchPhase.Began : s_up ? TouchPhase.Ended : s_moved ? TouchPhase.Moved : TouchPhase.Stationary;
			return new Touch { fingerId = 0, position = s_pos, phase = phase };
		}

		internal static void HostDown(Vector2 pos) { s_pos = pos; s_held = true; s_downPending = true; }
		internal static void HostMove(Vector2 pos) { s_pos = pos; s_movePending = true; }
		internal static void HostUp() { s_held = false; s_upPending = true; }

		internal static void BeginFrame()
		{
			s_down = s_downPending;
			s_up = s_upPending && !s_held;
			s_moved = s_movePending;
			s_downPending = s_upPending = s_movePending = false;
		}

		internal static void Clear()
		{
			s_held = s_downPending = s_upPending = s_movePending = s_down = s_up = s_moved = false;
			s_pos = Vector2.zero;
		}
	}

	public static class Screen
	{
		public static int width { get { return 540; } }
		public static int height { get { return 960; } }
	}
}
